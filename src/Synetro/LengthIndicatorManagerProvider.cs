/*
 * Supplies the length indicator manager with its config, read from the director's configuration on
 * each access.
 */
namespace Synetro {
    public class LengthIndicatorManagerProvider : LengthIndicatorManager.ILengthIndicatorManagerProvider {
        public LengthIndicatorManagerProvider() {
        }
        public LengthIndicatorConfig Config { get { return Director.ConfigurationManager.Config.LengthIndicatorConfig; } }
    }
}
