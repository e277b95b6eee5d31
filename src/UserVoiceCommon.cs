using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The support portal on every platform; Android goes through its Java plugin, others have none.
/// </summary>
public static class UserVoiceCommon
{
    public static void showPortal(Dictionary<string, string> parameters)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            UserVoiceAndroid.showPortal(parameters);
        }
    }
}
