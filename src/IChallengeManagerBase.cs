/// <summary>
/// Exposes a challenge's configuration sources and whether it is unlocked.
/// </summary>
public interface IChallengeManagerBase
{
	ConfigurationManager ConfigurationManager { get; }

	ChallengeConfig ChallengeConfig { get; }

	bool IsChallengeUnlocked { get; }
}
