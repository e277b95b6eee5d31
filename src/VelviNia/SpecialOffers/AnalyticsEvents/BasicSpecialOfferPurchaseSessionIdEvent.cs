/*
 * Extends the shared special-offer event with a required special-offer purchase session id, which
 * the caller supplies and which is stored after all base fields are filled.
 */
using SynetroAnalytics;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    public class BasicSpecialOfferPurchaseSessionIdEvent : BasicSpecialOfferEvent
    {
        public BasicSpecialOfferPurchaseSessionIdEvent(SpecialOffersManager specialOffersManager, FeatureData featureData, string specialOfferPurchaseSessionId) : base(specialOffersManager, featureData)
        {
            this.SpecialOfferPurchaseSessionId = specialOfferPurchaseSessionId;
        }

        private RequiredParam<string> SpecialOfferPurchaseSessionId { get; set; }
    }
}
