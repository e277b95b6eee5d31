/*
 * Reports the elapsed seconds since first install as an int.
 */
namespace VelviNia.RuntimeTools.InstallTimeTracking
{
	public interface IInstallTime
	{
		int GetSecondsSinceFirstInstall();
	}
}
