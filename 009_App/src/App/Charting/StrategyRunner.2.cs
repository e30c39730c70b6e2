/*
 * Seeds a strategy run with a position that is already open. It resets the order list, the status
 * and the engine position, then draws a long or short entry marker on the chart. It also stores
 * that marker's style and feeds the position into the status calculation as a trade. Last, it
 * appends a matching order, disables the strategy and reports a message through the chart. The
 * shared elapsedTicks value is written in the long/short branch before the marker, the trade and
 * the order read it, so that order of steps must hold.
 */
using System;
using System.Drawing;

using calneVo;

namespace App.Charting
{
    internal sealed partial class StrategyRunner : BacktestController2
    {
        /// <summary>
        /// Returns nothing, and when no chart is available it exits before changing any state.
        /// </summary>
        private void RecordOpenPosition(DataFeed.OpenPosition position, fenviLin.TimeFrame timeFrame)
        {
            // The calculator carries this runner and the chart, and its CalculateCost method is
            // later handed to the status calculation as the cost function.
            BrokerCostCalculator calculator = new BrokerCostCalculator();
            calculator.Owner = this;
            calculator.Chart = GetChart();
            // Without a chart, the orders, trade counter and engine position are left untouched.
            if (calculator.Chart == null)
            {
                return;
            }

            // Starts from a clean slate: no orders, status reset and trade counter zero, with the
            // engine position then set to the signed position quantity.
            Orders.Clear();
            miraFen.Resources.CtlPriceStyleCandlesFootprint.ResetStrategyStatus<PrinoTec.EasyScript.StrategyStatus>(GetStatus(), 243, 185);
            TradeCounter = 0;
            OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(engine.Position, position.Quantity, 'ʱ', 737);

            // Both branches below overwrite all three colors, so these exit colors never reach the
            // drawing.
            Color primaryColor = calculator.Chart.SignalsStyle.ColorExitPrimary;
            Color secondaryColor = calculator.Chart.SignalsStyle.ColorExitSecondary;
            Color exactColor = calculator.Chart.SignalsStyle.ColorExitExact;

            string namePrefix = miraFen.Resources.frmOptimizeParameter.DecodeString(26, 403852490, 5);
            // A fresh GUID in the name gives every call its own key in SignalItems.
            Guid id = ChartSettingsPanel3.CreateGuid(527, 525);
            string signalName = DoubleInputPanel.ConcatStrings<string, string>(namePrefix, id.ToString(), '\u0098', 237);

            string signalLabel = VolumeOverlayPanel.DecodeString(1340936081, '©', 6);
            // Entry price is the position's average price for the chart's effective order symbol,
            // and it is reused as marker offset, trade price and every order price.
            double entryPrice = miraFen.Resources.frmOrderCancelOrder.GetAveragePrice<DataFeed.OpenPosition, DataFeed.SymbolSelection>(position, calculator.Chart.EffectiveOrdersSymbol, 772, '̒');

            // The absolute value keeps the message positive for shorts, so a quantity of -3 is
            // shown as 3.
            double quantity = Math.Abs(position.Quantity);
            string message = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(
                quantity.ToString(),
                AreaStyleEditor.DecodeString(608904682, 5, '\u0080'),
                entryPrice.ToString(miraFen.Resources.frmOptimizeParameter.DecodeString(8, 403852341, 7), (IFormatProvider)DoubleInputPanel.GetCulture('Ȯ', 627)),
                356,
                271);

            // Takes the second-to-last bar, so with 100 bars the index is 98.
            DataFeed.BarInterface bar = OptimizationDialog.GetBarItem<DataFeed.BarSerieInterface>(BarSeries, miraFen.Forms.SubViews.ctlObjectPropertiesAlert.GetBarCount<DataFeed.BarSerieInterface>(BarSeries, '̞', 889) - 2, 812, 786) as DataFeed.BarInterface;
            // The close is only a starting value, because each branch replaces it with the bar's
            // low or high.
            double symbolPrice = ImbalanceStyleEditor.GetClose<DataFeed.BarInterface>(bar, 732, 687);

            StockChartDX.ObjectType objectType;
            PrinoTec.EasyScript.SignalType tradeSignal;
            fenviLin.SignalType orderSignal;

            // Only a strictly positive quantity counts as long, so zero as well as negative
            // quantities go to the short branch.
            if (position.Quantity > 0d)
            {
                signalLabel = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(signalLabel, ValueEventArgs.DecodeString(7, 1311280855, null, 14), message, 405, 510);
                message = DoubleInputPanel.ConcatStrings<string, string>(OptimizeParameterForm.DecodeText(1, 733481201, typeof(miraFen.ctlChart.OnGetCrosshairStatusDelegate)), message, '̀', 821);

                objectType = StockChartDX.ObjectType.SymbolSignalType1;
                // Long markers sit at the bar's low and short markers at its high.
                symbolPrice = ParameterOptionsPanel.GetLowPrice<DataFeed.BarInterface>(bar, 157, 211);
                tradeSignal = PrinoTec.EasyScript.SignalType.EnterLong;

                orderSignal = fenviLin.SignalType.BuyLong;
                // elapsedTicks gets the same count-minus-two index as the chosen bar, so with 100
                // bars it becomes 98.
                miraFen.Resources.frmOptimizeParameter.SetLongValue<ThreadSafeLong>(elapsedTicks, miraFen.Forms.SubViews.ctlObjectPropertiesAlert.GetBarCount<DataFeed.BarSerieInterface>(BarSeries, 'ʞ', 761) - 2, 257, 318);

                primaryColor = calculator.Chart.SignalsStyle.ColorLongPrimary;
                secondaryColor = calculator.Chart.SignalsStyle.ColorLongSecondary;
                exactColor = calculator.Chart.SignalsStyle.ColorLongExact;
            }
            else
            {
                signalLabel = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(signalLabel, AreaStyleEditor.DecodeString(608904370, 4, '\u0091'), message, 700, 727);
                message = DoubleInputPanel.ConcatStrings<string, string>(VolumeOverlayPanel.DecodeString(1340936167, 'Ù', 4), message, '{', 14);

                objectType = StockChartDX.ObjectType.SymbolSignalType2;
                symbolPrice = miraFen.Resources.ctlSidebarExpert.GetBarHigh<DataFeed.BarInterface>(bar, 948, 947);
                tradeSignal = PrinoTec.EasyScript.SignalType.EnterShort;

                orderSignal = fenviLin.SignalType.BuyShort;
                miraFen.Resources.frmOptimizeParameter.SetLongValue<ThreadSafeLong>(elapsedTicks, miraFen.Forms.SubViews.ctlObjectPropertiesAlert.GetBarCount<DataFeed.BarSerieInterface>(BarSeries, '\u0383', 996) - 2, 367, 336);

                primaryColor = calculator.Chart.SignalsStyle.ColorShortPrimary;
                secondaryColor = calculator.Chart.SignalsStyle.ColorShortSecondary;
                exactColor = calculator.Chart.SignalsStyle.ColorShortExact;
            }

            // The marker's period is elapsedTicks plus one, so 98 becomes 99.
            DoubleInputPanel.AddSymbolObject<string, StockChartDX.StockChartControl, string>(
                calculator.Chart.StockChartX1,
                0,
                entryPrice,
                (int)RenkoStyleEditor.GetLongValue<ThreadSafeLong>(elapsedTicks, 363, 'ŭ') + 1,
                objectType,
                signalName,
                signalLabel,
                symbolPrice,
                miraFen.Resources.chartStrategy.ConvertToD2DColor(primaryColor, 'Ϩ', 941),
                miraFen.Resources.chartStrategy.ConvertToD2DColor(secondaryColor, 'ʾ', 763),
                miraFen.Resources.chartStrategy.ConvertToD2DColor(exactColor, 'ʎ', 715),
                62,
                24);

            // The snapshot repeats the values just drawn, under the same signal name, with
            // symbolPrice stored in Width and the three colors mapped to fill, line and border.
            StyleSnapshot snapshot = new StyleSnapshot();
            snapshot.Level = 0;
            snapshot.Offset = entryPrice;
            snapshot.Period = (int)RenkoStyleEditor.GetLongValue<ThreadSafeLong>(elapsedTicks, 391, 'Ɓ') + 1;
            snapshot.ObjectKind = objectType;
            snapshot.Label = signalLabel;
            snapshot.Width = symbolPrice;
            snapshot.FillColor = primaryColor;
            snapshot.LineColor = secondaryColor;
            snapshot.BorderColor = exactColor;

            SignalItems.Add(signalName, snapshot);

            // Record uses elapsedTicks without the plus one, so it is one less than the drawn
            // period, 98 against 99.
            PrinoTec.EasyScript.Trade trade = new PrinoTec.EasyScript.Trade()
            {
                Date = miraFen.Resources.FrmColoredAreas.GetBarDate<DataFeed.BarInterface>(bar, 346, 'Ž'),
                Price = entryPrice,
                Quantity = Math.Abs(position.Quantity),
                Record = (int)RenkoStyleEditor.GetLongValue<ThreadSafeLong>(elapsedTicks, 87, 'Q'),
                Signal = tradeSignal
            };

            // Stays null unless the position has a second-currency quantity, and in that case the
            // trade gets the absolute value while the order gets it multiplied by a sign factor
            // taken from position.Quantity.
            double? secondCurrencyQuantity = null;
            if (position.QuantitySecondCurrency.HasValue)
            {
                trade.QuantityForPosition = new double?(Math.Abs(position.QuantitySecondCurrency.Value));
                secondCurrencyQuantity = new double?(VolumeOverlaySettingsForm.GetQuantitySign(position.Quantity, 209, 238) * trade.QuantityForPosition.Value);
            }

            // LastTrade is set before CalculateStep, so the engine already holds this trade while
            // the step runs.
            engine.LastTrade = trade;
            Func<double, double, double> costFunction = new Func<double, double, double>(calculator.CalculateCost);

            GetStatus().CalculateStep(trade, (DataFeed.BarSerieInterface)BarSeries, costFunction, chartSelection.SymbolSelection.PointValue, chartSelection.SymbolSelection.LotSize, -1);

            #region  Add order to list ...

            // Adding under a lock on this instance serializes with other code that locks on the
            // runner, whereas the earlier Orders.Clear runs outside the lock.
            lock (this)
            {
                // All four prices are the entry price, and the broker cost comes from the strategy
                // settings' BrokerCosts for the absolute quantity rather than from the calculator.
                fenviLin.TradingObjects.Order order = new fenviLin.TradingObjects.Order(
                    GetStrategyName(),
                    timeFrame,
                    0,
                    orderSignal,
                    bar.Date,
                    bar.Date,
                    calculator.Chart.EffectiveOrdersSymbol.Symbol,
                    entryPrice,
                    entryPrice,
                    entryPrice,
                    entryPrice,
                    Math.Abs(position.Quantity),
                    calculator.Chart.EffectiveOrdersSymbol.LotSize,
                    GetStrategySettings().BrokerCosts.Calculate(Math.Abs(position.Quantity), entryPrice, calculator.Chart.EffectiveOrdersSymbol.PointValue, calculator.Chart.EffectiveOrdersSymbol.LotSize),
                    calculator.Chart.EffectiveOrdersSymbol.PointValue,
                    (int)elapsedTicks.Value,
                    secondCurrencyQuantity);

                Orders.Add(order);
            }
            #endregion

            // The strategy is disabled once the open position has been recorded.
            SetStrategyEnabled(false);

            DataFeed.ChartSelection selection = calculator.Chart.GetChartSelection();

            // The message is sent through the chart's error event and combines the chart title
            // (symbol, periodicity, interval), the strategy name and the side-prefixed quantity
            // and price text.
            miraFen.ctlChart.RaiseErrorRaised(calculator.Chart, string.Format(miraFen.Resources.chartStrategy.LocalizedText29(), DataFeed.ChartSelection.GetChartTitle(selection.SymbolSelection.Name, selection.Periodicity, selection.Interval), GetStrategyName(), message));
        }
    }
}
