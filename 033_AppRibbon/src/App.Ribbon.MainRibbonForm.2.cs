/*
 * Handles ribbon clicks that act on the currently selected strategy control, and keeps the what-if
 * price and price-change editors in step. Each click handler gets the strategy through
 * GetStrategyControl, returns when there is none, and passes it to a helper. The volatility
 * handlers then refresh the mode buttons on ViewSwitcherHost. The two sync methods read one editor
 * and push a new WhatIfSettings to the strategy. They then write the derived value into the other
 * editor while ActiveGroupState.isLoaded is cleared, so that editor's sync method returns at once
 * instead of echoing back. UpdateRefreshTimer rebuilds a 500 ms threading timer only while one of
 * four update steps reports Pending.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using brameDor.Resources.Forms.Ribbon;
using IxroLio.Strategy.Controls;
using IxroLio.Chain.Controls;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using brameDor.Resources.Forms;
using galdaLio;
using Nevron.UI.WinForm.Docking;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal MainRibbonForm.ChartPanel5 chartPanel;
        internal MainRibbonForm.OrderPanel TabHolder;
        internal MainRibbonForm.ChartPanel6 ChartPanel;
        internal MainRibbonForm.SidePanel AlertPanel;

        internal MainRibbonForm.SettingsPanel StrategyPanel;

        internal MainRibbonForm.RibbonHelpPanel AccountPanel;

        internal MainRibbonForm.TradesPanel StrategyRibbon;

        internal MainRibbonForm.MenuBuilder MenuBuilderHost;
        private static string lastStatusText;
        internal MainRibbonForm.AlertsPanel ChartPanel2;
        internal MainRibbonForm.AnalyzerSettings CheckControls;
        internal MainRibbonForm.ChartTypeHolder JournalHost;
        internal MainRibbonForm.DockState AlertCenterControl;

        internal MainRibbonForm.CommandState ViewSwitcherHost;
        /// <summary>
        /// UpdateRefreshTimer disposes and nulls this before it may create a replacement.
        /// </summary>
        private System.Threading.Timer refreshTimer2;

        internal MainRibbonForm.ThemeState GridHost;

        internal MainRibbonForm.CointegrationMenuBinder LayoutItems;

        internal MainRibbonForm.HelpButton LogViewer;

        internal static MainRibbonForm Instance;

        private Control activeControl;

        internal bool IsLoaded;

        private IxroLio.IcebergExtensionsManager extensionsManager;

        public NComboBoxCommand SymbolCommand;
        public NComboBoxCommand ViewCommand;

        /// <summary>
        /// Its isLoaded flag gates both sync methods, and each clears it while writing the opposite
        /// editor.
        /// </summary>
        private WatchlistSettingsPanel.MainFormState ActiveGroupState;

        #region Events

        #region Ribbon Strategy

        private void OnPortfolioActionClick(System.Object p, System.EventArgs @as)
        {
            ctlStrategy strategy = GetStrategyControl();

            if (strategy == null)
            {
                return;
            }

            RibbonIcebergPortfolio.ApplyPortfolioAction(strategy, 623, 637);
        }

        private void OnOrderManagerActionClick(System.Object p, System.EventArgs @as)
        {
            ctlStrategy strategy = GetStrategyControl();

            if (strategy == null)
            {
                return;
            }

            RibbonOrderManager.ApplyOrderAction(strategy, 'ĵ', 360);
        }

        private void OnOrderManagerSecondaryActionClick(System.Object p, System.EventArgs @as)
        {
            ctlStrategy strategy = GetStrategyControl();

            if (strategy == null)
            {
                return;
            }

            RibbonOrderManager.ApplyOrderAction(strategy, 'ú', 164);
        }

        private void OnPortfolioSecondaryActionClick(System.Object p, System.EventArgs @as)
        {
            ctlStrategy strategy = GetStrategyControl();

            if (strategy == null)
            {
                return;
            }

            RibbonIcebergPortfolio.ApplyPortfolioAction(strategy, 156, 143);
        }

        private void OnVolatilityRealTimeImpliedClick(System.Object p, System.EventArgs @as)
        {
            // GetStrategyControl's result is held as object, so the type test doubles as the null
            // check.
            object control = GetStrategyControl();

            if (!(control is ctlStrategy))
            {
                return;
            }

            IxroLio.Strategy.Controls.ctlStrategy strategy = (ctlStrategy)control;
            // The four volatility handlers differ only in the second argument, 0 to 3, and the two
            // trailing numbers; each then refreshes the mode buttons for the same strategy.
            RibbonIcebergStrategyVolatilityRealTimeImplied.SetVolatilitySource(strategy, 0, 552, 593);

            ViewSwitcherHost.UpdateModeButtons(control as IxroLio.Strategy.Controls.ctlStrategy);
        }

        private void OnVolatilityRealTimeImpliedAtExpiryClick(System.Object p, System.EventArgs @as)
        {
            object control = GetStrategyControl();

            if (!(control is ctlStrategy strategy))
            {
                return;
            }

            RibbonIcebergStrategyVolatilityRealTimeImplied.SetVolatilitySource(strategy, 1, 470, 431);
            ViewSwitcherHost.UpdateModeButtons(strategy);
        }

        private void OnVolatilityHistoricalClick(System.Object p, System.EventArgs @as)
        {
            object control = GetStrategyControl();
            if (!(control is ctlStrategy))
            {
                return;
            }

            IxroLio.Strategy.Controls.ctlStrategy strategy = control as ctlStrategy;

            RibbonIcebergStrategyVolatilityRealTimeImplied.SetVolatilitySource(strategy, 2, 665, 736);
            ViewSwitcherHost.UpdateModeButtons(strategy);
        }

        private void OnVolatilityCustomClick(System.Object p, System.EventArgs @as)
        {
            object control = GetStrategyControl();

            if (!(control is ctlStrategy))
            {
                return;
            }

            ctlStrategy strategy = control as ctlStrategy;
            RibbonIcebergStrategyVolatilityRealTimeImplied.SetVolatilitySource(strategy, 3, 919, 1006);

            ViewSwitcherHost.UpdateModeButtons((ctlStrategy)control);
        }

        private void OnBacktestClick(object p, EventArgs @as)
        {
            ctlStrategy strategy = GetStrategyControl();
            if ((strategy == null))
            {
                return;
            }

            ctlSidebarBacktest.RunBacktest(strategy, 269, 327);
        }

        private void OnSidebarCommandClick(System.Object sender, System.EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
            {
                return;
            }

            SidebarPanel.RunStrategyCommand(strategy, 992, 965);
        }

        private void OnStrategyActionClick(object p, EventArgs @as)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();

            if (strategy == null)
            {
                return;
            }

            // HandleStrategyChanged runs with the original sender and event args only after the
            // action has been applied.
            ProgressStatusPanel.ApplyStrategyAction(strategy, 215, 180);

            HandleStrategyChanged(p, @as);
        }


        /// <summary>
        /// Show snapshots window
        /// </summary>
        private void OnSnapshotsClick(object p, EventArgs @as)
        {
            ctlStrategy strategy = GetStrategyControl();

            // With no strategy the context is null, and the snapshots window is still opened with
            // that null context.
            galdaLio.StrategyContext context = (strategy == null ? null : StrategyChartPanel.GetStrategy(strategy, 658, 'ʗ'));

            IxroLio.Chain.WhatIfSnapshots.FrmWhatIfPlanSnapshots.ShowWindowForStrategy(context);
        }


        #region Sliders
        private void OnWhatIfCrosshairClick(object p, EventArgs @as)
        {
            ctlStrategy strategy = GetStrategyControl();
            // The button toggles only when the strategy yields a context from GetStrategy. The
            // crosshair flag is then set from the button's new checked state, so on this path the
            // two match.
            if (strategy is IxroLio.Strategy.Controls.ctlStrategy && StrategyChartPanel.GetStrategy(strategy as IxroLio.Strategy.Controls.ctlStrategy, 289, 'Ĥ') != null)
            {
                ViewSwitcherHost.ButtonFive.Checked = !ViewSwitcherHost.ButtonFive.Checked;

                (strategy as IxroLio.Strategy.Controls.ctlStrategy).HasWhatIfCrosshair = ViewSwitcherHost.ButtonFive.Checked;
            }
        }
        #endregion Sliders

        #endregion Ribbon Strategy

        #region Timer to motivate visual state
        private void UpdateRefreshTimer()
        {
            // The old timer is dropped before the disposed checks, so a form that is closing ends
            // up with no timer.
            if (refreshTimer2 != null)
            {
                refreshTimer2.Dispose();
                refreshTimer2 = null;
            }

            if (IsDisposed)
            {
                return;
            }

            if (Disposing)
            {
                return;
            }

            try
            {
                // Bitwise OR rather than || makes all four steps run in this order on every call.
                // A timer is created only if at least one returns Pending; for example, if only
                // CreateStrategyWhatIf returns Pending, the expression is 1 and the timer starts.
                if ((0
                    | (ApplyUnderlyingPriceChange() == MainRibbonForm.FormLayoutState.Pending ? 1 : 0)
                    | (ApplyVolatilityPriceChange() == MainRibbonForm.FormLayoutState.Pending ? 1 : 0)
                    | (CreateStrategyWhatIf() == MainRibbonForm.FormLayoutState.Pending ? 1 : 0)
                    | (UpdateExpiryLabel() == MainRibbonForm.FormLayoutState.Pending ? 1 : 0)
                    ) == 0)
                {
                    return;
                }

                // The first tick comes after 500 ms and then every 500 ms, on a thread-pool
                // thread, not the UI thread.
                refreshTimer2 = new System.Threading.Timer(RefreshTimerTick, null, 500, 500);
            }
            catch (Exception @as)
            {
                var p = @as;
                // An exception from any step or from the timer constructor is logged, and
                // refreshTimer2 stays null, so no further ticks follow.
                zalneBex.Logger.Iceberg.Error(p);
            }
        }
        #endregion


        #region Timer Sliders
        private void SyncPriceChangeFromPrice()
        {
            if (IsDisposed)
            {
                return;
            }

            if (Disposing)
            {
                return;
            }

            // A cleared flag means the opposite sync method is writing this editor, so the call is
            // ignored to stop the two editors feeding each other.
            if (!ActiveGroupState.isLoaded)
            {
                return;
            }

            var strategy = GetStrategyControl();

            if (strategy == null)
            {
                return;
            }

            WhatIfSettings settings = RibbonIcebergStrategyVegaInOut.GetWhatIfSettings(strategy, 393, 459) as WhatIfSettings;

            if (settings == null)
            {
                return;
            }

            double price = IcebergSettingsPanel.GetValue(ViewSwitcherHost.LowPriceInput, 869, '̚');
            // If the editor already matches the strategy's underlying price within double.Epsilon,
            // nothing is applied.
            if (Math.Abs(price - DataManager.GetUnderlyingPrice(settings, 'ƀ', 'ǖ')) < double.Epsilon)
            {
                return;
            }

            // The editor value is committed before new settings are built from the value read
            // above.
            RibbonOverSpreadView.CommitEditorValue(ViewSwitcherHost.LowPriceInput, 772, 827);
            // Only the underlying price gets a real value. Every other field is set to NaN,
            // DateTime.MinValue or int.MinValue.
            WhatIfSettings newSettings = new WhatIfSettings();
            RibbonOverSpreadWatchlist.SetEvaluationDate(newSettings, DateTime.MinValue, 909, 978);
            RibbonOpen.SetPriceChangePercent(newSettings, double.NaN, 329, 333);
            frmUIPreview.SetDaysOffset(newSettings, int.MinValue, 'Ƚ', 'ɽ');
            RibbonOpen.SetVolatility(newSettings, double.NaN, 'ƴ', 429);
            frmAbout.SetUnderlyingPrice(newSettings, price, 163, 151);
            frmUIPreview.SetVolatilityChangePercent(newSettings, double.NaN, 'Ú', 137);

            StrategyChartPanel.ApplyWhatIfSettings(strategy, newSettings, 394, 'ǰ');

            // This checks the settings fetched before the apply. The percent needs a non-NaN
            // underlying price and a finite, non-zero InitialPrice, otherwise the high editor is
            // left as it is.
            if (double.IsNaN(DataManager.GetUnderlyingPrice(settings, 'ō', 'Ě'))
                || double.IsInfinity(settings.InitialPrice)
                || !(Math.Abs(settings.InitialPrice) > double.Epsilon))
            {
                return;
            }

            // Example: price 110 with InitialPrice 100 gives 110 * 100 / 100 - 100 = 10, that is,
            // +10 %.
            double percent = price * 100d / settings.InitialPrice - 100d;

            // Clearing the flag makes the ValueChanged-driven SyncPriceFromPriceChange, if any,
            // return early during this write.
            ActiveGroupState.isLoaded = false;
            try
            {
                ViewSwitcherHost.HighPriceInput.Value = percent;
            }
            finally
            {
                // The finally block restores the flag even if the editor setter throws, so later
                // user edits are synced again.
                ActiveGroupState.isLoaded = true;
            }
        }

        private void SyncPriceFromPriceChange()
        {
            if (IsDisposed)
            {
                return;
            }

            if (Disposing)
            {
                return;
            }

            if (!ActiveGroupState.isLoaded)
            {
                return;
            }

            ctlStrategy strategy = GetStrategyControl();
            // A null strategy fails this type test and ends the method.
            if (!(strategy is ctlStrategy))
            {
                return;
            }

            WhatIfSettings settings = RibbonIcebergStrategyVegaInOut.GetWhatIfSettings(strategy, 344, 282) as WhatIfSettings;
            if (settings == null)
            {
                return;
            }

            double percent = IcebergSettingsPanel.GetValue(ViewSwitcherHost.HighPriceInput, 482, 'Ɲ');
            // If the editor already matches the strategy's price-change percent within
            // double.Epsilon, the method returns without applying anything.
            if (Math.Abs(percent - chartSignal.GetPriceChangePercent(settings, 359, 'Ġ')) < double.Epsilon)
            {
                return;
            }

            RibbonOverSpreadView.CommitEditorValue(ViewSwitcherHost.HighPriceInput, 313, 262);
            WhatIfSettings newSettings = new WhatIfSettings();
            RibbonOverSpreadWatchlist.SetEvaluationDate(newSettings, DateTime.MinValue, 422, 505);
            // Only the percent gets a real value here; the price field stays NaN, the mirror image
            // of SyncPriceChangeFromPrice.
            RibbonOpen.SetPriceChangePercent(newSettings, percent, 364, 360);
            frmUIPreview.SetDaysOffset(newSettings, int.MinValue, 'Ȅ', 'Ʉ');
            RibbonOpen.SetVolatility(newSettings, double.NaN, '˨', 753);
            frmAbout.SetUnderlyingPrice(newSettings, double.NaN, 299, 287);
            frmUIPreview.SetVolatilityChangePercent(newSettings, double.NaN, 'ɨ', 571);

            StrategyChartPanel.ApplyWhatIfSettings(strategy, newSettings, 517, 'ɿ');

            // This is the same guard as in SyncPriceChangeFromPrice. Without a finite, non-zero
            // InitialPrice the low price editor is not updated.
            if (double.IsNaN(DataManager.GetUnderlyingPrice(settings, '\u0094', 'Ã'))
                || double.IsInfinity(settings.InitialPrice)
                || !(Math.Abs(settings.InitialPrice) > double.Epsilon))
            {
                return;
            }

            // Example: percent -5 with InitialPrice 200 gives (95 * 200) / 100 = 190.
            double price = (percent + 100d) * settings.InitialPrice / 100d;

            // The flag is cleared for the write so that SyncPriceChangeFromPrice, if triggered by
            // it, returns at its isLoaded check.
            ActiveGroupState.isLoaded = false;
            try
            {
                ViewSwitcherHost.LowPriceInput.Value = price;
            }
            finally
            {
                ActiveGroupState.isLoaded = true;
            }
        }
        #endregion Timer Sliders

        #endregion Events
    }
}
