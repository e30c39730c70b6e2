/*
 * Routes ribbon clicks on the main form to chart helpers, to other handlers of the form, or to
 * panel openers that are gated by permission checks. Most chart handlers read the ActiveChart
 * property once into a local and return when it is null. Otherwise they pass that chart, with two
 * fixed arguments, to one helper type such as OrderConfirmationControl, chartStrategy or
 * frmStrategySettings. The RunChartLoop handlers skip only the chart action when no chart is
 * active, and then always refresh RiskPanel's chart source menus. Panel handlers first call
 * RibbonIcebergStrategyVolatilityCone.HasUserPermission with one of the permission constants
 * below, and do nothing when it returns false.
 */
using calneVo;
using beeChart;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;
using IxroLio.Tools;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
        : RibbonForm
    {
        /// <summary>
        /// Permission values are built by casting integers to UserPermissions and passed to
        /// HasUserPermission below; OptionsToolsPermission is checked by most gated handlers,
        /// either alone or as the first of two alternatives.
        /// </summary>
        private const UserPermissions OptionsToolsPermission = (UserPermissions)67;
        private const UserPermissions OptionsBasicPermission = (UserPermissions)64;
        private const UserPermissions OptionsAdvancedPermission = (UserPermissions)65;
        /// <summary>
        /// AnalysisPermission gates only CheckChartPermissionThree and ApplyOptimizeClick.
        /// </summary>
        private const UserPermissions AnalysisPermission = (UserPermissions)54;

        /// <summary>
        /// The sender and event arguments are unused; the outcome depends only on which chart is
        /// active when the click arrives.
        /// </summary>
        private void OpenChartOptionsClick(object p, EventArgs @as)
        {
            // ActiveChart is read once into a local, so the null test and the helper call act on
            // the same chart object even if the property would return something else on a second
            // read.
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                // With no active chart the click is dropped here: no helper is called and this
                // handler reports nothing.
                return;
            }

            // The integer pair is the only difference between this call and OpenChartPlotClick's,
            // which passes 747 and 672 to the same method; OpenChartRangeClick,
            // OpenChartLargeRangeClick, OpenRangeClick and two loop handlers use further pairs.
            OrderConfirmationControl.RunRibbonChartAction(activeChart, 744, 674);
        }

        private void ApplyChartStrategyClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            // chartStrategy.ApplyChartCommand follows the same chart-plus-two-integers shape and
            // is also reached from ApplyStrategyAndResetClick, ApplyChartSignalClick,
            // ApplyChartRangeClick and RunChartLoopSixClick, each with its own pair.
            chartStrategy.ApplyChartCommand(activeChart, 37, 126);
        }

        private void OpenChartPlotClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            OrderConfirmationControl.RunRibbonChartAction(activeChart, 747, 672);
        }

        private void ShowChartSymbolClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            // ChartSizeHelper.RunChartCommand takes a char followed by an int rather than two
            // ints; the character literal is passed on exactly as written.
            ChartSizeHelper.RunChartCommand(activeChart, '\u03dd', 957);
        }

        private void OpenStrategySettingsClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            frmStrategySettings.ApplyRibbonCommand(activeChart, 893, 844);
        }

        private void OpenImagesClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            // frmMainImages.InvokeRibbonCommand is reached from four handlers, OpenImagesClick,
            // OpenChartImagesClick, OpenImagesAltClick and OpenImagesThirdClick, which differ only
            // in their integer pair.
            frmMainImages.InvokeRibbonCommand(activeChart, 748, 752);
        }

        private void OpenChartImagesClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            frmMainImages.InvokeRibbonCommand(activeChart, 483, 510);
        }

        private void ShowChartExportClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            ChartSizeHelper.RunChartCommand(activeChart, '\x0015', 116);
        }

        private void OpenStrategySettingsOrHideClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            frmStrategySettings.ApplyRibbonCommand(activeChart, 504, 458);
        }

        private void ShowVolatilityIndexClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            // This helper takes two char arguments; ShowVolatilityMontecarloClick,
            // ShowVolatilityIndexAltClick and ShowVolatilityIndexThirdClick call the same method
            // with different pairs.
            RibbonIcebergStrategyVolatilityIndex.ExecuteChartCommand(activeChart, '\u0382', '\u03a2');
        }

        private void ApplyStrategyAndResetClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            chartStrategy.ApplyChartCommand(activeChart, 438, 490);
        }

        private void ShowChartExportAltClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            ChartSizeHelper.RunChartCommand(activeChart, '\u024a', 552);
        }

        private void OpenStrategyPlanClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            frmStrategySettings.ApplyRibbonCommand(activeChart, 777, 826);
        }

        private void OpenImagesAltClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            frmMainImages.InvokeRibbonCommand(activeChart, 383, 353);
        }

        private void ShowVolatilityMontecarloClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            RibbonIcebergStrategyVolatilityIndex.ExecuteChartCommand(activeChart, '\u00dc', '\u00fd');
        }

        private void ShowVolatilityFinderClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            // RibbonIcebergVolatilityFinder.RunRibbonCommand is likewise called with two chars,
            // from three handlers that differ only in that pair.
            RibbonIcebergVolatilityFinder.RunRibbonCommand(activeChart, '\u02df', '\u02b0');
        }

        private void OpenChartRangeClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            OrderConfirmationControl.RunRibbonChartAction(activeChart, 619, 551);
        }

        private void OpenChartLargeRangeClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            OrderConfirmationControl.RunRibbonChartAction(activeChart, 1003, 934);
        }

        private void OpenStrategySettingsAltClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            frmStrategySettings.ApplyRibbonCommand(activeChart, 437, 385);
        }

        private void ShowVolatilityFinderAltClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            RibbonIcebergVolatilityFinder.RunRibbonCommand(activeChart, '\u013d', '\u014d');
        }

        /// <summary>
        /// Unlike the handlers above, this one has no early return, so the chart action is optional
        /// while the menu refresh below runs on every click.
        /// </summary>
        private void RunChartLoopOneClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart != null)
            {
                // RunChartActions takes a char and then an int, the same shape used by
                // ShowOptionsEvaluatorClick and ShowOptionsEvaluatorAltClick.
                RibbonIcebergOptionsEvaluator2D.RunChartActions(activeChart, '\u000f', 9);
            }

            // ActiveChart is read again here instead of reusing the local, so the refresh receives
            // whatever the property returns at this point, which is null when no chart is active;
            // each of the six RunChartLoop handlers ends with this same call.
            RiskPanel.UpdateChartSourceMenus(ActiveChart);
        }

        private void RunChartLoopTwoClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart != null)
            {
                frmStrategySettings.ApplyRibbonCommand(activeChart, 772, 817);
            }

            RiskPanel.UpdateChartSourceMenus(ActiveChart);
        }

        private void RunChartLoopThreeClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart != null)
            {
                OrderConfirmationControl.RunRibbonChartAction(activeChart, 203, 133);
            }

            RiskPanel.UpdateChartSourceMenus(ActiveChart);
        }

        private void RunChartLoopFourClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart != null)
            {
                ChartSizeHelper.RunChartCommand(activeChart, '\u01a4', 455);
            }

            RiskPanel.UpdateChartSourceMenus(ActiveChart);
        }

        private void RunChartLoopFiveClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart != null)
            {
                // The guarded call varies between the loop handlers; this one and
                // RunChartLoopThreeClick both go through OrderConfirmationControl, with the pairs
                // 524/579 and 203/133.
                OrderConfirmationControl.RunRibbonChartAction(activeChart, 524, 579);
            }

            RiskPanel.UpdateChartSourceMenus(ActiveChart);
        }

        private void RunChartLoopSixClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart != null)
            {
                chartStrategy.ApplyChartCommand(activeChart, 461, 400);
            }

            RiskPanel.UpdateChartSourceMenus(ActiveChart);
        }

        private void ApplyChartSignalClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            chartStrategy.ApplyChartCommand(activeChart, 351, 257);
        }

        private void OpenChartDrawClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            // ProgressPanel.ApplyChartActions is shared by OpenChartDrawClick,
            // OpenChartRangeAltClick and ApplySignalLevelsClick.
            ProgressPanel.ApplyChartActions(activeChart, 40, 122);
        }

        private void OpenStrategySettingsThirdClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            frmStrategySettings.ApplyRibbonCommand(activeChart, 246, 192);
        }

        private void OpenMontecarloSettingsClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            // LanguageSettingsPanel.RunChartRibbonCommand takes an int before a char, the reverse
            // of ChartSizeHelper.RunChartCommand's order, so arguments copied between these call
            // sites must be swapped.
            LanguageSettingsPanel.RunChartRibbonCommand(activeChart, 229, '\u00ef');
        }

        private void OpenMontecarloAltClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            LanguageSettingsPanel.RunChartRibbonCommand(activeChart, 290, '\u0129');
        }

        private void ShowOptionsEvaluatorClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            RibbonIcebergOptionsEvaluator2D.RunChartActions(activeChart, '\u01fd', 506);
        }

        private void ShowVolatilityFinderThirdClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            RibbonIcebergVolatilityFinder.RunRibbonCommand(activeChart, '\r', '|');
        }

        private void OpenOptimizeParameterClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            LanguageSettingsPanel.RunChartRibbonCommand(activeChart, 646, '\u028a');
        }

        private void ExportChartClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            // ChartSizeHelper.RunChartCommand is called from five handlers in all, including
            // RunChartLoopFourClick, and each passes a different char and int.
            ChartSizeHelper.RunChartCommand(activeChart, '\u01f7', 403);
        }

        private void OpenRangeClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            OrderConfirmationControl.RunRibbonChartAction(activeChart, 299, 379);
        }

        private void ApplyChartRangeClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            chartStrategy.ApplyChartCommand(activeChart, 289, 382);
        }

        private void OpenBacktestClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            // OpenBacktestClick is the only handler that goes through chartBacktest, again passing
            // the chart with two chars.
            chartBacktest.ReadChartVisibility(activeChart, '\u03b4', '\u03a5');
        }

        private void ApplyRapidCalcClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            // This is the one chart handler that passes the chart's StockChartX1 member instead of
            // the chart object, and the null test above is what keeps that member access from
            // failing on a missing chart.
            frmCalcoliRapidi.ApplyRapidCalculations(activeChart.StockChartX1, '\u000f', '\u000b');
        }

        private void ShowVolatilityIndexAltClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            RibbonIcebergStrategyVolatilityIndex.ExecuteChartCommand(activeChart, '\u0217', '\u0235');
        }

        private void OpenImagesThirdClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            frmMainImages.InvokeRibbonCommand(activeChart, 44, 51);
        }

        private void ResetChartClick(object p, EventArgs @as)
        {
            // InitializeAnalyzer is called with a null sender and null arguments whether or not a
            // chart is active, while ForwardChartEventB reaches the same method with the real
            // sender and arguments.
            InitializeAnalyzer(null, null);
        }

        private void ShowOptionsEvaluatorAltClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            RibbonIcebergOptionsEvaluator2D.RunChartActions(activeChart, '\u02d3', 731);
        }

        private void OpenChartRangeAltClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            ProgressPanel.ApplyChartActions(activeChart, 331, 280);
        }

        private void ShowVolatilityIndexThirdClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            RibbonIcebergStrategyVolatilityIndex.ExecuteChartCommand(activeChart, '\u0144', '\u0167');
        }

        private void ApplySignalLevelsClick(object p, EventArgs @as)
        {
            var activeChart = ActiveChart;
            if (activeChart == null)
            {
                return;
            }

            ProgressPanel.ApplyChartActions(activeChart, 783, 859);
        }

        private void ForwardToChartClick(object p, EventArgs @as)
        {
            // The original sender and event arguments are passed on unchanged, so
            // OnSaveWorkspaceClick sees the same values it would if it were wired to the ribbon
            // item directly.
            OnSaveWorkspaceClick(p, @as);
        }

        private void CloseChartClick(object p, EventArgs @as)
        {
            // The sender and arguments are ignored; only the dock containers are updated, and no
            // chart is looked up.
            UpdateDockContainers();
        }

        /// <summary>
        /// ForwardChartEventA through ForwardChartEventL each delegate to one other method of the
        /// form; all of them except G pass the sender and arguments along, and G calls
        /// CreatePremiumIntelligencePanel with none.
        /// </summary>
        private void ForwardChartEventA(object p, EventArgs @as)
        {
            ResetActiveItem(p, @as);
        }

        private void ForwardChartEventB(object p, EventArgs @as)
        {
            InitializeAnalyzer(p, @as);
        }

        private void ForwardChartEventC(object p, EventArgs @as)
        {
            OnDataManagerClick(p, @as);
        }

        private void ForwardChartEventD(object p, EventArgs @as)
        {
            OnNewDocumentClick(p, @as);
        }

        private void ForwardChartEventE(object p, EventArgs @as)
        {
            OnResetClick(p, @as);
        }

        private void CheckChartPermissionOne(object p, EventArgs @as)
        {
            // The two checks are joined by a short-circuit OR, so the OptionsBasicPermission check
            // runs only when the OptionsToolsPermission check returns false; like the chart
            // helpers, each call also carries its own int and char pair.
            if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(OptionsToolsPermission, 958, '\u0392') || RibbonIcebergStrategyVolatilityCone.HasUserPermission(OptionsBasicPermission, 981, '\u03f9'))
            {
                OpenDpdPanel();
            }
        }

        private void CheckChartPermissionTwo(object p, EventArgs @as)
        {
            // Same shape as CheckChartPermissionOne, but the fallback is
            // OptionsAdvancedPermission; when both checks return false, nothing else in this
            // handler runs.
            if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(OptionsToolsPermission, 263, '\u012b') || RibbonIcebergStrategyVolatilityCone.HasUserPermission(OptionsAdvancedPermission, 838, '\u036a'))
            {
                OpenMarketStrategyPanel();
            }
        }

        private void ForwardChartEventF(object p, EventArgs @as)
        {
            OnEmailClick(p, @as);
        }

        private void CheckChartPermissionThree(object p, EventArgs @as)
        {
            if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(AnalysisPermission, 163, '\u008f'))
            {
                ShowSelectedResult();
            }
        }

        private void CheckChartPermissionFour(object p, EventArgs @as)
        {
            // This is a single-permission gate: only OptionsToolsPermission is consulted, with no
            // alternative permission.
            if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(OptionsToolsPermission, 408, '\u01b4'))
            {
                OpenPortfolioPanel();
            }
        }

        private void CheckChartPermissionFive(object p, EventArgs @as)
        {
            if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(OptionsToolsPermission, 660, '\u02b8'))
            {
                ShowImpliedCompare();
            }
        }

        private void CheckChartPermissionSix(object p, EventArgs @as)
        {
            // This gate uses the same single OptionsToolsPermission check, and the evaluator panel
            // is created without any chart or other input from this handler.
            if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(OptionsToolsPermission, 180, '\u0098'))
            {
                CreateOptionEvaluatorPanel(null, null, null);
            }
        }

        private void CreateMontecarloPanelClick(object p, EventArgs @as)
        {
            // Unlike the other gated handlers, the panel is assembled inline: the control is
            // constructed, given a dock style, then handed to CreateDockContainer.
            if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(OptionsToolsPermission, 916, '\u03b8'))
            {
                var montecarlo = new ctlMontecarlo();
                // DockStyle.Fill is applied through ThemeSelectorControl.SetDock, with Control as
                // the type argument, before CreateDockContainer receives the control.
                ThemeSelectorControl.SetDock<Control>(montecarlo, DockStyle.Fill, 754, '\u0289');
                // The caption comes from RibbonNew.GetErrorMessage() and the kind is
                // PanelKind.Montecarlo; a new ctlMontecarlo is constructed on every permitted
                // click rather than an existing one being reused.
                CreateDockContainer(montecarlo, RibbonNew.GetErrorMessage(), PanelKind.Montecarlo, Guid.Empty);
            }
        }

        private void ToggleChartPanelClick(object p, EventArgs @as)
        {
            if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(OptionsToolsPermission, 531, '\u023f'))
            {
                // CreateStrategyView is passed true behind the same single OptionsToolsPermission
                // check used by the portfolio and planning handlers.
                CreateStrategyView(true);
            }
        }

        private void ApplyPlanningClick(object p, EventArgs @as)
        {
            if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(OptionsToolsPermission, 765, '\u02d1'))
            {
                OpenPlanningPanel();
            }
        }

        private void ForwardChartEventG(object p, EventArgs @as)
        {
            // This is the only forwarder that drops both the sender and the event arguments.
            CreatePremiumIntelligencePanel();
        }

        private void ForwardChartEventH(object p, EventArgs @as)
        {
            LoadChartsOnStartup(p, @as);
        }

        private void ForwardChartEventI(object p, EventArgs @as)
        {
            OpenAnalyzerReport(p, @as);
        }

        private void ForwardChartEventJ(object p, EventArgs @as)
        {
            OpenOptimizationResult(p, @as);
        }

        private void ForwardChartEventK(object p, EventArgs @as)
        {
            RefreshWatchlist(p, @as);
        }

        private void ForwardChartEventL(object p, EventArgs @as)
        {
            OnAddDocumentClick(p, @as);
        }

        private void ApplyOptimizeClick(object p, EventArgs @as)
        {
            // There is no else branch, so a failed AnalysisPermission check leaves the scanner
            // view as it was.
            if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(AnalysisPermission, 570, '\u0216'))
            {
                RefreshScannerView();
            }
        }
    }
}
