using System.Collections.Generic;
using UnityEngine;

public static class UserVoiceUtils
{
    /// <summary>
    /// What support sees of the app and the device with each request.
    /// </summary>
    public static Dictionary<string, string> GetDefaultParameters()
    {
        return new Dictionary<string, string>
        {
            { "bundleIdentifier", SystemInfoHelper.BundleIdentifier },
            { "deviceModel", SystemInfo.deviceModel }
        };
    }
}
