/*
 * Forwards analytics calls to an Android Java plugin, which the static constructor fetches once
 * before any call; on other platforms every method does nothing.
 */
using UnityEngine;

public static class GameAnalyticsAndroid {
	/// <summary>
	/// Stays null off Android; each method checks the platform before using it.
	/// </summary>
	private static AndroidJavaObject _plugin;
	
	static GameAnalyticsAndroid() {
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		
		_plugin = AndroidPluginManager.GetPlugin("dk.synetro.gameanalytics.GameAnalyticsPlugin");
	}
	
	public static void Initialize(string gameKey, string secretKey, string build) {
		if (Application.platform == RuntimePlatform.Android) {
			_plugin.Call("initialize", gameKey, secretKey, build);
		}
	}
	
	public static void SetDebugLogEnabled(bool val) {
		if (Application.platform == RuntimePlatform.Android) {
			_plugin.Call("setDebugLogEnabled", val);
		}
	}
	
	public static void NewDesignEvent(string eventID) {
		if (Application.platform == RuntimePlatform.Android) {
			_plugin.Call("newDesignEvent", eventID);
		}
	}
	
	/// <summary>
	/// This overload sends the value as a second argument to the same Java method.
	/// </summary>
	public static void NewDesignEvent(string eventID, float val) {
		if (Application.platform == RuntimePlatform.Android) {
			_plugin.Call("newDesignEvent", eventID, val);
		}
	}
	
	public static void NewBusinessEvent(string eventID, string currency, int amount) {
		if (Application.platform == RuntimePlatform.Android) {
			_plugin.Call("newBusinessEvent", eventID, currency, amount);
		}
	}
}
