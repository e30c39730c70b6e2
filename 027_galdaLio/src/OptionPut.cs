/*
 * Implements the put side of an option position on top of the Option base class. It covers the ATM
 * hysteresis thresholds, settlement value, moneyness, breakeven, payoff curves and exercise or
 * assignment. SetStrike seeds the thresholds that CalculateThreshold later compares against the
 * underlying price. The payoff methods turn quantity into netCash = quantity × PointValue ×
 * LotSize and start each point from the premium paid (-tradePrice × netCash). They then add either
 * the put's intrinsic value, when less than half a day remains to expiry, or a model price from
 * private copies of the calculator. Exercise and assignment close the option trades and open the
 * matching underlying trade at the strike.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using DataFeed;
using elbeRen;
using zalneBex;
using calneVo;
using beeTheoreticals;

namespace galdaLio
{
    /// <summary>
    /// The base class for European and American PUT options
    /// </summary>
    public class OptionPut : Option
    {
        #region Construction
        /// <summary>
        /// The constructors are protected, so only this class and derived classes can create
        /// instances.
        /// </summary>
        protected OptionPut()
        {
        }

        protected OptionPut(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
        }

        /// <summary>
        /// Copy constructor; all copying is delegated to the base class.
        /// </summary>
        protected OptionPut(OptionPut rhs)
            : base(rhs)
        {
        }
        #endregion

        #region Properties
        #endregion

        #region Threshold
        /// <summary>
        /// Checks if the Greeks values must be updated (according to the underlying price value)
        /// </summary>
        protected override bool CalculateThreshold()
        {
            // Put
            if (thresholdOFF < Double.Epsilon || thresholdON < Double.Epsilon)
            {
                lastThresholdValue = true;
                return lastThresholdValue;
            }

            // Hysteresis: below thresholdON the state switches on, above thresholdOFF it switches
            // off, and between the two the previous state is kept. The counters only grow on an
            // actual transition, not on every call in the same state.
            double underlyingPrice = UnderlyingPrice;

            if (underlyingPrice < thresholdON)
            {
                if (lastThresholdValue == false)
                {
                    // Update the data
                    m_numTimesThresholdOn++;
                }

                // Set the status
                lastThresholdValue = true;
            }
            else if (underlyingPrice > thresholdOFF)
            {
                if (lastThresholdValue == true)
                {
                    // Update the data
                    m_numTimesThresholdOff++;
                }

                // Set the status
                lastThresholdValue = false;
            }

            return lastThresholdValue;
        }
        #endregion

        #region calculations
        protected override void SetStrike(double value)
        {
            // Without a calculator there is nowhere to store the strike, so the thresholds are not
            // seeded either.
            if (Calculator == null)
                return;

            Calculator.Strike = value;

            // Set the ATM range
            if (thresholdOFF <= Double.Epsilon && thresholdON <= Double.Epsilon)
            {
                double minTick = MinTick;
                // A zero MinTick would collapse both thresholds onto the strike, so 0.01 is used
                // instead.
                if (minTick < Double.Epsilon)
                    minTick = 0.01;

                thresholdON = value - minTick;
                thresholdOFF = value + minTick;
            }
        }

        protected override double GetSettlementResult()
        {
            double result;

            // A NaN settlement, meaning none is known yet, or a missing calculator gives a zero
            // result.
            if (Double.IsNaN(settlement) || Calculator == null)
                return 0;

            // Put intrinsic value is max(K − settlement, 0). The branch below forces zero when
            // settlement is at or above the strike.
            result = Math.Abs(settlement - Calculator.Strike);

            if (settlement >= Calculator.Strike)
            {
                result = 0;
            }
            else
            {
                // Rounds to the finer of the option's and the underlying's price precision. No
                // rounding happens when both report zero digits.
                int decimalDigits = PriceDecimalDigits;
                if (m_underlying != null)
                    decimalDigits = Math.Max(decimalDigits, m_underlying.PriceDecimalDigits);

                if (decimalDigits > 0)
                    result = Math.Round(result, decimalDigits);
            }

            // The intrinsic value becomes the last, bid and ask quote before it is turned into a
            // P&L.
            m_lightLast = m_lightBid = m_lightAsk = result;

            // P&L = (intrinsic − average load price) × multiplier. Example: K 100, settlement 95,
            // average 3, multiplier 10 gives intrinsic 5 and a result of (5 − 3) × 10 = 20.
            result = -(m_trades.AverageLoadPricePosition - result) * PositionMultiplier;

            return result;
        }

        /// <summary>
        /// Computes the Option moneyness
        /// </summary>
        protected override OptionMoneyness GetMoneyness(DateTime analysisDate)
        {
            // Without a calculator or an underlying, the option is reported ATM by default.
            OptionMoneyness moneyness = OptionMoneyness.ATM;

            if (Calculator == null)
            {
                return moneyness;
            }

            if (m_underlying == null)
            {
                return moneyness;
            }

            double theoValue = Calculator.Strike;
            double underlyingPrice;

            // Retrieve the FaR as 'forward'
            underlyingPrice = m_underlying.GetNetPrice(analysisDate, TradingClass, ExpiryDate, m_underlying.Last);

            // For a put, a strike below the underlying is OTM; an equal or higher strike is ITM.
            if (theoValue < underlyingPrice)
            {
                moneyness = OptionMoneyness.OTM;
            }
            else
            {
                moneyness = OptionMoneyness.ITM;
            }

            // When the chain is loaded, ATM means this strike is the listed strike nearest the
            // underlying price. The comparison against Double.Epsilon is effectively an exact
            // equality test.
            if (!m_underlying.IsDownloadingData && m_underlying.OptionsChain != null)
            {
                // The options chain is ready
                var strikePrices = m_underlying.OptionsChain.GetStrikes(TradingClass, ExpiryDate);
                if (strikePrices is List<double>)
                {
                    double nearestPrice = (strikePrices as List<double>).FindNearest(underlyingPrice);
                    if (Math.Abs(theoValue - nearestPrice) < Double.Epsilon)
                    {
                        moneyness = OptionMoneyness.ATM;
                    }

                    // The chain answer is final, and the rounding fallback below is skipped.
                    return moneyness;
                }
            }

            // Fallback when the chain is not ready or its strikes are not a List<double>: compare
            // against the strike grid from StrategySettings.
            double nearestStrike = StrategySettings.RoundToNearestStrike(underlyingPrice, -1d, true);
            if (Math.Abs(theoValue - nearestStrike) < Double.Epsilon)
            {
                moneyness = OptionMoneyness.ATM;
            }

            return moneyness;
        }

        /// <summary>
        /// Computes the Option breakeven point
        /// </summary>
        protected override double GetBreakEvenPoint()
        {
            // Breakeven for a put is K − premium. Example: strike 100 with premium 4 gives 96.
            double strike = Strike;
            double avgLoadPrice = AverageLoadPrice;

            // If the AVG LOAD PRICE is 0 then the expiry BE must be computed and returned
            if (avgLoadPrice <= 0)
                avgLoadPrice = GetProfitLossPrice(ProfitLossPrice.PER_CONTRACT_TECHNICAL_PREMIUM);

            var result = strike - avgLoadPrice;

            // BE = K - premium
            return result;
        }

        protected override double GetContractBreakEvenPoint(double avgPrice = Double.NaN)
        {
            // If the AVG LOAD PRICE is 0 then the expiry BE must be computed and returned
            double kPrice = 0, result;
            // Without a calculator the strike is taken as 0. Any positive premium then clamps the
            // result to 0.
            if (Calculator != null)
            {
                kPrice = Calculator.Strike;
            }

            // The premium fallback order is the given price, then the per-contract technical
            // premium, then the theoretical quote's P when the premium is still effectively zero.
            if (Double.IsNaN(avgPrice) || Double.IsInfinity(avgPrice))
                avgPrice = GetProfitLossPrice(ProfitLossPrice.PER_CONTRACT_TECHNICAL_PREMIUM);

            if (avgPrice < Double.Epsilon && theoreticalQuote != null)
                avgPrice = theoreticalQuote.P;

            kPrice -= avgPrice;

            // The breakeven is clamped at zero, because an underlying price cannot go negative.
            // Example: K 5 with premium 6 gives 0, not −1.
            if (kPrice < 0)
                result = 0;
            else
                result = kPrice;

            return result;
        }
        #endregion

        #region Payoff
        public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice,
            bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            double tradePrice, quantity;
            double netCash = 0;
            TimeSpan span;

            try
            {
                if (IsDisposed)
                    return 0;

                tradePrice = 0;
                quantity = 0;

                // The selection picks which book is valued: all trades, paper trades only or
                // real-market trades only. Any other value leaves quantity at 0, and 0 is
                // returned.
                switch (selection)
                {
                    case TradeSelection.ALL:
                        {
                            quantity = Quantity;
                            tradePrice = AverageLoadPrice;
                            break;
                        }
                    case TradeSelection.PAPER_TRADING:
                        {
                            quantity = PaperTradingQuantity;
                            tradePrice = PaperTradingAverageLoadPrice;
                            break;
                        }
                    case TradeSelection.REAL_MARKET:
                        {
                            quantity = RealMarketQuantity;
                            tradePrice = RealMarketAverageLoadPrice;
                            break;
                        }
                    default:
                        break;
                }

                // netCash converts one unit of option price into money for the whole position.
                // Example: 2 contracts × PointValue 1 × LotSize 100 = 200.
                netCash = quantity * PointValue * LotSize;

                if (Math.Abs(quantity) < Double.Epsilon)
                    return 0;

                // DateTime.MinValue is treated as "no analysis date" and yields 0.
                if (analysisDate == DateTime.MinValue)
                    return 0;

                double result;

                span = m_expiryDate - analysisDate;
                // With at least half a day before expiry, the option is priced by the model on a
                // private calculator copy, leaving the live Calculator untouched.
                if (span.TotalDays >= 0.5)
                {
                    var ocCopy = CreateOptionCalcCopy(true);
                    try
                    {
                        // Inputs are set while CalcEnabled is false, and CalcEnabled is set back
                        // to true before Price is read. Every pricing point in this file follows
                        // the same sequence.
                        ocCopy.CalcEnabled = false;
                        ocCopy.AnalysisDate = analysisDate;

                        // If the recalculated volatility is effectively zero, the underlying's
                        // historical volatility is used instead.
                        double volatility = PayoffRecalculateVolatility(referencePrice);
                        if (volatility < Double.Epsilon && m_underlying != null)
                        {
                            volatility = m_underlying.HistoricalVolatility;
                        }

                        ocCopy.Volatility = volatility;
                        ocCopy.UnderlyingPrice = xPrice;

                        ocCopy.CalcEnabled = true;

                        // Equivalent to (model price − trade price) × netCash.
                        result = -tradePrice * netCash - -ocCopy.Price * netCash;
                    }
                    finally
                    {
                        // The copy is disposed even when pricing throws, but only if it is an
                        // OptionCalc.
                        if (ocCopy is OptionCalc)
                            ((IDisposable)ocCopy).Dispose();
                    }

                    return result;
                }

                // Near or past expiry the put is worth its intrinsic value: the premium paid plus
                // (K − x) × netCash when x < K. Example: long 1, netCash 100, paid 2, K 50, x 45
                // gives −200 + 500 = 300.
                result = -tradePrice * netCash;

                if (xPrice < Calculator.Strike)
                    result -= (xPrice - Calculator.Strike) * netCash;

                return result;
            }
            catch (Exception e)
            {
                // Any exception is logged and the method falls through to return 0.
                Logger.Iceberg.Error(e);
            }

            return 0;
        }

        /// <summary>
        /// Compute the PayOff for the specified position (single unit) on the X axis (underlying price range defined as step between xMin and xMax)
        /// </summary>
        public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            if (IsDisposed)
                return null;

            double tradePrice, quantity;
            double netCash = 0;

            tradePrice = 0;
            quantity = 0;

            // The same selection logic as GetPayoffAt picks the quantity and average price.
            switch (selection)
            {
                case TradeSelection.ALL:
                    {
                        quantity = Quantity;
                        tradePrice = AverageLoadPrice;
                        break;
                    }
                case TradeSelection.PAPER_TRADING:
                    {
                        quantity = PaperTradingQuantity;
                        tradePrice = PaperTradingAverageLoadPrice;
                        break;
                    }
                case TradeSelection.REAL_MARKET:
                    {
                        quantity = RealMarketQuantity;
                        tradePrice = RealMarketAverageLoadPrice;
                        break;
                    }
                default:
                    break;
            }

            netCash = quantity * PointValue * LotSize;

            // A zero or negative step count gives null. A flat quantity gives an all-zero array of
            // the requested length.
            if (numSteps < 1)
                return null;

            var result = new double[numSteps];

            if (Math.Abs(quantity) < Double.Epsilon)
                return result;

            // Point j sits at xMin + step × j, so xMax itself is not sampled. Example: xMin 40,
            // xMax 60 and 4 steps give 40, 45, 50 and 55.
            double step = (xMax - xMin) / numSteps;

            double x = xMin;

            // Every point starts from the premium paid, and the option value is then added on top.
            double pm = -tradePrice * netCash;
            for (int i = 0; i < numSteps; i++)
                result[i] = pm;

            // Near expiry the intrinsic payoff is added in one pass and no calculator copies are
            // created.
            if ((m_expiryDate - analysisDate).TotalDays < 0.5)
            {
                GetAtExpiryPayoffArray_WithoutRealized(ref result, numSteps, x, step, tradePrice, netCash);
                return result;
            }

            // Volatility is derived once, from the current net underlying price, and shared by
            // every worker.
            double volatility = PayoffRecalculateVolatility(UnderlyingNetPrice);

            if (volatility < Double.Epsilon && m_underlying != null)
                volatility = m_underlying.HistoricalVolatility;

            // One calculator copy per processor lets the workers price in parallel without sharing
            // calculator state.
            var ocList = new OptionCalc[Environment.ProcessorCount];

            Parallel.For(0, Environment.ProcessorCount, i =>
            {
                ocList[i] = CreateOptionCalcCopy(true);
                ocList[i].CalcEnabled = false;
                ocList[i].Volatility = volatility;
            });

            // Work is split into equal slices, and the last worker also takes the remainder.
            // Example: 100 steps on 8 processors gives 12 points each, with the last worker doing
            // indices 84–99. With fewer steps than processors, the slice size is 0 and the last
            // worker does every point.
            int optionsPerTask = numSteps / Environment.ProcessorCount;

            Parallel.For(0, Environment.ProcessorCount, i =>
            {
                int xStart = i * optionsPerTask;
                int xEnd = xStart + optionsPerTask;
                if (i == Environment.ProcessorCount - 1)
                    xEnd = numSteps;

                var ocCopy = ocList[i];

                for (int j = xStart; j < xEnd; j++)
                {
                    ocCopy.CalcEnabled = false;
                    ocCopy.AnalysisDate = analysisDate;
                    ocCopy.UnderlyingPrice = xMin + step * j;
                    ocCopy.CalcEnabled = true;

                    // Each worker writes only its own indices, so the shared array needs no
                    // locking.
                    result[j] = result[j] - -ocCopy.Price * netCash;
                }
            });

            // The copies are disposed only after both parallel loops have finished.
            for (int i = 0; i < ocList.Length; i++)
            {
                if (ocList[i] != null)
                    ocList[i].Dispose();

                ocList[i] = null;
            }

            return result;
        }

        /// <summary>
        /// Compute the PayOff for the specified position (single unit) on the X axis (underlying price range defined as step between xMin and xMax), using a fixed volatility for pricing purposes
        /// </summary>
        public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            if (IsDisposed)
                return null;

            if (Calculator == null)
                return null;

            // Volatility fallback order is the given value, then the live calculator's volatility
            // when it is positive, then the underlying's historical volatility.
            if (Double.IsNaN(volatility) || Double.IsInfinity(volatility) || volatility < Double.Epsilon)
            {
                if (Calculator.Volatility < Double.Epsilon)
                {
                    if (m_underlying != null)
                        volatility = m_underlying.HistoricalVolatility;
                }
                else
                {
                    volatility = Calculator.Volatility;
                }
            }

            // If no usable volatility is found, no curve is produced.
            if (Double.IsNaN(volatility) || Double.IsInfinity(volatility) || volatility < Double.Epsilon)
                return null;

            double tradePrice, quantity;
            double netCash = 0;

            tradePrice = 0;
            quantity = 0;

            switch (selection)
            {
                case TradeSelection.ALL:
                    {
                        quantity = Quantity;
                        tradePrice = AverageLoadPrice;
                        break;
                    }
                case TradeSelection.PAPER_TRADING:
                    {
                        quantity = PaperTradingQuantity;
                        tradePrice = PaperTradingAverageLoadPrice;
                        break;
                    }
                case TradeSelection.REAL_MARKET:
                    {
                        quantity = RealMarketQuantity;
                        tradePrice = RealMarketAverageLoadPrice;
                        break;
                    }
                default:
                    break;
            }

            netCash = quantity * PointValue * LotSize;

            if (numSteps < 1)
                return null;

            var result = new double[numSteps];

            if (Math.Abs(quantity) < Double.Epsilon)
                return result;

            double step = (xMax - xMin) / numSteps;

            double x = xMin;

            double pm = -tradePrice * netCash;
            for (int i = 0; i < numSteps; i++)
                result[i] = pm;

            if ((m_expiryDate - analysisDate).TotalDays < 0.5)
            {
                GetAtExpiryPayoffArray_WithoutRealized(ref result, numSteps, x, step, tradePrice, netCash);
                return result;
            }

            var ocList = new OptionCalc[Environment.ProcessorCount];

            Parallel.For(0, Environment.ProcessorCount, i =>
            {
                ocList[i] = CreateOptionCalcCopy(true);
                ocList[i].CalcEnabled = false;
            });

            int optionsPerTask = numSteps / Environment.ProcessorCount;

            Parallel.For(0, Environment.ProcessorCount, i =>
            {
                int xStart = i * optionsPerTask;
                int xEnd = xStart + optionsPerTask;
                if (i == Environment.ProcessorCount - 1)
                    xEnd = numSteps;

                var ocCopy = ocList[i];

                for (int j = xStart; j < xEnd; j++)
                {
                    ocCopy.CalcEnabled = false;
                    ocCopy.AnalysisDate = analysisDate;
                    ocCopy.UnderlyingPrice = xMin + step * j;
                    // The fixed volatility is set at every point, so the model's own volatility
                    // never replaces it.
                    ocCopy.Volatility = volatility;
                    ocCopy.CalcEnabled = true;

                    result[j] = result[j] - -ocCopy.Price * netCash;
                }
            });

            for (int i = 0; i < ocList.Length; i++)
            {
                if (ocList[i] != null)
                    ocList[i].Dispose();

                ocList[i] = null;
            }

            return result;
        }


        public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps,
            ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
        {
            if (IsDisposed)
                return null;

            if (Calculator == null)
                return null;

            if (numSteps < 1)
                return null;

            // Unlike the other payoff methods, this one always values the whole position through
            // Quantity and AverageLoadPrice, ignoring any trade selection.
            var result = new PayoffChartData();
            result.SetNumPoints(numSteps);

            if (Math.Abs(Quantity) < Double.Epsilon)
                return result;

            var tradePrice = AverageLoadPrice;
            double netCash = Quantity * PointValue * LotSize;
            double step = (xMax - xMin) / numSteps;
            double x = xMin;

            double pm = -tradePrice * netCash;
            PayoffChartData.SetArrayValue(ref result.AtExpiry, pm);
            PayoffChartData.SetArrayValue(ref result.AtNow, pm);
            PayoffChartData.SetArrayValue(ref result.AtMontecarlo, pm);

            // The ref dates are copied into locals because C# lambdas cannot capture ref
            // parameters.
            DateTime chartExpiryDate = expiryDate;
            DateTime chartAtNowDate = atnowDate;
            DateTime chartMontecarloDate = montecarloDate;

            int optionsPerTask = numSteps / Environment.ProcessorCount;
            // The gap is measured from the option's expiry to the chart's expiry date, not to the
            // analysis dates.
            var timeSpan = m_expiryDate - expiryDate;
            var ocList = new OptionCalc[Environment.ProcessorCount];

            double volatility = PayoffRecalculateVolatility(referencePrice);

            Parallel.For(0, Environment.ProcessorCount, i =>
            {
                ocList[i] = CreateOptionCalcCopy(true);
                ocList[i].CalcEnabled = false;
                ocList[i].Volatility = volatility;

                int xStart = i * optionsPerTask;
                int xEnd = xStart + optionsPerTask;
                if (i == Environment.ProcessorCount - 1)
                    xEnd = numSteps;

                var ocCopy = ocList[i];

                for (int j = xStart; j < xEnd; j++)
                {
                    ocCopy.CalcEnabled = false;
                    ocCopy.UnderlyingPrice = xMin + step * j;

                    // A zero volatility is replaced by the historical one at each point, before
                    // the first price at that point is read.
                    if (ocCopy.Volatility < Double.Epsilon && m_underlying != null)
                        ocCopy.Volatility = m_underlying.HistoricalVolatility;

                    // A model "at expiry" curve is computed only while the chart expiry date is at
                    // least half a day before the option's expiry. Otherwise the intrinsic pass
                    // below fills it in.
                    if (timeSpan.TotalDays >= 0.5)
                    {
                        ocCopy.AnalysisDate = chartExpiryDate;
                        ocCopy.CalcEnabled = true;

                        result.AtExpiry[j] = result.AtExpiry[j] - -ocCopy.Price * netCash;

                        ocCopy.CalcEnabled = false;
                    }

                    ocCopy.AnalysisDate = chartAtNowDate;
                    ocCopy.CalcEnabled = true;

                    result.AtNow[j] = result.AtNow[j] - -ocCopy.Price * netCash;

                    // With SIMD available, the Greeks are stored unscaled here and multiplied by
                    // netCash in a vectorized pass after the workers finish. Without SIMD they are
                    // scaled inline.
                    if (System.Numerics.Vector.IsHardwareAccelerated)
                    {
                        result.DeltaCurve[j] = ocCopy.Delta;
                        result.GammaCurve[j] = ocCopy.Gamma;
                        result.ThetaCurve[j] = ocCopy.Theta;
                        result.VegaCurve[j] = ocCopy.Vega;
                        result.RhoCurve[j] = ocCopy.Rho;
                    }
                    else
                    {
                        result.DeltaCurve[j] = ocCopy.Delta * netCash;
                        result.GammaCurve[j] = ocCopy.Gamma * netCash;
                        result.ThetaCurve[j] = ocCopy.Theta * netCash;
                        result.VegaCurve[j] = ocCopy.Vega * netCash;
                        result.RhoCurve[j] = ocCopy.Rho * netCash;
                    }

                    // The Monte Carlo curve reuses the expiry or now curve when its date matches
                    // one of them. It is also taken from the now curve when its date looks like a
                    // placeholder (MinValue, MaxValue or a year before 1970). Only a distinct date
                    // is priced separately.
                    if (chartMontecarloDate == chartExpiryDate)
                    {
                        if (timeSpan.TotalDays >= 0.5)
                            result.AtMontecarlo[j] = result.AtExpiry[j];
                    }
                    else if (chartMontecarloDate == chartAtNowDate
                        || chartMontecarloDate == DateTime.MinValue
                        || chartMontecarloDate == DateTime.MaxValue
                        || chartMontecarloDate.Year < 1970)
                    {
                        result.AtMontecarlo[j] = result.AtNow[j];
                    }
                    else
                    {
                        ocCopy.CalcEnabled = false;
                        ocCopy.AnalysisDate = chartMontecarloDate;
                        ocCopy.CalcEnabled = true;

                        result.AtMontecarlo[j] = result.AtMontecarlo[j] - -ocCopy.Price * netCash;
                    }
                }
            });

            // Processes Vector<double>.Count elements at a time, and the scalar loop then scales
            // the leftover tail. Example: 10 points with a vector width of 4 gives two packed
            // passes (0–7) and a tail of 8–9.
            if (System.Numerics.Vector.IsHardwareAccelerated)
            {
                int packedSize = System.Numerics.Vector<double>.Count;
                int k = 0;

                for (; k <= numSteps - packedSize; k += packedSize)
                {
                    var packedDelta = new System.Numerics.Vector<double>(result.DeltaCurve, k);
                    var packedGamma = new System.Numerics.Vector<double>(result.GammaCurve, k);
                    var packedTheta = new System.Numerics.Vector<double>(result.ThetaCurve, k);
                    var packedVega = new System.Numerics.Vector<double>(result.VegaCurve, k);
                    var packedRho = new System.Numerics.Vector<double>(result.RhoCurve, k);

                    packedDelta = packedDelta * netCash;
                    packedGamma = packedGamma * netCash;
                    packedTheta = packedTheta * netCash;
                    packedVega = packedVega * netCash;
                    packedRho = packedRho * netCash;

                    packedDelta.CopyTo(result.DeltaCurve, k);
                    packedGamma.CopyTo(result.GammaCurve, k);
                    packedTheta.CopyTo(result.ThetaCurve, k);
                    packedVega.CopyTo(result.VegaCurve, k);
                    packedRho.CopyTo(result.RhoCurve, k);
                }

                for (; k < numSteps; k++)
                {
                    result.DeltaCurve[k] = result.DeltaCurve[k] * netCash;
                    result.GammaCurve[k] = result.GammaCurve[k] * netCash;
                    result.ThetaCurve[k] = result.ThetaCurve[k] * netCash;
                    result.VegaCurve[k] = result.VegaCurve[k] * netCash;
                    result.RhoCurve[k] = result.RhoCurve[k] * netCash;
                }
            }

            // Near expiry the expiry curve is intrinsic value, and the Monte Carlo curve copies it
            // when its date equals the chart expiry.
            if (timeSpan.TotalDays < 0.5)
            {
                GetAtExpiryPayoffArray_WithoutRealized(ref result.AtExpiry, numSteps, x, step, tradePrice, netCash);

                if (montecarloDate == expiryDate)
                {
                    Array.Copy(result.AtExpiry, result.AtMontecarlo, result.NumPoints);
                }
            }

            for (int i = 0; i < ocList.Length; i++)
            {
                // Copies are disposed only if they are OptionCalc instances, which also skips null
                // slots.
                if (ocList[i] is OptionCalc)
                    ocList[i].Dispose();

                ocList[i] = null;
            }

            return result;
        }

        protected virtual void GetAtExpiryPayoffArray_WithoutRealized(ref double[] dstBuffer, int numSteps, double x, double step, double pm, double multiplier)
        {
            // A null or too short buffer is left unchanged.
            if (dstBuffer == null || dstBuffer.Length < numSteps)
                return;

            int i = 0;

            // Each SIMD lane holds a consecutive price: lane j starts at x + j × step, and all
            // lanes advance by step × width per pass.
            if (System.Numerics.Vector.IsHardwareAccelerated)
            {
                int packedSize = System.Numerics.Vector<double>.Count;
                double[] packedYArray = new double[packedSize];
                packedYArray[0] = x;
                for (int j = 1; j < packedSize; ++j)
                    packedYArray[j] = packedYArray[j - 1] + step;

                // Before: yPrice = x;
                // After: packedYPrice = packedYArray[i], where i = 0, packedSize, 2 * packedSize, etc.
                var packedYPrice = new System.Numerics.Vector<double>(packedYArray);
                var packedYStep = new System.Numerics.Vector<double>(step * packedSize);

                var packedStrike = new System.Numerics.Vector<double>(Calculator.Strike);
                var packedMultiplier = new System.Numerics.Vector<double>(multiplier);

                for (; i <= numSteps - packedSize; i += packedSize)
                {
                    var packedPayOff = new System.Numerics.Vector<double>(dstBuffer, i);

                    var tmp = packedYPrice - packedStrike;
                    // min(x − K, 0) × multiplier is subtracted, which adds max(K − x, 0) ×
                    // multiplier: the put's intrinsic value.
                    tmp = System.Numerics.Vector.Min(tmp, System.Numerics.Vector<double>.Zero);
                    tmp *= packedMultiplier;

                    packedPayOff -= tmp;

                    packedPayOff.CopyTo(dstBuffer, i);

                    packedYPrice += packedYStep;
                    // x is advanced alongside the vector so that the scalar tail continues from
                    // the first point not yet processed.
                    x += step * packedSize;
                }
            }

            // The scalar loop handles the leftover points, or every point when SIMD is
            // unavailable.
            for (; i < numSteps; i++)
            {
                if (x < Calculator.Strike)
                {
                    dstBuffer[i] = dstBuffer[i] - (x - Calculator.Strike) * multiplier;
                }
                x += step;
            }
        }
        #endregion

        #region Actions
        public override void Excercise(double exerciseQuantity)
        {
            // Exercise applies only to a long put position, and needs an underlying to sell into.
            if (IsDisposed || m_trades == null || m_trades.Quantity <= 0)
                return;

            if (m_underlying == null)
                return;

            // A non-positive requested quantity exercises the whole open position.
            double quantity = (exerciseQuantity > 0) ? exerciseQuantity : m_trades.Quantity;

            // Close the open positions
            object closings = AddTrade(-quantity, TradeLimitPrice.MKT, 1e-323, OrderSource.EXERCISE);

            if (closings is List<Trade> && (closings as List<Trade>).Count > 0)
            {
                foreach (var digitalTrade in (List<Trade>)closings)
                    digitalTrade.IgnoreBrokerCostsProfile = true;
            }

            // Excercise the option
            quantity *= LotSize;
            object executions = m_underlying.Sell(quantity, TradeLimitPrice.LMT, Strike, OrderSource.EXERCISE);
            if (executions != null && (executions as List<Trade>).Count > 0)
            {
                foreach (var nonDigitalTrade in (List<Trade>)executions)
                    nonDigitalTrade.IgnoreBrokerCostsProfile = true;
            }
        }

        public override void FlagAsExcercised(double exercisedQuantity)
        {
            // Flagging assignment applies only to a short put position, where Quantity is
            // negative.
            if (IsDisposed || m_trades == null || m_trades.Quantity >= 0)
                return;

            if (m_underlying == null)
                return;

            // quantity is negative here: either the negated requested amount or the whole short
            // position. AddTrade(-quantity) therefore buys the options back.
            double quantity = (exercisedQuantity > 0) ? -exercisedQuantity : m_trades.Quantity;

            // Close the open positions
            object closings = AddTrade(-quantity, TradeLimitPrice.MKT, 1e-323, OrderSource.EXERCISE);
            if (closings != null && (closings as List<Trade>).Count > 0)
            {
                foreach (var digitalTrade in (List<Trade>)closings)
                    digitalTrade.IgnoreBrokerCostsProfile = true;
            }

            // Open the new position
            quantity *= LotSize;
            object executions = m_underlying.Buy(-quantity, TradeLimitPrice.MKT, Strike, OrderSource.EXERCISE);
            if (executions != null && (executions as List<Trade>).Count > 0)
            {
                foreach (var nonDigitalTrade in (List<Trade>)executions)
                    nonDigitalTrade.IgnoreBrokerCostsProfile = true;
            }
        }
        #endregion
    }// OptionPut
}// galdaLio
