using UnityEngine;

/// <summary>
/// Hands out the Java side of the game's Android plugins.
/// </summary>
public static class AndroidPluginManager
{
    public static AndroidJavaObject GetPlugin(string className)
    {
        return new AndroidJavaObject(className);
    }
}
