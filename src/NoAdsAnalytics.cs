/*
 * Each public method reports one no-ads subscription step to two sinks. It first starts from the
 * shared basic parameters and adds that step's values. It then records the event under its name in
 * DeltaDNA and uploads at once. Last, it fills the matching private Synetro event class with the
 * same values and logs it through SynetroAnalytics. The methods share no state, so they can be
 * called in any order.
 */
using DeltaDNA;

/// <summary>
/// Reports each no-ads subscription lifecycle step to both DeltaDNA and Synetro, so each event name
/// and parameter key must stay the same in both sinks or the two reports drift apart.
/// </summary>
public class NoAdsAnalytics
{
    /// <summary>
    /// The trial duration goes unchanged into the DeltaDNA key and the Synetro property, so both
    /// sinks get the same number.
    /// </summary>
    public static void LogNoAdsSubscriptionTrialStarted(int trialDuration)
    {
        var deltaParams = AnalyticsBase.Instance.GetBasicEventParams();
        deltaParams.AddParam("noAdsSubscriptionTrialDuration", trialDuration);
        DDNA.Instance.RecordEvent("noAdsSubscriptionTrialStarted", deltaParams);
        // An upload is requested right after each record, so this step is sent without waiting for
        // a later call.
        DDNA.Instance.Upload();

        var synetroEvent = new NoAdsSubscriptionTrialStartedEvent();
        synetroEvent.NoAdsSubscriptionTrialDuration = trialDuration;
        SynetroAnalytics.Instance.LogEvent(synetroEvent);
    }

    /// <summary>
    /// The attribute string is the Synetro event name and matches the DeltaDNA event name logged
    /// above.
    /// </summary>
    [SynetroAnalytics.Event("noAdsSubscriptionTrialStarted")]
    private class NoAdsSubscriptionTrialStartedEvent : BasicEvent
    {
        public SynetroAnalytics.RequiredParam<int> NoAdsSubscriptionTrialDuration { get; set; }
    }

    /// <summary>
    /// Both values go to both sinks. The time-left key here is the same one the subscribed event
    /// uses.
    /// </summary>
    public static void LogNoAdsSubscriptionTrialExtended(int timeLeft, int trialDuration)
    {
        var deltaParams = AnalyticsBase.Instance.GetBasicEventParams();
        deltaParams.AddParam("subscriptionTrialTimeLeft", timeLeft);
        deltaParams.AddParam("noAdsSubscriptionTrialDuration", trialDuration);
        DDNA.Instance.RecordEvent("noAdsSubscriptionTrialExtended", deltaParams);
        DDNA.Instance.Upload();

        var synetroEvent = new NoAdsSubscriptionTrialExtended();
        synetroEvent.SubscriptionTrialTimeLeft = timeLeft;
        synetroEvent.NoAdsSubscriptionTrialDuration = trialDuration;
        SynetroAnalytics.Instance.LogEvent(synetroEvent);
    }

    /// <summary>
    /// Its property names match the DeltaDNA keys, apart from the leading capital.
    /// </summary>
    [SynetroAnalytics.Event("noAdsSubscriptionTrialExtended")]
    private class NoAdsSubscriptionTrialExtended : BasicEvent
    {
        public SynetroAnalytics.RequiredParam<int> SubscriptionTrialTimeLeft { get; set; }
        public SynetroAnalytics.RequiredParam<int> NoAdsSubscriptionTrialDuration { get; set; }
    }


    /// <summary>
    /// This event carries only the basic parameters, since the step has no values of its own.
    /// </summary>
    public static void LogNoAdsSubscriptionTrialEnded()
    {
        var deltaParams = AnalyticsBase.Instance.GetBasicEventParams();
        DDNA.Instance.RecordEvent("noAdsSubscriptionTrialEnded", deltaParams);
        DDNA.Instance.Upload();

        var synetroEvent = new NoAdsSubscriptionTrialEnded();
        SynetroAnalytics.Instance.LogEvent(synetroEvent);
    }

    /// <summary>
    /// The class is empty, so the Synetro event holds only what BasicEvent supplies.
    /// </summary>
    [SynetroAnalytics.Event("noAdsSubscriptionTrialEnded")]
    private class NoAdsSubscriptionTrialEnded : BasicEvent
    {
    }

    /// <summary>
    /// Only the remaining trial time is reported here, under the key the extended event also uses.
    /// </summary>
    public static void LogNoAdsSubscriptionSubscribed(int timeLeft)
    {
        var deltaParams = AnalyticsBase.Instance.GetBasicEventParams();
        deltaParams.AddParam("subscriptionTrialTimeLeft", timeLeft);
        DDNA.Instance.RecordEvent("noAdsSubscriptionSubscribed", deltaParams);
        DDNA.Instance.Upload();

        var synetroEvent = new NoAdsSubscriptionSubscribed();
        synetroEvent.SubscriptionTrialTimeLeft = timeLeft;
        SynetroAnalytics.Instance.LogEvent(synetroEvent);
    }

    [SynetroAnalytics.Event("noAdsSubscriptionSubscribed")]
    private class NoAdsSubscriptionSubscribed : BasicEvent
    {
        public SynetroAnalytics.RequiredParam<int> SubscriptionTrialTimeLeft { get; set; }
    }

}
