/*
 * Gathers charts from open forms and starts report generation on a worker thread, opens a
 * restricted chart picker that queues a profile chart for setup, and keeps a profile chart's
 * minimum price step in sync with a numeric input. ApplyProfileOptions and RefreshProfileChart
 * share the isLoaded2 flag: it is set while a new step is being applied, so the refresh handler
 * stays idle during that time. The remaining handlers each make a single call or open one dialog.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using beeAnalyzer;
using fenviLin;
using calneVo;
using zalneBex;
using velroLio;
using beeUI;
using DataFeed;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm : RibbonForm
  {
    internal void LoadWorkspace(object sender, EventArgs e)
    {
      try
      {
        AnalyzerReportLauncher launcher = new AnalyzerReportLauncher();
        // The helper result is the default name; unless the helper call on Description returns
        // true, Description replaces it.
        string reportName = ctlSidebarAlerts.Ⴀ(996, 943);
        if (!RibbonIcebergStrategyPlanning.Ⴀ<string>(Description, '1', 'g'))
          reportName = Description;
        // The report folder is passed for the first three paths and the template folder for the
        // last five, with one report layout reused for every symbol.
        launcher.AnalyzerUi = new beeAnalyzerUI(brameDorFolders.reportFolder, brameDorFolders.reportFolder, brameDorFolders.reportFolder, false, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, brameDorFolders.templateFolder, GeneralReportTemplateApplicationMode_Enum.SameReportForEachSymbol);
        RibbonIcebergStrategyPlanning.ႭႠ<beeAnalyzerUI>(launcher.AnalyzerUi, Lingua.Italiano, 74, 80);
        RibbonIcebergStrategyVolatilitySmile.ႥႨ<beeAnalyzer.IDialogManager, beeAnalyzerUI>(launcher.AnalyzerUi, SpeechStartup.ChartAnalyzerDialogs, 942, 'Κ');
        ResourceLookup.ႥႨ<Cursor, Control>(launcher.AnalyzerUi, RibbonIcebergStrategyVolatilitySkew.ႤႤ('®', '»'), 911, 980);
        chartBacktest.Ⴀ<Control>(launcher.AnalyzerUi, '˗', 685);
        // The report starts with an empty results list, so the launcher begins with no backtest
        // results.
        CompleteReport report = new CompleteReport(new List<BackTestResults>());
        RibbonIcebergVolatilityFinder.ႳႼ<CompleteReport, string>(report, reportName, 1014, 929);
        launcher.Report = report;
        launcher.ChartList2 = new List<beeChart.ctlChart2>();
        launcher.ChartList = new List<miraFen.ctlChart>();
        // Nulls are skipped, as is any form for which either helper call returns true; each
        // remaining dock container is checked for both chart types and matches are added to the
        // matching list.
        foreach (MainRibbonForm form in OpenForms.Keys)
        {
          if (form == null || frmMainImages.ႤႰ<Control>(form, 428, 'ƛ') || MainWindowWorkspace.Ⴗ<Control>(form, 559, 'ɿ'))
            continue;
          foreach (DockContainerItem dockContainerItem in form.LoadDockContainers())
          {
            if (FindDockedControl(dockContainerItem) is beeChart.ctlChart2 chart2)
              launcher.ChartList2.Add(chart2);
            if (FindDockedControl(dockContainerItem) is miraFen.ctlChart chart)
              launcher.ChartList.Add(chart);
          }
        }
        // The launch runs on a new, named thread, so this handler returns at once and the UI stays
        // responsive; exceptions on that thread are not caught by the block below.
        new Thread(new ThreadStart(launcher.LaunchReport))
        {
          Name = RibbonIcebergStrategyHedgingCharts.Ⴀ(29, 2, 1871527400)
        }.Start();
      }
      catch (Exception ex)
      {
        // Any failure while preparing the launcher is logged and swallowed, and no thread is
        // started.
        Logger.Main.Error(ex);
      }
    }

    /// <summary>
    /// Only opens the shared ColumnLayoutForm instance.
    /// </summary>
    private void ShutdownServices(object sender, EventArgs e) => ColumnLayoutForm.ShowInstance();

    internal void OpenChartSelector(object sender, EventArgs e)
    {
      DialogContext context = new DialogContext();
      context.MainForm = this;
      // The context is built first, but nothing happens unless the permission call for TPOChart
      // returns true.
      if (!ctlSidebarStrategy.Ⴍ(UserPermissions.TPOChart, 448, 'ǟ'))
        return;
      // The picker is preset to 5000 daily bars with interval 5 and no symbol selection; the using
      // block disposes it on every exit path.
      using (FrmSelectChart frmSelectChart = new FrmSelectChart(new ChartSelection()
      {
        BarsCount = 5000,
        Periodicity = Periodicity.Day,
        Interval = 5
      }, (SymbolSelection) null))
      {
        DataManagerExt.ႷႤ<FrmSelectChart>(frmSelectChart, 950, 'Ϗ');
        // The periodicity and interval labels and inputs are each passed false, so those presets
        // go through the same helper call.
        RibbonIcebergStrategy3DAnalysis.Ⴗ<Control>(frmSelectChart.lblPeriodicity, false, 987, 'Ϫ');
        RibbonIcebergStrategy3DAnalysis.Ⴗ<Control>(frmSelectChart.lblInterval, false, 876, '\u035D');
        RibbonIcebergStrategy3DAnalysis.Ⴗ<Control>(frmSelectChart.cboPeriodicity, false, 641, 'ʰ');
        RibbonIcebergStrategy3DAnalysis.Ⴗ<Control>(frmSelectChart.numInterval, false, 300, 'ĝ');
        if (RibbonChart.Ⴈ<Form>(frmSelectChart, 'Ε', 1007) != DialogResult.OK)
          return;
        try
        {
          // The selection is read here, while the dialog still exists; it is disposed when the
          // using block ends.
          context.Selection = RibbonOpen.ႭႨ<FrmSelectChart>(frmSelectChart, 529, 'ȶ');
          // BeginInvoke on a disposed form throws, so the setup is dropped if this form has
          // closed.
          if (IsDisposed)
            return;
          // SetupTpoChart runs later on the UI thread, after this handler and the dialog are done.
          BeginInvoke((Delegate) new MethodInvoker(context.SetupTpoChart));
        }
        catch (Exception ex)
        {
          Logger.Main.Error(ex);
        }
      }
    }

    private void ApplyProfileOptions()
    {
      if (!(ResolveContent() is TPOChart tpoChart))
        return;
      if (frmMain.ႨႨ<TPOChart>(tpoChart, 'Ý', 135) == null)
        return;
      // In this branch the step flows from the chart to the input; otherwise, below, it flows from
      // the input to the chart.
      if (RibbonChart_it.ႷႳ<TPOOptions>(frmMain.ႨႨ<TPOChart>(tpoChart, 'ɦ', 572), 236, 212))
      {
        double step = ctlSidebarAlerts.ႠႨ<TPOOptions>(frmMain.ႨႨ<TPOChart>(tpoChart, 'Ǥ', 446), 11, 55);
        if (RibbonOverSpreadView.ႰႠ<ChartSelection, ChartSelection>(MainWindowWorkspace.ႤႥ<TPOChart>(tpoChart, 905, '\u03A2'), null, 'ρ', 992)
          && RibbonOverSpreadScanner.ႳႳ<SymbolSelection, SymbolSelection>(MainWindowWorkspace.ႤႥ<TPOChart>(tpoChart, 890, '\u0351').SymbolSelection, null, 811, 893))
          step = RibbonIcebergStrategyVolatilitySkew.ႤႠ<SymbolSelection>(MainWindowWorkspace.ႤႥ<TPOChart>(tpoChart, 776, '\u0323').SymbolSelection, step, 246, 'þ');
        WelcomeForm.SetInputValue<DoubleInput>(ActiveTabs.id, step, 347, 302);
        RibbonIcebergStrategyPlanning.ႭႰ<beeDoubleInput>(ActiveTabs.id, 338, 294);
        return;
      }
      // Input values that are NaN, infinite, zero or negative are ignored.
      double d = ((DoubleInput) ActiveTabs.id).Value;
      if (double.IsNaN(d) || double.IsInfinity(d) || d < double.Epsilon)
        return;
      // Equal steps are skipped: with input 0.25 and a current step of 0.25 nothing happens, while
      // 0.5 is applied.
      if (Math.Abs(d - tpoChart.Options.MinPriceStep) < double.Epsilon)
        return;
      // The flag stays set through ApplyTemplate, so RefreshProfileChart returns early for changes
      // made by this reapply.
      isLoaded2 = true;
      tpoChart.Options.MinPriceStep = d;
      tpoChart.ApplyTemplate();
      isLoaded2 = false;
    }

    private void RefreshProfileChart(object sender, EventArgs e)
    {
      // Skipped while ApplyProfileOptions is applying a new step.
      if (isLoaded2)
        return;
      if (!(ResolveContent() is TPOChart tpoChart))
        return;
      if (frmMain.ႨႨ<TPOChart>(tpoChart, '\u0306', 860) == null)
        return;
      ActiveTabs.UpdateChartMenu(tpoChart);
    }

    private void ForwardRefresh(object sender, EventArgs e) => HandleRefresh(sender, e);

    private void ResetWorkspace(object sender, EventArgs e) => ReloadDockContainers();

    private void ShowGlobalLayout(object sender, EventArgs e)
    {
      using (FormGlobalLayout formGlobalLayout = new FormGlobalLayout())
        RibbonChart.Ⴈ<Form>(formGlobalLayout, 'ʫ', 721);
    }

    private void FocusSymbolBox(object sender, EventArgs e)
    {
      // The search box gets focus only when the helper call on it returns true.
      if (RibbonFile.ႭႨ<BaseItem>(searchBox, 'Ȭ', 'ɇ'))
        searchBox.Focus();
    }
  }
}
