/*
 * Collects, removes and orders the trades held by this context's underlyings and securities.
 * GetAllNonFinalizedTrades walks each non-issuer, non-disposed underlying, then its futures,
 * forwards and options, and appends every pending trade into one shared list passed by ref. The
 * removal methods instead walk Securities and skip null or disposed entries. RemoveTradeById stops
 * at the first security that yields the trade, then raises the remove event, recalculates that
 * security's trades and marks the context as changed. OverrideCanExecuteManualOrders raises the
 * settings event only when the flag actually flips.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using zalneBex;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.Trades;
using galdaLio.Underlyings;
using beeSettings;
using Trade = galdaLio.Trades.Trade;

#endregion

namespace galdaLio.Strategies
{
	public partial class StrategyContext : IDisposable
	{
		public List<Trade> GetAllNonFinalizedTrades(bool changePrices = false)
		{
			List<Trade> results = new List<Trade>();
			try
			{
				// The loop runs over this local list, which is filled once here, rather than over
				// UnderlyingList itself.
				List<Underlying> lstUnderlyings = new List<Underlying>();
				if(UnderlyingList != null)
				{
					lstUnderlyings.AddRange(UnderlyingList.Where(item => !item.IsIssuer && !item.IsDisposed));
				}

				foreach(Underlying underlying in lstUnderlyings)
				{
					if(underlying != null)
					{
						if(!underlying.IsDisposed && underlying.Trades != null)
						{
							// Each GetAllPendingTrades call appends to the same results list, so
							// trades from the underlying and all its derivatives end up in one
							// list.
							underlying.Trades.GetAllPendingTrades(ref results, false, changePrices);

							List<UnderlyingFuture> lstFutures = new List<UnderlyingFuture>();
							if(underlying.Futures != null)
							{
								lstFutures.AddRange(underlying.Futures.Where(item => !item.IsDisposed));
							}

							foreach (UnderlyingFuture uFuture in lstFutures)
							{
								if(uFuture != null && !uFuture.IsDisposed && uFuture.Trades != null)
								{
									uFuture.Trades.GetAllPendingTrades(ref results, false, changePrices);
								}
							}

							List<UnderlyingForward> lstForwards = new List<UnderlyingForward>();
							if(underlying.Forwards != null)
							{
								lstForwards.AddRange(underlying.Forwards.Where(item => !item.IsDisposed));
							}

							foreach (UnderlyingForward uForward in lstForwards)
							{
								if(uForward != null && !uForward.IsDisposed && uForward.Trades != null)
								{
									uForward.Trades.GetAllPendingTrades(ref results, false, changePrices);
								}
							}

							List<Option> lstOptions = new List<Option>();
							if(underlying.Options != null)
							{
								// Options are pre-filtered on IsRemoved, and disposed ones are
								// skipped separately inside the loop.
								lstOptions.AddRange(underlying.Options.Where(item => !item.IsRemoved));
							}

							foreach (Option uOption in lstOptions)
							{
								if(uOption != null && !uOption.IsDisposed && uOption.Trades != null)
								{
									uOption.Trades.GetAllPendingTrades(ref results, false, changePrices);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Failures are logged rather than thrown, so the caller gets whatever trades were
				// collected before the exception.
				Logger.Main.Error(ex);
			}
			return results;
		}

		public void RemoveAllNonFinalizedTrades()
		{
			if(Securities == null)
			{
				return;
			}

			foreach (Security security in Securities)
			{
				if (security != null)
				{
					if (!security.IsDisposed)
					{
						security.RemoveAllBasketTrades();
					}
				}
			}
		}

		public void RemoveAllWhatIfTrades()
		{
			if(Securities == null)
			{
				return;
			}

			foreach (Security security in Securities)
			{
				if (security != null)
				{
					if(!security.IsDisposed)
					{
						security.RemoveAllWhatIfTrades();
					}
				}
			}
		}

		public Trade RemoveTradeById(Guid tradeId)
		{
			if(Securities == null)
			{
				return null;
			}

			foreach (Security security in Securities)
			{
				if (security != null)
				{
					if(!security.IsDisposed)
					{
						if(security.Trades != null)
						{
							// Only the first security that returns the trade is changed, so the
							// same id in a later security stays untouched.
							Trade trade = security.Trades.RemoveTrade(tradeId);
							if(trade != null)
							{
								// The event fires before ReCalculate, so handlers run before the
								// security's trades are recalculated.
								this.FireOnRemoveTrade(security, trade);

								security.Trades.ReCalculate();

								this.Changed = true;

								return trade;
							}
						}
					}
				}
			}

			// Reached when no security held the id, including when Securities is empty.
			return null;
		}

		public List<Trade> GetAllTrades()
		{
			List<Trade> results = new List<Trade>();

			if(this.UnderlyingList != null)
			{
				foreach (Underlying underlying in UnderlyingList)
				{
					if (underlying != null)
					{
						if(!underlying.IsDisposed)
						{
							results.AddRange(underlying.GetAllTrades());
						}
					}
				}
			}

			// Sorts by FilledDateTime.OnlyTime() first and uses OnlyDate() only to break ties.
			return results.OrderBy(item => item.FilledDateTime.OnlyTime()).ThenBy(item => item.FilledDateTime.OnlyDate()).ToList();
		}

		///<summary>Turns on CanExecuteManualOrders in the strategy settings.</summary>
		public void OverrideCanExecuteManualOrders()
		{
			if(this.Settings == null)
			{
				return;
			}

			// Returning early here keeps the settings-changed event from firing when nothing
			// changed.
			if (this.Settings.CanExecuteManualOrders)
			{
				return;
			}

			this.Settings.CanExecuteManualOrders = true;

			this.FireOnSettingsChanged();
		}
	}
}
