/*
 * Keeps the cross-promotion video progress, meaning the index of the last watched ad, together
 * with the last ad request data, and stores both as one JSON string under a single player-prefs
 * key. Load decodes that string into a new instance, Save serializes the whole object back, and
 * Delete writes null over the key.
 */
using System.Collections;
using VelviNia.CrossPromotion.RewardedVideo.Models;

namespace VelviNia.CrossPromotion.RewardedVideo
{
    public class LocalPersistableState
    {
        //Members
        private const string LOCAL_PERSISTABLE_STATE_PLAYER_PREFS_KEY = "CrossPromotionVideoManagerLocalPersistableStatePlayerPrefsKey";

        public LocalPersistableState()
        {
            // -1 means no ad has been watched since the last reset, and the handler checks for
            // exactly this value.
            PreviousVideoIndex = -1;
            AdRequestData = new AdRequestData();
        }

        [JsonSerializable("PreviousVideoIndex")]
        public int PreviousVideoIndex { get; set; }

        [JsonSerializable("AdRequestData")]
        public AdRequestData AdRequestData { get; set; }

        //Methods
        public CrossPromotionAdsConfig GetServerConfig()
        {
            // Falls back to the shared DEFAULT instance when there is no request data or no
            // config, so callers never get null.
            return AdRequestData != null && AdRequestData.Config != null
                       ? AdRequestData.Config
                       : CrossPromotionAdsConfig.DEFAULT;
        }

        public void Save()
        {
            Hashtable hashtable = JsonSerializer.ObjectToHashtable(this);
            string json = hashtable.toJson();
            SynetroPlayerPrefs.SetString(LOCAL_PERSISTABLE_STATE_PLAYER_PREFS_KEY, json);
        }

        public static void Delete()
        {
            SynetroPlayerPrefs.SetString(LOCAL_PERSISTABLE_STATE_PLAYER_PREFS_KEY, null);
        }

        public static LocalPersistableState Load()
        {
            string json = SynetroPlayerPrefs.GetString(LOCAL_PERSISTABLE_STATE_PLAYER_PREFS_KEY, string.Empty);
            var data = (LocalPersistableState)JsonSerializer.Decode(typeof(LocalPersistableState), json);
            // When decoding yields null, a fresh state is returned with index -1 and empty request
            // data.
            return data ?? new LocalPersistableState();
        }
    }
}
