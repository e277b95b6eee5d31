/*
 * Holds the global special offer settings, registered as the config provider "SpecialOffersConfig"
 * and fetched through ConfigurationManager by the Config extension method. It sets the shared
 * cooldown for offers that opt into the global cooldown, the limit for showing days as hours in
 * timers, the level and time lead for preloading offers to disc, and the notification settings.
 */
using ConfigSchema;
using Synetro;
using ConfigSchema.Enums;
using VelviNia.FeatureManager.DataClasses;

[ConfigProvider("SpecialOffersConfig")]
[ObsoleteJsonName("SpecialOfferDuration", "SpecialOfferInterval", "SpecialOfferRequiredLevel", "AdFreePeriodEndPackNrOfInterstitialViewsRequired", "AdFreePeriodEndPackDuration", "AdFreePeriodEndPackInterval")]
public class SpecialOffersConfig
{
    [Description("The cooldown amount of all other offers that uses the global cooldown system")]
    [DevelopmentState(DevelopmentStateAttribute.DevelopmentState.dev, DevelopmentStateAttribute.DevelopmentState.prod)]
	[JsonSerializable("GlobalCooldown")]
	public int GlobalCooldown { get; set; }

    [Description("The max amount of days that will show as hours in timers (2 days = 48 hours etc)")]
    [JsonSerializable("MaxDaysAsHours")]
    public int MaxDaysAsHours { get; set; }

    [Description("How many levels before the offer can start should it be preloaded to disc?")]
    [JsonSerializable("LevelPreloadAmount")]
    public int LevelPreloadAmount { get; set; }

    [Description("How long before the offer can start should it be preloaded to disc?")]
    [JsonSerializable("TimePreloadAmount")]
    public int TimePreloadAmount { get; set; }

    [JsonSerializable("FeatureNotificationSettings")]
    public FeatureNotificationSettings FeatureNotificationSettings { get; set; }
}
