/*
 * Ribbon click handlers for the main form, plus the static constructor that sets up state shared
 * by every form instance. Most handlers fetch the active chart, do nothing when there is none, and
 * otherwise pass it with a fixed pair of arguments to a static helper on another class. Buttons
 * that share a helper differ only in that argument pair. Some handlers just forward to other
 * members of this form. ApplyChartTemplate is the one handler that builds something: it creates a
 * new chart from the active chart's template and docks it. The handlers near the end work on the
 * beeChart chart type through the ActiveChart property instead of GetActiveChart.
 */
using calneVo;
using miraFen;
using zalneBex;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Collections.Concurrent;
using System.Security;
using System.Windows.Forms;
using ctlChart2 = beeChart.ctlChart2;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{
	/// <summary>
	/// Runs once, before the type is first used. HookResourceResolve is called before any of the
	/// static fields below are set. The single-instance references start out null. The per-instance
	/// counts sit in a ConcurrentDictionary, so callers on different threads can update them
	/// without their own locking.
	/// </summary>
	[SecuritySafeCritical]
	static MainRibbonForm()
	{
		frmDataLogin.HookResourceResolve();
		defaultTitle = string.Empty;
		SharedStatus = new ThreadSafeObject<string>(string.Empty);
		InstanceCounts = new ConcurrentDictionary<MainRibbonForm, int>();
		Instance2 = null;
		Instance = null;
	}

	/// <summary>
	/// Opens the DPD panel when the user holds either of the two permissions. Because ||
	/// short-circuits, the second check is skipped when the first one passes.
	/// </summary>
	private void CheckPermissionsAndLoad(object sender, EventArgs e)
	{
		if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.RtData, 526, 'Ȣ') || RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.TradingCommercial, 967, 'ϫ'))
		{
			OpenDpdPanel();
		}
	}

	/// <summary>
	/// Same pattern as CheckPermissionsAndLoad, but for the market strategy panel: the tick
	/// permission or the commercial trading permission is enough.
	/// </summary>
	private void CheckFeatureAndRefresh(object sender, EventArgs e)
	{
		if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.Tick, 56, '\u0014') || RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.TradingCommercial, 989, 'ϱ'))
		{
			OpenMarketStrategyPanel();
		}
	}

	/// <summary>
	/// All three watchlist handlers do nothing when GetWatchlist returns null. Each passes the
	/// watchlist to a different static helper.
	/// </summary>
	private void ApplyWatchlistSettings(object sender, EventArgs e)
	{
		ctlWatchlist ctlWatchlist2 = GetWatchlist();
		if (ctlWatchlist2 != null)
		{
			RibbonIcebergStrategyVolatilityRealTimeImplied.LoadWatchlistLists(ctlWatchlist2, 796, '̺');
		}
	}

	private void ApplyWatchlistTools(object sender, EventArgs e)
	{
		ctlWatchlist ctlWatchlist2 = GetWatchlist();
		if (ctlWatchlist2 != null)
		{
			RibbonTools.RunWatchlistAction(ctlWatchlist2, '\u0005', 96);
		}
	}

	private void ApplyWatchlistFilter(object sender, EventArgs e)
	{
		ctlWatchlist ctlWatchlist2 = GetWatchlist();
		if (ctlWatchlist2 != null)
		{
			LanguageSettingsPanel.RunWatchlistActions(ctlWatchlist2, 546, 'Ȍ');
		}
	}

	/// <summary>
	/// Forwards the click, with its sender and args unchanged, to ConnectDataFeedAsync.
	/// </summary>
	private void OnOpenSettingsClick(object sender, EventArgs e)
	{
		ConnectDataFeedAsync(sender, e);
	}

	/// <summary>
	/// Forwards the click straight to OnAppExit with the same sender and args.
	/// </summary>
	private void OnSaveClick(object sender, EventArgs e)
	{
		OnAppExit(sender, e);
	}

	private void OnCloseWorkspaceClick(object sender, EventArgs e)
	{
		// Passes null to SelectChart rather than a chart.
		SelectChart(null);
	}

	private void OnRefreshLayoutClick(object sender, EventArgs e)
	{
		// Calls RefreshCharts with null for both sender and args, so that handler must not depend
		// on them.
		RefreshCharts(null, null);
	}

	private void OnResetLayoutClick(object sender, EventArgs e)
	{
		ClearActiveChartAlerts(null, null);
	}

	/// <summary>
	/// Opens a second chart that copies the active chart's template. It gives up quietly when there
	/// is no active chart, no template, or a template whose symbol selection compares equal to
	/// null. The order-symbol override is copied only when the data feed reports that the order
	/// symbol differs from the chart symbol.
	/// </summary>
	private void ApplyChartTemplate(object sender, EventArgs e)
	{
		try
		{
			ctlChart ctlChart2 = GetActiveChart();
			// When there is no active chart, template stays null and the next check returns, so
			// the template lookup never sees a null chart.
			ChartTemplate template = (ctlChart2 == null) ? null : Aphorisms.GetChartTemplate2(ctlChart2, true, 583, 534);
			if (template == null)
			{
				return;
			}
			// The ?. yields null when the template has no selection. In that case the comparison
			// is made against null as well, and the method stops before a chart is constructed.
			if (frmAccountsDetails.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(RibbonIcebergOptionsEvaluator3D.GetChartTemplateSelection(template, 283, 379)?.SymbolSelection, null, 292, 325))
			{
				return;
			}
			// Builds the new chart from the template's selection and its historical data id. The
			// chart is then filled into its container.
			ctlChart ctlChart3 = new ctlChart(RibbonIcebergOptionsEvaluator3D.GetChartTemplateSelection(template, 872, 776), (Guid?)template.HistoricalDataID);
			ThemeSelectorControl.SetDock(ctlChart3, DockStyle.Fill, 1019, '\u0380');
			// The data feed lookup happens only when the template's symbol selection differs from
			// null.
			if (IcebergStrategyPanel.IsSymbolChanged<SymbolSelection, SymbolSelection>(ctlSidebarAlerts.GetSymbolSelection(template, 'κ', 919), null, 'χ', 1022))
			{
				object dataFeed = RibbonIcebergStrategyHedgingSettings.GetDataFeed(ctlSidebarAlerts.GetSymbolSelection(template, 'ú', 215), 196, 187);
				// The type pattern rejects a null or non-IDataFeed result. Only a nonzero
				// comparison, meaning the order symbol is not the chart symbol, carries the
				// template's order symbol over to the new chart.
				if (dataFeed is IDataFeed feed && feed.CompareOrderSymbols(ctlSidebarAlerts.GetSymbolSelection(template, 'ʿ', 658), template.Selection.SymbolSelection) != 0)
				{
					ctlChart3.OrdersSymbolSelection = template.OrdersSymbol;
				}
			}
			// The template is attached and the chart events are wired before CreateDockContainer.
			// This way the docked chart already has its handlers and template when it is placed.
			ctlChart3.AutoApplyTemplate = template;
			WireChartEvents(ctlChart3);
			CreateDockContainer(ctlChart3, ctlChart3.Title, PanelKind.Chart, ctlChart3.ID);
		}
		catch (Exception value)
		{
			Logger.Main.Error(value);
		}
	}

	private void ApplyUiPreviewToChart(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			// ApplyPreviewFix calls the same frmUIPreview helper with another argument pair. The
			// pair is all that separates the two buttons.
			frmUIPreview.ExecuteChartAction(ctlChart2, 'Đ', 286);
		}
	}

	private void ApplyExpertToChart(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			ctlSidebarExpert.DrawChartOverlays(ctlChart2, 572, 'ɇ');
		}
	}

	private void ApplyPreviewToChart(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			// ExecuteRibbonCommand is shared by several preview handlers in this file. Each one
			// passes its own character and integer pair.
			frmUIPreview.ExecuteRibbonCommand(ctlChart2, 'ț', 637);
		}
	}

	private void ToggleChartOption(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			// ThemeSelectorControl.ApplyChartRibbon also backs ApplyChartAlerts, ApplyChartOverlay
			// and ToggleOpenFlag. Each uses a distinct argument pair.
			ThemeSelectorControl.ApplyChartRibbon(ctlChart2, 218, '\u0093');
		}
	}

	private void ResetZoomClick(object sender, EventArgs e)
	{
		// Calls AddIndicatorFromSearch with a null first argument and -1 as the second. No active
		// chart is looked up here.
		AddIndicatorFromSearch(null, -1);
	}

	private void ApplySettingsToChart(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			// FrmSettings.RunChartAction is reused by ApplySettingsOverlay and
			// ApplySettingsRefresh with other pairs.
			FrmSettings.RunChartAction(ctlChart2, 737, 720);
		}
	}

	private void ApplyChartAlerts(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			ThemeSelectorControl.ApplyChartRibbon(ctlChart2, 211, '\u0099');
		}
	}

	private void ApplyCommonToChart(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			// Common.ApplyRibbonChartCommand backs five handlers here. Each passes two integers of
			// its own.
			Common.ApplyRibbonChartCommand(ctlChart2, 106, 104);
		}
	}

	private void ApplyGeneralToChart(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			RibbonIcebergStrategyGeneral.InvokeChartAction(ctlChart2, 776, '̀');
		}
	}

	private void ApplyPreviewFix(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			frmUIPreview.ExecuteChartAction(ctlChart2, 'Ŀ', 304);
		}
	}

	private void ApplyCommonFix(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			Common.ApplyRibbonChartCommand(ctlChart2, 267, 264);
		}
	}

	private void ApplyChartOverlay(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			ThemeSelectorControl.ApplyChartRibbon(ctlChart2, 950, 'Ͻ');
		}
	}

	private void ApplySettingsOverlay(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			FrmSettings.RunChartAction(ctlChart2, 190, 140);
		}
	}

	private void ApplyUiPreviewAlt(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			frmUIPreview.ExecuteRibbonCommand(ctlChart2, 'ë', 140);
		}
	}

	private void ToggleOpenFlag(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			ThemeSelectorControl.ApplyChartRibbon(ctlChart2, 532, 'ɘ');
		}
	}

	private void ApplyPreviewLayout(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			frmUIPreview.ExecuteRibbonCommand(ctlChart2, 'ύ', 933);
		}
	}

	private void ApplyFileActions(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			RibbonFile.DrawRibbonOverlays(ctlChart2, 'Ξ', 942);
		}
	}

	private void ApplyNewItem(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			RibbonNew.DrawFreeHand(ctlChart2, 255, 'Õ');
		}
	}

	private void ApplyGeneralOptions(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			RibbonIcebergStrategyGeneral.InvokeChartAction(ctlChart2, 429, 'Ǥ');
		}
	}

	private void ApplyPreviewTheme(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			frmUIPreview.ExecuteRibbonCommand(ctlChart2, 'ġ', 328);
		}
	}

	private void ApplyPreviewSize(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			frmUIPreview.ExecuteRibbonCommand(ctlChart2, '6', 92);
		}
	}

	private void ApplyCommonSize(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			Common.ApplyRibbonChartCommand(ctlChart2, 541, 537);
		}
	}

	private void ApplyCommonBorders(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			Common.ApplyRibbonChartCommand(ctlChart2, 415, 410);
		}
	}

	private void ApplyExpertGrid(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			ctlSidebarExpert.DrawChartOverlays(ctlChart2, 552, 'ɔ');
		}
	}

	private void ApplyFileExport(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			RibbonFile.DrawRibbonOverlays(ctlChart2, '˞', 751);
		}
	}

	private void ApplyPreviewColors(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			frmUIPreview.ExecuteRibbonCommand(ctlChart2, 'Ɯ', 503);
		}
	}

	private void ApplyFileImport(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			RibbonFile.DrawRibbonOverlays(ctlChart2, 'ɢ', 592);
		}
	}

	private void ApplyExpertSizing(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			ctlSidebarExpert.DrawChartOverlays(ctlChart2, 284, 'š');
		}
	}

	private void ApplyGeneralStyle(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			RibbonIcebergStrategyGeneral.InvokeChartAction(ctlChart2, 1003, 'Ρ');
		}
	}

	private void ApplyPreviewDefault(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			// Uses the Common helper even though the handler name mentions preview.
			Common.ApplyRibbonChartCommand(ctlChart2, 292, 290);
		}
		// The menu update runs even when there was no active chart. It fetches the active chart
		// again and may pass null. This line, and the same line in the four handlers below, keeps
		// the chart menus in step after the action has run.
		ChartGroup.UpdateChartMenus(GetActiveChart());
	}

	private void ApplyOverSpreadRefresh(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			// RibbonOverSpreadView.ApplyChartSelection is shared by three handlers here, each with
			// its own integer pair. Each is followed by the same menu refresh.
			RibbonOverSpreadView.ApplyChartSelection(ctlChart2, 271, 282);
		}
		ChartGroup.UpdateChartMenus(GetActiveChart());
	}

	private void ApplyOverSpreadOnly(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			RibbonOverSpreadView.ApplyChartSelection(ctlChart2, 515, 533);
		}
		ChartGroup.UpdateChartMenus(GetActiveChart());
	}

	private void ApplyGeneralRefresh(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			RibbonIcebergStrategyGeneral.InvokeChartAction(ctlChart2, 897, 'ϊ');
		}
		ChartGroup.UpdateChartMenus(GetActiveChart());
	}

	private void ApplySettingsRefresh(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			FrmSettings.RunChartAction(ctlChart2, 604, 623);
		}
		ChartGroup.UpdateChartMenus(GetActiveChart());
	}

	private void ApplyOverSpreadSettings(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			RibbonOverSpreadView.ApplyChartSelection(ctlChart2, 212, 195);
		}
		ChartGroup.UpdateChartMenus(GetActiveChart());
	}

	private void OnApplyClick(object sender, EventArgs e)
	{
		// Calls ApplyOrderFeed with a null first argument and true as the second.
		ApplyOrderFeed(null, true);
	}

	private void ApplyWhatIfToChart(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			// Passes two character arguments to the WhatIf helper.
			RibbonIcebergStrategyWhatIf.TrySaveChartImage(ctlChart2, 'Ý', 'í');
		}
	}

	private void ApplyPreviewSkin(object sender, EventArgs e)
	{
		ctlChart ctlChart2 = GetActiveChart();
		if (ctlChart2 != null)
		{
			frmUIPreview.ExecuteRibbonCommand(ctlChart2, 'ƅ', 489);
		}
	}

	private void OnResetClick2(object sender, EventArgs e)
	{
		// Calls OpenChartFromSelection with null instead of a selection.
		OpenChartFromSelection(null);
	}

	private void OnToggleMarket(object sender, EventArgs e)
	{
		// Ignores the sender and args and reloads the ribbon charts.
		LoadRibbonCharts();
	}

	private void ApplyChart2Strings(object sender, EventArgs e)
	{
		// ActiveChart returns the beeChart chart type named by the ctlChart2 alias at the top of
		// the file, not the ctlChart returned by GetActiveChart. The local variable reuses the
		// alias name, so within this method ctlChart2 refers to the variable.
		ctlChart2 ctlChart2 = ActiveChart;
		if (ctlChart2 != null)
		{
			// Passes an empty string as the second argument of SaveChartToFile, along with the
			// integer pair.
			RibbonIcebergStrategyWhatIf.SaveChartToFile(ctlChart2, string.Empty, 997, 979);
		}
	}

	private void ApplyChart2Options(object sender, EventArgs e)
	{
		ctlChart2 ctlChart2 = ActiveChart;
		if (ctlChart2 != null)
		{
			RibbonIcebergOptionsEvaluator2D.RunChartActions(ctlChart2, '˰', 756);
		}
	}

	private void ApplyChart2Volatility(object sender, EventArgs e)
	{
		ctlChart2 ctlChart2 = ActiveChart;
		if (ctlChart2 != null)
		{
			// Passes two character arguments to the volatility index helper.
			RibbonIcebergStrategyVolatilityIndex.ExecuteChartCommand(ctlChart2, 'V', 'I');
		}
	}

	private void ApplyChart2Images(object sender, EventArgs e)
	{
		ctlChart2 ctlChart2 = ActiveChart;
		if (ctlChart2 != null)
		{
			// frmMainImages.InvokeRibbonCommand backs three handlers here, with the pairs 799/774,
			// 441/419 and 697/674.
			frmMainImages.InvokeRibbonCommand(ctlChart2, 799, 774);
		}
	}

	private void ApplyChart2ImagesAlt(object sender, EventArgs e)
	{
		ctlChart2 ctlChart2 = ActiveChart;
		if (ctlChart2 != null)
		{
			frmMainImages.InvokeRibbonCommand(ctlChart2, 441, 419);
		}
	}

	private void ApplyChart2Finder(object sender, EventArgs e)
	{
		ctlChart2 ctlChart2 = ActiveChart;
		if (ctlChart2 != null)
		{
			// RibbonIcebergVolatilityFinder.RunRibbonCommand is shared with ApplyChart2Index. Both
			// pass character pairs.
			RibbonIcebergVolatilityFinder.RunRibbonCommand(ctlChart2, 'Ǫ', 'Ƈ');
		}
	}

	private void ApplyChart2ImagesB(object sender, EventArgs e)
	{
		ctlChart2 ctlChart2 = ActiveChart;
		if (ctlChart2 != null)
		{
			frmMainImages.InvokeRibbonCommand(ctlChart2, 697, 674);
		}
	}

	private void ApplyChart2Index(object sender, EventArgs e)
	{
		ctlChart2 ctlChart2 = ActiveChart;
		if (ctlChart2 != null)
		{
			RibbonIcebergVolatilityFinder.RunRibbonCommand(ctlChart2, '̕', 'ͻ');
		}
	}

	private void OnExportClick(object sender, EventArgs e)
	{
		// Calls OnAddIndicatorClick with null sender and args, so that handler must tolerate both
		// being null.
		OnAddIndicatorClick(null, null);
	}

	private void ApplyChart2Stream(object sender, EventArgs e)
	{
		ctlChart2 ctlChart2 = ActiveChart;
		if (ctlChart2 != null)
		{
			// Passes a character and an integer to ChartSizeHelper for the active chart.
			ChartSizeHelper.ApplyChartSize(ctlChart2, 'Ɏ', 529);
		}
	}

	private void ApplyChart2Strategy(object sender, EventArgs e)
	{
		ctlChart2 ctlChart2 = ActiveChart;
		if (ctlChart2 != null)
		{
			// Passes the active chart to the strategy settings helper with its own integer pair.
			frmStrategySettings.ApplyRibbonCommand(ctlChart2, 767, 719);
		}
	}

	private void ApplyChart2Chart(object sender, EventArgs e)
	{
		ctlChart2 ctlChart2 = ActiveChart;
		if (ctlChart2 != null)
		{
			// Passes the active chart to chartStrategy.ApplyChartCommand with its own integer
			// pair.
			chartStrategy.ApplyChartCommand(ctlChart2, 551, 637);
		}
	}

	private void ApplyChart2Options2(object sender, EventArgs e)
	{
		ctlChart2 ctlChart2 = ActiveChart;
		if (ctlChart2 != null)
		{
			// Reuses the 2D options evaluator that ApplyChart2Options calls, with a different
			// character and integer pair.
			RibbonIcebergOptionsEvaluator2D.RunChartActions(ctlChart2, 'ν', 952);
		}
	}
}
