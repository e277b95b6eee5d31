using UnityEngine;

namespace ReengagementRewards
{
    /// This is the code behind script of the Screen view. Screen views are views which are opened
    /// one after another. Generally only one screen view is visible on the screen. When
    /// opening a new sceen view the last one is closed.
    public class ReengagementRewardsView : UIView
    {
        #region private methods

        /// <summary>
        /// Every button on this screen closes it with the same result value, so callers cannot tell
        /// which button was pressed.
        /// </summary>
        private void OnButtonClicked(UIEvent e){ Close(0); }

        #endregion
    }
}
