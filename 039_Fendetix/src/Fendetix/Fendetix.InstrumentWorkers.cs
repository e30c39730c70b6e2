/*
 * Small worker objects carry a symbol selection and the owning feed. They subscribe or unsubscribe
 * that symbol's ticker, trades, index or order-book channels on the feed's client. Each client
 * call returns an out error. A null error or a zero code counts as success, and anything else is
 * formatted and logged. Only ErrorResponse.Resolve and SubscribeDepthState.Notify report results
 * through completion delegates. Two classes defer work by pushing a cached Action onto the
 * position store's pending queue, and the counter methods adjust a per-key integer while recording
 * where it stands relative to zero.
 */
using App.Trading;
using zalneBex;
using DataFeed;
using System;
using System.Collections.Concurrent;
namespace Fendetix;

public partial class Fendetix : IDataFeed
{
	private sealed partial class ErrorResponse
	{
		/// <summary>
		/// The callback result depends only on the ticker or index error, so a trades failure is
		/// logged but the caller still gets CONNECTED.
		/// </summary>
		internal void Resolve()
		{
			FendetixError error = null;
			FendetixError tradesError = null;
			// Security types equal to this resolved string use the index channel alone; every
			// other type subscribes both ticker and trades, so tradesError stays null on the index
			// path.
			if (Selection.SecurityType == LoginPanel.DecodeResourceStringWithForm(788259596, null, null, 0))
			{
				Owner.client.SubscribeIndex(Selection.Symbol, out error);
			}
			else
			{
				Owner.client.SubscribeTicker(Selection.Symbol, out error);
				Owner.client.SubscribeTrades(Selection.Symbol, true, out tradesError);
			}
			if (error != null && error.Code != 0L)
			{
				string message = string.Format(PortfolioBook.LookupString(null, 2116113763, 2, null), error.Code, error.ErrorString);
				Logger.DFFendetix.Error(message);
				Callback?.Invoke(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
			}
			else
			{
				Callback?.Invoke(Selection, SubscriptionConnectionResult.CONNECTED);
				ControlHelper.ShowConnectionWarning(Owner, Owner.GetSubscribedCount(), 300, 'ο', 'υ');
			}
			if (tradesError != null && tradesError.Code != 0L)
			{
				string tradesMessage = string.Format(KeyValueGridControl.ResolveString(0, 77297758, typeof(TradingBuySellOrderParams)), tradesError.Code, tradesError.ErrorString);
				Logger.DFFendetix.Error(tradesMessage);
			}
		}
	}

	/// <summary>
	/// Context for one depth subscription; Count is the level count handed to the MarketDepth
	/// constructor.
	/// </summary>
	private sealed class SubscribeDepthState
	{
		public SymbolSelection Selection;

		public bool IsPositive;

		public int Count;

		public Fendetix Owner;

		public OnSubscriptionCompletedDelegate Completed;

		/// <summary>
		/// Ignores both arguments and always returns the stored selection, so any existing value
		/// for the key is replaced by it.
		/// </summary>
		internal SymbolSelection GetSelection(string key, SymbolSelection current)
		{
			return Selection;
		}

		/// <summary>
		/// Non-positive counts are treated as zero before adding one, and IsPositive records
		/// whether the count was already above zero: 3 sets true and returns 4, while -2 sets false
		/// and returns 1.
		/// </summary>
		internal int Increment(string key, int current)
		{
			IsPositive = current > 0;
			return Math.Max(current, 0) + 1;
		}

		internal void Notify()
		{
			MarketDepth depth = new MarketDepth(Selection, Count);
			global::Fendetix.Resources.Fendetix.ApplyMarketDepthSettings(depth, 2, 411, 503);
			object instrument = SymbolMapper.GetInstrument(Selection.Symbol);
			// Tick size is applied only when the mapper returns a FendetixInstrument whose
			// TickSize has a value.
			if (instrument is FendetixInstrument)
			{
				double? tickSize = ((FendetixInstrument)instrument).TickSize;
				if (tickSize.HasValue)
				{
					ScopeMarkerAttribute.SetQuoteCurrencyTick(depth, tickSize.Value, '¢', 'Ú');
				}
			}
			// The update callback keeps the existing entry, so if the symbol already has a depth,
			// the one built above is discarded.
			Owner.marketDepths.AddOrUpdate(Selection.Symbol, depth, (string key, MarketDepth existing) => existing);
			// The depth is stored before subscribing, so it stays in marketDepths even when
			// SubscribeBook fails and NOT_CONNECTED is reported.
			Owner.client.SubscribeBook(Selection.Symbol, out FendetixError error);
			if (error != null && error.Code != 0L)
			{
				string message = string.Format(ChartOrderPanel.ResolveCachedText(2, 466072624, 3, typeof(RequestMarker)), error.Code, error.ErrorString);
				Logger.DFFendetix.Error(message);
				Completed?.Invoke(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
				return;
			}
			Completed?.Invoke(Selection, SubscriptionConnectionResult.CONNECTED);
		}
	}

	internal sealed class InstrumentDetailsFetcher
	{
		public bool IsZero;

		public SymbolSelection Selection;

		public Fendetix Owner;

		/// <summary>
		/// Clamped decrement: 5 returns 4 with IsZero false, while both 1 and 0 return 0 with
		/// IsZero true.
		/// </summary>
		internal int ComputeRemaining(string key, int current)
		{
			int remaining = current - 1;
			if (remaining < 0)
			{
				remaining = 0;
			}
			IsZero = remaining == 0;
			return remaining;
		}

		/// <summary>
		/// Unsubscribes the index channel, or the ticker and trades, and only logs errors; no
		/// callback is raised.
		/// </summary>
		internal void FetchAndLogErrors()
		{
			FendetixError error = null;
			FendetixError tradesError = null;
			if (Selection.SecurityType == LoginPanel.DecodeResourceStringWithForm(788259598, null, null, 2))
			{
				Owner.client.UnsubscribeIndex(Selection.Symbol, out error);
			}
			else
			{
				Owner.client.UnsubscribeTicker(Selection.Symbol, out error);
				Owner.client.UnsubscribeTrades(Selection.Symbol, out tradesError);
			}
			if (error != null && error.Code != 0L)
			{
				string message = string.Format(ControlHelper.DecodeString(10, 8, null, 706866574), error.Code, error.ErrorString);
				Logger.DFFendetix.Error(message);
			}
			if (tradesError != null && tradesError.Code != 0L)
			{
				string tradesMessage = string.Format(ControlHelper.DecodeString(13, 7, null, 706866555), tradesError.Code, tradesError.ErrorString);
				Logger.DFFendetix.Error(tradesMessage);
			}
		}
	}

	private sealed class InstrumentRemover
	{
		public bool IsZero;

		public Fendetix Owner;

		public SymbolSelection Selection;

		/// <summary>
		/// Same clamped decrement as ComputeRemaining: 2 returns 1, and 1 or 0 returns 0 with
		/// IsZero set.
		/// </summary>
		internal int ComputeLength(string key, int current)
		{
			int remaining = current - 1;
			if (remaining < 0)
			{
				remaining = 0;
			}
			IsZero = remaining == 0;
			return remaining;
		}

		internal void RemoveAndLog()
		{
			// The entry is removed before unsubscribing, so a failed UnsubscribeBook still leaves
			// no stored depth for the symbol.
			Owner.marketDepths.TryRemove(Selection.Symbol, out MarketDepth removed);
			Owner.client.UnsubscribeBook(Selection.Symbol, out FendetixError error);
			if (error != null && error.Code != 0L)
			{
				string message = string.Format(LoginPanel.DecodeResourceString(285622296, typeof(FendetixSocketClient.ParserPlaceholder), 0), error.Code, error.ErrorString);
				Logger.DFFendetix.Error(message);
			}
		}
	}

	private sealed class InstrumentQueueWorker
	{
		public SymbolSelection Selection;

		public Fendetix Owner;

		public Action CachedAction;

		/// <summary>
		/// Index selections drop only the index channel, others drop ticker and trades, and each
		/// error is logged separately.
		/// </summary>
		internal void Process()
		{
			FendetixError error = null;
			FendetixError tradesError = null;
			if (Selection.SecurityType == LoginPanel.DecodeResourceStringWithForm(788259593, null, null, 5))
			{
				Owner.client.UnsubscribeIndex(Selection.Symbol, out error);
			}
			else
			{
				Owner.client.UnsubscribeTicker(Selection.Symbol, out error);
				Owner.client.UnsubscribeTrades(Selection.Symbol, out tradesError);
			}
			if (error != null && error.Code != 0L)
			{
				string message = string.Format(ControlHelper.DecodeString(1, 0, null, 706866566), error.Code, error.ErrorString);
				Logger.DFFendetix.Error(message);
			}
			if (tradesError != null && tradesError.Code != 0L)
			{
				string tradesMessage = string.Format(ControlHelper.DecodeString(6, 3, null, 706866559), tradesError.Code, tradesError.ErrorString);
				Logger.DFFendetix.Error(tradesMessage);
			}
		}

		internal void EnqueueUpdate()
		{
			// The delegate is created once and reused, so repeated calls enqueue the same Action,
			// each run using the Selection current when it is dequeued.
			ConcurrentQueue<Action> queue = Owner.positionStore.PendingActions;
			if (CachedAction == null)
			{
				CachedAction = new Action(RunPending);
			}
			queue.Enqueue(CachedAction);
		}

		/// <summary>
		/// Subscribes like ErrorResponse.Resolve but reports nothing to a caller; failures are only
		/// logged.
		/// </summary>
		internal void RunPending()
		{
			FendetixError error = null;
			FendetixError tradesError = null;
			if (Selection.SecurityType == LoginPanel.DecodeResourceStringWithForm(788259592, null, null, 4))
			{
				Owner.client.SubscribeIndex(Selection.Symbol, out error);
			}
			else
			{
				Owner.client.SubscribeTicker(Selection.Symbol, out error);
				Owner.client.SubscribeTrades(Selection.Symbol, true, out tradesError);
			}
			if (error != null && error.Code != 0L)
			{
				string message = string.Format(PortfolioBook.LookupString(null, 2116113766, 7, null), error.Code, error.ErrorString);
				Logger.DFFendetix.Error(message);
			}
			if (tradesError != null && tradesError.Code != 0L)
			{
				string tradesMessage = string.Format(KeyValueGridControl.ResolveString(6, 77297752, typeof(BaseSubscriptionParams)), tradesError.Code, tradesError.ErrorString);
				Logger.DFFendetix.Error(tradesMessage);
			}
		}
	}

	private sealed class InstrumentEnqueuer
	{
		public Fendetix Owner;

		public SymbolSelection Selection;

		public Action CachedAction;

		/// <summary>
		/// Unsubscribes the symbol's book and logs a non-zero error code; nothing else is reported.
		/// </summary>
		internal void LogFailure()
		{
			Owner.client.UnsubscribeBook(Selection.Symbol, out FendetixError error);
			if (error != null && error.Code != 0L)
			{
				string message = string.Format(LoginPanel.DecodeResourceString(285622297, typeof(MarketDataParams), 1), error.Code, error.ErrorString);
				Logger.DFFendetix.Error(message);
			}
		}

		/// <summary>
		/// Same cached-delegate pattern as EnqueueUpdate, deferring FetchAndLog through the
		/// pending-actions queue.
		/// </summary>
		internal void Enqueue()
		{
			ConcurrentQueue<Action> queue = Owner.positionStore.PendingActions;
			if (CachedAction == null)
			{
				CachedAction = new Action(FetchAndLog);
			}
			queue.Enqueue(CachedAction);
		}

		/// <summary>
		/// Subscribes the order book and only logs a failure, without touching marketDepths.
		/// </summary>
		internal void FetchAndLog()
		{
			Owner.client.SubscribeBook(Selection.Symbol, out FendetixError error);
			if (error != null && error.Code != 0L)
			{
				string message = string.Format(ChartOrderPanel.ResolveCachedText(8, 466072634, 5, typeof(OpenPositionHolder)), error.Code, error.ErrorString);
				Logger.DFFendetix.Error(message);
			}
		}
	}

	private sealed partial class ChartSubscriptionState
	{
		/// <summary>
		/// Holds only data: the feed, chart selection, request and caller ids and the history
		/// completion delegate.
		/// </summary>
		public Fendetix Feed;

		public ChartSelection Chart;

		public Guid RequestId;

		public OnGetHistoryAsyncCompletedDelegate Callback;

		public Guid CallerId;
	}
}
