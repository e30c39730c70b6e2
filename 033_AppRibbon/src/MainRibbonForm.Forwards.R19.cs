// R19: members of MainRibbonForm that the start's closure calls (the click forwarders and menu items in MainRibbonForm.64/69/73.cs,
// MainRibbonForm.RibbonMenu.cs, MainRibbonForm.g.cs and MainRibbonForm_.cs) and that no file holds.
using System;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        // The connect-data-feed menu item: the connect dialog shown modally (its twins in other builds' pieces, OnConnectDataFeed in
        // MainRibbonForm.61.4.cs and DisposeConnectDataFeed in MainRibbonForm.72.2.cs, do the same).
        private void ConnectDataFeedAsync(object sender, EventArgs e)
        {
            using (brameDor.frmConnectDataFeed dialog = new brameDor.frmConnectDataFeed())
            {
                dialog.ShowDialog();
            }
        }

        // Not pinned by any caller (their bodies are in no file and no twin of their names is in another version's pieces): they do
        // the least, nothing.
        private void OpenAnalyzerReport(object sender, EventArgs e)
        {
        }

        private void OpenOptimizationResult(object sender, EventArgs e)
        {
        }

        private void ResetActiveItem(object sender, EventArgs e)
        {
        }

        private void OpenPlanningPanel()
        {
        }

        private void RefreshActiveView()
        {
        }
    }
}
