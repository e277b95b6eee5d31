/*
 * Builds the shared payload for special-offer analytics events from one offer instance. The base
 * constructor runs first and stores the global cooldown timestamp from the manager's feature-type
 * data. The body then looks up the instance's metadata and copies into fields its id, timing
 * window, durations, purchase codes, level, display flags and rewards. Subclasses add
 * event-specific fields after all of these are filled.
 */
using System;
using SynetroAnalytics;
using VelviNia.FeatureManager;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    public class BasicSpecialOfferEvent : GlobalCooldownTimestampEvent
    {
        public BasicSpecialOfferEvent(SpecialOffersManager specialOffersManager, FeatureData featureData) : base(ExtensionMethods.GetFeatureTypeCustomData<FeatureInstanceCustomData, SpecialOfferMetaData, SpecialOfferCustomData>(specialOffersManager).GlobalCooldownTimestamp)
        {
            // Metadata is resolved for this instance through the manager, and every
            // metadata-derived field below depends on this lookup.
            SpecialOfferMetaData metaData = ExtensionMethods.GetMetaData<FeatureInstanceCustomData, SpecialOfferMetaData, SpecialOfferCustomData>(featureData, specialOffersManager);
            this.SpecialOfferId = metaData.ID;
            this.FeatureInstanceId = featureData.Id;
            // Both times are converted from epoch values to DateTime, and the end is taken from
            // CorrectedEndUnixTime.
            this.StartAt = DateTimeExtensions.ToDateTimeFromEpoch(featureData.StartUnixTime);
            this.EndAt = DateTimeExtensions.ToDateTimeFromEpoch(featureData.CorrectedEndUnixTime);
            this.MaxDuration = featureData.MaxDuration;
            this.MinDuration = featureData.MinDuration;
            this.PurchaseCode = metaData.GetIAPId();
            this.UsesGlobalCooldown = metaData.UsesGlobalCooldown;
            this.RequiredLevel = metaData.RequiredLevel;
            // Recorded as text through ToString, so the field holds its string form rather than
            // the value itself.
            this.PurchaseType = metaData.PurchaseType.ToString();
            this.DisplayName = metaData.DisplayName;
            this.PurchaseCodeOldPrice = metaData.GetIAPIdOldPrice();
            this.OfferPercentage = metaData.OfferPercentage;
            this.HideTimer = metaData.HideTimer;
            this.IsActive = metaData.IsActive;
            // The reward list is wrapped in a new ItemPackage so it is encoded as one object, and
            // OfferRewardConfig holds the resulting JSON text, not the items.
            ItemPackage itemPackage = new ItemPackage();
            itemPackage.Items = metaData.Reward;
            this.OfferRewardConfig = JsonSerializer.Encode(itemPackage);
        }

        /// <summary>
        /// These are private properties set only in this constructor, and each plain value becomes
        /// a RequiredParam&lt;T&gt; through assignment.
        /// </summary>
        private RequiredParam<string> SpecialOfferId { get; set; }

        private RequiredParam<string> FeatureInstanceId { get; set; }

        private RequiredParam<DateTime> StartAt { get; set; }

        private RequiredParam<DateTime> EndAt { get; set; }

        private RequiredParam<int> MaxDuration { get; set; }

        private RequiredParam<int> MinDuration { get; set; }

        private RequiredParam<string> PurchaseCode { get; set; }

        private RequiredParam<bool> UsesGlobalCooldown { get; set; }

        private RequiredParam<int> RequiredLevel { get; set; }

        private RequiredParam<string> PurchaseType { get; set; }

        private RequiredParam<string> DisplayName { get; set; }

        private RequiredParam<string> PurchaseCodeOldPrice { get; set; }

        private RequiredParam<int> OfferPercentage { get; set; }

        private RequiredParam<bool> HideTimer { get; set; }

        private RequiredParam<bool> IsActive { get; set; }

        private RequiredParam<string> OfferRewardConfig { get; set; }
    }
}
