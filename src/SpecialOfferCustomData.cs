/*
 * Extends feature custom data with one integer cooldown timestamp, stored under the JSON key
 * "gct".
 */
using Assets.Scripts.Network.serverCore;
using VelviNia.FeatureManager.DataClasses;

public class SpecialOfferCustomData : FeatureTypeCustomData
{
    [JsonSerializable("gct")]
    public int GlobalCooldownTimestamp { get; set; }
}
