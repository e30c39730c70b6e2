/*
 * Keeps a streaming quote connection over the base class socket. It reference-counts symbol
 * subscriptions, sends subscribe and unsubscribe requests, and routes each incoming text line by
 * its first field to parsers for snapshots, trades, bid/ask quotes, five-level depth, key/value
 * settings and account status. Trade and quote updates are merged per symbol into _ticksBuffer. A
 * low-priority worker thread started by the constructor drains that buffer every 350 ms and raises
 * QuoteHandler, so listeners get at most one tick per symbol per round. Depth updates go to
 * MarketDepthHandler directly on the receiving thread, and CloseConnection stops the worker before
 * clearing subscriptions and snapshots.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;

namespace AccountTabs;

internal sealed class EvdalorMarketFeed : FeedClientBase
{
	/// <summary>
	/// Reference count per symbol: Subscribe adds one and Unsubscribe removes one, and the
	/// subscribe and unsubscribe requests go out only on the 0→1 and 1→0 transitions.
	/// </summary>
	private readonly ConcurrentDictionary<string, int> _subscriptions;

	/// <summary>
	/// Per-symbol depth book, created with empty levels on first Subscribe and rebuilt in place by
	/// ParLev1.
	/// </summary>
	private readonly ConcurrentDictionary<string, MarketDepth> _depths;

	/// <summary>
	/// Per-symbol counter raised by RegisterSubscription and lowered by ClearRetryCount; while it
	/// is above zero, ParLev1 publishes the full five-level depth instead of only the best bid and
	/// ask.
	/// </summary>
	private readonly ConcurrentDictionary<string, int> _wasTrades;

	/// <summary>
	/// Receives the mode, ready flag and text parsed by ParseAccountStatus.
	/// </summary>
	private readonly ResourceLoader _accountStatus;

	/// <summary>
	/// Latest merged tick per symbol waiting for PushTicks; repeated updates between two drains
	/// fold into one entry.
	/// </summary>
	private readonly ConcurrentDictionary<string, Tick> _ticksBuffer;

	/// <summary>
	/// Holds the state the receive path and the worker thread share: handlers, stop and error
	/// flags, counters, snapshots, the link and the worker thread.
	/// </summary>
	private ThemeHelper.FeedState _state;

	/// <summary>
	/// Returns a point-in-time copy of the subscribed symbols, so callers can enumerate it while
	/// subscriptions change.
	/// </summary>
	public new IList<string> ProcessInput()
	{
		return this._subscriptions.Keys.ToList().AsReadOnly();
	}

	public new int StopWorker()
	{
		return this._subscriptions.Count;
	}

	public new DateTime StartWorker()
	{
		return this._state.LastUpdate.Value;
	}

	/// <summary>
	/// Lock-free add: if another thread replaces QuoteHandler between the read and CompareExchange,
	/// the exchange returns the newer value and the loop combines again against it, so no
	/// concurrent add or remove is lost.
	/// </summary>
	public void AddNewQuote(NewQuoteHandler handler)
	{
		NewQuoteHandler current = this.QuoteHandler;
		NewQuoteHandler previous;
		do
		{
			previous = current;
			NewQuoteHandler combined = (NewQuoteHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref this.QuoteHandler, combined, previous);
		}
		while (current != previous);
	}

	/// <summary>
	/// Same compare-and-swap loop as AddNewQuote, removing the handler from whatever delegate is
	/// current at the moment of the exchange.
	/// </summary>
	public void RemoveNewQuote(NewQuoteHandler handler)
	{
		NewQuoteHandler current = this.QuoteHandler;
		NewQuoteHandler previous;
		do
		{
			previous = current;
			NewQuoteHandler reduced = (NewQuoteHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref this.QuoteHandler, reduced, previous);
		}
		while (current != previous);
	}

	/// <summary>
	/// Same retry loop as AddNewQuote, applied to the depth handler stored in _state.
	/// </summary>
	public void AddMarketDepthUpdate(UpdateMarketDepthHandler handler)
	{
		UpdateMarketDepthHandler current = this._state.MarketDepthHandler;
		UpdateMarketDepthHandler previous;
		do
		{
			previous = current;
			UpdateMarketDepthHandler combined = (UpdateMarketDepthHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref this._state.MarketDepthHandler, combined, previous);
		}
		while (current != previous);
	}

	public void RemoveMarketDepthUpdate(UpdateMarketDepthHandler handler)
	{
		UpdateMarketDepthHandler current = this._state.MarketDepthHandler;
		UpdateMarketDepthHandler previous;
		do
		{
			previous = current;
			UpdateMarketDepthHandler reduced = (UpdateMarketDepthHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref this._state.MarketDepthHandler, reduced, previous);
		}
		while (current != previous);
	}

	/// <summary>
	/// All shared state must exist before the worker starts, because PushTicks reads _ticksBuffer
	/// and Stop as soon as the thread runs.
	/// </summary>
	public EvdalorMarketFeed(Evdalor.Evdalor link, int handlerId)
		: base(handlerId)
	{
		this._state = new ThemeHelper.FeedState();
		this._state.LastUpdate = new ThreadSafeObject<DateTime>(DateTime.MinValue);
		this._subscriptions = new ConcurrentDictionary<string, int>();
		this._state.Snapshots = new ConcurrentDictionary<string, ThemeHelper>();
		this._depths = new ConcurrentDictionary<string, MarketDepth>();
		this._wasTrades = new ConcurrentDictionary<string, int>();
		this._accountStatus = new ResourceLoader();
		this._state.ConnectError = new ThreadSafeBool(value: false);
		this._state.OptionCount = new ThreadSafeLong(0L);
		this._state.LastNotification = new ThreadSafeLong(0L);
		this._ticksBuffer = new ConcurrentDictionary<string, Tick>();
		this._state.Stop = new ThreadSafeBool(value: false);
		this._state.Link = link;
		Thread thread = new Thread(HandlerThread);
		thread.Name = this.GetType().Name;
		ThreadPriority lowest = ThreadPriority.Lowest;
		// A failure to lower the priority is ignored; the worker still starts at default priority.
		try
		{
			thread.Priority = lowest;
		}
		catch (ThreadStateException)
		{
		}
		catch (InvalidOperationException)
		{
		}
		this._state.Worker = thread;
		this._state.Worker.Start();
	}

	/// <summary>
	/// Stop is raised first so PushTicks leaves its loop after the current 350 ms sleep. If it has
	/// not ended within 10 s, Interrupt breaks the sleep, the catch-all in PushTicks swallows that,
	/// and the loop then sees Stop and exits. ClearSubscriptions runs before IsDisposed is set,
	/// because Unsubscribe sends nothing once disposed.
	/// </summary>
	protected override void CloseConnection(bool disposing)
	{
		if (!this._state.IsDisposed)
		{
			if (disposing)
			{
				this._state.Stop.Value = true;
				if (this._state.Worker != null)
				{
					if (!this._state.Worker.Join(10000))
					{
						this._state.Worker.Interrupt();
					}
					this._state.Worker = null;
				}
				this.ClearSubscriptions();
				this._state.Snapshots.Clear();
			}
			this._state.IsDisposed = true;
		}
		base.CloseConnection(disposing);
	}

	public SubscriptionConnectionResult Subscribe(string symbol)
	{
		if (string.IsNullOrWhiteSpace(symbol))
		{
			return SubscriptionConnectionResult.NotSubscribed;
		}
		if (this._state.IsDisposed)
		{
			return SubscriptionConnectionResult.NotSubscribed;
		}
		if (this.socket == null)
		{
			return SubscriptionConnectionResult.NotSubscribed;
		}
		// Caps subscriptions at 500. ConnectError makes the dialog appear once; Unsubscribe resets
		// the flag when the count falls back under 500.
		if (this._subscriptions.Count >= 500)
		{
			Logger.DFEvdalor.ErrorFormat(EmbeddedResources.DecodeStringEntry(5, null, 1020555746), symbol);
			if (!this._state.ConnectError.Value)
			{
				this._state.ConnectError.Value = true;
				EmbeddedResources.ShowTaskDialog(Evdalor.Resources.Evdalor.ErrV2, Evdalor.Resources.Evdalor.ErrTitle, true, (IWin32Window)null, 544, 639);
			}
			return SubscriptionConnectionResult.NotSubscribed;
		}
		// AddOrUpdate returns the new count. Example: the first call for a symbol stores 1 and
		// continues; a second call stores 2 and returns AlreadySubscribed without sending another
		// request.
		if (this._subscriptions.AddOrUpdate(symbol, 1, (string _, int i) => i + 1) != 1)
		{
			return SubscriptionConnectionResult.AlreadySubscribed;
		}
		SymbolSelection symbolSelection = Evdalor.Evdalor.GetSymbolFromTicker(symbol);
		var depth = new MarketDepth();
		depth.SymbolSelection = symbolSelection;
		ResourceLoader.FillDepthWithEmptyValues(depth, 5, 'Ǆ', 511);
		// An existing depth for the symbol is kept rather than replaced.
		this._depths.AddOrUpdate(symbol, depth, (string _, MarketDepth existing) => existing);
		if (symbolSelection != null && Evdalor.Evdalor.IsOption(symbolSelection.SecurityType))
		{
			this._state.OptionCount.Increment();
		}
		// When more than 100 option symbols are subscribed, the desktop notice is raised at most
		// once per 30000 ms of Environment.TickCount. Example: after a notice at tick 1000, the
		// next one can appear only once TickCount passes 31000. It runs on a task so the caller is
		// not blocked.
		if (this._state.OptionCount.Value > 100)
		{
			int now = Environment.TickCount;
			if (now - (int)this._state.LastNotification.Value > 30000)
			{
				this._state.LastNotification.Value = now;
				Task.Factory.StartNew(ShowOptionLimitNotification);
			}
		}
		this.SendStockListMsg(symbol);
		return SubscriptionConnectionResult.Subscribed;
	}

	public void Unsubscribe(string symbol)
	{
		if (string.IsNullOrWhiteSpace(symbol))
		{
			return;
		}
		if (this._state.IsDisposed)
		{
			return;
		}
		if (this.socket == null)
		{
			return;
		}
		// Lowers the count, never below zero. A nonzero result means other subscribers remain.
		// Zero, which includes a symbol that was not in the table (stored as 0), removes the entry
		// and sends the unsubscribe request. Example: count 2 → 1 returns here; the next call → 0
		// unsubscribes.
		if (this._subscriptions.AddOrUpdate(symbol, 0, (string _, int i) => Math.Max(0, i - 1)) != 0)
		{
			return;
		}
		int value;
		this._subscriptions.TryRemove(symbol, out value);
		this.SendUnsubscribeMsg(symbol);
		if (this._subscriptions.Count < 500)
		{
			this._state.ConnectError.Value = false;
		}
		SymbolSelection symbolSelection = Evdalor.Evdalor.GetSymbolFromTicker(symbol);
		if (symbolSelection != null && Evdalor.Evdalor.IsOption(symbolSelection.SecurityType))
		{
			this._state.OptionCount.Decrement();
		}
	}

	/// <summary>
	/// Succeeds only for a symbol already in _subscriptions, and then raises its _wasTrades counter
	/// so later level-one messages for it carry full depth.
	/// </summary>
	public SubscriptionConnectionResult RegisterSubscription(string symbol)
	{
		if (string.IsNullOrWhiteSpace(symbol))
		{
			return SubscriptionConnectionResult.NotSubscribed;
		}
		if (this._state.IsDisposed)
		{
			return SubscriptionConnectionResult.NotSubscribed;
		}
		if (this.socket == null)
		{
			return SubscriptionConnectionResult.NotSubscribed;
		}
		if (!this.ProcessInput().Contains(symbol))
		{
			return SubscriptionConnectionResult.NotSubscribed;
		}
		this._wasTrades.AddOrUpdate(symbol, 1, (string _, int i) => i + 1);
		return SubscriptionConnectionResult.Subscribed;
	}

	public void ClearRetryCount(string symbol)
	{
		if (string.IsNullOrWhiteSpace(symbol))
		{
			return;
		}
		if (this._state.IsDisposed)
		{
			return;
		}
		// A missing symbol is stored as 0; an existing one is lowered by one with no floor.
		this._wasTrades?.AddOrUpdate(symbol, 0, (string _, int i) => i - 1);
	}

	public ThemeHelper GetSnapshot(string symbol)
	{
		if (string.IsNullOrWhiteSpace(symbol))
		{
			return null;
		}
		ThemeHelper value;
		return this._state.Snapshots.TryGetValue(symbol, out value) ? value : null;
	}

	public int GetSubscriptionCount(string symbol)
	{
		if (string.IsNullOrWhiteSpace(symbol))
		{
			return 0;
		}
		int queryCount;
		return this._subscriptions.TryGetValue(symbol, out queryCount) ? queryCount : 0;
	}

	/// <summary>
	/// Moves state from a replaced handler. Each old symbol with a count of at least 1 is
	/// subscribed here, which sends the request, and then its count is overwritten with the old
	/// count. Example: old count 3 → Subscribe stores 1 → overwritten to 3. OptionCount is zeroed
	/// first because each Subscribe call counts options again.
	/// </summary>
	public void CopyStateFrom(EvdalorMarketFeed oldHandler)
	{
		if (oldHandler == null)
		{
			return;
		}
		if (oldHandler._subscriptions == null)
		{
			return;
		}
		this.ClearSubscriptions();
		this._state.LastUpdate.Value = oldHandler._state.LastUpdate.Value;
		this._state.ConnectError.Value = oldHandler._state.ConnectError.Value;
		this._state.OptionCount.Value = 0L;
		this._state.LastNotification.Value = oldHandler._state.LastNotification.Value;
		foreach (KeyValuePair<string, int> subscription in new Dictionary<string, int>(oldHandler._subscriptions))
		{
			if (subscription.Value >= 1)
			{
				this.Subscribe(subscription.Key);
				this._subscriptions.AddOrUpdate(subscription.Key, subscription.Value, (string _, int _) => subscription.Value);
			}
		}
		foreach (KeyValuePair<string, ThemeHelper> snapshot in oldHandler._state.Snapshots)
		{
			this._state.Snapshots.AddOrUpdate(snapshot.Key, snapshot.Value, (string _, ThemeHelper _) => snapshot.Value);
		}
		foreach (KeyValuePair<string, MarketDepth> depth in oldHandler._depths)
		{
			this._depths.AddOrUpdate(depth.Key, depth.Value, (string _, MarketDepth _) => depth.Value);
		}
	}

	/// <summary>
	/// Resubscribes without touching counts: it sends unsubscribe, waits 50 ms, then sends the
	/// subscribe request again.
	/// </summary>
	public void RemoveSubscription(string symbol)
	{
		if (string.IsNullOrWhiteSpace(symbol))
		{
			return;
		}
		if (this._state.IsDisposed)
		{
			return;
		}
		if (this.socket == null)
		{
			return;
		}
		if (!this._subscriptions.ContainsKey(symbol))
		{
			return;
		}
		this.SendUnsubscribeMsg(symbol);
		Thread.Sleep(50);
		this.SendStockListMsg(symbol);
	}

	/// <summary>
	/// Sends a fixed request on every new connection.
	/// </summary>
	protected override void OnConnected()
	{
		string s = EmbeddedResources.DecodeStringEntry(8, null, 1020555523);
		this.socket.Send(Encoding.UTF8.GetBytes(s));
	}

	/// <summary>
	/// Two whole-message strings are checked before splitting: one is ignored and the other runs
	/// StartupCache.RunStartup with the link. Otherwise the line is split on Separators and
	/// dispatched on field 0. Five commands are dropped, and unknown commands are logged at debug
	/// level.
	/// </summary>
	protected override void HandleMessage(ref string Message)
	{
		if (OrderRecord.ReadExtendedLogsFlag('\u0002', 114))
		{
			Logger.DFEvdalor.DebugFormat(ViewMetrics.ResolveString('\u009C', 4, 839187601), Message);
		}
		if (string.IsNullOrWhiteSpace(Message))
		{
			return;
		}
		if (Message == ViewMetrics.ResolveString('\u00DE', 7, 839187625))
		{
			return;
		}
		if (Message == ViewMetrics.ResolveString('x', 6, 839187643))
		{
			StartupCache.RunStartup(this._state.Link);
			return;
		}
		string[] array = Message.Split(Separators, StringSplitOptions.None);
		if (array == null || array.Length < 1)
		{
			return;
		}
		string command = array[0];
		if (command == EmbeddedResources.DecodeStringEntry(4, null, 1020555454)
			|| command == ViewMetrics.ResolveString('\u00EC', 0, 839187209)
			|| command == OrderRecord.LoadCachedString(771853344, null, 8)
			|| command == ViewMetrics.ResolveString('\u00F4', 1, 839187325)
			|| command == OrderRecord.LoadCachedString(771853361, null, 3))
		{
			return;
		}
		if (command == EmbeddedResources.DecodeStringEntry(0, null, 1020555401))
		{
			ParseCommand(ref Message, ref array);
		}
		else if (command == ViewMetrics.ResolveString(' ', 6, 839187284))
		{
			this.ParseSnapshot(ref array);
		}
		else if (command == ViewMetrics.ResolveString('\u00AA', 8, 839187293))
		{
			this.ParseTrade(ref array);
		}
		else if (command == ViewMetrics.ResolveString(':', 6, 839187308))
		{
			this.ParseBidAsk(ref array);
		}
		else if (command == ViewMetrics.ResolveString('\u009E', 6, 839187291))
		{
			this.ParLev1(ref array);
		}
		else if (command == ViewMetrics.ResolveString('\u00F5', 0, 839187315))
		{
			ParseKeyValues(ref array);
		}
		else if (command == EmbeddedResources.DecodeStringEntry(5, null, 1020557086))
		{
			this.ParseAccountStatus(ref array);
		}
		else
		{
			Logger.DFEvdalor.DebugFormat(ViewMetrics.ResolveString('\u00F3', 3, 839187220), Message);
		}
	}

	private void SendStockListMsg(string id)
	{
		if (string.IsNullOrWhiteSpace(id))
		{
			return;
		}
		if (this._state.IsDisposed)
		{
			return;
		}
		if (this.socket == null)
		{
			return;
		}
		// The symbol is trimmed before it is formatted into the request.
		string request = string.Format(EmbeddedResources.DecodeStringEntry(8, id, 1020555633), id.Trim());
		if (OrderRecord.ReadExtendedLogsFlag('0', 64))
		{
			Logger.DFEvdalor.DebugFormat(OrderRecord.LoadCachedString(771853350, null, 0), request);
		}
		this.socket.Send(Encoding.UTF8.GetBytes(request));
	}

	private void SendUnsubscribeMsg(string id)
	{
		if (string.IsNullOrWhiteSpace(id))
		{
			return;
		}
		if (this._state.IsDisposed)
		{
			return;
		}
		if (this.socket == null)
		{
			return;
		}
		// Unlike SendStockListMsg, send failures here are logged and swallowed, so
		// ClearSubscriptions and RemoveSubscription keep going after a socket error.
		string request = string.Format(ViewMetrics.ResolveString('\u0095', 3, 839187261), id.Trim());
		try
		{
			if (OrderRecord.ReadExtendedLogsFlag('\u0083', 243))
			{
				Logger.DFEvdalor.DebugFormat(EmbeddedResources.DecodeStringEntry(6, id, 1020555636), request);
			}
			this.socket.Send(Encoding.UTF8.GetBytes(request));
		}
		catch (Exception ex)
		{
			Logger.DFEvdalor.Error(ex);
		}
	}

	/// <summary>
	/// Field 1 is the symbol, 3 and 4 are the title texts, and 5–7 are min price, max price and
	/// tick size, with NaN where a value does not parse. Each message replaces the symbol's whole
	/// snapshot.
	/// </summary>
	private void ParseSnapshot(ref string[] Message)
	{
		if (Message == null)
		{
			return;
		}
		if (Message.Length < 8)
		{
			return;
		}
		if (string.IsNullOrWhiteSpace(Message[1]))
		{
			return;
		}
		ThemeHelper snapshot = new ThemeHelper
		{
			Title = Message[3],
			Subtitle = Message[4]
		};
		ParseValue(ref Message, 5, out snapshot.MinPrice, double.NaN);
		ParseValue(ref Message, 6, out snapshot.MaxPrice, double.NaN);
		ParseValue(ref Message, 7, out snapshot.TickSize, double.NaN);
		this._state.Snapshots.AddOrUpdate(Message[1], snapshot, (string _, ThemeHelper _) => snapshot);
	}

	/// <summary>
	/// Needs at least 9 fields, although only fields 1 and 3–5 are read. A message is dropped only
	/// when price, volume and daily volume are all NaN; if only some are NaN, they still reach
	/// FunNewQuote2.
	/// </summary>
	private void ParseTrade(ref string[] Message)
	{
		if (Message == null)
		{
			return;
		}
		if (Message.Length < 9)
		{
			return;
		}
		string symbol = Message[1];
		if (string.IsNullOrWhiteSpace(symbol))
		{
			return;
		}
		double price;
		double volume;
		double dailyVolume;
		ParseValue(ref Message, 3, out price, double.NaN);
		ParseValue(ref Message, 4, out volume, double.NaN);
		ParseValue(ref Message, 5, out dailyVolume, double.NaN);
		if (double.IsNaN(price) && double.IsNaN(volume) && double.IsNaN(dailyVolume))
		{
			return;
		}
		this.FunNewQuote2(symbol, price, volume, dailyVolume);
	}

	/// <summary>
	/// Fields 3 and 5 are bid size and price, and 6 and 8 are ask size and price. NaN values are
	/// passed through so FunNewQuote3 keeps the buffered value for that side.
	/// </summary>
	private void ParseBidAsk(ref string[] Message)
	{
		if (Message == null)
		{
			return;
		}
		if (Message.Length < 9)
		{
			return;
		}
		string symbol = Message[1];
		if (string.IsNullOrWhiteSpace(symbol))
		{
			return;
		}
		double bidSize;
		double bidPrice;
		double askSize;
		double askPrice;
		ParseValue(ref Message, 3, out bidSize, double.NaN);
		ParseValue(ref Message, 5, out bidPrice, double.NaN);
		ParseValue(ref Message, 6, out askSize, double.NaN);
		ParseValue(ref Message, 8, out askPrice, double.NaN);
		this.FunNewQuote3(symbol, bidPrice, bidSize, askPrice, askSize);
	}

	/// <summary>
	/// The layout is five bid triples starting at field 3, then five ask triples starting at 18,
	/// each triple being volume, orders and price. The last ask triple sits at fields 30–32, which
	/// is why 33 fields are required.
	/// </summary>
	private void ParLev1(ref string[] Message)
	{
		if (Message == null)
		{
			return;
		}
		if (Message.Length < 33)
		{
			return;
		}
		string symbol = Message[1];
		if (string.IsNullOrWhiteSpace(symbol))
		{
			return;
		}
		int value;
		this._wasTrades.TryGetValue(symbol, out value);
		DateTime time = DateTime.Now;
		SymbolSelection symbolFromTicker = Evdalor.Evdalor.GetSymbolFromTicker(symbol);
		// Without a positive _wasTrades count, only the first bid triple at 3 and the first ask
		// triple at 18 are used, as a plain quote, and LastUpdate is not touched.
		if (value <= 0)
		{
			GetBestBidAsk(ref Message, 3, out var bidPrice, out var bidSize);
			GetBestBidAsk(ref Message, 18, out var askPrice, out var askSize);
			this.FunNewQuote3(symbol, bidPrice, bidSize, askPrice, askSize);
			return;
		}
		MarketDepth value2;
		this._depths.TryGetValue(symbol, out value2);
		if (value2 == null)
		{
			value2 = new MarketDepth();
			value2.SymbolSelection = symbolFromTicker;
			// Normally Subscribe has already created this depth. The fallback is used for this
			// update but is never stored in _depths.
			ResourceLoader.FillDepthWithEmptyValues(value2, 5, 'Ɓ', 442);
		}
		MarketDepthItem bestBid = null;
		MarketDepthItem bestAsk = null;
		// Read offset into the message. It advances by 3 per level, so bids read 3, 6, 9, 12, 15
		// and asks continue at 18, 21, 24, 27, 30.
		int num3 = 3;
		for (int i = 0; i < 5; i++)
		{
			GetBidAskData(ref Message, num3, out var Price, out var Volume, out var Orders);
			MarketDepthItem item = new MarketDepthItem(value2);
			item.Price = Price;
			item.Size = Volume;
			item.ValueInfo = Orders;
			value2.BidOrders.AddOrUpdate(i, item, (int _, MarketDepthItem _) => item);
			if (i == 0)
			{
				bestBid = item;
			}
			num3 += 3;
		}
		for (int num4 = 0; num4 < 5; num4++)
		{
			GetBidAskData(ref Message, num3, out var Price2, out var Volume2, out var Orders2);
			MarketDepthItem item2 = new MarketDepthItem(value2);
			item2.Price = Price2;
			item2.Size = Volume2;
			item2.ValueInfo = Orders2;
			value2.AskOrders.AddOrUpdate(num4, item2, (int _, MarketDepthItem _) => item2);
			if (num4 == 0)
			{
				bestAsk = item2;
			}
			num3 += 3;
		}
		if (bestBid != null && bestAsk != null)
		{
			this.FunNewQuote3(symbol, bestBid.Price, bestBid.Size, bestAsk.Price, bestAsk.Size);
		}
		// Raised on the message thread, after the level-one quote has been buffered.
		this._state.MarketDepthHandler?.Invoke(value2);
		this._state.LastUpdate.Value = time;
	}

	/// <summary>
	/// Reads volume at Idx, order count at Idx+1 and price at Idx+2. Anything missing or unparsable
	/// is left at 0.
	/// </summary>
	private static void GetBidAskData(ref string[] Message, int Idx, out double Price, out double Volume, out int Orders)
	{
		Price = 0.0;
		Volume = 0.0;
		Orders = 0;
		if (Message == null || Idx < 0 || Message.Length < Idx + 2)
		{
			return;
		}
		ParseValue(ref Message, Idx, out Volume, 0.0);
		ParseValue(ref Message, Idx + 2, out Price, 0.0);
		if (string.IsNullOrWhiteSpace(Message[Idx + 1]))
		{
			return;
		}
		if (!int.TryParse(Message[Idx + 1], out Orders))
		{
			Orders = 0;
		}
	}

	/// <summary>
	/// Same layout as GetBidAskData with the order count skipped; the defaults are 0, not NaN.
	/// </summary>
	private static void GetBestBidAsk(ref string[] Message, int Idx, out double Price, out double Volume)
	{
		Price = 0.0;
		Volume = 0.0;
		if (Message == null || Idx < 0 || Message.Length < Idx + 2)
		{
			return;
		}
		ParseValue(ref Message, Idx, out Volume, 0.0);
		ParseValue(ref Message, Idx + 2, out Price, 0.0);
	}

	private void ParseAccountStatus(ref string[] Message)
	{
		if (Message == null)
		{
			return;
		}
		if (Message.Length < 4)
		{
			return;
		}
		if (this._accountStatus == null)
		{
			return;
		}
		string status = Message[1];
		// Maps field 1 to an AccountMode. An unmatched value leaves Config unchanged, while
		// IsReady and DefaultText are still updated from fields 2 and 3.
		if (status == ViewMetrics.ResolveString('h', 8, 839187877))
		{
			this._accountStatus.Config = AccountMode.Closed;
		}
		else if (status == OrderRecord.LoadCachedString(771853633, null, 1))
		{
			this._accountStatus.Config = AccountMode.Connected;
		}
		else if (status == EmbeddedResources.DecodeStringEntry(1, null, 1020555513))
		{
			this._accountStatus.Config = AccountMode.Failed;
		}
		else if (status == ViewMetrics.ResolveString('0', 7, 839187900))
		{
			this._accountStatus.Config = AccountMode.Disconnected;
		}
		this._accountStatus.IsReady = Message[2].Trim().ToUpper() == ViewMetrics.ResolveString('Z', 7, 839187529);
		this._accountStatus.DefaultText = Message[3].Trim();
	}

	private static void ParseKeyValues(ref string[] Message)
	{
		if (Message == null)
		{
			return;
		}
		if (Message.Length < 3)
		{
			return;
		}
		string key = Message[1].Trim();
		string value = Message[2].Trim();
		// The first value received for a key is kept; later messages with the same key are
		// ignored.
		if (!StartupCache.ExcludedKeys.ContainsKey(key))
		{
			StartupCache.ExcludedKeys.Add(key, value);
		}
	}

	private void ClearSubscriptions()
	{
		if (this._subscriptions == null)
		{
			return;
		}
		// Iterates over a copy so Unsubscribe can remove entries. Unsubscribe sends a request only
		// for entries whose count drops to zero; Clear then discards every remaining count and the
		// _wasTrades counters.
		foreach (KeyValuePair<string, int> subscription in new Dictionary<string, int>(this._subscriptions))
		{
			if (subscription.Value >= 1)
			{
				this.Unsubscribe(subscription.Key);
			}
		}
		this._subscriptions.Clear();
		this._wasTrades.Clear();
	}

	private void FunNewQuote2(string symbol, double price, double vol, double dailyVol)
	{
		DateTime time = DateTime.Now;
		var tick = new Tick(Evdalor.Evdalor.GetSymbolFromTicker(symbol), price, time, vol, 0.0, 0.0, 0.0, 0.0)
		{
			DailyVolume = dailyVol
		};
		// For a tick already buffered, the trade fields are overwritten in place, including with
		// NaN, and any buffered bid/ask values are kept.
		this._ticksBuffer.AddOrUpdate(symbol, tick, (string _, Tick t) =>
		{
			if (t == null)
			{
				return tick;
			}
			t.Price = price;
			t.TradeVolume = vol;
			t.Time = time;
			t.DailyVolume = dailyVol;
			return t;
		});
	}

	/// <summary>
	/// Here price and vol are the bid price and bid size. A new tick stores 0 for NaN inputs, while
	/// a buffered tick keeps its old value for each NaN input. Example: buffered bid 10.5, and an
	/// update with bid NaN and ask 10.6 leaves bid 10.5 and sets ask 10.6.
	/// </summary>
	private void FunNewQuote3(string symbol, double price, double vol, double askPrice, double askSize)
	{
		DateTime time = DateTime.Now;
		var tick = new Tick(Evdalor.Evdalor.GetSymbolFromTicker(symbol), 0.0, time, 0.0, (double.IsNaN(askPrice) ? 0.0 : askPrice), (double.IsNaN(price) ? 0.0 : price), (double.IsNaN(askSize) ? 0.0 : askSize), (double.IsNaN(vol) ? 0.0 : vol));
		this._ticksBuffer.AddOrUpdate(symbol, tick, (string _, Tick t) =>
		{
			if (t == null)
			{
				return tick;
			}
			if (!double.IsNaN(price))
			{
				t.BidPrice = price;
			}
			if (!double.IsNaN(vol))
			{
				t.BidSize = vol;
			}
			if (!double.IsNaN(askPrice))
			{
				t.AskPrice = askPrice;
			}
			if (!double.IsNaN(askSize))
			{
				t.AskSize = askSize;
			}
			return t;
		});
	}

	private static void ShowOptionLimitNotification()
	{
		// The image is optional; the notification is shown without it when the file is absent.
		string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OrderRecord.LoadCachedString(771854288, null, 4), OrderRecord.LoadCachedString(771853802, null, 2));
		Image image = null;
		if (File.Exists(path))
		{
			image = Image.FromFile(path);
		}
		Globals.ShowDesktopNotification(Evdalor.Resources.Evdalor.OptionLimitMessage, image);
	}

	private void PushTicks()
	{
		while (!this._state.Stop.Value)
		{
			try
			{
				// Each tick is taken out of the buffer one by one: a tick added by the feed meanwhile
				// stays buffered and is delivered in the next round.
				var ticks = new Dictionary<string, Tick>();
				// Each key is removed singly with TryRemove, so a concurrent FunNewQuote2 or
				// FunNewQuote3 either lands in the tick taken now or creates a fresh buffer entry
				// for the next round.
				foreach (string key in this._ticksBuffer.Keys)
				{
					Tick taken;
					if (this._ticksBuffer.TryRemove(key, out taken))
					{
						ticks[key] = taken;
					}
				}
				if (ticks.Count > 0)
				{
					foreach (KeyValuePair<string, Tick> entry in ticks)
					{
						if (entry.Value != null)
						{
							// The delegate is read once per tick, so handlers added or removed
							// during delivery take effect from the next tick.
							NewQuoteHandler handler = this.QuoteHandler;
							handler?.Invoke(entry.Value);
						}
					}
					this._state.LastUpdate.Value = DateTime.Now;
				}
				Thread.Sleep(350);
			}
			catch
			{
			}
		}
	}

	private void HandlerThread()
	{
		this.PushTicks();
	}

	internal sealed class SharedState
	{
		internal bool IsRunning;

		internal ResourceLoader Settings;

		internal OrderStatusNotificationHandler StatusHandler;

		internal SharedState()
		{
		}
	}
}
