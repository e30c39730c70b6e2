/*
 * Builds daily, weekly, monthly and annual market-to-market analyses from the backtest's trades,
 * and gives a bar's close time. Most builders pass the test's start and end dates, the trade list
 * and the starting capital converted to double. The monthly average takes only trades and capital,
 * and both rolling analyses are delegated to other methods of this class.
 */
using System;
using System.Collections.Generic;

namespace fenviLin
{
    public partial class BackTestResults
    {
        private DateTime GetBarCloseTime(DataFeed.Bar t)
        {
            // A bar's close time is its date plus one timeframe, cast to whole minutes, so a bar
            // dated 10:00 on a 15-minute timeframe closes at 10:15.
            return Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Minute, (int)_TimeFrame_min, t.Date);
        }

        private List<TradingObjects.DailyAnalysisMarketToMarket> GetDailyAnalysis()
        {
            return CalcoloListe.CalcolaLista_DailyAnalysis(DataInizialeTS.Value, DataFinaleTS.Value, _Trades, Convert.ToDouble(_MyBackTester.CapitaleIniziale));
        }

        private List<TradingObjects.DailyRollingPeriodAnalysisMarketToMarket> GetDailyRollingAnalysis()
        {
            return Get_Daily_Lazy_Liste_DayliAnalysi_RollingPeriod();
        }

        private List<TradingObjects.WeeklyAnalysisMarketToMarket> GetWeeklyAnalysis()
        {
            return CalcoloListe.CalcolaLista_WeeklyAnalysis(DataInizialeTS.Value, DataFinaleTS.Value, _Trades, Convert.ToDouble(_MyBackTester.CapitaleIniziale));
        }

        private List<TradingObjects.WeeklyRollingPeriodAnalysisMarketToMarket> GetWeeklyRollingAnalysis()
        {
            return Get_Weekly_Lazy_Liste_WeeklyAnalysi_RollingPeriod();
        }

        /// <summary>
        /// No date range is passed here, so the result depends only on the trades and starting
        /// capital.
        /// </summary>
        private List<TradingObjects.Monthly_AverageAnalysis_MarketToMarket> GetMonthlyAverageAnalysis()
        {
            return CalcoloListe.CalcolaLista_Monthly_Average_Analysis(_Trades, Convert.ToDouble(_MyBackTester.CapitaleIniziale));
        }

        private List<TradingObjects.Monthly_PeriodAnalysis_MarketToMarket> GetMonthlyPeriodAnalysis()
        {
            return CalcoloListe.CalcolaLista_Monthly_Period_Analysis(DataInizialeTS.Value, DataFinaleTS.Value, _Trades, Convert.ToDouble(_MyBackTester.CapitaleIniziale));
        }

        private List<TradingObjects.AnnualAnalysisMarketToMarket> GetAnnualAnalysis()
        {
            return CalcoloListe.CalcolaLista_Annual_Analysis(DataInizialeTS.Value, DataFinaleTS.Value, _Trades, Convert.ToDouble(_MyBackTester.CapitaleIniziale));
        }
    }

}
