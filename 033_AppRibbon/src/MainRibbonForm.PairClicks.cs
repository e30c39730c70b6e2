/*
 * Handles the main ribbon form's commands for cointegration pairs, the results grid and the
 * premium-intelligence control. Most handlers first get their target control through a getter
 * (GetCointegrationMonitor, GetCointegrationResult or GetPremiumIntelligence) and return silently
 * when the control is missing or of the wrong type. Pair handlers then ask DataFeedGridForm for
 * the current CointegrationPair and open charts for asset A, asset B or both through
 * CreateChartControl. The form keeps no fields of its own here, so each click fetches its controls
 * again. RefreshAsync does not update the alert panel itself; it queues PushMonitorToView on the
 * form through BeginInvokeControl.
 */
using calneVo;
using lorriTix;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Tools.LongShortPremiumIntelligence;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Opens a chart for asset A of the pair taken from the cointegration monitor.
        /// </summary>
        private void OnPairSelectedClick(object sender, EventArgs e)
        {
            // The `is` pattern yields a null pair when the monitor getter returns null or a
            // control of another type, so one null check covers both cases.
            CointegrationPair pair = this.GetCointegrationMonitor() is ctlCointegrationMonitor monitor
                ? DataFeedGridForm.GetCointegrationPair<ctlCointegrationResult>(monitor, '§', '\u009D')
                : null;
            if (pair == null)
            {
                return;
            }
            // The selection is typed as object, so the direct cast on the next line throws
            // InvalidCastException if the helper returns something other than a ChartSelection. A
            // null result passes through the cast.
            object selection = RibbonIcebergPortfolio.GetAssetAChartSelection<CointegrationPair>(pair, 90, 12);
            // CreateChartControl runs only when this comparison against null returns false. The
            // chart is opened with no extra argument and Guid.Empty.
            if (!ctlOptimizationEstimate.CompareChartSelections<ChartSelection, ChartSelection>((ChartSelection)selection, null, 576, 'ȓ'))
            {
                this.CreateChartControl(selection as ChartSelection, null, Guid.Empty);
            }
        }

        /// <summary>
        /// Works like OnPairSelectedClick but builds the selection for asset B, using RibbonNew
        /// instead of RibbonIcebergPortfolio.
        /// </summary>
        private void OnPairActivatedClick(object sender, EventArgs e)
        {
            CointegrationPair pair = this.GetCointegrationMonitor() is ctlCointegrationMonitor monitor
                ? DataFeedGridForm.GetCointegrationPair<ctlCointegrationResult>(monitor, 'Ǿ', 'Ǆ')
                : null;
            if (pair == null)
            {
                return;
            }
            object selection = RibbonNew.GetAssetBChartSelection<CointegrationPair>(pair, 'ͪ', '̵');
            if (!ctlOptimizationEstimate.CompareChartSelections<ChartSelection, ChartSelection>((ChartSelection)selection, null, 993, 'β'))
            {
                this.CreateChartControl(selection as ChartSelection, null, Guid.Empty);
            }
        }

        /// <summary>
        /// Opens up to two charts for the monitor's current pair: asset A first, then asset B. The
        /// two checks are independent, so one chart can open without the other.
        /// </summary>
        private void OnPairDetailClick(object sender, EventArgs e)
        {
            CointegrationPair pair = this.GetCointegrationMonitor() is ctlCointegrationMonitor monitor
                ? DataFeedGridForm.GetCointegrationPair<ctlCointegrationResult>(monitor, '˥', '˟')
                : null;
            if (pair == null)
            {
                return;
            }
            object assetA = RibbonIcebergPortfolio.GetAssetAChartSelection<CointegrationPair>(pair, 706, 660);
            object assetB = RibbonNew.GetAssetBChartSelection<CointegrationPair>(pair, 'ŭ', 'Ĳ');
            // Asset A gets a chart only when IsSelectionAssigned returns true. This is a different
            // check from the CompareChartSelections test used by the single-asset handlers.
            if (RibbonIcebergPortfolio.IsSelectionAssigned<ChartSelection, ChartSelection>(assetA as ChartSelection, null, 39, 123))
            {
                this.CreateChartControl((ChartSelection)assetA, null, Guid.Empty);
            }
            // The `as` cast turns a non-ChartSelection result into null, so asset B is skipped
            // rather than throwing.
            if (assetB as ChartSelection != null)
            {
                this.CreateChartControl(assetB as ChartSelection, null, Guid.Empty);
            }
        }

        /// <summary>
        /// Returns at once. PushMonitorToView runs later on the form's thread through a
        /// MethodInvoker delegate.
        /// </summary>
        private void RefreshAsync()
        {
            BinaryStreamExtensions.BeginInvokeControl<Control, Delegate>(this, new MethodInvoker(this.PushMonitorToView), 701, '˶');
        }

        /// <summary>
        /// Passes whatever GetCointegrationMonitor returns to the alert panel. Unlike the click
        /// handlers, it does not check that value for null here.
        /// </summary>
        private void PushMonitorToView()
        {
            this.AlertPanel.UpdateMonitorState(this.GetCointegrationMonitor());
        }

        /// <summary>
        /// Adds the selected results grid's pair to the volatility index. Nothing happens when no
        /// ctlCointegrationResult is active.
        /// </summary>
        private void OnApplyVolatilityIndexClick(object sender, EventArgs e)
        {
            if (!(this.GetCointegrationResult() is ctlCointegrationResult ctlCointegrationResult))
            {
                return;
            }
            RibbonIcebergStrategyVolatilityIndex.AddPairManually<ctlCointegrationResult>(ctlCointegrationResult, 355, 'Ŏ');
        }

        /// <summary>
        /// Each of the five view buttons routes one TCointergationView value with Guid.Empty. The
        /// handler numbers do not follow the order of the views: View0 gives VIEW_TECHNICAL, View1
        /// VIEW_STATISTICAL, View2 VIEW_COMPLETE, View3 VIEW_ZSCORE and View4 VIEW_ASSETS_ZSCORE.
        /// </summary>
        private void OnShowView0Click(object sender, EventArgs e)
        {
            this.RouteViewAction(TCointergationView.VIEW_TECHNICAL, Guid.Empty);
        }

        private void OnShowView1Click(object sender, EventArgs e)
        {
            this.RouteViewAction(TCointergationView.VIEW_STATISTICAL, Guid.Empty);
        }

        private void OnShowView4Click(object sender, EventArgs e)
        {
            this.RouteViewAction(TCointergationView.VIEW_ASSETS_ZSCORE, Guid.Empty);
        }

        private void OnShowView3Click(object sender, EventArgs e)
        {
            this.RouteViewAction(TCointergationView.VIEW_ZSCORE, Guid.Empty);
        }

        private void OnShowView2Click(object sender, EventArgs e)
        {
            this.RouteViewAction(TCointergationView.VIEW_COMPLETE, Guid.Empty);
        }

        /// <summary>
        /// Opens the grid view for the results grid's current pair. If the pair is flagged static,
        /// it is then marked as a static pair.
        /// </summary>
        private void OnPairActionClick(object sender, EventArgs e)
        {
            CointegrationPair cointegrationPair = this.GetCointegrationResult() is ctlCointegrationResult result
                ? DataFeedGridForm.GetCointegrationPair<ctlCointegrationResult>(result, 'Ƿ', 'Ǎ')
                : null;
            if (cointegrationPair == null)
            {
                return;
            }
            // A pair with no Results is recalculated first. If CanRecalculate returns false, the
            // handler stops before opening the grid, so the grid never opens on a pair that has no
            // results and cannot be recalculated.
            if (cointegrationPair.Results == null)
            {
                if (!ComponentHelpers.CanRecalculate<CointegrationPair>(cointegrationPair, 866, 799))
                {
                    return;
                }
                RibbonIcebergStrategyFinderResults.RecalculateCointegration<CointegrationPair>(cointegrationPair, 639, 'ɧ');
            }
            // The grid is opened before SetAsStaticPair, so static marking applies to a pair whose
            // grid is already shown.
            cointegrationPair.OpenGridView();
            if (cointegrationPair.IsStatic)
            {
                cointegrationPair.SetAsStaticPair();
            }
        }

        /// <summary>
        /// Redraws the TPO images for the active results grid with the boolean argument set to
        /// false.
        /// </summary>
        private void OnTpoImagesClick(object sender, EventArgs e)
        {
            if (!(this.GetCointegrationResult() is ctlCointegrationResult ctlCointegrationResult))
            {
                return;
            }
            RibbonTPOImages.RedrawCointegration<ctlCointegrationResult>(ctlCointegrationResult, false, 489, 422);
        }

        /// <summary>
        /// Despite the export wording, this hands the active grid's pairs to AddPairsToMonitor.
        /// </summary>
        private void OnExportPairsClick(object sender, EventArgs e)
        {
            // The null-conditional call and the type pattern make the handler return when there is
            // no results grid, when GetPairs returns null, or when it returns something other than
            // a List<CointegrationPair>.
            if (!(this.GetCointegrationResult()?.GetPairs() is List<CointegrationPair> rp_collection))
            {
                return;
            }
            // An empty list shows a localized task dialog with no owner window and stops, so
            // AddPairsToMonitor never receives an empty list from here.
            if (rp_collection.Count <= 0)
            {
                RibbonOverSpreadScanner.ShowTaskDialog<string, string, IWin32Window>(RibbonOverSpreadScanner.LocalizedText20(), RibbonOverSpreadScanner.LocalizedText19(), true, null, '\u000E', ')');
                return;
            }
            AddPairsToMonitor(rp_collection);
        }

        /// <summary>
        /// Lets the user choose the visible columns of the active results grid.
        /// </summary>
        private void OnResultsActionClick(object sender, EventArgs e)
        {
            if (!(this.GetCointegrationResult() is ctlCointegrationResult rp_selected_table))
            {
                return;
            }
            TradingSettingsPanel.ChooseCointegrationColumns<ctlCointegrationResult>(rp_selected_table, 241, '¡');
        }

        /// <summary>
        /// Asks for a layout file that starts in the layout folder and, if the user picks one,
        /// loads it into the active results grid. The dialog title comes from a formatted localized
        /// string, and the third argument is the file filter.
        /// </summary>
        private void OnLoadColumnLayoutClick(object sender, EventArgs e)
        {
            if (!(this.GetCointegrationResult() is ctlCointegrationResult ctlCointegrationResult))
            {
                return;
            }
            string fileName = RibbonIcebergStrategyVolatilitySkew.ShowOpenDialog<string, string, string>(
                RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(RibbonIcebergStrategyHedgingSettings.DecodeString(1214038504, '.', typeof(frmStrategySettings), 2), RibbonOverSpreadScanner.LocalizedText04(), 910, '΅'),
                brameDorFolders.layoutFolder,
                frmCalcoliRapidi.DecodeString(1, 1569610252, 0),
                '\u0080', '¾');
            // A cancelled dialog gives a name that IsStringEmpty treats as empty, so the grid's
            // layout stays as it is.
            if (!RibbonIcebergStrategyComparison.IsStringEmpty<string>(fileName, 978, 913))
            {
                ctlCointegrationResult.LoadColumnLayout(fileName);
            }
        }

        /// <summary>
        /// Mirrors OnLoadColumnLayoutClick with a save dialog. The current column layout is written
        /// only when a non-empty file name comes back.
        /// </summary>
        private void OnSaveColumnLayoutClick(object sender, EventArgs e)
        {
            if (!(this.GetCointegrationResult() is ctlCointegrationResult ctlCointegrationResult))
            {
                return;
            }
            string fileName = RibbonIcebergStrategyVolatilityRealTimeImplied.ShowSaveDialog<string, string, string>(
                RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(RibbonIcebergStrategyHedgingSettings.DecodeString(1214038508, '+', typeof(RibbonIcebergStrategyFinder), 6), RibbonOverSpreadScanner.LocalizedText04(), 189, '¶'),
                brameDorFolders.layoutFolder,
                frmCalcoliRapidi.DecodeString(2, 1569610255, 24),
                'ʼ', 680);
            if (!RibbonIcebergStrategyComparison.IsStringEmpty<string>(fileName, 145, 210))
            {
                ctlCointegrationResult.SaveColumnLayout(fileName);
            }
        }

        /// <summary>
        /// Shows the cointegration filters of the active results grid through frmMainImages.
        /// </summary>
        private void OnMainImagesClick(object sender, EventArgs e)
        {
            if (!(this.GetCointegrationResult() is ctlCointegrationResult ctlCointegrationResult))
            {
                return;
            }
            frmMainImages.ShowCointegrationFilters<ctlCointegrationResult>(ctlCointegrationResult, 688, '˯');
        }

        /// <summary>
        /// Picks a filter file from the filters folder and loads it into the active grid, passing
        /// true as LoadFilters' second argument.
        /// </summary>
        private void OnLoadFiltersClick(object sender, EventArgs e)
        {
            if (!(this.GetCointegrationResult() is ctlCointegrationResult ctlCointegrationResult))
            {
                return;
            }
            string fileName = RibbonIcebergStrategyVolatilitySkew.ShowOpenDialog<string, string, string>(
                RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(DataFeedGridForm.DecryptString(3, 470645582, 7, 'Ù'), RibbonOverSpreadScanner.LocalizedText08(), 77, 'F'),
                brameDorFolders.filtersFolder,
                frmCalcoliRapidi.DecodeString(7, 1569610250, 7),
                'ͻ', 'ͅ');
            if (!RibbonIcebergStrategyComparison.IsStringEmpty<string>(fileName, 498, 433))
            {
                ctlCointegrationResult.LoadFilters(fileName, true);
            }
        }

        /// <summary>
        /// Passes two results grids to SaveCointegrationFilters. The first is the null-checked one;
        /// the second comes from a fresh call to the same getter and is not checked here.
        /// </summary>
        private void OnCompareResultsClick(object sender, EventArgs e)
        {
            if (!(this.GetCointegrationResult() is ctlCointegrationResult ctlCointegrationResult))
            {
                return;
            }
            RibbonIcebergOptionsEvaluator2D.SaveCointegrationFilters<ctlCointegrationResult, ctlCointegrationResult>(ctlCointegrationResult, this.GetCointegrationResult(), 597, 'ɗ');
        }

        /// <summary>
        /// Same flow as OnPairSelectedClick, but the pair comes from the results grid instead of
        /// the monitor, and asset A gets a chart.
        /// </summary>
        private void OnPortfolioClick(object sender, EventArgs e)
        {
            CointegrationPair pair = this.GetCointegrationResult() is ctlCointegrationResult result
                ? DataFeedGridForm.GetCointegrationPair<ctlCointegrationResult>(result, 'ʏ', 'ʵ')
                : null;
            if (pair == null)
            {
                return;
            }
            object selection = RibbonIcebergPortfolio.GetAssetAChartSelection<CointegrationPair>(pair, 970, 924);
            if (!ctlOptimizationEstimate.CompareChartSelections<ChartSelection, ChartSelection>((ChartSelection)selection, null, 304, 'ţ'))
            {
                this.CreateChartControl(selection as ChartSelection, null, Guid.Empty);
            }
        }

        /// <summary>
        /// Asset B counterpart of OnPortfolioClick. Here the comparison gets an `as` cast and
        /// CreateChartControl gets the direct cast, which is the reverse of the monitor handlers.
        /// </summary>
        private void OnOpenPairClick(object sender, EventArgs e)
        {
            CointegrationPair pair = this.GetCointegrationResult() is ctlCointegrationResult result
                ? DataFeedGridForm.GetCointegrationPair<ctlCointegrationResult>(result, 'ɒ', 'ɨ')
                : null;
            if (pair == null)
            {
                return;
            }
            object selection = RibbonNew.GetAssetBChartSelection<CointegrationPair>(pair, 'ϛ', '΄');
            if (!ctlOptimizationEstimate.CompareChartSelections<ChartSelection, ChartSelection>(selection as ChartSelection, null, 352, 'ĳ'))
            {
                this.CreateChartControl((ChartSelection)selection, null, Guid.Empty);
            }
        }

        /// <summary>
        /// Results-grid version of OnPairDetailClick. It may open one chart for each asset, asset A
        /// first.
        /// </summary>
        private void OnPairChartClick(object sender, EventArgs e)
        {
            CointegrationPair pair = this.GetCointegrationResult() is ctlCointegrationResult result
                ? DataFeedGridForm.GetCointegrationPair<ctlCointegrationResult>(result, 'v', 'L')
                : null;
            if (pair == null)
            {
                return;
            }
            object assetA = RibbonIcebergPortfolio.GetAssetAChartSelection<CointegrationPair>(pair, 160, 246);
            object assetB = RibbonNew.GetAssetBChartSelection<CointegrationPair>(pair, '¥', 'ú');
            if (RibbonIcebergPortfolio.IsSelectionAssigned<ChartSelection, ChartSelection>(assetA as ChartSelection, null, 776, 852))
            {
                this.CreateChartControl(assetA as ChartSelection, null, Guid.Empty);
            }
            // The direct cast throws InvalidCastException if assetB is neither null nor a
            // ChartSelection, where OnPairDetailClick's `as` cast would skip it.
            if ((ChartSelection)assetB != null)
            {
                this.CreateChartControl(assetB as ChartSelection, null, Guid.Empty);
            }
        }

        /// <summary>
        /// Configures the premium-intelligence control when one is available. It differs from
        /// OnPremiumSettingsClick only in the last two arguments.
        /// </summary>
        private void OnPremiumLoginClick2(object sender, EventArgs e)
        {
            CtlPremiumIntelligence ctlPremiumIntelligence = this.GetPremiumIntelligence();
            if (ctlPremiumIntelligence == null)
            {
                return;
            }
            frmDataLogin.ConfigurePremiumIntelligence<CtlPremiumIntelligence>(ctlPremiumIntelligence, 'Ũ', 'ŏ');
        }

        /// <summary>
        /// Sends commands to the premium-intelligence control when one exists. It differs from
        /// OnPremiumIvCompareAltClick only in the last two numeric arguments.
        /// </summary>
        private void OnPremiumIvCompareClick(object sender, EventArgs e)
        {
            CtlPremiumIntelligence ctlPremiumIntelligence = this.GetPremiumIntelligence();
            if (ctlPremiumIntelligence == null)
            {
                return;
            }
            RibbonIcebergIVCompare.ProcessPremiumIntelligenceCommands<CtlPremiumIntelligence>(ctlPremiumIntelligence, 784, 842);
        }

        /// <summary>
        /// Same call as OnPremiumIvCompareClick, with a different pair of trailing arguments.
        /// </summary>
        private void OnPremiumIvCompareAltClick(object sender, EventArgs e)
        {
            CtlPremiumIntelligence ctlPremiumIntelligence = this.GetPremiumIntelligence();
            if (ctlPremiumIntelligence == null)
            {
                return;
            }
            RibbonIcebergIVCompare.ProcessPremiumIntelligenceCommands<CtlPremiumIntelligence>(ctlPremiumIntelligence, 888, 803);
        }

        /// <summary>
        /// Same call as OnPremiumLoginClick2, with a different pair of trailing character
        /// arguments.
        /// </summary>
        private void OnPremiumSettingsClick(object sender, EventArgs e)
        {
            CtlPremiumIntelligence ctlPremiumIntelligence = this.GetPremiumIntelligence();
            if (ctlPremiumIntelligence == null)
            {
                return;
            }
            frmDataLogin.ConfigurePremiumIntelligence<CtlPremiumIntelligence>(ctlPremiumIntelligence, 'π', 'Ϩ');
        }
    }
}
