// Members of StrategyPerformanceReport that its pieces and Tools.CreateStrategyPerformanceReport
// use and that no piece in the tree holds: the constructor, the cursor, the backtest result,
// the orders, the open-position setters, the lazy list getters and IDisposable.
using System;
using System.Collections.Generic;
using fenviLin;
using fenviLin.TradingObjects;

namespace beeAnalyzer
{
    public partial class StrategyPerformanceReport : IDisposable
    {
        public StrategyPerformanceReport(List<Order> Orders, List<double> AllTradePercentage, double InterestRate, double Slippage,
            List<double> LongTradeCommission, double InitialCapital, List<double> TotalNetProfit, List<double> LongTradePercentage,
            List<double> ShortTradePercentage, string TS_ID, TimeFrame Compression, DateTime StartDate, string DisplayPeriods,
            DateTime EndDate, double NumberOfStandardDeviations, BackTestResults BackTestResult, List<beeScripts.Param> ParamsList)
        {
            int count = TotalNetProfit.Count;
            _init_Summary_Piramiding_Lists(count);
            INCLASS_InitSummaryLongTrades(count);
            CreateSerYearsStructures(count);
            DelegateToAssignNanValuesToUnmodifiableListsSummary_AllTrades(count);
            INIT_Daily_DailyAnalysis_MarketToMarket(count);
            INIT_Daily_DailyRollingPeriodAnalysis_MarketToMarket(count);
            INIT_Weekly_WeeklyAnalysisMarketToMarket(count);
            INIT_Monthly_MonthlyAverageAnalysis_and_MonthlyPeriodAnalysis_MarketToMarket(count);
            INIT_Annual_AnnualTradingSummary__AnnualAnalysis_and_AnnualRollingPeriodAnalysisMarketToMarket(count);
            Initialize_Time_Variables(count);
            InitializeAggregateItems(count);
            InitializeOPA(count);
            AddParameters(count);
            InitializeAggregateStatistics(count);

            _orders = Orders;
            _Summary_AllTrades_PercentProfitable = AllTradePercentage;
            _Summary_LongTrades_PercentProfitable = LongTradePercentage;
            _Summary_ShortTrades_PercentProfitable = ShortTradePercentage;
            _Summary_LongTrades_Commission = LongTradeCommission;
            _Summary_AllTrades_TotalNetProfit = TotalNetProfit;
            _Settings_InterestRate = InterestRate;
            _Settings_Splippage = Slippage;
            _Settings_InitialCapital = InitialCapital;
            _Settings_Description = TS_ID;
            _Settings_Compression = Compression;
            _Settings_StartDate = StartDate;
            _Settings_DisplayPeriods = DisplayPeriods;
            _Settings_EndDate = EndDate;
            _Settings_NumberOfStandardDeviations = NumberOfStandardDeviations;
            _BackTestResult = BackTestResult;
            _Settings_ParamsList = ParamsList;
            _cursorIndex = count - 1;
        }

        public int CursorIndexProperty
        {
            get { return _cursorIndex; }
            set { _cursorIndex = value; }
        }

        public BackTestResults BackTestResult => _BackTestResult;

        public List<Order> Orders
        {
            get { return _orders; }
            set { _orders = value; }
        }

        public List<double> Analysis_OpenPositionAnalysis_UnrealizedPlOpenPosition { get { return _Analysis_OpenPositionAnalysis_UnrealizedPL_OpenPosition; } set { _Analysis_OpenPositionAnalysis_UnrealizedPL_OpenPosition = value; } }
        public List<double> Analysis_OpenPositionAnalysis_UnrealizedPlAverageTrade { get { return _Analysis_OpenPositionAnalysis_UnrealizedPL_AverageTrade; } set { _Analysis_OpenPositionAnalysis_UnrealizedPL_AverageTrade = value; } }
        public List<double> Analysis_OpenPositionAnalysis_UnrealizedPlPercentOfAverage { get { return _Analysis_OpenPositionAnalysis_UnrealizedPL_PercentOfAverage; } set { _Analysis_OpenPositionAnalysis_UnrealizedPL_PercentOfAverage = value; } }
        public List<double> Analysis_OpenPositionAnalysis_TimeInTradeOpenPosition { get { return _Analysis_OpenPositionAnalysis_TimeInTrade_OpenPosition; } set { _Analysis_OpenPositionAnalysis_TimeInTrade_OpenPosition = value; } }
        public List<double> Analysis_OpenPositionAnalysis_TimeInTradeAverageTrade { get { return _Analysis_OpenPositionAnalysis_TimeInTrade_AverageTrade; } set { _Analysis_OpenPositionAnalysis_TimeInTrade_AverageTrade = value; } }
        public List<double> Analysis_OpenPositionAnalysis_TimeInTradePercentOfAverage { get { return _Analysis_OpenPositionAnalysis_TimeInTrade_PercentOfAverage; } set { _Analysis_OpenPositionAnalysis_TimeInTrade_PercentOfAverage = value; } }

        private List<DailyAnalysisMarketToMarket> Get_Daily_Lazy_Liste_DayliAnalysiFromOLDVersion() => _Daily_Lazy_Liste_DayliAnalysi?.Value;
        private List<DailyRollingPeriodAnalysisMarketToMarket> Get_Daily_Lazy_Liste_DayliAnalysi_RollingPeriodFromOLDVersion() => _Daily_Lazy_Liste_DayliAnalysi_RollingPeriod?.Value;
        private List<WeeklyAnalysisMarketToMarket> Get_Weekly_Lazy_WeeklyAnalysisMarketToMarket() => _Weekly_Lazy_WeeklyAnalysisMarketToMarket?.Value;
        private List<WeeklyRollingPeriodAnalysisMarketToMarket> Get_Weekly_Lazy_WeeklyRollingPeriodAnalysisMarketToMarket() => _Weekly_Lazy_WeeklyRollingPeriodAnalysisMarketToMarket?.Value;
        private List<AnnualAnalysisMarketToMarket> Get_Annual_Lazy_AnnualTradingSummary_AnnualAnalysisMarketToMarket() => _Annual_Lazy_AnnualTradingSummary_AnnualAnalysisMarketToMarket?.Value;
        private List<AnnualRollingPeriodAnalysisMarketToMarket> Get_Annual_Lazy_AnnualTradingSummary_AnnualRollingPeriodAnalysisMarketToMarket() => _Annual_Lazy_AnnualTradingSummary_AnnualRollingPeriodAnalysisMarketToMarket?.Value;

        partial void DelegateToAssignNanValuesToUnmodifiableListsSummary_AllTrades(int capacity);

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _BackTestResult = null;
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
