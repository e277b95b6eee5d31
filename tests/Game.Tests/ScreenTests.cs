/*
 * Opens views through the view manager and stands in for the button wiring their prefabs provide.
 * The tests then check what a click does: closing views, setting a closing result, raising
 * selection events or calling the native support plugin. Every scene query, such as
 * FindObjectsOfType or GameObject.Find, sees only what the test itself created on the engine
 * harness.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Instantiator;
using ReengagementRewards;
using Spine;
using UnityEngine;
using VelviNia.UserSupport.Model;
using VelviNia.UserSupport.View;
using Xunit;

namespace Game.Tests
{
    public class ScreenTests : EngineTest
    {
        /// <summary>
        /// A button as the view's prefab wires it: its click sends the message to the view.
        /// </summary>
        private static void ClickButtonWiredTo(Component receiver, string message)
        {
            // A fresh button object is made on every call, so a test that clicks twice leaves two
            // buttons in the scene.
            var button = new GameObject("button").AddComponent<UIButton>();
            button.Receiver = new MethodReference { receiver = receiver.gameObject, message = message };
            // OnClick makes the button forward its message to the receiver's game object.
            button.gameObject.SendMessage("OnClick");
        }

        [Fact]
        public void ReengagementViewsCloseOnTheirButton()
        {
            var view = UIViewManager.Instance.ShowView<ReengagementRewardsView>();
            var gate = UIViewManager.Instance.ShowView<ReengagementRewardsGateView>();
            ClickButtonWiredTo(view.View, "OnButtonClicked");
            ClickButtonWiredTo(gate.View, "OnButtonClicked");
            Assert.True(view.View.IsClosed);
            Assert.True(gate.View.IsClosed);
            // Once both views close, no UIView objects remain. Closing removes the view from the
            // scene, not just its state.
            Assert.Empty(Object.FindObjectsOfType<UIView>());
        }

        [Fact]
        public void NoAdsCelebrationLoopsAwesomeAndContinueCloses()
        {
            var state = UIViewManager.Instance.ShowView<NoAdsSubscribeCelerationView>();
            // Showing the view creates exactly one skeleton animation, set to loop the awesome
            // animation.
            var animation = Assert.Single(Object.FindObjectsOfType<SkeletonAnimation>());
            Assert.Equal("awesome", animation.AnimationName);
            Assert.True(animation.loop);
            ClickButtonWiredTo(state.View, "OnContinueClicked");
            // The continue button closes the view with result 0.
            Assert.Equal(0, state.ClosingResult);
        }

        [Fact]
        public void FaqShowsThePortalOnAndroidOnly()
        {
            Application.platform = RuntimePlatform.Android;
            // The class constructor is forced to run now, so any static setup happens before the
            // plugin is looked up and its recorded calls are cleared.
            RuntimeHelpers.RunClassConstructor(typeof(UserVoiceAndroid).TypeHandle);
            var plugin = AndroidJavaObject.Find("dk.synetro.uservoice.UserVoicePlugin");
            plugin.Calls.Clear();
            Application.identifier = "com.example.game";
            var view = UIViewManager.Instance.ShowView<NoAdsSubscribeCelerationView>().View;

            ClickButtonWiredTo(view, "OnFAQButtonClicked");
            var call = Assert.Single(plugin.Calls);
            Assert.Equal("showPortalWithParameters", call.Key);
            // The single argument is a JSON string, and its bundleIdentifier is taken from
            // Application.identifier.
            var parameters = System.Text.Json.JsonDocument.Parse((string)call.Value[0]).RootElement;
            Assert.Equal("com.example.game", parameters.GetProperty("bundleIdentifier").GetString());

            Application.platform = RuntimePlatform.IPhonePlayer;
            ClickButtonWiredTo(view, "OnFAQButtonClicked");
            // On iPhone the FAQ click makes no further plugin call, so the one Android call is
            // still the only one.
            Assert.Single(plugin.Calls);
        }

        [Fact]
        public void CategoryRendererShowsNameAndRaisesSelection()
        {
            var renderer = UIViewManager.Instance.ShowView<CategoryItemRenderer>().View;
            var category = new Category { Name = "Payments" };
            Category selected = null;
            renderer.CategorySelected += c => selected = c;
            renderer.Render(category);
            // Rendering writes the category name into the label named titleField.
            Assert.Equal("Payments", GameObject.Find("titleField").GetComponent<UILabel>().text);
            ClickButtonWiredTo(renderer, "OnCategoryClicked");
            Assert.Same(category, selected);
        }

        [Fact]
        public void ArticleRendererShowsTitleAndItsButtonSelects()
        {
            // The renderer is attached to a bare object instead of being shown through the view
            // manager.
            var renderer = new GameObject("article").AddComponent<ArticleListItemRenderer>();
            var article = new Article { Title = "Lost progress" };
            Article selected = null;
            renderer.Selected += a => selected = a;
            renderer.Render(article);
            Assert.Equal("Lost progress", GameObject.Find("titleLabel").GetComponent<UILabel>().text);
            // Single requires that exactly one button exists, the one the renderer itself
            // provides.
            Object.FindObjectsOfType<UIButton>().Single().gameObject.SendMessage("OnClick");
            Assert.Same(article, selected);
        }
    }
}
