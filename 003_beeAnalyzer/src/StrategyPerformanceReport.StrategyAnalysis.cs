/*
 * Holds one list of doubles per strategy-analysis metric, where each list position is one analysed
 * case, and reads a single case back through a shared cursor. The AtCursorIndex_ getters all take
 * CursorIndexProperty as the position and return that element from the matching backing list, or
 * NaN when the cursor is -1. The List properties pass the backing list reference straight through,
 * so whoever fills them decides how long each list is and how the positions line up. The cursor
 * getters give correct results only when every list they read has already been assigned and holds
 * at least CursorIndexProperty + 1 elements.
 */
using System;
using System.Collections.Generic;

namespace beeAnalyzer
{

    /// <summary>
    ///  //Calcola Summary of Analysis Results per un singolo caso
    /// </summary>
    public partial class StrategyPerformanceReport : IDisposable
    {
        /// <summary>
        /// Reads the adjusted profit factor of the case under the cursor; for example, with the
        /// cursor at 1 and the list holding {1.2, 1.8, 0.9} the result is 1.8, while a cursor of -1
        /// gives NaN without touching the list.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_AdjystedProfitFactor
        {
            get
            {
                double functionReturnValue = default;
                // switch (true) runs as an if/else: the case pattern binds the constant true to a
                // variable, and the when guard compares it with the cursor test, so the first
                // branch runs only when CursorIndexProperty is not -1.
                switch (true)
                {
                    case var @case when @case == (CursorIndexProperty != -1):
                        {
                            // The value is read with no range check, so the cursor must be a valid
                            // position in this list; any negative value other than -1, or a value
                            // at or past Count, makes the List indexer throw
                            // ArgumentOutOfRangeException instead of returning NaN.
                            functionReturnValue = _Analysis_StrategyAnalysis_AdjystedProfitFactor[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Same cursor lookup over the profit factor list; a cursor of 0 returns the first case's
        /// value, and -1 returns NaN.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_ProfitFactor
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    // The guard variable is renamed in each getter, but the matching rule is the
                    // same: the branch runs only when the cursor differs from -1.
                    case var case1 when case1 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_ProfitFactor[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the commission paid for the selected case. A list that has not been assigned
        /// leads to a NullReferenceException here, not NaN, because only the -1 cursor is guarded.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_CommissionPaid
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    case var case2 when case2 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_CommissionPaid[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the interest earned for the selected case, using the same cursor and the same
        /// NaN default as the other getters.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_InterestEarned
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    case var case3 when case3 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_InterestEarned[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the open-position value of the selected case. Reading the same cursor twice
        /// gives the same element unless the list or the cursor has changed in between.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_OpenPosition
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    case var case4 when case4 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_OpenPosition[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the adjusted gross loss at the cursor. The value comes back exactly as stored,
        /// with whatever sign the code that filled the list gave it.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_AdjustedGrossLoss
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    case var case5 when case5 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_AdjustedGrossLoss[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the adjusted gross profit at the cursor; with the cursor at 2 and the list {10,
        /// 20, 30} the result is 30.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_AdjustedGrossProfit
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    case var case6 when case6 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_AdjustedGrossProfit[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the adjusted net profit for the selected case. Nothing is computed here, so it
        /// equals whatever was stored at that position, not a value derived from the adjusted gross
        /// profit and loss getters.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_AdjustedNetProfit
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    case var case7 when case7 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_AdjustedNetProfit[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the cumulative return at the cursor; as with every getter in this group, a
        /// cursor of -1 short-circuits to NaN before the list is touched.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_CumulativeReturn
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    case var case8 when case8 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_CumulativeReturn[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the buy-and-hold return of the selected case, read from its own list at the same
        /// position as the strategy's own return metrics.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_BuyHoldReturn
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    case var case9 when case9 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_BuyHoldReturn[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the return-on-maximum-drawdown value at the cursor. Any NaN or infinity already
        /// stored in the list is passed through unchanged.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_ReturnOnMaxDrawdown
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    case var case10 when case10 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_ReturnOnMaxDrawdown[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the return on initial capital for the selected case, from the same cursor
        /// position that selects the other metrics.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_ReturnOnInitialCapital
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    case var case11 when case11 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_ReturnOnInitialCapital[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the annual rate of return at the cursor; the list element is returned as stored,
        /// with no rescaling.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_AnnualRateOfReturn
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    case var case12 when case12 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_AnnualRateOfReturn[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the element of the RationAvgVsWinLoss list at the cursor, with NaN when the
        /// cursor is -1.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_RationAvgVsWinLoss
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    case var case13 when case13 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_RationAvgVsWinLoss[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the percent-profitable value at the cursor; the getter does not convert between
        /// a fraction and a percentage, so the stored scale is what callers get.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_PercProfitable
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    case var case14 when case14 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_PercProfitable[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the gross loss at the cursor; with the cursor at 0 and the list {-500, -320} the
        /// result is -500.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_GrossLoss
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    case var case15 when case15 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_GrossLoss[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the gross profit for the selected case, guarded by the same -1 check as the
        /// other getters.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_GrossProfit
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    case var case16 when case16 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_GrossProfit[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the net profit for the selected case. Assigning a new list through
        /// Analysis_StrategyAnalysis_NetProfit changes what this getter reads from then on.
        /// </summary>
        public double AtCursorIndex_Analysis_StrategyAnalysis_NetProfit
        {
            get
            {
                double functionReturnValue = default;
                switch (true)
                {
                    case var case17 when case17 == (CursorIndexProperty != -1):
                        {
                            functionReturnValue = _Analysis_StrategyAnalysis_NetProfit[CursorIndexProperty];
                            break;
                        }

                    default:
                        {
                            functionReturnValue = Convert.ToDouble(double.NaN);
                            break;
                        }
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Exposes the net-profit list itself, not a copy, so adding to or editing the returned
        /// list changes what AtCursorIndex_Analysis_StrategyAnalysis_NetProfit reports.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_NetProfit
        {
            get
            {
                return _Analysis_StrategyAnalysis_NetProfit;
            }

            // The setter stores the given reference as is, including null; a later cursor read
            // with a cursor other than -1 then throws.
            set
            {
                _Analysis_StrategyAnalysis_NetProfit = value;
            }
        }

        /// <summary>
        /// Gross-profit list accessor. It shares its backing list with
        /// AtCursorIndex_Analysis_StrategyAnalysis_GrossProfit, so index i here is the case the
        /// cursor selects when CursorIndexProperty is i.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_GrossProfit
        {
            get
            {
                return _Analysis_StrategyAnalysis_GrossProfit;
            }

            set
            {
                _Analysis_StrategyAnalysis_GrossProfit = value;
            }
        }

        /// <summary>
        /// Gross-loss list accessor; replacing the list through the setter takes effect at once for
        /// later cursor reads.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_GrossLoss
        {
            get
            {
                return _Analysis_StrategyAnalysis_GrossLoss;
            }

            set
            {
                _Analysis_StrategyAnalysis_GrossLoss = value;
            }
        }

        /// <summary>
        /// Percent-profitable list accessor; the getter returns the live list, so callers can add
        /// cases to it directly.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_PercProfitable
        {
            get
            {
                return _Analysis_StrategyAnalysis_PercProfitable;
            }

            set
            {
                _Analysis_StrategyAnalysis_PercProfitable = value;
            }
        }

        /// <summary>
        /// Accessor for the RationAvgVsWinLoss list, returning and storing the backing reference
        /// with no checks.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_RationAvgVsWinLoss
        {
            get
            {
                return _Analysis_StrategyAnalysis_RationAvgVsWinLoss;
            }

            set
            {
                _Analysis_StrategyAnalysis_RationAvgVsWinLoss = value;
            }
        }

        /// <summary>
        /// Annual-rate-of-return list accessor; the setter does not validate that the new list's
        /// length matches the other metric lists.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_AnnualRateOfReturn
        {
            get
            {
                return _Analysis_StrategyAnalysis_AnnualRateOfReturn;
            }

            set
            {
                _Analysis_StrategyAnalysis_AnnualRateOfReturn = value;
            }
        }

        /// <summary>
        /// Return-on-initial-capital list accessor, backing
        /// AtCursorIndex_Analysis_StrategyAnalysis_ReturnOnInitialCapital.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_ReturnOnInitialCapital
        {
            get
            {
                return _Analysis_StrategyAnalysis_ReturnOnInitialCapital;
            }

            set
            {
                _Analysis_StrategyAnalysis_ReturnOnInitialCapital = value;
            }
        }

        /// <summary>
        /// Return-on-maximum-drawdown list accessor; its positions must line up with the other
        /// lists for one cursor to select one consistent case.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_ReturnOnMaxDrawdown
        {
            get
            {
                return _Analysis_StrategyAnalysis_ReturnOnMaxDrawdown;
            }

            set
            {
                _Analysis_StrategyAnalysis_ReturnOnMaxDrawdown = value;
            }
        }

        /// <summary>
        /// Buy-and-hold return list accessor; this property does not derive or recompute anything.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_BuyHoldReturn
        {
            get
            {
                return _Analysis_StrategyAnalysis_BuyHoldReturn;
            }

            set
            {
                _Analysis_StrategyAnalysis_BuyHoldReturn = value;
            }
        }

        /// <summary>
        /// Cumulative-return list accessor, handing out the same list that the cursor getter reads.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_CumulativeReturn
        {
            get
            {
                return _Analysis_StrategyAnalysis_CumulativeReturn;
            }

            set
            {
                _Analysis_StrategyAnalysis_CumulativeReturn = value;
            }
        }

        /// <summary>
        /// Adjusted-net-profit list accessor; edits made through the returned reference are seen by
        /// the cursor getter at once.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_AdjustedNetProfit
        {
            get
            {
                return _Analysis_StrategyAnalysis_AdjustedNetProfit;
            }

            set
            {
                _Analysis_StrategyAnalysis_AdjustedNetProfit = value;
            }
        }

        /// <summary>
        /// Adjusted-gross-profit list accessor with a plain get and set of the backing reference.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_AdjustedGrossProfit
        {
            get
            {
                return _Analysis_StrategyAnalysis_AdjustedGrossProfit;
            }

            set
            {
                _Analysis_StrategyAnalysis_AdjustedGrossProfit = value;
            }
        }

        /// <summary>
        /// Adjusted-gross-loss list accessor, backing
        /// AtCursorIndex_Analysis_StrategyAnalysis_AdjustedGrossLoss.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_AdjustedGrossLoss
        {
            get
            {
                return _Analysis_StrategyAnalysis_AdjustedGrossLoss;
            }

            set
            {
                _Analysis_StrategyAnalysis_AdjustedGrossLoss = value;
            }
        }

        /// <summary>
        /// Open-position list accessor; the getter returns null if the list was never assigned.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_OpenPosition
        {
            get
            {
                return _Analysis_StrategyAnalysis_OpenPosition;
            }

            set
            {
                _Analysis_StrategyAnalysis_OpenPosition = value;
            }
        }

        /// <summary>
        /// Interest-earned list accessor, the source for the matching cursor getter.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_InterestEarned
        {
            get
            {
                return _Analysis_StrategyAnalysis_InterestEarned;
            }

            set
            {
                _Analysis_StrategyAnalysis_InterestEarned = value;
            }
        }

        /// <summary>
        /// Commission-paid list accessor; a list shorter than the others makes the commission
        /// cursor read throw at positions the other metrics still accept.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_CommissionPaid
        {
            get
            {
                return _Analysis_StrategyAnalysis_CommissionPaid;
            }

            set
            {
                _Analysis_StrategyAnalysis_CommissionPaid = value;
            }
        }

        /// <summary>
        /// Profit-factor list accessor, returning and replacing the backing reference unchanged.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_ProfitFactor
        {
            get
            {
                return _Analysis_StrategyAnalysis_ProfitFactor;
            }

            set
            {
                _Analysis_StrategyAnalysis_ProfitFactor = value;
            }
        }

        /// <summary>
        /// Adjusted-profit-factor list accessor; the property name keeps the same spelling as its
        /// backing field and cursor getter, so all three must be renamed together.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_AdjystedProfitFactor
        {
            get
            {
                return _Analysis_StrategyAnalysis_AdjystedProfitFactor;
            }

            set
            {
                _Analysis_StrategyAnalysis_AdjystedProfitFactor = value;
            }
        }

        /// <summary>
        /// Sharpe-ratio list accessor. No AtCursorIndex_ getter reads it, so a single case is taken
        /// by indexing the returned list directly.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_SharpeRatio
        {
            get
            {
                return _Analysis_StrategyAnalysis_SharpeRatio;
            }

            set
            {
                _Analysis_StrategyAnalysis_SharpeRatio = value;
            }
        }

        /// <summary>
        /// Return-retracement-ratio list accessor. No cursor getter reads it, so callers index the
        /// list themselves.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_ReturnRetracementRatio
        {
            get
            {
                return _Analysis_StrategyAnalysis_ReturnRetracementRatio;
            }

            set
            {
                _Analysis_StrategyAnalysis_ReturnRetracementRatio = value;
            }
        }

        /// <summary>
        /// K-ratio list accessor; like the Sharpe ratio list, it is read only through this
        /// property.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_KRatio
        {
            get
            {
                return _Analysis_StrategyAnalysis_KRatio;
            }

            set
            {
                _Analysis_StrategyAnalysis_KRatio = value;
            }
        }

        /// <summary>
        /// The property name uses RinaIndex while the backing field is
        /// _Analysis_StrategyAnalysis_RINAIndex, so a search by one spelling misses the other.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_RinaIndex
        {
            get
            {
                return _Analysis_StrategyAnalysis_RINAIndex;
            }

            set
            {
                _Analysis_StrategyAnalysis_RINAIndex = value;
            }
        }

        /// <summary>
        /// Percent-in-the-market list accessor; with no cursor getter, a cursor of -1 has no NaN
        /// default here, and callers must handle that case themselves.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_PercentInTheMarket
        {
            get
            {
                return _Analysis_StrategyAnalysis_PercentInTheMarket;
            }

            set
            {
                _Analysis_StrategyAnalysis_PercentInTheMarket = value;
            }
        }
    }
}
