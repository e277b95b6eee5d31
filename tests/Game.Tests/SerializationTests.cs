/*
 * Checks that JsonSerializer.Decode fills config and ad models from their JSON keys, including
 * nested creatives and typed lists. Also checks that the cross-promotion local state round-trips
 * through player prefs. Deleted, missing or unparseable stored state must load as a fresh default
 * instead of failing.
 */
using System.Collections;
using BBCloud;
using VelviNia.AgeInfo;
using VelviNia.CrossPromotion.RewardedVideo;
using VelviNia.CrossPromotion.RewardedVideo.Models;
using Xunit;

namespace Game.Tests
{
    public class SerializationTests : EngineTest
    {
        /// <summary>
        /// The one ad has only a portrait video and only a landscape end card, so tests can check
        /// both a filled and a missing orientation.
        /// </summary>
        private const string AD_LIST_JSON = @"{""hash"": ""h1"",
            ""settings"": {""adsListProgressResetInterval"": 3600, ""numberOfAdsPerSession"": 2, ""numberOfAdsToCache"": 1, ""adsCacheLimit"": 3},
            ""ads"": [{""id"": ""a1"", ""bid"": 1.5, ""skipIfInstalled"": true, ""name"": ""Ad one"", ""packageName"": ""com.example.one"",
                ""asset"": {""portrait"": {""url"": ""https://x/v.mp4"", ""name"": ""video"", ""size"": 10, ""duration"": 15,
                                            ""resolution"": {""width"": 720, ""height"": 1280}}},
                ""endCardAsset"": {""landscape"": {""url"": ""https://x/e.png"", ""name"": ""card""}}}]}";

        private static T Decode<T>(string json)
        {
            // Decode returns object, so the cast throws InvalidCastException if the decoder
            // produces a different type.
            return (T)JsonSerializer.Decode(typeof(T), json);
        }

        [Fact]
        public void ConfigsDecodeByTheirKeyNames()
        {
            Assert.Equal("2027-01-01", Decode<ChallengeExpirationConfig>(@"{""Version"": 3, ""ExpirationDate"": ""2027-01-01""}").ExpirationDate);
            var release = Decode<LevelReleaseConfig>(@"{""BuildMinorVersion"": 4, ""MapTopIndex"": 7, ""MaxAvailableLevel"": 250}");
            Assert.Equal(new[] { 4, 7, 250 }, new[] { release.BuildMinorVersion, release.MapTopIndex, release.MaxAvailableLevel });
            var indicator = Decode<LengthIndicatorConfig>(@"{""EnableForAll"": true, ""DecisionPoint"": ""dp""}");
            Assert.True(indicator.EnableForAll);
            Assert.Equal("dp", indicator.DecisionPoint);
            Assert.Equal("Hammer", Decode<OfferBoosterRewardItem>(@"{""BoosterType"": ""Hammer"", ""Amount"": 2}").BoosterType);
            Assert.Equal(5, Decode<OfferTournamentTicketRewardItem>(@"{""TournamentRank"": ""Gold"", ""Amount"": 5}").Amount);
            var threshold = Decode<CountryAgeThreshold>(@"{""CountryCode"": ""DK"", ""AgeThreshold"": 13}");
            Assert.Equal("DK", threshold.CountryCode);
            Assert.Equal(13, threshold.AgeThreshold);
            // The ads config reads lower camel case keys, unlike the PascalCase keys of the
            // configs above.
            Assert.Equal(4, Decode<CrossPromotionAdsConfig>(@"{""adsCacheLimit"": 4}").AdsCacheLimit);
        }

        [Fact]
        public void AdListDecodesNestedCreativesAndTypedList()
        {
            var data = Decode<AdRequestData>(AD_LIST_JSON);
            Assert.Equal("h1", data.Hash);
            Assert.Equal(2, data.Config.NumberOfAdsPerSession);
            var ad = Assert.Single(data.CrossPromotions);
            Assert.Equal(1.5f, ad.Bid);
            Assert.True(ad.SkipIfInstalled);
            // packageName fills SchemeUrlGoogle, so a JSON key need not match its property name.
            Assert.Equal("com.example.one", ad.SchemeUrlGoogle);
            Assert.Equal(15, ad.Video.Portrait.Duration);
            Assert.Equal(1280, ad.Video.Portrait.AssetResolution.Height);
            // The absent landscape object decodes to null, not to an empty creative.
            Assert.Null(ad.Video.Landscape);
            Assert.Equal("card", ad.EndCardAsset.Landscape.Name);
        }

        [Fact]
        public void SubmitResponseReadsSubmitted()
        {
            var response = new ChallengeSubmitResponse { data = new Hashtable { { "submitted", true } } };
            // Submitted reads the submitted entry of the response's data table.
            Assert.True(response.Submitted);
        }

        [Fact]
        public void SavedStateLoadsBack()
        {
            var state = new LocalPersistableState { PreviousVideoIndex = 0, AdRequestData = Decode<AdRequestData>(AD_LIST_JSON) };
            state.Save();

            // Load returns a new object read back from storage, so these checks cover the nested
            // ad list as well as the top-level fields.
            var loaded = LocalPersistableState.Load();
            Assert.Equal(0, loaded.PreviousVideoIndex);
            Assert.Equal("h1", loaded.AdRequestData.Hash);
            // The server config comes from the settings block of the saved ad list.
            Assert.Equal(3600, loaded.GetServerConfig().AdsListProgressResetInterval);
            Assert.Equal(720, loaded.AdRequestData.CrossPromotions[0].Video.Portrait.AssetResolution.Width);
            Assert.Equal("https://x/e.png", loaded.AdRequestData.CrossPromotions[0].EndCardAsset.Landscape.Url);
        }

        [Fact]
        public void DeletedMissingOrUnreadableStateLoadsFresh()
        {
            AssertFresh(LocalPersistableState.Load());
            new LocalPersistableState { PreviousVideoIndex = 2 }.Save();
            LocalPersistableState.Delete();
            AssertFresh(LocalPersistableState.Load());
            // Unparseable text under the state's key must also load fresh rather than throw.
            SynetroPlayerPrefs.SetString("CrossPromotionVideoManagerLocalPersistableStatePlayerPrefsKey", "{not json");
            AssertFresh(LocalPersistableState.Load());
        }

        private static void AssertFresh(LocalPersistableState state)
        {
            Assert.Equal(-1, state.PreviousVideoIndex);
            Assert.Empty(state.AdRequestData.CrossPromotions);
            // Same checks identity: a fresh state hands out the shared DEFAULT instance itself.
            Assert.Same(CrossPromotionAdsConfig.DEFAULT, state.GetServerConfig());
        }
    }
}
