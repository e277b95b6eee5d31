/*
 * Static entry point for installed-game checks, game launches, store redirects and impression
 * logging, each forwarded to one shared IPromotedGameUtility instance. That instance is created on
 * first use and reused for every later call. Campaign context strings are derived from a bundle
 * identifier.
 */
using VelviNia.CrossPromotion.Configuration;

namespace VelviNia.CrossPromotion.Utility
{
    public static class PromotedGameUtility
    {
        private static IPromotedGameUtility promotedGameUtility;

        private static IPromotedGameUtility GameUtility
        {
            // The first access creates and caches the implementation; later accesses return the
            // cached one.
            get { return promotedGameUtility ?? (promotedGameUtility = CreatePromotedGameUtility()); }
            set { promotedGameUtility = value; }
        }

        private static IPromotedGameUtility CreatePromotedGameUtility()
        {
            return new PromotedGameUtilityAndroidGoogle();
        }

        public static bool IsGameInstalled(IUrlSchemeProvider schemeProvider)
        {
            return GameUtility.IsGameInstalled(schemeProvider);
        }

        public static void LaunchGame(IUrlSchemeProvider schemeProvider)
        {
            GameUtility.LaunchGame(schemeProvider);
        }

        public static void SendToStore(CrossPromotionEntryConfig promotion, AdGroupContext adGroupContext, string campaignContext)
        {
            GameUtility.SendToStore(promotion, adGroupContext, campaignContext);
        }

        public static void SendToStore(string trackerCreativeName, string tracker, AdGroupContext adGroupContext, string campaignContext)
        {
            GameUtility.SendToStore(trackerCreativeName, tracker, adGroupContext, campaignContext);
        }

        public static void LogAdjustImpression(CrossPromotionEntryConfig promotion, AdGroupContext adGroupContext, string campaignContext)
        {
            GameUtility.LogAdjustImpression(promotion, adGroupContext, campaignContext);
        }

        public static void LogAdjustImpression(string trackerCreativeName, string tracker, AdGroupContext adGroupContext, string campaignContext)
        {
            GameUtility.LogAdjustImpression(trackerCreativeName, tracker, adGroupContext, campaignContext);
        }

        public static string GetCampaignContext()
        {
            return FormatCampaignContext(SystemInfoHelper.BundleIdentifier);
        }

        /// <summary>
        /// Drops everything up to and including the first two dots, so "a.b.c.d" becomes "c.d". A
        /// missing dot makes IndexOf return -1, so that step keeps the whole string: "a.b" becomes
        /// "b", and "abc" stays "abc".
        /// </summary>
        public static string FormatCampaignContext(string bundleIdentifier)
        {
            var androidGroup = bundleIdentifier.Substring(bundleIdentifier.IndexOf('.') + 1);
            return androidGroup.Substring(androidGroup.IndexOf('.') + 1);
        }
    }
}
