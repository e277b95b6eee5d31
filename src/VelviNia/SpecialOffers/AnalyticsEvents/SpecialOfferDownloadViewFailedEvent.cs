/*
 * Reports a failed view download with the shared offer fields, the DownloadFailedReason as its
 * name string, and an error text.
 */
using SynetroAnalytics;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    [Event("specialOfferDownloadViewFailed", true)]
    public class SpecialOfferDownloadViewFailedEvent : BasicSpecialOfferEvent
    {
        /// <summary>
        /// If the caller omits the error text, DownloadFailedError is still set, holding an empty
        /// string.
        /// </summary>
        public SpecialOfferDownloadViewFailedEvent(SpecialOffersManager specialOffersManager, FeatureData featureData, SpecialOffersAnalytics.DownloadFailedReason downloadFailedReason, string failedError = "") : base(specialOffersManager, featureData)
        {
            this.DownloadFailedReason = downloadFailedReason.ToString();
            this.DownloadFailedError = failedError;
        }

        private RequiredParam<string> DownloadFailedReason { get; set; }

        private RequiredParam<string> DownloadFailedError { get; set; }
    }
}
