/*
 * Extends the shared special-offer event with the reason a view was shown, stored as the ToString
 * form of the ShowViewReason passed in.
 */
using SynetroAnalytics;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    public class BasicSpecialOfferShowViewEvent : BasicSpecialOfferEvent
    {
        public BasicSpecialOfferShowViewEvent(SpecialOffersManager specialOffersManager, FeatureData featureData, SpecialOffersAnalytics.ShowViewReason showViewReason) : base(specialOffersManager, featureData)
        {
            this.ShowViewReason = showViewReason.ToString();
        }

        private RequiredParam<string> ShowViewReason { get; set; }
    }
}
