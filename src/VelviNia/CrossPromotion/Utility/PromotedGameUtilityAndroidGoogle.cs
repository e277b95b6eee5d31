#if SYNETRO_MODULE_CROSS_PROMOTION
namespace VelviNia.CrossPromotion.Utility
{
    /// <summary>
    /// Android with the Google Play store.
    /// </summary>
    public class PromotedGameUtilityAndroidGoogle : PromotedGameUtilityAndroid
    {
    }
}
#endif
