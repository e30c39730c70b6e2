/*
 * Replays a strategy backtest onto a chart and keeps the chart's signal markers and status in step
 * with it. GetChartControl clears the status, raises Starting and runs BackTest2 over barSeries.
 * RunBacktest has two paths, chosen by isRunning. When isRunning is false, it reads the order size
 * from the settings and feeds the scripts through one of two signal paths. Otherwise it walks the
 * trade list and tracks a running net position in netPosition. For each trade it draws a symbol
 * object on StockChartX1 and stores a matching SeriesStyle in signalEntries. Script messages reach
 * the chart status through AppendLog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using fenviLin;
using calneVo;
using DataFeed;
using PrinoTec.EasyScript;
using STOCKCHARTXLib;

namespace Charting;

internal sealed partial class OrderSignalHandler : BacktestChartPanel
{
	/// <summary>
	/// Starting is raised only after the status text and strategyStatus are reset, so handlers see
	/// a cleared state before BackTest2 runs on barSeries.
	/// </summary>
	private void GetChartControl(string strategyName, string symbol, string symbolName, string symbolType, int round, double accountValue, TimeFrame timeFrameToSave)
	{
		chartHost.StatusText = string.Empty;
		beeChart.Properties.Resources.ResetStrategyStatus(strategyStatus, 503, 415);

		Starting?.Invoke(this, EventArgs.Empty);

		chartHost.Script.BackTest2(strategyStatus, barSeries, true, 0);
	}

	private void AppendLog(string chartTitle)
	{
		beeChart.ctlChart2.RaiseStatusMessage(chart, chartTitle);
	}

	/// <summary>
	/// Does not call AppendLog directly: it wraps it in a ChartTextHandler delegate and passes it
	/// to Chart.Invoke with the event text.
	/// </summary>
	private void OnScriptMessage(object sender, PrinoTec.EasyScript.ScriptMessageEventArgs e)
	{
		ChartTextHandler action = AppendLog;
		Chart.Invoke(action, SettingsPanel.GetEventText(e, 302, 367));
	}

	/// <summary>
	/// Returns 0 when the chart has no Source. On the isRunning-false path it returns the
	/// GetPortfolioQty result. Otherwise it returns netPosition after it is reloaded from
	/// strategyStatus.PortfolioQty.
	/// </summary>
	protected override double RunBacktest(List<PrinoTec.EasyScript.Trade> tradeList)
	{
		// Started is raised before the Source check, so handlers get it even on the early return
		// of 0.
		beeChart.ctlStrategySettingsBrokerCosts.SetBoolValue(base.isRunning, true, 'ͧ', 795);
		Started?.Invoke(this, EventArgs.Empty);

		if (Chart.Source == null)
		{
			return 0.0;
		}

		if (!isRunning)
		{
			beeChart.Properties.Resources.ResetStrategyStatus(strategyStatus, 197, 173);
			beeChart.Properties.Resources.SetThreadSafeValue(netPosition, 0d, '\u0083', 130);
			beeChart.ctlStrategySettingsBrokerCosts.SetBoolValue(IsRunning, false, 'Á', 189);
			var openPosition = ChartOrder.FindOpenPosition(Chart.Source, '\u009B', 139);
			var timeFrameToSave = ChartExtensions.PeriodicityPairToTimeFrame(Chart.TimeFrame);
			// Only one of num and num2 is filled, depending on the quantity mode. The other stays
			// -1 as it goes to the signal methods: a fixed quantity is read into the int num,
			// anything else into the double num2.
			var num = -1;
			var num2 = -1.0;
			if (ProgressPanel2.GetQuantityMode(settings, 827, 878) == QuantityAmountMode.FixedQuantity)
			{
				num = (int)beeChart.Resources.frmSelectChart.ReadQuantityAmount(settings, 'Ȋ', 609);
			}
			else
			{
				num2 = beeChart.Resources.frmSelectChart.ReadQuantityAmount(settings, '̵', 862);
			}

			// With UseOpenPosition, the open position found on Chart.Source is processed first and
			// then CaptureClosePrice runs. Otherwise RunSignals gets the chart's Trades and the
			// time frame instead.
			if (chartHost.UseOpenPosition)
			{
				ProcessPositionOrder(openPosition, timeFrameToSave);
				CaptureClosePrice(chartHost.BuyScript, entrySignal, exitSignal, chartHost.CoverScript, num, num2);
			}
			else
			{
				RunSignals(chartHost.BuyScript, entrySignal, exitSignal, chartHost.CoverScript, num, num2, chartHost.Trades, timeFrameToSave);
			}

			strategyName.Value = statusMessage;
			try
			{
				RunAndReport();
				AssignPlToChart();
				beeChart.Properties.Resources.ConfigureStockChart(Chart.StockChartX1, false, 'Γ', 'ϊ');
				ChartSettingsPanel.ResetChartSeries(Chart.StockChartX1, 881, 795);
			}
			catch
			{
			}

			return beeChart.Resources.frmEditData.GetPortfolioQty(strategyStatus, 862, 'Ͳ');
		}

		// Before replaying, the running net position is reset to zero and the manual order symbols
		// are cleared, so each trade below starts from a flat position.
		lastClosePrice = 0d;
		beeChart.ctlChart2.RaiseStatusMessage(chart, beeChart.Resources.chartSignal.FormatText(beeChart.Resources.chartStrategy.GetResourceText34(), strategyName.Value, Chart.Title, '̠', '͢'));
		beeChart.Properties.Resources.ConfigureStockChart(Chart.StockChartX1, true, 'Ĭ', 'ŵ');
		beeChart.Properties.Resources.SetThreadSafeValue(netPosition, 0d, 'ρ', 960);
		Chart.ClearManualOrdersSymbols();

		// Trades that hit continue add no marker and no signalEntries item, and do not update
		// lastTrade. These are trades without a bar for their record, and EXIT_SHORT with a
		// quantity while net is long.
		foreach (var trade in tradeList)
		{
			var record = trade.Record;
			var price = trade.Price;
			var quantity = trade.Quantity;
			var orderQty = 0d;
			// The exit colours and the exit symbol type are the defaults. Only BUY, SELL and the
			// three stop-style cases replace them.
			var signalPrimaryColor = Chart.SignalsStyle.ColorExitPrimary;
			var signalSecondaryColor = Chart.SignalsStyle.ColorExitSecondary;
			var signalExactColor = Chart.SignalsStyle.ColorExitExact;
			// The marker key joins a prefix with the text of a new id from CreateGuid. The same
			// key is given to the chart symbol and to the signalEntries item, which links the two.
			var keyPrefix = beeChart.Resources.frmOptimizeParameter.DecodeString(78271595, null, 7, 'ú');
			var keyId = beeChart.Resources.ctlChartRibbon.CreateGuid(233, 'ê');
			var key = beeChart.Resources.frmObjectProperties.ConcatStrings(keyPrefix, keyId.ToString(), 916, 944);
			var stringY = string.Empty;
			var symbolType = SymbolType.soExitSymbolObject;
			var bar = ChartGroupForm.GetBarInterface(barSeries, record, 386, 'ǟ');
			var changeY = price;
			var barInterface = bar;
			if (barInterface == null)
			{
				continue;
			}

			// The default marker height is picked from the net position before this trade is
			// applied. A long position uses ReadBarValue, a flat or short one uses
			// ComputeBarValue. BUY and SELL then override this choice.
			if (beeChart.Resources.frmOrderCancelOrder.GetThreadSafeValue(netPosition, 717, 726) > 0d)
			{
				changeY = DataEditForm.ReadBarValue(barInterface, 135, 152);
			}
			else
			{
				changeY = beeChart.Resources.beeAnalyzerDialogManager.ComputeBarValue(barInterface, 125, '\u0018');
			}

			switch (trade.Signal)
			{
				case PrinoTec.EasyScript.SignalType.BUY:
					changeY = beeChart.Resources.beeAnalyzerDialogManager.ComputeBarValue(barInterface, 267, 'Ů');
					stringY = IndexRangeEventArgs.ResolveString(7, 6, 1836971093, 4L);
					symbolType = SymbolType.soBuySymbolObject;
					// orderQty is the change needed to reach the target position. For example,
					// with the net position at -2 and a Buy of 3, the order is 5 and the net
					// position becomes 3.
					orderQty = quantity - beeChart.Resources.frmOrderCancelOrder.GetThreadSafeValue(netPosition, 620, 631);
					beeChart.Properties.Resources.SetThreadSafeValue(netPosition, quantity, 'ͮ', 879);
					OptimizationEstimateControl.SetThreadSafeValue(barIndex, record, 454, 450);
					signalPrimaryColor = Chart.SignalsStyle.ColorLongPrimary;
					signalSecondaryColor = Chart.SignalsStyle.ColorLongSecondary;
					signalExactColor = Chart.SignalsStyle.ColorLongExact;
					break;

				case PrinoTec.EasyScript.SignalType.SELL:
					changeY = DataEditForm.ReadBarValue(barInterface, 715, 724);
					stringY = IndexRangeEventArgs.ResolveString(13, 8, 1836971088, 7L);
					symbolType = SymbolType.soSellSymbolObject;
					// The same rule for shorts: from +2, a Short of 3 gives an order of -5 and a
					// net position of -3.
					orderQty = -quantity - beeChart.Resources.frmOrderCancelOrder.GetThreadSafeValue(netPosition, 886, 877);
					beeChart.Properties.Resources.SetThreadSafeValue(netPosition, -quantity, 'Ͽ', 1022);
					OptimizationEstimateControl.SetThreadSafeValue(barIndex, record, 771, 775);
					signalPrimaryColor = Chart.SignalsStyle.ColorShortPrimary;
					signalSecondaryColor = Chart.SignalsStyle.ColorShortSecondary;
					signalExactColor = Chart.SignalsStyle.ColorShortExact;
					break;

				case PrinoTec.EasyScript.SignalType.EXIT:
					stringY = ControllerSelectionForm.LookupString('\u0085', 4, 1681117878);
					symbolType = SymbolType.soExitSymbolObject;
					orderQty = -beeChart.Resources.frmOrderCancelOrder.GetThreadSafeValue(netPosition, 58, 33);
					beeChart.Properties.Resources.SetThreadSafeValue(netPosition, 0d, 'ƙ', 408);
					break;

				// A sized long exit is capped at the current net position. For example, with net 5
				// and an exit of 8, sellQty becomes 5, the order is -5 and net ends at 0. A zero
				// quantity closes the whole position.
				case PrinoTec.EasyScript.SignalType.EXIT_LONG:
					stringY = beeChart.Resources.frmEditData.DecodeString(typeof(ChartGroupForm), 1554630010, 8);
					if (quantity > 0d)
					{
						var sellQty = quantity;
						if (sellQty > beeChart.Resources.frmOrderCancelOrder.GetThreadSafeValue(netPosition, 403, 392))
						{
							sellQty = beeChart.Resources.frmOrderCancelOrder.GetThreadSafeValue(netPosition, 308, 303);
						}

						orderQty = -sellQty;
						beeChart.Properties.Resources.SetThreadSafeValue(netPosition, beeChart.Resources.frmOrderCancelOrder.GetThreadSafeValue(netPosition, 19, 8) - sellQty, 'ò', 243);
					}
					else
					{
						orderQty = -beeChart.Resources.frmOrderCancelOrder.GetThreadSafeValue(netPosition, 55, 44);
						beeChart.Properties.Resources.SetThreadSafeValue(netPosition, 0d, 'j', 107);
					}

					symbolType = SymbolType.soExitLongSymbolObject;
					break;

				case PrinoTec.EasyScript.SignalType.EXIT_SHORT:
					stringY = IndexRangeEventArgs.ResolveString(12, 1, 1836971073, 12L);
					// A sized short exit is skipped while net is long. Otherwise the cover is
					// capped at the NormalizeQuantity of the net position and added to net. A zero
					// quantity instead sends the negated net, e.g. +3 for a net of -3, and sets
					// net to 0.
					if (quantity > 0d)
					{
						if (beeChart.Resources.frmOrderCancelOrder.GetThreadSafeValue(netPosition, 617, 626) > 0d) continue;
						var coverQty = quantity;
						if (coverQty > ChartOptionsForm.NormalizeQuantity(beeChart.Resources.frmOrderCancelOrder.GetThreadSafeValue(netPosition, 617, 626), 'Ï', 254))
						{
							coverQty = ChartOptionsForm.NormalizeQuantity(beeChart.Resources.frmOrderCancelOrder.GetThreadSafeValue(netPosition, 950, 941), 'r', 67);
						}

						orderQty = coverQty;
						beeChart.Properties.Resources.SetThreadSafeValue(netPosition, beeChart.Resources.frmOrderCancelOrder.GetThreadSafeValue(netPosition, 464, 459) + coverQty, ' ', 33);
					}
					else
					{
						orderQty = -beeChart.Resources.frmOrderCancelOrder.GetThreadSafeValue(netPosition, 330, 337);
						beeChart.Properties.Resources.SetThreadSafeValue(netPosition, 0d, 'Α', 912);
					}

					symbolType = SymbolType.soExitShortSymbolObject;
					break;

				// The stop loss, take profit and trailing stop cases all flatten the position.
				// They differ only in the label, the exact colour, and the price passed through
				// GetRoundedTick against Chart.Source.
				case PrinoTec.EasyScript.SignalType.STOP_LOSS:
					price = DataEditForm.GetRoundedTick(Chart.Source, price, 630, 517);
					stringY = beeChart.Resources.frmOptimizeParameter.DecodeString(78271615, null, 0, ':');
					symbolType = SymbolType.soExitSymbolObject;
					orderQty = -beeChart.Resources.frmOrderCancelOrder.GetThreadSafeValue(netPosition, 333, 342);
					beeChart.Properties.Resources.SetThreadSafeValue(netPosition, 0d, '½', 188);
					signalExactColor = Chart.SignalsStyle.ColorStopLossExact;
					break;

				case PrinoTec.EasyScript.SignalType.TAKE_PROFIT:
					price = DataEditForm.GetRoundedTick(Chart.Source, price, 502, 389);
					stringY = IndexRangeEventArgs.ResolveString(16, 8, 1836971078, 1L);
					symbolType = SymbolType.soExitSymbolObject;
					orderQty = -beeChart.Resources.frmOrderCancelOrder.GetThreadSafeValue(netPosition, 209, 202);
					beeChart.Properties.Resources.SetThreadSafeValue(netPosition, 0d, 'ʄ', 645);
					signalExactColor = Chart.SignalsStyle.ColorTakeProfitExact;
					break;

				case PrinoTec.EasyScript.SignalType.TRAILING_STOP:
					price = DataEditForm.GetRoundedTick(Chart.Source, price, 729, 682);
					stringY = ControllerSelectionForm.LookupString('Î', 3, 1681117881);
					symbolType = SymbolType.soExitSymbolObject;
					orderQty = -beeChart.Resources.frmOrderCancelOrder.GetThreadSafeValue(netPosition, 112, 107);
					beeChart.Properties.Resources.SetThreadSafeValue(netPosition, 0d, 'Ǒ', 464);
					signalExactColor = Chart.SignalsStyle.ColorTrailingStopExact;
					break;
			}

			// A zero trade quantity means no size was given, so the label shows the computed
			// orderQty. Otherwise it shows the trade's own quantity. The price is always written
			// with the invariant culture.
			if (quantity == 0d)
			{
				stringY = stringY + orderQty.ToString() + IndexRangeEventArgs.ResolveString(21, 2, 1836971048, 11L) + price.ToString(CultureInfo.InvariantCulture);
			}
			else
			{
				stringY = stringY + quantity.ToString() + IndexRangeEventArgs.ResolveString(19, 8, 1836971042, 0L) + price.ToString(CultureInfo.InvariantCulture);
			}

			// The symbol is placed at record + 1, and the same value is saved as Size in the
			// SeriesStyle below, so the stored entry matches the drawn marker.
			Chart.StockChartX1.AddSymbolObjectExt(0, price, record + 1, symbolType, key, stringY, changeY,
			  ColorTranslator.ToOle(signalPrimaryColor), ColorTranslator.ToOle(signalSecondaryColor), ColorTranslator.ToOle(signalExactColor));

			var seriesStyle = new SeriesStyle();
			seriesStyle.Position = 0;
			seriesStyle.Value = price;
			seriesStyle.Size = record + 1;
			seriesStyle.Symbol = symbolType;
			seriesStyle.Label = stringY;
			seriesStyle.Scale = changeY;
			seriesStyle.FillColor = signalPrimaryColor;
			seriesStyle.BorderColor = signalSecondaryColor;
			seriesStyle.TextColor = signalExactColor;
			signalEntries.Add(key, seriesStyle);

			lastTrade = new PrinoTec.EasyScript.Trade(trade);
		}

		beeChart.ctlChart2.RaiseStatusMessage(chart,
		  string.Format(beeChart.Resources.chartStrategy.GetResourceText30(), Chart.Title, strategyName.Value, tradeList.Count));
		// The net position tracked in the loop only sizes the markers. Here it is replaced by
		// strategyStatus.PortfolioQty, and IsRunning becomes true exactly when that quantity is
		// nonzero.
		netPosition.Value = strategyStatus.PortfolioQty;
		IsRunning.Value = netPosition.Value != 0d;
		strategyName.Value = statusMessage;
		// When the portfolio ends flat, the strategy calculations are cleared before the report is
		// run again.
		if (!IsRunning.Value)
		{
			strategyStatus.ClearCalculations();
		}

		try
		{
			RunAndReport();
			AssignPlToChart();
			// The chart is unfrozen and then updated, so the markers added in the loop become
			// visible together.
			Chart.StockChartX1.Freeze(false);
			Chart.StockChartX1.Update();
		}
		catch
		{
		}

		return netPosition.Value;
	}

    /// <summary>
    /// The name is applied with an as string cast, so any T0 other than string leaves the control's
    /// Name null. key1 and key2 are not read.
    /// </summary>
    internal static void SetControlName<T0, T1>(T1 control, T0 name, int key1, int key2) where T0 : class where T1 : System.Windows.Forms.Control
    {
        control.Name = name as string;
    }
}
