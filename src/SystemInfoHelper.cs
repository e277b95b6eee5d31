using UnityEngine;

public static class SystemInfoHelper
{
    /// <summary>
    /// The app's bundle identifier (package name), such as "com.example.game".
    /// </summary>
    public static string BundleIdentifier
    {
        get { return Application.identifier; }
    }
}
