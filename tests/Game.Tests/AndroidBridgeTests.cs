using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Each bridge looks its plugin up once, when the class is first touched: the platform is set to
    /// Android before that.
    /// </summary>
    public class AndroidBridgeTests : EngineTest
    {
        private static AndroidJavaObject PluginOf(System.Type bridge, string className)
        {
            Application.platform = RuntimePlatform.Android;
            RuntimeHelpers.RunClassConstructor(bridge.TypeHandle);
            var plugin = AndroidJavaObject.Find(className);
            plugin.Calls.Clear();
            return plugin;
        }

        private static string Describe(KeyValuePair<string, object[]> call)
        {
            return call.Key + "(" + string.Join(",", call.Value) + ")";
        }

        [Fact]
        public void GameAnalyticsReachesItsPluginOnAndroidOnly()
        {
            var plugin = PluginOf(typeof(GameAnalyticsAndroid), "dk.synetro.gameanalytics.GameAnalyticsPlugin");
            GameAnalyticsAndroid.Initialize("game", "secret", "1.2");
            GameAnalyticsAndroid.SetDebugLogEnabled(true);
            GameAnalyticsAndroid.NewDesignEvent("level:start");
            GameAnalyticsAndroid.NewDesignEvent("level:score", 2.5f);
            GameAnalyticsAndroid.NewBusinessEvent("coins", "USD", 99);
            Assert.Equal(new[]
            {
                "initialize(game,secret,1.2)", "setDebugLogEnabled(True)", "newDesignEvent(level:start)",
                "newDesignEvent(level:score,2.5)", "newBusinessEvent(coins,USD,99)"
            }, plugin.Calls.Select(Describe));

            Application.platform = RuntimePlatform.IPhonePlayer;
            GameAnalyticsAndroid.NewDesignEvent("level:end");
            Assert.Equal(5, plugin.Calls.Count);
        }

        [Fact]
        public void UserVoiceReachesItsPluginWithJsonParametersOnAndroidOnly()
        {
            var plugin = PluginOf(typeof(UserVoiceAndroid), "dk.synetro.uservoice.UserVoicePlugin");
            var parameters = new Dictionary<string, string> { { "email", "a@b.c" } };
            UserVoiceAndroid.init("support.example.com");
            UserVoiceAndroid.showPortal(parameters);
            UserVoiceAndroid.showContactUsForm(parameters);
            UserVoiceAndroid.showForum(parameters);
            UserVoiceAndroid.showNewIdeaForm(parameters);
            const string json = "{\"email\":\"a@b.c\"}";
            Assert.Equal(new[]
            {
                "init(support.example.com)", "showPortalWithParameters(" + json + ")",
                "showContactUsFormWithParameters(" + json + ")", "showForumWithParameters(" + json + ")",
                "showNewIdeaFormWithParameters(" + json + ")"
            }, plugin.Calls.Select(Describe));

            Application.platform = RuntimePlatform.LinuxPlayer;
            UserVoiceAndroid.showForum(parameters);
            Assert.Equal(5, plugin.Calls.Count);
        }
    }
}
