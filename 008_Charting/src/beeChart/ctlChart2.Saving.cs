/*
 * Handles the chart control's saving and report tasks: turning a backtest's recorded orders into a
 * report result, asking whether unsaved changes should be saved before closing, applying the
 * default colour theme, and saving the chart as a data file or image. The save prompt, the chart
 * save and both image saves all get their paths from the same save-file dialog helper, which
 * returns an empty string on cancel. The tab and activation handlers keep the book view's chart
 * source in step with which tab is shown and which chart is active.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using fenviLin;
using fenviLin.TradingObjects;
using calneVo;
using beeBook;
using zalneBex;
using beeScripts;
using beeUI;
using Charting;
using DataFeed;
using DevComponents.DotNetBar;
namespace beeChart
{
	public partial class ctlChart2 : UserControl
	{
		/// <summary>
		/// Adds one backtest result to cr built from this chart's own orders. A non-empty strategy
		/// name on the options panel or the chart panel hands the work to that panel's engine or
		/// optimizer instead. Those hand-offs happen before the null check on cr, so they run even
		/// when cr is null. Nothing is added when there is no source chart or no orders. The orders
		/// are sorted by close time and copied, then replayed over one series built from the source
		/// chart. A failure in the run is logged and shown, and leaves the collection unchanged.
		/// </summary>
		public virtual void CreateReportResults(CompleteReport cr)
		{
			if (backtest.SourceChart == null)
			{
				return;
			}
			if (!ChartExtensions.IsStringEmpty<string>(chartHost.OptionsPanel.GetStrategyName(), 97, 39))
			{
				chartHost.OptionsPanel.Engine.GenerateReport(cr);
				return;
			}
			if (!ChartExtensions.IsStringEmpty<string>(chartHost.ChartPanel.GetStrategyName(), 573, 635))
			{
				chartHost.ChartPanel.Optimizer.GenerateReport(cr);
				return;
			}
			if (cr == null)
			{
				return;
			}
			// The time frame is taken from the source chart's periodicity before the order count
			// is checked, so it is computed even when the method then returns.
			fenviLin.TimeFrame timeFrame = ChartExtensions.PeriodicityPairToTimeFrame(DataEditorControl.FindPeriodicity<IChartSource>(backtest.SourceChart, 984, 1010));
			if (backtest.Orders.Count < 1)
			{
				return;
			}
			try
			{
				List<Order> orders = new List<Order>();
				foreach (KeyValuePair<Guid, Order> pair in backtest.Orders.OrderBy(DateSelectorCache.Instance.GetOrderTimeClose))
				{
					orders.Add(new Order(pair.Value));
				}
				List<Serie> series = new List<Serie> { ChartExtensions.BuildSerieFromSource(backtest.Series, backtest.SourceChart) };
				// The tester gets copies of the orders and an empty parameter list, so the run
				// cannot change the backtest's own orders.
				BackTester backTester = new BackTester(beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(12, 0L, 1442577053, 7), 0d, 1d, series, orders, new List<Param>(), 0d);
				BackTestResults results = null;
				try
				{
					string symbolKey = ExportHelpers.GetSymbolKey<IChartSource>(backtest.SourceChart, 498, 'Ǹ');
					// The orders are replayed by execution, using the backtest's session id and
					// this chart's symbol key.
					results = OptimizeParameterForm.RunBackTest<BackTester, string, string>(backTester, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(15, 13L, 1442577052, 6), symbolKey, timeFrame, ItaretionMethod.ByExecutedOrders, backtest.SessionId, (BeckTestEngineOptions)7, 253, '\u008D');
				}
				catch (Exception ex)
				{
					results = null;
					beeOptimizationDialogManager.LogError<Exception, Logger>(beeChart.Resources.ctlSidebarBacktest.ResolveLogger(551, 'ȫ'), ex, 431, 488);
					MessageBox.Show(beeChart.Resources.frmStrategySettings.GetExtendedMessage<Exception>(ex, -1, 190, 245));
				}
				if (results != null)
				{
					cr.MyBackTestResultCollection.Add(results);
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
				MessageBox.Show(calneVo.Extensions.ExtendedMessage(ex, -1));
			}
		}
		/// <summary>
		/// The book view gets this chart's source only while the book tab is selected and
		/// isUpdating2 is set. Selecting any other tab clears the source. Selecting the book tab
		/// with the flag unset leaves it as it was.
		/// </summary>
		private void OnTabSelectedChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
		{
			SuperTabControl tabControl = sender as SuperTabControl;
			if (tabControl == null)
			{
				return;
			}
			if (ChartExtensions.GetSelectedTab<SuperTabControl>(tabControl, 'g', 85) == chartHost.BookTab)
			{
				if (isUpdating2)
				{
					beeOptimizationDialogManager.SetChartSource<ctlBook2, IChartSource>(chartHost.BookView, backtest.SourceChart, 518, 535);
				}
			}
			else
			{
				chartHost.BookView.ChartSource = null;
			}
		}
		/// <summary>
		/// Clears the book view's source and hides chartPanel whenever the chart is activated. The
		/// backtest click handler is raised only when the active-chart getter returns this control.
		/// </summary>
		private void OnActivated(object sender, EventArgs e)
		{
			beeOptimizationDialogManager.SetChartSource<ctlBook2, IChartSource>(chartHost.BookView, null, 938, 955);
			ChartSettingsPanel.ApplyVisibility<Control>(chartPanel, false, 'ʢ', 'ʙ');
			if (activeChartGetter?.Invoke() != this)
			{
				return;
			}
			backtest.ClickHandler?.Invoke(this, EventArgs.Empty);
		}
		private void OnTabItemClosed(object sender, SuperTabStripTabItemCloseEventArgs e)
		{
			// Sets the cancel flag on the close arguments first, then does the same clean-up as
			// OnActivated.
			beeChart.Resources.frmSelectChart.SetCancelFlag<CancelEventArgs>(e, true, 'ʲ', 'ˌ');
			beeOptimizationDialogManager.SetChartSource<ctlBook2, IChartSource>(chartHost.BookView, null, 483, 498);
			ChartSettingsPanel.ApplyVisibility<Control>(chartPanel, false, 'ǭ', 'ǖ');
			if (activeChartGetter?.Invoke() != this)
			{
				return;
			}
			backtest.ClickHandler?.Invoke(this, EventArgs.Empty);
		}
		/// <summary>
		/// Returns true when the caller may go on closing and false to keep the chart open. An
		/// unchanged chart always returns true. If there are pending orders, a two-button dialog is
		/// shown, and only result 100 returns true. Otherwise result 101 returns true, 100 saves
		/// first, 102 and 2 return false, and any other result returns true. Any exception also
		/// returns true.
		/// </summary>
		public bool QuerySaveChanges()
		{
			try
			{
				string title = Title;
				if (HasPendingOrders)
				{
					if (!OptimizationEstimateControl.IsChartChanged<AxStockChartX>(StockChartX1, 679, 'ʚ'))
					{
						return true;
					}
					return beeDialogs.ShowTaskDialog(beeChart.Resources.ctlChart.LocalizedText56(), beeChart.Resources.chartStrategy.FormatMessage<string, object>(beeChart.Resources.ctlChart.LocalizedText54(), title, 857, '͇'), new string[] { beeChart.Resources.ctlChart.LocalizedText57(), beeChart.Resources.ctlChart.LocalizedText55() }, null, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.ctlSidebarStrategy), 1554630110, 8), beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.beeOptimizationDialogManager), 1554630110, 8), false, beeChart.Resources.frmEditData.DecodeString(typeof(OrderSignalHandler.Callbacks), 1554630097, 7)) == 100;
				}
				if (!OptimizationEstimateControl.IsChartChanged<AxStockChartX>(StockChartX1, 738, '˟'))
				{
					return true;
				}
				int result = beeChart.Resources.DataManager.ShowTaskDialog<IWin32Window, string, string, string, string, string>(beeChart.Resources.ctlChart.LocalizedText15(), beeChart.Resources.chartStrategy.FormatMessage<string, object>(beeChart.Resources.ctlChart.LocalizedText13(), title, 998, 'ϸ'), new string[]
				{
					beeChart.Resources.chartStrategy.FormatMessage<string, object>(beeChart.Resources.ctlChart.LocalizedText14(), title, 674, 'ʼ'),
					beeChart.Resources.chartStrategy.FormatMessage<string, object>(beeChart.Resources.ctlChart.LocalizedText11(), title, 253, 'ã'),
					beeChart.Resources.chartStrategy.FormatMessage<string, object>(beeChart.Resources.ctlChart.LocalizedText12(), title, 402, 'ƌ')
				}, null, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.ctlOptimizationEstimate), 1554630110, 8), beeChart.Resources.frmEditData.DecodeString(typeof(CodeEventArgs), 1554630097, 7), false, beeChart.Resources.frmEditData.DecodeString(typeof(OrderSignalHandler.ChartContext), 1554630097, 7), 'Í', 131);
				if (result == 101)
				{
					return true;
				}
				if (result == 100)
				{
					// Passing an empty filter makes the dialog use the default chart filter and
					// propose Title as the file name.
					string fileName = SaveDialog(string.Empty, brameDorFolders.chartFolder);
					// Cancelling the save dialog keeps the chart open rather than closing without
					// saving.
					if (ChartExtensions.IsStringEmpty<string>(fileName, 672, 742))
					{
						return false;
					}
					try
					{
						SaveChart(fileName);
					}
					catch (Exception ex)
					{
						// A failed save refuses the close, so the unsaved changes are kept.
						Logger.Main.Error(ex);
						MessageBox.Show(calneVo.Extensions.ExtendedMessage(ex, -1));
						return false;
					}
					return true;
				}
				if (result == 102)
				{
					return false;
				}
				if (result == 2)
				{
					return false;
				}
				return true;
			}
			catch
			{
				return true;
			}
		}
		/// <summary>
		/// Reads the default theme template and converts each OLE colour before applying it to the
		/// chart. The shadow and volume colours go to series named from GetSymbol plus a suffix.
		/// Update at the end redraws the chart once, after every colour is set.
		/// </summary>
		public void UpdateChartColors()
		{
			ChartTemplate template = frmSelectChartGroup.LoadDefaultThemeTemplate('ǒ', 'ǧ');
			beeChart.Resources.Common.SetChartForeColor<AxStockChartX>(StockChartX1, beeChart.Resources.DataManager.ConvertOleColor(template.ForeColor, 531, 562), 565, 'Ɍ');
			IndexRangeEventArgs.ApplyChartColors<AxStockChartX>(StockChartX1, beeChart.Resources.DataManager.ConvertOleColor(template.GridColor, 175, 142), '˹', 672);
			SettingsPanel.SetUpColor<AxStockChartX>(StockChartX1, beeChart.Resources.DataManager.ConvertOleColor(template.UpTickColor, 203, 234), 782, 895);
			beeOptimizationDialogManager.SetDownColor<AxStockChartX>(StockChartX1, beeChart.Resources.DataManager.ConvertOleColor(template.DownTickColor, 644, 677), 172, 191);
			ChartExtensions.ApplyStockChartColors<AxStockChartX>(StockChartX1, beeChart.Resources.DataManager.ConvertOleColor(template.CandleUpOutline, 779, 810), 706, 661);
			beeChart.Resources.beeAnalyzerDialogManager.SetCandleColors<AxStockChartX>(StockChartX1, beeChart.Resources.DataManager.ConvertOleColor(template.CandleDownOutline, 190, 159), 651, 764);
			beeChart.Resources.beeAnalyzerDialogManager.SetCandleColors<AxStockChartX>(StockChartX1, beeChart.Resources.DataManager.ConvertOleColor(template.GradientTopColor, 1022, 991), 625, 521);
			StockChartX1.BackGradientBottom = System.Drawing.ColorTranslator.FromOle(template.GradientBottomColor);
			StockChartX1.set_SeriesColor(string.Concat(GetSymbol(), beeChart.Resources.frmOptimizeParameter.DecodeString(78271922, null, 4, '4')), (uint)template.ShadowColor);
			StockChartX1.PanelHeaderColor = System.Drawing.ColorTranslator.FromOle(template.SeparatorColor);
			StockChartX1.set_SeriesColor(string.Concat(GetSymbol(), SignalColorEditor.DecodeString(1, 1637666697, 13, 6L)), (uint)template.VolumeColor);
			StockChartX1.Update();
		}
		public string SaveDialog()
		{
			return SaveDialog(string.Empty, brameDorFolders.chartFolder);
		}
		/// <summary>
		/// An empty Filter selects the default chart filter and proposes Title plus a suffix as the
		/// file name. A given Filter leaves the proposed name empty. An empty Directory falls back
		/// to the root folder. Returns the chosen path, or an empty string if the dialog ends with
		/// anything but OK.
		/// </summary>
		public string SaveDialog(string Filter, string Directory)
		{
			string fileName;
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				beeChart.Resources.frmStrategySettings.SetFilter<string, FileDialog>(dialog, ChartExtensions.IsStringEmpty<string>(Filter, 247, 177) ? beeChart.Resources.chartStrategy.FormatMessage<string, object>(IndexRangeEventArgs.ResolveString(23, 3, 1836971211, 13L), beeChart.Resources.ctlChart.LocalizedText66(), 9, '\u0017') : Filter, 865, '̆');
				beeChart.Resources.ctlSidebarBacktest.SetDialogTitle<string, FileDialog>(dialog, beeChart.Resources.ctlChart.LocalizedText65(), 'ϰ', 'Ω');
				beeChart.Resources.beeOptimizationDialogManager.ConfigureFileDialog<FileDialog>(dialog, false, 502, 461);
				DataEditorControl.SetInitialDirectory<string, FileDialog>(dialog, ChartExtensions.IsStringEmpty<string>(Directory, 431, 489) ? brameDorFolders.rootFolder : Directory, 387, 459);
				dialog.FileName = ChartExtensions.IsStringEmpty<string>(Filter, 929, 999) ? Title + beeChart.Resources.frmOrderCancelOrder.DecodeString(771366427, 2, 28) : string.Empty;
				fileName = dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : string.Empty;
			}
			return fileName;
		}
		/// <summary>
		/// Asks for a path in the image folder with an image filter, so the proposed file name
		/// starts empty.
		/// </summary>
		public bool SaveChartImage()
		{
			string fileName = SaveDialog(beeChart.Resources.chartStrategy.FormatMessage<string, object>(SignalColorEditor.DecodeString(7, 1637666549, 4, 5L), beeChart.Resources.ctlChart.LocalizedText60(), 392, 'Ɩ'), brameDorFolders.imageFolder);
			return SaveChartImage(fileName);
		}
		/// <summary>
		/// Returns false for an empty name, or when the lower-cased name does not match the
		/// expected extension. The chart is written as a bitmap to a sibling path made from the
		/// first length minus four characters plus a new suffix. For "chart.png", with length 9,
		/// that keeps "chart". ConvertBMP then writes the requested file from that bitmap. Any
		/// exception is logged and returns false.
		/// </summary>
		public bool SaveChartImage(string fileName)
		{
			try
			{
				if (ChartExtensions.IsStringEmpty<string>(fileName, 316, 378))
				{
					return false;
				}
				if (!beeChart.Resources.ctlSidebarBacktest.TextMatches<string, string>(ControllerSelectionForm.GetLowerFileName<string>(fileName, 73, '\u0007'), beeChart.Resources.frmOptimizeParameter.DecodeString(78271778, null, 2, '\u008B'), 188, '±'))
				{
					return false;
				}
				string bitmapFile = beeChart.Resources.frmObjectProperties.ConcatStrings<string, string>(TradeParams.Slice<string>(fileName, 0, beeChart.Resources.frmSelectChartGroup.GetStringLength<string>(fileName, 957, 938) - 4, 908, 961), beeChart.Resources.frmOrderCancelOrder.DecodeString(771366403, 5, 10), 651, 687);
				StockChartX1.SaveChartBitmap(bitmapFile);
				ConvertBMP(bitmapFile, fileName);
				return true;
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
				return false;
			}
		}
	}
}
