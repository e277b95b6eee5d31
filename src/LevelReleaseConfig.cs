/*
 * Holds level release settings: a build minor version, a map top index and the highest available
 * level.
 */
using UnityEngine;
using ConfigSchema;

public class LevelReleaseConfig
{
	[JsonSerializable("BuildMinorVersion")]
	public int BuildMinorVersion { get; set; }

    [JsonSerializable("MapTopIndex")]
    public int MapTopIndex { get; set; }

    [JsonSerializable("MaxAvailableLevel")]
    public int MaxAvailableLevel { get; set; }
}
