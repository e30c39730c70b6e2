/*
 * Fills an option chain from quotes held by a quote client, and opens a local SQLite cache to
 * decide whether it needs a background refresh. BuildOptionChain makes two passes over the same
 * symbol list. The first pass collects quotes that client2 already holds and subscribes to the
 * rest. The second pass turns each quote into a chain element, switching from calls to puts at a
 * marker entry. Three static helpers parse expiry strings against fixed formats. ConnectAndRefresh
 * opens the database, sets session.RefreshPending, and when it is set starts a refresh task whose
 * continuation goes through a host captured on the main form's thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Feed
{
    internal sealed partial class ChartDataCache : IDisposable
    {
        private void BuildOptionChain(
          string underlying,
          string[] symbols,
          ref DataFeed.OptionChain chain)
        {
            // Returns without adding anything when there are no symbols, no chain or no client.
            if (symbols == null || symbols.Length < 1 || chain == null || this.client2 == null)
                return;
            Dictionary<string, QuoteRecord> quotes = new Dictionary<string, QuoteRecord>();
            bool timedOut = false;
            foreach (string symbol in symbols)
            {
                // Skips empty entries, the underlying itself and several entries matched against
                // looked-up text; the second pass uses its own, different skip list.
                if (string.IsNullOrEmpty(symbol)
                    || symbol == IQFeed.Resources.IQFeed.GetText(557962093, 2, underlying, 11)
                    || symbol == IQFeed.Resources.IQFeed.GetText(557962092, 7, null, 5)
                    || symbol == underlying
                    || symbol == IQFeed.Resources.IQFeed.GetText(557962102, 4, null, 2)
                    || symbol == IQFeed.Resources.IQFeed.GetText(557961293, 4, underlying, 5))
                    continue;
                object quote = this.client2.FindQuote(symbol);
                if (quote is QuoteRecord)
                {
                    // A symbol that appears twice in the list after its quote was found makes
                    // Dictionary.Add throw, which leaves this method.
                    quotes.Add(symbol, (QuoteRecord)quote);
                    continue;
                }
                this.client2.Subscribe(new DataFeed.SymbolSelection()
                {
                    Symbol = symbol,
                    DataFeed = GridSymbolWindow.DecodeString(747020723, 8, 7)
                }, true, null);
                // While the client holds fewer than 100 symbols, subscriptions go out without
                // waiting. From 100 on, each new subscription waits for the pending count to reach
                // zero, polling every 10 ms for up to 30000 ms.
                if (this.client2.CountSymbols() < 100)
                    continue;
                int start = Environment.TickCount;
                while (this.client2.CountPending() > 0)
                {
                    if (Environment.TickCount - start > 30000)
                    {
                        timedOut = true;
                        break;
                    }
                    Thread.Sleep(10);
                }
                if (timedOut)
                    break;
            }
            // A timeout abandons the whole build, so the chain receives no elements.
            if (timedOut)
                return;
            // Entries before the marker symbol are built as calls, and every entry after it as a
            // put, so list order decides the series.
            bool isCall = true;
            foreach (string symbol in symbols)
            {
                if (string.IsNullOrEmpty(symbol)
                    || symbol == IQFeed.Resources.IQFeed.GetText(557962095, 0, underlying, 11)
                    || symbol == IQFeed.Resources.IQFeed.GetText(557962094, 5, null, 6)
                    || symbol == underlying
                    || symbol == IQFeed.Resources.IQFeed.GetText(557961291, 2, underlying, 0))
                    continue;
                if (symbol == IQFeed.Resources.IQFeed.GetText(557962100, 6, underlying, 4))
                {
                    isCall = false;
                    continue;
                }
                QuoteRecord quote;
                quotes.TryGetValue(symbol, out quote);
                // Symbols subscribed in the first pass are not in the dictionary, so each one is
                // polled every 10 ms for up to 2500 ms. For example, 40 such symbols that never
                // get a quote cost up to 100 seconds.
                if (quote == null)
                {
                    int start = Environment.TickCount;
                    while (true)
                    {
                        quote = this.client2.FindQuote(symbol);
                        if (quote != null || Environment.TickCount - start > 2500)
                            break;
                        Thread.Sleep(10);
                    }
                }
                // Symbols still without a quote are dropped. The expiry comes from RetiredAt, the
                // strike from Ratio, and the point value from Weight.
                if (quote != null)
                    chain.Add(new DataFeed.OptionChainElement()
                    {
                        Expiry = quote.RetiredAt,
                        Strike = quote.Ratio,
                        Symbol = new DataFeed.SymbolSelection()
                        {
                            Symbol = symbol,
                            DataFeed = GridSymbolWindow.DecodeString(747020729, 2, 9),
                            Expiry = quote.RetiredAt,
                            Strike = quote.Ratio,
                            PointValue = quote.Weight,
                            TradingClass = quote.Sector
                        }
                        ,
                        Series = isCall ? DataFeed.OptionSeries.Call : DataFeed.OptionSeries.Put
                    })
                    ;
            }
        }

        private static bool TryParseExpiryDate(string heading, out DateTime result)
        {
            result = DateTime.MinValue;
            // Both checks must pass, so a string that parses to DateTime.MinValue still counts as
            // a failure.
            return DateTime.TryParseExact(heading, IQFeed.Resources.IQFeed.GetText(557962101, 3, heading, 2), CultureInfo.InvariantCulture, DateTimeStyles.None, out result) && result != DateTime.MinValue;
        }

        private static bool TryParseExpiryStamp(string heading, out DateTime result)
        {
            result = DateTime.MinValue;
            return DateTime.TryParseExact(heading, GridSymbolWindow.DecodeString(747020770, 2, 1), CultureInfo.InvariantCulture, DateTimeStyles.None, out result) && result != DateTime.MinValue;
        }

        private static bool TryParseExpiryTime(string heading, out DateTime result)
        {
            result = DateTime.MinValue;
            return DateTime.TryParseExact(heading, IQFeed.Resources.IQFeed.GetText(557962069, 4, heading, 13), CultureInfo.InvariantCulture, DateTimeStyles.None, out result) && result != DateTime.MinValue;
        }

        private void ConnectAndRefresh()
        {
            ConnectContext context = new ConnectContext();
            context.Owner = this;
            try
            {
                context.DataFolder = Path.Combine(BarBuffer.GetAppDataFolder(629, 623), GridSymbolWindow.DecodeString(747020734, 5, 5));
                Directory.CreateDirectory(context.DataFolder);
                string databaseFile = Path.Combine(context.DataFolder, GridSymbolWindow.DecodeString(747020820, 2, 12));
                // A missing database file forces a refresh, whatever the date of the stored data.
                if (!File.Exists(databaseFile))
                    this.session.RefreshPending = true;
                this.Connection = new SQLiteConnection(string.Format(GridSymbolWindow.DecodeString(747020801, 6, 15), databaseFile));
                this.Connection.Open();
                if (this.Connection.State != ConnectionState.Open)
                    return;
                this.PrepareTables();
                if (!this.session.RefreshPending)
                {
                    DateTime latest = this.ReadLatestDate();
                    // Weeks start on Monday, and week 1 is the one holding 1 January. For example,
                    // data last stored on a Friday and read the following Monday gives different
                    // week numbers, so a refresh is set. The year test catches equal week numbers
                    // that fall in different years.
                    int latestWeek = DateTimeFormatInfo.CurrentInfo.Calendar.GetWeekOfYear(latest, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
                    int currentWeek = DateTimeFormatInfo.CurrentInfo.Calendar.GetWeekOfYear(DateTime.Now, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
                    if (latestWeek != currentWeek || latest.Year != DateTime.Now.Year)
                        this.session.RefreshPending = true;
                }
                if (!this.session.RefreshPending)
                    return;
                DispatchState dispatch = new DispatchState();
                dispatch.Host = null;
                // Invoke runs CaptureHost synchronously on the form's thread, so Host is set
                // before the task starts. Without a main form, Host stays null.
                Control mainForm = beeUI.Globals.MainFormInstance;
                if (mainForm != null)
                    mainForm.Invoke(new MethodInvoker(dispatch.CaptureHost));
                // context.Run runs on the thread pool, and InvokeOnForm runs after it has
                // finished, whether it completed or faulted.
                Task.Factory.StartNew(new Action(context.Run)).ContinueWith(new Action<Task>(dispatch.InvokeOnForm));
            }
            catch (Exception ex)
            {
                // Failures while creating the folder, opening the database or preparing tables are
                // logged here and not rethrown.
                zalneBex.Logger.DFIQFeed.Error(ex);
            }
        }
    }
}
