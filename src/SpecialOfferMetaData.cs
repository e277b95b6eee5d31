/*
 * Describes one special offer as feature metadata read from JSON config, with fields for display,
 * required level, discount, timer visibility, the kill switch and reward items. PurchaseCode does
 * double duty: a value that parses as an int is a coin price, and any other value is an in-app
 * purchase identifier. The getter methods split that field by whether it parses, returning a fixed
 * text or 0 for the wrong kind. An extension method lets any offer manager provider reach the
 * shared SpecialOffersConfig.
 */
using System.Collections.Generic;
using ConfigSchema;
using ConfigSchema.Enums;
using Synetro;
using VelviNia.FeatureManager.DataClasses;

[ObsoleteJsonName("DecisionPoint", "Duration", "StartDate", "EndDate", "closeAt", "maxPlayTimeDuration", "PopUpInterval", "Availability", "DeltaDNARawString")]
public class SpecialOfferMetaData : FeatureMetaData
{
    public enum PurchaseTypeEnum
    {
        None,
        IAP,
        Coins
    }

    /// <summary>
    /// Starts with an empty reward list so Reward is not null until the config supplies its
    /// entries.
    /// </summary>
    public SpecialOfferMetaData()
    {
        Reward = new List<ItemAmount>();
    }

    [Required][Description("The ID of the special offer, which should be the name of the special offer view prefab, but without the View part")]
    [JsonSerializable("ID")]
	public string ID { get; set; }

    [Required][Description("The name that will be showed to the player")]
    [JsonSerializable("DisplayName")]
    public string DisplayName { get; set; }

    [Description("Does this use the global cooldown system for special offers?")]
    [JsonSerializable("UsesGlobalCooldown")]
	public bool UsesGlobalCooldown { get; set; }

    [Description("The level required to see this special offer")]
    [JsonSerializable("RequiredLevel")]
	public int RequiredLevel { get; set; }

    [Required][Description("The currency type used to purchase this special offer")]
    [JsonSerializable("PurchaseType")]
	public PurchaseTypeEnum PurchaseType { get; set; }

    [Description("The purchase code. Used to convert to local currency")]
    [JsonSerializable("PurchaseCode")]
    public string PurchaseCode { get; set; }

    [Description("The purchase code for the old price tag")]
    [JsonSerializable("PurchaseCodeOldPrice")]
    public string PurchaseCodeOldPrice { get; set; }

    [Description("The amount of percentage of discount a player is presented with")]
    [JsonSerializable("OfferPercentage")]
	public int OfferPercentage { get; set; }

    [Description("Should the timer in the special offer view be hidden?")]
    [JsonSerializable("HideTimer")]
	public bool HideTimer { get; set; }

    [Required][Description("Is the special offer currently active? (kill switch)")]
    [JsonSerializable("IsActive")]
	public bool IsActive { get; set; }

    [Required][Description("The contents of the special offer")]
    [JsonSerializable("OfferEntryRewardConfig", typeof(ItemAmount))]
    [ArrayFormat(ArrayFormatAttribute.ArrayFormat.table)]
    public List<ItemAmount> Reward { get; set; }

    /// <summary>
    /// Returns PurchaseCode unchanged when it is not an int, e.g. "pack_small", and also returns a
    /// null code as null, since TryParse fails on null. A numeric code such as "500" is a coin
    /// price and gets the fixed text instead.
    /// </summary>
    public string GetIAPId() 
    {
		int coinCost;
		if (!int.TryParse (PurchaseCode, out coinCost)) {
			// if its not a numerical value, we can assume its an iap item
			return PurchaseCode;
		}

		return "Not an IAP ID!";
	}

    /// <summary>
    /// Applies the same rule to the old price code used for the struck-through price tag.
    /// </summary>
    public string GetIAPIdOldPrice()
    {
        int coinCost;
        if (!int.TryParse(PurchaseCodeOldPrice, out coinCost))
        {
            // if its not a numerical value, we can assume its an iap item
            return PurchaseCodeOldPrice;
        }

        return "Not an IAP ID!";
    }

    public int GetCoinCost() 
    {
		// TryParse writes its out argument on both paths, so this starting value is always
		// replaced: "250" gives 250, while a non-numeric or null code gives 0.
		int coinCost = -1; 
		int.TryParse (PurchaseCode, out coinCost);
		return coinCost;
	}
}

public static class SpecialOfferExtensionMethods
{
    /// <summary>
    /// The provider argument is not used, so every provider gets the same config object from
    /// ConfigurationManager.
    /// </summary>
    public static SpecialOffersConfig Config(this ISpecialOfferManagerProvider provider)
    {
        return ConfigurationManager.Get<SpecialOffersConfig>();
    }
}
