/*
 * Builds a profit-and-loss curve for an FX double-touch window position over an evenly spaced grid
 * of underlying prices starting at xMin. Both methods take the quantity and average load price for
 * the chosen trade selection, scale by quantity, point value and lot size, and prefill every point
 * with the entry cost. When less than half a day remains they use the at-expiry payoff; otherwise
 * they give each processor its own OptionCalc copy through a state object whose callbacks run
 * under Parallel.For, then dispose the copies. The second method does the same with a volatility
 * given by the caller, or a fallback volatility when the caller's value is unusable.
 */
using System;
using System.Threading.Tasks;
using elbeRen;
using galdaLio.Trades;

namespace galdaLio.Options.FX
{
    public partial class FXOptionDoubleTouchWindow : Option
    {
        #region Payoff curves

        /// <summary>
        ///     Returns option profit and loss graph in vector form
        /// </summary>
        /// <param name="xMin">Minimal value used for calculation</param>
        /// <param name="xMax">Maximal value used for calculation</param>
        /// <param name="numSteps">Number of steps in given interval (xMin, xMax)</param>
        /// <param name="analysisDate">Date for which profit and loss graph is calculated</param>
        public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            // The state object carries the grid, date, scale and output array that the parallel
            // callbacks read and write.
            CurvePayoffState state = new CurvePayoffState();
            state.Window = this;
            state.TotalCount = numSteps;
            state.AnalysisDate = analysisDate;
            state.Spot = xMin;

            // A disposed option returns null before any pricing work.
            if (IsDisposed)
                return null;

            double quantity = 0.0, averageLoadPrice = 0.0;
            state.Scale = 0.0;

            // An unmatched selection leaves quantity at zero, so the method returns an all-zero
            // array rather than null.
            switch (selection)
            {
                case TradeSelection.ALL:
                    quantity = Quantity;
                    averageLoadPrice = AverageLoadPrice;
                    break;
                case TradeSelection.PAPER_TRADING:
                    quantity = PaperTradingQuantity;
                    averageLoadPrice = PaperTradingAverageLoadPrice;
                    break;
                case TradeSelection.REAL_MARKET:
                    quantity = RealMarketQuantity;
                    averageLoadPrice = RealMarketAverageLoadPrice;
                    break;
                default:
                    break;
            }

            // For example, quantity 2, point value 10 and lot size 1000 give a scale of 20000.
            state.Scale = quantity * PointValue * LotSize;

            // Zero or negative step counts return null.
            if (state.TotalCount < 1)
                return null;

            state.Deltas = new double[state.TotalCount];
            // A flat position returns zeros without creating any calculator.
            if (Math.Abs(quantity) < double.Epsilon)
                return state.Deltas;

            // For example, xMin 1.00, xMax 1.20 and 4 steps give a step of 0.05.
            state.Step = (xMax - state.Spot) / state.TotalCount;

            double spotAsset = state.Spot;
            // With an average load price of 0.01 and a scale of 20000, every point starts at -200.
            double profit = -averageLoadPrice * state.Scale;

            for (int i = 0; i < state.TotalCount; ++i)
            {
                state.Deltas[i] = profit;
            }

            TimeSpan timeUntilExpiration = m_expiryDate - state.AnalysisDate;
            // Under half a day remaining, including dates past expiry, takes the at-expiry path
            // and skips the calculator copies.
            if (!(timeUntilExpiration.TotalDays >= 0.5))
            {
                GetAtExpiryPayoffArray_WithoutRealized(ref state.Deltas, state.TotalCount, spotAsset, state.Step, averageLoadPrice, state.Scale);
                return state.Deltas;
            }

            // Each partition gets its own calculator slot, and CreateCopyAt fills those slots in
            // parallel.
            int partitions = Environment.ProcessorCount;
            state.Calcs = new OptionCalc[partitions];
            Parallel.For(0, partitions, state.CreateCopyAt);

            // Integer division sets the slice size; for example, 100 points over 8 partitions
            // gives a stride of 12.
            state.Stride = state.TotalCount / partitions;
            Parallel.For(0, partitions, state.ComputeGreeks);

            // The slots are null-checked because a slot may remain unfilled; each one is cleared
            // after disposal.
            for (int l = 0; l < state.Calcs.Length; ++l)
            {
                OptionCalc optionCalculator = state.Calcs[l];
                if (optionCalculator != null)
                    optionCalculator.Dispose();

                state.Calcs[l] = null;
            }

            return state.Deltas;
        }

        /// <summary>
        ///     Returns option profit and loss graph in vector form
        /// </summary>
        /// <param name="volatility">Value of underlying's volatility used for calculation</param>
        /// <param name="xMin">Minimal value used for calculation</param>
        /// <param name="xMax">Maximal value used for calculation</param>
        /// <param name="numSteps">Number of steps in given interval (xMin, xMax)</param>
        /// <param name="analysisDate">Date for which profit and loss graph is calculated</param>
        public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            CurvePayoffVolatilityState state = new CurvePayoffVolatilityState();
            state.Window = this;
            state.TotalCount = numSteps;
            state.AnalysisDate = analysisDate;
            state.Spot = xMin;
            // The requested volatility is kept in the state's Dividend field, and the callbacks
            // below read it from there.
            state.Dividend = volatility;

            if (IsDisposed)
                return null;

            // NaN, infinite, zero or negative volatility falls back to a stored value, read under
            // the calculator lock.
            if (double.IsNaN(state.Dividend) || double.IsInfinity(state.Dividend) || state.Dividend < double.Epsilon)
            {
                lock (m_calculatorLock)
                {
                    // If the calculator has no volatility and an underlying exists, the
                    // underlying's historical volatility is used; otherwise the calculator's value
                    // is used, even if it is zero.
                    if (m_calculator.Volatility < double.Epsilon && m_underlying != null)
                        state.Dividend = m_underlying.HistoricalVolatility;
                    else
                        state.Dividend = m_calculator.Volatility;
                }
            }

            // If the fallback is also unusable, no curve is produced.
            if (double.IsNaN(state.Dividend) || double.IsInfinity(state.Dividend) || state.Dividend < double.Epsilon)
                return null;

            double quantity = 0.0, averageLoadPrice = 0.0;
            state.Scale = 0.0;

            switch (selection)
            {
                case TradeSelection.ALL:
                    quantity = Quantity;
                    averageLoadPrice = AverageLoadPrice;
                    break;
                case TradeSelection.PAPER_TRADING:
                    quantity = PaperTradingQuantity;
                    averageLoadPrice = PaperTradingAverageLoadPrice;
                    break;
                case TradeSelection.REAL_MARKET:
                    quantity = RealMarketQuantity;
                    averageLoadPrice = RealMarketAverageLoadPrice;
                    break;
                default:
                    break;
            }

            state.Scale = quantity * PointValue * LotSize;

            if (state.TotalCount < 1)
                return null;

            state.Deltas = new double[state.TotalCount];
            if (Math.Abs(quantity) < double.Epsilon)
                return state.Deltas;

            state.Step = (xMax - state.Spot) / state.TotalCount;

            double spotAsset = state.Spot;
            double profit = -averageLoadPrice * state.Scale;

            for (int i = 0; i < state.TotalCount; ++i)
            {
                state.Deltas[i] = profit;
            }

            TimeSpan timeUntilExpiration = m_expiryDate - state.AnalysisDate;
            if (!(timeUntilExpiration.TotalDays >= 0.5))
            {
                GetAtExpiryPayoffArray_WithoutRealized(ref state.Deltas, state.TotalCount, spotAsset, state.Step, averageLoadPrice, state.Scale);
                return state.Deltas;
            }

            int partitions = Environment.ProcessorCount;
            state.Calcs = new OptionCalc[partitions];
            // CreateCopyAndScale fills one calculator slot per partition, in parallel.
            Parallel.For(0, partitions, state.CreateCopyAndScale);

            state.Stride = state.TotalCount / partitions;
            // ComputeGreeksSlice writes each partition's share of the grid into the shared array.
            Parallel.For(0, partitions, state.ComputeGreeksSlice);

            // Each calculator copy is disposed before the curve is returned.
            for (int l = 0; l < state.Calcs.Length; ++l)
            {
                OptionCalc optionCalculator = state.Calcs[l];
                if (optionCalculator != null)
                    optionCalculator.Dispose();

                state.Calcs[l] = null;
            }

            return state.Deltas;
        }
        #endregion
    }
}
