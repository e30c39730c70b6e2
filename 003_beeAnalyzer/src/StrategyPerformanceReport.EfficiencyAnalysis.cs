using fenviLin;
using fenviLin.TradingObjects;
using System;
using System.Collections.Generic;


namespace beeAnalyzer
{
    public partial class StrategyPerformanceReport : IDisposable
    {

        public double AtCursorIndex_AnalysisEfficiencyAnalisysTotalEfficiencyAverageTotalEfficiency
        {
            get
            {
                double _x = default(double);

                // A CursorIndexProperty of -1 means no report position is chosen, and the getter
                // then returns 0. That 0 cannot be told apart from a real average of 0. Any other
                // index goes straight into the list, so an index at or past Count throws
                // ArgumentOutOfRangeException.
                if (CursorIndexProperty != -1)
                    _x = _Analysis_EfficiencyAnalisys_TotalEfficiency_AverageTotalEfficiency[CursorIndexProperty];
                else
                    _x = 0;

                return _x;
            }
        }


        #region "FIELDS"

        
        #region "Analysis EfficiencyAnalisys TotalEfficiency"

        // BackTestReport.AnalysisEfficiencyAnalisysTotalEfficiencyAverageTotalEfficiency
        public List<double> Analysis_EfficiencyAnalisys_TotalEfficiency_AverageTotalEfficiency { get { return _Analysis_EfficiencyAnalisys_TotalEfficiency_AverageTotalEfficiency; }
            // The setter stores the reference it is given. The report and the caller then share
            // one list, and a later change by either is seen by the other.
            set { _Analysis_EfficiencyAnalisys_TotalEfficiency_AverageTotalEfficiency = value; } }


        // BackTestReport.AnalysisEfficiencyAnalisysTotalEfficiencyAvgTrade1Stdev_1VALUE
        public List<double> Analysis_EfficiencyAnalisys_TotalEfficiency_AvgTrade1Stdev_1VALUE
        {
            get { return _Analysis_EfficiencyAnalisys_TotalEfficiency_AvgTrade1STDEV_1Value; }
            set { _Analysis_EfficiencyAnalisys_TotalEfficiency_AvgTrade1STDEV_1Value = value; }
        }

        // BackTestReport.AnalysisEfficiencyAnalisysTotalEfficiencyAvgTrade1Stdev_2VALUE
        public List<double> Analysis_EfficiencyAnalisys_TotalEfficiency_AvgTrade1Stdev_2VALUE
        {
            get { return _Analysis_EfficiencyAnalisys_TotalEfficiency_AvgTrade1STDEV_2Value; }
            set { _Analysis_EfficiencyAnalisys_TotalEfficiency_AvgTrade1STDEV_2Value = value; }
        }

        // BackTestReport.AnalysisEfficiencyAnalisysTotalEfficiency_1StdDeviationStedev
        public List<double> Analysis_EfficiencyAnalisys_TotalEfficiency_1StdDeviationStedev {
            get { return _Analysis_EfficiencyAnalisys_TotalEfficiency_1StdDeviationSTEDEV; }
            set { _Analysis_EfficiencyAnalisys_TotalEfficiency_1StdDeviationSTEDEV = value; } }


        // BackTestReport.AnalysisEfficiencyAnalisysTotalEfficiencyCoefficientOfVariation
        public List<double> Analysis_EfficiencyAnalisys_TotalEfficiency_CoefficientOfVariation {
            get { return _Analysis_EfficiencyAnalisys_TotalEfficiency_CoefficientOfVariation; }
            set { _Analysis_EfficiencyAnalisys_TotalEfficiency_CoefficientOfVariation = value; } }

        #endregion "Analysis EfficiencyAnalisys TotalEfficiency"

        #region "Analysis EfficiencyAnalisys EntryEfficiency"

        // BackTestReport.AnalysisEfficiencyAnalisysEntryEfficiencyAverageEntryEfficiency
        public List<double> Analysis_EfficiencyAnalisys_EntryEfficiency_AverageEntryEfficiency { get { return _Analysis_EfficiencyAnalisys_EntryEfficiency_AverageEntryEfficiency; }
            set { _Analysis_EfficiencyAnalisys_EntryEfficiency_AverageEntryEfficiency = value; } }

        // BackTestReport.AnalysisEfficiencyAnalisysEntryEfficiency_1StdDeviationStdev
        public List<double> Analysis_EfficiencyAnalisys_EntryEfficiency_1StdDeviationStdev
        {
            get { return _Analysis_EfficiencyAnalisys_EntryEfficiency_1StdDeviationSTDEV; }
            set { _Analysis_EfficiencyAnalisys_EntryEfficiency_1StdDeviationSTDEV = value; } }

        // BackTestReport.AnalysisEfficiencyAnalisysEntryEfficiencyAvgTrade1Stdev1Value
        public List<double> Analysis_EfficiencyAnalisys_EntryEfficiency_AvgTrade1Stdev1Value
        {
            get { return _Analysis_EfficiencyAnalisys_EntryEfficiency_AvgTrade1STDEV_1Value; }
            set { _Analysis_EfficiencyAnalisys_EntryEfficiency_AvgTrade1STDEV_1Value = value; } }

        // BackTestReport.AnalysisEfficiencyAnalisysEntryEfficiencyAvgTrade1Stdev2Value
        public List<double> Analysis_EfficiencyAnalisys_EntryEfficiency_AvgTrade1Stdev2Value
        {
            get { return _Analysis_EfficiencyAnalisys_EntryEfficiency_AvgTrade1STDEV_2Value; }
            set { _Analysis_EfficiencyAnalisys_EntryEfficiency_AvgTrade1STDEV_2Value = value; } }

        // BackTestReport.AnalysisEfficiencyAnalisysEntryEfficiencyCoefficientOfVariation
        public List<double> Analysis_EfficiencyAnalisys_EntryEfficiency_CoefficientOfVariation { get { return _Analysis_EfficiencyAnalisys_EntryEfficiency_CoefficientOfVariation; }
            set { _Analysis_EfficiencyAnalisys_EntryEfficiency_CoefficientOfVariation = value; } }

        #endregion "Analysis EfficiencyAnalisys EntryEfficiency"

        #region "Analysis EfficiencyAnalisys ExitEfficiency"



        // BackTestReport.AnalysisEfficiencyAnalisysExitEfficiencyAverageExitEfficiency
        public List<double> Analysis_EfficiencyAnalisys_ExitEfficiency_AverageExitEfficiency {
            get { return _Analysis_EfficiencyAnalisys_ExitEfficiency_AverageExitEfficiency; }
            set { _Analysis_EfficiencyAnalisys_ExitEfficiency_AverageExitEfficiency = value; } }

        // BackTestReport.AnalysisEfficiencyAnalisysExitEfficiency_1StdDeviationStdev
        public List<double> Analysis_EfficiencyAnalisys_ExitEfficiency_1StdDeviationStdev
        {
            get { return _Analysis_EfficiencyAnalisys_ExitEfficiency_1StdDeviationSTDEV; }
            set { _Analysis_EfficiencyAnalisys_ExitEfficiency_1StdDeviationSTDEV = value; } }

        // BackTestReport.AnalysisEfficiencyAnalisysExitEfficiencyAvgTrade1Stdev1Value
        public List<double> Analysis_EfficiencyAnalisys_ExitEfficiency_AvgTrade1Stdev1Value
        {
            get { return _Analysis_EfficiencyAnalisys_ExitEfficiency_AvgTrade1STDEV_1Value; }
            set { _Analysis_EfficiencyAnalisys_ExitEfficiency_AvgTrade1STDEV_1Value = value; } }

        // BackTestReport.AnalysisEfficiencyAnalisysExitEfficiencyAvgTrade1Stdev2Value
        public List<double> Analysis_EfficiencyAnalisys_ExitEfficiency_AvgTrade1Stdev2Value
        {
            get { return _Analysis_EfficiencyAnalisys_ExitEfficiency_AvgTrade1STDEV_2Value; }
            set { _Analysis_EfficiencyAnalisys_ExitEfficiency_AvgTrade1STDEV_2Value = value; } }

        // BackTestReport.AnalysisEfficiencyAnalisysExitEfficiencyCoefficientOfVariation
        public List<double> Analysis_EfficiencyAnalisys_ExitEfficiency_CoefficientOfVariation {
            get { return _Analysis_EfficiencyAnalisys_ExitEfficiency_CoefficientOfVariation; }
            set { _Analysis_EfficiencyAnalisys_ExitEfficiency_CoefficientOfVariation = value; } }

        #endregion "Analysis EfficiencyAnalisys ExitEfficiency"


        #region "Daily DailyAnalysis MarketToMarket"

        //BackTestReport.DailyDailyAnalysisMarketToMarket
        /// <summary>
        /// By Year
        /// 
        /// AnalysisFinancialIndicators
        /// AnalysisRollingPeriod
        /// % of profitable trades
        /// Average trade
        /// Average trade per Bar Held
        /// Average trade per day Held
        /// Average trade standard deviation
        /// Average trade standard deviation band 1 value
        /// Average trade standard deviation band 2 value
        /// Average winning trade
        /// 
        /// Average losing trade
        /// Reward/Risk rate
        /// z-Score
        /// Two Tailed Confidence
        ///  Bars Held
        /// consecutive loss Bars Held
        /// Max consecutive loser#
        /// Max. loser Length #
        /// 
        /// </summary>
        public List<DailyRollingPeriodAnalysisMarketToMarket> Daily_DailyRollingPeriodAnalysis_MarketToMarket { get { return _Daily_DailyRollingPeriodAnalysisMarketToMarket; }
            // The setter replaces the list reference. The capacity-sized list made by
            // INIT_Daily_DailyRollingPeriodAnalysis_MarketToMarket is then no longer held here.
            set { _Daily_DailyRollingPeriodAnalysisMarketToMarket = value; } }

        /// <summary>
        /// By Year
        /// 
        /// AnalysisFinancialIndicators
        /// % of profitable trades
        /// Average trade
        /// Average trade standard deviation
        /// Average trade standard deviation band 1 value
        /// Average trade standard deviation band 2 value
        /// Average winning trade
        /// Average losing trade
        /// Reward/Risk rate
        /// z-Score
        /// Two Tailed Confidence
        /// 
        /// 
        /// AnalysisRollingPeriod
        /// Max. loser Length #
        /// Max. winner Length #
        /// Max. loser Length $
        /// Max. winner Length $
        /// Rolling Period #
        ///
        ///
        /// AnalysisPerformanceIndicator
        /// Coefficient of Determination
        /// Method of Least Squares
        /// Sharpe Ratio
        /// 
        /// 
        /// AnalysisPeakSummary
        /// Equity run up
        /// Equity run up percent
        /// Equity draw down percent
        /// 
        /// 
        /// AnalysisStrategySummaryAllTrade
        /// Total number of trades by bee
        /// Total number of trades by broker
        /// Profit factor
        /// Init. capital req.
        /// Max. draw down
        /// Net profit
        /// Gross profit
        /// Gross loss
        /// 
        /// 
        /// AnalysisEfficiencyAnalisysTotalEfficiency
        /// Average Total Efficiency
        /// Avg. trade 1Stdev 1 Value
        /// Avg. trade 1Stdev 2 Value
        /// 1 StdDeviation Stdev
        /// Coefficient of Variation
        /// 
        /// 
        /// AnalysisEfficiencyAnalisysEntryEfficiency
        /// Average Entry Efficiency
        /// 1 StdDeviation STDEV
        /// Avg. trade 1STDEV 1 Value
        /// Avg. trade 1STDEV 2 Value
        /// Coefficient of Variation
        /// 
        /// 
        /// AnalysisEfficiencyAnalisysExitEfficiency
        /// Average Exit Efficiency
        /// 1 StdDeviation STDEV
        /// Avg. trade 1STDEV 1 Value
        /// Avg. trade 1STDEV 2 Value
        /// Coefficient of Variation
        /// 
        /// 
        /// AnalysisTimeEquityCurveAnalysis
        /// Avg.<br> Time between Peaks<br>( Days)
        /// Maximum EquityRunUp Daily<br> 1Value
        /// Maximum EquityRunUp Daily<br> 2Value
        /// Maximum EquityRunUp Daily<br> 3Value
        /// Maximum EquitydrawDown Daily<br> 1Value
        /// Maximum EquitydrawDown Daily<br> 2Value
        /// Maximum EquitydrawDown Daily<br> 3Value
        /// Average Monthly Return
        /// StandardDeviation Of Monthly Returns
        /// 
        /// 
        /// </summary>
        void INIT_Daily_DailyRollingPeriodAnalysis_MarketToMarket(int numeroElementi)
        { _Daily_DailyAnalysisMarketToMarket = new List<DailyAnalysisMarketToMarket>(numeroElementi);
            // Both daily lists start empty with room for numeroElementi items. Calling this again
            // drops the previous lists and their contents.
            _Daily_DailyRollingPeriodAnalysisMarketToMarket = new List<DailyRollingPeriodAnalysisMarketToMarket>(numeroElementi);

            // A Lazy created with the parameterless constructor builds its own empty List only on
            // the first read of Value. That list is a different object from the presized lists
            // above, so filling one does not fill the other.
            _Daily_Lazy_Liste_DayliAnalysi = new Lazy<List<DailyAnalysisMarketToMarket>>();
             _Daily_Lazy_Liste_DayliAnalysi_RollingPeriod = new Lazy<List<DailyRollingPeriodAnalysisMarketToMarket>>();
        }

        //BackTestReport.DailyDailyRollingPeriodAnalysisMarketToMarket
        /// <summary>
        /// By Date
        /// 
        /// AnalysisFinancialIndicators
        /// % of profitable trades
        ///  Average trade
        ///  Average trade standard deviation
        ///  Average trade standard deviation band 1 value
        ///  Average trade standard deviation band 2 value
        ///  Average winning trade
        ///  Average losing trade
        ///  Reward/Risk rate
        ///  z-Score
        ///  Two Tailed Confidence
        ///
        ///
        /// AnalysisRollingPeriod
        /// Max. loser Length #
        ///  Max. winner Length #
        ///  Max. loser Length $
        ///  Max. winner Length $
        /// Rolling Period #
        ///
        ///
        /// AnalysisPerformanceIndicator
        /// Coefficient of Determination
        /// Method of Least Squares
        /// Sharpe Ratio
        /// 
        /// 
        /// AnalysisPeakSummary
        /// Equity run up
        /// Equity run up percent
        /// Equity draw down percent
        /// 
        /// 
        /// AnalysisStrategySummaryAllTrade
        /// Total number of trades by bee
        /// Total number of trades by broker
        /// Profit factor
        /// Init. capital req.
        /// Max. draw down
        /// Net profit
        /// Gross profit
        /// Gross loss
        /// 
        /// 
        /// 
        /// AnalysisTimeEquityCurveAnalysis
        ///  Avg.Time between Peaks
        ///  ( Days)
        ///  Maximum EquityRunUp Daily
        ///  1Value
        ///  Maximum EquityRunUp Daily
        ///  2Value
        ///  Maximum EquityRunUp Daily
        ///  3Value
        ///  Maximum EquitydrawDown Daily
        ///  1Value
        ///  Maximum EquitydrawDown Daily
        ///  2Value
        ///  Maximum EquitydrawDown Daily
        ///
        /// 
        ///  3Value
        ///
        ///
        /// 
        /// AnalysisMPIAlpha
        /// 
        /// Alpha
        /// </summary>
        void INIT_Daily_DailyAnalysis_MarketToMarket(int numeroElementi)
        {
            // Capacity is only a size hint: Count is still 0 here, and the loop below adds the
            // elements. A negative numeroElementi makes the List constructor throw
            // ArgumentOutOfRangeException before anything is added. With 0, the lists stay empty
            // and any cursor index other than -1 throws.
            _Time_EquityCurveAnalysis_AvgTimeBetweenPeaksDays = new List<TimeSpan>(numeroElementi);
            _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_1Value = new List<double>(numeroElementi);
            // The 2Value lists hold DateTime values, unlike the 1Value and 3Value lists, which
            // hold double. The placeholders below follow this split.
            _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_2Value = new List<DateTime>(numeroElementi);
            _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_3Value = new List<double>(numeroElementi);
            _Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_1Value = new List<double>(numeroElementi);
            _Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_2Value = new List<DateTime>(numeroElementi);
            _Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_3Value = new List<double>(numeroElementi);
            _Time_EquityCurveAnalysis_AverageMonthlyReturn = new List<double>(numeroElementi);
            _Time_EquityCurveAnalysis_StandardDeviationOfMonthlyReturns = new List<double>(numeroElementi);

            // This loop fills every slot with a placeholder, so Count equals numeroElementi and
            // each AtCursorIndex_Time_* getter can index any position below it. The other INIT
            // methods only reserve capacity, and their lists stay at Count 0 until they are
            // filled.
            for (int i = 0; i < numeroElementi; i++)
            {
                // TimeSpan.Zero is the starting value for the average time between peaks. It is
                // the same as a real zero-length gap.
                _Time_EquityCurveAnalysis_AvgTimeBetweenPeaksDays.Add(TimeSpan.Zero);

                // -1 marks a run-up that has not been computed yet. Readers must check for it,
                // because the cursor getter passes it through unchanged. Only when no cursor is
                // set does the getter return 0.
                _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_1Value.Add(-1);
                // The minimum date stands for "no date yet". It is the same value
                // AtCursorIndex_Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_2Value returns
                // when no cursor is set, so both cases compare equal.
                _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_2Value.Add(fenviLin.Tools.GetNotANumberDATETIME());
                _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_3Value.Add(-1);

                _Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_1Value.Add(-1);
                _Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_2Value.Add(fenviLin.Tools.GetNotANumberDATETIME());
                _Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_3Value.Add(-1);

                // NaN marks a return that has not been computed. Every comparison with NaN is
                // false, and any sum or average that includes it also becomes NaN. Filter these
                // slots out before aggregating.
                _Time_EquityCurveAnalysis_AverageMonthlyReturn.Add(fenviLin.Tools.GetNotANumberDouble());
                _Time_EquityCurveAnalysis_StandardDeviationOfMonthlyReturns.Add(fenviLin.Tools.GetNotANumberDouble());
            }
        }

        // BackTestReport.DailyDailyAnalysisMarketToMarket
        public List<DailyAnalysisMarketToMarket> Daily_DailyAnalysis_MarketToMarket { get { return _Daily_DailyAnalysisMarketToMarket; }
            // This replaces the list that the daily INIT method created. Setting null makes later
            // reads of this property return null.
            set { _Daily_DailyAnalysisMarketToMarket = value; } }

        #endregion

        #region "Weekly Weekly AnalysisMarketToMarket"

        // BackTestReport.WeeklyWeeklyRollingPeriodAnalysisMarketToMarket
        /// <summary>
        /// By Year
        /// 
        /// AnalysisFinancialIndicators
        /// AnalysisRollingPeriod
        /// % of profitable trades
        /// Average trade
        /// Average trade per Bar Held
        /// Average trade per day Held
        /// Average trade standard deviation
        /// Average trade standard deviation band 1 value
        /// Average trade standard deviation band 2 value
        /// Average winning trade
        /// 
        /// Average losing trade
        /// Reward/Risk rate
        /// z-Score
        /// Two Tailed Confidence
        ///  Bars Held
        /// consecutive loss Bars Held
        /// Max consecutive loser#
        /// Max. loser Length #
        /// 
        /// </summary>
        public List<WeeklyRollingPeriodAnalysisMarketToMarket> Weekly_WeeklyRollingPeriodAnalysisMarketToMarket { get { return _Weekly_WeeklyRollingPeriodAnalysisMarketToMarket; }
            set { _Weekly_WeeklyRollingPeriodAnalysisMarketToMarket = value; } }

        // BackTestReport.WeeklyWeeklyAnalysisMarketToMarket
        public List<WeeklyAnalysisMarketToMarket> Weekly_WeeklyAnalysisMarketToMarket { get { return _Weekly_WeeklyAnalysisMarketToMarket; }
            set { _Weekly_WeeklyAnalysisMarketToMarket = value; } }

        /// <summary>
        /// By Year
        /// 
        /// AnalysisFinancialIndicators
        ///  % of profitable trades
        ///  Average trade
        ///  Average trade standard deviation
        ///  Average trade standard deviation band 1 value
        ///  Average trade standard deviation band 2 value
        ///  Average winning trade
        ///  Average losing trade
        ///  Reward/Risk rate
        ///  z-Score
        ///  Two Tailed Confidence
        ///
        ///
        /// AnalysisRollingPeriod
        /// Max. loser Length #
        ///  Max. winner Length #
        ///  Max. loser Length $
        ///  Max. winner Length $
        /// Rolling Period #
        ///
        ///
        /// AnalysisPerformanceIndicator
        /// Coefficient of Determination
        /// Method of Least Squares
        /// Sharpe Ratio
        /// 
        /// 
        /// AnalysisPeakSummary
        /// Equity run up
        /// Equity run up percent
        /// Equity draw down percent
        /// 
        /// 
        /// AnalysisStrategySummaryAllTrade
        /// Total number of trades by bee
        /// Total number of trades by broker
        /// Profit factor
        /// Init. capital req.
        /// Max. draw down
        /// Net profit
        /// Gross profit
        /// Gross loss
        /// 
        /// 
        /// 
        /// AnalysisTimeEquityCurveAnalysis
        ///  Avg.Time between Peaks
        ///  ( Days)
        ///  Maximum EquityRunUp Daily
        ///  1Value
        ///  Maximum EquityRunUp Daily
        ///  2Value
        ///  Maximum EquityRunUp Daily
        ///  3Value
        ///  Maximum EquitydrawDown Daily
        ///  1Value
        ///  Maximum EquitydrawDown Daily
        ///  2Value
        ///  Maximum EquitydrawDown Daily
        ///
        /// 
        ///  3Value
        ///
        ///
        /// 
        /// AnalysisMPIAlpha
        /// 
        /// Alpha
        /// </summary>
        void INIT_Weekly_WeeklyAnalysisMarketToMarket(int numeroElementi)
        { _Weekly_WeeklyAnalysisMarketToMarket = new List<WeeklyAnalysisMarketToMarket>(numeroElementi);
            // Both weekly lists start empty with room for numeroElementi items. Calling this again
            // replaces any lists already held or handed out through the properties.
            _Weekly_WeeklyRollingPeriodAnalysisMarketToMarket = new List<WeeklyRollingPeriodAnalysisMarketToMarket>(numeroElementi);

            // Each Lazy creates a new empty List on its first Value access. That list is separate
            // from the weekly lists created just above.
            _Weekly_Lazy_WeeklyAnalysisMarketToMarket = new Lazy<List<WeeklyAnalysisMarketToMarket>>();
            _Weekly_Lazy_WeeklyRollingPeriodAnalysisMarketToMarket = new Lazy<List<WeeklyRollingPeriodAnalysisMarketToMarket>>();
        }

        #endregion

        #region "Monthly_ Monthly_AverageAnalysis & Monthly_PeriodAnalysis_MarketToMarket"

        // BackTestReport.Monthly_GradesMonthlyRollingPeriodAnalysisMarketToMarket
        public List<Monthly_RollingPeriodAnalysis_MarketToMarket> Monthly_GradesMonthlyRollingPeriodAnalysisMarketToMarket { get { return _MonthlyGrades_MonthlyRollingPeriodAnalysisMarketToMarket; }
            set { _MonthlyGrades_MonthlyRollingPeriodAnalysisMarketToMarket = value; } }

        // BackTestReport.Monthly_MonthlyPeriodAnalysisMarketToMarket
        public List<Monthly_PeriodAnalysis_MarketToMarket> Monthly_MonthlyPeriodAnalysisMarketToMarket { get { return _Monthly_MonthlyPeriodAnalysisMarketToMarket; }
            set { _Monthly_MonthlyPeriodAnalysisMarketToMarket = value; } }

        // BackTestReport.Monthly_MonthlyAverageAnalysisMarketToMarket
        public List<Monthly_AverageAnalysis_MarketToMarket> Monthly_MonthlyAverageAnalysisMarketToMarket { get { return _Monthly_MonthlyAverageAnalysisMarketToMarket; }
            set { _Monthly_MonthlyAverageAnalysisMarketToMarket = value; } }

        /// <summary>
        /// By Year + Month
        /// 
        /// AnalysisFinancialIndicators
        /// % of profitable trades
        /// Average trade
        /// Average trade standard deviation
        /// Average trade standard deviation band 1 value
        /// Average trade standard deviation band 2 value
        /// Average winning trade
        /// Average losing trade
        /// Reward/Risk rate
        /// z-Score
        /// Two Tailed Confidence
        /// 
        /// 
        /// AnalysisRollingPeriod
        /// Max. loser Length #
        /// Max. winner Length #
        /// Max. loser Length $
        /// Max. winner Length $
        /// Rolling Period #
        ///
        ///
        /// AnalysisPerformanceIndicator
        /// Coefficient of Determination
        /// Method of Least Squares
        /// Sharpe Ratio
        /// 
        /// 
        /// AnalysisPeakSummary
        /// Equity run up
        /// Equity run up percent
        /// Equity draw down percent
        /// 
        /// 
        /// AnalysisStrategySummaryAllTrade
        /// Total number of trades by bee
        /// Total number of trades by broker
        /// Profit factor
        /// Init. capital req.
        /// Max. draw down
        /// Net profit
        /// Gross profit
        /// Gross loss
        /// 
        /// 
        /// AnalysisEfficiencyAnalisysTotalEfficiency
        /// Average Total Efficiency
        /// Avg. trade 1Stdev 1 Value
        /// Avg. trade 1Stdev 2 Value
        /// 1 StdDeviation Stdev
        /// Coefficient of Variation
        /// 
        /// 
        /// AnalysisEfficiencyAnalisysEntryEfficiency
        /// Average Entry Efficiency
        /// 1 StdDeviation STDEV
        /// Avg. trade 1STDEV 1 Value
        /// Avg. trade 1STDEV 2 Value
        /// Coefficient of Variation
        /// 
        /// 
        /// AnalysisEfficiencyAnalisysExitEfficiency
        /// Average Exit Efficiency
        /// 1 StdDeviation STDEV
        /// Avg. trade 1STDEV 1 Value
        /// Avg. trade 1STDEV 2 Value
        /// Coefficient of Variation
        /// 
        /// 
        /// AnalysisTimeEquityCurveAnalysis
        /// Avg.<br> Time between Peaks<br>( Days)
        /// Maximum EquityRunUp Daily<br> 1Value
        /// Maximum EquityRunUp Daily<br> 2Value
        /// Maximum EquityRunUp Daily<br> 3Value
        /// Maximum EquitydrawDown Daily<br> 1Value
        /// Maximum EquitydrawDown Daily<br> 2Value
        /// Maximum EquitydrawDown Daily<br> 3Value
        /// Average Monthly Return
        /// StandardDeviation Of Monthly Returns
        /// 
        /// 
        /// </summary>
        void INIT_Monthly_MonthlyAverageAnalysis_and_MonthlyPeriodAnalysis_MarketToMarket(int numeroElementi)
        { _Monthly_MonthlyAverageAnalysisMarketToMarket = new List<Monthly_AverageAnalysis_MarketToMarket>(numeroElementi);
            // All three monthly lists get the same capacity and start empty. The capacity does not
            // tie their counts together: each one grows on its own.
            _Monthly_MonthlyPeriodAnalysisMarketToMarket = new List<Monthly_PeriodAnalysis_MarketToMarket>(numeroElementi);
            _MonthlyGrades_MonthlyRollingPeriodAnalysisMarketToMarket = new List<Monthly_RollingPeriodAnalysis_MarketToMarket>(numeroElementi);

            // Like the daily and weekly ones, these Lazy wrappers create separate empty lists on
            // first access.
            _Monthly_Lazy_MonthlyAverageAnalysisMarketToMarket = new Lazy<List<Monthly_AverageAnalysis_MarketToMarket>>();
            _Monthly_Lazy_MonthlyPeriodAnalysisMarketToMarket = new Lazy<List<Monthly_PeriodAnalysis_MarketToMarket>>();
            _MonthlyGrades_Lazy_MonthlyRollingPeriodAnalysisMarketToMarket = new Lazy<List<Monthly_RollingPeriodAnalysis_MarketToMarket>>();
        }

        #endregion

        // BackTestReport.AnnualAnnualTradingSummaryAnnualRollingPeriodAnalysisMarketToMarket
        public List<AnnualRollingPeriodAnalysisMarketToMarket> Annual_AnnualTradingSummary_AnnualRollingPeriodAnalysis_MarketToMarket { get { return _Annual_AnnualTradingSummary_AnnualRollingPeriodAnalysisMarketToMarket; }
            set { _Annual_AnnualTradingSummary_AnnualRollingPeriodAnalysisMarketToMarket = value; } }

        // BackTestReport.AnnualAnnualTradingSummaryAnnualAnalysisMarketToMarket
        public List<AnnualAnalysisMarketToMarket> Annual_AnnualTradingSummary_AnnualAnalysis_MarketToMarket { get { return _Annual_AnnualTradingSummary_AnnualAnalysisMarketToMarket; }
            set { _Annual_AnnualTradingSummary_AnnualAnalysisMarketToMarket = value; } }

        /// <summary>
        /// By Date
        /// 
        /// AnalysisFinancialIndicators
        /// % of profitable trades
        ///  Average trade
        ///  Average trade standard deviation
        ///  Average trade standard deviation band 1 value
        ///  Average trade standard deviation band 2 value
        ///  Average winning trade
        ///  Average losing trade
        ///  Reward/Risk rate
        ///  z-Score
        ///  Two Tailed Confidence
        ///
        ///
        /// AnalysisRollingPeriod
        /// Max. loser Length #
        ///  Max. winner Length #
        ///  Max. loser Length $
        ///  Max. winner Length $
        /// Rolling Period #
        ///
        ///
        /// AnalysisPerformanceIndicator
        /// Coefficient of Determination
        /// Method of Least Squares
        /// Sharpe Ratio
        /// 
        /// 
        /// AnalysisPeakSummary
        /// Equity run up
        /// Equity run up percent
        /// Equity draw down percent
        /// 
        /// 
        /// AnalysisStrategySummaryAllTrade
        /// Total number of trades by bee
        /// Total number of trades by broker
        /// Profit factor
        /// Init. capital req.
        /// Max. draw down
        /// Net profit
        /// Gross profit
        /// Gross loss
        /// 
        /// 
        /// 
        /// AnalysisTimeEquityCurveAnalysis
        ///  Avg.Time between Peaks
        ///  ( Days)
        ///  Maximum EquityRunUp Daily
        ///  1Value
        ///  Maximum EquityRunUp Daily
        ///  2Value
        ///  Maximum EquityRunUp Daily
        ///
        /// 
        ///  3Value
        ///
        ///
        /// 
        /// AnalysisMPIAlpha
        /// 
        /// Alpha
        /// </summary>
        void INIT_Annual_AnnualTradingSummary__AnnualAnalysis_and_AnnualRollingPeriodAnalysisMarketToMarket(int numeroElementi)
        {

            // The annual lists start empty with room for numeroElementi items. Calling this again
            // discards what they held before.
            _Annual_AnnualTradingSummary_AnnualAnalysisMarketToMarket = new List<AnnualAnalysisMarketToMarket>(numeroElementi);
            _Annual_AnnualTradingSummary_AnnualRollingPeriodAnalysisMarketToMarket = new List<AnnualRollingPeriodAnalysisMarketToMarket>(numeroElementi);

            // These Lazy wrappers are reset too, so a new empty List will be created on the next
            // Value access.
            _Annual_Lazy_AnnualTradingSummary_AnnualAnalysisMarketToMarket = new Lazy<List<AnnualAnalysisMarketToMarket>>();
            _Annual_Lazy_AnnualTradingSummary_AnnualRollingPeriodAnalysisMarketToMarket = new Lazy<List<AnnualRollingPeriodAnalysisMarketToMarket>>();
        }

        #endregion

        public double AtCursorIndex_Time_EquityCurveAnalysis_StandardDeviationOfMonthlyReturns
        {
            get
            {
                double _x = default(double);

                // When no cursor is set (-1), the getter returns 0. Otherwise it returns the
                // stored value, which may still be the NaN placeholder if nothing has been
                // computed for that position.
                if (CursorIndexProperty != -1)
                    _x = _Time_EquityCurveAnalysis_StandardDeviationOfMonthlyReturns[CursorIndexProperty];
                else
                    _x = 0;
                return _x;
            }
        }

        public double AtCursorIndex_Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_3Value
        {
            get
            {
                double _x = default(double);

                // When no cursor is set (-1), the getter returns 0. Otherwise it returns the
                // stored value, which is -1 if this position has not been computed yet.
                if (CursorIndexProperty != -1)
                    _x = _Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_3Value[CursorIndexProperty];
                else
                    _x = 0;

                return _x;
            }
        }

        // BackTestReport.AnalysisTimeEquityCurveAnalysisMaximumEquityRunUpDailyValue
        public DateTime AtCursorIndex_Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_2Value
        {
            get
            {
                DateTime _x = default(DateTime);
                // When no cursor is set (-1), the getter returns the minimum possible date, the
                // same value used as the unset placeholder. Both cases therefore read as "no
                // date".
                if (CursorIndexProperty != -1)
                    _x = _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_2Value[CursorIndexProperty];
                else
                    _x = fenviLin.Tools.GetNotANumberDATETIME();


				return _x;

            }
        }

        public double AtCursorIndex_Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_1Value
        {
            get
            {
                double _x = default(double);

                // When no cursor is set (-1), the getter returns 0, but an uncomputed slot returns
                // -1. A caller can tell "no cursor" apart from "not computed" only by this
                // difference.
                if (CursorIndexProperty != -1)
                    _x = _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_1Value[CursorIndexProperty];
                else
                    _x = 0;
                return _x;
            }
        }
    }

}
