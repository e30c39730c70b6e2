/*
 * Nested helper classes of the OblaRel feed, each holding the state that one background operation
 * needs, such as the feed, request ids, symbols and callbacks. The open-positions, history and
 * modify-order helpers call back into the feed and then hand the result to a caller-supplied
 * delegate. The open-positions and history helpers invoke that delegate from a finally block, so
 * it runs even when the work throws, with a null result. The other helpers subscribe to quotes or
 * trades, return min ticks, report a fixed implied-volatility failure, or supply values to
 * dictionary updates.
 */
using XRemoting.Flow;
using XRemoting.Data;
using XRemoting;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using AccountsDetails;
using zalneBex;
using beeSettings;
using beeUI;
using calneVo;
using DevComponents.DotNetBar;

using DataFeed;


namespace OblaRel
{
	public partial class OblaRel : IDataFeed
	{
		internal sealed partial class OpenPositionsClosure
		{

			internal void Run()
			{
				// Collects the snapshot returned to the caller; it is replaced with null if
				// anything throws, so the callback never receives a partial set.
				ConcurrentDictionary<SymbolSelection, OpenPosition> positions = new ConcurrentDictionary<SymbolSelection, OpenPosition>();
				try
				{
					// Iterates a copy of SelectionsByKey, so changes to the cache during the loop
					// cannot break enumeration.
					foreach (KeyValuePair<string, Tuple<SymbolSelection, OpenPosition>> pair in new Dictionary<string, Tuple<SymbolSelection, OpenPosition>>(Feed.orderCache.SelectionsByKey))
					{
						// Each entry gets its own FieldKind so SelectPosition can return this
						// entry's position as the update value.
						FieldKind entry = new FieldKind();
						entry.Pair = pair;
						Tuple<SymbolSelection, OpenPosition> value = entry.Pair.Value;
						if (value == null)
							continue;
						if (BalanceGridControl.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(value.Item1, null, 'ƭ', 484))
							continue;
						if (value.Item2 == null)
							continue;
						if (!LoginPanel.IsValidPriceValue(value.Item2.Quantity, 754, 'ˏ'))
							continue;

						BrokerOrderParameters parameters = value.Item1.BrokerOrderParameters;
						// Only when this check passes may the account string be reassigned from
						// Feed.GetAccountString.
						if (NamedEntry.IsOrderChanged<BrokerOrderParameters, BrokerOrderParameters>(parameters, null, 127, 'h'))
						{
							if (LoginPanel.HasValueOrFile<string>(ComponentHelpers.ResolveAccountReference<BrokerOrderParameters>(parameters, 747, 'ʈ'), 'Ⱦ', 'ȏ'))
								AccountTabsControl.SetAccountString<string, BrokerOrderParameters>(parameters, Feed.GetAccountString(parameters), '%', '\u0019');
							ComponentHelpers.ResolveAccountReference<BrokerOrderParameters>(parameters, 94, '=');
						}

						// Adds the position, or replaces an existing one for an equal selection;
						// if two keys map to equal selections, the one enumerated last wins.
						positions.AddOrUpdate(value.Item1, value.Item2, new Func<SymbolSelection, OpenPosition, OpenPosition>(entry.SelectPosition));
					}
				}
				catch (Exception ex)
				{
					zalneBex.Logger.DFZenvirel.Error(ex);
					positions = null;
				}
				finally
				{
					// Running in finally means the caller is notified on both success and failure;
					// a null callback is skipped.
					DataFeed.OnGetAllOpenPositionsAsyncCompletedDelegate callback = Callback;
					if (callback != null)
					{
						callback(Feed, RequestId, positions);
					}
				}
			}
		}

		internal sealed class FieldKind
		{
			public KeyValuePair<string, Tuple<SymbolSelection, OpenPosition>> Pair;

			/// <summary>
			/// Ignores both arguments and returns the captured pair's position, matching the
			/// update-factory shape that AddOrUpdate expects.
			/// </summary>
			internal OpenPosition SelectPosition(SymbolSelection selection, OpenPosition existing)
			{
				return Pair.Value.Item2;
			}
		}

		internal sealed class SubscriptionRequest
		{
			public OblaRel Feed;
			public string Symbol;
			public string Market;
			public OrderEntry Subscription;

			/// <summary>
			/// Subscribes to quotes for one symbol and market; failures are logged only, leaving
			/// Subscription unset.
			/// </summary>
			internal void Subscribe()
			{
				try
				{
					List<InstrumentKey> keys = new List<InstrumentKey>();
					InstrumentKey key = new InstrumentKey(Symbol, Market);
					keys.Add(key);
					// Stores the returned subscription on the shared OrderEntry, and updates are
					// delivered to the feed's order-cache queue; a null Subscription throws here,
					// and the exception is only logged.
					Subscription.Subscription = Session.SubscribeInfo(
						SubscriptionType.Quotes,
						SubscribeUpdateModes.All,
						Feed.orderCache.Queue,
						keys);
				}
				catch (Exception ex)
				{
					zalneBex.Logger.DFZenvirel.Error(ex);
				}
			}
		}

		/// <summary>
		/// Same flow as SubscriptionRequest, but subscribes to trades instead of quotes.
		/// </summary>
		internal sealed class SingleInstrumentSubscription
		{
			public OblaRel Feed;
			public string Symbol;
			public string Market;
			public OrderEntry Subscription;

			internal void SubscribeSingle()
			{
				try
				{
					List<InstrumentKey> keys = new List<InstrumentKey>();
					InstrumentKey key = new InstrumentKey(Symbol, Market);
					keys.Add(key);
					Subscription.Subscription = Session.SubscribeInfo(
						SubscriptionType.Trades,
						SubscribeUpdateModes.All,
						Feed.orderCache.Queue,
						keys);
				}
				catch (Exception ex)
				{
					zalneBex.Logger.DFZenvirel.Error(ex);
				}
			}
		}

		/// <summary>
		/// Binds a feed and a symbol so a min tick can be computed from the price alone.
		/// </summary>
		internal sealed class MinTickCalculator
		{
			public OblaRel Feed;
			public DataFeed.SymbolSelection Symbol;

			internal double ComputeMinTick(double price)
			{
				return Feed.GetMinTick(Symbol, price);
			}
		}

		/// <summary>
		/// Identical in behaviour to MinTickCalculator.
		/// </summary>
		internal sealed class MinTickQuery
		{
			public OblaRel Feed;
			public DataFeed.SymbolSelection Symbol;

			internal double Query(double price)
			{
				return Feed.GetMinTick(Symbol, price);
			}
		}

		internal sealed class HistoryFetcher
		{
			public OblaRel Feed;
			public ChartSelection Chart;
			public Guid RequestId;
			public DataFeed.OnGetHistoryAsyncCompletedDelegate Callback;
			public Guid CallbackToken;

			internal void Fetch()
			{
				// Error starts empty, so a successful fetch reports an empty string unless
				// GetHistory sets one.
				string error = string.Empty;
				object bars = null;
				try
				{
					bars = Feed.GetHistory(Chart, out error, RequestId);
				}
				catch (Exception ex)
				{
					zalneBex.Logger.DFZenvirel.Error(ex);
					bars = null;
					error = ex.Message;
				}
				finally
				{
					DataFeed.OnGetHistoryAsyncCompletedDelegate callback = Callback;
					if (callback != null)
					{
						// The callback receives CallbackToken, not RequestId; the as cast yields
						// null if bars is not a List of Bar.
						callback(Feed, CallbackToken, bars as List<DataFeed.Bar>, error);
					}
				}
			}
		}

		internal sealed class ImpliedVolatilityCompletion
		{
			public DataFeed.OnGetImpliedVolatilityHistoryDelegate Callback;
			public OblaRel Feed;
			public Guid RequestId;

			internal void Complete()
			{
				// Blocks the calling thread for 50 ms before reporting.
				Task.Delay(50).Wait();
				DataFeed.OnGetImpliedVolatilityHistoryDelegate callback = Callback;
				if (callback != null)
				{
					// Always reports failure (false) with a message resolved from the string cache
					// and no data.
					callback(Feed, RequestId, false, ComponentHelpers.ResolveCachedString(1714043700, 3, null), null);
				}
			}
		}

		internal sealed class OrderContext
		{
			public string AccountName;
			public XRemoting.Data.Order Order;
			public DataFeed.SingleRealMarketOrder MarketOrder;

			internal bool MatchesAccount(XRemoting.Data.CashAccount account)
			{
				// Ordinal, case-sensitive string equality between the helper's account id and
				// AccountName.
				return FeedHelpers.ReadCashAccountId<XRemoting.Data.CashAccount>(account, 743, 727) == AccountName;
			}

			/// <summary>
			/// Both getters ignore their arguments and return the captured value, for use as
			/// dictionary update factories.
			/// </summary>
			internal XRemoting.Data.Order GetOrder(string key, XRemoting.Data.Order existing)
			{
				return Order;
			}

			internal DataFeed.SingleRealMarketOrder GetMarketOrder(string key, DataFeed.SingleRealMarketOrder existing)
			{
				return MarketOrder;
			}
		}

		internal sealed class ModifyOrderContinuation
		{
			public OblaRel Feed;
			public Guid RequestId;
			public DataFeed.OrderRequest Request;
			public DataFeed.OnModifyOrderCompleteDelegate Callback;
			public Guid CallbackToken;

			internal void ModifyAndNotify()
			{
				Guid orderId;
				string error;
				// Runs the modification synchronously; if ModifyOrder throws, the callback is not
				// reached.
				bool success = Feed.ModifyOrder(RequestId, Request, out orderId, out error);
				DataFeed.OnModifyOrderCompleteDelegate callback = Callback;
				if (callback != null)
				{
					callback(CallbackToken, success, orderId, error);
				}
			}
		}
	}
}
