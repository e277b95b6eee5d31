using System;
using Assets.Scripts.Managers;
using DG.Tweening;
using SpecialOffersView;
using VelviNia.FeatureManager.DataClasses;
using VelviNia.SynetroCloud.AssetBundles;

public abstract class SpecialOfferViewBase : UIView 
{
    protected SpecialOffersManager SpecialOffersManager { get; private set; }
    protected ActivatedFeatureInstanceData activatedFeatureInstanceState { get; private set; }

    /// <summary>
    /// The caller must pass the instance data at index 0 and the manager at index 1, or these casts
    /// throw. This method is sealed so subclasses cannot skip the setup.
    /// </summary>
    protected sealed override void ViewLoad(object[] parameters)
    {
        activatedFeatureInstanceState = (ActivatedFeatureInstanceData) parameters[0];
        SpecialOffersManager = (SpecialOffersManager) parameters[1];
        // Restores the asset bundle references before the subclass uses any serialized fields.
        AssetBundleLinkageHelper.RestoreReferences(gameObject);
    }

    /// <summary>
    /// Starts with an empty handler so that raising the event needs no null check.
    /// </summary>
    public event Action BuyButtonClicked = () => { };

    protected string GetFormattedPrice(string featureId, bool oldPrice)
    {
        return SpecialOffersManager.GetOfferFormatedPrice(featureId, oldPrice);
    }

    // Call this method on the button that is for purchasing.
    // this fires the event, so subscribers can listen on this button being clicked
    protected void OnBuyButtonClicked()
    {
        BuyButtonClicked();
    }
}
