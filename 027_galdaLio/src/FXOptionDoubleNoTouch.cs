/*
 * Models an FX double no-touch option as an Option subclass with a cash-or-nothing payout and
 * knock-out lower and upper barriers, and produces its profit-and-loss values for payoff charts.
 * Every constructor and the deserialization hook set the exotic type and barrier kinds again, and
 * pricing goes through the OptionCalc held in Calculator. GetPayoffAt, GetCurvePayoff,
 * GetCurvePayoffFixedVolatility and GetPayoffChartData follow one pattern. Each picks a quantity
 * and average cost, scales them by PointValue and LotSize, and starts from the cost of the
 * position. Each then either reprices calculator copies at each underlying price or adds the
 * expiry payoff through GetAtExpiryPayoffArray_WithoutRealized. Curve work is split into
 * contiguous index ranges across parallel workers, and each worker owns its own calculator copy.
 */
using elbeRen;
using elbeRen;
using System;
using System.IO;
using System.Collections.Generic;
using DataFeed;
using System.Globalization;
using zalneBex;
using beeUI;
using System.Threading.Tasks;
using calneVo;
using galdaLio.WhatIf;
using DevComponents.DotNetBar.SuperGrid;
using System.Runtime.InteropServices;
using App.Trading;

namespace galdaLio
{
    /// <summary>
    /// Security Class. Subclass of <see cref="Option"/>
    /// </summary>
    public class FXOptionDoubleNoTouch : Option
    {
        #region Static Methods
        /// <summary>
        /// Runs once before the type is first used and calls HookResourceResolve on the tooltip
        /// resources.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static FXOptionDoubleNoTouch()
        {
            galdaLio.Resources.SecurityTooltip_it.HookResourceResolve();
        }

        /// <summary>
        /// Returns the cost object's Value, and the two char arguments play no part in the result.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static double ComputeBrokerCost<T0>(T0 a, char b, char d) where T0 : BrokerCosts
        {
            return a.Value;
        }

        /// <summary>
        /// a must be a string at run time, because the cast through object to string throws
        /// InvalidCastException for any other type.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void DeleteFile<T0>(T0 a, char b, int d) where T0 : class
        {
            System.IO.File.Delete((string)((object)a));
        }

        /// <summary>
        /// Because of the as cast, this returns null when the tag's element is some other kind of
        /// GridElement.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static GridColumn GetGridColumn<T0>(T0 a, short b, int d) where T0 : GenericColumnTag
        {
            GridElement column = a.GetColum();
            return (column as GridColumn);
        }

        /// <summary>
        /// Forwards the point (b, d) to the spline's Add, and the short arguments are not used.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void AddSplinePoint<T0>(T0 a, double b, double d, short e, short f) where T0 : Spline
        {
            a.Add(b, d);
        }

        /// <summary>
        /// Reads ShowTradingClass from the selection, and the other arguments do not affect the
        /// result.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool IsTradingClassShown<T0>(T0 a, char b, short d) where T0 : OptionChainTradingClassExpirySelection
        {
            return a.ShowTradingClass;
        }
        #endregion


        /// <summary>
        /// Constructor.
        /// Initialize with defaut values.
        /// </summary>
        public FXOptionDoubleNoTouch()
            : base()
        {
            // Each constructor sets the security type, the cash-or-nothing payout and knock-out on
            // both barriers, so no constructor leaves other barrier kinds, and Calculator gets the
            // double no-touch calculator type.
            m_securityType = SecurityType.FXOPTION_DOUBLE_NO_TOUCH;

            ExoticType = elbeRen.ExoticType.CASH_OR_NOTHING;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
            Calculator = new FXOptionCalcDoubleNoTouch();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="df">Datafeed used to download the requested security data</param>
        /// <param name="ss">SymbolSelection used to dowload historical data</param>
        public FXOptionDoubleNoTouch(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.FXOPTION_DOUBLE_NO_TOUCH;

            ExoticType = elbeRen.ExoticType.CASH_OR_NOTHING;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
            Calculator = new FXOptionCalcDoubleNoTouch();
        }

        /// <summary>
        /// Copy constructor. Perform deep copy all the values of the existing instance in the new object. ATTENTION: Underlying and user parameters are not copied.
        /// </summary>
        /// <param name="rhs">source object</param>
        public FXOptionDoubleNoTouch(FXOptionDoubleNoTouch rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.FXOPTION_DOUBLE_NO_TOUCH;

            ExoticType = elbeRen.ExoticType.CASH_OR_NOTHING;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;

            // The calculator is taken from the source through a helper when one exists. A null
            // source, or a source without a calculator, falls back to a fresh calculator.
            if (rhs != null && rhs.Calculator != null)
                Calculator = FXOptionCallBarrier.GetSymbolSelection<OptionCalc>(rhs.Calculator, 'ʣ', 762);
            else
                Calculator = new FXOptionCalcDoubleNoTouch();

        }

        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();

            // These three values are set after the base has restored its state, so they override
            // whatever was read during deserialization.
            ExoticType = elbeRen.ExoticType.CASH_OR_NOTHING;
            m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
            m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
        }

        protected override void SetStrike(double value)
        {
            // Only the calculator receives the strike, through a helper, and with no calculator
            // the value is dropped.
            if (Calculator != null)
                GammaScalping.SetStrikeAndRate<OptionCalc>(Calculator, value, 674, 640);
        }

        protected override void InitDynamicProperties()
        {
            
            // Missing maps are created so that the base call and the additions below always have a
            // dictionary to work with.
            if (m_formattedPropertiesMap == null) m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();
            if (m_propertiesMap == null) m_propertiesMap = new Dictionary<Properties, Func<object>>();

            // The maps are filled only once. When the formatted map already has entries, the
            // method does nothing and the existing delegates stay.
            if (m_formattedPropertiesMap.Count <= 0) // Cross all redundant properties
            {
                base.InitDynamicProperties();

                #region RemoveMap
                // The base may add entries for these five keys. They are removed first because
                // Dictionary.Add throws ArgumentException on a key that is already present.
                m_formattedPropertiesMap.Remove(Properties.BarrierType);
                m_formattedPropertiesMap.Remove(Properties.ExoticPayout);
                m_formattedPropertiesMap.Remove(Properties.LowerBarrier);
                m_formattedPropertiesMap.Remove(Properties.UpperBarrier);
                m_formattedPropertiesMap.Remove(Properties.ExoticPayout_AssetCurrency);

                m_propertiesMap.Remove(Properties.BarrierType);
                m_propertiesMap.Remove(Properties.ExoticPayout);
                m_propertiesMap.Remove(Properties.LowerBarrier);
                m_propertiesMap.Remove(Properties.UpperBarrier);
                m_propertiesMap.Remove(Properties.ExoticPayout_AssetCurrency);
                #endregion
                #region AddMap
                // The entries are closures evaluated on each lookup, so they reflect the current
                // barrier and payout values rather than the values at initialization.
                m_formattedPropertiesMap.Add(Properties.BarrierType, () => ExoticType.ToString());
                m_formattedPropertiesMap.Add(Properties.ExoticPayout, () => GetStrategyCurrencyString(ExoticPayout));
                m_formattedPropertiesMap.Add(Properties.LowerBarrier, () => GetLowerBarrierString());
                m_formattedPropertiesMap.Add(Properties.UpperBarrier, () => GetUpperBarrierString());
                m_formattedPropertiesMap.Add(Properties.ExoticPayout_AssetCurrency, () => PortfolioSimulationParameters.FormatAmount<string>(ExoticPayout_AssetCurrency, CurrencySymbol, 'C', 121));

                m_propertiesMap.Add(Properties.BarrierType, () => ExoticType);
                m_propertiesMap.Add(Properties.ExoticPayout, () => ExoticPayout);
                m_propertiesMap.Add(Properties.LowerBarrier, () => LowerBarrier);
                m_propertiesMap.Add(Properties.UpperBarrier, () => UpperBarrier);
                m_propertiesMap.Add(Properties.ExoticPayout_AssetCurrency, () => ExoticPayout_AssetCurrency);
                #endregion
            }

            return;
        }

        /// <summary>
        /// Takes a format from a resource string. When PriceDecimalDigits is positive, a second
        /// string and PriceDecimalDigits + 1 '#' characters are appended, so 4 digits append five
        /// '#'. Invariant culture keeps the result independent of the current culture.
        /// </summary>
        private string GetLowerBarrierString()
        {
            string format = galdaLio.Resources.TradeTooltip.Ⴃ(null, 1573703626, 1);
            if (PriceDecimalDigits > 0)
                format = SecurityTypeProperties.JoinThreeStrings(format, ParameterBuilder.Ⴍ(1550697228, 2, 15L), new string('#', PriceDecimalDigits + 1), 316, 325);
            return LowerBarrier.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Works like GetLowerBarrierString, but for UpperBarrier and with its own resource string.
        /// </summary>
        private string GetUpperBarrierString()
        {
            string format = galdaLio.Resources.TradeTooltip.Ⴃ(null, 1573703631, 4);
            if (PriceDecimalDigits > 0)
                format = SecurityTypeProperties.JoinThreeStrings(format, ParameterBuilder.Ⴍ(1550697226, 4, 8L), new string('#', PriceDecimalDigits + 1), 185, 192);
            return UpperBarrier.ToString(format, CultureInfo.InvariantCulture);
        }

        #region Finite Differntiation Analysis Calls (GetPayoffAt,GetCurvePayoff)
        /// <summary>
        /// Returns the money profit or loss at one underlying price xPrice on analysisDate for the
        /// chosen trade subset. Any exception is logged and yields 0.
        /// </summary>
        public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            double pos = 0, avgCost = 0, total = 0, ret = 0;
            TimeSpan yrs;
            try
            {
                if (IsDisposed) return 0;

                switch (selection)
                {
                    // Each selection pairs its own quantity with its own average price. A value
                    // outside these three cases leaves both at zero.
                    case TradeSelection.ALL:
                        pos = Quantity;
                        avgCost = AverageLoadPrice;
                        break;
                    case TradeSelection.PAPER_TRADING:
                        pos = PaperTradingQuantity;
                        avgCost = PaperTradingAverageLoadPrice;
                        break;
                    case TradeSelection.REAL_MARKET:
                        pos = RealMarketQuantity;
                        avgCost = RealMarketAverageLoadPrice;
                        break;
                }

                // total is the money multiplier. With pos 2, PointValue 1 and LotSize 100000,
                // total is 200000, so a price change of 0.01 moves the result by 2000.
                total = pos * PointValue * LotSize;

                // A position that the helper reduces below double.Epsilon gives a payoff of 0.
                if (PersistentTradeList.TransformValue(pos, 495, 'Ƣ') < double.Epsilon)
                    return 0;

                // An analysisDate that the helper matches with DateTime.MinValue yields 0.
                if (OptionFiniteDiffAmericanCall.CompareDates(analysisDate, DateTime.MinValue, 350, 274))
                    return 0;


                // yrs spans from analysisDate to expiry. The helper's result on it, compared with
                // 0.5, chooses between repricing a calculator copy and using the expiry payoff.
                yrs = GenericComparer.GetTimeDifference(m_expiryDate, analysisDate, 1, 117);

                if (galdaLio.Portfolio.PortfolioViewCashFlowSettings.ႥႳ(ref yrs, 614, 619) >= 0.5)
                {
                    // Inputs are set on the object from CreateOptionCalcCopy, not on Calculator.
                    // The using block disposes it even when an exception is thrown.
                    using (OptionCalc cOpz = CreateOptionCalcCopy(true))
                    {
                        // The copy is disabled while the date, volatility and price are set, and
                        // enabled again before its value is read.
                        FXOptionTouchPut.SetCalcEnabled(cOpz, false, '»', '®');
                        galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate<OptionCalc>(cOpz, analysisDate, 'Ø', 211);
                        double fHV = PayoffRecalculateVolatility(referencePrice);
                        // When the recalculated volatility is not positive, the underlying's
                        // historical volatility is used. With no underlying, the unusable value
                        // stays.
                        if (fHV < double.Epsilon)
                            fHV = ((m_underlying != null) ? m_underlying.HistoricalVolatility : fHV);

                        FXOptionTouchPut.SetVolatility<OptionCalc>(cOpz, fHV, 321, 349);

                        OptionFutureBinomialCall.SetUnderlyingPrice<OptionCalc>(cOpz, xPrice, 'ɝ', 620);

                        FXOptionTouchPut.SetCalcEnabled(cOpz, true, 'ȑ', 'Ȅ');

                        // The double negation adds the value. With avgCost 0.40, a helper value of
                        // 0.55 and total 1000, ret is -400 + 550 = 150.
                        ret = -avgCost * total - -ItemSnapshot.Ⴓ<OptionCalc>(cOpz, 'ɢ', 'ȧ') * total;
                    }
                }
                else // Prezzo a scadenza
                {
                    // Uses Calculator's expiry payoff at xPrice, minus the cost of the position.
                    ret = -avgCost * total + Calculator.GetPayoffAtExpiry(xPrice) * total;
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Fills numSteps points from xMin, spaced (xMax - xMin) / numSteps apart, so xMax itself
        /// is never sampled. For example, xMin 1.0, xMax 1.2 and 4 steps give 1.00, 1.05, 1.10 and
        /// 1.15.
        /// </summary>
        public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            double pos = 0, avgCost = 0, total = 0;
            TimeSpan yrs;
            int i;

            if (IsDisposed) return null;

            if (numSteps < 1) return null;

            double[] curvet = new double[numSteps];
            double step = (xMax - xMin) / numSteps;
            double x = xMin;

            switch (selection)
            {
                case TradeSelection.ALL:
                    pos = Quantity;
                    avgCost = AverageLoadPrice;
                    break;
                case TradeSelection.PAPER_TRADING:
                    pos = PaperTradingQuantity;
                    avgCost = PaperTradingAverageLoadPrice;
                    break;
                case TradeSelection.REAL_MARKET:
                    pos = RealMarketQuantity;
                    avgCost = RealMarketAverageLoadPrice;
                    break;
            }

            total = pos * PointValue * LotSize;

            // A flat position returns the all-zero array rather than null.
            if (PersistentTradeList.TransformValue(pos, 709, 'ʈ') < double.Epsilon) return curvet;

            // Every point starts from the cost of the position, and both branches below add value
            // on top of this baseline.
            double pm = -avgCost * total;
            for (i = 0; i < numSteps; i++) curvet[i] = pm;

            yrs = GenericComparer.GetTimeDifference(m_expiryDate, analysisDate, 106, 30);

            if (galdaLio.Portfolio.PortfolioViewCashFlowSettings.ႥႳ(ref yrs, 431, 418) >= 0.5)
            {
                // Each worker gets its own calculator copy, so no copy is touched by two threads.
                // The chunking below relies on every GetParallelism call here returning the same
                // count.
                var opts = new OptionCalc[PayoffChartData.GetParallelism(40, 122)];

                Parallel.For(0, PayoffChartData.GetParallelism(811, 889), (a) =>
                {
                    opts[a] = CreateOptionCalcCopy(true);
                    FXOptionTouchPut.SetCalcEnabled(opts[a], false, '(', '=');
                });

                // With 10 steps and 4 workers, iSteps is 2: the workers cover 0-2, 2-4 and 4-6,
                // and the last takes 6-10. With fewer steps than workers, iSteps is 0 and the last
                // worker does every point. Each index is written by one worker, so the array needs
                // no lock.
                int iSteps = numSteps / PayoffChartData.GetParallelism(245, 167);

                Parallel.For(0, PayoffChartData.GetParallelism(156, 206), (a) =>
                {
                    int m = a * iSteps;
                    int n = m + iSteps;

                    if (a == PayoffChartData.GetParallelism(958, 1004) - 1) n = numSteps;

                    OptionCalc calc = opts[a];

                    for (int s = m; s < n; s++)
                    {
                        FXOptionTouchPut.SetCalcEnabled(calc, false, '˚', 'ˏ');
                        galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate<OptionCalc>(calc, analysisDate, 'ʹ', 895);
                        OptionFutureBinomialCall.SetUnderlyingPrice<OptionCalc>(calc, xMin + step * s, '\u035A', 875);
                        // Volatility is replaced only when the copy has none. Unlike GetPayoffAt,
                        // no recalculated volatility is applied here.
                        if (calc.Volatility < double.Epsilon && m_underlying != null)
                            FXOptionTouchPut.SetVolatility<OptionCalc>(calc, m_underlying.HistoricalVolatility, 48, 44);
                        FXOptionTouchPut.SetCalcEnabled(calc, true, '\u0099', '\u008C');

                        curvet[s] = curvet[s] + calc.Price * total;
                    }
                });

                // This runs after Parallel.For has returned, which happens only once every
                // iteration is complete. Each copy is then passed to a helper and its slot is
                // cleared.
                for (i = 0; i < opts.Length; i++)
                {
                    if (opts[i] != null) OptionFutureBlackScholesPut.FetchBrokerCosts<OptionCalc>(opts[i], 'é', 'Ó');
                    opts[i] = null;
                }

                return curvet;
            }
            else // Prezzo a scadenza
            {
                // Adds Calculator's expiry payoff at each point to the preset baseline.
                GetAtExpiryPayoffArray_WithoutRealized(ref curvet, numSteps, x, step, avgCost, total);
                return curvet;
            }
        }

        /// <summary>
        /// Like GetCurvePayoff, but every point is priced with one volatility. An invalid or
        /// non-positive input is replaced by Calculator.Volatility when that is positive, and
        /// otherwise by the underlying's historical volatility. If it is still unusable, null is
        /// returned.
        /// </summary>
        public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            double pos = 0, avgCost = 0, total = 0;
            TimeSpan yrs;
            int i;

            if (IsDisposed) return null;

            if (galdaLio.Underlying.IsInvalidNumber(volatility, 981, 961) || volatility < double.Epsilon)
            {
                if (Calculator.Volatility < double.Epsilon)
                {
                    if (m_underlying != null)
                        volatility = m_underlying.HistoricalVolatility;
                }
                else
                    volatility = Calculator.Volatility;
            }

            if (galdaLio.Underlying.IsInvalidNumber(volatility, 366, 378) || volatility < double.Epsilon)
                return null;

            if (numSteps < 1) return null;

            switch (selection)
            {
                case TradeSelection.ALL:
                    pos = Quantity;
                    avgCost = AverageLoadPrice;
                    break;
                case TradeSelection.PAPER_TRADING:
                    pos = PaperTradingQuantity;
                    avgCost = PaperTradingAverageLoadPrice;
                    break;
                case TradeSelection.REAL_MARKET:
                    pos = RealMarketQuantity;
                    avgCost = RealMarketAverageLoadPrice;
                    break;
            }

            total = pos * PointValue * LotSize;

            // The array is allocated after validation, so invalid input returns null while a flat
            // position returns zeros.
            double[] curvevol = new double[numSteps];

            if (PersistentTradeList.TransformValue(pos, 80, '\u001D') < double.Epsilon) return curvevol;

            double stepvol = (xMax - xMin) / numSteps;
            double xvol = xMin;

            double pm = -avgCost * total;
            for (i = 0; i < numSteps; i++) curvevol[i] = pm;

            yrs = GenericComparer.GetTimeDifference(m_expiryDate, analysisDate, 274, 358);

            if (galdaLio.Portfolio.PortfolioViewCashFlowSettings.ႥႳ(ref yrs, 160, 173) >= 0.5)
            {
                var opts = new OptionCalc[PayoffChartData.GetParallelism(969, 923)];

                Parallel.For(0, PayoffChartData.GetParallelism(306, 352), (a) =>
                {
                    opts[a] = CreateOptionCalcCopy(true);
                    FXOptionTouchPut.SetCalcEnabled(opts[a], false, 'γ', 'Φ');
                });

                int iSteps = numSteps / PayoffChartData.GetParallelism(580, 534);

                Parallel.For(0, PayoffChartData.GetParallelism(222, 140), (a) =>
                {
                    int m = a * iSteps;
                    int n = m + iSteps;

                    if (a == PayoffChartData.GetParallelism(717, 671) - 1) n = numSteps;

                    OptionCalc calc = opts[a];

                    for (int s = m; s < n; s++)
                    {
                        FXOptionTouchPut.SetCalcEnabled(calc, false, 'Ƌ', 'ƞ');
                        galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate<OptionCalc>(calc, analysisDate, '\u0015', 30);
                        OptionFutureBinomialCall.SetUnderlyingPrice<OptionCalc>(calc, xMin + stepvol * s, 'ʭ', 668);
                        // The volatility is set on every step, so the given value overrides
                        // whatever the copy carried.
                        FXOptionTouchPut.SetVolatility<OptionCalc>(calc, volatility, 745, 757);
                        FXOptionTouchPut.SetCalcEnabled(calc, true, '\u0334', '\u0321');
                        curvevol[s] = curvevol[s] + calc.Price * total;
                    }
                });

                for (i = 0; i < opts.Length; i++)
                {
                    // Copies are disposed only after both parallel loops have returned.
                    if (opts[i] != null) opts[i].Dispose();
                    opts[i] = null;
                }

                return curvevol;
            }
            else // Prezzo a scadenza
            {
                GetAtExpiryPayoffArray_WithoutRealized(ref curvevol, numSteps, xvol, stepvol, avgCost, total);
                return curvevol;
            }
        }

        /// <summary>
        /// Adds Calculator's expiry payoff, scaled by multiplier, to each existing element while x
        /// advances by step, so the caller's baseline is kept. For example, a baseline of -400, a
        /// payoff of 1 and a multiplier of 1000 give 600. A null buffer, or one shorter than
        /// numSteps, is left unchanged.
        /// </summary>
        protected virtual void GetAtExpiryPayoffArray_WithoutRealized(ref double[] dstBuffer, int numSteps, double x, double step, double pm, double multiplier)
        {
            if (dstBuffer == null || dstBuffer.Length < numSteps) return;
            for (int i = 0; i < numSteps; x += step, i++) dstBuffer[i] = dstBuffer[i] + DailyRealizedTrade.CalculatePayoff<OptionCalc>(Calculator, x, 924, 'Τ') * multiplier;

            return;
        }
        #endregion

        #region Binary/Cash Or Nothing/Exotic Payoff PayoffCharts Calls (GetPayoffChartData)
        /// <summary>
        /// Builds the AtExpiry, AtNow and AtMontecarlo value curves plus the sensitivity curves,
        /// always from Quantity and AverageLoadPrice with no trade selection. Null is returned when
        /// the object is disposed, has no Calculator, or numSteps is below 1. A Quantity of exactly
        /// 0 returns the sized chart data with no values added.
        /// </summary>
        public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
        {
            double avgCost = 0, total = 0, pm;
            TimeSpan yrs;
            int i;

            if (IsDisposed) return null;
            if (Calculator == null) return null;
            if (numSteps < 1) return null;

            var chartDataT = new PayoffChartData();
            chartDataT.SetNumPoints(numSteps);

            if (Quantity == 0.0) return chartDataT;
            avgCost = AverageLoadPrice;

            total = Quantity * PointValue * LotSize;

            double stepT = (xMax - xMin) / numSteps;

            //// Payoff At Now
            pm = -avgCost * total;
            PayoffChartData.SetArrayValue(ref chartDataT.AtExpiry, pm);
            PayoffChartData.SetArrayValue(ref chartDataT.AtNow, pm);
            // Monte Carlo
            PayoffChartData.SetArrayValue(ref chartDataT.AtMontecarlo, pm);

            // Here yrs is measured against the expiryDate argument, so it decides how the AtExpiry
            // curve is built.
            yrs = GenericComparer.GetTimeDifference(m_expiryDate, expiryDate, 650, 766);

            double fHV = PayoffRecalculateVolatility(referencePrice);
            // Lambdas cannot capture ref parameters, so the dates are copied into locals before
            // the parallel loops.
            DateTime expiry = expiryDate;
            DateTime atNow = atnowDate;

            // The copies start with the recalculated volatility fHV and are reused by every pass.
            // Each step resets the date and price, and a volatility set by the fallback stays for
            // later steps of that copy.
            var centralOpts = new OptionCalc[PayoffChartData.GetParallelism(235, 185)];

            Parallel.For(0, PayoffChartData.GetParallelism(924, 974), (a) =>
            {
                centralOpts[a] = CreateOptionCalcCopy(true);
                FXOptionTouchPut.SetCalcEnabled(centralOpts[a], false, 'y', 'l');
                centralOpts[a].Volatility = fHV;
            });

            int iSteps = numSteps / PayoffChartData.GetParallelism(121, 43);

            if (galdaLio.Portfolio.PortfolioViewCashFlowSettings.ႥႳ(ref yrs, 113, 124) >= 0.5)
            {
                Parallel.For(0, PayoffChartData.GetParallelism(484, 438), (a) =>
                {
                    int m = a * iSteps;
                    int n = m + iSteps;

                    if (a == PayoffChartData.GetParallelism(304, 354) - 1) n = numSteps;

                    OptionCalc calc = centralOpts[a];

                    for (int s = m; s < n; s++)
                    {
                        FXOptionTouchPut.SetCalcEnabled(calc, false, 'ǧ', 'ǲ');
                        galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate<OptionCalc>(calc, expiry, 'Ő', 347);
                        OptionFutureBinomialCall.SetUnderlyingPrice<OptionCalc>(calc, xMin + stepT * s, 'è', 217);
                        if (calc.Volatility < double.Epsilon && m_underlying != null)
                            FXOptionTouchPut.SetVolatility<OptionCalc>(calc, m_underlying.HistoricalVolatility, 192, 220);
                        FXOptionTouchPut.SetCalcEnabled(calc, true, 'ʤ', 'ʱ');

                        // AtExpiry is priced at the expiryDate argument on top of its cost
                        // baseline.
                        chartDataT.AtExpiry[s] = chartDataT.AtExpiry[s] + calc.Price * total;
                    }
                });
            }
            else
            {
                GetAtExpiryPayoffArray_WithoutRealized(ref chartDataT.AtExpiry, numSteps, xMin, stepT, avgCost, total);
            }

            // This pass runs whichever branch was taken above, and it evaluates each copy at
            // atNow.
            Parallel.For(0, PayoffChartData.GetParallelism(480, 434), (a) =>
            {
                int m = a * iSteps;
                int n = m + iSteps;

                if (a == PayoffChartData.GetParallelism(858, 776) - 1) n = numSteps;

                OptionCalc calc = centralOpts[a];

                for (int s = m; s < n; s++)
                {
                    FXOptionTouchPut.SetCalcEnabled(calc, false, 'Ũ', 'Ž');
                    galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate<OptionCalc>(calc, atNow, 'Ħ', 301);
                    OptionFutureBinomialCall.SetUnderlyingPrice<OptionCalc>(calc, xMin + stepT * s, 'ĥ', 276);
                    if (calc.Volatility < double.Epsilon && m_underlying != null)
                        FXOptionTouchPut.SetVolatility<OptionCalc>(calc, m_underlying.HistoricalVolatility, 1, 29);
                    FXOptionTouchPut.SetCalcEnabled(calc, true, 'Ǣ', 'Ƿ');

                    // AtNow adds the value a helper returns from the copy. The curves that follow
                    // are assigned rather than added, because they have no cost baseline, and each
                    // is scaled by total.
                    chartDataT.AtNow[s] = chartDataT.AtNow[s] + ItemSnapshot.Ⴓ<OptionCalc>(calc, 'ǌ', 'Ɖ') * total;
                    // Curves
                    chartDataT.DeltaCurve[s] = SecurityTypeProperties.ReadOptionMetric<OptionCalc>(calc, 's', 111) * total;
                    chartDataT.GammaCurve[s] = UnderlyingFuture.CalculateOptionSensitivity<OptionCalc>(calc, 'ť', 337) * total;
                    chartDataT.ThetaCurve[s] = OptionFiniteDiffEuropeanCall.SelectGreekValue<OptionCalc>(calc, 788, 873) * total;
                    chartDataT.VegaCurve[s] = calc.Vega * total;
                    chartDataT.RhoCurve[s] = calc.Rho * total;
                }
            });

            // When the Monte Carlo date matches the expiry date or the now date, that already
            // computed curve and AtMontecarlo are handed to a helper with NumPoints instead of
            // pricing again.
            if (OptionFiniteDiffAmericanCall.CompareDates(montecarloDate, expiryDate, 883, 831))  // At Expiry Event, Limit Condition for quick analysis
            {
                FXOptionPut.Ⴍ<Array, Array>(chartDataT.AtExpiry, chartDataT.AtMontecarlo, chartDataT.NumPoints, 'ǡ', 'Ǹ');
            }
            else if (OptionFiniteDiffAmericanCall.CompareDates(montecarloDate, atnowDate, 48, 124))
            {
                FXOptionPut.Ⴍ<Array, Array>(chartDataT.AtNow, chartDataT.AtMontecarlo, chartDataT.NumPoints, 'ǖ', 'Ǐ');
            }
            else if (!OptionFiniteDiffAmericanCall.CompareDates(montecarloDate, DateTime.MinValue, 904, 964)
                && !OptionFiniteDiffAmericanCall.CompareDates(montecarloDate, DateTime.MaxValue, 213, 153)
                && OptionBinomialAmericanCall.GetDateComponent(ref montecarloDate, 'ǡ', 'Ư') >= 1970)
            {
                // Payoff At Montecarlo
                DateTime monteCarlo = montecarloDate;

                // Otherwise the curve is priced at montecarloDate only if that date is neither
                // DateTime.MinValue nor MaxValue and the date helper returns at least 1970.
                // Failing that, AtMontecarlo keeps its cost baseline.
                Parallel.For(0, PayoffChartData.GetParallelism(484, 438), (a) =>
                {
                    int m = a * iSteps;
                    int n = m + iSteps;

                    if (a == PayoffChartData.GetParallelism(816, 866) - 1) n = numSteps;

                    OptionCalc calc = centralOpts[a];

                    for (int s = m; s < n; s++)
                    {
                        FXOptionTouchPut.SetCalcEnabled(calc, false, 'ŗ', 'ł');
                        galdaLio.Resources.SecurityTooltip_it.SetAnalysisDate<OptionCalc>(calc, monteCarlo, 'Ǐ', 452);
                        OptionFutureBinomialCall.SetUnderlyingPrice<OptionCalc>(calc, xMin + stepT * s, 'Ϧ', 983);
                        if (calc.Volatility < double.Epsilon && m_underlying != null)
                            FXOptionTouchPut.SetVolatility<OptionCalc>(calc, m_underlying.HistoricalVolatility, 229, 249);
                        FXOptionTouchPut.SetCalcEnabled(calc, true, 'Ǖ', 'ǀ');

                        chartDataT.AtMontecarlo[s] = chartDataT.AtMontecarlo[s] + calc.Price * total;
                    }
                });
            }

            // Copies are disposed only after all passes are complete, and their slots are cleared.
            i = 0;
            while (i < centralOpts.Length)
            {
                var oto = centralOpts[i];
                if (oto != null) oto.Dispose();
                centralOpts[i] = null;
                i++;
            }

            return chartDataT;
        }
        #endregion

        #region Security Type Strings
        internal override void WriteBinary(BinaryWriter bw)
        {
            // Binary output is delegated to SaveBinaryWriter with a fixed numeric argument.
            SaveBinaryWriter(bw, 364257236);
        }
        #endregion

        /// <summary>
        /// LayoutKind.Auto lets the runtime order the four fields, so the struct has no fixed
        /// memory layout to rely on.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct SnapshotEntry
        {
            internal DateTime Timestamp;
            internal string Label;
            internal WhatIfPlanItemSnapshots Snapshots;
            internal StrategyContextSnapshot Context;
        }
    }
}
