/*
 * Handles the main form's ribbon commands, grouped by the object they act on: a cointegration
 * result, a scanner, a TPOChart or the watchlist control. Most handlers fetch their target through
 * a getter on each click. They return silently when the target is null or of the wrong type, and
 * otherwise pass it to a static helper along with a trailing pair of arguments. Handlers that make
 * the same call differ only in that pair. Some handlers just forward to other members, passing
 * null for sender and event args. The two chart dialogs build a chart source first, show it
 * modally and turn it into a chart only on OK, and the only value written back is the quick-access
 * layout in settings.
 */
using System;
using System.Windows.Forms;
using DataFeed;
using DataFeed.ChartSources;
using DataFeed.Selections;
using DevComponents.DotNetBar;
namespace App.Ribbon;

internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
{
	/// <summary>
	/// Opens at most one chart for the current cointegration pair. With no result or no pair it
	/// returns before any selection is built.
	/// </summary>
	private void OpenCointegrationChart(object p, EventArgs e)
	{
		lorriTix.ctlCointegrationResult result = GetCointegrationResult();
		// GetCointegrationPair returns object, so the type pattern below rejects both null and any
		// value that is not a CointegrationPair in one test.
		object pair = result is null ? null : IcebergSettingsPanel.GetCointegrationPair(result, 'ȏ', 'ɗ');
		if (!(pair is lorriTix.CointegrationPair cointegrationPair))
		{
			return;
		}
		// The result is cast directly to ChartSelection below, so it must be a ChartSelection or
		// null; any other type throws InvalidCastException.
		object selection = brameDor.Resources.Forms.frmMain.GetPairChartSelection(cointegrationPair, '\u0001', 2);
		// The chart is created only when the helper reports the selection as not equal to null.
		// CreateChart gets null and Guid.Empty for its other two arguments, as in every call in
		// this file.
		if (!brameDor.Resources.UserControls.Sidebar.ctlSidebarAlerts.SelectionEquals<ChartSelection, ChartSelection>((ChartSelection)selection, null, 506, 459))
		{
			CreateChart((ChartSelection)selection, null, Guid.Empty);
		}
	}

	/// <summary>
	/// Can open two charts for the current pair, the spread chart first and then the pair chart,
	/// each guarded on its own so either can open without the other.
	/// </summary>
	private void OpenCointegrationPairView(object p, EventArgs e)
	{
		lorriTix.ctlCointegrationResult result = GetCointegrationResult();
		lorriTix.CointegrationPair cointegrationPair = result is null ? null : IcebergSettingsPanel.GetCointegrationPair(result, '(', 'p');
		if (cointegrationPair == null)
		{
			return;
		}
		// Both selections are built before any chart opens, so an exception while building the
		// pair selection also prevents the spread chart.
		object spreadSelection = brameDor.SplashScreen.GetPairSpreadSelection(cointegrationPair, 798, 780);
		object pairSelection = brameDor.Resources.Forms.frmMain.GetPairChartSelection(cointegrationPair, 'é', 234);
		// The as cast turns a result of another type into null instead of throwing, unlike the
		// direct cast used for the pair selection.
		if (brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.SelectionDiffers<ChartSelection, ChartSelection>(spreadSelection as ChartSelection, null, '\u0089', 168))
		{
			CreateChart(spreadSelection as ChartSelection, null, Guid.Empty);
		}
		// Only this null test guards the second chart, and it does not depend on whether the
		// spread chart opened.
		if ((ChartSelection)pairSelection != (ChartSelection)null)
		{
			CreateChart((ChartSelection)pairSelection, null, Guid.Empty);
		}
	}

	/// <summary>
	/// Like every Scan handler below, this one acts on the scanner GetScanner returns at click time
	/// and does nothing when that is null.
	/// </summary>
	private void ScanWithSidebarStrategy(object p, EventArgs e)
	{
		garraTra.ctlScanner scanner = GetScanner();
		if (!(scanner is null))
		{
			brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.ShowScannerStrategy(scanner, 1011, 1003);
		}
	}

	private void ScanWithGlobalLayout(object p, EventArgs e)
	{
		garraTra.ctlScanner scanner = GetScanner();
		if (!(scanner is null))
		{
			brameDor.FormGlobalLayout.ApplyScannerLayout(scanner, 830, 774);
		}
	}

	private void ScanWithHedgingCharts(object p, EventArgs e)
	{
		garraTra.ctlScanner scanner = GetScanner();
		if (!(scanner is null))
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ShowScannerHedging(scanner, 358, 'ř');
		}
	}

	/// <summary>
	/// Calls the same ShowScanner3DAnalysis helper as ScanWithIcebergStrategy3D, and only the
	/// trailing pair differs: 855, 894 here against 264, 290 there.
	/// </summary>
	private void ScanWith3DAnalysis(object p, EventArgs e)
	{
		garraTra.ctlScanner scanner = GetScanner();
		if (!(scanner is null))
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ShowScanner3DAnalysis(scanner, 855, 894);
		}
	}

	private void ScanWithOverSpreadView(object p, EventArgs e)
	{
		garraTra.ctlScanner scanner = GetScanner();
		if (!(scanner is null))
		{
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ShowScannerOverSpread(scanner, true, 111, 24);
		}
	}

	private void ScanWithIcebergStrategy3D(object p, EventArgs e)
	{
		garraTra.ctlScanner scanner = GetScanner();
		if (!(scanner is null))
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ShowScanner3DAnalysis(scanner, 264, 290);
		}
	}

	private void ScanWithVolatilitySmile(object p, EventArgs e)
	{
		garraTra.ctlScanner scanner = GetScanner();
		if (!(scanner is null))
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ShowScannerSmile(scanner, 848, '̅');
		}
	}

	/// <summary>
	/// ScanWithRibbonChartA and ScanWithRibbonChartB both call ShowScannerChart and differ only in
	/// the trailing pair.
	/// </summary>
	private void ScanWithRibbonChartA(object p, EventArgs e)
	{
		garraTra.ctlScanner scanner = GetScanner();
		if (!(scanner is null))
		{
			brameDor.Resources.Forms.Ribbon.RibbonChart_it.ShowScannerChart(scanner, 'ì', 172);
		}
	}

	private void ScanWithRibbonChartB(object p, EventArgs e)
	{
		garraTra.ctlScanner scanner = GetScanner();
		if (!(scanner is null))
		{
			brameDor.Resources.Forms.Ribbon.RibbonChart_it.ShowScannerChart(scanner, 'â', 163);
		}
	}

	/// <summary>
	/// Makes the same ApplyScannerLayout call as ScanWithGlobalLayout, with 527, 566 in place of
	/// 830, 774.
	/// </summary>
	private void ScanWithGlobalLayoutB(object p, EventArgs e)
	{
		garraTra.ctlScanner scanner = GetScanner();
		if (!(scanner is null))
		{
			brameDor.FormGlobalLayout.ApplyScannerLayout(scanner, 527, 566);
		}
	}

	private void ScanWithVolatilityFinder(object p, EventArgs e)
	{
		garraTra.ctlScanner scanner = GetScanner();
		if (!(scanner is null))
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ShowScannerVolatilityFinder(scanner, 158, 128);
		}
	}

	/// <summary>
	/// Passes the scanner to ResetScanner on OrderConfirmationOptions.
	/// </summary>
	private void ScanWithStaticHelper(object p, EventArgs e)
	{
		garraTra.ctlScanner scanner = GetScanner();
		if (!(scanner is null))
		{
			OrderConfirmationOptions.ResetScanner(scanner, 346, 282);
		}
	}

	/// <summary>
	/// Forwards to ShowNewsReader; the sender and args are ignored.
	/// </summary>
	private void ReloadLayoutCommand(object p, EventArgs e)
	{
		ShowNewsReader();
	}

	/// <summary>
	/// Calls OnOpenAccountClick with null sender and args, so that handler must not dereference
	/// either.
	/// </summary>
	private void ResetRibbonState(object p, EventArgs e)
	{
		OnOpenAccountClick(null, null);
	}

	/// <summary>
	/// Builds an empty SingleAsset source and hands it to the selection dialog before showing it;
	/// after OK the chart is made from that same instance.
	/// </summary>
	private void ShowSingleAssetChartDialog(object p, EventArgs e)
	{
		IChartSource item = new SingleAsset((ChartSelection)null, (SymbolSelection)null);
		FrmSelectSingleAssetChart frmSelectSingleAssetChart = new FrmSelectSingleAssetChart(item);
		try
		{
			// Any result other than OK disposes the source and returns without a chart, and the
			// finally block still disposes the form.
			if (brameDor.Resources.Forms.Ribbon.RibbonChart.ShowModal<Form>(frmSelectSingleAssetChart, 'ɽ', 519) != DialogResult.OK)
			{
				StreamExtensions.DisposeChartSource(item, 853, 879);
				return;
			}
			// Errors from CreateChartFromSource are logged and swallowed, so an exception from
			// chart creation does not escape the click handler.
			try
			{
				CreateChartFromSource(item);
			}
			catch (Exception exception)
			{
				ThemeSettingsControl.GetLogger(214, 'Ä').Error(exception);
			}
		}
		finally
		{
			// This block runs on every exit path, including the early return on a result other
			// than OK.
			if (frmSelectSingleAssetChart != null)
			{
				frmSelectSingleAssetChart.Dispose();
			}
		}
	}

	/// <summary>
	/// Mirrors ShowSingleAssetChartDialog with a CompositeAsset source and the multi-asset dialog,
	/// with the same flow, disposal and logging.
	/// </summary>
	private void ShowMultiAssetChartDialog(object p, EventArgs e)
	{
		IChartSource item = new CompositeAsset((MultipleAssetsChartSelection)null);
		FrmSelectMultiAssetChart frmSelectMultiAssetChart = new FrmSelectMultiAssetChart(item);
		try
		{
			if (brameDor.Resources.Forms.Ribbon.RibbonChart.ShowModal<Form>(frmSelectMultiAssetChart, 'ɣ', 537) != DialogResult.OK)
			{
				StreamExtensions.DisposeChartSource(item, 823, 781);
				return;
			}
			try
			{
				CreateChartFromSource(item);
			}
			catch (Exception exception)
			{
				ThemeSettingsControl.GetLogger(737, '˳').Error(exception);
			}
		}
		finally
		{
			if (frmSelectMultiAssetChart != null)
			{
				frmSelectMultiAssetChart.Dispose();
			}
		}
	}

	/// <summary>
	/// Forwards to RestoreRibbonCharts.
	/// </summary>
	private void RefreshRibbonItems(object p, EventArgs e)
	{
		RestoreRibbonCharts();
	}

	/// <summary>
	/// Forwards to CreateVirtualWatchlistControl, and nothing else runs on this click.
	/// </summary>
	private void SaveWorkspace(object p, EventArgs e)
	{
		CreateVirtualWatchlistControl();
	}

	private void TpoPortfolioAction(object p, EventArgs e)
	{
		// Ralnetec commands act only on the current chart. With no chart they do
		// nothing.
		velroLio.TPOChart chart = GetTpoChart();
		if (!(chart is null))
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ShowTpoPortfolio(chart, 'ŗ', 295);
		}
	}

	/// <summary>
	/// Makes the same ShowTpoPortfolio call as TpoPortfolioAction with a different trailing pair.
	/// </summary>
	private void TpoPortfolioOpen(object p, EventArgs e)
	{
		velroLio.TPOChart chart = GetTpoChart();
		if (!(chart is null))
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ShowTpoPortfolio(chart, '˟', 686);
		}
	}

	/// <summary>
	/// Like every Tpo handler except TpoUseDefaultTemplate, this one reads the chart from
	/// GetTpoChart at click time and returns when it is null.
	/// </summary>
	private void TpoGlobalLayout(object p, EventArgs e)
	{
		velroLio.TPOChart chart = GetTpoChart();
		if (!(chart is null))
		{
			brameDor.FormGlobalLayout.ApplyTpoLayout(chart, 137, 230);
		}
	}

	private void TpoDataLoginAction(object p, EventArgs e)
	{
		velroLio.TPOChart chart = GetTpoChart();
		if (!(chart is null))
		{
			brameDor.Resources.Forms.frmDataLogin.ApplyTpoDataLogin(chart, 484, 434);
		}
	}

	/// <summary>
	/// The template folder is read from calneVo.brameDorFolders on each click, so a changed value
	/// is picked up the next time the command runs.
	/// </summary>
	private void TpoApplyVolatilityConeTemplate(object p, EventArgs e)
	{
		velroLio.TPOChart chart = GetTpoChart();
		if (!(chart is null))
		{
			string templateFolder = calneVo.brameDorFolders.templateFolder;
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ApplyTpoTemplate(chart, templateFolder, 124, 108);
		}
	}

	/// <summary>
	/// Identical to TpoApplyVolatilityConeTemplate except for the trailing pair: 735, 718 instead
	/// of 124, 108.
	/// </summary>
	private void TpoApplyVolatilityConeAlt(object p, EventArgs e)
	{
		velroLio.TPOChart chart = GetTpoChart();
		if (!(chart is null))
		{
			string templateFolder = calneVo.brameDorFolders.templateFolder;
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ApplyTpoTemplate(chart, templateFolder, 735, 718);
		}
	}

	private void TpoVegaInOut(object p, EventArgs e)
	{
		velroLio.TPOChart chart = GetTpoChart();
		if (!(chart is null))
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.ShowTpoVegaInOut(chart, '\u0019', 'R');
		}
	}

	/// <summary>
	/// The clear runs first and unconditionally. If it throws, UseDefaultTemplate on the chart is
	/// not reached.
	/// </summary>
	private void TpoUseDefaultTemplate(object p, EventArgs e)
	{
		brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ClearDefaultTemplate(518, 639);
		// The null-conditional call means the clear above still happens when no ralnetec
		// chart is active.
		GetTpoChart()?.UseDefaultTemplate();
	}

	private void TpoAction3(object p, EventArgs e)
	{
		velroLio.TPOChart chart = GetTpoChart();
		if (!(chart is null))
		{
			CharResourceSource.RunTpoAction(chart, 840, 845);
		}
	}

	/// <summary>
	/// TpoAction4 and TpoAction6 both call RunChartCommand on ThemeSettingsControl and differ only
	/// in the trailing pair.
	/// </summary>
	private void TpoAction4(object p, EventArgs e)
	{
		velroLio.TPOChart chart = GetTpoChart();
		if (!(chart is null))
		{
			ThemeSettingsControl.RunChartCommand(chart, 814, '̄');
		}
	}

	private void TpoAction5(object p, EventArgs e)
	{
		velroLio.TPOChart chart = GetTpoChart();
		if (!(chart is null))
		{
			OrderConfirmationOptions.ResetTpoZoom(chart, 934, 979);
		}
	}

	private void TpoSaveImage(object p, EventArgs e)
	{
		velroLio.TPOChart chart = GetTpoChart();
		if (!(chart is null))
		{
			// The image folder is also read on each click and passed with the chart to
			// SaveChartImage.
			string imageFolder = calneVo.brameDorFolders.imageFolder;
			WelcomeForm.SaveChartImage(chart, imageFolder, 257, 272);
		}
	}

	private void TpoAction6(object p, EventArgs e)
	{
		velroLio.TPOChart chart = GetTpoChart();
		if (!(chart is null))
		{
			ThemeSettingsControl.RunChartCommand(chart, 858, 'ͱ');
		}
	}

	/// <summary>
	/// Forwards to CreateWatchlistControl.
	/// </summary>
	private void ShowHelp(object p, EventArgs e)
	{
		CreateWatchlistControl();
	}

	/// <summary>
	/// Calls OnWatchlistClick with null sender and args.
	/// </summary>
	private void ResetWorkspace2(object p, EventArgs e)
	{
		OnWatchlistClick(null, null);
	}

	/// <summary>
	/// get_WatchlistControl returns object, so the type pattern skips the helper when the value is
	/// null or not a ctlWatchlist; each handler below that reads it repeats this guard.
	/// </summary>
	private void WatchlistOldFormat(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.frmOldFileFormatNotification.ShowForWatchlist(data, 'ʗ', 750);
		}
	}

	/// <summary>
	/// WatchlistStockScanner and WatchlistStockScannerAlt both call ScanWatchlist and differ only
	/// in the trailing pair.
	/// </summary>
	private void WatchlistStockScanner(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ScanWatchlist(data, 208, '\u0086');
		}
	}

	/// <summary>
	/// WatchlistTools, WatchlistToolsAlt and WatchlistTools3 share ShowWatchlistTools, each with
	/// its own trailing pair.
	/// </summary>
	private void WatchlistTools(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonTools.ShowWatchlistTools(data, 634, 618);
		}
	}

	/// <summary>
	/// Uses the same helper as WatchlistOldFormat and WatchlistOldFormatAlt, and the three differ
	/// only in the trailing pair.
	/// </summary>
	private void WatchlistNotification(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.frmOldFileFormatNotification.ShowForWatchlist(data, '̨', 850);
		}
	}

	private void WatchlistToolsAlt(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonTools.ShowWatchlistTools(data, 44, 35);
		}
	}

	private void WatchlistOldFormatAlt(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.frmOldFileFormatNotification.ShowForWatchlist(data, 'ϼ', 903);
		}
	}

	/// <summary>
	/// Hands the watchlist to LoadWatchlistIndicators on WelcomePanel.
	/// </summary>
	private void WatchlistAction5(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			WelcomePanel.LoadWatchlistIndicators(data, 'ǟ', 443);
		}
	}

	/// <summary>
	/// Four handlers call ShowWatchlistTpoImages, each with a distinct trailing pair.
	/// </summary>
	private void WatchlistTPOImages(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ShowWatchlistTpoImages(data, 400, 'ƶ');
		}
	}

	/// <summary>
	/// Calls OnAddIndicatorClick with null sender and args.
	/// </summary>
	private void ReloadSettings(object p, EventArgs e)
	{
		OnAddIndicatorClick(null, null);
	}

	/// <summary>
	/// Three handlers call ShowWatchlistVolatilityIndex, each with a distinct trailing pair.
	/// </summary>
	private void WatchlistVolatilityIndex(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ShowWatchlistVolatilityIndex(data, 696, '˽');
		}
	}

	/// <summary>
	/// Passes the watchlist to ConnectWatchlist on frmConnectDataFeed.
	/// </summary>
	private void WatchlistConnectFeed(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.frmConnectDataFeed.ConnectWatchlist(data, '1', '"');
		}
	}

	private void WatchlistVolatilityIndexAlt(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ShowWatchlistVolatilityIndex(data, 227, '§');
		}
	}

	/// <summary>
	/// The nine cone handlers pass the watchlist with a double equal to the name suffix divided by
	/// 100, so 001 gives 0.01, 050 gives 0.5 and 500 gives 5.0; each also has its own trailing
	/// pair.
	/// </summary>
	private void WatchlistVolatilityCone001(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ShowWatchlistVolatilityCone(data, 0.01, 'V', '7');
		}
	}

	private void WatchlistVolatilityCone002(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ShowWatchlistVolatilityCone(data, 0.02, 'α', 'ϐ');
		}
	}

	private void WatchlistVolatilityCone005(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ShowWatchlistVolatilityCone(data, 0.05, '\u0092', 'ó');
		}
	}

	private void WatchlistVolatilityCone010(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ShowWatchlistVolatilityCone(data, 0.1, 'θ', 'ϙ');
		}
	}

	private void WatchlistVolatilityCone020(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ShowWatchlistVolatilityCone(data, 0.2, '"', 'C');
		}
	}

	private void WatchlistVolatilityCone050(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ShowWatchlistVolatilityCone(data, 0.5, 'ǟ', 'ƾ');
		}
	}

	private void WatchlistVolatilityCone100(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ShowWatchlistVolatilityCone(data, 1.0, '˝', 'ʼ');
		}
	}

	private void WatchlistVolatilityCone200(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ShowWatchlistVolatilityCone(data, 2.0, '\u0098', 'ù');
		}
	}

	private void WatchlistVolatilityCone500(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ShowWatchlistVolatilityCone(data, 5.0, 'W', '6');
		}
	}

	private void WatchlistTPOImagesAlt(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ShowWatchlistTpoImages(data, 835, 'ͤ');
		}
	}

	/// <summary>
	/// Calls ShowWatchlistSkew, while WatchlistVolatilitySkewAlt calls the separate
	/// ShowWatchlistSkewAlternate method.
	/// </summary>
	private void WatchlistVolatilitySkew(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ShowWatchlistSkew(data, 227, 150);
		}
	}

	private void WatchlistVolatilityIndexThird(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ShowWatchlistVolatilityIndex(data, 451, 'ƅ');
		}
	}

	private void WatchlistTools3(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonTools.ShowWatchlistTools(data, 458, 475);
		}
	}

	private void WatchlistTPOImagesThird(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ShowWatchlistTpoImages(data, 103, 'O');
		}
	}

	private void WatchlistVolatilitySkewAlt(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ShowWatchlistSkewAlternate(data, 622, 633);
		}
	}

	private void WatchlistTPOImagesFourth(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ShowWatchlistTpoImages(data, 196, 'í');
		}
	}

	private void WatchlistStockScannerAlt(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ScanWatchlist(data, 632, 'ȯ');
		}
	}

	/// <summary>
	/// The null-conditional skips ChooseColumns when GetWatchlistGrid returns null, so the click
	/// then does nothing.
	/// </summary>
	private void WatchlistChooseColumns(object p, EventArgs e)
	{
		object obj = get_WatchlistControl();
		if (obj is dalmeRel.ctlWatchlist data)
		{
			brameDor.Forms.FrmNotifyFeatureTriggerLevels.GetWatchlistGrid(data, 'Ń', 256)?.ChooseColumns();
		}
	}

	/// <summary>
	/// Forwards to OnCloseDockTabClick with null sender and args.
	/// </summary>
	private void ReloadWatchlist(object p, EventArgs e)
	{
		OnCloseDockTabClick(null, null);
	}

	/// <summary>
	/// Forwards to ReloadDockContainers.
	/// </summary>
	private void SaveSettings(object p, EventArgs e)
	{
		ReloadDockContainers();
	}

	/// <summary>
	/// Forwards to OnCloseAllDocksClick with null sender and args.
	/// </summary>
	private void ResetLayout(object p, EventArgs e)
	{
		OnCloseAllDocksClick(null, null);
	}

	/// <summary>
	/// On each quick-access customize event, reads the layout from RibbonHost.RibbonControl2
	/// through GetQatLayout and overwrites QATLayout in settings. The event args are not read.
	/// </summary>
	private void SetQatLayout(object p, QatCustomizeDialogEventArgs e)
	{
		beeSettings.brameDor.Window.QATLayout = brameDor.GlobalWorkspace.GetQatLayout(RibbonHost.RibbonControl2, 115, 24);
	}
}
