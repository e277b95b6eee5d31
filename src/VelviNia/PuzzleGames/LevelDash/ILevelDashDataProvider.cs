/*
 * Contract that supplies the level dash with its persisted state, config, Facebook client and
 * farthest completed level, plus reward, save and reset hooks.
 */
using System;

namespace VelviNia.PuzzleGames.LevelDash
{
	public interface ILevelDashDataProvider
	{
		PersistableState PersistableState { get; }
		LevelDashConfig Config { get; }
		FacebookClient FBClient { get; }
		int FarthestCompletedLevelHumanNumber { get; }
		event Action LevelCompleted;
		void ClaimReward(LevelDashConfig.Reward reward);
		void Save();
		void Reset();
	}
}
