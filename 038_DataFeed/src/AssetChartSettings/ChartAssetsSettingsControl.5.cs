/*
 * Relays the two click handlers to the control's cancel and continue notifications, adding no
 * logic of their own.
 */
using System;
using System.Windows.Forms;

using D = System.Drawing;
using DataFeed.Resources;

namespace AssetChartSettings
{
    internal sealed partial class ChartAssetsSettingsControl : DataFeed.IChartSourceAssetsSettingsControl
    {
        #region
        private void OnCancelClicked(object sender, EventArgs e)
        {
            // Sender and event arguments are dropped, so only the notification is raised.
            FireOnCancel();
        }

        private void OnContinueClicked(object sender, EventArgs e)
        {
            // Continue works the same way as cancel.
            FireOnContinue();
        }
        #endregion
    }
}
