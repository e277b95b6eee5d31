/*
 * Reports a failed offer activation under the event name specialOfferActivateFailed, with the
 * shared offer fields plus the ActivateFailedReason converted to its name string.
 */
using SynetroAnalytics;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    [Event("specialOfferActivateFailed", true)]
    public class SpecialOfferActivateFailedEvent : BasicSpecialOfferEvent
    {
        public SpecialOfferActivateFailedEvent(SpecialOffersManager specialOffersManager, FeatureData featureData, SpecialOffersAnalytics.ActivateFailedReason activateFailedReason) : base(specialOffersManager, featureData)
        {
            this.ActivateFailedReason = activateFailedReason.ToString();
        }

        private RequiredParam<string> ActivateFailedReason { get; set; }
    }
}
