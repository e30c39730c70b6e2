/*
 * Applies what-if analysis inputs (analysis date, volatility change, underlying price and price
 * digits) to the comparison settings, the attached chain, any detached chain and every strategy.
 * Each public-facing setter checks disposal and settings, skips unchanged values unless forced,
 * stores the value, fans out to a per-strategy method in parallel and then marks the payoff and
 * legs views for a full redraw. ApplySettings replays a saved settings object through these
 * setters, treating NaN, infinity and Min/Max sentinels as absent.
 */
using galdaLio.Strategies;
using System;
using System.Threading.Tasks;

namespace IxroLio.Chain.Controls
{
    /// <summary>
    /// control for managing 'what-if' settings. This is being shown in attached form, there is another control in detached mode
    /// </summary>
    public partial class ctlWhatIf : ctlComparison
    {
        /// <summary>
        /// this method sets 'what-if` date in comparison
        /// </summary>
        /// <param name="value"></param>
        /// <param name="forced">force seting - no matter what the current date was set to</param>
        protected virtual void SetAnalysisDate(DateTime value, bool forced = false)
        {
            // PopDebug sits in finally so every early return still balances the PushDebug call.
            try
            {
                PushDebug("<unreadable>");

                if (IsDisposed || Disposing)
                    return;
                if (comparisonState.Settings == null)
                    return;

                // Unforced calls skip changes under one minute: current 10:00:00 and value
                // 10:00:30 gives 0.5 minutes and returns, while 10:01:00 is applied. A current
                // date of MinValue or MaxValue counts as unset, so any value is applied.
                if (!forced && AnalysisDate != DateTime.MinValue && AnalysisDate != DateTime.MaxValue)
                {
                    TimeSpan _span = AnalysisDate - value;
                    if (Math.Abs(_span.TotalMinutes) < 1)
                        return;
                }

                // The date is written to the settings, the attached chain and the detached chain,
                // if there is one, so both views show the same what-if date.
                comparisonState.Settings.AnalysisDate = value;
                chain.WhatIfAnalysisDate = value;
                if (m_detachedChain != null)
                    m_detachedChain.chain.WhatIfAnalysisDate = value;

                payoff.AtNowAnalysisDate = AnalysisDate;
                // Parallel.ForEach returns only after every strategy has been handled, so the
                // redraw flags below are set once all recalculation has been started.
                Parallel.ForEach(GetStrategies(), s => SetAnalysisDateForStrategy(s, value));

                payoff.FullRedrawRequired = true;
                legs.FullRedrawRequired = true;
            }
            finally
            {
                PopDebug();
            }
        }

        protected virtual void SetAnalysisDateForStrategy(StrategyContext str, DateTime value)
        {
            try
            {
                PushDebug("<unreadable>");

                if (str == null || str.IsDisposed)
                    return;

                // The date is stored on the strategy even when it has no options to recalculate.
                str.AnalysisDate = value;
                if (str.MainUnderlying == null || str.MainUnderlying.Options == null)
                    return;

                // Options are recalculated before the futures, and the strategy recalculation is
                // started only after both.
                CalculateAllOptions(str.MainUnderlying);
                if (str.MainUnderlying.Futures != null)
                {
                    foreach (var _future in str.MainUnderlying.Futures)
                    {
                        CalculateFuture(_future);
                    }
                }
                StartRecalculateStrategies();
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// this method sets 'what-if' volatility change
        /// </summary>
        /// <param name="value"></param>
        /// <param name="forced">force seting - no matter what the current change was set to</param>
        protected virtual void SetVolatilityChange(double value, bool forced = false)
        {
            try
            {
                PushDebug("<unreadable>");

                if (IsDisposed || Disposing)
                    return;
                if (comparisonState.Settings == null)
                    return;

                // Comparing against double.Epsilon makes this an exact-equality test, so 0.1
                // against 0.1 returns, but any nonzero difference is applied.
                if (!forced && Math.Abs(comparisonState.Settings.VolatilityChange - value) < double.Epsilon)
                    return;

                comparisonState.Settings.VolatilityChange = value;
                chain.WhatIfVolatilityChange = value;
                if (m_detachedChain != null)
                    m_detachedChain.chain.WhatIfVolatilityChange = value;

                // Each strategy receives the same offset concurrently, as in SetAnalysisDate.
                Parallel.ForEach(GetStrategies(), s => SetVolatilityChangeForStrategy(s, value));

                payoff.FullRedrawRequired = true;
                legs.FullRedrawRequired = true;
            }
            finally
            {
                PopDebug();
            }
        }

        protected virtual void SetVolatilityChangeForStrategy(StrategyContext str, double value)
        {
            try
            {
                PushDebug("<unreadable>");

                if (str == null || str.IsDisposed)
                    return;
                if (str.MainUnderlying == null)
                    return;

                // The offset is stored before the options check, so a strategy without options
                // still keeps the new volatility change.
                str.MainUnderlying.TheoreticalBaseVolatilityOffset = value;
                if (str.MainUnderlying.Options == null)
                    return;

                CalculateAllOptions(str.UserDefinedMainUnderlying);
                StartRecalculateStrategies();
            }
            finally
            {
                PopDebug();
            }
        }

        private void ApplySettings(WhatIfSettings settings)
        {
            try
            {
                PushDebug("<unreadable>");

                if (settings == null)
                    return;

                // An explicit underlying price takes precedence; the relative price change is used
                // only when the price is NaN or infinite.
                if (!double.IsNaN(settings.UnderlyingPrice) && !double.IsInfinity(settings.UnderlyingPrice))
                    SetUnderlyingPrice(settings.UnderlyingPrice, false);
                else if (!double.IsNaN(settings.PriceChange) && !double.IsInfinity(settings.PriceChange))
                    UnderlyingPriceChange = settings.PriceChange;

                // int.MinValue and int.MaxValue mark the digit count as unset and leave the
                // current setting alone.
                if (settings.PriceDecimalDigits != int.MinValue && settings.PriceDecimalDigits != int.MaxValue)
                    comparisonState.Settings.PriceDecimalDigits = settings.PriceDecimalDigits;

                if (!double.IsNaN(settings.VolatilityChange) && !double.IsInfinity(settings.VolatilityChange))
                    SetVolatilityChange(settings.VolatilityChange, false);

                // MinValue and MaxValue both mark the date as unset, so only a real date reaches
                // SetAnalysisDate.
                if (settings.AnalysisDate != DateTime.MinValue)
                {
                    if (settings.AnalysisDate != DateTime.MaxValue)
                        SetAnalysisDate(settings.AnalysisDate, false);
                }
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// When not forced, underlying options are processed for the main strategy and each working
        /// strategy first; when forced, that step is skipped and only the redraw flag and the price
        /// re-application happen.
        /// </summary>
        private void RecalculateStrategies2(bool forced)
        {
            NeedsPayoffRedraw = forced;
            if (!forced)
            {
                ProcessUnderlyingOptions(strategy);
                if (m_workingStrategies != null)
                {
                    foreach (StrategyContext _strategy in m_workingStrategies)
                    {
                        ProcessUnderlyingOptions(_strategy);
                    }
                }
            }
            // The current underlying price is re-applied with true as the second argument, so
            // price-dependent values are refreshed even though the price itself has not changed.
            SetUnderlyingPrice(UnderlyingPrice, true);
        }
    }
}
