/*
 * Acts as an application-wide static event hub: a caller asks for a UI action such as opening a
 * chart, strategy, portfolio or watchlist by calling a Fire method, and whichever handlers have
 * subscribed to the matching event carry it out. Callers and handlers never reference each other.
 * Because the events are static, a handler stays referenced until it unsubscribes. When no handler
 * is attached, the void Fire methods do nothing, and the two object-returning ones return null.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace IxroLio.UI
{
    public static partial class GlobalEvents
    {
        public static event OnOpenUnderlyingChartDelegate OnOpenUnderlyingChart;
        public static event EventHandler OnOpenOrderManager;
        public static event OnOpenStrategyDelegate OnOpenStrategy;
        public static event OnOpenStrategyObjectDelegate OnOpenStrategyObject;
        public static event OnOpenPortfolioObjectDelegate OnOpenPortfolioObject;
        public static event EventHandler<string> OnDisplayStatusMessage;
        public static event OnOpenVolatilitySurfacesDelegate OnOpenVolatilitySurfaces;
        public static event OnOpenPortfolioByNameDelegate OnOpenPortfolioByName;
        public static event EventHandler OnApplicationShutdown;
        public static event EventHandler<string> OnRequestOpenPortfolioDialog;
        public static event OnCreateWatchlistFromSymbolsListDelegate OnCreateWatchlistFromSymbolsList;
        public static event OnSelectStrategyHistoricalChartSymbolDelegate OnSelectStrategyHistoricalChartSymbol;

        /// <summary>
        /// A call with an empty id or a null symbol is silently dropped, so handlers never see
        /// either.
        /// </summary>
        public static void FireOpenUnderlyingChart(Guid id, SymbolSelection symbol)
        {
            if (id != Guid.Empty && symbol != null)
            {
                OnOpenUnderlyingChart?.Invoke(id, symbol);
            }
        }

        /// <summary>
        /// Raised with a null sender, so handlers cannot tell who asked for the order manager.
        /// </summary>
        public static void FireOpenOrderManager()
        {
            OnOpenOrderManager?.Invoke(null, EventArgs.Empty);
        }

        public static void FireOnOpenStrategy(object sender, string fileName, bool askForDuplicates)
        {
            OnOpenStrategy?.Invoke(sender, fileName, askForDuplicates);
        }

        public static void FireOnOpenStrategyObject(object sender, StrategyContext strategy)
        {
            OnOpenStrategyObject?.Invoke(sender, strategy);
        }

        public static void FireOnOpenPortfolioObject(object sender, PortfolioData portfolio)
        {
            OnOpenPortfolioObject?.Invoke(sender, portfolio);
        }

        public static void FireOnDisplayStatusMessage(object sender, string text)
        {
            OnDisplayStatusMessage?.Invoke(sender, text);
        }

        /// <summary>
        /// Returns whatever the handler produces. With several subscribers, a multicast delegate
        /// returns only the last handler's result, and null means that nobody is listening.
        /// </summary>
        public static object FireOnOpenVolatilitySurfaces(object sender, StrategyContext strategy)
        {
            if (OnOpenVolatilitySurfaces == null)
            {
                return null;
            }
            return OnOpenVolatilitySurfaces.Invoke(sender, strategy);
        }

        /// <summary>
        /// Follows the same return rule as FireOnOpenVolatilitySurfaces: null when unsubscribed,
        /// otherwise the last handler's result.
        /// </summary>
        public static object FireOnOpenPortfolioByName(object sender, string portfolioName)
        {
            if (OnOpenPortfolioByName == null)
            {
                return null;
            }
            return OnOpenPortfolioByName.Invoke(sender, portfolioName);
        }

        /// <summary>
        /// Every subscriber runs synchronously before this returns.
        /// </summary>
        public static void FireOnApplicationShutdown(object sender)
        {
            OnApplicationShutdown?.Invoke(sender, EventArgs.Empty);
        }

        public static void FireOnRequestOpenPortfolioDialog(object sender, string defaultFolder)
        {
            OnRequestOpenPortfolioDialog?.Invoke(sender, defaultFolder);
        }

        public static void FireOnCreateWatchlistFromSymbolsList(object sender, List<SymbolSelection> symbols)
        {
            OnCreateWatchlistFromSymbolsList?.Invoke(sender, symbols);
        }

        public static void FireOnSelectStrategyHistoricalChartSymbol(object sender, SymbolSelection symbol)
        {
            OnSelectStrategyHistoricalChartSymbol?.Invoke(sender, symbol);
        }
    }
}
