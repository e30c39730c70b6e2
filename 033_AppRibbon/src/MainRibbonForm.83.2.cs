/*
 * Ribbon click handlers for the main form, most of which look up the current scanner, TPO chart or
 * watchlist control and, when one is found, pass it to a static helper along with two constant
 * arguments. Handlers with no target forward to another method of the form and discard their own
 * sender and event args. The two chart handlers show a selection dialog, build a chart from the
 * chosen source on OK and release the source on any other result. The last group handles window
 * and tab state: InitializeWhenReady marshals ShowWhenRestored onto the form's thread, and
 * OnLayoutSyncClick refreshes whichever of two tabs is selected.
 */
using calneVo;
using DataFeed;
using DataFeed.Selections;
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// GetScannerControl can return null, so every scanner handler checks the result first; a
		/// click with no scanner available does nothing and raises no error.
		/// </summary>
		private void OnScannerVolatilitySmileClick(object sender, EventArgs e)
		{
			garraTra.ctlScanner scanner = GetScannerControl();
			if (scanner != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ShowVolatilitySmile(scanner, 673, 698);
			}
		}

		private void OnScannerChartsToggleClick(object sender, EventArgs e)
		{
			garraTra.ctlScanner scanner = GetScannerControl();
			if (scanner != null)
			{
				// The two constant arguments are passed through unchanged; no handler here
				// computes them or reads them back.
				brameDor.MainWindowWorkspace.ToggleScannerCharts(scanner, 128, 205);
			}
		}

		private void OnScannerCommandClick(object sender, EventArgs e)
		{
			garraTra.ctlScanner scanner = GetScannerControl();
			if (scanner != null)
			{
				// This handler, the filter handler and the extra-command handler all call
				// ProcessScannerActions, and only their two constant arguments tell the three
				// calls apart.
				StringResources.ProcessScannerActions(scanner, 'ğ', 266);
			}
		}

		private void OnScannerFilterClick(object sender, EventArgs e)
		{
			garraTra.ctlScanner scanner = GetScannerControl();
			if (scanner != null)
			{
				StringResources.ProcessScannerActions(scanner, 'Ν', 907);
			}
		}

		private void OnScannerNotifyClick(object sender, EventArgs e)
		{
			garraTra.ctlScanner scanner = GetScannerControl();
			if (scanner != null)
			{
				// Passes true, and this is the only SetNotifyEnabled call in the file, so these
				// handlers never pass false to it.
				brameDor.Forms.FrmNotifyFeatureTriggerLevels.SetNotifyEnabled(scanner, true, 'Ĕ', 'Ů');
			}
		}

		private void OnScannerVegaInOutClick(object sender, EventArgs e)
		{
			garraTra.ctlScanner scanner = GetScannerControl();
			if (scanner != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.ShowVegaInOut(scanner, 741, 644);
			}
		}

		private void OnScannerFirstLevelClick(object sender, EventArgs e)
		{
			garraTra.ctlScanner scanner = GetScannerControl();
			if (scanner != null)
			{
				// The first-level and second-level handlers share RunScan; only the integer and
				// character arguments differ between them.
				WatchlistSettingsPanel.RunScan(scanner, 647, '˖');
			}
		}

		private void OnScannerSecondLevelClick(object sender, EventArgs e)
		{
			garraTra.ctlScanner scanner = GetScannerControl();
			if (scanner != null)
			{
				WatchlistSettingsPanel.RunScan(scanner, 800, 'Ͳ');
			}
		}

		private void OnScannerSmileSettingsClick(object sender, EventArgs e)
		{
			garraTra.ctlScanner scanner = GetScannerControl();
			if (scanner != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ShowSmileSettings(scanner, 524, 553);
			}
		}

		private void OnScannerVegaSettingsClick(object sender, EventArgs e)
		{
			garraTra.ctlScanner scanner = GetScannerControl();
			if (scanner != null)
			{
				// Calls the same ShowVegaInOut as OnScannerVegaInOutClick, with different constant
				// arguments.
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.ShowVegaInOut(scanner, 443, 473);
			}
		}

		private void OnScannerFileClick(object sender, EventArgs e)
		{
			garraTra.ctlScanner scanner = GetScannerControl();
			if (scanner != null)
			{
				// The scanner file handler and the TPO file handler both go through RibbonFile,
				// one with the scanner and one with the chart as the target.
				brameDor.Resources.Forms.Ribbon.RibbonFile.OpenScannerFile(scanner, '˜', '˥');
			}
		}

		private void OnScannerExtraCommandClick(object sender, EventArgs e)
		{
			garraTra.ctlScanner scanner = GetScannerControl();
			if (scanner != null)
			{
				StringResources.ProcessScannerActions(scanner, '͘', 847);
			}
		}

		private void OnStartupSequenceClick(object sender, EventArgs e)
		{
			// Ignores sender and e and forwards to OpenNewsReaders.
			OpenNewsReaders();
		}

		private void OnScannerSetupClick(object sender, EventArgs e)
		{
			// Passes null for both arguments, so the target gets no information about which
			// control raised this click.
			MessageBoxHelper(null, null);
		}

		/// <summary>
		/// Starts with a new single-asset source built from two nulls; the selection dialog fills
		/// it in before any chart is made from it.
		/// </summary>
		private void OnSingleAssetChartClick(object sender, EventArgs e)
		{
			IChartSource source = new ChartSources.SingleAsset(null, null);
			using (FrmSelectSingleAssetChart form = new FrmSelectSingleAssetChart(source))
			{
				// Any result other than OK, such as Cancel or closing the dialog, takes the
				// release path and returns before a chart is built.
				if (LanguageSelectorControl.ShowFormDialog(form, 997, 959) != DialogResult.OK)
				{
					// The source is released only on this path; after OK it goes to
					// CreateChartFromSource instead.
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ReleaseChartSource(source, 53, 60);
					return;
				}
				// Exceptions from building the chart are logged, not rethrown, so a failed chart
				// does not escape the click handler; the using block still disposes the dialog
				// either way.
				try
				{
					CreateChartFromSource(source);
				}
				catch (Exception ex)
				{
					brameDor.Resources.Forms.Ribbon.RibbonChart.GetLogger(482, 404).Error(ex);
				}
			}
		}

		/// <summary>
		/// Follows the same dialog, release and log flow as the single-asset handler, but with a
		/// composite source built from one null argument.
		/// </summary>
		private void OnMultiAssetChartClick(object sender, EventArgs e)
		{
			IChartSource source = new ChartSources.CompositeAsset(null);
			using (FrmSelectMultiAssetChart form = new FrmSelectMultiAssetChart(source))
			{
				if (LanguageSelectorControl.ShowFormDialog(form, 862, 772) != DialogResult.OK)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ReleaseChartSource(source, 22, 31);
					return;
				}
				try
				{
					CreateChartFromSource(source);
				}
				catch (Exception ex)
				{
					brameDor.Resources.Forms.Ribbon.RibbonChart.GetLogger(95, 41).Error(ex);
				}
			}
		}

		private void OnDeferredStartupClick(object sender, EventArgs e)
		{
			// LoadCharts and CreateVirtualWatchlist are reached through these two handlers without
			// any target lookup.
			LoadCharts();
		}

		private void OnDeferredSetupClick(object sender, EventArgs e)
		{
			CreateVirtualWatchlist();
		}

		private void OnTpoWindowClick(object sender, EventArgs e)
		{
			// GetTpoChart can return null, so each TPO handler checks the chart first and skips
			// the call when there is none.
			velroLio.TPOChart chart = GetTpoChart();
			if (chart != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonWindow.ShowTpoWindow(chart, 811, '͜');
			}
		}

		private void OnTpoFileClick(object sender, EventArgs e)
		{
			velroLio.TPOChart chart = GetTpoChart();
			if (chart != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonFile.OpenTpoFile(chart, 'ȼ', 'ɑ');
			}
		}

		private void OnTpoWindowAltClick(object sender, EventArgs e)
		{
			velroLio.TPOChart chart = GetTpoChart();
			if (chart != null)
			{
				// Calls the same ShowTpoWindow as OnTpoWindowClick, with a different pair of
				// constant arguments.
				brameDor.Resources.Forms.Ribbon.RibbonWindow.ShowTpoWindow(chart, 182, 'Î');
			}
		}

		private void OnTpoLoginClick(object sender, EventArgs e)
		{
			velroLio.TPOChart chart = GetTpoChart();
			if (chart != null)
			{
				brameDor.Resources.Forms.frmDataLogin.ShowTpoLogin(chart, 291, 256);
			}
		}

		private void OnTpoTemplateClick(object sender, EventArgs e)
		{
			velroLio.TPOChart chart = GetTpoChart();
			if (chart != null)
			{
				// Loading uses the same templateFolder as the save handler below, so both work on
				// one folder.
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.LoadTemplate(chart, brameDorFolders.templateFolder, 565, 'Ɉ');
			}
		}

		private void OnTpoTemplateGridClick(object sender, EventArgs e)
		{
			velroLio.TPOChart chart = GetTpoChart();
			if (chart != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SaveTemplate(chart, brameDorFolders.templateFolder, 900, 1011);
			}
		}

		private void OnTpoSidebarSettingsClick(object sender, EventArgs e)
		{
			velroLio.TPOChart chart = GetTpoChart();
			if (chart != null)
			{
				brameDor.Resources.UserControls.Sidebar.frmStrategySettings.ShowTpoSettings(chart, 560, 636);
			}
		}

		private void OnTpoDefaultTemplateClick(object sender, EventArgs e)
		{
			// The preparation runs even when no chart exists, because the null-conditional on the
			// next line skips only UseDefaultTemplate.
			brameDor.Resources.Forms.Ribbon.RibbonTPOImages.PrepareDefaultTemplate(254, '\u0095');
			GetTpoChart()?.UseDefaultTemplate();
		}

		private void OnTpoCommandClick(object sender, EventArgs e)
		{
			velroLio.TPOChart chart = GetTpoChart();
			if (chart != null)
			{
				ChartTimers.RunTpoCommand(chart, 'ş', 365);
			}
		}

		private void OnTpoHedgingClick(object sender, EventArgs e)
		{
			velroLio.TPOChart chart = GetTpoChart();
			if (chart != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.ShowTpoHedging(chart, 276, 378);
			}
		}

		private void OnTpoOldFormatClick(object sender, EventArgs e)
		{
			velroLio.TPOChart chart = GetTpoChart();
			if (chart != null)
			{
				brameDor.Resources.Forms.frmOldFileFormatNotification.ConvertTpoFormat(chart, 'δ', 'θ');
			}
		}

		private void OnTpoBacktestClick(object sender, EventArgs e)
		{
			velroLio.TPOChart chart = GetTpoChart();
			if (chart != null)
			{
				// Uses imageFolder, not templateFolder, as the folder argument.
				brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.SaveTpoImage(chart, brameDorFolders.imageFolder, 90, 35);
			}
		}

		private void OnTpoCoreClick(object sender, EventArgs e)
		{
			velroLio.TPOChart chart = GetTpoChart();
			if (chart != null)
			{
				ChartCommandHelper.ApplyTpoCommand(chart, 'ǲ', 435);
			}
		}

		private void OnWatchlistStartupClick(object sender, EventArgs e)
		{
			CreateWatchlist();
		}

		private void OnWatchlistSetupClick(object sender, EventArgs e)
		{
			// OnWatchlistActivated is called directly with null sender and args, as if the event
			// had fired.
			OnWatchlistActivated(null, null);
		}

		private void OnWatchlistAlertsClick(object sender, EventArgs e)
		{
			// GetWatchlistControl can return null, so every watchlist handler checks the result
			// and does nothing without a watchlist.
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				brameDor.Resources.UserControls.DataManager.ShowWatchlistData(watchlist, 'ʒ', 694);
			}
		}

		private void OnWatchlistFinderResultsClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.OpenFinderResults(watchlist, 'Ǔ', 'Ɯ');
			}
		}

		private void OnWatchlistActionClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				// RemoveSelected gets the watchlist as its target; this handler does not ask for
				// confirmation before the call.
				IcebergSettingsPanel2.RemoveSelected(watchlist, 'ʢ', 652);
			}
		}

		private void OnWatchlistAppsClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				// The apps, simple and settings handlers all call RefreshWatchlist; only the two
				// integers differ, for example 120 and 38 here against 95 and 0 in the simple
				// handler.
				IcebergSettingsPanel.RefreshWatchlist(watchlist, 120, 38);
			}
		}

		private void OnWatchlistCommandClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				// The command, compact and wide handlers share ConfigureWatchlist and differ only
				// in their character and integer arguments.
				PowerSavingsPanel.ConfigureWatchlist(watchlist, 'Ƙ', 484);
			}
		}

		private void OnWatchlistSecondaryClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				// The secondary and grid handlers share ShowWatchlistGrid with different constant
				// pairs.
				DashboardControl.ShowWatchlistGrid(watchlist, 576, 557);
			}
		}

		private void OnWatchlistSimpleClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				IcebergSettingsPanel.RefreshWatchlist(watchlist, 95, 0);
			}
		}

		private void OnWatchlistDataClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				brameDor.Resources.UserControls.DataManager.ShowWatchlistData(watchlist, 'ȓ', 566);
			}
		}

		private void OnWatchlistSetupAltClick(object sender, EventArgs e)
		{
			// Forwards to OnAddIndicatorWithParametersClicked with null arguments.
			OnAddIndicatorWithParametersClicked(null, null);
		}

		private void OnWatchlistGridClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				DashboardControl.ShowWatchlistGrid(watchlist, 185, 215);
			}
		}

		private void OnWatchlistFinderClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				// The three finder handlers all call OpenFinderResults and differ only in their
				// two character arguments.
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.OpenFinderResults(watchlist, 'ľ', 'Ů');
			}
		}

		private void OnWatchlistFinderAltClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.OpenFinderResults(watchlist, 'ȗ', 'ɚ');
			}
		}

		/// <summary>
		/// The nine grid-step handlers each pass one fixed step: 0.01, 0.02, 0.05, 0.1, 0.2, 0.5,
		/// 1.0, 2.0 and 5.0, which is 1, 2 or 5 times a power of ten. A new step means a new
		/// handler with its own double literal.
		/// </summary>
		private void OnWatchlistGridOneClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				// The step is a double literal, so values such as 0.01 and 0.1 have no exact
				// binary form and reach SetGridStep as the nearest double.
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetGridStep(watchlist, 0.01, 964, 1022);
			}
		}

		private void OnWatchlistGridTwoClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetGridStep(watchlist, 0.02, 992, 986);
			}
		}

		private void OnWatchlistGridFiveClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetGridStep(watchlist, 0.05, 760, 706);
			}
		}

		private void OnWatchlistGridTenClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetGridStep(watchlist, 0.1, 815, 789);
			}
		}

		private void OnWatchlistGridTwentyClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetGridStep(watchlist, 0.2, 463, 501);
			}
		}

		private void OnWatchlistGridFiftyClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetGridStep(watchlist, 0.5, 951, 909);
			}
		}

		private void OnWatchlistGridOneDollarClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetGridStep(watchlist, 1.0, 845, 887);
			}
		}

		private void OnWatchlistGridTwoDollarClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetGridStep(watchlist, 2.0, 831, 773);
			}
		}

		private void OnWatchlistGridFiveDollarClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.SetGridStep(watchlist, 5.0, 744, 722);
			}
		}

		private void OnWatchlistSettingsClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				IcebergSettingsPanel.RefreshWatchlist(watchlist, 509, 413);
			}
		}

		private void OnWatchlistConnectionLostClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				// The connection-lost, retry and strategy handlers all call ReconnectWatchlist,
				// each with a different pair of integers.
				brameDor.Resources.Forms.frmDatafeedConnectionLost.ReconnectWatchlist(watchlist, 683, 652);
			}
		}

		private void OnWatchlistConnectionRetryClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				brameDor.Resources.Forms.frmDatafeedConnectionLost.ReconnectWatchlist(watchlist, 431, 391);
			}
		}

		private void OnWatchlistStrategyClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				brameDor.Resources.Forms.frmDatafeedConnectionLost.ReconnectWatchlist(watchlist, 477, 500);
			}
		}

		private void OnWatchlistChartImagesClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				// Chart images and comparison each open their own view for the current watchlist.
				brameDor.Resources.Forms.Ribbon.RibbonChartImages.ShowChartImages(watchlist, 423, 394);
			}
		}

		private void OnWatchlistComparisonClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ShowComparison(watchlist, 876, 807);
			}
		}

		private void OnWatchlistCompactClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				PowerSavingsPanel.ConfigureWatchlist(watchlist, 'ķ', 330);
			}
		}

		private void OnWatchlistWideClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				PowerSavingsPanel.ConfigureWatchlist(watchlist, '͆', 824);
			}
		}

		private void OnWatchlistChooseColumnsClick(object sender, EventArgs e)
		{
			dalmeRel.ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist != null)
			{
				// ChooseColumns runs only when GetWatchlistGrid returns a grid; a null result ends
				// the handler without an error.
				brameDor.Resources.Forms.FrmSettings.GetWatchlistGrid(watchlist, 1008, 'φ')?.ChooseColumns();
			}
		}

		private void OnSettingsStartupClick(object sender, EventArgs e)
		{
			// The settings handlers forward to dock-tab and dock-item methods of the form and pass
			// null where a sender and args are expected.
			OnCloseDockTabsClicked(null, null);
		}

		private void OnSettingsClosingClick(object sender, EventArgs e)
		{
			RefreshDockItems();
		}

		private void OnSettingsSecondaryClick(object sender, EventArgs e)
		{
			OnCloseAllDockTabsClicked(null, null);
		}

		private void OnQatCustomizeClick(object sender, QatCustomizeDialogEventArgs e)
		{
			// Overwrites the saved QATLayout with a fresh layout read from the main ribbon each
			// time the quick access toolbar is customized; the event args are not read.
			beeSettings.brameDor.Window.QATLayout = DashboardControl.GetQatLayout(RibbonHost.MainRibbon, 'Ƚ', 612);
		}

		private void OnLayoutSyncClick(object sender, EventArgs e)
		{
			// The selected tab is read again for each comparison. The return after the first
			// refresh means at most one refresh runs per click, and neither runs when another tab
			// is selected.
			if (ResourceLookup.GetSelectedTab(RibbonHost.MainRibbon, 311, 280) == StartupHelper.Tab)
			{
				StartupHelper.Refresh();
				return;
			}
			if (ResourceLookup.GetSelectedTab(RibbonHost.MainRibbon, 531, 572) == ReportHelper.Tab)
			{
				ReportHelper.Refresh();
			}
		}

		/// <summary>
		/// Either early return skips the Invoke below, so ShowWhenRestored never runs when one of
		/// the two checks on this form returns true.
		/// </summary>
		private void InitializeWhenReady()
		{
			if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.IsControlDisposed(this, 369, 269))
			{
				return;
			}
			if (brameDor.Resources.Forms.Ribbon.RibbonTPO.IsControlDisposing(this, 320, 324))
			{
				return;
			}
			// Control.Invoke runs ShowWhenRestored on the thread that owns the form's handle and
			// blocks the caller until it returns.
			Invoke(new MethodInvoker(ShowWhenRestored));
		}

		private void ShowWhenRestored()
		{
			// Only a minimized form is changed; a normal or maximized form keeps its state and
			// bounds.
			if (brameDor.Resources.Forms.Ribbon.RibbonTPO.GetWindowState(this, 922, 987) == FormWindowState.Minimized)
			{
				// The state is set to Normal before the bounds are assigned, and Show comes last,
				// after the new bounds are in place.
				base.WindowState = FormWindowState.Normal;
				base.Bounds = brameDor.Resources.Forms.frmMain_it.GetPrimaryScreen(129, 187).Bounds;
				Show();
			}
		}

		/// <summary>
		/// Reloading the layout consists only of refreshing the menus.
		/// </summary>
		private void ReloadLayout()
		{
			RefreshMenus();
		}
	}
}
