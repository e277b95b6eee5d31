using SynetroAnalytics;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    /// <summary>
    /// Adds no fields beyond the common per-offer payload; only the event name differs.
    /// </summary>
    [Event("specialOfferDownloadViewStarted", true)]
    public class SpecialOfferDownloadViewStartedEvent : BasicSpecialOfferEvent
    {
        public SpecialOfferDownloadViewStartedEvent(SpecialOffersManager specialOffersManager, FeatureData featureData) : base(specialOffersManager, featureData)
        {
        }
    }
}
