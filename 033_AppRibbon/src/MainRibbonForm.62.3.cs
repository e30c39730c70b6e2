/*
 * Registers a long run of named event hooks and then builds a hidden grid preview control for the
 * ribbon form. BuildRibbon19 makes one SnapshotCache.Store call per hook, each with two strings
 * from DecodeString helpers and a TitledNotifier that wraps a third string and an EventHandler.
 * The handlers are either methods of this form or methods of the shared ClickHandlers.Instance
 * object. After the hooks, the method creates a SuperGridView, keeps it in the previewControl
 * field, attaches three handlers to it and adds it to the form's Controls.
 */
using System;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    sealed partial class MainRibbonForm : RibbonForm
    {
        // Methods
        private void BuildRibbon19()
        {
            // Each of the 32 Store calls in this method has the same shape: two strings, then a
            // TitledNotifier built with ItemFilter.None, a third string and a handler delegate.
            // Only the strings and the handler change from line to line, so a new hook is added by
            // copying one whole call. The string helpers take different argument orders, so each
            // call must keep the exact argument list of the helper it uses.
            SnapshotCache.Store(ctlWelcome.DecodeString(844016488, null, 5, 0), RibbonIcebergStrategyVolatilitySmile.DecodeString(493964693, 8, 'l'), new TitledNotifier(ItemFilter.None, RibbonIcebergStrategyVolatilitySmile.DecodeString(493964678, 8, '\x0e'), new EventHandler(ClickHandlers.Instance.OnLoadWorkspaceClick2)));
            // Handlers written as this.Method are bound to this form instance. If SnapshotCache
            // keeps the notifiers, those delegates keep the form reachable for as long as it holds
            // them.
            SnapshotCache.Store(frmMainImages.DecodeString(0, 1137879784, null), frmMainImages.DecodeString(0, 1, 323199139, 3), new TitledNotifier(ItemFilter.None, frmMainImages.DecodeString(5, 5, 323199131, 2), new EventHandler(this.OnBrokerConnected)));
            SnapshotCache.Store(frmMainImages.DecodeString(7, 11, 323199100, 29), frmMainImages.DecodeString(8, 1137879781, null), new TitledNotifier(ItemFilter.None, frmMainImages.DecodeString(6, 1137879807, null), new EventHandler(this.OnBrokerDisconnected)));
            SnapshotCache.Store(frmMainImages.DecodeString(0, 1137879685, null), frmMainImages.DecodeString(7, 13, 323199094, 6), new TitledNotifier(ItemFilter.None, frmMainImages.DecodeString(5, 11, 323199087, 22), new EventHandler(this.OnFeedConnected)));
            SnapshotCache.Store(frmMainImages.DecodeString(7, 6, 323199055, 27), frmMainImages.DecodeString(8, 1137879699, null), new TitledNotifier(ItemFilter.None, frmMainImages.DecodeString(7, 1137879723, null), new EventHandler(this.OnFeedDisconnected)));
            SnapshotCache.Store(frmMainImages.DecodeString(0, 1137879743, null), frmMainImages.DecodeString(8, 9, 323199046, 30), new TitledNotifier(ItemFilter.None, frmMainImages.DecodeString(2, 4, 323199037, 8), new EventHandler(this.OnQuoteUpdated)));
            SnapshotCache.Store(frmMainImages.DecodeString(3, 10, 323199015, 16), frmMainImages.DecodeString(7, 1137879730, null), new TitledNotifier(ItemFilter.None, frmMainImages.DecodeString(1, 1137879640, null), new EventHandler(this.RefreshPermissionsMenu)));
            SnapshotCache.Store(frmMainImages.DecodeString(2, 1137879674, null), frmMainImages.DecodeString(3, 0, 323199001, 12), new TitledNotifier(ItemFilter.None, frmMainImages.DecodeString(8, 3, 323198981, 26), new EventHandler(this.ApplySidebarVisibility)));
            SnapshotCache.Store(frmMainImages.DecodeString(1, 7, 323199479, 25), frmMainImages.DecodeString(0, 1137879677, null), new TitledNotifier(ItemFilter.None, frmMainImages.DecodeString(4, 1137879561, null), new EventHandler(this.ApplyPermissionLayout)));
            SnapshotCache.Store(frmMainImages.DecodeString(0, 1137879575, null), frmMainImages.DecodeString(3, 6, 323199470, 7), new TitledNotifier(ItemFilter.None, frmMainImages.DecodeString(6, 1, 323199460, 21), new EventHandler(this.OnStrategyAdded)));
            // This handler belongs to the shared ClickHandlers.Instance object, not to the form,
            // so it is not bound to this form's state the way the this.Method handlers are.
            SnapshotCache.Store(frmMainImages.DecodeString(1, 0, 323199435, 7), frmMainImages.DecodeString(0, 1137879595, null), new TitledNotifier(ItemFilter.None, frmMainImages.DecodeString(5, 1137879591, null), new EventHandler(ClickHandlers.Instance.OnResetLayoutClick)));
            SnapshotCache.Store(RibbonIcebergStrategyHedgingCharts.DecodeString(4, 6, 1871527364), frmOptimizeParameter.DecodeString(265563259, null, 5), new TitledNotifier(ItemFilter.None, frmOptimizeParameter.DecodeString(265563250, null, 4), new EventHandler(this.OnStrategyRemoved)));
            SnapshotCache.Store(frmOptimizeParameter.DecodeString(265563225, null, 6), RibbonIcebergStrategyHedgingCharts.DecodeString(2, 4, 1871527362), new TitledNotifier(ItemFilter.None, RibbonIcebergStrategyHedgingCharts.DecodeString(30, 4, 1871527378), new EventHandler(this.OnPortfolioChanged)));
            SnapshotCache.Store(RibbonIcebergStrategyHedgingCharts.DecodeString(28, 5, 1871527331), frmOptimizeParameter.DecodeString(265563222, null, 2), new TitledNotifier(ItemFilter.None, frmOptimizeParameter.DecodeString(265563202, null, 6), new EventHandler(ClickHandlers.Instance.OnSaveLayoutClick)));
            // From here the strings come from RibbonWindow and ResourceLookup, whose DecodeString
            // overloads take a Type argument. The typeof operand is part of each call's arguments,
            // so it must be copied with the numbers unchanged.
            SnapshotCache.Store(RibbonWindow.DecodeString(typeof(RibbonOverSpreadView), 2043845251, 2), ResourceLookup.DecodeString(0, typeof(RibbonIcebergStrategyVolatilityIndex), 1, 1178900780), new TitledNotifier(ItemFilter.None, ResourceLookup.DecodeString(3, typeof(AlertSettingsPanel), 3, 1178900797), new EventHandler(this.ResetLayout2)));
            SnapshotCache.Store(ResourceLookup.DecodeString(14, typeof(RibbonOverSpreadWatchlist), 0, 1178900815), RibbonWindow.DecodeString(typeof(frmAccountsDetails.DetailsAnchor), 2043845259, 7), new TitledNotifier(ItemFilter.None, RibbonWindow.DecodeString(typeof(AccountsDetailsRef), 2043845270, 6), new EventHandler(this.OnOrdersChanged)));
            SnapshotCache.Store(RibbonWindow.DecodeString(typeof(DataManagerExt), 2043845294, 7), ResourceLookup.DecodeString(1, typeof(BrokerRef), 1, 1178900805), new TitledNotifier(ItemFilter.None, ResourceLookup.DecodeString(10, typeof(RibbonBroker), 3, 1178900826), new EventHandler(this.OnPositionsChanged)));
            SnapshotCache.Store(ResourceLookup.DecodeString(6, typeof(DataManagerRef), 6, 1178900850), RibbonWindow.DecodeString(typeof(Program.ClosureCache), 2043845308, 8), new TitledNotifier(ItemFilter.None, RibbonWindow.DecodeString(typeof(AnalysisRibbonState), 2043845312, 4), new EventHandler(this.OnAccountChanged)));
            SnapshotCache.Store(RibbonWindow.DecodeString(typeof(BacktestImageResource), 2043845335, 3), ResourceLookup.DecodeString(8, typeof(DataManagerRef), 1, 1178900851), new TitledNotifier(ItemFilter.None, ResourceLookup.DecodeString(8, typeof(HedgingChartControls.Entry), 2, 1178901122), new EventHandler(this.OnSettingsChanged)));
            SnapshotCache.Store(ResourceLookup.DecodeString(13, typeof(RibbonIcebergStrategyGeneral), 1, 1178901165), RibbonWindow.DecodeString(typeof(GeneralRef), 2043845332, 6), new TitledNotifier(ItemFilter.None, RibbonWindow.DecodeString(typeof(WelcomePanel), 2043845359, 2), new EventHandler(this.OnThemeChanged)));
            SnapshotCache.Store(RibbonWindow.DecodeString(typeof(EvaluatorRef), 2043843850, 5), ResourceLookup.DecodeString(8, typeof(StreamExtensions), 7, 1178901165), new TitledNotifier(ItemFilter.None, ResourceLookup.DecodeString(8, typeof(RibbonIcebergOptionsEvaluator3D), 2, 1178901177), new EventHandler(ClickHandlers.Instance.OnReloadClick)));
            // PowerSavingsPanel and frmMain supply the strings in this block. frmMain's overload
            // takes a char first, so the char literals are arguments, not text.
            SnapshotCache.Store(PowerSavingsPanel.DecodeString(25440778, 5, 10, 8), frmMain.DecodeString('y', 869897930, 0), new TitledNotifier(ItemFilter.None, frmMain.DecodeString('k', 869897535, 5), new EventHandler(this.OnLanguageChanged)));
            SnapshotCache.Store(frmMain.DecodeString('\x008a', 869897509, 3), PowerSavingsPanel.DecodeString(25440771, 8, 7, 4), new TitledNotifier(ItemFilter.None, PowerSavingsPanel.DecodeString(25440782, 11, 8, 3), new EventHandler(this.RefreshMarketMenu)));
            SnapshotCache.Store(PowerSavingsPanel.DecodeString(25440799, 5, 5, 2), frmMain.DecodeString('ò', 869897497, 4), new TitledNotifier(ItemFilter.None, frmMain.DecodeString('~', 869897482, 2), new EventHandler(this.RefreshToolsMenu)));
            SnapshotCache.Store(frmMain.DecodeString('\x0002', 869897577, 5), PowerSavingsPanel.DecodeString(25440803, 0, 12, 4), new TitledNotifier(ItemFilter.None, PowerSavingsPanel.DecodeString(25440819, 2, 2, 7), new EventHandler(this.OnExitRequested)));
            SnapshotCache.Store(PowerSavingsPanel.DecodeString(25440846, 4, 14, 7), frmMain.DecodeString('=', 869897583, 6), new TitledNotifier(ItemFilter.None, frmMain.DecodeString('Î', 869897558, 1), new EventHandler(this.OnSettingsClick)));
            SnapshotCache.Store(frmMain.DecodeString('\x0006', 869897657, 1), PowerSavingsPanel.DecodeString(25440855, 12, 6, 4), new TitledNotifier(ItemFilter.None, PowerSavingsPanel.DecodeString(25440865, 4, 2, 2), new EventHandler(this.OnReportClick)));
            SnapshotCache.Store(PowerSavingsPanel.DecodeString(25440892, 4, 13, 7), frmMain.DecodeString('\x0094', 869897652, 1), new TitledNotifier(ItemFilter.None, frmMain.DecodeString('W', 869897637, 1), new EventHandler(this.OnRefreshClick2)));
            SnapshotCache.Store(frmMain.DecodeString('\x0094', 869897621, 6), PowerSavingsPanel.DecodeString(25440889, 6, 10, 5), new TitledNotifier(ItemFilter.None, PowerSavingsPanel.DecodeString(25440906, 9, 7, 5), new EventHandler(this.OnHelpClick2)));
            SnapshotCache.Store(PowerSavingsPanel.DecodeString(25440938, 9, 4, 7), frmMain.DecodeString('¨', 869897610, 3), new TitledNotifier(ItemFilter.None, frmMain.DecodeString('\x0091', 869897722, 2), new EventHandler(this.OnLogoutClick)));
            SnapshotCache.Store(frmMain.DecodeString('\x007f', 869897698, 5), PowerSavingsPanel.DecodeString(25440948, 6, 3, 3), new TitledNotifier(ItemFilter.None, PowerSavingsPanel.DecodeString(25440964, 15, 2, 2), new EventHandler(ClickHandlers.Instance.OnVolatilityCalculatorClick)));
            // This is the last hook registration. It switches back to the ctlWelcome and
            // RibbonIcebergStrategyVolatilitySmile helpers used in the first call.
            SnapshotCache.Store(ctlWelcome.DecodeString(844016481, null, 7, 3), RibbonIcebergStrategyVolatilitySmile.DecodeString(493964730, 3, 'à'), new TitledNotifier(ItemFilter.None, RibbonIcebergStrategyVolatilitySmile.DecodeString(493964716, 6, '²'), new EventHandler(this.OnMonteCarloClick)));
            // Names the form so the new grid can be assigned to its field. The lines below use
            // previewControl and this.previewControl, and both refer to the same field.
            MainRibbonForm form = this;
            // The grid is kept in a local until its setup call below has run, and only then is it
            // assigned to the field.
            SuperGridView item = new SuperGridView();
            // Runs before the grid is stored, wired or parented. Whatever this call sets on the
            // grid is therefore already in place when handlers are attached and when the grid
            // joins the form. The false flag and the two integers go in exactly as written.
            frmUIPreview.SetControlVisible(item, false, 268, 310);
            // This assignment has to come before the next three lines, because they read the
            // previewControl field. Moved below them, those calls would act on whatever the field
            // held before, not on the new grid.
            form.previewControl = item;
            // Attaches OnClearSearchClick through the grid's AddRefreshHandler. The delegate is
            // bound to this form.
            previewControl.AddRefreshHandler(new EventHandler(this.OnClearSearchClick));
            // Attaches OnWatchlistClick2 through the generic ctlSidebarBacktest.AddClickHandler
            // with Control and EventHandler as type arguments. The char and integer arguments go
            // in as written.
            ctlSidebarBacktest.AddClickHandler<Control, EventHandler>(this.previewControl, new EventHandler(this.OnWatchlistClick2), '\u0261', 629);
            // Attaches OnAccountsLoaded through the grid's AddPageChangedHandler. Together with
            // the two lines above, this gives the grid three form handlers before it is shown
            // anywhere.
            this.previewControl.AddPageChangedHandler(new EventHandler(this.OnAccountsLoaded));
            // Adding the grid to the base Controls collection comes last, so it joins the form
            // only after all three handlers are attached. This call also makes the form the grid's
            // parent in the usual Windows Forms way.
            base.Controls.Add(this.previewControl);
        }
    }
}
