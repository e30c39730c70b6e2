/*
 * A static cache of instrument records, per-key price point lists and symbol lookups, filled from
 * files once a session starts. StartSession loads the JSON symbol map first, then waits for a data
 * folder and five files. Every wait shares one 60-second deadline counted from a single start
 * tick. It then parses instruments, then price points, and last filters instruments against
 * SymbolMap and AllowedSymbols. Each loader clears its collection only after its file has been
 * found and read, so a missing file leaves the previous contents in place.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Trading.Helpers
{
    static class MarketCache
    {

        /// <summary>
        /// Sorted, de-duplicated records from the instruments file. After ApplySymbolFilters, a
        /// record whose Venue appears in SymbolMap survives only if AllowedSymbols also has that
        /// Venue as a key, and any such survivors sit after all unmapped records.
        /// </summary>
        public static readonly List<InstrumentRecord> Instruments;
        /// <summary>
        /// Maps the integer in the first field of each price line to that line's snapshots. When a
        /// later line repeats a key, its list replaces the earlier one.
        /// </summary>
        public static readonly System.Collections.Concurrent.ConcurrentDictionary<int, List<PriceSnapshot>> PointsByKey;
        /// <summary>
        /// Holds the built-in pairs from the static constructor plus JSON entries whose keys were
        /// not already present. IsMappedSymbol matches a Venue against both its keys and its
        /// values.
        /// </summary>
        public static readonly Dictionary<string, string> SymbolMap;
        /// <summary>
        /// Starts empty. While it stays empty, IsAllowedSymbol is false for every record, so
        /// ApplySymbolFilters drops every record whose Venue is in SymbolMap.
        /// </summary>
        public static readonly Dictionary<string, string> AllowedSymbols;
        static MarketCache()
        {


            Instruments = new List<InstrumentRecord>();
            PointsByKey = new System.Collections.Concurrent.ConcurrentDictionary<int, List<PriceSnapshot>>();
            // The pairs are decoded at type initialization. A duplicate key among them would make
            // the collection initializer throw ArgumentException, and the type would then fail to
            // initialize.
            SymbolMap = new Dictionary<string, string>
        {

            { ConfigLoader.DecodeString(null, 8, 3, 939904470), QuoteSnapshot.DecodeString(3, 29, 1590638246, 1) },
            { MarketDataFeed.LookupString(325515796, '/', 3), ConfigLoader.DecodeString(null, 1, 4, 939904479) },
            { QuoteSnapshot.DecodeString(0, 15, 1590638266, 4), ConfigLoader.DecodeString(null, 11, 1, 939904474) },
            { ConfigLoader.DecodeString(null, 6, 4, 939904427), QuoteSnapshot.DecodeString(0, 11, 1590638265, 8) },
            { MarketDataFeed.LookupString(325515807, '\u009C', 1), QuoteSnapshot.DecodeString(6, 22, 1590638265, 8) },
            { QuoteSnapshot.DecodeString(0, 0, 1590638220, 5), QuoteSnapshot.DecodeString(8, 27, 1590637905, 5) },
            { ConfigLoader.DecodeString(null, 12, 0, 939904435), QuoteSnapshot.DecodeString(10, 19, 1590637910, 2) },
            { MarketDataFeed.LookupString(325515779, 'ã', 4), MarketDataFeed.LookupString(325514672, '&', 4) },
            { QuoteSnapshot.DecodeString(0, 20, 1590638210, 4), MarketDataFeed.LookupString(325514677, 'þ', 1) },
            { ConfigLoader.DecodeString(null, 5, 6, 939904446), MarketDataFeed.LookupString(325514679, '\u0084', 3) },
            { MarketDataFeed.LookupString(325515787, 'í', 5), ConfigLoader.DecodeString(null, 6, 6, 939904391) },
            { QuoteSnapshot.DecodeString(10, 14, 1590638238, 7), ConfigLoader.DecodeString(null, 2, 3, 939904386) },
            { ConfigLoader.DecodeString(null, 9, 4, 939904401), QuoteSnapshot.DecodeString(6, 18, 1590638232, 8) },
            { MarketDataFeed.LookupString(325515777, ';', 8), QuoteSnapshot.DecodeString(3, 6, 1590638228, 4) },
            { QuoteSnapshot.DecodeString(1, 1, 1590638177, 5), MarketDataFeed.LookupString(325516026, 'n', 4) },
            { ConfigLoader.DecodeString(null, 13, 7, 939904411), MarketDataFeed.LookupString(325516031, 'ú', 1) },
            { MarketDataFeed.LookupString(325516005, 'm', 7), ConfigLoader.DecodeString(null, 3, 8, 939904365) },
            { QuoteSnapshot.DecodeString(7, 31, 1590638200, 5), ConfigLoader.DecodeString(null, 2, 5, 939904352) },
            { ConfigLoader.DecodeString(null, 14, 5, 939904364), QuoteSnapshot.DecodeString(3, 6, 1590638193, 5) },
            { MarketDataFeed.LookupString(325516015, 'b', 2), QuoteSnapshot.DecodeString(4, 3, 1590638195, 7) },
            { QuoteSnapshot.DecodeString(10, 28, 1590638155, 3), MarketDataFeed.LookupString(325515990, '\u0081', 4) },
            { ConfigLoader.DecodeString(null, 13, 1, 939904369), MarketDataFeed.LookupString(325515985, '\u0094', 3) },
            { MarketDataFeed.LookupString(325515973, 'L', 3), ConfigLoader.DecodeString(null, 0, 4, 939904381) },
            { QuoteSnapshot.DecodeString(7, 18, 1590638150, 4), ConfigLoader.DecodeString(null, 9, 6, 939904383) },
            { ConfigLoader.DecodeString(null, 4, 3, 939904322), QuoteSnapshot.DecodeString(9, 10, 1590638173, 8) },
            { MarketDataFeed.LookupString(325515983, 'Ó', 0), QuoteSnapshot.DecodeString(9, 11, 1590638166, 3) },
            { QuoteSnapshot.DecodeString(11, 4, 1590638126, 7), QuoteSnapshot.DecodeString(9, 24, 1590637951, 4) },
            { ConfigLoader.DecodeString(null, 4, 6, 939904333), QuoteSnapshot.DecodeString(14, 13, 1590637939, 8) },
            { MarketDataFeed.LookupString(325515956, 'Ë', 0), ConfigLoader.DecodeString(null, 6, 0, 939904336) },
            { QuoteSnapshot.DecodeString(13, 3, 1590638119, 1), ConfigLoader.DecodeString(null, 1, 7, 939904343) },
            { ConfigLoader.DecodeString(null, 9, 6, 939904290), QuoteSnapshot.DecodeString(13, 16, 1590638140, 5) },
            { MarketDataFeed.LookupString(325515958, '-', 8), QuoteSnapshot.DecodeString(5, 25, 1590638142, 7) },
            { QuoteSnapshot.DecodeString(2, 16, 1590638091, 6), MarketDataFeed.LookupString(325515939, '\u008D', 4) },
            { ConfigLoader.DecodeString(null, 4, 7, 939904297), MarketDataFeed.LookupString(325515937, 'ï', 6) },
            { MarketDataFeed.LookupString(325515949, 'Ì', 2), ConfigLoader.DecodeString(null, 10, 1, 939904310) },
            { QuoteSnapshot.DecodeString(2, 8, 1590638086, 7), ConfigLoader.DecodeString(null, 13, 4, 939904307) },
            { ConfigLoader.DecodeString(null, 2, 1, 939904314), QuoteSnapshot.DecodeString(11, 15, 1590638106, 2) },
            { MarketDataFeed.LookupString(325515949, '\u0099', 4), QuoteSnapshot.DecodeString(2, 9, 1590638106, 2) },
            { QuoteSnapshot.DecodeString(9, 19, 1590638096, 0), QuoteSnapshot.DecodeString(15, 4, 1590637939, 8) }
        };
            AllowedSymbols = new Dictionary<string, string>();
        }

        /// <summary>
        /// Returns at once, loading nothing, when connection is null. Each later failure path also
        /// returns before any file is parsed, and the only failure path that shows an error dialog
        /// is a timeout.
        /// </summary>
        public static void StartSession(Evdalor.Evdalor connection)
        {
            // One waiter carries both the connection and the start tick for the folder wait and
            // all five file waits. The 60-second budget therefore covers the whole sequence, not
            // each file separately.
            var waiter = new ConnectionWaiter();
            waiter.Connection = connection;
            if (waiter.Connection == null)
            {
                return;
            }

            // Runs before filtering so that JSON entries are already in SymbolMap when
            // ApplySymbolFilters tests venues.
            LoadSymbolMap();
            var dataFolder = Evdalor.Resources.ErrorMessages.CombinePaths<string, string, string>(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), MarketDataFeed.LookupString(325513846, '´', 0), QuoteSnapshot.DecodeString(0, 2, 1590637887, 8), 352, 'ĥ');
            waiter.StartTick = Environment.TickCount;
            // Polls every 10 ms until the check on dataFolder returns true. The elapsed time is an
            // int TickCount difference, which stays correct across wraparound in unchecked
            // arithmetic: a start of 2147483000 and a now of -2147483000 give 1296 ms.
            while (!Evdalor.Controls.CtlLogin.IsEmptyOrDirectory<string>(dataFolder, 78, 20))
            {
                Thread.Sleep(10);
                if (Environment.TickCount - waiter.StartTick > 60000)
                {
                    beeUI.beeDialogs.ShowTaskError(Evdalor.Resources.Evdalor.GetMessage29(), Evdalor.Resources.Evdalor.GetMessage28(), true, null);
                    return;
                }
            }

            // All five paths must pass the wait below, but only the first two are parsed in this
            // class.
            var instrumentsPath = ControlUtilities.CombinePaths<string, string>(dataFolder, QuoteSnapshot.DecodeString(1, 28, 1590637839, 6), 196, 230);
            var pointsPath = ControlUtilities.CombinePaths<string, string>(dataFolder, QuoteSnapshot.DecodeString(2, 6, 1590637851, 1), 525, 559);
            var thirdPath = ControlUtilities.CombinePaths<string, string>(dataFolder, QuoteSnapshot.DecodeString(12, 26, 1590638314, 4), 995, 961);
            var fourthPath = ControlUtilities.CombinePaths<string, string>(dataFolder, ConfigLoader.DecodeString(null, 3, 5, 939904509), 678, 644);
            var fifthPath = ControlUtilities.CombinePaths<string, string>(dataFolder, MarketDataFeed.LookupString(325515844, 'T', 1), 1008, 978);
            // Each call blocks until its file exists and passes the date check against the
            // connection. It returns false only after showing the timeout dialog, which is why
            // every false result simply returns.
            System.Func<string, bool> waitForFile = new Func<string, bool>(waiter.WaitForConnection);
            if (!waitForFile(instrumentsPath))
            {
                return;
            }

            if (!waitForFile(pointsPath))
            {
                return;
            }

            if (!waitForFile(thirdPath))
            {
                return;
            }

            if (!waitForFile(fourthPath))
            {
                return;
            }

            if (!waitForFile(fifthPath))
            {
                return;
            }

            System.Threading.Thread.Sleep(1000);
            // The order matters because ApplySymbolFilters works on the list that LoadInstruments
            // fills.
            LoadInstruments(instrumentsPath);
            LoadPricePoints(pointsPath);
            ApplySymbolFilters();
        }

        /// <summary>
        /// A missing file or a null read returns before Clear, so the existing records stay.
        /// </summary>
        private static void LoadInstruments(string path)
        {
            if (!ControlUtilities.CheckFileExists<string>(path, 907, 'Ͽ'))
            {
                return;
            }

            List<string> lines = QuoteSnapshot.ReadFileLines<string>(path, 275, 'Ģ')?.ToList();
            if (lines == null)
            {
                return;
            }

            // Sorting puts identical lines next to each other, so a comparison with the previous
            // line is enough to drop repeats. For example, B, A, B becomes A, B, B, and the second
            // B is skipped. previous only changes after a successful add, so a repeat of a line
            // that failed to parse is parsed, counted and logged again.
            lines.Sort();
            Instruments.Clear();
            string previous = string.Empty;
            int count = 0;
            int failed = 0;
            foreach (var line in lines)
            {
                // Lines whose normalized text passes this check are skipped before they are
                // counted.
                if (Evdalor.Controls.CtlLogin.IsEmptyOrDirectory<string>(PriceSnapshot.NormalizeText<string>(line, '˚', 718), 996, 957))
                {
                    continue;
                }

                if (BracketOrderForm.IsStringEqual<string, string>(line, previous, 727, 693))
                {
                    continue;
                }

                // count tallies lines that reach parsing. failed tallies the ones reporting
                // hasError, and each of those is logged at debug level with the raw line.
                count++;
                var record = InstrumentRecord.ParseRecord(line, out var hasError);
                if (hasError)
                {
                    failed++;
                    ConfigLoader.GetLogger(340, 'Ă').DebugFormat(QuoteSnapshot.DecodeString(6, 8, 1590638323, 6), line);
                    continue;
                }

                // A null record without an error is skipped silently and leaves previous
                // unchanged.
                if (record == null)
                {
                    continue;
                }

                Instruments.Add(record);
                previous = line;
            }
        }

        private static void LoadPricePoints(string path)
        {
            if (!ControlUtilities.CheckFileExists<string>(path, 652, '˸'))
            {
                return;
            }

            string[] lines = QuoteSnapshot.ReadFileLines<string>(path, 937, 'Θ');
            if (lines == null)
            {
                return;
            }

            // Cleared only after a successful read, so a missing file keeps the old points.
            PointsByKey.Clear();
            for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
            {
                string line = lines[lineIndex];
                // A fresh updater per line lets KeepBucket return this line's list rather than a
                // shared one.
                var updater = new BucketUpdater();
                string[] parts = ChartDataSource.SplitText(line, TcpConnection.Delimiters, System.StringSplitOptions.None, 211, 'ø');
                if (parts == null)
                {
                    continue;
                }

                // Fewer than three fields cannot hold a key plus one full pair.
                if (parts.Length < 3)
                {
                    continue;
                }

                // int.MinValue is the parse-failure sentinel, so a line whose key really is
                // int.MinValue is skipped as well.
                int key = ValueHelpers.ParseIntOrDefault(parts[0], int.MinValue);
                if (key == int.MinValue)
                {
                    continue;
                }

                int pairCount = (parts.Length - 1) / 2;
                double previousAsk = 0d;
                updater.Points = new List<PriceSnapshot>();
                for (int pairIndex = 0; pairIndex < pairCount; pairIndex++)
                {
                    int offset = 1 + pairIndex * 2;
                    double ask = ValueHelpers.ParseDoubleOrDefault(parts[offset], double.NaN);
                    double last = ValueHelpers.ParseDoubleOrDefault(parts[offset + 1], double.NaN);
                    // A skipped pair leaves previousAsk unchanged, so the next valid point takes
                    // its Bid from the last valid ask.
                    if (ValueHelpers.IsNotANumber(ask, 496, 400))
                    {
                        continue;
                    }

                    if (ValueHelpers.IsNotANumber(last, 597, 565))
                    {
                        continue;
                    }

                    var point = new PriceSnapshot()
                    {
                        Bid = previousAsk,
                        Ask = ask,
                        Last = last
                    };
                    updater.Points.Add(point);
                    previousAsk = ask;
                }

                // Inserts the list or replaces the existing one, so the last line for a key wins.
                // A line whose pairs are all invalid still stores an empty list.
                PointsByKey.AddOrUpdate(key, updater.Points, new Func<int, List<PriceSnapshot>, List<PriceSnapshot>>(updater.KeepBucket));
            }
        }

        /// <summary>
        /// Reads a JSON object of string pairs from a file under the documents folder. A missing
        /// file, a deserialization exception, which the catch swallows, or a null result leaves
        /// SymbolMap unchanged. Only keys not yet present are added, so built-in entries and
        /// earlier JSON keys win over later ones.
        /// </summary>
        private static void LoadSymbolMap()
        {
            var path = ControlUtilities.CombinePaths<string, string>(Evdalor.Resources.ErrorMessages.GetDocumentsFolder(3, 23), MarketDataFeed.LookupString(325515831, '\r', 7), 301, 271);
            if (!ControlUtilities.CheckFileExists<string>(path, 340, 'Ġ'))
            {
                return;
            }

            var json = BracketOrderForm.ReadFileText<string>(path, 'ɿ', 'ɶ');
            Dictionary<string, string> entries = null;
            try
            {
                entries = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            }
            catch
            {
                entries = null;
            }

            if (entries == null)
            {
                return;
            }

            foreach (var entry in entries)
            {
                // Keys that pass the empty check are dropped before the duplicate test.
                if (Evdalor.Controls.CtlLogin.IsEmptyOrDirectory<string>(entry.Key, 610, 571))
                {
                    continue;
                }

                if (SymbolMap.ContainsKey(entry.Key) == true)
                {
                    continue;
                }

                SymbolMap.Add(entry.Key, entry.Value);
            }
        }

        /// <summary>
        /// Splits out every record whose Venue is a key or value of SymbolMap and removes them all.
        /// Those that also appear in AllowedSymbols are then appended back. With the list U1, M1,
        /// U2 and M1 allowed, the result is U1, U2, M1.
        /// </summary>
        private static void ApplySymbolFilters()
        {
            // The predicate delegate is created on first use, stored in a static field and reused
            // on later calls.
            List<InstrumentRecord> mapped = Instruments?.Where(SymbolFilters.MappedFilter ?? (SymbolFilters.MappedFilter = new Func<InstrumentRecord, bool>(SymbolFilters.Instance.IsMappedSymbol)))?.ToList();
            if (mapped == null)
            {
                return;
            }

            foreach (var record in mapped)
            {
                Instruments.Remove(record);
            }

            // This filters the mapped subset, not the whole list, so unmapped records are never
            // tested against AllowedSymbols.
            List<InstrumentRecord> allowed = mapped.Where(SymbolFilters.AllowedFilter ?? (SymbolFilters.AllowedFilter = new Func<InstrumentRecord, bool>(SymbolFilters.Instance.IsAllowedSymbol)))?.ToList();
            if (allowed == null)
            {
                return;
            }

            foreach (var record in allowed)
            {
                Instruments.Add(record);
            }
        }

        /// <summary>
        /// Holds the two predicates that read MarketCache's static dictionaries, plus the cached
        /// delegates built from them.
        /// </summary>
        [Serializable]
        private sealed class SymbolFilters
        {
            public static readonly SymbolFilters Instance = new SymbolFilters();
            public static Func<InstrumentRecord, bool> MappedFilter;
            public static Func<InstrumentRecord, bool> AllowedFilter;

            public SymbolFilters()
            {
            }

            internal bool IsMappedSymbol(InstrumentRecord record)
            {
                if (record == null)
                {
                    return false;
                }
                // A null Venue would make ContainsKey throw ArgumentNullException.
                if (SymbolMap.ContainsKey(record.Venue))
                {
                    return true;
                }
                // ContainsValue scans every entry, so this fallback costs time proportional to the
                // map's size for each record.
                return SymbolMap.ContainsValue(record.Venue);
            }

            internal bool IsAllowedSymbol(InstrumentRecord record)
            {
                if (record == null)
                {
                    return false;
                }
                return AllowedSymbols.ContainsKey(record.Venue);
            }
        }

        /// <summary>
        /// Carries the connection and the shared start tick used by WaitForConnection.
        /// </summary>
        private sealed class ConnectionWaiter
        {
            public int StartTick;
            public Evdalor.Evdalor Connection;

            public ConnectionWaiter()
            {
            }

            /// <summary>
            /// Loops until the file exists and CompareDates accepts its write time against the
            /// connection's m_minRegistryFileDateTime. Both the missing-file branch and the
            /// rejected-date branch sleep 10 ms and test the shared deadline, and either one
            /// returns false after showing the error dialog.
            /// </summary>
            internal bool WaitForConnection(string path)
            {
                while (true)
                {
                    if (!ControlUtilities.CheckFileExists<string>(path, 349, 'ĩ'))
                    {
                        UiHelpers.SleepFor(10, 665, 'ˉ');
                        if (Environment.TickCount - StartTick > 60000)
                        {
                            beeUI.beeDialogs.ShowTaskError(Evdalor.Resources.Evdalor.GetMessage29(), Evdalor.Resources.Evdalor.GetMessage28(), true, null);
                            return false;
                        }

                        continue;
                    }

                    if (Evdalor.Controls.CtlLogin.CompareDates(PriceSnapshot.GetFileWriteTime<string>(path, 471, 431), Connection.m_minRegistryFileDateTime, '0', '%'))
                    {
                        return true;
                    }

                    System.Threading.Thread.Sleep(10);
                    if (Environment.TickCount - StartTick > 60000)
                    {
                        beeUI.beeDialogs.ShowTaskError(Evdalor.Resources.Evdalor.GetMessage29(), Evdalor.Resources.Evdalor.GetMessage28(), true, null);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Carries one line's points so the AddOrUpdate update delegate can return them.
        /// </summary>
        private sealed class BucketUpdater
        {
            public List<PriceSnapshot> Points;

            public BucketUpdater()
            {
            }

            /// <summary>
            /// Ignores the key and the existing list and always returns Points, so an update
            /// replaces rather than merges.
            /// </summary>
            internal List<PriceSnapshot> KeepBucket(int key, List<PriceSnapshot> existing)
            {
                return Points;
            }
        }
    }
}
