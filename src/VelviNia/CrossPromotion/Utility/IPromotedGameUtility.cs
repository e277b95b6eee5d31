/*
 * Store and Adjust-impression calls each come in two overloads. One takes a
 * CrossPromotionEntryConfig, and the other takes the tracker creative name and tracker as separate
 * strings. Both carry the same ad group and campaign context.
 */
using VelviNia.CrossPromotion.Configuration;

namespace VelviNia.CrossPromotion.Utility
{
    /// <summary>
    /// A platform's way to find, launch and advertise a promoted game.
    /// </summary>
    public interface IPromotedGameUtility
    {
        bool IsGameInstalled(IUrlSchemeProvider schemeProvider);
        void LaunchGame(IUrlSchemeProvider schemeProvider);
        void SendToStore(CrossPromotionEntryConfig promotion, AdGroupContext adGroupContext, string campaignContext);
        void SendToStore(string trackerCreativeName, string tracker, AdGroupContext adGroupContext, string campaignContext);
        void LogAdjustImpression(CrossPromotionEntryConfig promotion, AdGroupContext adGroupContext, string campaignContext);
        void LogAdjustImpression(string trackerCreativeName, string tracker, AdGroupContext adGroupContext, string campaignContext);
    }
}
