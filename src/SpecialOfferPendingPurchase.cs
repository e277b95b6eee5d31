/*
 * Holds a special offer purchase in progress, made up of the offer's metadata, its feature data
 * and a purchase session id, each serialized under its own JSON key.
 */
using VelviNia.FeatureManager.DataClasses;

[ObsoleteJsonName("OfferID", "IAPIdentifier", "DecisionPoint", "ItemNames", "ItemAmounts")]
public class SpecialOfferPendingPurchase
{
    [JsonSerializable("Meta", typeof(SpecialOfferMetaData))]
    public SpecialOfferMetaData Meta { get; set; }

    [JsonSerializable("FeatureData", typeof(FeatureData))]
    public FeatureData FeatureData { get; set; }

    [JsonSerializable("SpecialOfferPurchaseSessionId", typeof(string))]
    public string SpecialOfferPurchaseSessionId { get; set; }

    public string GetIAPId()
    {
		int coinCost;
		if (!int.TryParse (Meta.PurchaseCode, out coinCost)) {
            return Meta.PurchaseCode;
		}

		// Unlike the metadata getter, a numeric coin code yields null here. Meta must be set
		// before the call.
		return null;
	}
}
