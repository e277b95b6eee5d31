/*
 * Holds the tuning values read from the "settings" JSON object. DEFAULT is one shared instance
 * built with every value at 0, and it is used wherever no config has been received.
 */
namespace VelviNia.CrossPromotion.RewardedVideo.Models
{
    public class CrossPromotionAdsConfig
    {
        public static readonly CrossPromotionAdsConfig DEFAULT = new CrossPromotionAdsConfig();

        public CrossPromotionAdsConfig()
        {
        }

        /// <summary>
        /// LocalPersistableStateHandler passes this value to CreateTimeStamp as the length of the
        /// progress reset interval in seconds.
        /// </summary>
        [JsonSerializable("adsListProgressResetInterval")]
        public int AdsListProgressResetInterval { get; set; }

        [JsonSerializable("numberOfAdsPerSession")]
        public int NumberOfAdsPerSession { get; set; }

        [JsonSerializable("numberOfAdsToCache")]
        public int NumberOfAdsToCache { get; set; }

        [JsonSerializable("adsCacheLimit")]
        public int AdsCacheLimit { get; set; }
    }
}
