/*
 * Rolls per-security figures for the current set of underlyings and options up into a payoff
 * snapshot, and rebuilds the option volatility map used by the simulation parameters. Both methods
 * walk the same kind of list, skip null or disposed entries, split values by whether an entry is
 * an Underlying (spot side) or anything else (hedge side), and log rather than rethrow exceptions.
 */
using zalneBex;
using galdaLio.Options;
using galdaLio.Underlyings;
using Loader;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        #region Methods

        /// <summary>
        /// Sums realized values, broker costs and Greeks over the list into local totals, then
        /// writes them onto equities and its Spot and Hedge properties. If the list is null, every
        /// total stays zero and the simulated equities become the negated realized equity.
        /// </summary>
        private void AccumulateTotals(ref PayoffState equities, IList<Security> underuyings)
        {
            // Exceptions are logged, so an exception part-way through the writes leaves equities
            // partly updated.
            try
            {
                if (equities == null)
                {
                    return;
                }

                // Each running total starts at zero so that every call fully replaces the previous
                // snapshot instead of adding to it.
                double totalUnrealized = 0, totalTheorectical = 0,
                            groupedOptionUnrealized = 0, groupedOptionTheorectical = 0, groupedUnderlyingTheorectical = 0, groupedUnderlyingUnrealized = 0,
                            brokerCosts = 0, optionBrokerCosts = 0, underlyingBrokerCosts = 0,
                            totalUnrealized_AssetCurrency = 0, totalTheorectical_AssetCurrency = 0,
                            groupedOptionUnrealized_AssetCurrency = 0, groupedOptionTheorectical_AssetCurrency = 0, groupedUnderlyingTheorectical_AssetCurrency = 0, groupedUnderlyingUnrealized_AssetCurrency = 0,
                            simulatedDelta = 0, simulatedGamma = 0, simulatedRho = 0, simulatedVega = 0, simulatedTheta = 0,
                            simulatedDelta_AssetCurrency = 0, simulatedGamma_AssetCurrency = 0, simulatedRho_AssetCurrency = 0, simulatedVega_AssetCurrency = 0, simulatedTheta_AssetCurrency = 0;

                if (underuyings != null)
                {
                    foreach (var item in underuyings)
                    {
                        if (item == null || item.IsDisposed) continue;

                        var theo = item.Realized_AssetCurrency;
                        totalUnrealized += theo;
                        if (item is Underlying)
                        {
                            groupedUnderlyingUnrealized += theo;
                        }
                        else
                        {
                            groupedOptionUnrealized += theo;
                        }

                        theo = item.Realized;
                        totalUnrealized_AssetCurrency += theo;
                        if (item is Underlying)
                        {
                            groupedUnderlyingUnrealized_AssetCurrency += theo;
                        }
                        else
                        {
                            groupedOptionUnrealized_AssetCurrency += theo;
                        }

                        // Broker costs are split only by type; any entry that is not an
                        // Underlying, options included, counts toward the hedge side.
                        var converted = item.TotalBrokerCosts;
                        brokerCosts += converted;
                        if (item is Underlying)
                        {
                            underlyingBrokerCosts += converted;
                        }
                        else
                        {
                            optionBrokerCosts += converted;
                        }

                        // The Greeks are summed across all entries with no spot or hedge split.
                        simulatedDelta += item.RealizedDelta;
                        simulatedTheta += item.RealizedTheta;

                        simulatedVega += item.RealizedVega;
                        simulatedRho += item.RealizedRho;

                        simulatedGamma += item.RealizedGamma;
                        simulatedDelta_AssetCurrency += item.RealizedDelta_AssetCurrency;

                        simulatedTheta_AssetCurrency += item.RealizedTheta_AssetCurrency;
                        simulatedVega_AssetCurrency += item.RealizedVega_AssetCurrency;

                        simulatedRho_AssetCurrency += item.RealizedRho_AssetCurrency;
                        simulatedGamma_AssetCurrency += item.RealizedGamma_AssetCurrency;
                    }
                }

                equities.BrokerCosts = brokerCosts;
                equities.SpotProperties.BrokerCosts = underlyingBrokerCosts;
                equities.HedgeProperties.BrokerCosts = optionBrokerCosts;

                // Realized equity is subtracted to give the simulated part alone: with an
                // underlying at 10 and an option at 5 from Realized_AssetCurrency, and
                // RealizedEquity_AssetCurrency at 3, this gives 15 - 3 = 12.
                equities.SimulatedUnderlyingEquity_AssetCurrency = totalUnrealized - RealizedEquity_AssetCurrency;
                equities.SpotProperties.Realized_AssetCurrency = groupedUnderlyingUnrealized;
                equities.HedgeProperties.Realized_AssetCurrency = groupedOptionUnrealized;

                equities.SpotProperties.Realized = groupedUnderlyingUnrealized_AssetCurrency;
                equities.HedgeProperties.Realized = groupedOptionUnrealized_AssetCurrency;
                equities.SimulatedUnderlyingEquity = totalUnrealized_AssetCurrency - RealizedEquity;

                equities.SimulatedDelta = simulatedDelta;
                equities.SimulatedTheta = simulatedTheta;

                equities.SimulatedVega = simulatedVega;
                equities.SimulatedRho = simulatedRho;
                equities.SimulatedGamma = simulatedGamma;

                equities.SimulatedDelta_AssetCurrency = simulatedDelta_AssetCurrency;
                equities.SimulatedTheta_AssetCurrency = simulatedTheta_AssetCurrency;
                equities.SimulatedVega_AssetCurrency = simulatedVega_AssetCurrency;

                equities.SimulatedRho_AssetCurrency = simulatedRho_AssetCurrency;
                equities.SimulatedGamma_AssetCurrency = simulatedGamma_AssetCurrency;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Builds a new option-to-volatility map from the list and swaps it into the simulation
        /// parameters in one assignment.
        /// </summary>
        private void CacheOptionVolatilities(IList<Security> underuyings)
        {
            try
            {
                // A fresh dictionary on every call means options absent from the current list drop
                // out of the map.
                var dict = new ConcurrentDictionary<Option, double>();
                if (underuyings != null)
                {
                    foreach (var item in underuyings)
                    {
                        if (item == null || item.IsDisposed) continue;

                        // Only Option entries are cached; underlyings are skipped.
                        if (!(item is Option option))
                        {
                            continue;
                        }

                        var vol = new OptionValueProvider
                        {
                            Result = option.Volatility
                        };
                        // The first sighting of an option stores its volatility directly; if the
                        // same option appears again, the update delegate on the provider decides
                        // the stored value.
                        dict.AddOrUpdate(option, vol.Result, vol.GetOptionValue);
                    }
                }
                // Runs even when the list is null, which installs an empty map; after an exception
                // the previous map stays in place.
                simulationParameters.optionPrices = dict;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        #endregion


    }
}
