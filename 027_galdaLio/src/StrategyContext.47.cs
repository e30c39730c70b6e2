/*
 * Builds a grid of what-if analysis points for the strategy by sweeping underlying price, date,
 * volatility, rate and foreign rate. For each combination it pushes scenario values onto the live
 * securities, recalculates every position and sums payoff and greeks into one AnalysisPointData.
 * Option, future and forward parameters are captured before the sweep, and the scenario
 * volatilities and rates are added to those captured values as offsets. The main underlying
 * prices, option states and future/forward rates are written back after the loops end, so any new
 * exit added inside the sweep must still reach that restore block.
 */
using DataFeed;
using HistoricalData;
using SymbolManager.Util;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using static galdaLio.Resources.ResourcesHelper;
using zalneBex;
using System.Xml.Serialization;
using galdaLio.Analysis;
using Newtonsoft.Json;
using beeBook.Data.Trades;
using galdaLio.Portfolio;
using galdaLio.Resources;
using beeHistoricalData;
using App.Trading;

namespace galdaLio
{
	/// <summary>
	/// Contains <see cref="Security"/>, <see cref="Trades"/>, <see cref="Optimizations"/>, etc. provided values for monetary calculation.
	/// </summary>
	public partial class StrategyContext : IDisposable
	{

		#region Methods

		/// <summary>
		/// Returns one point per combination, in nested order price, date, volatility, rate,
		/// foreign rate, so the count is the product of the five range sizes. An empty list comes
		/// back when any range, the securities, the main underlying or its base price is missing or
		/// invalid, or when a range is not a non-empty List&lt;double&gt;. When cts is cancelled,
		/// the points built so far are returned. The calc flag only controls whether an exchange
		/// rate is looked up.
		/// </summary>
		private List<AnalysisPointData> GenerateAnalysisPoints(PayoffRange priceRange, PayoffRange dateRange, PayoffRange volatilityRange, PayoffRange rateRange,
								 PayoffRange foreignRateRange, CancellationTokenSource cts, Action<int, int> progress, bool calc = true)
		{
			var results = new List<AnalysisPointData>();

			if (priceRange == null || dateRange == null || volatilityRange == null || rateRange == null || foreignRateRange == null)
				return results;

			if (Securities == null)
				return results;

			var today = DateTime.Today;

			var mainUnderlying = MainUnderlying as Underlying;
			if (mainUnderlying == null)
				return results;

			// Added to every point's payoff only after the cap has been applied, so realized
			// results can push a point past the cap.
			var realizedOffset = Realized - BrokerCosts + UserDefinedRealized;
			var payoffCap = GlobalSettings.MaximumPayoff;

			// Yesterday's profit/loss price is the reference that percentage price steps and
			// per-position price rebasing are measured from.
			var basePrice = mainUnderlying.GetProfitLossPrice(ProfitLossPrice.YESTERDAY);
			if (!Util.IsValid(basePrice))
				return results;

			// The two maps hold each option's captured state and each future/forward's captured
			// rates, keyed by ID. The sweep reads them to build absolute values from offsets, and
			// the restore block reads them to put the originals back.
			var us = new ConcurrentDictionary<Guid, OptionGreeks>();
			var rs = new ConcurrentDictionary<Guid, RateParameters>();

			if (Options != null)
				foreach (var o in Options)
				{
					if (o == null || o.IsDisposed)
						continue;

					// The captured state is taken before Reset runs, so the sweep can still add
					// the option's own volatilities and rates to the scenario offsets.
					var state = OptionGreeks.Capture(o);
					us.AddOrUpdate(o.ID, state, (k, v) => state);
					OptionGreeks.Reset(o);
				}

			// The value-at-risk cap further down is used only when no non-underlying position in
			// EnumerateSecList has a negative quantity. The first short position found turns the
			// cap off and ends the scan. Zero-quantity positions and underlyings are ignored.
			var limitValueAtRisk = true;
			if (EnumerateSecList() is List<Security> positions)
				foreach (var pos in positions)
				{
					if (pos == null || pos.IsDisposed)
						continue;

					var sign = Math.Sign(pos.Quantity);
					if (sign == 0 || pos is Underlying)
						continue;

					if (sign < 0)
					{
						limitValueAtRisk = false;
						break;
					}
				}

			// Futures and forwards keep their own rates so each scenario rate can be added to
			// them. The theoretical tracker is switched on here and off again in the restore
			// block.
			foreach (var pos in Securities)
			{
				if (pos is UnderlyingFuture x)
				{
					var rate = new RateParameters { Rate = x.RiskFreeRate };
					rs.AddOrUpdate(pos.ID, rate, (k, v) => rate);
					x.SetTheoreticalTracker(true);
				}

				if (pos is UnderlyingForward f)
				{
					var rate = new RateParameters
					{
						Rate           = f.RiskFreeRate,
						ForeignRate    = f.ForeignRiskFreeRate,
						ForwardConstant = f.ForwardConstant
					};
					rs.AddOrUpdate(pos.ID, rate, (k, v) => rate);
					f.SetTheoreticalTracker(true);
				}
			}

			// The factor is applied to the absolute commitment of each point to give its value at
			// risk.
			var varFactor = ComputeVarContribution(mainUnderlying);

			var enumerableU = priceRange.GetRange();
			var enumerableT = dateRange.GetRange();
			var enumerableN = volatilityRange.GetRange();
			var enumerableS = rateRange.GetRange();
			var enumerableR = foreignRateRange.GetRange();

			if (enumerableU is not List<double> valuesU)
				return results;

			if (enumerableT is not List<double> valuesT)
				return results;

			if (enumerableN is not List<double> valuesN)
				return results;

			if (enumerableS is not List<double> valuesS)
				return results;

			if (enumerableR is not List<double> valuesR)
				return results;

			if (valuesU.Count < 1)
				return results;
			if (valuesT.Count < 1)
				return results;
			if (valuesN.Count < 1)
				return results;
			if (valuesS.Count < 1)
				return results;
			if (valuesR.Count < 1)
				return results;

			// Used only to report progress. With 5 prices and 10 dates and single values
			// elsewhere, loopCount is 50.
			var loopCount = valuesU.Count * valuesT.Count * valuesN.Count * valuesS.Count * valuesR.Count;

			// Progress is reported about 200 times in total. For 50 points, 50 / 200 is 0 in
			// integer division, so pDelta becomes 1 and every point reports. For 10,000 points,
			// pDelta is 50.
			var pDelta = Math.Max(loopCount / 200, 1);
			var sw     = new Stopwatch();
			sw.Start();

			// The live quotes are overwritten for each scenario price, so they are saved here and
			// written back after the sweep.
			var last0 = mainUnderlying.Last;
			var ask0 = mainUnderlying.Ask;
			var bid0 = mainUnderlying.Bid;

			foreach (double z in valuesU)
			{
				var price = z;
				// With a percentage range, the range value is turned into a price relative to
				// basePrice. The raw range value z is still what gets stored as the point's
				// UnderlyingPrice.
				if (priceRange.IsPercentage)
					price = Util.GetPercentValue(basePrice, price);
				var scenarioPrice = price;

				if (cts != null && cts.IsCancellationRequested)
					break;

				mainUnderlying.Last = price;
				mainUnderlying.Ask = price;
				mainUnderlying.Bid = price;

				var exchangeRate = double.NaN;
				// If the exchange mode follows this same underlying, the scenario price itself is
				// the exchange rate. Otherwise the configured current rate is used when it is
				// valid. When calc is false, no settings exist or the rate is invalid,
				// exchangeRate stays NaN.
				if (calc && GlobalSettings.ExchangeRateSettings != null)
				{
					if (GlobalSettings.ExchangeRateSettings.ExchangeMode == StrategyMonetaryExchangeMode.UNDERLYING &&
						GlobalSettings.ExchangeRateSettings.UnderlyingID == mainUnderlying.ID)
						exchangeRate = price;
					else
					{
						var currentRate = GlobalSettings.ExchangeRateSettings.CurrentExchangeRate;
						if (Util.IsValid(currentRate))
							exchangeRate = currentRate;
					}
				}

				// Each nested loop checks for cancellation at its own level. A break only leaves
				// the innermost loop, but each outer loop checks again and exits as well.
				foreach (double x in valuesT)
				{
					if (cts != null && cts.IsCancellationRequested)
						break;

					// Date range values are OLE Automation dates. Each one becomes the valuation
					// date passed to Calculate and to the payoff and price helpers.
					var d = DateTime.FromOADate(x);

					foreach (double c in valuesN)
					{
						if (cts != null && cts.IsCancellationRequested)
							break;

						foreach (double b in valuesS)
						{
							if (cts != null && cts.IsCancellationRequested)
								break;

							foreach (double e in valuesR)
							{
								if (cts != null && cts.IsCancellationRequested)
									break;

								var item = new AnalysisPointData();
								item.UnderlyingPrice = z;
								item.Maturity = x;
								item.Volatility = c;
								item.RiskFreeRate = b;
								item.ForeignRiskFreeRate = e;

								// The value-at-risk cap is summed per point over every usable
								// position. Each position's TotalAmount is added before the
								// zero-multiplier skip below, so those positions still count.
								var valueAtRiskShort = 0d;

								foreach (var pos in Securities)
								{
									if (pos == null) continue;

									if (pos.IsDisposed) continue;

									if (pos.Trades == null) continue;

									// For positions flagged this way the price is rebased with
									// their own multiplier. The variable is reset per
									// position, so later positions are not affected.
									price = scenarioPrice;
									if (pos.AnalysisPricePercent && priceRange.IsPercentage)
										price = basePrice + z * pos.AnalysisPriceMultiplier;

									valueAtRiskShort += pos.TotalAmount;

									var fu = pos as UnderlyingFuture;
									var fq = pos as UnderlyingForward;
									var o = pos as Option;

									if (o != null)
									{
										#region (Su)
										var vol       = c;
										var fixedVol  = c;
										var whatIfVol = c;
										var rf        = b;
										var fr        = e;

										// The scenario volatility c and rates b and e are offsets.
										// Each one is added to the captured option value only when
										// that value is valid; otherwise the offset alone is used.
										us.TryGetValue(o.ID, out var state);

										if (state != null)
										{
											if (Util.IsValid(state.GetVolatility()))
												vol += state.GetVolatility();
											if (Util.IsValid(state.GetFixedVolatility()))
												fixedVol += state.GetFixedVolatility();
											if (Util.IsValid(state.GetFixedWhatIfVolatility()))
												whatIfVol += state.GetFixedWhatIfVolatility();
											if (Util.IsValid(state.GetRiskFreeRate()))
												rf += state.GetRiskFreeRate();
											if (Util.IsValid(state.GetForeignRiskFreeRate()))
												fr += state.GetForeignRiskFreeRate();
										}

										// Each volatility is clamped to the range 0.2 to 1000
										// before it is assigned.
										if (vol < 0.2)
											vol = 0.2;
										if (vol > 1000)
											vol = 1000;

										if (fixedVol < 0.2)
											fixedVol = 0.2;
										if (fixedVol > 1000)
											fixedVol = 1000;

										if (whatIfVol < 0.2)
											whatIfVol = 0.2;
										if (whatIfVol > 1000)
											whatIfVol = 1000;
										#endregion

										#region (Rf)
										// The rate's magnitude is kept between 0.001 and 1000 and
										// its sign is kept. For example, 0.0005 becomes 0.001 and
										// -0.0005 becomes -0.001. A rate of exactly 0 stays 0,
										// because Math.Sign(0) is 0.
										if (Math.Abs(rf) < 0.001)
											rf = 0.001 * Math.Sign(rf);
										if (Math.Abs(rf) > 1000)
											rf = 1000 * Math.Sign(rf);

										if (Math.Abs(fr) < 0.001)
											fr = 0.001 * Math.Sign(fr);
										if (Math.Abs(fr) > 1000)
											fr = 1000 * Math.Sign(fr);
										#endregion

										o.Volatility = vol;

										// Fixed and what-if volatilities are overwritten only for
										// options whose captured value was valid, so options
										// without them are left unchanged.
										if (state != null && Util.IsValid(state.GetFixedVolatility()))
											o.FixedVolatility = fixedVol;

										if (state != null && Util.IsValid(state.GetFixedWhatIfVolatility()))
											o.FixedWhatIfVolatility = whatIfVol;

										o.RiskFreeRate = rf;
										o.ForeignRiskFreeRate = fr;
									}

									#region (F)
									// The future's rate becomes the scenario rate plus its
									// captured rate. The forward below does the same for both of
									// its rates.
									if (fu != null)
									{
										var futureRate = b;
										if (rs.TryGetValue(fu.ID, out var rr) && rr != null)
											futureRate += rr.Rate;

										fu.RiskFreeRate = futureRate;
									}
									#endregion

									#region (Fq)
									if (fq != null)
									{
										var forwardRate = b;
										var forwardForeignRate = e;
										if (rs.TryGetValue(fq.ID, out var rs1) && rs1 != null)
										{
											forwardRate += rs1.Rate;
											forwardForeignRate += rs1.ForeignRate;
										}

										fq.RiskFreeRate = forwardRate;
										fq.ForeignRiskFreeRate = forwardForeignRate;
									}
									#endregion

									// All scenario values must be assigned before this
									// recalculation, because the greek properties read below come
									// from it.
									pos.Calculate(d, false);

									var multiplier = pos.PositionMultiplier;
									// A zero multiplier would divide by zero in the payoff branch,
									// so the position adds no measures at all.
									if (Math.Abs(multiplier) < double.Epsilon)
										continue;

									/* Greeks corrections with multiplier */
									foreach (AnalysisMeasureType mo in Enum.GetValues(typeof(AnalysisMeasureType)))
										switch (mo)
										{
											case AnalysisMeasureType.PAYOFF:
												{
													// PU is the reference price for the position's
													// payoff. A future on the main underlying uses its
													// theoretical future price and a forward uses the
													// expected FX rate. An underlying uses its net price
													// from yesterday's profit/loss price, and an option
													// uses its underlying price adjusted by the
													// underlying's net price.
													var PU = price;
													if (fu != null)
													{
														if (ReferenceEquals(fu.Underlying, mainUnderlying))
															PU = fu.CalculateTheoreticalFuture(PU, fu.ExpiryDate, d,
																fu.FutureConstant, fu.MinTick, PU);
													}
													else if (fq != null)
														PU = UnderlyingForward.GetExpectedFXRate(d, fq.ExpiryDate, PU, fq.RiskFreeRate, fq.ForeignRiskFreeRate, 1d);
													else if (pos is Underlying ry)
														PU = ry.GetNetPrice(today, d, ry.GetProfitLossPrice(ProfitLossPrice.YESTERDAY));
													else if (o != null)
													{
														PU = o.UnderlyingPrice;
														if (o.Underlying != null)
															PU = o.Underlying.GetNetPrice(today, o.TradingClass, d, PU);
													}

													if (fu != null)
													{
														item.Payoff += pos.Trades.GetUnRealized_AssetCurrency(PU) * exchangeRate;
													}
													else if (fq != null)
													{
														// The forward's unrealized amount is divided by the
														// scenario price before the exchange rate is
														// applied.
														item.Payoff += pos.Trades.GetUnRealized_AssetCurrency(PU) / price * exchangeRate;
													}
													else
													{
														// The payoff is converted at the position's last
														// filled exchange rate, if one is valid, and valued
														// at the scenario exchange rate. Example: with an
														// average load price of 100, a value of 5 after
														// dividing, multiplier 10, a filled rate of 1.0 and
														// a scenario rate of 1.1, fv is 1000 and uv is 1155,
														// so the payoff gains 155.
														var value = pos.GetPayoffAt(price, d, PU, true, TradeSelection.ALL);

														value = value / multiplier;

														var transFxRate = exchangeRate;

														if (pos.Trades.Trades != null)
															if (pos.Trades.Trades.Count > 0)
															{
																var trade =
																	pos.Trades.Trades[pos.Trades.Trades.Count - 1];
																if (trade is Trade tr)
																	transFxRate = tr.FilledExchangeRate;
															}

														if (!Util.IsValid(transFxRate))
															transFxRate = exchangeRate;

														var fv = pos.AverageLoadPrice * transFxRate * multiplier;
														var uv = (pos.AverageLoadPrice + value) * multiplier * exchangeRate;
														var tv = fv - uv;

														item.Payoff += -tv;
													}
												}
												break;
											case AnalysisMeasureType.DELTA:
												{
													// In EXPECTED notional mode, delta is divided by the
													// option underlying's net price at the option's
													// expiry, and by a forward's strike, whenever those
													// values are valid.
													var p = pos.Delta * multiplier;
													if (pos.NotionalMode == NotionalMode.EXPECTED)
													{
														if (o != null && o.Underlying != null)
														{
															var v0 = o.Underlying.GetNetPrice(d,
																o.TradingClass, o.ExpiryDate, o.Underlying.GetProfitLossPrice(ProfitLossPrice.YESTERDAY));
															if (Util.IsValid(v0))
																p /= v0;
														}

														if (fq != null && Util.IsValid(fq.Strike))
															p /= fq.Strike;
													}
													// Inside this switch, continue moves to the next
													// measure type, so zero contributions are skipped
													// without any other effect.
													if (p.Equals(0))
														continue;
													item.Delta += p;
												}
												break;
											case AnalysisMeasureType.GAMMA:
												{
													var p = pos.Gamma * multiplier;
													if (p.Equals(0))
														continue;
													item.Gamma += p;
												}
												break;
											case AnalysisMeasureType.THETA:
												{
													var p = pos.Theta * multiplier;
													if (p.Equals(0))
														continue;
													item.Theta += p;
												}
												break;
											case AnalysisMeasureType.VEGA:
												{
													var p = pos.Vega * multiplier;
													if (p.Equals(0))
														continue;
													item.Vega += p;
												}
												break;
											case AnalysisMeasureType.RHO:
												{
													var p = pos.Rho * multiplier;
													if (p.Equals(0))
														continue;
													item.Rho += p;
												}
												break;
											case AnalysisMeasureType.VANNA:
												{
													var p = pos.Vanna * multiplier;
													if (p.Equals(0))
														continue;
													item.Vanna += p;
												}
												break;
											case AnalysisMeasureType.CHARM:
												{
													var p = pos.Charm * multiplier;
													if (p.Equals(0))
														continue;
													item.Charm += p;
												}
												break;
											case AnalysisMeasureType.SPEED:
												{
													var p = pos.Speed * multiplier;
													if (p.Equals(0))
														continue;
													item.Speed += p;
												}
												break;
											case AnalysisMeasureType.ZOMMA:
												{
													var p = pos.Zomma * multiplier;
													if (p.Equals(0))
														continue;
													item.Zomma += p;
												}
												break;
											case AnalysisMeasureType.COLOR:
												{
													var p = pos.ColorGreek * multiplier;
													if (p.Equals(0))
														continue;
													item.Color += p;
												}
												break;
											case AnalysisMeasureType.VETA:
												{
													var p = pos.Veta * multiplier;
													if (p.Equals(0))
														continue;
													item.Veta += p;
												}
												break;
											case AnalysisMeasureType.VOMMA:
												{
													var p = pos.Vomma * multiplier;
													if (p.Equals(0))
														continue;
													item.Vomma += p;
												}
												break;
											case AnalysisMeasureType.ULTIMA:
												{
													var p = pos.Ultima * multiplier;
													if (p.Equals(0))
														continue;
													item.Ultima += p;
												}
												break;
											case AnalysisMeasureType.TIMEVALUE:
												{
													var p = pos.TimeValue * multiplier;
													if (p.Equals(0))
														continue;
													item.TimeValue += p;
												}
												break;
											case AnalysisMeasureType.COMMITMENT:
												{
													// Commitment and the percent and notional measures
													// are summed without the position multiplier. They
													// are also not scaled by the exchange rate below.
													var p = pos.Commitment;
													if (p.Equals(0))
														continue;
													item.Commitment += p;
												}
												break;
											case AnalysisMeasureType.DELTA_PERCENT:
												{
													var p = pos.DeltaPercent;
													if (p.Equals(0))
														continue;
													item.DeltaPercent += p;
												}
												break;
											case AnalysisMeasureType.GAMMA_PERCENT:
												{
													var p = pos.GammaPercent;
													if (p.Equals(0))
														continue;
													item.GammaPercent += p;
												}
												break;
											case AnalysisMeasureType.THETA_PERCENT:
												{
													var p = pos.ThetaPercent;
													if (p.Equals(0))
														continue;
													item.ThetaPercent += p;
												}
												break;
											case AnalysisMeasureType.VEGA_PERCENT:
												{
													var p = pos.VegaPercent;
													if (p.Equals(0))
														continue;
													item.VegaPercent += p;
												}
												break;
											case AnalysisMeasureType.RHO_PERCENT:
												{
													var p = pos.RhoPercent;
													if (p.Equals(0))
														continue;
													item.RhoPercent += p;
												}
												break;
											case AnalysisMeasureType.NOTIONAL_DELTA:
												{
													var p = pos.NotionalDelta;
													if (p.Equals(0))
														continue;
													item.NotionalDelta += p;
												}
												break;
										}
								}

								// The adjustment is looked up at the scenario price and added
								// before the cap, so the cap limits it too.
								if (GlobalSettings.PayoffAdjustment != null)
									item.Payoff += GlobalSettings.PayoffAdjustment.Get(scenarioPrice);

								if (!double.IsNaN(payoffCap))
									item.Payoff = Math.Min(item.Payoff, payoffCap);

								item.ValueAtRisk = Math.Abs(item.Commitment) * varFactor;

								// When the cap is in effect, value at risk cannot exceed the
								// absolute sum of the positions' total amounts.
								if (limitValueAtRisk)
								{
									if (Math.Abs(item.ValueAtRisk) > Math.Abs(valueAtRiskShort))
										item.ValueAtRisk = Math.Abs(valueAtRiskShort);
								}

								// Only the multiplier-scaled greeks are converted to the
								// exchange-rate currency. This is skipped when no exchange rate
								// was found.
								if (!double.IsNaN(exchangeRate))
								{
									item.Charm *= exchangeRate;
									item.Color *= exchangeRate;
									item.Delta *= exchangeRate;
									item.Gamma *= exchangeRate;
									item.Rho *= exchangeRate;
									item.Speed *= exchangeRate;
									item.Theta *= exchangeRate;
									item.TimeValue *= exchangeRate;
									item.Ultima *= exchangeRate;
									item.Vanna *= exchangeRate;
									item.Vega *= exchangeRate;
									item.Veta *= exchangeRate;
									item.Vomma *= exchangeRate;
									item.Zomma *= exchangeRate;
								}

								item.Payoff += realizedOffset;

								results.Add(item);

								var n1 = results.Count;
								// Progress is raised only when events are enabled, and it reports
								// points done and the total expected.
								if ((n1 % pDelta).Equals(0) && EventsEnabled)
									progress?.Invoke(n1, loopCount);
							}
						}
					}
				}
			}

			sw.Stop();
			Logger.Iceberg.DebugFormat
				(CoreConstants.StrategyContext0001, results.Count, sw.ElapsedMilliseconds);

			#region Dispose(S)

			// The saved quotes, option states and future/forward rates are put back and the
			// trackers are switched off. This happens after a cancelled sweep as well as a
			// completed one.
			mainUnderlying.Last = last0;
			mainUnderlying.Ask = ask0;
			mainUnderlying.Bid = bid0;

			if (Options != null)
				foreach (var o in Options)
				{
					if (o == null || o.IsDisposed)
						continue;
					if (us.TryGetValue(o.ID, out var volatility0) && volatility0 != null)
						volatility0.Restore(o);
				}

			foreach (var pos in Securities)
			{
				if (pos is UnderlyingFuture x)
				{
					if (rs.TryGetValue(x.ID, out var rr) && rr != null)
						x.RiskFreeRate = rr.Rate;
					x.SetTheoreticalTracker(false);
				}

				if (pos is UnderlyingForward x1)
				{
					if (rs.TryGetValue(x1.ID, out var rr) && rr != null)
					{
						x1.RiskFreeRate = rr.Rate;
						x1.ForeignRiskFreeRate = rr.ForeignRate;
					}
					x1.SetTheoreticalTracker(false);
				}
			}

			#endregion

			return results;
		}

		#endregion
	}
}
