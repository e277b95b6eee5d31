namespace VelviNia.CrossPromotion.RewardedVideo.Interfaces {
	
	/// <summary>
	///  This interface aims to give values from the single-player mode, so that the SDK
	///  can determine resets/ show frequencies and load timers.
	/// </summary>
	public interface IMainMapProgressProvider
	{
		/// <summary>
		/// Human-numbered, as the name states, not a zero-based index.
		/// </summary>
		int GetFarthestUnlockedLevelHumanNumber();
	}
}
