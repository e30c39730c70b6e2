// Period lists of results read back from a file (BackTestResults.Deserialized); the engine class is
// not in the source. A saved result carries its lists, so each call hands back the saved list (an
// empty one when the file had none).
using System.Collections.Generic;
using fenviLin.TradingObjects;

namespace fenviLin
{
    public static class BackTester_AGGREGATE_Vectors_Engine
    {
        private static List<T> Saved<T>(List<T> saved) => saved ?? new List<T>();

        public static List<DailyAnalysisMarketToMarket> CalcolaAnalisyDaily(List<DailyAnalysisMarketToMarket> saved, Serie serie, BackTester backTester) => Saved(saved);
        public static List<DailyRollingPeriodAnalysisMarketToMarket> CalcolaRollingPeriodAnalysisDaily(List<DailyRollingPeriodAnalysisMarketToMarket> saved, Serie serie, BackTester backTester) => Saved(saved);
        public static List<WeeklyAnalysisMarketToMarket> CalcolaAnalisyWeekly(List<WeeklyAnalysisMarketToMarket> saved, Serie serie, BackTester backTester) => Saved(saved);
        public static List<WeeklyRollingPeriodAnalysisMarketToMarket> CalcolaRollingPeriodAnalysisWeekly(List<WeeklyRollingPeriodAnalysisMarketToMarket> saved, Serie serie, BackTester backTester) => Saved(saved);
        public static List<Monthly_AverageAnalysis_MarketToMarket> CalcolaAnalisyMonthly_AverageReturn(List<Monthly_AverageAnalysis_MarketToMarket> saved, Serie serie, BackTester backTester) => Saved(saved);
        public static List<Monthly_PeriodAnalysis_MarketToMarket> CalcolaAnalisyMonthly(List<Monthly_PeriodAnalysis_MarketToMarket> saved, Serie serie, BackTester backTester) => Saved(saved);
        public static List<Monthly_RollingPeriodAnalysis_MarketToMarket> CalcolaRollingPeriodAnalysisMonthly(List<Monthly_RollingPeriodAnalysis_MarketToMarket> saved, Serie serie, BackTester backTester) => Saved(saved);
        public static List<AnnualAnalysisMarketToMarket> CalcolaAnalisyAnnual(List<AnnualAnalysisMarketToMarket> saved, Serie serie, BackTester backTester) => Saved(saved);
        public static List<AnnualRollingPeriodAnalysisMarketToMarket> CalcolaRollingPeriodAnalysisAnnual(List<AnnualRollingPeriodAnalysisMarketToMarket> saved, Serie serie, BackTester backTester) => Saved(saved);
    }
}
