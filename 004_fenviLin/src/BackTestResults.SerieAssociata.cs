/*
 * Sets up a backtest result for one trading series. The constructor creates empty lists for trades
 * and for each streak, daily, weekly, monthly and annual analysis, keeps the backtester and the
 * related sub-orders, and works out a vector length from the iteration count. It then calls
 * InizializzaVettori with that length plus one.
 */
using System;
using System.Collections.Generic;
using fenviLin.TradingObjects;

namespace fenviLin
{

    public partial class BackTestResults
    {
        public Serie SerieAssociata { get { return _SerieDati; } }

        public BackTestResults(Int32 _ConteggioIterazione, List<Order> RelatedSubOrders, ItaretionMethod AnalisyMethod, string _TS_ID, TimeFrame _TimeFrame_min, System.Guid _Grafico_GUID, double Quantity, double AMount, BackTester MyBackTester, string NomeSottostante)
        {
            // Each analysis list starts empty here, so later code can add to it without null
            // checks.
            _000_1_QuantitaTOTInPortafoglio = new List<double>();
            _Liste_ConsecutiveWinningAnalysi = new List<ConsecutiveWinningSeriesData>();
            _Liste_ConsecutiveLoosingAnalysi = new List<ConsecutiveLosingSeriesData>();
            _Liste_DayliAnalysi = new List<DailyAnalysisMarketToMarket>();
            _Liste_DayliAnalysi_RollingPeriod = new List<DailyRollingPeriodAnalysisMarketToMarket>();
            _Liste_WeeklyAnalysi = new List<WeeklyAnalysisMarketToMarket>();
            _Liste_WeeklyRollingAnalysi = new List<WeeklyRollingPeriodAnalysisMarketToMarket>();
            _Liste_MonthlyAverageAnalysisAnalysi = new List<Monthly_AverageAnalysis_MarketToMarket>();
            _Liste_MonthlyPeriodAnalysisAnalysi = new List<Monthly_PeriodAnalysis_MarketToMarket>();
            _Liste_MonthlyRollingPeriodAnalysi = new List<Monthly_RollingPeriodAnalysis_MarketToMarket>();
            _Liste_AnnualAnalysi = new List<AnnualAnalysisMarketToMarket>();
            _Liste_AnnualRollingAnalysi = new List<AnnualRollingPeriodAnalysisMarketToMarket>();
            _Liste_WinAnalysi = new List<ConsecutiveWinningSeriesData>();
            _Liste_LoosAnalysi = new List<ConsecutiveLosingSeriesData>();
            _Trades = new List<Trade>();
            _MyBackTester = MyBackTester;


            var lungVetor = default(Int32);

            // The last index is the iteration count minus one. Only ByExecutedOrders clamps it at
            // zero. Any other method keeps the default of zero.
            switch (AnalisyMethod)
            {
                case ItaretionMethod.ByDataSerie:

                    lungVetor = _ConteggioIterazione - 1;

                    break;
                case ItaretionMethod.ByExecutedOrders:

                    // For example, an iteration count of 0 gives -1 here, which is raised to 0, so
                    // the vectors get one slot. Under ByDataSerie the same count stays at -1 and
                    // InizializzaVettori receives 0.
                    lungVetor = _ConteggioIterazione - 1;

                    if (lungVetor < 0)
                    {
                        lungVetor = 0;
                    }
                    break;
                default:
                    break;
            }

            // _LunghezzaVettori holds the last index, not the size, which is one more.
            _LunghezzaVettori = lungVetor;

            this._TS_ID = _TS_ID;
            this._TimeFrame_min = _TimeFrame_min;
            this._Grafico_GUID = _Grafico_GUID;

            _SerieDati = SerieAssociata;
            _AnalisyMethod = AnalisyMethod;
            _RelatedSubOrder = RelatedSubOrders;





            // For example, 10 iterations give a last index of 9, so the vectors get 10 slots.
            InizializzaVettori(lungVetor + 1);


            _NomeSottostante = NomeSottostante;


        }


    }
}
