/*
 * Draws a strategy's trades on the chart as buy, sell and exit symbols while tracking a running
 * position, and also starts backtests and passes script messages to the output log. ProcessTrades
 * has two paths. When DrawSignals is false, it resets position state, reads a quantity or an
 * amount from Settings, and rebuilds either from the open position or from the recorded Trades.
 * Otherwise it freezes the chart and replays each trade. Each trade updates PortfolioQuantity,
 * adds a symbol object and stores a matching ChartObjectSpec under a new key, and the chart is
 * unfrozen at the end.
 */
namespace Charting {
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

using fenviLin;
using calneVo;
using DataFeed;
using PrinoTec.EasyScript;

internal sealed partial class StrategyRunner : ChartStrategyBase {

    /// <summary>
    /// Clears OutputText and the alerts, then raises EventScriptPrint, so listeners see the empty
    /// output before the backtest writes anything new.
    /// </summary>
    private void RunBacktest(string symbolCode, string symbolName, string periodName, string currency, int quantity, double amount, TimeFrame timeFrame) {
        OutputText = string.Empty;
        strategyStatus.ClearAlerts();
        this.EventScriptPrint?.Invoke(this, EventArgs.Empty);

        // Runs after the clearing steps, so alerts from this run are not mixed with those of an
        // earlier run.
        signalState.ScriptRunner.BackTest2(strategyStatus, (BarSerieInterface)BarSeries, true, 0);
    }
}
partial class StrategyRunner {
    private void ShowMessage( string c) {
        beeChart.ctlChart2.AppendOutput(OutputLog, c);
    }

    private void OnScriptMessage(object c, ScriptMessageEventArgs e) {
        // The message is passed through the chart's Invoke as a one-element argument array, so
        // ShowMessage runs through the chart rather than directly on the event's caller.
        GetChart().Invoke(new ShowMessageDelegate(this.ShowMessage), new object[] { e.Message });
    }

    protected override double ProcessTrades(List<Trade> c) {
        // IsRunning and RunStarted are set before the Source check, so they also fire when the
        // method returns 0 for a chart without a source.
        IsRunning.Value = true;
        RunStarted?.Invoke(this, EventArgs.Empty);
        if (GetChart().Source == null) {
            return 0d;
        }

        // Rebuild path: state is reset and rebuilt from settings instead of from the trade list c.
        if (!DrawSignals) {
            strategyStatus.ClearAlerts();
            PortfolioQuantity.Value = 0d;
            HasPosition.Value = false;
            object position = beeChart.Resources.ctlSidebarExpert.GetOpenPosition(GetChart().Source, 'ã', 191);
            TimeFrame timeFrame = ChartExtensions.ToTimeFrame(GetChart().TimeFrame);
            // Only one of quantity and amount is filled and the other stays at -1. In quantity
            // mode a setting of 10 gives quantity 10 and amount -1; in any other mode the setting
            // goes to amount instead.
            int quantity = -1;
            double amount = -1d;
            if (CompletionEventArgs.GetQuantityMode(Settings, 'Ȉ', 608) != QuantityAmountMode.Quantity) {
                amount = ControlTextHelper.GetQuantityValue(Settings, 822, '̗');
            } else {
                quantity = (int)ControlTextHelper.GetQuantityValue(Settings, 984, 'Ϲ');
            }

            // Chooses the source of the rebuild: the chart's current open position plus the last
            // bar, or the stored Trades list.
            if (signalState.UseOpenPosition) {
                ProcessPosition(position as OpenPosition, timeFrame);
                LoadLastBar(ChartSymbolCode, ChartSymbolName, ChartPeriodName, signalState.Currency, quantity, amount);
            } else {
                ProcessTrades(ChartSymbolCode, ChartSymbolName, ChartPeriodName, signalState.Currency, quantity, amount, Trades, timeFrame);
            }

            CurrentScriptId.Value = ScriptId;
            // Exceptions from syncing, refreshing and unfreezing are ignored, so the status result
            // is still returned.
            try {
                SyncChartValues();
                RefreshChart();
                GetChart().StockChartX1.Freeze(false);
                GetChart().StockChartX1.Update();
            } catch {
            }
            return beeChart.Resources.frmObjectProperties.GetStatusResult(strategyStatus, '\u007F', 38);
        }

        // Drawing path: the position starts from zero and the chart stays frozen while symbols are
        // added, until the Freeze(false) after the loop.
        BalanceAmount = 0d;
        beeChart.ctlChart2.AppendOutput(OutputLog, beeChart.Resources.frmOptimizeParameter.FormatText(beeChart.Resources.chartStrategy.GetDrawingText(), CurrentScriptId.Value, GetChart().Title, 624, 553));
        GetChart().StockChartX1.Freeze(true);
        PortfolioQuantity.Value = 0d;
        GetChart().ClearManualOrdersSymbols();

        // PortfolioQuantity carries over from one trade to the next, so each change below depends
        // on all the earlier trades in c.
        foreach (Trade trade in c) {
            long record = trade.Record;
            double price = trade.Price;
            double quantity = trade.Quantity;
            double change = 0d;
            Color primaryColor = GetChart().SignalsStyle.ColorExitPrimary;
            Color secondaryColor = GetChart().SignalsStyle.ColorExitSecondary;
            Color exactColor = GetChart().SignalsStyle.ColorExitExact;
            string prefix = OptimizationEstimateControl.GetLookupString(636421836, 7, 12, null);
            // A new Guid for every trade keeps each symbol key distinct, even when two trades
            // share a record.
            Guid id = SignalColorEditor.CreateId(615, 608);
            string key = ChartSettingsControl.CombineText(prefix, id.ToString(), '͍', '͔');
            string text = string.Empty;
            STOCKCHARTXLib.SymbolType symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
            // The default bar price depends on the position before this trade: a long position
            // reads the bar through ReadBarValue, a flat or short one through GetBarPrice. Buy and
            // SellShort override this choice.
            object bar = OptimizationEstimateControl.GetBarItem(BarSeries, (int)record, 924, 983);
            double barPrice = price;
            if (bar is BarInterface) {
                if (PortfolioQuantity.Value > 0d) {
                    barPrice = ColorSchemePanel.ReadBarValue((BarInterface)bar, 'Η', 'Ͻ');
                } else {
                    barPrice = beeChart.Resources.chartBacktest.GetBarPrice(bar as BarInterface, 971, 'υ');
                }
            }

            switch (trade.Signal) {
                case SignalType.Buy:
                    barPrice = beeChart.Resources.chartBacktest.GetBarPrice(bar as BarInterface, 773, '̋');
                    text = SelectChartGroupForm.DecodeString(1757357015, typeof(beeChart.Properties.Resources), 2, null);
                    symbolType = STOCKCHARTXLib.SymbolType.soBuySymbolObject;
                    // change is the signed difference from the old position to the new target, not
                    // the bought amount: from -3 short, buying 5 gives change 8 and a position of
                    // 5.
                    change = quantity - PortfolioQuantity.Value;
                    PortfolioQuantity.Value = quantity;
                    ObjectCounter.Value = (int)record;
                    primaryColor = GetChart().SignalsStyle.ColorLongPrimary;
                    secondaryColor = GetChart().SignalsStyle.ColorLongSecondary;
                    exactColor = GetChart().SignalsStyle.ColorLongExact;
                    break;
                case SignalType.SellShort:
                    barPrice = ColorSchemePanel.ReadBarValue((BarInterface)bar, 'ĸ', 'Œ');
                    text = SelectChartGroupForm.DecodeString(1757356068, typeof(beeChart.Resources.ctlSidebarAlerts), 8, null);
                    symbolType = STOCKCHARTXLib.SymbolType.soSellSymbolObject;
                    // Mirrors Buy on the short side: from a long of 2, a SellShort of 5 gives
                    // change -7 and a position of -5.
                    change = -quantity - PortfolioQuantity.Value;
                    PortfolioQuantity.Value = -quantity;
                    ObjectCounter.Value = (int)record;
                    primaryColor = GetChart().SignalsStyle.ColorShortPrimary;
                    secondaryColor = GetChart().SignalsStyle.ColorShortSecondary;
                    exactColor = GetChart().SignalsStyle.ColorShortExact;
                    break;
                // Both exit kinds flatten the position: from a long of 4, change is -4 and the
                // position becomes 0.
                case SignalType.ExitAll:
                case SignalType.Exit:
                    text = ChartSettingsPanel.LookupString(1142325376, 13, 7);
                    symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
                    change = -PortfolioQuantity.Value;
                    PortfolioQuantity.Value = 0d;
                    break;
                // A positive quantity sells at most the current position: holding 3 and selling 5
                // gives sold 3, change -3 and position 0. A quantity of 0 or less sells the whole
                // position.
                case SignalType.Sell:
                    text = beeChart.Resources.ctlSidebarAlerts.GetText(933728269, 'ð', 15, 7);
                    if (trade.Quantity > 0d) {
                        double sold = trade.Quantity;
                        if (sold > PortfolioQuantity.Value) {
                            sold = PortfolioQuantity.Value;
                        }
                        change = -sold;
                        PortfolioQuantity.Value = PortfolioQuantity.Value - sold;
                    } else {
                        change = -PortfolioQuantity.Value;
                        PortfolioQuantity.Value = 0d;
                    }
                    symbolType = STOCKCHARTXLib.SymbolType.soExitLongSymbolObject;
                    break;
                // A positive quantity is capped by GetAbsolute of the current position before it
                // is added. A quantity of 0 or less flattens the position, so from -4 the change
                // is 4.
                case SignalType.BuyToCover:
                    text = OptimizationEstimateControl.GetLookupString(636421880, 8, 14, null);
                    if (trade.Quantity > 0d) {
                        double covered = trade.Quantity;
                        if (covered > LocalizationHelper.GetAbsolute(PortfolioQuantity.Value, 376, 'Ś')) {
                            covered = LocalizationHelper.GetAbsolute(PortfolioQuantity.Value, 992, 'ς');
                        }
                        change = covered;
                        PortfolioQuantity.Value = PortfolioQuantity.Value + covered;
                    } else {
                        change = -PortfolioQuantity.Value;
                        PortfolioQuantity.Value = 0d;
                    }
                    symbolType = STOCKCHARTXLib.SymbolType.soExitShortSymbolObject;
                    break;
                // TakeProfit, StopLoss and TrailingStop flatten the position and adjust the price
                // through AdjustPrice. Only the exact colour changes; the primary and secondary
                // colours keep their exit defaults.
                case SignalType.TakeProfit:
                    price = beeChart.Resources.ctlSidebarStrategy.AdjustPrice(GetChart().Source, price, 198, 'â');
                    text = OptimizationEstimateControl.GetLookupString(636421885, 3, 9, null);
                    symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
                    change = -PortfolioQuantity.Value;
                    PortfolioQuantity.Value = 0d;
                    exactColor = GetChart().SignalsStyle.ColorTakeProfitExact;
                    break;
                case SignalType.StopLoss:
                    price = beeChart.Resources.ctlSidebarStrategy.AdjustPrice(GetChart().Source, price, 342, 'Ų');
                    text = OptimizationPanel.ResolveString(3, 6, 708861951);
                    symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
                    change = -PortfolioQuantity.Value;
                    PortfolioQuantity.Value = 0d;
                    exactColor = GetChart().SignalsStyle.ColorStopLossExact;
                    break;
                case SignalType.TrailingStop:
                    price = beeChart.Resources.ctlSidebarStrategy.AdjustPrice(GetChart().Source, price, 829, '̙');
                    text = ChartSettingsPanel.LookupString(1142325435, 8, 4);
                    symbolType = STOCKCHARTXLib.SymbolType.soExitSymbolObject;
                    change = -PortfolioQuantity.Value;
                    PortfolioQuantity.Value = 0d;
                    exactColor = GetChart().SignalsStyle.ColorTrailingStopExact;
                    break;
            }

            // The label shows the trade's own quantity when it is non-zero, and otherwise the
            // computed change. An Exit with quantity 0 from a position of 4 shows -4. Prices are
            // formatted with the invariant culture.
            if (quantity != 0d) {
                text = text + quantity.ToString() + beeChart.Resources.ctlSidebarAlerts.GetText(933728501, 'Ä', 9, 6) + price.ToString(CultureInfo.InvariantCulture);
            } else {
                text = text + change.ToString() + beeChart.Resources.ctlSidebarAlerts.GetText(933728496, 'w', 17, 3) + price.ToString(CultureInfo.InvariantCulture);
            }

            // The symbol is placed at record + 1 on panel 0, and the colours are converted to OLE
            // values. The spec below stores the same values with the original Color objects.
            GetChart().StockChartX1.AddSymbolObjectExt(0, price, (int)record + 1, symbolType, key, text, barPrice, ColorTranslator.ToOle(primaryColor), ColorTranslator.ToOle(secondaryColor), ColorTranslator.ToOle(exactColor));
            ChartObjectSpec spec = new ChartObjectSpec();
            spec.Panel = 0;
            spec.Price = price;
            spec.Record = (int)record + 1;
            spec.SymbolType = symbolType;
            spec.Text = text;
            spec.BarPrice = barPrice;
            spec.PrimaryColor = primaryColor;
            spec.SecondaryColor = secondaryColor;
            spec.ExactColor = exactColor;
            // Stores the spec under the same key as the chart symbol, so the two can be matched
            // later.
            ChartObjects.Add(key, spec);
            // Keeps a copy of the trade made through the Trade constructor, not the instance from
            // c.
            signalState.LastTrade = new Trade(trade);
        }

        beeChart.ctlChart2.AppendOutput(OutputLog, string.Format(beeChart.Resources.chartStrategy.GetDrawnFormat(), GetChart().Title, CurrentScriptId.Value, c.Count));
        // The running position from the loop is replaced by strategyStatus.PortfolioQty. The
        // loop's value only drives the per-trade changes, labels and bar-price choice; the return
        // value comes from the status.
        PortfolioQuantity.Value = strategyStatus.PortfolioQty;
        HasPosition.Value = PortfolioQuantity.Value != 0d;
        CurrentScriptId.Value = ScriptId;
        // Calculations are cleared only when the status reports a flat position.
        if (!HasPosition.Value) {
            strategyStatus.ClearCalculations();
        }
        // As in the rebuild path, failures while refreshing or unfreezing are ignored, so the
        // quantity is still returned.
        try {
            SyncChartValues();
            RefreshChart();
            GetChart().StockChartX1.Freeze(false);
            GetChart().StockChartX1.Update();
        } catch {
        }
        return PortfolioQuantity.Value;
    }
}
}
