using System;
using System.Collections.Generic;
using DataFeed;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace IxroLio.UI
{
    // The event types of GlobalEvents (not in the source), written from the Fire methods that raise them.
    public static partial class GlobalEvents
    {
        public delegate void OnOpenUnderlyingChartDelegate(Guid id, SymbolSelection symbol);
        public delegate void OnOpenStrategyDelegate(object sender, string fileName, bool askForDuplicates);
        public delegate void OnOpenStrategyObjectDelegate(object sender, StrategyContext strategy);
        public delegate void OnOpenPortfolioObjectDelegate(object sender, PortfolioData portfolio);
        public delegate object OnOpenVolatilitySurfacesDelegate(object sender, StrategyContext strategy);
        public delegate object OnOpenPortfolioByNameDelegate(object sender, string portfolioName);
        public delegate void OnCreateWatchlistFromSymbolsListDelegate(object sender, List<SymbolSelection> symbols);
        public delegate void OnSelectStrategyHistoricalChartSymbolDelegate(object sender, SymbolSelection symbol);
    }
}
