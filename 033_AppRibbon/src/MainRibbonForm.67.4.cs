/*
 * Routes the main form's ribbon button clicks to actions on one of three hosted controls: the
 * spread view, the cointegration monitor or the order manager. Most handlers first look up their
 * target control with a Get...Control helper and return quietly when it yields null, so a button
 * does nothing while its control is absent. A few handlers are instead gated by CheckPermission
 * and return when it fails. The numbered view buttons map onto TCointergationView values, and the
 * pair handlers turn the selected CointegrationPair into strategy charts or a monitor entry.
 */
using calneVo;
using lorriTix;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {

        /// <summary>
        /// Runs ApplyScannerSelection only after the Scanner permission check passes.
        /// OnRefreshAccountsClick reaches the same call without any check.
        /// </summary>
        void OnAccountsDetailsClick(object p, EventArgs e)
        {
            if (!frmAccountsDetails.CheckPermission(UserPermissions.Scanner, 'Œ', 323)) return;

            ApplyScannerSelection();
        }

        /// <summary>
        /// Gated on OptionsAnalysis. The folder handed to LoadPortfolioFolder comes from a
        /// RibbonWatchlist.GetString lookup, not a literal path.
        /// </summary>
        void OnWatchlistClick(object p, EventArgs e)
        {
            if (!frmAccountsDetails.CheckPermission(UserPermissions.OptionsAnalysis, 'Ϫ', 1019)) return;

            LoadPortfolioFolder(RibbonWatchlist.GetString(1162288544, 1, null));
        }

        /// <summary>
        /// Uses the same OptionsAnalysis gate as the watchlist and strategy manager buttons, each
        /// passing its own extra arguments to CheckPermission.
        /// </summary>
        void OnOptionsClick(object p, EventArgs e)
        {
            if (!frmAccountsDetails.CheckPermission(UserPermissions.OptionsAnalysis, 'B', 83)) return;

            LoadStrategyFolderAsync();
        }

        void OnStrategyClick2(object p, EventArgs e)
        {
            if (!frmAccountsDetails.CheckPermission(UserPermissions.OptionsAnalysis, 'ȵ', 548)) return;

            ShowStrategyManager();
        }

        /// <summary>
        /// Both order manager buttons share this null guard and differ only in the arguments passed
        /// to ShowOrderManager.
        /// </summary>
        void OnOrderManagerClick(object p, EventArgs e)
        {
            ctlBaseOrderManager orderManager = GetOrderManagerControl();
            if (orderManager == null) return;

            FormGlobalLayout.ShowOrderManager(orderManager, 776, '͇');
        }

        void OnSecondOrderManagerClick(object p, EventArgs e)
        {
            ctlBaseOrderManager orderManager = GetOrderManagerControl();
            if (orderManager == null) return;

            FormGlobalLayout.ShowOrderManager(orderManager, 355, 'ĳ');
        }

        /// <summary>
        /// Reuses the order manager lookup, so the hedging charts open only while an order manager
        /// control exists.
        /// </summary>
        void OnHedgingChartsClick(object p, EventArgs e)
        {
            ctlBaseOrderManager orderManager = GetOrderManagerControl();
            if (orderManager == null) return;

            RibbonIcebergStrategyHedgingCharts.ShowHedgingCharts(orderManager, 418, 402);
        }

        /// <summary>
        /// The five spread view buttons each pass one TCointergationView value: Zero is Long, One
        /// is Short, Two is Combination, Three is Volatility and Four is Beta. The control goes to
        /// ApplyViewMode without a null check here, so handling of a missing control rests with
        /// ApplyViewMode.
        /// </summary>
        void OnSpreadViewZeroClick(object p, EventArgs e)
        {
            ApplyViewMode(GetSpreadViewControl(), TCointergationView.Long);
        }

        void OnSpreadViewOneClick(object p, EventArgs e)
        {
            ApplyViewMode(GetSpreadViewControl(), TCointergationView.Short);
        }

        void OnSpreadViewFourClick(object p, EventArgs e)
        {
            ApplyViewMode(GetSpreadViewControl(), TCointergationView.Beta);
        }

        void OnSpreadViewThreeClick(object p, EventArgs e)
        {
            ApplyViewMode(GetSpreadViewControl(), TCointergationView.Volatility);
        }

        void OnSpreadViewTwoClick(object p, EventArgs e)
        {
            ApplyViewMode(GetSpreadViewControl(), TCointergationView.Combination);
        }

        /// <summary>
        /// Only StartSpreadTask depends on finding a spread view control. The task message is shown
        /// whether or not the control exists.
        /// </summary>
        void OnSpreadViewTaskClick(object p, EventArgs e)
        {
            ctlSpreadViewControl parentForm = GetSpreadViewControl();
            if (parentForm != null)
                RibbonIcebergStrategyCharts.StartSpreadTask(parentForm, 853, 833);

            beeUI.beeDialogs.ShowTaskMessage(RibbonOverSpreadView.Caption, RibbonOverSpreadView.Spreads, true, null);
        }

        /// <summary>
        /// Shares the spread view guard with the alternate skew button below; the two differ only
        /// in the extra arguments to ShowVolatilitySkew.
        /// </summary>
        void OnVolatilitySkewClick(object p, EventArgs e)
        {
            ctlSpreadViewControl item = GetSpreadViewControl();
            if (item == null) return;

            RibbonIcebergStrategyVolatilitySkew.ShowVolatilitySkew(item, '˲', 665);
        }

        void OnVolatilitySkewAltClick(object p, EventArgs e)
        {
            ctlSpreadViewControl item = GetSpreadViewControl();
            if (item == null) return;

            RibbonIcebergStrategyVolatilitySkew.ShowVolatilitySkew(item, '\u007F', 19);
        }

        /// <summary>
        /// Adds the selected pair to the monitor unless both chart selections are missing. The
        /// early return needs the first selection to compare equal to null through AreEqual and the
        /// second to be null. For example, a pair whose first selection is null but whose second
        /// exists is still added, as a one-element list.
        /// </summary>
        void OnSpreadChartOpenClick(object p, EventArgs e)
        {
            ctlSpreadViewControl parentForm = GetSpreadViewControl();
            if (parentForm == null) return;

            CointegrationPair pair = RibbonChartImages.GetSelectedItem(parentForm, 537, 572) as CointegrationPair;
            if (pair == null) return;

            ChartSelection first = RibbonLookupService.GetFirstChartSelection(pair, 1013, 'Ϣ');
            ChartSelection second = RibbonIcebergStrategyTrades.GetSecondChartSelection(pair, 414, 490);
            if (frmUIPreview.AreEqual<ChartSelection, ChartSelection>(first, null, 284, 275) && second == null) return;

            AddPairsToMonitor(new List<CointegrationPair>() { pair });
        }

        /// <summary>
        /// Charts only the first selection of the pair. A missing control or no selected pair
        /// returns before any selection is looked up, and a null first selection returns before a
        /// chart is made.
        /// </summary>
        void OnSpreadPairSelectClick(object p, EventArgs e)
        {
            ctlSpreadViewControl parentForm = GetSpreadViewControl();
            CointegrationPair pair = parentForm == null ? null : RibbonIcebergStrategyPlanning.GetSelectedPair(parentForm, 959, 1005);
            if (pair == null) return;

            ChartSelection first = RibbonLookupService.GetFirstChartSelection(pair, 931, 'δ');
            if (frmUIPreview.AreEqual<ChartSelection, ChartSelection>(first, null, 833, 846)) return;

            CreateStrategyChart(first, null, Guid.Empty);
        }

        /// <summary>
        /// Mirrors OnSpreadPairSelectClick but charts only the second selection.
        /// </summary>
        void OnSpreadPairToggleClick(object p, EventArgs e)
        {
            ctlSpreadViewControl parentForm = GetSpreadViewControl();
            CointegrationPair pair = parentForm == null ? null : RibbonIcebergStrategyPlanning.GetSelectedPair(parentForm, 595, 513);
            if (pair == null) return;

            ChartSelection second = RibbonIcebergStrategyTrades.GetSecondChartSelection(pair, 564, 576);
            if (frmUIPreview.AreEqual<ChartSelection, ChartSelection>(second, null, 999, 1000)) return;

            CreateStrategyChart(second, null, Guid.Empty);
        }

        /// <summary>
        /// Unlike the two handlers above, a missing selection does not end the handler. Each
        /// selection that is present gets its own chart, first before second, so zero, one or two
        /// charts may be created.
        /// </summary>
        void OnSpreadPairActionClick(object p, EventArgs e)
        {
            ctlSpreadViewControl parentForm = GetSpreadViewControl();
            CointegrationPair pair = parentForm == null ? null : RibbonIcebergStrategyPlanning.GetSelectedPair(parentForm, 248, 170);
            if (pair == null) return;

            ChartSelection first = RibbonLookupService.GetFirstChartSelection(pair, 57, '.');
            ChartSelection second = RibbonIcebergStrategyTrades.GetSecondChartSelection(pair, 524, 632);

            if (RibbonIcebergPortfolio.AreNotEqual<ChartSelection, ChartSelection>(first, null, 'ʥ', 748))
                CreateStrategyChart(first, null, Guid.Empty);

            if (second != null)
                CreateStrategyChart(second, null, Guid.Empty);
        }

        /// <summary>
        /// Shares the spread view guard with OnVolatilityFinderAltClick; the two differ only in the
        /// extra arguments to ShowVolatilityFinder.
        /// </summary>
        void OnVolatilityFinderClick(object p, EventArgs e)
        {
            ctlSpreadViewControl item = GetSpreadViewControl();
            if (item == null) return;

            RibbonIcebergVolatilityFinder.ShowVolatilityFinder(item, 'ƣ', 460);
        }

        /// <summary>
        /// Shows the spread properties for the current spread view, and does nothing when none is
        /// found.
        /// </summary>
        void OnSpreadStatsClick(object p, EventArgs e)
        {
            ctlSpreadViewControl item = GetSpreadViewControl();
            if (item == null) return;

            CommissionCalculatorForm.ShowSpreadProperties(item, 947, 'ϙ');
        }

        /// <summary>
        /// Shares the guard with OnSpreadDataManagerAltClick; the two differ only in the extra
        /// arguments to OpenSpreadData.
        /// </summary>
        void OnSpreadDataManagerClick(object p, EventArgs e)
        {
            ctlSpreadViewControl item = GetSpreadViewControl();
            if (item == null) return;

            DataManager.OpenSpreadData(item, 'ʴ', 765);
        }

        void OnVolatilityFinderAltClick(object p, EventArgs e)
        {
            ctlSpreadViewControl item = GetSpreadViewControl();
            if (item == null) return;

            RibbonIcebergVolatilityFinder.ShowVolatilityFinder(item, '\u0004', 116);
        }

        /// <summary>
        /// Saves the spread images of the current spread view, and does nothing when none is found.
        /// </summary>
        void OnSpreadImagesClick(object p, EventArgs e)
        {
            ctlSpreadViewControl item = GetSpreadViewControl();
            if (item == null) return;

            frmMainImages.SaveSpreadImages(item, 49, 79);
        }

        void OnSpreadDataManagerAltClick(object p, EventArgs e)
        {
            ctlSpreadViewControl item = GetSpreadViewControl();
            if (item == null) return;

            DataManager.OpenSpreadData(item, 'Ï', 133);
        }

        /// <summary>
        /// Same action as OnAccountsDetailsClick, but without the Scanner permission check.
        /// </summary>
        void OnRefreshAccountsClick(object p, EventArgs e)
        {
            ApplyScannerSelection();
        }

        /// <summary>
        /// The monitor control goes to RefreshMonitorCharts without a null check here.
        /// </summary>
        void OnRefreshOrdersClick(object p, EventArgs e)
        {
            RefreshMonitorCharts(GetCointegrationMonitorControl());
        }

        /// <summary>
        /// The first lookup sets the state to false only when a monitor exists. ApplyMonitorState
        /// runs in every case with a second, separate lookup, which may return null.
        /// </summary>
        void OnMonitorOpenClick(object p, EventArgs e)
        {
            ctlCointegrationMonitor m = GetCointegrationMonitorControl();
            if (m != null)
                RibbonWatchlist.SetMonitorState(m, false, 777, 866);

            MonitorCommandHost.ApplyMonitorState(GetCointegrationMonitorControl());
        }

        /// <summary>
        /// Same sequence as OnMonitorOpenClick, but sets the state to true.
        /// </summary>
        void OnMonitorRefreshClick(object p, EventArgs e)
        {
            ctlCointegrationMonitor m = GetCointegrationMonitorControl();
            if (m != null)
                RibbonWatchlist.SetMonitorState(m, true, 348, 311);

            MonitorCommandHost.ApplyMonitorState(GetCointegrationMonitorControl());
        }

        /// <summary>
        /// Opens the result chart for the monitor's ctlCointegrationResult, and does nothing when
        /// no monitor is found.
        /// </summary>
        void OnResultChartClick(object p, EventArgs e)
        {
            ctlCointegrationMonitor m = GetCointegrationMonitorControl();
            if (m == null) return;

            RibbonIcebergStrategyCharts.ShowResultChart<ctlCointegrationResult>(m, '͊', 812);
        }

        /// <summary>
        /// The five cointegration view buttons use the same view mapping as the spread view
        /// buttons. Each passes Guid.Empty as the index to ShowSelectedView, with no control lookup
        /// or null check here.
        /// </summary>
        void OnCointegrationViewZeroClick(object p, EventArgs e)
        {
            TCointergationView view = TCointergationView.Long;
            Guid index = Guid.Empty;

            ShowSelectedView(view, index);
        }

        void OnCointegrationViewOneClick(object p, EventArgs e)
        {
            TCointergationView view = TCointergationView.Short;
            Guid index = Guid.Empty;

            ShowSelectedView(view, index);
        }

        void OnCointegrationViewFourClick(object p, EventArgs e)
        {
            TCointergationView view = TCointergationView.Beta;
            Guid index = Guid.Empty;

            ShowSelectedView(view, index);
        }

        void OnCointegrationViewThreeClick(object p, EventArgs e)
        {
            TCointergationView view = TCointergationView.Volatility;
            Guid index = Guid.Empty;

            ShowSelectedView(view, index);
        }

        void OnCointegrationViewTwoClick(object p, EventArgs e)
        {
            TCointergationView view = TCointergationView.Combination;
            Guid index = Guid.Empty;

            ShowSelectedView(view, index);
        }

        /// <summary>
        /// Loads the pair's results on demand. When Results is null, CanLoadResults must succeed
        /// before LoadPairResults runs; otherwise the handler returns without opening the grid.
        /// After the grid view opens, SetAsStaticPair runs only when IsStatic compares equal to
        /// true.
        /// </summary>
        void OnMonitorPairActionClick(object p, EventArgs e)
        {
            ctlCointegrationMonitor m = GetCointegrationMonitorControl();
            CointegrationPair item2 = m == null ? null : SoundSettingsPanel.GetCointegrationPair<ctlCointegrationResult>(m, 'Ǒ', 'Ǽ');

            if (item2 == null) return;

            if (item2.Results == null)
            {
                if (!ctlWeb.CanLoadResults(item2, 26, '\n'))
                    return;

                RibbonFile.LoadPairResults(item2, 653, 763);
            }

            item2.OpenGridView();
            if (item2.IsStatic == true)
            {
                item2.SetAsStaticPair();
            }
        }

        /// <summary>
        /// Opens the result finder for the monitor, and does nothing when no monitor is found.
        /// </summary>
        void OnResultFinderClick(object p, EventArgs e)
        {
            ctlCointegrationMonitor m = GetCointegrationMonitorControl();
            if (m == null) return;

            RibbonIcebergStrategyFinder.ShowResultFinder<ctlCointegrationResult>(m, 789, 784);
        }

        /// <summary>
        /// The lookup is held as object and narrowed by a pattern match, so a null result or any
        /// other type returns early. The open dialog's title joins a cached string with the scanner
        /// caption and starts in layoutFolder. The layout is loaded only when IsEmpty rejects the
        /// chosen file name.
        /// </summary>
        void OnLoadColumnLayoutClick(object p, EventArgs e)
        {
            object m = GetCointegrationMonitorControl();

            if (!(m is ctlCointegrationMonitor o))
                return;

            string fileName = (string)RibbonWatchlist.GetOpenFileName<string, string, string>(RibbonNewsReader.Concat<object, string>(WatchlistSettingsPanel.GetCachedString(0, null, typeof(ArgsForwarder), 1626911897), RibbonOverSpreadScanner.GetCaption(), 262, 357), calneVo.brameDorFolders.layoutFolder, RibbonWatchlist.GetString(1162288551, 6, null), 130, 145);
            if (brameDor.Properties.Resources.IsEmpty<string>(fileName, 'å', 248))
                return;

            o.LoadColumnLayout(fileName);
        }

        /// <summary>
        /// Follows the same steps as OnLoadColumnLayoutClick, but uses a save dialog and writes the
        /// monitor's column layout to the chosen file.
        /// </summary>
        void OnSaveColumnLayoutClick(object p, EventArgs e)
        {
            object m = GetCointegrationMonitorControl();

            if (!(m is ctlCointegrationMonitor o))
                return;

            string fileName = (string)RibbonTPO.GetSaveFileName<string, string, string>(RibbonNewsReader.Concat<object, string>(WatchlistSettingsPanel.GetCachedString(5, null, typeof(ResourceScopeB), 1626911900), RibbonOverSpreadScanner.GetCaption(), 364, 271), calneVo.brameDorFolders.layoutFolder, RibbonWatchlist.GetString(1162288551, 6, null), 'Ν', 949);
            if (brameDor.Properties.Resources.IsEmpty<string>(fileName, 'ɴ', 617))
                return;

            o.SaveColumnLayout(fileName);
        }

        /// <summary>
        /// Shows the result signal for the monitor's ctlCointegrationResult, and does nothing when
        /// no monitor is found.
        /// </summary>
        void OnResultSignalClick(object p, EventArgs e)
        {
            ctlCointegrationMonitor m = GetCointegrationMonitorControl();
            if (m == null) return;

            chartSignal.ShowResultSignal<ctlCointegrationResult>(m, 430, 'Ǎ');
        }
    }
}
