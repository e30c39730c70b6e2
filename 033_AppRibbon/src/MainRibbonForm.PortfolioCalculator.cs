/*
 * Ribbon click handlers for the main form, each with the standard sender and EventArgs signature.
 * Most handlers look up the currently active document (portfolio, strategy, option evaluator or
 * conversion search control) at the moment of the click, return silently when there is none, and
 * otherwise pass it to a helper with fixed arguments. Nothing is cached between clicks: each
 * handler re-reads the active document, so the result depends on whatever is focused when the
 * click arrives. A few handlers are gated on the OPZIONI_ICEBERG permission, and some only forward
 * their sender and args to other handlers.
 */
using System;
using System.Windows.Forms;
using calneVo;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using IxroLio.Portfolio.Forms.HedgeSettings;
using IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion;
using IxroLio.Strategy.Controls;
using IxroLio.Tools;
using IxroLio.UI.Forms.Portfolio;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{
	/// <summary>
	/// Opens the tab chosen by frmCalcoliRapidi.GetTabKey through ShowOpenDialog. If the user lacks
	/// OPZIONI_ICEBERG, the click is ignored with no message.
	/// </summary>
	private void CheckCalculatorPermission(object p, EventArgs n)
	{
		if (!UserInfo.HasPermission(UserPermissions.OPZIONI_ICEBERG))
		{
			return;
		}

		ShowOpenDialog(frmCalcoliRapidi.GetTabKey(2, 1569610255, 0));
	}

	/// <summary>
	/// Same permission gate as CheckCalculatorPermission, but here a permitted click runs
	/// ScanStrategyFolder.
	/// </summary>
	private void RunPermittedRefresh(object p, EventArgs n)
	{
		if (!UserInfo.HasPermission(UserPermissions.OPZIONI_ICEBERG))
		{
			return;
		}

		ScanStrategyFolder();
	}

	/// <summary>
	/// Permission-gated in the same way; a permitted click runs AnalysisTroveMiglioreTabella.
	/// </summary>
	private void RunPermittedSetup(object p, EventArgs n)
	{
		if (!UserInfo.HasPermission(UserPermissions.OPZIONI_ICEBERG))
		{
			return;
		}

		AnalysisTroveMiglioreTabella();
	}

	private void OnReloadClick(object p, EventArgs n)
	{
		RestorePremiumIntelligencePanel();
	}

	/// <summary>
	/// Passes the original sender and args through unchanged, so the target handler sees the same
	/// event source as a direct click would.
	/// </summary>
	private void ForwardClickA(object p, EventArgs n)
	{
		RouteActivePart(p, n);
	}

	private void ForwardClickB(object p, EventArgs n)
	{
		AttachChildForm(p, n);
	}

	private void ForwardClickC(object p, EventArgs n)
	{
		ConnectDataFeedAsync(p, n);
	}

	private void ForwardClickD(object p, EventArgs n)
	{
		OnAppExit(p, n);
	}

	private void ForwardClickE(object p, EventArgs n)
	{
		RunModalSetup(p, n);
	}

	private void ForwardClickF(object p, EventArgs n)
	{
		ApplyRibbonLayout(p, n);
	}

	private void ResetView(object p, EventArgs n)
	{
		OpenPortfolioPanel();
	}

	/// <summary>
	/// Uses the same dialog path as CheckCalculatorPermission but has no permission check. Only the
	/// GetTabKey arguments differ.
	/// </summary>
	private void ShowCalculatorResult(object p, EventArgs n)
	{
		ShowOpenDialog(frmCalcoliRapidi.GetTabKey(3, 1569610254, 5));
	}

	/// <summary>
	/// Passes false to ConfigurePortfolioPanel. OpenPortfolioSettings passes true, and only when
	/// the portfolio has no file name.
	/// </summary>
	private void UpdatePortfolioState(object p, EventArgs n)
	{
		ConfigurePortfolioPanel(GetPortfolio(), false);
	}

	private void ApplyPortfolioSettings(object p, EventArgs n)
	{
		AlertsPanel.StoreChartOptions(GetPortfolio());
	}

	/// <summary>
	/// The three combos are set first and StoreChartOptions runs last, so the stored options
	/// reflect the new selections. Calling it earlier would store the old values.
	/// </summary>
	private void PopulateComboBoxes(object p, EventArgs n)
	{
		ComboBoxHelper.SetSelectedIndex(AlertsPanel.ParameterTypeCombo, 0, 'ɷ', 512);
		ComboBoxHelper.SetSelectedIndex(AlertsPanel.InputKindCombo, 1, '\u0007', 112);
		ComboBoxHelper.SetSelectedIndex(AlertsPanel.ExpiryCombo, 0, 'ʬ', 731);
		AlertsPanel.StoreChartOptions(GetPortfolio());
	}

	/// <summary>
	/// GetPortfolio yields null when no portfolio is active. In that case the click does nothing
	/// and the action helper is never called.
	/// </summary>
	private void ProcessPortfolioA(object p, EventArgs n)
	{
		ctlIxroLioPortfolio ribbonPortfolio = GetPortfolio();
		if (ribbonPortfolio == null)
		{
			return;
		}

		MainForm2.RunPortfolioAction(ribbonPortfolio, 645, 696);
	}

	private void ProcessPortfolioB(object p, EventArgs n)
	{
		ctlIxroLioPortfolio ribbonPortfolio = GetPortfolio();
		if (ribbonPortfolio == null)
		{
			return;
		}

		// The same null guard is used here. Only the target helper and its fixed arguments differ
		// from ProcessPortfolioA.
		TradingSettingsPanel.SetupPortfolioCharts(ribbonPortfolio, '1', 58);
	}

	private void ProcessPortfolioC(object p, EventArgs n)
	{
		ctlIxroLioPortfolio ribbonPortfolio = GetPortfolio();
		if (ribbonPortfolio == null)
		{
			return;
		}

		WelcomePanel.RunPortfolioActions(ribbonPortfolio, 'ɵ', 559);
	}

	private void RefreshLayout(object p, EventArgs n)
	{
		OpenPortfolioPanel();
	}

	private void ShowCalculatorTotal(object p, EventArgs n)
	{
		ShowOpenDialog(frmCalcoliRapidi.GetTabKey(0, 1569610253, 18));
	}

	private void UpdatePortfolioStateFlag(object p, EventArgs n)
	{
		ConfigurePortfolioPanel(GetPortfolio(), false);
	}

	private void ApplyPortfolioFlag(object p, EventArgs n)
	{
		// Unlike the neighbouring handlers, this one does not null-check the portfolio before
		// handing it to SaveAndCalculate.
		OptionsPanel.SaveAndCalculate(GetPortfolio(), false);
	}

	/// <summary>
	/// The dialog starts with the portfolio's current output selection. The selection is written
	/// back only if the dialog returns OK with a non-null result holding at least one entry. For
	/// example, a Cancel or an empty list leaves the existing selection unchanged.
	/// </summary>
	private void EditAnalysisOutputs(object p, EventArgs n)
	{
		if (GetPortfolio() == null)
		{
			return;
		}

		using FrmAnalysisOutputSetup frmAnalysisOutputSetup =
			new FrmAnalysisOutputSetup(GetPortfolio()?.Analysis_SimpleGrid_SelectedOutputs);

		if (frmAnalysisOutputSetup.ShowDialog() != DialogResult.OK)
		{
			return;
		}

		if (frmAnalysisOutputSetup.Result == null)
		{
			return;
		}

		if (frmAnalysisOutputSetup.Result.Count < 1)
		{
			return;
		}

		// The portfolio is looked up again after the modal dialog closes, and the assignment is
		// skipped if none is active by then.
		if (GetPortfolio() != null)
		{
			GetPortfolio().Analysis_SimpleGrid_SelectedOutputs = frmAnalysisOutputSetup.Result;
		}
	}

	private void ProcessPortfolioD(object p, EventArgs n)
	{
		ctlIxroLioPortfolio ribbonPortfolio = GetPortfolio();
		if (ribbonPortfolio == null)
		{
			return;
		}

		MainForm2.RunPortfolioAction(ribbonPortfolio, 749, 723);
	}

	private void ProcessPortfolioE(object p, EventArgs n)
	{
		ctlIxroLioPortfolio ribbonPortfolio = GetPortfolio();
		if (ribbonPortfolio == null)
		{
			return;
		}

		TradingSettingsPanel.SetupPortfolioCharts(ribbonPortfolio, '\u0087', 140);
	}

	/// <summary>
	/// Acts only when the active control is a CtlConversionStrategySearch. After loading, the dock
	/// tab caption is synced to search.Title, because the load can change the title.
	/// </summary>
	private void UpdateConversionStrategyItem(object p, EventArgs n)
	{
		var search = ResolveActiveControl() as CtlConversionStrategySearch;
		if (search == null)
		{
			return;
		}

		RibbonTools.LoadConversionFile(search, 34, 116);
		// If FindOwnerForm returns null, the ?. operator yields a null dockItem, and the caption
		// update is skipped without error.
		DockContainerItem dockItem = FindOwnerForm(search)?.FindDockContainerItem(search);
		if (dockItem == null)
		{
			return;
		}

		dockItem.Text = search.Title;
	}

	/// <summary>
	/// Follows the same pattern as UpdateConversionStrategyItem, with a different search action
	/// before the caption sync.
	/// </summary>
	private void UpdateStrategyLevelItem(object p, EventArgs n)
	{
		var search = ResolveActiveControl() as CtlConversionStrategySearch;
		if (search == null)
		{
			return;
		}

		RibbonIcebergStrategyFinderResults.RunConversionSearchAction(search, 191, 128);
		DockContainerItem dockItem = FindOwnerForm(search)?.FindDockContainerItem(search);
		if (dockItem == null)
		{
			return;
		}

		dockItem.Text = search.Title;
	}

	/// <summary>
	/// Unlike the two handlers above, this one does not refresh the dock tab caption afterwards.
	/// </summary>
	private void ShowConversionResults(object p, EventArgs n)
	{
		var search = ResolveActiveControl() as CtlConversionStrategySearch;
		if (search == null)
		{
			return;
		}

		RibbonIcebergStrategyFinderResults.RunConversionSearchAction(search, 965, 901);
	}

	private void NotifyOldFileFormat(object p, EventArgs n)
	{
		var search = ResolveActiveControl() as CtlConversionStrategySearch;
		if (search == null)
		{
			return;
		}

		brameDor.Resources.Forms.frmOldFileFormatNotification.ClearSelectedSymbols(search, 'č', 290);
	}

	private void ShowConversionOutcome(object p, EventArgs n)
	{
		var search = ResolveActiveControl() as CtlConversionStrategySearch;
		if (search == null)
		{
			return;
		}

		RibbonIcebergStrategyFinderResults.RunConversionSearchAction(search, 282, 347);
	}

	private void ShowConversionChart(object p, EventArgs n)
	{
		var search = ResolveActiveControl() as CtlConversionStrategySearch;
		if (search == null)
		{
			return;
		}

		RibbonChart.ClearUnderlyingSelection(search, 133, 194);
	}

	private void ApplyConversionSearch(object p, EventArgs n)
	{
		var search = ResolveActiveControl() as CtlConversionStrategySearch;
		if (search == null)
		{
			return;
		}

		RibbonIcebergSearchSpecificStrategyConversion.StartSearchRun(search, 'À', 'µ');
	}

	private void ShowConversionAbout(object p, EventArgs n)
	{
		var search = ResolveActiveControl() as CtlConversionStrategySearch;
		if (search == null)
		{
			return;
		}

		brameDor.Resources.Forms.frmAbout.OpenSelectedConversionStrategy(search, 'ʞ', 696);
	}

	private void ApplyStrategyState(object p, EventArgs n)
	{
		ChartsPanel.CollectAnalysisOutput(GetStrategy());
	}

	/// <summary>
	/// Strategy counterpart of PopulateComboBoxes: it sets three chart-panel combos, then collects
	/// the analysis output so that the output uses the new selections.
	/// </summary>
	private void PopulateStrategyOptions(object p, EventArgs n)
	{
		ComboBoxHelper.SetSelectedIndex(ChartsPanel.AnalysisModeItem, 0, 'ƀ', 503);
		ComboBoxHelper.SetSelectedIndex(ChartsPanel.InputParameterItem, 1, 'Ǘ', 416);
		ComboBoxHelper.SetSelectedIndex(ChartsPanel.OutputMeasureItem, 0, 'ʧ', 720);
		ChartsPanel.CollectAnalysisOutput(GetStrategy());
	}

	/// <summary>
	/// Does nothing when no strategy is active; otherwise runs the helper action on it.
	/// </summary>
	private void ProcessStrategyA(object p, EventArgs n)
	{
		ctlStrategy strategy = GetStrategy();
		if (strategy == null)
		{
			return;
		}

		BinaryStreamExtensions.RunStrategyActions(strategy, 271, 351);
	}

	private void ProcessStrategyB(object p, EventArgs n)
	{
		ctlStrategy strategy = GetStrategy();
		if (strategy == null)
		{
			return;
		}

		TradingSettingsPanel.InvokeStrategyAction(strategy, 181, '5');
	}

	private void ShowStrategyChart(object p, EventArgs n)
	{
		ctlStrategy strategy = GetStrategy();
		if (strategy == null)
		{
			return;
		}

		brameDor.Resources.UserControls.Sidebar.chartStrategy.ApplyStrategyAction(strategy, 914, '\u0381');
	}

	private void UpdateOptionEvaluatorState(object p, EventArgs n)
	{
		ConfigureEvaluatorInput(GetOptionEvaluator());
	}

	/// <summary>
	/// The first two combos go through ComboBoxHelper. The third is set directly through
	/// SelectedIndex, which raises that control's own index-changed handling, if it has any, before
	/// ConfigureEvaluatorInput runs.
	/// </summary>
	private void PopulateIndicatorOptions(object p, EventArgs n)
	{
		ComboBoxHelper.SetSelectedIndex(ButtonGroup.FirstComboItem, 0, '̵', 834);
		ComboBoxHelper.SetSelectedIndex(ButtonGroup.SecondComboItem, 1, '\u001A', 109);
		ButtonGroup.IndexComboBox.SelectedIndex = 0;
		ConfigureEvaluatorInput(GetOptionEvaluator());
	}

	private void ShowOptionEvaluatorA(object p, EventArgs n)
	{
		ctlOptionEvaluator evaluator = GetOptionEvaluator();
		if (evaluator == null)
		{
			return;
		}

		brameDor.frmAbout.ResetOptionChartView(evaluator, 482, 480);
	}

	/// <summary>
	/// These four handlers are identical. Each one reapplies the current evaluator's input through
	/// UpdateEvaluatorInput.
	/// </summary>
	private void RefreshOptionEvaluatorA(object p, EventArgs n)
	{
		UpdateEvaluatorInput(GetOptionEvaluator());
	}

	private void RefreshOptionEvaluatorB(object p, EventArgs n)
	{
		UpdateEvaluatorInput(GetOptionEvaluator());
	}

	private void RefreshOptionEvaluatorC(object p, EventArgs n)
	{
		UpdateEvaluatorInput(GetOptionEvaluator());
	}

	private void RefreshOptionEvaluatorD(object p, EventArgs n)
	{
		UpdateEvaluatorInput(GetOptionEvaluator());
	}

	private void ShowOptionEvaluatorB(object p, EventArgs n)
	{
		ctlOptionEvaluator evaluator = GetOptionEvaluator();
		if (evaluator == null)
		{
			return;
		}

		brameDor.frmAbout.ResetOptionChartView(evaluator, 630, 629);
	}

	/// <summary>
	/// Requires an active option evaluator; otherwise the print call is never reached.
	/// </summary>
	private void LayoutOptionEvaluator(object p, EventArgs n)
	{
		ctlOptionEvaluator evaluator = GetOptionEvaluator();
		if (evaluator == null)
		{
			return;
		}

		FormGlobalLayout.PrintChart(evaluator, 414, 'ǵ');
	}

	private void ResetOptionView(object p, EventArgs n)
	{
		OpenPortfolioPanel();
	}

	private void ShowCalculatorCount(object p, EventArgs n)
	{
		ShowOpenDialog(frmCalcoliRapidi.GetTabKey(7, 1569610250, 10));
	}

	private void UpdatePortfolioStateB(object p, EventArgs n)
	{
		ConfigurePortfolioPanel(GetPortfolio(), false);
	}

	/// <summary>
	/// This proceeds in three steps. Without an active portfolio, or when the portfolio has no
	/// data, it returns. If the data's file name is null or empty, the panel is configured in its
	/// true mode. Clone then runs in either case.
	/// </summary>
	private void OpenPortfolioSettings(object p, EventArgs n)
	{
		ctlIxroLioPortfolio ribbonPortfolio = GetPortfolio();
		if (ribbonPortfolio == null)
		{
			return;
		}

		if (RibbonIcebergPortfolio.GetPortfolioData(ribbonPortfolio, '̘', 771) == null)
		{
			return;
		}

		// GetPortfolioData is called a second time, with different fixed arguments, to feed the
		// file-name lookup.
		if (string.IsNullOrEmpty(ChartSizeHelper.GetPortfolioFileName(RibbonIcebergPortfolio.GetPortfolioData(ribbonPortfolio, 'Ȉ', 531), 555, 517)))
		{
			ConfigurePortfolioPanel(ribbonPortfolio, true);
		}

		ribbonPortfolio.Clone();
	}

	/// <summary>
	/// This calls the parameterless OpenPortfolioSettings overload, not the event handler above.
	/// </summary>
	private void ApplyDefaultLayout(object p, EventArgs n)
	{
		OpenPortfolioSettings();
	}

	private void ProcessPortfolioF(object p, EventArgs n)
	{
		ctlIxroLioPortfolio ribbonPortfolio = GetPortfolio();
		if (ribbonPortfolio == null)
		{
			return;
		}

		WelcomePanel.RunPortfolioActions(ribbonPortfolio, 'ƞ', 453);
	}

	/// <summary>
	/// The window opens only when an active portfolio exists, that portfolio has data, and
	/// OpenHedgeSettings returns a form.
	/// </summary>
	private void OpenHedgeSettingsWindow(object p, EventArgs n)
	{
		ctlIxroLioPortfolio activePortfolio = GetPortfolio();
		if (activePortfolio == null)
		{
			return;
		}

		if (RibbonIcebergPortfolio.GetPortfolioData(activePortfolio, '»', 160) == null)
		{
			return;
		}

		var hedgeSettings = brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.OpenHedgeSettings(
			RibbonIcebergPortfolio.GetPortfolioData(activePortfolio, 'Ɇ', 605), 583, 635);
		if (hedgeSettings == null)
		{
			return;
		}

		// Show is non-blocking, so the handler returns while the window stays open. BringToFront
		// then raises it above other windows.
		hedgeSettings.Show();
		hedgeSettings.BringToFront();
	}
}
