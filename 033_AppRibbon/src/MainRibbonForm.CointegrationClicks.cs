/*
 * Ribbon click handlers for the main form's account, spread-view and cointegration-monitor tabs.
 * Nearly every handler first fetches its target control through GetOrderManager, GetSpreadView or
 * GetCointegrationMonitor and returns quietly when that lookup yields null. The handler then
 * passes the control to a helper that does the real work. Pair-related buttons go one step
 * further: they pull a CointegrationPair out of the view and derive the asset A and asset B chart
 * selections before opening charts or adding to the monitor. Matching view and tab buttons share
 * the TCointergationView constants, so a given button position selects the same view on both tabs.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;

using calneVo;
using lorriTix;
using beeUI;
using DataFeed;

using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    partial class MainRibbonForm : RibbonForm
    {
        #region Tab Ribbon - Ribbon Window

        /// <summary>
        /// The permission value is the cast integer 67. OpenRestrictedFeature runs only when
        /// HasUserPermission returns true; otherwise the click does nothing.
        /// </summary>
        private void OnLicenseCheckClick(object p, EventArgs @as)
        {
            if (RibbonIcebergStrategyVolatilityCone.HasUserPermission((UserPermissions)67))
            {
                OpenRestrictedFeature();
            }
        }

        #region Group - Accounts

        /// <summary>
        /// The order manager lookup can return null when no manager is available, so the call is
        /// skipped in that case.
        /// </summary>
        private void OnOpenAccountDetailsClick(object p, EventArgs @as)
        {
            ctlBaseOrderManager por = GetOrderManager();

            if (por != null)
            {
                frmAccountsDetails.RunOrderActions(por);
            }

        }
        /// <summary>
        /// Runs the same RunOrderActions call as the account details button, behind the same null
        /// guard.
        /// </summary>
        private void OnAccountChartClick(object p, EventArgs @as)
        {
            ctlBaseOrderManager por = GetOrderManager();

            if (por != null)
            {
                frmAccountsDetails.RunOrderActions(por);
            }
        }

        /// <summary>
        /// Hands the order manager to InvokeChooseColumns, with the same null guard as the other
        /// account buttons.
        /// </summary>
        private void OnWelcomeClick(object p, EventArgs @as)
        {
            ctlBaseOrderManager por = GetOrderManager();

            if (por != null)
            {
                ctlWelcome.InvokeChooseColumns(por);
            }

        }
        #endregion

        #endregion

        #region Tab Ribbon - Overspreads

        /// <summary>
        /// The view id here is the literal 0, while the other view buttons pass named
        /// TCointergationView constants. The spread view is passed to LoadSpreadView without a null
        /// check.
        /// </summary>
        private void OnCointegrationView0Click(object p, EventArgs @as)
        {
            LoadSpreadView(GetSpreadView(), 0);
        }

        private void OnCointegrationView1Click(object p, EventArgs @as)
        {
            LoadSpreadView(GetSpreadView(), TCointergationView.VIEW_STATISTICAL);
        }

        private void OnCointegrationView4Click(object p, EventArgs @as)
        {
            LoadSpreadView(GetSpreadView(), TCointergationView.VIEW_ASSETS_ZSCORE);
        }

        private void OnCointegrationView3Click(object p, EventArgs @as)
        {
            LoadSpreadView(GetSpreadView(), TCointergationView.VIEW_ZSCORE);
        }

        private void OnCointegrationView2Click(object p, EventArgs @as)
        {
            LoadSpreadView(GetSpreadView(), TCointergationView.VIEW_COMPLETE);
        }

        /// <summary>
        /// The default is saved only when a spread view exists. The task message is shown on every
        /// click, whether or not anything was saved.
        /// </summary>
        private void OnSpreadSettingsClick(object p, EventArgs @as)
        {
            var f = GetSpreadView();
            if (f != null)
            {
                RibbonTPOImages.SaveSpreadViewDefault(f);
            }

            beeDialogs.ShowTaskMessage(RibbonOverSpreadView.GetResourceText24(), RibbonOverSpreadView.GetResourceText23(), true, null);
        }

        /// <summary>
        /// Returns early without a spread view; otherwise the view goes to ProcessSpreadView.
        /// </summary>
        private void OnSidebarExpertClick(object p, EventArgs @as)
        {
            ctlSpreadViewControl por = GetSpreadView();

            if (por == null)
            {
                return;
            }

            ctlSidebarExpert.ProcessSpreadView(por);
        }


        private void OnStockScannerClick(object p, EventArgs @as)
        {
            ctlSpreadViewControl por = GetSpreadView();

            if (por == null)
            {
                return;
            }

            RibbonStockScanner.RestoreSpreadLayout(por);
        }
        
        /// <summary>
        /// The pair comes from chartBacktest.GetSpreadPair with an "as" cast, so any result that is
        /// not a CointegrationPair becomes null and stops the handler.
        /// </summary>
        private void OnAddPairsToListClick(object p, EventArgs @as)
        {
            var f = GetSpreadView();
            if (f == null)
            {
                return;
            }

            var pair = chartBacktest.GetSpreadPair(f) as CointegrationPair;
            if (pair == null)
            {
                return;
            }

            ChartSelection assetA = RibbonIcebergPortfolio.GetAssetAChartSelection(pair);
            ChartSelection assetB = RibbonNew.GetAssetBChartSelection(pair);

            // Two checks guard the add: the handler stops when CompareChartSelections(assetA,
            // null) returns true or when assetB is null. Only a pair that passes both reaches
            // AddPairsToMonitor.
            if (ctlOptimizationEstimate.CompareChartSelections<ChartSelection, ChartSelection>(assetA, null))
            {
                return;
            }

            if (assetB == null)
            {
                return;
            }

            // AddPairsToMonitor takes a list, so the single pair is wrapped in a one-element list.
            AddPairsToMonitor(new List<CointegrationPair>() { pair });
        }

        /// <summary>
        /// When no spread view exists, the conditional yields a null pair instead of calling
        /// GetCointegrationPair. The null-pair return below then covers both cases.
        /// </summary>
        private void OnOpenPairDetailsClick(object p, EventArgs @as)
        {
            var f = GetSpreadView();
            var pair = f == null ? null : frmCalcoliRapidiCommissioni.GetCointegrationPair(f);

            if (pair == null)
            {
                return;
            }

            ChartSelection assetA = RibbonIcebergPortfolio.GetAssetAChartSelection(pair);

            // No chart is created when CompareChartSelections(assetA, null) returns true.
            if (ctlOptimizationEstimate.CompareChartSelections<ChartSelection, ChartSelection>(assetA, null))
            {
                return;
            }

            // The chart opens for asset A only, with a null second argument and Guid.Empty as its
            // id.
            CreateChartControl(assetA, null, Guid.Empty);
        }

        /// <summary>
        /// Mirrors the pair-details button but opens asset B's chart instead of asset A's.
        /// </summary>
        private void OnFeatureTriggerClick(object p, EventArgs @as)
        {
            var f = GetSpreadView();
            var pair = f == null ? null : frmCalcoliRapidiCommissioni.GetCointegrationPair(f);

            if (pair == null)
            {
                return;
            }

            ChartSelection assetB = RibbonNew.GetAssetBChartSelection(pair);

            if (ctlOptimizationEstimate.CompareChartSelections<ChartSelection, ChartSelection>(assetB, null))
            {
                return;
            }

            CreateChartControl(assetB, null, Guid.Empty);
        }

        /// <summary>
        /// Unlike the single-asset buttons, this one can open up to two charts.
        /// </summary>
        private void OnChartRunClick(object p, EventArgs @as)
        {
            var f = GetSpreadView();
            var pair = f == null ? null : frmCalcoliRapidiCommissioni.GetCointegrationPair(f);

            if (pair == null)
            {
                return;
            }

            ChartSelection assetA = RibbonIcebergPortfolio.GetAssetAChartSelection(pair);
            ChartSelection assetB = RibbonNew.GetAssetBChartSelection(pair);

            // The two checks are independent, so the click can open asset A's chart, asset B's
            // chart, both or neither. Asset A opens when AreChartSelectionsDifferent(assetA, null)
            // returns true; asset B opens when its selection is not null.
            if (RibbonIcebergPortfolio.AreChartSelectionsDifferent<ChartSelection, ChartSelection>(assetA, null))
            {
                CreateChartControl(assetA, null, Guid.Empty);
            }

            if (assetB != null)
            {
                CreateChartControl(assetB, null, Guid.Empty);
            }
        }
        
        /// <summary>
        /// Needs a spread view, which is passed to ShowSpreadProperties.
        /// </summary>
        private void OnHedgingSettingsClick(object p, EventArgs @as)
        {
            var pod = GetSpreadView();

            if (pod == null)
            {
                return;
            }
            
            RibbonIcebergStrategyHedgingSettings.ShowSpreadProperties(pod);
        }

        /// <summary>
        /// Needs a spread view, which is passed to LoadSpreadTemplate.
        /// </summary>
        private void OnStrategyTradesClick(object p, EventArgs @as)
        {
            var f = GetSpreadView();

            if (f == null)
            {
                return;
            }

            RibbonIcebergStrategyTrades.LoadSpreadTemplate(f);
        }
        
        /// <summary>
        /// Needs a spread view, which is passed to SaveSpreadTemplate.
        /// </summary>
        private void OnVolatilityConeClick(object p, EventArgs @as)
        {
            var f = GetSpreadView();

            if (f == null)
            {
                return;
            }

            RibbonIcebergStrategyVolatilityCone.SaveSpreadTemplate(f);
        }

        /// <summary>
        /// Performs the same RestoreSpreadLayout call as OnStockScannerClick.
        /// </summary>
        private void OnStockScanner2Click(object p, EventArgs @as)
        {
            var f = GetSpreadView();
            if (f == null)
            {
                return;
            }

            RibbonStockScanner.RestoreSpreadLayout(f);
        }

        /// <summary>
        /// This and the next handler make the same ProcessSpreadView call as OnSidebarExpertClick.
        /// </summary>
        private void OnSidebarExpertTwoClick(object p, EventArgs @as)
        {
            var f = GetSpreadView();

            if (f == null)
            {
                return;
            }

            ctlSidebarExpert.ProcessSpreadView(f);
        }

        private void OnSidebarExpert3Click(object p, EventArgs @as)
        {
            var f = GetSpreadView();

            if (f == null)
            {
                return;
            }

            ctlSidebarExpert.ProcessSpreadView(f);
        }
        #endregion
        #region Tab Ribbon - Monitor

        private void OnRefreshClick(object p, EventArgs @as)
        {
            RefreshScannerView();
        }
        /// <summary>
        /// The monitor is passed to PopulateMonitor straight from the lookup, with no null check
        /// here.
        /// </summary>
        private void OnRefreshMonitorClick(object p, EventArgs @as)
        {
            PopulateMonitor(
                GetCointegrationMonitor()
                );
        }

        /// <summary>
        /// The settings are shown only when a monitor exists. UpdateMonitorState runs on every
        /// click and receives a fresh lookup result, which may be null.
        /// </summary>
        private void OnMonitorSplashClick(object p, EventArgs @as)
        {
            var f = GetCointegrationMonitor();

            if (f != null)
            {
                SplashScreen.ShowCointegrationSettings(f, false);
            }

            AlertPanel.UpdateMonitorState(GetCointegrationMonitor());
        }


        /// <summary>
        /// Same as OnMonitorSplashClick, except that it passes true instead of false to
        /// ShowCointegrationSettings.
        /// </summary>
        private void OnMonitorSplashAltClick(object p, EventArgs @as)
        {
            var f = GetCointegrationMonitor();

            if (f != null)
            {
                SplashScreen.ShowCointegrationSettings(f, true);
            }

            AlertPanel.UpdateMonitorState(GetCointegrationMonitor());
        }
        private void OnVolatilityIndexClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor por = GetCointegrationMonitor();

            if (por == null)
            {
                return;
            }

            RibbonIcebergStrategyVolatilityIndex.AddPairManually(por);


        }


        /// <summary>
        /// Uses the same view ids as the spread-view buttons, but sends them through
        /// RouteViewAction with Guid.Empty.
        /// </summary>
        private void OnCointegrationTab0Click(object p, EventArgs @as)
        {
            RouteViewAction(0, Guid.Empty);
        }

        private void OnCointegrationTab1Click(object p, EventArgs @as)
        {
            RouteViewAction(TCointergationView.VIEW_STATISTICAL, Guid.Empty);
        }

        private void OnCointegrationTab4Click(object p, EventArgs @as)
        {
            RouteViewAction(TCointergationView.VIEW_ASSETS_ZSCORE, Guid.Empty);
        }

        private void OnCointegrationTab3Click(object p, EventArgs @as)
        {
            RouteViewAction(TCointergationView.VIEW_ZSCORE, Guid.Empty);
        }

        private void OnCointegrationTab2Click(object p, EventArgs @as)
        {
            RouteViewAction(TCointergationView.VIEW_COMPLETE, Guid.Empty);
        }

        /// <summary>
        /// Without a monitor, or when the monitor yields no pair, the handler returns before
        /// touching anything.
        /// </summary>
        private void OnMonitorResultsAction(object p, EventArgs @as)
        {
            var pairsches = GetCointegrationMonitor();
            var pair = pairsches == null ? null : DataFeedGridForm.GetCointegrationPair(pairsches);

            if (pair == null)
            {
                return;
            }

            // The && short-circuits, so NeedsRecalculation is consulted only when Results is null.
            // When both hold, the pair is recalculated before its grid is opened.
            if (pair.Results == null && ComponentHelpers.NeedsRecalculation(pair))
            {
                RibbonIcebergStrategyFinderResults.RecalculateCointegration(pair);
            }

            pair.OpenGridView();

            // Static pairs are marked by SetAsStaticPair only after OpenGridView has run.
            if (pair.IsStatic)
            {
                pair.SetAsStaticPair();
            }

        }

        private void OnMonitorColumnClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor pord = GetCointegrationMonitor();

            if (pord == null)
            {
                return;
            }

            TradingSettingsPanel.ChooseCointegrationColumns(pord);
        }


        /// <summary>
        /// Builds an open dialog whose title joins a decoded string with localized text, and which
        /// starts in the layout folder. An empty returned path stops the handler, so
        /// LoadColumnLayout only ever receives a non-empty path.
        /// </summary>
        private void OnLoadColumnLayoutClick2(object p, EventArgs @as)
        {
            ctlCointegrationMonitor pod = GetCointegrationMonitor();

            if (pod == null)
            {
                return;
            }

            string pors = RibbonIcebergStrategyVolatilitySkew.ShowOpenDialog(
                RibbonIcebergStrategyHedgingSettings.FormatText(RibbonIcebergStrategyHedgingSettings.DecodeString(1214038510, '½', typeof(ButtonLoadHandlers), 4), RibbonOverSpreadScanner.LocalizedText04()),
                brameDorFolders.layoutFolder,
                frmCalcoliRapidi.DecodeText(8, 1569610245, 17));

            if (RibbonIcebergStrategyComparison.IsStringEmpty(pors))
            {
                return;
            }

            pod.LoadColumnLayout(pors);
        }

        /// <summary>
        /// Follows the same steps as the load handler but uses a save dialog and then
        /// SaveColumnLayout. Again, an empty path returns before anything is written.
        /// </summary>
        private void OnSaveColumnLayoutClick2(object p, EventArgs @as)
        {
            ctlCointegrationMonitor pod = GetCointegrationMonitor();

            if (pod == null)
            {
                return;
            }

            string pors = RibbonIcebergStrategyVolatilityRealTimeImplied.ShowSaveDialog(
                RibbonIcebergStrategyHedgingSettings.FormatText(RibbonIcebergStrategyHedgingSettings.DecodeString(1214038510, 'i', typeof(GridState.FormRefreshState), 4), RibbonOverSpreadScanner.LocalizedText04()),
                brameDorFolders.layoutFolder,
                frmCalcoliRapidi.DecodeText(3, 1569610254, 21));

            if (RibbonIcebergStrategyComparison.IsStringEmpty(pors))
            {
                return;
            }

            pod.SaveColumnLayout(pors);
        }

        /// <summary>
        /// Needs a monitor, which is passed to ShowCointegrationFilters.
        /// </summary>
        private void OnMonitorImagesClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor por = GetCointegrationMonitor();

            if (por == null)
            {
                return;
            }

            frmMainImages.ShowCointegrationFilters(por);
        }

        /// <summary>
        /// The open dialog starts in the filters folder, and an empty result returns early. A
        /// chosen path goes to LoadFilters with true as its second argument.
        /// </summary>
        private void OnLoadFiltersClick2(object p, EventArgs @as)
        {
            ctlCointegrationMonitor pord = GetCointegrationMonitor();

            if (pord == null)
            {
                return;
            }

            string pors = RibbonIcebergStrategyVolatilitySkew.ShowOpenDialog(
                RibbonIcebergStrategyHedgingSettings.FormatText(DataFeedGridForm.DecryptString(21, 470645583, 6, '$'), RibbonOverSpreadScanner.LocalizedText08()),
                brameDorFolders.filtersFolder,
                frmCalcoliRapidi.DecodeText(6, 1569610251, 28));

            if (RibbonIcebergStrategyComparison.IsStringEmpty(pors))
            {
                return;
            }

            pord.LoadFilters(pors, true);

        }


        /// <summary>
        /// SaveCointegrationFilters receives the checked monitor as its first argument. Its second
        /// argument comes from a new GetCointegrationMonitor call.
        /// </summary>
        private void OnOptionsEvaluatorClick(object p, EventArgs @as)
        {
            ctlCointegrationMonitor por = GetCointegrationMonitor();

            if (por == null)
            {
                return;
            }

            RibbonIcebergOptionsEvaluator2D.SaveCointegrationFilters(por, GetCointegrationMonitor());
        }



        #endregion
    }
}
