using System;
using System.Collections.Generic;
using fenviLin;

namespace beeAnalyzer
{
    /// <summary>
    /// StrategyPerformanceReport holds calculations made by Montecarlo simulations and methods
    /// per each individual backtest-stateResult loaded.
    /// </summary>
    public partial class StrategyPerformanceReport : IDisposable
    {
        #region class StrategyPerformanceReport

        /// <summary>
        /// Creates the thirteen pyramiding lists and fills each with one entry per backtest, so
        /// that index i in every list refers to the same backtest. If reportsCount is zero or
        /// negative, the loop does not run and every list stays empty. Any cursor read other than
        /// -1 then throws.
        /// </summary>
        private void _init_Summary_Piramiding_Lists(int reportsCount)
        {
            _Summary_Piramiding_NumberWinningTrades = new List<double>();
            _Summary_Piramiding_AllTradeLargestWinningTrade = new List<double>();
            _Summary_Piramiding_AverageWinningTrade = new List<double>();
            _Summary_Piramiding_RatioAvgWinOnAvgLoss = new List<double>();
            _Summary_Piramiding_MaxConsecutiveWinners = new List<double>();
            _Summary_Piramiding_AvgNumBarWinners = new List<double>();
            _Summary_Piramiding_PercentProfitable = new List<double>();
            _Summary_Piramiding_NumberLosingTrade = new List<double>();
            _Summary_Piramiding_LargestLosingTrade = new List<double>();
            _Summary_Piramiding_AverageLosingTrade = new List<double>();
            _Summary_Piramiding_AvgTradeWinLoss = new List<double>();
            _Summary_Piramiding_MaxConsecLosers = new List<double>();
            _Summary_Piramiding_AvgNumBarsInLosers = new List<double>();
            // Runs reportsCount times (0 through reportsCount - 1). For example, reportsCount = 3
            // gives every list three slots, at indexes 0, 1 and 2.
            for (var i = 0; i <= reportsCount - 1; i++)
            {
                // The winner statistics, percent profitable, loser count and largest loser all
                // start at 0.0.
                _Summary_Piramiding_NumberWinningTrades.Add(0.0);
                _Summary_Piramiding_AllTradeLargestWinningTrade.Add(0.0);
                _Summary_Piramiding_AverageWinningTrade.Add(0.0);
                _Summary_Piramiding_RatioAvgWinOnAvgLoss.Add(0.0);
                _Summary_Piramiding_MaxConsecutiveWinners.Add(0.0);
                _Summary_Piramiding_AvgNumBarWinners.Add(0.0);
                _Summary_Piramiding_PercentProfitable.Add(0.0);
                _Summary_Piramiding_NumberLosingTrade.Add(0.0);
                _Summary_Piramiding_LargestLosingTrade.Add(0.0);
                // The last four loser statistics start at the value from Tools.GetNotANumberDouble
                // instead of 0.0. Until they are filled in, a read therefore returns that value
                // rather than a real zero. Callers comparing these to 0.0 must allow for it.
                _Summary_Piramiding_AverageLosingTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_Piramiding_AvgTradeWinLoss.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_Piramiding_MaxConsecLosers.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_Piramiding_AvgNumBarsInLosers.Add(fenviLin.Tools.GetNotANumberDouble());
            }
        }

        /// <summary>
        /// Returns AvgNumBarsInLosers (PowerELD report)s for the StrategyPerformanceReport.
        /// <para>USE CursorIndexProperty to set StrategyPerformanceReport.</para>
        /// </summary>
        public double AtCursorIndex_Summary_Piramiding_AvgNumBarsInLosers
        {
            get
            {
                double retval = default;
                // -1 means no backtest is selected, and the getter then returns 0.0. A caller
                // cannot tell this apart from a backtest whose statistic is really 0.0. Any other
                // index outside the list range, including other negative values, throws
                // ArgumentOutOfRangeException from the list indexer.
                if (CursorIndexProperty != -1)
                {
                    // This list was seeded with the GetNotANumberDouble value, so an unfilled
                    // backtest returns that value here. With no selection the getter returns 0.0
                    // instead.
                    retval = _Summary_Piramiding_AvgNumBarsInLosers[CursorIndexProperty];
                }
                else
                {
                    retval = 0.0D;
                }

                return retval;
            }
        }

        /// <summary>
        /// Returns MaxConsecLosers (PowerELD report)s for the StrategyPerformanceReport.
        /// <para>USE CursorIndexProperty to set StrategyPerformanceReport.</para>
        /// </summary>
        public double AtCursorIndex_Summary_Piramiding_MaxConsecLosers
        {
            get
            {
                // The default assigned here is always replaced by one of the two branches below.
                double retval = default;
                if (CursorIndexProperty != -1)
                {
                    // Also seeded with the GetNotANumberDouble value, unlike the winner streak
                    // list, which starts at 0.0.
                    retval = _Summary_Piramiding_MaxConsecLosers[CursorIndexProperty];
                }
                else
                {
                    retval = 0.0D;
                }

                return retval;
            }
        }

        /// <summary>
        /// Returns AvgTradeWinLoss (PowerELD report)s for the StrategyPerformanceReport.
        /// <para>USE CursorIndexProperty to set StrategyPerformanceReport.</para>
        /// </summary>
        public double AtCursorIndex_Summary_Piramiding_AvgTradeWinLoss
        {
            get
            {
                double retval = default;
                if (CursorIndexProperty != -1)
                {
                    // Also seeded with the GetNotANumberDouble value until a backtest result is
                    // written into this slot.
                    retval = _Summary_Piramiding_AvgTradeWinLoss[CursorIndexProperty];
                }
                else
                {
                    retval = 0.0D;
                }

                return retval;
            }
        }

        /// <summary>
        /// Returns AverageLosingTrade (PowerELD report)s for the StrategyPerformanceReport.
        /// <para>USE CursorIndexProperty to set StrategyPerformanceReport.</para>
        /// </summary>
        public double AtCursorIndex_Summary_Piramiding_AverageLosingTrade
        {
            get
            {
                double retval = default;
                if (CursorIndexProperty != -1)
                {
                    // Also seeded with the GetNotANumberDouble value. Code that divides by the
                    // average loss reads it from the list rather than from here.
                    retval = _Summary_Piramiding_AverageLosingTrade[CursorIndexProperty];
                }
                else
                {
                    retval = 0.0D;
                }

                return retval;
            }
        }

        /// <summary>
        /// Returns LargestLosingTrade (PowerELD report)s for the StrategyPerformanceReport.
        /// <para>USE CursorIndexProperty to set StrategyPerformanceReport.</para>
        /// </summary>
        public double AtCursorIndex_Summary_Piramiding_LargestLosingTrade
        {
            get
            {
                double retval = default;
                if (CursorIndexProperty != -1)
                {
                    // Seeded with 0.0, so an unfilled backtest and a backtest with no losing trade
                    // both read as 0.0.
                    retval = _Summary_Piramiding_LargestLosingTrade[CursorIndexProperty];
                }
                else
                {
                    retval = 0.0D;
                }

                return retval;
            }
        }

        /// <summary>
        /// Returns NumberLosingTrade (PowerELD report)s for the StrategyPerformanceReport.
        /// <para>USE CursorIndexProperty to set StrategyPerformanceReport.</para>
        /// </summary>
        public double AtCursorIndex_Summary_Piramiding_NumberLosingTrade
        {
            get
            {
                double retval = default;
                if (CursorIndexProperty != -1)
                {
                    retval = _Summary_Piramiding_NumberLosingTrade[CursorIndexProperty];
                }
                else
                {
                    retval = 0.0D;
                }

                return retval;
            }
        }

        /// <summary>
        /// Returns Piramiding_PercentProfitable (PowerELD report)s for the StrategyPerformanceReport.
        /// <para>USE CursorIndexProperty to set StrategyPerformanceReport.</para>
        /// </summary>
        public double AtCursorIndex_Summary_Piramiding_PercentProfitable
        {
            get
            {
                double retval = default;
                if (CursorIndexProperty != -1)
                {
                    // Returns whatever scale the stored values use. The getter does not rescale
                    // them to a fraction or a percentage.
                    retval = _Summary_Piramiding_PercentProfitable[CursorIndexProperty];
                }
                else
                {
                    retval = 0.0D;
                }

                return retval;
            }
        }

        /// <summary>
        /// Returns AvgNumBars Winners(PowerELD report)s for the StrategyPerformanceReport.
        /// <para>USE CursorIndexProperty to set StrategyPerformanceReport.</para>
        /// </summary>
        public double AtCursorIndex_Summary_Piramiding_AvgNumBarWinners
        {
            get
            {
                double retval = default;
                if (CursorIndexProperty != -1)
                {
                    retval = _Summary_Piramiding_AvgNumBarWinners[CursorIndexProperty];
                }
                else
                {
                    retval = 0.0D;
                }

                return retval;
            }
        }

        /// <summary>
        /// Returns Piramiding_Ratio AvgWin/AvgLoss (PowerELD report)s for the StrategyPerformanceReport.
        /// <para>USE CursorIndexProperty to set StrategyPerformanceReport.</para>
        /// </summary>
        public double AtCursorIndex_Summary_Piramiding_RatioAvgWinOnAvgLoss
        {
            get
            {
                double retval = default;
                if (CursorIndexProperty != -1)
                {
                    // Returns the stored ratio as is. Nothing here guards against a zero or unset
                    // average loss.
                    retval = _Summary_Piramiding_RatioAvgWinOnAvgLoss[CursorIndexProperty];
                }
                else
                {
                    retval = 0.0D;
                }

                return retval;
            }
        }

        /// <summary>
        /// Returns LargestWinningTrade (PowerELD report)s for the StrategyPerformanceReport.
        /// <para>USE CursorIndexProperty to set StrategyPerformanceReport.</para>
        /// </summary>
        public double AtCursorIndex_Summary_Piramiding_LargestWinningTrade
        {
            get
            {
                double retval = default;
                if (CursorIndexProperty != -1)
                {
                    // The backing field is _Summary_Piramiding_AllTradeLargestWinningTrade. The
                    // property name drops the "AllTrade" part, so searches for the field name will
                    // not find this getter.
                    retval = _Summary_Piramiding_AllTradeLargestWinningTrade[CursorIndexProperty];
                }
                else
                {
                    retval = 0.0D;
                }

                return retval;
            }
        }

        /// <summary>
        /// Returns Piramiding_NumberWinningTrades (PowerELD report)s for the StrategyPerformanceReport.
        /// <para>USE CursorIndexProperty to set StrategyPerformanceReport.</para>
        /// </summary>
        public double AtCursorIndex_Summary_Piramiding_NumberWinningTrades
        {
            get
            {
                double retval = default;
                if (CursorIndexProperty != -1)
                {
                    // Stored as a double, like every list here, even though it is a count.
                    retval = _Summary_Piramiding_NumberWinningTrades[CursorIndexProperty];
                }
                else
                {
                    retval = 0.0D;
                }

                return retval;
            }
        }

        /// <summary>
        /// Returns MaxConsecutiveWinners (PowerELD report)s for the StrategyPerformanceReport.
        /// <para>USE CursorIndexProperty to set StrategyPerformanceReport.</para>
        /// </summary>
        public double AtCursorIndex_Summary_Piramiding_MaxConsecutiveWinners
        {
            get
            {
                double retval = default;
                if (CursorIndexProperty != -1)
                {
                    // Seeded with 0.0. The matching loser streak list starts with the
                    // GetNotANumberDouble value instead.
                    retval = _Summary_Piramiding_MaxConsecutiveWinners[CursorIndexProperty];
                }
                else
                {
                    retval = 0.0D;
                }

                return retval;
            }
        }

        /// <summary>
        /// Returns AverageWinningTrade (PowerELD report)s for the StrategyPerformanceReport.
        /// <para>USE CursorIndexProperty to set StrategyPerformanceReport.</para>
        /// </summary>
        public double AtCursorIndex_Summary_Piramiding_AverageWinningTrade
        {
            get
            {
                double retval = default;
                if (CursorIndexProperty != -1)
                {
                    retval = _Summary_Piramiding_AverageWinningTrade[CursorIndexProperty];
                }
                else
                {
                    retval = 0.0D;
                }

                return retval;
            }
        }

        /// <summary>
        /// Gets or sets Summary_Piramiding_NumberWinningTrades (PowerELD report)s for the overall BackTest.
        /// </summary>
        public List<double> Summary_Piramiding_NumberWinningTrades
        {
            get
            {
                // Returns the live list, not a copy. Changes made through this reference change
                // what the AtCursorIndex getters return.
                return _Summary_Piramiding_NumberWinningTrades;
            }

            set
            {
                // Replaces the whole list. The new list should hold one entry per backtest, in the
                // same order as the other twelve lists. Otherwise the cursor index reads a
                // different backtest here, or runs past the end. A null value makes the next
                // cursor read throw NullReferenceException.
                _Summary_Piramiding_NumberWinningTrades = value;
            }
        }

        /// <summary>
        /// Gets or sets Summary_Piramiding_LargestWinningTrade (PowerELD report)s for the overall BackTest.
        /// </summary>
        public List<double> Summary_Piramiding_LargestWinningTrade
        {
            get
            {
                // Same backing field as the LargestWinningTrade cursor getter, under the shorter
                // property name.
                return _Summary_Piramiding_AllTradeLargestWinningTrade;
            }

            set
            {
                // Assigning here also changes what
                // AtCursorIndex_Summary_Piramiding_LargestWinningTrade reads.
                _Summary_Piramiding_AllTradeLargestWinningTrade = value;
            }
        }

        /// <summary>
        /// Gets or sets Summary_Piramiding_AverageWinningTrade (PowerELD report)s for the overall BackTest.
        /// </summary>
        public List<double> Summary_Piramiding_AverageWinningTrade
        {
            get
            {
                return _Summary_Piramiding_AverageWinningTrade;
            }

            set
            {
                _Summary_Piramiding_AverageWinningTrade = value;
            }
        }

        /// <summary>
        /// Gets or sets Piramiding_Ratio AvgWin/AvgLoss (PowerELD report) for the overall BackTest.
        /// </summary>
        public List<double> Summary_Piramiding_RatioAvgWinOnAvgLoss
        {
            get
            {
                return _Summary_Piramiding_RatioAvgWinOnAvgLoss;
            }

            set
            {
                _Summary_Piramiding_RatioAvgWinOnAvgLoss = value;
            }
        }

        /// <summary>
        /// Gets or sets Summary_Piramiding_MaxConsecutiveWinners (PowerELD report)s for the overall BackTest.
        /// </summary>
        public List<double> Summary_Piramiding_MaxConsecutiveWinners
        {
            get
            {
                return _Summary_Piramiding_MaxConsecutiveWinners;
            }

            set
            {
                _Summary_Piramiding_MaxConsecutiveWinners = value;
            }
        }

        /// <summary>
        /// Gets or sets Summary_Piramiding_AvgNumBarWinners (PowerELD report)s for the overall BackTest.
        /// </summary>
        public List<double> Summary_Piramiding_AvgNumBarWinners
        {
            get
            {
                return _Summary_Piramiding_AvgNumBarWinners;
            }

            set
            {
                _Summary_Piramiding_AvgNumBarWinners = value;
            }
        }

        /// <summary>
        /// Gets or sets Summary_Piramiding_PercentageProfitable (PowerELD report)s for the overall BackTest.
        /// </summary>
        public List<double> Summary_Piramiding_PercentProfitable
        {
            get
            {
                // The live list is handed out, so callers can fill in per-backtest values by index
                // without using the setter.
                return _Summary_Piramiding_PercentProfitable;
            }

            set
            {
                _Summary_Piramiding_PercentProfitable = value;
            }
        }

        /// <summary>
        /// Gets or sets Summary_Piramiding_NumberLosingTrade (PowerELD report)s for the overall BackTest.
        /// </summary>
        public List<double> Summary_Piramiding_NumberLosingTrade
        {
            get
            {
                return _Summary_Piramiding_NumberLosingTrade;
            }

            set
            {
                _Summary_Piramiding_NumberLosingTrade = value;
            }
        }

        /// <summary>
        /// Gets or sets Summary_Piramiding_LargestLosingTrade (PowerELD report)s for the overall BackTest.
        /// </summary>
        public List<double> Summary_Piramiding_LargestLosingTrade
        {
            get
            {
                return _Summary_Piramiding_LargestLosingTrade;
            }

            set
            {
                _Summary_Piramiding_LargestLosingTrade = value;
            }
        }

        /// <summary>
        /// Gets or sets Summary_Piramiding AverageLosingTrade (PowerELD report)s for the overall BackTest.
        /// </summary>
        public List<double> Summary_Piramiding_AverageLosingTrade
        {
            get
            {
                // The local variable holds the same list reference, not a copy.
                return _Summary_Piramiding_AverageLosingTrade;
            }

            set
            {
                // A replacement list should keep the length set at init time, so the cursor index
                // stays valid across all the lists.
                _Summary_Piramiding_AverageLosingTrade = value;
            }
        }

        /// <summary>
        /// Gets or sets Summary_Piramiding_AvgTradeWinLoss (PowerELD report)s for the overall BackTest.
        /// </summary>
        public List<double> Summary_Piramiding_AvgTradeWinLoss
        {
            get
            {
                // Same reference as the field, so the caller shares the stored list.
                return _Summary_Piramiding_AvgTradeWinLoss;
            }

            set
            {
                _Summary_Piramiding_AvgTradeWinLoss = value;
            }
        }

        /// <summary>
        /// Gets or sets Summary_Piramiding_MaxConsecLosers (PowerELD report)s for the overall BackTest.
        /// </summary>
        public List<double> Summary_Piramiding_MaxConsecLosers
        {
            get
            {
                return _Summary_Piramiding_MaxConsecLosers;
            }

            set
            {
                _Summary_Piramiding_MaxConsecLosers = value;
            }
        }

        /// <summary>
        /// Gets or sets Summary_Piramiding_AvgNumBarsInLosers (PowerELD report)s for the overall BackTest.
        /// </summary>
        public List<double> Summary_Piramiding_AvgNumBarsInLosers
        {
            get
            {
                // Same reference as the field. Values written through it replace the seeded
                // GetNotANumberDouble entries.
                return _Summary_Piramiding_AvgNumBarsInLosers;
            }

            set
            {
                // As with the other setters, the replacement should have one entry per backtest,
                // aligned with the other lists.
                _Summary_Piramiding_AvgNumBarsInLosers = value;
            }
        }
        #endregion class StrategyPerformanceReport
    }
}
