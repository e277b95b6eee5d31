/*
 * Event specialOfferShowViewSuccess records the shared offer fields and the show-view reason, and
 * adds nothing beyond the event name.
 */
using SynetroAnalytics;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    [Event("specialOfferShowViewSuccess", true)]
    public class SpecialOfferShowViewSuccessEvent : BasicSpecialOfferShowViewEvent
    {
        public SpecialOfferShowViewSuccessEvent(SpecialOffersManager specialOffersManager, FeatureData featureData, SpecialOffersAnalytics.ShowViewReason showViewReason) : base(specialOffersManager, featureData, showViewReason)
        {
        }
    }
}
