/*
 * Zeroes the subscription count of every symbol held by a flushed strategy context in a shared
 * dictionary, then arms the shared feed-refresh timer to fire once. Disposed contexts, contexts
 * without usage settings, WHATIF or STRATEGY_SEARCH runs and comparisons are skipped.
 */
namespace galdaLio
{
    #region Using Directives

    using zalneBex;
    using DataFeed;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Threading;

    #endregion

    public partial class StrategyContext : IDisposable
    {
        private static partial class FeedScheduler
        {
            #region Static Member Declarations

            /// <summary>
            /// Runs once before first use of the class, so the shared collections exist before any
            /// flush; the timer field is not set here.
            /// </summary>
            static FeedScheduler()
            {
                feeds = new List<IDataFeed>();
                symbolSubscriptions = new ConcurrentDictionary<SymbolSelection, int>();
                strategyContexts = new ConcurrentDictionary<StrategyContext, int>();
            }

            #endregion

            private static void FlushContext(StrategyContext context)
            {
                try
                {
                    if (context == null || context.IsDisposed)
                        return;

                    if (context.settings.Usage == null)
                        return;

                    if (context.settings.Usage.WHATIF || context.settings.Usage.STRATEGY_SEARCH)
                        return;

                    if (context.IsComparison)
                        return;

                    List<Security> securities = context.CollectSecurities();
                    if (securities == null)
                        return;

                    foreach (Security security in securities)
                    {
                        if (security == null || security.IsDisposed)
                            continue;

                        if (security.Symbol == null)
                            continue;

                        // Adds a missing symbol with 0 or overwrites any existing count, so a
                        // count of 3 becomes 0.
                        symbolSubscriptions.AddOrUpdate(security.Symbol, 0, (symbol, count) => 0);
                    }

                    // The local copy keeps the null check and the Change call on the same instance
                    // even if the field is swapped concurrently.
                    Timer timer = feedRefreshTimer;
                    // A 1000 ms due time with an infinite period makes one firing; each later
                    // flush pushes it back by another second.
                    if (timer != null)
                        timer.Change(1000, Timeout.Infinite);
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, so the caller never sees them.
                    Logger.Iceberg.Error(ex);
                }
            }
        }
    }
}
