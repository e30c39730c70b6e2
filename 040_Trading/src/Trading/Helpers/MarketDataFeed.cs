using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using DataFeed;
using zalneBex;

namespace Trading.Helpers
{
    /// <summary>
    /// Datafeed socket of the Evdalor system (the same job as AccountTabs.EvdalorMarketFeed of another
    /// version): counted symbol subscriptions, book registrations, and the quote/book lines it reads,
    /// whose ticks are handed to the quote handlers every 350 ms.
    /// The string table that LookupString reads is not in the source; LookupString returns no text.
    /// The server's command names and request formats are entries of that table; the ids this class
    /// passes for them are placeholders, since no file of this version names them.
    /// </summary>
    internal sealed partial class MarketDataFeed : TcpConnection
    {
        /// <summary>Most symbols one socket subscribes.</summary>
        private const int MaxSymbols = 500;

        private readonly Evdalor.Evdalor link;
        private readonly ConcurrentDictionary<string, int> subscriptions = new ConcurrentDictionary<string, int>();
        private readonly ConcurrentDictionary<string, int> bookCounts = new ConcurrentDictionary<string, int>();
        private readonly ConcurrentDictionary<string, MarketDepth> depths = new ConcurrentDictionary<string, MarketDepth>();
        private readonly ConcurrentDictionary<string, SymbolSnapshot> snapshots = new ConcurrentDictionary<string, SymbolSnapshot>();
        private readonly ConcurrentDictionary<string, Tick> ticksBuffer = new ConcurrentDictionary<string, Tick>();
        private readonly calneVo.ThreadSafeBool stop = new calneVo.ThreadSafeBool(false);
        private readonly calneVo.ThreadSafeObject<DateTime> lastUpdate = new calneVo.ThreadSafeObject<DateTime>(DateTime.MinValue);
        private NewQuoteHandler quoteHandler;
        private UpdateMarketDepthHandler depthHandler;
        private Thread worker;
        private bool closed;

        public MarketDataFeed(Evdalor.Evdalor evdalor, int port) : base(port)
        {
            link = evdalor;
            worker = new Thread(PushTicks) { Name = GetType().Name, IsBackground = true, Priority = ThreadPriority.Lowest };
            worker.Start();
        }

        public void AddNewQuote(NewQuoteHandler handler) => quoteHandler += handler;

        public void AddDepthUpdated(UpdateMarketDepthHandler handler) => depthHandler += handler;

        /// <summary>The subscribed symbols.</summary>
        public IList<string> Symbols() => new List<string>(subscriptions.Keys).AsReadOnly();

        public int SymbolCount() => subscriptions.Count;

        public DateTime LastUpdate() => lastUpdate.Value;

        /// <summary>Number of subscriptions held on the symbol.</summary>
        public int GetCount(string symbol)
        {
            if (string.IsNullOrWhiteSpace(symbol))
                return 0;
            return subscriptions.TryGetValue(symbol, out int count) ? count : 0;
        }

        /// <summary>The symbol's description line, once the server sent it.</summary>
        public SymbolSnapshot FindItem(string symbol)
        {
            if (string.IsNullOrWhiteSpace(symbol))
                return null;
            return snapshots.TryGetValue(symbol, out SymbolSnapshot snapshot) ? snapshot : null;
        }

        /// <summary>
        /// Counted subscription: only the first one sends the request to the server, later ones raise
        /// the count. At most MaxSymbols symbols are subscribed.
        /// </summary>
        public new SubscriptionConnectionResult RaiseMessageReceived(string symbol)
        {
            if (string.IsNullOrWhiteSpace(symbol) || closed || socket == null)
                return SubscriptionConnectionResult.NOT_CONNECTED;
            if (subscriptions.Count >= MaxSymbols)
            {
                Logger.DFEvdalor.ErrorFormat(MarketDataFeed.LookupString(325514001, 'a', 3), symbol);
                return SubscriptionConnectionResult.NOT_CONNECTED;
            }
            if (subscriptions.AddOrUpdate(symbol, 1, (_, i) => i + 1) != 1)
                return SubscriptionConnectionResult.ALREADY_IN_USE;
            SendSubscribe(symbol);
            return SubscriptionConnectionResult.CONNECTED;
        }

        /// <summary>Registers the book of a subscribed symbol, so its book lines give full depth.</summary>
        public SubscriptionConnectionResult SubscribeCore(string symbol)
        {
            if (string.IsNullOrWhiteSpace(symbol) || closed || socket == null || !subscriptions.ContainsKey(symbol))
                return SubscriptionConnectionResult.NOT_CONNECTED;
            bookCounts.AddOrUpdate(symbol, 1, (_, i) => i + 1);
            return SubscriptionConnectionResult.CONNECTED;
        }

        /// <summary>Drops one book registration of the symbol.</summary>
        public void IncrementCount(string symbol)
        {
            if (string.IsNullOrWhiteSpace(symbol) || closed)
                return;
            bookCounts.AddOrUpdate(symbol, 0, (_, i) => i - 1);
        }

        /// <summary>Counted unsubscription: the request goes to the server when the count reaches 0.</summary>
        public void Unsubscribe(string symbol)
        {
            if (string.IsNullOrWhiteSpace(symbol) || closed || socket == null)
                return;
            if (subscriptions.AddOrUpdate(symbol, 0, (_, i) => Math.Max(0, i - 1)) != 0)
                return;
            subscriptions.TryRemove(symbol, out _);
            SendUnsubscribe(symbol);
        }

        /// <summary>Restarts a subscribed symbol: unsubscribe, a short pause, subscribe; the count stays.</summary>
        public void RemoveSymbol(string symbol)
        {
            if (string.IsNullOrWhiteSpace(symbol) || closed || socket == null || !subscriptions.ContainsKey(symbol))
                return;
            SendUnsubscribe(symbol);
            Thread.Sleep(50);
            SendSubscribe(symbol);
        }

        /// <summary>Takes over the subscriptions, descriptions and books of the socket it replaces.</summary>
        public void CopyFrom(MarketDataFeed old)
        {
            if (old == null)
                return;
            lastUpdate.Value = old.lastUpdate.Value;
            foreach (KeyValuePair<string, int> subscription in new Dictionary<string, int>(old.subscriptions))
            {
                if (subscription.Value < 1)
                    continue;
                RaiseMessageReceived(subscription.Key);
                subscriptions[subscription.Key] = subscription.Value;
            }
            foreach (KeyValuePair<string, SymbolSnapshot> snapshot in old.snapshots)
                snapshots[snapshot.Key] = snapshot.Value;
            foreach (KeyValuePair<string, MarketDepth> depth in old.depths)
                depths[depth.Key] = depth.Value;
        }

        protected override void OnConnected()
        {
            socket.Send(Encoding.UTF8.GetBytes(MarketDataFeed.LookupString(325514030, 'c', 4)));
        }

        protected override void Close(bool disposing)
        {
            if (!closed && disposing)
            {
                stop.Value = true;
                if (worker != null && !worker.Join(10000))
                    worker.Interrupt();
                worker = null;
                foreach (string symbol in new List<string>(subscriptions.Keys))
                    SendUnsubscribe(symbol);
                subscriptions.Clear();
                bookCounts.Clear();
                snapshots.Clear();
            }
            closed = true;
            base.Close(disposing);
        }

        /// <summary>Lines are split on Delimiters; the first field selects the parser.</summary>
        protected override void HandleMessage(ref string message)
        {
            if (string.IsNullOrWhiteSpace(message))
                return;
            string[] parts = message.Split(Delimiters, StringSplitOptions.None);
            string command = parts[0];
            if (command == MarketDataFeed.LookupString(325514041, 'e', 2))
                HandleCommand(ref message, ref parts);
            else if (command == MarketDataFeed.LookupString(325514052, 'f', 5))
                ParseSnapshot(parts);
            else if (command == MarketDataFeed.LookupString(325514063, 'g', 6))
                ParseTrade(parts);
            else if (command == MarketDataFeed.LookupString(325514074, 'h', 7))
                ParseBidAsk(parts);
            else if (command == MarketDataFeed.LookupString(325514085, 'i', 8))
                ParseBook(parts);
            else
                Logger.DFEvdalor.DebugFormat(MarketDataFeed.LookupString(325514096, 'j', 3), message);
        }

        private void SendSubscribe(string symbol) => Send(string.Format(MarketDataFeed.LookupString(325514107, 'k', 4), symbol.Trim()));

        private void SendUnsubscribe(string symbol) => Send(string.Format(MarketDataFeed.LookupString(325514118, 'l', 5), symbol.Trim()));

        private void Send(string request)
        {
            try
            {
                socket?.Send(Encoding.UTF8.GetBytes(request));
            }
            catch (Exception ex)
            {
                Logger.DFEvdalor.Error(ex);
            }
        }

        /// <summary>symbol description: [1] symbol, [3] name, [4] description, [5] min, [6] max, [7] tick size.</summary>
        private void ParseSnapshot(string[] parts)
        {
            if (parts.Length < 8 || string.IsNullOrWhiteSpace(parts[1]))
                return;
            SymbolSnapshot snapshot = new SymbolSnapshot { Text = parts[3], SecondaryText = parts[4] };
            ParseArgument(ref parts, 5, out snapshot.MinPrice, double.NaN);
            ParseArgument(ref parts, 6, out snapshot.MaxPrice, double.NaN);
            ParseArgument(ref parts, 7, out snapshot.TickSize, double.NaN);
            snapshots[parts[1]] = snapshot;
        }

        /// <summary>trade: [1] symbol, [3] price, [4] volume, [5] daily volume.</summary>
        private void ParseTrade(string[] parts)
        {
            if (parts.Length < 9 || string.IsNullOrWhiteSpace(parts[1]))
                return;
            ParseArgument(ref parts, 3, out double price, double.NaN);
            ParseArgument(ref parts, 4, out double volume, double.NaN);
            ParseArgument(ref parts, 5, out double dailyVolume, double.NaN);
            if (double.IsNaN(price) && double.IsNaN(volume) && double.IsNaN(dailyVolume))
                return;
            DateTime time = DateTime.Now;
            Tick tick = new Tick(Evdalor.Evdalor.GetSymbolFromTicker(parts[1]), price, time, volume, 0d, 0d, 0d, 0d) { DailyVolume = dailyVolume };
            ticksBuffer.AddOrUpdate(parts[1], tick, (_, t) =>
            {
                t.Price = price;
                t.TradeVolume = volume;
                t.Time = time;
                t.DailyVolume = dailyVolume;
                return t;
            });
        }

        /// <summary>best bid/ask: [1] symbol, [3] bid size, [5] bid, [6] ask size, [8] ask.</summary>
        private void ParseBidAsk(string[] parts)
        {
            if (parts.Length < 9 || string.IsNullOrWhiteSpace(parts[1]))
                return;
            ParseArgument(ref parts, 3, out double bidSize, double.NaN);
            ParseArgument(ref parts, 5, out double bid, double.NaN);
            ParseArgument(ref parts, 6, out double askSize, double.NaN);
            ParseArgument(ref parts, 8, out double ask, double.NaN);
            PushBidAsk(parts[1], bid, bidSize, ask, askSize);
        }

        /// <summary>
        /// book: [1] symbol, then five bid and five ask levels of volume, orders, price from [3]. A symbol
        /// without a book registration gets only its best bid/ask.
        /// </summary>
        private void ParseBook(string[] parts)
        {
            if (parts.Length < 33 || string.IsNullOrWhiteSpace(parts[1]))
                return;
            string symbol = parts[1];
            bookCounts.TryGetValue(symbol, out int registered);
            MarketDepth depth = depths.GetOrAdd(symbol, key => new MarketDepth { SymbolSelection = Evdalor.Evdalor.GetSymbolFromTicker(key) });
            MarketDepthItem bestBid = null, bestAsk = null;
            for (int i = 0; i < 10; i++)
            {
                int index = 3 + i * 3;
                ParseArgument(ref parts, index, out double volume);
                ParseArgument(ref parts, index + 1, out double orders);
                ParseArgument(ref parts, index + 2, out double price);
                MarketDepthItem item = new MarketDepthItem(depth, (int)orders, volume, price);
                if (i < 5)
                {
                    depth.BidOrders[i] = item;
                    bestBid = bestBid ?? item;
                }
                else
                {
                    depth.AskOrders[i - 5] = item;
                    bestAsk = bestAsk ?? item;
                }
            }
            PushBidAsk(symbol, bestBid.Price, bestBid.Size, bestAsk.Price, bestAsk.Size);
            if (registered > 0)
            {
                depthHandler?.Invoke(depth);
                lastUpdate.Value = DateTime.Now;
            }
        }

        /// <summary>A NaN side leaves the buffered tick's value of that side as it was.</summary>
        private void PushBidAsk(string symbol, double bid, double bidSize, double ask, double askSize)
        {
            Tick tick = new Tick(Evdalor.Evdalor.GetSymbolFromTicker(symbol), 0d, DateTime.Now, 0d,
                double.IsNaN(ask) ? 0d : ask, double.IsNaN(bid) ? 0d : bid, double.IsNaN(askSize) ? 0d : askSize, double.IsNaN(bidSize) ? 0d : bidSize);
            ticksBuffer.AddOrUpdate(symbol, tick, (_, t) =>
            {
                if (!double.IsNaN(bid)) t.BidPrice = bid;
                if (!double.IsNaN(bidSize)) t.BidSize = bidSize;
                if (!double.IsNaN(ask)) t.AskPrice = ask;
                if (!double.IsNaN(askSize)) t.AskSize = askSize;
                return t;
            });
        }

        /// <summary>Every 350 ms hands the latest tick of each symbol to the quote handlers.</summary>
        private void PushTicks()
        {
            while (!stop.Value)
            {
                try
                {
                    // Each tick is taken out of the buffer one by one, so a tick added by the feed
                    // meanwhile stays buffered for the next round.
                    Dictionary<string, Tick> ticks = new Dictionary<string, Tick>();
                    foreach (string key in ticksBuffer.Keys)
                        if (ticksBuffer.TryRemove(key, out Tick taken))
                            ticks[key] = taken;
                    foreach (Tick tick in ticks.Values)
                        quoteHandler?.Invoke(tick);
                    if (ticks.Count > 0)
                        lastUpdate.Value = DateTime.Now;
                    Thread.Sleep(350);
                }
                catch (ThreadInterruptedException)
                {
                    return;
                }
                catch (Exception ex)
                {
                    Logger.DFEvdalor.Error(ex);
                }
            }
        }

        /// <summary>A symbol's description line.</summary>
        internal sealed class SymbolSnapshot
        {
            internal string Text;
            internal string SecondaryText;
            internal double MinPrice;
            internal double MaxPrice;
            internal double TickSize;
        }

        internal sealed class EventContainer
        {
            internal EventHandler<string> Handler;
            internal object Payload;
        }
    }
}
