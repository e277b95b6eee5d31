/*
 * Event specialOfferSideButtonClicked carries only the shared offer fields, and its constructor
 * just forwards its arguments to the base.
 */
using SynetroAnalytics;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    [Event("specialOfferSideButtonClicked", true)]
    public class SpecialOfferSideButtonClickedEvent : BasicSpecialOfferEvent
    {
        public SpecialOfferSideButtonClickedEvent(SpecialOffersManager specialOffersManager, FeatureData featureData) : base(specialOffersManager, featureData)
        {
        }
    }
}
