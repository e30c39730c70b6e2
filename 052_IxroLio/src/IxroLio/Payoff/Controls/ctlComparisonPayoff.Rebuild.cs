/*
 * Builds a comparison snapshot for the chart from the calculator's strike and dates, the current
 * strategy and a copied list of strategy contexts. RebuildComparison computes payoffs at the
 * current time and at the resolved expiry for the main strategy and for each usable context, along
 * with a percentage move against the underlying's net price and a background color. It stores the
 * result through sharedState.Set and then posts a message to the control's window handle, so
 * readers of sharedState see the new state before that message is handled. SelectStrategy supplies
 * the value shown for the chosen context; SmoothSeries and InterpolateValue are static helpers
 * over y-value arrays.
 */
using zalneBex;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using IxroLio.Payoff.Forms;
using IxroLio.UI;
using Support;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace IxroLio.Payoff.Controls
{
    /// <summary>
    /// Shows two (or more) graphics in a single chart.
    /// </summary>
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        /// <summary>
        /// Gets the strategy selected by <see cref="CurrentStrategyIndex"/> and its date.
        /// </summary>
        /// <param name="strategies">Strategies to choose from.</param>
        /// <param name="udt">Date that belongs to the selected strategy.</param>
        /// <returns></returns>
        private StrategyContext SelectStrategy(IList<StrategyContext> strategies, out DateTime udt)
        {
            // Start from MinValue so the fallbacks below can tell whether the switch assigned a
            // date.
            udt = DateTime.MinValue;

            // An index outside the list, or a null list, returns the control's own strategy with
            // the maturity date instead of indexing the list.
            if (CurrentStrategyIndex < 0 || strategies == null || CurrentStrategyIndex >= strategies.Count)
            {
                udt = calculator.Maturity;
                return strategy;
            }

            // Only indexes 0 to 3 map to a calculator date; a higher but valid index leaves udt at
            // MinValue and takes the fallbacks below.
            switch (CurrentStrategyIndex)
            {
                case 0:
                    udt = calculator.StartDate;
                    break;
                case 1:
                    udt = calculator.EndDate;
                    break;
                case 2:
                    udt = calculator.ValueDate;
                    break;
                case 3:
                    udt = calculator.Delivery;
                    break;
            }

            // Fallback chain: the calculator maturity first, then the current time, so the
            // returned date is never MinValue.
            if (udt == DateTime.MinValue)
                udt = calculator.Maturity;
            if (udt == DateTime.MinValue)
                udt = DateTime.Now;

            return strategies[CurrentStrategyIndex];
        }

        /// <summary>
        /// Gets the date to be shown in the chart.
        /// </summary>
        /// <param name="strategy"></param>
        /// <param name="udt">Requested date; used when set.</param>
        /// <param name="minDateTime">Fallback date.</param>
        private DateTime ResolveDate(StrategyContext strategy, DateTime udt, DateTime minDateTime)
        {
            if (strategy == null)
                return minDateTime;

            // A caller-supplied date takes priority; MinValue means "not set".
            if (udt != DateTime.MinValue)
                return udt;

            DateTime d = PayoffSettingsControl.GetAnalysisDate(strategy, 'ζ', 990);

            // Unbounded sentinel dates and dates already in the past are replaced by the fallback,
            // so the result is either the fallback or a future analysis date.
            if (d == DateTime.MinValue || d == DateTime.MaxValue)
                return minDateTime;
            if (d < DateTime.Now)
                return minDateTime;

            return d;
        }

        /// <summary>
        /// Calculates the graphics
        /// </summary>
        private void RebuildComparison()
        {
            try
            {
                ComparisonState newserie = new ComparisonState();
                newserie.Last = calculator.Strike;

                // Without a strike there is nothing to compare, so the rebuild stops and
                // sharedState keeps its previous value.
                if (double.IsNaN(newserie.Last))
                    return;

                List<StrategyContext> strategiesInThread = null;

                // Copy the contexts under the lock so the loop below works on a fixed list even if
                // strategyContexts changes meanwhile.
                lock (this)
                    strategiesInThread = new List<StrategyContext>(strategyContexts);

                DateTime now = DateTime.Now;
                DateTime expiry = calculator.ExpiryDate;

                // An unbounded expiry is replaced by the current time so the date math below stays
                // finite.
                if (expiry == DateTime.MinValue || expiry == DateTime.MaxValue)
                    expiry = DateTime.Now;

                DateTime maxDateTime = ResolveNearestExpiry(expiry, strategiesInThread);

                double ePrice = 0;

                // ePrice stays 0 when the strategy has no underlying; that skips the percentage
                // block further down.
                if (ctlXHistoryRiskReward.GetUnderlying(strategy, 386, 467) != null)
                    ePrice = ColorSettingsPanel.GetUnderlyingNetPrice(
                        ctlXHistoryRiskReward.GetUnderlying(strategy, 538, 587),
                        now,
                        maxDateTime,
                        PayoffTemplateControl.GetProfitLossValue(ctlXHistoryRiskReward.GetUnderlying(strategy, 679, 758), ProfitLossPrice.LAST, 477, 503),
                        596, 576);

                string onioinfo = ctlXHistoryRiskReward.InfoBarData.GetCurrencySymbol(strategy, 380, 'ŭ');

                // A monetary exchange, when present, overrides the strategy's own currency symbol
                // for every entry.
                if (ColorSettingsPanel.GetMonetaryExchangeInfo(strategy, 'Â', 244) != null)
                    onioinfo = PayoffColorSettingsPanel.GetCurrencySymbol(ColorSettingsPanel.GetMonetaryExchangeInfo(strategy, 'ù', 207), '͍', 838);

                // Each entry pairs the payoff at the strike now with the payoff at maxDateTime,
                // both taken at the same reference price.
                newserie.Style = new ComparisonEntry(
                    ctlXHistoryRiskReward.ComputePayoffAt(strategy, newserie.Last, now, ePrice, true, true, TradeSelection.ALL, true, true, 841, 858),
                    ctlXHistoryRiskReward.ComputePayoffAt(strategy, newserie.Last, maxDateTime, ePrice, true, true, TradeSelection.ALL, true, true, 580, 599),
                    onioinfo);

                newserie.Styles = null;

                if (strategiesInThread != null && strategiesInThread.Count > 0)
                {
                    newserie.Styles = new ComparisonEntry[strategiesInThread.Count];

                    int nex = 0;
                    // Contexts that are null or have no underlying are skipped; because nex only
                    // advances on a filled slot, skipped contexts leave the trailing slots of
                    // Styles null.
                    foreach (StrategyContext us in strategiesInThread)
                    {
                        if (us == null || ctlXHistoryRiskReward.GetUnderlying(us, 875, 826) == null)
                            continue;

                        newserie.Styles[nex++] = new ComparisonEntry(
                            ctlXHistoryRiskReward.ComputePayoffAt(us, newserie.Last, now, ePrice, true, true, TradeSelection.ALL, true, true, 236, 255),
                            ctlXHistoryRiskReward.ComputePayoffAt(us, newserie.Last, maxDateTime, ePrice, true, true, TradeSelection.ALL, true, true, 364, 383),
                            onioinfo);
                    }
                }

                newserie.Low = double.NaN;
                newserie.First = double.NaN;

                if (strategy != null)
                {
                    Underlying underlying = ctlXHistoryRiskReward.GetUnderlying(strategy, 606, 527);

                    if (underlying != null)
                    {
                        double referencePrice = ePrice;

                        // Requires a positive reference price to avoid dividing by zero. Example:
                        // Last 105 and ePrice 100 give a difference of 5, so Low is 5 percent and
                        // Index is 1.
                        if (referencePrice > double.Epsilon)
                        {
                            double difference = newserie.Last - referencePrice;
                            newserie.Low = difference * 100.0 / referencePrice;
                            newserie.Index = Math.Sign(difference);

                            var bars = PayoffColorSettingsPanel.GetHistoricalBars(underlying, 101, 110);
                            newserie.High = ctlSimplePayoff.ComputeSeriesMetric(bars, newserie.Low, expiry, maxDateTime, out newserie.Total);
                            // Count is only filled for BarSerie results and is 0 otherwise.
                            newserie.Count = bars is BarSerie ? frmPayoffTemplateSettings.GetBarSerieCount(bars, 109, 112) : 0;
                        }

                        object feed = frmPayoffTemplateSettings.GetSecurityDataFeed(underlying, 'χ', 'ϰ');

                        // The strike is rounded to the feed's tick only after Low has been
                        // computed from the unrounded value.
                        if (feed is IDataFeed && PayoffSettingsControl.ToSymbolSelection(underlying, 'θ', 898) != null)
                            newserie.Last = ((IDataFeed)feed).RoundTick(underlying.Symbol, newserie.Last);
                    }
                }

                // The background contrasts with the theme canvas: a bright canvas (luminance above
                // 127) gets dark colors and a dark canvas gets light ones.
                int luminance = calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor);

                newserie.Background = luminance > 127 ? Color.Black : Color.White;

                // Green or red is chosen only when a non-zero percentage exists; NaN or zero keeps
                // the neutral black or white.
                if (!double.IsNaN(newserie.Low) && Math.Abs(newserie.Low) > double.Epsilon)
                {
                    if (newserie.Low > 0)
                        newserie.Background = luminance > 127 ? Color.Green : Color.PaleGreen;
                    else
                        newserie.Background = luminance > 127 ? Color.Red : Color.Coral;
                }

                DateTime udt;
                // The selection uses the snapshot list, not the live field, so its index refers to
                // the same contexts as Styles.
                StrategyContext selected = SelectStrategy(strategiesInThread, out udt);
                newserie.Value = ctlSimplePayoff.ComputeStrategyValue(selected, newserie.Last);

                // The state must be stored before the message is posted, so that handling the
                // message finds the new snapshot.
                sharedState.Set(newserie);
                UIExtensions.PostMessage(HWND, 1027u, IntPtr.Zero, IntPtr.Zero);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Sets all values to their minimum when their range is narrower than twice the given space.
        /// </summary>
        /// <param name="yValues"></param>
        /// <param name="spaceBetweenPrices"></param>
        private static void SmoothSeries(ref double[] yValues, double spaceBetweenPrices)
        {
            if (yValues == null)
                return;
            int unDecimals = yValues.Length;
            if (unDecimals < 1)
                return;

            double max = yValues.Max();
            double min = yValues.Min();

            // If the spread is below two price steps, the whole series is flattened to its
            // minimum. Example: values {1.0, 1.2} with a step of 0.5 have a range of 0.2, which is
            // under 1.0, so both become 1.0. The length check above guarantees that index 0
            // exists.
            if ((max - min) < (2.0 * spaceBetweenPrices))
            {
                int cnt = 0;
                yValues[cnt] = min;
                ++cnt;
                while (cnt < unDecimals)
                {
                    yValues[cnt] = min;
                    ++cnt;
                }
            }
        }

        private static double InterpolateValue(double currentPrice, double minXAxes, double maxXAxes, double[] yValues)
        {
            try
            {
                // Any invalid range, empty array or price outside [minXAxes, maxXAxes] yields 0
                // rather than an exception.
                if (minXAxes > maxXAxes)
                    return 0;
                if (yValues == null)
                    return 0;
                if (yValues.Length < 1)
                    return 0;
                if (currentPrice < minXAxes)
                    return 0;
                if (currentPrice > maxXAxes)
                    return 0;


                double priceDifference = currentPrice - minXAxes;
                // The x-range is split into one bucket per y-value, and the nearest bucket index
                // is returned without blending neighbouring values.
                double spaceBetweenPrices = (maxXAxes - minXAxes) / yValues.Length;
                if (spaceBetweenPrices < double.Epsilon) 
                    return 0;

                double idx = priceDifference / spaceBetweenPrices;
                // Math.Round rounds halves to even. Example: a range of 0 to 10 with 5 values
                // gives a step of 2; a price of 5 gives an index of 2.5, which rounds to 2, and a
                // price of 10 gives 5, which the clamp below turns into 4.
                int unDecimals = (int)Math.Round(idx);

                if (unDecimals < 0)
                    unDecimals = 0;
                if (unDecimals >= yValues.Length)
                    unDecimals = yValues.Length - 1;

                return yValues[unDecimals];
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return 0;
            }
        }
    }
}
