/*
 * Reports a failed view display with the shared offer fields, the show-view reason stored by its
 * base, a failure reason and a download failure reason, all kept as enum name strings.
 */
using SynetroAnalytics;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    [Event("specialOfferShowViewFailed", true)]
    public class SpecialOfferShowViewFailedEvent : BasicSpecialOfferShowViewEvent
    {
        public SpecialOfferShowViewFailedEvent(SpecialOffersManager specialOffersManager, FeatureData featureData, SpecialOffersAnalytics.ShowViewReason showViewReason, SpecialOffersAnalytics.ShowViewFailedReason showViewFailedReason, SpecialOffersAnalytics.DownloadFailedReason downloadFailedReason = SpecialOffersAnalytics.DownloadFailedReason.none) : base(specialOffersManager, featureData, showViewReason)
        {
            this.ShowViewFailedReason = showViewFailedReason.ToString();
            // When no download reason is passed, the default DownloadFailedReason.none is
            // recorded, so the field reads "none".
            this.DownloadFailedReason = downloadFailedReason.ToString();
        }

        private RequiredParam<string> ShowViewFailedReason { get; set; }

        private RequiredParam<string> DownloadFailedReason { get; set; }
    }
}
