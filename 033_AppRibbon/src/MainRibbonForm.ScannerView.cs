/*
 * Loads a saved scanner session from a file the user picks and rebuilds either a monitor or a
 * result control from it, and saves a monitor's scanner data back to a file. A load only goes
 * ahead when the file yields OverspreadScannerData with a DataFeeds list and every listed feed is
 * connected. Both kinds of control get OnResultCalculated as their calculate-complete handler. On
 * its first call that handler unsubscribes itself and copies the stored alert settings onto the
 * matching pairs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using lorriTix;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{

	private void RefreshScannerView()
	{
		string fileName = RibbonIcebergStrategyVolatilitySkew.ShowOpenDialog<string, string, string>(RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(RibbonNew.DecodeString(2, null, 4, 1391152181), RibbonOverSpreadWatchlist.LoadText08(), 339, 'Ř'), brameDorFolders.overspreadFolder, frmCalcoliRapidi.ႣႰ(7, 1569610250, 18), 'ʹ', 'ʇ');
		// An empty path from the open dialog ends the load with no message.
		if (RibbonIcebergStrategyComparison.IsStringEmpty<string>(fileName, 439, 500))
		{
			return;
		}
		object obj = null;
		Exception error = null;
		// Load failures can arrive through error or as an exception. A caught exception sets obj
		// to null, so either way the same message is shown below.
		try
		{
			obj = Aphorisms.LoadOverspreadScanner<string>(fileName, true, ref error, 169, 224);
		}
		catch
		{
			obj = null;
		}
		// The type test also rejects a null obj, and data with no DataFeeds list counts as
		// unusable.
		if (!(obj is OverspreadScannerData) || (obj as OverspreadScannerData).DataFeeds == null)
		{
			RibbonOverSpreadScanner.ShowTaskDialog<string, string, IWin32Window>(RibbonOverSpreadWatchlist.LoadText04(), RibbonOverSpreadWatchlist.LoadText03(), false, null, 'Ȝ', 'ȴ');
			return;
		}
		OverspreadScannerData data = (OverspreadScannerData)obj;
		if (!DataFeed.DataManager.CheckAllDataFeedsConnected(data.DataFeeds))
		{
			// The message lists all of the session's feeds joined into one string, not only the
			// disconnected ones.
			string message = RibbonNew.FormatMessage<object, string, object>(Common.GetHintText(), string.Join(ctlWelcome.DecodeString(604960867, null, '\0', 7), data.DataFeeds), ctlWelcome.ResolveDataFeedName('ɦ', 609), 'ε', 951);
			RibbonOverSpreadScanner.ShowTaskDialog<string, string, IWin32Window>(Common.GetDialogText(), message, true, null, '̗', '̿');
			return;
		}
		// A null result means the monitor path found no usable first selection or no monitor, and
		// it ends the load quietly.
		ctlCointegrationResult result = CreateResultControl(data);
		if (result == null)
		{
			return;
		}
		// The calculation uses the symbols held by the control. For a monitor these come from
		// LoadSymbols, for a new result from the copied p.symbols. RefreshAsync is then queued
		// with a delay of 500.
		result.Calculate(result.symbols, data, false);
		DelayedActions.AddAction(500, new Action(RefreshAsync));
	}

	/// <summary>
	/// Takes the scanner data from the control and clears its charts before saving, so the file
	/// holds no chart entries. The data's title is taken from the chosen file name.
	/// </summary>
	private static void PopulateMonitor(ctlCointegrationMonitor p)
	{
		if (p == null)
		{
			return;
		}
		string fileName = RibbonIcebergStrategyVolatilityRealTimeImplied.ShowSaveDialog<string, string, string>(RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(RibbonNew.DecodeString(8, null, 8, 1391152185), RibbonOverSpreadWatchlist.LoadText08(), 705, 'ˊ'), brameDorFolders.overspreadFolder, frmCalcoliRapidi.ႣႰ(6, 1569610251, 12), 'ǿ', 491);
		if (RibbonIcebergStrategyComparison.IsStringEmpty<string>(fileName, 653, 718))
		{
			return;
		}
		OverspreadScannerData data = (OverspreadScannerData)ComponentHelpers.ႳႳ<ctlCointegrationResult>(p, 905, 964);
		if (data == null)
		{
			return;
		}
		data.charts.Clear();
		data.Title = FrmSettings.ResolveStringValue<string>(fileName, 773, '͜');
		if (!MethodExtensions.SaveScannerData<OverspreadScannerData, string>(data, fileName, 902, 1023))
		{
			return;
		}
		// The tab is renamed only after a successful save and only when a first pair exists. Its
		// Item1 supplies the periodicity and interval for the title.
		if (data.pairsList == null || data.pairsList.Count < 1)
		{
			return;
		}
		ChartSelection selection = data.pairsList[0].Item1;
		if (ctlOptimizationEstimate.CompareChartSelections<ChartSelection, ChartSelection>(selection, null, 833, '̒'))
		{
			return;
		}
		string title = string.Format(RibbonOverSpreadScanner.LocalizedText24(), data.Title, ChartSelection.GetPeriodicityTitle(selection.Periodicity, selection.Interval));
		// The method is static, so it reaches the owning form through the control to set the tab
		// text.
		if (FindOwnerForm(p) is MainRibbonForm form)
		{
			form.SetItemText(p, title);
		}
	}

	internal ctlCointegrationResult CreateResultControl(OverspreadScannerData p)
	{
		if (p == null)
		{
			return null;
		}
		// A monitor session reuses or creates a monitor keyed by the first pair's periodicity,
		// interval and title, then loads filters, layout, symbols, alerts and pairs into it.
		if (p.isMonitor)
		{
			// A missing or empty pairsList yields null, like a session with no usable first
			// selection.
			if (p.pairsList == null || p.pairsList.Count < 1)
			{
				return null;
			}
			ChartSelection selection = p.pairsList[0].Item1;
			if (ctlOptimizationEstimate.CompareChartSelections<ChartSelection, ChartSelection>(selection, null, 163, 'ð'))
			{
				return null;
			}
			ctlCointegrationMonitor monitor = FindOrCreateMonitor(selection.Periodicity, selection.Interval, p.Title);
			if (monitor == null)
			{
				return null;
			}
			RibbonNewsReader.ApplyFilters<ctlCointegrationResult, lorriTix.Filters>(monitor, p.filters, false, 598, 561);
			monitor.ID = p.ID;
			monitor.SetColumnLayout(p.columnLayout);
			global::App.Ribbon.SettingsPanel.SetTitle<ctlCointegrationResult, string>(monitor, p.Title, 83, 24);
			monitor.LoadSymbols(p.symbols);
			monitor.AlertsSettings = p.alertsSettings;
			monitor.LoadPairs(p.pairsList);
			// The handler removes itself on its first call, so the alert settings are applied only
			// once per subscription.
			global::App.Ribbon.SettingsPanel.AddCalculateCompleteHandler<ctlCointegrationResult.OnCalculateCompleteDelegate, ctlCointegrationResult>(monitor, new ctlCointegrationResult.OnCalculateCompleteDelegate(OnResultCalculated), 383, 342);
			return monitor;
		}
		// A plain result is built from the session's minimum cointegration value and period counts
		// and fills its host.
		ctlCointegrationResult result = new ctlCointegrationResult(p.MinCointegrationValue, p.StatisticalPeriods, p.ScorePeriods);
		ThemeSelectorControl.SetDock<Control>(result, DockStyle.Fill, 450, 'ƹ');
		WireResultEvents(result);
		RibbonNewsReader.ApplyFilters<ctlCointegrationResult, lorriTix.Filters>(result, p.filters, false, 288, 327);
		result.ID = p.ID;
		result.symbols = p.symbols;
		result.SetColumnLayout(p.columnLayout);
		global::App.Ribbon.SettingsPanel.SetTitle<ctlCointegrationResult, string>(result, p.Title, 855, 796);
		result.AlertsSettings = p.alertsSettings;
		global::App.Ribbon.SettingsPanel.AddCalculateCompleteHandler<ctlCointegrationResult.OnCalculateCompleteDelegate, ctlCointegrationResult>(result, new ctlCointegrationResult.OnCalculateCompleteDelegate(OnResultCalculated), 174, 135);
		// The first dock item that is a beeDockContainerItem and whose guid equals the settings
		// key takes the control, and the item's text becomes the control's title.
		foreach (DockContainerItem item in GetDockItems())
		{
			if (item == null)
			{
				continue;
			}
			beeDockContainerItem dockItem = item as beeDockContainerItem;
			if (dockItem == null)
			{
				continue;
			}
			if (!ViewControlHelpers.AreGuidsEqual(StrategyForm.GetDockGuid<beeDockContainerItem>(dockItem, 263, 'Ţ'), GetSettingsKey(), 142, 'ã'))
			{
				continue;
			}
			AssignControlToDock(result, dockItem);
			item.Text = result.Title;
			return result;
		}
		// When no dock item matches, a new Cointegration dock container is created, carrying the
		// control's ID.
		CreateDockContainer(result, result.Title, PanelKind.Cointegration, result.ID);
		return result;
	}

	private void OnResultCalculated(ctlCointegrationResult p)
	{
		CalculationContext context = new CalculationContext();
		context.Owner = this;
		context.Monitor = p;
		if (context.Monitor == null)
		{
			return;
		}
		// Unsubscribing first keeps later calculations from running this copy again.
		brameDor.Resources.Forms.frmMain.UnsubscribeCalculateComplete<ctlCointegrationResult.OnCalculateCompleteDelegate, ctlCointegrationResult>(context.Monitor, new ctlCointegrationResult.OnCalculateCompleteDelegate(OnResultCalculated), 450, 490);
		if (context.Monitor.AlertsSettings == null)
		{
			return;
		}
		foreach (KeyValuePair<string, AssetsActionsData> setting in context.Monitor.AlertsSettings)
		{
			if (setting.Value == null)
			{
				return;
			}
			// Each alert key is looked up as a pair, and keys with no matching pair are skipped.
			CointegrationPair pair = WelcomePanel.FindCointegrationPair<ctlCointegrationResult, string>(context.Monitor, setting.Key, 'ļ', 295);
			if (pair != null)
			{
				LanguageSettingsPanel.CopyAssetsData<AssetsActionsData, AssetsActionsData>(SplashForm.GetAssetsData<AssetsActionsClass>(RibbonIcebergStrategyGridAnalysis.GetAssetsActions<CointegrationPair>(pair, 'Ɍ', 629), '\u008B', 133), setting.Value, 'Ǜ', 441);
			}
		}
		// Clearing the settings after copying keeps them from being reapplied. The context then
		// runs InvokeOnControl with a delay of 500.
		context.Monitor.AlertsSettings = null;
		DelayedActions.AddAction(500, new Action(context.InvokeOnControl));
	}
}
