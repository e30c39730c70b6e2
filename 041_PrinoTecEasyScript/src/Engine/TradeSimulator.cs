/*
 * Simulates one signed position for a scripted strategy. The Open, Close, Select and Route methods
 * turn a signal, an optional tick and a script variable into a Trade through CreateTrade.
 * ApplyTrade then passes that Trade to TryExecuteTrade, which moves the position, and books any
 * realized result. Margin holds the signed position amount (positive long, negative short, zero
 * flat), and Exposure holds the matching signed quantity; AvailableCapital and Capital return
 * them. CreateTrade reads the state before the trade is applied, because zero-amount exits, cover
 * sizing and slippage direction all come from the current position. After each trade, ApplyTrade
 * updates the dates and indices and, while a position stays open, values it against the current
 * bar.
 */
using calneVo;
using DataFeed;
using System;
using System.Collections.Generic;
using PrinoTec.EasyScript;

namespace Engine
{
    internal sealed partial class TradeSimulator : TradeSimulator2
    {
        #region Properties

        /// <summary>
        /// Signed quantity of the open position, returned by Capital. It is set to the amount
        /// divided by the entry price when a position opens or reverses, moves by each trade's
        /// Quantity on partial exits and adds, and is zero when flat.
        /// </summary>
        protected double Exposure;
        /// <summary>
        /// Signed amount of the open position, returned by AvailableCapital and used throughout as
        /// the position's direction: positive long, negative short, and flat when its magnitude is
        /// below double.Epsilon.
        /// </summary>
        protected double Margin;

        public override double Capital()
        {
            return Exposure;
        }
        protected override void SetCapital(double value)
        {
            Exposure = value;
        }

        public override double AvailableCapital()
        {
            return Margin;
        }
        protected override void UpdateCapital(double value)
        {
            Margin = value;
        }

        public override void Reset()
        {
            base.Reset();
            // Both fields are zeroed after the base reset, so AvailableCapital reports flat and
            // the next BUY or SELL opens a fresh position with a new entry value.
            Exposure = Margin = 0.0;
        }

        #endregion

        #region Add

        /// <summary>
        /// The snapshot below is taken first because closed quantity, realized profit and the index
        /// updates all compare the state before and after TryExecuteTrade.
        /// </summary>
        public override void ApplyTrade(Trade trade, BarSerieInterface bars, Func<double, double, double> commissionCalculationDelegate, double fixedCommission, double percentCommission, int record = -1)
        {
            double previousAvailable = AvailableCapital();
            double previousCapital = Capital();
            double previousEntryValue = EntryValue();
            double closedQuantity;
            double profitLoss;

            if (TryExecuteTrade(trade, commissionCalculationDelegate, fixedCommission, percentCommission))
            {
                // Realized profit only arises when a position was open before the trade; opening
                // from flat books nothing.
                if (Math.Abs(previousAvailable) > double.Epsilon)
                {
                    // Four cases follow: a long shrinking but still long, a long closed or
                    // reversed, and the same two for a short. closedQuantity keeps the sign of the
                    // closed side, e.g. a short at Capital -100 trimmed to -60 gives -40. Adds on
                    // the same side leave it zero.
                    closedQuantity = 0.0;

                    if (previousAvailable > 0.0 && AvailableCapital() > 0.0 && AvailableCapital() < previousAvailable)
                    {
                        closedQuantity = previousCapital - Capital();
                    }
                    if (previousAvailable > 0.0 && AvailableCapital() <= 0.0)
                    {
                        // On a close or reversal the whole previous quantity counts as closed; the
                        // new side of a reversal is not part of it.
                        closedQuantity = previousCapital;
                    }
                    if (previousAvailable < 0.0 && AvailableCapital() < 0.0 && AvailableCapital() > previousAvailable)
                    {
                        closedQuantity = previousCapital - Capital();
                    }
                    if (previousAvailable < 0.0 && AvailableCapital() >= 0.0)
                    {
                        closedQuantity = previousCapital;
                    }

                    if (Math.Abs(closedQuantity) > double.Epsilon)
                    {
                        // Priced against the entry value from before the trade, since
                        // TryExecuteTrade resets or averages it.
                        profitLoss = TradeSimulator2.CalculateProfit(closedQuantity, previousEntryValue, trade.Price, fixedCommission, percentCommission);
                        TradeResults.Add(profitLoss);
                        NetProfit += profitLoss;
                    }
                }
            }

            // This bookkeeping runs whether or not TryExecuteTrade executed the trade.
            switch (trade.Signal)
            {
                case SignalType.BUY:
                case SignalType.SELL:
                    SetRiskAmount(trade.Price);
                    SetEntryDate(trade.Date);
                    SetSignalRecord(trade.Record);
                    break;
                case SignalType.EXIT:
                case SignalType.EXIT_LONG:
                case SignalType.EXIT_SHORT:
                case SignalType.STOP_LOSS:
                case SignalType.TAKE_PROFIT:
                case SignalType.TRAILING_STOP:
                    SetExitDate(trade.Date);
                    SetLastRecord(trade.Record);
                    break;
            }

            // Opening a long from flat first passes the increment test below and is then reset to
            // ExitIndex 1 with EntryIndex set to trade.Record. Adding or trimming while long
            // counts up 1, 2, 3, a reversal resets to 1, and going flat zeros both. A trade that
            // changed nothing while a position is open still increments ExitIndex.
            if (Math.Abs(AvailableCapital()) < double.Epsilon)
            {
                SetExitIndex(0);
                SetEntryIndex(0);
            }
            if (previousAvailable >= 0.0 && AvailableCapital() > 0.0)
            {
                SetExitIndex(ExitIndex() + 1);
            }
            if (previousAvailable <= 0.0 && AvailableCapital() < 0.0)
            {
                SetExitIndex(ExitIndex() + 1);
            }
            if (previousAvailable >= 0.0 && AvailableCapital() < 0.0)
            {
                SetExitIndex(1);
                SetEntryIndex(trade.Record);
            }
            if (previousAvailable <= 0.0 && AvailableCapital() > 0.0)
            {
                SetExitIndex(1);
                SetEntryIndex(trade.Record);
            }

            // With no bars, a flat position or no recorded entry date, the open-position figures
            // are cleared and no valuation is done.
            if (bars == null || Math.Abs(AvailableCapital()) < double.Epsilon || EntryDate() == DateTime.MinValue)
            {
                this.SetPositionSize(0.0);
                SetEquity(0.0);
                SetRealizedPnl(0.0);
                return;
            }

            // The open position is valued at the close of the bar at record when one is given,
            // otherwise at a price read from the series; SetPositionSize stores the result.
            if (record >= 0)
            {
                this.SetPositionSize(TradeSimulator2.CalculateProfit(AvailableCapital(), EntryValue(), StringTables.GetClosePrice(bars.GetItem(record), 936, '\u03AA'), fixedCommission, percentCommission));
            }
            else
            {
                this.SetPositionSize(TradeSimulator2.CalculateProfit(AvailableCapital(), EntryValue(), BacktestErrorArgs.ReadBarPrice(bars, 289, 361), fixedCommission, percentCommission));
            }

            double highPrice = 0.0;
            double lowPrice = 0.0;
            // The high and low since the entry date are gathered into the two locals and passed to
            // FinalizePosition.
            GetPriceRange(bars, EntryDate(), ref highPrice, ref lowPrice, record);
            FinalizePosition(highPrice, lowPrice, fixedCommission, percentCommission);
        }

        #endregion

        /// <summary>
        /// Turns the trade into a signed change of AvailableCapital and applies it. It returns
        /// false when the signal is not handled or the change is zero, so ApplyTrade books nothing.
        /// The requested size is the trade's QuantityForPosition, the amount CreateTrade stored; a
        /// missing value counts as zero.
        /// </summary>
        protected override bool TryExecuteTrade(Trade trade, Func<double, double, double> commissionCalculationDelegate, double fixedCommission, double percentCommission)
        {
            double quantity = 0.0;
            double requestedQuantity = trade.QuantityForPosition.GetValueOrDefault();

            switch (trade.Signal)
            {
                case SignalType.BUY:
                    quantity = requestedQuantity;
                    break;
                case SignalType.SELL:
                    quantity = -requestedQuantity;
                    break;
                case SignalType.EXIT:
                case SignalType.STOP_LOSS:
                case SignalType.TAKE_PROFIT:
                case SignalType.TRAILING_STOP:
                    // Full exits move by the negated position, so the result is flat whichever
                    // side was open.
                    quantity = -AvailableCapital();
                    break;
                case SignalType.EXIT_LONG:
                    // EXIT_LONG does nothing unless long. A zero request, or one larger than the
                    // position, closes all of it: long 1000 with request 1500 closes 1000, while
                    // request 400 leaves 600.
                    if (AvailableCapital() > 0.0)
                    {
                        if (requestedQuantity > AvailableCapital() || Math.Abs(requestedQuantity) < double.Epsilon)
                        {
                            quantity = -AvailableCapital();
                        }
                        else
                        {
                            quantity = -requestedQuantity;
                        }
                    }
                    break;
                case SignalType.EXIT_SHORT:
                    // EXIT_SHORT mirrors EXIT_LONG with positive quantities, since covering a
                    // short raises the negative AvailableCapital toward zero.
                    if (AvailableCapital() < 0.0)
                    {
                        if (requestedQuantity > Math.Abs(AvailableCapital()) || Math.Abs(requestedQuantity) < double.Epsilon)
                        {
                            quantity = -AvailableCapital();
                        }
                        else
                        {
                            quantity = requestedQuantity;
                        }
                    }
                    break;
                default:
                    return false;
            }

            // Catches BUY or SELL with no requested amount, and exits of a side that is not held.
            if (Math.Abs(quantity) < double.Epsilon)
            {
                return false;
            }

            // The commission is added to ExitValue before the position changes, using the signed
            // quantity and the trade price.
            if (commissionCalculationDelegate != null)
            {
                SetExitValue(ExitValue() + commissionCalculationDelegate.Invoke(quantity, trade.Price));
            }

            double newAvailable = AvailableCapital() + quantity;

            // The tolerance lets rounding residue after a full exit still count as flat.
            if (Math.Abs(newAvailable) < double.Epsilon)
            {
                // The position is flat.
                SetEntryValue(0.0);
                SetCapital(0.0);
                UpdateCapital(0.0);
                PeakPrice = 0.0;
                TroughPrice = 0.0;
                return true;
            }

            // Crossing to short, including opening one from flat, since the old value may be zero:
            // the trade price becomes the entry value and Capital becomes the new amount over that
            // price, e.g. -1500 at 12 gives -125. Peak and trough restart for the new position.
            if (AvailableCapital() >= 0.0 && newAvailable < 0.0)
            {
                SetEntryValue(trade.Price);
                SetCapital(newAvailable / trade.Price);
                UpdateCapital(newAvailable);
                PeakPrice = 0.0;
                TroughPrice = 0.0;
                return true;
            }

            // Crossing to long works the same way, e.g. flat to 1000 at 10 gives Capital 100.
            if (AvailableCapital() <= 0.0 && newAvailable > 0.0)
            {
                SetEntryValue(trade.Price);
                SetCapital(newAvailable / trade.Price);
                UpdateCapital(newAvailable);
                PeakPrice = 0.0;
                TroughPrice = 0.0;
                return true;
            }

            // Trimming a long keeps the entry value; Capital drops by the trade's unsigned
            // Quantity, the figure ComputeQuantity produced.
            if (AvailableCapital() > 0.0 && quantity < 0.0)
            {
                UpdateCapital(newAvailable);
                SetCapital(Capital() - Math.Abs(trade.Quantity));
                return true;
            }

            // Trimming a short keeps the entry value and moves Capital up toward zero by the
            // trade's Quantity.
            if (AvailableCapital() < 0.0 && quantity > 0.0)
            {
                UpdateCapital(newAvailable);
                SetCapital(Capital() + Math.Abs(trade.Quantity));
                return true;
            }

            // The position is increased: average the entry value.
            double weightedValue = EntryValue() * Math.Abs(AvailableCapital()) + trade.Price * Math.Abs(quantity);
            // Example: long 1000 at entry 10 plus 500 at 12 weighs 10000 + 6000 = 16000 over 1500,
            // giving 10.667. Capital moves in the direction of the quantity.
            SetEntryValue(weightedValue / Math.Abs(newAvailable));
            UpdateCapital(newAvailable);
            SetCapital(Capital() + Math.Abs(trade.Quantity) * Math.Sign(quantity));
            return true;
        }

        /// <summary>
        /// Converts an amount to the quantity the trade carries at the given price, using the
        /// current position. BUY while short and SELL while long add the whole existing Exposure to
        /// the part of the amount beyond the position: Margin -1000, Exposure -100 and a buy of
        /// 1500 at 12 give 100 + 500/12 = 141.67.
        /// </summary>
        protected double ComputeQuantity(SignalType signal, double amount, double price)
        {
            // Every quantity returned is unsigned, built from these absolute values.
            double margin = Math.Abs(Margin);
            double exposure = Math.Abs(Exposure);

            switch (signal)
            {
                case SignalType.BUY:
                    if (Margin < 0.0)
                    {
                        return exposure + (amount - margin) / price;
                    }
                    return amount / price;
                case SignalType.SELL:
                    if (Margin > 0.0)
                    {
                        return exposure + (amount - margin) / price;
                    }
                    return amount / price;
                // A partial exit takes the same share of Exposure as amount is of Margin: Margin
                // 1000, Exposure 100 and amount 250 give 25. An amount equal to Margin returns all
                // of Exposure.
                case SignalType.EXIT_LONG:
                case SignalType.EXIT_SHORT:
                    if (Math.Abs(margin - amount) < double.Epsilon)
                    {
                        return exposure;
                    }
                    return exposure * (amount / margin);
                case SignalType.EXIT:
                case SignalType.STOP_LOSS:
                case SignalType.TAKE_PROFIT:
                case SignalType.TRAILING_STOP:
                    // Full exits return the whole quantity, whatever the amount.
                    return exposure;
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Builds a Trade for the bar at record, or for the last bar when record is negative. It
        /// returns null on missing inputs, an out-of-range record, a non-bar item, a zero amount on
        /// an entry signal, an exit of a side not held, or an undefined tick size. The quantity and
        /// date arguments are overwritten: the date comes from the bar and the quantity from
        /// ComputeQuantity.
        /// </summary>
        protected override Trade CreateTrade(StrategyStatus strategyStatus, SignalType signal, double quantity, double amount, double price, int record, DateTime date, BarSerieInterface bars)
        {
            if (strategyStatus == null || strategyStatus.settings == null || bars == null)
            {
                return null;
            }

            // An unusable price is replaced by one read from the bar series.
            if (!bars.IsValidPrice(price))
            {
                price = BacktestErrorArgs.ReadBarPrice(bars, 549, 621);
            }

            int count = StringTables.GetBarSerieCount(bars, '\u024C', 580);
            if (count < 1)
            {
                return null;
            }

            int index = record;
            if (index < 0 && count > 0)
            {
                index = count - 1;
            }
            if (count <= index)
            {
                return null;
            }

            object bar = bars.GetItem(index);
            if (!(bar is BarInterface))
            {
                return null;
            }

            date = ((BarInterface)bar).Date;
            // Rounding to two decimals makes anything under 0.005 zero, so it falls to the
            // position-based defaults below.
            amount = Math.Round(amount, 2);

            // A zero amount on an exit means the whole position. EXIT-style signals keep the
            // signed AvailableCapital, which ComputeQuantity ignores for those signals.
            if (Math.Abs(amount) < double.Epsilon)
            {
                switch (signal)
                {
                    case SignalType.EXIT_LONG:
                        if (AvailableCapital() <= 0.0)
                        {
                            return null;
                        }
                        amount = AvailableCapital();
                        break;
                    case SignalType.EXIT_SHORT:
                        if (AvailableCapital() >= 0.0)
                        {
                            return null;
                        }
                        amount = Math.Abs(AvailableCapital());
                        break;
                    case SignalType.EXIT:
                    case SignalType.STOP_LOSS:
                    case SignalType.TAKE_PROFIT:
                    case SignalType.TRAILING_STOP:
                        amount = AvailableCapital();
                        break;
                    default:
                        return null;
                }
            }

            double minTick = strategyStatus.GetMinTick();
            if (double.IsNaN(minTick))
            {
                return null;
            }

            // The price is snapped to the tick before the quantity is computed;
            // QuantityForPosition keeps the amount that TryExecuteTrade later applies.
            double roundedPrice = price.RoundTick(minTick);
            quantity = ComputeQuantity(signal, amount, roundedPrice);

            Trade trade = new Trade() { Date = date, Record = index, Signal = signal, Quantity = quantity, Price = roundedPrice, QuantityForPosition = new double?(amount) };

            // Slippage moves the price SlippageTicks ticks against the trade: up for buys and
            // short covers, down for sells and long exits, and for full exits by the side held.
            // The quantity stays the one computed at the unslipped price.
            if (strategyStatus.settings.SlippageTicks > 0)
            {
                int direction = 0;
                switch (signal)
                {
                    case SignalType.BUY:
                        direction = 1;
                        break;
                    case SignalType.SELL:
                        direction = -1;
                        break;
                    case SignalType.EXIT_LONG:
                        direction = -1;
                        break;
                    case SignalType.EXIT_SHORT:
                        direction = 1;
                        break;
                    case SignalType.EXIT:
                    case SignalType.STOP_LOSS:
                    case SignalType.TAKE_PROFIT:
                    case SignalType.TRAILING_STOP:
                        direction = AvailableCapital() > 0.0 ? -1 : 1;
                        break;
                }

                double slippedPrice = trade.Price;

                if (direction > 0)
                {
                    for (int tick = 0; tick < strategyStatus.settings.SlippageTicks; tick++)
                    {
                        slippedPrice = strategyStatus.GetNextTick(slippedPrice);
                    }
                }
                if (direction < 0)
                {
                    for (int tick = 0; tick < strategyStatus.settings.SlippageTicks; tick++)
                    {
                        slippedPrice = strategyStatus.GetPrevTick(slippedPrice);
                    }
                }

                // Keep the slipped price within the bar's range.
                double low = (bar as BarInterface).Low;
                double high = (bar as BarInterface).High;
                // For example, three ticks up from a price near the bar's high end at the high.
                if (slippedPrice < low)
                {
                    slippedPrice = low;
                }
                if (slippedPrice > high)
                {
                    slippedPrice = high;
                }

                trade.Price = slippedPrice;
            }

            // A non-finite result falls back to the pre-rounding price chosen above.
            if (double.IsNaN(trade.Price) || double.IsInfinity(trade.Price))
            {
                trade.Price = price;
            }

            return trade;
        }

        /// <summary>
        /// The absolute position size is passed as the amount, so any signal routed here acts on
        /// the full position at the tick-refreshed price.
        /// </summary>
        protected override Trade RouteSignal(StrategyStatus strategyStatus, SignalType signal, double price, BarSerieInterface bars, int record, DateTime date, Tick tick, Dictionary<string, Variable> variables)
        {
            UpdatePriceFromTick(bars, tick, ref price);
            return CreateTrade(strategyStatus, signal, 0.0, Math.Abs(AvailableCapital()), price, record, date, bars);
        }

        /// <summary>
        /// Reads an amount from the named script variable, per bar when record is set and its
        /// current value otherwise, and builds an EXIT_LONG from it.
        /// </summary>
        protected override Trade SelectTradeByPrice(StrategyStatus strategyStatus, double price, BarSerieInterface bars, int record, DateTime date, Tick tick, Dictionary<string, Variable> variables)
        {
            object variable = Script.FindVariable(ref variables, ScriptState.DecodeString(typeof(TechnicalAnalysis.ElderRayState), 6, 1652895760, null));
            double amount = 0.0;

            if (variable is Variable)
            {
                if (record >= 0)
                {
                    amount = ((Variable)variable).Field[record];
                }
                else
                {
                    amount = (variable as Variable).Value;
                }
            }

            // Negative amounts become zero, which CreateTrade treats as closing the whole long.
            if (amount < 0.0)
            {
                amount = 0.0;
            }

            double tradePrice = price;
            // A valid tick price replaces the given price.
            if (tick != null && bars.IsValidPrice(ScriptState.GetTickPrice(tick, '\u029B', 641)))
            {
                tradePrice = ScriptState.GetTickPrice(tick, '\u01CC', 470);
            }

            return CreateTrade(strategyStatus, SignalType.EXIT_LONG, 0.0, amount, tradePrice, record, date, bars);
        }

        /// <summary>
        /// Same shape as the method above but builds an EXIT_SHORT; a zero or negative variable
        /// value closes the whole short.
        /// </summary>
        protected override Trade CloseLongTrade(StrategyStatus strategyStatus, double price, BarSerieInterface bars, int record, DateTime date, Tick tick, Dictionary<string, Variable> variables)
        {
            object variable = Script.FindVariable(ref variables, ScriptState.DecodeString(typeof(TechnicalAnalysis.FieldSwitcher), 4, 1652895762, null));
            double amount = 0.0;

            if (variable is Variable)
            {
                if (record >= 0)
                {
                    amount = ((Variable)variable).Field[record];
                }
                else
                {
                    amount = (variable as Variable).Value;
                }
            }

            if (amount < 0.0)
            {
                amount = 0.0;
            }

            double tradePrice = price;
            if (tick != null && bars.IsValidPrice(ScriptState.GetTickPrice(tick, 'W', 76)))
            {
                tradePrice = ScriptState.GetTickPrice(tick, '\u0081', 154);
            }

            return CreateTrade(strategyStatus, SignalType.EXIT_SHORT, 0.0, amount, tradePrice, record, date, bars);
        }

        /// <summary>
        /// Sizes a BUY from the script variable, or from strategyStatus.Amount when the variable is
        /// missing or not positive.
        /// </summary>
        protected override Trade OpenLongTrade(StrategyStatus strategyStatus, double price, BarSerieInterface bars, int record, DateTime date, Tick tick, Dictionary<string, Variable> variables)
        {
            if (strategyStatus == null || strategyStatus.settings == null)
            {
                return null;
            }

            object variable = Script.FindVariable(ref variables, ScriptState.DecodeString(typeof(TechnicalAnalysis.AroonOutputs), 2, 1652895764, null));
            double amount = 0.0;

            if (variable is Variable)
            {
                if (record >= 0)
                {
                    amount = ((Variable)variable).Field[record];
                }
                else
                {
                    amount = ((Variable)variable).Value;
                }
            }

            if (amount <= 0.0)
            {
                amount = strategyStatus.Amount;
            }

            // Cover an open short position first.
            if (AvailableCapital() < 0.0)
            {
                // Subtracting a negative adds the short's size: short -1000 with amount 500 gives
                // 1500, which leaves TryExecuteTrade with a 500 long.
                amount -= AvailableCapital();
            }

            // With pyramiding on, the resulting long is capped at the maximum contract setting:
            // long 800, amount 500 and maximum 1000 give 200. At or over the cap the amount drops
            // to zero or below, and no trade is made.
            if (ScriptState.GetPyramidingMode(strategyStatus.settings, 621, 561) == StrategyPyramidingMode.Pyramiding)
            {
                if (AvailableCapital() + amount > Constants.GetMaxPyramidingContracts(strategyStatus.settings, 65, 23))
                {
                    amount = Constants.GetMaxPyramidingContracts(strategyStatus.settings, 277, 323) - AvailableCapital();
                }
            }

            if (!(amount > 0.0))
            {
                return null;
            }

            // The ask price is used when the tick's price is valid.
            double tradePrice = price;
            if (tick != null && bars.IsValidPrice(ScriptState.GetTickPrice(tick, '\u0304', 799)))
            {
                tradePrice = tick.AskPrice;
            }

            return CreateTrade(strategyStatus, SignalType.BUY, 0.0, amount, tradePrice, record, date, bars);
        }

        /// <summary>
        /// Sizes a SELL the same way as OpenLongTrade, from the script variable or
        /// strategyStatus.Amount.
        /// </summary>
        protected override Trade OpenShortTrade(StrategyStatus strategyStatus, double price, BarSerieInterface bars, int record, DateTime date, Tick tick, Dictionary<string, Variable> variables)
        {
            if (strategyStatus == null || strategyStatus.settings == null)
            {
                return null;
            }

            object variable = Script.FindVariable(ref variables, ScriptState.DecodeString(typeof(TechnicalAnalysis.AverageCalc), 8, 1652895774, null));
            double amount = 0.0;

            if (variable is Variable)
            {
                if (record >= 0)
                {
                    amount = ((Variable)variable).Field[record];
                }
                else
                {
                    amount = ((Variable)variable).Value;
                }
            }

            if (amount <= 0.0)
            {
                amount = strategyStatus.Amount;
            }

            // Close an open long position first.
            if (AvailableCapital() > 0.0)
            {
                // Adding the long's size makes the sell close it and open the short with the rest:
                // long 1000 and amount 500 give 1500.
                amount += AvailableCapital();
            }

            // The cap applies to the size of the resulting short: short -800, amount 500 and
            // maximum 1000 give |-1300| > 1000, so the amount becomes 1000 - 800 = 200.
            if (ScriptState.GetPyramidingMode(strategyStatus.settings, 429, 497) == StrategyPyramidingMode.Pyramiding)
            {
                if (Math.Abs(AvailableCapital() - amount) > Constants.GetMaxPyramidingContracts(strategyStatus.settings, 315, 365))
                {
                    amount = Constants.GetMaxPyramidingContracts(strategyStatus.settings, 932, 1010) + AvailableCapital();
                }
            }

            if (!(amount > 0.0))
            {
                return null;
            }

            // The bid price is used when the tick's price is valid.
            double tradePrice = price;
            if (tick != null && bars.IsValidPrice(ScriptState.GetTickPrice(tick, '\u00E1', 251)))
            {
                tradePrice = tick.BidPrice;
            }

            return CreateTrade(strategyStatus, SignalType.SELL, 0.0, amount, tradePrice, record, date, bars);
        }
    }
}
