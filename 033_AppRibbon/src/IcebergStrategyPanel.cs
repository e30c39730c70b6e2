/*
 * Two checkbox handlers put an option behind a confirmation dialog that is shown until the user
 * accepts it. When the box becomes checked and its flag is still unset, the handler queues the
 * dialog with BeginInvoke, so it runs after the current CheckedChanged event returns. The dialog
 * result either sets the flag, which skips the prompt from then on, or unchecks the box again.
 * Unchecking re-enters the handler, which returns without a prompt because the box is no longer
 * checked.
 */
using System;
using System.IO;
using System.Windows.Forms;
using brameDor.Resources.Forms;

namespace App.Ribbon
{
    internal sealed partial class IcebergStrategyPanel : UserControl
    {
        #region Helpers

        /// <summary>
        /// Each flag is set once on acceptance and never cleared here, so that prompt does not
        /// appear again for this panel instance.
        /// </summary>
        bool hedgingConfirmed, planningConfirmed;

        private void chkSafeHedging_CheckedChanged(object sender, EventArgs e)
        {
            if (hedgingConfirmed)
                return;
            // The condition tests panelControls.rangeCheckBox, not the sender.
            if (panelControls.rangeCheckBox.Checked)
                BeginInvoke(new MethodInvoker(ConfirmSafeHedging));
        }

        private void ConfirmSafeHedging()
        {
            string imagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961350, null, 'E', 2));
            // When the image file is missing, an empty path is passed to the dialog instead.
            if (!File.Exists(imagePath))
                imagePath = string.Empty;
            int result = beeUI.beeDialogs.ShowTaskDialog(FrmSettings.GetStringResource04(), FrmSettings.GetStringResource02(), new string[] { FrmSettings.GetStringResource05(), FrmSettings.GetStringResource03() }, null, string.Empty, imagePath, false, brameDor.frmCalcoliRapidi.DecodeString(4, 1569610249, 14));
            // Only a result of exactly 100 sets the flag; any other result reverts the checkbox.
            if (result.Equals(100))
                hedgingConfirmed = true;
            else
                panelControls.rangeCheckBox.Checked = false;
        }

        private void chkQuickPlanning_CheckedChanged(object sender, EventArgs e)
        {
            if (planningConfirmed)
                return;

            if (chkQuickPlanning.Checked)
                BeginInvoke(new MethodInvoker(ConfirmQuickPlanning));

        }

        private void ConfirmQuickPlanning()
        {
            string imagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961344, null, 'J', 4));
            if (!File.Exists(imagePath))
                imagePath = string.Empty;
            int result = beeUI.beeDialogs.ShowTaskDialog(FrmSettings.GetStringResource08(), FrmSettings.GetStringResource06(), new string[] { FrmSettings.GetStringResource09(), FrmSettings.GetStringResource07() }, null, string.Empty, imagePath, false, brameDor.frmCalcoliRapidi.DecodeString(5, 1569610248, 14));

            // Same rule as the hedging prompt: 100 accepts, and anything else unchecks
            // chkQuickPlanning.
            if (result.Equals(100))
                planningConfirmed = true;
            else
                chkQuickPlanning.Checked = false;
        }
        #endregion
    }
}
