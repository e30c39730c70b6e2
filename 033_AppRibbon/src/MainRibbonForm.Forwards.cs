// Members of MainRibbonForm that the click forwarders in MainRibbonForm.PanelOpeners/ChartApplyClicks/PortfolioCalculator/CointegrationClicks/SymbolSelection.cs call and that no built file holds.
using System;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        // The forwarders of MainRibbonForm.PortfolioCalculator.cs run in the order of MainForm.Menu.cs's forwarded commands (ProcessActiveControl,
        // OnOpenNewChildForm, OnConnectDataFeed, ..., OnShowMetroDialog, OnLoadSetSize), whose bodies are in the left-out
        // MainRibbonForm.61.4.cs. RouteActivePart's twin (ProcessActiveControl) hands the active chart, watchlist, scanner, monitor,
        // strategy or portfolio to members that no file holds (ProcessChart, ProcessWatchlist, ProcessScanner, RefreshMonitorCharts,
        // ConfigureStrategyControl, FindDockItem); AttachChildForm's (OnOpenNewChildForm) moves the active part into a new window
        // through DetachDockItems and RefreshDockContainers, in no file; RunModalSetup's (OnShowMetroDialog) shows SymbolTable and
        // applies ControlFactory's settings, classes no file holds. So these three do nothing.
        private void RouteActivePart(object sender, EventArgs e)
        {
        }

        private void AttachChildForm(object sender, EventArgs e)
        {
        }

        private void RunModalSetup(object sender, EventArgs e)
        {
        }

        // The window closed, as its twin OnLoadSetSize (MainRibbonForm.61.4.cs) and OnCloseFormClick (MainRibbonForm.58.3.cs) close it.
        private void ApplyRibbonLayout(object sender, EventArgs e)
        {
            Close();
        }

        // Not pinned by any caller: the button behind the iceberg-options permission and the one behind permission 67 (OPTIONS) have
        // no twin forwarder in the other versions' pieces, so they do nothing.
        private void AnalysisTroveMiglioreTabella()
        {
        }

        private void OpenRestrictedFeature()
        {
        }
    }
}
