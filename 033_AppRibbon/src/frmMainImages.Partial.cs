/*
 * Handles ribbon command events for the main form by sending each one to the active document
 * control. Most handlers first get the current portfolio, strategy or option evaluator control
 * from GetPortfolioControl, GetStrategyControl or GetOptionEvaluatorControl. They stop quietly
 * when that returns null, then pass the control to a static generic helper or a form method. Some
 * handlers first reset combo box selections on a sidebar panel and then push inputs, so selection
 * always comes before apply. Shared state is limited to the panel fields declared here, which the
 * handlers read but never reassign.
 */
using galdaLio;
using DevComponents.DotNetBar;
using IxroLio;
using IxroLio.Plugins;
using IxroLio.Portfolio;
using IxroLio.Portfolio.Forms.HedgeSettings;
using IxroLio.Strategy.Controls;
using IxroLio.Tools;
using IxroLio.UI.Forms.Portfolio;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;

namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm : RibbonForm
  {
    /// <summary>
    /// These panel fields are read directly by the handlers in this file, including gridPanel,
    /// StrategyPanel, AccountPage, AccountPanel and AccountsDetailsView. None of those reads checks
    /// for null, so the panels need to be set before any ribbon event is raised.
    /// </summary>
    internal MainRibbonForm.ChartPanel5 chartPanel;
    internal MainRibbonForm.OrderPanel TabHolder;
    internal MainRibbonForm.ChartPanel6 ChartPanel;
    internal MainRibbonForm.ToolbarPanel ToolbarView;
    internal MainRibbonForm.AlertMenuState AlertButton;
    internal MainRibbonForm.SidePanel AlertPanel;
    internal MainRibbonForm.SettingsPanel2 gridPanel;
    internal MainRibbonForm.SettingsPanel StrategyPanel;
    internal MainRibbonForm.ChartPanel3 AccountPage;
    internal MainRibbonForm.RibbonHelpPanel AccountPanel;
    internal MainRibbonForm.AnalysisMenuType AnalysisMenu;
    internal MainRibbonForm.ChartPanel4 AccountsDetailsView;
    internal MainRibbonForm.TradesPanel StrategyRibbon;
    internal MainRibbonForm.MenuBuilder MenuBuilderHost;
    /// <summary>
    /// Being static, this text is shared by every MainRibbonForm instance, unlike the per-instance
    /// statusText field further down.
    /// </summary>
    private static string lastStatusText;
    internal MainRibbonForm.AlertsPanel ChartPanel2;
    internal MainRibbonForm.AlertPanel3 AlertView;
    internal MainRibbonForm.DockState AlertCenterControl;
    /// <summary>
    /// A System.Threading.Timer runs its callbacks on thread pool threads rather than the UI
    /// thread, so any control access from its callback needs marshalling back to the form.
    /// </summary>
    private System.Threading.Timer refreshTimer2;
    internal MainRibbonForm.ThemeState GridHost;
    internal MainRibbonForm.ChartRenderer ChartRendererHost;
    internal MainRibbonForm.ChartDockPanel ChartHost;
    /// <summary>
    /// Static and concurrent, so one dictionary is shared by all form instances and can be updated
    /// from several threads. It is keyed by form instance with an int value per form.
    /// </summary>
    internal static readonly ConcurrentDictionary<MainRibbonForm, int> FormRefCounts = new ConcurrentDictionary<MainRibbonForm, int>();
    /// <summary>
    /// A single static slot, shared by all instances of the form.
    /// </summary>
    private static MainRibbonForm Instance2;
    private string pendingTitle;
    internal int ActiveTabIndex;
    private Control activeControl;
    private bool isLoaded;
    private int retryCount;
    private IcebergExtensionsManager extensionsManager;
    private string statusText;
    private ApplicationButton appButton;
    public NComboBoxCommand SymbolCommand;
    public NComboBoxCommand ViewCommand;
    public DevComponents.DotNetBar.LabelItem StatusLabel;

    /// <summary>
    /// Resets the expiry, chart type and output measure combos on gridPanel to indexes 0, 1 and 0.
    /// Only then does it hand the active portfolio to ApplyInputs, so anything ApplyInputs reads
    /// from those combos sees the reset choices.
    /// </summary>
    private void PopulateOptimizerComboBoxes(object sender, EventArgs e)
    {
      brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.SetSelectedIndex<ComboBoxItem>(this.gridPanel.ExpiryCombo, 0, 633, 569);
      brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.SetSelectedIndex<ComboBoxItem>(this.gridPanel.ChartTypeCombo, 1, 194, 130);
      brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.SetSelectedIndex<ComboBoxItem>(this.gridPanel.OutputMeasureCombo, 0, 464, 400);
      this.gridPanel.ApplyInputs(this.GetPortfolioControl());
    }

    private void RunPortfolioComparison(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio portfolio = this.GetPortfolioControl();
      if (portfolio == null)
        return;
      // Several comparison handlers in this file call this same RunComparison helper and differ
      // only in the two trailing numbers they pass.
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.RunComparison<ctlIxroLioPortfolio>(portfolio, 989, 989);
    }

    private void RunPortfolioComparisonFast(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio portfolio = this.GetPortfolioControl();
      if (portfolio == null)
        return;
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.RunComparison<ctlIxroLioPortfolio>(portfolio, 73, 72);
    }

    private void ApplyPortfolioImageStyle(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio portfolio = this.GetPortfolioControl();
      if (portfolio == null)
        return;
      brameDor.Resources.Forms.frmMainImages.ApplyImages<ctlIxroLioPortfolio>(portfolio, 651, 749);
    }

    /// <summary>
    /// Same action as ReloadPortfolioView: both open the portfolio tab without touching the current
    /// control.
    /// </summary>
    private void RefreshPortfolioData(object sender, EventArgs e)
    {
      this.OpenPortfolioTab();
    }

    private void OpenWatchlist(object sender, EventArgs e)
    {
      // The folder argument is looked up through RibbonWatchlist.GetString. OpenWatchlistPanel
      // uses the same lookup with different arguments, so the two handlers can load different
      // folders.
      this.LoadPortfolioFolder(brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetString(1162288553, 8, null));
    }

    private void OpenPortfolioView(object sender, EventArgs e)
    {
      // No null check here; the control, null or not, is passed straight to
      // ApplyPortfolioSettings, as OpenPortfolioOverview also does.
      this.ApplyPortfolioSettings(this.GetPortfolioControl());
    }

    private void ToggleStrategyPanel(object sender, EventArgs e)
    {
      // The false argument is passed unchanged to ApplyAndCalculate together with the active
      // portfolio.
      this.StrategyPanel.ApplyAndCalculate(this.GetPortfolioControl(), false);
    }

    /// <summary>
    /// Lets the user edit which analysis outputs the portfolio's simple grid shows. It writes the
    /// edited list back only when the dialog is accepted and returns at least one entry.
    /// </summary>
    private void EditAnalysisOutputs(object sender, EventArgs e)
    {
      if (this.GetPortfolioControl() == null)
        return;
      // The dialog is seeded with the current selected outputs and disposed by the using block on
      // every exit path, including the early returns.
      using (FrmAnalysisOutputSetup outputSetup = new FrmAnalysisOutputSetup(this.GetPortfolioControl()?.Analysis_SimpleGrid_SelectedOutputs))
      {
        if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ShowDialog<Form>(outputSetup, 295, 'Ń') != DialogResult.OK)
          return;
        // A null or empty result, for example Count 0, leaves the existing output selection
        // unchanged rather than clearing it.
        if (outputSetup.Result == null || outputSetup.Result.Count < 1)
          return;
        // The portfolio control is queried again after the modal dialog closes. The result is
        // written to whichever control GetPortfolioControl returns at that moment, which need not
        // be the one that seeded the dialog.
        if (this.GetPortfolioControl() == null)
          return;
        this.GetPortfolioControl().Analysis_SimpleGrid_SelectedOutputs = outputSetup.Result;
      }
    }

    private void ShowAccountDetails(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio portfolio = this.GetPortfolioControl();
      if (portfolio == null)
        return;
      brameDor.frmAccountsDetails.ShowDetails<ctlIxroLioPortfolio>(portfolio, 33, 23);
    }

    private void CompareSelectedPortfolios(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio portfolio = this.GetPortfolioControl();
      if (portfolio == null)
        return;
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.RunComparison<ctlIxroLioPortfolio>(portfolio, 706, 707);
    }

    private void RefreshStrategyPanel(object sender, EventArgs e)
    {
      // Pulls input values from the active strategy into AccountPage without changing any combo
      // selections, unlike RefreshOptimizerPanel below.
      this.AccountPage.CollectZInputValues(this.GetStrategyControl());
    }

    private void RefreshOptimizerPanel(object sender, EventArgs e)
    {
      // Resets the parameter, second parameter and mode combos to indexes 0, 1 and 0 before
      // collecting inputs, so the collected values follow those selections.
      brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.SetSelectedIndex<ComboBoxItem>(this.AccountPage.ParameterCombo, 0, 847, 783);
      brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.SetSelectedIndex<ComboBoxItem>(this.AccountPage.SecondParameterCombo, 1, 974, 910);
      brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.SetSelectedIndex<ComboBoxItem>(this.AccountPage.ModeCombo, 0, 834, 770);
      this.AccountPage.CollectZInputValues(this.GetStrategyControl());
    }

    private void ShowOrderManager(object sender, EventArgs e)
    {
      ctlStrategy strategy = this.GetStrategyControl();
      if (strategy == null)
        return;
      brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ShowOrderManager<ctlStrategy>(strategy, 'W', 14);
    }

    private void ShowStrategyTools(object sender, EventArgs e)
    {
      ctlStrategy strategy = this.GetStrategyControl();
      if (strategy == null)
        return;
      ProgressStatusPanel.ApplyStrategyAction<ctlStrategy>(strategy, 359, 263);
    }

    private void RunVolatilityFinder(object sender, EventArgs e)
    {
      ctlStrategy strategy = this.GetStrategyControl();
      if (strategy == null)
        return;
      brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.RunFinder<ctlStrategy>(strategy, 542, 'ȧ');
    }

    private void RefreshStrategyView(object sender, EventArgs e)
    {
      // Passes the option evaluator control, possibly null, straight to
      // ApplyOptionEvaluatorInputs.
      this.ApplyOptionEvaluatorInputs(this.GetOptionEvaluatorControl());
    }

    private void ResetOptimizerSelection(object sender, EventArgs e)
    {
      // Resets the two parameter combos through the shared helper and sets ChartModeItem directly
      // to index 0, then applies option evaluator inputs with those selections in place.
      brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.SetSelectedIndex<ComboBoxItem>(this.AccountPanel.FirstParameterCombo, 0, 240, 176);
      brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.SetSelectedIndex<ComboBoxItem>(this.AccountPanel.SecondParameterCombo, 1, 555, 619);
      this.AccountPanel.ChartModeItem.SelectedIndex = 0;
      this.ApplyOptionEvaluatorInputs(this.GetOptionEvaluatorControl());
    }

    private void OpenOptionEvaluatorFile(object sender, EventArgs e)
    {
      ctlOptionEvaluator evaluator = this.GetOptionEvaluatorControl();
      if (evaluator == null)
        return;
      brameDor.Resources.Forms.Ribbon.RibbonFile.OpenFile<ctlOptionEvaluator>(evaluator, 260, 305);
    }

    private void OpenOptionEvaluatorMain(object sender, EventArgs e)
    {
      // OpenOptionEvaluatorMain, Settings, History and Report all run the same UpdateChartInput
      // call on the active option evaluator.
      this.UpdateChartInput(this.GetOptionEvaluatorControl());
    }

    private void OpenOptionEvaluatorSettings(object sender, EventArgs e)
    {
      this.UpdateChartInput(this.GetOptionEvaluatorControl());
    }

    private void OpenOptionEvaluatorHistory(object sender, EventArgs e)
    {
      this.UpdateChartInput(this.GetOptionEvaluatorControl());
    }

    private void OpenOptionEvaluatorReport(object sender, EventArgs e)
    {
      this.UpdateChartInput(this.GetOptionEvaluatorControl());
    }

    private void ApplyOptionEvaluatorSidebar(object sender, EventArgs e)
    {
      ctlOptionEvaluator evaluator = this.GetOptionEvaluatorControl();
      if (evaluator == null)
        return;
      brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.ApplySidebar<ctlOptionEvaluator>(evaluator, 'Ǖ', 421);
    }

    private void OpenQuickCalculator(object sender, EventArgs e)
    {
      ctlOptionEvaluator evaluator = this.GetOptionEvaluatorControl();
      if (evaluator == null)
        return;
      brameDor.frmCalcoliRapidi.ShowCalculator<ctlOptionEvaluator>(evaluator, 392, 499);
    }

    private void ReloadPortfolioView(object sender, EventArgs e)
    {
      // Same action as RefreshPortfolioData.
      this.OpenPortfolioTab();
    }

    private void OpenWatchlistPanel(object sender, EventArgs e)
    {
      this.LoadPortfolioFolder(brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetString(1162288544, 1, null));
    }

    private void OpenPortfolioOverview(object sender, EventArgs e)
    {
      this.ApplyPortfolioSettings(this.GetPortfolioControl());
    }

    private void ResetLayout(object sender, EventArgs e)
    {
      this.OpenPortfolioSettings();
    }

    private void ApplyPortfolioImages(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio portfolio = this.GetPortfolioControl();
      if (portfolio == null)
        return;
      brameDor.Resources.Forms.frmMainImages.ApplyImages<ctlIxroLioPortfolio>(portfolio, 411, 508);
    }

    private void ShowHedgeSettings(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio portfolio = this.GetPortfolioControl();
      if (portfolio == null)
        return;
      // GetPortfolioData is called twice, first only as a null guard and again with different
      // arguments to build the form. Both calls must return data for the form to open.
      if (brameDor.Resources.Forms.frmDatafeedConnectionLost.GetPortfolioData<ctlIxroLioPortfolio>(portfolio, 763, 672) == null)
        return;
      // The helper's result is cast with as, so a result that is not a FrmHedgeSettings makes the
      // handler return without showing anything.
      FrmHedgeSettings hedgeSettings = brameDor.FormGlobalLayout.GetHedgeSettingsForm<PortfolioData>(brameDor.Resources.Forms.frmDatafeedConnectionLost.GetPortfolioData<ctlIxroLioPortfolio>(portfolio, 770, 857), 641, 696) as FrmHedgeSettings;
      if (hedgeSettings == null)
        return;
      // Show opens the form modelessly, so the ribbon stays usable, and BringToFront raises it
      // above other windows.
      hedgeSettings.Show();
      hedgeSettings.BringToFront();
    }

    private void OpenAnalysisPanel(object sender, EventArgs e)
    {
      // Ignores the active control entirely and calls ExportStrategyReport.
      this.ExportStrategyReport();
    }

    private void RunGridAnalysis(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio portfolio = this.GetPortfolioControl();
      if (portfolio == null)
        return;
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.RunGridAnalysis<ctlIxroLioPortfolio>(portfolio, 481, 'ǥ');
    }

    private void RunVolatilityScan(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio portfolio = this.GetPortfolioControl();
      if (portfolio == null)
        return;
      brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.RunScan<ctlIxroLioPortfolio>(portfolio, 'ɿ', 'ɱ');
    }

    private void RunGeneralIcebergStrategy(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio portfolio = this.GetPortfolioControl();
      if (portfolio == null)
        return;
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.RunGeneral<ctlIxroLioPortfolio>(portfolio, 966, 982);
    }

    private void ApplyPortfolioImageFormat(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio portfolio = this.GetPortfolioControl();
      if (portfolio == null)
        return;
      brameDor.Resources.Forms.frmMainImages.ApplyImages<ctlIxroLioPortfolio>(portfolio, 922, 1010);
    }

    private void ComparePortfolioPeriods(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio portfolio = this.GetPortfolioControl();
      if (portfolio == null)
        return;
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.RunComparison<ctlIxroLioPortfolio>(portfolio, 56, 58);
    }

    private void OpenPortfolioDetails(object sender, EventArgs e)
    {
      // Passes the active portfolio control to LoadPortfolioStrategies without a null check.
      this.LoadPortfolioStrategies(this.GetPortfolioControl());
    }

    private void ShowSplashPortfolio(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio portfolio = this.GetPortfolioControl();
      if (portfolio == null)
        return;
      brameDor.SplashScreen.ShowForPortfolio<ctlIxroLioPortfolio>(portfolio, 735, 716);
    }

    private void OpenPortfolioPlugins(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio portfolio = this.GetPortfolioControl();
      if (portfolio == null)
        return;
      // As in ShowHedgeSettings, the first GetPortfolioData call only guards against null, and a
      // second call supplies the data the plugins form is created for.
      if (brameDor.Resources.Forms.frmDatafeedConnectionLost.GetPortfolioData<ctlIxroLioPortfolio>(portfolio, 133, 222) == null)
        return;
      frmPortfolioAvailablePlugins.CreateForPortfolio(brameDor.Resources.Forms.frmDatafeedConnectionLost.GetPortfolioData<ctlIxroLioPortfolio>(portfolio, 114, 41));
    }

    private void RunGeneralIcebergStrategyAlt(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio portfolio = this.GetPortfolioControl();
      if (portfolio == null)
        return;
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.RunGeneral<ctlIxroLioPortfolio>(portfolio, 834, 851);
    }

    private void SetGroupingToPeriodOne(object sender, EventArgs e)
    {
      // Despite the method name, this passes the Weekly grouping period to ApplyGroupingPeriod.
      this.ApplyGroupingPeriod(PortfolioGroupByPeriod.Weekly);
    }

    private void SetGroupingToPeriodZero(object sender, EventArgs e)
    {
      // Passes the Monthly grouping period to ApplyGroupingPeriod.
      this.ApplyGroupingPeriod(PortfolioGroupByPeriod.Monthly);
    }

    private void ShowAboutPortfolio(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio portfolio = this.GetPortfolioControl();
      if (portfolio == null)
        return;
      brameDor.frmAbout.ShowAbout<ctlIxroLioPortfolio>(portfolio, 444, 'ǎ');
    }

    private void RunVegaInOutSelected(object sender, EventArgs e)
    {
      ctlStrategy strategy = this.GetStrategyControl();
      if (strategy == null)
        return;
      // The four VegaInOut handlers differ only in the leading value 0, 1, 2 or 3 and the two
      // trailing arguments. Each one then refreshes AccountsDetailsView from the same strategy so
      // its hedge mode display follows the run.
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.RunVegaInOut<ctlStrategy>(strategy, 0, 632, 'Ȝ');
      this.AccountsDetailsView.ApplyHedgeModeState(strategy);
    }

    private void RunVegaInOutOnStrategy(object sender, EventArgs e)
    {
      ctlStrategy strategy = this.GetStrategyControl();
      if (strategy == null)
        return;
      // Selector value 1; the follow-up hedge mode refresh matches the other variants.
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.RunVegaInOut<ctlStrategy>(strategy, 1, 88, '<');
      this.AccountsDetailsView.ApplyHedgeModeState(strategy);
    }

    private void RunVegaInOutFallback(object sender, EventArgs e)
    {
      ctlStrategy strategy = this.GetStrategyControl();
      if (strategy == null)
        return;
      // Selector value 2.
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.RunVegaInOut<ctlStrategy>(strategy, 2, 562, 'ɖ');
      this.AccountsDetailsView.ApplyHedgeModeState(strategy);
    }

    private void RunVegaInOutFromActive(object sender, EventArgs e)
    {
      ctlStrategy strategy = this.GetStrategyControl();
      if (strategy == null)
        return;
      // Selector value 3.
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.RunVegaInOut<ctlStrategy>(strategy, 3, 918, 'ϲ');
      this.AccountsDetailsView.ApplyHedgeModeState(strategy);
    }

    private void EstimateOptimization(object sender, EventArgs e)
    {
      ctlStrategy strategy = this.GetStrategyControl();
      if (strategy == null)
        return;
      // EstimateOptimization, EstimateOptimizationQuick and EstimateOptimizationFull call the same
      // Estimate helper and differ only in the two numbers they pass.
      brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.Estimate<ctlStrategy>(strategy, 680, 672);
    }

    private void EstimateOptimizationQuick(object sender, EventArgs e)
    {
      ctlStrategy strategy = this.GetStrategyControl();
      if (strategy == null)
        return;
      brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.Estimate<ctlStrategy>(strategy, 100, 109);
    }

    private void EstimateOptimizationFull(object sender, EventArgs e)
    {
      ctlStrategy strategy = this.GetStrategyControl();
      if (strategy == null)
        return;
      brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.Estimate<ctlStrategy>(strategy, 172, 166);
    }

    private void ShowOrderManagerStrategy(object sender, EventArgs e)
    {
      ctlStrategy strategy = this.GetStrategyControl();
      if (strategy == null)
        return;
      // Same ShowOrderManager helper as ShowOrderManager above, called with different trailing
      // arguments.
      brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ShowOrderManager<ctlStrategy>(strategy, 'ŀ', 282);
    }

    private void RunStrategyTool(object sender, EventArgs e)
    {
      ctlStrategy strategy = this.GetStrategyControl();
      if (strategy == null)
        return;
      // Hands the active strategy to IcebergSettingsPanel.RunStrategyAction, the same pattern
      // ShowStrategyTools uses with ProgressStatusPanel.
      IcebergSettingsPanel.RunStrategyAction<ctlStrategy>(strategy, 774, '\u034F');
    }

    private void RunStrategyAnalysis(object sender, EventArgs e)
    {
      ctlStrategy strategy = this.GetStrategyControl();
      if (strategy == null)
        return;
      // The last strategy handler follows the same guard and delegate pattern: it returns when no
      // strategy is active, otherwise passes it to SidebarPanel.RunStrategyCommand.
      SidebarPanel.RunStrategyCommand<ctlStrategy>(strategy, 591, 592);
    }
  }
}
