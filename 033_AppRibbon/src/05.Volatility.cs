/*
 * Creates, docks and saves the historical versus implied comparison panel of the main ribbon form.
 * CreateHistoricalImpliedComparison builds a new panel, while ShowHistoricalImpliedComparison
 * obtains one from RibbonIcebergStrategyFinder.GetControl and may return null. Both paths dock the
 * panel on the option-strategy side and route its chart and strategy events to the same two
 * handlers. SaveHistoricalImpliedComparison persists the panel and copies its Title onto the dock
 * tab.
 */
using System;
using System.Windows.Forms;

using calneVo;

using brameDor;
using brameDor.Resources.Forms.Ribbon;

using DataFeed;

using DevComponents.DotNetBar;

using IxroLio.Strategy.Controls;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Comparison;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Each call constructs a new panel and subscribes both handlers, and nothing here removes
        /// those subscriptions.
        /// </summary>
        internal CtlHistoricalImpliedComparison CreateHistoricalImpliedComparison()
        {
            CtlHistoricalImpliedComparison p = new CtlHistoricalImpliedComparison();
            frmCalcoliRapidiCommissioni.ApplyDock<Control>(p, DockStyle.Fill, 'Δ', 934);
            CreateDockItem(p, RibbonWatchlist.GetTitle(p, 729, 713), DockSide.OptionStrategy, Guid.Empty);
            p.OnOpenChart += frmMain_OnOpenChartComparison;
            p.OnCreateStrategy += frmMain_OnCreateStrategyComparison;
            return p;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void frmMain_OnOpenChartComparison(object sender, SymbolSelection e)
        {
            if (RibbonOverSpreadWatchlist.AreNotEqual<SymbolSelection, SymbolSelection>(e, null, 239, 'ñ'))
            {
                ShowChartSelectionDialog(e);
            }
        }

        private void frmMain_OnCreateStrategyComparison(object sender, SymbolSelection e)
        {
            if (DataManagerExt.AreEqual<SymbolSelection, SymbolSelection>(e, null, 'ċ', 299))
            {
                return;
            }
            // When the permission check fails, the method returns without creating a strategy
            // control.
            if (!frmAccountsDetails.HasPermission(UserPermissions.IcebergStrategyFinder, 'Ϣ', 1011))
            {
                return;
            }
            // The underlying is added only when the created control is a ctlStrategy, since the as
            // cast yields null for any other type.
            AbstractPartControl control = CreateStrategyControl(false);
            ctlStrategy ictlStrategy = control as ctlStrategy;
            if (ictlStrategy != null)
            {
                ictlStrategy.AddUnderlying(e);
            }
        }

        internal CtlHistoricalImpliedComparison ShowHistoricalImpliedComparison()
        {
            CtlHistoricalImpliedComparison p = (CtlHistoricalImpliedComparison)RibbonIcebergStrategyFinder.GetControl(true, 'ʗ', 673);
            // A null result is passed straight back, so callers must check for it before using the
            // panel.
            if (p == null)
            {
                return null;
            }
            frmCalcoliRapidiCommissioni.ApplyDock<Control>(p, DockStyle.Fill, '\u008F', 189);
            p.OnOpenChart += frmMain_OnOpenChartComparison;
            p.OnCreateStrategy += frmMain_OnCreateStrategyComparison;
            // Unlike the create path, the panel is docked after its handlers are wired, and the
            // comparison check runs last on the docked panel.
            this.CreateDockItem(p, RibbonWatchlist.GetTitle(p, 633, 617), DockSide.OptionStrategy, Guid.Empty);
            CointegrationMonitorHost.ApplyComparisonCheck(p);
            return p;
        }

        private void SaveHistoricalImpliedComparison()
        {
            UserControl c = GetHistoricalImpliedComparisonControl();

            // The is test is also false for null, so a missing control returns without saving.
            if (!(c is CtlHistoricalImpliedComparison))
            {
                return;
            }

            ProgressStatusPanel.SaveComparison<CtlHistoricalImpliedComparison>(c as CtlHistoricalImpliedComparison, 286, 357);
            // The tab text is refreshed only after the save and only when a dock item is found for
            // the control.
            ImageItem dockContainerItem = FindDockItem(c as CtlHistoricalImpliedComparison);
            if (dockContainerItem != null)
            {
                (dockContainerItem as DockContainerItem).Text = (c as CtlHistoricalImpliedComparison).Title;
            }
        }
    }
}
