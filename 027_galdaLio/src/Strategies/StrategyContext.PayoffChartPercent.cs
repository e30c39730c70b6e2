/*
 * Builds the strategy's payoff data over a price range given as percent offsets from each
 * security's underlying price, and a summed payoff curve priced at each security's average entry
 * volatility. Both methods copy Securities, skip null or disposed items, add up each item's
 * contribution, then apply FillExposureFromSpline and, optionally, ScaleByExchangeRate. Both
 * finish by adding a realized amount: UnRealizedBondRateoValue minus CachedTotal plus
 * UserDefinedRealized, read from the display layout under simulationParameters.lockHandle.
 */
using galdaLio.Options;
using galdaLio.Trades;
using galdaLio.Underlyings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
		public PayoffChartData GetPayoffChartDataXPercentage(double xMin, double xMax, int numSteps, DateTime expiryDate, DateTime atnowDate, DateTime montecarloDate, bool applyCurrencyConversion = true, bool calculateSuspended = false)
		{
			if (IsDisposed)
			{
				return null;
			}
			if (Securities == null)
			{
				return null;
			}
			if (numSteps < 1)
			{
				return null;
			}
			// Iterating a copy means changes to Securities during the loop do not disturb the
			// enumeration.
			List<Security> securities = new List<Security>(Securities);

			double realized = 0;
			// The lock keeps the two display-layout values consistent with each other while they
			// are read.
			lock (simulationParameters.lockHandle)
			{
				if (simulationParameters.displayLayout != null)
				{
					realized = simulationParameters.displayLayout.UnRealizedBondRateoValue - simulationParameters.displayLayout.CachedTotal + UserDefinedRealized;
				}
			}

			// Stays NaN when there is no user-defined main underlying, and is passed unchanged to
			// every item.
			double mainUnderlyingNetPrice = double.NaN;
			if (UserDefinedMainUnderlying != null)
			{
				mainUnderlyingNetPrice = UserDefinedMainUnderlying.GetNetPrice(atnowDate, expiryDate, UserDefinedMainUnderlying.Last);
			}

			PayoffChartData payoff = new PayoffChartData();
			payoff.XMin = xMin;
			payoff.XMax = xMax;
			payoff.AtExpiryAnalysisDate = expiryDate;
			payoff.AtNowAnalysisDate = atnowDate;
			payoff.AtMontecarloDate = montecarloDate;
			payoff.SetNumPoints(numSteps);

			if (!Suspended || calculateSuspended)
			{
				foreach (Security item in securities)
				{
					if (item == null)
					{
						continue;
					}
					if (item.IsDisposed)
					{
						continue;
					}
					PayoffChartData itemData;
					double BL = xMin;
					double BU = xMax;
					// Reference price: an option uses its UnderlyingNetPrice; a future or forward
					// uses its underlying's net price to the instrument's own expiry; an ETF uses
					// its underlying's net price to the analysis expiry; anything else uses Last.
					double underlyingNetPrice = item.Last;
					if (item is Option)
					{
						underlyingNetPrice = (item as Option).UnderlyingNetPrice;
					}
					else if (item is UnderlyingFuture && (item as UnderlyingFuture).Underlying != null)
					{
						underlyingNetPrice = (item as UnderlyingFuture).Underlying.GetNetPrice(atnowDate, (item as UnderlyingFuture).ExpiryDate, (item as UnderlyingFuture).Underlying.Last);
					}
					else if (item is UnderlyingForward && (item as UnderlyingForward).Underlying != null)
					{
						underlyingNetPrice = (item as UnderlyingForward).Underlying.GetNetPrice(atnowDate, (item as UnderlyingForward).ExpiryDate, (item as UnderlyingForward).Underlying.Last);
					}
					else if (item is UnderlyingETF && (item as UnderlyingETF).Underlying != null)
					{
						underlyingNetPrice = (item as UnderlyingETF).Underlying.GetNetPrice(atnowDate, expiryDate, (item as UnderlyingETF).Underlying.Last);
					}
					// Converts the percent offsets to absolute bounds; with a price of 50, xMin
					// -20 and xMax 30, the bounds are 50*80*0.01 = 40 and 50*130*0.01 = 65.
					BL = underlyingNetPrice * (100 + xMin) * 0.01;
					BU = underlyingNetPrice * (100 + xMax) * 0.01;

					// The dates are passed by ref, so any change the item makes to them carries
					// over to later items and to the loop's end.
					itemData = item.GetPayoffChartData(BL, BU, numSteps, ref expiryDate, ref atnowDate, ref montecarloDate, mainUnderlyingNetPrice);

					if (itemData != null)
					{
						// The item is summed into the total before its leg is currency-scaled; the
						// total is scaled once, after the loop.
						payoff.SumWith(itemData, BaseRealized);
					}
					if (itemData == null)
					{
						continue;
					}
					if (applyCurrencyConversion)
					{
						ScaleByExchangeRate(ref itemData.AtExpiry, xMin, xMax, numSteps);
					}
					// Legs are keyed by item ID, so a second security with the same ID replaces
					// the earlier leg.
					payoff.Legs.AddOrUpdate(item.ID, itemData.AtExpiry, (_, line) => itemData.AtExpiry);
				}
			}

			FillExposureFromSpline(ref payoff.AtExpiry, xMin, xMax, numSteps);

			if (applyCurrencyConversion)
			{
				ScaleByExchangeRate(ref payoff.AtExpiry, xMin, xMax, numSteps);
				ScaleByExchangeRate(ref payoff.AtNow, xMin, xMax, numSteps);
				ScaleByExchangeRate(ref payoff.AtMontecarlo, xMin, xMax, numSteps);

				// Greek curves are scaled only when the strategy is not suspended.
				if (!Suspended)
				{
					ScaleByExchangeRate(ref payoff.DeltaCurve, xMin, xMax, numSteps);
					ScaleByExchangeRate(ref payoff.GammaCurve, xMin, xMax, numSteps);
					ScaleByExchangeRate(ref payoff.ThetaCurve, xMin, xMax, numSteps);
					ScaleByExchangeRate(ref payoff.VegaCurve, xMin, xMax, numSteps);
					ScaleByExchangeRate(ref payoff.RhoCurve, xMin, xMax, numSteps);
				}
			}

			// Realized is added after scaling, so it is not currency-converted.
			payoff.AddRealizedAmount(realized);

			return payoff;
		}
		public double[] GetCurvePayoffEntryVolatility(double xMin, double xMax, int numSteps, DateTime analysisDate,
			bool showDividends = true, bool withRealized = true, TradeSelection selection = TradeSelection.ALL, bool applyCurrencyConversion = true)
		{
			if (IsDisposed)
			{
				return null;
			}
			if (numSteps < 1)
			{
				return null;
			}

			double realized = 0;
			double[] values = new double[numSteps];
			if (withRealized)
			{
				lock (simulationParameters.lockHandle)
				{
					if (simulationParameters.displayLayout != null)
					{
						realized = simulationParameters.displayLayout.UnRealizedBondRateoValue - simulationParameters.displayLayout.CachedTotal + UserDefinedRealized;
					}
				}
			}
			if (Securities == null)
			{
				return null;
			}
			List<Security> securities = new List<Security>(Securities);
			// A NaN BaseRealized means no cap; otherwise the running total is clamped to it after
			// each security is added.
			double cap = BaseRealized;
			foreach (Security item in securities)
			{
				if (item == null)
				{
					continue;
				}
				if (item.IsDisposed)
				{
					continue;
				}
				object payoff = null;
				double zvol = double.NaN;

				double xmin = xMin;
				double xmax = xMax;

				if (item.Trades != null)
					zvol = item.Trades.AverageEntryVolatility;

				// Falls back to the item's own volatility when the entry volatility is NaN,
				// infinite or not positive.
				if (double.IsNaN(zvol) || double.IsInfinity(zvol) || zvol < double.Epsilon)
				{
					payoff = item.GetCurvePayoff(xmin, xmax, numSteps, analysisDate, showDividends, selection);
				} else
				{
					payoff = item.GetCurvePayoffFixedVolatility(zvol, xmin, xmax, numSteps, analysisDate, showDividends, selection);
				}

				if (payoff is double[])
				{
					// Curves of any other length are ignored.
					if ((payoff as double[]).Length == numSteps)
					{

						if (Vector.IsHardwareAccelerated)
						{
							Vector<double>? capVector = null;
							if (!double.IsNaN(cap))
							{
								capVector = new Vector<double>(cap);
							}

							int index = 0;
							int vectorSize = Vector<double>.Count;
							Vector<double> realizedVector, resultVector, payoffVector;

							// The strict bound leaves the tail to the scalar loop; with 10 steps
							// and 4 lanes, vectors cover indexes 0–7 and the scalar loop covers 8
							// and 9.
							while (index < numSteps - vectorSize)
							{
								realizedVector = new Vector<double>(values, index);
								payoffVector = new Vector<double>(payoff as double[], index);
								resultVector = realizedVector + payoffVector;

								if (capVector.HasValue)
								{
									resultVector = Vector.Min(resultVector, capVector.Value);
								}

								resultVector.CopyTo(values, index);
								index += vectorSize;
							}
							while (index < numSteps)
							{
								values[index] += (payoff as double[])[index];
								if (!double.IsNaN(cap))
								{
									values[index] = Math.Min(values[index], cap);
								}
								index++;
							}

							// Skips the LINQ path, which would add the same payoff a second time.
							continue;
						}

						// Without hardware acceleration, each security produces a new summed
						// array.
						if (double.IsNaN(cap))
						{
							values = values.Zip((payoff as double[]), (x, y) => x + y).ToArray();
						} else
						{
							values = values.Zip((payoff as double[]), (x, y) => Math.Min(x + y, cap)).ToArray();
						}
					}
				}
			}

			FillExposureFromSpline(ref values, xMin, xMax, numSteps);

			if (applyCurrencyConversion)
			{
				ScaleByExchangeRate(ref values, xMin, xMax, numSteps);
			}
			// Realized is added after currency scaling and is not capped.
			if (withRealized)
			{
				int index = 0;
				while (index < numSteps)
				{
					values[index] += realized;
					index++;
				}
			}
			return values;
		}
	}
}
