/*
 * Each time the view is about to appear, the instantiated skeleton plays the looping "awesome"
 * animation. The continue handler closes the view, and the FAQ handler opens the support portal.
 */
using Spine;
using UnityEngine;

public class NoAdsSubscribeCelerationView : UIView
{
    [SerializeField]
    private UIInstantiator shareBeeInstantiator = null;

    protected override void ViewWillAppear()
    {
        var animation = shareBeeInstantiator.GetInstance<SkeletonAnimation>();
        animation.loop = true;
        animation.PlayAnimation(0, "awesome", true);
    }

    private void OnContinueClicked(UIEvent e)
    {
        Close(0);
    }

    private void OnFAQButtonClicked(UIEvent e)
    {
        UserVoiceCommon.showPortal(UserVoiceUtils.GetDefaultParameters());
    }
}
