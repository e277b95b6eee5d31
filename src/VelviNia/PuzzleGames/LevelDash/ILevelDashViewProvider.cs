/*
 * View contract whose reward displays run as enumerators, plus a lookup of the avatar icon prefab
 * path by rank.
 */
using System.Collections;

namespace VelviNia.PuzzleGames.LevelDash
{
	public interface ILevelDashViewProvider
	{
		IEnumerator ShowRewardView(LevelDashConfig.Reward reward);
		IEnumerator ShowRewardViewForPreviousLevelDash(int rank, LevelDashConfig.Reward reward);
		string GetAvatarLeaderIconPrefabPath(int rank);
	}
}
