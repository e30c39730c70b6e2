/*
 * Holds the settings for one search: underlyings, per-symbol dividends, base quantities and
 * trading-class filters, chains to skip, strategies, result filters and sort items. It can
 * deep-copy those settings, summarise them across strategies and save or load them. SaveToFile and
 * LoadFromFile wrap a GZip stream around a BinaryWriter or BinaryReader and call Write or Read.
 * Those two build or parse one versioned record in a MemoryStream and pass it through LoadSave.
 * The record starts with a check value and a version, and Read uses the version to decide which
 * sections are present, so older files still load with defaults for newer settings. ChainsToSkip
 * is rebuilt from entries of Underlyings both when copying and when reading, rather than kept on
 * its own.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;

using calneVo;
using renlaVel;
using elbeRen;
using galdaLio;
using galdaLio.Options;
using beeTheoreticals;
using beeHistoricalData;
using zalneBex;
using EasyScript;

using DataFeed;

using SymbolManagerConnector2;

namespace IxroLio.Search.Engine
{
    /// <summary>
    /// Every collection property has a public setter, so code that walks them should allow for null
    /// even though both constructors create them; Write and IsAutomaticSystems already do.
    /// </summary>
    public class SearchParameters
    {
        /// <summary>
        /// Written as the first int of every record; Read returns null when the first int differs,
        /// so input of another kind is rejected before anything else is parsed.
        /// </summary>
        private const int FileCheckValue = 926464255;
        /// <summary>
        /// Stamped on every record Write produces; Read gates sections on the version it finds, so
        /// a new field must be appended to Write, this value raised, and the field read only when
        /// the version is at least the new value.
        /// </summary>
        private const int FileVersion = 15;

        /// <summary>
        /// Static, so a handler subscribed once hears StartSearch from every instance, with that
        /// instance as sender.
        /// </summary>
        public static event EventHandler OnStartSearch;

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SearchParameters()
        {
            // Each new instance gets a fresh ID; Read replaces it with the stored one for version
            // 6 and later records.
            ID = Guid.NewGuid();
            Underlyings = new ObservableCollection<SymbolSelection>();
            Dividends = new Dictionary<string, Dividends>();
            BaseQuantity = new Dictionary<string, double>();
            TradingClassFilters = new Dictionary<string, TradingClassFilter>();
            // int.MaxValue sets no practical limit on expiries per strategy, and records older
            // than version 15 keep it.
            MaxNumExpiries = int.MaxValue;
            ChainsToSkip = new List<SymbolSelection>();
            Strategies = new List<SearchStrategy>();
            Filters = new List<SearchResultFilter>();
            SortItems = new List<SearchResultSortItem>();
            // UserDefinedFilters may stay null; Write and the copy constructor both accept that.
            UserDefinedFilters = null;
            // Starting with one default strategy means the expiry and strike summaries come from a
            // strategy rather than from their fallbacks; Read clears it before loading stored
            // strategies.
            Strategies.Add(new SearchStrategy());
            ChooseRandomStrategyFamily = false;
            Name = string.Empty;
        }

        /// <summary>
        /// Builds a deep copy of rhs, apart from the trading-class filters noted below; a null rhs
        /// gives the same state as the default constructor, including its one default strategy.
        /// </summary>
        public SearchParameters(SearchParameters rhs)
        {
            // The copy gets its own ID rather than rhs's, so copy and original can be told apart
            // by ID.
            ID = Guid.NewGuid();
            Underlyings = new ObservableCollection<SymbolSelection>();
            Dividends = new Dictionary<string, Dividends>();
            BaseQuantity = new Dictionary<string, double>();
            TradingClassFilters = new Dictionary<string, TradingClassFilter>();
            MaxNumExpiries = int.MaxValue;
            ChainsToSkip = new List<SymbolSelection>();
            Strategies = new List<SearchStrategy>();
            Filters = new List<SearchResultFilter>();
            SortItems = new List<SearchResultSortItem>();

            if (rhs != null)
            {
                Underlyings.Clear();
                if (rhs.Underlyings != null)
                {
                    foreach (SymbolSelection ss in rhs.Underlyings)
                    {
                        if (ss != null)
                        {
                            // Null underlyings are dropped, and each kept one is replaced by its
                            // CreateCopy result.
                            Underlyings.Add(ss.CreateCopy());
                        }
                    }
                }

                Dividends.Clear();
                if (rhs.Dividends != null)
                {
                    foreach( KeyValuePair<string, Dividends> kvp in rhs.Dividends)
                    {
                        // Each Dividends value is passed through the Dividends copy constructor,
                        // while the string keys are reused.
                        Dividends label = new Dividends(kvp.Value);
                        Dividends.Add(kvp.Key, label);
                    }
                }

                BaseQuantity.Clear();
                if (rhs.BaseQuantity != null)
                {
                    // The values are doubles, so this copied dictionary changes independently of
                    // rhs.
                    BaseQuantity = new Dictionary<string, double>(rhs.BaseQuantity);
                }

                TradingClassFilters.Clear();
                if (rhs.TradingClassFilters != null)
                {
                    // Unlike Dividends, the TradingClassFilter values are not copied one by one:
                    // the new dictionary holds the same instances under the same keys as rhs.
                    TradingClassFilters = new Dictionary<string, TradingClassFilter>(rhs.TradingClassFilters);
                }

                ChainsToSkip.Clear();
                if (rhs.ChainsToSkip != null)
                {
                    foreach (SymbolSelection ss in rhs.ChainsToSkip)
                    {
                        if (ss != null)
                        {
                            // Matching uses Equals, so an equal selection, not the same
                            // instance, is enough.
                            SymbolSelection temp = Underlyings.FirstOrDefault(i => ss.Equals(i));
                            // A skip entry with no equal underlying in the copy is dropped, and
                            // each kept one points at the copy's own underlying, not at rhs's.
                            if (temp != null)
                            {
                                ChainsToSkip.Add(temp);
                            }
                        }
                    }
                }

                Strategies.Clear();
                if (rhs.Strategies != null)
                {
                    foreach (var rStrategy in rhs.Strategies)
                    {
                        // Every element is already a SearchStrategy, so the type test only rejects
                        // nulls; the same holds for filters and sort items below. If rhs has no
                        // strategies, the copy has none either, unlike the default constructor.
                        if (rStrategy is SearchStrategy)
                        {
                            Strategies.Add(new SearchStrategy(rStrategy));
                        }
                    }
                }

                Filters.Clear();
                if (rhs.Filters != null)
                {
                    foreach (var rItem in rhs.Filters)
                    {
                        if (rItem is SearchResultFilter)
                        {
                            Filters.Add(new SearchResultFilter(rItem));
                        }
                    }
                }

                SortItems.Clear();
                if (rhs.SortItems != null)
                {
                    foreach (var rItem in rhs.SortItems)
                    {
                        if (rItem is SearchResultSortItem)
                        {
                            SortItems.Add(new SearchResultSortItem(rItem));
                        }
                    }
                }

                UserDefinedFilters = null;
                if (rhs.UserDefinedFilters != null)
                {
                    UserDefinedFilters = new SearchResultsUserDefinedLimits(rhs.UserDefinedFilters);
                }
                else
                {
                    UserDefinedFilters = null;
                }

                // Scalar settings are copied as they are; Name is a string, so sharing it is
                // harmless.
                MaxNumExpiries = rhs.MaxNumExpiries;
                ChooseRandomStrategyFamily = rhs.ChooseRandomStrategyFamily;
                Name = rhs.Name;
            }
            else
            {
                UserDefinedFilters = null;
                Strategies.Add(new SearchStrategy());
                ChooseRandomStrategyFamily = false;
                Name = string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Saved as 16 bytes right after the version.
        /// </summary>
        public Guid ID { get; set; }

        /// <summary>
        /// Underlying securities of the chains which will be searched
        /// </summary>
        public ObservableCollection<SymbolSelection> Underlyings { get; set; }

        /// <summary>
        /// Keyed by symbol; Write stores each key with its Dividends, and Read restores them only
        /// from version 12 records.
        /// </summary>
        public Dictionary<string, Dividends> Dividends { get; set; }

        /// <summary>
        /// For option strategies, the number of futures or equities quantity 
        /// of the underlying to each option spread quantiy of 1.
        /// 
        /// Examples:
        /// A delta neutral strategy of +2 calls and -1 equities would have a value of 0.5.
        /// A delta neutral strategy of +3 calls and -1 future of 50 contracts would have a value of 150
        /// A delta neutral strategy of -1 calls and +1 future of 100 QS would have a value of 100
        /// </summary>
        public Dictionary<string, double> BaseQuantity { get; set; }

        /// <summary>
        /// Keyed by symbol; Read drops entries whose key is empty.
        /// </summary>
        public Dictionary<string, TradingClassFilter> TradingClassFilters { get; set; }
        
        /// <summary>
        /// Maximum number of expiries for any individual strategy. 
        /// A spread can have 2, 3, 4 or any number of expiries.
        /// If the number of expirations is greater than MaxNumExpiries then 
        /// the spread will not be created.
        /// </summary>
        public int MaxNumExpiries { get; set; }

        /// <summary>
        /// For chains with really long option series lists this provides a method for 
        /// skipping certain chains during searches.
        /// </summary>
        public List<SymbolSelection> ChainsToSkip { get; set; }

        public List<SearchStrategy> Strategies { get; set; }

        public List<SearchResultFilter> Filters { get; set; }

        public List<SearchResultSortItem> SortItems { get; set; }

        public SearchResultsUserDefinedLimits UserDefinedFilters { get; set; }

        /// <summary>
        /// Derived from Strategies on every access and never stored or serialized; the same holds
        /// for MaxExpiryDays, NumStrikes and AutomaticSystems.
        /// </summary>
        public double MinExpiryDays
        {
            get
            {
                return GetMinExpiryDays();
            }
        }

        public double MaxExpiryDays
        {
            get
            {
                return GetMaxExpiryDays();
            }
        }

        public int NumStrikes
        {
            get
            {
                return GetNumStrikes();
            }
        }

        public bool ChooseRandomStrategyFamily { get; set; }

        public bool AutomaticSystems
        {
            get
            {
                return IsAutomaticSystems();
            }
        }

        public string Name { get; set; }

        /// <summary>
        /// Takes the smallest MinExpiryDays over all strategies, so the search window starts as
        /// early as any strategy needs; with null or empty Strategies it falls back to 10. For
        /// minimums of 5 and 20 days the result is 5.
        /// </summary>
        public double GetMinExpiryDays()
        {
            if( Strategies != null && Strategies.Count >= 1 )
            {
                return Strategies.Select(i => i.MinExpiryDays).Min();
            }

            return 10;
        }

        /// <summary>
        /// Takes the largest MaxExpiryDays, falling back to 40; maxima of 30 and 60 give 60, so
        /// with the example above the window covers 5 to 60 days.
        /// </summary>
        public double GetMaxExpiryDays()
        {
            if (Strategies != null && Strategies.Count >= 1)
            {
                return Strategies.Select(i => i.MaxExpiryDays).Max();
            }

            return 40;
        }

        /// <summary>
        /// Takes the largest NumStrikes of any strategy, falling back to 16, so the widest strike
        /// range any strategy asks for is covered.
        /// </summary>
        public int GetNumStrikes()
        {
            if (Strategies != null && Strategies.Count >= 1)
            {
                return Strategies.Select(i => i.NumStrikes).Max();
            }

            return 16;
        }

        /// <summary>
        /// True when at least one non-null strategy has admin parameters set to open best results
        /// automatically with a positive NumBestResults; null or empty Strategies gives false.
        /// </summary>
        private bool IsAutomaticSystems()
        {
            if (Strategies == null || Strategies.Count < 1)
            {
                return false;
            }

            bool rv = false;
            // The loop does not stop at the first match, but the result is the same either way.
            foreach (SearchStrategy strat in Strategies)
            {
                if (strat != null)
                {
                    if (strat.AdminParameters != null)
                    {
                        if ((strat.AdminParameters.AutoOpenBestResults == true) && (strat.AdminParameters.NumBestResults > 0))
                        {
                            rv = true;
                        }
                    }
                }
            }

            return rv;
        }

        /// <summary>
        /// Raises the static event synchronously on the caller's thread; with no subscribers
        /// nothing happens.
        /// </summary>
        public void StartSearch()
        {
            OnStartSearch?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Serializes every stored setting, but not the derived summaries, into a MemoryStream,
        /// then hands that buffer to LoadSave.Write, which puts it on writer. The order of writes
        /// here is exactly the order Read expects. A null writer writes nothing.
        /// </summary>
        internal void Write( BinaryWriter writer)
        {
            if( writer == null )
            {
                return;
            }

            MemoryStream stream = new MemoryStream();
            try
            {
                // Disposing memWriter also closes stream, so it stays open until LoadSave.Write
                // below has used the buffer.
                BinaryWriter memWriter = new BinaryWriter(stream);
                try
                {
                    memWriter.Write(FileCheckValue);
                    memWriter.Write(FileVersion);

                    memWriter.Write(ID.ToByteArray());

                    // Each list is written as a count followed by its entries; a null list writes
                    // a count of 0, so the layout stays fixed and Read builds an empty list.
                    int recCount = 0;
                    if( Underlyings != null)
                    {
                        recCount = Underlyings.Count;
                    }
                    memWriter.Write(recCount);
                    if( recCount > 0)
                    {
                        for( int i=0;i<recCount;i++)
                        {
                            object temp = Underlyings[i];
                            memWriter.Write(temp as SymbolSelection);
                        }
                    }

                    recCount = 0;
                    if( ChainsToSkip != null)
                    {
                        recCount = ChainsToSkip.Count;
                    }
                    memWriter.Write(recCount);
                    if (recCount > 0)
                    {
                        for (int i = 0; i < recCount; i++)
                        {
                            // Skip entries are saved by Identifier only; Read looks them up among
                            // the underlyings it has just loaded, so an entry whose Identifier
                            // matches no underlying is lost on reload.
                            object temp = ChainsToSkip[i].Identifier;
                            memWriter.Write((string)temp);
                        }
                    }

                    recCount = 0;
                    if (Strategies != null)
                    {
                        recCount = Strategies.Count;
                    }
                    memWriter.Write(recCount);
                    if( recCount > 0)
                    {
                        for (int i = 0; i < recCount; i++)
                        {
                            object temp = Strategies[i];
                            // Strategies, filters and sort items are each written through
                            // SerializationSupport, and Read calls the matching
                            // SerializationSupport readers in the same order.
                            SerializationSupport.Write(memWriter, temp as SearchStrategy);
                        }
                    }

                    recCount = 0;
                    if (Filters != null)
                    {
                        recCount = Filters.Count;
                    }
                    memWriter.Write(recCount);
                    if( recCount > 0)
                    {
                        for (int i = 0; i < recCount; i++)
                        {
                            object temp = Filters[i];
                            SerializationSupport.Write(memWriter, temp as SearchResultFilter);
                        }
                    }

                    recCount = 0;
                    if (SortItems != null)
                    {
                        recCount = SortItems.Count;
                    }
                    memWriter.Write(recCount);
                    if( recCount > 0)
                    {
                        for (int i = 0; i < recCount; i++)
                        {
                            object temp = SortItems[i];
                            SerializationSupport.Write(memWriter, (SearchResultSortItem)temp);
                        }
                    }

                    // Written once with no count; Read takes it back with
                    // ReadSearchResultsUserDefinedLimits at this same position.
                    SerializationSupport.Write(memWriter, UserDefinedFilters);

                    // Read takes this flag only from version 8 records, and Name below only from
                    // version 10.
                    memWriter.Write(ChooseRandomStrategyFamily);

                    memWriter.Write(Name);

                    // Newer added items, maintain backwards compatibility
                    if (Dividends == null)
                    {
                        recCount = 0;
                    }
                    else
                    {
                        recCount = Dividends.Count;
                    }
                    memWriter.Write(recCount);
                    if (recCount > 0)
                    {
                        foreach( KeyValuePair<string, Dividends> kvp in Dividends)
                        {
                            string symbol = kvp.Key;
                            // A null or empty key goes out as an empty string, because
                            // BinaryWriter cannot write a null string.
                            if (string.IsNullOrEmpty(symbol))
                            {
                                symbol = string.Empty;
                            }

                            memWriter.Write(symbol);

                            // Paired with ReadObject<Dividends> in Read.
                            memWriter.WriteObject(kvp.Value);
                        }
                    }

                    // Newer added items, maintain backwards compatibility
                    if (BaseQuantity == null)
                    {
                        recCount = 0;
                    }
                    else
                    {
                        recCount = BaseQuantity.Count;
                    }
                    memWriter.Write(recCount);
                    if (recCount > 0)
                    {
                        foreach (KeyValuePair<string, double> kvp in BaseQuantity)
                        {
                            string symbol = kvp.Key;
                            if (string.IsNullOrEmpty(symbol))
                            {
                                symbol = string.Empty;
                            }

                            memWriter.Write(symbol);

                            // Written as a double; Read expects a double from version 14 and an
                            // int for version 13.
                            memWriter.Write(kvp.Value);
                        }
                    }

                    // Newer added items, maintain backwards compatibility
                    if (TradingClassFilters == null)
                    {
                        recCount = 0;
                    }
                    else
                    {
                        recCount = TradingClassFilters.Count;
                    }
                    memWriter.Write(recCount);
                    if (recCount > 0)
                    {
                        foreach (KeyValuePair<string, TradingClassFilter> kvp in TradingClassFilters)
                        {
                            string symbol = kvp.Key;
                            if (string.IsNullOrEmpty(symbol))
                            {
                                symbol = string.Empty;
                            }

                            memWriter.Write(symbol);

                            // Paired with SerializationSupport.ReadTradingClassFilter in Read.
                            SerializationSupport.Write(memWriter, kvp.Value);
                        }
                    }

                    // Newer added items, maintain backwards compatibility
                    memWriter.Write(MaxNumExpiries);

                    // Only here does the buffered record reach the outer writer, so nothing is put
                    // on writer if an earlier step throws.
                    LoadSave.Write(writer, stream);
                }
                finally
                {
                    if (memWriter != null)
                    {
                        memWriter.Dispose();
                    }
                }
            }
            finally
            {
                if (stream is MemoryStream)
                {
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// Reverses Write: LoadSave.Read fills a MemoryStream with one record, which is then parsed
        /// section by section according to its version. Returns null for a null reader or a wrong
        /// check value; other read errors propagate to the caller.
        /// </summary>
        internal static SearchParameters Read( BinaryReader reader )
        {
            if (reader == null)
            {
                return null;
            }

            MemoryStream stream = new MemoryStream();
            try
            {
                LoadSave.Read(reader, stream);
                // Rewind so the memory reader starts at the check value that LoadSave.Read
                // has just filled in.
                stream.Seek(0, SeekOrigin.Begin);
                SearchParameters rv = null;

                using (BinaryReader memReader = new BinaryReader(stream))
                {
                    try
                    {
                        int lfCheck = memReader.ReadInt32();
                        if (lfCheck != FileCheckValue)
                        {
                            return null;
                        }

                        // Starts from the defaults, then drops the default strategy so the result
                        // holds exactly the stored strategies; a record with none leaves
                        // Strategies empty, and the summaries fall back to 10, 40 and 16.
                        rv = new SearchParameters();
                        rv.Strategies.Clear();

                        int version = memReader.ReadInt32();

                        // Records before version 6 keep the fresh ID from the constructor.
                        if (version >= 6)
                        {
                            rv.ID = new Guid(memReader.ReadBytes(16));
                        }

                        int recCount;
                        // Records before version 3 have no underlyings section.
                        if (version >= 3)
                        {
                            recCount = memReader.ReadInt32();
                            if (recCount > 0)
                            {
                                for (int i = 0; i < recCount; i++)
                                {
                                    SymbolSelection temp = memReader.ReadSymbolSelection(false);
                                    rv.Underlyings.Add(temp);
                                }
                            }
                        }

                        // Must follow the underlyings, because skip entries are matched to them by
                        // Identifier; identifiers with no match are discarded.
                        if (version >= 4)
                        {
                            recCount = memReader.ReadInt32();
                            if (recCount > 0)
                            {
                                for (int i = 0; i < recCount; i++)
                                {
                                    string key = memReader.ReadString();

                                    SymbolSelection temp = rv.Underlyings.FirstOrDefault(j => j.Identifier == key);
                                    if (temp != null)
                                    {
                                        rv.ChainsToSkip.Add(temp);
                                    }
                                }
                            }
                        }

                        // Strategies, filters and sort items are present in every version.
                        recCount = memReader.ReadInt32();
                        if (recCount > 0)
                        {
                            for (int i = 0; i < recCount; i++)
                            {
                                SearchStrategy temp = SerializationSupport.ReadSearchStrategy(memReader);
                                rv.Strategies.Add(temp);
                            }
                        }

                        recCount = memReader.ReadInt32();
                        if (recCount > 0)
                        {
                            for (int i = 0; i < recCount; i++)
                            {
                                object temp = SerializationSupport.ReadSearchResultFilter(memReader);
                                rv.Filters.Add(temp as SearchResultFilter);
                            }
                        }

                        recCount = memReader.ReadInt32();
                        if (recCount > 0)
                        {
                            for (int i = 0; i < recCount; i++)
                            {
                                object temp = SerializationSupport.ReadSearchResultSortItem(memReader);
                                rv.SortItems.Add(temp as SearchResultSortItem);
                            }
                        }

                        rv.UserDefinedFilters = SerializationSupport.ReadSearchResultsUserDefinedLimits(memReader);

                        // Obsolete items of older files
                        if (version < 1)
                        {
                            // These reads only step past values that older versions stored here,
                            // so the fields after them line up; the values are discarded.
                            memReader.ReadInt32();
                            memReader.ReadInt32();
                        }

                        // An eight-byte value present only in versions 5 through 10, skipped the
                        // same way.
                        if (version >= 5 && version < 11)
                        {
                            memReader.ReadInt64();
                        }

                        // A list of strings present only in versions 7 and 8, skipped the same
                        // way.
                        if (version >= 7 && version < 9)
                        {
                            LoadSave.ReadObject<List<string>>(memReader);
                        }

                        if (version >= 8)
                        {
                            rv.ChooseRandomStrategyFamily = memReader.ReadBoolean();
                        }

                        if (version >= 10)
                        {
                            rv.Name = memReader.ReadString();
                        }

                        // Newer added items, maintain backwards compatibility
                        if (version >= 12)
                        {
                            recCount = 0;
                            recCount = memReader.ReadInt32();
                            if (recCount > 0)
                            {
                                for( int i=0; i<recCount;i++)
                                {
                                    string symbol = memReader.ReadString();

                                    // Entries that do not read back as Dividends are skipped;
                                    // Dictionary.Add throws on a repeated symbol, and that
                                    // exception leaves Read.
                                    object temp = memReader.ReadObject<Dividends>();

                                    if (temp as Dividends != null)
                                    {
                                        rv.Dividends.Add(symbol, temp as Dividends);
                                    }
                                }
                            }
                        }

                        // Newer added items, maintain backwards compatibility
                        if (version >= 13)
                        {
                            recCount = 0;
                            recCount = memReader.ReadInt32();
                            if (recCount > 0)
                            {
                                for (int i = 0; i < recCount; i++)
                                {
                                    string symbol = memReader.ReadString();

                                    double value;
                                    // Version 13 stored whole numbers, so a stored 2 reads as 2.0;
                                    // from version 14 on, fractions such as 0.5 survive.
                                    if (version >= 14)
                                    {
                                        value = memReader.ReadDouble();
                                    }
                                    else
                                    {
                                        value = memReader.ReadInt32();
                                    }

                                    // Zero or negative quantities are dropped, so a stored 0 or -1
                                    // leaves that symbol without a base quantity.
                                    if (value <= 0)
                                    {
                                        // Do nothing
                                    }
                                    else
                                    {
                                        rv.BaseQuantity.Add(symbol, value);
                                    }
                                }
                            }
                        }

                        // Newer added items, maintain backwards compatibility
                        if (version >= 15)
                        {
                            recCount = 0;
                            recCount = memReader.ReadInt32();
                            if (recCount > 0)
                            {
                                for (int i = 0; i < recCount; i++)
                                {
                                    string symbol = memReader.ReadString();
                                    object filter = SerializationSupport.ReadTradingClassFilter(memReader);

                                    // Unlike the dividend and base-quantity sections, empty
                                    // symbols are dropped here, so an entry saved under an empty
                                    // key does not come back; entries whose filter is not a
                                    // TradingClassFilter are dropped too.
                                    if (!string.IsNullOrEmpty(symbol))
                                    {
                                        if (filter is TradingClassFilter)
                                        {
                                            rv.TradingClassFilters.Add(symbol, filter as TradingClassFilter);
                                        }
                                    }
                                }
                            }
                        }


                        // Newer added items, maintain backwards compatibility
                        if (version >= 15)
                        {
                            // Read after the trading-class filters because Write puts it last;
                            // older records keep int.MaxValue.
                            rv.MaxNumExpiries = memReader.ReadInt32();
                        }
                    }
                    finally
                    {
                        if (memReader is BinaryReader)
                        {
                            memReader.Dispose();
                        }
                    }
                }

                // Reached only after a matching check value, so rv is not null here.
                return rv;
            }
            finally
            {
                if (stream is MemoryStream)
                {
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// Opens the file read-only while letting others read or write it, decompresses it with
        /// GZip and parses it with Read. An empty name or a wrong check value gives null with
        /// outException null. A thrown error gives null with outException set, and it is logged
        /// only when logErrors is true.
        /// </summary>
        public static SearchParameters LoadFromFile(string fileName, bool logErrors, out Exception outException)
        {
            outException = null;
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            object rv = null;
            try
            {
                using (Stream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (Stream gzip = new GZipStream(file, CompressionMode.Decompress, false))
                    {
                        using (BinaryReader reader = new BinaryReader(gzip))
                        {
                            rv = SearchParameters.Read(reader);
                        }
                    }
                }
            }
            catch (System.Exception err)
            {
                outException = err;
                if (logErrors == true)
                {
                    Logger.Iceberg.Error(err);
                }
                rv = null;
            }

            return (rv as SearchParameters);
        }

        /// <summary>
        /// Sets Name to the file name without folder or extension, so a path ending in Spreads.dat
        /// gives Spreads, then writes one GZip-compressed record. Name keeps that value even when
        /// the later writing fails. Errors are always logged and reported as false.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            try
            {
                Name = Path.GetFileNameWithoutExtension(fileName);
                // FileMode.Create replaces the contents of any existing file at this path.
                using (Stream file = new FileStream(fileName, FileMode.Create))
                {
                    using (Stream gzip = new GZipStream(file, CompressionMode.Compress, false))
                    {
                        using (BinaryWriter writer = new BinaryWriter(gzip))
                        {
                            Write(writer);
                        }
                    }
                }

                return true;
            }
            catch( Exception err)
            {
                Logger.Iceberg.Error(err);
            }

            return false;
        }
    }
}
