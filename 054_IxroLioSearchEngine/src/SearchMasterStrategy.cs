/*
 * Holds one search setup (admin parameters, strategies, underlyings, chains to skip, dividends,
 * per-ticker base quantities, trading class filters, notes and an expiry limit) and stores it as a
 * gzip-compressed binary file. SaveToFile layers a BinaryWriter over a GZipStream over the file
 * and calls Write, which serializes every section into an in-memory buffer that starts with Sig
 * and Version and then hands that buffer to LoadSave.Write. LoadFromFile runs the same chain in
 * reverse through Read. Read checks Sig and uses the stored version to decide which later sections
 * exist, so the section order in Write and Read must stay identical.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Collections.ObjectModel;
using calneVo;
using renlaVel;
using DataFeed;

namespace IxroLio.Search.Engine
{
    /// <summary>
    /// Контейнер с параметрами стратегий поиска
    /// </summary>
    public class SearchMasterStrategy
    {
        /// <summary>
        /// Written first by Write; Read returns null when the first integer differs from this
        /// value.
        /// </summary>
        private const int Sig = 58813002;
        /// <summary>
        /// Format number written after Sig. Read gates the dividends section on values above 1,
        /// base quantities above 2 (doubles from 4 on, ints before), and trading class filters
        /// above 4, so raising it requires matching branches in Read.
        /// </summary>
        private const int Version = 5;

        /// <summary>
        /// Административные параметры стратегий
        /// </summary>
        public SearchStrategyAdminParameters AdminParameters
        {
            get { return _adminParameters; }
            set { _adminParameters = value; }
        }

        private SearchStrategyAdminParameters _adminParameters;

        /// <summary>
        /// Стратегии, которые нужно запускать на базе выбранных инструментов
        /// </summary>
        public List<SearchParameters> Strategies
        {
            get { return _searchParameters; }
            set { _searchParameters = value; }
        }

        private List<SearchParameters> _searchParameters;

        /// <summary>
        /// Выбранные инструменты, на которых надо искать
        /// </summary>
        public ObservableCollection<SymbolSelection> Underlyings
        {
            get { return _underlyings; }
            set { _underlyings = value; }
        }

        private ObservableCollection<SymbolSelection> _underlyings;

        /// <summary>
        /// Дивиденды
        /// </summary>
        public Dictionary<string, Dividends> Dividends
        {
            get { return _dividends; }
            set { _dividends = value; }
        }

        private Dictionary<string, Dividends> _dividends;

        /// <summary>
        /// Базовое количества для тикеров
        /// </summary>
        public Dictionary<string, double> BaseQuantity
        {
            get { return _baseQuantity; }
            set { _baseQuantity = value; }
        }

        private Dictionary<string, double> _baseQuantity;

        /// <summary>
        /// Фильтры торговых классов
        /// </summary>
        public Dictionary<string, TradingClassFilter> TradingClassFilters
        {
            get { return _tradingClassFilters; }
            set { _tradingClassFilters = value; }
        }

        /// <summary>
        /// The parameterless constructor leaves this null. It becomes a dictionary only through
        /// assignment, through the copy constructor when rhs has one, or through Read for files of
        /// version 5 or later.
        /// </summary>
        private Dictionary<string, TradingClassFilter> _tradingClassFilters;

        /// <summary>
        /// Максимальное число используемых экспираций
        /// </summary>
        public int MaxNumExpiries
        {
            get { return _maxNumExpiries; }
            set { _maxNumExpiries = value; }
        }

        /// <summary>
        /// Both constructors start at Int32.MaxValue. Read overwrites it with the last integer in
        /// the stream for every version.
        /// </summary>
        private int _maxNumExpiries;

        /// <summary>
        /// Цепочки идентифицируемые по идентификатору инструмента и даты экспирации которые пропускаются при поиске
        /// </summary>
        public List<SymbolSelection> ChainsToSkip
        {
            get { return _chainsToSkip; }
            set { _chainsToSkip = value; }
        }

        private List<SymbolSelection> _chainsToSkip;

        /// <summary>
        /// Примечание
        /// </summary>
        public string Notes
        {
            get { return _comments; }
            set { _comments = value; }
        }

        private string _comments;

        /// <summary>
        /// Имя файла со стратегиями
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            private set { _fileName = value; }
        }

        private string _fileName;

        /// <summary>
        /// Имя контейнера
        /// </summary>
        public string Name
        {
            get
            {
                // Without a file name, a fixed text from PlanningRunner.Ⴀ is returned. Otherwise
                // the directory and extension are dropped, e.g. "data/iron.bin" gives "iron".
                if (string.IsNullOrEmpty(FileName)) return PlanningRunner.Ⴀ(1999663819, 12, 0);
                return Path.GetFileNameWithoutExtension(FileName);
            }
        }

        /// <summary>
        /// Включен ли у какой-либо стратегии system-triggered
        /// </summary>
        public bool AutomaticSystems
        {
            get
            {
                // Returns true on the first non-null strategy whose AutomaticSystems is set. A
                // null list, an empty list or a list of only nulls gives false.
                if (_searchParameters != null)
                {
                    foreach (var parameters in _searchParameters)
                    {
                        if (parameters != null)
                        {
                            if (parameters.AutomaticSystems)
                            {
                                return  true;
                            }
                        }
                    }
                }

                return false;
            }   
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public SearchMasterStrategy()
        {
            // TradingClassFilters is not initialized here, so a fresh instance serializes zero
            // filters until one is assigned.
            MaxNumExpiries = Int32.MaxValue;
            _fileName = string.Empty;
            AdminParameters = new SearchStrategyAdminParameters();
            Strategies = new List<SearchParameters>();
            Underlyings = new ObservableCollection<SymbolSelection>();
            Dividends = new Dictionary<string, Dividends>();
            BaseQuantity = new Dictionary<string, double>();
            ChainsToSkip = new List<SymbolSelection>();
            Notes = string.Empty;
        }

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        public SearchMasterStrategy(SearchMasterStrategy rhs)
        {
            // The collections are created before rhs is inspected, so a null rhs still yields
            // empty, non-null collections. TradingClassFilters is the exception and stays null.
            MaxNumExpiries = Int32.MaxValue;
            _fileName = string.Empty;
            Strategies = new List<SearchParameters>();
            Underlyings = new ObservableCollection<SymbolSelection>();
            Dividends = new Dictionary<string, Dividends>();
            BaseQuantity = new Dictionary<string, double>();
            ChainsToSkip = new List<SymbolSelection>();

            // Each element except the trading class filters is rebuilt through its own copy constructor, so the copy shares no list
            // or dictionary with rhs. Null entries, and dividend entries with a null value, are
            // dropped.
            if (rhs != null)
            {
                AdminParameters = new SearchStrategyAdminParameters(rhs.AdminParameters);

                if (rhs.Strategies != null)
                {
                    foreach (var s in rhs.Strategies)
                    {
                        if (s != null)
                        {
                            Strategies.Add(new SearchParameters(s));
                        }
                    }
                }

                if (rhs.Underlyings != null)
                {
                    foreach (var s in rhs.Underlyings)
                    {
                        if (s != null)
                        {
                            Underlyings.Add(s.CreateCopy());
                        }
                    }
                }

                if (rhs.Dividends != null)
                {
                    foreach (var s in rhs.Dividends)
                    {
                        if (s.Value != null)
                        {
                            // The source dictionary has unique keys, so Add cannot meet a
                            // duplicate here.
                            Dividends.Add(s.Key, new Dividends(s.Value));
                        }
                    }
                }

                if (rhs.BaseQuantity != null)
                {
                    // Values are doubles, so copying the dictionary copies the quantities
                    // themselves.
                    BaseQuantity = new Dictionary<string, double>(rhs.BaseQuantity);
                }

                if (rhs.ChainsToSkip != null)
                {
                    foreach (var s in rhs.ChainsToSkip)
                    {
                        if (s != null)
                        {
                            ChainsToSkip.Add(s.CreateCopy());
                        }
                    }
                }

                if (rhs.TradingClassFilters != null)
                {
                    // The dictionary is new; the filter objects are shared with rhs.
                    TradingClassFilters = new Dictionary<string, TradingClassFilter>(rhs.TradingClassFilters);
                }

                MaxNumExpiries = rhs.MaxNumExpiries;
                Notes = rhs.Notes;
                // Unlike SaveToFile, the copy keeps the source's file name, so Name and a later
                // save refer to the same path unless it is changed.
                FileName = rhs.FileName;
                return;
            }

            AdminParameters = new SearchStrategyAdminParameters();
            Notes = string.Empty;
        }

        /// <summary>
        /// Сохранить контейнер с настройками в файл
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            try
            {
                // FileMode.Create truncates an existing file before anything is written. The using
                // blocks dispose the writer first, then the gzip stream, then the file, so the
                // compressed data is complete before the file closes.
                using (var file = new FileStream(fileName, FileMode.Create))
                using (var gzip = new GZipStream(file, CompressionMode.Compress))
                using (var writer = new BinaryWriter(gzip))
                {
                    Write(writer);
                }

                // The file name is only recorded after the streams are closed without an
                // exception. A failed save leaves FileName unchanged.
                FileName = fileName;
                return true;
            }
            catch (Exception exception)
            {
                // Any failure, including from opening the file or from Write, is passed to the
                // object returned by SearchLeg.GetIceberg as a Fatal entry and turned into a false
                // result instead of propagating.
                SearchLeg.GetIceberg(175, 236).Fatal(exception);
                return false;
            }
        }

        /// <summary>
        /// Загрузить контейнер с настройками из файла
        /// </summary>
        public static SearchMasterStrategy LoadFromFile(string fileName,bool logErrors,out Exception outException)
        {
            outException = null;
            // An empty name returns null before the try block, so outException stays null. Count()
            // here counts the characters of the string.
            if (fileName.Count() == 0) return null;
            SearchMasterStrategy result = null;
            try
            {

                // FileShare.ReadWrite lets the file be opened even while another handle holds it
                // open for writing.
                using (var file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var gzip = new GZipStream(file, CompressionMode.Decompress))
                using (var reader = new BinaryReader(gzip))
                {
                    result = Read(reader);
                    // Read returns null on a signature mismatch. That case is not an exception, so
                    // the caller gets null with outException still null.
                    if (result != null)
                    {
                        result.FileName = fileName;
                    }

                    return result;
                }

            }
            catch (Exception exception)
            {
                // The exception is always handed back through outException. Logging through
                // SearchLeg is optional and controlled by logErrors.
                outException = exception;
                if (logErrors)
                {
                    SearchLeg.GetIceberg(41, 106).Error(exception);
                }

                result = null;
            }
            return result;
        }

        /// <summary>
        /// A null writer writes nothing, which a later Read cannot tell apart from a truncated
        /// stream. Every section is prefixed by its count, and null collections are written as a
        /// count of 0 with no entries.
        /// </summary>
        internal void Write(BinaryWriter writer)
        {
            if (writer == null) return;
            using (var stream = new MemoryStream())
            using (var br = new BinaryWriter(stream))
            {

                br.Write(Sig);
                br.Write(Version);
                // BinaryWriter.Write(string) throws on null, so Notes is normalized first. This
                // also changes the instance's Notes property as a side effect of saving.
                if (Notes == null) Notes = String.Empty;

                SerializationSupport.Write(br,AdminParameters);

                // Parameters
                br.Write((Strategies != null) ? Strategies.Count : 0);
                if (Strategies != null)
                {
                    foreach (var s in Strategies)
                    {
                        SerializationSupport.Write(br, s);
                    }
                }

                // Underlyings
                br.Write((Underlyings != null) ? Underlyings.Count : 0);
                if (Underlyings != null)
                {
                    foreach (var s in Underlyings)
                    {
                        br.Write(s);
                    }
                }

                // Chains to skip
                br.Write((ChainsToSkip != null) ? ChainsToSkip.Count : 0);
                if (ChainsToSkip != null)
                {
                    foreach (var s in ChainsToSkip)
                    {
                        br.Write(s);
                    }
                }

                // Dividends
                br.Write((Dividends != null) ? Dividends.Count : 0);
                if (Dividends != null)
                {
                    foreach (var s in Dividends)
                    {
                        // Null keys become empty strings, keeping each key/value pair in step with
                        // the count written above.
                        br.Write(s.Key ?? String.Empty);
                        br.Write(s.Value);
                    }
                }

                // TSD
                br.Write((BaseQuantity!=null) ? BaseQuantity.Count : 0);
                if (BaseQuantity != null)
                {
                    foreach (var s in BaseQuantity)
                    {
                        br.Write(s.Key ?? String.Empty);
                        br.Write(s.Value);
                    }
                }

                // Notes
                br.Write(Notes);

                // Class filter
                br.Write((TradingClassFilters != null) ? TradingClassFilters.Count : 0);
                if (TradingClassFilters != null)
                {
                    foreach (var s in TradingClassFilters)
                    {
                        br.Write(String.IsNullOrEmpty(s.Key) ? String.Empty : s.Key);
                        br.Write(s.Value);
                    }
                }

                // MaxNumExpiries
                br.Write(MaxNumExpiries);

                // All sections are buffered in the MemoryStream first and only then passed to
                // LoadSave.Write together with the outer writer. LoadSave.Read in Read is the
                // matching step.
                LoadSave.Write(writer, stream);
            }
        }

        internal static SearchMasterStrategy Read(BinaryReader br)
        {
            if (br == null) return null;
            using (var stream = new MemoryStream())
            {
                // The buffered block written by LoadSave.Write is restored into the MemoryStream,
                // and the position is rewound so the header can be read from the start.
                LoadSave.Read(br, stream);
                stream.Seek(0, SeekOrigin.Begin);
                using (var reader = new BinaryReader(stream))
                {
                    
                    if (reader.ReadInt32() != Sig) return null;
                    // Despite its name, this holds the stored format version, the value Write
                    // takes from Version. The version branches below compare against it.
                    var sig = reader.ReadInt32();

                // This instance comes from the parameterless constructor, so all lists and
                // dictionaries except TradingClassFilters already exist and can be filled
                // directly.
                var result = new SearchMasterStrategy
                {
                    AdminParameters = SerializationSupport.ReadSearchStrategyAdminParameters(reader)
                };
                int num;

                    // Parameters
                    num = reader.ReadInt32();
                    for (var i = 0; i < num; ++i)
                    {
                        var item = SerializationSupport.ReadSearchParameters(reader);
                        // Null items are skipped, so a list can end up shorter than the count
                        // stored in the file.
                        if (item == null) continue;
                        result.Strategies.Add(item);
                    }

                    // Underlyings
                    num = reader.ReadInt32();
                    for (var i = 0; i < num; ++i)
                    {
                        var item = reader.ReadSymbolSelection(false);
                        if (item == null) continue;
                        result.Underlyings.Add(item);
                    }

                    // Chains
                    num = reader.ReadInt32();
                    for (var i = 0; i < num; ++i)
                    {
                        var item = reader.ReadSymbolSelection(false);
                        if (item == null) continue;
                        result.ChainsToSkip.Add(item);
                    }

                    // Dividends
                    if (sig > 1)
                    {
                        num = reader.ReadInt32();
                        for (var i = 0; i < num; ++i)
                        {
                            // The key and the value are both read before the type check so the
                            // stream stays aligned with the next entry even when an entry is
                            // dropped. A repeated key makes Add throw, which LoadFromFile catches
                            // and turns into a null result.
                            var key = reader.ReadString();
                            var value = reader.ReadDividends();
                            if (!(value is Dividends)) continue;
                            result.Dividends.Add(key, value);
                        }
                    }

                    // T/S/D
                    if (sig > 2)
                    {
                        num = reader.ReadInt32();
                        for (var i = 0; i < num; ++i)
                        {
                            var key = reader.ReadString();
                            double value;
                            // Files before version 4 stored whole-number quantities. For example,
                            // a version 3 entry of 100 is read as an int and kept as 100.0.
                            if (sig >= 4)
                            {
                                value = reader.ReadDouble();
                            }
                            else
                            {
                                value = reader.ReadInt32();
                            }

                            // Zero or negative quantities are dropped, so only positive base
                            // quantities ever reach the dictionary.
                            if (value <= 0)
                            {
                                continue;
                            }

                            result.BaseQuantity.Add(key, value);
                        }
                    }

                    // Notes
                    result.Notes = reader.ReadString();

                    // Trading class filter
                    if (sig > 4)
                    {
                        // For files before version 5 the dictionary is never created and remains
                        // null on the result.
                        if (result.TradingClassFilters == null) result.TradingClassFilters = new Dictionary<string, TradingClassFilter>();
                        result.TradingClassFilters.Clear();
                        num = reader.ReadInt32();
                        for (var i = 0; i < num; ++i)
                        {
                            var key = reader.ReadString();
                            var value = SerializationSupport.ReadTradingClassFilter(reader);
                            // Entries with an empty key or a value that is not a
                            // TradingClassFilter are skipped only after both parts have been read,
                            // keeping later fields in the right position.
                            if (String.IsNullOrEmpty(key) == true) continue;
                            if (!(value is TradingClassFilter)) continue;
                            result.TradingClassFilters.Add(key, value);
                        }
                    }

                    result.MaxNumExpiries = reader.ReadInt32();


                    return result;

                }
            }
        }

        static SearchMasterStrategy()
        {
            // The static constructor runs once before the type is first used, so
            // SearchEnginePreview is initialized before any instance is created or any file is
            // loaded.
            SearchEnginePreview.Initialize();
        }
    }
}
