/*
 * Abstracts persisted state, configuration, saving, resetting and item granting for reengagement
 * reward logic.
 */
using System.Collections.Generic;

namespace ReengagementRewards
{
    public interface IReengagementDataProvider
    {
        PersistableState PersistableState { get; }
        Config Config { get; }
        void Save();
        void Reset();
        void ClaimReward(List<ItemAmount> configReward);
    }
}
