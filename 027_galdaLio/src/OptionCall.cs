/*
 * Models a call option: on/off threshold switching with hysteresis around the underlying price,
 * settlement and break-even values, moneyness, and the profit-and-loss of the held position. The
 * payoff methods select the quantity and average load price for all, paper or real trades, scale
 * by point value and lot size, and fill each curve with minus the cost. They then add either the
 * intrinsic value at expiry or a model price. Model prices come from disposable calculator copies,
 * one per processor, working on separate slices of the x range. Exercise and assignment close the
 * option position and book the matching underlying trade at the strike.
 */
using calneVo;
using renlaVel;
using zalneBex;
using elbeRen;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Threading.Tasks;
using galdaLio.Options.FX; using galdaLio.Strategies; using galdaLio.Trades; using galdaLio.Underlyings; using galdaLio.Portfolio; using galdaLio.Options;

namespace galdaLio
{
    public partial class OptionCall : Option
    {
        #region memvars

        internal double ScratchValueA;
        internal double ScratchValueB;
        internal double ScratchValueC;
        internal double ScratchValueD;
        #endregion

        #region ctors
        protected OptionCall() : base() { }
        protected OptionCall(IDataFeed df, SymbolSelection ss) : base(df, ss) { }
        protected OptionCall(OptionCall rhs) : base(rhs) { }
        #endregion

        #region Threshold

        /// <summary>
        /// Switches with hysteresis: the result turns on above thresholdON, turns off only below
        /// thresholdOFF while on, and otherwise keeps lastThresholdValue. With ON = 101 and OFF =
        /// 99, a price of 100 returns whatever the previous call returned. If either threshold is
        /// zero or below, switching is disabled and the result is always true.
        /// </summary>
        protected override bool CalculateThreshold()
        {
            if (thresholdOFF < double.Epsilon)
            {
                lastThresholdValue = true;
                return lastThresholdValue;
            }

            if (thresholdON < double.Epsilon)
            {
                lastThresholdValue = true;
                return lastThresholdValue;
            }

            double x = UnderlyingPrice;

            // make a decision
            if (x > thresholdON)
            {
                // Counts each call made while the price is above the on level, not only the
                // off-to-on transitions.
                m_numTimesThresholdOn++;
                lastThresholdValue = true;
                return lastThresholdValue;
            }

            // Testing lastThresholdValue means the off counter grows only on a real on-to-off
            // transition.
            if (x < thresholdOFF && lastThresholdValue)
            {
                m_numTimesThresholdOff++;
                lastThresholdValue = false;
            }

            return lastThresholdValue;
        }

        #endregion

        #region new prices
        /// <summary>
        /// Passes the strike to the calculator and, only when neither threshold has been set,
        /// derives a band one tick either side of the strike. With strike 100 and MinTick 0.05, ON
        /// becomes 100.05 and OFF 99.95. Thresholds already set are never overwritten, and nothing
        /// happens without a calculator.
        /// </summary>
        protected override void SetStrike(double value)
        {
            if (m_calculator == null)
                return;

            m_calculator.Strike = value;

            if (thresholdOFF > double.Epsilon)
                return;

            if (thresholdON > double.Epsilon)
                return;

            double width = MinTick;
            // Falls back to 0.01 when MinTick is zero, so the on and off levels never coincide
            // with the strike.
            if (width < double.Epsilon)
                width = 0.01;

            thresholdON = value + width;
            thresholdOFF = value - width;
        }
        #endregion

        #region Prices
        /// <summary>
        /// Turns the settlement price into the call's intrinsic value and then into the position's
        /// realized result. With strike 100, settlement 103.456 and two price digits, the intrinsic
        /// is 3.46; with an average load price of 2.00 and PositionMultiplier 100, the result is
        /// -(2.00 - 3.46) * 100 = 146. A NaN or infinite settlement, or no calculator, gives 0.
        /// </summary>
        protected override double GetSettlementResult()
        {
            if (double.IsNaN(settlement) || double.IsInfinity(settlement))
                return 0;

            if (m_calculator == null)
                return 0;

            double a;
            if (settlement <= m_calculator.Strike)
            {
                a = 0;
            }
            else
            {
                a = Math.Abs(settlement - m_calculator.Strike);

                // Rounds to the finer of the option's and the underlying's precisions so that no
                // digits of either price are lost.
                int digits = PriceDecimalDigits;
                if (m_underlying != null)
                    digits = Math.Max(digits, m_underlying.PriceDecimalDigits);

                if (digits > 0)
                    a = Math.Round(a, digits);
            }

            // Bid, ask and last are all set to the intrinsic value, so the option is quoted at its
            // settled worth from here on.
            m_lightLast = m_lightBid = m_lightAsk = a;

            a = -(m_trades.AverageLoadPricePosition - a) * PositionMultiplier;

            return a;
        }
        #endregion

        #region moneyness
        /// <summary>
        /// Classifies ITM when the strike is below the underlying's net price and OTM otherwise, so
        /// equality counts as OTM. ATM overrides either when the strike equals the reference level:
        /// the listed strike nearest the price when an options chain is loaded, or a rounded price
        /// while data is still downloading or no chain exists. ATM is also returned when the
        /// calculator or underlying is missing.
        /// </summary>
        protected override OptionMoneyness GetMoneyness(DateTime analysisDate)
        {
            OptionMoneyness ret = OptionMoneyness.ATM;
            if (m_calculator == null)
                return ret;

            if (m_underlying == null)
                return ret;

            double strike = m_calculator.Strike;
            double underlyingPrice = m_underlying.GetNetPrice(analysisDate, TradingClass, ExpiryDate, m_underlying.Last);

            if (strike < underlyingPrice)
                ret = OptionMoneyness.ITM;
            else
                ret = OptionMoneyness.OTM;

            if (m_underlying.IsDownloadingData || m_underlying.OptionsChain == null)
            {
                double rounded = galdaLio.Options.WarrantPut.Round(underlyingPrice, -1, true);
                if (Math.Abs(strike - rounded) < double.Epsilon)
                    ret = OptionMoneyness.ATM;

                return ret;
            }

            // A null strike list leaves the ITM or OTM result already chosen above.
            var strikes = m_underlying.OptionsChain.GetStrikes(TradingClass, ExpiryDate);
            if (strikes == null)
                return ret;

            double nearest = calneVo.Extensions.FindNearest(strikes, underlyingPrice);
            if (Math.Abs(strike - nearest) < double.Epsilon)
                ret = OptionMoneyness.ATM;

            return ret;
        }
        #endregion

        #region payoff
        /// <summary>
        /// Break-even for a long call is strike plus premium paid. When AverageLoadPrice is NaN or
        /// zero, the average profit-and-loss price stands in, e.g. strike 100 and premium 2.5 give
        /// 102.5.
        /// </summary>
        protected override double GetBreakEvenPoint()
        {
            double ret = Strike;
            double b = AverageLoadPrice;
            if (double.IsNaN(b) || Math.Abs(b) < double.Epsilon)
                b = GetProfitLossPrice(ProfitLossPrice.AVERAGE);

            return ret + b;
        }

        /// <summary>
        /// Returns strike plus a premium and never less than zero. A caller-supplied price is used
        /// as given. Without one, the average profit-and-loss price is used unless a theoretical
        /// quote exists, in which case the quote's price wins. A premium of zero or below returns
        /// the bare strike.
        /// </summary>
        protected override double GetContractBreakEvenPoint(double avgPrice = double.NaN)
        {
            if (m_calculator == null)
                return 0;

            double ret = m_calculator.Strike;
            if (double.IsNaN(avgPrice) || double.IsInfinity(avgPrice))
            {
                avgPrice = GetProfitLossPrice(ProfitLossPrice.AVERAGE);

                if (theoreticalQuote != null)
                {
                    avgPrice = theoreticalQuote.Price;
                    if (avgPrice < double.Epsilon)
                        return ret;
                }
            }
            else if (avgPrice < double.Epsilon)
            {
                return ret;
            }

            ret += avgPrice;
            if (ret < 0)
                ret = 0;

            return ret;
        }

        /// <summary>
        /// Value of the selected position at one underlying price xPrice. At least half a day
        /// before expiry it uses a model price from a calculator copy; otherwise it uses intrinsic
        /// value. Both subtract the average load price times quantity, point value and lot size.
        /// Any exception is logged and turned into 0.
        /// </summary>
        public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            double ret;
            try
            {
                if (IsDisposed)
                    return 0;

                double quantity = 0, averageLoadPrice = 0;
                // A selection value not listed here leaves quantity at zero, and the method then
                // returns 0.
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
                }

                double mul = quantity * PointValue * LotSize;
                if (Math.Abs(quantity) < double.Epsilon)
                    return 0;

                if (analysisDate == DateTime.MinValue)
                    return 0;

                TimeSpan deltaTime = m_expiryDate.Subtract(analysisDate);
                // Half a day is the cutoff between model pricing and at-expiry intrinsic value;
                // the curve and chart methods use the same cutoff.
                if (deltaTime.TotalDays >= 0.5)
                {
                    // Works on a copy so that the date, volatility and underlying price set here
                    // do not change the live calculator; the finally block disposes the copy even
                    // when pricing throws.
                    OptionCalc calcTemp = CreateOptionCalcCopy();
                    try
                    {
                        calcTemp.CalcEnabled = false;
                        calcTemp.AnalysisDate = analysisDate;

                        // A near-zero recalculated volatility is replaced by the underlying's
                        // historical volatility before pricing.
                        double volatility = PayoffRecalculateVolatility(referencePrice);
                        if (volatility < double.Epsilon && m_underlying != null)
                            volatility = m_underlying.HistoricalVolatility;

                        calcTemp.Volatility = volatility;
                        calcTemp.UnderlyingPrice = xPrice;
                        // Calculation is switched off while inputs are assigned and switched on
                        // again before Price is read.
                        calcTemp.CalcEnabled = true;

                        ret = -averageLoadPrice * mul + calcTemp.Price * mul;
                    }
                    finally
                    {
                        if (calcTemp != null)
                            calcTemp.Dispose();
                    }

                    return ret;
                }

                // If the option is in the money, the payoff is the difference between the stock price 
                // and the exercise price. If the option is out of the money, the payoff is 0.

                // Note: This is by definition, profit or loss (P&L) does not take into account of the premium 
                // paid to buy the option. We had to deduct the cost to calculate P&L.
                double pnl = -averageLoadPrice * mul;
                // Adds (xPrice - strike) * mul only above the strike. With strike 100, xPrice 105,
                // load price 2 and mul 100, the result is -200 + 500 = 300.
                if (xPrice > m_calculator.Strike)
                    pnl -= (m_calculator.Strike - xPrice) * mul;
                ret = pnl;
            }
            catch (Exception e)
            {
                zalneBex.Logger.Iceberg.Error(e);
                ret = 0;
            }

            return ret;
        }

        /// <summary>
        /// Payoff at numSteps evenly spaced prices starting at xMin. The step is (xMax - xMin) /
        /// numSteps, so xMax itself is never sampled: 90 to 110 in 4 steps gives 90, 95, 100 and
        /// 105. It returns null when disposed or when numSteps &lt; 1, and a zero-filled array for
        /// a flat position.
        /// </summary>
        public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            if (IsDisposed)
                return null;

            double positionMultiplier = 0, averageLoadPrice = 0;
            switch (selection)
            {
                case TradeSelection.ALL:
                    positionMultiplier = Quantity;
                    averageLoadPrice = AverageLoadPrice;
                    break;
                case TradeSelection.PAPER_TRADING:
                    positionMultiplier = PaperTradingQuantity;
                    averageLoadPrice = PaperTradingAverageLoadPrice;
                    break;
                case TradeSelection.REAL_MARKET:
                    positionMultiplier = RealMarketQuantity;
                    averageLoadPrice = RealMarketAverageLoadPrice;
                    break;
            }

            double quantity = positionMultiplier;
            positionMultiplier = quantity * PointValue * LotSize;

            if (numSteps < 1)
                return null;

            var array = new double[numSteps];
            if (Math.Abs(quantity) < double.Epsilon)
                return array;

            double xStep = (xMax - xMin) / numSteps;
            // Every point starts at minus the position's cost; the pricing steps below add value
            // on top of it.
            double startValue = -averageLoadPrice * positionMultiplier;
            for (int xIndex = 0; xIndex < numSteps; ++xIndex)
                array[xIndex] = startValue;

            TimeSpan deltaTime = m_expiryDate.Subtract(analysisDate);
            // At expiry the intrinsic value is added in one vectorized pass and no calculators are
            // created.
            if (deltaTime.TotalDays < 0.5)
            {
                GetAtExpiryPayoffArray_WithoutRealized(ref array, numSteps, xMin, xStep, averageLoadPrice, positionMultiplier);
                return array;
            }

            double volatility = PayoffRecalculateVolatility(UnderlyingNetPrice);
            if (volatility < double.Epsilon && m_underlying != null)
                volatility = m_underlying.HistoricalVolatility;

            // One calculator copy per processor lets each worker price its slice without sharing
            // calculator state.
            int parallelism = Environment.ProcessorCount;
            var calcs = new OptionCalc[parallelism];

            Parallel.For(0, parallelism, i =>
            {
                calcs[i] = CreateOptionCalcCopy();
                calcs[i].CalcEnabled = false;
                calcs[i].Volatility = volatility;
            });

            // Workers get equal slices and the last worker takes the remainder. With 10 steps and
            // 4 processors, chunkSize is 2, so workers 0 to 2 cover 0-1, 2-3 and 4-5 and worker 3
            // covers 6-9. When numSteps is below the processor count, chunkSize is 0 and the last
            // worker does all points.
            int chunkSize = numSteps / parallelism;
            Parallel.For(0, parallelism, i =>
            {
                int first = i * chunkSize;
                int last = first + chunkSize;
                if (i == parallelism - 1)
                    last = numSteps;

                OptionCalc calcTemp = calcs[i];
                for (int xIndex = first; xIndex < last; ++xIndex)
                {
                    calcTemp.CalcEnabled = false;
                    calcTemp.AnalysisDate = analysisDate;
                    calcTemp.UnderlyingPrice = xMin + xStep * xIndex;

                    if (calcTemp.Volatility < double.Epsilon && m_underlying != null)
                        calcTemp.Volatility = m_underlying.HistoricalVolatility;

                    calcTemp.CalcEnabled = true;
                    // Each index belongs to exactly one slice, so the parallel writes into array
                    // never touch the same element.
                    array[xIndex] += calcTemp.Price * positionMultiplier;
                }
            });

            // Disposes every copy made above once all workers have finished.
            for (int i = 0; i < calcs.Length; ++i)
            {
                if (calcs[i] != null)
                    calcs[i].Dispose();
                calcs[i] = null;
            }

            return array;
        }

        /// <summary>
        /// Same curve as GetCurvePayoff but priced at a caller-chosen volatility. A NaN or zero
        /// argument falls back to the calculator's volatility and then to the underlying's
        /// historical volatility. If no positive finite value results, the method returns null, as
        /// it does when disposed or without a calculator.
        /// </summary>
        public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            if (IsDisposed)
                return null;

            if (m_calculator == null)
                return null;

            if (double.IsNaN(volatility) || Math.Abs(volatility) < double.Epsilon)
            {
                volatility = m_calculator.Volatility;
                if (volatility < double.Epsilon && m_underlying != null)
                    volatility = m_underlying.HistoricalVolatility;
            }

            if (double.IsNaN(volatility) || double.IsInfinity(volatility))
                return null;

            if (volatility < double.Epsilon)
                return null;

            double positionMultiplier = 0, averageLoadPrice = 0;
            switch (selection)
            {
                case TradeSelection.ALL:
                    positionMultiplier = Quantity;
                    averageLoadPrice = AverageLoadPrice;
                    break;
                case TradeSelection.PAPER_TRADING:
                    positionMultiplier = PaperTradingQuantity;
                    averageLoadPrice = PaperTradingAverageLoadPrice;
                    break;
                case TradeSelection.REAL_MARKET:
                    positionMultiplier = RealMarketQuantity;
                    averageLoadPrice = RealMarketAverageLoadPrice;
                    break;
            }

            double quantity = positionMultiplier;
            positionMultiplier = quantity * PointValue * LotSize;

            if (numSteps < 1)
                return null;

            var array = new double[numSteps];
            if (Math.Abs(quantity) < double.Epsilon)
                return array;

            double xStep = (xMax - xMin) / numSteps;
            double startValue = -averageLoadPrice * positionMultiplier;
            for (int xIndex = 0; xIndex < numSteps; ++xIndex)
                array[xIndex] = startValue;

            TimeSpan deltaTime = m_expiryDate.Subtract(analysisDate);
            if (deltaTime.TotalDays < 0.5)
            {
                GetAtExpiryPayoffArray_WithoutRealized(ref array, numSteps, xMin, xStep, averageLoadPrice, positionMultiplier);
                return array;
            }

            int parallelism = Environment.ProcessorCount;
            var calcs = new OptionCalc[parallelism];

            Parallel.For(0, parallelism, i =>
            {
                calcs[i] = CreateOptionCalcCopy();
                calcs[i].CalcEnabled = false;
            });

            int chunkSize = numSteps / parallelism;
            Parallel.For(0, parallelism, i =>
            {
                int first = i * chunkSize;
                int last = first + chunkSize;
                if (i == parallelism - 1)
                    last = numSteps;

                OptionCalc calcTemp = calcs[i];
                for (int xIndex = first; xIndex < last; ++xIndex)
                {
                    calcTemp.CalcEnabled = false;
                    calcTemp.AnalysisDate = analysisDate;
                    calcTemp.UnderlyingPrice = xMin + xStep * xIndex;
                    // The fixed volatility is assigned at every point, so no point falls back to
                    // historical volatility.
                    calcTemp.Volatility = volatility;
                    calcTemp.CalcEnabled = true;

                    array[xIndex] += calcTemp.Price * positionMultiplier;
                }
            });

            for (int i = 0; i < calcs.Length; ++i)
            {
                if (calcs[i] != null)
                    calcs[i].Dispose();
                calcs[i] = null;
            }

            return array;
        }

        /// <summary>
        /// Builds three payoff curves (at the chart's expiry date, now, and a third Monte Carlo
        /// date) plus position-scaled Greeks at the now date, all over the same xMin-based grid as
        /// GetCurvePayoff. Only AverageLoadPrice and Quantity, meaning all trades, are used. An
        /// empty chart comes back for a flat position, and null when disposed, without a calculator
        /// or when numSteps &lt; 1.
        /// </summary>
        public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
        {
            if (IsDisposed)
                return null;

            if (m_calculator == null)
                return null;

            if (numSteps < 1)
                return null;

            var data = new PayoffChartData();
            data.SetNumPoints(numSteps);

            if (Math.Abs(Quantity) < double.Epsilon)
                return data;

            double averageLoadPrice = AverageLoadPrice;
            double positionMultiplier = Quantity * PointValue * LotSize;
            double xStep = (xMax - xMin) / numSteps;
            double startValue = -averageLoadPrice * positionMultiplier;

            PayoffChartData.SetArrayValue(ref data.AtExpiry, startValue);
            PayoffChartData.SetArrayValue(ref data.AtNow, startValue);
            PayoffChartData.SetArrayValue(ref data.AtMontecarlo, startValue);

            DateTime atExpiry = expiryDate;
            DateTime atNow = atnowDate;
            DateTime atMontecarlo = montecarloDate;
            // The offset from the chart's expiry date to the option's own expiry decides whether
            // the expiry curve is model-priced (at least half a day) or intrinsic.
            TimeSpan expiryOffset = m_expiryDate.Subtract(expiryDate);

            int parallelism = Environment.ProcessorCount;
            int chunkSize = numSteps / parallelism;
            var calcs = new OptionCalc[parallelism];
            double volatility = PayoffRecalculateVolatility(referencePrice);

            // Creation and pricing share one parallel loop here, so each worker builds its own
            // calculator and then prices its slice, split as in GetCurvePayoff.
            Parallel.For(0, parallelism, i =>
            {
                calcs[i] = CreateOptionCalcCopy();
                calcs[i].CalcEnabled = false;
                calcs[i].Volatility = volatility;

                int first = i * chunkSize;
                int last = first + chunkSize;
                if (i == parallelism - 1)
                    last = numSteps;

                OptionCalc calcTemp = calcs[i];
                for (int x = first; x < last; ++x)
                {
                    calcTemp.CalcEnabled = false;
                    calcTemp.UnderlyingPrice = xMin + xStep * x;

                    if (calcTemp.Volatility < double.Epsilon && m_underlying != null)
                        calcTemp.Volatility = m_underlying.HistoricalVolatility;

                    /**
                     * at-expiry calculations...
                     * */
                    if (expiryOffset.TotalDays >= 0.5)
                    {
                        calcTemp.AnalysisDate = atExpiry;
                        calcTemp.CalcEnabled = true;
                        // CalcEnabled is dropped right after the read so that the now date can be
                        // set before the next price.
                        data.AtExpiry[x] += calcTemp.Price * positionMultiplier;
                        calcTemp.CalcEnabled = false;
                    }

                    /**
                     * at-now calculations...
                     * * */
                    calcTemp.AnalysisDate = atNow;
                    calcTemp.CalcEnabled = true;
                    data.AtNow[x] += calcTemp.Price * positionMultiplier;

                    // When SIMD is available the Greeks are stored per unit here and scaled by
                    // positionMultiplier in the vector pass below; otherwise they are scaled
                    // immediately. Both paths end with Greeks times the position multiplier.
                    if (Vector.IsHardwareAccelerated)
                    {
                        data.DeltaCurve[x] = calcTemp.Delta;
                        data.GammaCurve[x] = calcTemp.Gamma;
                        data.ThetaCurve[x] = calcTemp.Theta;
                        data.VegaCurve[x] = calcTemp.Vega;
                        data.RhoCurve[x] = calcTemp.Rho;
                    }
                    else
                    {
                        data.DeltaCurve[x] = calcTemp.Delta * positionMultiplier;
                        data.GammaCurve[x] = calcTemp.Gamma * positionMultiplier;
                        data.ThetaCurve[x] = calcTemp.Theta * positionMultiplier;
                        data.VegaCurve[x] = calcTemp.Vega * positionMultiplier;
                        data.RhoCurve[x] = calcTemp.Rho * positionMultiplier;
                    }

                    /**
                     * montecarlo calculations
                     * */
                    if (atMontecarlo == atExpiry)
                    {
                        if (expiryOffset.TotalDays >= 0.5)
                            data.AtMontecarlo[x] = data.AtExpiry[x];
                    }
                    else if (atMontecarlo == atNow)
                    {
                        data.AtMontecarlo[x] = data.AtNow[x];
                    }
                    else if (atMontecarlo != DateTime.MinValue && atMontecarlo != DateTime.MaxValue && atMontecarlo.Year >= 1970)
                    {
                        calcTemp.CalcEnabled = false;
                        calcTemp.AnalysisDate = atMontecarlo;
                        calcTemp.CalcEnabled = true;
                        data.AtMontecarlo[x] += calcTemp.Price * positionMultiplier;
                    }
                }
            });

            /**
             * euro greeks
             * */
            if (Vector.IsHardwareAccelerated)
            {
                int delta = Vector<double>.Count;
                int x = 0;
                // Scales whole SIMD-width blocks; the scalar loop below handles the last numSteps
                // % Vector<double>.Count points.
                for (; x <= numSteps - delta; x += delta)
                {
                    var d1 = new Vector<double>(data.DeltaCurve, x);
                    var d2 = new Vector<double>(data.GammaCurve, x);
                    var d3 = new Vector<double>(data.ThetaCurve, x);
                    var d4 = new Vector<double>(data.VegaCurve, x);
                    var d5 = new Vector<double>(data.RhoCurve, x);

                    d1 = Vector.Multiply(positionMultiplier, d1);
                    d2 = Vector.Multiply(positionMultiplier, d2);
                    d3 = Vector.Multiply(positionMultiplier, d3);
                    d4 = Vector.Multiply(positionMultiplier, d4);
                    d5 = Vector.Multiply(positionMultiplier, d5);

                    d1.CopyTo(data.DeltaCurve, x);
                    d2.CopyTo(data.GammaCurve, x);
                    d3.CopyTo(data.ThetaCurve, x);
                    d4.CopyTo(data.VegaCurve, x);
                    d5.CopyTo(data.RhoCurve, x);
                }

                for (; x < numSteps; ++x)
                {
                    data.DeltaCurve[x] = data.DeltaCurve[x] * positionMultiplier;
                    data.GammaCurve[x] = data.GammaCurve[x] * positionMultiplier;
                    data.ThetaCurve[x] = data.ThetaCurve[x] * positionMultiplier;
                    data.VegaCurve[x] = data.VegaCurve[x] * positionMultiplier;
                    data.RhoCurve[x] = data.RhoCurve[x] * positionMultiplier;
                }
            }

            // For a near expiry the expiry curve gets intrinsic value here, after the workers have
            // finished. The Monte Carlo curve is copied afterwards so that it includes that value.
            if (expiryOffset.TotalDays < 0.5)
            {
                GetAtExpiryPayoffArray_WithoutRealized(ref data.AtExpiry, numSteps, xMin, xStep, averageLoadPrice, positionMultiplier);

                if (montecarloDate == expiryDate)
                    Array.Copy(data.AtExpiry, data.AtMontecarlo, data.NumPoints);
            }

            for (int i = 0; i < calcs.Length; ++i)
            {
                if (calcs[i] != null)
                    calcs[i].Dispose();
                calcs[i] = null;
            }

            return data;
        }

        /// <summary>
        /// Adds call intrinsic value max(x - strike, 0) * multiplier to each of numSteps points,
        /// starting at x and advancing by step. The buffer must already hold the starting cost; a
        /// null buffer or one shorter than numSteps is left unchanged. With strike 100, x 105 and
        /// multiplier 100, 500 is added.
        /// </summary>
        protected virtual void GetAtExpiryPayoffArray_WithoutRealized(ref double[] dstBuffer, int numSteps, double x, double step, double pm, double multiplier)
        {
            if (dstBuffer == null)
                return;

            if (dstBuffer.Length < numSteps)
                return;

            if (Vector.IsHardwareAccelerated)
            {
                int delta = Vector<double>.Count;
                // Seeds a vector of the first Vector<double>.Count consecutive prices; v2 then
                // advances all lanes by one block width per iteration.
                var dummy = new double[delta];
                dummy[0] = x;

                for (int i = 1; i < delta; ++i)
                    dummy[i] = dummy[i - 1] + step;

                var v1 = new Vector<double>(dummy);
                var v2 = new Vector<double>(step * delta);
                var v4 = new Vector<double>(m_calculator.Strike);
                var v5 = new Vector<double>(multiplier);

                int m = 0;
                for (; m <= numSteps - delta; m += delta)
                {
                    var v3 = new Vector<double>(dstBuffer, m);
                    // min(strike - x, 0) is minus the intrinsic value, so subtracting it below
                    // adds the intrinsic value without a branch.
                    var intrinsic = Vector.Min(v4 - v1, Vector<double>.Zero);
                    intrinsic *= v5;
                    v3 -= intrinsic;
                    v3.CopyTo(dstBuffer, m);

                    v1 += v2;
                    // The scalar x is kept in step with the vector lanes so that the tail loop
                    // resumes at the correct price.
                    x += step * delta;
                }

                for (; m < numSteps; ++m)
                {
                    if (x > m_calculator.Strike)
                        dstBuffer[m] = dstBuffer[m] - (m_calculator.Strike - x) * multiplier;
                    x += step;
                }

                return;
            }

            for (int i = 0; i < numSteps; ++i)
            {
                if (x > m_calculator.Strike)
                    dstBuffer[i] = dstBuffer[i] - (m_calculator.Strike - x) * multiplier;
                x += step;
            }
        }
        #endregion

        #region excercise
        /// <summary>
        /// Exercises a long call: the option position is reduced and the underlying is bought at
        /// the strike, with broker costs ignored on both sides. Short or flat positions are
        /// ignored. A NaN or zero quantity means the whole position. With 3 contracts and LotSize
        /// 100, the option gets a -3 trade and 300 underlying units are bought at the strike.
        /// </summary>
        public override void Exercise(double exerciseQuantity, OrderSource source = OrderSource.EXERCISE)
        {
            if (IsDisposed)
                return;

            if (m_trades == null)
                return;

            // paper trading
            if (m_trades.Quantity <= 0)
                return;

            // exercise
            if (m_underlying == null)
                return;

            double excercise;
            if (double.IsNaN(exerciseQuantity) || Math.Abs(exerciseQuantity) < double.Epsilon)
                excercise = m_trades.Quantity;
            else
                excercise = exerciseQuantity;

            var trades = AddTrade(-excercise, TradeLimitPrice.EXERCISE_PRICE, 1e-323, OrderSource.EXERCISE);
            if (trades != null && trades.Count > 0)
            {
                foreach (var x in trades)
                    x.IgnoreBrokerCostsProfile = true;
            }

            // The option quantity is in contracts; multiplying by LotSize converts it to
            // underlying units.
            excercise *= LotSize;
            var underlyingTrades = m_underlying.Buy(excercise, TradeLimitPrice.USER_DEFINED_PRICE, Strike, OrderSource.EXERCISE);
            if (underlyingTrades == null)
                return;

            if (underlyingTrades.Count <= 0)
                return;

            foreach (var x in underlyingTrades)
                x.IgnoreBrokerCostsProfile = true;
        }

        /// <summary>
        /// Records assignment on a short call: only negative positions proceed. The negated
        /// quantity buys the contracts back and the underlying is sold at the strike. With a -2
        /// position and LotSize 100, the option gets a +2 trade and 200 underlying units are sold.
        /// </summary>
        public override void FlagAsExercised(double exercisedQuantity, OrderSource source = OrderSource.EXERCISE)
        {
            if (IsDisposed)
                return;

            if (m_trades == null)
                return;

            // paper trading
            if (m_trades.Quantity >= 0)
                return;

            // exercise
            if (m_underlying == null)
                return;

            double excercise;
            if (double.IsNaN(exercisedQuantity) || Math.Abs(exercisedQuantity) < double.Epsilon)
                excercise = m_trades.Quantity;
            else
                excercise = exercisedQuantity;

            var trades = AddTrade(-excercise, TradeLimitPrice.EXERCISE_PRICE, 1e-323, OrderSource.EXERCISE);
            if (trades != null && trades.Count > 0)
            {
                foreach (var temp in trades)
                    temp.IgnoreBrokerCostsProfile = true;
            }

            excercise *= LotSize;
            // Here excercise is negative after scaling, so negating it passes a positive sell
            // quantity.
            var underlyingTrades = m_underlying.Sell(-excercise, TradeLimitPrice.EXERCISE_PRICE, Strike, OrderSource.EXERCISE);
            if (underlyingTrades == null)
                return;

            if (underlyingTrades.Count <= 0)
                return;

            foreach (var x in underlyingTrades)
                x.IgnoreBrokerCostsProfile = true;
        }
        #endregion
    }
}
