/*
 * Models a double-touch FX option position: the constructors and deserialization set its security
 * and exotic type, and each instance owns a touch calculator. Barrier and payout fields are
 * exposed through two maps of accessor delegates, one returning display strings and one returning
 * raw values. The payoff methods pick a quantity and average price by trade selection and scale
 * them by PointValue and LotSize. They then price either with the expiry payoff, when less than
 * half a day remains, or with calculator copies run in parallel over a price grid. The shared
 * calculator is only read or written under m_calculatorLock, while each parallel worker uses its
 * own copy from CreateOptionCalcCopy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataFeed;
using beeBook;
using elbeRen;
using elbeRen;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.Strategies;
using beeUI;
using zalneBex;
using elbeRen;

namespace galdaLio.Options.FX
{
    public partial class FXOptionDoubleTouch : Option
    {
        /// <summary>Provides dynamic properties formatting option custom properties.</summary>
        protected override void InitDynamicProperties()
        {
            // A populated map means the base class has already registered entries, so the base
            // step runs and then the five keys this type owns are removed. Dictionary.Add below
            // throws on a duplicate key. A non-null but empty map skips the base call entirely.
            if (m_formattedPropertiesMap != null)
            {
                if (m_formattedPropertiesMap.Count > 0)
                {
                    base.InitDynamicProperties();

                    // Removing an absent key is harmless for Dictionary.Remove, so these lines
                    // work whether or not the base registered the key.
                    m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
                    m_formattedPropertiesMap.Remove(Security.Properties.ExoticPayout);
                    m_formattedPropertiesMap.Remove(Security.Properties.LowerBarrier);
                    m_formattedPropertiesMap.Remove(Security.Properties.UpperBarrier);
                    m_formattedPropertiesMap.Remove(Security.Properties.ExoticPayout_AssetCurrency);
                    m_propertiesMap.Remove(Security.Properties.BarrierType);
                    m_propertiesMap.Remove(Security.Properties.ExoticPayout);
                    m_propertiesMap.Remove(Security.Properties.LowerBarrier);
                    m_propertiesMap.Remove(Security.Properties.UpperBarrier);
                    m_propertiesMap.Remove(Security.Properties.ExoticPayout_AssetCurrency);
                }
            }
            else m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<String>>();

            // The formatted map returns strings for display, and the value map below returns boxed
            // raw values for the same five keys. Any new key has to be added to both maps, and to
            // the removal lists above.
            m_formattedPropertiesMap.Add(Security.Properties.BarrierType, GetBarrierTypeString);
            m_formattedPropertiesMap.Add(Security.Properties.ExoticPayout, GetExoticPayout);
            m_formattedPropertiesMap.Add(Security.Properties.LowerBarrier, GetLowerBarrier);
            m_formattedPropertiesMap.Add(Security.Properties.UpperBarrier, GetUpperBarrier);
            m_formattedPropertiesMap.Add(Security.Properties.ExoticPayout_AssetCurrency, GetExoticPayoutAssetCurrency);

            // The value map is created here only if missing, so it can be non-null even when the
            // formatted map was just created.
            if (m_propertiesMap == null) m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();

            m_propertiesMap.Add(Security.Properties.BarrierType, GetBarrierType);
            m_propertiesMap.Add(Security.Properties.ExoticPayout, GetExoticPayoutValue);
            m_propertiesMap.Add(Security.Properties.LowerBarrier, GetLowerBarrierValue);
            m_propertiesMap.Add(Security.Properties.UpperBarrier, GetUpperBarrierValue);
            m_propertiesMap.Add(Security.Properties.ExoticPayout_AssetCurrency, GetExoticPayoutAssetCurrencyValue);
        }

        /// <summary>Provides version-aware serialization, initializing not serialized members.</summary>
        /// <remarks>Exotic option creators use this method instead of explicit default constructor definition.</remarks>
        protected override void INT_OnDeserialized()
        {
            // The base runs first, and then the touch exotic type and the two "None" knock types
            // are forced. This matches what every constructor sets, so a deserialized instance
            // looks like a freshly built one.
            base.INT_OnDeserialized();

            ExoticType = ExoticType.TOUCH;

            m_lowerBarrierType = BarrierKnockInOutEnum.None;
            m_upperBarrierType = BarrierKnockInOutEnum.None;
        }

        /// <summary>Sets current strike value.</summary>
        /// <param name="value">Strike value to set.</param>
        protected override void SetStrike(Double value)
        {
            // The strike goes only to the internal calculator, under its lock. With no calculator
            // the value is silently dropped.
            lock (m_calculatorLock)
            {
                if (m_calculator != null) m_calculator.Strike = value;
            }
        }

        #region C-tor(s)
        /// <summary>Initializes new instance of type <see cref="FXOptionDoubleTouch"/>.</summary>
        public FXOptionDoubleTouch()
        {
            // All three constructors set the same identity and barrier kinds. Keep them in step
            // with each other and with INT_OnDeserialized.
            m_securityType = SecurityType.FX_OPTION_DOUBLE_TOUCH;
            ExoticType = ExoticType.TOUCH;

            m_lowerBarrierType = BarrierKnockInOutEnum.None;
            m_upperBarrierType = BarrierKnockInOutEnum.None;

            // Create internal option calculator instance.
            m_calculator = new FXOptionCalcDoubleTouch();
        }

        /// <summary>Initializes new instance of type <see cref="FXOptionDoubleTouch"/>.</summary>
        /// <param name="df">Data feed.</param>
        /// <param name="ss">Symbol selection.</param>
        public FXOptionDoubleTouch(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            // The data-feed constructor lets the base wire up the feed and symbol and then applies
            // the same touch identity.
            m_securityType = SecurityType.FX_OPTION_DOUBLE_TOUCH;
            ExoticType = ExoticType.TOUCH;

            m_lowerBarrierType = BarrierKnockInOutEnum.None;
            m_upperBarrierType = BarrierKnockInOutEnum.None;

            // Create internal option calculator instance.
            m_calculator = new FXOptionCalcDoubleTouch();
        }

        /// <summary>Initializes new instance of type <see cref="FXOptionDoubleTouch"/>.</summary>
        /// <param name="rhs">Right hand side object.</param>
        public FXOptionDoubleTouch(FXOptionDoubleTouch rhs) : base(rhs)
        {
            // The copy constructor still forces the touch type and "None" barriers, whatever rhs
            // holds in those fields.
            m_securityType = SecurityType.FX_OPTION_DOUBLE_TOUCH;
            ExoticType = ExoticType.TOUCH;

            m_lowerBarrierType = BarrierKnockInOutEnum.None;
            m_upperBarrierType = BarrierKnockInOutEnum.None;

            // Create internal option calculator instance.
            if (rhs != null && rhs.m_calculator != null)
            {
                // The source's calculator is cloned while holding the source's lock, so it cannot
                // change halfway through the copy. A null rhs or a null rhs calculator falls back
                // to a new calculator.
                lock (rhs.m_calculatorLock)
                {
                    m_calculator = rhs.m_calculator.Clone();
                }
            }
            else m_calculator = new FXOptionCalcDoubleTouch();
        }
        #endregion
        #region ITheoretical member(s)
        /// <summary>
        /// Gets the theoretical value of this option.
        /// </summary>
        /// <param name="xPrice">Underlying price.</param>
        /// <param name="analysisDate">Valuation date.</param>
        /// <param name="referencePrice">Option's netral/breakeven price</param>
        /// <param name="showDividends">Flag indicating if dividends will be taken into account.</param>
        public override double GetPayoffAt(Double xPrice, DateTime analysisDate, Double referencePrice, Boolean showDividends = true, galdaLio.Trades.TradeSelection selection = galdaLio.Trades.TradeSelection.ALL)
        {
            // Returns the position's profit or loss at one underlying price and date, or 0 when
            // disposed, flat, undated or on any exception.
            Double value = 0.0;
            Double qty = 0.0;

            Double realizedLoad = 0.0;
            Double averageLoad = 0.0;

            try
            {
                // A disposed instance yields 0 rather than throwing.
                if (IsDisposed) return value;

                // Unlike the curve methods, an unknown selection leaves qty at 0 here, so the
                // method returns 0 instead of using all trades.
                switch (selection)
                {
                    case galdaLio.Trades.TradeSelection.ALL:
                        {
                            qty = Quantity;
                            averageLoad = AverageLoadPrice;
                            break;
                        }
                    case galdaLio.Trades.TradeSelection.PAPER_TRADING:
                        {
                            qty = PaperTradingQuantity;
                            averageLoad = PaperTradingAverageLoadPrice;
                            break;
                        }
                    case galdaLio.Trades.TradeSelection.REAL_MARKET:
                        {
                            qty = RealMarketQuantity;
                            averageLoad = RealMarketAverageLoadPrice;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }

                // The position multiplier, for example qty 2 × PointValue 1 × LotSize 100000 =
                // 200000, scales both the cost and the option price.
                realizedLoad = qty * PointValue * LotSize;

                // A zero quantity, within Double.Epsilon, returns 0 before any pricing work.
                if (Math.Abs(qty) < Double.Epsilon)
                {
                    value = 0;
                    return value;
                }

                // DateTime.MinValue is treated as "no analysis date" and gives 0.
                if (analysisDate == DateTime.MinValue)
                {
                    value = 0;
                    return value;
                }

                double s;
                // Half a day is the cut between model pricing and expiry payoff. With expiry 2
                // days after analysisDate, TotalDays is 2.0, so the calculator is used; with 6
                // hours left (0.25) the expiry payoff is used.
                System.TimeSpan ts = m_expiryDate - analysisDate;
                if (ts.TotalDays >= 0.5)
                {
                    // A disposable copy is priced, so the shared calculator's inputs stay
                    // untouched and no lock is needed. The using block releases the copy
                    // afterwards.
                    using (OptionCalc t = CreateOptionCalcCopy())
                    {
                        // Inputs are set while CalcEnabled is off, and Price is read only after it
                        // is turned back on.
                        t.CalcEnabled = false;
                        t.AnalysisDate = analysisDate;

                        // Volatility comes from the reference price, and falls back to the
                        // underlying's historical volatility when that result is effectively zero.
                        Double volatility = PayoffRecalculateVolatility(referencePrice);
                        if (volatility < Double.Epsilon && m_underlying != null)
                            volatility = m_underlying.HistoricalVolatility;
                        t.Volatility = volatility;

                        t.UnderlyingPrice = xPrice;

                        t.CalcEnabled = true;
                        // The result equals (Price − averageLoad) × realizedLoad. For example,
                        // Price 0.30, average 0.25 and realizedLoad 200000 give 10000.
                        value = (0 - averageLoad) * realizedLoad + (t as FXOptionCalcDoubleTouch).Price * realizedLoad;
                    }

                    return value;
                }

                // Near expiry the cost term is taken first, and the shared calculator's expiry
                // payoff is added under its lock.
                s = realizedLoad * (0 - averageLoad);

                lock (m_calculatorLock)
                {
                    s += m_calculator.GetPayoffAtExpiry(xPrice) * realizedLoad;
                }

                value = s;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as 0, so callers cannot tell an error from a
                // flat position.
                Logger.Iceberg.Error(ex);
                value = 0.0;
            }

            return value;
        }

        /// <summary>
        /// Gets option's payoff curve.
        /// </summary>
        /// <param name="xMin">Minimum X-Axis (underlying) value.</param>
        /// <param name="xMax">Maximum X-Axis (underlying) value.</param>
        /// <param name="numSteps">Number of steps to get payoff for.</param>
        /// <param name="analysisDate">Value date.</param>
        /// <param name="showDividends">Flag indicating if dividends will be taken into account.</param>
        /// <param name="selection">Used trades selection.</param>
        public override Double[] GetCurvePayoff(double xMin, double xMax, Int32 numSteps, DateTime analysisDate, Boolean showDividends = true, galdaLio.Trades.TradeSelection selection = galdaLio.Trades.TradeSelection.ALL)
        {
            // Disposed returns null, while a zero quantity later returns a zero-filled array.
            // Callers must handle both.
            if (IsDisposed) return null;

            Double[] retVal = null;
            Double qty = 0.0;

            Double realizedLoad = 0.0;
            Double averageLoad = 0.0;

            Double x = xMin;
            // The grid points are xMin + i·step for i in [0, numSteps), so xMax itself is never
            // sampled. For example, xMin 1.00, xMax 1.20 and numSteps 4 give step 0.05 and points
            // 1.00, 1.05, 1.10 and 1.15.
            Double step = (xMax - xMin) / numSteps;

            switch (selection)
            {
                case galdaLio.Trades.TradeSelection.ALL:
                    {
                        qty = Quantity;
                        averageLoad = AverageLoadPrice;
                        break;
                    }
                case galdaLio.Trades.TradeSelection.PAPER_TRADING:
                    {
                        qty = PaperTradingQuantity;
                        averageLoad = PaperTradingAverageLoadPrice;
                        break;
                    }
                case galdaLio.Trades.TradeSelection.REAL_MARKET:
                    {
                        qty = RealMarketQuantity;
                        averageLoad = RealMarketAverageLoadPrice;
                        break;
                    }
                default: // Use all trades
                    {
                        qty = Quantity;
                        averageLoad = AverageLoadPrice;
                        break;
                    }
            }

            realizedLoad = qty * PointValue * LotSize;

            // No steps means null. The division above has already run, but its result is never
            // used in that case.
            if (numSteps < 1) return retVal;

            retVal = new Double[numSteps];
            if (Math.Abs(qty) < Double.Epsilon) return retVal;

            Double atNow = x;
            // Every point starts at the negative position cost, and the pricing below adds Price ×
            // realizedLoad on top of it.
            Double modifier = -averageLoad * realizedLoad;

            for (Int32 i = 0; i < numSteps; i++) retVal[i] = modifier;

            System.TimeSpan ts = m_expiryDate - analysisDate;
            // Inside half a day of expiry, the whole curve is the expiry payoff added onto the
            // cost baseline.
            if (ts.TotalDays < 0.5)
            {
                GetAtExpiryPayoffArray_WithoutRealized(ref retVal, numSteps, atNow, step, averageLoad, realizedLoad);
                return retVal;
            }

            // One calculator copy per logical processor is created in parallel. Each worker then
            // reuses its own copy, so no calculator is shared between threads.
            OptionCalc[] copies = new OptionCalc[Environment.ProcessorCount];
            System.Threading.Tasks.Parallel.For(0, copies.Length, a =>
            {
                copies[a] = CreateOptionCalcCopy();
                copies[a].CalcEnabled = false;
            });

            // Each worker u handles indices [u·nStep, u·nStep+nStep), and the last worker also
            // takes the remainder. With 10 steps and 4 copies, nStep is 2 and the ranges are 0–2,
            // 2–4, 4–6 and 6–10. When numSteps is smaller than the number of copies, nStep is 0
            // and the last worker does every point.
            Int32 nStep = numSteps / copies.Length;
            System.Threading.Tasks.Parallel.For(0, copies.Length, u =>
            {
                Int32 e = ((u == copies.Length - 1) ? numSteps : (u * nStep + nStep));
                IDisposable t = copies[u];

                for (Int32 i = u * nStep; i < e; i++)
                {
                    (t as OptionCalc).CalcEnabled = false;
                    (t as OptionCalc).AnalysisDate = analysisDate;
                    (t as OptionCalc).UnderlyingPrice = atNow + step * i;
                    // The historical-volatility fallback applies only while the copy's volatility
                    // is near zero. Once set, it stays for that copy's later points.
                    if ((t as OptionCalc).Volatility < Double.Epsilon && m_underlying != null)
                    {
                        (t as OptionCalc).Volatility = m_underlying.HistoricalVolatility;
                    }
                    (t as OptionCalc).CalcEnabled = true; 
                    // Each index is written by exactly one worker, so the array needs no lock.
                    retVal[i] = retVal[i] + (t as OptionCalc).Price * realizedLoad;
                }
            });

            // Every copy is disposed and cleared, since the copies are created fresh on each call.
            for (Int32 u = 0; u < copies.Length; u++)
            {
                if (copies[u] is OptionCalc) { ((copies[u] as IDisposable) as OptionCalc).Dispose(); }
                copies[u] = null;
            }

            return retVal;
        }

        /// <summary>
        /// Gets option's payoff curve with fixed volatility
        /// </summary>
        /// <param name="volatility">Volatility to use.</param>
        /// <param name="xMin">Minimum X-Axis (underlying) value.</param>
        /// <param name="xMax">Maximum X-Axis (underlying) value.</param>
        /// <param name="numSteps">Number of steps to get payoff for.</param>
        /// <param name="analysisDate">Value date.</param>
        /// <param name="showDividends">Flag indicating if dividends will be taken into account.</param>
        /// <param name="selection">Used trades selection.</param>
        public override Double[] GetCurvePayoffFixedVolatility(Double volatility, double xMin, double xMax, Int32 numSteps, DateTime analysisDate, Boolean showDividends = true, galdaLio.Trades.TradeSelection selection = galdaLio.Trades.TradeSelection.ALL)
        {
            if (IsDisposed) return null;

            Double[] retVal = null;
            Double qty = 0.0;

            Double realizedLoad = 0.0;
            Double averageLoad = 0.0;

            Double x = xMin;
            Double step = (xMax - xMin) / numSteps;

            // A NaN, infinite or near-zero argument is replaced by the shared calculator's
            // volatility. If that is also near zero, the underlying's historical volatility is
            // used when an underlying exists.
            if (Double.IsNaN(volatility) || Double.IsInfinity(volatility) || volatility < Double.Epsilon)
            {
                lock (m_calculatorLock)
                {
                    if (m_calculator.Volatility < Double.Epsilon)
                    {
                        if (m_underlying != null) volatility = m_underlying.HistoricalVolatility;
                        else volatility = m_calculator.Volatility;
                    }
                    else volatility = m_calculator.Volatility;
                }
            }

            // If no usable volatility is found even after the fallbacks, the curve is null rather
            // than zero-filled.
            if (Double.IsNaN(volatility) || Double.IsInfinity(volatility) || volatility < Double.Epsilon) return null;

            switch (selection)
            {
                case galdaLio.Trades.TradeSelection.ALL:
                    {
                        qty = Quantity;
                        averageLoad = AverageLoadPrice;
                        break;
                    }
                case galdaLio.Trades.TradeSelection.PAPER_TRADING:
                    {
                        qty = PaperTradingQuantity;
                        averageLoad = PaperTradingAverageLoadPrice;
                        break;
                    }
                case galdaLio.Trades.TradeSelection.REAL_MARKET:
                    {
                        qty = RealMarketQuantity;
                        averageLoad = RealMarketAverageLoadPrice;
                        break;
                    }
                default: // Use all trades
                    {
                        qty = Quantity;
                        averageLoad = AverageLoadPrice;
                        break;
                    }
            }

            realizedLoad = qty * PointValue * LotSize;
            if (numSteps < 1) return retVal;

            retVal = new Double[numSteps];
            if (Math.Abs(qty) < Double.Epsilon) return retVal;

            Double atNow = x;
            // The same cost baseline as GetCurvePayoff, written as (−1)·average·multiplier.
            Double modifier = (-1d) * averageLoad * realizedLoad;

            for (Int32 i = 0; i < numSteps; i++) retVal[i] = modifier;

            System.TimeSpan ts = m_expiryDate - analysisDate;
            if (ts.TotalDays < 0.5)
            {
                GetAtExpiryPayoffArray_WithoutRealized(ref retVal, numSteps, atNow, step, averageLoad, realizedLoad);
                return retVal;
            }

            OptionCalc[] copies = new OptionCalc[Environment.ProcessorCount];
            System.Threading.Tasks.Parallel.For(0, copies.Length, a =>
            {
                copies[a] = CreateOptionCalcCopy();
                copies[a].CalcEnabled = false;
            });

            Int32 nStep = numSteps / copies.Length;
            System.Threading.Tasks.Parallel.For(0, copies.Length, u =>
            {
                // The partitioning matches GetCurvePayoff, but each point assigns the resolved
                // fixed volatility to the copy, overriding whatever the copy held.
                Int32 e = ((u == copies.Length - 1) ? numSteps : (u * nStep + nStep));
                IDisposable t = copies[u];

                for (Int32 i = u * nStep; i < e; i++)
                {
                    (t as OptionCalc).CalcEnabled = false;
                    (t as OptionCalc).AnalysisDate = analysisDate;
                    (t as OptionCalc).UnderlyingPrice = atNow + step * i;
                    (t as OptionCalc).Volatility = volatility;

                    (t as OptionCalc).CalcEnabled = true;
                    retVal[i] = retVal[i] + (t as OptionCalc).Price * realizedLoad;
                }
            });

            for (Int32 u = 0; u < copies.Length; u++)
            {
                if (copies[u] is OptionCalc) { ((copies[u] as IDisposable) as OptionCalc).Dispose(); }
                copies[u] = null;
            }

            return retVal;
        }

        /// <summary>Gets option's payoff curve values.</summary>
        /// <param name="xMin">Minimum X-Axis (underlying) value.</param>
        /// <param name="xMax">Maximum X-Axis (underlying) value.</param>
        /// <param name="numSteps">Number of steps to get payoff for.</param>
        /// <param name="expiryDate">Expiry date.</param>
        /// <param name="atnowDate">"At now" date.</param>
        /// <param name="montecarloDate">"Montecarlo" date.</param>
        /// <returns>Payoff curves values.</returns>
        public override PayoffChartData GetPayoffChartData(Double xMin, Double xMax, Int32 numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, Double referencePrice)
        {
            // The chart always uses all trades (Quantity and AverageLoadPrice) and returns null
            // when disposed, when there are no steps, when there is no calculator or when Quantity
            // is exactly 0.
            if (IsDisposed) return null;
            if (numSteps < 1) return null;

            if (m_calculator == null) return null;
            if (Quantity == 0.0) return null;

            PayoffChartData retVal = new PayoffChartData();
            retVal.SetNumPoints(numSteps);

            Double averageLoad = AverageLoadPrice;
            Double realizedLoad = Quantity * PointValue * LotSize;

            Double step = (xMax - xMin) / numSteps;
            Double x = xMin;
            Double modifier = -averageLoad * realizedLoad;

            // The three payoff curves start from the cost baseline. The Greek curves are not
            // prefilled, because they are assigned rather than added to.
            PayoffChartData.SetArrayValue(ref retVal.AtExpiry, modifier);
            PayoffChartData.SetArrayValue(ref retVal.AtNow, modifier);
                
            PayoffChartData.SetArrayValue(ref retVal.AtMontecarlo, modifier);

            // Compares this option's expiry with the chart's expiry date, not with the current
            // date.
            System.TimeSpan ts = m_expiryDate - expiryDate;

            // One reference-based volatility is given to every copy. A near-zero value is replaced
            // per point by historical volatility when an underlying exists.
            double volatility = PayoffRecalculateVolatility(referencePrice);

            OptionCalc[] copies = new OptionCalc[Environment.ProcessorCount];
            #region Copies creation
            System.Threading.Tasks.Parallel.For(0, copies.Length, a =>
            {
                copies[a] = CreateOptionCalcCopy();
                copies[a].CalcEnabled = false;
                copies[a].Volatility = volatility;
            });
            #endregion
            Int32 nStep = numSteps / copies.Length;

            // If the chart expiry is at least half a day before the option expires, the "at
            // expiry" curve is model-priced on that date. Otherwise it is the plain expiry payoff.
            if (ts.TotalDays >= 0.5)
            {
                // Ref parameters cannot be captured by a lambda in C#, so the date is copied into
                // a local first. The same holds for the two dates below.
                DateTime expiryAnalysisDate = expiryDate;
                System.Threading.Tasks.Parallel.For(0, copies.Length, u =>
                {
                    Int32 e = ((u == copies.Length - 1) ? numSteps : (u * nStep + nStep));
                    IDisposable t = copies[u];

                    for (Int32 i = u * nStep; i < e; i++)
                    {
                        (t as OptionCalc).CalcEnabled = false;
                        (t as OptionCalc).AnalysisDate = expiryAnalysisDate;
                        (t as OptionCalc).UnderlyingPrice = x + step * i;
                        if ((t as OptionCalc).Volatility < Double.Epsilon && m_underlying != null)
                            (t as OptionCalc).Volatility = m_underlying.HistoricalVolatility;
                        (t as OptionCalc).CalcEnabled = true;
                        retVal.AtExpiry[i] = retVal.AtExpiry[i] + (t as OptionCalc).Price * realizedLoad;
                    }
                });
            }
            else GetAtExpiryPayoffArray_WithoutRealized(ref retVal.AtExpiry, numSteps, x, step, averageLoad, realizedLoad);

            // The at-now pass also fills the Delta, Gamma, Theta, Vega and Rho curves, each scaled
            // by the position multiplier and without the cost term.
            DateTime nowAnalysisDate = atnowDate;
            System.Threading.Tasks.Parallel.For(0, copies.Length, u =>
            {
                Int32 e = ((u == copies.Length - 1) ? numSteps : (u * nStep + nStep));
                IDisposable t = copies[u];

                for (Int32 i = u * nStep; i < e; i++)
                {
                    (t as OptionCalc).CalcEnabled = false;
                    (t as OptionCalc).AnalysisDate = nowAnalysisDate;
                    (t as OptionCalc).UnderlyingPrice = x + step * i;
                    if ((t as OptionCalc).Volatility < Double.Epsilon && m_underlying != null)
                        (t as OptionCalc).Volatility = m_underlying.HistoricalVolatility;
                    (t as OptionCalc).CalcEnabled = true;
                    retVal.AtNow[i] = retVal.AtNow[i] + (t as OptionCalc).Price * realizedLoad;
                    retVal.DeltaCurve[i] = (t as OptionCalc).Delta * realizedLoad;
                    retVal.GammaCurve[i] = (t as OptionCalc).Gamma * realizedLoad;
                    retVal.ThetaCurve[i] = (t as OptionCalc).Theta * realizedLoad;
                    retVal.VegaCurve[i] = (t as OptionCalc).Vega * realizedLoad;
                    retVal.RhoCurve[i] = (t as OptionCalc).Rho * realizedLoad;
                }
            });

            #region Payoff montecarloDate
            // The Monte Carlo curve reuses an existing curve when its date equals expiry, equals
            // now, or is MinValue, MaxValue or before 1970. Only other dates are priced again.
            if (montecarloDate == expiryDate)
            {
                Array.Copy(retVal.AtExpiry, retVal.AtMontecarlo, retVal.NumPoints);
            }
            else if (montecarloDate == atnowDate || montecarloDate == DateTime.MinValue ||
                montecarloDate == DateTime.MaxValue || montecarloDate.Year < 1970)
            {
                Array.Copy(retVal.AtNow, retVal.AtMontecarlo, retVal.NumPoints);
            }
            else
            {
                DateTime montecarloAnalysisDate = montecarloDate;
                // The loop bound is Environment.ProcessorCount, which equals copies.Length, so
                // every worker index has a copy.
                System.Threading.Tasks.Parallel.For(0, Environment.ProcessorCount, u =>
                {
                    Int32 e = ((u == copies.Length - 1) ? numSteps : (u * nStep + nStep));
                    OptionCalc t = copies[u];

                    for (Int32 i = u * nStep; i < e; i++)
                    {
                        t.CalcEnabled = false;
                        t.AnalysisDate = montecarloAnalysisDate;
                        t.UnderlyingPrice = x + step * i;
                        if (t.Volatility < Double.Epsilon && m_underlying != null)
                            t.Volatility = m_underlying.HistoricalVolatility;
                        t.CalcEnabled = true;
                        retVal.AtMontecarlo[i] = retVal.AtMontecarlo[i] + t.Price * realizedLoad;
                    }
                });
            }
            #endregion


            // The null-conditional dispose covers any slot left empty by a failed copy creation.
            for (Int32 u = 0; u < copies.Length; u++)
            {
                copies[u]?.Dispose();
                copies[u] = null;
            }

            return retVal;
        }
        #endregion

        /// <summary>
        /// Gets option payoff array at expiry, without realized payoff.
        /// </summary>
        /// <param name="dstBuffer">Destination buffer.</param>
        /// <param name="numSteps">Number of steps to calculate.</param>
        /// <param name="x">Initial X-Axis value.</param>
        /// <param name="step">X-Axis step.</param>
        /// <param name="pm">Average position price.</param>
        /// <param name="multiplier">Position size.</param>
        protected virtual void GetAtExpiryPayoffArray_WithoutRealized(
            ref double[] dstBuffer, Int32 numSteps, Double x, Double step, Double pm, Double multiplier)
        {
            // A null or too-short buffer is left unchanged, and the method returns without an
            // error.
            if (dstBuffer == null || dstBuffer.Length < numSteps) return;

            // Expiry payoffs come from a fresh copy rather than the shared calculator, so no lock
            // is taken.
            OptionCalc t = CreateOptionCalcCopy();
            if (t == null) return;

            for (Int32 i = 0; i < numSteps; i++)
            {
                // Adds to the existing value, keeping the cost baseline the caller wrote. For
                // example, with x 1.10, step 0.05 and multiplier 200000, point 2 is priced at
                // 1.20.
                dstBuffer[i] += t.GetPayoffAtExpiry(x) * multiplier;
                x += step;
            }
        }
        #region General overrides
        /// <summary>Writes current object state to a binary stream.</summary>
        /// <param name="w">Serialization stream.</param>
        internal override void WriteBinaryState(BinaryWriter w)
        {
            // All writing is delegated to SaveBinaryWriter together with a fixed integer argument,
            // and changing that argument changes what gets written.
            SaveBinaryWriter(w, 842283876);
        }
        #endregion

        #region Private member(s)
        #region Instance (public) member(s)
        /// <summary>
        /// The "barrier type" display reports ExoticType, not the lower or upper knock-in/out
        /// kinds.
        /// </summary>
        private String GetBarrierTypeString() { return ExoticType.ToString(); }

        /// <summary>
        /// The payout is formatted in the strategy currency, while the asset-currency variant below
        /// uses CurrencySymbol.
        /// </summary>
        private String GetExoticPayout() { return GetStrategyCurrencyString(ExoticPayout); }

        /// <summary>
        /// With PriceDecimalDigits 4 the format is "F4", so a lower barrier of 1.08254 displays as
        /// "1.0825".
        /// </summary>
        private String GetLowerBarrier()
        {
            Double doubleValue = LowerBarrier;
            // Both barriers show the price decimal digits. Invariant culture keeps the decimal
            // separator fixed.
            String valueFormat = "F" + PriceDecimalDigits.ToString(System.Globalization.CultureInfo.InvariantCulture);

            return doubleValue.ToString(valueFormat, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Uses the same fixed-digit, invariant-culture formatting as the lower barrier, so both
        /// barriers line up in display.
        /// </summary>
        private String GetUpperBarrier() 
        { 
            Double doubleValue = UpperBarrier;
            String valueFormat = "F" + PriceDecimalDigits.ToString(System.Globalization.CultureInfo.InvariantCulture);

            return doubleValue.ToString(valueFormat, System.Globalization.CultureInfo.InvariantCulture); 
        }

        private String GetExoticPayoutAssetCurrency() { return calneVo.Extensions.ToCurrencyString(ExoticPayout_AssetCurrency, CurrencySymbol); }

        /// <summary>
        /// The raw map returns boxed values: the ExoticType enum here and doubles for the payout
        /// and barrier getters below.
        /// </summary>
        private Object GetBarrierType() { return ExoticType; }

        private Object GetExoticPayoutValue() { return ExoticPayout; }

        private Object GetLowerBarrierValue() { return LowerBarrier; }

        private Object GetUpperBarrierValue() { return UpperBarrier; }

        private Object GetExoticPayoutAssetCurrencyValue() { return ExoticPayout_AssetCurrency; }
        #endregion
        #endregion
    }
}
