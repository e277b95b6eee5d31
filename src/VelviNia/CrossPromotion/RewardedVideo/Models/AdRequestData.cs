/*
 * Models one server ad response: a hash for the list, the ordered ads and the settings. The
 * constructor fills in an empty list and the DEFAULT config, so a state that was never loaded
 * still has non-null ads and config.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace VelviNia.CrossPromotion.RewardedVideo.Models
{
    public class AdRequestData
    {
        public AdRequestData()
        {
            CrossPromotions = new List<CrossPromotionAd>();
            // Assigns the shared DEFAULT instance itself, not a copy.
            Config = CrossPromotionAdsConfig.DEFAULT;
        }

        //Members

        private string hash;
        private List<CrossPromotionAd> crossPromotions;

        [JsonSerializable("hash")]
        public string Hash
        {
            get { return hash; }
            [UsedImplicitly]
            set { hash = value; }
        }


        /// <summary>
        /// The second attribute argument gives the type of the list's elements.
        /// </summary>
        [JsonSerializable("ads", typeof(CrossPromotionAd))]
        public List<CrossPromotionAd> CrossPromotions
        {
            get { return crossPromotions; }
            [UsedImplicitly]
            set { crossPromotions = value; }
        }

        [JsonSerializable("settings")]
        public CrossPromotionAdsConfig Config { get; set; }
    }
}
