/*
 * Models a put option position: its price threshold switching, settlement, moneyness, break-even
 * and exercise or assignment, plus the profit-and-loss values behind payoff charts. Every payoff
 * routine reads the same quantity, average load price and multiplier (quantity × PointValue ×
 * LotSize) and starts each point at the cost of the position, −averageLoadPrice × mult. Before
 * expiry it adds a model price taken from disposable copies of the shared calculator, one per
 * worker thread; within half a day of expiry it adds only intrinsic value through
 * GetAtExpiryPayoffArray_WithoutRealized. The strike is always read from m_calculator under
 * m_calculatorLock.
 */
using calneVo;
using zalneBex;
using elbeRen;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.WhatIf;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Threading.Tasks;

namespace galdaLio.Options
{
    public partial class OptionPut : Option
    {
        internal double SpareValueOne;
        internal double SpareValueTwo;
        internal double SpareValueThree;
        internal double SpareValueFour;
        internal double SpareValueFive;

        protected OptionPut()
        {
        }

        protected OptionPut(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {

        }

        protected OptionPut(OptionPut rhs) : base(rhs)
        {

        }

        /// <summary>
        /// Hysteresis switch on the underlying price: it turns on below thresholdON, turns off
        /// above thresholdOFF and keeps its last state between the two. If either threshold is zero
        /// it always reports true. The counters only go up on a real change of state. For example,
        /// with ON 49.95 and OFF 50.05, a price of 49.90 gives true, 50.00 still gives true, and
        /// 50.10 gives false.
        /// </summary>
        protected override bool CalculateThreshold()
        {
            if (thresholdOFF < double.Epsilon)
                return lastThresholdValue = true;

            if (thresholdON < double.Epsilon)
                return lastThresholdValue = true;

            double underlyingPrice = this.UnderlyingPrice;

            if (underlyingPrice < thresholdON)
            {
                // Already on, so no new switch-on is counted.
                if (lastThresholdValue)
                    return lastThresholdValue;

                m_numTimesThresholdOn++;
                return lastThresholdValue = true;
            }

            if (underlyingPrice > thresholdOFF)
            {
                // Already off, so no new switch-off is counted.
                if (!lastThresholdValue)
                    return lastThresholdValue;

                m_numTimesThresholdOff++;
                return lastThresholdValue = false;
            }

            return lastThresholdValue;
        }

        /// <summary>
        /// The strike goes to the calculator under its lock. If there is no calculator yet, the
        /// method returns before the thresholds are set.
        /// </summary>
        protected override void SetStrike(double value)
        {
            lock (m_calculatorLock)
			{
                if (m_calculator == null)
                    return;

                m_calculator.Strike = value;
			}

			// Thresholds are filled in only while both are still zero, so values that are already
			// set are kept when the strike changes.
			if (thresholdOFF > double.Epsilon)
                return;

			if (thresholdON > double.Epsilon)
                return;

            double tickSize = this.MinTick;

            // A zero MinTick falls back to 0.01, so the two thresholds never collapse onto the
            // strike.
            if (tickSize < double.Epsilon)
                tickSize = 0.01;

            // The thresholds sit one tick either side of the strike, e.g. strike 50 with tick 0.05
            // gives ON 49.95 and OFF 50.05.
            thresholdON = value - tickSize; 
            thresholdOFF = value + tickSize;
        }

        /// <summary>
        /// Computes the put's settlement value, max(strike − settlement, 0), rounds it, stores it
        /// as the last, bid and ask price, and returns the position's profit or loss against the
        /// average load price. A NaN settlement gives 0.
        /// </summary>
        protected override double GetSettlementResult()
        {
            if (double.IsNaN(this.settlement))
                return 0.0;

            double strike = 0.0;

			lock (m_calculatorLock)
			{
                strike = m_calculator.Strike;
			}

            // Together with the next check this gives the intrinsic value. For example, strike 100
            // and settlement 95 give 5, while settlement 105 gives 0.
            double value = Math.Abs(this.settlement - strike);

            if (this.settlement >= strike)
                value = 0.0;

            // The value is rounded to the fewer decimal digits of the option and its underlying,
            // as chosen by WhatIfPlanConditions.MinDigits. No rounding happens when that count is
            // zero.
            int n = this.PriceDecimalDigits;

            if (m_underlying != null)
                n = WhatIfPlanConditions.MinDigits(n, this.m_underlying.PriceDecimalDigits);

            if (n > 0)
                value = PutCallParity.PutCallParity.Round(value, n);

			this.m_lightLast = this.m_lightBid = this.m_lightAsk = value;
			// Profit equals (value − average load) × PositionMultiplier. For example, value 5,
			// average 3 and multiplier 10 give 20, while value 0 gives −30.
			value = -(this.m_trades.AverageLoadPricePosition - value) * this.PositionMultiplier;

			return value;
        }

        /// <summary>
        /// A strike below the underlying's net price means OTM, and any other strike means ITM. ATM
        /// then overrides either one when the strike matches the reference level. With no
        /// underlying the answer is ATM.
        /// </summary>
        protected override OptionMoneyness GetMoneyness(System.DateTime analysisDate)
        {
            OptionMoneyness ret = OptionMoneyness.ATM;

            if (m_underlying == null)
                return ret;

			double strike = 0.0;

			lock (m_calculatorLock)
			{
                strike = m_calculator.Strike;
			}

			double underlyingNetPrice = m_underlying.GetNetPrice(analysisDate, TradingClass, ExpiryDate, m_underlying.Last);

            if (strike < underlyingNetPrice)
                ret = OptionMoneyness.OTM;
            else
                ret = OptionMoneyness.ITM;

            // While the underlying is still downloading, or has no chain, the reference level is
            // the net price rounded by WarrantPut.Round instead of a listed strike.
            if (m_underlying.IsDownloadingData || m_underlying.OptionsChain == null)
            {
                double diff = WarrantPut.Round(underlyingNetPrice, -1, true);
                if (Math.Abs(strike - diff) < double.Epsilon)
                    ret = OptionMoneyness.ATM;

                return ret;
            }

            List<double> strikes = m_underlying.OptionsChain.GetStrikes(TradingClass, ExpiryDate);

            // With no strike list for this trading class and expiry, the ITM/OTM result is kept.
            if (strikes == null)
                return ret;

            // The listed strike nearest the net price counts as at-the-money.
            double nearest = strikes.FindNearest(underlyingNetPrice);
            if (Math.Abs(strike - nearest) < double.Epsilon)
                ret = OptionMoneyness.ATM;

			return ret;
        }

        /// <summary>
        /// Break-even equals strike minus premium. When there is no average load price (zero or
        /// below), the LAST price is used instead. For example, strike 50 with an average of 2
        /// gives 48.
        /// </summary>
        protected override double GetBreakEvenPoint()
        {
            double ap;
            double be = this.Strike;

            ap = this.AverageLoadPrice;

            if (ap <= double.Epsilon)
                ap = this.GetProfitLossPrice(ProfitLossPrice.LAST);

            return be - ap;
        }

        /// <summary>
        /// Returns strike − avgPrice, floored at zero. A NaN or infinite avgPrice falls back to the
        /// LAST price, and if that is still below epsilon, to the theoretical quote when one
        /// exists.
        /// </summary>
        protected override double GetContractBreakEvenPoint(double avgPrice = double.NaN)
        {
            double ret = 0d;

            lock (m_calculatorLock)
            {
				ret = this.m_calculator.Strike;
            }

			if (double.IsNaN(avgPrice) || double.IsInfinity(avgPrice))
                avgPrice = this.GetProfitLossPrice(ProfitLossPrice.LAST);

            if (avgPrice < double.Epsilon)
            {
                if (this.theoreticalQuote != null)
                    avgPrice = this.theoreticalQuote.Price;
            }

            ret = ret- avgPrice;

            if (ret < 0d)
                ret = 0d;

            return ret;
        }

        /// <summary>
        /// Gives the profit or loss of the selected trades at one underlying price xPrice on
        /// analysisDate. Any exception is logged and yields 0.
        /// </summary>
        public override double GetPayoffAt(double xPrice, System.DateTime analysisDate, double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            try
            {
                if (IsDisposed)
                    return 0d;

                double qty = 0d;
                double averageLoadPrice = 0d;
                double mult = 0d;

                switch (selection)
                {
                    case TradeSelection.ALL:
                        qty = this.Quantity;
                        averageLoadPrice = this.AverageLoadPrice;
                        break;

                    case TradeSelection.PAPER_TRADING:
                        qty = this.PaperTradingQuantity;
                        averageLoadPrice = this.PaperTradingAverageLoadPrice;
                        break;

                    case TradeSelection.REAL_MARKET:
                        qty = this.RealMarketQuantity;
                        averageLoadPrice = this.RealMarketAverageLoadPrice;
                        break;

                    // An unknown selection leaves qty at 0, so the zero-quantity check below
                    // returns 0.
                    default:
                        break;
                }

				mult = qty * this.PointValue * this.LotSize;

                if (Math.Abs(qty) < double.Epsilon)
                    return 0d;

                if (analysisDate == DateTime.MinValue)
                    return 0d;

                // Half a day or more to expiry means the model is used, and less than that means
                // intrinsic value only.
                TimeSpan span = WhatIfPlan.GetRemainingTimespan(this.m_expiryDate, analysisDate);
                if (span.TotalDays >= 0.5)
                {
                    // The work is done on a copy of the calculator, so the shared one keeps its
                    // inputs. The copy's calculation is switched off while its inputs change and
                    // back on before Price is read.
                    using (OptionCalc calc = this.CreateOptionCalcCopy())
                    {
                        calc.CalcEnabled = false;
                        calc.AnalysisDate = analysisDate;

                        double volatility = PayoffRecalculateVolatility(referencePrice);

                        // A volatility of zero falls back to the underlying's historical
                        // volatility.
                        if (volatility < double.Epsilon && m_underlying != null)
                            volatility = m_underlying.HistoricalVolatility;

                        calc.Volatility = volatility;
                        calc.UnderlyingPrice = xPrice;
                        calc.CalcEnabled = true;

                        // Equals (model price − average load) × mult.
                        return -averageLoadPrice * mult + calc.Price * mult;
					}
				}

                /* At expiry, no need to recalculate so output intrinsic value. */
                double outVal = -averageLoadPrice * mult;

				lock (m_calculatorLock)
				{
					// A put only has intrinsic value below the strike. For example, strike 100, x
					// 90, average 4 and mult 200 give −800 + 10 × 200 = 1200. Above the strike the
					// result stays −800.
					if (xPrice < m_calculator.Strike)
						outVal = outVal - (xPrice - m_calculator.Strike) * mult;
				}

				return outVal;
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
                return 0d;
            }
        }

        /// <summary>
        /// Fills numSteps profit-or-loss points for underlying prices xMin + step × i. It returns
        /// null if the object is disposed or numSteps is below 1, and an all-zero array when the
        /// quantity is zero.
        /// </summary>
        public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, System.DateTime analysisDate,
                                                bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            if (IsDisposed)
                return null;

            double qty = 0d;
            double averageLoadPrice = 0d;
            double mult = 0d;

            switch (selection)
            {
                case TradeSelection.ALL:
                    qty = this.Quantity;
                    averageLoadPrice = this.AverageLoadPrice;
                    break;

                case TradeSelection.PAPER_TRADING:
                    qty = this.PaperTradingQuantity;
                    averageLoadPrice = this.PaperTradingAverageLoadPrice;
                    break;

                case TradeSelection.REAL_MARKET:
                    qty = this.RealMarketQuantity;
                    averageLoadPrice = this.RealMarketAverageLoadPrice;
                    break;

                default:
                    break;
            }

            mult = qty * this.PointValue * this.LotSize;
			
			if (numSteps < 1)
                return null;
			
			double[] ret = new double[numSteps];

            if (Math.Abs(qty) < double.Epsilon)
                return ret;

			// The step divides the range by numSteps, so the last point is xMin + step × (numSteps
			// − 1). For example, 80 to 120 in 40 steps gives 80, 81, …, 119.
			double step = (xMax - xMin) / numSteps;
            double x = xMin;
            double value = -averageLoadPrice * mult;

            // Each point starts at the position's cost, and the option value is added to it
            // afterwards.
            for (int i = 0; i < numSteps; i++)
                ret[i] = value;

			TimeSpan span = WhatIfPlan.GetRemainingTimespan(this.m_expiryDate, analysisDate);
            bool isExpiry = span.TotalDays < 0.5;

			/* During expiry no need to recalculate so only Intrinsic Value is calculated. */
			if (isExpiry)
            {
                GetAtExpiryPayoffArray_WithoutRealized(ref ret, numSteps, x, step, averageLoadPrice, mult);
                return ret;
            }

            // A single volatility, taken at the underlying's current net price, is used for the
            // whole curve. A zero result falls back to the historical volatility.
            double recalculateVolatility = PayoffRecalculateVolatility(this.UnderlyingNetPrice);

            if (recalculateVolatility < double.Epsilon && m_underlying != null)
                recalculateVolatility = m_underlying.HistoricalVolatility;

            // One calculator copy per thread, so no two threads share an OptionCalc.
            OptionCalc[] siblings = new OptionCalc[OptionCalc.ThreadsCount];

            Parallel.For(0, OptionCalc.ThreadsCount, idx =>
            {
                siblings[idx] = this.CreateOptionCalcCopy();
                siblings[idx].CalcEnabled = false;
                siblings[idx].Volatility = recalculateVolatility;
            });

            // Each thread gets buffCount points and the last thread also takes the remainder. For
            // example, with 10 steps and 4 threads the slices are 0–1, 2–3, 4–5 and 6–9. When
            // numSteps is smaller than the thread count, buffCount is 0 and the last thread does
            // every point. No two slices overlap, so ret needs no lock.
            int buffCount = numSteps / OptionCalc.ThreadsCount;

            Parallel.For(0, OptionCalc.ThreadsCount, idx =>
            {
                OptionCalc s;
                int num;
                int startPos = idx * buffCount;

                num = startPos + buffCount;

                if (idx == OptionCalc.ThreadsCount - 1)
                    num = numSteps;

                s = siblings[idx];

                for (int i = startPos; i < num; i++)
                {
                    s.CalcEnabled = false;
                    s.AnalysisDate = analysisDate;
                    s.UnderlyingPrice = xMin + step * i;
                    s.CalcEnabled = true;
                    ret[i] += s.Price * mult;
                }
            });

            // The copies are disposed once both parallel loops have finished.
            for(int i = 0; i < siblings.Length; i++)
            {
				var s = siblings[i];

				if (s == null)
					continue;

				s.Dispose();
				siblings[i] = null;
			}

            return ret;
        }

        /// <summary>
        /// Works like GetCurvePayoff, except that one volatility is used for every point.
        /// </summary>
        public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, System.DateTime analysisDate,
                                                               bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            if (IsDisposed)
                return null;

            if (m_calculator == null)
                return null;

            // An invalid or zero volatility is replaced by the calculator's own volatility, or by
            // the underlying's historical volatility when the calculator's is zero and an
            // underlying exists.
            if (double.IsNaN(volatility) || double.IsInfinity(volatility) || volatility < double.Epsilon)
            {
                lock (m_calculatorLock)
                {
                    if (m_calculator.Volatility < double.Epsilon && m_underlying != null)
                        volatility = m_underlying.HistoricalVolatility;
                    else
                        volatility = m_calculator.Volatility;
                }
            }

            // If no usable volatility remains, the curve is not produced.
            if (double.IsNaN(volatility) || double.IsInfinity(volatility) || volatility < double.Epsilon)
                return null;

            double qty = 0d;
            double averageLoadPrice = 0d;
            double mult = 0d;

            switch (selection)
            {
                case TradeSelection.ALL:
                    qty = this.Quantity;
                    averageLoadPrice = this.AverageLoadPrice;
                    break;

                case TradeSelection.PAPER_TRADING:
                    qty = this.PaperTradingQuantity;
                    averageLoadPrice = this.PaperTradingAverageLoadPrice;
                    break;

                case TradeSelection.REAL_MARKET:
                    qty = this.RealMarketQuantity;
                    averageLoadPrice = this.RealMarketAverageLoadPrice;
                    break;

                default:
                    break;
            }

            mult = qty * this.PointValue * this.LotSize;

			if (numSteps < 1)
				return null;

			double[] ret = new double[numSteps];

            if (Math.Abs(qty) < double.Epsilon)
                return ret;

            double step = (xMax - xMin) / numSteps;
            double x = xMin;
            double value = -averageLoadPrice * mult;

            for (int i = 0; i < numSteps; i++)
                ret[i] = value;

            TimeSpan span = WhatIfPlan.GetRemainingTimespan(this.m_expiryDate, analysisDate);
            bool isExpiry = span.TotalDays < 0.5;

            /* During expiry no need to recalculate so only Intrinsic Value is calculated. */
            if (isExpiry)
            {
                GetAtExpiryPayoffArray_WithoutRealized(ref ret, numSteps, x, step, averageLoadPrice, mult);
                return ret;
            }

            OptionCalc[] siblings = new OptionCalc[OptionCalc.ThreadsCount];
            int buffCount = numSteps / OptionCalc.ThreadsCount;

            Parallel.For(0, OptionCalc.ThreadsCount, idx =>
            {
                siblings[idx] = this.CreateOptionCalcCopy();
                siblings[idx].CalcEnabled = false;
            });

            Parallel.For(0, OptionCalc.ThreadsCount, idx =>
            {
                OptionCalc s;
                int num;
                int startPos = idx * buffCount;

                num = startPos + buffCount;

                if (idx == OptionCalc.ThreadsCount - 1)
                    num = numSteps;

                s = siblings[idx];

                for (int i = startPos; i < num; i++)
                {
                    s.CalcEnabled = false;
                    s.AnalysisDate = analysisDate;
                    s.UnderlyingPrice = xMin + step * i;
                    // The volatility is set again at each point, in the same disabled window as
                    // the other inputs.
                    s.Volatility = volatility;
                    s.CalcEnabled = true;
                    ret[i] += s.Price * mult;
                }
            });

            for(int i = 0; i < siblings.Length; i++)
            {
				var s = siblings[i];

				if (s == null)
					continue;

				s.Dispose();
				siblings[i] = null;
			}

            return ret;
        }

        /// <summary>
        /// Builds three profit-or-loss curves over the same price grid: one at expiryDate, one at
        /// atnowDate and a Monte Carlo one at montecarloDate. The greek curves are taken at
        /// atnowDate, scaled by the position multiplier. The ref dates are only read.
        /// </summary>
        public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref System.DateTime expiryDate,
                                                           ref System.DateTime atnowDate, ref System.DateTime montecarloDate, double referencePrice)
        {
            if (numSteps < 1)
                return null;

            if (IsDisposed)
                return null;

            if (m_calculator == null)
                return null;

			PayoffChartData ret = new Strategies.PayoffChartData();
			ret.SetNumPoints(numSteps);

			// With no position the curves are left in whatever state SetNumPoints gives them.
			if (Math.Abs(Quantity) < double.Epsilon)
				return ret;

            double averageLoadPrice = AverageLoadPrice;
            double mult = Quantity * this.PointValue * this.LotSize;

            double step = (xMax - xMin) / numSteps;
            double sPt = xMin;
            double value = -averageLoadPrice * mult;

            PayoffChartData.SetArrayValue(ref ret.AtExpiry, value);
            PayoffChartData.SetArrayValue(ref ret.AtNow, value);
            PayoffChartData.SetArrayValue(ref ret.AtMontecarlo, value);

            // The ref parameters are copied into locals because C# lambdas cannot capture ref
            // parameters.
            DateTime expiry = expiryDate;
            DateTime atNow = atnowDate;
            DateTime montecarlo = montecarloDate;

            int buffCount = numSteps / OptionCalc.ThreadsCount;
            // The time left is measured from the chosen expiry view date, not from today.
            TimeSpan remainingTimespan = WhatIfPlan.GetRemainingTimespan(m_expiryDate, expiryDate);
            OptionCalc[] siblings = new OptionCalc[OptionCalc.ThreadsCount];

            double recalculateVolatility = PayoffRecalculateVolatility(referencePrice);

            Parallel.For(0, OptionCalc.ThreadsCount, idx =>
            {
                OptionCalc s;

                s = this.CreateOptionCalcCopy();
                s.CalcEnabled = false;
                siblings[idx] = s;
                s.Volatility = recalculateVolatility;

                int startPos = idx * buffCount;
                int num = startPos + buffCount;

                if (idx == OptionCalc.ThreadsCount - 1)
                    num = numSteps;

                for (int i = startPos; i < num; i++)
                {
                    s.CalcEnabled = false;
                    s.UnderlyingPrice = xMin + step * i;

                    // A zero volatility falls back to historical volatility once, and the new
                    // value then stays on this copy.
                    if (s.Volatility < double.Epsilon && m_underlying != null)
                        s.Volatility = m_underlying.HistoricalVolatility;

                    // The expiry curve is priced by the model only with half a day or more left.
                    // Otherwise it is filled with intrinsic values after the loop.
                    if (remainingTimespan.TotalDays >= 0.5)
                    {
                        s.AnalysisDate = expiry;
                        s.CalcEnabled = true;
                        ret.AtExpiry[i] += s.Price * mult;
                        s.CalcEnabled = false;
                    }

                    s.AnalysisDate = atNow;
                    s.CalcEnabled = true;
                    ret.AtNow[i] += s.Price * mult;

                    // With SIMD available the raw greeks are stored here and scaled by mult in the
                    // vector pass below. Otherwise they are scaled right away. Either way every
                    // entry ends up multiplied exactly once.
                    if (Vector.IsHardwareAccelerated)
                    {
                        ret.DeltaCurve[i] = s.Delta;
                        ret.GammaCurve[i] = s.Gamma;
                        ret.ThetaCurve[i] = s.Theta;
                        ret.VegaCurve[i] = s.Vega;
                        ret.RhoCurve[i] = s.Rho;
                    }
                    else
                    {
                        ret.DeltaCurve[i] = s.Delta * mult;
                        ret.GammaCurve[i] = s.Gamma * mult;
                        ret.ThetaCurve[i] = s.Theta * mult;
                        ret.VegaCurve[i] = s.Vega * mult;
                        ret.RhoCurve[i] = s.Rho * mult;
                    }

                    // The Monte Carlo curve reuses a curve already computed when its date equals
                    // expiry or now, or when the date is unset (MinValue, MaxValue or before
                    // 1970). Only a distinct date costs another model evaluation.
                    if (montecarlo == expiry && remainingTimespan.TotalDays >= 0.5)
                    {
                        ret.AtMontecarlo[i] = ret.AtExpiry[i];
                    }
                    else if (montecarlo == atNow)
                    {
                        ret.AtMontecarlo[i] = ret.AtNow[i];
                    }
                    else if (montecarlo == DateTime.MinValue || montecarlo == DateTime.MaxValue || montecarlo.Year < 1970)
                    {
                        ret.AtMontecarlo[i] = ret.AtNow[i];
                    }
                    else
                    {
                        s.CalcEnabled = false;
                        s.AnalysisDate = montecarlo;
                        s.CalcEnabled = true;
                        ret.AtMontecarlo[i] += s.Price * mult;
                    }
                }
			});

            if (Vector.IsHardwareAccelerated)
            {
                int count = Vector<double>.Count;
                int k = 0;

                // Processes Vector<double>.Count entries at a time, and the scalar loop after it
                // scales any leftover tail.
                for (; k <= numSteps - count; k += count)
                {
                    Vector<double> vDelta = new Vector<double>(ret.DeltaCurve, k);
                    Vector<double> vGamma = new Vector<double>(ret.GammaCurve, k);
                    Vector<double> vTheta = new Vector<double>(ret.ThetaCurve, k);
                    Vector<double> vVega = new Vector<double>(ret.VegaCurve, k);
                    Vector<double> vRho = new Vector<double>(ret.RhoCurve, k);

                    vDelta = mult * vDelta;
                    vGamma = mult * vGamma;
                    vTheta = mult * vTheta;
                    vVega = mult * vVega;
                    vRho = mult * vRho;

                    vDelta.CopyTo(ret.DeltaCurve, k);
                    vGamma.CopyTo(ret.GammaCurve, k);
                    vTheta.CopyTo(ret.ThetaCurve, k);
                    vVega.CopyTo(ret.VegaCurve, k);
                    vRho.CopyTo(ret.RhoCurve, k);
                }

                for (; k < numSteps; k++)
                {
                    ret.DeltaCurve[k] = ret.DeltaCurve[k] * mult;
                    ret.GammaCurve[k] = ret.GammaCurve[k] * mult;
                    ret.ThetaCurve[k] = ret.ThetaCurve[k] * mult;
                    ret.VegaCurve[k] = ret.VegaCurve[k] * mult;
                    ret.RhoCurve[k] = ret.RhoCurve[k] * mult;
                }
            }

            /* During expiry no need to recalculate so only Intrinsic Value is calculated. */
            if (remainingTimespan.TotalDays < 0.5)
            {
                // The intrinsic values are added to the expiry curve, which still holds only the
                // cost values because the model branch was skipped for it.
                GetAtExpiryPayoffArray_WithoutRealized(ref ret.AtExpiry, numSteps, sPt, step, averageLoadPrice, mult);

                // The Monte Carlo curve is overwritten here too, so when its date is expiry it
                // matches the intrinsic curve and not whatever the loop wrote to it.
                if (montecarloDate == expiryDate)
                    Array.Copy(ret.AtExpiry, ret.AtMontecarlo, ret.NumPoints);
            }

            for (int i = 0; i < siblings.Length; i++)
            {
                OptionCalc s;

                s = siblings[i];
                if (s != null)
                    s.Dispose();

                siblings[i] = null;
            }

            return ret;
        }

        /// <summary>
        /// Adds the put's intrinsic value, (strike − x) × multiplier for prices below the strike,
        /// to each of the first numSteps entries, with x starting at the given value and rising by
        /// step. A null buffer, or one shorter than numSteps, is left untouched.
        /// </summary>
        protected virtual void GetAtExpiryPayoffArray_WithoutRealized(ref double[] dstBuffer, int numSteps, double x, double step, double averageLoadPrice, double multiplier)
        {
            double strike = 0d;

            lock (m_calculatorLock)
            {
                strike = m_calculator.Strike;
            }

            if (dstBuffer == null)
                return;

            if (dstBuffer.Length < numSteps)
                return;

            if (!Vector.IsHardwareAccelerated)
			{
				for (int i = 0; i < numSteps; i++)
				{
					if (x < strike)
						dstBuffer[i] = dstBuffer[i] - (x - strike) * multiplier;

					x += step;
				}

				return;
			}

			// The price lanes start as x, x + step, …, x + (count − 1) × step, and every iteration
			// moves all of them on by step × count.
			int count = Vector<double>.Count;
			double[] buffer = new double[count];

			buffer[0] = x;

			for (int n = 1; n < count; n++)
            {
                buffer[n] = buffer[n - 1] + step;
            }

            Vector<double> vPrices = new Vector<double>(buffer);
            Vector<double> vStep = new Vector<double>(step * count);
            Vector<double> vStrike = new Vector<double>(strike);
            Vector<double> vMultiplier = new Vector<double>(multiplier);

			int num = 0;

            Vector<double> vDestValues;
			
			for (; num <= numSteps - count; num += count)
			{
				vDestValues = new Vector<double>(dstBuffer, num);

				// Min(price − strike, 0) is minus the intrinsic value, so subtracting it adds the
				// intrinsic value. For example, strike 100, lanes 98, 99, 100, 101 and multiplier
				// 200 add 400, 200, 0 and 0.
				Vector<double> vIntrinsic = Vector.Min(vPrices - vStrike, Vector<double>.Zero);

                vIntrinsic = vIntrinsic * vMultiplier;
                vDestValues = vDestValues - vIntrinsic;
				vDestValues.CopyTo(dstBuffer, num);

                vPrices = vPrices + vStep;
                // The scalar x is kept in step with the lanes, so the tail loop continues from the
                // right price.
                x += step * count;
			}

            for (; num < numSteps; num++)
            {
                if (x < strike)
                    dstBuffer[num] = dstBuffer[num] - (x - strike) * multiplier;

                x += step;
            }
		}

		/// <summary>
		/// Exercises a long put: it closes the option contracts and sells the underlying at the
		/// strike. It does nothing without trades, without a long position or without an
		/// underlying. An exerciseQuantity of zero or below means the whole position.
		/// </summary>
		public override void Exercise(double exerciseQuantity, OrderSource source = OrderSource.EXERCISE)
        {
            if (IsDisposed)
                return;

            if (m_trades == null)
                return;

            if (m_trades.Quantity <= 0d)
                return;

            if (m_underlying == null)
                return;

            double thisQty = 0d;

            if (exerciseQuantity < Double.Epsilon)
                thisQty = m_trades.Quantity;
            else
                thisQty = exerciseQuantity;

            double closeQty = -thisQty;
            // The option leg is closed at market with a near-zero price, and broker costs are
            // ignored for these trades.
            List<Trade> closeTrade = AddTrade(closeQty, TradeLimitPrice.MARKET, 2 * double.Epsilon, source: source);

            if (closeTrade != null && closeTrade.Count > 0)
                closeTrade.ForEach(x => x.IgnoreBrokerCostsProfile = true);

			// Becomes the first closing trade, or null when AddTrade returned null or an empty
			// list.
			Trade closeTradeBase;
            {
                if (closeTrade is List<Trade>)
                    closeTradeBase = closeTrade.FirstOrDefault();
                else
                    closeTradeBase = null;
			}

			// Contracts are turned into underlying units. For example, 3 contracts with a lot size
			// of 100 sell 300 at the strike.
			thisQty *= LotSize;
            List<Trade> Trade = m_underlying.Sell(thisQty, TradeLimitPrice.USER_DEFINED_PRICE, Strike, source);

            if (Trade == null)
                return;

            if (Trade.Count <= 0)
                return;

            // Every underlying trade skips broker costs and is recorded as a child of the first
            // closing trade when that trade and its child list exist.
            Trade.ForEach(x => {
                x.IgnoreBrokerCostsProfile = true;

                if (closeTradeBase == null)
                    return;

                List<Guid> childs = closeTradeBase.ChildTradesIDs;

                if (childs == null)
                    return;

                childs.Add(x.ObjectID);
            });
		}

        /// <summary>
        /// Records the assignment of a short put: it buys back the option leg and buys the
        /// underlying. It does nothing unless the position is short. An exercisedQuantity of zero
        /// or below means the whole short quantity.
        /// </summary>
        public override void FlagAsExercised(double exercisedQuantity, OrderSource source = OrderSource.EXERCISE)
        {
            if (IsDisposed)
                return;

            if (m_trades == null)
                return;

            if (m_trades.Quantity >= 0d)
                return;

            if (m_underlying == null)
                return;

            double thisQty = 0d;

            // thisQty is kept negative, either as the short quantity or as minus the requested
            // amount, so closeQty below is a positive buy-back.
            if (exercisedQuantity < Double.Epsilon)
                thisQty = m_trades.Quantity;
            else
                thisQty = -exercisedQuantity;

            double closeQty = -thisQty;
            List<Trade> closeTrade = AddTrade(closeQty, TradeLimitPrice.MARKET, 2 * double.Epsilon, source: source);

            if (closeTrade != null && closeTrade.Count > 0)
                closeTrade.ForEach(x => x.IgnoreBrokerCostsProfile = true);

			Trade closeTradeBase;
            {
                if (closeTrade is List<Trade>)
                    closeTradeBase = closeTrade.FirstOrDefault();
                else
                    closeTradeBase = null;
			}

			// For example, a short of −2 contracts with a lot size of 100 buys 200 units of the
			// underlying at market, with the strike passed as the price.
			thisQty *= LotSize;
            List<Trade> Trade = m_underlying.Buy(-thisQty, TradeLimitPrice.MARKET, Strike, source);

            if (Trade == null)
                return;

            if (Trade.Count <= 0)
                return;

            // The underlying trades are linked to the first closing trade as its children, in the
            // same way as in Exercise.
            Trade.ForEach(x => {
                x.IgnoreBrokerCostsProfile = true;

                if (closeTradeBase == null)
                    return;

                List<Guid> childs = closeTradeBase.ChildTradesIDs;

                if (childs == null)
                    return;

				childs.Add(x.ObjectID);
			});
        }
    }
}
