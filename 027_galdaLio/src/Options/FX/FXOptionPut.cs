/*
 * Adjusts the results of an FX put option position to its notional mode, and builds the payoff
 * figures used for single values and curves. When NotionalMode is NOTIONAL_STRIKE, each Greek,
 * percent Greek and commitment figure from the base class is divided by the current underlying
 * price; otherwise the base figure is returned unchanged. Calculate runs the base calculation
 * first and then may switch NotionalMode once, choosing whichever mode brings position theta or
 * vega closer to a pending target, and then clears both targets. The payoff methods all start from
 * the cost term minus average price times multiplier. Far enough from expiry they add a calculator
 * copy's value; otherwise they add the value at expiry. The shared m_calculator is read only under
 * m_calculatorLock, while price paths are computed on disposable copies from CreateOptionCalcCopy.
 */
using System;
using System.Numerics;
using beeTheoreticals;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Trades;
using elbeRen;

namespace galdaLio.Options.FX
{
    /// <summary>
    /// Adds no state of its own: every figure comes from OptionPut members such as UnderlyingPrice,
    /// NotionalMode, m_calculator and the trade quantities and prices.
    /// </summary>
    public abstract class FXOptionPut : OptionPut
    {
        #region POSITION RESULTS

        /// <summary>
        /// Under NOTIONAL_STRIKE, if FXOptionEuropeanVanillaPut.ToInt64Value accepts the underlying
        /// price, the base delta is divided by that price. For example, a base delta of 500 at
        /// price 1.25 gives 400. In any other mode, or when the check fails, the base value passes
        /// through unchanged. Every property in this region and the next follows this same rule.
        /// </summary>
        public override double PositionDelta_AssetCurrency
        {
            get
            {
                // The price is read once into a local, so the check and the division both use the
                // same value.
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, 'a', 25))
                                return base.PositionDelta_AssetCurrency / underlyingPrice;
                            // Breaking out of the case drops through to the unscaled base value
                            // below, so a rejected price never reaches the division.
                            break;
                        }
                }
                return base.PositionDelta_AssetCurrency;
            }
        }
        /// <summary>
        /// Gamma follows the strike-notional division rule; only the base property and the check
        /// arguments differ.
        /// </summary>
        public override double PositionGamma_AssetCurrency
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, '\u0015', 109))
                                return base.PositionGamma_AssetCurrency / underlyingPrice;
                            break;
                        }
                }
                return base.PositionGamma_AssetCurrency;
            }
        }
        /// <summary>
        /// Theta is scaled the same way, and Calculate compares this unscaled and scaled pair when
        /// it picks the notional mode from TargetPositionTheta.
        /// </summary>
        public override double PositionTheta_AssetCurrency
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, 'Ͼ', 902))
                                return base.PositionTheta_AssetCurrency / underlyingPrice;
                            break;
                        }
                }
                return base.PositionTheta_AssetCurrency;
            }
        }
        /// <summary>
        /// Vega is scaled the same way, and Calculate uses the matching pair when
        /// TargetPositionVega drives the mode choice.
        /// </summary>
        public override double PositionVega_AssetCurrency
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, 'ʢ', 730))
                                return base.PositionVega_AssetCurrency / underlyingPrice;
                            break;
                        }
                }
                return base.PositionVega_AssetCurrency;
            }
        }
        /// <summary>
        /// Rho, and the higher-order Greeks below it, reuse the identical pattern of a
        /// strike-notional check and then division by the underlying price.
        /// </summary>
        public override double PositionRho_AssetCurrency
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, '̗', 879))
                                return base.PositionRho_AssetCurrency / underlyingPrice;
                            break;
                        }
                }
                return base.PositionRho_AssetCurrency;
            }
        }
        public override double PositionVanna_AssetCurrency
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, 'Ϧ', 926))
                                return base.PositionVanna_AssetCurrency / underlyingPrice;
                            break;
                        }
                }
                return base.PositionVanna_AssetCurrency;
            }
        }
        public override double PositionVomma_AssetCurrency
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, '-', 85))
                                return base.PositionVomma_AssetCurrency / underlyingPrice;
                            break;
                        }
                }
                return base.PositionVomma_AssetCurrency;
            }
        }
        public override double PositionCharm_AssetCurrency
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, 'û', 131))
                                return base.PositionCharm_AssetCurrency / underlyingPrice;
                            break;
                        }
                }
                return base.PositionCharm_AssetCurrency;
            }
        }
        public override double PositionVeta_AssetCurrency
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, 'ǅ', 445))
                                return base.PositionVeta_AssetCurrency / underlyingPrice;
                            break;
                        }
                }
                return base.PositionVeta_AssetCurrency;
            }
        }
        public override double PositionColor_AssetCurrency
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, 'ʞ', 742))
                                return base.PositionColor_AssetCurrency / underlyingPrice;
                            break;
                        }
                }
                return base.PositionColor_AssetCurrency;
            }
        }
        public override double PositionSpeed_AssetCurrency
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, '\u0018', 96))
                                return base.PositionSpeed_AssetCurrency / underlyingPrice;
                            break;
                        }
                }
                return base.PositionSpeed_AssetCurrency;
            }
        }
        public override double PositionUltima_AssetCurrency
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, 'ǽ', 389))
                                return base.PositionUltima_AssetCurrency / underlyingPrice;
                            break;
                        }
                }
                return base.PositionUltima_AssetCurrency;
            }
        }
        public override double PositionZomma_AssetCurrency
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, 'Í', 181))
                                return base.PositionZomma_AssetCurrency / underlyingPrice;
                            break;
                        }
                }
                return base.PositionZomma_AssetCurrency;
            }
        }

        #endregion
        #region % GREEKS

        /// <summary>
        /// The percent Greeks obey the same rule as the position figures, so a switch of
        /// NotionalMode in Calculate changes both groups together.
        /// </summary>
        public override double DeltaPercent
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, 'Ǐ', 439))
                                return base.DeltaPercent / underlyingPrice;
                            break;
                        }
                }
                return base.DeltaPercent;
            }
        }
        public override double GammaPercent
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, '̍', 885))
                                return base.GammaPercent / underlyingPrice;
                            break;
                        }
                }
                return base.GammaPercent;
            }
        }
        public override double ThetaPercent
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, 'Ə', 503))
                                return base.ThetaPercent / underlyingPrice;
                            break;
                        }
                }
                return base.ThetaPercent;
            }
        }
        public override double VegaPercent
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, 'ǈ', 432))
                                return base.VegaPercent / underlyingPrice;
                            break;
                        }
                }
                return base.VegaPercent;
            }
        }
        public override double RhoPercent
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, 'Ƚ', 581))
                                return base.RhoPercent / underlyingPrice;
                            break;
                        }
                }
                return base.RhoPercent;
            }
        }

        /// <summary>
        /// Commitment is expressed per unit of underlying price under strike notional. For example,
        /// 125000 at price 1.25 becomes 100000.
        /// </summary>
        public override double Commitment_AssetCurrency
        {
            get
            {
                double underlyingPrice = UnderlyingPrice;
                switch (NotionalMode)
                {
                    case NotionalMode.NOTIONAL_STRIKE:
                        {
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, 'œ', 299))
                                return (base.Commitment_AssetCurrency / underlyingPrice);
                            break;
                        }
                }
                return base.Commitment_AssetCurrency;
            }
        }

        #endregion

        /// <summary>
        /// The constructors only forward to OptionPut; the class itself sets up nothing.
        /// </summary>
        internal FXOptionPut() : base()
        { }
        internal FXOptionPut(IDataFeed feed, SymbolSelection symbol) : base(feed, symbol)
        { }

        /// <summary>
        /// Copying relies entirely on the base copy constructor, since this class holds no fields
        /// to copy.
        /// </summary>
        internal FXOptionPut(FXOptionPut source) : base(source)
        { }

        /// <summary>
        /// The base calculation must run first, so that Theta, Vega and UnderlyingPrice hold fresh
        /// values before they are compared against the targets.
        /// </summary>
        public override void Calculate(DateTime analysisDate, bool fastCalculations = false)
        {
            base.Calculate(analysisDate, fastCalculations);

            double underlyingPrice = UnderlyingPrice;

            if (FXOptionEuropeanVanillaPut.ToInt64Value(underlyingPrice, 'P', 40))
            {
                // A theta target takes precedence: the vega branch is reached only when no theta
                // target is set or the theta target fails its check.
                if (TargetPositionTheta.HasValue && FXOptionEuropeanVanillaPut.ToInt64Value(TargetPositionTheta.Value, 'ª', 210))
                {
                    // Theta times PositionMultiplier is the position theta under normal notional.
                    // Dividing it by the price gives the strike-notional figure, and both are
                    // converted to strategy currency before comparison.
                    double currentTheta = Theta * PositionMultiplier;
                    double actualTheta = this.ConvertToStrategyCurrency(currentTheta);

                    double maxAssetThetaPerPosition = this.ConvertToStrategyCurrency(currentTheta / underlyingPrice);

                    // The mode whose converted theta is nearer the target wins. For example, with
                    // converted values -50 (normal) and -40 (strike) and a target of -41, the
                    // distances are 9 and 1, so NOTIONAL_STRIKE is chosen. A tie also lands on
                    // NOTIONAL_STRIKE, because the comparison is strict.
                    if (Math.Abs(actualTheta - TargetPositionTheta.Value) < Math.Abs(maxAssetThetaPerPosition - TargetPositionTheta.Value))
                    {
                        NotionalMode = NotionalMode.NOTIONAL_NORMAL;
                    }
                    else
                    {
                        NotionalMode = NotionalMode.NOTIONAL_STRIKE;
                    }

                    // Both targets are cleared whichever one was used, so the mode choice happens
                    // once per target and later Calculate calls keep the chosen mode.
                    TargetPositionTheta = null;
                    TargetPositionVega = null;
                }
                else if (TargetPositionVega.HasValue && FXOptionEuropeanVanillaPut.ToInt64Value(TargetPositionVega.Value, 'ϊ', 946))
                {
                    // The vega branch mirrors the theta one: normal-notional vega against vega
                    // divided by the underlying price, both in strategy currency.
                    double currentVega = Vega * PositionMultiplier;
                    double actualVega = this.ConvertToStrategyCurrency(currentVega);

                    double maxAssetVegaPerPosition = this.ConvertToStrategyCurrency(currentVega / underlyingPrice);

                    if (Math.Abs(actualVega - TargetPositionVega.Value) < Math.Abs(maxAssetVegaPerPosition - TargetPositionVega.Value))
                    {
                        NotionalMode = NotionalMode.NOTIONAL_NORMAL;
                    }
                    else
                    {
                        NotionalMode = NotionalMode.NOTIONAL_STRIKE;
                    }

                    // Clearing both targets here too keeps a leftover theta target from triggering
                    // another switch on the next call.
                    TargetPositionTheta = null;
                    TargetPositionVega = null;
                }
            }
        }

        /// <summary>
        /// The result is strike minus the average price paid. When AverageLoadPrice fails its
        /// check, the profit-and-loss average is used instead. When the exchange-rate check passes,
        /// the price is first scaled by AverageExchangeRate. For example, strike 1.30 and an
        /// average of 0.02 at rate 1.5 give 1.30 - 0.03 = 1.27.
        /// </summary>
        protected override double GetBreakEvenPoint()
        {
            double result = Strike;

            double avgPrice = AverageLoadPrice;

            if (!FXOptionEuropeanVanillaPut.ToInt64Value(avgPrice, 'p', 8))
                avgPrice = GetProfitLossPrice(ProfitLossPrice.AVERAGE);

            if (FXOptionEuropeanVanillaPut.ToInt64Value(AverageExchangeRate, '\u009F', 231))
            {
                avgPrice *= AverageExchangeRate;
            }

            return result - avgPrice;
        }
        /// <summary>
        /// Only the read from the shared calculator is inside the lock. With no calculator the
        /// method returns 0 before any price work.
        /// </summary>
        protected override double GetContractBreakEvenPoint(double avgPrice = double.NaN)
        {
            double result;

            lock (m_calculatorLock)
            {
                if (m_calculator == null)
                    return 0;

                result = Loader.OptionVolatilitySnapshot.GetOptionValue(m_calculator, 154, '\u0086');
            }

            // A NaN argument, the default, or one flagged by CustomMarketSessionTimes.IsInfinite
            // falls back to the profit-and-loss average price.
            if (double.IsNaN(avgPrice) || CustomMarketSessionTimes.IsInfinite(avgPrice, '̕', 864))
                avgPrice = GetProfitLossPrice(ProfitLossPrice.AVERAGE);

            // If the average is still effectively zero and a theoretical quote exists, the quote's
            // price stands in as the cost.
            if (avgPrice < double.Epsilon && theoreticalQuote != null)
                avgPrice = FXOptionBinaryPut.GetQuotationPrice(theoreticalQuote, 471, 462);

            if (FXOptionEuropeanVanillaPut.ToInt64Value(AverageExchangeRate, 'Ľ', 325))
            {
                avgPrice *= AverageExchangeRate;
            }

            result -= avgPrice;

            // The result is floored at zero, so a cost above the calculator value reports 0 rather
            // than a negative break-even.
            if (result < 0)
                result = 0;

            return result;
        }

        /// <summary>
        /// Returns the profit or loss at underlying price xPrice as (option value - average price)
        /// * quantity * PointValue * LotSize. For example, quantity 2, point value 1 and lot size
        /// 100000 give a multiplier of 200000; a value of 0.015 against a cost of 0.01 then yields
        /// 1000. Any exception is logged and turns the result into 0.
        /// </summary>
        public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            if (this.IsDisposed)
                return 0;

            double result = 0;

            try
            {
                double openQuantity = 0;
                double avgPrice = 0;
                double ptMultiplier = 0;

                // Each selection picks its own quantity and average price. An unknown selection
                // leaves the quantity at 0, so the method returns 0 at the quantity check below.
                switch (selection)
                {
                    case TradeSelection.ALL:
                        openQuantity = Quantity;
                        avgPrice = AverageLoadPrice;
                        ptMultiplier = PointValue * (double)LotSize;
                        break;
                    case TradeSelection.PAPER_TRADING:
                        openQuantity = PaperTradingQuantity;
                        avgPrice = PaperTradingAverageLoadPrice;
                        ptMultiplier = PointValue * (double)LotSize;
                        break;
                    case TradeSelection.REAL_MARKET:
                        openQuantity = RealMarketQuantity;
                        avgPrice = RealMarketAverageLoadPrice;
                        ptMultiplier = PointValue * (double)LotSize;
                        break;
                    default:
                        ptMultiplier = PointValue * (double)LotSize;
                        break;
                }

                double multiplier = openQuantity * ptMultiplier;

                // Zero open quantity and an unset analysis date both short-circuit to 0 before any
                // calculator is touched.
                if (double.Epsilon > Math.Abs(openQuantity))
                    return 0;

                if (analysisDate == DateTime.MinValue)
                    return 0;

                TimeSpan timeToExpiry = m_expiryDate.Subtract(analysisDate);
                // The GetTotalYears result on the time to expiry decides the method: at 0.5 or
                // more a calculator copy prices the option, below that the payoff at expiry is
                // used.
                bool factorTime = FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref timeToExpiry, 839, '͵') >= 0.5d;

                if (factorTime)
                {
                    // A disposable copy is priced so that changing its date, volatility and
                    // underlying price leaves the shared m_calculator untouched.
                    using (var calc = CreateOptionCalcCopy())
                    {
                        // The inputs are applied between disabling and re-enabling the copy, and
                        // Price is read only after it is enabled again; keep that order when
                        // adding inputs.
                        FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, false, 'ΰ', 909);
                        FXOptionDoubleTouchWindow.SetAnalysisDate(calc, analysisDate, 251, 245);

                        double historicVolatility = PayoffRecalculateVolatility(referencePrice);

                        // A volatility at or below double.Epsilon is replaced by the underlying's
                        // historical volatility when an underlying exists.
                        if (historicVolatility < double.Epsilon && m_underlying != null)
                            historicVolatility = m_underlying.HistoricalVolatility;

                        FXOptionCallWindowBarrierDownIn.ApplyCalculatorInputs(calc, historicVolatility, 418, 450);
                        ChainSelection.SetUnderlyingPrice(calc, xPrice, 489, 409);
                        FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, true, '̋', 822);
                        result = -avgPrice * multiplier + calc.Price * multiplier;
                    }
                }
                else
                {
                    double value = -avgPrice * multiplier;

                    // The expiry payoff reads the shared calculator directly, so it is taken under
                    // m_calculatorLock.
                    lock (m_calculatorLock)
                    {
                        value += m_calculator.GetPayoffAtExpiry(xPrice) * multiplier;
                    }

                    result = value;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                result = 0;
            }

            return result;
        }
        /// <summary>
        /// Produces numSteps payoff points between xMin and xMax. It returns null when the option
        /// is disposed or numSteps is below 1, and an all-zero array when there is no open
        /// quantity. Every point starts at -avgPrice * multiplier, and the option's value times the
        /// multiplier is added on top.
        /// </summary>
        public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            if (this.IsDisposed)
                return null;

            double openQuantity = 0;
            double avgPrice = 0;
            double ptMultiplier = 0;

            switch (selection)
            {
                case TradeSelection.ALL:
                    openQuantity = Quantity;
                    avgPrice = AverageLoadPrice;
                    ptMultiplier = PointValue * (double)LotSize;
                    break;
                case TradeSelection.PAPER_TRADING:
                    openQuantity = PaperTradingQuantity;
                    avgPrice = PaperTradingAverageLoadPrice;
                    ptMultiplier = PointValue * (double)LotSize;
                    break;
                case TradeSelection.REAL_MARKET:
                    openQuantity = RealMarketQuantity;
                    avgPrice = RealMarketAverageLoadPrice;
                    ptMultiplier = PointValue * (double)LotSize;
                    break;
                default:
                    ptMultiplier = PointValue * (double)LotSize;
                    break;
            }

            double multiplier = openQuantity * ptMultiplier;

            // The step count is checked before allocation, so an array is never created with a
            // negative length.
            if (numSteps < 1)
                return null;

            var results = new double[numSteps];

            if (double.Epsilon > Math.Abs(openQuantity))
                return results;

            double result = -avgPrice * multiplier;

            // The vector fill writes Vector<double>.Count slots at a time, then a scalar loop
            // finishes the tail. For example, with 10 steps and a count of 4, vectors fill indexes
            // 0 to 7 and the loop fills 8 and 9.
            if (OptionBAWPut.HasHardwareAcceleration(550, 578))
            {
                var vResult = new Vector<double>(result);

                int count = Vector<double>.Count;
                int k = 0;

                for (; k <= numSteps - count; k += count)
                {
                    vResult.CopyTo(results, k);
                }

                for (; k < numSteps; k++)
                {
                    results[k] = result;
                }
            }
            else
            {
                for (int k = 0; k < numSteps; k++)
                {
                    results[k] = result;
                }
            }

            TimeSpan timeToExpiry = m_expiryDate.Subtract(analysisDate);
            bool factorTime = FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref timeToExpiry, 353, 'œ') >= 0.5d;

            if (!factorTime)
            {
                // The step is the range divided by numSteps, so the points run from xMin up to
                // xMax - step. For example, with xMin 1.0, xMax 1.5 and 5 steps, the points are
                // 1.0, 1.1, 1.2, 1.3 and 1.4.
                double step = (xMax - xMin) / numSteps;
                GetAtExpiryPayoffArray_WithoutRealized(ref results, numSteps, xMin, step, avgPrice, multiplier);
                return results;
            }

            using (var calc = CreateOptionCalcCopy())
            {
                var value = calc.GetPayoff(xMin, xMax, numSteps, analysisDate);
                // A missing or short payoff array from the calculator copy leaves only the cost
                // offset in each point, rather than failing.
                if (value == null)
                {
                    return results;
                }

                if (value.Length < numSteps)
                {
                    return results;
                }

                if (OptionBAWPut.HasHardwareAcceleration(123, 31))
                {
                    // Get the vector length.
                    int count = Vector<double>.Count;
                    var vMultiplier = new Vector<double>(multiplier);

                    // Vector processing.
                    int k = 0;

                    // Each vector pass adds value * multiplier onto the cost already stored, and
                    // the scalar loop handles the leftover indexes.
                    for (; k <= numSteps - count; k += count)
                    {
                        var x = new Vector<double>(value, k) * vMultiplier;
                        var y = new Vector<double>(results, k);
                        y += x;
                        y.CopyTo(results, k);
                    }

                    for (; k < numSteps; k++)
                    {
                        results[k] = results[k] + value[k] * multiplier;
                    }
                }
                else
                {
                    for (int k = 0; k < numSteps; k++)
                    {
                        results[k] = results[k] + value[k] * multiplier;
                    }
                }

                return results;
            }
        }
        /// <summary>
        /// Works like GetCurvePayoff, but prices the curve with a given volatility instead of the
        /// calculator's own. It returns null when no usable volatility can be found.
        /// </summary>
        public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            if (this.IsDisposed)
                return null;

            // A NaN, infinite or near-zero volatility is replaced under the lock: with the
            // historical volatility when the calculator's volatility is near zero and an
            // underlying exists, otherwise with the calculator's volatility.
            if (double.IsNaN(volatility) || CustomMarketSessionTimes.IsInfinite(volatility, 'Ȼ', 590) || volatility < double.Epsilon)
            {
                lock (m_calculatorLock)
                {
                    if (Loader.ChartState.ReadVolatility(m_calculator, 'ɇ', 604) < double.Epsilon && m_underlying != null)
                        volatility = m_underlying.HistoricalVolatility;
                    else
                        volatility = Loader.ChartState.ReadVolatility(m_calculator, 'đ', 266);
                }
            }

            // If the replacement is still unusable, for example a near-zero calculator volatility
            // with no underlying, no curve is built.
            if (double.IsNaN(volatility) || CustomMarketSessionTimes.IsInfinite(volatility, 'Ų', 263) || volatility < double.Epsilon)
                return null;

            double openQuantity = 0;
            double avgPrice = 0;
            double ptMultiplier = 0;

            switch (selection)
            {
                case TradeSelection.ALL:
                    openQuantity = Quantity;
                    avgPrice = AverageLoadPrice;
                    ptMultiplier = PointValue * (double)LotSize;
                    break;
                case TradeSelection.PAPER_TRADING:
                    openQuantity = PaperTradingQuantity;
                    avgPrice = PaperTradingAverageLoadPrice;
                    ptMultiplier = PointValue * (double)LotSize;
                    break;
                case TradeSelection.REAL_MARKET:
                    openQuantity = RealMarketQuantity;
                    avgPrice = RealMarketAverageLoadPrice;
                    ptMultiplier = PointValue * (double)LotSize;
                    break;
                default:
                    ptMultiplier = PointValue * (double)LotSize;
                    break;
            }

            double multiplier = openQuantity * ptMultiplier;

            if (numSteps < 1)
                return null;

            var results = new double[numSteps];

            if (double.Epsilon > Math.Abs(openQuantity))
                return results;

            double result = -avgPrice * multiplier;

            if (OptionBAWPut.HasHardwareAcceleration(13, 105))
            {
                var vResult = new Vector<double>(result);

                int count = Vector<double>.Count;
                int k = 0;

                for (; k <= numSteps - count; k += count)
                {
                    vResult.CopyTo(results, k);
                }

                for (; k < numSteps; k++)
                {
                    results[k] = result;
                }
            }
            else
            {
                for (int k = 0; k < numSteps; k++)
                {
                    results[k] = result;
                }
            }

            TimeSpan timeToExpiry = m_expiryDate.Subtract(analysisDate);
            bool factorTime = FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref timeToExpiry, 979, 'ϡ') >= 0.5d;

            if (!factorTime)
            {
                double step = (xMax - xMin) / numSteps;
                GetAtExpiryPayoffArray_WithoutRealized(ref results, numSteps, xMin, step, avgPrice, multiplier);
                return results;
            }

            using (var calc = CreateOptionCalcCopy())
            {
                // The chosen volatility is applied to a copy, so the shared calculator keeps its
                // own volatility.
                FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, false, 'ʕ', 680);
                FXOptionCallWindowBarrierDownIn.ApplyCalculatorInputs(calc, volatility, 576, 544);

                var payoff = calc.GetPayoff(xMin, xMax, numSteps, analysisDate);

                if (payoff == null)
                {
                    return results;
                }

                if (payoff.Length < numSteps)
                {
                    return results;
                }

                if (OptionBAWPut.HasHardwareAcceleration(923, 1023))
                {
                    // Get the vector length.
                    int count = Vector<double>.Count;
                    var vMultiplier = new Vector<double>(multiplier);

                    // Vector processing.
                    int k = 0;

                    for (; k <= numSteps - count; k += count)
                    {
                        var x = new Vector<double>(payoff, k) * vMultiplier;
                        var y = new Vector<double>(results, k);
                        y += x;
                        y.CopyTo(results, k);
                    }

                    for (; k < numSteps; k++)
                    {
                        results[k] = results[k] + payoff[k] * multiplier;
                    }
                }
                else
                {
                    for (int k = 0; k < numSteps; k++)
                    {
                        results[k] = results[k] + payoff[k] * multiplier;
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Fills the at-expiry, at-now and Monte Carlo curves from one calculator copy. It returns
        /// null when the option is disposed, numSteps is below 1 or no calculator exists, and
        /// returns data sized to numSteps but otherwise unfilled when Quantity is 0. This method
        /// always uses the combined quantity and average price, with no trade selection.
        /// </summary>
        public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
        {
            if (IsDisposed || numSteps < 1 || m_calculator == null)
                return null;

            var retValue = new PayoffChartData();
            retValue.SetNumPoints(numSteps);

            if (Quantity == 0)
                return retValue;

            elbeRen.PayoffData optionPayoff;
            double multiplier;

            double avgPrice = AverageLoadPrice;
            multiplier = Quantity * PointValue * LotSize;
            double value = -avgPrice * multiplier;

            // All three curves start at the same cost offset, -avgPrice * multiplier, before the
            // option payoff is summed in.
            PayoffChartData.SetArrayValue(ref retValue.AtExpiry, value);
            PayoffChartData.SetArrayValue(ref retValue.AtNow, value);
            PayoffChartData.SetArrayValue(ref retValue.AtMontecarlo, value);

            double newVolatility = PayoffRecalculateVolatility(referencePrice);

            using (var calc = CreateOptionCalcCopy())
            {
                FXOptionCallWindowBarrierUpIn.SetCalcEnabled(calc, false, 'k', 86);
                FXOptionCallWindowBarrierDownIn.ApplyCalculatorInputs(calc, newVolatility, 460, 428);

                // The volatility is read back after it has been applied. If the recalculated value
                // left the copy near zero, the historical volatility is applied instead, when an
                // underlying exists.
                if (Loader.ChartState.ReadVolatility(calc, 'ǵ', 494) < double.Epsilon && m_underlying != null)
                    FXOptionCallWindowBarrierDownIn.ApplyCalculatorInputs(calc, m_underlying.HistoricalVolatility, 593, 561);

                optionPayoff = calc.GetPayoffData(xMin, xMax, numSteps, expiryDate, atnowDate, montecarloDate);
                if (optionPayoff != null)
                {
                    // A null payoff from the copy leaves the curves at the cost offset only.
                    retValue.SumWithSingleOption(optionPayoff, multiplier);
                }
            }

            return retValue;
        }

        /// <summary>
        /// Adds multiplier times the payoff at expiry, taken at numSteps prices starting at x and
        /// moving by step, onto what dstBuffer already holds. It does nothing when the buffer is
        /// null or shorter than numSteps, when numSteps is below 1, or when no calculator copy can
        /// be made.
        /// </summary>
        protected override void GetAtExpiryPayoffArray_WithoutRealized(ref double[] dstBuffer, int numSteps, double x, double step, double pm, double multiplier)
        {
            if (dstBuffer == null || dstBuffer.Length < numSteps)
                return;

            if (numSteps < 1)
                return;

            var calc = CreateOptionCalcCopy();
            if (calc == null)
                return;

            // The expiry values are collected first, so the copy is disposed before the summation
            // loops run.
            double[] valuesAtExpiry = new double[numSteps];

            using (calc)
            {
                for (int k = 0; k < numSteps; k++)
                {
                    valuesAtExpiry[k] = FXOptionBinaryPutWindow.ComputePayoffAtExpiry(calc, x, 597, 522);
                    // The price advances after each point, so index k is priced at x + k * step.
                    x += step;
                }
            }

            if (OptionBAWPut.HasHardwareAcceleration(801, 837))
            {
                // Get the vector length.
                int count = Vector<double>.Count;

                // Vector multiplier.
                var vMultiplier = new Vector<double>(multiplier);

                // Vector processing.
                int k = 0;

                // The vector loop covers whole Vector<double>.Count blocks, and the scalar loop
                // below finishes the remaining indexes.
                for (; k <= numSteps - count; k += count)
                {
                    // Load vectors.
                    var x1 = new Vector<double>(valuesAtExpiry, k) * vMultiplier;
                    var y = new Vector<double>(dstBuffer, k);

                    // Vector addition: y = x + y.
                    y += x1;

                    // Copy results back to the left-hand side array.
                    y.CopyTo(dstBuffer, k);
                }

                // Process the remaining items sequentially.
                for (; k < numSteps; k++)
                {
                    dstBuffer[k] = dstBuffer[k] + valuesAtExpiry[k] * multiplier;
                }
            }
            else
            {
                for (int k = 0; k < numSteps; k++)
                {
                    dstBuffer[k] = dstBuffer[k] + valuesAtExpiry[k] * multiplier;
                }
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static long ToInt64Value<T0>(T0 value, char tag, short code)
        {
            return Convert.ToInt64(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static double RoundToTick<T0>(T0 symbol, double price, short tag, short code) where T0 : SymbolSelection
        {
            return symbol.RoundTick(price);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCurrencySymbol<T0, T1>(T1 symbol, T0 currencySymbol, char tag, short code) where T0 : class where T1 : SymbolSelection
        {
            symbol.CurrencySymbol = (string)(object)currencySymbol;
        }
    }
}
