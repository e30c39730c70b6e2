/*
 * Holds the settings of a scheduled briefing (name, weekdays, time of day, tagged symbols, region)
 * and stores them as a gzip-compressed binary file. SaveToFile wraps the file in a gzip stream and
 * calls Save, which writes a marker, version 2 and the fields into a memory buffer; each symbol
 * writes its own marked buffer inside it, and the buffer goes to LoadSave.Write as one block.
 * LoadFromFile reverses this: Load reads one block through SafeReadLongData, checks the marker and
 * reads the fields in the same order. Static tables give each component a flag and a weight.
 */
namespace IxroLio.Search.Engine.AutoBrief
{
    using calneVo;
    using zalneBex;
    using DataFeed;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.IO;
    using System.IO.Compression;

    public class AutoBriefData
    {
        private AutoBriefRegion region;
        // Fields
        private List<DayOfWeek> daysOfWeek;
        public static readonly Dictionary<AutoBriefComponent, bool> AutoBriefComponentFullChain;
        public static readonly Dictionary<AutoBriefComponent, double> AutoBriefComponentWeights;
        private List<AutoBriefSymbol> symbols;
        /// <summary>
        /// Shared by all instances and incremented by every constructor, so default names count up
        /// across the process: the third instance created is named "Briefing3".
        /// </summary>
        private static int instanceCount;
        private string name;
        private TimeSpan timeOfDay;
        /// <summary>
        /// Not written by Save or read by Load, so a loaded object always has null here.
        /// </summary>
        private DayOfWeek? lastRunDay;

        // Methods
        public AutoBriefData()
        {
            name = "Briefing";
            daysOfWeek = new List<DayOfWeek>();
            TimeSpan t = TimeSpan.Zero;
            timeOfDay = t;
            symbols = new List<AutoBriefSymbol>();
            // Incremented before the name is built, so the first instance is "Briefing1" rather
            // than "Briefing0".
            instanceCount++;
            Name = $"Briefing{(instanceCount)}";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override string ToString() { return Name; }

        internal void Save(BinaryWriter f)
        {
            if (f == null)
                return;
            using (var stream = new MemoryStream())
            {
                using (var writer = new BinaryWriter(stream))
                {
                    // The structure of this object is pretty simple
                    // 4 bytes for file ID
                    // 4 bytes for version
                    // name
                    // days of week (4 byte count, each day is 4 bytes)
                    // time of day (8 byte ticks)
                    // symbols (4 byte count, each serialized)
                    // region Id (4 byte enum)
                    writer.Write(420705600);
                    // Version 2 appends the region after the symbols; Load reads it only when the
                    // version exceeds 1, so version-1 data keeps the default region US.
                    writer.Write(2);
                    // Name
                    if (string.IsNullOrWhiteSpace(Name))
                        Name = String.Empty;
                    writer.Write(Name);
                    // A null list is written as count 0, which Load reads back as an empty list.
                    int dayCount = DaysOfWeek?.Count ?? 0;
                    writer.Write(dayCount);
                    if (dayCount > 0)
                        foreach (var day in DaysOfWeek)
                            writer.Write((int)day);
                    // Time of day
                    writer.Write(TimeOfDay.Ticks);
                    int symbolCount = Symbols?.Count ?? 0;
                    writer.Write(symbolCount);
                    if (symbolCount > 0)
                        foreach (var symbol in Symbols)
                            symbol.Save(writer);
                    // Region
                    writer.Write((int)Region);
                    // The record is built in memory first so it reaches LoadSave.Write as a single
                    // block, matching the single SafeReadLongData call in Load.
                    LoadSave.Write(f, stream);
                }
            }
        }

        internal static AutoBriefData Load(BinaryReader f)
        {
            if (f == null)
                return null;
            using (MemoryStream tr = new MemoryStream())
            {
                f.SafeReadLongData(x => tr.Write(x, 0, x.Length));
                tr.SafeSeek(0, SeekOrigin.Begin);
                using (var reader = new BinaryReader(tr))
                {
                    // On a marker mismatch the whole block has already been read, so the outer
                    // reader sits after it while null is returned.
                    if (reader.SafeReadInt() != 420705600)
                        return null;
                    int version = reader.SafeReadInt();
                    // Constructing here bumps instanceCount and generates a default name, which
                    // the stored name then replaces.
                    AutoBriefData data = new AutoBriefData();
                    data.Name = reader.SafeReadString();
                    int dayCount = reader.SafeReadInt();
                    if (dayCount > 0)
                    {
                        // The constructor already creates both lists, so loaded days and symbols
                        // are appended to those empty lists.
                        if (data.DaysOfWeek == null)
                            data.DaysOfWeek = new List<DayOfWeek>();
                        for (int i = 0; i < dayCount; i++)
                            data.DaysOfWeek.Add((DayOfWeek)reader.SafeReadInt());
                    }
                    data.TimeOfDay = TimeSpan.FromTicks(reader.SafeReadLong());
                    int symbolCount = reader.SafeReadInt();
                    if (symbolCount > 0)
                    {
                        if (data.Symbols == null)
                            data.Symbols = new List<AutoBriefSymbol>();
                        for (int i = 0; i < symbolCount; i++)
                            data.Symbols.Add(AutoBriefSymbol.Load(reader));
                    }
                    if (version > 1)
                        data.Region = (AutoBriefRegion)reader.ReadInt32();
                    return data;
                }
            }
        }

        /// <summary>
        /// Returns null with outException still null when the file is missing or empty, or when the
        /// marker does not match; any thrown exception is caught, returned through outException and
        /// logged only if logErrors is set.
        /// </summary>
        public static AutoBriefData LoadFromFile(string fileName, bool logErrors, out Exception outException)
        {
            outException = null;
            if (!fileName.IsExistingNonEmptyFile())
                return null;
            try
            {
                using (var fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (var decompressionStream = new GZipStream(fStream, CompressionMode.Decompress))
                    {
                        using (var bReader = new BinaryReader(decompressionStream))
                            return Load(bReader);
                    }
                }
            }
            catch (Exception e)
            {
                outException = e;
                if (logErrors)
                    Logger.Instance.Error(e);
            }
            return null;
        }

        /// <summary>
        /// FileMode.Create truncates an existing file; any exception is logged and reported as
        /// false.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            bool result;
            try
            {
                using (var fStream = new FileStream(fileName, FileMode.Create))
                {
                    using (var compressionStream = new GZipStream(fStream, CompressionMode.Compress))
                    {
                        // The nested usings dispose inner to outer, so the writer flushes into the
                        // gzip stream before it writes its trailer and the file closes.
                        using (var bWriter = new BinaryWriter(compressionStream))
                            Save(bWriter);
                    }
                }
                result = true;
            }
            catch (Exception e)
            {
                Logger.Instance.Error(e);
                result = false;
            }
            return result;
        }

        [System.Security.SecuritySafeCritical]
        static AutoBriefData()
        {
            instanceCount = 0;
            // SPX, NDX and RUT are flagged true, VIX and VVIX false.
            AutoBriefComponentFullChain = new Dictionary<AutoBriefComponent, bool>
            {
                { AutoBriefComponent.SPX, true }, { AutoBriefComponent.NDX, true }, { AutoBriefComponent.RUT, true },
                { AutoBriefComponent.VIX, false }, { AutoBriefComponent.VVIX, false }
            };
            // The five weights sum to 1.000: 0.421 + 0.263 + 0.158 + 0.105 + 0.053.
            AutoBriefComponentWeights = new Dictionary<AutoBriefComponent, double>
            {
                { AutoBriefComponent.SPX, 0.421 }, { AutoBriefComponent.NDX, 0.263 }, { AutoBriefComponent.RUT, 0.158 },
                { AutoBriefComponent.VIX, 0.105 }, { AutoBriefComponent.VVIX, 0.053 }
            };
        }

        // Properties
        public string Name { get => name; set => name = value as String; }
        public AutoBriefRegion Region { get => region; set => region = value; }
        /// <summary>
        /// The private setter means only Load can replace the list; callers change the schedule by
        /// editing the returned list.
        /// </summary>
        public List<DayOfWeek> DaysOfWeek { get => daysOfWeek; private set => daysOfWeek = value; }
        public TimeSpan TimeOfDay { get => timeOfDay; set => timeOfDay = value; }
        public List<AutoBriefSymbol> Symbols { get => symbols; private set => symbols = value; }
        public DayOfWeek? LastRunDay { get => lastRunDay; set => lastRunDay = value; }

        // Nested Types
        public class AutoBriefSymbol
        {
            /// <summary>
            /// Not part of the saved record, so it is null after Load until set again.
            /// </summary>
            private string databaseFileName;
            // Fields
            private SymbolSelection symbol;
            private AutoBriefComponent component;

            // Methods
            public AutoBriefSymbol()
            {
            }

            internal void Save(BinaryWriter f)
            {
                if (f == null)
                    return;
                using (var t = new MemoryStream())
                {
                    using (var br = new BinaryWriter(t))
                    {
                        // Each symbol uses its own marker and version and is buffered separately,
                        // so it becomes a block nested inside the parent record.
                        br.Write(704867966);
                        br.Write(1);
                        // Symbol
                        br.Write(Symbol);
                        // Component
                        br.Write((int)Component);
                        LoadSave.Write(f, t);
                    }
                }
            }

            internal static AutoBriefSymbol Load(BinaryReader f)
            {
                if (f == null)
                    return null;
                using (var t = new MemoryStream())
                {
                    f.SafeReadLongData(x => t.Write(x, 0, x.Length));
                    t.SafeSeek(0, SeekOrigin.Begin);
                    using (var br = new BinaryReader(t))
                    {
                        if (br.SafeReadInt() != 704867966)
                            return null;
                        // The version is read to advance the reader; the fields follow in the
                        // order Save wrote them.
                        int version = br.SafeReadInt();
                        return new AutoBriefSymbol
                        {
                            Symbol = br.ReadSymbolSelection(true),
                            Component = (AutoBriefComponent)br.SafeReadInt()
                        };
                    }
                }
            }

            // Properties
            public SymbolSelection Symbol { get => symbol; set => symbol = value; }
            public AutoBriefComponent Component { get => component; set => component = value; }
            public string DatabaseFileName { get => databaseFileName; set => databaseFileName = value; }
        }
        public enum AutoBriefComponent
        {
            /// <summary>
            /// Stored as their int positions 0 to 4, so reordering these members changes how
            /// existing files are read.
            /// </summary>
            SPX, NDX, RUT, VIX, VVIX
        }
        public enum AutoBriefRegion
        {
            /// <summary>
            /// US is value 0, so it is the region of new instances and of version-1 data; the
            /// Display attribute supplies the readable name.
            /// </summary>
            [Display(Name = "United States")] US,
            [Display(Name = "Europe")] EU
        }
    }
}
