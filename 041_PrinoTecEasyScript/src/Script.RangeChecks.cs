/*
 * Range checks, number parsing, error-message helpers, position sizing and per-bar trade
 * bookkeeping used by the script engine. The CheckRange family validates a Variable's scalar Value
 * and then its Field array against optional bounds. The CheckRangeNullIsValid variants also accept
 * the NullValue sentinel. The Variable overloads report through startIndex where field checking
 * began. Trades are grouped by record number in TradesByBar, which AddTrade fills and
 * GetTradesForRecord reads.
 */
using System;
using System.Collections.Generic;

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        /// <summary>
        /// Sentinel for a missing value; the NullIsValid checks compare values against it before
        /// applying any bounds.
        /// </summary>
        private const double NullValue = -9.87654321e+08;

        /// <summary>
        /// Evaluates text as a number, truncates it toward zero and requires minValue &lt;= len
        /// &lt;= maxValue, both inclusive. For example, 3.7 with bounds 0..5 gives len 3 and true.
        /// When the value is out of range, len still holds the truncated value but the method
        /// returns false.
        /// </summary>
        private bool TryParseIndexInRange(string text, string para, ref int len, int minValue, int maxValue)
        {
            len = 0;
            double length = 0;
            var result = TryEvaluateNumber(text, para, ref length, true, false);
            if (result)
            {
                len = (int)length;
                if (len < minValue)
                    result = false;
                else if (len > maxValue)
                    result = false;
            }
            return result;
        }
        /// <summary>
        /// The flags passed to TryEvaluateNumber are the reverse of TryParseIndexInRange's. The
        /// cast truncates toward zero, so -2.9 becomes -2, and ret stays 0 when evaluation fails.
        /// </summary>
        private bool TryParseInt(string text, string para, ref int ret)
        {
            ret = 0;
            double ret2 = 0;

            if (TryEvaluateNumber(text, para, ref ret2, false, true))
            {
                ret = (int)ret2;
                return true;
            }
            return false;
        }

        /// <summary>
        /// When the difference from NullValue passes the epsilon test, the sentinel is accepted
        /// before either bound is looked at. A bound is enforced only when Variable.IsValidValue
        /// returns false for it. exceedMax is set only when the upper bound fails.
        /// </summary>
        public static bool CheckRangeNullIsValid(double value, double minValue, double maxValue, out bool exceedMax)
        {
            exceedMax = false;
            if (SerializationSupport.EvaluateMathOp(value - NullValue, 895, '\u031B') < double.Epsilon)
                return true;
            if (!Variable.IsValidValue(minValue, 414, '\u01F0') && (value < minValue))
            {
                return false;
            }
            if (!Variable.IsValidValue(maxValue, 213, '\u00BB') && (value > maxValue))
            {
                exceedMax = true;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Convenience overload that throws away the exceedMax flag.
        /// </summary>
        public static bool CheckRangeNullIsValid(Variable value, double minValue, double maxValue, out int startIndex)
        {
            startIndex = 0;
            bool exceedMax = false;
            return CheckRangeNullIsValid(value, minValue, maxValue, out exceedMax, out startIndex);
        }

        /// <summary>
        /// The scalar Value must pass first. A null or empty Field then counts as valid. Otherwise
        /// checking starts at the first element that passes both epsilon tests, and that index is
        /// returned in startIndex; earlier elements are never bounds-checked.
        /// </summary>
        public static bool CheckRangeNullIsValid(Variable value, double minValue, double maxValue, out bool exceedMax, out int startIndex)
        {
            exceedMax = false;
            startIndex = 0;
            if (!CheckRangeNullIsValid(value.Value, minValue, maxValue, out exceedMax))
            {
                return false;
            }
            // This guard also keeps the loop below from reading index 0 of an empty array.
            if ((value.Field == null) || (value.Field.Length == 0))
            {
                return true;
            }
            bool started = false;
            int i = 0;
            double item;
            while (true)
            {
                item = value.Field[i];
                // Elements that fail this sentinel test are skipped entirely, both for choosing
                // the start and for bounds checking.
                if (SerializationSupport.EvaluateMathOp(item - NullValue, 805, '\u0301') > double.Epsilon)
                {
                    if (!started
                        && SerializationSupport.EvaluateMathOp(item, 710, '\u02A2') > double.Epsilon
                        && SerializationSupport.EvaluateMathOp(item - NullValue, 31, '{') > double.Epsilon)
                    {
                        started = true;
                        startIndex = i;
                    }
                    // The first element that fails its bounds stops the scan, and exceedMax
                    // reflects only that element. If no element ever starts the scan, startIndex
                    // stays 0 and the result is true.
                    if (started && !CheckRangeNullIsValid(item, minValue, maxValue, out exceedMax))
                    {
                        return false;
                    }
                }
                i++;
                if (i >= value.Field.Length)
                {
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Same bound rules as CheckRangeNullIsValid(double), but with no NullValue shortcut.
        /// </summary>
        public static bool CheckRange(double value, double minValue, double maxValue, out bool exceedMax)
        {
            exceedMax = false;
            if (!Variable.IsValidValue(minValue, 821, '\u035B') && (value < minValue))
            {
                return false;
            }
            if (!Variable.IsValidValue(maxValue, 898, '\u03EC') && (value > maxValue))
            {
                exceedMax = true;
                return false;
            }
            return true;
        }
        public static bool CheckRange(Variable value, double minValue, double maxValue, out int startIndex)
        {
            startIndex = 0;
            bool exceedMax = false;
            return CheckRange(value, minValue, maxValue, out exceedMax, out startIndex);
        }

        /// <summary>
        /// Unlike the NullIsValid variant, the sentinel test here only decides where checking
        /// starts. After that, every later element is bounds-checked, sentinel-valued ones
        /// included.
        /// </summary>
        public static bool CheckRange(Variable value, double minValue, double maxValue, out bool exceedMax, out int startIndex)
        {
            exceedMax = false;
            startIndex = 0;
            if (!CheckRange(value.Value, minValue, maxValue, out exceedMax))
            {
                return false;
            }
            if ((value.Field == null) || (value.Field.Length == 0))
            {
                return true;
            }
            bool started = false;
            int i = 0;
            double item;
            while (true)
            {
                item = value.Field[i];
                if (!started
                    && SerializationSupport.EvaluateMathOp(item, 68, ' ') > double.Epsilon
                    && SerializationSupport.EvaluateMathOp(item - NullValue, 442, '\u01DE') > double.Epsilon)
                {
                    started = true;
                    startIndex = i;
                }
                if (started && !CheckRange(item, minValue, maxValue, out exceedMax))
                {
                    return false;
                }
                i++;
                if (i >= value.Field.Length)
                {
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// A non-positive size leaves Field untouched. Otherwise Array.Resize truncates the array
        /// or pads it with zeros, and it creates the array when Field is null.
        /// </summary>
        public static void AssertVariable(ref Variable value, int size)
        {
            if (size <= 0)
            {
                return;
            }
            Array.Resize(ref value.Field, size);
        }

        /// <summary>
        /// Returns a fresh Variable as the failure result. The message is written only when the
        /// IsEmptyText check on Result passes, so an earlier error is not overwritten.
        /// </summary>
        private Variable LookupVariable(string text, string para)
        {
            Variable ret = new Variable();
            if (Engine.StrategyHelpers.IsEmptyText<string>(Result, 482, '\u0197'))
            {
                Result = "The parameter '" + para + "' format is error. command:" + text;
            }
            return ret;
        }

        /// <summary>
        /// Same first-error-wins behaviour as LookupVariable, with the same message.
        /// </summary>
        internal Variable FindVariable(string text, string para)
        {
            Variable ret = new Variable();
            if (Engine.StrategyHelpers.IsEmptyText<string>(Result, 179, '\u00C6'))
            {
                Result = "The parameter '" + para + "' format is error. command:" + text;
            }
            return ret;
        }

        /// <summary>
        /// The message quotes symbol(para) as the construct that failed.
        /// </summary>
        internal Variable CreateVariable(string text, string para, string symbol)
        {
            Variable ret = new Variable();
            if (Engine.StrategyHelpers.IsEmptyText<string>(Result, 574, '\u024B'))
            {
                Result = "'" + symbol + "(" + para + ")' format is error. command:" + text;
            }
            return ret;
        }

        /// <summary>
        /// Returns a new Variable and, under the same Result check, stores the quote character
        /// followed by para.
        /// </summary>
        private Variable ResolveVariable3(string para)
        {
            Variable ret = new Variable();
            if (Engine.StrategyHelpers.IsEmptyText<string>(Result, 320, '\u0135'))
            {
                Result = "'" + para;
            }
            return ret;
        }
        /// <summary>
        /// With a positive Amount, the quantity is Amount divided by the value of one unit, price *
        /// LotSize * PointValue; for example, Amount 1000, price 50, LotSize 1 and PointValue 2
        /// give size 100 and 10 units. Otherwise Quantity is returned when it is positive. Every
        /// fallback yields 1.
        /// </summary>
        public static double CalculateQuantity(double price, double Quantity, double Amount, double LotSize, double PointValue, bool nonIntegerQuantity)
        {
            if (Amount > 0)
            {
                double size = price * LotSize * PointValue;
                // An unusable unit value would make the division meaningless, so the quantity
                // falls back to 1.
                if (Constants.IsInfiniteInput(size, 573, '\u027B') || Variable.IsValidValue(size, 75, '%'))
                {
                    return 1;
                }
                if (!(SerializationSupport.EvaluateMathOp(size, 417, '\u01C5') > double.Epsilon))
                {
                    return 1;
                }
                if (!nonIntegerQuantity)
                {
                    // The ApplyMathFunction result is cast to int, and the count is never allowed
                    // below 1.
                    int count = (int)BacktestErrorArgs.ApplyMathFunction(Amount / size, '\u0147', '\u011A');
                    if (count < 1)
                    {
                        return 1;
                    }
                    else
                    {
                        return count;
                    }
                }
                else
                {
                    return Amount / size;
                }
            }

            if (Quantity > double.Epsilon)
            {
                return Quantity;
            }
            return 1;
        }

        /// <summary>
        /// Returns the list stored in TradesByBar, so changes to it affect the stored trades.
        /// Returns null, not an empty list, for a record with no trades.
        /// </summary>
        private List<Trade> GetTradesForRecord(int record)
        {
            if (TradesByBar.ContainsKey(record))
            {
                return TradesByBar[record];
            }
            return null;
        }

        /// <summary>
        /// Appends to the existing list for trade.Record, or creates and registers a new one, so
        /// each record maps to exactly one list.
        /// </summary>
        private void AddTrade(Trade trade)
        {
            List<Trade> source = null;
            if (this.TradesByBar.ContainsKey(trade.Record))
            {
                source = this.TradesByBar[trade.Record];
            }
            if (source != null)
            {
                source.Add(trade);
            }
            else
            {
                source = new List<Trade>();
                source.Add(trade);
                this.TradesByBar.Add(trade.Record, source);
            }
        }

        /// <summary>
        /// Updates running extremes supplied by the caller, so max_profit and max_dd must be seeded
        /// before the first call and carry over between calls. Only BUY or SELL trades with a
        /// usable Price are counted.
        /// </summary>
        private static void UpdateTradeProfit(Trade trade, double ask, double bid, ref double max_profit, ref double max_dd, double TickSize, double LotSize, double PointValue)
        {
            double winlost1;
            double winlost2;
            if (trade == null)
            {
                return;
            }
            if ((trade.Signal != SignalType.BUY) && (trade.Signal != SignalType.SELL))
            {
                return;
            }
            if (Variable.IsValidValue(trade.Price, 331, '\u0125'))
            {
                return;
            }
            if (Constants.IsInfiniteInput(trade.Price, 352, '\u0126'))
            {
                return;
            }
            // Profit is valued at both bid and ask. For example, price 100, bid 101, ask 102 and a
            // unit factor of 10 give 10 and 20, and max_dd becomes the smallest of its old value,
            // 10 and 20.
            winlost1 = (bid - trade.Price) * (TickSize * LotSize * PointValue);
            winlost2 = (ask - trade.Price) * (TickSize * LotSize * PointValue);
            max_profit = SerializationSupport.ComputeMaximum(SerializationSupport.ComputeMaximum(max_profit, winlost1, 739, 715), winlost2, 109, 69);
            max_dd = Math.Min(Math.Min(max_dd, winlost1), winlost2);
        }
    }
}
