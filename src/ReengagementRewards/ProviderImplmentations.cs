/*
 * Implements the reengagement data provider by passing each member on to one of three injected
 * managers. The user settings manager holds and saves the state, the configuration manager
 * supplies the config, and the item database grants rewards.
 */
using SimpleJSON;
using UnityEngine;
using System.Collections.Generic;

/////REENGAGEMENT REWARD CODE


namespace ReengagementRewards
{
    /// Provides the data provider (bridge) on top of the user settings, configuration and item database
    public class ProviderImplmentations : IReengagementDataProvider
    {
        UserSettingsManager userSettingsManager;
        ConfigurationManager configurationManager;
        ItemDatabase itemDatabase;

        public ProviderImplmentations(UserSettingsManager userSettingsManager, ConfigurationManager configurationManager, ItemDatabase itemDatabase)
        {
            this.userSettingsManager = userSettingsManager;
            this.configurationManager = configurationManager;
            this.itemDatabase = itemDatabase;
        }



        public PersistableState PersistableState
        {
            get { return userSettingsManager.ReengagementRewardsState;  }
        }


        public Config Config
        {
            // Reads the reengagement section of the loaded configuration on every access rather
            // than keeping a copy.
            get { return configurationManager.Config.ReengagementRewardsConfig; }
        }

        public void Save()
        {
            userSettingsManager.SaveLocalPrivateUserSettings();
        }


        public void Reset()
        {
            // Replaces the state with a new default instance; nothing here calls Save.
            userSettingsManager.ReengagementRewardsState = new PersistableState();
        }

        public void ClaimReward(List<ItemAmount> configReward)
        {
            // Hands the list straight to the item database, with no checks and no Save.
            itemDatabase.GiveItems(configReward);
        }

    }
}
