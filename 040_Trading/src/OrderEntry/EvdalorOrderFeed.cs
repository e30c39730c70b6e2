/*
 * Runs an order-entry session over a text feed. It turns order requests into UTF-8 commands sent
 * through Feed, and records each order in the shared session state under its upper-cased id before
 * the command is sent. Incoming messages are split into fields and routed by their first field to
 * parsers. These parsers update account readings, position limits, holdings, session status and
 * order status in that same session, and raise OrderStatusChanged when an order's state moves. On
 * connect, startup, status and info commands go out in that order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading.Tasks;

namespace OrderEntry
{
    /// <summary>
    /// Holds one session: an order cache, a holdings cache and a position cache, all shared between
    /// the sending methods and the message parsers that may update them from other threads.
    /// </summary>
    internal sealed class EvdalorOrderFeed : OrderFeedBase
    {
        /// <summary>
        /// ParseHolding splits a price field containing '&gt;' on this character and keeps the part
        /// after the first '&gt;'.
        /// </summary>
        private static readonly char[] PriceSeparators = new char[] { '>' };
        /// <summary>
        /// GetTicker keeps only the text before the first '|' of a holdings key.
        /// </summary>
        private static readonly char[] TickerSeparators = new char[] { '|' };
        /// <summary>
        /// Keyed by the label in field 2 of a position message; each new message for a label
        /// replaces the earlier entry rather than merging into it.
        /// </summary>
        private readonly ConcurrentDictionary<string, SymbolSelectionHelper> positionCache;
        private bool disposed;
        /// <summary>
        /// Shared by all parsers and senders: Orders maps upper-cased order ids to orders, Holdings
        /// maps position keys to holdings, and Account and Status are updated in place.
        /// </summary>
        private ColorHelper.SessionState session;

        /// <summary>
        /// Raised with a null sender and the affected order, and only when a parser has actually
        /// changed that order's status or fill.
        /// </summary>
        public event DataFeed.OrderStatusNotificationHandler OrderStatusChanged;

        public ConcurrentDictionary<string, SymbolSelectionHelper> PositionCache
        {
            get { return positionCache; }
        }

        /// <summary>
        /// Returns the same object that ParseAccount overwrites field by field, so callers see
        /// later updates without asking again.
        /// </summary>
        public Measurements Account
        {
            get { return session.Account; }
        }

        /// <summary>
        /// Every session collection and object is created here, so later parsers can write into
        /// them without creating them first.
        /// </summary>
        public EvdalorOrderFeed(Evdalor.Evdalor evdalor, int id) : base(id)
        {
            session = new ColorHelper.SessionState();
            session.Status = new ControlData();
            positionCache = new ConcurrentDictionary<string, SymbolSelectionHelper>();
            session.Holdings = new ConcurrentDictionary<string, ResourceStore>();
            session.Orders = new ConcurrentDictionary<string, DataFeed.SingleRealMarketOrder>();
            session.Account = new Measurements();
            session.Connector = evdalor;
        }

        /// <summary>
        /// The disposed flag makes the clearing run at most once, while the base class is still
        /// called on every invocation.
        /// </summary>
        protected override void Dispose2(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    positionCache.Clear();
                    session.Holdings.Clear();
                }
                disposed = true;
            }
            base.Dispose2(disposing);
        }

        /// <summary>
        /// Returns without sending when there is no feed, request or symbol, when the quantity is
        /// zero, or when the order type is missing or is not limit, market or stop. The quantity is
        /// always sent as its absolute value. ClosePositionOrder picks the first format argument.
        /// </summary>
        public void SendOrderRequest(DataFeed.SingleRealMarketOrder order)
        {
            DataFeed.OrderRequest request = order == null ? null : order.OrderRequest;
            if (Feed == null || request == null)
                return;
            if (request.SymbolSelection == null)
                return;
            if (Math.Abs(request.Quantity) < double.Epsilon)
                return;
            if (!request.GenericOrderType.HasValue)
                return;

            // The upper-cased id becomes the key in session.Orders; replies find their order only
            // if they carry the id in this same form in field 2.
            string orderId = request.ID.ToString(ComponentHelper.GetString(null, 6, null, 1984321784)).ToUpper();
            string command;
            switch (request.GenericOrderType.Value)
            {
                case DataFeed.OrderType.Limit:
                    // Limit commands take five arguments; the limit price is the fifth.
                    command = string.Format(ComponentHelper.GetString(null, 7, null, 1984321733),
                        request.ClosePositionOrder ? ComponentHelper.GetString(null, 6, null, 1984321757) : ResourceStore.DecodeString(null, 102029809, 2),
                        orderId,
                        request.SymbolSelection.Symbol,
                        Math.Abs(request.Quantity).ToString(ComponentHelper.GetString(null, 3, null, 1984321696), CultureInfo.InvariantCulture),
                        request.LimitPrice.ToString(ResourceStore.DecodeString(null, 102030159, 5), CultureInfo.InvariantCulture));
                    break;
                case DataFeed.OrderType.Market:
                    // Market commands take only four arguments, so they carry no price.
                    command = string.Format(OrderEntryPanel.GetLocalizedString(1754865750, 'C', 6),
                        request.ClosePositionOrder ? OrderEntryPanel.GetLocalizedString(1754865767, '\u0010', 4) : ComponentHelper.GetString(null, 8, null, 1984321696),
                        orderId,
                        request.SymbolSelection.Symbol,
                        Math.Abs(request.Quantity).ToString(ComponentHelper.GetString(null, 3, null, 1984321696), CultureInfo.InvariantCulture));
                    break;
                case DataFeed.OrderType.Stop:
                    // Stop commands pass the stop price as the fifth argument, in the place a
                    // limit command uses for its limit price.
                    command = string.Format(ComponentHelper.GetString(null, 1, null, 1984321731),
                        request.ClosePositionOrder ? OrderEntryPanel.GetLocalizedString(1754865783, 'ö', 0) : ComponentHelper.GetString(null, 0, null, 1984321716),
                        orderId,
                        request.SymbolSelection.Symbol,
                        Math.Abs(request.Quantity).ToString(ComponentHelper.GetString(null, 0, null, 1984321699), CultureInfo.InvariantCulture),
                        request.StopPrice.ToString(ResourceStore.DecodeString(null, 102030158, 4), CultureInfo.InvariantCulture));
                    break;
                default:
                    return;
            }

            zalneBex.Logger.DFEvdalor.DebugFormat(ResourceStore.DecodeString(null, 102029816, 3), command);
            // The order is stored before Send, so a reply that arrives at once can still be
            // matched. Reusing an id replaces the earlier order.
            session.Orders.AddOrUpdate(orderId, order, (key, existing) => order);
            session.LastOrderId = orderId;
            Feed.Send(Encoding.UTF8.GetBytes(command));
        }

        /// <summary>
        /// Sends a command built only from the request id, formatted the same way as in
        /// SendOrderRequest. The order is neither checked further nor added to the cache.
        /// </summary>
        public void SendOrderReference(DataFeed.SingleRealMarketOrder order)
        {
            DataFeed.OrderRequest request = order == null ? null : order.OrderRequest;
            if (Feed == null || request == null)
                return;

            string command = string.Format(ResourceStore.DecodeString(null, 102029752, 0),
                request.ID.ToString(ComponentHelper.GetString(null, 8, null, 1984321782)).ToUpper());
            Feed.Send(Encoding.UTF8.GetBytes(command));
        }

        /// <summary>
        /// Builds one symbol per holding. Holdings with empty keys, null values or zero Scale are
        /// skipped, as are keys whose ticker the connector cannot resolve.
        /// </summary>
        public List<DataFeed.SymbolSelection> GetSymbolSelections()
        {
            var selections = new List<DataFeed.SymbolSelection>();
            if (session.Holdings == null)
                return selections;

            foreach (KeyValuePair<string, ResourceStore> pair in session.Holdings)
            {
                if (string.IsNullOrEmpty(pair.Key))
                    continue;
                if (pair.Value == null)
                    continue;
                if (Math.Abs(pair.Value.Scale) < double.Epsilon)
                    continue;

                // The holdings key is made by BuildPositionKey, so only its leading part before
                // '|' is passed as the ticker.
                DataFeed.SymbolSelection symbol = Evdalor.Evdalor.GetSymbolFromTicker(GetTicker(pair.Key));
                if (symbol == null)
                    continue;

                Evdalor.Evdalor connector = session.Connector;
                DataFeed.BrokerOrderParameters defaultAccount = connector == null ? null : connector.m_defaultAccount;
                // Each symbol gets the result of Clone on the connector's default broker
                // parameters, or null when there is no connector or no default.
                symbol.BrokerOrderParameters = defaultAccount == null ? null : (DataFeed.BrokerOrderParameters)defaultAccount.Clone();
                selections.Add(symbol);
            }
            return selections;
        }

        /// <summary>
        /// Returns Empty for a missing symbol, an unknown key or a zero Scale. Otherwise Scale
        /// becomes Quantity, Weight becomes AveragePrice and Ratio becomes ProfitLoss.
        /// </summary>
        public DataFeed.OpenPosition GetOpenPosition(DataFeed.SymbolSelection symbol)
        {
            if (symbol == null || string.IsNullOrEmpty(symbol.Symbol))
                return DataFeed.OpenPosition.Empty;

            ResourceStore holding;
            // The key includes the current default account, so a holding stored while another
            // default account was set will not be found.
            if (!session.Holdings.TryGetValue(BuildPositionKey(symbol.Symbol), out holding))
                holding = null;

            if (holding == null || Math.Abs(holding.Scale) < double.Epsilon)
                return DataFeed.OpenPosition.Empty;

            return new DataFeed.OpenPosition { Quantity = holding.Scale, AveragePrice = holding.Weight, ProfitLoss = holding.Ratio };
        }

        /// <summary>
        /// Replaces this feed's orders with the other feed's non-empty entries and copies its
        /// IsActive flag. Both caches then hold the same order objects, so status changes made
        /// through either feed show in both.
        /// </summary>
        public void SyncOrderCache(EvdalorOrderFeed other)
        {
            if (other == null || other.session.Orders == null)
                return;

            session.IsActive = other.session.IsActive;
            session.Orders.Clear();
            foreach (KeyValuePair<string, DataFeed.SingleRealMarketOrder> pair in other.session.Orders)
            {
                if (string.IsNullOrEmpty(pair.Key) || pair.Value == null)
                    continue;
                session.Orders.AddOrUpdate(pair.Key, pair.Value, (key, existing) => pair.Value);
            }
        }

        /// <summary>
        /// Order matters: startup commands go first, then the status request, then the info
        /// request.
        /// </summary>
        protected override void OnConnected()
        {
            SendStartupCommands();
            SendStatusRequest();
            SendInfoRequest();
        }

        /// <summary>
        /// Splits the message on the base class's separators and dispatches on the first field. Two
        /// different commands lead to ParseAccount and two to ParsePosition. The five commands in
        /// the last list are dropped without logging, and any other command is logged with the
        /// whole message.
        /// </summary>
        protected override void ParseMessage(ref string message)
        {
            if (string.IsNullOrEmpty(message))
                return;

            string[] fields = message.Split(MessageSeparators, StringSplitOptions.None);
            if (fields == null || fields.Length < 1)
                return;

            string command = fields[0];
            if (command == ResourceStore.DecodeString(null, 102029708, 2) || command == ResourceStore.DecodeString(null, 102029416, 4))
                ParseAccount(ref fields);
            else if (command == ResourceStore.DecodeString(null, 102029723, 4) || command == ResourceStore.DecodeString(null, 102029380, 8))
                ParsePosition(ref fields);
            else if (command == ResourceStore.DecodeString(null, 102029348, 4))
                ParseHolding(ref fields);
            else if (command == ResourceStore.DecodeString(null, 102029344, 8))
                ParseOrderInfo(ref fields);
            else if (command == ResourceStore.DecodeString(null, 102029341, 8))
                ParseOrderError(ref fields);
            else if (command == ResourceStore.DecodeString(null, 102029315, 1))
                ParseOrderStatus(ref fields);
            else if (command == ResourceStore.DecodeString(null, 102029395, 1))
                ParseOrderConfirmation(ref fields);
            else if (command == ResourceStore.DecodeString(null, 102029438, 2))
                ParseSessionStatus(ref fields);
            else if (command == ResourceStore.DecodeString(null, 102029507, 1))
                HandleCommonMessage(ref message, ref fields);
            else if (command == ResourceStore.DecodeString(null, 102029551, 3))
                zalneBex.Logger.DFEvdalor.Debug(ResourceStore.DecodeString(null, 102029518, 6));
            else if (command == ResourceStore.DecodeString(null, 102029336, 7)
                || command == ResourceStore.DecodeString(null, 102029340, 7)
                || command == ResourceStore.DecodeString(null, 102029553, 0)
                || command == ResourceStore.DecodeString(null, 102029364, 4)
                || command == ResourceStore.DecodeString(null, 102029369, 2))
                return;
            else
                zalneBex.Logger.DFEvdalor.DebugFormat(ResourceStore.DecodeString(null, 102029525, 8), message);
        }

        /// <summary>
        /// Needs at least seven fields. Field 2 is the label, and fields 3 to 6 become minimum,
        /// maximum, step and default, each with 0 passed as the fallback. Field 1 is not read.
        /// </summary>
        private void ParsePosition(ref string[] fields)
        {
            if (fields == null || fields.Length < 7)
                return;
            if (string.IsNullOrEmpty(fields[2]))
                return;

            var position = new SymbolSelectionHelper { Label = fields[2] };
            ParseField(ref fields, 3, out position.MinimumValue, 0d);
            ParseField(ref fields, 4, out position.MaximumValue, 0d);
            ParseField(ref fields, 5, out position.StepValue, 0d);
            ParseField(ref fields, 6, out position.DefaultValue, 0d);
            positionCache.AddOrUpdate(fields[2], position, (key, existing) => position);
        }

        /// <summary>
        /// Fields 2 to 6 are written straight into the existing Account object as Reading1 to
        /// Reading5.
        /// </summary>
        private void ParseAccount(ref string[] fields)
        {
            if (fields == null || fields.Length < 7)
                return;
            if (session.Account == null)
                return;

            ParseField(ref fields, 2, out session.Account.Reading1, 0d);
            ParseField(ref fields, 3, out session.Account.Reading2, 0d);
            ParseField(ref fields, 4, out session.Account.Reading3, 0d);
            ParseField(ref fields, 5, out session.Account.Reading4, 0d);
            ParseField(ref fields, 6, out session.Account.Reading5, 0d);
        }

        /// <summary>
        /// Needs at least eight fields. Field 1 is the title, 3 the scale, 4 the offset, 5 the
        /// price, 6 the weight and 7 the ratio. Field 2 is not read.
        /// </summary>
        private void ParseHolding(ref string[] fields)
        {
            if (fields == null || fields.Length < 8)
                return;
            if (string.IsNullOrEmpty(fields[1].Trim()))
                return;

            var holding = new ResourceStore { Title = fields[1].Trim() };
            ParseField(ref fields, 3, out holding.Scale, 0d);
            ParseField(ref fields, 4, out holding.Offset, 0d);

            // The price takes one of three forms. For "1.5>1.6", Padding becomes 1.6. For "*12.5",
            // the stars are removed and 12.5 is parsed. A plain number is parsed directly.
            string price = fields[5].Trim();
            if (price.IndexOf('>') >= 0)
            {
                string[] parts = price.Split(PriceSeparators, StringSplitOptions.None);
                if (parts != null && parts.Length > 1)
                    ParseField(ref parts, 1, out holding.Padding, 0d);
            }
            else if (price.IndexOf('*') >= 0)
            {
                // A field made only of stars becomes empty here, so TryParse is skipped and
                // Padding keeps the new object's starting value.
                price = price.Replace('*', ' ').Trim();
                if (!string.IsNullOrEmpty(price)
                    && !double.TryParse(price, NumberStyles.Any, CultureInfo.InvariantCulture, out holding.Padding))
                    holding.Padding = 0d;
            }
            else
            {
                ParseField(ref fields, 5, out holding.Padding, 0d);
            }

            ParseField(ref fields, 6, out holding.Weight, 0d);
            ParseField(ref fields, 7, out holding.Ratio, 0d);
            // Stored under the same key that GetOpenPosition builds, replacing any earlier holding
            // for that title.
            session.Holdings.AddOrUpdate(BuildPositionKey(holding.Title), holding, (key, existing) => holding);
        }

        /// <summary>
        /// Order-info messages are accepted here without changing any state.
        /// </summary>
        private void ParseOrderInfo(ref string[] fields)
        {
        }

        /// <summary>
        /// Needs four fields. Field 1 selects one of four modes, and an unmatched value leaves Mode
        /// as it was. IsEnabled is true only when the upper-cased field 2 equals one constant.
        /// Field 3 becomes the description.
        /// </summary>
        private void ParseSessionStatus(ref string[] fields)
        {
            if (fields == null || fields.Length < 4)
                return;
            if (session.Status == null)
                return;

            string state = fields[1];
            if (state == ComponentHelper.GetString(null, 8, null, 1984321674))
                session.Status.Mode = SessionMode.Disconnected;
            else if (state == OrderEntryPanel.GetLocalizedString(1754865789, '6', 4))
                session.Status.Mode = SessionMode.Connected;
            else if (state == ResourceStore.DecodeString(null, 102029503, 4))
                session.Status.Mode = SessionMode.Unavailable;
            else if (state == ComponentHelper.GetString(null, 1, null, 1984321673))
                session.Status.Mode = SessionMode.None;

            session.Status.IsEnabled = fields[2].Trim().ToUpper() == ComponentHelper.GetString(null, 7, null, 1984321690);
            session.Status.Description = fields[3].Trim();
        }

        /// <summary>
        /// Needs twelve fields, and field 1 must be non-empty though it is not otherwise used.
        /// Field 2 is the order id. Fields 8, 9 and 10 give price, fill quantity and remaining
        /// quantity, and field 11 is passed on upper-cased as the message.
        /// </summary>
        private void ParseOrderStatus(ref string[] fields)
        {
            if (fields == null || fields.Length < 12)
                return;
            if (string.IsNullOrEmpty(fields[1].Trim()))
                return;
            if (string.IsNullOrEmpty(fields[2].Trim()))
                return;

            string orderId = fields[2].Trim();
            int code = 0;
            string codeText = fields[3].Trim();
            // An empty or non-numeric code stays 0, which matches no case in UpdateOrderStatus, so
            // the message then changes nothing.
            if (!string.IsNullOrEmpty(codeText) && !int.TryParse(codeText, out code))
                code = 0;

            double price;
            double quantity;
            double remaining;
            ParseField(ref fields, 8, out price, 0d);
            ParseField(ref fields, 9, out quantity, 0d);
            ParseField(ref fields, 10, out remaining, 0d);
            UpdateOrderStatus(orderId, code, price, quantity, remaining, fields[11].Trim().ToUpper());
        }

        /// <summary>
        /// Ignores unknown ids. It also returns early for an order already in Error, so the event
        /// and the dialog appear only once per order. The reason comes from field 7.
        /// </summary>
        private void ParseOrderError(ref string[] fields)
        {
            if (fields == null || fields.Length < 8)
                return;
            if (string.IsNullOrEmpty(fields[2].Trim()))
                return;

            DataFeed.SingleRealMarketOrder order;
            if (!session.Orders.TryGetValue(fields[2].Trim(), out order))
                order = null;
            if (order == null)
                return;
            if (order.Status == DataFeed.OrderStatus.Error)
                return;

            order.Status = DataFeed.OrderStatus.Error;
            order.RejectedReason = fields[7].Trim();
            OrderStatusChanged?.Invoke(null, order);
            // The error dialog is shown on the thread that parses messages.
            beeUI.beeDialogs.ShowTaskError(Evdalor.Resources.Evdalor.OrderRejectedTitle(), order.RejectedReason, true, null);
        }

        /// <summary>
        /// The order may be unknown here and is then passed on as null. The reply command is built
        /// from the id alone, so it can still be sent.
        /// </summary>
        private void ParseOrderConfirmation(ref string[] fields)
        {
            if (fields == null || fields.Length < 8)
                return;
            if (string.IsNullOrEmpty(fields[2]))
                return;

            string orderId = fields[2].Trim();
            DataFeed.SingleRealMarketOrder order;
            if (!session.Orders.TryGetValue(orderId, out order))
                order = null;

            string command = string.Format(ResourceStore.DecodeString(null, 102029448, 0), orderId);
            string caption = fields[7].Trim();
            // The dialog runs on a separate task, so message parsing continues while the user
            // decides.
            Task.Run(() => ConfirmOrder(order, command, caption));
        }

        /// <summary>
        /// A dialog result of 100 sends the reply command, even for an unknown order. Any other
        /// result marks a known order as Error with a not-confirmed reason, unless it is already in
        /// Error.
        /// </summary>
        private void ConfirmOrder(DataFeed.SingleRealMarketOrder order, string command, string caption)
        {
            int choice = ControlHelper.ShowTaskDialog(Evdalor.Resources.Evdalor.ConfirmOrderTitle(), caption,
                new string[] { Evdalor.Resources.Evdalor.ConfirmButtonText(), Evdalor.Resources.Evdalor.CancelButtonText() },
                null,
                ComponentHelper.GetString(null, 5, null, 1984322181),
                ComponentHelper.GetString(null, 3, null, 1984322179),
                false,
                ComponentHelper.GetString(null, 5, null, 1984322181));
            if (choice == 100)
            {
                Feed.Send(Encoding.UTF8.GetBytes(command));
                return;
            }

            if (order == null || order.Status == DataFeed.OrderStatus.Error)
                return;

            order.Status = DataFeed.OrderStatus.Error;
            order.RejectedReason = Evdalor.Resources.Evdalor.OrderNotConfirmedText();
            OrderStatusChanged?.Invoke(null, order);
        }

        /// <summary>
        /// Only codes 3000, 3001 and 3002 act; any other code, or an unknown id, leaves the order
        /// untouched and raises no event.
        /// </summary>
        private void UpdateOrderStatus(string orderId, int code, double price, double quantity, double remaining, string message)
        {
            if (string.IsNullOrEmpty(orderId))
                return;

            DataFeed.SingleRealMarketOrder order;
            if (!session.Orders.TryGetValue(orderId, out order))
                order = null;
            if (order == null)
                return;

            bool changed = false;
            switch (code)
            {
                // Sets Rejected with the message as reason, only the first time.
                case 3000:
                    if (order.Status != DataFeed.OrderStatus.Rejected)
                    {
                        order.Status = DataFeed.OrderStatus.Rejected;
                        order.RejectedReason = message;
                        changed = true;
                        Evdalor.Resources.Evdalor.ResetOrderState(order);
                        Evdalor.Resources.Evdalor.ResetOrderState(order);
                    }
                    break;
                case 3001:
                    // Keeps a running average price. For example, 10 filled at 100 plus a new fill
                    // of 5 at 106 gives total 1530 and filled 15, so the average becomes 102.
                    double total = order.AvgExecPrice * order.FilledQuantity + price * quantity;
                    double filled = order.FilledQuantity + quantity;
                    // Skips the average update when the new filled total is zero or NaN, so there
                    // is no division by zero. The status below is still updated.
                    if (!double.IsNaN(filled) && Math.Abs(filled) > double.Epsilon)
                    {
                        changed = true;
                        order.AvgExecPrice = total / filled;
                        order.FilledQuantity = filled;
                    }
                    // Remaining quantity decides the outcome: zero gives Executed, anything else
                    // gives ExecutedPartial.
                    DataFeed.OrderStatus executed = Math.Abs(remaining) < double.Epsilon
                        ? DataFeed.OrderStatus.Executed
                        : DataFeed.OrderStatus.ExecutedPartial;
                    if (order.Status != executed)
                    {
                        changed = true;
                        order.Status = executed;
                    }
                    break;
                case 3002:
                    // An order with any filled quantity becomes CanceledPartial, and one with none
                    // becomes Canceled.
                    DataFeed.OrderStatus canceled = Math.Abs(order.FilledQuantity) > double.Epsilon
                        ? DataFeed.OrderStatus.CanceledPartial
                        : DataFeed.OrderStatus.Canceled;
                    if (order.Status != canceled)
                    {
                        changed = true;
                        order.Status = canceled;
                    }
                    break;
            }

            if (!changed)
                return;
            OrderStatusChanged?.Invoke(null, order);
        }

        /// <summary>
        /// Combines a symbol or title with the default account's Account value. With no connector
        /// or default account, string.Format renders that argument as empty. An empty key gives an
        /// empty string.
        /// </summary>
        private string BuildPositionKey(string key)
        {
            if (string.IsNullOrEmpty(key))
                return string.Empty;
            return string.Format(ComponentHelper.GetString(key, 8, null, 1984321646), key, session.Connector?.m_defaultAccount?.Account);
        }

        /// <summary>
        /// Returns the text before the first '|', or the whole key when it has none.
        /// </summary>
        private static string GetTicker(string key)
        {
            if (string.IsNullOrEmpty(key))
                return string.Empty;

            string[] parts = key.Split(TickerSeparators, StringSplitOptions.None);
            if (parts == null || parts.Length < 1)
                return string.Empty;
            return parts[0];
        }

        /// <summary>
        /// Like the other request senders, does nothing when there is no feed.
        /// </summary>
        private void SendInfoRequest()
        {
            if (Feed == null)
                return;
            string command = ComponentHelper.GetString(null, 1, null, 1984321645);
            Feed.Send(Encoding.UTF8.GetBytes(command));
        }

        private void SendStatusRequest()
        {
            if (Feed == null)
                return;
            string command = OrderEntryPanel.GetLocalizedString(1754865679, '0', 2);
            Feed.Send(Encoding.UTF8.GetBytes(command));
        }

        /// <summary>
        /// Sends three fixed commands in list order, each as its own Send.
        /// </summary>
        private void SendStartupCommands()
        {
            if (Feed == null)
                return;

            var commands = new List<string>
            {
                ResourceStore.DecodeString(null, 102029464, 1),
                OrderEntryPanel.GetLocalizedString(1754865692, 'd', 0),
                ComponentHelper.GetString(null, 4, null, 1984321604)
            };
            foreach (string command in commands)
                Feed.Send(Encoding.UTF8.GetBytes(command));
        }
    }
}
