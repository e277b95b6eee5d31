/*
 * Builds the list of player-facing level numbers at which a feature unlocks, adding level rush
 * trigger levels when configuration enables them, and converts internal level ids into that same
 * numbering so a level can be matched against the list.
 */
using System.Collections.Generic;

public class FeatureUnlockEffectProviderImpl : IFeatureUnlockEffectDataProvider
{
	private ConfigurationManager configurationManager;

	public FeatureUnlockEffectProviderImpl(ConfigurationManager configurationManager)
	{
		this.configurationManager = configurationManager;
	}

	public List<int> GetLevelHumanNumbersList()
	{
		List<int> levelHumanNumbers = new List<int>
		{
			GameFeaturesManager.GetUnlockLevelForGameFeature(FeatureType.DailyQuests),
			GameFeaturesManager.GetUnlockLevelForGameFeature(FeatureType.VIB),
			GameFeaturesManager.GetUnlockLevelForGameFeature(FeatureType.Tournament),
			GameFeaturesManager.GetUnlockLevelForGameFeature(FeatureType.SocialChallenge)
		};

		LevelRushConfig levelRushConfig = configurationManager.Config.LevelRushConfig;
		// Without this flag the list holds just the four feature unlock levels; duplicates are
		// kept, which a membership check tolerates.
		if (levelRushConfig.UseTriggerLevels)
		{
			for (int i = 0; i < levelRushConfig.TriggerLevels.Count; i++)
			{
				levelHumanNumbers.Add(levelRushConfig.TriggerLevels[i]);
			}
		}

		return levelHumanNumbers;
	}

	public int ConvertLevelIdToHumanNumber(int levelId)
	{
		// Looks up the level record by id, then reads its player-facing number.
		return Database.MainLevels.GetHumanNumber(Database.MainLevels.GetLevel(levelId));
	}
}
