/*
 * Runs one recalculation pass for the strategy. It gathers the securities and stores their symbol
 * identifiers in settings, then pauses their real-time updates. It resolves the at-now and
 * at-expiry dates and refreshes the securities while holding the hedge lock. A fixed sequence of
 * steps then fills one MarketState, passed by ref from step to step. The finished state is copied
 * into PlanCache. Errors are logged and never rethrown, and real-time updates are switched back on
 * whenever the inner block was entered.
 */
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using App.Trading;
using calneVo;
using beeBaseItems.Named;
using beeHistoricalData;
using zalneBex;
using elbeRen;
using galdaLio.Analysis;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio;
using galdaLio.Resources;
using galdaLio;
using beeSettings;
using Montecarlo;
using galdaLio.WhatIf;

namespace galdaLio
{
	public partial class StrategyContext : IDisposable
	{
		public void Calculate(DateTime analysisDate, StrategyCalculationMode mode = StrategyCalculationMode.CALCULATE_NORMAL)
		{
			MarketState state = new MarketState(PlanCache);
			try
			{
				// The pending flag is handed to settings and cleared before any work, so it stays
				// cleared even if a later step throws.
				settings.PendingChanges = HasPendingChanges;
				HasPendingChanges = false;
				state.Reset();
				state.CurrencyExchangeRate = GetStrategyCurrencyExchangeRate();
				securities = CollectSecurities();
				// When no securities are collected, Symbols is set to null rather than to an empty
				// list.
				if (securities == null)
				{
					settings.Symbols = null;
				}
				else
				{
					List<string> symbols = new List<string>();
					foreach (Security item in securities)
					{
						// Null securities and securities without a symbol are skipped, so the list
						// can be shorter than the collection.
						if (item != null && item.Symbol != null)
						{
							symbols.Add(OptionBAWPut.GetIdentifier(item.Symbol, 432, 'ǟ'));
						}
					}
					settings.Symbols = symbols;
				}

				IList<Security> list = securities;
				SetRealTimeEnabled(list, false);
				try
				{
					try
					{
						DateTime analysisDate2 = AtNowAnalysisDate;
						// MinValue and MaxValue both count as unset dates and fall back to another
						// source.
						if (analysisDate2 == DateTime.MinValue || analysisDate2 == DateTime.MaxValue)
						{
							analysisDate2 = AnalysisDate;
						}

						DateTime atExpiryAnalysisDate = AtExpiryAnalysisDate;
						if (atExpiryAnalysisDate == DateTime.MinValue || atExpiryAnalysisDate == DateTime.MaxValue)
						{
							atExpiryAnalysisDate = GetPreferredAnalysisDate();
						}

						Underlying underlying = GetFirstUnderlying() as Underlying;
						if (underlying == null)
						{
							// This return still runs both finally blocks, so LastCalculatedAt is
							// updated, real-time is re-enabled and the counter is incremented.
							return;
						}

						settings.Underlying = underlying;
						state.NetPrice = underlying.GetNetPrice(analysisDate2, atExpiryAnalysisDate, underlying.GetProfitLossPrice(ProfitLossPrice.ByLatestSpotIVOrRangedSpotIV));

						// Clearing suggestions, refreshing, suggesting and auto-hedging all happen
						// under HedgeSync, so other code holding that lock never sees them
						// part-way.
						lock (settings.HedgeSync)
						{
							if (settings.AutoHedger != null)
							{
								settings.AutoHedger.ClearSuggest(securities);
							}

							state.SecuritiesRefreshed = RefreshSecuritiesInParallel(list, analysisDate2);
							if (settings.AutoHedger != null)
							{
								settings.AutoHedger.Suggest(securities);
								// The auto-hedger is given the caller's analysisDate, not the
								// resolved at-now date.
								settings.AutoHedger.AutoHedge(securities, analysisDate);
							}
						}

						RefreshTradeCount(ref state, list);
						RefreshTradeStatistics(ref state);
						BuildExpirySelections(ref state, underlying, list);
						CollectStrikes(ref state, list);
						AggregateRealizedTotals(ref state, list);
						// The stopwatch brackets only the payoff chart refresh and the scaling of
						// exposure limits.
						Stopwatch stopwatch = new Stopwatch();
						ChainSelection.TimeOperation(stopwatch, 930, 1022);
						RefreshPayoffChart(ref state, list, underlying, mode, analysisDate2, atExpiryAnalysisDate);
						ScaleExposureLimits(ref state, list, analysisDate);
						ChainSelection.TimeOperation(stopwatch, 243, 174);
						// A negative average means nothing has been recorded yet, so the first
						// duration is stored as it is.
						if (settings.AverageCalculationTime < 0.0)
						{
							settings.AverageCalculationTime = stopwatch.RealDuration();
						}
						else
						{
							settings.AverageCalculationTime = FXOptionBinaryCall.ComputeXAverage(settings.AverageCalculationTime, stopwatch.RealDuration(), 50, 504, 407);
						}

						// Bounds are applied using HasPayoffBounds as left by the earlier steps,
						// before ComputePayoffBounds runs.
						ApplyPayoffBounds(ref state, list, underlying, atExpiryAnalysisDate, settings.PayoffBoundsFactor, state.HasPayoffBounds);
						ComputePayoffBounds(ref state, list, underlying, atExpiryAnalysisDate);
						UpdateDerivedValues(ref state);
						CalculatePayoffRange(ref state, list, underlying, mode, atExpiryAnalysisDate, analysisDate2);
						if (mode == StrategyCalculationMode.CALCULATE_FAST)
						{
							// Fast mode stops here, so PlanCache is not updated and
							// RecalculationRequested is not cleared.
							return;
						}

						CalculateProbability(ref state);
						CalculateRiskMetrics(ref state, analysisDate);
						ComputeAnnualizedReturns(ref state, list, analysisDate2);
						ComputeExposure(ref state, underlying, analysisDate, state.NetPrice);
						RecalculateExposures(ref state, list, underlying);
						ComputeRiskMetrics(ref state, list, underlying, analysisDate2);
						AccumulatePortfolioRisk(ref state, list, analysisDate2, atExpiryAnalysisDate);
						RefreshPositionMetrics(ref state, underlying, analysisDate, atExpiryAnalysisDate);
						UpdateHistory(ref state, analysisDate);
						CacheOptionVolatilities(list);

						lock (settings.PlanSync)
						{
							if (PlanCache != null)
							{
								PlanCache.CopyFrom(state);
							}
						}

						// The field is read once into a local, so the null check and the call use
						// the same reference.
						GammaScalping gammaScalping = scalping;
						if (gammaScalping != null)
						{
							gammaScalping.Calculate();
						}

						settings.RecalculationRequested = false;
						if (mode != StrategyCalculationMode.CALCULATE_FAST)
						{
							ExecuteExtensions(analysisDate);
						}
					}
					catch (Exception x)
					{
						Logger.Iceberg.Error(x);
					}
				}
				finally
				{
					LastCalculatedAt = DateTime.Now;
					SetRealTimeEnabled(list, true);
				}
			}
			catch (Exception ex)
			{
				// Catches failures from before the inner try, such as collecting securities or
				// reading the exchange rate.
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				// Runs on every call, including early returns and failures.
				CalculationCount.Increment();
			}
		}
	}
}
