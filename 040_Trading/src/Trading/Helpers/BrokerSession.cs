/*
 * Maintains a text-based TCP session with a broker. On connect it sends a sequence of startup
 * commands. HandleMessage then splits each incoming message, switches on its first field and hands
 * it to a handler that updates shared state: quotes go into m_positions, holdings into the
 * session's EntryCache under GetPositionKey, account figures into m_accountInfo and login details
 * into m_loginState. SendOrder stores each outgoing order in OrderCache under its formatted ID, so
 * later status, rejection and confirmation messages can find it by that ID and raise the order
 * status handler. GetSymbols and GetOpenPosition read only EntryCache, so they return data once
 * holdings have arrived.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using Evdalor.Controls;

namespace Trading.Helpers
{
    /// <summary>
    /// Overrides OnConnected, HandleMessage and Close of TcpConnection and uses its socket and
    /// Delimiters members for all sending and splitting.
    /// </summary>
    internal sealed class BrokerSession : TcpConnection
    {
        /// <summary>
        /// Used on a holding's field 5 so that only the segment right after the first '&gt;' is
        /// parsed into ThirdValue.
        /// </summary>
        private static readonly char[] RangeSeparators = { '>' };
        /// <summary>
        /// GetTickerFromKey takes the text before the first '|', so a key is expected to hold the
        /// ticker ahead of any '|'.
        /// </summary>
        private static readonly char[] KeySeparators = { '|' };

        /// <summary>
        /// Written only by HandleLoginStatus, which sets State, IsActive and Label from login
        /// messages.
        /// </summary>
        private readonly UiHelpers m_loginState;
        /// <summary>
        /// Latest quote per label from HandlePriceUpdate. Each update replaces the whole entry
        /// rather than merging fields. GetPositions returns this same dictionary instance, so
        /// callers see later updates.
        /// </summary>
        private readonly ConcurrentDictionary<string, QuoteSnapshot> m_positions;
        /// <summary>
        /// Account figures written field by field by HandleAccountValues. GetSnapshot hands out
        /// this same instance rather than a copy made at call time.
        /// </summary>
        private readonly ControlUtilities m_accountInfo;

        /// <summary>
        /// Multicast handler invoked with a null sender and the order whenever UpdateOrder,
        /// HandleOrderRejected or ConfirmOrder changes an order's status. It is replaced only
        /// through the compare-and-retry loops below.
        /// </summary>
        private OrderStatusNotificationHandler m_orderStatusNotificationHandler;
        /// <summary>
        /// Set by the first Close call. Only that first call can clear cached data; later calls go
        /// straight to the base close.
        /// </summary>
        private bool m_initialized;
        /// <summary>
        /// Holds the owning Evdalor, EntryCache of holdings keyed by GetPositionKey, OrderCache of
        /// sent orders keyed by order ID, the last sent order key and IsReady.
        /// </summary>
        private QuoteSnapshot.SessionState m_session;

        public ConcurrentDictionary<string, QuoteSnapshot> GetPositions()
        {
            return m_positions;
        }

        public ControlUtilities GetSnapshot()
        {
            return m_accountInfo;
        }

        /// <summary>
        /// Adds a handler without a lock. It combines the handler with the value it read, and
        /// CompareExchange stores the result only if the field still holds that value. Otherwise
        /// the loop retries with the value another thread wrote, so a concurrent add or remove is
        /// not lost.
        /// </summary>
        public void AddOrderStatusHandler(OrderStatusNotificationHandler handler)
        {
            OrderStatusNotificationHandler current = m_orderStatusNotificationHandler;
            OrderStatusNotificationHandler previous;
            do
            {
                previous = current;
                OrderStatusNotificationHandler combined = (OrderStatusNotificationHandler)MetricsSnapshot.CombineDelegates<Delegate, Delegate>(previous, handler, 651, 'ʚ');
                // CompareExchange returns the field's value before the attempt; when that equals
                // previous, the swap took effect and the loop ends.
                current = Interlocked.CompareExchange(ref m_orderStatusNotificationHandler, combined, previous);
            }
            while (current != (object)previous);
        }

        /// <summary>
        /// Removes a handler with the same compare-and-retry loop as AddOrderStatusHandler, so a
        /// remove racing with an add on another thread cannot overwrite it.
        /// </summary>
        public void RemoveOrderStatusHandler(OrderStatusNotificationHandler handler)
        {
            OrderStatusNotificationHandler current = m_orderStatusNotificationHandler;
            OrderStatusNotificationHandler previous;
            do
            {
                previous = current;
                OrderStatusNotificationHandler remaining = (OrderStatusNotificationHandler)ControlUtilities.RemoveDelegate<Delegate, Delegate>(previous, handler, '2', 36);
                current = Interlocked.CompareExchange(ref m_orderStatusNotificationHandler, remaining, previous);
            }
            while (current != (object)previous);
        }

        /// <summary>
        /// Creates every cache up front so the handlers can write to them without creating
        /// dictionaries. The port goes to the TcpConnection base, and evdalor is kept as the
        /// session owner whose default account is read for keys and order parameters.
        /// </summary>
        public BrokerSession(Evdalor.Evdalor evdalor, int port) : base(port)
        {
            m_session = new QuoteSnapshot.SessionState();
            m_loginState = new UiHelpers();
            m_positions = new ConcurrentDictionary<string, QuoteSnapshot>();
            m_session.EntryCache = new ConcurrentDictionary<string, MetricsSnapshot>();
            m_session.OrderCache = new ConcurrentDictionary<string, SingleRealMarketOrder>();
            m_accountInfo = new ControlUtilities();
            m_session.Session = evdalor;
        }

        /// <summary>
        /// On the first close only, a reset clears quotes from m_positions and holdings from
        /// EntryCache. OrderCache is left as it is. m_initialized is set whatever reset was, so a
        /// later Close(true) clears nothing here.
        /// </summary>
        protected override void Close(bool reset)
        {
            if (!m_initialized)
            {
                if (reset)
                {
                    m_positions.Clear();
                    m_session.EntryCache.Clear();
                }
                m_initialized = true;
            }
            // The base close runs on every call, including the first.
            base.Close(reset);
        }

        /// <summary>
        /// Builds a text command from the order and sends it as UTF-8. Nothing is sent when there
        /// is no socket, when the order yields no request, when its symbol selection matches null,
        /// when its quantity counts as zero or when it has no order type.
        /// </summary>
        public void SendOrder(SingleRealMarketOrder order)
        {
            OrderRequest request = order == null ? null : Evdalor.Resources.ErrorMessages.GetOrderRequest<SingleRealMarketOrder>(order, 130, 224);
            if (socket == null)
            {
                return;
            }
            if (request == null)
            {
                return;
            }
            // Requests without a symbol selection stop here, because every case below reads its
            // Symbol.
            if (ObjectAccessors.SymbolSelectionsMatch<SymbolSelection, SymbolSelection>(ConfigLoader.GetSymbolSelection<OrderRequest>(request, 643, 'ʝ'), null, 477, 500))
            {
                return;
            }
            // A quantity whose AbsoluteValue is below double.Epsilon counts as zero. Only the
            // magnitude is sent; the direction comes from IsLongOrder.
            if (UiHelpers.AbsoluteValue(request.Quantity, 527, 551) < double.Epsilon)
            {
                return;
            }
            if (!request.GenericOrderType.HasValue)
            {
                return;
            }

            Guid id = request.ID;
            // This normalized form of the order's Guid is the OrderCache key. Status, rejection
            // and confirmation handlers look orders up by the ID field of incoming messages, so
            // the two must match.
            string orderId = PriceSnapshot.NormalizeText<string>(PriceSnapshot.FormatGuid<string>(ref id, QuoteSnapshot.DecodeString(10, 3, 1590637242, 1), 534, 583), 'Ų', 353);
            // Stays empty when the order type matches none of the cases below.
            string message = string.Empty;
            switch (request.GenericOrderType.Value)
            {
                case OrderType.LIMIT:
                    {
                        // LIMIT uses five fields: side, order ID, symbol, absolute quantity, and
                        // either the limit price or a fallback text when no limit price is set.
                        string format = QuoteSnapshot.DecodeString(6, 8, 1590637235, 4);
                        object[] args = new object[5];
                        args[0] = ValueHelpers.IsLongOrder<OrderRequest>(request, 615, 628) ? QuoteSnapshot.DecodeString(7, 13, 1590637211, 7) : MarketDataFeed.LookupString(325513388, 'ª', 4);
                        args[1] = orderId;
                        args[2] = ConfigLoader.GetSymbolSelection<OrderRequest>(request, 575, 'ȡ').Symbol;
                        // Quantity is formatted with the culture from GetCultureInfo instead of
                        // the thread's current culture.
                        args[3] = UiHelpers.AbsoluteValue(request.Quantity, 57, 17).ToString(QuoteSnapshot.DecodeString(13, 10, 1590637201, 5), BracketOrderForm.GetCultureInfo(274, 295));
                        double? limitPrice = request.LimitPrice;
                        string limitText = limitPrice.HasValue ? limitPrice.GetValueOrDefault().ToString(MarketDataFeed.LookupString(325513810, '-', 3), BracketOrderForm.GetCultureInfo(750, 731)) : null;
                        args[4] = limitText ?? QuoteSnapshot.DecodeString(15, 10, 1590637161, 0);
                        message = InstrumentRecord.FormatMessage<string>(format, args, 46, 56);
                        break;
                    }
                // MARKET uses the same first four fields as LIMIT and carries no price.
                case OrderType.MARKET:
                    {
                        string format = MarketDataFeed.LookupString(325513361, 'Ö', 1);
                        object[] args = new object[4];
                        args[0] = ValueHelpers.IsLongOrder<OrderRequest>(request, 933, 950) ? MarketDataFeed.LookupString(325513354, 'ó', 5) : ConfigLoader.DecodeString(null, 10, 5, 939903466);
                        args[1] = orderId;
                        args[2] = ConfigLoader.GetSymbolSelection<OrderRequest>(request, 404, 'Ɗ').Symbol;
                        args[3] = UiHelpers.AbsoluteValue(request.Quantity, 898, 938).ToString(QuoteSnapshot.DecodeString(13, 19, 1590637212, 8), BracketOrderForm.GetCultureInfo(843, 894));
                        message = InstrumentRecord.FormatMessage<string>(format, args, 164, 178);
                        break;
                    }
                case OrderType.STOP:
                    {
                        // STOP mirrors LIMIT with the stop price in the fifth field. Here the
                        // price is formatted with InvariantCulture and the message is built with
                        // string.Format directly.
                        string format = QuoteSnapshot.DecodeString(8, 13, 1590637238, 1);
                        object[] args = new object[5];
                        args[0] = ValueHelpers.IsLongOrder<OrderRequest>(request, 637, 622) ? MarketDataFeed.LookupString(325513584, '\u0011', 3) : ConfigLoader.DecodeString(null, 10, 7, 939903476);
                        args[1] = orderId;
                        args[2] = ConfigLoader.GetSymbolSelection<OrderRequest>(request, 801, '\u033F').Symbol;
                        args[3] = UiHelpers.AbsoluteValue(request.Quantity, 713, 737).ToString(QuoteSnapshot.DecodeString(12, 29, 1590637203, 7), BracketOrderForm.GetCultureInfo(271, 314));
                        double? stopPrice = request.StopPrice;
                        string stopText = stopPrice.HasValue ? stopPrice.GetValueOrDefault().ToString(MarketDataFeed.LookupString(325513814, 'Ë', 7), CultureInfo.InvariantCulture) : null;
                        args[4] = stopText ?? QuoteSnapshot.DecodeString(2, 4, 1590637160, 1);
                        message = string.Format(format, args);
                        break;
                    }
            }

            // The message is logged before the order is cached and sent.
            zalneBex.Logger.DFEvdalor.DebugFormat(ConfigLoader.DecodeString(null, 9, 6, 939903487), message);
            // Caching before Send lets any reply carrying this ID find the order. A second send
            // with the same ID replaces the cached entry.
            m_session.OrderCache.AddOrUpdate(orderId, order, (key, existing) => order);
            // Key holds only the most recently sent order ID.
            m_session.Key = orderId;
            socket.Send(Encoding.UTF8.GetBytes(message));
        }

        /// <summary>
        /// Sends one message built from a fixed format and the order's normalized Guid. Unlike
        /// SendOrder, it needs no symbol, quantity or type, and it neither logs nor touches
        /// OrderCache.
        /// </summary>
        public void SendOrderReport(SingleRealMarketOrder order)
        {
            OrderRequest request = order == null ? null : Evdalor.Resources.ErrorMessages.GetOrderRequest<SingleRealMarketOrder>(order, 87, 53);
            if (socket == null)
            {
                return;
            }
            if (request == null)
            {
                return;
            }
            Guid id = request.ID;
            string message = QuoteSnapshot.FormatMessage<object, string>(MarketDataFeed.LookupString(325513596, '½', 5), PriceSnapshot.NormalizeText<string>(PriceSnapshot.FormatGuid<string>(ref id, QuoteSnapshot.DecodeString(10, 4, 1590637246, 5), 774, 855), 'ğ', 268), 396, 394);
            socket.Send(Encoding.UTF8.GetBytes(message));
        }

        /// <summary>
        /// Lists a SymbolSelection for each holding in EntryCache whose key is not flagged, whose
        /// snapshot exists and whose FirstValue is not zero. The ticker is resolved through
        /// GetTickerFromKey, and tickers that resolve to no selection are skipped.
        /// </summary>
        public List<SymbolSelection> GetSymbols()
        {
            List<SymbolSelection> symbols = new List<SymbolSelection>();
            // An empty list, never null, is returned when there is no cache.
            if (m_session.EntryCache == null)
            {
                return symbols;
            }
            foreach (KeyValuePair<string, MetricsSnapshot> entry in m_session.EntryCache)
            {
                if (CtlLogin.IsEmptyOrDirectory<string>(entry.Key, 961, 920))
                    continue;
                if (entry.Value == null)
                    continue;
                // FirstValue is the value GetOpenPosition reports as Quantity, so holdings with
                // zero quantity are left out.
                if (UiHelpers.AbsoluteValue(entry.Value.FirstValue, 675, 651) < double.Epsilon)
                    continue;

                SymbolSelection symbol = Evdalor.Evdalor.GetSymbolFromTicker(GetTickerFromKey(entry.Key));
                if (ObjectAccessors.SymbolSelectionsMatch<SymbolSelection, SymbolSelection>(symbol, null, 265, 288))
                    continue;

                Evdalor.Evdalor evdalor = m_session.Session;
                BrokerOrderParameters parameters = null;
                // Each symbol receives the result of CloneOrderParameters on the default account.
                // With no session owner or no default account it gets null, which overwrites
                // whatever parameters the lookup returned.
                if (evdalor != null && (object)evdalor.m_defaultAccount != null)
                {
                    parameters = InstrumentRecord.CloneOrderParameters<BrokerOrderParameters>(evdalor.m_defaultAccount, 954, 933);
                }
                symbol.BrokerOrderParameters = parameters;
                symbols.Add(symbol);
            }
            return symbols;
        }

        /// <summary>
        /// Looks up the holding under the key HandleHolding stores it with and maps FirstValue,
        /// FourthValue and FifthValue to quantity, average price and profit or loss.
        /// OpenPosition.Empty covers a missing selection, a flagged symbol, no holding and a zero
        /// quantity.
        /// </summary>
        public OpenPosition GetOpenPosition(SymbolSelection symbolSelection)
        {
            if (ObjectAccessors.SymbolSelectionsMatch<SymbolSelection, SymbolSelection>(symbolSelection, null, 360, 321))
            {
                return OpenPosition.Empty;
            }
            if (CtlLogin.IsEmptyOrDirectory<string>(symbolSelection.Symbol, 857, 768))
            {
                return OpenPosition.Empty;
            }

            string key = GetPositionKey(symbolSelection.Symbol);
            MetricsSnapshot snapshot;
            if (!m_session.EntryCache.TryGetValue(key, out snapshot))
            {
                snapshot = null;
            }
            if (snapshot == null)
            {
                return OpenPosition.Empty;
            }
            if (UiHelpers.AbsoluteValue(snapshot.FirstValue, 410, 434) < double.Epsilon)
            {
                return OpenPosition.Empty;
            }
            return new OpenPosition
            {
                Quantity = snapshot.FirstValue,
                AveragePrice = snapshot.FourthValue,
                ProfitLoss = snapshot.FifthValue
            };
        }

        /// <summary>
        /// Copies IsReady and the cached orders from another session, replacing this session's
        /// OrderCache. A null source, or a source without an OrderCache, leaves this session
        /// unchanged.
        /// </summary>
        public void RestoreFrom(BrokerSession other)
        {
            if (other == null)
            {
                return;
            }
            if (other.m_session.OrderCache == null)
            {
                return;
            }
            m_session.IsReady = other.m_session.IsReady;
            // Clearing first drops orders known only to this session. Source entries with a
            // flagged key or a null order are not copied.
            m_session.OrderCache.Clear();
            foreach (KeyValuePair<string, SingleRealMarketOrder> entry in other.m_session.OrderCache)
            {
                if (CtlLogin.IsEmptyOrDirectory<string>(entry.Key, 244, 173))
                    continue;
                if (entry.Value == null)
                    continue;
                // The lambda captures the loop variable. Since C# 5 each foreach iteration has its
                // own variable, so each key maps to its own order.
                m_session.OrderCache.AddOrUpdate(entry.Key, entry.Value, (key, existing) => entry.Value);
            }
        }

        /// <summary>
        /// Sends the startup commands in a fixed order: the initial list, then the follow-up, then
        /// the final command. Each step sends nothing when there is no socket.
        /// </summary>
        protected override void OnConnected()
        {
            SendInitialCommands();
            SendFollowUpCommand();
            SendFinalCommand();
        }

        /// <summary>
        /// Splits the message on the base Delimiters and dispatches on the first field. Each
        /// recognized code goes to one handler and returns, a set of known codes is ignored without
        /// logging, and any other code or a null first field is written to the debug log.
        /// </summary>
        protected override void HandleMessage(ref string message)
        {
            if (CtlLogin.IsEmptyOrDirectory<string>(message, 762, 675))
            {
                return;
            }

            // StringSplitOptions.None keeps empty fields, so field positions stay fixed and
            // handlers can index them directly, such as parts[11] in HandleOrderStatus.
            string[] parts = ChartDataSource.SplitText(message, Delimiters, StringSplitOptions.None, 389, 'Ʈ');
            if (parts == null || parts.Length < 1)
            {
                return;
            }

            string code = parts[0];
            if (code == null)
            {
                zalneBex.Logger.DFEvdalor.DebugFormat(MarketDataFeed.LookupString(325513624, '>', 4), message);
                return;
            }

            if (BracketOrderForm.IsStringEqual<string, string>(code, MarketDataFeed.LookupString(325513580, 'ð', 7), 911, 1005))
            {
                HandleAccountValues(ref parts);
                return;
            }
            if (BracketOrderForm.IsStringEqual<string, string>(code, MarketDataFeed.LookupString(325513560, 'h', 2), 663, 757))
            {
                HandlePriceUpdate(ref parts);
                return;
            }
            if (BracketOrderForm.IsStringEqual<string, string>(code, MarketDataFeed.LookupString(325513549, '\u0095', 0), 825, 859))
            {
                HandleOrderStatus(ref parts);
                return;
            }
            if (BracketOrderForm.IsStringEqual<string, string>(code, MarketDataFeed.LookupString(325513533, '\u0085', 0), 505, 411))
            {
                HandleLoginStatus(ref parts);
                return;
            }
            if (BracketOrderForm.IsStringEqual<string, string>(code, MarketDataFeed.LookupString(325513500, 'á', 3), 246, 148))
            {
                HandleOrderConfirmation(ref parts);
                return;
            }
            // Two different codes carry holdings and share one handler.
            if (BracketOrderForm.IsStringEqual<string, string>(code, MarketDataFeed.LookupString(325513477, '?', 4), 826, 856)
                || BracketOrderForm.IsStringEqual<string, string>(code, MarketDataFeed.LookupString(325513721, '~', 8), 581, 551))
            {
                HandleHolding(ref parts);
                return;
            }
            if (BracketOrderForm.IsStringEqual<string, string>(code, MarketDataFeed.LookupString(325513684, '\u0085', 0), 191, 221))
            {
                HandleOrderRejected(ref parts);
                return;
            }
            // This code is only acknowledged with a fixed debug line.
            if (BracketOrderForm.IsStringEqual<string, string>(code, MarketDataFeed.LookupString(325513669, 'N', 8), 144, 242))
            {
                zalneBex.Logger.DFEvdalor.Debug(MarketDataFeed.LookupString(325513647, '|', 6));
                return;
            }
            // This code is compared with == rather than IsStringEqual, and its handler also
            // receives the raw message.
            if (code == MarketDataFeed.LookupString(325513639, '\u0008', 8))
            {
                HandleCommand(ref message, ref parts);
                return;
            }
            // These codes are recognized but need no handling. Returning here keeps them out of
            // the unknown-message log below.
            if (BracketOrderForm.IsStringEqual<string, string>(code, MarketDataFeed.LookupString(325513481, '\u009E', 0), 330, 296)
                || BracketOrderForm.IsStringEqual<string, string>(code, MarketDataFeed.LookupString(325513513, 'x', 4), 754, 656)
                || BracketOrderForm.IsStringEqual<string, string>(code, MarketDataFeed.LookupString(325513700, '\u0089', 2), 71, 37)
                || BracketOrderForm.IsStringEqual<string, string>(code, MarketDataFeed.LookupString(325513708, '/', 3), 781, 879)
                || BracketOrderForm.IsStringEqual<string, string>(code, MarketDataFeed.LookupString(325513682, '¨', 8), 579, 545)
                || BracketOrderForm.IsStringEqual<string, string>(code, MarketDataFeed.LookupString(325513666, 'ä', 4), 44, 78)
                || code == MarketDataFeed.LookupString(325513649, '3', 1))
            {
                return;
            }

            zalneBex.Logger.DFEvdalor.DebugFormat(MarketDataFeed.LookupString(325513624, '>', 4), message);
        }

        /// <summary>
        /// Needs at least seven fields and a label in field 2 that is not flagged. Fields 3 to 6
        /// become Price, Bid, Ask and Last, with 0 passed to ParseArgument as each default.
        /// </summary>
        private void HandlePriceUpdate(ref string[] parts)
        {
            if (parts == null)
            {
                return;
            }
            if (parts.Length < 7)
            {
                return;
            }
            if (CtlLogin.IsEmptyOrDirectory<string>(parts[2], 325, 284))
            {
                return;
            }

            QuoteSnapshot position = new QuoteSnapshot { Label = parts[2] };
            ParseArgument(ref parts, 3, out position.Price, 0d);
            ParseArgument(ref parts, 4, out position.Bid, 0d);
            ParseArgument(ref parts, 5, out position.Ask, 0d);
            ParseArgument(ref parts, 6, out position.Last, 0d);
            // A new QuoteSnapshot replaces the previous one, so no field from an older quote
            // survives.
            m_positions.AddOrUpdate(parts[2], position, (key, existing) => position);
        }

        /// <summary>
        /// Needs seven fields. Fields 2 to 6 are written straight into the shared m_accountInfo as
        /// Ratio, Offset, Scale, Weight and Threshold, with 0 as each default.
        /// </summary>
        private void HandleAccountValues(ref string[] parts)
        {
            if (parts == null)
            {
                return;
            }
            if (parts.Length < 7)
            {
                return;
            }
            if (m_accountInfo == null)
            {
                return;
            }
            ParseArgument(ref parts, 2, out m_accountInfo.Ratio, 0d);
            ParseArgument(ref parts, 3, out m_accountInfo.Offset, 0d);
            ParseArgument(ref parts, 4, out m_accountInfo.Scale, 0d);
            ParseArgument(ref parts, 5, out m_accountInfo.Weight, 0d);
            ParseArgument(ref parts, 6, out m_accountInfo.Threshold, 0d);
        }

        /// <summary>
        /// Builds a MetricsSnapshot from a holding with at least eight fields. The label comes from
        /// field 1, FirstValue and SecondValue from fields 3 and 4, ThirdValue from field 5, and
        /// FourthValue and FifthValue from fields 6 and 7. The snapshot is then stored under
        /// GetPositionKey of the label, replacing any earlier holding.
        /// </summary>
        private void HandleHolding(ref string[] parts)
        {
            if (parts == null)
            {
                return;
            }
            if (parts.Length < 8)
            {
                return;
            }
            if (CtlLogin.IsEmptyOrDirectory<string>(PriceSnapshot.NormalizeText<string>(parts[1], 'ʱ', 677), 374, 303))
            {
                return;
            }

            MetricsSnapshot snapshot = new MetricsSnapshot { Label = PriceSnapshot.NormalizeText<string>(parts[1], 'ǥ', 497) };
            ParseArgument(ref parts, 3, out snapshot.FirstValue, 0d);
            ParseArgument(ref parts, 4, out snapshot.SecondValue, 0d);

            // Field 5 takes one of three paths. With a '>', only the segment after the first '>'
            // is parsed; for example, 'a>12.5' passes '12.5' to ParseArgument. With a '*',
            // asterisks become spaces before parsing. Otherwise the field is parsed as it is. A
            // flagged field leaves ThirdValue as the new snapshot holds it.
            string text = PriceSnapshot.NormalizeText<string>(parts[5], 'χ', 979);
            if (!CtlLogin.IsEmptyOrDirectory<string>(text, 708, 669))
            {
                if (AccountTabsControl.IndexOfText<string>(text, '>', 926, 'Ή') >= 0)
                {
                    string[] range = ChartDataSource.SplitText(text, RangeSeparators, StringSplitOptions.None, 810, '\u0301');
                    // When there is no segment after '>', ThirdValue also stays as the new
                    // snapshot holds it.
                    if (range != null && range.Length > 1)
                    {
                        ParseArgument(ref range, 1, out snapshot.ThirdValue, 0d);
                    }
                }
                else if (AccountTabsControl.IndexOfText<string>(text, '*', 907, 'Μ') >= 0)
                {
                    text = PriceSnapshot.NormalizeText<string>(ValueHelpers.ReplaceText<string>(text, '*', ' ', 756, 721), 'đ', 261);
                    // NumberStyles.Any permits leading and trailing white space, so spaces left at
                    // either end by replacing '*' do not block parsing. A failed parse sets
                    // ThirdValue to 0.
                    if (!CtlLogin.IsEmptyOrDirectory<string>(text, 744, 689)
                        && !MetricsSnapshot.TryParseDouble<IFormatProvider, string>(text, NumberStyles.Any, BracketOrderForm.GetCultureInfo(222, 235), ref snapshot.ThirdValue, 'Ǝ', 395))
                    {
                        snapshot.ThirdValue = 0d;
                    }
                }
                else
                {
                    ParseArgument(ref parts, 5, out snapshot.ThirdValue, 0d);
                }
            }

            ParseArgument(ref parts, 6, out snapshot.FourthValue, 0d);
            ParseArgument(ref parts, 7, out snapshot.FifthValue, 0d);
            // GetPositionKey reads the current default account here and in GetOpenPosition, so a
            // lookup matches only while both see the same account.
            m_session.EntryCache.AddOrUpdate(GetPositionKey(snapshot.Label), snapshot, (key, existing) => snapshot);
        }

        /// <summary>
        /// Needs four fields. Field 1 is compared with four status texts to set State, and an
        /// unmatched text leaves State unchanged. Field 2, after two NormalizeText passes, sets
        /// IsActive when it equals a fixed text. Field 3, trimmed, becomes Label.
        /// </summary>
        private void HandleLoginStatus(ref string[] parts)
        {
            if (parts == null)
            {
                return;
            }
            if (parts.Length < 4)
            {
                return;
            }
            if (m_loginState == null)
            {
                return;
            }

            string status = parts[1];
            if (BracketOrderForm.IsStringEqual<string, string>(status, QuoteSnapshot.DecodeString(7, 28, 1590637157, 2), 520, 618))
            {
                m_loginState.State = LoginStatus.Disconnected;
            }
            else if (BracketOrderForm.IsStringEqual<string, string>(status, ConfigLoader.DecodeString(null, 6, 2, 939903418), 88, 58))
            {
                m_loginState.State = LoginStatus.Connected;
            }
            else if (BracketOrderForm.IsStringEqual<string, string>(status, MarketDataFeed.LookupString(325514853, ']', 3), 131, 225))
            {
                m_loginState.State = LoginStatus.Error;
            }
            else if (BracketOrderForm.IsStringEqual<string, string>(status, QuoteSnapshot.DecodeString(11, 28, 1590637179, 2), 869, 775))
            {
                m_loginState.State = LoginStatus.Unknown;
            }

            m_loginState.IsActive = PriceSnapshot.NormalizeText<string>(PriceSnapshot.NormalizeText<string>(parts[2], 'Ģ', 310), '\u030A', 793) == QuoteSnapshot.DecodeString(15, 21, 1590637132, 6);
            m_loginState.Label = parts[3].Trim();
        }

        /// <summary>
        /// Needs twelve fields, with fields 1 and 2 not flagged. Field 2 is the order ID. Field 3
        /// is an integer code that falls back to 0 when flagged or unparsable. Fields 8 to 10 are
        /// price, quantity and remaining quantity. Field 11, trimmed and upper-cased, is the
        /// reference passed to UpdateOrder.
        /// </summary>
        private void HandleOrderStatus(ref string[] parts)
        {
            if (parts == null)
            {
                return;
            }
            if (parts.Length < 12)
            {
                return;
            }
            if (CtlLogin.IsEmptyOrDirectory<string>(PriceSnapshot.NormalizeText<string>(parts[1], '\u0084', 144), 516, 605))
            {
                return;
            }
            if (CtlLogin.IsEmptyOrDirectory<string>(PriceSnapshot.NormalizeText<string>(parts[2], 'Û', 207), 673, 760))
            {
                return;
            }

            string orderId = PriceSnapshot.NormalizeText<string>(parts[2], 'ʬ', 696);
            // Code 0 matches no case in UpdateOrder, so such a message changes no order.
            int code = 0;
            if (!CtlLogin.IsEmptyOrDirectory<string>(PriceSnapshot.NormalizeText<string>(parts[3], 'ʲ', 678), 386, 475))
            {
                if (!ChartDataSource.TryParseInt(PriceSnapshot.NormalizeText<string>(parts[3], '\u034A', 862), ref code, 924, 998))
                {
                    code = 0;
                }
            }

            double price;
            double quantity;
            double remaining;
            ParseArgument(ref parts, 8, out price, 0d);
            ParseArgument(ref parts, 9, out quantity, 0d);
            ParseArgument(ref parts, 10, out remaining, 0d);
            // ToUpper without arguments uses the current culture.
            UpdateOrder(orderId, code, price, quantity, remaining, parts[11].Trim().ToUpper());
        }

        /// <summary>
        /// Marks a cached order as NoExec with the reason from field 7, notifies handlers and shows
        /// an error dialog. An unknown ID, or an order that is already NoExec, is ignored, so a
        /// repeated rejection raises no second dialog.
        /// </summary>
        private void HandleOrderRejected(ref string[] parts)
        {
            if (parts == null)
            {
                return;
            }
            if (parts.Length < 8)
            {
                return;
            }
            if (CtlLogin.IsEmptyOrDirectory<string>(PriceSnapshot.NormalizeText<string>(parts[2], '˚', 718), 809, 880))
            {
                return;
            }

            SingleRealMarketOrder order;
            if (!m_session.OrderCache.TryGetValue(PriceSnapshot.NormalizeText<string>(parts[2], 'ǽ', 489), out order))
            {
                order = null;
            }
            if (order == null)
            {
                return;
            }
            if (MarketDataFeed.GetOrderStatus<RealMarketOrder>(order, 242, 178) == OrderStatus.NoExec)
            {
                return;
            }

            MetricsSnapshot.SetOrderStatus<RealMarketOrder>(order, OrderStatus.NoExec, 618, 'ȇ');
            order.RejectedReason = PriceSnapshot.NormalizeText<string>(parts[7], 'Ä', 208);
            // The null-conditional call reads the field once and skips the call when no handler is
            // registered.
            m_orderStatusNotificationHandler?.Invoke(null, order);
            beeUI.beeDialogs.ShowTaskError(Evdalor.Resources.Evdalor.GetMessage29(), order.RejectedReason, true, null);
        }

        /// <summary>
        /// Needs eight fields and a field 2 that is not flagged. It prepares a reply carrying the
        /// order ID and shows the question through Task.Run, so HandleMessage returns without
        /// waiting for the user. The order is null when the ID is not cached.
        /// </summary>
        private void HandleOrderConfirmation(ref string[] parts)
        {
            if (parts == null)
            {
                return;
            }
            if (parts.Length < 8)
            {
                return;
            }
            if (CtlLogin.IsEmptyOrDirectory<string>(parts[2], 666, 707))
            {
                return;
            }

            string orderId = PriceSnapshot.NormalizeText<string>(parts[2], 'ν', 937);
            SingleRealMarketOrder order;
            if (!m_session.OrderCache.TryGetValue(orderId, out order))
            {
                order = null;
            }
            string reply = QuoteSnapshot.FormatMessage<object, string>(MarketDataFeed.LookupString(325514859, 'd', 2), orderId, 918, 912);
            string title = parts[7].Trim();
            // order, reply and title are captured as locals, so the task uses the values taken
            // from this message.
            Task.Run(() => ConfirmOrder(order, reply, title));
        }

        /// <summary>
        /// Shows a task dialog with the message's title. A result of 100 sends the reply on the
        /// socket. Any other result marks the order NoExec with a fixed reason and notifies
        /// handlers, unless the order is null or already NoExec.
        /// </summary>
        private void ConfirmOrder(SingleRealMarketOrder order, string reply, string title)
        {
            int result = AccountTabsControl.ShowTaskDialog<string, string, string, string, string, IWin32Window>(
                Evdalor.Resources.Evdalor.GetMessage21(),
                title,
                new string[] { Evdalor.Resources.Evdalor.GetMessage22(), Evdalor.Resources.Evdalor.GetMessage20() },
                null,
                ConfigLoader.DecodeString(null, 11, 6, 939903889),
                ConfigLoader.DecodeString(null, 7, 8, 939903903),
                false,
                ConfigLoader.DecodeString(null, 2, 2, 939903893),
                189,
                208);
            if (result == 100)
            {
                ValueHelpers.SendBytes<Socket>(socket, AccountTabsControl.GetEncodedBytes<Encoding, string>(BracketOrderForm.GetTextEncoding(332, 320), reply, 800, 866), 821, '\u0379');
                return;
            }
            if (order == null)
            {
                return;
            }
            if (MarketDataFeed.GetOrderStatus<RealMarketOrder>(order, 259, 323) == OrderStatus.NoExec)
            {
                return;
            }
            MetricsSnapshot.SetOrderStatus<RealMarketOrder>(order, OrderStatus.NoExec, 962, 'ί');
            order.RejectedReason = Evdalor.Resources.Evdalor.GetMessage27();
            m_orderStatusNotificationHandler?.Invoke(null, order);
        }

        /// <summary>
        /// Applies a status code to a cached order. 3000 sets InBook once, 3001 adds a fill and
        /// sets Filled or Partial, and 3002 sets PartialAndConcluded or Cancelled. Handlers are
        /// called only when something changed. Unknown IDs, flagged IDs and other codes are
        /// ignored.
        /// </summary>
        private void UpdateOrder(string orderId, int code, double price, double quantity, double remaining, string reference)
        {
            if (CtlLogin.IsEmptyOrDirectory<string>(orderId, 773, 860))
            {
                return;
            }

            SingleRealMarketOrder order;
            if (!m_session.OrderCache.TryGetValue(orderId, out order))
            {
                order = null;
            }
            if (order == null)
            {
                return;
            }

            bool changed = false;
            switch (code)
            {
                case 3000:
                    // Only the first 3000 for an order sets InBook, stores the reference through
                    // SetOrderId, and calls PrepareMarketOrder and StartOrderBrackets. A repeat
                    // leaves the order alone.
                    if (MarketDataFeed.GetOrderStatus<RealMarketOrder>(order, 520, 584) != OrderStatus.InBook)
                    {
                        MetricsSnapshot.SetOrderStatus<RealMarketOrder>(order, OrderStatus.InBook, 873, '\u0304');
                        UiHelpers.SetOrderId<SingleRealMarketOrder, string>(order, reference, 491, 493);
                        changed = true;
                        ChartDataSource.PrepareMarketOrder(order, 508, 449);
                        PriceSnapshot.StartOrderBrackets<RealMarketOrder>(order, 175, '\u008A');
                    }
                    break;
                case 3001:
                    {
                        // total is the product of two GetFilledAmount reads plus price times
                        // quantity, and filled adds this quantity to another read. For example, if
                        // the reads give 10 and 100 and this fill is 5 at 106, total is 1530; with
                        // a prior read of 10, filled is 15 and the first SetFillDetails receives
                        // 102.
                        double total = ValueHelpers.GetFilledAmount<RealMarketOrder>(order, '˻', 670) * ValueHelpers.GetFilledAmount<RealMarketOrder>(order, '¨', 206) + price * quantity;
                        double filled = ValueHelpers.GetFilledAmount<RealMarketOrder>(order, '\u0084', 226) + quantity;
                        // A NaN or infinite filled value skips both SetFillDetails calls, but the
                        // status below is still updated.
                        if (!ValueHelpers.IsNotANumber(filled, 521, 617) && !ChartDataSource.IsInfiniteValue(filled, 543, 'ɋ'))
                        {
                            // Dividing only when filled is not zero keeps total / filled finite.
                            // Writing filled alone does not set changed.
                            if (UiHelpers.AbsoluteValue(filled, 215, 255) > double.Epsilon)
                            {
                                changed = true;
                                ControlUtilities.SetFillDetails<RealMarketOrder>(order, total / filled, 'ϕ', 1007);
                            }
                            ControlUtilities.SetFillDetails<RealMarketOrder>(order, filled, 'Ʃ', 402);
                        }
                        // Status follows the remaining quantity in the message, not the
                        // accumulated fill: a remaining of 0 gives Filled, anything else Partial.
                        OrderStatus status = UiHelpers.AbsoluteValue(remaining, 638, 598) < double.Epsilon ? OrderStatus.Filled : OrderStatus.Partial;
                        if (order.Status != status)
                        {
                            changed = true;
                            order.Status = status;
                        }
                        break;
                    }
                case 3002:
                    {
                        // Any filled quantity gives PartialAndConcluded; none gives Cancelled.
                        OrderStatus status = Math.Abs(order.FilledQuantity) > double.Epsilon ? OrderStatus.PartialAndConcluded : OrderStatus.Cancelled;
                        if (order.Status != status)
                        {
                            changed = true;
                            order.Status = status;
                        }
                        break;
                    }
            }

            if (!changed)
            {
                return;
            }
            m_orderStatusNotificationHandler?.Invoke(null, order);
        }

        /// <summary>
        /// Returns an empty string for a flagged symbol. Otherwise it formats the symbol together
        /// with the default account's Account, which is null when there is no session owner or
        /// default account; string.Format renders a null argument as empty text.
        /// </summary>
        private string GetPositionKey(string symbol)
        {
            if (CtlLogin.IsEmptyOrDirectory<string>(symbol, 773, 860))
            {
                return string.Empty;
            }
            return string.Format(QuoteSnapshot.DecodeString(11, 20, 1590637122, 1), symbol, m_session.Session?.m_defaultAccount?.Account);
        }

        /// <summary>
        /// Returns an empty string for a flagged key or an empty split result; otherwise returns
        /// the first '|'-separated part.
        /// </summary>
        private static string GetTickerFromKey(string key)
        {
            if (CtlLogin.IsEmptyOrDirectory<string>(key, 259, 346))
            {
                return string.Empty;
            }
            string[] parts = ChartDataSource.SplitText(key, KeySeparators, StringSplitOptions.None, 592, 'ɻ');
            if (parts == null || parts.Length < 1)
            {
                return string.Empty;
            }
            return parts[0];
        }

        /// <summary>
        /// Sends one fixed command, encoded with GetTextEncoding, as the last step of OnConnected.
        /// </summary>
        private void SendFinalCommand()
        {
            if (socket == null)
            {
                return;
            }
            string command = QuoteSnapshot.DecodeString(12, 15, 1590637138, 7);
            socket.Send(AccountTabsControl.GetEncodedBytes<Encoding, string>(BracketOrderForm.GetTextEncoding(713, 709), command, 238, 172));
        }

        /// <summary>
        /// Sends one fixed command between the initial list and the final command.
        /// </summary>
        private void SendFollowUpCommand()
        {
            if (socket == null)
            {
                return;
            }
            string command = ConfigLoader.DecodeString(null, 1, 3, 939903375);
            socket.Send(AccountTabsControl.GetEncodedBytes<Encoding, string>(BracketOrderForm.GetTextEncoding(165, 169), command, 648, 714));
        }

        /// <summary>
        /// Sends three fixed commands one after another in list order, each encoded separately, as
        /// the first step of OnConnected.
        /// </summary>
        private void SendInitialCommands()
        {
            if (socket == null)
            {
                return;
            }
            List<string> commands = new List<string>
            {
                MarketDataFeed.LookupString(325514841, '\u0088', 1),
                ConfigLoader.DecodeString(null, 4, 1, 939903390),
                QuoteSnapshot.DecodeString(14, 14, 1590637091, 2)
            };
            foreach (string command in commands)
            {
                ValueHelpers.SendBytes<Socket>(socket, AccountTabsControl.GetEncodedBytes<Encoding, string>(BracketOrderForm.GetTextEncoding(859, 855), command, 358, 292), 411, 'Ǘ');
            }
        }
    }
}
