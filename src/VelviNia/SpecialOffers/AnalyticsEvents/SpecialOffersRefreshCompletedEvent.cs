/*
 * Event specialOffersRefreshCompleted records only the global cooldown timestamp, read from the
 * manager's feature-type custom data at construction, with no offer instance involved.
 */
using SynetroAnalytics;
using VelviNia.FeatureManager;
using VelviNia.FeatureManager.DataClasses;

namespace VelviNia.SpecialOffers.AnalyticsEvents
{
    [Event("specialOffersRefreshCompleted", true)]
    public class SpecialOffersRefreshCompletedEvent : GlobalCooldownTimestampEvent
    {
        public SpecialOffersRefreshCompletedEvent(SpecialOffersManager specialOffersManager) : base(ExtensionMethods.GetFeatureTypeCustomData<FeatureInstanceCustomData, SpecialOfferMetaData, SpecialOfferCustomData>(specialOffersManager).GlobalCooldownTimestamp)
        {
        }
    }
}
