/*
 * Rebuilds two parts of a MarketState from the securities passed in. BuildExpirySelections
 * collects the distinct trading-class and expiry pairs of open positions, sorts them into
 * ExpirySelections and ParitySelections, and flags whether options span several expiries.
 * AggregateRealizedTotals sums realized values, broker costs and realized Greeks into overall,
 * underlying and derivative totals. Each method writes straight into the state, then logs and
 * swallows any exception, so a failure leaves whatever had been written before it.
 */
using beeBook;
using beeBook.Resources;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using galdaLio.Analysis;
using galdaLio.Portfolio;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio;
using App.Trading;
using elbeRen;
using zalneBex;
using galdaLio.WhatIf;
using beeTheoreticals;

namespace galdaLio
{
	public partial class StrategyContext : IDisposable
	{
		/// <summary>
		/// Pairs are gathered in HashSets first, so a pair held by several securities appears once;
		/// they are then copied into the state lists and sorted.
		/// </summary>
		private void BuildExpirySelections(ref MarketState state, Underlying underlying, IList<Security> securities)
		{
			try
			{
				if (state != null && state.ExpirySelections != null)
				{
					// Clearing first means a null or empty securities list leaves ExpirySelections
					// empty, ParitySelections is emptied further down, and HasMultipleExpiries
					// ends up false.
					state.ExpirySelections.Clear();
					HashSet<DateTime> optionExpiries = new HashSet<DateTime>();
					HashSet<OptionChainTradingClassExpirySelection> selections = new HashSet<OptionChainTradingClassExpirySelection>();
					// Maps each option symbol's trading class to its expiries; the int is only a
					// placeholder, because AddOrUpdate keeps the existing entry, so each inner
					// dictionary acts as a set of expiries.
					ConcurrentDictionary<string, ConcurrentDictionary<DateTime, int>> expiriesByClass = new ConcurrentDictionary<string, ConcurrentDictionary<DateTime, int>>();
					if (securities != null)
					{
						foreach (Security security in securities)
						{
							// Only live options with enabled trades count, and only when the value
							// PersistentTradeList.TransformValue returns for the quantity exceeds
							// double.Epsilon, so zero or negative results are skipped.
							if (security is Option option && !option.IsDisposed && option.Trades != null && !option.Trades.Disabled && PersistentTradeList.TransformValue(option.Quantity, 854, '\u031B') > double.Epsilon)
							{
								optionExpiries.Add(option.ExpiryDate);
								// ExpirySelections keys on option.TradingClass, while the parity
								// map below keys on option.Symbol.TradingClass and leaves out
								// options whose symbol or symbol class is null.
								selections.Add(new OptionChainTradingClassExpirySelection(option.TradingClass, option.ExpiryDate));
								if (option.Symbol?.TradingClass != null)
									expiriesByClass.AddOrUpdate(option.Symbol.TradingClass, new ConcurrentDictionary<DateTime, int>(), (string key, ConcurrentDictionary<DateTime, int> existing) => existing).AddOrUpdate(option.ExpiryDate, 1, (DateTime key, int existing) => existing);
							}
							// Futures feed only ExpirySelections, never the parity pairs or
							// optionExpiries, and only when Resources.Trade.Differs reports the
							// expiry apart from both DateTime.MinValue and DateTime.MaxValue.
							if (security is UnderlyingFuture future && !future.IsDisposed && future.Trades != null && !future.Trades.Disabled
								&& Resources.Trade.Differs(future.ExpiryDate, DateTime.MinValue, '6', 3) && Resources.Trade.Differs(future.ExpiryDate, DateTime.MaxValue, 'ϒ', 999))
							{
								DateTime futureExpiry = future.ExpiryDate;
								// A further guard needs the year from GetYear to be after 1970 and
								// the transformed quantity to exceed double.Epsilon.
								if (OptionBinomialAmericanCall.GetYear(ref futureExpiry, 'δ', 'Ϻ') > 1970 && PersistentTradeList.TransformValue(future.Quantity, 760, 'ʵ') > double.Epsilon)
								{
									selections.Add(new OptionChainTradingClassExpirySelection(future.Symbol?.TradingClass, future.ExpiryDate));
								}
							}
							// Forwards pass the same checks as futures and likewise feed only
							// ExpirySelections.
							if (security is UnderlyingForward forward && !forward.IsDisposed && forward.Trades != null && !forward.Trades.Disabled
								&& Resources.Trade.Differs(forward.ExpiryDate, DateTime.MinValue, 'Ȋ', 575)
								&& Resources.Trade.Differs(forward.ExpiryDate, DateTime.MaxValue, 'ͳ', 838))
							{
								DateTime forwardExpiry = forward.ExpiryDate;
								if (OptionBinomialAmericanCall.GetYear(ref forwardExpiry, 'Ɔ', 'ǈ') > 1970 && PersistentTradeList.TransformValue(forward.Quantity, 591, 'Ȃ') > double.Epsilon)
								{
									selections.Add(new OptionChainTradingClassExpirySelection(forward.Symbol?.TradingClass, forward.ExpiryDate));
								}
							}
						}
					}
					foreach (OptionChainTradingClassExpirySelection selection in selections)
					{
						state.ExpirySelections.Add(selection);
					}
					state.ExpirySelections.Sort();
					HashSet<OptionChainTradingClassExpirySelection> optionSelections = new HashSet<OptionChainTradingClassExpirySelection>();
					foreach (KeyValuePair<string, ConcurrentDictionary<DateTime, int>> entry in expiriesByClass)
					{
						// Classes with no expiries are skipped; each inner dictionary created
						// above already gets one entry in the same call.
						if (entry.Value == null || entry.Value.Count < 1)
						{
							continue;
						}
						foreach (KeyValuePair<DateTime, int> expiry in entry.Value)
						{
							optionSelections.Add(new OptionChainTradingClassExpirySelection(entry.Key, expiry.Key));
						}
					}
					// ParitySelections is cleared here and rebuilt from the current pairs before
					// sorting.
					state.ParitySelections.Clear();
					foreach (OptionChainTradingClassExpirySelection selection in optionSelections)
					{
						state.ParitySelections.Add(selection);
					}
					state.ParitySelections.Sort();
					// The sorted parity pairs go to the underlying's put-call parity object only
					// in PUT_CALL_PARITY moneyness mode; a null from GetPutCallParity skips the
					// call.
					if (settings.StrategySettings != null && settings.StrategySettings.MoneynessMode == StrategyMoneynessMode.PUT_CALL_PARITY && underlying != null)
					{
						underlying.GetPutCallParity()?.AddSelections(state.ParitySelections);
					}
					// Counts distinct option dates across all classes, so options on one date in
					// two classes give a count of one and false.
					state.HasMultipleExpiries = optionExpiries.Count > 1;
				}
			}
			catch (Exception exception)
			{
				Logger.Iceberg.Error(exception);
			}
		}

		private void AggregateRealizedTotals(ref MarketState state, IList<Security> securities)
		{
			try
			{
				if (state != null)
				{
					double realizedAssetCurrency = 0.0;
					double realized = 0.0;
					double underlyingRealizedAssetCurrency = 0.0;
					double derivativeRealizedAssetCurrency = 0.0;
					double underlyingRealized = 0.0;
					double derivativeRealized = 0.0;
					double brokerCosts = 0.0;
					double underlyingBrokerCosts = 0.0;
					double derivativeBrokerCosts = 0.0;
					double deltaAssetCurrency = 0.0;
					double thetaAssetCurrency = 0.0;
					double vegaAssetCurrency = 0.0;
					double rhoAssetCurrency = 0.0;
					double gammaAssetCurrency = 0.0;
					double delta = 0.0;
					double theta = 0.0;
					double vega = 0.0;
					double rho = 0.0;
					double gamma = 0.0;
					if (securities != null)
					{
						foreach (Security security in securities)
						{
							// Null or disposed securities add nothing; with no securities every
							// total is written as zero.
							if (security == null || security.IsDisposed)
							{
								continue;
							}
							// Each security falls into exactly one bucket, Underlying instances
							// into UnderlyingTotals and all others into DerivativeTotals, so the
							// two parts add up to the overall sums.
							bool isUnderlying = security is Underlying;
							double value = security.Realized_AssetCurrency;
							realizedAssetCurrency += value;
							if (isUnderlying)
							{
								underlyingRealizedAssetCurrency += value;
							}
							else
							{
								derivativeRealizedAssetCurrency += value;
							}
							value = security.Realized;
							realized += value;
							if (isUnderlying)
							{
								underlyingRealized += value;
							}
							else
							{
								derivativeRealized += value;
							}
							double costs = security.TotalBrokerCosts;
							brokerCosts += costs;
							if (isUnderlying)
							{
								underlyingBrokerCosts += costs;
							}
							else
							{
								derivativeBrokerCosts += costs;
							}
							// Realized Greeks are summed only overall, not split into underlying
							// and derivative parts.
							deltaAssetCurrency += security.RealizedDelta_AssetCurrency;
							thetaAssetCurrency += security.RealizedTheta_AssetCurrency;
							vegaAssetCurrency += security.RealizedVega_AssetCurrency;
							rhoAssetCurrency += security.RealizedRho_AssetCurrency;
							gammaAssetCurrency += security.RealizedGamma_AssetCurrency;
							delta += security.RealizedDelta;
							theta += security.RealizedTheta;
							vega += security.RealizedVega;
							rho += security.RealizedRho;
							gamma += security.RealizedGamma;
						}
					}
					state.TotalBrokerCosts = brokerCosts;
					state.UnderlyingTotals.BrokerCosts = underlyingBrokerCosts;
					state.DerivativeTotals.BrokerCosts = derivativeBrokerCosts;
					// The summed realized value minus the context's RealizedEquity_AssetCurrency:
					// an underlying at 100 and an option at 50 against a realized equity of 120
					// gives 30.
					state.RealizedDifference_AssetCurrency = realizedAssetCurrency - RealizedEquity_AssetCurrency;
					state.UnderlyingTotals.Realized_AssetCurrency = underlyingRealizedAssetCurrency;
					state.DerivativeTotals.Realized_AssetCurrency = derivativeRealizedAssetCurrency;
					// The same subtraction for the Realized values, taken against RealizedEquity.
					state.RealizedDifference = realized - RealizedEquity;
					state.UnderlyingTotals.Realized = underlyingRealized;
					state.DerivativeTotals.Realized = derivativeRealized;
					state.RealizedDelta_AssetCurrency = deltaAssetCurrency;
					state.RealizedTheta_AssetCurrency = thetaAssetCurrency;
					state.RealizedVega_AssetCurrency = vegaAssetCurrency;
					state.RealizedRho_AssetCurrency = rhoAssetCurrency;
					state.RealizedGamma_AssetCurrency = gammaAssetCurrency;
					state.RealizedDelta = delta;
					state.RealizedTheta = theta;
					state.RealizedVega = vega;
					state.RealizedRho = rho;
					state.RealizedGamma = gamma;
				}
			}
			catch (Exception ex) { OptionBinomialAmericanCall.GetLogger('Ƞ', 'Ȟ').Error(ex); }
		}
	}
}
