/*
 * Holds per-index strategy report values as lists of doubles and dates, exposed through
 * pass-through properties and cursor-indexed getters. Each property hands out and replaces the
 * list reference itself, so a caller that edits a returned list changes the report's own state.
 * AddParameters must run first. It allocates twenty-six StrategyAnalysis lists and fills each with
 * Capacity entries: sixteen start at 0.0 and ten start at the value from
 * fenviLin.Tools.GetNotANumberDouble. The AtCursorIndex getters then read one element from the
 * matching list at CursorIndexProperty. A cursor of -1 makes them return that same not-a-number
 * value instead of indexing.
 */
using fenviLin;
using System;
using System.Collections.Generic;

namespace beeAnalyzer
{

    public partial class StrategyPerformanceReport : IDisposable
    {
        #region Proprietà

        /// <summary>
        /// Returns the stored list itself, not a copy, so callers share it with the report. The
        /// setter replaces the reference and accepts null unchanged. AddParameters leaves this
        /// backing field and the other TotalTradeAnalysis fields untouched, so their contents are
        /// whatever was last assigned to them.
        /// </summary>
        public List<double> Analysis_TotalTradeAnalysis_Runup_1StdDeviation
        {
            get { return _Analysis_TotalTradeAnalysis_RUNUP_1STDDeviation; }
            set { _Analysis_TotalTradeAnalysis_RUNUP_1STDDeviation = value; }
        }

        /// <summary>
        /// Date-valued list under the same pass-through rule. A list assigned here is not checked
        /// against the length of any double list in this group, so matching counts is up to the
        /// caller.
        /// </summary>
        public List<DateTime> Analysis_TotalTradeAnalysis_Runup_MaxRunUpDate
        {
            get { return _Analysis_TotalTradeAnalysis_RUNUP_MaxRunUpDate; }
            set { _Analysis_TotalTradeAnalysis_RUNUP_MaxRunUpDate = value; }
        }

        /// <summary>
        /// Same pass-through as the other run-up properties: get returns the shared list, and set
        /// swaps the reference.
        /// </summary>
        public List<double> Analysis_TotalTradeAnalysis_Runup_AvgTrade1Stdev1Value
        {
            get { return _Analysis_TotalTradeAnalysis_RUNUP_AvgTrade1STDEV_1Value; }
            set { _Analysis_TotalTradeAnalysis_RUNUP_AvgTrade1STDEV_1Value = value; }
        }

        public List<double> Analysis_TotalTradeAnalysis_Runup_AvgTrade1Stdev2Value
        {
            get { return _Analysis_TotalTradeAnalysis_RUNUP_AvgTrade1STDEV_2Value; }
            set { _Analysis_TotalTradeAnalysis_RUNUP_AvgTrade1STDEV_2Value = value; }
        }

        public List<double> Analysis_TotalTradeAnalysis_Runup_CoefficentOfVariation
        {
            get { return _Analysis_TotalTradeAnalysis_RUNUP_CoefficentOfVariation; }
            set { _Analysis_TotalTradeAnalysis_RUNUP_CoefficentOfVariation = value; }
        }

        /// <summary>
        /// DrawDown properties follow the same pattern as the run-up group, each bound one-to-one
        /// to its own backing field.
        /// </summary>
        public List<double> Analysis_TotalTradeAnalysis_DrawDown_MaximumDrawDown
        {
            get { return _Analysis_TotalTradeAnalysis_DrawDown_MaximumDrawDown; }
            set { _Analysis_TotalTradeAnalysis_DrawDown_MaximumDrawDown = value; }
        }

        public List<double> Analysis_TotalTradeAnalysis_DrawDown_AverageDrawDown
        {
            get { return _Analysis_TotalTradeAnalysis_DrawDown_AverageDrawDown; }
            set { _Analysis_TotalTradeAnalysis_DrawDown_AverageDrawDown = value; }
        }

        public List<double> Analysis_TotalTradeAnalysis_DrawDown_1StdDeviationStdev
        {
            get { return _Analysis_TotalTradeAnalysis_DrawDown_1StdDeviationSTDEV; }
            set { _Analysis_TotalTradeAnalysis_DrawDown_1StdDeviationSTDEV = value; }
        }

        /// <summary>
        /// Second DateTime list in this group. Like the run-up date list, its length is not tied by
        /// this code to any double list.
        /// </summary>
        public List<DateTime> Analysis_TotalTradeAnalysis_DrawDown_MaxDrawdownDate
        {
            get { return _Analysis_TotalTradeAnalysis_DrawDown_MaxDrawdownDate; }
            set { _Analysis_TotalTradeAnalysis_DrawDown_MaxDrawdownDate = value; }
        }

        public List<double> Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1Stdev1Value
        {
            get { return _Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1STDEV_1Value; }
            set { _Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1STDEV_1Value = value; }
        }

        public List<double> Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1Stdev2Value
        {
            get { return _Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1STDEV_2Value; }
            set { _Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1STDEV_2Value = value; }
        }

        public List<double> Analysis_TotalTradeAnalysis_DrawDown_CoefficientOfVariation
        {
            get { return _Analysis_TotalTradeAnalysis_DrawDown_CoefficientOfVariation; }
            set { _Analysis_TotalTradeAnalysis_DrawDown_CoefficientOfVariation = value; }
        }

        /// <summary>
        /// RewardRiskRatios properties store whatever list is assigned. Nothing here computes or
        /// checks the ratio values they hold.
        /// </summary>
        public List<double> Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitLargestLoss
        {
            get { return _Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitLargestLoss; }
            set { _Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitLargestLoss = value; }
        }

        public List<double> Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitLargestLoss
        {
            get { return _Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitLargestLoss; }
            set { _Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitLargestLoss = value; }
        }

        public List<double> Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitMaxDrawDown
        {
            get { return _Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitMaxDrawDown; }
            set { _Analysis_TotalTradeAnalysis_RewardRiskRatios_NetProfitMaxDrawDown = value; }
        }

        public List<double> Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitMaxDrawDown
        {
            get { return _Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitMaxDrawDown; }
            set { _Analysis_TotalTradeAnalysis_RewardRiskRatios_AdjNetProfitMaxDrawDown = value; }
        }

        /// <summary>
        /// The OutlierTrades counts are kept as List&lt;double&gt; rather than an integer list, so
        /// callers must convert them if they need whole trade counts.
        /// </summary>
        public List<double> Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliers_TotalTrades
        {
            get { return _Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliers_TotalTrades; }
            set { _Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliers_TotalTrades = value; }
        }

        public List<double> Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliers_ProfitLoss
        {
            get { return _Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliers_ProfitLoss; }
            set { _Analysis_TotalTradeAnalysis_OutlierTrades_PositiveOutliers_ProfitLoss = value; }
        }

        public List<double> Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliers_TotalTrades
        {
            get { return _Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliers_TotalTrades; }
            set { _Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliers_TotalTrades = value; }
        }

        public List<double> Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliers_ProfitLoss
        {
            get { return _Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliers_ProfitLoss; }
            set { _Analysis_TotalTradeAnalysis_OutlierTrades_NegativeOutliers_ProfitLoss = value; }
        }

        /// <summary>
        /// TotalOutliers lists are separate fields. Nothing in this code derives them from the
        /// positive and negative outlier lists, so keeping them consistent is the caller's job.
        /// </summary>
        public List<double> Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliers_TotalTrades
        {
            get { return _Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliers_TotalTrades; }
            set { _Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliers_TotalTrades = value; }
        }

        public List<double> Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliers_ProfitLoss
        {
            get { return _Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliers_ProfitLoss; }
            set { _Analysis_TotalTradeAnalysis_OutlierTrades_TotalOutliers_ProfitLoss = value; }
        }

        #endregion

        #region Funzioni

        /// <summary>
        /// Rebuilds every StrategyAnalysis list from scratch at the given length. Any earlier lists
        /// and their values are dropped, so calling it again resets all results. Capacity sets both
        /// the initial capacity and the final element count. A negative Capacity makes the List
        /// constructor throw ArgumentOutOfRangeException before any list is replaced past that
        /// point.
        /// </summary>
        private void AddParameters(int Capacity)
        {
            int I;
            int LastIndex;

            // Fresh lists are allocated instead of cleared, so references handed out earlier keep
            // pointing at the old lists.
            _Analysis_StrategyAnalysis_NetProfit = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_GrossProfit = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_GrossLoss = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_PercProfitable = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_RationAvgVsWinLoss = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_AnnualRateOfReturn = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_ReturnOnInitialCapital = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_ReturnOnMaxDrawdown = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_BuyHoldReturn = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_CumulativeReturn = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_AdjustedNetProfit = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_AdjustedGrossProfit = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_AdjustedGrossLoss = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_OpenPosition = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_InterestEarned = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_CommissionPaid = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_ProfitFactor = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_AdjystedProfitFactor = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_SharpeRatio = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_ReturnRetracementRatio = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_KRatio = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_RINAIndex = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_PercentInTheMarket = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_SelectNetProfit = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_SelectGrossProfit = new List<double>(Capacity);
            _Analysis_StrategyAnalysis_SelectGrossLoss = new List<double>(Capacity);


            LastIndex = Capacity - 1;
            for (I = 0; I <= LastIndex; I++)
            {
                // These sixteen lists start at 0.0, so an index that is never computed reads as
                // zero.
                _Analysis_StrategyAnalysis_NetProfit.Add(0.0);
                _Analysis_StrategyAnalysis_GrossProfit.Add(0.0);
                _Analysis_StrategyAnalysis_GrossLoss.Add(0.0);
                _Analysis_StrategyAnalysis_PercProfitable.Add(0.0);
                _Analysis_StrategyAnalysis_RationAvgVsWinLoss.Add(0.0);
                _Analysis_StrategyAnalysis_AnnualRateOfReturn.Add(0.0);
                _Analysis_StrategyAnalysis_ReturnOnInitialCapital.Add(0.0);
                _Analysis_StrategyAnalysis_ReturnOnMaxDrawdown.Add(0.0);
                _Analysis_StrategyAnalysis_BuyHoldReturn.Add(0.0);
                _Analysis_StrategyAnalysis_CumulativeReturn.Add(0.0);
                _Analysis_StrategyAnalysis_AdjustedNetProfit.Add(0.0);
                _Analysis_StrategyAnalysis_AdjustedGrossProfit.Add(0.0);
                _Analysis_StrategyAnalysis_AdjustedGrossLoss.Add(0.0);
                _Analysis_StrategyAnalysis_OpenPosition.Add(0.0);
                _Analysis_StrategyAnalysis_InterestEarned.Add(0.0);
                _Analysis_StrategyAnalysis_CommissionPaid.Add(0.0);
                // The last ten lists start at the GetNotANumberDouble value instead of zero. An
                // index left unset then reads the same as the cursor -1 case in the getters below,
                // rather than a plausible 0.0.
                _Analysis_StrategyAnalysis_ProfitFactor.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_StrategyAnalysis_AdjystedProfitFactor.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_StrategyAnalysis_SharpeRatio.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_StrategyAnalysis_ReturnRetracementRatio.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_StrategyAnalysis_KRatio.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_StrategyAnalysis_RINAIndex.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_StrategyAnalysis_PercentInTheMarket.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_StrategyAnalysis_SelectNetProfit.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_StrategyAnalysis_SelectGrossProfit.Add(fenviLin.Tools.GetNotANumberDouble());
                _Analysis_StrategyAnalysis_SelectGrossLoss.Add(fenviLin.Tools.GetNotANumberDouble());
            }
        }

        /// <summary>
        /// Reads the current cursor's entry from the list AddParameters built. CursorIndexProperty
        /// must be -1 or between 0 and Capacity - 1. Any other value, including other negatives,
        /// makes the List indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_SelectGrossLoss
        {
            get
            {
                // The 0.0 start value is always overwritten by one of the two branches below.
                double FuncReturn = 0.0;

                // Only exactly -1 is treated as "no cursor". It returns the same not-a-number
                // value that unset entries of this list already hold.
                if (CursorIndexProperty == -1)
                {
                    FuncReturn = fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    // With Capacity 5 and cursor 2, this returns the third element. That element
                    // is still the not-a-number value until something writes index 2.
                    FuncReturn = _Analysis_StrategyAnalysis_SelectGrossLoss[CursorIndexProperty];
                }

                return FuncReturn;
            }
        }

        /// <summary>
        /// Same cursor rule as the SelectGrossLoss getter, applied to the SelectGrossProfit list.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_SelectGrossProfit
        {
            get
            {
                double FuncReturn = 0.0;

                if (CursorIndexProperty == -1)
                {
                    FuncReturn = fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    FuncReturn = _Analysis_StrategyAnalysis_SelectGrossProfit[CursorIndexProperty];
                }

                return FuncReturn;
            }
        }

        /// <summary>
        /// Same cursor rule, applied to the SelectNetProfit list. A valid index returns the stored
        /// value unchanged.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_SelectNetProfit
        {
            get
            {
                double FuncReturn = 0.0;

                if (CursorIndexProperty == -1)
                {
                    FuncReturn = fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    FuncReturn = _Analysis_StrategyAnalysis_SelectNetProfit[CursorIndexProperty];
                }

                return FuncReturn;
            }
        }

        /// <summary>
        /// Same cursor rule, applied to PercentInTheMarket. That list also starts filled with the
        /// not-a-number value.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_PercentInTheMarket
        {
            get
            {
                double FuncReturn = 0.0;

                if (CursorIndexProperty == -1)
                {
                    FuncReturn = fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    FuncReturn = _Analysis_StrategyAnalysis_PercentInTheMarket[CursorIndexProperty];
                }

                return FuncReturn;
            }
        }
        /// <summary>
        /// Reads the RINAIndex field; the property name uses different casing from the field. The
        /// -1 cursor handling is unchanged.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_RinaIndex
        {
            get
            {
                double FuncReturn = 0.0;

                if (CursorIndexProperty == -1)
                {
                    FuncReturn = fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    FuncReturn = _Analysis_StrategyAnalysis_RINAIndex[CursorIndexProperty];
                }

                return FuncReturn;
            }
        }

        /// <summary>
        /// Same cursor rule, applied to the KRatio list. Out-of-range cursors throw rather than
        /// returning not-a-number.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_KRatio
        {
            get
            {
                double FuncReturn = 0.0;

                if (CursorIndexProperty == -1)
                {
                    FuncReturn = fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    FuncReturn = _Analysis_StrategyAnalysis_KRatio[CursorIndexProperty];
                }

                return FuncReturn;
            }
        }

        /// <summary>
        /// Same cursor rule, applied to the ReturnRetracementRatio list.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_ReturnRetracementRatio
        {
            get
            {
                double FuncReturn = 0.0;

                if (CursorIndexProperty == -1)
                {
                    FuncReturn = fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    FuncReturn = _Analysis_StrategyAnalysis_ReturnRetracementRatio[CursorIndexProperty];
                }

                return FuncReturn;
            }
        }

        /// <summary>
        /// Same cursor rule, applied to the SharpeRatio list. The sixteen zero-initialised lists
        /// have no AtCursorIndex getter in this code, so their values are reachable here only
        /// through their fields.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_SharpeRatio
        {
            get
            {
                double FuncReturn = 0.0;

                if (CursorIndexProperty == -1)
                {
                    FuncReturn = fenviLin.Tools.GetNotANumberDouble();
                }
                else
                {
                    FuncReturn = _Analysis_StrategyAnalysis_SharpeRatio[CursorIndexProperty];
                }

                return FuncReturn;
            }
        }

        #endregion
    }




}
