using UnityEngine;

namespace ReengagementRewards
{
    /// This is the code behind script of the gate view. Gate view is a 
    /// modal window device which appears on top of any opened UI Screen view.
    public class ReengagementRewardsGateView : UIView
    {
        #region private methods

        /// <summary>
        /// Any button event closes the gate, whatever button raised it.
        /// </summary>
        private void OnButtonClicked(UIEvent e){ Close(0); }

        #endregion
    }
}
