/*
 * Static wrapper that forwards calls to an Android Java plugin object, which the static
 * constructor looks up once. On other platforms the plugin is never fetched, and every method
 * returns at once. The show methods turn their string dictionary into JSON before passing it
 * across.
 */
using System.Collections.Generic;
using UnityEngine;

public class UserVoiceAndroid
{
	/// <summary>
	/// Null off Android; every method's platform guard keeps it from being used there.
	/// </summary>
	private static AndroidJavaObject _plugin;

	static UserVoiceAndroid()
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		_plugin = AndroidPluginManager.GetPlugin("dk.synetro.uservoice.UserVoicePlugin");
	}

	public static void init(string site)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		_plugin.Call("init", site);
	}

	/// <summary>
	/// The show methods differ only in the Java method name they call.
	/// </summary>
	public static void showPortal(Dictionary<string, string> parameters)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		_plugin.Call("showPortalWithParameters", parameters.toJson());
	}

	public static void showContactUsForm(Dictionary<string, string> parameters)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		_plugin.Call("showContactUsFormWithParameters", parameters.toJson());
	}

	public static void showForum(Dictionary<string, string> parameters)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		_plugin.Call("showForumWithParameters", parameters.toJson());
	}

	public static void showNewIdeaForm(Dictionary<string, string> parameters)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		_plugin.Call("showNewIdeaFormWithParameters", parameters.toJson());
	}
}
