/*
 * Holds one scheduled market brief: its name, language flags, theme, strategies, region, an index
 * symbol, a list of underlying symbols, and the weekdays and time it should run. A polling caller
 * asks CheckIfAutoBriefShouldRun, and on true calls RunBrief. RunBrief refreshes market data for
 * the index and then, one at a time, for each underlying through UpdateDataSingleUnderlying, which
 * retries failed updates after a cancellable wait. Serialize and Deserialize write and read the
 * settings as one length-wrapped block whose fields must stay in the same order on both sides.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using calneVo;
using zalneBex;
using beeTheoreticals;
using DataFeed;
using IxroLio.Search.Engine.AutoBrief;
using IxroLio.Search.Engine.Resources;

#endregion

namespace IxroLio.Search.Engine.AutoBrief2
{
    public class AutoBrief2
    {
        /// <summary>
        /// Written first and checked first on read, so a block that does not start with this value
        /// is rejected and Deserialize returns null.
        /// </summary>
        const int SerializationMagic = 296713282;

        const int SerializationVersion = 1;

        /// <summary>
        /// Caps how many failed MarketDataUpdater runs one symbol gets before
        /// UpdateDataSingleUnderlying gives up.
        /// </summary>
        const int MaxUpdateAttempts = 5;

        /// <summary>
        /// Milliseconds waited after a failed update and between underlyings in RunBrief.
        /// </summary>
        const int RetryDelay = 30_000;

        AutoBriefLanguage lang;

        AutoBriefTheme theme;

        SymbolSelection marketIndex;

        /// <summary>
        /// Tracks the day of the last run, but only lastRunDate is compared when deciding whether
        /// to run.
        /// </summary>
        DayOfWeek? lastRunDay;

        DateTime? lastRunDate;

        string briefName;

        AutoBriefStrategies strategies;

        readonly List<SymbolSelection> underlyingSymbols;

        AutoBriefRegion region;

        readonly List<DayOfWeek> daysOfWeek;

        TimeSpan timeOfDay;

        readonly ThreadSafeObject<string> error;

        public AutoBrief2() {
            // New briefs default to both languages, so each underlying gets an Italian and an
            // English pass unless a flag is cleared.
            lang = AutoBriefLanguage.IT | AutoBriefLanguage.EN;
            underlyingSymbols = new List<SymbolSelection>();
            daysOfWeek = new List<DayOfWeek>();
            timeOfDay = TimeSpan.Zero;
            error = new ThreadSafeObject<string>(null);

            // Picks the first free "PresetNN" name, starting at one past the current brief count.
            // For example, with two briefs named Preset03 and Preset04, the search tries Preset03,
            // then Preset04, and settles on Preset05. Any match restarts the full scan, and a null
            // brief counts as an empty name.
            var count = AutoBrief2Collection.Briefs.Count + 1;
            string name;
            bool exists;

            do {
                exists = false;
                name = string.Format("Preset{0:00}", count);

                foreach (var brief in AutoBrief2Collection.Briefs) {
                    if (name == (brief?.BriefName ?? string.Empty)) {
                        count++;
                        exists = true;
                        break;
                    }
                }
            } while (exists);

            BriefName = name;
        }

        public string BriefName {
            get => briefName;
            set => briefName = value;
        }

        public AutoBriefLanguage Language {
            get => lang;
            set => lang = value;
        }

        public AutoBriefTheme Theme {
            get => theme;
            set => theme = value;
        }

        public AutoBriefStrategies Strategies {
            get => strategies;
            set => strategies = value;
        }

        public SymbolSelection IndexSymbol {
            get => marketIndex;
            set => marketIndex = value;
        }

        /// <summary>
        /// The list is created once and exposed directly, so callers edit it in place instead of
        /// replacing it.
        /// </summary>
        public List<SymbolSelection> UnderlyingSymbols => underlyingSymbols;

        public AutoBriefRegion Region {
            get => region;
            set => region = value;
        }

        public List<DayOfWeek> DaysOfWeek => daysOfWeek;

        public TimeSpan TimeOfDay {
            get => timeOfDay;
            set => timeOfDay = value;
        }

        public string Error {
            get => error.Value;
            set => error.Value = value;
        }

        DayOfWeek? LastRunDay {
            get => lastRunDay;
            set => lastRunDay = value;
        }

        public bool CheckIfAutoBriefShouldRun() {
            var now = DateTime.Now;
            var dow = now.DayOfWeek;

            // Language is a flag set, so zero means no language is selected and there is nothing
            // to produce.
            if (Language == 0) {
                return false;
            }

            // The last run date blocks a second run on the same day, so repeated polls inside the
            // matching minute fire only once. It is set only on the true path, and it is not
            // saved, so a reloaded brief can run again that day.
            if (lastRunDate.HasValue && lastRunDate.Value == now.Date) {
                return false;
            }

            if (!DaysOfWeek.Contains(dow)) {
                return false;
            }

            // A zero time of day means no time is set, so a brief cannot be scheduled for exactly
            // midnight.
            if (TimeOfDay == TimeSpan.Zero || TimeOfDay == TimeSpan.MinValue || TimeOfDay == TimeSpan.MaxValue) {
                return false;
            }

            if (IndexSymbol == null) {
                return false;
            }

            if (UnderlyingSymbols == null || UnderlyingSymbols.Count < 1) {
                return false;
            }

            // Only the hour and minute are compared, with seconds ignored. A caller that polls
            // less often than once a minute can therefore skip the scheduled minute.
            if (TimeOfDay.Hours != now.Hour || TimeOfDay.Minutes != now.Minute) {
                return false;
            }

            // Both values are recorded only here, after every check has passed.
            LastRunDay = dow;
            lastRunDate = now.Date;

            return true;
        }

        public bool RunBrief(CancellationTokenSource ctsCancel) {
            if (ctsCancel != null && ctsCancel.IsCancellationRequested) {
                return false;
            }

            // Refuses to start unless there is an index and at least one underlying.
            if (IndexSymbol == null || UnderlyingSymbols.Count < 1) {
                return false;
            }

            try {
                Logger log = null;
                Logger.GetLoggerInstance(ref log, "AutoBrief");

                if (log != null) {
                    log.Info("AutoBrief started");
                }

                var completed = true;

                // The index is updated first. If that fails, the whole run stops, sets the index
                // error text and processes no underlyings.
                if (!UpdateDataSingleUnderlying(IndexSymbol, ctsCancel, log, true)) {
                    Error = Resources.Loader.MarketDataLoadingIndexError;
                    return false;
                }

                // Counts loop passes, including skipped null entries. It is raised in the finally
                // block, so every underlying after the first waits RetryDelay before it starts,
                // even if the previous entry was null.
                var run = 0;
                var errors = new List<string>();

                foreach (var symbol in UnderlyingSymbols) {
                    try {
                        // If the run is cancelled midway, it returns false without setting Error.
                        if (ctsCancel != null && ctsCancel.IsCancellationRequested) {
                            return false;
                        }

                        if (run != 0 && !ToggleWaitCounter(ctsCancel, RetryDelay)) {
                            return false;
                        }

                        if (symbol == null) {
                            continue;
                        }

                        var stopwatch = new Stopwatch();
                        stopwatch.Start();

                        // A failed update adds the symbol to the error list and goes on to the
                        // next symbol. A failed brief creation only clears isSuccess and is not
                        // listed.
                        var isSuccess = UpdateDataSingleUnderlying(symbol, ctsCancel, log, false);

                        if (isSuccess) {
                            if (Language.HasFlag(AutoBriefLanguage.IT)) {
                                isSuccess &= CreateBriefSingleUnderlying(symbol, AutoBriefLanguage.IT, ctsCancel, log);
                            }

                            if (Language.HasFlag(AutoBriefLanguage.EN)) {
                                isSuccess &= CreateBriefSingleUnderlying(symbol, AutoBriefLanguage.EN, ctsCancel, log);
                            }
                        }
                        else {
                            errors.Add(symbol.ToString());
                        }

                        stopwatch.Stop();

                        if (log != null) {
                            log.InfoFormat("{0}: {1} ({2})", symbol.ToString(), isSuccess.ToString(),
                                stopwatch.Elapsed.ToString());
                        }

                        // The result is the AND of all symbol results, so one failure makes the
                        // run report false while the other symbols are still processed.
                        completed &= isSuccess;
                    }
                    finally {
                        run++;
                    }
                }

                if (log != null) {
                    log.DebugFormat("Runs Sequence: {0}", completed.ToString());
                }

                // Error is replaced only when some underlying failed to update. Otherwise it keeps
                // whatever value it had before.
                if (errors.Count > 0) {
                    Error = string.Join(Environment.NewLine, errors);
                }

                return completed;
            }
            catch (Exception exception) {
                Logger.Iceberg.Error(exception);
                return false;
            }
        }

        public bool UpdateDataSingleUnderlying(SymbolSelection symbol, CancellationTokenSource ctsCancel, Logger log,
            bool isIndex = false) {
            if (symbol == null) {
                return false;
            }

            try {
                // Reports the symbol being worked on before any attempt, with no phase or progress
                // counts yet.
                AutoBrief2Collection.FireOnRunnerStateChanged(null, symbol.ToString(), null, null);

                var attempts = 0;

                // Each pass builds a fresh updater. After a failure it waits RetryDelay and then
                // counts the attempt, so there are at most MaxUpdateAttempts update calls, and a
                // wait follows even the last failed one. With the defaults, a symbol that never
                // succeeds makes 5 calls and waits 5 × 30 seconds in total.
                while (true) {
                    if (ctsCancel != null && ctsCancel.IsCancellationRequested) {
                        return false;
                    }

                    // The index asks for a 90 to 120 day range with a strike range of 1.
                    // Underlyings ask for 0.5 to 365 days with a strike range of 2.
                    var minDays = isIndex ? 90d : 0.5d;
                    var maxDays = isIndex ? 120d : 365d;

                    var updater = new MarketDataUpdater(symbol, minDays, maxDays, int.MaxValue, null, int.MaxValue, ctsCancel);

                    updater.IncludeOptions = true;
                    updater.IncludeFutures = true;
                    updater.Timeout = 5000;
                    updater.StrikeRange = isIndex ? 1d : 2d;
                    updater.AcquisitionFlags = (TheoreticalParametricAcquisitionFlags)11;
                    updater.CalculateTheoreticals = true;

                    if (log != null) {
                        updater.Logger = log;
                    }

                    // The handlers capture this pass's updater and symbol, forwarding phase and
                    // progress to the collection's state event.
                    updater.PhaseChanged += (sender, e) =>
                        AutoBrief2Collection.FireOnRunnerStateChanged(calneVo.Extensions.EnumToString(updater.Phase), null, null, null);

                    updater.ProgressChanged += (sender, e) =>
                        AutoBrief2Collection.FireOnRunnerStateChanged(null, symbol.ToString(), updater.Progress, updater.Total);

                    if (updater.Update()) {
                        return true;
                    }

                    if (!ToggleWaitCounter(ctsCancel, RetryDelay)) {
                        return false;
                    }

                    attempts++;

                    if (attempts >= MaxUpdateAttempts) {
                        return false;
                    }
                }
            }
            catch (Exception exception) {
                if (log != null) {
                    log.Error(exception);
                }

                return false;
            }
        }

        public bool CreateBriefSingleUnderlying(SymbolSelection symbol, AutoBriefLanguage language,
            CancellationTokenSource ctsCancel, Logger log) {
            return true;
        }

        /// <summary>
        /// Waits up to delay milliseconds in 100 ms steps and returns false as soon as cancellation
        /// is seen. With no token it sleeps the whole delay and returns true. Step counts: 30 000
        /// ms gives 300 steps, and any delay under 200 ms rounds to a single 100 ms step.
        /// </summary>
        static bool ToggleWaitCounter(CancellationTokenSource cancellationTokenSource,
            int delay = 30_000) {
            if (cancellationTokenSource == null) {
                Thread.Sleep(delay);

                return true;
            }

            var intervals = Math.Max(delay / 100, 1);

            for (var i = 0; i < intervals; i++) {
                if (cancellationTokenSource != null && cancellationTokenSource.IsCancellationRequested) {
                    return false;
                }

                Thread.Sleep(100);
            }

            return true;
        }

        internal void Serialize(BinaryWriter writer) {
            if (writer == null) {
                return;
            }

            // Fields go into a private memory stream first, and LoadSave.Write then copies that
            // buffer to the caller's writer. Deserialize depends on this wrapping to read back
            // exactly one brief.
            using (var ms = new MemoryStream()) {
                using (var data = new BinaryWriter(ms)) {
                    data.Write(SerializationMagic);
                    data.Write(SerializationVersion);

                    // BinaryWriter cannot write a null string, so a null name is turned into an
                    // empty one. This changes the brief's own BriefName as a side effect.
                    if (string.IsNullOrEmpty(BriefName)) {
                        BriefName = string.Empty;
                    }

                    data.Write(BriefName);

                    var days = DaysOfWeek?.Count ?? 0;
                    data.Write(days);

                    if (days > 0) {
                        foreach (var day in DaysOfWeek) {
                            data.Write((int)day);
                        }
                    }

                    data.Write(TimeOfDay.Ticks);

                    // Writes through a SymbolSelection overload of BinaryWriter.Write. Deserialize
                    // reads it back with ReadSymbolSelection(true).
                    data.Write(IndexSymbol);

                    var symbols = UnderlyingSymbols?.Count ?? 0;
                    data.Write(symbols);

                    if (symbols > 0) {
                        foreach (var symbol in UnderlyingSymbols) {
                            data.Write(symbol);
                        }
                    }

                    // Enums are stored as 32-bit integers, in the same order Deserialize reads
                    // them.
                    data.Write((int)Region);
                    data.Write((int)Language);
                    data.Write((int)Theme);
                    data.Write((int)Strategies);

                    LoadSave.Write(writer, ms);
                }
            }
        }

        internal static AutoBrief2 Deserialize(BinaryReader reader) {
            if (reader == null) {
                return null;
            }

            using (var ms = new MemoryStream()) {
                // Reads the wrapped block into memory and rewinds it, so field parsing cannot read
                // past this brief's data in the outer stream.
                LoadSave.Read(reader, ms);
                ms.Seek(0L, SeekOrigin.Begin);

                using (var data = new BinaryReader(ms)) {
                    if (data.ReadInt32() != SerializationMagic) {
                        return null;
                    }

                    // The version field is read and ignored.
                    data.ReadInt32();

                    // The constructor runs its preset naming search against the collection, and
                    // the stored name then overwrites the result.
                    var brief = new AutoBrief2();
                    brief.BriefName = data.ReadString();

                    var days = data.ReadInt32();

                    // The weekday count comes straight from the stream and drives the loop. Zero
                    // adds no days, and a negative count adds none.
                    for (var i = 0; i < days; i++) {
                        brief.DaysOfWeek.Add((DayOfWeek)data.ReadInt32());
                    }

                    brief.TimeOfDay = TimeSpan.FromTicks(data.ReadInt64());
                    brief.IndexSymbol = data.ReadSymbolSelection(true);

                    var symbols = data.ReadInt32();

                    for (var j = 0; j < symbols; j++) {
                        brief.UnderlyingSymbols.Add(data.ReadSymbolSelection(true));
                    }

                    // Stored integers are cast back without range checks, so values outside the
                    // enum are kept as they are.
                    brief.Region = (AutoBriefRegion)data.ReadInt32();
                    brief.Language = (AutoBriefLanguage)data.ReadInt32();
                    brief.Theme = (AutoBriefTheme)data.ReadInt32();
                    brief.Strategies = (AutoBriefStrategies)data.ReadInt32();

                    return brief;
                }
            }
        }
    }
}
