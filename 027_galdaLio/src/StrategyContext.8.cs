/*
 * Locates, on each side of the current underlying price, the point where the at-expiry payoff
 * curve of the open positions first passes a test chosen by the payoff's sign at that price.
 * ComputePayoffBounds builds a price window from the current price, strikes and break-evens, and
 * samples the curve at 750 points. It then refines each side with 100 more samples, writing the
 * lower edge to Ⴄ and the upper edge to Ⴅ. GetPayoffRange runs ApplyPayoffBounds and then
 * ComputePayoffBounds on a new MarketState built from the caller's one, and returns both edges,
 * with NaN meaning no edge was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Trading;
using DataFeed;
using galdaLio.Resources;
namespace galdaLio
{
	public partial class StrategyContext : IDisposable
	{
		private void ComputePayoffBounds(ref MarketState state, IList<Security> securities, Underlying underlying, DateTime date)
		{
			try
			{
				if (state == null)
				{
					return;
				}
				// Both bounds start as NaN, so every early return below leaves them unset rather
				// than holding values from an earlier call.
				state.Ⴅ = double.NaN;
				state.Ⴄ = double.NaN;
				if (securities == null)
				{
					return;
				}
				// Returns when ႠႨ and ႠႷ share a strict sign; only mixed or zero values go on.
				if (state.ႠႨ > 0.0 && state.ႠႷ > 0.0)
				{
					return;
				}
				if (state.ႠႨ < 0.0 && state.ႠႷ < 0.0)
				{
					return;
				}
				List<Security> list = new List<Security>(securities);
				// Requires at least one live security with a nonzero traded quantity; with none
				// there is no payoff to scan.
				if (!list.Any((Security security) => security != null && !security.IsDisposed && security.Trades != null && security.Trades.Quantity != 0.0))
				{
					return;
				}
				if (underlying == null)
				{
					return;
				}
				double price = state.Ⴀ;
				// Candidate prices are the current price Ⴀ, each open option's strike and any
				// positive break-even; the set drops duplicates before CalculateMinMaxPayoff uses
				// them.
				HashSet<double> hs = new HashSet<double>();
				hs.Add(price);
				foreach (Security item in list)
				{
					if (item == null || item.IsDisposed || item.Trades == null || item.Trades.Quantity == 0.0)
					{
						continue;
					}
					if (!(item is Option option))
					{
						continue;
					}
					hs.Add(option.Strike);
					double breakEvenPoint = option.BreakEvenPoint;
					if (breakEvenPoint > double.Epsilon)
					{
						hs.Add(breakEvenPoint);
					}
				}
				CalculateMinMaxPayoff(hs.ToList(), state.Ⴃ, out var min, out var max);
				if (Underlying.ႨႨ(min, 896, 916))
				{
					return;
				}
				if (Underlying.ႨႨ(min, 67, 86))
				{
					return;
				}
				if (min < double.Epsilon)
				{
					return;
				}
				if (Underlying.ႨႨ(max, 452, 464))
				{
					return;
				}
				if (Underlying.ႨႨ(max, 432, 421))
				{
					return;
				}
				if (max < double.Epsilon)
				{
					return;
				}
				if (max <= min)
				{
					return;
				}
				// Widens the window to three times the original span, starting one span below min:
				// min 90 and max 110 give 70 to 130 with step 0.08. A low min is clamped, so 10
				// and 30 give 0.01 to 60.01.
				double range = max - min;
				min -= range;
				if (min < 0.01)
				{
					min = 0.01;
				}
				range *= 3.0;
				max = min + range;
				double step = (max - min) / 750.0;
				if (step < double.Epsilon)
				{
					return;
				}
				// Falls back to true when settings.ႼႤ is null.
				bool atNow = settings.ႼႤ?.SyncAtNow ?? true;
				double[] atExpiry = (double[])GetPayoffChartData(min, max, 750, out var _, out var _, out var _, true, true, atNow).AtExpiry;
				if (atExpiry == null)
				{
					return;
				}
				if (atExpiry.Length != 750)
				{
					return;
				}
				// Maps the current price to its sample on the 750-point grid.
				int index = (int)FXOptionEuropeanCallBarrierDownIn.Ⴅ((price - min) / step, '\u01DF', '\u01F6');
				if (index < 0)
				{
					index = 0;
				}
				if (index >= atExpiry.Length)
				{
					price = atExpiry.Length - 1;
				}
				// The sign of the payoff at the current price picks which test each scan below
				// uses.
				bool positiveValue = atExpiry[index] > double.Epsilon;
				int lowerIndex = -1;
				// Walks left from the current sample to the first one that passes the test.
				if (index > 0)
				{
					for (int i = index - 1; i >= 0; i--)
					{
						if (positiveValue)
						{
							if (galdaLio.Portfolio.PortfolioViewCommitmentSettings.Ⴈ(atExpiry[i], 703, 734) < 0)
							{
								lowerIndex = i;
								break;
							}
						}
						else if (galdaLio.Portfolio.PortfolioViewCommitmentSettings.Ⴈ(atExpiry[i], 614, 519) > 0)
						{
							lowerIndex = i;
							break;
						}
					}
				}
				if (lowerIndex >= 0)
				{
					// Resamples the single coarse step that starts at the hit with 100 points
					// (0.0008 apart for a 0.08 step). It scans from the right, nearest the current
					// price, to place the lower edge.
					double lowerStart = min + lowerIndex * step;
					double lowerEnd = lowerStart + step;
					double lowerStep = (lowerEnd - lowerStart) / 100.0;
					double[] lowerValues = (double[])GetPayoffChartData(lowerStart, lowerEnd, 100, out var _, out var _, out var _, true, true, atNow).AtExpiry;
					if (lowerValues == null)
					{
						return;
					}
					if (lowerValues.Length != 100)
					{
						return;
					}
					int lowerFineIndex = -1;
					for (int j = 99; j >= 0; j--)
					{
						if (positiveValue)
						{
							if (galdaLio.Portfolio.PortfolioViewCommitmentSettings.Ⴈ(lowerValues[j], 87, 54) < 0)
							{
								lowerFineIndex = j;
								break;
							}
						}
						else if (galdaLio.Portfolio.PortfolioViewCommitmentSettings.Ⴈ(lowerValues[j], 477, 444) > 0)
						{
							lowerFineIndex = j;
							break;
						}
					}
					state.Ⴄ = lowerStart + lowerFineIndex * lowerStep;
				}
				// Walks right from the current sample for the first hit; without one the method
				// returns and Ⴅ stays NaN, even if Ⴄ was set.
				int upperIndex = -1;
				if (index < atExpiry.Length - 1)
				{
					for (int i = index + 1; i < atExpiry.Length; i++)
					{
						if (positiveValue)
						{
							if (galdaLio.Portfolio.PortfolioViewCommitmentSettings.Ⴈ(atExpiry[i], 864, 769) < 0)
							{
								upperIndex = i;
								break;
							}
						}
						else if (galdaLio.Portfolio.PortfolioViewCommitmentSettings.Ⴈ(atExpiry[i], 953, 984) > 0)
						{
							upperIndex = i;
							break;
						}
					}
				}
				if (upperIndex < 0)
				{
					return;
				}
				// The fine window runs from the sample before the hit to the hit itself, and is
				// scanned from the left so the first match is the one closest to the current
				// price.
				double upperStart = min + (upperIndex - 1) * step;
				double upperEnd = upperStart + step;
				double upperStep = (upperEnd - upperStart) / 100.0;
				double[] upperValues = (double[])GetPayoffChartData(upperStart, upperEnd, 100, out var _, out var _, out var _, true, true, atNow).AtExpiry;
				if (upperValues == null)
				{
					return;
				}
				if (upperValues.Length != 100)
				{
					return;
				}
				int upperFineIndex = -1;
				for (int j = 0; j < 100; j++)
				{
					if (positiveValue)
					{
						if (galdaLio.Portfolio.PortfolioViewCommitmentSettings.Ⴈ(upperValues[j], 883, 786) < 0)
						{
							upperFineIndex = j;
							break;
						}
					}
					else if (Math.Sign(upperValues[j]) > 0)
					{
						upperFineIndex = j;
						break;
					}
				}
				state.Ⴅ = upperStart + upperFineIndex * upperStep;
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed; bounds set before the failure keep their
				// values.
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}
		private void GetPayoffRange(ref MarketState state, IList<Security> securities, Underlying underlying, out double lower, out double upper)
		{
			// NaN is what the caller gets when any input is null or a step fails.
			upper = lower = double.NaN;
			try
			{
				if (state != null && securities != null && underlying != null)
				{
					// The bound methods write into this new MarketState, not into the variable
					// passed by the caller.
					MarketState snapshot = new MarketState(state);
					DateTime dateTime = DateTime.MinValue;
					// Sorts zp in place and takes its first element as the basis for the expiry
					// date.
					if (snapshot.zp != null && snapshot.zp.Count > 0)
					{
						snapshot.zp.Sort();
						dateTime = StrategyContextTooltip_it.GetExpiry<OptionChainTradingClassExpirySelection>(snapshot.zp[0], '\u0330', 835);
					}
					if (OptionFiniteDiffAmericanCall.Ⴐ(dateTime, DateTime.MinValue, 754, 702))
					{
						dateTime = galdaLio.Resources.PortfolioData.Ⴈ('ʓ', 644);
					}
					// ApplyPayoffBounds runs first so that ComputePayoffBounds works on the state
					// it leaves behind.
					ApplyPayoffBounds(ref snapshot, securities, underlying, dateTime, TargetCap, false);
					ComputePayoffBounds(ref snapshot, securities, underlying, dateTime);
					lower = snapshot.Ⴄ;
					upper = snapshot.Ⴅ;
				}
			}
			catch (Exception message)
			{
				zalneBex.Logger.Iceberg.Error(message);
			}
		}
	}
}
