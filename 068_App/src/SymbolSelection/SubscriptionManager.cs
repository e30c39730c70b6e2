/*
 * Keeps real-time quote subscriptions open over a TCP socket to the feed's Level1 port and turns
 * the text that comes back into quote records and ticks. The constructor connects, sends the setup
 * commands and starts a worker whose MessageReceived events go to FeedOnTickReceived. Subscribe
 * and Unsubscribe keep a count per symbol under Session.Token, and they send the watch command
 * ("w") or the remove command ("r") only on the first subscribe and the last unsubscribe. Incoming
 * text is split into lines and routed by the first character: 'F' lines replace entries in the
 * Level1 table and end one-shot subscriptions, while 'Q' and 'P' lines become Tick objects passed
 * to the feed. Dispose stops the worker, closes the socket and clears every table, and only the
 * first call does any work.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Data.SQLite;
using System.Linq;
using System.Collections.Concurrent;
using System.Globalization;
using calneVo;
using zalneBex;
using DevComponents.DotNetBar;

namespace App.SymbolSelection
{
    using DataFeed;
    using SymbolSelection = DataFeed.SymbolSelection;

    internal sealed partial class SubscriptionManager : IDisposable
    {
        /// <summary>
        /// Maps each symbol to the latest selection passed to Subscribe. Quote and summary lines
        /// for a symbol are dropped unless it has an entry here, and the entry is removed when the
        /// symbol's count reaches zero.
        /// </summary>
        private SymbolSelectionCache SymbolToSelection;
        /// <summary>
        /// Holds the latest record built from an 'F' line for each symbol. Each new line replaces
        /// the whole record, and only ParseFundamental writes to this table.
        /// </summary>
        private ConcurrentDictionary<string, QuoteRecord> Level1;
        /// <summary>
        /// Lists symbols first subscribed with replace set. When the first 'F' line for such a
        /// symbol arrives, the symbol is taken out of this table and unsubscribed once.
        /// </summary>
        private ConcurrentDictionary<string, bool> Subscribing;
        /// <summary>
        /// Holds the subscription counts by symbol, the lock token, the owning feed and the socket
        /// context that every other member works through.
        /// </summary>
        private QuoteRecord.FeedSession Session;

        public int SubscriptionCount
        {
            // Counts the symbols that have at least one subscription, by enumerating the
            // dictionary.
            get { return Session.Subscriptions.Skip(0).Count(); }
        }

        public int ReadyCount
        {
            // Counts the symbols still waiting for the 'F' line that ends their one-shot
            // subscription.
            get { return Subscribing.Skip(0).Count(); }
        }

        public SubscriptionManager(IQFeed.IQFeed feed)
        {
            Session = new QuoteRecord.FeedSession();
            Session.Context = new FeedSession2();
            Session.Token = new object();
            SymbolToSelection = new SymbolSelectionCache();
            Session.Subscriptions = new ConcurrentDictionary<string, int>();
            Level1 = new ConcurrentDictionary<string, QuoteRecord>();
            Subscribing = new ConcurrentDictionary<string, bool>();
            Session.Feed = feed;
            // The handler is attached before any command is sent or the worker starts, so replies
            // to the setup commands reach FeedOnTickReceived.
            Session.Context.MessageReceived += FeedOnTickReceived;
            Session.Context.Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            // The port comes from the installed feed for the Level1 port type; the service is
            // reached at the Host setting's address (this machine by default).
            EndPoint endpoint = new IPEndPoint(IPAddress.Parse(IQFeed.IQFeed.Host), IQFeed.IQFeed.GetInstalledVersion(FeedPort.Level1));
            try
            {
                Session.Context.Socket.Connect(endpoint);
                // The setup commands are sent in order over the new connection, starting with the
                // protocol level. The field list is sent exactly as written.
                SendCommand(string.Format("S,SET PROTOCOL,{0}", IQFeed.IQFeed.ProtocolLevel));
                SendCommand("S,SET DATA OUTPUT FORMAT,,,O");
                SendCommand("S,SELECT UPDATE FIELDS,,,,,0,0,,1,,,,1,1,,,,,1,,,1,1,,1,,,,,,,,,,,,,,,,,,,1,1,1,,1,,1,,,,,,,,,,,,,,,,,,,");
                SendCommand("S,REFRESH SYMBOLS AND MARKETS");
                // The worker starts only after the connection and setup succeed. If Connect or a
                // send throws, the error is logged and construction still finishes without a
                // worker.
                ThreadRegistry.StartWorker(Session.Context);
            }
            catch (SocketException ex)
            {
                Logger.DFIQFeed.Error(ex);
            }
        }

        private void ReleaseResources(bool disposing)
        {
            // IsRunning is set at the end of this method, so a second call returns here without
            // doing anything.
            if (Session.IsRunning)
                return;

            if (disposing)
            {
                // The worker is stopped first. The socket field is then set to null before the
                // socket is closed, so any later SendCommand finds no socket and logs instead of
                // writing to a closed one.
                ThreadRegistry.StopWorker(Session.Context);
                Socket tempClient = Session.Context.Socket;
                Session.Context.Socket = null;
                if (tempClient != null)
                {
                    tempClient.Close();
                    tempClient.Dispose();
                }
            }
            if (SymbolToSelection != null)
            {
                SymbolToSelection.Clear();
                SymbolToSelection = null;
            }
            if (Session.Subscriptions != null)
            {
                Session.Subscriptions.Clear();
                Session.Subscriptions = null;
            }
            if (Level1 != null)
            {
                Level1.Clear();
                Level1 = null;
            }
            if (Subscribing != null)
            {
                Subscribing.Clear();
                Subscribing = null;
            }
            Session.Context.PendingText = null;
            Session.Feed = null;

            // Marks release as done; the check at the top of this method reads this flag.
            Session.IsRunning = true;
        }

        public void Dispose()
        {
            ReleaseResources(true);
        }


        /// <summary>
        /// A null selection reports NOT_CONNECTED and changes nothing. Every other call reports
        /// CONNECTED, even when the send fails and only a log entry records it.
        /// </summary>
        public void Subscribe(SymbolSelection selection, bool replace = false, OnSubscriptionCompletedDelegate onSubscriptionCompleted = null)
        {
            if (selection == null)
            {
                if (onSubscriptionCompleted != null)
                    onSubscriptionCompleted(null, SubscriptionConnectionResult.NOT_CONNECTED);
                return;
            }
            bool isNew = true;
            lock (Session.Token)
            {
                bool dummy;
                // Any pending one-shot flag for this symbol is cleared under the lock. If the
                // symbol is already subscribed, the flag is not set again, so it stays subscribed
                // after its next 'F' line.
                Subscribing.TryRemove(selection.Symbol, out dummy);
                // A first subscribe stores a count of 1. A repeat raises the count and clears
                // isNew. For example, two calls for the same symbol leave the count at 2 and send
                // "w" only once.
                Session.Subscriptions.AddOrUpdate(selection.Symbol, 1, (s, i) => { isNew = false; return i + 1; });
                SymbolToSelection.AddOrUpdate(selection.Symbol, selection, (key, oldValue) => selection);
            }
            if (isNew)
            {
                if (replace)
                    Subscribing.AddOrUpdate(selection.Symbol, true, (key, oldValue) => oldValue);
                SendCommand(string.Format("w{0}", selection.Symbol));
            }
            if (onSubscriptionCompleted != null)
                onSubscriptionCompleted(selection, SubscriptionConnectionResult.CONNECTED);
        }

        public void Unsubscribe(SymbolSelection selection)
        {
            if (selection == null)
                return;
            int subscriptionCount = 0;
            lock (Session.Token)
            {
                // The count is removed and, if any remains, put back, all inside the lock. An
                // unknown symbol returns here without sending anything.
                if (!Session.Subscriptions.TryRemove(selection.Symbol, out subscriptionCount))
                    return;
                subscriptionCount--;
                // For example, a count of 2 becomes 1 and is stored again. A count of 1 becomes 0,
                // which drops the selection so that later quote lines are ignored.
                if (subscriptionCount <= 0)
                {
                    SymbolSelection removed;
                    SymbolToSelection.TryRemove(selection.Symbol, out removed);
                }
                else
                {
                    int remaining = subscriptionCount;
                    Session.Subscriptions.AddOrUpdate(selection.Symbol, remaining, (key, oldValue) => remaining);
                }
            }
            // The remove command is sent outside the lock, and only when the last subscription has
            // just ended.
            if (subscriptionCount < 1)
                SendCommand(string.Format("r{0}", selection.Symbol));
        }

        public void ProcessSelection(SymbolSelection selection)
        {
            if (selection == null)
                return;
            if (string.IsNullOrEmpty(selection.Symbol))
                return;

            int count;
            // Only symbols with at least one subscription are acted on. An unknown symbol counts
            // as 0.
            if (!Session.Subscriptions.TryGetValue(selection.Symbol, out count))
                count = 0;
            if (count < 1)
                return;

            SendCommand(string.Format("l1{0}", selection.Symbol));
            // After the "l1" command, the watch command is sent again 250 ms later through
            // DelayedActions.
            DelayedActions.AddAction(250, () => SendCommand(string.Format("w{0}", selection.Symbol)));
        }

        public List<ConnectedItemInfo> GetConnectedItems()
        {
            var ret = new List<ConnectedItemInfo>();
            // Enumerates the dictionary without taking Session.Token, so the counts are whatever
            // each entry holds when it is reached. Symbols with no stored selection are left out.
            foreach (var keypair in Session.Subscriptions)
            {
                SymbolSelection selection;
                if (!SymbolToSelection.TryGetValue(keypair.Key, out selection) || selection == null)
                    continue;
                var info = new ConnectedItemInfo()
                {
                    Key = "Connection_" + keypair.Key,
                    NumSubscriptions = keypair.Value,
                    DataFeed = Session.Feed,
                    SymbolSelection = selection,
                    Name = selection.Name,
                    Symbol = selection.Identifier,
                    Function = ConnectedItemFunction.REALTIME
                };
                ret.Add(info);
            }
            return ret;
        }

        public QuoteRecord FindQuote(string symbol)
        {
            QuoteRecord ret;
            // Returns null for a symbol that has no 'F' record yet. A null symbol throws, because
            // ConcurrentDictionary does not accept null keys.
            return !Level1.TryGetValue(symbol, out ret) ? null : ret;
        }

        private void FeedOnTickReceived(object sender, string message)
        {
            try
            {
                if (Session.Context == null)
                    return;

                // Text left over from the last message without a newline is put in front of this
                // one. For example, "Q,A\nQ,B" sends the "Q,A" line on and saves "Q,B" until the
                // next message completes it.
                string text = Session.Context.PendingText + message;
                Session.Context.PendingText = null;
                string line = string.Empty;
                int index = -1;
                while (text.Length > 0)
                {
                    index = text.IndexOf("\n");
                    if (index < 0)
                    {
                        // The unfinished tail is kept for the next call, and setting text to empty
                        // ends the loop.
                        Session.Context.PendingText = text;
                        text = string.Empty;
                        continue;
                    }
                    // An empty line is skipped, so the lines after it are still read.
                    if (index == 0)
                    {
                        text = text.Substring(1);
                        continue;
                    }

                    line = text.Substring(0, index);
                    // Lines are routed by their first character. Lines starting with any other
                    // character are dropped.
                    switch (line[0])
                    {
                        case 'E':
                            LogErrorMessage(line);
                            break;
                        case 'F':
                            ParseFundamental(line);
                            break;
                        case 'P':
                            ParseSummary(line);
                            break;
                        case 'Q':
                            ParseQuote(line);
                            break;
                        case 'S':
                            LogSystemMessage(line);
                            break;
                    }
                    // Skips the line and its newline so the next pass starts at the following
                    // line.
                    text = text.Substring(line.Length + 1);
                }
            }
            catch (Exception ex)
            {
                Logger.DFIQFeed.Error(ex);
            }
        }

        private void ParseFundamental(string message)
        {
            string[] values = message.Split(IQFeed.IQFeed.CommaSeparators, StringSplitOptions.None);
            // Index 57 is the last field read, so a line with fewer than 58 fields is ignored.
            // Empty or unparsable fields take the defaults given, which is 0 for most fields and 1
            // for Ratio.
            if (values == null || values.Length < 58)
                return;

            var quote = new QuoteRecord();
            quote.Symbol = values[1];
            quote.Exchange = values[2];
            quote.Open = QuoteRecord.ParseDouble(values[3], 0d);
            quote.Volume = QuoteRecord.ParseInt(values[4], 0);
            quote.High = QuoteRecord.ParseDouble(values[5], 0d);
            quote.Low = QuoteRecord.ParseDouble(values[6], 0d);
            quote.Close = QuoteRecord.ParseDouble(values[7], 0d);
            quote.Bid = QuoteRecord.ParseDouble(values[8], 0d);
            quote.Ask = QuoteRecord.ParseDouble(values[9], 0d);
            quote.Last = QuoteRecord.ParseDouble(values[10], 0d);
            quote.Change = QuoteRecord.ParseDouble(values[11], 0d);
            quote.OpenTime = QuoteRecord.ParseDate(values[12]);
            quote.CloseTime = QuoteRecord.ParseDate(values[13]);
            quote.TradeCount = QuoteRecord.ParseInt(values[17], 0);
            quote.AveragePrice = QuoteRecord.ParseDouble(values[19], 0d);
            quote.Spread = QuoteRecord.ParseDouble(values[20], 0d);
            quote.StopPrice = QuoteRecord.ParseDouble(values[21], 0d);
            quote.Currency = values[22];
            quote.Market = values[24];
            quote.Category = values[25];
            quote.TargetPrice = QuoteRecord.ParseDouble(values[26], 0d);
            quote.Commission = QuoteRecord.ParseDouble(values[27], 0d);
            quote.Notes = values[28];
            quote.Margin = QuoteRecord.ParseDouble(values[29], 0d);
            quote.RiskLimit = QuoteRecord.ParseDouble(values[30], 0d);
            quote.StartDate = QuoteRecord.ParseDate(values[31]);
            quote.Slippage = QuoteRecord.ParseDouble(values[32], 0d);
            quote.MinTick = QuoteRecord.ParseDouble(values[33], 0d);
            QuoteRecord.ParseQuote(values[35], 0d, out quote.LotSize, out quote.EntryDate);
            QuoteRecord.ParseQuote(values[36], 0d, out quote.Equity, out quote.ExpiryDate);
            quote.Account = values[39];
            quote.Quantity = QuoteRecord.ParseInt(values[40], 0);
            quote.Rank = QuoteRecord.ParseInt(values[41], 0);
            quote.Weight = QuoteRecord.ParseDouble(values[42], 0d);
            quote.Tag = values[43];
            quote.Label = values[44];
            quote.CreatedAt = QuoteRecord.ParseDate(values[45]);
            quote.UpdatedAt = QuoteRecord.ParseDate(values[46]);
            quote.SettledAt = QuoteRecord.ParseDate(values[47]);
            quote.ClosedAt = QuoteRecord.ParseDate(values[48]);
            quote.HighWater = QuoteRecord.ParseDouble(values[49], 0d);
            quote.ReviewDate = QuoteRecord.ParseDate(values[50]);
            quote.LowWater = QuoteRecord.ParseDouble(values[51], 0d);
            quote.ExpectedAt = QuoteRecord.ParseDate(values[52]);
            quote.Drawdown = QuoteRecord.ParseDouble(values[53], 0d);
            quote.Source = values[54];
            quote.Reference = values[55];
            quote.Ratio = QuoteRecord.ParseDouble(values[56], 1d);
            quote.Revision = QuoteRecord.ParseInt(values[57], 0);

            // The record is stored before the one-shot check, so FindQuote returns it even when
            // the subscription ends right after.
            Level1.AddOrUpdate(quote.Symbol, quote, (key, old) => quote);

            if (!Subscribing.ContainsKey(quote.Symbol))
                return;
            bool dummy;
            Subscribing.TryRemove(quote.Symbol, out dummy);
            // Unsubscribe uses only the symbol, so a new selection carrying just the symbol and
            // feed name is enough. A count of 1 drops to 0 and sends "r".
            var selection = new SymbolSelection { Symbol = quote.Symbol, DataFeed = "IQFeed" };
            Unsubscribe(selection);
        }

        private void ParseQuote(string message)
        {
            string[] values = message.Split(IQFeed.IQFeed.CommaSeparators, StringSplitOptions.None);
            // Lines with fewer than 16 fields are dropped. Lines are also dropped when the feed is
            // gone, real-time data is turned off, or the symbol has no current selection.
            if (values == null || values.Length < 16)
                return;
            if (Session.Feed == null)
                return;
            if (!Session.Feed.realTimeEnabled.Value)
                return;

            SymbolSelection sel;
            if (!SymbolToSelection.TryGetValue(values[1], out sel))
                return;

            // Field 11 lists the parts the line updates. "b" reads the bid from fields 4 and 5,
            // "a" reads the ask from fields 2 and 3, and "C", "E" or "O" read the last trade from
            // fields 6 and 7. For example, "ba" fills the bid and ask and leaves the last price at
            // 0.
            string contents = values[11];
            double ask = 0;
            double bid = 0;
            double last = 0;
            long askSize = 0;
            long bidSize = 0;
            long lastSize = 0;
            if (contents.Contains("b"))
            {
                if (!Double.TryParse(values[4], NumberStyles.Any, CultureInfo.InvariantCulture, out bid))
                    bid = 0;
                if (!Int64.TryParse(values[5], out bidSize))
                    bidSize = 0;
            }
            if (contents.Contains("a"))
            {
                if (!Double.TryParse(values[2], NumberStyles.Any, CultureInfo.InvariantCulture, out ask))
                    ask = 0;
                if (!Int64.TryParse(values[3], out askSize))
                    askSize = 0;
            }
            if (contents.Contains("C") || contents.Contains("E") || contents.Contains("O"))
            {
                if (!Double.TryParse(values[6], NumberStyles.Any, CultureInfo.InvariantCulture, out last))
                    last = 0;
                if (!Int64.TryParse(values[7], out lastSize))
                    lastSize = 0;
            }
            // The tick is stamped with the local time it was received, not a time taken from the
            // line. Its daily volume is set to NaN.
            var tick = new Tick(sel, last, DateTime.Now, lastSize, bid, ask, bidSize, askSize) { DailyVolume = double.NaN };

            // The tick goes to TickCache first and then to the feed.
            TickCache.ProcessTick(tick);
            Session.Feed.ProcessTick(tick);
        }

        private void ParseSummary(string message)
        {
            string[] values = message.Split(IQFeed.IQFeed.CommaSeparators, StringSplitOptions.None);
            if (values == null || values.Length < 16)
                return;
            if (Session.Feed == null)
                return;
            if (!Session.Feed.realTimeEnabled.Value)
                return;

            SymbolSelection sel;
            if (!SymbolToSelection.TryGetValue(values[1], out sel))
                return;

            // Reads the fields the same way ParseQuote does.
            string contents = values[11];
            double ask = 0;
            double bid = 0;
            double last = 0;
            long askSize = 0;
            long bidSize = 0;
            long lastSize = 0;
            if (contents.Contains("b"))
            {
                if (!Double.TryParse(values[4], NumberStyles.Any, CultureInfo.InvariantCulture, out bid))
                    bid = 0;
                if (!Int64.TryParse(values[5], out bidSize))
                    bidSize = 0;
            }
            if (contents.Contains("a"))
            {
                if (!Double.TryParse(values[2], NumberStyles.Any, CultureInfo.InvariantCulture, out ask))
                    ask = 0;
                if (!Int64.TryParse(values[3], out askSize))
                    askSize = 0;
            }
            if (contents.Contains("C") || contents.Contains("E") || contents.Contains("O"))
            {
                if (!Double.TryParse(values[6], NumberStyles.Any, CultureInfo.InvariantCulture, out last))
                    last = 0;
                if (!Int64.TryParse(values[7], out lastSize))
                    lastSize = 0;
            }
            // Unlike ParseQuote, this tick goes only to the feed, not to TickCache, and keeps the
            // Tick default for daily volume.
            var tick = new Tick(sel, last, DateTime.Now, lastSize, bid, ask, bidSize, askSize);

            Session.Feed.ProcessTick(tick);
        }

        private static void LogSystemMessage(string message)
        {
            Logger.DFIQFeed.DebugFormat("{0}", message);
        }

        private static void LogErrorMessage(string message)
        {
            Logger.DFIQFeed.ErrorFormat("{0}", message);
        }

        /// <summary>
        /// Commands are sent as UTF-8 with a line ending added here. When there is no socket, zero
        /// bytes count as sent and the mismatch is logged rather than thrown.
        /// </summary>
        private void SendCommand(string text)
        {
            var data = Encoding.UTF8.GetBytes(text + "\r\n");

            int length = data.Length;
            try
            {
                int bytesSent = 0;
                if (Session.Context != null)
                {
                    if (Session.Context.Socket != null)
                    {
                        bytesSent = Session.Context.Socket.Send(data, length, SocketFlags.None);
                    }
                }

                if (bytesSent != length)
                {
                    Logger.DFIQFeed.ErrorFormat("count of bytes sent != data. command:<{0}>", text);
                }
            }
            catch (SocketException ex)
            {
                // Socket errors are logged and not rethrown, so callers such as Subscribe carry on
                // as if the command had been sent.
                Logger.DFIQFeed.Error(ex);
            }
        }

        /// <summary>
        /// Has fields only, with no behavior. Since the constructor sets nothing, every field
        /// starts as null or false.
        /// </summary>
        internal sealed class CommandQueueState
        {
            internal ConcurrentQueue<SQLiteCommand> CommandQueue;
            internal bool IsConnected;
            internal bool IsPending;
            internal ConcurrentDictionary<string, OptionChain> OptionChains;
            internal ConcurrentDictionary<string, Tuple<SymbolSelection, bool>> SelectionTuples;

            internal CommandQueueState()
            {
            }
        }

        /// <summary>
        /// Has only a container reference and a panel reference, which stay null until something
        /// assigns them.
        /// </summary>
        internal sealed class ViewHolder
        {
            internal IContainer Container;
            internal PanelEx Panel;

            internal ViewHolder()
            {
            }
        }
    }
}
