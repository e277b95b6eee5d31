/*
 * Puts the com.adjust.sdk calls behind an interface: pause and resume hooks, enable and offline
 * toggles, start with a config, event tracking, device token and referrer setters, and attribution
 * and id getters. The Google ad id is the one id returned through a callback rather than a return
 * value.
 */
using UnityEngine;

namespace com.adjust.sdk
{
    public interface IAdjust
    {
        bool isEnabled();

        string getAdid();
        
        AdjustAttribution getAttribution();

        void onPause();

        void onResume();

        void sendFirstPackages();

        void setEnabled(bool enabled);

        void setOfflineMode(bool enabled);

        void setDeviceToken(string deviceToken);

        void start(AdjustConfig adjustConfig);

        void trackEvent(AdjustEvent adjustEvent);

        string getIdfa();

        void setReferrer(string referrer);

        void getGoogleAdId(System.Action<string> onDeviceIdsRead);
    }
}
