/*
 * Tagged with the name specialOfferBuyItemsGiven, it adds no fields and passes both session ids
 * down the base chain, which stores them with the offer fields.
 */
using SynetroAnalytics;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    [Event("specialOfferBuyItemsGiven", true)]
    public class SpecialOfferBuyItemsGivenEvent : BasicPurchaseSessionIdEvent
    {
        public SpecialOfferBuyItemsGivenEvent(SpecialOffersManager specialOffersManager, FeatureData featureData, string specialOfferPurchaseSessionId, string purchaseSessionId) : base(specialOffersManager, featureData, specialOfferPurchaseSessionId, purchaseSessionId)
        {
        }
    }
}
