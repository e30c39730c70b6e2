/*
 * Ribbon command handlers for the chart control. Each public method handles one ribbon action by
 * changing chartState, the StockChartX1 view, the timeframe, export and import, the book tab or
 * the trading-room state. Several finish by invoking backtest.ClickHandler with this control as
 * sender, so whatever is subscribed there is told of the change. The zoom and scroll reset methods
 * check and set UserEditing around their steps, so a call made while one is running returns early.
 * RibbonSetCrosshairStatus is static and works over the shared instances collection rather than
 * one chart.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using DataFeed;
using Charting;
using STOCKCHARTXLib;
using AxSTOCKCHARTXLib;
using calneVo;
using beeUI;

namespace beeChart
{
	public partial class ctlChart2 : UserControl
	{
		public void RibbonDrawErrorChannels()
		{
			// chartState is replaced by a new ChartDefaults rather than edited, so any setting not
			// named here takes whatever the ChartDefaults constructor gives.
			chartState = new ChartDefaults()
			{
				IsExpanded = true,
				Study = StudyType.stERRORCHANNELS,
				IsVisible = true
			};
			// The pointer changes only after chartState names the study. The five draw methods
			// differ only in the StudyType stored and the trailing numeric arguments.
			Resources.frmOptimizeParameter.SetMousePointer<AxStockChartX>(StockChartX1, MousePointer.poIndicate, 743, 658);
		}

		public void RibbonDrawFibonacciArcs()
		{
			chartState = new ChartDefaults()
			{
				IsExpanded = true,
				Study = StudyType.stFIBONACCIARCS,
				IsVisible = true
			};
			Resources.frmOptimizeParameter.SetMousePointer<AxStockChartX>(StockChartX1, MousePointer.poIndicate, 308, 321);
		}

		public void RibbonDrawFibonacciFan()
		{
			chartState = new ChartDefaults()
			{
				IsExpanded = true,
				Study = StudyType.stFIBONACCIFAN,
				IsVisible = true
			};
			Resources.frmOptimizeParameter.SetMousePointer<AxStockChartX>(StockChartX1, MousePointer.poIndicate, 621, 536);
		}

		public void RibbonDrawFibonacciTimeZones()
		{
			chartState = new ChartDefaults()
			{
				IsExpanded = true,
				Study = StudyType.stFIBONACCITIMEZONES,
				IsVisible = true
			};
			Resources.frmOptimizeParameter.SetMousePointer<AxStockChartX>(StockChartX1, MousePointer.poIndicate, 732, 681);
		}

		public void RibbonDrawFibonacciRetracements()
		{
			chartState = new ChartDefaults()
			{
				IsExpanded = true,
				Study = StudyType.stFIBONACCIRETRACEMENTS,
				IsVisible = true
			};
			Resources.frmOptimizeParameter.SetMousePointer<AxStockChartX>(StockChartX1, MousePointer.poIndicate, 608, 533);
		}

		public static void RibbonSetCrosshairStatus(bool enable)
		{
			// Enabling does nothing here; only a disable request touches the charts.
			if (enable)
				return;

			foreach (ctlChart2 chart2 in instances)
			{
				// Null entries in instances are skipped, as are charts for which IsControlAlive
				// returns false.
				if (ReferenceEquals(chart2, null))
					continue;
				if (!ControllerSelectionForm.IsControlAlive<Control>(chart2, 248, 254))
					continue;
				// Both crosshair coordinates get the same fixed value before the series are reset.
				CodeEventArgs.SetCrossHairPoint2<AxStockChartX>(chart2.StockChartX1, -987654321.0, -987654321.0, -1, 65, 59);
				ChartSettingsPanel.ResetChartSeries<AxStockChartX>(chart2.StockChartX1, 247, 157);
			}
		}

		public void RibbonTweetTrades()
		{
			SetTweetTrades(this);
			EventHandler handler = backtest.ClickHandler;
			if (!ReferenceEquals(handler, null))
				handler(this, EventArgs.Empty);
		}

		public void RibbonFollowMe()
		{
			// Each call flips FollowMe, so two calls restore the previous state.
			FollowMe = !FollowMe;
			EventHandler handler = backtest.ClickHandler;
			if (!ReferenceEquals(handler, null))
				handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Returns false when there is no source chart, it is not ready, cloning fails or
		/// SetTimeFrame rejects the pair. Returns true when nothing needed changing or the change
		/// was applied.
		/// </summary>
		public bool RibbonChangeTimeframe(Periodicity p, Int32 interval)
		{
			if (ReferenceEquals(backtest.SourceChart, null))
				return false;
			if (!ChartOrder.IsReadyForHistoricalData<IChartSource>(backtest.SourceChart, 797, 835))
				return false;

			// The timeframe is set on the object returned by CloneChartSource, and that same
			// object is later passed to ChangeChartSelection.
			IChartSource cs = Resources.chartStrategy.CloneChartSource<IChartSource>(backtest.SourceChart, 189, 242) as IChartSource;
			if (ReferenceEquals(cs, null))
				return false;

			object per = DataEditorControl.FindPeriodicity<IChartSource>(cs, 495, 453);
			// If the current pair already matches p and interval, the method returns true early,
			// and no selection change or sync takes place.
			if (per is PeriodicityPair
				&& SeriesStyle.GetPeriodicity<PeriodicityPair>((PeriodicityPair)per, 953, 'ϩ') == p
				&& Charting.ParamEditorForm.GetInterval<PeriodicityPair>((PeriodicityPair)per, 387, 392) == interval)
				return true;

			PeriodicityPair np = new PeriodicityPair(p, @interval);
			if (cs.SetTimeFrame(np) == false)
				return false;

			// These two calls run only after SetTimeFrame succeeds, and both use the same p and
			// interval.
			ChangeChartSelection(cs, false);
			SyncChartSources(p, @interval);
			return true;
		}

		public void RibbonHZoomIn()
		{
			int firstRecord = IndexRangeEventArgs.GetFirstVisibleRecord<AxStockChartX>(StockChartX1, 306, 'ė');
			int visibleRecordCount = StrategySettingsForm.ReadRecordCount<AxStockChartX>(StockChartX1, 510, 'ǡ');
			// The view shrinks by 10 bars but never below 5. Example: with first=200 and 50
			// visible, 40 remain and first becomes 210, so the view ends at 250 as before. With 12
			// visible, 5 remain and first moves by 7.
			int remainingBars = visibleRecordCount - 10;
			if (remainingBars < 5)
				remainingBars = 5;
			firstRecord += visibleRecordCount - remainingBars;
			Resources.ctlSidebarAlerts.ScrollToRecord<AxStockChartX>(StockChartX1, firstRecord, 'Ʀ', 461);
			StockChartX1.VisibleRecordCount = remainingBars;
			StockChartX1.Update();
			// UpdateScrollFromChart follows each horizontal view change in this file.
			UpdateScrollFromChart();
		}

		public void RibbonHZoomOut()
		{
			Resources.ctlSidebarAlerts.ApplyChartView<AxStockChartX>(StockChartX1, 10, 256, 'ĺ');
			UpdateScrollFromChart();
		}

		public void RibbonVZoomIn()
		{
			OptimizeParameterForm.ZoomYAxis<AxStockChartX>(StockChartX1, 0, 'ʠ', 689);
		}

		public void RibbonVZoomOut()
		{
			SettingsPanel.ApplyScaleSettings<AxStockChartX>(StockChartX1, 0, 'G', 3);
		}

		public void RibbonZoomReset()
		{
			// A reset already under way makes this call return at once.
			if (UserEditing)
				return;

			int visibleRecordCount = StrategySettingsForm.ReadRecordCount<AxStockChartX>(StockChartX1, 557, 'ȳ');
			// The scroll target is 100 records before the visible count, floored at 0. For
			// example, 250 gives 150, while 80 gives 0.
			int remainingBars = visibleRecordCount - 100;
			if (remainingBars < 0)
				remainingBars = 0;

			UserEditing = true;
			SeriesStyle.AdjustYAxis<AxStockChartX>(StockChartX1, 0, 345, 329);
			Resources.ctlSidebarAlerts.ScrollToRecord<AxStockChartX>(StockChartX1, remainingBars, 'Ν', 1014);
			// ApplyScaleSettings receives the original visible count, not the clamped scroll
			// target.
			SettingsPanel.ApplyScaleSettings<AxStockChartX>(StockChartX1, visibleRecordCount, 'Ǳ', 434);
			StockChartX1.Update();
			UpdateScrollFromChart();
			UserEditing = false;
		}

		public void RibbonScrollLeft()
		{
			// Scrolls by one less than the visible record count. For example, 60 visible gives 59,
			// so one record of the old view stays on screen.
			StockChartX1.ScrollLeft(StrategySettingsForm.ReadRecordCount<AxStockChartX>(StockChartX1, 887, 'ͨ') - 1);
		}

		public void RibbonScrollRight()
		{
			StockChartX1.ScrollRight(StrategySettingsForm.ReadRecordCount<AxStockChartX>(StockChartX1, 16, '\u000F') - 1);
		}

		public void RibbonScrollTop()
		{
			SeriesStyle.AdjustYAxis<AxStockChartX>(StockChartX1, 0, 132, 149);
		}

		public void RibbonScrollBottom()
		{
			Resources.ctlSidebarAlerts.ApplyChartView<AxStockChartX>(StockChartX1, 0, 537, 'Ȣ');
		}

		public void RibbonScrollReset()
		{
			if (UserEditing)
				return;

			// Same sequence as RibbonZoomReset: it uses the same 100-record offset, the same floor
			// at 0 and the same UserEditing guard.
			int visibleRecordCount = StrategySettingsForm.ReadRecordCount<AxStockChartX>(StockChartX1, 755, '˭');
			int remainingBars = visibleRecordCount - 100;
			if (remainingBars < 0)
				remainingBars = 0;

			UserEditing = true;
			SeriesStyle.AdjustYAxis<AxStockChartX>(StockChartX1, 0, 852, 836);
			Resources.ctlSidebarAlerts.ScrollToRecord<AxStockChartX>(StockChartX1, remainingBars, '\u0007', 108);
			SettingsPanel.ApplyScaleSettings<AxStockChartX>(StockChartX1, visibleRecordCount, 'Ġ', 355);
			StockChartX1.Update();
			UpdateScrollFromChart();
			UserEditing = false;
		}

		public void RibbonManualZoom()
		{
			// IsManualZoom is set and listeners are notified before ZoomUserDefined starts.
			IsManualZoom = true;
			EventHandler dc = backtest.ClickHandler;
			if (!ReferenceEquals(dc, null))
				dc(this, EventArgs.Empty);
			StockChartX1.ZoomUserDefined();
		}

		public void RibbonExportData()
		{
			// Title goes through ReplaceText with a Regex built from ChartTitleFormat and an empty
			// replacement. That result is then combined with the current timestamp to form the
			// suggested file name in res3.
			object res2 = Properties.Resources.ReplaceText<Regex, string, string>(new Regex(Resources.chartStrategy.FormatMessage<string, object>(Resources.frmOrderCancelOrder.DecodeCachedString(0, 2L, 1442576452, 8), Resources.ctlSidebarAlerts.GetNameKey<string>(ChartTitleFormat, 'ȅ', 'ɝ'), 306, 'Ĭ')), this.Title, string.Empty, 495, 'Ǐ');

			DateTime now = ChartSettingsPanel2.CurrentTimestamp('Į', 'ś');
			object res3 = Resources.chartSignal.FormatText<string, object, object>(Resources.frmEditData.DecodeString(typeof(AlertsPanel.LoadAlertsClosure), 1554630342, 1), (string)res2, OrderSignalHandler.FormatDate<string>(ref now, Resources.frmOrderCancelOrder.DecodeCachedString(0, 14L, 1442576465, 5), 596, 600), 'Ϳ', '̽');

			string res = Globals.SaveDialog(Resources.chartStrategy.FormatMessage<string, object>(IndexRangeEventArgs.ResolveString(12, 3, 1836971371, 10L), Resources.ctlChartRibbon.GetStringSix(), 502, 'Ǩ'), brameDorFolders.exportedFolder, res3 as string);
			// A null or empty result from the dialog ends the command without saving.
			if (string.IsNullOrEmpty(res))
				return;

			// A failed save is reported through ShowTaskError instead of an exception.
			if (backtest.Series.SaveToFile(res) == false)
				beeDialogs.ShowTaskError(Resources.ctlChartRibbon.GetStringFive(), Resources.ctlChartRibbon.GetStringFour(), true, null);
		}

		public void RibbonImportNativeData()
		{
			string res = Resources.frmOrderCancelOrder.OpenDialogText<string, string, string>(Resources.chartStrategy.FormatMessage<string, object>(IndexRangeEventArgs.ResolveString(23, 8, 1836971360, 14L), Resources.ctlChartRibbon.GetStringSix(), 390, 'Ƙ'), brameDorFolders.exportedFolder, Resources.frmEditData.DecodeString(typeof(ExpertListControl.ExpertClosure), 1554630098, 4), 'ɢ', 512);
			if (ChartExtensions.IsStringEmpty<string>(res, 35, 101))
				return;

			// A path that does not exist is ignored without any message.
			if (File.Exists(res))
				ImportDataFromFile(res);
		}

		public void RibbonSelectBook()
		{
			if (SimpleBook)
			{
				// GridTab is the default, and OverviewTab is chosen when the chart panel text is
				// not empty.
				BaseItem selected = chartHost.GridTab;
				if (!ChartExtensions.IsStringEmpty<string>(chartHost.ChartPanel.GetText(), 182, 240))
					selected = chartHost.OverviewTab;
				Resources.frmObjectProperties.SetSelectedTab<SuperTabItem, SuperTabControl>(chartHost.TabStrip, selected as SuperTabItem, 'ɗ', 536);
			}
			else
			{
				SelectBook();
			}

			// Listeners are notified on both the SimpleBook path and the SelectBook path.
			EventHandler c = backtest.ClickHandler;
			if (!ReferenceEquals(c, null))
				c(this, EventArgs.Empty);
		}

		public void RibbonDiscussTradingRoom()
		{
			string discuss = GetTradingRoomName();
			// The command toggles: if a room name is set, the room is stopped and the name is
			// cleared. Otherwise the user picks a room, and an empty pick returns without
			// notifying.
			if (!ChartExtensions.IsStringEmpty<string>(discuss, 27, 93))
			{
				StopTradingRoom();
				discuss = string.Empty;
			}
			else
			{
				discuss = SelectTradingRoom();
				if (ChartExtensions.IsStringEmpty<string>(discuss, 280, 350))
					return;
			}

			// TradingRoomName becomes empty after a stop or the chosen name after a selection, and
			// only then are listeners notified.
			TradingRoomName = discuss;
			EventHandler c = backtest.ClickHandler;
			if (!ReferenceEquals(c, null))
				c(this, EventArgs.Empty);
		}
	}
}
