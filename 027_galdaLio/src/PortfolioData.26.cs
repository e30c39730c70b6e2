/*
 * Prepares the portfolio's strategies for a what-if simulation and reads data about their main
 * underlyings. CollectTradeDates replaces each usable strategy's historical bars with a modified
 * series that runs from today to the simulation end date. Each series trends by a single fraction,
 * a per-symbol fraction or a default. The method returns the union of the generated bar times that
 * fall after that strategy's first original bar. It also switches each strategy into what-if mode,
 * removes and disposes its extensions, and reports progress. GetHistoricalVolatilities maps each
 * underlying ID to its historical volatility.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;


using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

using galdaLio.WhatIf;
using BeeInterfaces;
using galdaLio.Underlyings;
using EasyScript;
using DataFeed;
using System.Windows.Forms;
using galdaLio;


namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Returns null when ps is null or when any exception is thrown, which is logged. A
        /// strategy is skipped if its context, settings, main underlying or bars are missing, and
        /// frmProgress may be null.
        /// </summary>
        private HashSet<DateTime> CollectTradeDates(PortfolioSimulationParameters ps, ref beeUI.frmProgress frmProgress)
        {
            try
            {
                if (ps == null)
                    return null;

                TimeSpan tsFullPeriod = ps.EndDate.Date.Subtract(DateTime.UtcNow.Date);
                int nrOfSteps = (int)tsFullPeriod.TotalDays;
                // Scales calendar days to roughly weekdays, so 70 days until EndDate gives 70 * 5
                // / 7 = 50 steps; an EndDate before today makes this negative.
                nrOfSteps = (int)(nrOfSteps * 5.0 / 7.0);

                var m = new DataFeed.PeriodicityPair(Periodicity.Minute10,1);

                HashSet<DateTime> dateRange = new HashSet<DateTime>();

                foreach (var c in this.strategyContexts)
                {
                    if (c.Value == null) continue;
                    if (c.Value.Settings == null) continue;
                    if (c.Value.UserDefinedMainUnderlying == null) continue;
                    if (c.Value.UserDefinedMainUnderlying.HistoricalData == null) continue;
                    if (c.Value.UserDefinedMainUnderlying.HistoricalData.Count < 1) continue;

                    object bsp = c.Value.UserDefinedMainUnderlying.HistoricalData.First();
                    // The first bar is read before the data is replaced, so its time marks where
                    // the generated dates start to count.
                    if (!(bsp is DataFeed.BarInterface referenceBar)) continue;
                    DateTime referenceDate = referenceBar.DT;

                    // Without a symbol, -1 is passed as the step.
                    int step = -1;
                    if (c.Value.UserDefinedMainUnderlying.Symbol != null)
                       step = c.Value.UserDefinedMainUnderlying.Symbol.TickID;

                    var stepFracture = 0.5;

                    // Modes other than Single and Individual keep the 0.5 fraction.
                    switch (ps.TrendMode)
                    {
                        case galdaLio.PortfolioSimulationTrendMode.Single:
                            stepFracture = ps.SingleTrend;
                            break;
                        case galdaLio.PortfolioSimulationTrendMode.Individual:

                            // An underlying without a symbol uses the fallback trend.
                            if (c.Value.UserDefinedMainUnderlying.Symbol == null || !ps.IndividualTrend.TryGetValue(c.Value.UserDefinedMainUnderlying.Symbol.Symbol, out stepFracture))
                                stepFracture = 0.5;

                            break;
                        default:

                            stepFracture = 0.5;

                            break;
                    }

                    var data_series = c.Value.UserDefinedMainUnderlying.HistoricalData.GetModifiedBarSerie
                        (nrOfSteps, stepFracture, ps.VolatilityChange, m, step, make_sense: true);

                    // Only generated times strictly after the reference bar are kept, and the
                    // HashSet merges times shared by several strategies.
                    var all_dates = data_series.GetList().Select(a=>a.DT).Where(dt=>dt>referenceDate).ToList();

                    foreach (var d in all_dates)
                    {
                        dateRange.Add(d);
                    }

                    // After this, every later read of HistoricalData, including a repeat of this
                    // method, sees the modified series.
                    c.Value.UserDefinedMainUnderlying.SetHistoricalData(data_series, null);

                    c.Value.Settings.WHATIF = true;

                    c.Value.Settings.DisableTheoreticals = false;

                    // cleanups for use of multiple times
                    foreach (var ext in c.Value.Extensions.ToList())
                    {
                        // The loop walks a ToList copy, so removing extensions here does not
                        // change the collection being enumerated.
                        c.Value.RemoveExtension(ext as StrategyExtension);

                        // for next time to use this must be recreated
                        (ext as StrategyExtension).Dispose();
                    }

                    if (frmProgress != null)
                        frmProgress.NotifyItemCompleted(c.Value.Name);
                }

                return dateRange;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }

            return null;
        }


        /// <summary>
        /// Null contexts and null underlyings are skipped, so an empty strategy set gives an empty
        /// dictionary.
        /// </summary>
        private Dictionary<string, double> GetHistoricalVolatilities()
        {
            var result = new Dictionary<string, double>();

            foreach (var c in this.strategyContexts)
            {
                if (c.Value == null) continue;
                if (c.Value.UserDefinedMainUnderlying == null) continue;
                // Keyed by the underlying ID, so two strategies on the same underlying share one
                // entry.
                result[c.Value.UserDefinedMainUnderlying.ID.ToString()] = c.Value.UserDefinedMainUnderlying.HistoricalVolatility;
            }

            return result;
        }
    }
}
