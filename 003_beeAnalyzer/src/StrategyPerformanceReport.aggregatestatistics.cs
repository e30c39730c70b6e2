/*
 * Holds the per-series aggregate trade statistics of the strategy performance report and exposes
 * the entry under the current cursor position. InitializeAggregateStatistics gives every statistic
 * a fresh list, then fills all of them with the same number of placeholder entries, so one index
 * addresses the same slot in each list. Each AtCursor property reads its list at
 * CursorIndexProperty, or returns a helper-made placeholder when that index is -1. The lists must
 * be initialized before any property is read with a cursor index other than -1, and that index
 * must fall inside the filled range.
 */
using System;
using System.Collections.Generic;
using fenviLin;
using System.Windows.Forms;
using beeUI.Utils;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using beeScripts;
using NevronS = Nevron.Presentation;
using System.Windows.Forms.DataVisualization.Charting;
using beeHistoricalData;
using beeUI.Interfaces;
using System.IO.Compression;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
    public partial class StrategyPerformanceReport : IDisposable
    {
        /// <summary>
        /// Builds the storage for count slots. Every list created here is replaced by a new empty
        /// one, so entries from an earlier run are dropped. Code that computes the real figures is
        /// expected to overwrite these slots by index, not to append.
        /// </summary>
        private void InitializeAggregateStatistics(int count)
        {
            // Whole-trade figures: count, average, one standard deviation, the two values that
            // pair with it, and coefficient of variation.
            _Analysis_TotalTradeAnalysis_NumberOfTotalTrade = new List<double>();
            _Analysis_TotalTradeAnalysis_AverageTrade = new List<double>();
            _Analysis_TotalTradeAnalysis_1StdDeviationSTDEV = new List<double>();
            _Analysis_TotalTradeAnalysis_AvgTrade1STDEV_1Value = new List<double>();

            _Analysis_TotalTradeAnalysis_AvgTrade1STDEV_2Value = new List<double>();
            _Analysis_TotalTradeAnalysis_CoefficientOfVariation = new List<double>();
            // Run-up group; its field name starts with a lower-case prefix, unlike its neighbours,
            // and any code that touches it must use that exact spelling.
            _analysis_TotalTradeAnalysis_RUNUP_MaximumRunUP = new List<double>();
            _Analysis_TotalTradeAnalysis_RUNUP_AverageRunUp = new List<double>();

            _Analysis_TotalTradeAnalysis_RUNUP_1STDDeviation = new List<double>();
            // Date-valued statistics sit in List<DateTime> and are filled by a different helper
            // than the double lists.
            _Analysis_TotalTradeAnalysis_RUNUP_MaxRunUpDate = new List<DateTime>();
            _Analysis_TotalTradeAnalysis_RUNUP_AvgTrade1STDEV_1Value = new List<double>();
            _Analysis_TotalTradeAnalysis_RUNUP_AvgTrade1STDEV_2Value = new List<double>();

            _Analysis_TotalTradeAnalysis_RUNUP_CoefficentOfVariation = new List<double>();
            // Drawdown group, laid out the same way as the run-up group: maximum, average,
            // deviation, date, the two paired values and coefficient of variation.
            _Analysis_TotalTradeAnalysis_DrawDown_MaximumDrawDown = new List<double>();
            _Analysis_TotalTradeAnalysis_DrawDown_AverageDrawDown = new List<double>();
            _Analysis_TotalTradeAnalysis_DrawDown_1StdDeviationSTDEV = new List<double>();

            _Analysis_TotalTradeAnalysis_DrawDown_MaxDrawdownDate = new List<DateTime>();
            _Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1STDEV_1Value = new List<double>();
            _Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1STDEV_2Value = new List<double>();
            _Analysis_TotalTradeAnalysis_DrawDown_CoefficientOfVariation = new List<double>();

            // Reward-to-risk ratios, each comparing net or adjusted net profit against the largest
            // loss or the maximum drawdown.
            _Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitLargestLoss = new List<double>();
            _Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitLargestLoss = new List<double>();
            _Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitMaxDrawDown = new List<double>();
            _Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitMaxDrawDown = new List<double>();

            // Outlier counts and profit or loss, kept separately for positive, negative and
            // combined outliers.
            _Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliers_TotalTrades = new List<double>();
            _Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliers_ProfitLoss = new List<double>();
            _Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliers_TotalTrades = new List<double>();
            _Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliers_ProfitLoss = new List<double>();

            _Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliers_TotalTrades = new List<double>();
            _Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliers_ProfitLoss = new List<double>();

            // The loop runs from 0 to lastIndex inclusive, so each list gets exactly count
            // entries: count 3 gives indices 0, 1 and 2. When count is 0 or negative, lastIndex is
            // below 0, the loop never runs and every list stays empty.
            int lastIndex = count - 1;

            for (int index = 0; index <= lastIndex; index++)
            {
                // Each double slot is seeded from GetNotANumberDouble with a pair of integer
                // arguments that differs from field to field; the arguments are passed as given.
                _Analysis_TotalTradeAnalysis_NumberOfTotalTrade.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(709, 666));
                _Analysis_TotalTradeAnalysis_AverageTrade.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(630, 553));
                _Analysis_TotalTradeAnalysis_1StdDeviationSTDEV.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(493, 434));
                _Analysis_TotalTradeAnalysis_AvgTrade1STDEV_1Value.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(87, 8));
                _Analysis_TotalTradeAnalysis_AvgTrade1STDEV_2Value.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(686, 753));
                _Analysis_TotalTradeAnalysis_CoefficientOfVariation.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(990, 897));

                _analysis_TotalTradeAnalysis_RUNUP_MaximumRunUP.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(607, 512));
                _Analysis_TotalTradeAnalysis_RUNUP_AverageRunUp.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(483, 444));
                _Analysis_TotalTradeAnalysis_RUNUP_1STDDeviation.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(568, 615));
                // Date slots come from GetNotANumberDATETIME, which takes an integer and a char
                // instead of two integers.
                _Analysis_TotalTradeAnalysis_RUNUP_MaxRunUpDate.Add(FORM_AggregateChart_GANTT_Settings.GetNotANumberDATETIME(442, 'ǽ'));
                _Analysis_TotalTradeAnalysis_RUNUP_AvgTrade1STDEV_1Value.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(374, 297));
                _Analysis_TotalTradeAnalysis_RUNUP_AvgTrade1STDEV_2Value.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(543, 576));
                _Analysis_TotalTradeAnalysis_RUNUP_CoefficentOfVariation.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(660, 715));

                _Analysis_TotalTradeAnalysis_DrawDown_MaximumDrawDown.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(682, 757));
                _Analysis_TotalTradeAnalysis_DrawDown_AverageDrawDown.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(185, 230));
                _Analysis_TotalTradeAnalysis_DrawDown_1StdDeviationSTDEV.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(973, 914));
                _Analysis_TotalTradeAnalysis_DrawDown_MaxDrawdownDate.Add(FORM_AggregateChart_GANTT_Settings.GetNotANumberDATETIME(91, '\u001C'));
                _Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1STDEV_1Value.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(682, 757));
                _Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1STDEV_2Value.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(962, 925));
                // From this field onward the seed is the argument-free
                // fenviLin.Tools.GetNotANumberDouble.
                _Analysis_TotalTradeAnalysis_DrawDown_CoefficientOfVariation.Add(fenviLin.Tools.GetNotANumberDouble());

                _Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitLargestLoss.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitLargestLoss.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitMaxDrawDown.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitMaxDrawDown.Add(fenviLin.Tools.GetNotANumberDouble());

                _Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliers_TotalTrades.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliers_ProfitLoss.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliers_TotalTrades.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliers_ProfitLoss.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliers_TotalTrades.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliers_ProfitLoss.Add(fenviLin.Tools.GetNotANumberDouble());

                // This list is not recreated above, so each call appends count further entries
                // after any it already holds instead of starting from an empty list.
                _Analysis_StrategyAnalysis_NetProfit.Add(fenviLin.Tools.GetNotANumberDouble());
            }
        }

        /// <summary>
        /// Every AtCursor property follows one pattern: a cursor index of -1 yields a placeholder,
        /// and any other index is read straight from the matching list.
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliersProfitLoss
        {
            get
            {
                // No range check is made here; an index that is not -1 and lies outside 0 to
                // count-1 makes the list indexer throw ArgumentOutOfRangeException.
                if (CursorIndexProperty != -1)
                    return _Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliers_ProfitLoss[CursorIndexProperty];

                // The placeholder comes from a new helper call each time, not from the list, so it
                // is returned even when the lists are empty.
                return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(769, 862);
            }
        }

        /// <summary>
        /// Combined outlier trade count at the cursor, read from the list that the profit-or-loss
        /// property above pairs with.
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliersTotalTrades
        {
            get
            {
                if (CursorIndexProperty != -1)
                    return _Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliers_TotalTrades[CursorIndexProperty];

                return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(980, 907);
            }
        }

        /// <summary>
        /// Negative-outlier profit or loss at the cursor, with its own helper arguments for the
        /// no-cursor case.
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliersProfitLoss
        {
            get
            {
                if (CursorIndexProperty != -1)
                    return _Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliers_ProfitLoss[CursorIndexProperty];

                return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(182, 233);
            }
        }

        /// <summary>
        /// Negative-outlier trade count at the cursor.
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliersTotalTrades
        {
            get
            {
                if (CursorIndexProperty != -1)
                    return _Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliers_TotalTrades[CursorIndexProperty];

                return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(579, 540);
            }
        }

        /// <summary>
        /// Positive-outlier profit or loss at the cursor.
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliersProfitLoss
        {
            get
            {
                if (CursorIndexProperty != -1)
                    return _Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliers_ProfitLoss[CursorIndexProperty];

                return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(338, 269);
            }
        }

        /// <summary>
        /// Positive-outlier trade count at the cursor.
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliersTotalTrades
        {
            get
            {
                if (CursorIndexProperty != -1)
                    return _Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliers_TotalTrades[CursorIndexProperty];

                return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(343, 264);
            }
        }

        /// <summary>
        /// Adjusted net profit over maximum drawdown at the cursor.
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitMaxDrawDown
        {
            get
            {
                if (CursorIndexProperty != -1)
                    return _Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitMaxDrawDown[CursorIndexProperty];

                return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(714, 661);
            }
        }

        /// <summary>
        /// Net profit over maximum drawdown at the cursor.
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitMaxDrawDown
        {
            get
            {
                if (CursorIndexProperty != -1)
                    return _Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitMaxDrawDown[CursorIndexProperty];

                return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(640, 735);
            }
        }

        /// <summary>
        /// Adjusted net profit over largest loss at the cursor.
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitLargestLoss
        {
            get
            {
                if (CursorIndexProperty != -1)
                    return _Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitLargestLoss[CursorIndexProperty];

                return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(656, 719);
            }
        }

        /// <summary>
        /// Net profit over largest loss at the cursor.
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitLargestLoss
        {
            get
            {
                if (CursorIndexProperty != -1)
                    return _Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitLargestLoss[CursorIndexProperty];

                return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(955, 996);
            }
        }

        /// <summary>
        /// Drawdown coefficient of variation at the cursor; before the lists are filled with real
        /// figures it returns the seed from InitializeAggregateStatistics.
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_DrawDown_CoefficientOfVariation
        {
            get
            {
                if (CursorIndexProperty != -1)
                    return _Analysis_TotalTradeAnalysis_DrawDown_CoefficientOfVariation[CursorIndexProperty];

                return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(330, 277);
            }
        }

        /// <summary>
        /// Unlike the others, this property reads no list of its own. It joins two other cursor
        /// properties into text and converts the result back into one number.
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1Stdev_1_AND_2Value
        {
            get
            {
                // The -1 test guards both inner reads, which apply the same index rule to their
                // own lists.
                if (CursorIndexProperty != -1)
                {
                    // The second value is turned into text first, so it ends up on the left of the
                    // separator and the first value on the right.
                    string stdev2Text = AtCursor_Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1Stdev2Value.ToString();
                    // The separator text is produced by a helper call; its result is used as
                    // returned.
                    string separator = BackTestresult_Example.Ⴀ(1975287641, 8, 0, 14);
                    // ToString here uses the current culture, so the decimal mark in both pieces
                    // follows the thread's culture settings.
                    string stdev1Text = AtCursor_Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1Stdev1Value.ToString();

                    return Conversions.ToDouble(BackTestReport_ChartDotNet.TagPerPoints.Concat<string, string, string>(stdev2Text, separator, stdev1Text, 'ǉ', 'Ƽ'));
                }

                // With no cursor position the inner properties are never read, and a placeholder
                // is returned directly.
                return BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNotANumberDouble(677, 762);
            }
        }
    }
}
