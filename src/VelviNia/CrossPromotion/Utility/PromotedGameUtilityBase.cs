using System;
using VelviNia.CrossPromotion.Configuration;
using UnityEngine;

namespace VelviNia.CrossPromotion.Utility
{
    /// <summary>
    /// The store and the impression go through the Adjust tracker's links, which carry the
    /// campaign, the ad group and the creative.
    /// </summary>
    public abstract class PromotedGameUtilityBase : IPromotedGameUtility
    {
        private const string TRACKER_URL = "https://app.adjust.com/";
        private const string IMPRESSION_URL = "https://view.adjust.com/impression/";

        public abstract bool IsGameInstalled(IUrlSchemeProvider schemeProvider);
        public abstract void LaunchGame(IUrlSchemeProvider schemeProvider);

        public void SendToStore(CrossPromotionEntryConfig promotion, AdGroupContext adGroupContext, string campaignContext)
        {
            SendToStore(promotion.TrackerCreativeName, promotion.Tracker, adGroupContext, campaignContext);
        }

        public void SendToStore(string trackerCreativeName, string tracker, AdGroupContext adGroupContext, string campaignContext)
        {
            Application.OpenURL(TRACKER_URL + GetTrackerPath(trackerCreativeName, tracker, adGroupContext, campaignContext));
        }

        public void LogAdjustImpression(CrossPromotionEntryConfig promotion, AdGroupContext adGroupContext, string campaignContext)
        {
            LogAdjustImpression(promotion.TrackerCreativeName, promotion.Tracker, adGroupContext, campaignContext);
        }

        public void LogAdjustImpression(string trackerCreativeName, string tracker, AdGroupContext adGroupContext, string campaignContext)
        {
            new WWW(IMPRESSION_URL + GetTrackerPath(trackerCreativeName, tracker, adGroupContext, campaignContext));
        }

        private static string GetTrackerPath(string trackerCreativeName, string tracker, AdGroupContext adGroupContext, string campaignContext)
        {
            return Uri.EscapeDataString(tracker)
                   + "?campaign=" + Uri.EscapeDataString(campaignContext)
                   + "&adgroup=" + Uri.EscapeDataString(adGroupContext.ToString())
                   + "&creative=" + Uri.EscapeDataString(trackerCreativeName ?? string.Empty);
        }
    }
}
