/*
 * Event specialOfferDownloadViewCompleted carries only the shared offer fields, and its
 * constructor passes its arguments straight to the base.
 */
using SynetroAnalytics;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    [Event("specialOfferDownloadViewCompleted", true)]
    public class SpecialOfferDownloadViewCompletedEvent : BasicSpecialOfferEvent
    {
        public SpecialOfferDownloadViewCompletedEvent(SpecialOffersManager specialOffersManager, FeatureData featureData) : base(specialOffersManager, featureData)
        {
        }
    }
}
