/*
 * Runs one Level 1 TCP session with the feed and turns its text lines into quote records and
 * ticks. The constructor connects, sends the session setup commands and starts a reader for the
 * message hub, whose registered handler receives text chunks. The handler rebuilds whole lines
 * across chunks, using the hub's Description as a carry-over buffer, and passes each line to a
 * decoder chosen by its first character. Subscriptions are counted per symbol under _locker: the
 * first subscriber sends a watch command and the last one sends an unwatch. Fundamental lines
 * store a QuoteRecord, and a fields-only subscription is dropped once its record arrives.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using calneVo;
using zalneBex;
using DataFeed;
using IQFeed.Resources;
using SymbolManagerConnector;

namespace App.Feed
{
    using SymbolSelection = DataFeed.SymbolSelection;
	internal sealed class SymbolFeedHandler : IDisposable
	{
		/// <summary>
		/// Owns the socket; its Description also holds any incomplete line left over from the
		/// previous chunk.
		/// </summary>
		private MessageHub _worker;
		private IQFeed.IQFeed _iqFeed;
		/// <summary>
		/// Keeps the subscriber count, the fields-only flag and the selection cache consistent when
		/// Subscribe and Unsubscribe change them together.
		/// </summary>
		private object _locker;
		/// <summary>
		/// Holds the latest selection for each symbol that has subscribers. Quote and periodic
		/// lines for symbols missing here are dropped.
		/// </summary>
		private SymbolSelectionCache _selectedItems;
		/// <summary>
		/// Latest fundamental record per symbol; each new record replaces the old one whole.
		/// </summary>
		private ConcurrentDictionary<string, QuoteRecord> _quotes;
		/// <summary>
		/// Symbols subscribed only for their fundamental record. Only the presence of a key
		/// matters.
		/// </summary>
		private ConcurrentDictionary<string, bool> _fieldSubscribers;
		/// <summary>
		/// Set by ReleaseResources so that a second disposal does nothing.
		/// </summary>
		private bool _closed;

		#region Subscriptions
		/// <summary>
		/// Subscriber count per symbol. Unsubscribe removes the entry instead of keeping it at
		/// zero.
		/// </summary>
		private ConcurrentDictionary<string, int> _symbolSubscribers;

		public int CountSymbols
		{
			get
			{
				return _symbolSubscribers.Skip(0).Count();
			}
		}

		public int CountPending
		{
			get
			{
				return _fieldSubscribers.Skip(0).Count();
			}
		}

		/// <summary>
		/// Builds a snapshot with one entry per counted symbol, keyed "Symbol:" plus the symbol.
		/// Symbols with no selection, or a null one, are skipped.
		/// </summary>
		public List<ConnectedItemInfo> GetConnectedItems()
		{
			List<ConnectedItemInfo> result = new List<ConnectedItemInfo>();
			foreach (KeyValuePair<string, int> subscriber in _symbolSubscribers)
			{
				SymbolSelection selection;
				if (!_selectedItems.TryGetValue(subscriber.Key, out selection))
					continue;
				if(selection == null)
					continue;
				ConnectedItemInfo info = new ConnectedItemInfo() { Key = "Symbol:" + subscriber.Key, Function = ConnectedItemFunction.SymbolRealtime, NumSubscriptions = subscriber.Value, Name = selection.Name, Symbol = selection.Symbol, DataFeed = _iqFeed, SymbolSelection = selection };
				result.Add(info);
			}
			return result;
		}

		/// <summary>
		/// Returns null rather than throwing when no fundamental record has arrived for the key.
		/// </summary>
		public QuoteRecord FindQuote(string key)
		{
			QuoteRecord result;
			if (!_quotes.TryGetValue(key, out result))
				return null;

			return result;
		}
		#endregion

		#region Start/Stop
		/// <summary>
		/// A SocketException during connect or setup is only logged. The object is still built, but
		/// the reader is not started.
		/// </summary>
		public SymbolFeedHandler(IQFeed.IQFeed iqFeed)
		{
			_worker = new MessageHub();
			_locker = new object();

			_selectedItems = new SymbolSelectionCache();
			_symbolSubscribers = new ConcurrentDictionary<string, int>();
			_quotes = new ConcurrentDictionary<string, QuoteRecord>();
			_fieldSubscribers = new ConcurrentDictionary<string, bool>();

			_iqFeed = iqFeed;

			// Proceed with Level 1 connection
			_worker.AddMessageHandler(new EventHandler<string>(_worker_OnMessage));
			_worker.ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			IPAddress ip = IPAddress.Parse(Consts.SOCKET_HOST);
			int port = IQFeed.IQFeed.GetPort(IQFeed.IQFeed.PortType.Level1);
			IPEndPoint endpoint = new IPEndPoint(ip, port);

			try
			{
				_worker.ClientSocket.Connect(endpoint);
				// Setup commands go out in this order, right after the connect and before reading
				// begins.
				SendMessage(string.Format(I.START_SESSION_NAME, TCPChartLicenseInfo.ProductId));
				SendMessage(I.SET_FIELDNAMES);
				SendMessage(I.SET_INTERVAL_TYPE);
				SendMessage(I.SEND_UPDATE_FIELDNAMES);
				ReaderPool.StartReader(_worker);
			}
			catch (SocketException se)
			{
				Logger.DFIQFeed.Error(se);
			}
		}

		/// <summary>
		/// With disposing true, stops the reader and then detaches the socket from the hub before
		/// closing it. SendMessage checks ClientSocket for null, so any later send is only logged.
		/// With disposing false, the object is just marked closed.
		/// </summary>
		protected void ReleaseResources(bool disposing)
		{
			if (!_closed)
			{
				if (disposing)
				{
					ReaderPool.StopReader(_worker);
					Socket sock = _worker.ClientSocket;
					_worker.ClientSocket = null;
					sock.Close();
					sock.Dispose();

					if (_selectedItems != null)
					{
						_selectedItems.Clear();
						_selectedItems = null;
					}
					if (_symbolSubscribers != null)
					{
						_symbolSubscribers.Clear();
						_symbolSubscribers = null;
					}
					if (_quotes != null)
					{
						_quotes.Clear();
						_quotes = null;
					}
					if (_fieldSubscribers != null)
					{
						_fieldSubscribers.Clear();
						_fieldSubscribers = null;
					}
					// Drops any partial line still buffered.
					_worker.Description = null;
					_iqFeed = null;
				}
				_closed = true;
			}
		}

		public void Dispose()
		{
			ReleaseResources(true);
		}
		#endregion

		#region Subscribe/Unsubscribe
		/// <summary>
		/// A null symbol reports ConnectionFailure through the callback. The update delegate clears
		/// isNew, so only the first subscriber sends a watch. For example, a first call stores
		/// count 1 and sends it; a second stores 2 and sends nothing. Success is reported whatever
		/// the send does.
		/// </summary>
		public void Subscribe(SymbolSelection symbol, bool fieldsOnly = false, OnSubscriptionCompletedDelegate callback = null)
		{
			if (symbol == null)
			{
				if (callback != null)
					callback(symbol, SubscriptionConnectionResult.ConnectionFailure);
				return;
			}

			bool isNew = true;
			bool containsKey;
			lock (_locker)
			{
				// Any subscribe cancels a pending fields-only flag, so a symbol that gains a
				// regular subscriber is not dropped when its fundamental record arrives.
				// fieldsOnly sets the flag again only for a new symbol.
				_fieldSubscribers.TryRemove(symbol.Symbol, out containsKey);

				_symbolSubscribers.AddOrUpdate(symbol.Symbol, 1,
					(key, existingVal) => {
						isNew = false;
						return ++existingVal;
					});
				_selectedItems.AddOrUpdate(symbol.Symbol, symbol, (key, val) =>
				{
					return symbol;
				});
			}
			// The watch command is sent outside the lock.
			if (isNew)
			{
				if (fieldsOnly)
					_fieldSubscribers.AddOrUpdate(symbol.Symbol, true, (key, val) => val);
				SendMessage(string.Format(I.WATCH_SYMBOL, symbol.Symbol));
			}
			if (callback != null)
				callback(symbol, SubscriptionConnectionResult.Success);
		}

		/// <summary>
		/// Takes the count out and puts the decremented value back while it stays positive. For
		/// example, 3 becomes 2 with no message, and 1 becomes 0, which removes the selection and
		/// sends an unwatch. An uncounted symbol returns without sending anything.
		/// </summary>
		public void Unsubscribe(SymbolSelection symbol)
		{
			int subs = 0;
			if (symbol == null)
				return;

			lock (_locker)
			{
				if (!_symbolSubscribers.TryRemove(symbol.Symbol, out subs))
					return;
				subs--;
				if (subs > 0)
					_symbolSubscribers.AddOrUpdate(symbol.Symbol, subs, (k, v) => subs);
				else
					_selectedItems.TryRemove(symbol.Symbol, out SymbolSelection removedSelection);
			}
			if (subs < 1)
				SendMessage(string.Format(I.UNWATCH_SYMBOL, symbol.Symbol));
		}

		/// <summary>
		/// Acts only on symbols that still have subscribers. It sends an unwatch, then a watch
		/// through DelayedActions with a delay argument of 250, and leaves the counts unchanged.
		/// </summary>
		public void EnsureSubscribed(SymbolSelection symbol)
		{
			if (symbol == null)
				return;
			if (string.IsNullOrEmpty(symbol.Symbol))
				return;

			int subs;
			if (!_symbolSubscribers.TryGetValue(symbol.Symbol, out subs))
				subs = 0;
			if (subs < 1)
				return;

			SendMessage(string.Format(I.UNWATCH_SYMBOL, symbol.Symbol));
			DelayedActions.AddAction(250, () => SendMessage(string.Format(I.WATCH_SYMBOL, symbol.Symbol)));
		}
		#endregion

		#region Messaging
		/// <summary>
		/// The message is ASCII-encoded and sent as given, so any terminator must be part of the
		/// format strings. With no socket, sent stays 0 and the mismatch is logged as a send error.
		/// </summary>
		private void SendMessage(string msg)
		{
			byte[] packet = Encoding.ASCII.GetBytes(msg);
			int size = packet.Length;
			try
			{
				int sent = 0;
				if ((_worker != null) && (_worker.ClientSocket != null))
					sent = _worker.ClientSocket.Send(packet, size, SocketFlags.None);
				if (sent != size)
					Logger.DFIQFeed.ErrorFormat("Error sending: {0}", msg);
			}
			catch (SocketException se)
			{
				Logger.DFIQFeed.Error(se);
			}
		}

		/// <summary>
		/// Prepends the carried-over text to the new chunk. For example, if the carry holds "Q,A"
		/// and the chunk is ",1&lt;sep&gt;Q,B", then "Q,A,1" is decoded and "Q,B" waits in
		/// Description.
		/// </summary>
		private void _worker_OnMessage(object sender, string e)
		{
			try
			{
				if (_worker == null)
					return;

				string text = _worker.Description + e;
				_worker.Description = null;
				string line = string.Empty;
				int index = -1;
				while (text.Length > 0)
				{
					index = text.IndexOf(Consts.LINE_SEPARATOR);
					// No separator at all leaves the whole remainder buffered in
					// Description for the next chunk, so a partial line is kept until its
					// separator arrives. An empty line at the head of the buffer is skipped.
					if (index < 0)
					{
						_worker.Description = text;
						text = string.Empty;
						continue;
					}
					if (index == 0)
					{
						text = text.Substring(1);
						continue;
					}

					line = text.Substring(0, index);
					// index is greater than zero here, so line has at least one character. Unknown
					// message types are ignored.
					switch (line[0])
					{
						case 'E':
							DecodeSysError(line);
							break;
						case 'F':
							DecodeFundamental(line);
							break;
						case 'N':
							DecodeNews(line);
							break;
						case 'P':
							DecodePeriodic(line);
							break;
						case 'Q':
							DecodeQuote(line);
							break;
						case 'R':
							DecodeRegional(line);
							break;
						case 'S':
							DecodeSummary(line);
							break;
						case 'T':
							DecodeTrade(line);
							break;
						default:
							break;
					}
					// Skips the line and exactly one character, so the code assumes the separator
					// is a single character.
					text = text.Substring(line.Length + 1);
				}
			}
			catch (Exception ex)
			{
				Logger.DFIQFeed.Error(ex);
			}
		}

		/// <summary>
		/// Lines with fewer than 58 fields are ignored. Fields are read by fixed position, and some
		/// positions are skipped. Numbers that fail to parse become 0, except Weight, which becomes
		/// 1.
		/// </summary>
		private void DecodeFundamental(string msg)
		{
			string[] parts = msg.Split(IQFeed.IQFeed.Separators, StringSplitOptions.None);
			if (parts == null)
				return;
			if (parts.Length < 58)
				return;

			QuoteRecord record = new QuoteRecord();
			record.Symbol = parts[1];
			record.Description = parts[2];
			record.Bid = QuoteRecord.ParseDouble(parts[3], 0d);
			record.Trades = QuoteRecord.ParseInt(parts[4], 0);
			record.Ask = QuoteRecord.ParseDouble(parts[5], 0d);
			record.High = QuoteRecord.ParseDouble(parts[6], 0d);
			record.Low = QuoteRecord.ParseDouble(parts[7], 0d);
			record.Open = QuoteRecord.ParseDouble(parts[8], 0d);
			record.Close2 = QuoteRecord.ParseDouble(parts[9], 0d);
			record.PreviousClose = QuoteRecord.ParseDouble(parts[10], 0d);
			record.Change = QuoteRecord.ParseDouble(parts[11], 0d);
			record.LastTradeTime = QuoteRecord.ParseDate(parts[12]);
			record.UpdateTime = QuoteRecord.ParseDate(parts[13]);
			record.Sequence = QuoteRecord.ParseInt(parts[17], 0);
			record.Volume = QuoteRecord.ParseDouble(parts[19], 0d);
			record.OpenInterest = QuoteRecord.ParseDouble(parts[20], 0d);
			record.TotalVolume = QuoteRecord.ParseDouble(parts[21], 0d);
			record.Market = parts[22];
			record.Currency = parts[24];
			record.Sector = parts[25];
			record.BidSize = QuoteRecord.ParseDouble(parts[26], 0d);
			record.AskSize = QuoteRecord.ParseDouble(parts[27], 0d);
			record.Venue = parts[28];
			record.High52Week = QuoteRecord.ParseDouble(parts[29], 0d);
			record.Low52Week = QuoteRecord.ParseDouble(parts[30], 0d);
			record.ExpiryDate = QuoteRecord.ParseDate(parts[31]);
			record.Strike = QuoteRecord.ParseDouble(parts[32], 0d);
			record.Dividend = QuoteRecord.ParseDouble(parts[33], 0d);
			QuoteRecord.ParseValueAndDate(parts[35], 0d, out record.Yield, out record.StartDate);
			QuoteRecord.ParseValueAndDate(parts[36], 0d, out record.Margin, out record.EndDate);
			record.Notes = parts[39];
			record.Rank = QuoteRecord.ParseInt(parts[40], 0);
			record.Level = QuoteRecord.ParseInt(parts[41], 0);
			record.Beta = QuoteRecord.ParseDouble(parts[42], 0d);
			record.Isin = parts[43];
			record.Cusip = parts[44];
			record.ReceivedAt = QuoteRecord.ParseDate(parts[45]);
			record.ProcessedAt = QuoteRecord.ParseDate(parts[46]);
			record.SnapshotAt = QuoteRecord.ParseDate(parts[47]);
			record.ClosedAt = QuoteRecord.ParseDate(parts[48]);
			record.Pe = QuoteRecord.ParseDouble(parts[49], 0d);
			record.DeliveredAt = QuoteRecord.ParseDate(parts[50]);
			record.Eps = QuoteRecord.ParseDouble(parts[51], 0d);
			record.RetiredAt = QuoteRecord.ParseDate(parts[52]);
			record.Ratio = QuoteRecord.ParseDouble(parts[53], 0d);
			record.Tag = parts[54];
			record.Category = parts[55];
			record.Weight = QuoteRecord.ParseDouble(parts[56], 1d);
			record.Flags = QuoteRecord.ParseInt(parts[57], 0);

			// The record is stored before the fields-only check, so FindQuote can see it even
			// after the auto-unsubscribe.
			_quotes.AddOrUpdate(record.Symbol, record, (key, existing) => record);

			if (!_fieldSubscribers.ContainsKey(record.Symbol))
				return;

			bool removed;
			_fieldSubscribers.TryRemove(record.Symbol, out removed);
			// Unsubscribe works by Symbol only, so a bare selection is enough. It sends an unwatch
			// only when this was the last subscriber.
			Unsubscribe(new SymbolSelection() { Symbol = record.Symbol, DataFeed = Consts.DATAFEED_NAME });
		}

		/// <summary>
		/// Lines are decoded only when they have at least 16 fields, the feed exists and is
		/// streaming, and the symbol is selected. The flags in field 11 decide which groups are
		/// parsed. A group whose flag is absent stays 0.
		/// </summary>
		private void DecodeQuote(string msg)
		{
			string[] parts = msg.Split(IQFeed.IQFeed.Separators, StringSplitOptions.None);
			if (parts == null)
				return;
			if (parts.Length < 16)
				return;
			if (_iqFeed == null)
				return;
			if (!_iqFeed.IsStreaming.Value)
				return;

			SymbolSelection selection;
			if (!_selectedItems.TryGetValue(parts[1], out selection))
				return;

			string flags = parts[11];
			double bid = 0, ask = 0, last = 0;
			long bidSize = 0, askSize = 0, volume = 0;

			if (flags.Contains(Consts.FLAG_ASK))
			{
				// Prices are parsed with the invariant culture, while sizes use the current
				// culture.
				if (!double.TryParse(parts[4], NumberStyles.Any, CultureInfo.InvariantCulture, out ask))
					ask = 0;
				if (!long.TryParse(parts[5], out askSize))
					askSize = 0;
			}
			if (flags.Contains(Consts.FLAG_BID))
			{
				if (!double.TryParse(parts[2], NumberStyles.Any, CultureInfo.InvariantCulture, out bid))
					bid = 0;
				if (!long.TryParse(parts[3], out bidSize))
					bidSize = 0;
			}
			if (flags.Contains(Consts.FLAG_TRADE) || flags.Contains(Consts.FLAG_EXTENDED_TRADE) || flags.Contains(Consts.FLAG_OTHER_TRADE))
			{
				if (!double.TryParse(parts[6], NumberStyles.Any, CultureInfo.InvariantCulture, out last))
					last = 0;
				if (!long.TryParse(parts[7], out volume))
					volume = 0;
			}

			// Stamped with the local receive time rather than a time from the line. The tick
			// passes through TickCache before it reaches the feed.
			DataFeed.Tick tick = new DataFeed.Tick(selection, last, DateTime.Now, volume, ask, bid, askSize, bidSize) { DailyVolume = double.NaN };
			DataFeed.TickCache.ProcessTick(tick);
			_iqFeed.OnQuoteReceived(tick);
		}

		/// <summary>
		/// Parses fields the same way as DecodeQuote, but the tick skips TickCache and DailyVolume
		/// keeps its constructor default.
		/// </summary>
		private void DecodePeriodic(string msg)
		{
			string[] parts = msg.Split(IQFeed.IQFeed.Separators, StringSplitOptions.None);
			if (parts == null)
				return;
			if (parts.Length < 16)
				return;
			if (_iqFeed == null)
				return;
			if (!_iqFeed.IsStreaming.Value)
				return;

			SymbolSelection selection;
			if (!_selectedItems.TryGetValue(parts[1], out selection))
				return;

			string flags = parts[11];
			double bid = 0, ask = 0, last = 0;
			long bidSize = 0, askSize = 0, volume = 0;

			if (flags.Contains(Consts.FLAG_ASK))
			{
				if (!double.TryParse(parts[4], NumberStyles.Any, CultureInfo.InvariantCulture, out ask))
					ask = 0;
				if (!long.TryParse(parts[5], out askSize))
					askSize = 0;
			}
			if (flags.Contains(Consts.FLAG_BID))
			{
				if (!double.TryParse(parts[2], NumberStyles.Any, CultureInfo.InvariantCulture, out bid))
					bid = 0;
				if (!long.TryParse(parts[3], out bidSize))
					bidSize = 0;
			}
			if (flags.Contains(Consts.FLAG_TRADE) || flags.Contains(Consts.FLAG_EXTENDED_TRADE) || flags.Contains(Consts.FLAG_OTHER_TRADE))
			{
				if (!double.TryParse(parts[6], NumberStyles.Any, CultureInfo.InvariantCulture, out last))
					last = 0;
				if (!long.TryParse(parts[7], out volume))
					volume = 0;
			}

			DataFeed.Tick tick = new DataFeed.Tick(selection, last, DateTime.Now, volume, ask, bid, askSize, bidSize);
			_iqFeed.OnQuoteReceived(tick);
		}

		/// <summary>
		/// News lines are accepted and discarded.
		/// </summary>
		private static void DecodeNews(string msg)
		{
		}

		/// <summary>
		/// Summary lines are only logged at debug level.
		/// </summary>
		private static void DecodeSummary(string msg)
		{
			Logger.DFIQFeed.DebugFormat(Consts.SYSTEM_MESSAGE_FORMAT, msg);
		}

		/// <summary>
		/// Trade lines are accepted and discarded.
		/// </summary>
		private static void DecodeTrade(string msg)
		{
		}

		/// <summary>
		/// Error lines from the feed are logged at error level.
		/// </summary>
		private static void DecodeSysError(string msg)
		{
			Logger.DFIQFeed.ErrorFormat("SYSTEM: {0}", msg);
		}

		/// <summary>
		/// Regional lines are accepted and discarded.
		/// </summary>
		private static void DecodeRegional(string msg)
		{
		}
		#endregion
	}

}
