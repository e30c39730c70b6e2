/*
 * Ribbon click handlers that act on one of two controls, the cointegration monitor or the
 * cointegration result grid. Each handler first looks up its control through
 * GetCointegrationMonitor or GetCointegrationResult and returns without doing anything when none
 * is available, so a button pressed with no open view has no effect. File handlers show an open or
 * save dialog rooted in the layout or filters folder and act only when a path comes back. Pair
 * handlers take the selected CointegrationPair, build one or two chart selections and pass each
 * non-null one to CreateChart, while the view buttons switch the display through
 * ActivateViewForPair.
 */
using calneVo;
using lorriTix;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Ribbon
{
    sealed partial class MainRibbonForm : RibbonForm
    {
        #region // event layout
        /// <summary>
        /// Saves the monitor's column layout to a file the user picks. SaveColumnLayout is reached
        /// by casting the monitor to ctlCointegrationResult, so a monitor that cannot convert to
        /// that type would throw at this cast.
        /// </summary>
        private void OnSaveMonitorLayoutClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor monitor = GetCointegrationMonitor();
            if (monitor == null) return;
            var layoutFile = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ShowSaveDialog<string, string, string>(brameDor.Resources.Forms.Ribbon.RibbonStockScanner.JoinText<object, string>(brameDor.Resources.Forms.frmMain.GetString('\u0094', 869897302, 2), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.GetLayoutCaption(), '\u03AC', 931), brameDorFolders.layoutFolder, brameDor.Resources.UserControls.ctlWelcome.GetString(844014590, null, 5, 5), 473, 411);
            // If the save dialog gives no usable path, as the IsEmpty check decides, the handler
            // stops and no layout is written.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.IsEmpty<string>(layoutFile as string, '\u0110', '\u0146'))
            {
                return;
            }
            ((ctlCointegrationResult)monitor).SaveColumnLayout((string)layoutFile);
        }

        /// <summary>
        /// Despite the handler's name, the monitor is passed to ShowVolatility, the same call
        /// OnVolatilityClick makes for the result control.
        /// </summary>
        private void OnResetMonitorClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor monitor = GetCointegrationMonitor();
            if (monitor == null) return;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ShowVolatility<ctlCointegrationResult>(monitor, 339, 353);
        }

        /// <summary>
        /// Loads filters into the monitor from a file chosen under the filters folder, using the
        /// same empty-path guard as the layout handlers.
        /// </summary>
        private void OnLoadFilterClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor monitor = GetCointegrationMonitor();
            if (monitor == null) return;
            var filterFile = WatchlistSettingsPanel.ShowOpenDialog<string, string, string>(brameDor.Resources.Forms.Ribbon.RibbonStockScanner.JoinText<object, string>(brameDor.Resources.Forms.frmMainImages.GetString(5, 1137878757, null), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.GetFiltersCaption(), '\u01D5', 474), brameDorFolders.filtersFolder, brameDor.Resources.UserControls.ctlWelcome.GetString(844014588, null, 7, 1), 57, '+');
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.IsEmpty<string>(filterFile as string, '\u02F5', '\u02A3'))
            {
                return;
            }
            ((ctlCointegrationResult)monitor).LoadFilters(filterFile as string, true);
        }

        /// <summary>
        /// Passes the monitor, plus a second GetCointegrationMonitor lookup, to Compare. Only the
        /// first lookup is checked for null.
        /// </summary>
        private void OnCompareResultsClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor monitor = GetCointegrationMonitor();
            if (monitor == null) return;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Compare<ctlCointegrationResult, ctlCointegrationResult>(monitor, GetCointegrationMonitor(), 683, 764);
        }

        /// <summary>
        /// Opens a chart for the selected pair, using the selection built by
        /// SplashScreen.GetChartSelection.
        /// </summary>
        private void OnPairActionClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor monitor = GetCointegrationMonitor();
            // The pair lookup is skipped when there is no monitor, so one null check on pair
            // covers both a missing monitor and no selected pair.
            CointegrationPair pair = monitor == null ? null : IcebergSettingsPanel.GetCointegrationPair<ctlCointegrationResult>(monitor, '\u032B', '\u0373');
            if (pair == null) return;
            var selection = brameDor.SplashScreen.GetChartSelection<CointegrationPair>(pair, 779, 793);
            // A selection equal to null means none could be built, and the handler stops before
            // CreateChart.
            if (brameDor.Resources.UserControls.Sidebar.ctlSidebarAlerts.AreEqual<DataFeed.ChartSelection, DataFeed.ChartSelection>(selection as DataFeed.ChartSelection, null, 680, 665))
            {
                return;
            }
            // CreateChart gets null for its second argument and an empty Guid, the same call every
            // pair handler here makes.
            CreateChart((DataFeed.ChartSelection)selection, null, Guid.Empty);
        }

        /// <summary>
        /// Same flow as OnPairActionClick, but the selection comes from
        /// frmMain.GetPairChartSelection instead.
        /// </summary>
        private void OnOpenPairClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor monitor = GetCointegrationMonitor();
            CointegrationPair pair = monitor == null ? null : IcebergSettingsPanel.GetCointegrationPair<ctlCointegrationResult>(monitor, '\u0093', '\u00CB');
            if (pair == null) return;
            var selection = brameDor.Resources.Forms.frmMain.GetPairChartSelection<CointegrationPair>(pair, '\u03CD', 974);
            // This hard cast throws if the returned object is not a ChartSelection, unlike the
            // as-cast used in OnPairActionClick, which gives null.
            if (brameDor.Resources.UserControls.Sidebar.ctlSidebarAlerts.AreEqual<DataFeed.ChartSelection, DataFeed.ChartSelection>((DataFeed.ChartSelection)selection, null, 193, 240))
            {
                return;
            }
            CreateChart(selection as DataFeed.ChartSelection, null, Guid.Empty);
        }

        /// <summary>
        /// Builds both selections, the one from OnPairActionClick and the one from OnOpenPairClick,
        /// and opens a chart for each that is not null. One click can therefore open zero, one or
        /// two charts.
        /// </summary>
        private void OnPairStaticClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor monitor = GetCointegrationMonitor();
            CointegrationPair pair = monitor == null ? null : IcebergSettingsPanel.GetCointegrationPair<ctlCointegrationResult>(monitor, '^', '\u0006');
            if (pair == null) return;
            var firstSelection = brameDor.SplashScreen.GetChartSelection<CointegrationPair>(pair, 836, 854);
            var secondSelection = brameDor.Resources.Forms.frmMain.GetPairChartSelection<CointegrationPair>(pair, '\u01D3', 464);
            if (brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.AreNotEqual<DataFeed.ChartSelection, DataFeed.ChartSelection>((DataFeed.ChartSelection)firstSelection, null, '\u0241', 608))
            {
                CreateChart((DataFeed.ChartSelection)firstSelection, null, Guid.Empty);
            }
            // This check is written inline rather than through a helper, but it has the same
            // meaning: skip a null selection.
            if ((DataFeed.ChartSelection)secondSelection != (DataFeed.ChartSelection)null)
            {
                CreateChart((DataFeed.ChartSelection)secondSelection, null, Guid.Empty);
            }
        }

        /// <summary>
        /// Wraps UpdateMonitorView in a MethodInvoker and hands it, together with this form as the
        /// Control, to InvokeOnUi.
        /// </summary>
        private void RefreshMonitorOnUiThread()
        {
            brameDor.Resources.Forms.Ribbon.RibbonWindow.InvokeOnUi<Control, Delegate>(this, new MethodInvoker(UpdateMonitorView), 716, '\u02A0');
        }

        private void UpdateMonitorView()
        {
            // The monitor lookup is passed on unchecked, so ApplyMonitorState receives null when
            // no monitor exists.
            ChartOptionsPanel.ApplyMonitorState(GetCointegrationMonitor());
        }

        /// <summary>
        /// Sends the current result control to the grid. OnCloseMonitorClick makes the same
        /// SendToGrid call.
        /// </summary>
        private void OnSendToGridClick(object p, EventArgs @as)
        {
            ctlCointegrationResult result = GetCointegrationResult();
            if (result == null) return;
            CharResourceSource.SendToGrid<ctlCointegrationResult>(result, 242, '\u00D6');
        }

        /// <summary>
        /// The five view buttons differ only in the TCointergationView value. Overview maps to
        /// DataGrid, Details to Diagram, Charts to PairSpread, Spreads to QuantileSpread and Stats
        /// to PoolSpread, and each passes Guid.Empty.
        /// </summary>
        private void OnShowOverviewClick(object p, EventArgs @as)
        {
            ActivateViewForPair(TCointergationView.DataGrid, Guid.Empty);
        }

        private void OnShowDetailsClick(object p, EventArgs @as)
        {
            ActivateViewForPair(TCointergationView.Diagram, Guid.Empty);
        }

        private void OnShowChartsClick(object p, EventArgs @as)
        {
            ActivateViewForPair(TCointergationView.PairSpread, Guid.Empty);
        }

        private void OnShowSpreadsClick(object p, EventArgs @as)
        {
            ActivateViewForPair(TCointergationView.QuantileSpread, Guid.Empty);
        }

        private void OnShowStatsClick(object p, EventArgs @as)
        {
            ActivateViewForPair(TCointergationView.PoolSpread, Guid.Empty);
        }

        /// <summary>
        /// Opens the grid view of the selected pair, recalculating the pair first if it has no
        /// Results yet.
        /// </summary>
        private void OnPairDetailsClick(object p, EventArgs @as)
        {
            ctlCointegrationResult result = GetCointegrationResult();
            CointegrationPair pair = result == null ? null : IcebergSettingsPanel.GetCointegrationPair<ctlCointegrationResult>(result, '\u0133', '\u016B');
            // The type test also rejects null, so it covers both a missing result control and a
            // missing pair.
            if (!(pair is CointegrationPair))
                return;
            // A pair without Results is recalculated only when ReadIsStatic returns true.
            // Otherwise the handler ends without opening any grid.
            if (pair.Results == null)
            {
                if (!UiStrings.ReadIsStatic<CointegrationPair>(pair, 528, '\u0269'))
                    return;
                WelcomeForm.RecalculatePair<CointegrationPair>(pair, 499, 455);
            }
            pair.OpenGridView();
            // This runs after OpenGridView, so the grid opens for both static and non-static
            // pairs, and only static ones are then marked.
            if (pair.IsStatic)
            {
                pair.SetAsStaticPair();
            }
        }

        /// <summary>
        /// Locks the pair on the result control through LockPair, passing false as its flag.
        /// </summary>
        private void OnLockPairClick(object p, EventArgs @as)
        {
            ctlCointegrationResult result = GetCointegrationResult();
            if (result == null) return;
            brameDor.Resources.Forms.Ribbon.RibbonOrderManager.LockPair<ctlCointegrationResult>(result, false, '\u007F', 'j');
        }

        /// <summary>
        /// Moves the result's pairs into the monitor.
        /// </summary>
        private void OnExportPairsClick(object p, EventArgs @as)
        {
            ctlCointegrationResult result = GetCointegrationResult();
            // Three outcomes: a null list ends silently, a list with one or more pairs goes to
            // AddPairsToMonitor, and an empty list shows a task dialog with the no-pairs text and
            // title.
            List<CointegrationPair> pairs = result == null ? null : result.GetPairs();
            if (pairs == null) return;
            if (pairs.Count > 0)
            {
                AddPairsToMonitor(pairs);
                return;
            }
            StreamExtensions.ShowTaskDialog<string, IWin32Window, string>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.GetNoPairsText(), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.GetNoPairsTitle(), true, null, '\u020D', '\u0209');
        }

        /// <summary>
        /// Makes the same SendToGrid call as OnSendToGridClick, on the result control.
        /// </summary>
        private void OnCloseMonitorClick(object p, EventArgs @as)
        {
            ctlCointegrationResult result = GetCointegrationResult();
            if (result == null) return;
            CharResourceSource.SendToGrid<ctlCointegrationResult>(result, 297, '\u010C');
        }

        /// <summary>
        /// Loads a column layout into the result control from a file picked under the layout
        /// folder.
        /// </summary>
        private void OnLoadResultLayoutClick(object p, EventArgs @as)
        {
            ctlCointegrationResult result = GetCointegrationResult();
            if (result == null) return;
            var layoutFile = WatchlistSettingsPanel.ShowOpenDialog<string, string, string>(brameDor.Resources.Forms.Ribbon.RibbonStockScanner.JoinText<object, string>(brameDor.Resources.Forms.frmMain.GetString('t', 869897299, 7), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.GetLayoutCaption(), '\u0112', 285), brameDorFolders.layoutFolder, brameDor.Resources.UserControls.ctlWelcome.GetString(844014588, null, 7, 2), 521, '\u021B');
            // An empty or cancelled choice ends the handler, so LoadColumnLayout is called only
            // with a path.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.IsEmpty<string>((string)layoutFile, '\u01EB', '\u01BD'))
            {
                return;
            }
            result.LoadColumnLayout((string)layoutFile);
        }

        /// <summary>
        /// Counterpart of OnSaveMonitorLayoutClick for the result control. No cast is needed
        /// because SaveColumnLayout is called on ctlCointegrationResult directly.
        /// </summary>
        private void OnSaveResultLayoutClick(object p, EventArgs @as)
        {
            ctlCointegrationResult result = GetCointegrationResult();
            if (result == null) return;
            var layoutFile = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ShowSaveDialog<string, string, string>(brameDor.Resources.Forms.Ribbon.RibbonStockScanner.JoinText<object, string>(brameDor.Resources.Forms.frmMain.GetString('\u00AA', 869897301, 1), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.GetLayoutCaption(), '\u01F0', 511), brameDorFolders.layoutFolder, brameDor.Resources.UserControls.ctlWelcome.GetString(844014591, null, 4, 2), 900, 966);
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.IsEmpty<string>(layoutFile as string, '\u02C4', '\u0292'))
            {
                return;
            }
            result.SaveColumnLayout((string)layoutFile);
        }

        /// <summary>
        /// Passes the result control to ShowVolatility after the usual null guard.
        /// </summary>
        private void OnVolatilityClick(object p, EventArgs @as)
        {
            ctlCointegrationResult result = GetCointegrationResult();
            if (result == null) return;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ShowVolatility<ctlCointegrationResult>(result, 742, 724);
        }

        /// <summary>
        /// Loads filters into the result control. It mirrors OnLoadFilterClick, including the true
        /// flag passed to LoadFilters.
        /// </summary>
        private void OnLoadFiltersFromFileClick(object p, EventArgs @as)
        {
            ctlCointegrationResult result = GetCointegrationResult();
            if (result == null) return;
            var filterFile = WatchlistSettingsPanel.ShowOpenDialog<string, string, string>(brameDor.Resources.Forms.Ribbon.RibbonStockScanner.JoinText<object, string>(brameDor.Resources.Forms.frmMainImages.GetString(8, 1137878760, null), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.GetFiltersCaption(), '\u0012', 29), brameDorFolders.filtersFolder, brameDor.Resources.UserControls.ctlWelcome.GetString(844014591, null, 4, 11), 911, '\u039D');
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.IsEmpty<string>((string)filterFile, '\u03BC', '\u03EA'))
            {
                return;
            }
            result.LoadFilters((string)filterFile, true);
        }

        /// <summary>
        /// Passes the result control, plus a second GetCointegrationResult lookup, to Compare. Only
        /// the first lookup is null-checked.
        /// </summary>
        private void OnCompareMonitorClick(object p, EventArgs @as)
        {
            ctlCointegrationResult result = GetCointegrationResult();
            if (result == null) return;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Compare<ctlCointegrationResult, ctlCointegrationResult>(result, GetCointegrationResult(), 309, 354);
        }

        /// <summary>
        /// Same flow as OnPairActionClick, but the pair is read from the result control instead of
        /// the monitor.
        /// </summary>
        private void OnOpenAltPairClick(object p, EventArgs @as)
        {
            ctlCointegrationResult result = GetCointegrationResult();
            CointegrationPair pair = result == null ? null : IcebergSettingsPanel.GetCointegrationPair<ctlCointegrationResult>(result, '\u02AB', '\u02F3');
            if (pair == null) return;
            var selection = brameDor.SplashScreen.GetChartSelection<CointegrationPair>(pair, 737, 755);
            // A null selection ends the handler, so CreateChart never receives null here.
            if (brameDor.Resources.UserControls.Sidebar.ctlSidebarAlerts.AreEqual<DataFeed.ChartSelection, DataFeed.ChartSelection>(selection as DataFeed.ChartSelection, null, 763, 714))
            {
                return;
            }
            CreateChart(selection as DataFeed.ChartSelection, null, Guid.Empty);
        }

        #endregion // event layout
    }
}
