/*
 * Picks, for the selected expiry, option volatilities at chosen Black-Scholes deltas and hands
 * them to the control. It limits the option chain to a set of strikes ordered around a reference
 * price. For each call and put in that set, it computes a delta from the option's volatility and
 * keys the results by that delta. It takes the entries at deltas near 0.25 and -0.25, adds their
 * volatilities to pendingQuotes, and posts window messages before and after the work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calneVo;
using zalneBex;
using elbeRen.BlackScholes;
using galdaLio;
using beeUI;
using DataFeed;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Charts;

#pragma warning disable 1591

namespace App.Charting
{
    internal sealed partial class ComparisonPart : AbstractPartControl
    {
		#region Background Workers
		/// <summary>
		/// Runs as background work; any exception is logged rather than thrown, so a failed run
		/// queues nothing.
		/// </summary>
		private void BuildCompareSeries()
		{
			try
			{
				var offsets = new OffsetCalculator();
				if (this.IsDisposed || this.Disposing) return;

				// Message 1026 is posted before any check; 1027 is posted only after a tuple is
				// queued, so early returns post just this first one.
				UIExtensions.PostMessage(this.HWND, 1026u, IntPtr.Zero, IntPtr.Zero);

				if (this.strategy == null || this.strategy.IsDisposed || this.strategy.Underlying == null || this.expirySelection == null)
					return;

				var calcDate = DateTime.Now;
				// The reference price becomes the offset that the strike orderings below are
				// measured against.
				offsets.Offset = this.strategy.Underlying.GetReferencePrice(calcDate, this.expirySelection.TradingClass, this.expirySelection.Expiry, this.strategy.Underlying.Symbol);

				// Keeps MaxStrikes strikes ordered by OffsetStrike, then re-sorts the kept ones
				// ascending.
				this.strikes = this.strategy.Underlying.OptionChain.GetStrikes(this.expirySelection.TradingClass, this.expirySelection.Expiry).OrderBy(offsets.OffsetStrike).Take(this.viewState.MaxStrikes).ToList();
				this.strikes.Sort();

				var underlying = this.strategy.Underlying;
				
				if (underlying.OptionChain == null)
					return;
				
				// The `as` cast yields null when the returned strikes are not a List<double>,
				// which ends the run.
				var candidates = underlying.OptionChain
					.GetStrikes(this.expirySelection.TradingClass, this.expirySelection.Expiry) as List<double>;

				if (candidates == null)
					return;

				candidates = candidates
					.OrderBy(offsets.OffsetPrice).ToList();
				// For example, 40 strikes with MaxStrikes 15 keeps the first 15 in OffsetPrice
				// order.
				if (candidates.Count > this.viewState.MaxStrikes)
					candidates = candidates.Take(this.viewState.MaxStrikes).ToList();

				var categories = new SortedDictionary<double, SortedDictionary<OptionSeries, OptionChainElement>>();
				OptionChainElement callElement = null;
				OptionChainElement putElement = null;
				foreach (var strike in candidates)
				{
					// Both refs are overwritten for each strike; a side that is not found is left
					// out of that strike's chain.
					underlying.OptionChain.FindCallPut(this.expirySelection.TradingClass, this.expirySelection.Expiry, strike, ref callElement, ref putElement);
					var chain = new SortedDictionary<OptionSeries, OptionChainElement>();
					if (callElement != null)
						chain.Add(OptionSeries.Call, callElement);
					if (putElement != null)
						chain.Add(OptionSeries.Put, putElement);
					// A repeated strike would make Add throw, which the outer catch logs.
					categories.Add(strike, chain);
				}

				var delta = new Dictionary<double, ChartEntry>();
				var blackScholesCall = new OptionCalcBlackScholesCall();
				var blackScholesPut = new OptionCalcBlackScholesPut();
				// Each calculator is disabled while its inputs change and re-enabled after them,
				// so Delta is read only once all inputs are set.
				blackScholesCall.CalcEnabled = false;
				blackScholesCall.CalcDate = calcDate;
				blackScholesCall.Expiry = this.expirySelection.Expiry;
				blackScholesCall.Strike = ctlImpliedCompare.DefaultStrike;
				blackScholesCall.Volatility = offsets.Offset;
				blackScholesPut.CalcEnabled = false;
				blackScholesPut.CalcDate = calcDate;
				blackScholesPut.Expiry = this.expirySelection.Expiry;
				blackScholesPut.Strike = ctlImpliedCompare.DefaultStrike;
				blackScholesPut.Volatility = offsets.Offset;

				foreach (KeyValuePair<double, SortedDictionary<OptionSeries, OptionChainElement>> strikes in categories)
				{
					var strike = strikes.Key;
					var chains = strikes.Value as SortedDictionary<OptionSeries, OptionChainElement>;
					if (chains == null)
						continue;
					OptionChainElement option;
					if (chains.TryGetValue(OptionSeries.Call, out option) == false)
						option = null;
					if (option != null)
					{
						var optionVolatility = underlying.GetOptionVolatility(OptionSeries.Call, this.expirySelection.TradingClass, this.expirySelection.Expiry, calcDate, strike);
						// Only volatilities strictly between 0.2 and 1000 are used; for example,
						// 0.15 or 1000 are skipped.
						if (optionVolatility > 0.2 && optionVolatility < 1000)
						{
							blackScholesCall.CalcEnabled = false;
							blackScholesCall.Volatility = optionVolatility;
							blackScholesCall.Strike = strike;
							blackScholesCall.CalcEnabled = true;
							var item = new ChartEntry()
							{
								High = blackScholesCall.Delta,
							};
							item.Low = optionVolatility;
							// Entries are keyed by delta, so a later option with the same delta
							// replaces the earlier one; calls and puts share this map.
							if (delta.ContainsKey(item.High))
								delta.Remove(item.High);
							delta.Add(item.High, item);
						}
					}

					OptionChainElement put;
					if (chains.TryGetValue(OptionSeries.Put, out put) == false)
						put = null;
					if (put == null)
						continue;
					var putVolatility = underlying.GetOptionVolatility(OptionSeries.Put, this.expirySelection.TradingClass, this.expirySelection.Expiry, calcDate, strike);
					// Puts use the same open range (0.2, 1000) as calls.
					if (putVolatility <= 0.2)
						continue;
					if (putVolatility >= 1000)
						continue;
					blackScholesPut.CalcEnabled = false;
					blackScholesPut.Volatility = putVolatility;
					blackScholesPut.Strike = strike;
					blackScholesPut.CalcEnabled = true;
					var putItem = new ChartEntry()
					{
						High = blackScholesPut.Delta,
					};
					putItem.Low = putVolatility;
					if (delta.ContainsKey(putItem.High))
						delta.Remove(putItem.High);
					delta.Add(putItem.High, putItem);
				}

				// The calculators are disposed only on this success path.
				blackScholesCall.Dispose();
				blackScholesPut.Dispose();

				var callDelta = delta.Keys.ToList().FindNearest(0.25D);
				var putDelta = delta.Keys.ToList().FindNearest(-0.25D);
				ChartEntry call = null;
				ChartEntry putEntry = null;
				var callPrice = 0D;
				var putPrice = 0D;
				// When no entry is found, that side's value stays 0.
				if (!delta.TryGetValue(callDelta, out call))
					call = null;
				if (!delta.TryGetValue(putDelta, out putEntry))
					putEntry = null;
				if (call != null)
					callPrice = call.Low;
				if (putEntry != null)
					putPrice = putEntry.Low;

				// Each value is the Low of the chosen entry, which holds that option's volatility
				// rather than a price.
				var quote = new Tuple<Underlying, double, double>(underlying, callPrice, putPrice);
				this.pendingQuotes.Enqueue(quote);

				UIExtensions.PostMessage(this.HWND, 1027u, IntPtr.Zero, IntPtr.Zero);
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}
		#endregion
    }
}
