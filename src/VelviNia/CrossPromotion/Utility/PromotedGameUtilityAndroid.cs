using VelviNia.CrossPromotion.Configuration;

#if SYNETRO_MODULE_CROSS_PROMOTION
namespace VelviNia.CrossPromotion.Utility
{
    public abstract class PromotedGameUtilityAndroid : PromotedGameUtilityBase
    {
        protected PromotedGameUtilityAndroid()
        {
        }

        public override bool IsGameInstalled(IUrlSchemeProvider schemeProvider)
        {
            return ActivityAndroid.isPackageInstalled(schemeProvider.UrlSchemeAndroid);
        }

        public override void LaunchGame(IUrlSchemeProvider schemeProvider)
        {
            ActivityAndroid.launchOtherApp(schemeProvider.UrlSchemeAndroid);
        }
    }
}
#endif
