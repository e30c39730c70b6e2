// The per-period list steps Calcola_ByTrade calls; not in the source. Each hands the finished
// trades, the analysis dates and the initial capital to the matching CalcoloListe list.
using System;
using System.Collections.Generic;
using fenviLin.TradingObjects;

namespace fenviLin
{
    public partial class BackTester
    {
        private List<DailyAnalysisMarketToMarket> CalcolaLista_DailyAnalysis(BackTestResults r, TimeFrame tf, DateTime start, DateTime end)
            => CalcoloListe.CalcolaLista_DailyAnalysis(start, end, r._Trades, _CapitaleIniziale);

        private List<DailyRollingPeriodAnalysisMarketToMarket> CalcolaLista_DailyRollingPeriodAnalysis(BackTestResults r, TimeFrame tf, DateTime start, DateTime end)
            => CalcoloListe.CalcolaLista_DailyRollingAnalisys(start, end, r._Trades, _CapitaleIniziale);

        private List<WeeklyAnalysisMarketToMarket> CalcolaLista_WeeklyAnalysis(BackTestResults r, TimeFrame tf, DateTime start, DateTime end)
            => CalcoloListe.CalcolaLista_WeeklyAnalysis(start, end, r._Trades, _CapitaleIniziale);

        private List<WeeklyRollingPeriodAnalysisMarketToMarket> CalcolaLista_WeeklyRollingPeriodAnalysis()
            => CalcoloListe.CalcolaLista_WeeklyRollingPeriodAnalisys();

        private List<Monthly_PeriodAnalysis_MarketToMarket> CalcolaLista_MonthlyPeriodAnalysis(BackTestResults r, TimeFrame tf, DateTime start, DateTime end)
            => CalcoloListe.CalcolaLista_Monthly_Period_Analysis(start, end, r._Trades, _CapitaleIniziale);

        private List<Monthly_AverageAnalysis_MarketToMarket> CalcolaLista_MonthlyAverageAnalysis(BackTestResults r, TimeFrame tf, DateTime start)
            => CalcoloListe.CalcolaLista_Monthly_Average_Analysis(r._Trades, _CapitaleIniziale);

        private List<Monthly_RollingPeriodAnalysis_MarketToMarket> CalcolaLista_MonthlyRollingPeriodAnalysis()
            => CalcoloListe.CalcolaLista_MonthlyRollingAnalisys();

        private List<AnnualAnalysisMarketToMarket> CalcolaLista_AnnualAnalysis(BackTestResults r, TimeFrame tf, DateTime start, DateTime end)
            => CalcoloListe.CalcolaLista_Annual_Analysis(start, end, r._Trades, _CapitaleIniziale);

        private List<AnnualRollingPeriodAnalysisMarketToMarket> CalcolaLista_AnnualRollingPeriodAnalysis()
            => CalcoloListe.CalcolaLista_AnnualRollingAnalisys();
    }
}
