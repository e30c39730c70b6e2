/*
 * Gives the report a private accessor that returns the annual rolling-period analysis list by
 * calling another member of the same class.
 */
using System;

namespace beeAnalyzer
{
    public partial class StrategyPerformanceReport : IDisposable
    {
        System.Collections.Generic.List<fenviLin.TradingObjects.AnnualRollingPeriodAnalysisMarketToMarket> Get_Annual_Lazy_AnnualTradingSummary_AnnualRollingPeriodAnalysisMarketToMarket_Property()
        {
            // Each call forwards directly, with no caching or null check at this level.
            return Get_Annual_Lazy_AnnualTradingSummary_AnnualRollingPeriodAnalysisMarketToMarket();
        }
    }
}
