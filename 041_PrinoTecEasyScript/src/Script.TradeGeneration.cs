/*
 * Evaluates one bar of a strategy and returns the trades it produces, in a fixed order: risk exits
 * (maximum bars open, stop loss, take profit, trailing stop), then script exits for long and short
 * positions, then buy and sell entries. Conditions come either from precomputed probe series in
 * StrategyHelpers, when precomputed is true, or from running each non-empty script through
 * ExecuteScript and copying Variables2 after each run. Every trade produced is added both to the
 * returned list and to status.orders, and StepPosition runs after each one, so later checks on the
 * same bar read the status as it stands after that call. A script result that starts with a given
 * marker ends the bar at once: the text goes to Result and the error handler is raised once for
 * each distinct message.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Data.SQLite;

using calneVo;
using beeUserFunctionManager;
using zalneBex;
using DataFeed;
using Engine;

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        /// <summary>
        /// Evaluates the strategy rules on the current bar and returns the <see cref="Trade">generated trades</see>.
        /// </summary>
        private List<Trade> GenerateTrades(
            StrategyStatus status,
            BarSerieInterface rs,
            StrategyHelpers operations,
            bool precomputed,
            Dictionary<string, TaSdkField> dynamicfields,
            ConcurrentDictionary<string, Variable> runtimevars
        )
        {
            // The execution state carries this bar's status and owner; its Evaluate method becomes
            // CalculateQuantity, which is passed to every StepPosition call below.
            ExecutionState state = new ExecutionState();
            state.Status = status;
            state.Owner = this;

            // Trades are collected in the order they are generated, and this list is what every
            // early return hands back. A null operations returns it empty before any bar data is
            // read, which also protects the probe reads in precomputed mode.
            List<Trade> ret = new List<Trade>();
            if (operations == null)
                return ret;

            // All bar values start at zero. The precomputed path fills all five values through
            // ReadBarItem, while the script path reads only high, low, close and the timestamp, so
            // open and volume stay zero there.
            double high = 0d;
            double low = 0d;
            double close = 0d;
            double open = 0d;
            double volume = 0d;
            // This starting timestamp is replaced by the bar's own time in both branches, so every
            // trade on this bar carries the bar time.
            DateTime now = TradeSimulator2.GetCurrentTimestamp(496, 'ǻ');

            Func<double, double, double> CalculateQuantity = state.Evaluate;
            // keys stays null in precomputed mode; on the script path it holds the names in
            // Variables2 taken before any script runs, and it is passed by ref to RemoveVariables
            // ahead of each script.
            List<string> keys = null;
            // Each condition string holds one script's result, or, in precomputed mode, a marker
            // set from the matching probe. It is later compared with a decoded string to decide
            // whether that signal fires.
            string _bscond = string.Empty;
            string _sscond = string.Empty;
            string _lecond = string.Empty;
            string _second = string.Empty;

            // These hold copies of Variables2 taken after each script succeeds, or the probe's
            // variables in precomputed mode, and they go to ProcessSignal with the matching
            // script-driven trade. They stay null when the script is not set.
            Dictionary<string, Variable> buyVariables = null;
            Dictionary<string, Variable> sellVariables = null;
            Dictionary<string, Variable> exitLongVariables = null;
            Dictionary<string, Variable> exitShortVariables = null;

            if (precomputed)
            {
                // ReadBarItem fills the timestamp and OHLCV values by ref from rs at the current
                // record.
                StrategyHelpers.ReadBarItem(rs, status.currentRecord, ref now, ref open, ref high, ref low, ref close, ref volume, 135, 137);

                // If either check on close is true, the bar yields no trades and no StepPosition
                // call is made.
                if (Variable.IsValidValue(close, 459, 'ƥ') || Constants.IsInfiniteInput(close, 231, '¡'))
                {
                    return ret;
                }
            }
            else
            {
                // Get reserved fields
                m_records = rs;
                // The record set and Fields are replaced on every bar on this path, Fields with a
                // new concurrent copy of the dynamic fields passed in, before the predefined
                // fields are looked up.
                Fields = new ConcurrentDictionary<string, TaSdkField>(dynamicfields);

                TaSdkField hField = GetPredefinedField(PredefinedRecorsetFields.High);
                TaSdkField lField = GetPredefinedField(PredefinedRecorsetFields.Low);
                TaSdkField cField = GetPredefinedField(PredefinedRecorsetFields.Close);
                TaSdkField dateTicksField = GetPredefinedField(PredefinedRecorsetFields.DateTimeTicks);

                high = hField[status.currentRecord];
                low = lField[status.currentRecord];
                close = cField[status.currentRecord];
                // The DateTimeTicks field holds ticks as a double, so the cast to long drops any
                // fractional part before the DateTime is built.
                now = new DateTime((long)dateTicksField[status.currentRecord]);

                // The same pair of checks on close as in the precomputed branch ends the bar with
                // no trades.
                if (Variable.IsValidValue(close, 475, 'Ƶ') || Constants.IsInfiniteInput(close, 293, 'ţ'))
                {
                    return ret;
                }

                keys = Variables2.Keys.ToList();
            }

            if (!precomputed)
            {
                // Arguments are cleared once per bar, before the first of the four scripts runs,
                // not between scripts.
                Arguments.Clear();

                #region Buy Script

                // The buy script is evaluated against StartProbe. Each of the four script blocks
                // follows the same steps: remove variables, execute, check for the error marker,
                // generate debug output, then copy Variables2.
                if (!string.IsNullOrEmpty(status.buyScript))
                {
                    RemoveVariables(ref keys);
                    // Condition is evaluated
                    _bscond = ExecuteScript(status.Ufm, operations.StartProbe, status.currentRecord, BarCount + 1, dynamicfields, runtimevars);

                    // A result starting with the marker ends the whole bar before any exit is
                    // checked. One failing script therefore blocks the remaining scripts, all risk
                    // exits and all entries for this bar.
                    if (MathHelpers.StartsWithValue(_bscond, TradeSimulator2.DecodeStringFromCharKey(')', 642964963, 4), 1002, 1016))
                    {
                        Result = _bscond;
                        // Comparing with lastError means a message repeated on consecutive bars
                        // reaches the handler only once. A different message is reported again and
                        // becomes the new lastError.
                        if (conditionState.ErrorHandler != null && lastError != Result)
                        {
                            conditionState.ErrorHandler.Invoke(this, new BacktestErrorArgs(Result));
                            lastError = Result;
                        }
                        return ret;
                    }

                    GenerateLastBarDebug(status.currentRecord);
                    // The dictionary constructor makes a new map with the same Variable
                    // references, so keys that later scripts add to or remove from Variables2 do
                    // not change this snapshot.
                    buyVariables = new Dictionary<string, Variable>(Variables2);
                }

                #endregion

                #region Sell Script

                // The sell script is evaluated against MidProbe, with the same error handling and
                // snapshot as the buy script.
                if (!string.IsNullOrEmpty(status.sellScript))
                {
                    RemoveVariables(ref keys);
                    // Condition is evaluated
                    _sscond = ExecuteScript(status.Ufm, operations.MidProbe, status.currentRecord, BarCount + 1, dynamicfields, runtimevars);

                    if (MathHelpers.StartsWithValue(_sscond, TradeSimulator2.DecodeStringFromCharKey('\u001E', 642964967, 0), 254, 236))
                    {
                        Result = _sscond;
                        if (conditionState.ErrorHandler != null && lastError != Result)
                        {
                            conditionState.ErrorHandler.Invoke(this, new BacktestErrorArgs(Result));
                            lastError = Result;
                        }
                        return ret;
                    }

                    GenerateLastBarDebug(status.currentRecord);
                    sellVariables = new Dictionary<string, Variable>(Variables2);
                }

                #endregion

                #region Long Exit Script

                // The long exit script is evaluated against EndProbe; its result is used only
                // later, in the Long Exits section.
                if (!string.IsNullOrEmpty(status.exitLongScript))
                {
                    RemoveVariables(ref keys);
                    // Condition is evaluated
                    _lecond = ExecuteScript(status.Ufm, operations.EndProbe, status.currentRecord, BarCount + 1, dynamicfields, runtimevars);

                    if (MathHelpers.StartsWithValue(_lecond, TradeSimulator2.DecodeStringFromCharKey('g', 642964960, 7), 51, 33))
                    {
                        Result = _lecond;
                        if (conditionState.ErrorHandler != null && lastError != Result)
                        {
                            conditionState.ErrorHandler.Invoke(this, new BacktestErrorArgs(Result));
                            lastError = Result;
                        }
                        return ret;
                    }

                    GenerateLastBarDebug(status.currentRecord);
                    exitLongVariables = new Dictionary<string, Variable>(Variables2);
                }

                #endregion

                #region Short Exit Script

                // The short exit script is evaluated against ResultProbe; its result is used only
                // later, in the Short Exits section.
                if (!string.IsNullOrEmpty(status.exitShortScript))
                {
                    RemoveVariables(ref keys);
                    // Condition is evaluated
                    _second = ExecuteScript(status.Ufm, operations.ResultProbe, status.currentRecord, BarCount + 1, dynamicfields, runtimevars);

                    if (MathHelpers.StartsWithValue(_second, TradeSimulator2.DecodeStringFromCharKey('±', 642964967, 0), 650, 664))
                    {
                        Result = _second;
                        if (conditionState.ErrorHandler != null && lastError != Result)
                        {
                            conditionState.ErrorHandler.Invoke(this, new BacktestErrorArgs(Result));
                            lastError = Result;
                        }
                        return ret;
                    }

                    GenerateLastBarDebug(status.currentRecord);
                    exitShortVariables = new Dictionary<string, Variable>(Variables2);
                }

                #endregion
            }

            // StepPosition first runs with no trade. Every check below reads PortfolioQty,
            // DrawDown, RunUp, Investment and AveragePrice from status after this call.
            StepPosition(status, null, rs, CalculateQuantity, status.currentRecord, this);

            #region Max Position Open

            // This check needs a recorded entry (lastEntryRecord of zero or more), a
            // MaxPositionOpen series, and a value derived from PortfolioQty that is above
            // double.Epsilon.
            if (status.lastEntryRecord >= 0 && MaxPositionOpen != null && SerializationSupport.EvaluateMathOp(status.PortfolioQty, 978, 'ζ') > double.Epsilon)
            {
                // The cast truncates the series value. For example, with LastPositionOpenedRecord
                // 100 and maxBars 5, the exit fires at record 106, because 106 - 100 = 6 > 5. A
                // maxBars of zero or less never fires.
                int maxBars = (int)MaxPositionOpen[status.currentRecord];
                if (status.currentRecord - status.LastPositionOpenedRecord > maxBars && maxBars > 0)
                {
                    // A time-based exit fills at the bar close and carries no script variables.
                    Trade exit_trade = status.ProcessSignal(SignalType.EXIT, close,
                            rs, status.currentRecord, now,
                            null, null);
                    // Each exit sets lastEntryRecord to -1, so this max-bars check stays off until
                    // a new entry sets it again.
                    status.lastEntryRecord = -1;
                    ret.Add(exit_trade);
                    status.orders.Add(exit_trade);
                    // StepPosition runs after each trade, so the next risk block checks the
                    // position against the status as updated by this call.
                    StepPosition(status, exit_trade, rs, CalculateQuantity, status.currentRecord, this);
                }
            }

            #endregion

            #region Stop Loss

            // StopLoss is an amount in the same units as DrawDown. For example, with timeQ 50, a
            // DrawDown of -60 triggers and -40 does not. A zero or negative timeQ never triggers.
            if (SerializationSupport.EvaluateMathOp(status.PortfolioQty, 873, '\u030D') > double.Epsilon && StopLoss != null)
            {
                double timeQ = StopLoss[status.currentRecord];
                if (status.DrawDown <= -timeQ && timeQ > double.Epsilon)
                {
                    Trade stop_loss_trade = null;
                    double sl_estimated = 0d;
                    // For a long, the target amount is Investment - timeQ.
                    // CalculateExitPriceFromAmount turns it into a price, which is then clamped
                    // into [low, high], so a bar that gaps past the level fills at the bar's
                    // extreme instead.
                    if (status.PortfolioQty > 0d)
                    {
                        double _investment = status.Investment;
                        double val = _investment - timeQ;
                        sl_estimated = status.CalculateExitPriceFromAmount(val, true);

                        if (sl_estimated > high) // Gap..
                            sl_estimated = high;

                        if (sl_estimated < low) // Gap..
                            sl_estimated = low;
                    }
                    else
                    {
                        // For a short, the amount passed is -Investment + timeQ, and the price is
                        // clamped to the bar range, low side first.
                        double val = -status.Investment + timeQ;
                        sl_estimated = status.CalculateExitPriceFromAmount(val, true);

                        if (sl_estimated < low) // Gap..
                            sl_estimated = low;

                        if (sl_estimated > high) // Gap..
                            sl_estimated = high;
                    }
                    stop_loss_trade = status.ProcessSignal(SignalType.STOP_LOSS, sl_estimated,
                            rs, status.currentRecord, now,
                            null, null);
                    status.lastEntryRecord = -1;
                    ret.Add(stop_loss_trade);
                    status.orders.Add(stop_loss_trade);
                    StepPosition(status, stop_loss_trade, rs, CalculateQuantity, status.currentRecord, this);
                }
            }

            // Alt Stop Loss
            if (SerializationSupport.EvaluateMathOp(status.PortfolioQty, 802, '\u0346') > double.Epsilon && StopLossPercent != null)
            {
                // This is the percentage stop. The amount is base * percent * 0.01; for example, a
                // base of 2000 at 5 gives 100, so a DrawDown of -100 or lower triggers. The block
                // runs only if the position check still passes after the amount-based stop's
                // StepPosition.
                double timeQ = StopLossPercent[status.currentRecord];
                double initialInvestment = SerializationSupport.EvaluateMathOp(status.Investment, 449, 'ƥ');
                double _amountPercent = initialInvestment * timeQ * 0.01;
                if (status.DrawDown <= -_amountPercent && _amountPercent > double.Epsilon)
                {
                    Trade stop_loss_trade = null;
                    double sl_estimated = 0d;
                    if (status.PortfolioQty > 0d)
                    {
                        // The exit amount for a long is the base minus the stop amount (2000 - 100
                        // = 1900 in the example), before conversion to a price and clamping.
                        initialInvestment -= _amountPercent;
                        sl_estimated = status.CalculateExitPriceFromAmount(initialInvestment, true);
                        if (sl_estimated > high) // Gap..
                            sl_estimated = high;

                        if (sl_estimated < low) // Gap..
                            sl_estimated = low;
                    }
                    else
                    {
                        // For a short, the stop amount is added to the base instead (2000 + 100 =
                        // 2100 in the example).
                        initialInvestment += _amountPercent;
                        sl_estimated = status.CalculateExitPriceFromAmount(initialInvestment, true);
                        if (sl_estimated < low) // Gap..
                            sl_estimated = low;

                        if (sl_estimated > high) // Gap..
                            sl_estimated = high;
                    }
                    stop_loss_trade = status.ProcessSignal(SignalType.STOP_LOSS, sl_estimated,
                            rs, status.currentRecord, now,
                            null, null);
                    status.lastEntryRecord = -1;
                    ret.Add(stop_loss_trade);
                    status.orders.Add(stop_loss_trade);
                    StepPosition(status, stop_loss_trade, rs, CalculateQuantity, status.currentRecord, this);
                }
            }

            #endregion

            #region Take Profit

            // TakeProfit is an amount compared with RunUp. For example, with timeQ 80, a RunUp of
            // 90 triggers and the long target amount becomes Investment + 80.
            if (SerializationSupport.EvaluateMathOp(status.PortfolioQty, 116, '\u0010') > double.Epsilon && TakeProfit != null)
            {
                double timeQ = TakeProfit[status.currentRecord];
                if (status.RunUp >= timeQ && timeQ > double.Epsilon)
                {
                    Trade tp_trade = null;
                    double tp_estimated = 0d;
                    if (status.PortfolioQty > 0d)
                    {
                        double nv = status.Investment;
                        nv += timeQ;
                        tp_estimated = status.CalculateExitPriceFromAmount(nv, true);
                        if (tp_estimated > high) // Gap..
                            tp_estimated = high;

                        if (tp_estimated < low) // Gap..
                            tp_estimated = low;
                    }
                    else
                    {
                        // For a short, the target amount is -Investment - timeQ, and the price is
                        // clamped to the bar range, low side first.
                        double nv = -status.Investment;
                        nv -= timeQ;
                        tp_estimated = status.CalculateExitPriceFromAmount(nv, true);
                        if (tp_estimated < low) // Gap..
                            tp_estimated = low;

                        if (tp_estimated > high) // Gap..
                            tp_estimated = high;
                    }
                    tp_trade = status.ProcessSignal(SignalType.TAKE_PROFIT, tp_estimated,
                            rs, status.currentRecord, now,
                            null, null);

                    status.lastEntryRecord = -1;
                    ret.Add(tp_trade);
                    status.orders.Add(tp_trade);
                    StepPosition(status, tp_trade, rs, CalculateQuantity, status.currentRecord, this);
                }
            }

            // Alt Take Profit
            if (SerializationSupport.EvaluateMathOp(status.PortfolioQty, 833, '\u0325') > double.Epsilon && TakeProfitPercent != null)
            {
                // This is the percentage take profit. For example, a base of 1000 at 10 gives 100.
                // A long targets base + 100 = 1100, a short base - 100 = 900, and both are clamped
                // to the bar range.
                double timeQ = TakeProfitPercent[status.currentRecord];
                double initialInvestment = SerializationSupport.EvaluateMathOp(status.Investment, 5, 'a');
                double _amountPercent = initialInvestment * timeQ * 0.01;
                if (status.RunUp >= _amountPercent && _amountPercent > double.Epsilon)
                {
                    Trade tp_trade = null;
                    double tp_estimated = 0d;
                    if (status.PortfolioQty > 0d)
                    {
                        initialInvestment += _amountPercent;
                        tp_estimated = status.CalculateExitPriceFromAmount(initialInvestment, true);
                        if (tp_estimated > high) // Gap..
                            tp_estimated = high;

                        if (tp_estimated < low) // Gap..
                            tp_estimated = low;
                    }
                    else
                    {
                        initialInvestment -= _amountPercent;
                        tp_estimated = status.CalculateExitPriceFromAmount(initialInvestment, true);
                        if (tp_estimated < low) // Gap..
                            tp_estimated = low;

                        if (tp_estimated > high) // Gap..
                            tp_estimated = high;
                    }
                    tp_trade = status.ProcessSignal(SignalType.TAKE_PROFIT, tp_estimated,
                            rs, status.currentRecord, now,
                            null, null);

                    status.lastEntryRecord = -1;
                    ret.Add(tp_trade);
                    status.orders.Add(tp_trade);
                    StepPosition(status, tp_trade, rs, CalculateQuantity, status.currentRecord, this);
                }
            }

            #endregion

            #region Trailing Stop

            // The trailing stop needs both series. It activates once RunUp reaches the
            // TrailingStop amount, and TrailingStopPercent sets how much of the gain is given
            // back.
            if (SerializationSupport.EvaluateMathOp(status.PortfolioQty, 240, '\u0094') > double.Epsilon && TrailingStopPercent != null && TrailingStop != null)
            {
                double value = TrailingStopPercent[status.currentRecord];
                double value2 = TrailingStop[status.currentRecord];
                if (status.RunUp >= value2 && value2 > double.Epsilon && value > double.Epsilon)
                {
                    Trade ts_trade = null;
                    double ts_estimated = 0d;
                    double diff = 0d;
                    // The trail mode from the settings decides how diff, the gain to keep, is
                    // computed. Any other mode leaves diff at zero, so the exit amount is
                    // Investment itself.
                    switch (BacktestErrorArgs.GetBacktestTrailMode(status.settings, 54, 3))
                    {
                        case BacktestTrailingMode.TrailingHighLow:
                            // High-low mode keeps (100 - value)% of the run-up. For example, a
                            // RunUp of 200 with value 25 gives diff = 200 * 75 / 100 = 150.
                            diff = status.RunUp * (100d - value) / 100d;
                            break;

                        case BacktestTrailingMode.TrailingNormalDistribution:

                            // Dividing the activation amount by LotSize * PointValue * the
                            // quantity term turns it into a price distance. For example, 100 / (1
                            // * 10 * 2) = 5, so a long averaged at 50 gets a level of 55.
                            double lots = status.LotSize * status.PointValue * SerializationSupport.EvaluateMathOp(status.PortfolioQty, 463, 'ƫ');
                            double timeQ1 = value2 / lots;
                            double low1 = 0d;
                            // A long pairs the level with the bar high and a short pairs it with
                            // the bar low.
                            if (status.PortfolioQty > 0d)
                            {
                                timeQ1 = status.AveragePrice + timeQ1;
                                low1 = high;
                            }
                            else
                            {
                                timeQ1 = status.AveragePrice - timeQ1;
                                low1 = low;
                            }
                            // high1 and low2 take the larger and the smaller of the level and the
                            // bar extreme, then are clipped into [low, high].
                            double high1;
                            if (timeQ1 < low1)
                                high1 = low1;
                            else
                                high1 = timeQ1;
                            double low2;
                            if (timeQ1 < low1)
                                low2 = timeQ1;
                            else
                                low2 = low1;

                            if (high1 > high)
                                high1 = high;
                            if (low2 < low)
                                low2 = low;

                            // The sample price is low2 plus a normal random draw times the range.
                            // diff is the gain at that price over Investment, scaled by (100 -
                            // value)%.
                            double lowsta2 = high1 - low2;
                            double lowsta1 = SerializationSupport.EvaluateMathOp(Variable.GetNormalRandom(192, 223), 896, 'Ϥ');
                            ts_estimated = low2 + lowsta1 * lowsta2;
                            timeQ1 = status.Investment;
                            // The gain at the sampled price is scaled by the same (100 - value)%
                            // factor that high-low mode applies to RunUp.
                            diff = (status.CalculateInvestmentFromPrice(ts_estimated) - timeQ1) * (100d - value) / 100d;
                            break;

                        // This mode follows the same steps as the normal-distribution mode, but
                        // the draw comes from GetRandomUniform.
                        case BacktestTrailingMode.TrailingUniformDistribution:

                            double lots2 = status.LotSize * status.PointValue * SerializationSupport.EvaluateMathOp(status.PortfolioQty, 120, '\u001C');
                            double timeQ2 = value2 / lots2;
                            double low2_ = 0;
                            if (status.PortfolioQty > 0d)
                            {
                                timeQ2 = status.AveragePrice + timeQ2;
                                low2_ = high;
                            }
                            else
                            {
                                timeQ2 = status.AveragePrice - timeQ2;
                                low2_ = low;
                            }
                            double low1_ = 0;
                            double high1_ = 0;
                            // low1_ and high1_ order the level and the bar extreme before both are
                            // clipped to the bar range.
                            if (timeQ2 < low2_)
                            {
                                low1_ = timeQ2;
                                high1_ = low2_;
                            }
                            else
                            {
                                low1_ = low2_;
                                high1_ = timeQ2;
                            }

                            if (high1_ > high)
                                high1_ = high;
                            if (low1_ < low)
                                low1_ = low;

                            double highsta2 = high1_ - low1_;
                            double lowsta1_;
                            lowsta1_ = SerializationSupport.EvaluateMathOp(Constants.GetRandomUniform(272, 309), 997, '\u0381');
                            ts_estimated = low1_ + lowsta1_ * highsta2;
                            timeQ2 = status.Investment;
                            diff = (status.CalculateInvestmentFromPrice(ts_estimated) - timeQ2) * (100d - value) / 100d;
                            break;

                        default:
                            break;
                    }

                    // ts_estimated is recomputed here from diff for every mode: Investment + diff
                    // for a long and -Investment - diff for a short, converted through
                    // CalculateExitPriceFromAmount.
                    if (status.PortfolioQty > 0d)
                    {
                        double val = status.Investment;
                        val += diff;
                        ts_estimated = status.CalculateExitPriceFromAmount(val, true);
                    }
                    else
                    {
                        double val = -status.Investment;
                        val -= diff;
                        ts_estimated = status.CalculateExitPriceFromAmount(val, true);
                    }

                    // Unlike the other risk exits, this price is not clamped. The trailing stop
                    // fires only if the price falls inside this bar's [low, high], and otherwise
                    // produces nothing on this bar.
                    if (ts_estimated <= high && ts_estimated >= low)
                    {
                        ts_trade = status.ProcessSignal(SignalType.TRAILING_STOP, ts_estimated, rs, status.currentRecord, now,
                                null, null);

                        status.lastEntryRecord = -1;
                        ret.Add(ts_trade);
                        status.orders.Add(ts_trade);
                        StepPosition(status, ts_trade, rs, CalculateQuantity, status.currentRecord, this);
                    }
                }
            }

            #endregion

            #region Long Exits

            // A script-driven long exit is considered only while the position is long and an
            // exit-long script is set.
            if (status.PortfolioQty > 0d && !string.IsNullOrEmpty(status.exitLongScript))
            {
                if (precomputed)
                {
                    // In precomputed mode, EndProbe's value at the current record is converted to
                    // bool; when it is true, _lecond receives a decoded marker. The probe's
                    // variables are taken via null-conditional access, so a missing probe gives
                    // null.
                    if (Convert.ToBoolean(operations.EndProbe.CurrentVariable[status.currentRecord]))
                        _lecond = StringTables.DecodeString(0, 1232954472, 'ð');
                    exitLongVariables = operations?.EndProbe?.Variables;
                }

                // When the condition string equals this decoded string, the long exit fills at
                // close with the exit-long variables.
                if (_lecond == StringTables.DecodeString(5, 1232954477, 'à'))
                {
                    Trade exit_trade = status.ProcessSignal(SignalType.EXIT_LONG, close, rs, status.currentRecord, now, null, exitLongVariables);
                    status.lastEntryRecord = -1;
                    ret.Add(exit_trade);
                    status.orders.Add(exit_trade);
                    StepPosition(status, exit_trade, rs, CalculateQuantity, status.currentRecord, this);
                }
            }

            #endregion

            #region Short Exits

            // This is the short-side mirror of the long exit, using ResultProbe and requiring a
            // negative PortfolioQty.
            if (status.PortfolioQty < 0d && !string.IsNullOrEmpty(status.exitShortScript))
            {
                if (precomputed)
                {
                    if (Convert.ToBoolean(operations.ResultProbe.CurrentVariable[status.currentRecord]))
                        _second = StringTables.DecodeString(0, 1232954472, 'B');
                    exitShortVariables = operations?.ResultProbe?.Variables;
                }

                if (_second == StringTables.DecodeString(0, 1232954472, 'A'))
                {
                    Trade exit_trade = status.ProcessSignal(SignalType.EXIT_SHORT, close, rs, status.currentRecord, now, null, exitShortVariables);
                    status.lastEntryRecord = -1;
                    ret.Add(exit_trade);
                    status.orders.Add(exit_trade);
                    StepPosition(status, exit_trade, rs, CalculateQuantity, status.currentRecord, this);
                }
            }

            #endregion

            #region Buy Entries

            // With no pyramiding, a buy is allowed only from a flat or short position.
            bool allowBuy = status.settings.PyramidingMode == StrategyPyramidingMode.NoPyramiding
                && status.PortfolioQty <= 0d
                && !string.IsNullOrEmpty(status.buyScript);

            // With pyramiding, a buy is always allowed from flat or short. From long it needs
            // fewer than MaxPyramidingEntries consecutive entries and PortfolioQty below
            // MaxPyramidingContracts; for example, with a maximum of 3, a quantity of 2 allows it
            // and 3 does not. allowBuy is still false here, so |= acts as an assignment.
            if (status.settings.PyramidingMode == StrategyPyramidingMode.Pyramiding && !string.IsNullOrEmpty(status.buyScript))
            {
                if (status.PortfolioQty <= 0d)
                {
                    allowBuy = true;
                }
                else if (status.ConsecutiveEntries < status.settings.MaxPyramidingEntries)
                {
                    allowBuy |= status.PortfolioQty < status.settings.MaxPyramidingContracts;
                }
            }

            if (allowBuy)
            {
                if (precomputed)
                {
                    // In precomputed mode, the buy condition and its variables come from
                    // StartProbe at the current record.
                    if (Convert.ToBoolean(operations.StartProbe.CurrentVariable[status.currentRecord]))
                        _bscond = StringTables.DecodeString(6, 1232954478, '\n');
                    buyVariables = operations?.StartProbe?.Variables;
                }

                if (_bscond == StringTables.DecodeString(0, 1232954472, 'S'))
                {
                    Trade buy_trade = status.ProcessSignal(SignalType.BUY, close, rs, status.currentRecord, now, null, buyVariables);
                    // An entry sets lastEntryRecord to this bar, which starts the max-bars-open
                    // count.
                    status.lastEntryRecord = status.currentRecord;
                    ret.Add(buy_trade);
                    status.orders.Add(buy_trade);
                    StepPosition(status, buy_trade, rs, CalculateQuantity, status.currentRecord, this);
                    // Returning right after a buy means a buy and a sell are never both generated
                    // on the same bar.
                    return ret;
                }
            }

            #endregion

            #region Sell Entries

            // This mirrors the buy rules for sells, with the short size measured as -PortfolioQty
            // against MaxPyramidingContracts.
            bool allowSell = status.settings.PyramidingMode == StrategyPyramidingMode.NoPyramiding
                && status.PortfolioQty >= 0d
                && !string.IsNullOrEmpty(status.sellScript);

            if (status.settings.PyramidingMode == StrategyPyramidingMode.Pyramiding && !string.IsNullOrEmpty(status.sellScript))
            {
                if (status.PortfolioQty >= 0d)
                {
                    allowSell = true;
                }
                else if (status.ConsecutiveEntries < status.settings.MaxPyramidingEntries)
                {
                    allowSell |= -status.PortfolioQty < status.settings.MaxPyramidingContracts;
                }
            }

            // When no sell is allowed, the bar ends with whatever trades were produced above.
            if (!allowSell)
                return ret;

            if (precomputed)
            {
                // In precomputed mode, the sell condition and its variables come from MidProbe at
                // the current record.
                if (Convert.ToBoolean(operations.MidProbe.CurrentVariable[status.currentRecord]))
                    _sscond = StringTables.DecodeString(5, 1232954477, '&');
                sellVariables = operations?.MidProbe?.Variables;
            }

            if (_sscond == StringTables.DecodeString(5, 1232954477, '!'))
            {
                // A sell fills at close with the sell variables and also sets lastEntryRecord to
                // this bar.
                Trade sell_trade = status.ProcessSignal(SignalType.SELL, close, rs, status.currentRecord, now, null, sellVariables);
                status.lastEntryRecord = status.currentRecord;
                ret.Add(sell_trade);
                status.orders.Add(sell_trade);
                StepPosition(status, sell_trade, rs, CalculateQuantity, status.currentRecord, this);
            }

            #endregion

            return ret;
        }
    }
}
