/*
 * Sets up the dispatcher's shared collections once and, for a live strategy context, resets the
 * stored count of each of its security symbols to zero and then rearms a one-shot refresh timer.
 * What-if, strategy-search and comparison contexts are skipped, and exceptions are logged rather
 * than thrown.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using System.Collections.Concurrent;
using zalneBex;
using System.Threading;
using System.Security;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        private static partial class AlertDispatcher
        {
            [SecuritySafeCritical]
            static AlertDispatcher()
            {
                dataFeeds = new List<IDataFeed>();
                SymbolCounts = new ConcurrentDictionary<SymbolSelection, int>();
                ContextCounts = new ConcurrentDictionary<StrategyContext, int>();
            }

            static void ProcessContext(StrategyContext @this)
            {
                try
                {
                    if (@this == null || @this.IsDisposed || @this.Settings == null || @this.Settings.WHATIF
                        || @this.Settings.STRATEGY_SEARCH || @this.IsComparison)
                        return;

                    var securities = @this.GetSecurities();

                    if (securities == null)
                        return;

                    foreach (var i in securities)
                    {
                        if (i == null || i.IsDisposed)
                            continue;

                        if (i.Symbol != null)
                            SymbolCounts.AddOrUpdate(i.Symbol, 0, (k, v) => 0);
                    }

                    if (RefreshTimer != null)
                        RefreshTimer.Change(1000, Timeout.Infinite);
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
            }
        }
    }
}
