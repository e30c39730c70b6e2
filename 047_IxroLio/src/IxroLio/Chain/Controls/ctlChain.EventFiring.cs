/*
 * Raises the option chain's outward notifications. Custom add/remove accessors keep each event's
 * subscriber list in a backing field, some of them held on planner, and the protected Fire methods
 * read those same fields to call subscribers. FireOnAddOption and FireOnSetOptionQuantity check
 * their inputs, pass the option to a supplied handler, and then reprocess the grid row according
 * to the option's series. FireOnSetOptionPrice and FireOnSetOptionVolatility build an args object
 * with Handled set to false and report whether any subscriber set it to true.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Forms;
using IxroLio.Chain.Resources;
using IxroLio.UI;
using Trade = galdaLio.Trades.Trade;

namespace IxroLio.Chain.Controls
{
	/// <summary>
	/// The option chain control, with this control you can query market data for a specific underlying and add options to an option exposure
	/// </summary>
	public partial class ctlChain : AbstractPartControl
	{
		/// <summary>
		/// Subscribers are stored in layoutChangedHandler, so code that raises this event must read
		/// that field.
		/// </summary>
		public event EventHandler OnChainUpdateRequest
		{
			add
			{
				// This is a lock-free update. The loop reads the current list, builds a new one
				// with the helper, and publishes it with CompareExchange only if the field still
				// holds the value it read. If another thread changed the field in the meantime,
				// CompareExchange returns the newer value and the loop retries from it, so a
				// concurrent subscription is not lost.
				EventHandler eventHandler = layoutChangedHandler;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler newValue = (EventHandler)ChainHelpers.CombineDelegates<Delegate, Delegate>(eventHandler2, value, 'ξ', 1021);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref layoutChangedHandler, newValue, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				// Removal uses the same compare-and-retry loop, with the remove helper building
				// the new list.
				EventHandler eventHandler = layoutChangedHandler;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler newValue = (EventHandler)ctlQuickComparison.RemoveDelegate<Delegate, Delegate>(eventHandler2, value, 344, 292);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref layoutChangedHandler, newValue, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		/// <summary>
		/// Subscribers are kept in downloadStatusHandler, using the same retry pattern as the other
		/// accessors.
		/// </summary>
		public event OnGetDownloadStatusDelegate OnGetDownloadStatus
		{
			add
			{
				OnGetDownloadStatusDelegate eventHandler = downloadStatusHandler;
				OnGetDownloadStatusDelegate eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					OnGetDownloadStatusDelegate newValue = (OnGetDownloadStatusDelegate)ChainHelpers.CombineDelegates<Delegate, Delegate>(eventHandler2, value, 'ͧ', 804);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref downloadStatusHandler, newValue, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				OnGetDownloadStatusDelegate eventHandler = downloadStatusHandler;
				OnGetDownloadStatusDelegate eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					OnGetDownloadStatusDelegate newValue = (OnGetDownloadStatusDelegate)ctlQuickComparison.RemoveDelegate<Delegate, Delegate>(eventHandler2, value, 490, 406);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref downloadStatusHandler, newValue, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		/// <summary>
		/// optionPriceHandler is the field that FireOnSetOptionPrice reads, so subscribers added
		/// here receive those calls.
		/// </summary>
		public event EventHandler<OnOptionChainSetOptionPriceEventArgs> OnSetOptionPrice
		{
			add
			{
				EventHandler<OnOptionChainSetOptionPriceEventArgs> eventHandler = optionPriceHandler;
				EventHandler<OnOptionChainSetOptionPriceEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<OnOptionChainSetOptionPriceEventArgs> newValue = (EventHandler<OnOptionChainSetOptionPriceEventArgs>)ChainHelpers.CombineDelegates<Delegate, Delegate>(eventHandler2, value, '̄', 839);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref optionPriceHandler, newValue, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<OnOptionChainSetOptionPriceEventArgs> eventHandler = optionPriceHandler;
				EventHandler<OnOptionChainSetOptionPriceEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<OnOptionChainSetOptionPriceEventArgs> newValue = (EventHandler<OnOptionChainSetOptionPriceEventArgs>)ctlQuickComparison.RemoveDelegate<Delegate, Delegate>(eventHandler2, value, 596, 552);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref optionPriceHandler, newValue, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		/// <summary>
		/// The list lives on planner, so planner must be non-null before anyone subscribes or
		/// unsubscribes. Passing it by ref also requires OptionVolatilityUpdated to be a field and
		/// not a property.
		/// </summary>
		public event EventHandler<OnOptionChainSetOptionVolatilityEventArgs> OnSetOptionVolatility
		{
			add
			{
				// FireOnSetOptionVolatility reads this same field, which pairs the event with that
				// method.
				EventHandler<OnOptionChainSetOptionVolatilityEventArgs> eventHandler = planner.OptionVolatilityUpdated;
				EventHandler<OnOptionChainSetOptionVolatilityEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<OnOptionChainSetOptionVolatilityEventArgs> newValue = (EventHandler<OnOptionChainSetOptionVolatilityEventArgs>)ChainHelpers.CombineDelegates<Delegate, Delegate>(eventHandler2, value, 'č', 334);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref planner.OptionVolatilityUpdated, newValue, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<OnOptionChainSetOptionVolatilityEventArgs> eventHandler = planner.OptionVolatilityUpdated;
				EventHandler<OnOptionChainSetOptionVolatilityEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<OnOptionChainSetOptionVolatilityEventArgs> newValue = (EventHandler<OnOptionChainSetOptionVolatilityEventArgs>)ctlQuickComparison.RemoveDelegate<Delegate, Delegate>(eventHandler2, value, 1000, 916);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref planner.OptionVolatilityUpdated, newValue, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		protected Option FireOnAddOption(GridRow row, Option sourceOpt)
		{
			// Returns null without calling the handler when the handler, row, source option or
			// current underlying is missing.
			if (addOptionHandler != null && row != null && sourceOpt != null && underlying != null)
			{
				// The new option uses the current underlying but takes its trading class, series,
				// strike and expiry from the source option.
				Option result = addOptionHandler(underlying, sourceOpt.Symbol?.TradingClass, sourceOpt.Series, ctlWhatIfPlanner.GetOptionStrike<Option>(sourceOpt, 220, 213), IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadExpiryDate<Security>(sourceOpt, 'ĝ', 'ĉ'));
				// A CALL source reprocesses the row through ProcessLeftRow, and any other series
				// goes through ProcessUnderlyingRow. This happens only after the handler has run.
				if (sourceOpt.Series == OptionSeries.CALL)
				{
					ProcessLeftRow(row);
				}
				else
				{
					ProcessUnderlyingRow(row);
				}
				return result;
			}
			return null;
		}

		protected List<Trade> FireOnSetOptionQuantity(GridRow row, Option sourceOpt, Option destOption, double qty)
		{
			// Any missing handler, row, option, underlying or strategy makes the method return
			// null before any work is done.
			if (setOptionQuantityHandler == null || row == null || sourceOpt == null || destOption == null || underlying == null || strategy == null)
			{
				return null;
			}
			// The lookup is rebuilt from destOption's own underlying, trading class, series,
			// strike and expiry. The method continues only when that lookup yields destOption
			// itself under !=, so an option not found in the strategy gets no quantity change.
			if (FrmMissingUnderlyingPrice.FindOptionSeries<StrategyContext, Underlying, string>(strategy, OptionChainGrid.WhatIfPlannerForm.GetUnderlying<Option>(destOption, 331, 271), destOption.Symbol?.TradingClass, destOption.Series, ctlWhatIfPlanner.GetOptionStrike<Option>(destOption, 1016, 1009), IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadExpiryDate<Security>(destOption, 'ƥ', 'Ʊ'), 6, '{') != destOption)
			{
				return null;
			}
			// The method goes on only when the helper reports that destOption's symbol differs
			// from null. Otherwise it returns null.
			if (!OptionChainGrid.OptionChainGridControl.SymbolSelectionsDiffer<SymbolSelection, SymbolSelection>(destOption.Symbol, null, 'Ǻ', 492))
			{
				return null;
			}
			// When the helper accepts the block size, the quantity is rounded to a multiple of
			// that size through RoundTick.
			if (ChainHelpers.IsPriceValid(destOption.Symbol.OrdersQuantityBlockSize, 871, 791))
			{
				qty = qty.RoundTick(destOption.Symbol.OrdersQuantityBlockSize);
			}
			else
			{
				// Without a usable block size, the quantity is rounded to a whole number.
				// Math.Round(double) rounds midpoints to even, so 2.5 becomes 2 and 3.5 becomes 4.
				qty = System.Math.Round(qty);
			}
			// The handler receives the rounded quantity, and its list of trades is returned
			// unchanged, including null if the handler returns null.
			List<Trade> result = setOptionQuantityHandler(destOption, qty);
			// The row is reprocessed after the handler so it reflects the new quantity. CALL rows
			// and other rows take different paths.
			if (sourceOpt.Series == OptionSeries.CALL)
			{
				ProcessLeftRow(row);
			}
			else
			{
				ProcessUnderlyingRow(row);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected void FireOnLegColorChanged(Option option)
		{
			legColorChangedHandler?.Invoke(option);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected void FireOnFinalizeRealMarketRequest()
		{
			// Copying the field to a local first means the call uses one snapshot of the
			// subscriber list.
			EventHandler handler = downloadCompletedHandler;
			handler?.Invoke(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected void FireOnSetCustomExpiriesFilter(List<OptionChainTradingClassExpirySelection> expiries)
		{
			expiriesChanged?.Invoke(this, expiries);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected void FireOnSetCustomStrikesFilter(List<double> strikes)
		{
			// Custom strike filters are raised through planner.VolatilityChanged.
			planner.VolatilityChanged?.Invoke(this, strikes);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected void FireOnSetNumExpiriesFilter(int numExpiries)
		{
			columnCountChangedHandler?.Invoke(this, numExpiries);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected void FireOnSetNumStrikesFilter(int numStrikes)
		{
			numStrikesFilterHandler?.Invoke(this, numStrikes);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected void FireOnAfterFullRedraw(bool hasOptions)
		{
			// The after-redraw flag is passed to subscribers of planner.ExpandChanged.
			planner.ExpandChanged?.Invoke(this, hasOptions);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected void FireOnDetachRequest()
		{
			detachHandler?.Invoke(this, EventArgs.Empty);
		}

		protected void FireOnEditOptionVolatilityAdjustment(Option opt)
		{
			// The handler runs only if it exists, the option and its underlying are present, and
			// the helper reports that the underlying's symbol does not match null.
			if (editVolatilityAdjustmentHandler != null && opt != null && OptionChainGrid.WhatIfPlannerForm.GetUnderlying<Option>(opt, 17, 85) != null && !OptionChainGrid.WhatIfPlannerForm.SymbolsMatch<SymbolSelection, SymbolSelection>(OptionChainGrid.WhatIfPlannerForm.GetUnderlying<Option>(opt, 1001, 941).Symbol, null, 665, 699))
			{
				// Subscribers get the underlying's identifier, series, strike, expiry, trading
				// class and the option's current volatility adjustment.
				editVolatilityAdjustmentHandler(this, FrmExtendedChain.GetSymbolIdentifier<SymbolSelection>(OptionChainGrid.WhatIfPlannerForm.GetUnderlying<Option>(opt, 949, 1009).Symbol, 302, 'Ţ'), opt.Series, ctlWhatIfPlanner.GetOptionStrike<Option>(opt, 994, 1003), opt.ExpiryDate, opt.Symbol?.TradingClass, opt.TheoreticalVolatilityAdjustment);
				// The identifier is cast with as, so a value that is not a string becomes a null
				// key.
				IComparable jsymid = opt.JoinedSymbolIdentifier;
				// The old entry is removed before Add so this identifier keeps the latest
				// adjustment.
				EditedTheoreticalVolatilityMultipliers.Remove(jsymid as string);
				EditedTheoreticalVolatilityMultipliers.Add(jsymid as string, opt.TheoreticalVolatilityAdjustment);
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected void FireOnLayoutChanged()
		{
			// Layout changes are raised through planner.Refreshed.
			planner.Refreshed?.Invoke(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected void FireOnFiltersChanged()
		{
			// Filter changes are raised through planner.Closed.
			planner.Closed?.Invoke(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected bool FireOnSetOptionPrice(ChainColumns column, Option option, double price)
		{
			// Handled starts false, so with no subscribers the method returns false.
			OnOptionChainSetOptionPriceEventArgs e = new OnOptionChainSetOptionPriceEventArgs
			{
				Column = column,
				Option = option,
				Price = price,
				Handled = false
			};
			EventHandler<OnOptionChainSetOptionPriceEventArgs> eventHandler = optionPriceHandler;
			eventHandler?.Invoke(this, e);
			// All subscribers share one args object, so a later subscriber can overwrite Handled.
			// The caller sees the last value written.
			return e.Handled;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected bool FireOnSetOptionVolatility(Option option, double volatility)
		{
			// Works the same way as the price method. A subscriber sets Handled to true to show
			// that it applied the volatility.
			OnOptionChainSetOptionVolatilityEventArgs e = new OnOptionChainSetOptionVolatilityEventArgs
			{
				Option = option,
				Volatility = volatility,
				Handled = false
			};
			// Reads the planner field that the OnSetOptionVolatility accessors write.
			EventHandler<OnOptionChainSetOptionVolatilityEventArgs> eventHandler = planner.OptionVolatilityUpdated;
			eventHandler?.Invoke(this, e);
			return e.Handled;
		}
	}
}
