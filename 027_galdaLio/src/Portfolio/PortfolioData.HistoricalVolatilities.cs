/*
 * Prepares the portfolio's strategies for a forward simulation and reads their underlyings'
 * volatilities. BuildTradingDates works through each strategy whose main underlying has history.
 * It generates simulated bars up to the simulation end date and replaces the real history with
 * them. It then switches the strategy to what-if mode with theoreticals enabled and removes and
 * disposes its extensions. It returns the set of simulated dates that lie beyond the real data, or
 * null when parameters are missing or a step throws. GetHistoricalVolatilities maps each
 * underlying's ID string to its historical volatility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using galdaLio.Strategies;
using beeUI;
using zalneBex;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        private HashSet<DateTime> BuildTradingDates(PortfolioSimulationParameters simulationParameters, ref frmProgress frmProgress)
        {
            HashSet<DateTime> dates = null;
            try
            {
                if (simulationParameters != null)
                {
                    // Calendar days from today to the end date, then scaled to weekdays: for
                    // example, 14 calendar days gives round(14 * 5 / 7) = 10 bars to simulate. An
                    // end date in the past gives a negative count.
                    var days = (int)Math.Round((simulationParameters.EndDate.Date - DateTime.Now.Date).TotalDays);
                    days = (int)Math.Round(days * 5d / 7d);
                    // The simulation step is one daily bar, expressed in seconds.
                    var periodicity = new PeriodicityPair(Periodicity.Daily, 1).Seconds;
                    // A set, so a date produced by several strategies is kept once.
                    dates = new HashSet<DateTime>();
                    foreach (var strategy in Strategies)
                    {
                        if (strategy.Value != null &&
                            strategy.Value.Settings != null &&
                            strategy.Value.UserDefinedMainUnderlying != null &&
                            strategy.Value.UserDefinedMainUnderlying.HistoricalData != null &&
                            strategy.Value.UserDefinedMainUnderlying.HistoricalData.Count > 0)
                        {
                            var lastBar = strategy.Value.UserDefinedMainUnderlying.HistoricalData.GetLastItem();
                            var lastDate = lastBar.Date;
                            if (lastBar == null)
                                continue;
                            var tickId = strategy.Value.UserDefinedMainUnderlying.Symbol != null ?
                                strategy.Value.UserDefinedMainUnderlying.Symbol.TickID :
                                -1;
                            // Automatic mode and unrecognised modes keep 0.5. Individual mode also
                            // falls back to 0.5 when the symbol is null or has no entry in the
                            // table.
                            double trend = .5;
                            switch (simulationParameters.TrendMode)
                            {
                                case PortfolioSimulationTrendMode.Automatic:
                                    break;
                                case PortfolioSimulationTrendMode.Single:
                                    trend = simulationParameters.SingleTrend;
                                    break;
                                case PortfolioSimulationTrendMode.Individual:
                                    if (strategy.Value.UserDefinedMainUnderlying.Symbol == null || !simulationParameters.IndividualTrend.TryGetValue(strategy.Value.UserDefinedMainUnderlying.Symbol.Identifier, out trend))
                                        trend = .5;
                                    break;
                                default:
                                    trend = .5;
                                    break;
                            }
                            var trends = Montecarlo.HistoricalDataSimulation.CreateSimulationData(strategy.Value.UserDefinedMainUnderlying.HistoricalData, days, trend, simulationParameters.VolatilityChange,
                                periodicity, tickId, true);
                            // Only dates after the last real bar count as new, and ToList
                            // materialises them before the history is replaced below.
                            foreach (var date in trends.GetList().Select(b => b.Date).Where(d => d > lastDate).ToList())
                                dates.Add(date);
                            // This overwrites the strategy's real history, so a second call would
                            // simulate on top of already simulated data.
                            strategy.Value.UserDefinedMainUnderlying.SetHistoricalData(trends, null);
                            strategy.Value.Settings.WHATIF = true;
                            strategy.Value.Settings.DisableTheoreticals = false;

                            // The extensions are copied first because RemoveExtension changes the
                            // collection being iterated. Each one is disposed only after it has
                            // been removed.
                            foreach (var extension in strategy.Value.Extensions.ToList())
                            {
                                strategy.Value.RemoveExtension(extension);
                                extension.Dispose();
                            }
                            frmProgress?.NotifyItemCompleted(strategy.Value.Name);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                // On failure the partly collected dates are discarded, but strategies processed
                // before the exception stay modified.
                dates = null;
            }
            return dates;
        }
        private Dictionary<string, double> GetHistoricalVolatilities()
        {
            var volatilityTable = new Dictionary<string, double>();
            foreach (var strategy in Strategies)
            {
                if (strategy.Value != null &&
                    strategy.Value.UserDefinedMainUnderlying != null)
                    volatilityTable[strategy.Value.UserDefinedMainUnderlying.ID.ToString()] = strategy.Value.UserDefinedMainUnderlying.HistoricalVolatility;
            }
            return volatilityTable;
        }
    }
}
