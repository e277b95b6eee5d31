/*
 * Adds an optional purchase session id to the special-offer purchase session id and offer fields
 * that its base classes record.
 */
using SynetroAnalytics;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    public class BasicPurchaseSessionIdEvent : BasicSpecialOfferPurchaseSessionIdEvent
    {
        public BasicPurchaseSessionIdEvent(SpecialOffersManager specialOffersManager, FeatureData featureData, string specialOfferPurchaseSessionId, string purchaseSessionId) : base(specialOffersManager, featureData, specialOfferPurchaseSessionId)
        {
            this.PurchaseSessionId = purchaseSessionId;
        }

        /// <summary>
        /// Set only by the constructor, by assigning the plain string.
        /// </summary>
        private OptionalParam<string> PurchaseSessionId { get; set; }
    }
}
