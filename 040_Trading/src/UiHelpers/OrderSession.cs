/*
 * Runs a text-protocol trading session over the inherited ClientSocket. Outgoing order, identifier
 * and startup, status and refresh commands are sent as encoded strings. ProcessMessage splits each
 * incoming message on FeedConnection.Separators and dispatches on the first field. The handlers
 * update shared state: quotes by symbol, position records keyed through BuildPositionKey, account
 * price data, login fields, and the orders that SubmitOrder stored under their formatted ID.
 * Status, error and confirmation replies look up those stored orders, change their status and
 * raise orderStatusChanged. StartSession fixes the send order: startup commands first, then the
 * status request, then the refresh request.
 */
namespace UiHelpers
{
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
	using zalneBex;
	using beeUI;

	/// <summary>
	/// Builds on FeedConnection, which supplies ClientSocket, IsRunning, Separators, TryParseValue
	/// and ParseMessage, and overrides its Close, StartSession and ProcessMessage hooks.
	/// </summary>
	internal sealed class OrderSession : FeedConnection
	{
		/// <summary>
		/// Used by ProcessPosition to split a low-price field containing '&gt;'; only the text
		/// after the first '&gt;' is parsed.
		/// </summary>
		private static readonly char[] ValueSeparators;

		/// <summary>
		/// Used by ExtractTicker, which keeps the text before the first '|' of a position key.
		/// </summary>
		private static readonly char[] TickerSeparators;

		/// <summary>
		/// Keyed by the formatted order ID that SubmitOrder also embeds in the outgoing message, so
		/// replies carrying that ID in field 2 find the same order object. MergeSessionState
		/// replaces the whole content.
		/// </summary>
		private readonly ConcurrentDictionary<string, SingleRealMarketOrder> orders;

		/// <summary>
		/// Raised with a null feed argument whenever a reply changes a stored order's status. It is
		/// read into a local before the null check, so a concurrent removal cannot null it between
		/// the check and the call.
		/// </summary>
		private OrderStatusNotificationHandler orderStatusChanged;

		/// <summary>
		/// This class keeps its quotes in Ⴐ, position records in Ⴗ, account price values in Ⴅ,
		/// login fields in Ⴓ and the owner in Ⴍ. Ⴃ is only ever copied from another session.
		/// </summary>
		private ControlUtils.SessionState state;

		/// <summary>
		/// Runs once before the type is first used, registering QuoteSnapshot's resolver and
		/// building both separator arrays.
		/// </summary>
		static OrderSession()
		{
			QuoteSnapshot.RegisterResourceResolver();
			ValueSeparators = new char[] { '>' };
			TickerSeparators = new char[] { '|' };
		}

		/// <summary>
		/// Creates every collection up front, so the message handlers and accessors never meet a
		/// null dictionary or null price data. Ⴃ is left unset here.
		/// </summary>
		public OrderSession(Evdalor.Evdalor owner, int connectionId) : base(connectionId)
		{
			this.state = new ControlUtils.SessionState();
			this.state.Ⴓ = new StringLookup();
			this.state.Ⴐ = new ConcurrentDictionary<string, QuoteSnapshot>();
			this.state.Ⴗ = new ConcurrentDictionary<string, PriceBar>();
			this.orders = new ConcurrentDictionary<string, SingleRealMarketOrder>();
			this.state.Ⴅ = new PriceData();
			this.state.Ⴍ = owner;
		}

		/// <summary>
		/// Returns the live quote dictionary itself, so callers see entries change as ProcessQuote
		/// handles further messages.
		/// </summary>
		public ConcurrentDictionary<string, QuoteSnapshot> GetStatus()
		{
			return this.state.Ⴐ;
		}

		/// <summary>
		/// Closes nothing. It only returns the shared price data object that ProcessAccountData
		/// writes into in place.
		/// </summary>
		public PriceData CloseAllConnections()
		{
			return this.state.Ⴅ;
		}

		/// <summary>
		/// Lock-free add. The combined delegate is built from a snapshot, and CompareExchange
		/// installs it only if the field still holds that snapshot. Otherwise the loop retries with
		/// the newer value, so concurrent adds and removals are not lost.
		/// </summary>
		public void AddOrderStatusHandler(OrderStatusNotificationHandler handler)
		{
			OrderStatusNotificationHandler current = this.orderStatusChanged;
			OrderStatusNotificationHandler previous;
			do
			{
				previous = current;
				OrderStatusNotificationHandler combined = (OrderStatusNotificationHandler)Evdalor.Resources.Evdalor.ႰႨ<Delegate, Delegate>(previous, handler, 50, 21);
				current = Interlocked.CompareExchange<OrderStatusNotificationHandler>(ref this.orderStatusChanged, combined, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Same compare-exchange retry as AddOrderStatusHandler, installing the result with the
		/// handler taken out.
		/// </summary>
		public void RemoveOrderStatusHandler(OrderStatusNotificationHandler handler)
		{
			OrderStatusNotificationHandler current = this.orderStatusChanged;
			OrderStatusNotificationHandler previous;
			do
			{
				previous = current;
				OrderStatusNotificationHandler remaining = (OrderStatusNotificationHandler)Evdalor.Resources.Evdalor.ႰႨ<Delegate, Delegate>(previous, handler, 412, 436);
				current = Interlocked.CompareExchange<OrderStatusNotificationHandler>(ref this.orderStatusChanged, remaining, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// The clearing runs only while base.IsRunning is false, and empties the quote and position
		/// dictionaries only when disposing. IsRunning is then set to true, so a later call skips
		/// the block while it stays true. base.Close runs in every case.
		/// </summary>
		protected override void Close(bool disposing)
		{
			if (!base.IsRunning)
			{
				if (disposing)
				{
					this.state.Ⴐ.Clear();
					this.state.Ⴗ.Clear();
				}
				base.IsRunning = true;
			}
			base.Close(disposing);
		}

		/// <summary>
		/// Nothing is sent or stored when there is no socket, no request, no symbol, a quantity
		/// that rounds below Double.Epsilon, or no order type. Otherwise the order is logged,
		/// stored under its ID and then sent as UTF-8.
		/// </summary>
		public void SubmitOrder(SingleRealMarketOrder order)
		{
			// The closure carries the order into the AddOrUpdate update delegate, which returns it
			// and so overwrites any existing entry with the same ID.
			SingleOrderClosure closure = new SingleOrderClosure();
			closure.Order = order;
			OrderRequest request = (closure.Order == null) ? null : StringLookup.GetOrderRequest<SingleRealMarketOrder>(closure.Order, 277, 288);
			if (this.ClientSocket == null || request == null)
			{
				return;
			}
			if (Evdalor.Resources.Evdalor.ႳႳ<SymbolSelection, SymbolSelection>(MarketOrderPanel.GetOrderSymbol<OrderRequest>(request, 'Ć', 'Ķ'), null, 790, '͖'))
			{
				return;
			}
			if (BarSeriesHandler.RoundValue(request.Quantity, 486, 484) < Double.Epsilon)
			{
				return;
			}
			if (!request.GenericOrderType.HasValue)
			{
				return;
			}
			// This same ID string becomes both the dictionary key and a message argument. Later
			// replies can match an order only through it.
			Guid id = request.ID;
			string orderId = CtlLogin.ႠႼ<string>(StringLookup.FormatValue<string>(ref id, PriceQuote.DecodeText(2, 1358569814, 8), 515, 'Ɉ'), 934, 904);
			// For order types other than 0, 1 and 2 the text stays empty. That empty text is still
			// logged, the order is still stored, and an empty payload is sent.
			string text = string.Empty;
			switch (request.GenericOrderType.Value)
			{
				// Type 0 formats a side word, ID, symbol, rounded quantity and limit price through
				// PriceData.FormatMessage.
				case (OrderType)0:
					text = PriceData.FormatMessage<string>(PriceQuote.DecodeText(3, 1358569811, 3), new object[]
					{
						ChartOrderForm.IsLongOrder<OrderRequest>(request, 245, 197) ? PriceQuote.DecodeText(0, 1358569903, 9) : StringLookup.DecryptString(null, null, 1646263718, 3),
						orderId,
						MarketOrderPanel.GetOrderSymbol<OrderRequest>(request, 'Ŗ', 'Ŧ').Symbol,
						BarSeriesHandler.RoundValue(request.Quantity, 337, 339).ToString(PriceQuote.DecodeText(5, 1358569906, 7), (IFormatProvider)ControlExtensions.ႳႰ(847, 876)),
						request.LimitPrice.ToString(PriceQuote.DecodeText(4, 1358570357, 5), (IFormatProvider)ControlExtensions.ႳႰ(45, 14))
					}, 'Ǧ', 'ƾ');
					break;
				// Type 1 uses string.Format with the invariant culture, the absolute quantity and
				// the stop price, rather than RoundValue and the limit price.
				case (OrderType)1:
					text = string.Format(PriceQuote.DecodeText(3, 1358569811, 10), new object[]
					{
						ChartOrderForm.IsLongOrder<OrderRequest>(request, 703, 655) ? PriceBar.ResolveResourceString(3, typeof(BarSeriesHandler), 1041878915) : PriceQuote.DecodeText(6, 1358569864, 10),
						orderId,
						MarketOrderPanel.GetOrderSymbol<OrderRequest>(request, 'ɟ', 'ɯ').Symbol,
						Math.Abs(request.Quantity).ToString(PriceQuote.DecodeText(4, 1358569907, 13), CultureInfo.InvariantCulture),
						request.StopPrice.ToString(PriceQuote.DecodeText(4, 1358570357, 14), CultureInfo.InvariantCulture)
					});
					break;
				// Type 2 has only four arguments: side, ID, symbol and rounded quantity, with no
				// price.
				case (OrderType)2:
					text = PriceData.FormatMessage<string>(PriceBar.ResolveResourceString(8, typeof(ReplyCodes), 1041878959), new object[]
					{
						ChartOrderForm.IsLongOrder<OrderRequest>(request, 512, 560) ? PriceBar.ResolveResourceString(3, typeof(QuoteSnapshot), 1041878935) : PriceQuote.DecodeText(2, 1358569912, 12),
						orderId,
						MarketOrderPanel.GetOrderSymbol<OrderRequest>(request, '˩', '˙').Symbol,
						BarSeriesHandler.RoundValue(request.Quantity, 925, 927).ToString(PriceQuote.DecodeText(5, 1358569906, 7), (IFormatProvider)ControlExtensions.ႳႰ(791, 820))
					}, '˒', 'ʊ');
					break;
			}
			zalneBex.Logger.DFEvdalor.DebugFormat(StringLookup.DecryptString(null, null, 1646263725, 0), text);
			// The order is stored before sending, so a reply arriving immediately after the send
			// can already find it.
			this.orders.AddOrUpdate(orderId, closure.Order, new Func<string, SingleRealMarketOrder, SingleRealMarketOrder>(closure.ReturnOrder));
			this.ClientSocket.Send(Encoding.UTF8.GetBytes(text));
		}

		/// <summary>
		/// Sends a message built from the request's formatted ID. Nothing happens when the order is
		/// null, its request is not an OrderRequest, or there is no socket.
		/// </summary>
		public void SendOrderIdentifier(SingleRealMarketOrder order)
		{
			object request;
			if (order != null)
			{
				request = StringLookup.GetOrderRequest<SingleRealMarketOrder>(order, 426, 415);
			}
			else
			{
				request = null;
			}
			if (this.ClientSocket != null && request is OrderRequest)
			{
				Guid id = (request as OrderRequest).ID;
				string text = ChartOrderForm.FormatText<string, object>(StringLookup.DecryptString(null, null, 1646263404, 2), CtlLogin.ႠႼ<string>(StringLookup.FormatValue<string>(ref id, PriceQuote.DecodeText(6, 1358569810, 13), 823, 'ͼ'), 34, 12), 351, 'ħ');
				this.ClientSocket.Send(Encoding.UTF8.GetBytes(text));
			}
		}

		/// <summary>
		/// Reads nothing from the socket. It builds a symbol list from stored position records
		/// whose key is non-empty and whose Open value rounds to at least Double.Epsilon.
		/// </summary>
		public List<SymbolSelection> ReceiveLoop()
		{
			List<SymbolSelection> list = new List<SymbolSelection>();
			if (this.state.Ⴗ != null)
			{
				foreach (KeyValuePair<string, PriceBar> keyValuePair in this.state.Ⴗ)
				{
					if (!ControlExtensions.ႳႣ<string>(keyValuePair.Key, 735, 733) && keyValuePair.Value != null)
					{
						if (BarSeriesHandler.RoundValue(keyValuePair.Value.Open, 686, 684) >= Double.Epsilon)
						{
							// The ticker is the part of the key before the first '|'. Entries
							// whose ticker resolves to no symbol are skipped.
							SymbolSelection symbol = (SymbolSelection)Evdalor.Evdalor.GetSymbolFromTicker(OrderSession.ExtractTicker(keyValuePair.Key));
							if (!Evdalor.Resources.Evdalor.ႳႳ<SymbolSelection, SymbolSelection>(symbol, null, 755, 'ʳ'))
							{
								Evdalor.Evdalor owner = this.state.Ⴍ;
								// With no owner or no default account, parameters stays null and
								// overwrites any BrokerOrderParameters the symbol already had.
								BrokerOrderParameters parameters = null;
								if (owner != null && owner.m_defaultAccount != null)
								{
									parameters = PriceQuote.CloneOrderParameters<BrokerOrderParameters>(owner.m_defaultAccount, 'ə', 588);
								}
								symbol.BrokerOrderParameters = parameters;
								list.Add(symbol);
							}
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Maps a stored position record to an OpenPosition: Open becomes Quantity, Close becomes
		/// AveragePrice and Volume becomes ProfitLoss. OpenPosition.Empty is returned for a null or
		/// empty symbol, a missing record, or an Open that rounds below Double.Epsilon.
		/// </summary>
		public OpenPosition GetOpenPosition(SymbolSelection symbol)
		{
			if (Evdalor.Resources.Evdalor.ႳႳ<SymbolSelection, SymbolSelection>(symbol, null, 208, '\u0090'))
			{
				return OpenPosition.Empty;
			}
			if (ControlExtensions.ႳႣ<string>(symbol.Symbol, 648, 650))
			{
				return OpenPosition.Empty;
			}
			PriceBar position;
			// The key includes the current default account. Records stored under a different
			// account are not found here.
			if (!this.state.Ⴗ.TryGetValue(this.BuildPositionKey(symbol.Symbol), out position))
			{
				position = null;
			}
			if (position == null || BarSeriesHandler.RoundValue(position.Open, 798, 796) < Double.Epsilon)
			{
				return OpenPosition.Empty;
			}
			return new OpenPosition
			{
				Quantity = position.Open,
				AveragePrice = position.Close,
				ProfitLoss = new double?(position.Volume)
			};
		}

		/// <summary>
		/// Copies Ⴃ and replaces this session's orders with the other session's entries, skipping
		/// empty keys and null orders. The order objects are shared, not copied, so status changes
		/// made through either session affect both. A null other returns before anything is
		/// cleared.
		/// </summary>
		public void MergeSessionState(OrderSession other)
		{
			if (other == null || other.orders == null)
			{
				return;
			}
			this.state.Ⴃ = other.state.Ⴃ;
			this.orders.Clear();
			foreach (KeyValuePair<string, SingleRealMarketOrder> entry in other.orders)
			{
				EntryClosure closure = new EntryClosure();
				closure.Entry = entry;
				if (!ControlExtensions.ႳႣ<string>(closure.Entry.Key, 819, 817) && closure.Entry.Value != null)
				{
					this.orders.AddOrUpdate(closure.Entry.Key, closure.Entry.Value, new Func<string, SingleRealMarketOrder, SingleRealMarketOrder>(closure.UpdateEntryOrder));
				}
			}
		}

		/// <summary>
		/// The order matters: startup commands go first, then the status request, then the refresh
		/// request.
		/// </summary>
		protected override void StartSession()
		{
			this.SendStartupCommands();
			this.SendStatusRequest();
			this.SendRefreshRequest();
		}

		/// <summary>
		/// The first field of the split message selects a handler. Each handler receives the whole
		/// field array and checks its own minimum length. Empty messages and messages that split to
		/// nothing are dropped.
		/// </summary>
		protected override void ProcessMessage(ref string message)
		{
			if (ControlExtensions.ႳႣ<string>(message, 399, 397))
			{
				return;
			}
			string[] fields = QuoteSnapshot.SplitText<string>(message, FeedConnection.Separators, StringSplitOptions.None, 'đ', 'Ŏ');
			if (fields == null || fields.Length < 1)
			{
				return;
			}
			string command = fields[0];
			// A null command is logged with the full raw message and otherwise ignored.
			if (command == null)
			{
				zalneBex.Logger.DFEvdalor.DebugFormat(PriceBar.ResolveResourceString(7, typeof(ReplyCodes.ReplyKind), 1041878921), message);
				return;
			}
			// Two different command words both lead to ProcessQuote.
			if (ChartOrderForm.IsStringEqual<string, string>(command, StringLookup.DecryptString(null, null, 1646263360, 1), '\u008A', 'û') || ChartOrderForm.IsStringEqual<string, string>(command, StringLookup.DecryptString(null, null, 1646263314, 0), 'Ƈ', 'Ƕ'))
			{
				this.ProcessQuote(ref fields);
			}
			else if (ChartOrderForm.IsStringEqual<string, string>(command, StringLookup.DecryptString(null, null, 1646263351, 5), 'Κ', 'ϫ'))
			{
				this.ProcessAccountData(ref fields);
			}
			else if (ChartOrderForm.IsStringEqual<string, string>(command, StringLookup.DecryptString(null, null, 1646263328, 2), '*', '['))
			{
				this.ProcessLogin(ref fields);
			}
			else if (ChartOrderForm.IsStringEqual<string, string>(command, StringLookup.DecryptString(null, null, 1646263299, 7), 'ϗ', 'Φ'))
			{
				this.ProcessConfirmationRequest(ref fields);
			}
			else if (ChartOrderForm.IsStringEqual<string, string>(command, StringLookup.DecryptString(null, null, 1646263540, 2), 'ơ', 'ǐ'))
			{
				this.ProcessPosition(ref fields);
			}
			else if (ChartOrderForm.IsStringEqual<string, string>(command, StringLookup.DecryptString(null, null, 1646263547, 5), 'Ɋ', 'Ȼ') || ChartOrderForm.IsStringEqual<string, string>(command, StringLookup.DecryptString(null, null, 1646263534, 3), '̷', '͆'))
			{
				// Both of these commands end in ProcessNotice, which discards them.
				this.ProcessNotice(ref fields);
			}
			else if (ChartOrderForm.IsStringEqual<string, string>(command, StringLookup.DecryptString(null, null, 1646263508, 0), '̅', 'ʹ'))
			{
				this.ProcessOrderStatus(ref fields);
			}
			else if (ChartOrderForm.IsStringEqual<string, string>(command, StringLookup.DecryptString(null, null, 1646263515, 0), 'Ƙ', 'ǩ'))
			{
				this.ProcessOrderError(ref fields);
			}
			else if (ChartOrderForm.IsStringEqual<string, string>(command, StringLookup.DecryptString(null, null, 1646263475, 1), 'Ď', 'ſ'))
			{
				// This command is only acknowledged in the debug log.
				zalneBex.Logger.DFEvdalor.Debug(StringLookup.DecryptString(null, null, 1646263455, 1));
			}
			else if (command == StringLookup.DecryptString(null, null, 1646263443, 7))
			{
				// Compared with == rather than IsStringEqual, so only an exact ordinal match is
				// passed on to FeedConnection.ParseMessage.
				FeedConnection.ParseMessage(ref message, ref fields);
			}
			else if (!(ChartOrderForm.IsStringEqual<string, string>(command, StringLookup.DecryptString(null, null, 1646263380, 4), 'ϖ', 'Χ')
				|| ChartOrderForm.IsStringEqual<string, string>(command, StringLookup.DecryptString(null, null, 1646263526, 0), '³', 'Â')
				|| ChartOrderForm.IsStringEqual<string, string>(command, StringLookup.DecryptString(null, null, 1646263488, 1), 'P', '!')
				|| ChartOrderForm.IsStringEqual<string, string>(command, StringLookup.DecryptString(null, null, 1646263493, 8), 'ğ', 'Ů')
				|| command == StringLookup.DecryptString(null, null, 1646263461, 2)))
			{
				// Reached only by commands that match no branch above and are not in the group of
				// five that is silently ignored. These are logged with the raw message.
				zalneBex.Logger.DFEvdalor.DebugFormat(PriceBar.ResolveResourceString(7, typeof(ReplyCodes.ReplyKind), 1041878921), message);
			}
		}

		/// <summary>
		/// Needs at least 7 fields and a non-empty symbol in field 2. Fields 3 to 6 fill last,
		/// high, low and open, each falling back to 0 when it will not parse. The new snapshot then
		/// replaces any earlier one for that symbol. Field 1 is not read.
		/// </summary>
		private void ProcessQuote(ref string[] fields)
		{
			PositionClosure closure = new PositionClosure();
			if (fields == null || fields.Length < 7)
			{
				return;
			}
			if (ControlExtensions.ႳႣ<string>(fields[2], 685, 687))
			{
				return;
			}
			closure.Position = new QuoteSnapshot
			{
				Symbol = fields[2]
			};
			FeedConnection.TryParseValue(ref fields, 3, out closure.Position.LastPrice, 0d);
			FeedConnection.TryParseValue(ref fields, 4, out closure.Position.HighPrice, 0d);
			FeedConnection.TryParseValue(ref fields, 5, out closure.Position.LowPrice, 0d);
			FeedConnection.TryParseValue(ref fields, 6, out closure.Position.OpenPrice, 0d);
			this.state.Ⴐ.AddOrUpdate(fields[2], closure.Position, new Func<string, QuoteSnapshot, QuoteSnapshot>(closure.ReturnPosition));
		}

		/// <summary>
		/// Messages with fewer than 7 fields are ignored. Fields 2 to 6 are written straight into
		/// the shared price data as open, high, low, close and last, so holders of the object
		/// returned by CloseAllConnections see the new values.
		/// </summary>
		private void ProcessAccountData(ref string[] fields)
		{
			if (fields != null && fields.Length >= 7)
			{
				if (this.state.Ⴅ != null)
				{
					FeedConnection.TryParseValue(ref fields, 2, out this.state.Ⴅ.OpenPrice, 0d);
					FeedConnection.TryParseValue(ref fields, 3, out this.state.Ⴅ.HighPrice, 0d);
					FeedConnection.TryParseValue(ref fields, 4, out this.state.Ⴅ.LowPrice, 0d);
					FeedConnection.TryParseValue(ref fields, 5, out this.state.Ⴅ.ClosePrice, 0d);
					FeedConnection.TryParseValue(ref fields, 6, out this.state.Ⴅ.LastPrice, 0d);
				}
			}
		}

		/// <summary>
		/// Needs 8 fields and a non-empty name in field 1. Field 3 fills Open, 4 fills High, 5
		/// fills Low, 6 fills Close and 7 fills Volume. Field 2 is not read. The record replaces
		/// any earlier one under the key BuildPositionKey gives for the name.
		/// </summary>
		private void ProcessPosition(ref string[] fields)
		{
			RecordClosure closure = new RecordClosure();
			if (fields == null || fields.Length < 8)
			{
				return;
			}
			if (ControlExtensions.ႳႣ<string>(CtlLogin.ႠႼ<string>(fields[1], 604, 627), 420, 422))
			{
				return;
			}
			closure.Record = new PriceBar
			{
				Name = CtlLogin.ႠႼ<string>(fields[1], 892, 851)
			};
			FeedConnection.TryParseValue(ref fields, 3, out closure.Record.Open, 0d);
			FeedConnection.TryParseValue(ref fields, 4, out closure.Record.High, 0d);
			string lowText = CtlLogin.ႠႼ<string>(fields[5], 998, 969);
			// Field 5 can take three forms. With '>', the part after it is parsed: "x>1.25" splits
			// into ["x", "1.25"], giving 1.25. With '*', each '*' becomes a space before parsing
			// with NumberStyles.Any. Otherwise the field is parsed as it stands.
			if (!ControlExtensions.ႳႣ<string>(lowText, 607, 605) && PriceBar.FindCharIndex<string>(lowText, '>', 437, 480) >= 0)
			{
				string[] parts = QuoteSnapshot.SplitText<string>(lowText, OrderSession.ValueSeparators, StringSplitOptions.None, '\u001C', 'C');
				if (parts != null && parts.Length > 1)
				{
					FeedConnection.TryParseValue(ref parts, 1, out closure.Record.Low, 0d);
				}
			}
			else if (PriceBar.FindCharIndex<string>(lowText, '*', 90, 15) >= 0)
			{
				lowText = CtlLogin.ႠႼ<string>(MarketOrderPanel.ReplaceText<string>(lowText, '*', ' ', 104, 80), 477, 498);
				if (!ControlExtensions.ႳႣ<string>(lowText, 143, 141))
				{
					if (!CharReader.ႠႭ<string, IFormatProvider>(lowText, NumberStyles.Any, (IFormatProvider)ControlExtensions.ႳႰ(846, 877), ref closure.Record.Low, 176, '\u0093'))
					{
						// An unparsable starred value leaves Low at 0.
						closure.Record.Low = 0d;
					}
				}
			}
			else
			{
				FeedConnection.TryParseValue(ref fields, 5, out closure.Record.Low, 0d);
			}
			FeedConnection.TryParseValue(ref fields, 6, out closure.Record.Close, 0d);
			FeedConnection.TryParseValue(ref fields, 7, out closure.Record.Volume, 0d);
			this.state.Ⴗ.AddOrUpdate(this.BuildPositionKey(closure.Record.Name), closure.Record, new Func<string, PriceBar, PriceBar>(closure.ReturnRecord));
		}

		/// <summary>
		/// Intentionally empty. Notice messages are accepted and dropped.
		/// </summary>
		private void ProcessNotice(ref string[] fields)
		{
		}

		/// <summary>
		/// Needs 4 fields and existing login state. Field 1 selects LoginStage 2, 1 or 3, with 0
		/// for any other text. Field 2 decides IsReady by comparison with a fixed string, and field
		/// 3, trimmed, becomes DisplayName.
		/// </summary>
		private void ProcessLogin(ref string[] fields)
		{
			if (fields == null || fields.Length < 4 || this.state.Ⴓ == null)
			{
				return;
			}
			string status = fields[1];
			if (ChartOrderForm.IsStringEqual<string, string>(status, PriceQuote.DecodeText(5, 1358569877, 1), '̹', '͈'))
			{
				this.state.Ⴓ.Lookup = (LoginStage)2;
			}
			else if (ChartOrderForm.IsStringEqual<string, string>(status, PriceBar.ResolveResourceString(4, typeof(ChartOrderForm), 1041878996), 'Õ', '¤'))
			{
				this.state.Ⴓ.Lookup = (LoginStage)1;
			}
			else if (ChartOrderForm.IsStringEqual<string, string>(status, StringLookup.DecryptString(null, null, 1646263435, 8), '[', '*'))
			{
				this.state.Ⴓ.Lookup = (LoginStage)3;
			}
			else
			{
				this.state.Ⴓ.Lookup = (LoginStage)0;
			}
			this.state.Ⴓ.IsReady = CtlLogin.ႠႼ<string>(CtlLogin.ႠႼ<string>(fields[2], 493, 450), 705, 751) == PriceQuote.DecodeText(2, 1358569975, 1);
			this.state.Ⴓ.DisplayName = fields[3].Trim();
		}

		/// <summary>
		/// Needs 12 fields with non-empty fields 1 and 2. Field 2 is the order ID, field 3 the
		/// reply code, and fields 8, 9 and 10 the price, quantity and remaining quantity. Field 11,
		/// trimmed and upper-cased, is passed on as the exchange order ID. Fields 4 to 7 are not
		/// read.
		/// </summary>
		private void ProcessOrderStatus(ref string[] fields)
		{
			if (fields == null || fields.Length < 12)
			{
				return;
			}
			if (ControlExtensions.ႳႣ<string>(CtlLogin.ႠႼ<string>(fields[1], 693, 666), 259, 257))
			{
				return;
			}
			if (ControlExtensions.ႳႣ<string>(CtlLogin.ႠႼ<string>(fields[2], 156, 179), 885, 887))
			{
				return;
			}
			string orderId = CtlLogin.ႠႼ<string>(fields[2], 885, 858);
			// An empty or unparsable code stays 0, which matches no case in UpdateOrder, so the
			// order is left unchanged.
			int code = 0;
			if (!ControlExtensions.ႳႣ<string>(CtlLogin.ႠႼ<string>(fields[3], 157, 178), 841, 843))
			{
				if (!ChartOrderForm.TryParseInt<string>(CtlLogin.ႠႼ<string>(fields[3], 169, 134), ref code, 400, 390))
				{
					code = 0;
				}
			}
			double price;
			double quantity;
			double remaining;
			FeedConnection.TryParseValue(ref fields, 8, out price, 0d);
			FeedConnection.TryParseValue(ref fields, 9, out quantity, 0d);
			FeedConnection.TryParseValue(ref fields, 10, out remaining, 0d);
			this.UpdateOrder(orderId, code, price, quantity, remaining, fields[11].Trim().ToUpper());
		}

		/// <summary>
		/// Needs 8 fields and an order ID in field 2 that is already stored. An order already in
		/// status 5 is left alone, so repeated errors produce no further notification or dialog.
		/// Otherwise the order is set to status 5 with field 7 as the rejection reason.
		/// </summary>
		private void ProcessOrderError(ref string[] fields)
		{
			if (fields == null || fields.Length < 8)
			{
				return;
			}
			if (ControlExtensions.ႳႣ<string>(CtlLogin.ႠႼ<string>(fields[2], 44, 3), 516, 518))
			{
				return;
			}
			SingleRealMarketOrder singleRealMarketOrder;
			if (!this.orders.TryGetValue(CtlLogin.ႠႼ<string>(fields[2], 413, 434), out singleRealMarketOrder))
			{
				singleRealMarketOrder = null;
			}
			if (singleRealMarketOrder == null)
			{
				return;
			}
			if (PriceData.GetOrderStatus<RealMarketOrder>(singleRealMarketOrder, 184, 172) == (OrderStatus)5)
			{
				return;
			}
			AccountTabsControl.SetOrderStatus<RealMarketOrder>(singleRealMarketOrder, (OrderStatus)5, 'ƣ', 391);
			((RealMarketOrder)singleRealMarketOrder).RejectedReason = CtlLogin.ႠႼ<string>(fields[7], 919, 952);
			OrderStatusNotificationHandler orderStatusNotificationHandler = this.orderStatusChanged;
			if (orderStatusNotificationHandler != null)
			{
				orderStatusNotificationHandler((IDataFeed)null, (RealMarketOrder)singleRealMarketOrder);
			}
			// The dialog comes after the notification, so handlers have already seen the rejected
			// order.
			beeDialogs.ShowTaskError(Evdalor.Resources.Evdalor.ႭႰႰ(), ((RealMarketOrder)singleRealMarketOrder).RejectedReason, true, (IWin32Window)null);
		}

		/// <summary>
		/// Needs 8 fields and a non-empty order ID in field 2. The order may be unknown, in which
		/// case PendingOrder stays null. Ticker holds a reply message formatted around the ID, and
		/// Account holds trimmed field 7.
		/// </summary>
		private void ProcessConfirmationRequest(ref string[] fields)
		{
			LoginClosure closure = new LoginClosure();
			closure.Owner = this;
			if (fields == null || fields.Length < 8)
			{
				return;
			}
			if (ControlExtensions.ႳႣ<string>(fields[2], 494, 492))
			{
				return;
			}
			string orderId = CtlLogin.ႠႼ<string>(fields[2], 443, 404);
			if (!this.orders.TryGetValue(orderId, out closure.PendingOrder))
			{
				closure.PendingOrder = null;
			}
			closure.Ticker = ChartOrderForm.FormatText<string, object>(StringLookup.DecryptString(null, null, 1646263154, 6), orderId, 833, '̹');
			closure.Account = fields[7].Trim();
			// The prompt and its reply run on a task, so ProcessMessage returns without waiting
			// for the user.
			Task.Factory.StartNew(new Action(closure.SendOrderUpdate));
		}

		/// <summary>
		/// Only codes 3000, 3001 and 3002 change the order. The handlers are raised once at the
		/// end, and only if something actually changed.
		/// </summary>
		private void UpdateOrder(string orderId, int code, double price, double quantity, double remaining, string exchangeOrderId)
		{
			if (ControlExtensions.ႳႣ<string>(orderId, 893, 895))
			{
				return;
			}
			SingleRealMarketOrder singleRealMarketOrder;
			if (!this.orders.TryGetValue(orderId, out singleRealMarketOrder))
			{
				singleRealMarketOrder = null;
			}
			if (singleRealMarketOrder == null)
			{
				return;
			}
			bool flag = false;
			switch (code)
			{
				// Acts only if the order is not already in status 1. It then sets status 1, passes
				// the exchange order ID to the order, and starts its brackets, so a repeated 3000
				// does nothing.
				case 3000:
					if (PriceData.GetOrderStatus<RealMarketOrder>(singleRealMarketOrder, 19, 7) != (OrderStatus)1)
					{
						AccountTabsControl.SetOrderStatus<RealMarketOrder>(singleRealMarketOrder, (OrderStatus)1, '̨', 780);
						Evdalor.Resources.Evdalor.ႰႠ<SingleRealMarketOrder, string>(singleRealMarketOrder, exchangeOrderId, 406, 511);
						flag = true;
						Evdalor.Resources.Evdalor.ႥႣ<RealMarketOrder>(singleRealMarketOrder, 790, 886);
						BarSeriesHandler.StartOrderBrackets<RealMarketOrder>(singleRealMarketOrder, 492, 'ƍ');
					}
					break;
				// totalValue multiplies the value from CharReader.ႠႰ by the already-filled
				// quantity and adds price times quantity. Dividing by the new filled quantity
				// gives the stored fill price. For example, 100 with 2 filled plus a fill of 3 at
				// 110 gives 530 / 5 = 106.
				case 3001:
				{
					double totalValue = CharReader.ႠႰ<RealMarketOrder>(singleRealMarketOrder, 398, 410) * QuoteSnapshot.GetFilledQuantity<RealMarketOrder>(singleRealMarketOrder, 'ϋ', 953) + price * quantity;
					double filledQuantity = QuoteSnapshot.GetFilledQuantity<RealMarketOrder>(singleRealMarketOrder, 'Ń', 305) + quantity;
					if (!CharReader.Ⴄ(filledQuantity, 435, 492) && !CharReader.Ⴄ(filledQuantity, 6, 102))
					{
						if (BarSeriesHandler.RoundValue(filledQuantity, 177, 179) > Double.Epsilon)
						{
							flag = true;
							PriceData.SetFilledPriceAndQuantity<RealMarketOrder>(singleRealMarketOrder, totalValue / filledQuantity, 1015, 'Ϭ');
						}
						ControlUtils.ႰႥ<RealMarketOrder>(singleRealMarketOrder, filledQuantity, 871, 803);
					}
					// The remaining quantity chooses the status. A remaining value that rounds
					// below Double.Epsilon, such as 0, gives status 3, while 4 left gives status
					// 2.
					OrderStatus orderStatus = (BarSeriesHandler.RoundValue(remaining, 532, 534) < Double.Epsilon) ? (OrderStatus)3 : (OrderStatus)2;
					if (((RealMarketOrder)singleRealMarketOrder).Status != orderStatus)
					{
						flag = true;
						((RealMarketOrder)singleRealMarketOrder).Status = orderStatus;
					}
					break;
				}
				case 3002:
				{
					// A cancel-type reply gives status 7 when any quantity has been filled and
					// status 4 when none has.
					OrderStatus orderStatus = (Math.Abs(((RealMarketOrder)singleRealMarketOrder).FilledQuantity) > Double.Epsilon) ? (OrderStatus)7 : (OrderStatus)4;
					if (((RealMarketOrder)singleRealMarketOrder).Status != orderStatus)
					{
						flag = true;
						((RealMarketOrder)singleRealMarketOrder).Status = orderStatus;
					}
					break;
				}
			}
			if (flag)
			{
				OrderStatusNotificationHandler orderStatusNotificationHandler = this.orderStatusChanged;
				if (orderStatusNotificationHandler != null)
				{
					orderStatusNotificationHandler((IDataFeed)null, (RealMarketOrder)singleRealMarketOrder);
				}
			}
		}

		/// <summary>
		/// An empty symbol gives an empty key. Otherwise the symbol and the default account's
		/// Account are formatted together. A missing owner or account yields null, which
		/// string.Format renders as empty text.
		/// </summary>
		private string BuildPositionKey(string symbol)
		{
			if (ControlExtensions.ႳႣ<string>(symbol, 941, 943))
			{
				return string.Empty;
			}
			return string.Format(PriceQuote.DecodeText(4, 1358569976, 4), symbol, this.state.Ⴍ?.m_defaultAccount?.Account);
		}

		/// <summary>
		/// An empty key gives an empty string. A key without '|' is returned whole.
		/// </summary>
		private static string ExtractTicker(string key)
		{
			if (ControlExtensions.ႳႣ<string>(key, 13, 15))
			{
				return string.Empty;
			}
			string[] parts = QuoteSnapshot.SplitText<string>(key, OrderSession.TickerSeparators, StringSplitOptions.None, '\u0382', 'ϝ');
			if (parts == null || parts.Length < 1)
			{
				return string.Empty;
			}
			return parts[0];
		}

		/// <summary>
		/// Sends one fixed command, encoded with the encoding from AccountTabsControl.GetEncoding.
		/// Without a socket it does nothing.
		/// </summary>
		private void SendRefreshRequest()
		{
			if (this.ClientSocket == null)
			{
				return;
			}
			string command = PriceQuote.DecodeText(5, 1358569923, 0);
			this.ClientSocket.Send(MarketOrderPanel.GetEncodedBytes<Encoding, string>(AccountTabsControl.GetEncoding(1004, 1005), command, 'î', 204));
		}

		/// <summary>
		/// Same pattern as SendRefreshRequest, with a different fixed command.
		/// </summary>
		private void SendStatusRequest()
		{
			if (this.ClientSocket == null)
			{
				return;
			}
			string command = PriceBar.ResolveResourceString(7, typeof(ResponseTypes.ResponseTag), 1041879003);
			this.ClientSocket.Send(MarketOrderPanel.GetEncodedBytes<Encoding, string>(AccountTabsControl.GetEncoding(300, 301), command, 'İ', 274));
		}

		/// <summary>
		/// Without a socket nothing is sent. Otherwise the three commands are sent one after
		/// another, in list order.
		/// </summary>
		private void SendStartupCommands()
		{
			if (this.ClientSocket == null)
			{
				return;
			}
			List<string> commands = new List<string>
			{
				StringLookup.DecryptString(null, null, 1646263140, 1),
				PriceBar.ResolveResourceString(0, typeof(OrderSession.EntryClosure), 1041878989),
				PriceQuote.DecodeText(7, 1358569941, 1)
			};
			foreach (string command in commands)
			{
				MarketOrderPanel.SendSocketData<Socket>(this.ClientSocket, MarketOrderPanel.GetEncodedBytes<Encoding, string>(AccountTabsControl.GetEncoding(974, 975), command, 'Ć', 292), 508, 'Ɠ');
			}
		}

		/// <summary>
		/// Update delegate for SubmitOrder: the existing value is ignored and the new order always
		/// wins.
		/// </summary>
		private sealed class SingleOrderClosure
		{
			public SingleRealMarketOrder Order;

			internal SingleRealMarketOrder ReturnOrder(string key, SingleRealMarketOrder existing)
			{
				return this.Order;
			}
		}

		/// <summary>
		/// Update delegate for MergeSessionState, returning the copied entry's order for its key.
		/// </summary>
		private sealed class EntryClosure
		{
			public KeyValuePair<string, SingleRealMarketOrder> Entry;

			internal SingleRealMarketOrder UpdateEntryOrder(string key, SingleRealMarketOrder existing)
			{
				return this.Entry.Value;
			}
		}

		/// <summary>
		/// Update delegate for ProcessQuote, replacing the stored snapshot with the freshly parsed
		/// one.
		/// </summary>
		private sealed class PositionClosure
		{
			public QuoteSnapshot Position;

			internal QuoteSnapshot ReturnPosition(string key, QuoteSnapshot existing)
			{
				return this.Position;
			}
		}

		/// <summary>
		/// Update delegate for ProcessPosition, replacing the stored record with the freshly parsed
		/// one.
		/// </summary>
		private sealed class RecordClosure
		{
			public PriceBar Record;

			internal PriceBar ReturnRecord(string key, PriceBar existing)
			{
				return this.Record;
			}
		}

		/// <summary>
		/// Carries the confirmation data from ProcessConfirmationRequest into the background task.
		/// </summary>
		private sealed class LoginClosure
		{
			public string Account;

			public OrderSession Owner;

			public string Ticker;

			public SingleRealMarketOrder PendingOrder;

			/// <summary>
			/// Shows a prompt that includes Account. A result of 100 sends the prepared reply over
			/// the owner's socket and stops. Any other result rejects the pending order with status
			/// 5 and a fixed reason, then notifies handlers. A null order or one already in status
			/// 5 is left unchanged.
			/// </summary>
			internal void SendOrderUpdate()
			{
				if (CtlLogin.ႰႨ<string, string, string, string, string, IWin32Window>(Evdalor.Resources.Evdalor.ႭႭႷ(), this.Account, new string[]
				{
					Evdalor.Resources.Evdalor.ႭႭႤ(),
					Evdalor.Resources.Evdalor.ႭႭႳ()
				}, null, PriceQuote.DecodeText(3, 1358570412, 15), PriceQuote.DecodeText(3, 1358570412, 10), false, PriceQuote.DecodeText(2, 1358570413, 5), 'Ć', 257) == 100)
				{
					MarketOrderPanel.SendSocketData<Socket>(this.Owner.ClientSocket, MarketOrderPanel.GetEncodedBytes<Encoding, string>(AccountTabsControl.GetEncoding(324, 325), this.Ticker, '?', 29), 763, 'ʔ');
					return;
				}
				if (this.PendingOrder == null)
				{
					return;
				}
				if (PriceData.GetOrderStatus<RealMarketOrder>(this.PendingOrder, 455, 467) == (OrderStatus)5)
				{
					return;
				}
				AccountTabsControl.SetOrderStatus<RealMarketOrder>(this.PendingOrder, (OrderStatus)5, 'Ȟ', 570);
				((RealMarketOrder)this.PendingOrder).RejectedReason = Evdalor.Resources.Evdalor.ႭႰႠ();
				OrderStatusNotificationHandler orderStatusNotificationHandler = this.Owner.orderStatusChanged;
				if (orderStatusNotificationHandler != null)
				{
					orderStatusNotificationHandler((IDataFeed)null, (RealMarketOrder)this.PendingOrder);
				}
			}
		}
	}
}
