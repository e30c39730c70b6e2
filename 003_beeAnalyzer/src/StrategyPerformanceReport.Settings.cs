/*
 * Holds part of the strategy report's state: settings kept as plain get/set wrappers over backing
 * fields, two read-only values derived from the backtest result's associated series, and per-year
 * summary figures for short trades. CreateSerYearsStructures builds one list per short-trade
 * metric, each with one entry per year. The AtCursorIndex getters then choose between an aggregate
 * value read from the equity chart and the entry for the year selected by CursorIndexProperty.
 * CreateSerYearsStructures must have run before any of those getters is read with a cursor index
 * other than -1, because the getters index directly into its lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;


using System.Windows.Forms;
using fenviLin;
using beeScripts;
using Microsoft.VisualBasic;

namespace beeAnalyzer
{
    public partial class StrategyPerformanceReport : IDisposable
    {
        //QUI ci sono proprietà di due tipi: NON generata dal backtest, che sono salvate nel file impostazioni   &&   generata dal backtest, e NON salvata nel file impostazioni!

        #region " Proprietà Analysis_StrategyAnalysis_ -> NON generata dal backtest, e SALVATA nel file impostazioni - 3 test "

        public List<double> Analysis_StrategyAnalysis_SelectNetProfit
        {
            // The getter returns the stored list itself and the setter keeps whatever reference it
            // is given, null included, so the caller and this report share one list and a change
            // made through either side shows up in the other.
            get
            {
                return _Analysis_StrategyAnalysis_SelectNetProfit;
            }
            set
            {
                _Analysis_StrategyAnalysis_SelectNetProfit = value;
            }
        }

        /// <summary>
        /// Same pass-through pattern as the net profit list, with no copy and no validation, so the
        /// list's owner can still clear or change it after it has been assigned here.
        /// </summary>
        public List<double> Analysis_StrategyAnalysis_SelectGrossProfit
        {
            get
            {
                return _Analysis_StrategyAnalysis_SelectGrossProfit;
            }
            set
            {
                _Analysis_StrategyAnalysis_SelectGrossProfit = value;
            }
        }

        public List<double> Analysis_StrategyAnalysis_SelectGrossLoss
        {
            get
            {
                return _Analysis_StrategyAnalysis_SelectGrossLoss;
            }
            set
            {
                _Analysis_StrategyAnalysis_SelectGrossLoss = value;
            }
        }


        #endregion " Proprietà Analysis_StrategyAnalysis_ -> NON generata dal backtest, e SALVATA nel file impostazioni - 3 test "


        #region " Proprietà Settings_ -> NON generata dal backtest, e SALVATA nel file impostazioni "

        /// <summary>
        /// The designer attributes keep this list out of the code that the Windows Forms designer
        /// generates and out of the property grid, so it is only ever set from code at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public List<Param> Settings_ParamsList
        {
            get
            {
                return _Settings_ParamsList;
            }
            set
            {
                _Settings_ParamsList = value;
            }
        }

        /// <summary>
        /// The value is stored as given, with no range check, so zero or negative capital passes
        /// through unchanged to whatever reads it.
        /// </summary>
        public double SettingsInitialCapital
        {
            get
            {
                return _Settings_InitialCapital;
            }
            set
            {
                _Settings_InitialCapital = value;
            }
        }

        /// <summary>
        /// Like the other numeric settings, commission is a bare field wrapper, so any sign or
        /// scale rule has to be kept by the code that assigns it.
        /// </summary>
        public double SettingsCommission
        {
            get
            {
                return _Settings_Commission;
            }
            set
            {
                _Settings_Commission = value;
            }
        }

        public double SettingsSplippage
        {
            get
            {
                return _Settings_Splippage;
            }
            set
            {
                _Settings_Splippage = value;
            }
        }

        public double SettingsInterestRate
        {
            get
            {
                return _Settings_InterestRate;
            }
            set
            {
                _Settings_InterestRate = value;
            }
        }

        public string SettingsVersionType
        {
            get
            {
                return _Settings_VersionType;
            }
            set
            {
                _Settings_VersionType = value;
            }
        }

        public string SettingsVersionNumber
        {
            get
            {
                return _Settings_VersionNumber;
            }
            set
            {
                _Settings_VersionNumber = value;
            }
        }

        public string SettingsSymbol
        {
            get
            {
                return _Settings_Symbol;
            }
            set
            {
                _Settings_Symbol = value;
            }
        }

        public string SettingsSymbolName
        {
            get
            {
                return _Settings_SymbolName;
            }
            set
            {
                _Settings_SymbolName = value;
            }
        }

        public string SettingsDescription
        {
            get
            {
                return _Settings_Description;
            }
            set
            {
                _Settings_Description = value;
            }
        }

        /// <summary>
        /// The TimeFrame value is stored as assigned, and nothing here reacts when it changes.
        /// </summary>
        public TimeFrame SettingsCompression
        {
            get
            {
                return _Settings_Compression;
            }
            set
            {
                _Settings_Compression = value;
            }
        }

        /// <summary>
        /// Start and end dates are stored independently, and neither setter checks that the start
        /// comes before the end, so that ordering must be kept by the code that assigns them.
        /// </summary>
        public DateTime SettingsStartDate
        {
            get
            {
                return _Settings_StartDate;
            }
            set
            {
                _Settings_StartDate = value;
            }
        }

        public DateTime SettingsEndDate
        {
            get
            {
                return _Settings_EndDate;
            }
            set
            {
                _Settings_EndDate = value;
            }
        }

        public string SettingsDisplayPeriods
        {
            get
            {
                return _Settings_DisplayPeriods;
            }
            set
            {
                _Settings_DisplayPeriods = value;
            }
        }

        public double SettingsNumberOfStandardDeviations
        {
            get
            {
                return _Settings_NumberOfStandardDeviations;
            }
            set
            {
                _Settings_NumberOfStandardDeviations = value;
            }
        }

        /// <summary>
        /// Read-only and computed on every read from BackTestResult rather than stored. It falls
        /// back to 0 when either BackTestResult or its SerieAssociata is null, so a result of 0
        /// means either that there is nothing to read or that the series has no bars.
        /// </summary>
        public int SettingsNumberOfBar
        {
            get
            {
                int tmp = 0;
                // The null checks must run in this order, because testing SerieAssociata first
                // would dereference a null BackTestResult.
                if (BackTestResult == null)
                {
                    tmp = 0;
                }
                else if (BackTestResult.SerieAssociata == null)
                {
                    tmp = 0;
                }
                else
                {
                    tmp = BackTestResult.SerieAssociata.NumberOfBars;
                }
                return tmp;
            }
        }

        /// <summary>
        /// Also read-only and computed on each read. When there is no result or no associated
        /// series it returns "0", the string that the Visual Basic Conversions.ToString gives for
        /// the integer 0, rather than null or an empty string.
        /// </summary>
        public string SettingsTypeOfData
        {
            get
            {
                // Every branch below overwrites this initial empty string, so the empty string
                // itself is never returned.
                string TypeOfData = "";
                if (BackTestResult == null)
                {
                    TypeOfData = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(0);
                }
                else
                {
                    if (BackTestResult.SerieAssociata == null)
                    {
                        TypeOfData = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(0);
                    }
                    else
                    {
                        TypeOfData = BackTestResult.SerieAssociata.TypeOfData;
                    }

                }
                return TypeOfData;
            }
        }

        #endregion " Proprietà Settings_ -> NON generata dal backtest, e SALVATA nel file impostazioni "



        #region " Proprietà Summary_ -> generata dal backtest, e NON salvata nel file impostazioni - serie temporali "

        /// <summary>
        /// Rebuilds all 24 per-year short-trade lists from scratch and then appends one entry per
        /// year to each, so index i of every list refers to the same year i. Callers must run it
        /// before reading any AtCursorIndex getter with a cursor index other than -1.
        /// </summary>
        private void CreateSerYearsStructures(int NumOfYears)
        {
            int loopTo;
            // Each list is replaced with a new instance rather than cleared, so anything still
            // holding a reference to an earlier list keeps the old values.
            _Summary_ShortTrades_TotalNetProfit = new List<double>();
            _Summary_ShortTrades_GrossProfit = new List<double>();
            _Summary_ShortTrades_Commission = new List<double>();
            _Summary_ShortTrades_ToltaNumOfTrades = new List<double>();

            _Summary_ShortTrades_NumberWinningTrades = new List<double>();
            _Summary_ShortTrades_AllTradeLargestWinningTrade = new List<double>();
            _Summary_ShortTrades_AverageWinningTrade = new List<double>();
            _Summary_ShortTrades_RatioAvgWinOnAvgLoss = new List<double>();

            _Summary_ShortTrades_MaxConsecutiveWinners = new List<double>();
            _Summary_ShortTrades_AvgNumBarWinners = new List<double>();
            _Summary_ShortTrades_MaxIntradayDrowDonn = new List<double>();
            _Summary_ShortTrades_ProfiFactor = new List<double>();

            _Summary_ShortTrades_AccountSizeRequired = new List<double>();
            _Summary_ShortTrades_OpenPositionPL = new List<double>();
            _Summary_ShortTrades_GrossLoss = new List<double>();
            _Summary_ShortTrades_PercentProfitable = new List<double>();

            _Summary_ShortTrades_NumberLosingTrade = new List<double>();
            _Summary_ShortTrades_LargestLosingTrade = new List<double>();
            _Summary_ShortTrades_AverageLosingTrade = new List<double>();
            _Summary_ShortTrades_AvgTradeWinLoss = new List<double>();

            _Summary_ShortTrades_MaxConsecLosers = new List<double>();
            _Summary_ShortTrades_AvgNumBarsInLosers = new List<double>();
            _Summary_ShortTrades_MaxNumContractsHelds = new List<double>();
            _Summary_ShortTrades_ReturnOnAccount = new List<double>();

            // The inclusive bound NumOfYears - 1 gives exactly NumOfYears passes. With NumOfYears
            // = 3, loopTo1 is 2 and indices 0, 1 and 2 are filled. With 0 or a negative count the
            // loop body never runs and every list stays empty.
            var loopTo1 = NumOfYears - 1;
            for (loopTo = 0; loopTo <= loopTo1; loopTo++)
            {
                // Each of these fifteen lists receives the result of a GetValue call on the
                // aggregate chart's legend tag. The arguments are the same on every pass, so every
                // year slot gets what that fixed call returns while the method runs.
                _Summary_ShortTrades_TotalNetProfit.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(727, 648));
                _Summary_ShortTrades_GrossProfit.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(381, 290));
                _Summary_ShortTrades_Commission.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(154, 197));
                _Summary_ShortTrades_ToltaNumOfTrades.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(32, 127));
                _Summary_ShortTrades_NumberWinningTrades.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(531, 588));
                _Summary_ShortTrades_AllTradeLargestWinningTrade.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(12, 83));
                _Summary_ShortTrades_AverageWinningTrade.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(488, 439));
                _Summary_ShortTrades_RatioAvgWinOnAvgLoss.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(548, 635));
                _Summary_ShortTrades_MaxConsecutiveWinners.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(528, 591));
                _Summary_ShortTrades_AvgNumBarWinners.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(956, 995));
                _Summary_ShortTrades_MaxIntradayDrowDonn.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(699, 740));
                _Summary_ShortTrades_ProfiFactor.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(119, 40));
                _Summary_ShortTrades_AccountSizeRequired.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(755, 684));
                _Summary_ShortTrades_OpenPositionPL.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(293, 378));
                _Summary_ShortTrades_GrossLoss.Add(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(186, 229));
                // The other nine lists get one value per year from
                // fenviLin.Tools.GetNotANumberDouble. This keeps all 24 lists the same length, so
                // a single cursor index is valid across all of them.
                _Summary_ShortTrades_PercentProfitable.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_ShortTrades_NumberLosingTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_ShortTrades_LargestLosingTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_ShortTrades_AverageLosingTrade.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_ShortTrades_AvgTradeWinLoss.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_ShortTrades_MaxConsecLosers.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_ShortTrades_AvgNumBarsInLosers.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_ShortTrades_MaxNumContractsHelds.Add(fenviLin.Tools.GetNotANumberDouble());
                _Summary_ShortTrades_ReturnOnAccount.Add(fenviLin.Tools.GetNotANumberDouble());
            }
        }

        /// <summary>
        /// Chooses its source from CursorIndexProperty. A value of -1 returns the aggregate figure
        /// read through TagPerLegendAggregateChart, and any other value is used as a year index
        /// into the list built by CreateSerYearsStructures. With three years, index 2 reads the
        /// third entry. Index 3, or any negative value other than -1, throws
        /// ArgumentOutOfRangeException, and a list that was never built throws
        /// NullReferenceException.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_MaxNumContractsHelds
        {
            get
            {
                double tmp = 0;
                // Exact equality with -1 is the only way to select the aggregate path, and every
                // other value goes to the list indexer.
                if (CursorIndexProperty == -1)
                {
                    tmp = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(575, 608);
                }
                else
                {
                    tmp = _Summary_ShortTrades_MaxNumContractsHelds[CursorIndexProperty];
                }
                return tmp;
            }
        }

        /// <summary>
        /// Same two-way choice. This list is one of the nine padded ones, so a cursor index of 0 or
        /// more returns the GetNotANumberDouble filler while -1 returns a chart value.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_AvgNumBarsInLosers
        {
            get
            {
                double tmp = 0;
                if (CursorIndexProperty == -1)
                {
                    tmp = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(392, 471);
                }
                else
                {
                    tmp = _Summary_ShortTrades_AvgNumBarsInLosers[CursorIndexProperty];
                }
                return tmp;
            }
        }

        /// <summary>
        /// Also backed by a padded list, so only the -1 path reads a value from the chart here.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_MaxConsecLosers
        {
            get
            {
                double tmp = 0;
                if (CursorIndexProperty == -1)
                {
                    tmp = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(1018, 933);
                }
                else
                {
                    tmp = _Summary_ShortTrades_MaxConsecLosers[CursorIndexProperty];
                }
                return tmp;
            }
        }

        /// <summary>
        /// The cursor path returns the per-year filler entry, and the -1 path calls GetValue with
        /// arguments different from those used in any per-year fill.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_AvgTradeWinLoss
        {
            get
            {
                double tmp = 0;
                if (CursorIndexProperty == -1)
                {
                    tmp = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(893, 802);
                }
                else
                {
                    tmp = _Summary_ShortTrades_AvgTradeWinLoss[CursorIndexProperty];
                }
                return tmp;
            }
        }

        /// <summary>
        /// Same selection rule, and the same precondition that the per-year lists already exist and
        /// hold at least CursorIndexProperty + 1 entries.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_AverageLosingTrade
        {
            get
            {
                double tmp = 0;
                if (CursorIndexProperty == -1)
                {
                    tmp = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(444, 483);
                }
                else
                {
                    tmp = _Summary_ShortTrades_AverageLosingTrade[CursorIndexProperty];
                }
                return tmp;
            }
        }

        /// <summary>
        /// Also reads the padded list whenever the cursor index is not -1, and it throws when the
        /// index is past the last year.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_LargestLosingTrade
        {
            get
            {
                double tmp = 0;
                if (CursorIndexProperty == -1)
                {
                    tmp = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(861, 770);
                }
                else
                {
                    tmp = _Summary_ShortTrades_LargestLosingTrade[CursorIndexProperty];
                }
                return tmp;
            }
        }

        /// <summary>
        /// The cursor path reads the per-year entry appended in CreateSerYearsStructures, which is
        /// the GetNotANumberDouble value for this metric.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_NumberLosingTrade
        {
            get
            {
                double tmp = 0;
                if (CursorIndexProperty == -1)
                {
                    tmp = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(752, 687);
                }
                else
                {
                    tmp = _Summary_ShortTrades_NumberLosingTrade[CursorIndexProperty];
                }
                return tmp;
            }
        }

        /// <summary>
        /// Same pattern, and the percentage comes straight from the chart only when no year is
        /// selected.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_PercentProfitable
        {
            get
            {
                double tmp = 0;
                if (CursorIndexProperty == -1)
                {
                    tmp = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(873, 822);
                }
                else
                {
                    tmp = _Summary_ShortTrades_PercentProfitable[CursorIndexProperty];
                }
                return tmp;
            }
        }

        /// <summary>
        /// Gross loss is one of the lists filled through GetValue in CreateSerYearsStructures, so
        /// both paths read through the chart tag, but with different arguments.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_GrossLoss
        {
            get
            {
                double tmp = 0;
                if (CursorIndexProperty == -1)
                {
                    tmp = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(892, 803);
                }
                else
                {
                    tmp = _Summary_ShortTrades_GrossLoss[CursorIndexProperty];
                }
                return tmp;
            }
        }

        /// <summary>
        /// Open position P/L was also filled through GetValue per year. The -1 path here uses
        /// another pair of arguments, so the aggregate and per-year results can differ.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_OpenPositionPL
        {
            get
            {
                double tmp = 0;
                if (CursorIndexProperty == -1)
                {
                    tmp = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(40, 119);
                }
                else
                {
                    tmp = _Summary_ShortTrades_OpenPositionPL[CursorIndexProperty];
                }
                return tmp;
            }
        }

        /// <summary>
        /// Last of the cursor accessors, following the same rule: -1 reads the chart's aggregate
        /// value, and an index from 0 to NumOfYears - 1 reads the matching year's entry.
        /// </summary>
        public double AtCursorIndex_Summary_ShortTrades_AccountSizeRequired
        {
            get
            {
                double tmp = 0;
                if (CursorIndexProperty == -1)
                {
                    tmp = BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetValue(145, 206);
                }
                else
                {
                    tmp = _Summary_ShortTrades_AccountSizeRequired[CursorIndexProperty];
                }
                return tmp;
            }
        }

        #endregion
    }
}
