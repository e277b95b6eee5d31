namespace SynetroAnalytics
{
    /// <summary>
    /// Base of the analytics events. An event's name is its [Event] attribute; its parameters are
    /// its RequiredParam and OptionalParam properties, read when the event is logged.
    /// </summary>
    public abstract class BasicEvent
    {
    }
}
