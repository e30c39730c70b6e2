using System;
using System.Collections.Generic;
using DataFeed;
using galdaLio.Trades;

namespace galdaLio.Strategies
{
    public partial class StrategyContext
    {
        /// <summary>
        /// The shared selectors and formatters the context hands to its property maps, sorts and
        /// filters (written from those callers).
        /// </summary>
        internal sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            internal string GetEmptyText() => string.Empty;
            internal string EmptyText2() => string.Empty;
            internal string GetTimeCode() => DateTime.Now.ToLongTimeString();
            internal string FormatDate() => DateTime.Today.ToShortDateString();
            internal object GetTimeKey() => DateTime.Now;
            internal object GetDateKey() => DateTime.Today;
            internal DateTime ConvertExpiryOpen(OptionChainTradingClassExpirySelection selection) => selection.Expiry;
            internal DateTime ConvertExpiryClose(OptionChainTradingClassExpirySelection selection) => selection.Expiry;
            internal DateTime ConvertExpiryRoll(OptionChainTradingClassExpirySelection selection) => selection.Expiry;
            internal int IdentityInt2(int value) => value;
            internal bool IsContextEntryDisposed(KeyValuePair<StrategyContext, int> entry) => entry.Key == null || entry.Key.IsDisposed;
            internal bool IsContextEntryActive(KeyValuePair<StrategyContext, int> entry) => entry.Key != null && !entry.Key.IsDisposed;
            internal DateTime GetTradeFilledDate(Trade trade) => trade.FilledDateTime;
        }
    }
}
