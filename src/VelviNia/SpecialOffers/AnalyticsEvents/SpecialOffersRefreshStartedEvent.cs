/*
 * Event specialOffersRefreshStarted records only the global cooldown timestamp, read from the
 * manager's feature-type custom data at construction, with no offer instance involved.
 */
using SynetroAnalytics;
using VelviNia.FeatureManager;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    [Event("specialOffersRefreshStarted", true)]
    public class SpecialOffersRefreshStartedEvent : GlobalCooldownTimestampEvent
    {
        public SpecialOffersRefreshStartedEvent(SpecialOffersManager specialOffersManager) : base(ExtensionMethods.GetFeatureTypeCustomData<FeatureInstanceCustomData, SpecialOfferMetaData, SpecialOfferCustomData>(specialOffersManager).GlobalCooldownTimestamp)
        {
        }
    }
}
