/*
 * Prepares and starts a backtest for the chart's strategy. It checks the chart and the inputs,
 * asks the user through task dialogs, reads four scripts, rebuilds the parameter collections from
 * the grid rows and writes each parameter value into the scripts. It then checks script
 * permissions and a data feed, and compares the chart's open position with the net quantity of the
 * passed trades. Once the parameter collections are cleared, every early return first restores
 * them from saved copies. It returns true only after building the status object and calling
 * RunBackTest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using fenviLin;
using calneVo;
using miraFen;
using jallaLix;
using beeScripts;
using beeUserFunctionManager;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using PrinoTec.EasyScript;

namespace App.Charting
{
	internal sealed partial class StrategyRunner : BacktestController2
	{
		/// <summary>
		/// Returns false without changing anything if the chart is missing, any of the three chart
		/// state checks is true, id fails the text check, the grid is null, or the user declines
		/// either of the first two dialogs; trades may be null.
		/// </summary>
		public override bool ValidateTrades(bool noresults, string id, SuperGridControl gridPerformanceCustomizations, List<Trade> trades)
		{
			ctlChart chart = GetChart();
			if (chart == null)
			{
				return false;
			}
			if (miraFen.Resources.ctlOptimizationEstimate.IsControlReady<Control>(chart, 'θ', 974)
				|| miraFen.Resources.ctlOptimizationEstimate.IsControlDisposing<Control>(chart, 'ʝ', 707)
				|| miraFen.Resources.beeOptimizationDialogManager.ReadThreadSafeBool<ThreadSafeBool>(chart.Closing, 360, 349))
			{
				return false;
			}
			if (ImbalanceStyleEditor.IsNullOrEmptyText<string>(id, 494, 415))
			{
				return false;
			}
			if (gridPerformanceCustomizations == null)
			{
				return false;
			}
			// When the strategy panel reports an active strategy, the user must answer 100 to
			// continue, and that strategy is then switched off with SetActive(false).
			if (!ImbalanceStyleEditor.IsNullOrEmptyText<string>(chart.chartHost.StrategyPanel.GetActiveStrategy(), 435, 450))
			{
				int answer = OptimizationForm.ShowTaskDialogWithOwner<string, string, IWin32Window, string, string, string>(
					miraFen.Resources.chartStrategy.LocalizedText03(),
					miraFen.Resources.chartStrategy.LocalizedText01(),
					new string[] { miraFen.Resources.chartStrategy.LocalizedText04(), miraFen.Resources.chartStrategy.LocalizedText02() },
					null,
					ValueEventArgs.DecodeString(7, 1311280771, null, 18),
					ValueEventArgs.DecodeString(4, 1311280768, null, 16),
					false,
					ValueEventArgs.DecodeString(7, 1311280771, null, 28),
					193, 255);
				// Any other answer, including closing the dialog, leaves before any field or
				// parameter has been changed.
				if (answer != 100)
				{
					return false;
				}
				chart.chartHost.StrategyPanel.SetActive(false);
			}
			// This second confirmation appears only for a run that keeps results (noresults false)
			// and only when GetStrategyName passes the text check.
			if (!noresults && !ImbalanceStyleEditor.IsNullOrEmptyText<string>(GetStrategyName(), 560, 577))
			{
				int answer = OptimizationForm.ShowTaskDialogWithOwner<string, string, IWin32Window, string, string, string>(
					miraFen.Resources.chartStrategy.LocalizedText37(),
					miraFen.Resources.chartStrategy.LocalizedText35(),
					new string[] { miraFen.Resources.chartStrategy.LocalizedText38(), miraFen.Resources.chartStrategy.LocalizedText36() },
					null,
					ValueEventArgs.DecodeString(5, 1311280769, null, 16),
					ValueEventArgs.DecodeString(8, 1311280780, null, 7),
					false,
					ValueEventArgs.DecodeString(5, 1311280769, null, 24),
					965, 1019);
				if (answer != 100)
				{
					return false;
				}
			}

			// Two scripts go into the orderSymbol and orderTag fields and two onto the engine; all
			// four are substituted, permission-checked and passed to the status object below.
			orderSymbol = miraFen.Resources.frmSelectChart.GetBuyScript<StrategyScript>(Script, 'ʸ', 733);
			engine.SellScript = ctlStrategySettingsBrokerCosts.GetSellScript<StrategyScript>(Script, '˟', '˃');
			orderTag = ColorSettingsPanel.GetExitLongScript<StrategyScript>(Script, 355, 335);
			engine.ExitShortScript = ColorSettingsPanel.GetExitShortScript<StrategyScript>(Script, '£', '·');

			// Copies are taken before clearing so the failure paths below can put back the
			// previous parameters.
			SortedDictionary<string, string> savedParameters = new SortedDictionary<string, string>(GetParameters());
			List<Param> savedParams = new List<Param>(Parameters);
			GetParameters().Clear();
			Parameters.Clear();

			// Name comes from cell 0 and value from cell 1; a row is skipped if it is null or if
			// either text fails the check. With duplicate names, the dictionary keeps the last
			// value, but Parameters gets one Param for every row.
			foreach (GridRow row in miraFen.Resources.frmSelectChart.GetGridRows<GridContainer>(ctlStrategySettingsBrokerCosts.GetPrimaryGridPanel<SuperGridControl>(gridPerformanceCustomizations, 'ˮ', 'ʢ'), 'ġ', 366))
			{
				if (row == null)
				{
					continue;
				}
				string name = PointAndFigureSettingsPanel.GetCellValue<GridCell>(PointAndFigureSettingsPanel.GetRowCells<GridRow>(row, 'δ', 936)[0], 534, 'Ȩ') as string;
				string value = PointAndFigureSettingsPanel.GetCellValue<GridCell>(PointAndFigureSettingsPanel.GetRowCells<GridRow>(row, '̳', 815)[1], 498, 'ǌ') as string;
				if (ImbalanceStyleEditor.IsNullOrEmptyText<string>(name, 1017, 904) || ImbalanceStyleEditor.IsNullOrEmptyText<string>(value, 971, 954))
				{
					continue;
				}
				GetParameters().AddOrUpdate(name, value, (key, oldValue) => value);
				Parameters.Add(new Param(name, string.Empty, 0d, 0d, 0d, false, value, string.Empty, CandlesStyleEditor.GetObjectType<object>(value, 880, 824)));
			}

			// Keys are applied longest first, so a longer name is replaced before a shorter name
			// it contains. For example, "Length2" goes before "Length" and "FastLen" before "Len",
			// so the shorter entry does not overwrite part of the longer name.
			foreach (KeyValuePair<string, string> parameter in GetParameters().OrderByDescending(pair => pair.Key.Length))
			{
				// The same key and value are applied to each of the four scripts in turn, so all
				// of them see the same substitutions.
				orderSymbol = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(orderSymbol, parameter.Key, parameter.Value, 875, 769);
				engine.SellScript = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(engine.SellScript, parameter.Key, parameter.Value, 39, 77);
				orderTag = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(orderTag, parameter.Key, parameter.Value, 663, 765);
				engine.ExitShortScript = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(engine.ExitShortScript, parameter.Key, parameter.Value, 376, 274);
			}

			// isActive is cleared first and then ORed across the four scripts, so a single script
			// whose search returns an index above zero is enough to turn the chart signal off.
			isActive = false;
			isActive |= OptimizationEstimateControl.IndexOfString<string, string>(orderSymbol, OptimizeParameterForm.DecodeText(0, 733481208, typeof(DateTimeEx)), 825, 773) > 0;
			isActive |= OptimizationEstimateControl.IndexOfString<string, string>(engine.SellScript, OptimizeParameterForm.DecodeText(1, 733481209, typeof(ctlChart.EmptyHolder)), 343, 363) > 0;
			isActive |= OptimizationEstimateControl.IndexOfString<string, string>(orderTag, OptimizeParameterForm.DecodeText(6, 733481214, typeof(OrderSettings)), 617, 597) > 0;
			isActive |= OptimizationEstimateControl.IndexOfString<string, string>(engine.ExitShortScript, OptimizeParameterForm.DecodeText(4, 733481212, typeof(ChartSettingsControl)), 432, 396) > 0;
			if (isActive)
			{
				SetChartSignal(false);
			}

			// BarSeries is assigned before the checks below and is not put back if one of them
			// fails.
			TimeFrame timeFrame = ChartSelectionExtensions.ToTimeFrame(chart.GetChartSelection());
			BarSeries = chart.GetDataFromChart();

			// The checks short-circuit, so scripts after the first rejected one are not checked.
			// On failure the dictionary is refilled from the saved copy and Parameters is replaced
			// with a new list built from the saved one.
			if (!CheckUserPermission(orderSymbol) || !CheckUserPermission(engine.SellScript) || !CheckUserPermission(orderTag) || !CheckUserPermission(engine.ExitShortScript))
			{
				GetParameters().Clear();
				foreach (KeyValuePair<string, string> pair in savedParameters)
				{
					GetParameters().AddOrUpdate(pair.Key, pair.Value, (key, oldValue) => pair.Value);
				}
				Parameters = new List<Param>(savedParams);
				return false;
			}

			// The feed is looked up from the chart's effective orders symbol; a null result
			// restores the parameters and leaves engine.DataFeed null.
			engine.DataFeed = StrategyOrderPanel.FindDataFeed<SymbolSelection>(chart.EffectiveOrdersSymbol, 799, 777);
			if (engine.DataFeed == null)
			{
				GetParameters().Clear();
				foreach (KeyValuePair<string, string> pair in savedParameters)
				{
					GetParameters().AddOrUpdate(pair.Key, pair.Value, (key, oldValue) => pair.Value);
				}
				Parameters = new List<Param>(savedParams);
				return false;
			}

			// openPosition is read without a null check and is used only when strategy settings
			// exist.
			OpenPosition openPosition = chart.GetOpenPosition();
			isActive2 = false;
			// isActive2 becomes true only if the user picks 100 in the position mismatch dialog.
			if (HasStrategySettings())
			{
				// Buy adds and Sell subtracts the computed quantity, None and Alert are ignored,
				// and quantities below double.Epsilon are skipped. Any other signal resets the
				// total to 0, and summing continues after it. Example: Buy 3, Sell 1, Buy 2 gives
				// 4; a trade with another signal after those makes it 0.
				double netQuantity = 0d;
				if (trades != null)
				{
					foreach (Trade trade in trades)
					{
						if (trade == null)
						{
							continue;
						}
						double quantity = miraFen.Resources.chartSignal.ComputeAbsoluteValue(trade.Quantity, 757, 'ʩ');
						if (quantity < double.Epsilon)
						{
							continue;
						}
						switch (trade.Signal)
						{
						case SignalType.None:
						case SignalType.Alert:
							break;
						case SignalType.Buy:
							netQuantity += quantity;
							break;
						case SignalType.Sell:
							netQuantity -= quantity;
							break;
						default:
							netQuantity = 0d;
							break;
						}
					}
				}

				// If the open position differs from the net by more than double.Epsilon, the user
				// chooses among three answers. With an open position of 5 and a net of 4, this
				// dialog is shown.
				if (miraFen.Resources.chartSignal.ComputeAbsoluteValue(openPosition.Quantity - netQuantity, 200, '\u0094') > double.Epsilon)
				{
					int answer = OptimizationForm.ShowTaskDialogWithOwner<string, string, IWin32Window, string, string, string>(
						miraFen.Resources.chartStrategy.LocalizedText26(),
						IntrabarsVolumeEditor.FormatLabel<object, string>(miraFen.Resources.chartStrategy.LocalizedText23(), chart.Title, 787, '̠'),
						new string[] { miraFen.Resources.chartStrategy.LocalizedText24(), miraFen.Resources.chartStrategy.LocalizedText25(), miraFen.Resources.chartStrategy.LocalizedText22() },
						null,
						ValueEventArgs.DecodeString(6, 1311280770, null, 25),
						ValueEventArgs.DecodeString(2, 1311280774, null, 10),
						false,
						ValueEventArgs.DecodeString(4, 1311280768, null, 16),
						408, 422);
					if (answer == 100)
					{
						isActive2 = true;
					}
					// Answer 102 cancels the run: the parameters are restored and the data feed
					// set earlier is cleared again. Any answer other than 100 or 102 continues
					// with isActive2 false.
					if (answer == 102)
					{
						GetParameters().Clear();
						foreach (KeyValuePair<string, string> pair in savedParameters)
						{
							GetParameters().AddOrUpdate(pair.Key, pair.Value, (key, oldValue) => pair.Value);
						}
						Parameters = new List<Param>(savedParams);
						engine.DataFeed = null;
						return false;
					}
				}
				else
				{
					// The positions agree. Answer 101 turns the chart signal off and sets the mode
					// combo box to index 0; answer 102 cancels the same way as above.
					int answer = OptimizationForm.ShowTaskDialogWithOwner<string, string, IWin32Window, string, string, string>(
						miraFen.Resources.chartStrategy.LocalizedText28(),
						IntrabarsVolumeEditor.FormatLabel<object, string>(miraFen.Resources.chartStrategy.LocalizedText19(), chart.Title, 924, 'ί'),
						new string[] { miraFen.Resources.chartStrategy.LocalizedText27(), miraFen.Resources.chartStrategy.LocalizedText21(), miraFen.Resources.chartStrategy.LocalizedText18() },
						null,
						ValueEventArgs.DecodeString(4, 1311280768, null, 21),
						ValueEventArgs.DecodeString(0, 1311280772, null, 4),
						false,
						ValueEventArgs.DecodeString(8, 1311280780, null, 4),
						578, 636);
					if (answer == 101)
					{
						SetChartSignal(false);
						miraFen.Resources.frmEditData.ApplySelectedIndex<ListControl>(chart.chartHost.SignalToolbar.ModeComboBox, 0, 520, 'Ɏ');
					}
					if (answer == 102)
					{
						GetParameters().Clear();
						foreach (KeyValuePair<string, string> pair in savedParameters)
						{
							GetParameters().AddOrUpdate(pair.Key, pair.Value, (key, oldValue) => pair.Value);
						}
						Parameters = new List<Param>(savedParams);
						engine.DataFeed = null;
						return false;
					}
				}
			}

			engine.Trades = trades;
			// The flag passed to RunBacktest is true when GetStrategyName passes the text check,
			// the same test used for the second dialog.
			RunBacktest(!ImbalanceStyleEditor.IsNullOrEmptyText<string>(GetStrategyName(), 558, 607));
			chartSelection = new ChartSelection(chart.ChartSelection);
			OrderSettings.ApplyDontShowAgain<frmSignalNotification>(notificationForm, false, 120, 122);

			// -1 marks whichever of quantity or amount goes unused. In the default mode the value
			// is cast to int, which truncates toward zero, so 2.7 becomes 2.
			int orderQuantity = -1;
			double orderAmount = -1d;
			if (ChartSettingsForm.GetQuantityAmountMode<StrategySettings>(GetStrategySettings(), 715, 'ˇ') == default(QuantityAmountMode))
			{
				orderQuantity = (int)StrategySettingsControl.GetQuantityAmount<StrategySettings>(GetStrategySettings(), 458, 474);
			}
			else
			{
				orderAmount = StrategySettingsControl.GetQuantityAmount<StrategySettings>(GetStrategySettings(), 109, 125);
			}

			// GetChart is called again here and a null result falls back to the default engine
			// type, yet the arguments still come from the chart read at the start.
			ctlChart currentChart = GetChart();
			SymbolSelection symbolSelection = currentChart != null ? currentChart.SymbolSelection : null;
			StrategyEngineType engineType = symbolSelection != null ? symbolSelection.StrategyEngine : default(StrategyEngineType);
			// Only the CryptoCurrencies engine type gets the crypto status class; every other type
			// gets StrategyStatus.
			if (engineType == StrategyEngineType.CryptoCurrencies)
			{
				SetStatus(new StrategyStatusCryptoCurrencies(orderSymbol, engine.SellScript, orderTag, engine.ExitShortScript, chart.ChartSelection, chart.EffectiveOrdersSymbol, GetStrategySettings(), UserFunctionManager.Instance));
			}
			else
			{
				SetStatus(new StrategyStatus(orderSymbol, engine.SellScript, orderTag, engine.ExitShortScript, chart.ChartSelection, chart.EffectiveOrdersSymbol, GetStrategySettings(), UserFunctionManager.Instance));
			}

			// Orders are copied onto the status only when the settings and their orders are both
			// non-null.
			if (GetChart().StrategySettings != null && GetChart().StrategySettings.Orders != null)
			{
				GetStatus().orders = GetChart().StrategySettings.Orders;
			}

			// isCancelled is true only if isActive2 is false, there are no trades (null or empty),
			// and ShowBacktestSignals is on. Example: null trades, isActive2 false, signals shown
			// gives true; any one trade gives false.
			isCancelled = !isActive2 && (trades == null || trades.Count < 1);
			isCancelled &= GetStrategySettings().ShowBacktestSignals;
			IsActive.Value = false;
			statusText = id;
			// The substituted scripts, the quantity or amount and the time frame read earlier
			// start the run, and only this path returns true.
			RunBackTest(orderSymbol, engine.SellScript, orderTag, engine.ExitShortScript, orderQuantity, orderAmount, timeFrame);
			return true;
		}
	}
}
