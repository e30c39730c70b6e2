// Not in the source: the search engine's state (the fields and properties the other SearchEngine pieces
// read and write), its constructor, Dispose and ClearResults, from their callers. The option rows a search reads are
// kept in an SQLite database of the engine's own (in memory, schema in SearchEngine.Database.cs).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Threading;
using calneVo;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using zalneBex;

namespace IxroLio.Search.Engine
{
    public partial class SearchEngine : IDisposable
    {
        /// <summary>Lock of the result lists and of the strategy being searched.</summary>
        protected readonly object CS_CALC = new object();

        /// <summary>File name of a stored result: strategy ID, search run ID, result index.</summary>
        protected const string CSVFilePattern = "{0}_{1}_{2}.str";

        protected SQLiteConnection db;
        protected StringBuilder m_adminReport = new StringBuilder();
        protected Logger m_steamLogger = Logger.Iceberg;
        protected CancellationTokenSource m_stopSearch = new CancellationTokenSource();
        protected ThreadSafeObject<int> m_runningThreads = new ThreadSafeObject<int>(0);
        protected ThreadSafeDouble m_progress = new ThreadSafeDouble(0);
        protected ThreadSafeObject<SearchPhase> m_phase = new ThreadSafeObject<SearchPhase>(SearchPhase.INVALID);
        protected ThreadSafeLong m_fileNumber = new ThreadSafeLong(0);
        protected ThreadSafeLong m_lastCalculationCompleted = new ThreadSafeLong(0);
        protected string m_searchRunID;
        protected DateTime m_searchStartDateTime;
        protected string m_tempPath = Path.GetTempPath();

        protected StrategyContext m_dummyStrategy = new StrategyContext();
        protected Underlying m_dummyUnderlying;
        protected SymbolSelection m_underlyingSymbol;
        protected double m_underlyingPrice;
        protected double m_baseQuantityMultiplier = 1.0;
        protected bool m_useMinAverageAmountFilter = true;
        protected List<SymbolSelection> m_futuresList;
        protected List<double> m_strikes = new List<double>();
        protected List<DateTime> m_expiries = new List<DateTime>();
        protected ConcurrentDictionary<DateTime, List<double>> m_strikesPerExpiry = new ConcurrentDictionary<DateTime, List<double>>();
        protected List<DateTime> m_strategyValidExpiries;
        protected List<double> m_strategyValidStrikes;

        protected List<SymbolSelection> m_chainsToSkip;
        protected int m_acquisitionRequested;
        protected int m_acquisitionCompleted;
        protected int m_acquisitionValid;
        protected ThreadSafeObject<BarSerie> m_historicalData = new ThreadSafeObject<BarSerie>(null);
        protected ThreadSafeObject<Guid> m_historicalDataID = new ThreadSafeObject<Guid>(Guid.Empty);
        protected ConcurrentDictionary<string, BarSerie> m_historicalDataCache = new ConcurrentDictionary<string, BarSerie>();

        protected SearchStrategy m_currentSearchStrategy;
        protected List<SearchResultLeg> m_currentResult = new List<SearchResultLeg>();
        protected List<SearchResultStrategyInfo> m_currentStrategyResults = new List<SearchResultStrategyInfo>();
        protected bool m_includeSampleInAdminReport;

        /// <summary>The strategies found and kept by the filters, over every search pass.</summary>
        public List<SearchResultStrategyInfo> Results { get; } = new List<SearchResultStrategyInfo>();
        public ThreadSafeLong NumberOfCalculatedResults { get; } = new ThreadSafeLong(0);
        public bool IsDisposed { get; private set; }
        /// <summary>The underlying price the search ran at (the search preview marks it on its payoff curve).</summary>
        public double UnderlyingPrice { get { return m_underlyingPrice; } }

        public double MinExpiryDays { get; set; }
        public double MaxExpiryDays { get; set; }
        public int NumStrikes { get; set; }
        public int QuantityMultiplier { get; set; } = 1;
        public int MaxResults { get; set; } = int.MaxValue;
        public bool DiscardNegative { get; set; }
        public List<DateTime> ExpiriesFilter { get; set; }
        public double MinStrikeFilter { get; set; } = double.NaN;
        public double MaxStrikeFilter { get; set; } = double.NaN;
        public string DisplayCurrency { get; set; }
        /// <summary>Expiries searched when the chain's own selection gives none.</summary>
        public List<OptionChainTradingClassExpirySelection> SelectedTradingClassExpiries { get; set; }
        public int AcquisitionRequested => m_acquisitionRequested;
        public int AcquisitionComplete => m_acquisitionCompleted;
        public int AcquisitionPassed => m_acquisitionValid;
        public string CurrentUnderlyingName => m_underlyingSymbol?.Name;
        public double Progress => m_progress.Value;
        public SearchPhase Phase => m_phase.Value;

        public SearchEngine()
        {
            db = OpenDatabase();
        }

        /// <summary>The data feed that serves the symbol.</summary>
        protected static IDataFeed GetDataFeed(SymbolSelection symbol) => AvailableDataFeeds.GetBySymbolSelection(symbol);

        /// <summary>The last tick cached for the symbol, or null.</summary>
        protected static Tick GetLastTick(string symbol) => TickCache.GetCacheDataByKey(symbol);

        /// <summary>A future is usable when it has a cached tick with some price in it.</summary>
        protected static bool IsFutureUsable(SymbolSelection future)
        {
            if (future == null)
                return false;
            Tick tick = TickCache.GetCacheDataByKey(future.Identifier);
            return tick != null && (Math.Abs(tick.Price) > double.Epsilon || Math.Abs(tick.BidPrice) > double.Epsilon || Math.Abs(tick.AskPrice) > double.Epsilon);
        }

        /// <summary>Drops the results of earlier passes and deletes their files.</summary>
        protected virtual void ClearResults()
        {
            lock (CS_CALC)
            {
                foreach (var item in Results)
                {
                    if (item != null && File.Exists(item.FileName))
                        File.Delete(item.FileName);
                }
                Results.Clear();
                m_currentStrategyResults.Clear();
            }
        }

        public virtual void Dispose()
        {
            if (IsDisposed)
                return;
            IsDisposed = true;
            m_stopSearch?.Cancel();
            m_dummyStrategy?.Dispose();
            db?.Dispose();
            db = null;
        }
    }
}
