/*
 * Root of these event classes: it holds one required integer, the global cooldown timestamp, set
 * once by the constructor.
 */
using SynetroAnalytics;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    public class GlobalCooldownTimestampEvent
    {
        public GlobalCooldownTimestampEvent(int globalCoolDownTimeStamp)
        {
            this.GlobalCooldownTimestamp = globalCoolDownTimeStamp;
        }

        private RequiredParam<int> GlobalCooldownTimestamp { get; set; }
    }
}
