/*
 * Binds a multi-leg symbol to the book and keeps the display in step with feed ticks, failed
 * subscriptions, order selections and periodic order polling. BindSymbol moves itself onto the UI
 * thread when needed, then resets the shared state holders, labels and price box before calling
 * Connect. UpdateFromTick, which may run off the UI thread, stores tick prices in thread-safe
 * holders, records whether each price rose or fell, and posts a message to HWND instead of
 * touching controls directly. LoadPendingOrders fetches pending orders once per twenty calls and
 * also hands the result over by posted message.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows.Forms;

using beeUI;

using zalneBex;

using calneVo;

using DataFeed;

using ControlHelpers = beeBook.ButtonStyle.ControlHelpers;
using AssemblyResolver = beeBook.ButtonStyle.AssemblyResolver;
using BookResources = beeBook.Resources.beeBook;
using ControlAccessors = beeBook.Resources.beeBook.ControlAccessors;

namespace App.Book
{
	internal sealed partial class MultiLegBookControl : CtlBaseBook
	{
		private void BindSymbol(MultiLegSymbol e)
		{
			// The ladder is filled before the thread check, so the delegate marshalled by
			// InvokeOnControl carries this leg with it.
			TickLadderState ladder = new TickLadderState();
			ladder.Owner = this;
			ladder.Leg = e;
			if (ControlHelpers.ReadControlFlag(this, 782, '\u0301'))
			{
				return;
			}
			if (InvokeRequired)
			{
				ControlHelpers.InvokeOnControl(this, new MethodInvoker(ladder.ProcessLeg), 452, 'ǖ');
				return;
			}
			BookResources.ႨႥ(this, 482, 'ƹ');
			// The outgoing SafeSymbol value is kept in state.Symbol; the cast yields null if it
			// was not a MultiLegSymbol.
			state.Symbol = state.SafeSymbol.Value as MultiLegSymbol;
			state.SafeSymbol.Value = ladder.Leg;
			ladder.Feed = AssemblyResolver.GetDataFeed(this, 161, 253);
			// isInitialized stays false while labels and priceBox are reset and becomes true only
			// after tick stepping and number format are set.
			isInitialized = false;
			isDirty = false;
			isSubscribed = true;
			// NaN in both holders means the first tick after binding has no prior price, so it
			// sets no highlight.
			state.SafeAverage.Value = state.SafeTotal.Value = double.NaN;
			FormatPriceLabel(titleLabel, 0d, true, BookHighlightStatus.Neutral, false, false);
			FormatPriceLabel(QuantityLabel, 0d, false, BookHighlightStatus.Neutral, false, false);
			ApplyLabelValue(AveragePriceLabel, 0d, false, BookHighlightStatus.Neutral, false, true);
			FormatPriceLabel(lastPriceLabel, 0d, false, BookHighlightStatus.Neutral, false, false);
			BookResources.ConfigureNegatives(priceBox, true, 'σ', 964);
			ControlHelpers.SetupPriceControlSymbol(priceBox, ladder.Leg, double.NaN, 'Ì', 183);
			// Tick stepping in the price box is delegated to the ladder, which holds this leg and
			// the feed read just above.
			priceBox.GetNextTickFunction = ladder.GetNextPrice;
			priceBox.GetPrevTickFunction = ladder.GetPrevPrice;
			BookResources.SetNumberFormat(priceBox, BookResources.Ⴜ(null, 1821902147, 30, 8), 300, 339);
			isInitialized = true;
			ControlAccessors.SetCurrentValue(priceBox, 0d, 22, 3);
			Connect();
		}

		private void HandleSubscriptionResult(MultiLegSymbol e, SubscriptionConnectionResult m)
		{
			// Only a Failed result for the currently bound symbol is handled; other results and
			// other symbols are ignored.
			if (m != SubscriptionConnectionResult.Failed)
			{
				return;
			}
			if (e != MLSymbol)
			{
				return;
			}
			if (e == null)
			{
				ControlAccessors.ShowTaskDialog(BookResources.ႠႠ(), BookResources.ႠႭ(), true, (IWin32Window)null, 'ʣ', 740);
				return;
			}
			// The guaranteed flag is cleared before rebinding, so a second failure for the same
			// symbol reaches the error dialog instead of looping.
			if (BookResources.IsGuaranteed(e, '¹', '\u0091'))
			{
				ControlAccessors.SetGuaranteed(MLSymbol, false, 982, 'ϵ');
				BindSymbol(MLSymbol);
				return;
			}
			beeDialogs.ShowTaskError(BookResources.ႠႠ(), BookResources.ႠႭ(), true, (IWin32Window)null);
		}

		private void UpdateFromTick(MultiLegTick e)
		{
			try
			{
				if (ControlHelpers.ReadControlFlag(this, 20, '\u001B'))
				{
					return;
				}
				if (ControlHelpers.ReadControlFlag(this, 707, '˓'))
				{
					return;
				}
				if (MLSymbol == null)
				{
					return;
				}
				if (AssemblyResolver.GetDataFeed(this, 354, 318) == null)
				{
					return;
				}
				if (e == null)
				{
					return;
				}
				if (AssemblyResolver.GetMultiLegSymbol(e, 'ƹ', 481) == null)
				{
					return;
				}
				string tickLeg = AssemblyResolver.GetLegIdentifier(AssemblyResolver.GetMultiLegSymbol(e, 'ω', 913), 706, 683);
				string ownLeg = AssemblyResolver.GetLegIdentifier(MLSymbol, 722, 699);
				// Ticks whose leg identifier differs from the bound symbol's are dropped.
				if (ControlHelpers.IsDifferentString(tickLeg, ownLeg, 'ğ', 381))
				{
					return;
				}
				bool changed = false;
				// A price counts as present only when its magnitude exceeds double.Epsilon, so a
				// zero field leaves its holder and highlight untouched.
				if (Math.Abs(ControlAccessors.ReadTickPrice(e, 'ʫ', 761)) > double.Epsilon)
				{
					changed = true;
					// The setter returns the value it replaced: previous 10.5 and new 10.75 gives
					// Positive, equal gives Neutral, an invalid previous value changes nothing.
					double previousAsk = AssemblyResolver.SetThreadSafeDouble(state.SafeAverage, ControlAccessors.ReadTickPrice(e, '\u0006', 84), 810, 890);
					if (!ControlHelpers.IsInvalidPrice(previousAsk, '\u0091', 'Ú'))
					{
						if (ControlAccessors.ReadTickPrice(e, 'ȵ', 615) > previousAsk)
						{
							askHighlight.Value = BookHighlightStatus.Positive;
						}
						else if (ControlAccessors.ReadTickPrice(e, '˿', 685) < previousAsk)
						{
							askHighlight.Value = BookHighlightStatus.Negative;
						}
						else
						{
							askHighlight.Value = BookHighlightStatus.Neutral;
						}
					}
				}
				if (Math.Abs(BookResources.GetTickPrice(e, 733, '˱')) > double.Epsilon)
				{
					changed = true;
					double previousBid = state.SafeTotal.Set(e.BidPrice);
					// A NaN previous value, as right after binding, leaves bidHighlight as it was.
					if (!double.IsNaN(previousBid))
					{
						if (e.BidPrice > previousBid)
						{
							bidHighlight.Value = BookHighlightStatus.Positive;
						}
						else if (e.BidPrice < previousBid)
						{
							bidHighlight.Value = BookHighlightStatus.Negative;
						}
						else
						{
							bidHighlight.Value = BookHighlightStatus.Neutral;
						}
					}
				}
				// One posted message covers both sides of the tick.
				if (changed)
				{
					state.SafeFlag.Value = false;
					UIExtensions.PostMessage(HWND, 1030u, IntPtr.Zero, IntPtr.Zero);
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged and swallowed so a bad tick never propagates back to the
				// caller.
				Logger.Main.Error(ex);
			}
		}

		private void ProcessSymbolOrders(SymbolSelection e)
		{
			try
			{
				MultiLegSymbol symbol = MLSymbol;
				if (AssemblyResolver.IsSameSelection(e, (SymbolSelection)null, 630, 516))
				{
					return;
				}
				if (symbol == null || symbol.Count < 1)
				{
					return;
				}
				DataFeed.IDataFeed dataFeed = AssemblyResolver.GetDataFeed(this, 190, 226) as DataFeed.IDataFeed;
				if (dataFeed == null)
				{
					return;
				}
				DataFeed.IDataFeed symbolFeed = ControlAccessors.FindDataFeed(e, '\u0378', 788) as DataFeed.IDataFeed;
				if (symbolFeed == null)
				{
					return;
				}
				if (symbolFeed != dataFeed)
				{
					return;
				}
				// Any key matching the selection under the bound feed's comparison sets
				// hasPendingOrders; nothing here clears it.
				foreach (KeyValuePair<SymbolSelection, double> item in ((ConcurrentDictionary<SymbolSelection, double>)symbol))
				{
					if (symbolFeed.CompareOrderSymbols(e, item.Key) == 0)
					{
						ControlAccessors.AssignBoolValue(hasPendingOrders, true, 705, 'ʼ');
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		private void LoadPendingOrders()
		{
			try
			{
				List<Guid> orders = null;
				// With the counter cycling 0 to 19, fetching happens on the first call and every
				// twentieth after, e.g. calls 1, 21 and 41.
				if (displayCount == 0)
				{
					orders = null;
					try
					{
						orders = DataManager.GetPendingOrders(MLSymbol);
					}
					catch
					{
						// A failed fetch stores null, and the message is still posted.
						orders = null;
					}
					pendingOrderIds.Value = orders;
					ControlHelpers.PostWindowMessage(HWND, 1029u, IntPtr.Zero, IntPtr.Zero, 598, 568);
				}
				displayCount++;
				if (displayCount >= 20)
				{
					displayCount = 0;
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}
	}
}
