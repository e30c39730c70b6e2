/*
 * Ribbon button handlers for the main form, each reacting to one click on the form's spread view,
 * order manager or cointegration monitor. Most handlers fetch their target control afresh through
 * GetSpreadView, GetOrderManager or GetCointegrationMonitor, return silently when it is null, and
 * then pass it to a static helper. The pair handlers go further: they resolve the selected
 * CointegrationPair, derive a ChartSelection for each leg, and then open charts or add the pair to
 * the monitor. The two layout handlers ask for a file path and load or save the monitor's column
 * layout only when a path comes back. No handler keeps state between clicks.
 */
using System;
using System.Collections.Generic;

using DevComponents.DotNetBar;

using calneVo;
using beeUI;
using lorriTix;

using DataFeed;

using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region ui events stuff

        /// <summary>
        /// Runs only when HasPermission returns true for UserPermissions.DataOption; a false result
        /// ends the click without loading anything, and no message is shown here.
        /// </summary>
        private void OnPrimaryActionClick(object p, EventArgs @as)
        {
            if (!RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.DataOption, 'Ʌ', 'Ȭ'))
            {
                return;
            }
            LoadStrategyFiles();
        }

        /// <summary>
        /// Uses the same DataOption permission gate as the primary action, so a user refused one of
        /// these two actions is checked the same way for the other.
        /// </summary>
        private void OnSecondaryActionClick(object p, EventArgs @as)
        {
            if (!RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.DataOption, 'Ϝ', 'ε'))
            {
                return;
            }
            GetHistoricalImpliedControl();
        }

        /// <summary>
        /// Refresh and close both call ApplyOrderAction on the current order manager and differ
        /// only in their trailing arguments, so the choice of action is decided inside that helper.
        /// </summary>
        private void OnOrderManagerRefresh(object p, EventArgs @as)
        {
            ctlBaseOrderManager orderManager = GetOrderManager();
            if (orderManager == null)
            {
                return;
            }
            RibbonIcebergVolatilityFinder_it.ApplyOrderAction(orderManager, 'ϛ', 'ϐ');
        }

        private void OnOrderManagerClose(object p, EventArgs @as)
        {
            ctlBaseOrderManager orderManager = GetOrderManager();
            if (orderManager == null)
            {
                return;
            }
            RibbonIcebergVolatilityFinder_it.ApplyOrderAction(orderManager, 'ķ', 'Ļ');
        }

        /// <summary>
        /// Checks for an order manager the same way as refresh and close, but routes through
        /// ExecuteOrderCommand instead of ApplyOrderAction.
        /// </summary>
        private void OnStrategyComparisonClick2(object p, EventArgs @as)
        {
            ctlBaseOrderManager orderManager = GetOrderManager();
            if (orderManager == null)
            {
                return;
            }
            RibbonIcebergStrategyComparison.ExecuteOrderCommand(orderManager, 'ϑ', 963);
        }

        #endregion

        /// <summary>
        /// The five spread view handlers differ only in the TCointergationView value they pass. The
        /// digit in a handler's name does not follow the enum order: 2 maps to Signals, 3 to
        /// TimeSeries and 4 to Projection.
        /// </summary>
        private void OnCointegrationView0Click(object p, EventArgs @as)
        {
            // No null check comes before this call, so whatever GetSpreadView returns, null
            // included, reaches ShowSpreadView.
            ShowSpreadView(GetSpreadView(), TCointergationView.Lane);
        }

        private void OnCointegrationView1Click(object p, EventArgs @as)
        {
            ShowSpreadView(GetSpreadView(), TCointergationView.matrix);
        }

        private void OnCointegrationView4Click(object p, EventArgs @as)
        {
            ShowSpreadView(GetSpreadView(), TCointergationView.Projection);
        }

        private void OnCointegrationView3Click(object p, EventArgs @as)
        {
            ShowSpreadView(GetSpreadView(), TCointergationView.TimeSeries);
        }

        private void OnCointegrationView2Click(object p, EventArgs @as)
        {
            ShowSpreadView(GetSpreadView(), TCointergationView.Signals);
        }

        private void OnSpreadShowTaskClick(object p, EventArgs @as)
        {
            ctlSpreadViewControl spreadView = GetSpreadView();
            if (spreadView == null)
            {
                return;
            }
            // The spread view action runs before the task message, and the message appears only
            // when a spread view exists.
            StartupForm.InvokeSpreadViewAction(spreadView, 264, 'Ĵ');
            beeDialogs.ShowTaskMessage(RibbonOverSpreadView.GetTaskMessage(), RibbonOverSpreadView.GetTaskTitle(), true);
        }

        private void OnSpreadShowClick(object p, EventArgs @as)
        {
            ctlSpreadViewControl spreadView = GetSpreadView();
            if (spreadView == null)
            {
                return;
            }
            // Unlike its neighbours, this handler goes through
            // StringResources.RefreshInvalidDataView rather than
            // StartupForm.InvokeSpreadViewAction.
            StringResources.RefreshInvalidDataView(spreadView, 'ð', '¤');
        }

        private void OnSpreadOpenClick(object p, EventArgs @as)
        {
            ctlSpreadViewControl spreadView = GetSpreadView();
            if (spreadView == null)
            {
                return;
            }
            StartupForm.InvokeSpreadViewAction(spreadView, 415, 'Ƣ');
        }

        private void OnSpreadViewPairClick(object p, EventArgs @as)
        {
            ctlSpreadViewControl spreadView = GetSpreadView();
            if (spreadView == null)
            {
                return;
            }

            // The as cast turns a result of any other type into null, so a missing pair and a
            // mismatched result both end the handler here.
            CointegrationPair pair = RibbonChart_it.GetCointegrationPair(spreadView, 999, 1002) as CointegrationPair;
            if (pair == null)
            {
                return;
            }

            // Both legs are resolved before either one is checked. The first leg is tested through
            // TextBuilder.AreEqual against null, and the second with a plain null test.
            ChartSelection firstLeg = RibbonIcebergStrategyMontecarlo.GetFirstLegChart(pair, 950, 'Ϭ');
            ChartSelection secondLeg = RibbonOrderManager.GetSecondLegChart(pair, 680, 705) as ChartSelection;
            if (TextBuilder.AreEqual<ChartSelection, ChartSelection>(firstLeg, null, 213, 250))
            {
                return;
            }
            if (secondLeg == null)
            {
                return;
            }

            // Reached only when the pair and both of its legs exist, so the monitor never receives
            // a pair whose leg charts could not be resolved; it gets a list holding just that one
            // pair.
            AddPairsToMonitor(new List<CointegrationPair>() { pair });
        }

        private void OnPairSelectionClick(object p, EventArgs @as)
        {
            ctlSpreadViewControl spreadView = GetSpreadView();
            // The conditional skips GetSelectedPair when there is no spread view, so both a
            // missing view and a missing selection leave pair null.
            CointegrationPair pair = spreadView == null ? null : RibbonWatchlist.GetSelectedPair(spreadView, 25, 5);
            if (pair == null)
            {
                return;
            }

            ChartSelection firstLeg = RibbonIcebergStrategyMontecarlo.GetFirstLegChart(pair, 910, 'ϔ');
            if (TextBuilder.AreEqual<ChartSelection, ChartSelection>(firstLeg, null, 699, 660))
            {
                return;
            }
            // The chart is created from the first leg alone, with null and Guid.Empty as its other
            // two arguments. OnPairCheckClick does the same for the second leg.
            CreateChart(firstLeg, null, Guid.Empty);
        }

        private void OnPairCheckClick(object p, EventArgs @as)
        {
            ctlSpreadViewControl spreadView = GetSpreadView();
            CointegrationPair pair = spreadView == null ? null : RibbonWatchlist.GetSelectedPair(spreadView, 950, 938);
            if (pair == null)
            {
                return;
            }

            ChartSelection secondLeg = RibbonOrderManager.GetSecondLegChart(pair, 804, 845) as ChartSelection;
            if (TextBuilder.AreEqual<ChartSelection, ChartSelection>(secondLeg, null, 104, 71))
            {
                return;
            }
            // Mirrors OnPairSelectionClick but charts the second leg, which comes from
            // RibbonOrderManager.GetSecondLegChart.
            CreateChart(secondLeg, null, Guid.Empty);
        }

        private void OnPairMultiClick(object p, EventArgs @as)
        {
            ctlSpreadViewControl spreadView = GetSpreadView();
            CointegrationPair pair = spreadView == null ? null : RibbonWatchlist.GetSelectedPair(spreadView, 853, 841);
            if (pair == null)
            {
                return;
            }

            // The two legs are handled independently here. A missing leg skips only its own chart,
            // so the user may get two, one or no charts, while OnSpreadViewPairClick gives up
            // unless both legs exist.
            ChartSelection firstLeg = RibbonIcebergStrategyMontecarlo.GetFirstLegChart(pair, 575, 'ɥ');
            ChartSelection secondLeg = RibbonOrderManager.GetSecondLegChart(pair, 370, 283) as ChartSelection;

            if (!TextBuilder.AreEqual<ChartSelection, ChartSelection>(firstLeg, null, 917, 933))
            {
                CreateChart(firstLeg, null, Guid.Empty);
            }
            if (secondLeg != null)
            {
                CreateChart(secondLeg, null, Guid.Empty);
            }
        }

        private void OnLayoutClick2(object p, EventArgs @as)
        {
            ctlSpreadViewControl spreadView = GetSpreadView();
            if (spreadView == null)
            {
                return;
            }
            // OnLayoutClick2 and OnSpreadLayoutClick both apply a layout to the spread view
            // through FormGlobalLayout.ApplyLayout and differ only in their trailing arguments.
            FormGlobalLayout.ApplyLayout(spreadView, 728, 645);
        }

        private void OnSpreadColorClick(object p, EventArgs @as)
        {
            ctlSpreadViewControl spreadView = GetSpreadView();
            if (spreadView == null)
            {
                return;
            }
            RibbonIcebergStrategyVolatilityCone.ApplyColors(spreadView, 901, 920);
        }

        private void OnSpreadLayoutClick(object p, EventArgs @as)
        {
            ctlSpreadViewControl spreadView = GetSpreadView();
            if (spreadView == null)
            {
                return;
            }
            FormGlobalLayout.ApplyLayout(spreadView, 143, 209);
        }

        private void OnSidebarSignalClick(object p, EventArgs @as)
        {
            ctlSpreadViewControl spreadView = GetSpreadView();
            if (spreadView == null)
            {
                return;
            }
            // OnSidebarSignalClick and OnSidebarSignalAltClick make the same ShowSignals call on
            // the spread view and differ only in their trailing arguments.
            chartSignal.ShowSignals(spreadView, 154, 154);
        }

        private void OnDataLoginClick(object p, EventArgs @as)
        {
            ctlSpreadViewControl spreadView = GetSpreadView();
            if (spreadView == null)
            {
                return;
            }
            // Even the login dialog needs an open spread view, because it receives one; without a
            // view the click does nothing.
            frmDataLogin.ShowLogin(spreadView, 235, 213);
        }

        private void OnSidebarSignalAltClick(object p, EventArgs @as)
        {
            ctlSpreadViewControl spreadView = GetSpreadView();
            if (spreadView == null)
            {
                return;
            }
            chartSignal.ShowSignals(spreadView, 510, 511);
        }

        private void OnRefreshDataClick(object p, EventArgs @as)
        {
            // Ignores both event arguments and just reopens the ribbon page.
            OpenRibbonPage();
        }

        private void OnOpenMonitorClick(object p, EventArgs @as)
        {
            // The monitor goes to ApplyMonitorTitle without a null check, so any null handling is
            // left to that method.
            ApplyMonitorTitle(GetCointegrationMonitor());
        }

        private void OnHelpClick2(object p, EventArgs @as)
        {
            ctlCointegrationMonitor monitor = GetCointegrationMonitor();
            if (monitor == null)
            {
                return;
            }
            // The boolean passed to RunMonitor is the only difference between this handler (false)
            // and OnHelpTopicClick (true).
            RibbonHelp.RunMonitor(monitor, false, 945, 1011);
            // Calls GetCointegrationMonitor again rather than reusing the local, so the state
            // update gets whatever the getter returns after RunMonitor has finished.
            WatchlistPanel.UpdateMonitorState(GetCointegrationMonitor());
        }

        private void OnHelpTopicClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor monitor = GetCointegrationMonitor();
            if (monitor == null)
            {
                return;
            }
            RibbonHelp.RunMonitor(monitor, true, 689, 755);
            // Same sequence as OnHelpClick2, but RunMonitor is called with true.
            WatchlistPanel.UpdateMonitorState(GetCointegrationMonitor());
        }

        private void OnMonitorStatisticsClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor monitor = GetCointegrationMonitor();
            if (monitor == null)
            {
                return;
            }
            // The ctlCointegrationResult type argument tells the helper which result control type
            // the monitor holds. The pair-action, configuration and help handlers pass the same
            // type.
            RibbonIcebergVolatilityFinder_it.AddCointegrationPair<ctlCointegrationResult>(monitor, 'Ĝ', 285);
        }

        private void OnMonitorView0Click(object p, EventArgs @as)
        {
            // The five monitor view handlers route one TCointergationView value each through
            // RouteCointegrationView, always with Guid.Empty. Their name digits follow the same
            // odd mapping as the spread view handlers.
            RouteCointegrationView(TCointergationView.Lane, Guid.Empty);
        }

        private void OnMonitorView1Click(object p, EventArgs @as)
        {
            RouteCointegrationView(TCointergationView.matrix, Guid.Empty);
        }

        private void OnMonitorView4Click(object p, EventArgs @as)
        {
            RouteCointegrationView(TCointergationView.Projection, Guid.Empty);
        }

        private void OnMonitorView3Click(object p, EventArgs @as)
        {
            RouteCointegrationView(TCointergationView.TimeSeries, Guid.Empty);
        }

        private void OnMonitorView2Click(object p, EventArgs @as)
        {
            RouteCointegrationView(TCointergationView.Signals, Guid.Empty);
        }

        private void OnMonitorPairActionClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor monitor = GetCointegrationMonitor();
            // Without a monitor, the pair stays null and the handler returns before any selection
            // lookup.
            CointegrationPair pair = monitor == null ? null : chartSignal.GetSelectedPair<ctlCointegrationResult>(monitor, 120, '\u0011');
            if (pair == null)
            {
                return;
            }

            // Results are loaded only when missing, and only after CanLoadResults allows it. A
            // refusal ends the handler before the grid view opens.
            if (pair.Results == null)
            {
                if (!MethodExtensions.CanLoadResults(pair, 335, 331))
                {
                    return;
                }
                frmOldFileFormatNotification.LoadResults(pair, 264, 'Ĺ');
            }

            // The grid view opens only after any loading above has run. For a static pair,
            // SetAsStaticPair is called after the grid view is open.
            pair.OpenGridView();
            if (pair.IsStatic)
            {
                pair.SetAsStaticPair();
            }
        }

        private void OnMonitorConfigClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor monitor = GetCointegrationMonitor();
            if (monitor == null)
            {
                return;
            }
            RibbonIcebergSearchSpecificStrategyConversion.ShowConfiguration<ctlCointegrationResult>(monitor, 'ƫ', 'Ɔ');
        }

        private void OnResultLoadLayoutClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor monitor = GetCointegrationMonitor();
            if (monitor == null)
            {
                return;
            }

            // The dialog title is built by FormatText from a looked-up string combined with the
            // layout caption. The starting folder is the shared layout folder, and the third
            // argument comes from frmMain_it.DecodeString.
            string path = frmCalcoliRapidi.ShowOpenFileDialog(
                RibbonOverSpreadView.FormatText<string, object>(RibbonIcebergIVCompare.GetString(6, 10, 2046526361, 5), RibbonOverSpreadScanner.GetLayoutCaption(), 10, 'o'),
                brameDorFolders.layoutFolder,
                frmMain_it.DecodeString(1083112266, 6, 7),
                '¬', 'å');
            // A null or empty path leaves the monitor's columns as they were.
            if (LanguageSelectorControl.IsNullOrEmptyText(path, 749, 'ʬ'))
            {
                return;
            }
            monitor.LoadColumnLayout(path);
        }

        private void OnResultSaveLayoutClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor monitor = GetCointegrationMonitor();
            if (monitor == null)
            {
                return;
            }

            // Mirrors the load dialog: same kind of formatted title, same layout folder and a
            // decoded third argument. This one comes from
            // brameDor.Properties.Resources.ShowSaveFileDialog.
            string path = brameDor.Properties.Resources.ShowSaveFileDialog(
                RibbonOverSpreadView.FormatText<string, object>(RibbonIcebergIVCompare.GetString(4, 12, 2046526363, 2), RibbonOverSpreadScanner.GetLayoutCaption(), 495, 'Ɗ'),
                brameDorFolders.layoutFolder,
                frmMain_it.DecodeString(1083112267, 8, 6),
                951, 1016);
            // The column layout is written only when a non-empty path comes back, so nothing is
            // saved for an empty answer.
            if (LanguageSelectorControl.IsNullOrEmptyText(path, 593, 'Ȑ'))
            {
                return;
            }
            monitor.SaveColumnLayout(path);
        }

        private void OnResultHelpClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor monitor = GetCointegrationMonitor();
            if (monitor == null)
            {
                return;
            }
            // Like the other monitor handlers, help is shown only when a monitor exists, and the
            // result control type is passed as the generic argument.
            RibbonHelp.ShowHelp<ctlCointegrationResult>(monitor, 309, 'ţ');
        }
    }
}
