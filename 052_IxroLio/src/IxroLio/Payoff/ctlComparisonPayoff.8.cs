/*
 * Builds a comparison snapshot for the payoff control and passes it on. ComputeComparison
 * evaluates the main strategy at a start date and at a comparison date, does the same for each
 * entry of j.Ⴀ, and works out the percentage gap between results.Ⴍ and a cost taken from the
 * strategy's Underlying. It then picks a text color from the canvas luminance and the sign of that
 * gap, stores the object with Ⴓ.Set and posts message 1027. An exception raised before Ⴓ.Set is
 * logged and nothing is stored. FlattenSmallRange and LookupBucket are static numeric helpers, and
 * GetSelectedStrategy returns the context and date chosen by CurrentStrategyIndex.
 */
#nullable disable

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using zalneBex;
using galdaLio;
using beeUI;
using DataFeed;
using IxroLio.Payoff.Controls;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;

namespace IxroLio.Payoff;

public partial class ctlComparisonPayoff : IxroLio.UI.AbstractPartControl
{
    private void ComputeComparison()
    {
        try
        {
            ႨႤႭ results = new();
            results.Ⴍ = ႷႠ.ႭႠ();
            // When this check on the first value holds, the method returns with nothing stored and
            // no message posted.
            if (global::ႳႨ.ႼႥ.Ⴀ(results.Ⴍ, 797, '\u0327'))
            {
                return;
            }

            List<StrategyContext> context;
            // The entries are copied under a lock on this control, so the later lookup in
            // GetSelectedStrategy works on a fixed copy.
            lock (this)
            {
                context = new List<StrategyContext>(j.Ⴀ);
            }

            DateTime startDate = ctlCombinedPayoff.Ⴀ(698, 657);
            DateTime plotUntil = ႷႠ.ႭႷ();
            // When this test against DateTime.MinValue or DateTime.MaxValue passes, plotUntil is
            // replaced by a fallback date.
            if (ctlChartsCompound.ႭႳ(plotUntil, DateTime.MinValue, 46, 69) || ctlChartsCompound.ႭႳ(plotUntil, DateTime.MaxValue, 526, 613))
            {
                plotUntil = ctlCombinedPayoff.Ⴀ(43, 0);
            }

            DateTime compareDate = ႣႼ(plotUntil, context);
            double startCost = 0.0;
            double compareCost = 0.0;
            // Both costs stay 0.0 when this lookup yields null. The start cost passes startDate
            // for both dates, while the compare cost spans startDate to compareDate.
            if (ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 885, '\u0314') is not null)
            {
                startCost = ctlChartsCompound.ႭႰ<Underlying>(ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 112, '\u0011'), startDate, startDate, global::ႳႨ.ႭႼ.ႳႥ<Security>(ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 431, 'ǎ'), ProfitLossPrice.Last, 567, 'ɂ'), '˘', 'ˉ');
                compareCost = ctlChartsCompound.ႭႰ<Underlying>(ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 224, '\u0081'), startDate, compareDate, global::ႳႨ.ႭႼ.ႳႥ<Security>(ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 453, 'Ƥ'), ProfitLossPrice.Last, 210, '§'), 'B', 'S');
            }

            // The currency name comes from the strategy unless StrategyMonetaryExchangeInfo is
            // present. The "as string" casts below turn any non-string value into null.
            object currencyName = global::ႳႨ.ႼႰ.ႥႰ<StrategyContext>(strategy, 'ɣ', 'ȉ');
            if (ctlCombinedPayoff.ႠႤ<StrategyContext>(strategy, '\u0008', 47) is not null)
            {
                currencyName = global::ႳႨ.ႼႥ.ႤႰ<StrategyMonetaryExchangeInfo>(ctlCombinedPayoff.ႠႤ<StrategyContext>(strategy, 'ϱ', 982), 913, 983);
            }

            // Pairs the evaluation at startDate with the one at compareDate, using
            // TradeSelection.All and the same flags for both.
            results.av = new ႨႤႣ(
                global::ႳႨ.ႭႰ.ႰႥ<StrategyContext>(strategy, results.Ⴍ, startDate, startCost, true, true, TradeSelection.All, true, true, 696, 'ʀ'),
                global::ႳႨ.ႭႰ.ႰႥ<StrategyContext>(strategy, results.Ⴍ, compareDate, compareCost, true, true, TradeSelection.All, true, true, 1009, 'ω'),
                currencyName as string);

            results.aw = null;
            if (j.Ⴀ != null && j.Ⴀ.Count > 0)
            {
                // The array is sized to the full count, but index advances only for evaluated
                // items. For example, with three entries and the middle one skipped, slots 0 and 1
                // are filled and slot 2 stays null.
                results.aw = new ႨႤႣ[j.Ⴀ.Count];
                int index = 0;
                foreach (StrategyContext item in j.Ⴀ)
                {
                    if (item is null || ctlXHistoryRiskReward.ႰႨ<StrategyContext>(item, 861, '\u033C') is null)
                    {
                        continue;
                    }

                    // A single last price serves as the price for both of this item's costs.
                    double price = global::ႳႨ.ႭႼ.ႳႥ<Security>(ctlXHistoryRiskReward.ႰႨ<StrategyContext>(item, 744, 'ʉ'), ProfitLossPrice.Last, 824, '\u034D');
                    double itemStartCost = ctlChartsCompound.ႭႰ<Underlying>(ctlXHistoryRiskReward.ႰႨ<StrategyContext>(item, 47, 'N'), startDate, startDate, price, 'ʑ', 'ʀ');
                    double itemCompareCost = ctlChartsCompound.ႭႰ<Underlying>(ctlXHistoryRiskReward.ႰႨ<StrategyContext>(item, 781, '\u036C'), startDate, compareDate, price, 'Ϯ', 'Ͽ');
                    results.aw[index++] = new ႨႤႣ(
                        global::ႳႨ.ႭႰ.ႰႥ<StrategyContext>(item, results.Ⴍ, startDate, itemStartCost, true, true, TradeSelection.All, true, true, 527, 'ȷ'),
                        global::ႳႨ.ႭႰ.ႰႥ<StrategyContext>(item, results.Ⴍ, compareDate, itemCompareCost, true, true, TradeSelection.All, true, true, 208, 'è'),
                        currencyName as string);
                }
            }

            // NaN means there is no comparison. It remains NaN when the strategy has no Underlying
            // or when the cost is not above double.Epsilon, which also keeps the division below
            // away from zero.
            results.Ⴐ = double.NaN;
            results.Ⴅ = double.NaN;
            if (strategy is not null && ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 44, 'M') is Underlying underlying)
            {
                double underlyingCost = ctlChartsCompound.ႭႰ<Underlying>(underlying, plotUntil, compareDate, global::ႳႨ.ႭႼ.ႳႥ<Security>(underlying, ProfitLossPrice.Last, 424, 'ǝ'), 'Ǆ', 'Ǖ');
                if (underlyingCost > double.Epsilon)
                {
                    double difference = results.Ⴍ - underlyingCost;
                    // For example, with a value of 110 and a cost of 100, the difference is 10 and
                    // the percentage is 10.
                    results.Ⴐ = difference * 100.0 / underlyingCost;
                    results.Ⴈ = ctlXHistoryRiskReward.ႤႰ(difference, 'Ⱦ', 611);
                    BarSerieInterface bars = global::ႳႨ.ႭႷ.ႥႭ<Underlying>(underlying, '˧', 758);
                    results.Ⴃ = ctlSimplePayoff.ႼႤ(bars as BarSerie, results.Ⴐ, plotUntil, compareDate, out results.Ⴀ);
                    // The count is 0 when no bar series is returned.
                    results.at = bars != null ? bars.Count : 0;
                }

                if (underlying.DataFeed is IDataFeed feed && underlying.Symbol != null)
                {
                    // Tick rounding happens after the percentage is computed, so the percentage
                    // uses the unrounded value.
                    results.Ⴍ = feed.RoundTick(underlying.Symbol, results.Ⴍ);
                }
            }

            var colors = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            int luminance = calneVo.Extensions.Luminance(colors.CanvasColor);
            // Luminance above 127 takes black text and anything lower takes white. A nonzero
            // percentage then swaps in green shades for gains and red or coral for losses.
            results.Ⴄ = luminance > 127 ? Color.Black : Color.White;
            if (!double.IsNaN(results.Ⴐ) && Math.Abs(results.Ⴐ) > double.Epsilon)
            {
                if (results.Ⴐ > 0.0)
                {
                    results.Ⴄ = luminance > 127 ? Color.Green : Color.PaleGreen;
                }
                else
                {
                    results.Ⴄ = luminance > 127 ? Color.Red : Color.Coral;
                }
            }

            StrategyContext selected = GetSelectedStrategy(context, out _);
            results.au = ctlSimplePayoff.ႼႷ(selected, results.Ⴍ);
            // Results are stored before message 1027 is posted to HWND.
            Ⴓ.Set(results);
            UIExtensions.PostMessage(HWND, 1027u, IntPtr.Zero, IntPtr.Zero);
        }
        catch (Exception exception)
        {
            Logger.Iceberg.Error(exception);
        }
    }

    /// <summary>
    /// A null or empty array is left unchanged. Otherwise every element becomes the minimum when
    /// the value derived from max minus min is below twice the tolerance.
    /// </summary>
    private static void FlattenSmallRange(ref double[] values, double tolerance)
    {
        if (values == null || values.Length < 1)
        {
            return;
        }

        double maximum = values.Max();
        double minimum = values.Min();
        if (ctlXHistoryRiskReward.ႰႰ(maximum - minimum, 379, 'ŝ') < 2.0 * tolerance)
        {
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = minimum;
            }
        }
    }

    /// <summary>
    /// Returns 0.0 for a null or empty bucket array, an inverted range, a value outside [minimum,
    /// maximum], a step below double.Epsilon, or any exception.
    /// </summary>
    private static double LookupBucket(double value, double minimum, double maximum, double[] buckets)
    {
        double result;
        try
        {
            if (minimum > maximum || buckets == null || buckets.Length < 1 || value < minimum || value > maximum)
            {
                return 0.0;
            }

            double offset = value - minimum;
            // Example: minimum 0, maximum 10 and five buckets give a step of 2, so a value of 7
            // gives a ratio of 3.5.
            double step = (maximum - minimum) / buckets.Length;
            if (step < double.Epsilon)
            {
                return 0.0;
            }

            int index = (int)global::ႳႨ.ႼႤ.ႠႰ(offset / step, 355, 285);
            // Clamping keeps the index inside the array. A value equal to maximum gives a ratio of
            // 5.0 in that example, which would point past the last of five buckets.
            if (index < 0)
            {
                index = 0;
            }

            if (index >= buckets.Length)
            {
                index = buckets.Length - 1;
            }

            result = buckets[index];
        }
        catch (Exception exception)
        {
            ctlPayoffTemplateOpenInterest.ႠႤ('Ǎ', 467).Error(exception);
            result = 0.0;
        }

        return result;
    }

    /// <summary>
    /// With a null list or an index outside it, the method returns the strategy field and a date
    /// from ႷႠ.ႭႼ. Otherwise it returns contexts[CurrentStrategyIndex].
    /// </summary>
    private StrategyContext GetSelectedStrategy(IList<StrategyContext> contexts, out DateTime date)
    {
        date = DateTime.MinValue;
        if (CurrentStrategyIndex < 0 || contexts == null || CurrentStrategyIndex >= contexts.Count)
        {
            date = ႷႠ.ႭႼ();
            return strategy;
        }

        // Indexes 0 to 3 each read their own ႷႠ date. For higher indexes the date stays
        // DateTime.MinValue and falls through to the fallbacks below.
        switch (CurrentStrategyIndex)
        {
            case 0:
                date = ႷႠ.ႳႤ();
                break;
            case 1:
                date = ႷႠ.ႳႰ();
                break;
            case 2:
                date = ႷႠ.ႳႷ();
                break;
            case 3:
                date = ႷႠ.ႳႼ();
                break;
        }

        // The fallbacks apply in order: first ႷႠ.ႭႼ, then ctlCombinedPayoff.Ⴀ if the MinValue
        // check still passes.
        if (ctlChartsCompound.ႭႳ(date, DateTime.MinValue, 1017, 914))
        {
            date = ႷႠ.ႭႼ();
        }

        if (ctlChartsCompound.ႭႳ(date, DateTime.MinValue, 107, 0))
        {
            date = ctlCombinedPayoff.Ⴀ(377, 338);
        }

        return contexts[CurrentStrategyIndex];
    }
}
