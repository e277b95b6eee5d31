using System;
using UnityEngine;

#if SYNETRO_MODULE_SYNETRO_HUB_ICON
[Serializable]
public class IconResource
{
    public string gameId;
    public string path;
    public string gameName;
}
#endif

#if SYNETRO_MODULE_SYNETRO_HUB_ICON
public class SynetroHubIconLocationDatabase : ScriptableObject
{
    public IconResource[] iconResources;
}
#endif
