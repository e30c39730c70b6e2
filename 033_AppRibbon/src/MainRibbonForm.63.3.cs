/*
 * Handles events raised on the main ribbon form. Most handlers read the active chart from
 * ChartControl, stop at once when none is open, and pass it to a static helper with a fixed pair
 * of constants, so handlers sharing a helper differ only in those constants. A second group runs
 * its helper only when a chart exists, then calls AssetsZScoreViewButton.ApplyChart2State either
 * way. The rest either forward straight to another form method or run an action only after one or
 * two ctlSidebarStrategy.Ⴍ calls with UserPermissions values return true.
 */
using System;
using System.Windows.Forms;
using calneVo;
using beeChart;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using IxroLio.Tools;

namespace App.Ribbon
{
   internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
   {
      /// <summary>
      /// The EventHandler-shaped signature lets this be wired to a control event; the sender and
      /// args are not used here.
      /// </summary>
      private void OnWorkspaceChartOpen(object p, EventArgs @as)
      {
         // ChartControl is copied into a local so that the null test and the call below see the
         // same instance; with no chart open the event does nothing.
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         // The pair (529, 'Ș') is the only difference between this handler and the other
         // MainWindowWorkspace.ႤႷ callers, such as OnChartWorkspaceAltOpen with (1016, 'ϲ').
         MainWindowWorkspace.ႤႷ(chart, 529, 'Ș');
      }

      private void OnChartStudyAttach(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         // AlertSettingsPanel.RunChartAction is also called by OnChartSecondaryRun,
         // OnChartBasicRun and OnChartGeneratorRun, each with its own char and int in that order.
         AlertSettingsPanel.RunChartAction(chart, 'ª', 133);
      }

      private void OnChartWhatIfRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         // RibbonIcebergStrategyWhatIf.ႰႼ takes the int before the char, the opposite order to
         // ctlOptimizationEstimate.ႠႼ, so check the order when copying a handler.
         RibbonIcebergStrategyWhatIf.ႰႼ(chart, 86, '\'');
      }

      private void OnChartOptimizationRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         // Eight handlers in this class call ctlOptimizationEstimate.ႠႼ, each with a different
         // (char, int) pair; reusing a pair would make two events pass identical arguments.
         ctlOptimizationEstimate.ႠႼ(chart, '%', 14);
      }

      private void OnChartExtensionRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         MethodExtensions.ႥႤ(chart, 'ǧ', 442);
      }

      private void OnChartSecondaryRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         AlertSettingsPanel.RunChartAction(chart, 'θ', 904);
      }

      private void OnChartOptimizationAltRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         ctlOptimizationEstimate.ႠႼ(chart, 'W', 123);
      }

      private void OnChartLayoutApply(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         FormGlobalLayout.ႳႳ(chart, 'ř', 330);
      }

      private void OnChartImagesRefresh(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         // InvokeChartRibbonCommand is passed two int constants here, unlike the char-and-int
         // helpers; (991, 990) is unique to this handler.
         WelcomeForm.InvokeChartRibbonCommand(chart, 991, 990);
      }

      private void OnChartLayoutAltApply(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         FormGlobalLayout.ႳႳ(chart, '˙', 717);
      }

      private void OnChartChartsRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         // RibbonIcebergStrategyCharts.ႠႷ is also called from OnChartChartsAltRun,
         // OnChartVolatilityGuardedRun, OnChartChartsGuardedRun and OnChartChartsPlainRun, each
         // with its own pair of ints.
         RibbonIcebergStrategyCharts.ႠႷ(chart, 824, 771);
      }

      private void OnChartVegaRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         RibbonIcebergStrategyVegaInOut.ႣႼ(chart, '̌', '̛');
      }

      private void OnChartBasicRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         AlertSettingsPanel.RunChartAction(chart, '&', 23);
      }

      private void OnChartWorkspaceAltOpen(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         MainWindowWorkspace.ႤႷ(chart, 1016, 'ϲ');
      }

      private void OnChartStudyRunB(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         WelcomeForm.InvokeChartRibbonCommand(chart, 363, 361);
      }

      private void OnChartWorkspaceThirdOpen(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         MainWindowWorkspace.ႤႷ(chart, 351, 'Ŕ');
      }

      private void OnChartEstimateRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         ctlOptimizationEstimate.ႠႼ(chart, 'è', 197);
      }

      private void OnChartChartsAltRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         RibbonIcebergStrategyCharts.ႠႷ(chart, 31, 35);
      }

      private void OnChartStudyRunC(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         WelcomeForm.InvokeChartRibbonCommand(chart, 78, 77);
      }

      /// <summary>
      /// Unlike the early-exit handlers, this one does not return on null: the helper runs only
      /// when a chart is open, but the ApplyChart2State step below runs in both cases.
      /// </summary>
      private void OnChartOptimizationGuardedRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart != null)
         {
            ctlOptimizationEstimate.ႠႼ(chart, 'ʅ', 683);
         }

         // ChartControl is read again here instead of reusing the local, and the call happens even
         // when the first read was null, so ApplyChart2State gets whatever the property returns at
         // this point.
         AssetsZScoreViewButton.ApplyChart2State(ChartControl);
      }

      /// <summary>
      /// Same shape as OnChartOptimizationGuardedRun, with RibbonIcebergStrategyComparison.ႠႣ as
      /// the chart step; the pattern repeats through OnChartChartsGuardedRun.
      /// </summary>
      private void OnChartDatafeedGuardedRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart != null)
         {
            RibbonIcebergStrategyComparison.ႠႣ(chart, 773, 888);
         }

         AssetsZScoreViewButton.ApplyChart2State(ChartControl);
      }

      private void OnChartEstimateGuardedRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart != null)
         {
            ctlOptimizationEstimate.ႠႼ(chart, 'ͽ', 850);
         }

         AssetsZScoreViewButton.ApplyChart2State(ChartControl);
      }

      private void OnChartVolatilityGuardedRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart != null)
         {
            RibbonIcebergStrategyCharts.ႠႷ(chart, 831, 770);
         }

         AssetsZScoreViewButton.ApplyChart2State(ChartControl);
      }

      private void OnChartStudyGuardedRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart != null)
         {
            WelcomeForm.InvokeChartRibbonCommand(chart, 409, 413);
         }

         AssetsZScoreViewButton.ApplyChart2State(ChartControl);
      }

      private void OnChartChartsGuardedRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart != null)
         {
            RibbonIcebergStrategyCharts.ႠႷ(chart, 238, 208);
         }

         AssetsZScoreViewButton.ApplyChart2State(ChartControl);
      }

      /// <summary>
      /// From here the handlers go back to the early-exit form, so with no chart open they skip
      /// AssetsZScoreViewButton as well.
      /// </summary>
      private void OnChartChartsPlainRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         RibbonIcebergStrategyCharts.ႠႷ(chart, 878, 849);
      }

      private void OnChartStudyPlainRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         WelcomeForm.InvokeChartRibbonCommand(chart, 74, 79);
      }

      private void OnChartOptimizationPlainRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         ctlOptimizationEstimate.ႠႼ(chart, 'ʞ', 686);
      }

      private void OnChartWorkspacePlainRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         MainWindowWorkspace.ႤႷ(chart, 160, '¬');
      }

      private void OnChartEstimatePlainRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         ctlOptimizationEstimate.ႠႼ(chart, 'd', 85);
      }

      private void OnChartComparisonRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         RibbonIcebergStrategyComparison.ႠႣ(chart, 294, 344);
      }

      private void OnChartStudyFinalRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         WelcomeForm.InvokeChartRibbonCommand(chart, 493, 491);
      }

      private void OnChartGeneratorRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         AlertSettingsPanel.RunChartAction(chart, '\u008D', 191);
      }

      private void OnChartWorkspaceFinalRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         MainWindowWorkspace.ႤႷ(chart, 818, '̿');
      }

      private void OnChartExtensionFinalRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         MethodExtensions.ႥႤ(chart, 'Ƥ', 506);
      }

      private void OnChartLayoutGuardRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         FormGlobalLayout.ႳႳ(chart, '˓', 710);
      }

      private void OnChartTpoRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         RibbonTPOImages.ႥႥ(chart, 853, 874);
      }

      private void OnChartSidebarRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         // The only handler here that passes chart.StockChartX1 instead of the ctlChart2 itself;
         // the null check above covers chart, not StockChartX1.
         ctlSidebarExpert.ႣႼ(chart.StockChartX1, '˽', 739);
      }

      private void OnChartTradesRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         ctlOptimizationEstimate.ႠႼ(chart, 'ƌ', 446);
      }

      private void OnChartWhatIfFinalRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         RibbonIcebergStrategyWhatIf.ႰႼ(chart, 770, 'Ͱ');
      }

      private void OnChartDelegateRun(object p, EventArgs @as)
      {
         // Passes null for both sender and args, whereas OnChartForwardC passes its own on to the
         // same LoadWorkspace.
         LoadWorkspace(null, null);
      }

      private void OnChartWhatIfDataRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         RibbonIcebergStrategyWhatIf.ႰႼ(chart, 990, 'έ');
      }

      private void OnChartDatafeedRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         FormGlobalLayout.ႳႳ(chart, 'ˑ', 711);
      }

      private void OnChartWorkspaceSecondRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         MainWindowWorkspace.ႤႷ(chart, 723, '˝');
      }

      private void OnChartWorkspaceThirdRun(object p, EventArgs @as)
      {
         ctlChart2 chart = ChartControl;
         if (chart == null)
            return;

         MainWindowWorkspace.ႤႷ(chart, 846, '́');
      }

      private void OnChartForwardRun(object p, EventArgs @as)
      {
         // Forwarding handlers like this one add no chart check and hand the original sender and
         // args to the target unchanged.
         OnSendReportClick(p, @as);
      }

      private void OnChartLayoutForwardRun(object p, EventArgs @as)
      {
         // RebuildDockedPanels takes no parameters, so the sender and args are dropped.
         RebuildDockedPanels();
      }

      private void OnChartForwardB(object p, EventArgs @as)
      {
         // ႭႷႥ, like ႭႷႰ, ႭႷႭ and ႭႷႨ further down, receives the event exactly as it arrived.
         ႭႷႥ(p, @as);
      }

      private void OnChartForwardC(object p, EventArgs @as)
      {
         LoadWorkspace(p, @as);
      }

      private void OnChartForwardD(object p, EventArgs @as)
      {
         OnShowSettingsClick(p, @as);
      }

      private void OnChartForwardE(object p, EventArgs @as)
      {
         OnNewScannerClick(p, @as);
      }

      private void OnChartForwardF(object p, EventArgs @as)
      {
         OnRefreshClick(p, @as);
      }

      /// <summary>
      /// The symbol data feed opens if either call returns true; || stops at the first true result,
      /// so the SymbolData call is skipped when the OptionsAnalysis call already passed.
      /// </summary>
      private void OnPermissionCheckedRun(object p, EventArgs @as)
      {
         if (ctlSidebarStrategy.Ⴍ(UserPermissions.OptionsAnalysis, 853, '͊')
             || ctlSidebarStrategy.Ⴍ(UserPermissions.SymbolData, 262, 'ę'))
         {
            OpenSymbolDataFeed();
         }
      }

      /// <summary>
      /// Same either-or gate as OnPermissionCheckedRun, with UserPermissions.MarketStrategy as the
      /// alternative to OptionsAnalysis.
      /// </summary>
      private void OnPermissionDatafeedRun(object p, EventArgs @as)
      {
         if (ctlSidebarStrategy.Ⴍ(UserPermissions.OptionsAnalysis, 317, 'Ģ')
             || ctlSidebarStrategy.Ⴍ(UserPermissions.MarketStrategy, 592, 'ɏ'))
         {
            OpenMarketStrategy();
         }
      }

      private void OnChartForwardG(object p, EventArgs @as)
      {
         OnOpenAccountClick(p, @as);
      }

      private void OnAccountsPermissionRun(object p, EventArgs @as)
      {
         // Gated on UserPermissions.IxroLioForm instead of OptionsAnalysis, as is
         // OnPermissionExpertRun; a false result ends the handler without any feedback.
         if (!ctlSidebarStrategy.Ⴍ(UserPermissions.IxroLioForm, 612, 'ɻ'))
            return;

         OpenResultView();
      }

      private void OnPermissionGuardRun(object p, EventArgs @as)
      {
         // Single-check gates like this one return silently on false; the constants after the
         // permission differ per handler, like the chart helpers' pairs.
         if (!ctlSidebarStrategy.Ⴍ(UserPermissions.OptionsAnalysis, 212, 'Ë'))
            return;

         ShowPortfolioPane();
      }

      private void OnPermissionLayoutRun(object p, EventArgs @as)
      {
         if (!ctlSidebarStrategy.Ⴍ(UserPermissions.OptionsAnalysis, 267, 'Ĕ'))
            return;

         InitializeImpliedCompare();
      }

      private void OnPermissionCalcRun(object p, EventArgs @as)
      {
         if (!ctlSidebarStrategy.Ⴍ(UserPermissions.OptionsAnalysis, 1018, 'ϥ'))
            return;

         // InitializeEvaluator is given three nulls; the event's sender and args are not passed
         // on.
         InitializeEvaluator(null, null, null);
      }

      private void OnMontecarloToolOpen(object p, EventArgs @as)
      {
         if (!ctlSidebarStrategy.Ⴍ(UserPermissions.OptionsAnalysis, 185, '¦'))
            return;

         // A new ctlMontecarlo is built on each permitted event; nothing in this handler reuses
         // one that is already open.
         ctlMontecarlo montecarlo = new ctlMontecarlo();
         // The control goes through RibbonIcebergStrategyComparison.Ⴄ with DockStyle.Fill before
         // docking, so that step has finished when the container below receives the control.
         RibbonIcebergStrategyComparison.Ⴄ<Control>(montecarlo, DockStyle.Fill, '8', 98);
         // RibbonNew.ႷႣ() supplies the second argument, the mode is ChartDisplayMode.Montecarlo,
         // and Guid.Empty fills the Guid parameter.
         CreateDockContainer(montecarlo, RibbonNew.ႷႣ(), ChartDisplayMode.Montecarlo, Guid.Empty);
      }

      private void OnPermissionTimerRun(object p, EventArgs @as)
      {
         if (!ctlSidebarStrategy.Ⴍ(UserPermissions.OptionsAnalysis, 456, 'Ǘ'))
            return;

         // GetOrCreateStrategyControl is called with true, and nothing is done here with a result.
         GetOrCreateStrategyControl(true);
      }

      private void OnPermissionSignalRun(object p, EventArgs @as)
      {
         if (!ctlSidebarStrategy.Ⴍ(UserPermissions.OptionsAnalysis, 951, 'Ψ'))
            return;

         CreateComparisonControl();
      }

      private void OnChartForwardH(object p, EventArgs @as)
      {
         ႭႷႰ(p, @as);
      }

      private void OnChartForwardI(object p, EventArgs @as)
      {
         ႭႷႭ(p, @as);
      }

      private void OnChartForwardJ(object p, EventArgs @as)
      {
         ႭႷႨ(p, @as);
      }

      private void OnChartForwardK(object p, EventArgs @as)
      {
         OnWatchlistClick(p, @as);
      }

      private void OnChartForwardL(object p, EventArgs @as)
      {
         OnScannerClick(p, @as);
      }

      private void OnPermissionExpertRun(object p, EventArgs @as)
      {
         if (!ctlSidebarStrategy.Ⴍ(UserPermissions.IxroLioForm, 173, '²'))
            return;

         InitializeScannerData();
      }

      private void OnPermissionAppsRun(object p, EventArgs @as)
      {
         if (!ctlSidebarStrategy.Ⴍ(UserPermissions.OptionsAnalysis, 653, 'ʒ'))
            return;

         // ctlWelcome.Ⴗ(844014586, null, 1, 6) is evaluated only after the permission call returns
         // true, and its value goes straight to LoadPortfolios.
         LoadPortfolios(ctlWelcome.Ⴗ(844014586, null, 1, 6));
      }

      private void OnPermissionWatchlistRun(object p, EventArgs @as)
      {
         if (!ctlSidebarStrategy.Ⴍ(UserPermissions.OptionsAnalysis, 693, 'ʪ'))
            return;

         // StartStrategyScan runs only on a true result from the OptionsAnalysis call, like the
         // other single-check gates above.
         StartStrategyScan();
      }
   }
}
