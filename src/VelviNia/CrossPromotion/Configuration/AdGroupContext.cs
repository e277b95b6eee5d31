namespace VelviNia.CrossPromotion.Configuration
{
    /// <summary>
    /// Where in the game a promotion was shown; sent to the tracker as the ad group.
    /// </summary>
    public enum AdGroupContext
    {
        SynetroHub,
        Popup,
        RewardedVideo
    }
}
