/*
 * Holds a version number and an expiration date kept as a raw string.
 */
using System;
using ConfigSchema;

public class ChallengeExpirationConfig
{
    [JsonSerializable("Version")]
    public int Version { get; set; }

    [JsonSerializable("ExpirationDate")]
    public string ExpirationDate { get; set; }
}
