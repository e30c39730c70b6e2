/*
 * Decides when a scheduled brief is due and then runs it. ShouldRun matches the configured
 * weekday, hour and minute and records the date it fired, so the same brief does not start twice
 * on one date. Run walks the brief's symbols one by one. For each symbol, RunForSymbol either
 * acquires the full option chain with Black-Scholes greeks, or downloads 500 daily bars and saves
 * them to that symbol's SQLite database inside a transaction. Collection steps are retried up to
 * five times with a 30-second wait between tries, and the brief is generated only when no
 * processed symbol reports failure.
 */
using DataFeed;
using HistoricalData;
using OpenInterest;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Runtime.CompilerServices;
using Theoreticals = beeTheoreticals.TheoreticalsModule;
using System.Diagnostics;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using zalneBex;
using elbeRen;

namespace IxroLio.Search.Engine.AutoBrief
{
    public partial class Runner
    {
        /// <summary>
        /// Keyed by the brief instance itself, so a stored run date lives only as long as that
        /// object; the values are boxed DateTime dates.
        /// </summary>
        private static readonly ConditionalWeakTable<AutoBriefData, object> lastRunDates = new ConditionalWeakTable<AutoBriefData, object>();
        public static bool ShouldRun(AutoBriefData data)
        {
            if (data == null) return false;

            var now = DateTime.Now;
            var today = now.DayOfWeek;

            // LastRunDay is stamped only after every check passes, together with the calendar date,
            // so a brief runs at most once per date; a week later the same DayOfWeek no longer blocks it.
            if (data.LastRunDay == today && lastRunDates.TryGetValue(data, out var lastRunDate) && (DateTime)lastRunDate == now.Date) return false;

            if (data.DaysOfWeek == null) return false;

            // Zero, MinValue and MaxValue are treated as no time set, so a brief scheduled for
            // exactly 00:00 never fires.
            if (data.TimeOfDay == TimeSpan.Zero || data.TimeOfDay == TimeSpan.MinValue || data.TimeOfDay == TimeSpan.MaxValue) return false;

            if (data.Symbols == null || data.Symbols.Count < 1) return false;

            if (!data.DaysOfWeek.Contains(today)) return false;

            // Matching is to the minute, with seconds ignored: a TimeOfDay of 14:30 is due at any
            // moment from 14:30:00 to 14:30:59, and the stamp below blocks a second start within
            // that window.
            if (data.TimeOfDay.Hours != now.Hour) return false;
            if (data.TimeOfDay.Minutes != now.Minute) return false;

            data.LastRunDay = today;
            // ConditionalWeakTable.Add throws if the key already exists, so the old date is
            // removed first.
            lastRunDates.Remove(data);
            lastRunDates.Add(data, now.Date);
            return true;
        }

        /// <summary>
        /// Returns true only when every processed symbol succeeded and the brief was then
        /// generated; a cancelled run, a failed wait or any exception returns false.
        /// </summary>
        public static bool Run(AutoBriefData data, CancellationTokenSource ctsCancel)
        {
            if (data == null) return false;
            if (data.Symbols == null || data.Symbols.Count < 1) return false;

            try
            {
                var f = default(zalneBex.Logger);
                bool result = true;
                int symbolIterator = 0;

                f = zalneBex.Logger.Iceberg.CreateChildLogger("Runner");

                f?.Debug("AutoBriefModule.Runner.Run");

                while (symbolIterator < data.Symbols.Count)
                {
                    try
                    {
                        if (ctsCancel != null && ctsCancel.IsCancellationRequested) return false;

                        // The first symbol starts at once; each later one first waits up to 30000
                        // ms, and a false from that wait ends the whole run with false.
                        if (symbolIterator != 0 && !WaitForMarketData(ctsCancel, 30000)) return false;

                        var symbolContainer = data.Symbols[symbolIterator];

                        // Entries of another type, or with a null Symbol, are skipped without
                        // changing the result; the finally block still advances the index, so
                        // continue cannot loop forever.
                        if (!(symbolContainer is AutoBriefData.AutoBriefSymbol)) continue;

                        var symbol = (symbolContainer as AutoBriefData.AutoBriefSymbol).Symbol;

                        if (symbol == null) continue;

                        f?.InfoFormat("Collecting information for {0}", symbol.ToString());

                        var stopwatch = new Stopwatch();

                        stopwatch.Start();

                        var success = RunForSymbol(symbolContainer as AutoBriefData.AutoBriefSymbol, ctsCancel, f);

                        stopwatch.Stop();

                        f?.InfoFormat("Rating for {0} = {1}.  Time spent = {2}", (symbolContainer as AutoBriefData.AutoBriefSymbol).Symbol.ToString(), success.ToString(), stopwatch.Elapsed.ToString());

                        (symbolContainer as AutoBriefData.AutoBriefSymbol).DatabaseFileName = symbol.ToString();

                        // One failure clears result but the loop goes on, so the remaining symbols
                        // are still collected even though no brief will be generated.
                        result &= success;
                    }
                    finally
                    {
                        symbolIterator++;
                    }
                }

                f?.DebugFormat("GenerateBrief.  Result={0}", result.ToString());

                if (result)
                {
                    GenerateBrief(data, f);
                }

                return result;
            }
            catch (Exception ex)
            {
                // Exceptions from the loop or from GenerateBrief are logged on the root logger and
                // turned into a false result.
                zalneBex.Logger.Iceberg.Error(ex);
            }

            return false;
        }

        private static bool RunForSymbol(AutoBriefData.AutoBriefSymbol symbol, CancellationTokenSource cts, zalneBex.Logger f)
        {
            if (symbol?.Symbol == null) return false;

            // The component decides which path is taken; a component missing from the full-chain
            // map fails the symbol at once.
            if (!AutoBriefData.AutoBriefComponentFullChain.TryGetValue(symbol.Component, out var fullChain)) return false;

            // This runs before any acquisition attempt, so it happens even when every later
            // attempt fails.
            AutoBriefCollection.Remove(null, symbol.Symbol.ToString(), null, null);

            if (fullChain)
            {
                for (int i = 0; i < 5; i++)
                {
                    // With no token, the full-chain path fails outright.
                    if (cts == null) return false;

                    if (cts.IsCancellationRequested) return false;

                    // A fresh data object is built for each attempt, so the handlers below are
                    // attached only to that attempt's object.
                    var dataObject = new FunctionDataObject(symbol.Symbol, 0.5, 60d, int.MaxValue, null, int.MaxValue, cts);

                    dataObject.doLogOption = true;
                    dataObject.doPrintDetails = 5000;

                    dataObject.doDisableCalcTimer = true;
                    dataObject.Interval_ms = 1.25;

                    dataObject.AcquisitionFlags =
                        beeTheoreticals.TheoreticalParametricAcquisitionFlags.AcquireFullChain
                        | beeTheoreticals.TheoreticalParametricAcquisitionFlags.OptionGreeks_BlackScholes;

                    if (f != null)
                        dataObject.Logger = f;

                    dataObject.QuoteUpdated += (sender, e) =>
                    {
                    };

                    dataObject.PropertyChanged += (sender, e) =>
                    {
                        // Only OptionCalcMessage changes are logged; other property changes are
                        // ignored.
                        if (e is PropertyChangedEventArgs args && args.PropertyName.Equals("OptionCalcMessage"))
                        {
                            var val = dataObject.OptionCalcMessage;

                            if (val != null)
                            {
                                val.Log();
                            }
                        }
                    };

                    if (dataObject.Acquire())
                        return true;

                    // After a failed Acquire, the loop waits 30 s before the next of at most five
                    // tries; five failures give false.
                    if (!WaitForMarketData(cts, 30000))
                        return false;
                }

                return false;
            }

            var source = Binder.BindToServer(symbol.Symbol) as IDataFeed;

            if (source == null)
                return false;

            string reportFile;
            // Requests 500 daily bars limited to trading hours, as a one-off download that is not
            // kept up to date.
            ChartSelection chartSelection = new ChartSelection
            {
                SymbolSelection = symbol.Symbol,
                BarsCount = 500,
                Periodicity = DataFeed.Periodicity.Day,
                Interval = 1,
                DatafeedKeepUpToDate = false,
                DatafeedTradingHours = true
            };

            object bars = null;

            for (int j = 0; j < 5; j++)
            {
                bars = source.GetHistory(chartSelection, out reportFile, Guid.Empty);

                // Only a non-empty List<Bar> ends the retries early.
                if (bars is List<Bar> && (bars as List<Bar>).Count > 0)
                    break;

                f?.DebugFormat("Could not get History for {0}.  Report File = {1}", symbol.Symbol.ToString(), reportFile ?? "N/A");

                if (!WaitForMarketData(cts, 30000))
                    return false;
            }

            if (bars == null)
                return false;

            var dbConnection = Binder.BindToDatabase(symbol.Symbol) as SQLiteConnection;

            if (dbConnection == null)
                return false;

            // The connection must already be open, because this method never opens it; the using
            // block below disposes of it either way.
            if (dbConnection.State != ConnectionState.Open)
                return false;

            var result = false;

            using (dbConnection)
            {
                var transaction = dbConnection.BeginTransaction();

                try
                {
                    // A null result from SaveHistoricalData counts as success and is committed;
                    // only an explicit false rolls back.
                    if (OpenInterestDB.SaveHistoricalData(dbConnection, new BarSerie(bars as List<Bar>)) ?? true)
                    {
                        transaction.Commit();

                        result = true;
                    }
                    else
                    {
                        transaction.Rollback();
                    }
                }
                catch (Exception ex)
                {
                    transaction.Rollback();

                    f?.Error(ex);

                    result = false;
                }
                finally
                {
                    if (transaction is SQLiteTransaction st)
                    {
                        st.Dispose();
                    }
                }

                dbConnection.Close();
            }

            return result;
        }
    }
}
