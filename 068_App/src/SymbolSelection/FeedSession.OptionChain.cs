/*
 * Turns a list of option symbols into option chain elements using quotes from the feed client, and
 * opens the local SQLite symbol database, starting a background download when it is missing or
 * stale. BuildOptionChain makes two passes over the same list: the first caches quotes already
 * held and subscribes the rest, pausing while the client drains pending requests; the second waits
 * briefly for each missing quote and adds a call or put element. Connect sets state.IsPending,
 * which decides whether the download runs. The three TryParse helpers share one pattern and differ
 * only in their looked-up format string.
 */
#region Using declarations

using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using zalneBex;

#endregion

namespace App.SymbolSelection
{
    internal sealed partial class FeedSession : IDisposable
    {
        /// <summary>
        /// Adds an option chain element for each option symbol of the list.
        /// </summary>
        private void BuildOptionChain(string key, string[] symbols, ref OptionChain data)
        {
            // Nothing is added when the list is null or empty, when there is no chain to fill, or
            // when no client is connected.
            if (symbols == null || symbols.Length < 1 || data == null || client == null)
                return;

            // Holds quotes found in the first pass so the second pass need not poll for them. Add
            // throws if the list repeats a symbol whose quote was already available.
            Dictionary<string, QuoteRecord> cachedChain = new Dictionary<string, QuoteRecord>();
            bool timedOut = false;
            foreach (string symbol in symbols)
            {
                // Empty entries, the key itself and entries matching any of the looked-up patterns
                // are skipped; the second pass filters with its own set of patterns.
                if (string.IsNullOrEmpty(symbol)
                    || QuoteRecord.MatchText(symbol, LoginPanel.LookupCachedString(null, 3, 559566447, null), '͒', '̡')
                    || QuoteRecord.MatchText(symbol, LoginPanel.LookupCachedString(null, 6, 559566446, null), 'J', '9')
                    || QuoteRecord.MatchText(symbol, key, 'Κ', 'ϩ')
                    || QuoteRecord.MatchText(symbol, LoginPanel.LookupCachedString(null, 5, 559566454, null), 'ʌ', '˿')
                    || QuoteRecord.MatchText(symbol, LoginPanel.LookupCachedString(null, 0, 559566154, null), 'ε', 'φ'))
                    continue;

                QuoteRecord optionData = client.FindQuote(symbol);
                if (optionData != null)
                {
                    cachedChain.Add(symbol, optionData);
                    continue;
                }
                // Symbols without a quote are subscribed. Once the client holds 100 or more
                // subscriptions, each further subscription waits for ReadyCount to reach zero.
                client.Subscribe(new DataFeed.SymbolSelection { Symbol = symbol, DataFeed = SelectionWindowHelpers.LookupString(typeof(SelectionWindowHelpers.MultiSelectApplier), 7, 1477613972) }, true, null);
                if (client.SubscriptionCount < 100)
                    continue;

                int startTicks = Environment.TickCount;
                while (client.ReadyCount > 0)
                {
                    // Waiting more than 30 seconds abandons the whole chain: both loops stop and
                    // nothing is added to data.
                    if (Environment.TickCount - startTicks > 30000)
                    {
                        timedOut = true;
                        break;
                    }
                    Thread.Sleep(10);
                }
                if (timedOut)
                    break;
            }

            if (timedOut)
                return;

            // Symbols are taken as calls until one matches the pattern checked below. From then on
            // that symbol and every later one are puts, so the order of the list matters.
            bool isCall = true;
            foreach (string symbol in symbols)
            {
                if (string.IsNullOrEmpty(symbol)
                    || QuoteRecord.MatchText(symbol, LoginPanel.LookupCachedString(null, 4, 559566440, null), 'ƿ', 'ǌ')
                    || QuoteRecord.MatchText(symbol, LoginPanel.LookupCachedString(null, 1, 559566441, null), 'ʁ', '˲')
                    || QuoteRecord.MatchText(symbol, key, '̿', '͌')
                    || QuoteRecord.MatchText(symbol, LoginPanel.LookupCachedString(null, 8, 559566146, null), 'ū', 'Ę'))
                    continue;

                if (QuoteRecord.MatchText(symbol, LoginPanel.LookupCachedString(null, 7, 559566452, null), 'Ɏ', 'Ƚ'))
                    isCall = false;

                QuoteRecord optionData;
                if (cachedChain.TryGetValue(symbol, out optionData) == false)
                {
                    int startTicks = Environment.TickCount;
                    // Uncached quotes are polled every 10 ms for up to 2.5 seconds each. A symbol
                    // still without a quote is left out of the chain.
                    while ((optionData = client.FindQuote(symbol)) == null && Environment.TickCount - startTicks <= 2500)
                        Thread.Sleep(10);
                }
                if (optionData == null)
                    continue;

                // Expiry, strike, point value and trading class come from the quote's ExpectedAt,
                // Drawdown, Ratio and Category fields.
                DataFeed.SymbolSelection extraDefSymbol = new DataFeed.SymbolSelection { Symbol = symbol, DataFeed = SelectionWindowHelpers.LookupString(typeof(SelectionWindowHelpers.RefreshContext), 1, 1477613970), Expiry = optionData.ExpectedAt, Strike = optionData.Drawdown, PointValue = optionData.Ratio, TradingClass = optionData.Category };
                OptionChainElement extraDefData = new OptionChainElement { Expiry = optionData.ExpectedAt, Strike = optionData.Drawdown, Symbol = extraDefSymbol, Series = isCall ? OptionSeries.CALL : OptionSeries.PUT };
                data.Add(extraDefData);
            }
        }

        /// <summary>
        /// Returns false both when parsing fails and when the text parses to exactly
        /// DateTime.MinValue, since that value doubles as the failure marker. TryParseExpiry and
        /// TryParseTimestamp follow the same rule with other formats.
        /// </summary>
        private static bool TryParseDateTime(string date, out DateTime dt)
        {
            dt = DateTime.MinValue;
            if (DateTime.TryParseExact(date, LoginPanel.LookupCachedString(null, 0, 559566455, null), CultureInfo.InvariantCulture, DateTimeStyles.None, out dt) == false)
                dt = DateTime.MinValue;
            return dt != DateTime.MinValue;
        }

        private static bool TryParseExpiry(string date, out DateTime dt)
        {
            dt = DateTime.MinValue;
            if (DateTime.TryParseExact(date, SelectionWindowHelpers.LookupString(typeof(UiDispatcher), 8, 1477614032), CultureInfo.InvariantCulture, DateTimeStyles.None, out dt) == false)
                dt = DateTime.MinValue;
            return dt != DateTime.MinValue;
        }

        private static bool TryParseTimestamp(string date, out DateTime dt)
        {
            dt = DateTime.MinValue;
            if (DateTime.TryParseExact(date, LoginPanel.LookupCachedString(null, 1, 559566419, null), CultureInfo.InvariantCulture, DateTimeStyles.None, out dt) == false)
                dt = DateTime.MinValue;
            return dt != DateTime.MinValue;
        }

        private void Connect()
        {
            ConnectionWorker worker = new ConnectionWorker();
            worker.Owner = this;
            try
            {
                // A subfolder of the data folder is created if absent, and its path is kept in
                // worker.Symbol for the download worker.
                worker.Symbol = Path.Combine(FeedSession2.GetDataFolder('ȫ', 528), SelectionWindowHelpers.LookupString(typeof(SelectionWindowHelpers.CachedPage), 0, 1477613971));
                Directory.CreateDirectory(worker.Symbol);
                string masterDatabasePath = Path.Combine(worker.Symbol, SelectionWindowHelpers.LookupString(typeof(ConnectionWorker), 2, 1477614028));
                // The file's existence is checked before the connection is opened, so a missing
                // database always leads to a download.
                if (!File.Exists(masterDatabasePath))
                    state.IsPending = true;

                Connection = new SQLiteConnection(string.Format(SelectionWindowHelpers.LookupString(typeof(SubscriptionManager.SubscriptionContext), 8, 1477614135), masterDatabasePath));
                Connection.Open();

                if (Connection.State != System.Data.ConnectionState.Open)
                    return;

                // Schema creation runs on every connect, before the last update date is read from
                // the database.
                CreateSchema();

                if (!state.IsPending)
                {
                    DateTime lastUpdate = GetLastUpdate();
                    Calendar calendar = DateTimeFormatInfo.CurrentInfo.Calendar;
                    // Weeks start on Monday. A database last updated in a different week, or in
                    // another year with the same week number, counts as stale. For example, an
                    // update on a Sunday followed by a connect on the next Monday triggers a
                    // download.
                    int lastWeek = calendar.GetWeekOfYear(lastUpdate, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
                    int currentWeek = calendar.GetWeekOfYear(DateTime.Now, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
                    if (lastWeek != currentWeek || lastUpdate.Year != DateTime.Now.Year)
                        state.IsPending = true;
                }

                if (!state.IsPending)
                    return;

                // When a main form exists, the window is created on its thread through Invoke,
                // which blocks until the window exists. With no main form, this step is skipped.
                UiDispatcher dispatcher = new UiDispatcher();
                dispatcher.Window = null;
                Form mainForm = beeUI.Globals.MainFormInstance;
                if (mainForm != null)
                    mainForm.Invoke(new MethodInvoker(dispatcher.CreateWindow));

                // The download runs on the thread pool, and the dispatcher's continuation runs
                // when it finishes, whether or not it faulted.
                Task.Run(new Action(worker.DownloadSymbol)).ContinueWith(new Action<Task>(dispatcher.RunOnUiThread));
            }
            catch (Exception ex)
            {
                // Any exception from the folder, database or task setup is logged here and not
                // rethrown.
                Logger.DFIQFeed.Error(ex);
            }
        }
    }
}
