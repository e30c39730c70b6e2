/*
 * Handles ribbon clicks by routing each one to one of four hosted controls: the portfolio control,
 * a conversion strategy search control from CreateRibbonControl, the strategy control or the
 * option evaluator. Many handlers fetch their control fresh through its getter, stop silently when
 * it is null or of another type, and pass it to a static helper with two fixed arguments. The
 * combo initializers set three selections before pushing settings to the current control, so the
 * save or apply call has to stay last. A few handlers open dialogs or forms and write their
 * results back to the portfolio control.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Portfolio.Forms.HedgeSettings;
using IxroLio.UI;
using IxroLio.UI.Forms.Portfolio;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm
{
	/// <summary>
	/// Sets three option-panel combos through ColorTableSource and then saves the analysis settings
	/// against the current portfolio control. The save runs last so that it sees all three new
	/// selections.
	/// </summary>
	private void InitializeComboBoxes(object sender, EventArgs e)
	{
		ColorTableSource.SetComboSelection(OptionsPanel.ExpiryCombo, 0, 306, 325);
		ColorTableSource.SetComboSelection(OptionsPanel.ParameterTypeCombo, 1, 797, 874);
		ColorTableSource.SetComboSelection(OptionsPanel.OutputMeasureCombo, 0, 152, 239);
		// There is no null check here, so SaveAnalysisSettings receives whatever
		// GetPortfolioControl returns.
		OptionsPanel.SaveAnalysisSettings(GetPortfolioControl());
	}

	private void ApplyPortfolioSettings(object sender, EventArgs e)
	{
		IxroLio.Portfolio.ctlIxroLioPortfolio portfolio = GetPortfolioControl();
		// The command is sent only when a portfolio control exists; with none, the click does
		// nothing.
		if (portfolio != null)
		{
			StartupForm.InvokePortfolioCommand(portfolio, 471, 424);
		}
	}

	private void RefreshPortfolioView(object sender, EventArgs e)
	{
		IxroLio.Portfolio.ctlIxroLioPortfolio portfolio = GetPortfolioControl();
		if (portfolio != null)
		{
			StartupForm.InvokePortfolioCommand(portfolio, 243, 115);
		}
	}

	private void ExportPortfolioData(object sender, EventArgs e)
	{
		IxroLio.Portfolio.ctlIxroLioPortfolio portfolio = GetPortfolioControl();
		if (portfolio != null)
		{
			StartupForm.InvokePortfolioCommand(portfolio, 906, 779);
		}
	}

	private void ShowCalculatorDropDown(object sender, EventArgs e)
	{
		// This calls InitializePortfolioView, the same call OpenOptionCalculator makes.
		InitializePortfolioView();
	}

	private void ShowNotice(object sender, EventArgs e)
	{
		// The dialog text comes from DecodeString. ShowOptionNotice uses the same source with
		// other arguments.
		ShowOpenPortfolioDialog(brameDor.Resources.Forms.frmMain_it.DecodeString(1083112266, 0, 7));
	}

	private void HidePortfolioPanel(object sender, EventArgs e)
	{
		// Passes false as the second argument, as HideOptionPanel does. SynchronizePortfolioClone
		// passes true before cloning.
		RefreshPortfolioPanel(GetPortfolioControl(), false);
	}

	private void ApplyPortfolioFilter(object sender, EventArgs e)
	{
		ChartPanel.RefreshAnalysis(GetPortfolioControl(), false);
	}

	/// <summary>
	/// Opens the output setup dialog, seeded with the portfolio's current selected outputs, and
	/// writes back only on OK. A null result clears the selection, a result with one or more
	/// entries replaces it, and an empty list keeps the old selection. For example, Count 3
	/// replaces the selection and Count 0 falls through both branches.
	/// </summary>
	private void EditAnalysisOutputs(object sender, EventArgs e)
	{
		// Returns early so that the dialog never opens without a portfolio control.
		if (GetPortfolioControl() == null)
		{
			return;
		}
		FrmAnalysisOutputSetup frmAnalysisOutputSetup = new FrmAnalysisOutputSetup(GetPortfolioControl()?.Analysis_SimpleGrid_SelectedOutputs);
		// The finally block disposes the modal dialog on every exit, including the early return on
		// cancel.
		try
		{
			if (frmAnalysisOutputSetup.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			if (frmAnalysisOutputSetup.Result == null)
			{
				// Repeats the lookup before clearing, because each call to GetPortfolioControl
				// fetches the control again.
				if (GetPortfolioControl() != null)
				{
					GetPortfolioControl().Analysis_SimpleGrid_SelectedOutputs = null;
				}
			}
			else if (frmAnalysisOutputSetup.Result.Count >= 1)
			{
				GetPortfolioControl().Analysis_SimpleGrid_SelectedOutputs = frmAnalysisOutputSetup.Result;
			}
		}
		finally
		{
			frmAnalysisOutputSetup?.Dispose();
		}
	}

	private void RunPortfolioAnalysis(object sender, EventArgs e)
	{
		IxroLio.Portfolio.ctlIxroLioPortfolio portfolio = GetPortfolioControl();
		if (portfolio != null)
		{
			StartupForm.InvokePortfolioCommand(portfolio, 390, 260);
		}
	}

	private void SavePortfolioState(object sender, EventArgs e)
	{
		IxroLio.Portfolio.ctlIxroLioPortfolio portfolio = GetPortfolioControl();
		if (portfolio != null)
		{
			StartupForm.InvokePortfolioCommand(portfolio, 897, 769);
		}
	}

	/// <summary>
	/// Accepts only a conversion search control; any other type makes the as-cast yield null, and
	/// the handler ends. After preparing the control, it finds the owner form's dock item and
	/// copies the control's Title into the tab text, so the tab label follows the prepared title.
	/// </summary>
	private void AddConversionTab(object sender, EventArgs e)
	{
		UserControl userControl = CreateRibbonControl() as IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch;
		if (userControl == null)
		{
			return;
		}
		brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.PrepareConversionSearch(userControl as IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch, '5', 120);
		// The null-conditional call means that with no owner form the dock item lookup is skipped
		// and the tab text stays as it was.
		object obj = FindOwnerForm(userControl as IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch)?.FindDockItem(userControl as IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch);
		if (obj != null)
		{
			((BaseItem)(obj as DockContainerItem)).Text = (userControl as IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch).Title;
		}
	}

	/// <summary>
	/// Follows the same steps as AddConversionTab but prepares the control through
	/// PrepareConversionTitle. The owner lookup is written as an explicit conditional.
	/// </summary>
	private void RenameConversionTab(object sender, EventArgs e)
	{
		UserControl userControl = CreateRibbonControl() as IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch;
		if (userControl == null)
		{
			return;
		}
		brameDor.Resources.Forms.Ribbon.RibbonNew.PrepareConversionTitle(userControl as IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch, '\u0304', '\u036D');
		MainRibbonForm obj = FindOwnerForm(userControl as IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch);
		object obj2 = ((obj != null) ? obj.FindDockItem(userControl as IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch) : null);
		if (obj2 != null)
		{
			((BaseItem)(obj2 as DockContainerItem)).Text = (userControl as IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch).Title;
		}
	}

	private void ApplyConversionWatchlist(object sender, EventArgs e)
	{
		// From here on, handlers use pattern matching, so a missing control or one of another type
		// is skipped without error.
		if (CreateRibbonControl() is IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch ctlConversionStrategySearch)
		{
			// ApplyConversionFilters calls the same InvokeConversionCommand and differs only in
			// its argument pair.
			brameDor.Resources.Forms.Ribbon.RibbonWatchlist.InvokeConversionCommand(ctlConversionStrategySearch, 436, 436);
		}
	}

	private void ShowConversionOverSpread(object sender, EventArgs e)
	{
		if (CreateRibbonControl() is IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch ctlConversionStrategySearch2)
		{
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.OpenConversionOverSpread(ctlConversionStrategySearch2, 800, 839);
		}
	}

	private void StartVolatilityFinder(object sender, EventArgs e)
	{
		if (CreateRibbonControl() is IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch ctlConversionStrategySearch2)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.ApplySearchSelection(ctlConversionStrategySearch2, 412, '\u01B6');
		}
	}

	private void RunVolatilityFinder(object sender, EventArgs e)
	{
		if (CreateRibbonControl() is IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch ctlConversionStrategySearch)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.RunConversionSearch(ctlConversionStrategySearch, 834, '\u0352');
		}
	}

	private void SendConversionToMain(object sender, EventArgs e)
	{
		if (CreateRibbonControl() is IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch ctlConversionStrategySearch2)
		{
			brameDor.Resources.Forms.frmMain_it.RunSearch(ctlConversionStrategySearch2, 367, '\u011A');
		}
	}

	private void ApplyConversionFilters(object sender, EventArgs e)
	{
		if (CreateRibbonControl() is IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch ctlConversionStrategySearch)
		{
			brameDor.Resources.Forms.Ribbon.RibbonWatchlist.InvokeConversionCommand(ctlConversionStrategySearch, 664, 665);
		}
	}

	private void ApplyStrategySettings(object sender, EventArgs e)
	{
		// Applies the status panel's current settings to the strategy control without changing any
		// combo first.
		statusPanel2.ApplyAnalysisSettings(GetStrategyControl());
	}

	/// <summary>
	/// Sets the three strategy-panel combos and then applies them, the same order that
	/// InitializeComboBoxes uses for the portfolio.
	/// </summary>
	private void InitializeStrategyComboBoxes(object sender, EventArgs e)
	{
		ColorTableSource.SetComboSelection(statusPanel2.ParameterCombo, 0, 13, 122);
		ColorTableSource.SetComboSelection(statusPanel2.InputTypeCombo, 1, 498, 389);
		ColorTableSource.SetComboSelection(statusPanel2.OutputMeasureCombo, 0, 672, 727);
		statusPanel2.ApplyAnalysisSettings(GetStrategyControl());
	}

	private void ConfigureStrategyVolatility(object sender, EventArgs e)
	{
		// The action runs only when a strategy control is present.
		IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
		if (strategy != null)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.InvokeStrategyAction(strategy, '\u03D0', '\u03CE');
		}
	}

	private void NotifyStrategyTriggers(object sender, EventArgs e)
	{
		IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
		if (strategy != null)
		{
			brameDor.Forms.FrmNotifyFeatureTriggerLevels.NotifyStrategy(strategy, 271, 265);
		}
	}

	private void ExportStrategyData(object sender, EventArgs e)
	{
		IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
		if (strategy != null)
		{
			LanguageSelectorControl.ExecuteStrategyCommand(strategy, 901, 1002);
		}
	}

	private void ShowOptionEvaluator(object sender, EventArgs e)
	{
		// No null check is made; LoadEvaluatorInput receives whatever GetOptionEvaluator returns.
		LoadEvaluatorInput(GetOptionEvaluator());
	}

	/// <summary>
	/// Sets the chart type and style through ColorTableSource and the measure item directly to
	/// index 0, then loads the evaluator input. It acts on the chart controls and the evaluator,
	/// not on any search control.
	/// </summary>
	private void InitializeSearchComboBoxes(object sender, EventArgs e)
	{
		ColorTableSource.SetComboSelection(ChartControls.ChartTypeItem, 0, 461, 442);
		ColorTableSource.SetComboSelection(ChartControls.ChartStyleItem, 1, 134, 241);
		ChartControls.ChartMeasureItem.SelectedIndex = 0;
		LoadEvaluatorInput(GetOptionEvaluator());
	}

	private void SaveOptionEvaluation(object sender, EventArgs e)
	{
		IxroLio.Tools.ctlOptionEvaluator evaluator = GetOptionEvaluator();
		if (evaluator != null)
		{
			SoundSettingsControl.SaveEvaluation(evaluator, '\u0231', 576);
		}
	}

	/// <summary>
	/// ResetOptionEvaluator, RefreshOptionEvaluator, ClearOptionEvaluator and ReloadOptionEvaluator
	/// all make this identical call. Changing one of them leaves the other three unchanged.
	/// </summary>
	private void ResetOptionEvaluator(object sender, EventArgs e)
	{
		RefreshEvaluatorInput(GetOptionEvaluator());
	}

	private void RefreshOptionEvaluator(object sender, EventArgs e)
	{
		RefreshEvaluatorInput(GetOptionEvaluator());
	}

	private void ClearOptionEvaluator(object sender, EventArgs e)
	{
		RefreshEvaluatorInput(GetOptionEvaluator());
	}

	private void ReloadOptionEvaluator(object sender, EventArgs e)
	{
		RefreshEvaluatorInput(GetOptionEvaluator());
	}

	private void ConfigureOptionChartImages(object sender, EventArgs e)
	{
		IxroLio.Tools.ctlOptionEvaluator evaluator = GetOptionEvaluator();
		if (evaluator != null)
		{
			brameDor.Resources.Forms.Ribbon.RibbonChartImages.ConfigureEvaluatorImages(evaluator, 880, 782);
		}
	}

	private void ConfigureOptionOverSpread(object sender, EventArgs e)
	{
		IxroLio.Tools.ctlOptionEvaluator evaluator = GetOptionEvaluator();
		if (evaluator != null)
		{
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.OpenEvaluatorOverSpread(evaluator, 78, 111);
		}
	}

	private void OpenOptionCalculator(object sender, EventArgs e)
	{
		InitializePortfolioView();
	}

	private void ShowOptionNotice(object sender, EventArgs e)
	{
		ShowOpenPortfolioDialog(brameDor.Resources.Forms.frmMain_it.DecodeString(1083112269, 8, 0));
	}

	private void HideOptionPanel(object sender, EventArgs e)
	{
		RefreshPortfolioPanel(GetPortfolioControl(), false);
	}

	/// <summary>
	/// Clones the portfolio only after three guards pass: the control must be a portfolio, its data
	/// must be non-null, and the data feed name must be non-empty. For example, a feed name of null
	/// or an empty string returns before anything is refreshed.
	/// </summary>
	private void SynchronizePortfolioClone(object sender, EventArgs e)
	{
		AbstractPartControl abstractPartControl = GetPortfolioControl();
		if (!(abstractPartControl is IxroLio.Portfolio.ctlIxroLioPortfolio portfolio))
		{
			return;
		}
		// GetPortfolioData is called separately for the null check and for the name lookup, with
		// different arguments each time.
		if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetPortfolioData(portfolio, 629, 635) == null)
		{
			return;
		}
		if (string.IsNullOrEmpty(brameDor.Resources.Forms.frmDatafeedConnectionLost.GetDataFeedName(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetPortfolioData(portfolio, 318, 304), '\u00CB', 187)))
		{
			return;
		}
		// The panel is refreshed with true before Clone runs, in that order.
		RefreshPortfolioPanel(portfolio, true);
		portfolio.Clone();
	}

	private void ResetSidebarLayout(object sender, EventArgs e)
	{
		// Despite the handler's name, it calls OpenPortfolioSettings.
		OpenPortfolioSettings();
	}

	private void OpenPortfolioEditor(object sender, EventArgs e)
	{
		IxroLio.Portfolio.ctlIxroLioPortfolio portfolio = GetPortfolioControl();
		if (portfolio != null)
		{
			StartupForm.InvokePortfolioCommand(portfolio, 803, 928);
		}
	}

	/// <summary>
	/// Opens the hedge settings form for the portfolio's data, but only when the control is a
	/// portfolio and its data is non-null.
	/// </summary>
	private void ConnectPortfolioFeed(object sender, EventArgs e)
	{
		object obj = GetPortfolioControl();
		if (obj as IxroLio.Portfolio.ctlIxroLioPortfolio != null)
		{
			if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetPortfolioData(obj as IxroLio.Portfolio.ctlIxroLioPortfolio, 714, 708) != null)
			{
				// The as-cast yields null if the created object is not a FrmHedgeSettings, and
				// then nothing is shown.
				FrmHedgeSettings frmHedgeSettings = brameDor.frmConnectDataFeed.CreateHedgeSettingsForm(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetPortfolioData(obj as IxroLio.Portfolio.ctlIxroLioPortfolio, 237, 227), '\u0360', 770) as FrmHedgeSettings;
				if (frmHedgeSettings != null)
				{
					// The form is modeless: Show returns at once, and BringToFront raises it above
					// the ribbon. WinForms disposes a form shown this way when the user closes it.
					frmHedgeSettings.Show();
					frmHedgeSettings.BringToFront();
				}
			}
		}
	}

	private void ResetHedgeView(object sender, EventArgs e)
	{
		// Despite the handler's name, it calls ExportStrategyReport.
		ExportStrategyReport();
	}

	private void ApplyBrokerSettings(object sender, EventArgs e)
	{
		IxroLio.Portfolio.ctlIxroLioPortfolio portfolio = GetPortfolioControl();
		// Broker settings are applied only when a portfolio control exists.
		if (portfolio != null)
		{
			brameDor.Resources.Forms.Ribbon.RibbonBroker.ApplyBrokerSettings(portfolio, 421, '\u01AC');
		}
	}
}
