/*
 * Computes per-position risk figures for this option by bumping one pricing input on a throwaway
 * copy of the shared calculator and subtracting the shared calculator's current value, scaled by
 * PositionMultiplier. Reads of m_calculator happen under m_calculatorLock, while each copy from
 * CreateOptionCalcCopy is modified without the lock and disposed after use. The strategy's hedge
 * mode decides whether delta is compressed through GetDeltaLog and whether hedging waits on
 * bawState validity.
 */
#undef QUANT_CONNECT
using System;
using elbeRen;

using DataFeed;


using beeBook;
using galdaLio.Analysis;

namespace galdaLio.Options
{
    public partial class Option : Security
    {
        /// <summary>
        /// Returns the change in delta for a 1% rise in the underlying price, scaled by the
        /// position multiplier; with no underlying it returns 0.
        /// </summary>
        protected double GetGammaPercent(DateTime analysisDate)
        {
            if (m_underlying == null) return 0;
            double S = m_underlying.Last;
            double L;
            lock (m_calculatorLock)
            {
                L = m_calculator.Delta;
            }

            double gm0;
            using (var calc = CreateOptionCalcCopy())
            {
                // The price is changed while calculation is off, and it is switched back on before
                // Delta is read from the copy.
                calc.CalcEnabled = false;
                calc.UnderlyingPrice = S * 1.01;
                calc.CalcEnabled = true;
                gm0 = calc.Delta;
            }
            return (gm0 - L) * PositionMultiplier;
        }

        protected double GetThetaPercent()
        {
            double static_pr;
            lock (m_calculatorLock)
            {
                static_pr = m_calculator.Price;
            }

            double pm;
            using (var calc = CreateOptionCalcCopy())
            {
                DateTime analysisDate;
                TimeSpan dateShift;
                analysisDate = calc.AnalysisDate;
                dateShift = calc.ExpiryDate - analysisDate;
                // Moves the analysis date forward by 1% of the remaining time to expiry, so 50
                // days left gives a shift of half a day.
                analysisDate = analysisDate.AddDays(dateShift.TotalDays * 0.01);
                calc.AnalysisDate = analysisDate;
                calc.CalcEnabled = true;

                pm = (calc.Price - static_pr) * PositionMultiplier;
            }
            return pm;
        }

        protected double GetVegaPercent()
        {
            double static_pr;
            lock (m_calculatorLock)
            {
                static_pr = m_calculator.Price;
            }

            double pm;
            using (var calc = CreateOptionCalcCopy())
            {
                double v;

                v = calc.Volatility;
                // Adds one unit to the copy's volatility; the result is the price change from that
                // bump.
                v = v + 1;
                calc.Volatility = v;
                calc.CalcEnabled = true;
                pm = ((calc.Price - static_pr) * PositionMultiplier);
            }
            return pm;
        }

        protected double GetRhoPercent()
        {
            double static_pr;
            lock (m_calculatorLock)
            {
                static_pr = m_calculator.Price;
            }

            double pm;
            using (var calc = CreateOptionCalcCopy())
            {
                double r;

                r = calc.RiskFreeRate;
                // Adds one unit to the copy's risk-free rate, mirroring the volatility bump above.
                r = r + 1;
                calc.RiskFreeRate = r;
                calc.CalcEnabled = true;
                pm = ((calc.Price - static_pr) * PositionMultiplier);
            }
            return pm;
        }

        protected virtual double GetDelta()
        {
            double d;
            lock (m_calculatorLock)
            {
                d = m_calculator.Delta;
            }

            // Both log-delta hedge modes report the compressed delta; every other mode, or a
            // missing strategy or settings, returns the raw delta.
            if(m_strategy != null && m_strategy.Settings != null && m_strategy.Settings.HedgeMode == Strategies.HedgeMode.HEDGE_NORMAL_LOG_DELTA)
            {
                return GetDeltaLog(d);            
            }

            if (m_strategy != null && m_strategy.Settings != null && m_strategy.Settings.HedgeMode == Strategies.HedgeMode.HEDGE_THRESHOLD_LOG_DELTA)
            {
                return GetDeltaLog(d);
            }

            return d;
        }

        protected double GetDeltaToProtect(double baseDelta)
        {
            // No hedge delta when hedging is off, when m_useForHedge is set, or when there is no
            // strategy.
            if (hedgingEnabled == false) return 0;
            if (m_useForHedge) return 0;

            if (m_strategy == null) return 0;
            if (m_strategy.Settings == null) return baseDelta * GetHedgeFactor();

            var hedgeMode = m_strategy.Settings.HedgeMode;

            switch(hedgeMode)
            {
                case Strategies.HedgeMode.HEDGE_NORMAL:
                    return baseDelta * GetHedgeFactor();
                case Strategies.HedgeMode.HEDGE_THRESHOLD:
                    // Threshold modes hedge only once bawState is valid; otherwise they contribute
                    // zero.
                    if (!bawState.IsValid) return 0;
                    return baseDelta * GetHedgeFactor();
                case Strategies.HedgeMode.HEDGE_NORMAL_LOG_DELTA:
                    return GetDeltaLog(baseDelta) * GetHedgeFactor();
                case Strategies.HedgeMode.HEDGE_THRESHOLD_LOG_DELTA:
                    if (!bawState.IsValid) return 0;
                    return GetDeltaLog(baseDelta) * GetHedgeFactor();
            }

            // Hedge modes not named in the switch fall back to plain scaling by the hedge factor.
            return baseDelta * GetHedgeFactor();
        }

        /// <summary>
        /// Compresses a delta with 3.4·log10(1+|d|), capped at 1 and keeping the sign: d = −0.5
        /// gives −0.599, d = 1 gives 1.023 and is capped to 1, and d = 0 gives 0.
        /// </summary>
        public static double GetDeltaLog(double d)
        {
            double result;
            double minus = 1;

            if (d < 0)
            {
                minus = -1;
            }

            d = Math.Abs(d);
            result = Math.Log10(1 + d);
            
            result = 3.4 * result;
            if (result > 1) result = 1;

            result *= minus;
            return result;
        }

        protected virtual bool CalculateThreshold()
        {
            return false;
        }

        protected double GetBreakEvenPercent(double bep = double.NaN)
        {
            double S = UnderlyingPrice;
            // Guards against dividing by a zero or negative underlying price.
            if (S < double.Epsilon) return 0;
            if (double.IsNaN(bep)) bep = GetBreakEvenPoint();

            // Percentage distance of the break-even from the underlying: S = 100 and bep = 105
            // give 5.
            return (bep * 100 / S) - 100;
        }

        private double GetVolatilityPercent(DateTime analysisDate)
        {
            // Falls back to 20 when there is no underlying or calculator to look up volatility
            // from.
            if (m_underlying == null) return 20;
            if (m_calculator == null) return 20;

            // Sentinel dates are replaced by the current time before the lookup.
            if (analysisDate == DateTime.MinValue || analysisDate == DateTime.MaxValue)
                analysisDate = DateTime.Now;

            double volatility = 0;
            lock (m_calculatorLock)
            {
                volatility = m_underlying.GetOptionVolatility(Series, TradingClass, m_calculator.ExpiryDate, analysisDate, m_calculator.Strike);
            }

            // The cachedDelta2 adjustment is added only when it is a finite number.
            if (!double.IsNaN(cachedDelta2) && !double.IsInfinity(cachedDelta2))
            {
                volatility = volatility + cachedDelta2;
            }

            return volatility;
        }
    }
}
