/*
 * Start wires up the cross-promotion objects and then hands control to a subclass's BootCompleted.
 * AddComponent runs Awake at once, so UIViewManager.Instance is set before BootCompleted runs.
 */
using Fibers;
using VelviNia.Analytics;
using VelviNia.CrossPromotion.RewardedVideo;
using VelviNia.CrossPromotion.RewardedVideo.Caching;
using VelviNia.CrossPromotionManager.RewardedVideo;
using VelviNia.Timing;
using UnityEngine;

/// <summary>
/// The start: creates what the game reaches through statics and the cross promotion, starts
/// caching the saved ad list, then hands on to BootCompleted.
/// </summary>
public abstract class Boot : MonoBehaviour
{
    private CrossPromotionRetriever crossPromotionRetriever;

    private void Start()
    {
        gameObject.AddComponent<UIViewManager>();
        gameObject.AddComponent<FiberRunner>();
        CreateCrossPromotion();
        // Uses the retriever that CreateCrossPromotion has just stored; swapping these two calls
        // would leave it null.
        crossPromotionRetriever.CacheCrossPromotions();
        BootCompleted();
    }

    private void CreateCrossPromotion()
    {
        var analytics = new AnalyticsService();
        var crossPromotionAnalytics = new CrossPromotionAnalytics(analytics);
        var stateHandler = new LocalPersistableStateHandler(new TimingManager(), crossPromotionAnalytics);
        // The config is passed as a delegate, so each call reads the state handler's current
        // server config rather than one taken at boot.
        var cacher = new CrossPromotionCacher(
            () => stateHandler.GetState().GetServerConfig(),
            new VideoCacher(analytics, CrossPromotionCacher.CachePath),
            new TextureCacher(analytics, CrossPromotionCacher.CachePath),
            crossPromotionAnalytics);
        // One CrossPromotionAnalytics instance is shared by the state handler, cacher and
        // retriever.
        crossPromotionRetriever = new CrossPromotionRetriever(stateHandler, new SessionStateHandler(), cacher, crossPromotionAnalytics);
    }

    protected abstract void BootCompleted();
}
