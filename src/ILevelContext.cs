/*
 * Contract for a set of levels: callers count and validate level indices, fetch level proxies,
 * stubs and metadata, share an asset bundle, and read, remove and save per-level accomplishment
 * data.
 */
using UnityEngine;
using System.Collections.Generic;

public interface ILevelContext {

    int NumberOfAvailableLevels {get;}

    int GetHumanNumber(int levelIndex);

    LevelProxy GetLevel(int levelIndex);
    
    List<LevelStub> LevelStubs {get;}

    AssetBundle AssetBundle
    {
        get;
        set;
    }

    bool ValidateLevelIndex(int index);

    void UnloadAllLevelAssets();

    string GetAnalyticsDescriptor();

    string GetPersistedKey(LevelProxy levelProxy);
    
    void Save();

    ILevelAccomplishment GetLevelData(bool createIfNotExisting, LevelProxy levelProxy);

    void RemoveLevelData(LevelProxy levelProxy);

    LevelMetaData GetLevelMetaData(int index);
}
