/*
 * Event specialOffersGlobalCooldownReset carries only the global cooldown timestamp, read from the
 * manager's feature-type custom data when constructed, and has no per-offer fields.
 */
using SynetroAnalytics;
using VelviNia.FeatureManager;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    [Event("specialOffersGlobalCooldownReset", true)]
    public class SpecialOffersGlobalCooldownResetEvent : GlobalCooldownTimestampEvent
    {
        public SpecialOffersGlobalCooldownResetEvent(SpecialOffersManager specialOffersManager) : base(ExtensionMethods.GetFeatureTypeCustomData<FeatureInstanceCustomData, SpecialOfferMetaData, SpecialOfferCustomData>(specialOffersManager).GlobalCooldownTimestamp)
        {
        }
    }
}
