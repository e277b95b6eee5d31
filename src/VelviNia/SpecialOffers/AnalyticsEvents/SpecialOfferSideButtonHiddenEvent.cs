/*
 * Event specialOfferSideButtonHidden carries only the shared offer fields, and its constructor
 * just forwards its arguments to the base.
 */
using SynetroAnalytics;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    [Event("specialOfferSideButtonHidden", true)]
    public class SpecialOfferSideButtonHiddenEvent : BasicSpecialOfferEvent
    {
        public SpecialOfferSideButtonHiddenEvent(SpecialOffersManager specialOffersManager, FeatureData featureData) : base(specialOffersManager, featureData)
        {
        }
    }
}
