/*
 * Picks the analysis date for the comparison payoff chart. With no preferred date set, it takes
 * the earliest date, from up to four compared strategies plus the control's own strategy, that
 * falls at least 10 minutes after the default. Otherwise it uses the preferred date, but never one
 * earlier than the default. An unusable result falls back to the default.
 */
namespace IxroLio.Payoff
{
    using System;
    using System.Collections.Generic;
    using galdaLio;
    using IxroLio.UI;

    /// <summary>
    /// Creazione di un grafico comparativo.
    /// </summary>
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        /// <summary>
        /// Bests the analysis day.
        /// </summary>
        /// <param name="strategyDefaultAnalysis">The strategy default analysis.</param>
        /// <param name="strategies">The available strategies.</param>
        /// <returns>System.DateTime.</returns>
        private System.DateTime GetBestAnalysisDay(System.DateTime strategyDefaultAnalysis, List<StrategyContext> strategies)
        {
            // MaxValue means no candidate yet, so any real date wins the minimum comparison below.
            DateTime result = DateTime.MaxValue;

            if (PreferredAnalysisDate == DateTime.MinValue)
            {
                // Slots 0-3 hold the compared strategies and slot 4 holds this control's strategy.
                // Slots that are never filled keep DateTime.MinValue and are skipped.
                var dates = new DateTime[5];

                // With fewer than four strategies in the list, none of them are read.
                if (strategies != null && strategies.Count >= 4)
                {
                    for (var i = 0; i < 4; i++)
                    {
                        dates[i] = strategies[i] != null ? frmPayoffTemplateSettings.ႭႣ(strategies[i], strategyDefaultAnalysis, 244, 174) : DateTime.MinValue;
                    }
                }

                dates[4] = frmPayoffTemplateSettings.ႭႣ(strategy, strategyDefaultAnalysis, 613, 575);

                foreach (var date in dates)
                {
                    // skip the unused strategies
                    if (date == DateTime.MinValue)
                    {
                        continue;
                    }

                    // skip the dates too close to the default analysis
                    if ((date - strategyDefaultAnalysis).TotalMinutes < 10)
                    {
                        continue;
                    }

                    if (date < result)
                    {
                        result = date;
                    }
                }
            }
            else
            {
                result = PreferredAnalysisDate;

                if (result < strategyDefaultAnalysis)
                {
                    result = strategyDefaultAnalysis;
                }
            }

            // The default is returned when no candidate survived or the result falls before 1970.
            if (result == DateTime.MaxValue)
            {
                return strategyDefaultAnalysis;
            }

            if (result == DateTime.MinValue)
            {
                return strategyDefaultAnalysis;
            }

            if (result.Year < 1970)
            {
                return strategyDefaultAnalysis;
            }

            return result;
        }
    }
}
