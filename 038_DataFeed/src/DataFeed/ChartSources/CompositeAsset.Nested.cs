/*
 * Nested helpers for the CompositeAsset chart source. They include predicates that test bars or
 * counts against the owner's state, a shared cache of lazily created delegates used as dictionary
 * factories, and closure classes that carry captured values into event handlers and deferred
 * calls. The order-entry closures hold the owning CompositeAsset, side, target control, location
 * and completion callback. Their handlers read the editor's values, remove and dispose the editor,
 * then build a combo order whose quantity is negated for sell and short sides. Exceptions inside
 * handlers are logged, not rethrown.
 */
using calneVo;
using renlaVel;
using zalneBex;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataFeedUI;
using App.Charting;

namespace DataFeed.ChartSources
{
	public partial class CompositeAsset : IChartSource
	{
		/// <summary>
		/// True when the bar's date from IChartSource.GetBarDate is at or before
		/// orderParameters.Timestamp, so a bar stamped exactly at the timestamp counts as in range.
		/// </summary>
		private bool IsBarWithinRange(BarInterface bar)
		{
			return IChartSource.GetBarDate<BarInterface>(bar, 'ϯ', 938) <= orderParameters.Timestamp;
		}
		
		/// <summary>
		/// True when the pair's value equals the current number of entries in assetCounts; with
		/// three entries, (5, 3) matches and (5, 2) does not.
		/// </summary>
		private bool MatchesPendingCount(KeyValuePair<int, int> pair)
		{
			return pair.Value == assetCounts.Count;
		}
		
		/// <summary>
		/// Same comparison as MatchesPendingCount, read against assetCounts.Count at call time
		/// rather than when the delegate is created.
		/// </summary>
		private bool MatchesPendingCountB(KeyValuePair<int, int> pair)
		{
			return pair.Value == assetCounts.Count;
		}
		
		private bool MatchesPendingCountC(KeyValuePair<int, int> pair)
		{
			return pair.Value == assetCounts.Count;
		}
		
		private bool MatchesPendingCountD(KeyValuePair<int, int> pair)
		{
			return pair.Value == assetCounts.Count;
		}
		
		/// <summary>
		/// One SharedInstance backs the static delegate fields. Each field starts null and is
		/// assigned on first use through the `field ?? (field = new Func(...))` pattern seen in
		/// PlaceOrder, so later calls reuse the stored delegate.
		/// </summary>
		[Serializable]
		internal sealed class DelegateCache
		{
			public static readonly DelegateCache SharedInstance = new DelegateCache();
			public static Func<SingleAssetChartSource, int, int> KeyCountSelector;
			public static Func<BarSerie, bool> BarSerieFilter;
			public static Func<DateTime, DateTime> DateNormalizer;
			public static Func<int, int, int> SecondPlusOne;
			public static Func<int, int, int> SecondPlusOneAlt;
			public static Func<int, int, int> IntPairSelector;
			public static Func<int, int, int> IntPairSelectorAlt;
			public static Func<KeyValuePair<int, int>, int> PairKeySelector;
			public static Func<KeyValuePair<int, int>, int> PairKeySelectorAlt;
			public static Func<ComboRealMarketOrder, int, int> OrderCountSelector;
			public static Func<KeyValuePair<ComboRealMarketOrder, int>, ComboRealMarketOrder> OrderKeySelector;
			public static Func<KeyValuePair<ComboRealMarketOrder, int>, ComboRealMarketOrder> OrderKeySelectorAlt;
			public static Func<ComboRealMarketOrder, int, int> OrderCountUpdater;
			public static Func<ComboRealMarketOrder, int, int> OrderCountReset;
			
			/// <summary>
			/// Ignores both arguments and returns 0, mapping every source to a zero count.
			/// </summary>
			internal int ZeroKeySelector(SingleAssetChartSource source, int count)
			{
				return 0;
			}
			
			/// <summary>
			/// Accepts every serie.
			/// </summary>
			internal bool IsBarSerieValid(BarSerie serie)
			{
				return true;
			}
			
			/// <summary>
			/// Identity mapping: returns the date unchanged.
			/// </summary>
			internal DateTime NormalizeDate(DateTime date)
			{
				return date;
			}
			
			/// <summary>
			/// Ignores the first argument and returns the second plus one; as an update factory an
			/// existing value of 4 becomes 5.
			/// </summary>
			internal int IncrementSecond(int first, int second)
			{
				return second + 1;
			}
			
			internal int IncrementSecondAlt(int first, int second)
			{
				return second + 1;
			}
			
			internal int IncrementSecondB(int first, int second)
			{
				return second + 1;
			}
			
			internal int IncrementSecondC(int first, int second)
			{
				return second + 1;
			}
			
			/// <summary>
			/// Projects an int pair to its key, for selecting or ordering over int-to-int
			/// dictionaries.
			/// </summary>
			internal int PairKeyValue(KeyValuePair<int, int> pair)
			{
				return pair.Key;
			}
			
			internal int PairKeyValueAlt(KeyValuePair<int, int> pair)
			{
				return pair.Key;
			}
			
			internal int OrderZero(ComboRealMarketOrder order, int count)
			{
				return 0;
			}
			
			internal ComboRealMarketOrder OrderKeyValue(KeyValuePair<ComboRealMarketOrder, int> pair)
			{
				return pair.Key;
			}
			
			internal ComboRealMarketOrder OrderKeyValueAlt(KeyValuePair<ComboRealMarketOrder, int> pair)
			{
				return pair.Key;
			}
			
			/// <summary>
			/// Returns 0, so in PlaceOrder's AddOrUpdate an order already in PendingOrders is set
			/// back to 0, just like a newly added one.
			/// </summary>
			internal int ApplyOrderFlag(ComboRealMarketOrder order, int count)
			{
				return 0;
			}
			
			/// <summary>
			/// Also returns 0; re-adding an order to OrderLegCounts therefore resets its count to
			/// 0.
			/// </summary>
			internal int ResetOrderCount(ComboRealMarketOrder order, int count)
			{
				return 0;
			}
		}
		
		/// <summary>
		/// Captures the arguments of an AddOrderControl call so that Execute can replay them on the
		/// owner later.
		/// </summary>
		private sealed class ChartContext
		{
			public CompositeAsset Owner;
			public Side OrderSide;
			public Control TargetControl;
			public Point Location;
			public Action<RealMarketOrder> OnComplete;
			
			internal void Execute()
			{
				Owner.AddOrderControl(OrderSide, TargetControl, Location, OnComplete);
			}
		}
		
		/// <summary>
		/// Handlers for an OrderEntryPanel hosted in Parent.TargetControl; Parent supplies the
		/// owner, side and completion callback.
		/// </summary>
		private sealed class ControlCleanupClosure
		{
			public OrderEntryPanel CurrentComponent;
			public ChartContext Parent;
			
			/// <summary>
			/// Hides the panel, detaches it from its container, disposes it and clears the
			/// reference. If it runs again after the reference is cleared, the resulting exception
			/// is caught and logged.
			/// </summary>
			internal void RemoveAndDispose(object sender, EventArgs e)
			{
				try
				{
					CurrentComponent.Visible = false;
					Parent.TargetControl.Controls.Remove(CurrentComponent);
					CurrentComponent.Dispose();
					CurrentComponent = null;
				}
				catch (Exception ex)
				{
					Logger.Main.Error(ex);
				}
			}
			
			internal void PlaceOrder(object sender, EventArgs e)
			{
				try
				{
					// Quantity is read first because CurrentComponent is set to null a few steps
					// later.
					double quantity = CurrentComponent.Quantity;
					CurrentComponent.Visible = false;
					Parent.TargetControl.Controls.Remove(CurrentComponent);
					CurrentComponent.Dispose();
					CurrentComponent = null;
					// A zero quantity places nothing, though the panel has already been removed.
					if (quantity == 0d)
						return;
					
					// Sell and short sides turn the entered amount negative, so 10 on
					// SellOvernight becomes -10; buy sides keep the entered value.
					switch (Parent.OrderSide)
					{
						case Side.Sell:
						case Side.SellIntraday:
						case Side.SellOvernight:
						case Side.ShortOvernight:
							quantity = -quantity;
							break;
					}
					
					// Passes NaN as the price, unlike ComboOrderState, which passes the editor's
					// price.
					var order = Parent.Owner.CreateNewComboOrder(quantity, double.NaN, null);
					if (order == null)
						return;
					
					var messages = new List<string>();
					// PlaceRealMarket can append failure texts to messages and receives the
					// owner's isActive field by reference, so it may change that field directly.
					if (order.PlaceRealMarket(ref messages, ref Parent.Owner.isActive))
					{
						// After successful placement the order is recorded in PendingOrders with
						// count 0, and OnComplete is invoked only on this path.
						Parent.Owner.orderParameters.PendingOrders.AddOrUpdate(order, 0, DelegateCache.OrderCountUpdater ?? (DelegateCache.OrderCountUpdater = new Func<ComboRealMarketOrder, int, int>(DelegateCache.SharedInstance.ApplyOrderFlag)));
						var onComplete = Parent.OnComplete;
						if (onComplete != null)
							onComplete(order);
					}
					else
					{
						// Ensures the failure dialog has at least one line when placement gave no
						// reason.
						if (messages.Count < 1)
							messages.Add(ctlInfoFutureBlock.DecryptString(null, 1, 6L, 594685795));
						
						// Messages are joined with a line-break separator, shown in a task dialog
						// and written to the log.
						var message = string.Join(DataFeed.Resources.ctlOrderManager.BuildLineBreakText(501, 448), messages);
						ChartMarketOrderParameters.ShowTaskDialog<IWin32Window, string, string>(DataFeed.Resources.ChartSources.SingleAsset.GetAnonymousTypeText(), message, true, null, 604, 600);
						DataFeedUI.TextBoxPriceControl.LogError<Logger, object>(OrderBracketsInfo.GetMainLogger('4', 45), message, 'Ǧ', 456);
					}
				}
				catch (Exception ex)
				{
					Logger.Main.Error(ex);
				}
			}
		}
		
		/// <summary>
		/// Same deferred-call pattern as ChartContext, adding price, limit flag and quantity for
		/// AddOrderControlWithPrice.
		/// </summary>
		private sealed class ComboOrderContext
		{
			public CompositeAsset Owner;
			public Side OrderSide;
			public double Price;
			public bool IsLimit;
			public double Quantity;
			public Control TargetControl;
			public Point Location;
			public Action<RealMarketOrder> OnComplete;
			
			internal void Execute()
			{
				Owner.AddOrderControlWithPrice(OrderSide, Price, IsLimit, Quantity, TargetControl, Location, OnComplete);
			}
		}
		
		/// <summary>
		/// Handlers for a ChartPriceEditor hosted in Closure.TargetControl, with the same
		/// remove-then-act order as ControlCleanupClosure.
		/// </summary>
		private sealed class ComboOrderState
		{
			public ChartPriceEditor CurrentComponent;
			public ComboOrderContext Closure;
			
			internal void RemoveAndDispose(object sender, EventArgs e)
			{
				try
				{
					CurrentComponent.Visible = false;
					Closure.TargetControl.Controls.Remove(CurrentComponent);
					CurrentComponent.Dispose();
					CurrentComponent = null;
				}
				catch (Exception ex)
				{
					Logger.Main.Error(ex);
				}
			}
			
			internal void PlaceOrder(object sender, EventArgs e)
			{
				try
				{
					// Price and quantity are both read before the editor is disposed and the
					// reference is cleared.
					double price = CurrentComponent.PriceValue;
					double quantity = CurrentComponent.QuantityValue;
					CurrentComponent.Visible = false;
					Closure.TargetControl.Controls.Remove(CurrentComponent);
					CurrentComponent.Dispose();
					CurrentComponent = null;
					if (quantity == 0d)
						return;
					// The order is abandoned when either helper flags the price, so no order is
					// created for that value.
					if (FrmSelectDatafeedMultiple.IsInvalidValue(price, 'ɀ', 631))
						return;
					if (DataFeed.Properties.Resources.IsInfiniteValue(price, 'ϕ', 'Σ'))
						return;
					
					switch (Closure.OrderSide)
					{
						case Side.Sell:
						case Side.SellIntraday:
						case Side.SellOvernight:
						case Side.ShortOvernight:
							quantity = -quantity;
							break;
					}
					
					// The order is only created here, not placed. It is tracked in OrderLegCounts
					// with count 0 and handed to OnComplete.
					var order = Closure.Owner.CreateNewComboOrder(quantity, price, null);
					if (order == null)
						return;
					
					Closure.Owner.OrderLegCounts.AddOrUpdate(order, 0, DelegateCache.OrderCountReset ?? (DelegateCache.OrderCountReset = new Func<ComboRealMarketOrder, int, int>(DelegateCache.SharedInstance.ResetOrderCount)));
					var onComplete = Closure.OnComplete;
					if (onComplete != null)
						onComplete(order);
				}
				catch (Exception ex)
				{
					Logger.Main.Error(ex);
				}
			}
		}
		
		/// <summary>
		/// Accumulates dividends into a running total and a tax factor weighted by magnitude.
		/// </summary>
		private sealed class DividendAdjustmentClosure
		{
			public double DividendTotal;
			public double AdjustedFactor;
			public DividendEntry Dividend;
			
			internal DividendEntry AdjustDividend(DateTime date, DividendEntry entry)
			{
				// A null entry leaves both accumulators untouched.
				if (entry == null)
					return Dividend;
				
				// The weight denominator is the magnitude of the running total plus the magnitude
				// of this entry's ratio.
				double total = Math.Abs(DividendTotal) + Math.Abs(CtlHistoryParameters.ComputeDividendRatio<DividendEntry>(entry, 'č', 349));
				if (global::ControlHelper.ValidatePrice(total, 489, 386))
				{
					// Example: factor 0.1 with total 2, and an entry with tax 0.3, amount 2 and
					// ratio 2, gives (0.1*2 + 0.3*2) / 4 = 0.2, after which the total becomes 4.
					AdjustedFactor = (AdjustedFactor * Math.Abs(DividendTotal) + entry.TaxationPercent * Math.Abs(entry.DividendAmount)) / total;
					DividendTotal += CtlHistoryParameters.ComputeDividendRatio<DividendEntry>(entry, 'Ǥ', 436);
				}
				// Returns the captured Dividend whatever entry was passed; the entry only feeds
				// the accumulation.
				return Dividend;
			}
		}
		
		/// <summary>
		/// SelectSeries ignores its argument, clears the owner's IsCancelled flag as a side effect
		/// and returns the captured Series.
		/// </summary>
		private sealed class BarSerieSelector
		{
			public CompositeAsset Owner;
			public BarSerie Series;
			
			internal BarSerie SelectSeries(BarSerie serie)
			{
				SingleAssetSettingsControl.SetThreadSafeValue<ThreadSafeBool>(Owner.orderParameters.IsCancelled, false, 'ŷ', 290);
				return Series;
			}
		}
		
		private sealed class DateFilterClosure
		{
			public DateTime StartDate;
			public Func<DateTime, bool> Filter;
			
			/// <summary>
			/// Delegates the comparison against StartDate to OrderSmartMove.IsOnOrAfter.
			/// </summary>
			internal bool IsWithinDate(DateTime date)
			{
				return OrderSmartMove.IsOnOrAfter(date, StartDate, 477, 478);
			}
		}
		
		internal sealed class DateRangeClosure
		{
			public DateTime ReferenceDate;
			
			internal bool IsFutureBlockDate(DateTime date)
			{
				return ctlInfoFutureBlock.CompareDates(date, ReferenceDate, 707, 679);
			}
		}
		
		private sealed class BarDateFilterClosure
		{
			public DateTime CutoffDate;
			public Func<BarInterface, bool> Predicate;
			
			/// <summary>
			/// The cutoff is inclusive: a bar dated exactly at CutoffDate passes.
			/// </summary>
			internal bool IsBeforeCutoff(BarInterface bar)
			{
				return IChartSource.GetBarDate<BarInterface>(bar, 'Ƃ', 455) <= CutoffDate;
			}
		}
		
		/// <summary>
		/// Both getters ignore the index and existing item and return the captured item, in the
		/// (key, existing) shape of an update factory.
		/// </summary>
		private sealed class DepthHolder
		{
			public MarketDepthItem FirstItem;
			public MarketDepthItem SecondItem;
			
			internal MarketDepthItem GetFirst(int index, MarketDepthItem item)
			{
				return FirstItem;
			}
			
			internal MarketDepthItem GetSecond(int index, MarketDepthItem item)
			{
				return SecondItem;
			}
		}
		
		private sealed class DepthItemHolder
		{
			public MarketDepthItem Item;
			
			internal MarketDepthItem GetItem(int index, MarketDepthItem item)
			{
				return Item;
			}
		}
		
		/// <summary>
		/// Both handlers ignore their arguments and report the captured combo Order, with a null
		/// first argument, rather than the order passed in.
		/// </summary>
		private sealed class OrderState
		{
			public CompositeAsset Owner;
			public ComboRealMarketOrder Order;
			
			internal void OnOrderStatusChanged(object sender, RealMarketOrder order)
			{
				Owner.FireOnOrderStatusNotification(null, Order);
			}
			
			internal void OnOrderEvent(RealMarketOrderEvents events, RealMarketOrder order, OrderStatus status)
			{
				Owner.FireOnOrderStatusNotification(null, Order);
			}
		}
		
		/// <summary>
		/// Matches combo orders whose ID equals the captured BookId; both methods test the same
		/// condition.
		/// </summary>
		private sealed class BookIdMatcher
		{
			public Guid BookId;
			
			internal bool IsInBook(ComboRealMarketOrder order)
			{
				return order.ID == BookId;
			}
			
			internal bool IsInBookAlt(ComboRealMarketOrder order)
			{
				return order.ID == BookId;
			}
		}
	}
}
