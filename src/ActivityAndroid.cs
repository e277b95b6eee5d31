using UnityEngine;

/// <summary>
/// Bridge to the Java plugin that asks the device about other apps; off Android no app is
/// installed and nothing is launched.
/// </summary>
public static class ActivityAndroid
{
	private static AndroidJavaObject _plugin;

	private static AndroidJavaObject Plugin
	{
		get { return _plugin ?? (_plugin = AndroidPluginManager.GetPlugin("dk.synetro.activity.ActivityPlugin")); }
	}

	public static bool isPackageInstalled(string packageName)
	{
		if (Application.platform != RuntimePlatform.Android)
			return false;

		return Plugin.Call<bool>("isPackageInstalled", packageName);
	}

	public static void launchOtherApp(string packageName)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		Plugin.Call("launchOtherApp", packageName);
	}
}
