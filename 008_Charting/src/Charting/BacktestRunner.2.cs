/*
 * Runs a strategy backtest and turns the trades it produces into buy, sell and exit markers on the
 * chart. RunBacktest resets the error text and strategyStatus, raises BacktestStarting, and passes
 * strategyStatus and Bars to the tester. ProcessTrades is the override that receives the trade
 * list. With ShowSignals off, it resets the status and either processes the open position or
 * writes the trades. With ShowSignals on, it replays every trade on a frozen chart, keeps a
 * running signed position in gates.Position to size and place each marker, and records each marker
 * in SignalObjects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Charting
{
    internal sealed partial class BacktestRunner : ChartPanelBase
    {
        /// <summary>
        /// Sets gates.CurrentPrice to the close of the newest bar. With fewer than three bars it
        /// returns early and the previous price stays in place.
        /// </summary>
        private void UpdateCurrentPrice(string symbol, string exchange, string entryRule, string exitRule, int quantity, double amount)
        {
            if (this.Bars.Count < 3)
            {
                return;
            }
            DataFeed.BarInterface lastBar = this.Bars.Bar(this.Bars.Count - 1);
            double close = lastBar.Close;
            this.gates.CurrentPrice = close;
        }

        /// <summary>
        /// The error text and strategyStatus are cleared before BacktestStarting is raised, so
        /// handlers and the tester start from a clean state.
        /// </summary>
        private void RunBacktest(string symbol, string exchange, string entryRule, string exitRule, int quantity, double amount, fenviLin.TimeFrame timeFrame)
        {
            this.lastErrorText = string.Empty;
            this.strategyStatus.Reset();

            // Copying the event to a local before the null check means a handler that unsubscribes
            // between the check and the call cannot cause a null invocation.
            EventHandler<EventArgs> starting = this.BacktestStarting;
            if (starting != null)
            {
                starting(this, EventArgs.Empty);
            }

            this.gates.Tester.BackTest2(this.strategyStatus, this.Bars, true, 0);
        }

        private void AppendLog(string text)
        {
            beeChart.ctlChart2.AppendLog(this.LogControl, text);
        }

        /// <summary>
        /// Control.Invoke runs AppendLog on the chart control's thread and blocks the caller until
        /// the message has been written.
        /// </summary>
        private void OnScriptMessage(object sender, PrinoTec.EasyScript.ScriptMessageEventArgs e)
        {
            this.GetChart().Invoke(new MessageHandler(this.AppendLog), new object[] { e.Message });
        }

        /// <summary>
        /// Returns the position quantity left after processing. IsBusy is set and TradesProcessing
        /// is raised before the source check, so both happen even when the method returns 0 because
        /// the chart has no source.
        /// </summary>
        protected override double ProcessTrades(List<PrinoTec.EasyScript.Trade> c)
        {
            this.IsBusy.Value = true;
            EventHandler<EventArgs> processing = this.TradesProcessing;
            if (processing != null)
            {
                processing(this, EventArgs.Empty);
            }

            if (this.GetChart().Source == null)
            {
                return 0d;
            }

            // With signals hidden, no markers are drawn. Position, status and the closing flag are
            // reset, and the result comes from strategyStatus instead.
            if (!this.ShowSignals)
            {
                this.strategyStatus.Reset();
                this.gates.Position.Value = 0d;

                this.ClosingFlag.Value = false;
                object openPosition = this.GetChart().Source.OpenPosition;

                fenviLin.TimeFrame timeFrame = ChartExtensions.ToTimeFrame(this.GetChart().TimeFrame);
                // Only one of quantity and amount is filled, chosen by the settings mode, and the
                // other stays -1. For example, in Quantity mode a QuantityAmount of 10.7 gives
                // quantity 10, because the cast truncates, and amount stays -1.
                int quantity = -1;
                double amount = -1d;
                if (this.Settings.QuantityAmountMode == calneVo.QuantityAmountMode.Quantity)
                {
                    quantity = (int)this.Settings.QuantityAmount;
                }
                else
                {
                    amount = this.Settings.QuantityAmount;
                }

                if (this.hasSignals)
                {
                    this.ProcessPosition(openPosition as DataFeed.OpenPosition, timeFrame);
                    this.UpdateCurrentPrice(this.Symbol, this.gates.Exchange, this.openRule, this.closeRule, quantity, amount);
                }
                else
                {
                    this.WriteTrades(this.Symbol, this.gates.Exchange, this.openRule, this.closeRule, quantity, amount, this.trades, timeFrame);
                }

                this.CurrentName.Value = this.BaseName;
                // Any exception from the refresh or the chart update is swallowed, so the
                // portfolio quantity is still returned.
                try
                {
                    this.UpdateValues();
                    this.RefreshSignals();
                    this.GetChart().StockChartX1.Freeze(false);
                    this.GetChart().StockChartX1.Update();
                }
                catch
                {
                }

                return this.strategyStatus.PortfolioQty;
            }

            // With signals shown, the current price is zeroed and a start message is logged.
            // Markers are then added while the chart is frozen, and the chart is unfrozen and
            // updated after the loop.
            this.gates.CurrentPrice = 0d;
            beeChart.ctlChart2.AppendLog(this.LogControl, string.Format(beeChart.Resources.chartStrategy.GetStartMessage(), this.CurrentName.Value, this.GetChart().Title));

            this.GetChart().StockChartX1.Freeze(true);
            // The replay starts from a flat position. Positive values mean long and negative
            // values mean short.
            this.gates.Position.Value = 0d;
            this.GetChart().ClearManualOrdersSymbols();

            foreach (PrinoTec.EasyScript.Trade trade in c)
            {
                long record = trade.Record;
                double price = trade.Price;
                double tradeQuantity = trade.Quantity;
                double signedQuantity = 0d;

                // The exit colours are the defaults. Buy and Sell replace all three colours, and
                // the take-profit, stop-loss and trailing-stop cases replace only the exact
                // colour.
                Color primaryColor = this.GetChart().SignalsStyle.ColorExitPrimary;
                Color secondaryColor = this.GetChart().SignalsStyle.ColorExitSecondary;
                Color exactColor = this.GetChart().SignalsStyle.ColorExitExact;

                // A new Guid is appended so that each marker gets a distinct key, both on the
                // chart and in SignalObjects.
                string key = ReflectionHelper.GetText('l', 0, typeof(OcoOrderDialog), 1390856780) + Guid.NewGuid().ToString();
                string text = string.Empty;
                STOCKCHARTXLib.SymbolType symbolType = STOCKCHARTXLib.SymbolType.Exit_Symbol;
                DataFeed.BarInterface bar = this.Bars.Bar((int)record);

                // The marker position defaults to the trade price. When the bar exists, it uses
                // the bar's high while the position before this trade is long, and the low
                // otherwise.
                double markerPosition = price;
                if (bar != null)
                {
                    if (this.gates.Position.Value > 0d)
                    {
                        markerPosition = bar.High;
                    }
                    else
                    {
                        markerPosition = bar.Low;
                    }
                }

                switch (trade.Signal)
                {
                    case PrinoTec.EasyScript.SignalType.Buy:
                        markerPosition = bar.Low;
                        text = ResourceKeys.GetText('\u0010', 2032217255, 5);
                        symbolType = STOCKCHARTXLib.SymbolType.Buy_Symbol;
                        // signedQuantity is the change needed to reach a long position of
                        // tradeQuantity. For example, from -2 a Buy of 3 gives a change of 5 and a
                        // new position of 3.
                        signedQuantity = tradeQuantity - this.gates.Position.Value;
                        this.gates.Position.Value = tradeQuantity;
                        this.gates.LastEntryRecord.Value = (int)record;
                        primaryColor = this.GetChart().SignalsStyle.ColorLongPrimary;
                        secondaryColor = this.GetChart().SignalsStyle.ColorLongSecondary;
                        exactColor = this.GetChart().SignalsStyle.ColorLongExact;
                        break;

                    case PrinoTec.EasyScript.SignalType.Sell:
                        markerPosition = bar.High;
                        text = ParameterEditForm.DecodeString(5, 1473980271, null);
                        symbolType = STOCKCHARTXLib.SymbolType.Sell_Symbol;
                        // For example, from 2 a Sell of 3 gives a change of -5 and a new position
                        // of -3.
                        signedQuantity = -tradeQuantity - this.gates.Position.Value;
                        this.gates.Position.Value = -tradeQuantity;
                        this.gates.LastEntryRecord.Value = (int)record;
                        primaryColor = this.GetChart().SignalsStyle.ColorShortPrimary;
                        secondaryColor = this.GetChart().SignalsStyle.ColorShortSecondary;
                        exactColor = this.GetChart().SignalsStyle.ColorShortExact;
                        break;

                    case PrinoTec.EasyScript.SignalType.Exit:
                        text = ParameterInputDialog.ResolveText(1857344212, typeof(OptimizationProgressPanel), 6);
                        symbolType = STOCKCHARTXLib.SymbolType.Exit_Symbol;
                        // A plain exit flattens the position, and the change is its negation.
                        signedQuantity = -this.gates.Position.Value;
                        this.gates.Position.Value = 0d;
                        break;

                    case PrinoTec.EasyScript.SignalType.ExitLong:
                        text = ParameterInputDialog.ResolveText(1857344220, typeof(CalculationMarker), 6);
                        // A positive quantity is a partial exit capped at the current position.
                        // For example, from 5 an exit of 8 is cut to 5, giving a change of -5 and
                        // a position of 0. A quantity of zero or less closes the whole position.
                        if (trade.Quantity > 0d)
                        {
                            double exitQuantity = trade.Quantity;
                            if (exitQuantity > this.gates.Position.Value)
                            {
                                exitQuantity = this.gates.Position.Value;
                            }
                            signedQuantity = -exitQuantity;
                            this.gates.Position.Value = this.gates.Position.Value - exitQuantity;
                        }
                        else
                        {
                            signedQuantity = -this.gates.Position.Value;
                            this.gates.Position.Value = 0d;
                        }
                        symbolType = STOCKCHARTXLib.SymbolType.Exit_Long_Symbol;
                        break;

                    case PrinoTec.EasyScript.SignalType.ExitShort:
                        text = ReflectionHelper.GetText('\u0097', 5, typeof(beeChart.Resources.frmObjectProperties), 1390856760);
                        if (trade.Quantity > 0d)
                        {
                            // The cover is capped at the absolute short size. For example, from -4
                            // a cover of 3 gives a change of 3 and a position of -1, while a cover
                            // of 10 is cut to 4 and leaves the position at 0.
                            double coverQuantity = trade.Quantity;
                            if (coverQuantity > Math.Abs(this.gates.Position.Value))
                            {
                                coverQuantity = Math.Abs(this.gates.Position.Value);
                            }
                            signedQuantity = coverQuantity;
                            this.gates.Position.Value = this.gates.Position.Value + coverQuantity;
                        }
                        else
                        {
                            // A quantity of zero or less closes the whole short. For example, from
                            // -4 the change is +4 and the position becomes 0.
                            signedQuantity = -this.gates.Position.Value;
                            this.gates.Position.Value = 0d;
                        }
                        symbolType = STOCKCHARTXLib.SymbolType.Exit_Short_Symbol;
                        break;

                    case PrinoTec.EasyScript.SignalType.TakeProfit:
                        // Take-profit, stop-loss and trailing-stop prices are rounded by the data
                        // source before they are drawn and labelled, and each case keeps its own
                        // exact colour.
                        price = this.GetChart().Source.RoundPrice(price);
                        text = ColorSettingsPanel.ResolveString(null, typeof(beeChart.Properties.Settings), 1102898781, 3);
                        symbolType = STOCKCHARTXLib.SymbolType.Exit_Symbol;
                        signedQuantity = -this.gates.Position.Value;
                        this.gates.Position.Value = 0d;
                        exactColor = this.GetChart().SignalsStyle.ColorTakeProfitExact;
                        break;

                    case PrinoTec.EasyScript.SignalType.StopLoss:
                        price = this.GetChart().Source.RoundPrice(price);
                        text = ParameterEditForm.DecodeString(6, 1473979534, null);
                        symbolType = STOCKCHARTXLib.SymbolType.Exit_Symbol;
                        signedQuantity = -this.gates.Position.Value;
                        this.gates.Position.Value = 0d;
                        exactColor = this.GetChart().SignalsStyle.ColorStopLossExact;
                        break;

                    case PrinoTec.EasyScript.SignalType.TrailingStop:
                        price = this.GetChart().Source.RoundPrice(price);
                        text = ResourceKeys.GetText('j', 2032217304, 6);
                        symbolType = STOCKCHARTXLib.SymbolType.Exit_Symbol;
                        signedQuantity = -this.gates.Position.Value;
                        this.gates.Position.Value = 0d;
                        exactColor = this.GetChart().SignalsStyle.ColorTrailingStopExact;
                        break;

                    default:
                        break;
                }

                // The label shows the trade's own quantity when it is nonzero, otherwise the
                // computed change, followed by a resource separator and the price. The price is
                // formatted with the invariant culture, while the quantity uses the current
                // culture. For example, an Exit with quantity 0 from a position of 3 is labelled
                // with -3.
                if (tradeQuantity != 0d)
                {
                    text = text + tradeQuantity.ToString() + ResourceKeys.GetText('G', 2032217298, 5) + price.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    text = text + signedQuantity.ToString() + ResourceKeys.GetText('Æ', 2032217302, 1) + price.ToString(CultureInfo.InvariantCulture);
                }

                // The marker is drawn at record + 1 on panel 0. The AlignmentHelper stored under
                // the same key keeps a copy of every value passed to the chart.
                this.GetChart().StockChartX1.AddSymbolObjectExt(0, price, (int)record + 1, symbolType, key, text, markerPosition, ColorTranslator.ToOle(primaryColor), ColorTranslator.ToOle(secondaryColor), ColorTranslator.ToOle(exactColor));

                AlignmentHelper marker = new AlignmentHelper();
                marker.Panel = 0;
                marker.Price = price;
                marker.Record = (int)record + 1;
                marker.Symbol = symbolType;
                marker.Text = text;
                marker.Position = markerPosition;
                marker.PrimaryColor = primaryColor;
                marker.SecondaryColor = secondaryColor;
                marker.ExactColor = exactColor;
                this.SignalObjects.Add(key, marker);

                // LastTrade is overwritten on each pass, so after the loop it holds a copy of the
                // final trade.
                this.LastTrade = new PrinoTec.EasyScript.Trade(trade);
            }

            // The completion message includes the number of trades received.
            beeChart.ctlChart2.AppendLog(this.LogControl, string.Format(beeChart.Resources.chartStrategy.GetCompletedMessage(), this.GetChart().Title, this.CurrentName.Value, c.Count));

            // The running position from the loop is replaced by strategyStatus.PortfolioQty, so it
            // only guided marker sizes and labels. ClosingFlag is set when that quantity is
            // nonzero, and calculations are cleared only when the position is flat.
            this.gates.Position.Value = this.strategyStatus.PortfolioQty;
            this.ClosingFlag.Value = this.gates.Position.Value != 0d;
            this.CurrentName.Value = this.BaseName;
            if (!this.ClosingFlag.Value)
            {
                this.strategyStatus.ClearCalculations();
            }

            try
            {
                this.UpdateValues();
                this.RefreshSignals();
                this.GetChart().StockChartX1.Freeze(false);
                this.GetChart().StockChartX1.Update();
            }
            catch
            {
            }

            return this.gates.Position.Value;
        }
    }
}
