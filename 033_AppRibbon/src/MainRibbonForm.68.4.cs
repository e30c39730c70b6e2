/*
 * Ribbon command handlers that act on the cointegration monitor control and the cointegration
 * result control. Each handler looks up its control through GetCointegrationMonitorControl or
 * GetCointegrationResultControl and returns quietly when the control is missing, so the handlers
 * can be wired without checking which view is open. The pair handlers take the selected
 * CointegrationPair, get its first or second ChartSelection, and open it with CreateStrategyChart.
 * The file handlers show an open or save dialog and act only when the returned name passes the
 * IsNullOrEmptyText check. No state is kept between calls: the controls are fetched again on every
 * click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataFeed;
using calneVo;
using lorriTix;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void OnLoadFiltersClicked(object sender, EventArgs e)
		{
			ctlCointegrationMonitor monitor = GetCointegrationMonitorControl();
			if (monitor == null)
			{
				return;
			}
			// The dialog opens in brameDorFolders.filtersFolder and returns an object. The "as
			// string" test gives null instead of throwing when the value is not a string, and that
			// null then fails the IsNullOrEmptyText check.
			object fileName = RibbonWatchlist.ShowOpenFileDialog<string, string, string>(RibbonNewsReader.Translate<object, string>(RibbonIcebergStrategyWhatIf.GetTextKey(8, 6L, 1538806940, 14), RibbonOverSpreadScanner.GetFiltersCategory(), 659, 752), brameDorFolders.filtersFolder, RibbonWatchlist.GetFileFilter(1162288547, 2, null), 307, 288);
			if (!brameDor.Properties.Resources.IsNullOrEmptyText<string>(fileName as string, '˿', 738))
			{
				// The true flag is passed through as it stands. OnLoadFiltersFromPairClicked uses
				// the same call on the result control.
				monitor.LoadFilters((string)fileName, true);
			}
		}

		private void OnCompareClicked(object sender, EventArgs e)
		{
			ctlCointegrationMonitor monitor = GetCointegrationMonitorControl();
			if (monitor == null)
			{
				return;
			}
			RibbonIcebergStrategyTrades.CompareWith<ctlCointegrationResult, ctlCointegrationResult>(monitor, GetCointegrationMonitorControl(), 'n', 112);
		}

		private void OnOpenChartClicked(object sender, EventArgs e)
		{
			ctlCointegrationMonitor monitor = GetCointegrationMonitorControl();
			// The conditional gives a null pair when no monitor exists, so one null check below
			// covers both a missing control and a missing pair.
			CointegrationPair pair = monitor == null ? null : SoundSettingsPanel.GetCointegrationPair<ctlCointegrationResult>(monitor, 'e', 'H');
			if (pair == null)
			{
				return;
			}
			// CreateStrategyChart runs only when AreEqual against null returns false. Its other
			// two arguments are always null and Guid.Empty in this file.
			object selection = GenericCaller.GetFirstChartSelection<CointegrationPair>(pair, 681, 'ʾ');
			if (!frmUIPreview.AreEqual<ChartSelection, ChartSelection>(selection as ChartSelection, null, 370, 381))
			{
				CreateStrategyChart(selection as ChartSelection, null, Guid.Empty);
			}
		}

		private void OnOpenChartFromPairClicked(object sender, EventArgs e)
		{
			ctlCointegrationMonitor monitor = GetCointegrationMonitorControl();
			CointegrationPair pair = monitor == null ? null : SoundSettingsPanel.GetCointegrationPair<ctlCointegrationResult>(monitor, ' ', '\r');
			if (pair == null)
			{
				return;
			}
			// This follows the same flow as OnOpenChartClicked, but for the second selection. The
			// direct cast throws InvalidCastException if the returned object is not a
			// ChartSelection, whereas "as" would give null.
			object selection = RibbonIcebergStrategyTrades.GetSecondChartSelection<CointegrationPair>(pair, 942, 986);
			if (!frmUIPreview.AreEqual<ChartSelection, ChartSelection>((ChartSelection)selection, null, 810, 805))
			{
				CreateStrategyChart(selection as ChartSelection, null, Guid.Empty);
			}
		}

		private void OnPairActionClicked(object sender, EventArgs e)
		{
			ctlCointegrationMonitor monitor = GetCointegrationMonitorControl();
			CointegrationPair pair = monitor == null ? null : SoundSettingsPanel.GetCointegrationPair<ctlCointegrationResult>(monitor, 'ȋ', 'Ȧ');
			if (pair == null)
			{
				return;
			}
			// Both selections are fetched before any chart opens, so up to two charts open, first
			// then second. Each one is skipped on its own test: AreNotEqual for the first and a
			// plain null comparison for the second. A missing first selection therefore does not
			// stop the second chart from opening.
			object firstSelection = GenericCaller.GetFirstChartSelection<CointegrationPair>(pair, 270, 'ę');
			object secondSelection = RibbonIcebergStrategyTrades.GetSecondChartSelection<CointegrationPair>(pair, 685, 729);
			if (RibbonIcebergPortfolio.AreNotEqual<ChartSelection, ChartSelection>((ChartSelection)firstSelection, null, 'δ', 1021))
			{
				CreateStrategyChart((ChartSelection)firstSelection, null, Guid.Empty);
			}
			if ((ChartSelection)secondSelection != null)
			{
				CreateStrategyChart((ChartSelection)secondSelection, null, Guid.Empty);
			}
		}

		private void RefreshSelectedResult()
		{
			// UpdateGridFromMonitor is wrapped in a MethodInvoker and handed, with this form, to
			// InvokeOnControl rather than being called directly.
			RibbonIcebergVolatilityFinder.InvokeOnControl<Control, Delegate>(this, new MethodInvoker(UpdateGridFromMonitor), 351, 'ā');
		}

		private void UpdateGridFromMonitor()
		{
			// The monitor control is fetched when this runs and is passed on without a null check
			// here.
			MonitorCommandHost.ApplyMonitorState(GetCointegrationMonitorControl());
		}

		private void OnResultClicked(object sender, EventArgs e)
		{
			ctlCointegrationResult result = GetCointegrationResultControl();
			if (result == null)
			{
				return;
			}
			RibbonIcebergStrategyCharts.ShowResult<ctlCointegrationResult>(result, '˷', 657);
		}

		private void OnSelectView0(object sender, EventArgs e)
		{
			// The handler numbers do not follow the view order: View1 is Spread, View2 is
			// KalmanFilter, View3 is OLS and View4 is Summary. Keep the ribbon wiring in step with
			// this mapping.
			ShowSelectedView(TCointergationView.Results, Guid.Empty);
		}

		private void OnSelectView1(object sender, EventArgs e)
		{
			ShowSelectedView(TCointergationView.Spread, Guid.Empty);
		}

		private void OnSelectView4(object sender, EventArgs e)
		{
			ShowSelectedView(TCointergationView.Summary, Guid.Empty);
		}

		private void OnSelectView3(object sender, EventArgs e)
		{
			ShowSelectedView(TCointergationView.OLS, Guid.Empty);
		}

		private void OnSelectView2(object sender, EventArgs e)
		{
			ShowSelectedView(TCointergationView.KalmanFilter, Guid.Empty);
		}

		private void OnSaveMenuClicked(object sender, EventArgs e)
		{
			ctlCointegrationResult result = GetCointegrationResultControl();
			CointegrationPair pair = result == null ? null : SoundSettingsPanel.GetCointegrationPair<ctlCointegrationResult>(result, 'ǌ', 'ǡ');
			if (pair == null)
			{
				return;
			}
			// Results are computed only when they are missing. If PrepareResults returns false,
			// the handler stops before the grid opens. Existing results are reused unchanged.
			if (pair.Results == null)
			{
				if (!ctlWeb.PrepareResults<CointegrationPair>(pair, 485, 'ǵ'))
				{
					return;
				}
				RibbonFile.CalculateResults<CointegrationPair>(pair, 253, 139);
			}
			// The grid opens only once results exist. SetAsStaticPair then runs only for pairs
			// whose IsStatic is true.
			pair.OpenGridView();
			if (pair.IsStatic)
			{
				pair.SetAsStaticPair();
			}
		}

		private void OnNewClicked(object sender, EventArgs e)
		{
			ctlCointegrationResult result = GetCointegrationResultControl();
			if (result == null)
			{
				return;
			}
			RibbonNew.NewResult<ctlCointegrationResult>(result, false, 'ȣ', 591);
		}

		private void OnExportClicked(object sender, EventArgs e)
		{
			// The null-conditional makes pairs null both when there is no result control and when
			// GetPairs returns null, and either case returns quietly. An empty list instead shows
			// the no-pairs message, while a list with any pairs goes to AddPairsToMonitor in one
			// call.
			List<CointegrationPair> pairs = GetCointegrationResultControl()?.GetPairs();
			if (pairs == null)
			{
				return;
			}
			if (pairs.Count > 0)
			{
				AddPairsToMonitor(pairs);
			}
			else
			{
				RibbonIcebergStrategyFinder.ShowMessage<string, string, IWin32Window>(RibbonOverSpreadScanner.GetNoPairsMessage(), RibbonOverSpreadScanner.GetNoPairsCaption(), true, null, 168, 192);
			}
		}

		private void OnShowInfoClicked(object sender, EventArgs e)
		{
			ctlCointegrationResult result = GetCointegrationResultControl();
			if (result == null)
			{
				return;
			}
			RibbonIcebergStrategyFinder.ShowInfo<ctlCointegrationResult>(result, 811, 814);
		}

		private void OnLoadColumnLayoutClicked(object sender, EventArgs e)
		{
			ctlCointegrationResult result = GetCointegrationResultControl();
			if (result == null)
			{
				return;
			}
			// The column layout load and save handlers share brameDorFolders.layoutFolder and the
			// layout category for the dialog title, but use different file filter keys. Here the
			// name is cast with (string), which throws for a non-string object, unlike the "as
			// string" in the save handler.
			object fileName = RibbonWatchlist.ShowOpenFileDialog<string, string, string>(RibbonNewsReader.Translate<object, string>(WatchlistSettingsPanel.GetCachedString(3, null, typeof(ChartSelectionMarker), 1626911898), RibbonOverSpreadScanner.GetLayoutCategory(), 951, 980), brameDorFolders.layoutFolder, RibbonWatchlist.GetFileFilter(1162288553, 8, null), 754, 737);
			if (!brameDor.Properties.Resources.IsNullOrEmptyText<string>((string)fileName, 'Ļ', 294))
			{
				result.LoadColumnLayout((string)fileName);
			}
		}

		private void OnSaveColumnLayoutClicked(object sender, EventArgs e)
		{
			ctlCointegrationResult result = GetCointegrationResultControl();
			if (result == null)
			{
				return;
			}
			object fileName = RibbonTPO.ShowSaveFileDialog<string, string, string>(RibbonNewsReader.Translate<object, string>(WatchlistSettingsPanel.GetCachedString(5, null, typeof(DataManagerUIBinder), 1626911900), RibbonOverSpreadScanner.GetLayoutCategory(), 356, 263), brameDorFolders.layoutFolder, RibbonWatchlist.GetFileFilter(1162288550, 7, null), 'ȗ', 575);
			if (!brameDor.Properties.Resources.IsNullOrEmptyText<string>(fileName as string, '\u00A0', 189))
			{
				result.SaveColumnLayout(fileName as string);
			}
		}

		private void OnSignalClicked(object sender, EventArgs e)
		{
			ctlCointegrationResult result = GetCointegrationResultControl();
			if (result == null)
			{
				return;
			}
			chartSignal.ShowSignals<ctlCointegrationResult>(result, 92, '?');
		}

		private void OnLoadFiltersFromPairClicked(object sender, EventArgs e)
		{
			ctlCointegrationResult result = GetCointegrationResultControl();
			if (result == null)
			{
				return;
			}
			object fileName = RibbonWatchlist.ShowOpenFileDialog<string, string, string>(RibbonNewsReader.Translate<object, string>(RibbonIcebergStrategyWhatIf.GetTextKey(2, 4L, 1538806934, 2), RibbonOverSpreadScanner.GetFiltersCategory(), 620, 527), brameDorFolders.filtersFolder, RibbonWatchlist.GetFileFilter(1162288548, 5, null), 315, 296);
			if (!brameDor.Properties.Resources.IsNullOrEmptyText<string>(fileName as string, '͐', 845))
			{
				result.LoadFilters(fileName as string, true);
			}
		}

		private void OnCompareResultsClicked(object sender, EventArgs e)
		{
			ctlCointegrationResult result = GetCointegrationResultControl();
			if (result == null)
			{
				return;
			}
			// This mirrors OnCompareClicked, with the result control in place of the monitor
			// control.
			RibbonIcebergStrategyTrades.CompareWith<ctlCointegrationResult, ctlCointegrationResult>(result, GetCointegrationResultControl(), 'ο', 929);
		}

		private void OnOpenPairClicked(object sender, EventArgs e)
		{
			ctlCointegrationResult result = GetCointegrationResultControl();
			// The pair is read from the result control here. This handler charts the first
			// selection, and OnShowPairClicked charts the second.
			CointegrationPair pair = result == null ? null : SoundSettingsPanel.GetCointegrationPair<ctlCointegrationResult>(result, 'Ȩ', 'ȅ');
			if (pair == null)
			{
				return;
			}
			object selection = GenericCaller.GetFirstChartSelection<CointegrationPair>(pair, 131, '\u0094');
			if (!frmUIPreview.AreEqual<ChartSelection, ChartSelection>((ChartSelection)selection, null, 949, 954))
			{
				CreateStrategyChart((ChartSelection)selection, null, Guid.Empty);
			}
		}

		private void OnShowPairClicked(object sender, EventArgs e)
		{
			ctlCointegrationResult result = GetCointegrationResultControl();
			CointegrationPair pair = result == null ? null : SoundSettingsPanel.GetCointegrationPair<ctlCointegrationResult>(result, 'Ď', 'ģ');
			if (pair == null)
			{
				return;
			}
			object selection = RibbonIcebergStrategyTrades.GetSecondChartSelection<CointegrationPair>(pair, 468, 416);
			if (!frmUIPreview.AreEqual<ChartSelection, ChartSelection>(selection as ChartSelection, null, 591, 576))
			{
				CreateStrategyChart((ChartSelection)selection, null, Guid.Empty);
			}
		}
	}
}
