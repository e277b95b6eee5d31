/*
 * Supplies URL scheme strings for Android, iOS and WebGL builds.
 */
namespace VelviNia.CrossPromotion.Utility {
    public interface IUrlSchemeProvider {
        string UrlSchemeAndroid { get; }
        string UrlSchemeIos { get; }
        string UrlSchemeWebGl { get; }
    }
}
