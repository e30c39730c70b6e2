/*
 * Holds a saved search strategy (its name, legs, result filters, sort items, admin parameters and
 * option-chain filters) and round-trips it through a gzip-compressed binary file. Most of the data
 * lives in a StrategyData instance that the public properties forward to, while the ID and admin
 * parameters have their own fields. SaveToFile refuses to overwrite a file whose stored Owner is
 * zero or more, then writes through Write, which builds the versioned record in memory before
 * passing it to calneVo.LoadSave. LoadFromFile reverses this through Read, which checks the magic
 * number and reads later sections only when the stored version is high enough, so older files
 * still load with constructor defaults.
 */
using zalneBex;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.IO.Compression;
using DataFeed;
using IxroLio.Search.Engine.AutoBrief;

namespace IxroLio.Search.Engine
{
    public class SearchStrategy
    {
        /// <summary>
        /// Outcome of SaveToFile: SUCCESS after a full write, PERMISSION_DENIED when the existing
        /// file is owned, and EXCEPTION when opening, compressing or writing threw, with the
        /// exception handed back through the out parameter.
        /// </summary>
        public enum SaveResult
        {
            SUCCESS,
            EXCEPTION,
            PERMISSION_DENIED
        }

        /// <summary>
        /// First int of every serialized record; Read returns null when it does not match, so
        /// foreign data is rejected before anything else is parsed.
        /// </summary>
        private const int FILE_MAGIC = 623415437;
        /// <summary>
        /// Written with each record; Read gates each later section on this number, so a new section
        /// means raising it and guarding the matching read with a version check.
        /// </summary>
        private const int FILE_VERSION = 7;

        #region Accessors
        private Guid _id;
        private SearchStrategyAdminParameters _adminParameters;
        /// <summary>
        /// Backing store for name, legs, filters, sort items, chain filters, file name and owner;
        /// most public properties simply forward to it, so it has to stay non-null.
        /// </summary>
        private SearchResultsUserDefinedLimits.StrategyData _MasterStrategy;
        #endregion Accessors

        #region Mutators

        /// <summary>
        /// Both constructors set this to a fresh Guid; Read replaces it with the stored value for
        /// files above version 1.
        /// </summary>
        public Guid ID { get => _id; set => _id = value; }

        #endregion Mutators

        #region Constructor

        /// <summary>
        /// Starts with an empty name, empty collections, an expiry window of 10 to 40 days, 16
        /// strikes from ATM, an empty file name and Owner -1, which SaveToFile's owner check treats
        /// as unowned.
        /// </summary>
        public SearchStrategy() // Default constructor.
        {
            _MasterStrategy = new SearchResultsUserDefinedLimits.StrategyData();
            _MasterStrategy.Name = string.Empty;
            _id = Guid.NewGuid();
            _MasterStrategy.Legs = new List<SearchLeg>();
            _MasterStrategy.Filters = new List<SearchResultFilter>();
            _MasterStrategy.SortItems = new List<SearchResultSortItem>();
            _adminParameters = new SearchStrategyAdminParameters();

            var filters = new OptionChainFilters()
            {
                MinExpiryDays = 10,
                MaxExpiryDays = 40
            };
            filters.NumStrikesFromATM = 16;
            _MasterStrategy.ChainFilters = filters;
            _MasterStrategy.FileName = string.Empty;
            _MasterStrategy.Owner = -1;
        }

        /// <summary>
        /// Deep-copies rhs except for identity and ownership: a new ID is generated and Owner stays
        /// at -1 rather than taking rhs.Owner, so a file saved from the copy is not marked as
        /// owned. A null rhs yields a default-initialized strategy.
        /// </summary>
        public SearchStrategy(SearchStrategy rhs)
        {
            _id = Guid.NewGuid();
            _MasterStrategy = new SearchResultsUserDefinedLimits.StrategyData();
            _MasterStrategy.Name = string.Empty;
            _MasterStrategy.Legs = new List<SearchLeg>();
            _MasterStrategy.Filters = new List<SearchResultFilter>();
            _MasterStrategy.SortItems = new List<SearchResultSortItem>();
            _adminParameters = new SearchStrategyAdminParameters();

            var filters = new OptionChainFilters()
            {
                MinExpiryDays = 10,
                MaxExpiryDays = 40
            };
            filters.NumStrikesFromATM = 16;
            _MasterStrategy.ChainFilters = filters;
            _MasterStrategy.FileName = string.Empty;
            _MasterStrategy.Owner = -1;

            if (rhs != null)
            {
                this.Name = rhs.Name;

                if (rhs.Legs != null)
                {
                    foreach (var leg in rhs.Legs)
                    {
                        this.Legs.Add(new SearchLeg(leg));
                    }
                }

                this.Filters.Clear();

                if (rhs.Filters != null)
                {
                    foreach (var filt in rhs.Filters)
                    {
                        // The type check also drops null entries, because `is` is false for null.
                        if (filt is SearchResultFilter)
                        {
                            this.Filters.Add(new SearchResultFilter(filt));
                        }
                    }
                }

                this.SortItems.Clear();

                if (rhs.SortItems != null)
                {
                    foreach (var si in rhs.SortItems)
                    {
                        if (si != null)
                        {
                            this.SortItems.Add(new SearchResultSortItem(si));
                        }
                    }
                }

                // When rhs has no admin parameters or chain filters, the defaults created above
                // are kept rather than replaced with null.
                if (rhs.AdminParameters != null)
                {
                    this.AdminParameters = new SearchStrategyAdminParameters(rhs.AdminParameters);
                }

                if (rhs.ChainFilters != null)
                {
                    this.ChainFilters = new OptionChainFilters(rhs.ChainFilters);
                }

                this.FileName = rhs.FileName;
            }
        }

        #endregion Constructor

        #region Accessors
        public string Name
        {
            get => _MasterStrategy.Name;
            set => _MasterStrategy.Name = value;
        }

        public List<SearchLeg> Legs
        {
            get => _MasterStrategy.Legs;
            set => _MasterStrategy.Legs = value;
        }

        public List<SearchResultFilter> Filters
        {
            get => _MasterStrategy.Filters;
            set => _MasterStrategy.Filters = value;
        }

        public List<SearchResultSortItem> SortItems
        {
            get => _MasterStrategy.SortItems;
            set => _MasterStrategy.SortItems = value;
        }

        public SearchStrategyAdminParameters AdminParameters
        {
            get => _adminParameters;
            set => _adminParameters = value;
        }

        public OptionChainFilters ChainFilters
        {
            get => _MasterStrategy.ChainFilters;
            set => _MasterStrategy.ChainFilters = value;
        }

        /// <summary>
        /// Reports 10 when the nullable minimum is unset, which matches the constructor default; it
        /// relies on ChainFilters itself being non-null.
        /// </summary>
        public double MinExpiryDays
        {
            get => ChainFilters.MinExpiryDays.GetValueOrDefault(10);
            set => ChainFilters.MinExpiryDays = value;
        }

        /// <summary>
        /// Reports 40 when the nullable maximum is unset, which matches the constructor default.
        /// </summary>
        public double MaxExpiryDays
        {
            get => ChainFilters.MaxExpiryDays.GetValueOrDefault(40);
            set => ChainFilters.MaxExpiryDays = value;
        }

        public int NumStrikes
        {
            get => ChainFilters.NumStrikesFromATM;
            set => ChainFilters.NumStrikesFromATM = value;
        }

        public string FileName
        {
            get => _MasterStrategy.FileName;
            set => _MasterStrategy.FileName = value;
        }

        /// <summary>
        /// Because the setter is private, only Read can change this after construction; SaveToFile
        /// treats any stored value of 0 or more as owned.
        /// </summary>
        public int Owner
        {
            get => _MasterStrategy.Owner;
            private set => _MasterStrategy.Owner = value;
        }
        #endregion Accessors

        #region Methods
        /// <summary>
        /// Concatenates each leg's GetNamePreview with no separator. A null or empty leg list gives
        /// an empty string, and the pattern match skips null entries.
        /// </summary>
        public string GetCompositionPreview()
        {
            StringBuilder name = new StringBuilder();

            if (Legs != null)
            {
                foreach (var tmp in this.Legs)
                {
                    if (tmp is SearchLeg leg)
                    {
                        name.Append(leg.GetNamePreview());
                    }
                }
            }

            return name.ToString();
        }

        /// <summary>
        /// Builds label/value lines padded to SearchResultSortItem.DEFAULT_PADDING. Expiry lines
        /// appear only when the nullable values are set and are formatted with thousands separators
        /// and no decimals, e.g. 1234.6 becomes 1,235. The strike line is always present.
        /// </summary>
        public string GetSettingsPreview()
        {
            var rs = new StringBuilder();

            if (ChainFilters.MinExpiryDays.HasValue)
            {
                rs.Append("EXPIRY MIN:".PadRight(SearchResultSortItem.DEFAULT_PADDING)).Append(ChainFilters.MinExpiryDays.Value.ToString("#,##0")).Append(Environment.NewLine);
            }
            if (ChainFilters.MaxExpiryDays.HasValue)
            {
                rs.Append("EXPIRY MAX:".PadRight(SearchResultSortItem.DEFAULT_PADDING)).Append(ChainFilters.MaxExpiryDays.Value.ToString("#,##0"));
            }

            rs.Append("NUM STRIKES:".PadRight(SearchResultSortItem.DEFAULT_PADDING)).Append(ChainFilters.NumStrikesFromATM).Append(Environment.NewLine);

            return rs.ToString();
        }
        #endregion Methods

        #region Write and Read from Disk
        /// <summary>
        /// Serializes into a private MemoryStream first, then passes that buffer together with the
        /// caller's writer to calneVo.LoadSave.Write; a null writer makes the call a silent no-op.
        /// The field order must match Read exactly: magic, version, ID string, name, legs, filters,
        /// sort items, admin parameters, chain filters, file name, owner.
        /// </summary>
        internal void Write(BinaryWriter writer)
        {

            if (writer == null)
                return;
            MemoryStream stream = null;
            try
            {
                stream = new MemoryStream();
                using (var tmp = new BinaryWriter(stream))
                {
                    // BinaryWriter.Write(string) throws on null, so a null name or file name is
                    // replaced with an empty string on the instance itself, which callers see
                    // afterwards.
                    if (Name == null)
                        Name = string.Empty;
                    if (FileName == null)
                        FileName = string.Empty;
                    tmp.Write(FILE_MAGIC);
                    tmp.Write(FILE_VERSION);

                    // The Guid is stored in its default string form, which Read parses back with
                    // new Guid(string).
                    tmp.Write(ID.ToString());
                    tmp.Write(Name);

                    // Each collection is written as a count followed by its items; a null list is
                    // stored as count 0 so that Read still finds the next section where it expects
                    // it.
                    int num = 0;
                    if (Legs != null)
                        num = Legs.Count;

                    tmp.Write(num);

                    if (num > 0)
                    {
                        for (int i = 0; i < num; ++i)
                        {
                            object value = Legs[i];
                            SerializationSupport.Write(tmp, value as SearchLeg);
                        }
                    }

                    num = 0;
                    if (Filters != null)
                        num = Filters.Count;

                    tmp.Write(num);

                    if (num > 0)
                    {
                        for (int i = 0; i < num; ++i)
                        {
                            object value = Filters[i];
                            SerializationSupport.Write(tmp, value as SearchResultFilter);
                        }
                    }

                    num = 0;
                    if (SortItems != null)
                        num = SortItems.Count;

                    tmp.Write(num);

                    if (num > 0)
                    {
                        for (int i = 0; i < num; ++i)
                        {
                            object value = SortItems[i];
                            SerializationSupport.Write(tmp, value as SearchResultSortItem);
                        }
                    }

                    SerializationSupport.Write(tmp, AdminParameters);
                    // Uses the Write call that takes OptionChainFilters, which pairs with
                    // ReadOptionChainFilters in Read.
                    tmp.Write(ChainFilters);
                    tmp.Write(FileName);
                    tmp.Write(Owner);

                    // Called before tmp is disposed, because disposing a BinaryWriter also closes
                    // the MemoryStream it wraps.
                    calneVo.LoadSave.Write(writer, stream);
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
        /// Counterpart of Write: calneVo.LoadSave.Read fills an in-memory buffer from the caller's
        /// reader, and parsing then runs over that buffer. Returns null for a null reader or a
        /// wrong magic number; a record shorter than its version implies makes the BinaryReader
        /// calls throw.
        /// </summary>
        internal static SearchStrategy Read(BinaryReader reader)
        {
            if (reader == null)
                return null;

            using (var mainStream = new MemoryStream())
            {
                calneVo.LoadSave.Read(reader, mainStream);
                // Rewinds so parsing starts at the magic number, wherever filling the buffer left
                // the position.
                mainStream.Seek(0, SeekOrigin.Begin);

                using (var mainReader = new BinaryReader(mainStream))
                {
                    {
                        if (mainReader.ReadInt32() != FILE_MAGIC)
                        {
                            return null;
                        }

                        int fileVersion = mainReader.ReadInt32();
                        // Starts from a default instance so any section absent from an older file
                        // keeps its constructor value; for example, a version 1 file keeps a
                        // freshly generated ID and Owner -1.
                        SearchStrategy returnValue = new SearchStrategy();
                        if (fileVersion > 1)
                        {
                            returnValue.ID = new Guid(mainReader.ReadString());
                        }

                        returnValue.Name = mainReader.ReadString();
                        int count = mainReader.ReadInt32();
                        if (count > 0)
                        {
                            for (int i = 0; i < count; ++i)
                            {
                                var leg = SerializationSupport.ReadSearchLeg(mainReader);
                                returnValue.Legs.Add(leg);
                            }
                        }

                        // Versions 1 and 2 hold only the ID (from version 2), the name and the
                        // legs; filters and sort items follow from version 3 on.
                        if (fileVersion > 2)
                        {
                            count = mainReader.ReadInt32();
                            if (count > 0)
                            {
                                for (int i = 0; i < count; ++i)
                                {
                                    var leg = SerializationSupport.ReadSearchResultFilter(mainReader);
                                    returnValue.Filters.Add(leg);
                                }
                            }

                            Object o = null;
                            count = mainReader.ReadInt32();
                            if (count > 0)
                            {
                                for (int i = 0; i < count; ++i)
                                {
                                    o = SerializationSupport.ReadSearchResultSortItem(mainReader);
                                    returnValue.SortItems.Add(o as SearchResultSortItem);
                                }
                            }

                            // Versions 3 and 4 stored min expiry, max expiry and strike count as
                            // three int32 values. From version 5 the whole OptionChainFilters
                            // object is read further down, so only one of these two branches ever
                            // runs.
                            if (fileVersion < 5)
                            {
                                returnValue.ChainFilters.MinExpiryDays = mainReader.ReadInt32();
                                returnValue.ChainFilters.MaxExpiryDays = mainReader.ReadInt32();
                                returnValue.ChainFilters.NumStrikesFromATM = mainReader.ReadInt32();
                            }
                        }

                        // In version 4 the admin parameters come after the three chain ints; from
                        // version 5 they come before the chain-filters object, which matches the
                        // order Write uses.
                        if (fileVersion > 3)
                        {
                            returnValue.AdminParameters = SerializationSupport.ReadSearchStrategyAdminParameters(mainReader);
                        }

                        if (fileVersion > 4)
                        {
                            returnValue.ChainFilters = mainReader.ReadOptionChainFilters();
                        }

                        // FileName is stored from version 6 and Owner from version 7. Files older
                        // than version 7 keep Owner -1 and therefore count as unowned when
                        // SaveToFile checks them.
                        if (fileVersion > 5)
                        {
                            returnValue.FileName = mainReader.ReadString();
                        }

                        if (fileVersion > 6)
                        {
                            returnValue.Owner = mainReader.ReadInt32();
                        }
                        return returnValue;
                    }

                }
            }
            
        }

        /// <summary>
        /// Returns PERMISSION_DENIED without touching the file when an existing file at fileName
        /// loads with Owner 0 or more. An existing file that cannot be read back does not block the
        /// save.
        /// </summary>
        public SaveResult SaveToFile(string fileName, out Exception ex)
        {
            ex = null;
            try
            {
                if (File.Exists(fileName))
                {
                    // Passes logErrors as false, so a failure while reading the existing file is
                    // not logged here.
                    var dbParamsFromFile = LoadFromFile(fileName, false, out ex);
                    if (dbParamsFromFile != null)
                    {
                        if (dbParamsFromFile.Owner >= 0)
                        {
                            return SaveResult.PERMISSION_DENIED;
                        }
                    }
                }

                // FileMode.Create truncates any existing file before the new record is written.
                using (var fileStream = new FileStream(fileName, FileMode.Create))
                {
                    using (var compressStream = new GZipStream(fileStream, CompressionMode.Compress, false))
                    {
                        using (var writer = new BinaryWriter(compressStream))
                        {
                            // FileName and, when blank, Name are set before Write so that they are
                            // stored in the record; for example, "Iron.strat" gives the name
                            // "Iron".
                            FileName = fileName;
                            if (string.IsNullOrEmpty(Name))
                            {
                                Name = Path.GetFileNameWithoutExtension(fileName);
                            }

                            Write(writer);
                        }
                    }
                }

                return SaveResult.SUCCESS;
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);
                ex = exception;
                return SaveResult.EXCEPTION;
            }

           
        }

        /// <summary>
        /// Returns null, with outException left null, when the file does not exist or Read rejects
        /// the magic number. Other failures also return null but put the exception in outException,
        /// and log it only when logErrors is true. FileShare.ReadWrite lets the file open even
        /// while other handles have it open for writing.
        /// </summary>
        public static SearchStrategy LoadFromFile(string fileName, bool logErrors, out Exception outException)
        {
                    object returnValue = null;
            outException = null;
            if (!File.Exists(fileName))
            {
                return null;
            }

            try
            {
                using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (var zipStream = new GZipStream(fileStream, CompressionMode.Decompress, false))
                    {
                        using (var reader = new BinaryReader(zipStream))
                        {
                            returnValue = Read(reader);
                            // The stored FileName is overwritten with the path actually opened, so
                            // a file that was moved or renamed reports its current location.
                            if (returnValue is SearchStrategy)
                            {
                                (returnValue as SearchStrategy).FileName = fileName;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                returnValue = null;
                outException = exception;
                if (logErrors)
                {
                    Logger.Iceberg.Error(exception);
                }
            }
            return returnValue as SearchStrategy;
        }
        #endregion Write and Read from Disk
    }


}
