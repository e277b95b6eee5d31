/*
 * A one-method contract through which reports are handed over as events.
 */
using SynetroAnalytics;

namespace VelviNia.Analytics.Interfaces
{
    public interface IAnalytics
    {
        void LogEvent(BasicEvent analyticsEvent);
    }
}
