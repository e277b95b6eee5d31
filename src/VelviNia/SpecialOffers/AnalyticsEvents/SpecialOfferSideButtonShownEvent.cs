/*
 * Event specialOfferSideButtonShown carries only the shared offer fields, and its constructor just
 * forwards its arguments to the base.
 */
using SynetroAnalytics;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    [Event("specialOfferSideButtonShown", true)]
    public class SpecialOfferSideButtonShownEvent : BasicSpecialOfferEvent
    {
        public SpecialOfferSideButtonShownEvent(SpecialOffersManager specialOffersManager, FeatureData featureData) : base(specialOffersManager, featureData)
        {
        }
    }
}
