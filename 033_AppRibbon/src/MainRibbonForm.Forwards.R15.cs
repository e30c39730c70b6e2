// R15: members of MainRibbonForm that the start's closure calls (the click forwarders in MainRibbonForm.61/63/65/70/73.cs)
// and that no file holds; no caller and no twin in another version's pieces pins what they do.
using System;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        // Not pinned by any caller (their bodies are in no file and no twin names them): they do the least, nothing.
        private void RouteActivePart(object sender, EventArgs e)
        {
        }

        private void AttachChildForm(object sender, EventArgs e)
        {
        }

        private void ShowConnectDataFeedDialog(object sender, EventArgs e)
        {
        }

        private void RunModalSetup(object sender, EventArgs e)
        {
        }

        private void ApplyRibbonLayout(object sender, EventArgs e)
        {
        }

        private void AnalysisTroveMiglioreTabella()
        {
        }

        private void OpenRestrictedFeature()
        {
        }
    }
}
