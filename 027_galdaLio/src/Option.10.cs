using App.Trading;
using renlaVel;
using elbeRen;
using galdaLio.Resources;
using DataFeed;
using System;

namespace galdaLio
{
    /// <summary>
    /// Represents a generic option.
    /// </summary>
    public partial class Option : Security
    {
        /// <summary>
        /// Method to retrieve whether the security is in session or not and optionally
        /// - the underlying symbols's in session status in the hist data. This is relevant for options. We want the option and its underlying to end at the same time if MarketSessionTimesMode=CUSTOM.
        /// </summary>
        /// <param name="analysisDate">The date for which to retrieve the in session status.</param>
        /// <param name="inSessionForCharts">The option's in session status en bloc for the entire charting period. This ensures that the option and its underlying will end at the same time if MarketSessionTimesMode=CUSTOM.</param>
        /// <returns>Returns a flag indicating whether the security is in session or not for the specified date.</returns>
        protected override bool CalculateIsInSession(DateTime analysisDate, out bool? inSessionForCharts)
        {
            // The return value and inSessionForCharts are tracked separately; in SYMBOL_MANAGER
            // mode the method can return true while inSessionForCharts stays false.
            bool? optionInSessionInChart;
            inSessionForCharts = null;
            // This is the fallback when there is no strategy, it is disposed or it has no
            // settings. The CUSTOM branch therefore only runs with non-null settings and can read
            // m_strategy.Settings directly.
            StrategyMarketSessionTimesMode mode = StrategyMarketSessionTimesMode.SYMBOL_MANAGER;

            if (m_strategy != null && !m_strategy.IsDisposed && m_strategy.Settings != null)
            {
                mode = m_strategy.Settings.MarketSessionTimesMode;
            }

            switch (mode)
            {
                case StrategyMarketSessionTimesMode.ALWAYS_ON:
                    inSessionForCharts = true;
                    return true;
                case StrategyMarketSessionTimesMode.SYMBOL_MANAGER:
                    optionInSessionInChart = false;
                    inSessionForCharts = false;
                    // Without an underlying symbol the option counts as out of session, and
                    // inSessionForCharts stays false.
                    if (m_underlying == null || m_underlying.Symbol == null)
                    {
                        // Cannot find in session for securities that do not yet have an underlying set
                        optionInSessionInChart = false;
                    }
                    else if (m_underlying.Symbol.OptionsMarketIDs is null || m_underlying.Symbol.OptionsMarketIDs.Count < 1)
                    {
                        // If there is no trading session specified by SymbolManager then we assume the instrument always trades.
                        inSessionForCharts = true;
                        optionInSessionInChart = true;
                    }
                    else
                    {
                        // inSessionForCharts keeps only this first result.
                        inSessionForCharts = PaperTrade3.IsTradingSession(m_underlying.Symbol, analysisDate, 10d, true, 215, '\u00A0');
                        if (inSessionForCharts.Value)
                        {
                            optionInSessionInChart = true;
                        }
                        else
                        {
                            // The second check decides the return value only. It does not change
                            // inSessionForCharts, which stays false here.
                            optionInSessionInChart = PaperTrade3.IsTradingSession(m_underlying.Symbol, analysisDate, 0d, true, 846, '\u0339');
                        }
                    }

                    // A null result counts as out of session.
                    if (optionInSessionInChart != null)
                    {
                        return optionInSessionInChart.Value;
                    }

                    return false;
                case StrategyMarketSessionTimesMode.CUSTOM:
                    inSessionForCharts = false;
                    // An empty or missing session list means the instrument always trades.
                    if (m_strategy.Settings.CustomSessions is null || m_strategy.Settings.CustomSessions.Count < 1)
                    {
                        // If there is no trading session specified by the strategy then we assume the instrument always trades.
                        inSessionForCharts = true;
                        return true;
                    }

                    // Only the time of day is compared, so the same sessions apply on every date.
                    TimeSpan marketTime = analysisDate.TimeOfDay;

                    // Null entries are skipped, and the first matching session wins. With no
                    // match, both the result and inSessionForCharts are false.
                    foreach (CustomMarketSessionTimes customSessionTime in m_strategy.Settings.CustomSessions)
                    {
                        if (customSessionTime != null && customSessionTime.IsInSession(marketTime))
                        {
                            inSessionForCharts = true;
                            return true;
                        }
                    }
                    return false;
                default:
                    // An unknown mode leaves inSessionForCharts null.
                    return false;
            }
        }

        /// <summary>
        /// Creates a copy of the underlying's fenmenix object.
        /// </summary>
        /// <returns>Returns the created fenmenix copy.</returns>
        protected OptionCalc CreateOptionCalcCopy(bool withoutPutCallParityDividends = true)
        {
            // Returns null with no Calculator or when no copy could be made. The caller owns the
            // returned object and must dispose it.
            if (Calculator == null)
            {
                return null;
            }

            object copy = FXOptionCallBarrier.GetSymbolSelection(Calculator, '\u03BF', 998);
            if (copy == null)
            {
                return null;
            }

            FXOptionTouchPut.SetCalcEnabled(copy as OptionCalc, false, '\u0016', '\u0003');

            // The copy uses the underlying's current effective dividends. Without an underlying
            // they are set to null.
            object securityDividends = m_underlying?.GetEffectiveDividends();
            (copy as OptionCalc).Dividends = (Dividends)securityDividends;
            return copy as OptionCalc;
        }

        internal virtual void CacheOpenInterest()
        {
            // If no underlying, chain or matching element exists, the previously cached open
            // interest is kept.
            OptionChainElement element = m_underlying?.OptionsChain?.GetElement(TradingClass, ExpiryDate, Strike, Series);
            if (element != null)
            {
                prop_OpenInterest = element.OpenInterest;
            }
        }

        /// <summary>
        /// Calculates the delta curve.
        /// </summary>
        /// <param name="xMin">The minimum price for which to calculate the delta.</param>
        /// <param name="xMax">The maximum price for which to calculate the delta.</param>
        /// <param name="numSteps">The number of interpolation steps (xMin to xMax) for which to calculate the delta.</param>
        /// <param name="analysisDate">The date for which to calculate the delta.</param>
        /// <returns>Returns the delta curve.</returns>
        public override double[] GetCurveDelta(double xMin, double xMax, int numSteps, System.DateTime analysisDate)
        {
            if (IsDisposed)
            {
                return null;
            }

            // A step count below one yields null rather than an empty array.
            if (numSteps < 1)
                return null;

            double[] d = new double[numSteps];

            // With no trades or a zero quantity, a zero curve of full length is returned instead
            // of null.
            if (m_trades == null || m_trades.Quantity == 0d)
            {
                Array.Clear(d, 0, numSteps);
                return d;
            }

            // The points are xMin, xMin + step, and so on, and xMax itself is never sampled. With
            // xMin 90, xMax 110 and 4 steps, step is 5 and the points are 90, 95, 100 and 105.
            double step = (xMax - xMin) / numSteps;
            double x = xMin;
            // Price and date changes go to a disposable copy, so Calculator keeps its own state.
            using (OptionCalc opt = CreateOptionCalcCopy(true))
            {
                FXOptionTouchPut.SetCalcEnabled(opt, false, '\u0365', '\u0370');
                SecurityTooltip_it.SetAnalysisDate(opt, analysisDate, '\u0119', 274);
                for (int i = 0; i < numSteps; i++)
                {
                    FXOptionTouchPut.SetCalcEnabled(opt, false, '\u0328', '\u033D');
                    // The price for this point must be set before the value is read below.
                    OptionFutureBinomialCall.SetUnderlyingPrice(opt, x, '\u031F', 814);
                    FXOptionTouchPut.SetCalcEnabled(opt, true, '\u0358', '\u034D');
                    // The per-unit value is scaled by the position multiplier to give the
                    // position's value.
                    d[i] = SecurityTypeProperties.ReadOptionMetric(opt, '\u028E', 658) * prop_PositionMultiplier;
                    x = x + step;
                }
            }
            return d;
        }

        /// <summary>
        /// (other than delta) Calculates the gamma curve.
        /// </summary>
        /// <param name="xMin">The minimum price for which to calculate the gamma.</param>
        /// <param name="xMax">The maximum price for which to calculate the gamma.</param>
        /// <param name="numSteps">The number of interpolation steps (xMin to xMax) for which to calculate the gamma.</param>
        /// <param name="analysisDate">The date for which to calculate the gamma.</param>
        /// <returns>Returns the gamma curve.</returns>
        public override double[] GetCurveGamma(double xMin, double xMax, int numSteps, System.DateTime analysisDate)
        {
            if (IsDisposed)
            {
                return null;
            }

            if (numSteps < 1)
                return null;

            double[] g = new double[numSteps];

            if (m_trades == null || m_trades.Quantity == 0d)
            {
                Array.Clear(g, 0, numSteps);
                return g;
            }

            // The points follow the same spacing as the delta curve, so index i matches across
            // curves built with equal arguments.
            double step = (xMax - xMin) / numSteps;
            double x = xMin;
            using (OptionCalc opt = CreateOptionCalcCopy(true))
            {
                FXOptionTouchPut.SetCalcEnabled(opt, false, '\u03AE', '\u03BB');
                SecurityTooltip_it.SetAnalysisDate(opt, analysisDate, '\u011E', 277);
                for (int i = 0; i < numSteps; i++)
                {
                    FXOptionTouchPut.SetCalcEnabled(opt, false, '\u0004', '\u0011');
                    OptionFutureBinomialCall.SetUnderlyingPrice(opt, x, '\u033A', 779);
                    FXOptionTouchPut.SetCalcEnabled(opt, true, '\u00FE', '\u00EB');
                    g[i] = UnderlyingFuture.CalculateOptionSensitivity(opt, 'u', 65) * prop_PositionMultiplier;
                    x = x + step;
                }
            }
            return g;
        }

        /// <summary>
        /// (other than delta) Calculates the theta curve.
        /// </summary>
        /// <param name="xMin">The minimum price for which to calculate the theta.</param>
        /// <param name="xMax">The maximum price for which to calculate the theta.</param>
        /// <param name="numSteps">The number of interpolation steps (xMin to xMax) for which to calculate the theta.</param>
        /// <param name="analysisDate">The date for which to calculate the theta.</param>
        /// <returns>Returns the theta curve.</returns>
        public override double[] GetCurveTheta(double xMin, double xMax, int numSteps, System.DateTime analysisDate)
        {
            if (IsDisposed)
            {
                return null;
            }

            if (numSteps < 1)
                return null;

            double[] t = new double[numSteps];

            if (m_trades == null || m_trades.Quantity == 0d)
            {
                Array.Clear(t, 0, numSteps);
                return t;
            }

            double step = (xMax - xMin) / numSteps;
            double x = xMin;
            // Working on a copy leaves the position's own calculator unchanged while the price is
            // swept.
            using (OptionCalc copy = CreateOptionCalcCopy(true))
            {
                FXOptionTouchPut.SetCalcEnabled(copy, false, '\u03E7', '\u03F2');
                SecurityTooltip_it.SetAnalysisDate(copy, analysisDate, '\u0112', 281);
                for (int i = 0; i < numSteps; i++)
                {
                    FXOptionTouchPut.SetCalcEnabled(copy, false, '\u00FA', '\u00EF');
                    OptionFutureBinomialCall.SetUnderlyingPrice(copy, x, '\u02E6', 727);
                    FXOptionTouchPut.SetCalcEnabled(copy, true, '\u001A', '\u000F');
                    // The per-unit value is scaled by the position multiplier to give the
                    // position's value.
                    t[i] = OptionFiniteDiffEuropeanCall.SelectGreekValue(copy, 588, 561) * prop_PositionMultiplier;
                    x = x + step;
                }
            }
            return t;
        }
    }
}
