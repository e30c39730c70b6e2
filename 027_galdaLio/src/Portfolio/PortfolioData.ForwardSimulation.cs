/*
 * Makes an independent copy of a portfolio by serializing it and loading it back, and runs a
 * forward simulation behind a progress dialog. CreateCopy swaps in a re-keyed strategy dictionary
 * only while saving, then restores the original. It then loads the saved bytes as a new portfolio
 * with a fresh ID and copies underlying data across from the matching original strategies.
 * RunForwardSimulation stores the parameters, clears history, opens progress reporting on the main
 * form's thread, builds the simulation dates and hands them to CalculateStrategies.
 */
#region Using

using galdaLio.Strategies;
using beeUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.IO;


using galdaLio;
using zalneBex;


using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using System.Runtime.InteropServices;

using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Schema;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Analysis;
using galdaLio.Underlyings;
using System.Runtime.CompilerServices;
using galdaLio.Resources;
using galdaLio.Hedging;
using galdaLio.WhatIf;
using galdaLio;
using galdaLio;
using elbeRen;

#endregion

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Exceptions are logged rather than thrown; null comes back when saving yields no bytes,
        /// loading fails, or an exception occurs before loading finishes.
        /// </summary>
        public PortfolioData CreateCopy()
        {
            PortfolioData portfolio_data = null;
            try
            {
                ConcurrentDictionary<string, StrategyContext> strategies_copy = new ConcurrentDictionary<string, StrategyContext>();
                foreach (var keyValue in Strategies)
                {
                    // GetTempFileName creates an empty file and returns a unique path, so every
                    // strategy gets a distinct key whatever its original key was; the file itself
                    // is deleted at once.
                    string key = Path.GetTempFileName();
                    if (File.Exists(key))
                    {
                        File.Delete(key);
                    }
                    // Because each key is new, this always adds, and the update delegate never
                    // changes an entry.
                    strategies_copy.AddOrUpdate(key, keyValue.Value, (existing_key, existing_value) => existing_value);
                }
                ConcurrentDictionary<string, StrategyContext> old_Data = this.Strategies;
                List<byte> data = null;
                try
                {
                    // The swap sits inside try so that the finally block restores the real
                    // dictionary even if SaveToStream throws.
                    this.Strategies = strategies_copy;
                    data = this.SaveToStream(new HashSet<string>());
                }
                finally
                {
                    this.Strategies = old_Data;
                    // Removes any file that may exist at the temporary paths after saving.
                    foreach (var keyValue in strategies_copy)
                    {
                        if (File.Exists(keyValue.Key))
                        {
                            File.Delete(keyValue.Key);
                        }
                    }
                }
                if (data == null)
                {
                    return null;
                }
                if (data.Count < 1)
                {
                    return null;
                }
                portfolio_data = LoadFromStream(data, true, DateTime.Now.AddSeconds(2));
                if (portfolio_data == null)
                {
                    return portfolio_data;
                }
                // A new Guid keeps the copy from sharing the source portfolio's identity.
                portfolio_data.ID = Guid.NewGuid();
                // Snapshot of the restored original strategies, searched once for each loaded
                // strategy.
                Dictionary<string, StrategyContext> old_Strategies = new Dictionary<string, StrategyContext>(this.Strategies);
                foreach (var value in portfolio_data.Strategies)
                {
                    StrategyIdentityMatcher matcher = new StrategyIdentityMatcher();
                    matcher.Context = value.Value;
                    if (matcher.Context == null)
                    {
                        continue;
                    }
                    // Takes the first original strategy the matcher considers the same; loaded
                    // strategies with no match keep their deserialized data.
                    StrategyContext strategy_context = old_Strategies.Select(old_context => old_context.Value).Where(matcher.IsSameStrategy).FirstOrDefault();
                    if (strategy_context == null)
                    {
                        continue;
                    }
                    matcher.Context.CopyUnderlyingData(strategy_context, true);
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            return portfolio_data;
        }
        public void RunForwardSimulation(PortfolioSimulationParameters parameters)
        {
            ProgressDialogLauncher launcher = new ProgressDialogLauncher();
            // A null argument returns before any portfolio state is changed.
            if (parameters == null)
            {
                return;
            }
            SimulationParameters = parameters;
            HistoryData.Clear();
            // Progress starts as null so the finally block closes a dialog only if one was opened.
            launcher.Progress = null;
            try
            {
                Form main_form = FXOptionTouchCallWindow.GetMainForm(570, 'ɣ');
                if (main_form != null)
                {
                    // Invoke runs ShowProgress synchronously on the UI thread, so
                    // launcher.Progress is set before the setup calls below use it.
                    main_form.Invoke(new MethodInvoker(launcher.ShowProgress));
                    SecurityTypeProperties.ReportSetup(launcher.Progress, Strategies.Count, 636, 'Ƚ');
                    PayoffHighlightElement.ShowProgressForm(launcher.Progress, 668, 700);
                    DownloadData.ႭႰ(launcher.Progress, 340, 274);
                }

                // The dates stay null unless the mode is Correlated.
                HashSet<DateTime> dates = null;
                Dictionary<string, double> volatilities = GetHistoricalVolatilities();
                if (parameters.Mode == PortfolioSimulationMode.Correlated)
                {
                    dates = BuildTradingDates(parameters, ref launcher.Progress);
                }
                else if (parameters.Mode == PortfolioSimulationMode.Correlated)
                {
                    dates = CollectSimulationDates(parameters, ref launcher.Progress);
                }
                // The volatilities are passed by reference, so CalculateStrategies may replace the
                // dictionary fetched above.
                CalculateStrategies(parameters.VolatilityChange, dates, ref launcher.Progress, ref volatilities);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                if (launcher.Progress != null)
                {
                    launcher.Progress.Close();
                }
            }
        }
    }
}
