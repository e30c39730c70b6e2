/*
 * Sets up an underlying security: lock-free accessors for two download-complete events, the getter
 * tables used to read its properties, three constructors and a reset for deserialization. Each
 * constructor first gives every collection, cache and pricing-state member a fresh default, then
 * calls SetupDownloader, and all but the null-source copy path call InitDynamicProperties. The
 * data-feed constructor and, under a condition, the copying constructor also call StartDownload.
 * The copying constructor copies options, futures and forwards, points each copy at the new
 * underlying, and assigns the source's optionChain field directly.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using calneVo;
using renlaVel;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Options.PutCallParity;
using beeTheoreticals;
using DataFeed;

namespace galdaLio.Underlyings
{
    public partial class Underlying : Security
    {
        #region -    Events    -

        /// <summary> Occurs when [on option chain download complete], some options have been added to / removed from this underlying </summary>
        public event OnChainDownloadCompleteDelegate OnOptionChainDownloadComplete
        {
            // Subscribes without a lock: it combines the handler with the list it read and stores
            // the result only if the field still holds that list, retrying otherwise.
            add
            {
                var current = chainDownloadCompleteHandler;
                OnChainDownloadCompleteDelegate previous;
                do
                {
                    previous = current;
                    var combined = (OnChainDownloadCompleteDelegate)Delegate.Combine(previous, value);
                    // CompareExchange returns what the field held before the call. If another
                    // thread changed the field after it was read, that value differs from previous
                    // and the loop retries with it.
                    current = Interlocked.CompareExchange(ref chainDownloadCompleteHandler, combined, previous);
                } while (current != previous);
            }
            // Uses the same retry loop with Delegate.Remove. Removing a handler that was never
            // added returns the list unchanged, so the swap still succeeds and the loop ends.
            remove
            {
                var current = chainDownloadCompleteHandler;
                OnChainDownloadCompleteDelegate previous;
                do
                {
                    previous = current;
                    var reduced = (OnChainDownloadCompleteDelegate)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref chainDownloadCompleteHandler, reduced, previous);
                } while (current != previous);
            }
        }

        /// <summary> Occurs when [on data download complete], some prices of spot/futures have been added/removed from this underlying  </summary>
        public event OnDataDownloadCompleteDelegate OnDataDownloadComplete
        {
            // Uses the same compare-and-swap pattern as the chain event, applied to the data
            // handler field.
            add
            {
                var current = dataDownloadCompleteHandler;
                OnDataDownloadCompleteDelegate previous;
                do
                {
                    previous = current;
                    var combined = (OnDataDownloadCompleteDelegate)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref dataDownloadCompleteHandler, combined, previous);
                } while (current != previous);
            }
            remove
            {
                var current = dataDownloadCompleteHandler;
                OnDataDownloadCompleteDelegate previous;
                do
                {
                    previous = current;
                    var reduced = (OnDataDownloadCompleteDelegate)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref dataDownloadCompleteHandler, reduced, previous);
                } while (current != previous);
            }
        }

        private void RaiseOptionChainDownloadComplete()
        {
            // The null-conditional call reads the field once. A handler removed concurrently after
            // that read can't cause a null dereference here. Handlers get this underlying and the
            // current optionChain, which deserialization sets to null.
            chainDownloadCompleteHandler?.Invoke(this, optionChain);
        }

        #endregion -    Events    -

        /// <summary> Initializes the dynamic properties. </summary>
        protected override void InitDynamicProperties()
        {
            // Both maps are created if missing, so the method can run before any other setup has
            // filled them.
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();
            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Properties, Func<object>>();

            // A non-empty formatted map counts as proof that setup already ran. Every constructor
            // calls this method, and running it again would hit Dictionary.Add on existing keys,
            // which throws.
            if (m_formattedPropertiesMap.Count > 0)
                return;

            // The base class registers its getters first. The Remove calls then drop the keys this
            // class replaces, so the Add calls below don't throw for an existing key. Remove on an
            // absent key just returns false.
            base.InitDynamicProperties();
            m_formattedPropertiesMap.Remove(Properties.Category);
            m_formattedPropertiesMap.Remove(Properties.HistoricalVolatility);
            m_formattedPropertiesMap.Remove(Properties.MarketsNames);
            m_formattedPropertiesMap.Remove(Properties.NumFutures);
            m_formattedPropertiesMap.Remove(Properties.NumOptions);
            m_formattedPropertiesMap.Remove(Properties.Sector);
            m_formattedPropertiesMap.Remove(Properties.StandardDeviation);
            m_formattedPropertiesMap.Remove(Properties.Last);
            m_formattedPropertiesMap.Remove(Properties.HistoricalDataSymbol);
            m_formattedPropertiesMap.Remove(Properties.NumForwards);
            m_formattedPropertiesMap.Remove(Properties.DailyPriceChange);
            m_formattedPropertiesMap.Remove(Properties.DailyPriceChangePercent);

            // Only ten keys are removed here. DailyPriceChange and DailyPriceChangePercent are
            // replaced only in the formatted map, so any base getters for them stay in this map.
            m_propertiesMap.Remove(Properties.Category);
            m_propertiesMap.Remove(Properties.HistoricalVolatility);
            m_propertiesMap.Remove(Properties.MarketsNames);
            m_propertiesMap.Remove(Properties.NumFutures);
            m_propertiesMap.Remove(Properties.NumOptions);
            m_propertiesMap.Remove(Properties.Sector);
            m_propertiesMap.Remove(Properties.StandardDeviation);
            m_propertiesMap.Remove(Properties.Last);
            m_propertiesMap.Remove(Properties.HistoricalDataSymbol);
            m_propertiesMap.Remove(Properties.NumForwards);

            #region -    Formatted    -

            // Each value is stored as a method group, so the text is produced when the property is
            // read and reflects the state at that moment.
            m_formattedPropertiesMap.Add(Properties.Category, CategoryLabel);
            m_formattedPropertiesMap.Add(Properties.HistoricalVolatility, PriceText);
            m_formattedPropertiesMap.Add(Properties.MarketsNames, MarketsText);
            m_formattedPropertiesMap.Add(Properties.NumFutures, FuturesCountText);
            m_formattedPropertiesMap.Add(Properties.NumOptions, OptionsCountText);
            m_formattedPropertiesMap.Add(Properties.StandardDeviation, FormatDigits);
            m_formattedPropertiesMap.Add(Properties.Sector, SectorText);
            m_formattedPropertiesMap.Add(Properties.Last, FormattedPrice);
            m_formattedPropertiesMap.Add(Properties.HistoricalDataSymbol, HistoricalSymbolText);
            m_formattedPropertiesMap.Add(Properties.NumForwards, ForwardsCountText);
            m_formattedPropertiesMap.Add(Properties.DailyPriceChange, DailyChangeText);
            m_formattedPropertiesMap.Add(Properties.DailyPriceChangePercent, DailyChangePercentText);

            #endregion -    Formatted    -

            #region -    Non-formatted    -

            // These are the unformatted counterparts, stored as Func<object> and evaluated only on
            // read, for the same ten keys as the removals above.
            m_propertiesMap.Add(Properties.Category, CategoryObject);
            m_propertiesMap.Add(Properties.HistoricalVolatility, PriceObject);
            m_propertiesMap.Add(Properties.MarketsNames, MarketsObject);
            m_propertiesMap.Add(Properties.NumFutures, FuturesCount);
            m_propertiesMap.Add(Properties.NumOptions, OptionsCount);
            m_propertiesMap.Add(Properties.Sector, SectorObject);
            m_propertiesMap.Add(Properties.StandardDeviation, StateObject);
            m_propertiesMap.Add(Properties.Last, PriceChangeObject);
            m_propertiesMap.Add(Properties.HistoricalDataSymbol, HistoricalSymbolObject);
            m_propertiesMap.Add(Properties.NumForwards, ForwardsCount);

            #endregion -    Non-formatted    -
        }

        #region -    Construction  -

        /// <summary> Called when deserializing. </summary>
        protected override void INT_OnDeserializing()
        {
            // Clears runtime data after the base reset. The bar series and chain become null, and
            // prices, pending options and forwards get empty collections. NaN marks the deviation
            // and current value as not yet computed. The downloader is then set up again for the
            // restored object.
            base.INT_OnDeserializing();
            barSeries = null;
            PricingState.LastDate = DateTime.MinValue;
            optionChain = null;

            HistoricalPrices = new ConcurrentDictionary<DateTime, double>();
            CachedStdDev = double.NaN;
            PricingState.CurrentValue = double.NaN;
            PricingState.Target = null;
            PendingOptions = new List<Option>();
            DataSymbol = null;
            Forwards2 = new List<UnderlyingForward>();
            SetupDownloader();
        }

        /// <summary>
        /// Parameterless path: it sets defaults only. It doesn't start a download, leaves
        /// DataSymbol unset and keeps empty dividends. Multiplier and scale factor are 1, and hedge
        /// use is on.
        /// </summary>
        protected Underlying()
        {
            // PricingState must exist first, because the lines below assign its members.
            PricingState = new FXOptionEuropeanPutBarrierDownOut.AnalysisState();
            OptionList = new List<Option>();
            Futures2 = new List<UnderlyingFuture>();
            Forwards2 = new List<UnderlyingForward>();
            theoreticalSurfaces = new TheoreticalSurfacesCollection();
            HistoricalPrices = new ConcurrentDictionary<DateTime, double>();
            CachedStdDev = double.NaN;
            PricingState.CurrentValue = double.NaN;
            Identifier = Guid.Empty;
            DownloadIds = new ConcurrentDictionary<PeriodicityPair, Guid>();
            MultiTimeframePrices = new MultiTimeframeHistory<double>();
            PendingOptions = new List<Option>();
            syncLock = new object();
            // Each constructor creates new ThreadSafeBool flags starting at false, so instances
            // never share running or cancelled state.
            PricingState.IsRunning = new ThreadSafeBool(false);
            PricingState.IsCancelled = new ThreadSafeBool(false);
            PricingState.LastDate = DateTime.MinValue;
            m_dividends = new Dividends();
            Multiplier = 1;
            m_scaleFactor = 1;
            PricingState.DownloadStatus = new ChainDownloadStatus();
            m_useForHedge = true;
            // The calculator receives this instance before SetupDownloader and
            // InitDynamicProperties run.
            PutCallParityCalculator = new PutCallParity(this);
            SetupDownloader();
            InitDynamicProperties();
        }

        /// <summary> Initializes a new instance of the <see cref="Underlying"/> class. </summary>
        /// <param name="df">the <see cref="IDataFeed"/> instance</param>
        /// <param name="ss">The <see cref="SymbolSelection"/> instance</param>
        protected Underlying(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            PricingState = new FXOptionEuropeanPutBarrierDownOut.AnalysisState();
            OptionList = new List<Option>();
            Futures2 = new List<UnderlyingFuture>();
            Forwards2 = new List<UnderlyingForward>();
            theoreticalSurfaces = new TheoreticalSurfacesCollection();
            HistoricalPrices = new ConcurrentDictionary<DateTime, double>();
            CachedStdDev = double.NaN;
            PricingState.CurrentValue = double.NaN;
            Identifier = Guid.Empty;
            DownloadIds = new ConcurrentDictionary<PeriodicityPair, Guid>();
            MultiTimeframePrices = new MultiTimeframeHistory<double>();
            PendingOptions = new List<Option>();
            syncLock = new object();
            PricingState.IsRunning = new ThreadSafeBool(false);
            PricingState.IsCancelled = new ThreadSafeBool(false);
            PricingState.LastDate = DateTime.MinValue;
            m_dividends = new Dividends();
            Multiplier = 1;
            m_scaleFactor = 1;
            PricingState.DownloadStatus = new ChainDownloadStatus();
            m_useForHedge = true;
            // DataSymbol holds the result of ss.CreateCopy() rather than ss itself, and stays null
            // when ss is null.
            DataSymbol = ss != null ? ss.CreateCopy() : null;
            PutCallParityCalculator = new PutCallParity(this);
            SetupDownloader();
            InitDynamicProperties();
            // With a symbol, dividends come from the symbol manager and replace the empty
            // Dividends set earlier. With null ss, the empty object stays.
            if (ss != null)
            {
                // init dividends
                m_dividends = SymbolManagerConnector.Connection.GetDividendsObjectBySecurityID(ss.SecurityID);
            }
            // The download starts after all state is initialised, whether or not ss was null.
            StartDownload(null);
        }

        /// <summary> Initializes a new instance of the <see cref="Underlying"/> class. </summary>
        /// <param name="rhs">The rhs.</param>
        protected Underlying(Underlying rhs) : base(rhs)
        {
            // Every member gets the same fresh defaults as in the other constructors, so a null
            // source still produces an object with non-null collections and pricing state.
            PricingState = new FXOptionEuropeanPutBarrierDownOut.AnalysisState();
            OptionList = new List<Option>();
            Futures2 = new List<UnderlyingFuture>();
            Forwards2 = new List<UnderlyingForward>();
            theoreticalSurfaces = new TheoreticalSurfacesCollection();
            HistoricalPrices = new ConcurrentDictionary<DateTime, double>();
            CachedStdDev = double.NaN;
            PricingState.CurrentValue = double.NaN;
            Identifier = Guid.Empty;
            DownloadIds = new ConcurrentDictionary<PeriodicityPair, Guid>();
            MultiTimeframePrices = new MultiTimeframeHistory<double>();
            PendingOptions = new List<Option>();
            syncLock = new object();
            PricingState.IsRunning = new ThreadSafeBool(false);
            PricingState.IsCancelled = new ThreadSafeBool(false);
            PricingState.LastDate = DateTime.MinValue;
            m_dividends = new Dividends();
            Multiplier = 1;
            m_scaleFactor = 1;
            PricingState.DownloadStatus = new ChainDownloadStatus();
            m_useForHedge = true;
            // Uses rhs?, so a null source still yields a calculator before the early return below.
            // The chain, shared with rhs, is set first so the copied entries find their options.
            optionChain = rhs?.optionChain;
            PutCallParityCalculator = new PutCallParity(this, rhs?.PutCallParityCalculator);
            SetupDownloader();
            // Returns without touching the source, keeping the defaults set above.
            if (rhs == null) return;

            // The dividends are built from the source's dividends with new Dividends(...), not by
            // assigning the source's object to this field.
            m_dividends = new Dividends(rhs.m_dividends);
            if (rhs.OptionList != null)
            {
                foreach (var o in rhs.OptionList)
                {
                    // Copies each option and points it at this underlying. A copy that comes back
                    // null fails the is check and is skipped.
                    var c = Option.CreateCopy(o);
                    if (c is Option)
                    {
                        c.Underlying = this;
                        OptionList.Add(c);
                    }
                }
            }
            if (rhs.Futures2 != null)
            {
                foreach (var o in rhs.Futures2)
                {
                    // The as cast followed by the is check skips any copy that is null or isn't an
                    // UnderlyingFuture.
                    var c = CreateCopy(o, true, false, true) as UnderlyingFuture;
                    if (c is UnderlyingFuture)
                    {
                        c.Underlying = this;
                        Futures2.Add(c);
                    }
                }
            }
            if (rhs.Forwards2 != null)
            {
                foreach (var o in rhs.Forwards2)
                {
                    // Forwards follow the same copy, check and re-point steps as futures.
                    var c = CreateCopy(o, true, false, true) as UnderlyingForward;
                    if (c is UnderlyingForward)
                    {
                        c.Underlying = this;
                        Forwards2.Add(c);
                    }
                }
            }
            if (rhs.theoreticalSurfaces != null)
                theoreticalSurfaces = new TheoreticalSurfacesCollection(rhs.theoreticalSurfaces);
            barSeries = new BarSerie(rhs.barSeries, true);
            optionChain = rhs.optionChain;
            // && binds tighter than ||, so the download starts if the copied series is empty while
            // the source had one, or if the chain is null or holds no options. For example, a
            // source with bars and a five-option chain starts no download, while a null chain
            // always starts one.
            if ((barSeries == null || barSeries.Count < 1) && rhs.barSeries != null
                || optionChain == null || optionChain.OptionsCount < 1)
                StartDownload(null);
            // These scalars are copied after StartDownload is called, so a started download sees
            // the defaults until these lines run.
            CachedStdDev = rhs.CachedStdDev;
            PricingState.CurrentValue = rhs.PricingState.CurrentValue;
            HistoricalVolatility2 = rhs.HistoricalVolatility2;
            ReferenceVolatility = rhs.ReferenceVolatility;
            ReferenceRate = rhs.ReferenceRate;
            // ValueByDate and HistoricalPrices get new dictionaries holding the source's entries,
            // so later additions to either object don't show up in the other. A null source
            // dictionary leaves the value this instance already has.
            if (rhs.PricingState.ValueByDate != null)
                PricingState.ValueByDate = new ConcurrentDictionary<DateTime, double>(rhs.PricingState.ValueByDate);
            PricingState.PreviousValue = rhs.PricingState.PreviousValue;
            if (rhs.HistoricalPrices != null)
                HistoricalPrices = new ConcurrentDictionary<DateTime, double>(rhs.HistoricalPrices);

            // Target and Identifier are reset rather than copied, so the copy has no target and an
            // empty identifier.
            PricingState.Target = null;
            Identifier = Guid.Empty;
            // DataSymbol stays null when the source has none, and is otherwise built by the source
            // symbol's CreateCopy.
            DataSymbol = rhs.DataSymbol?.CreateCopy();
            PricingState.LastDate = rhs.PricingState.LastDate;

            // The dividend fields are assigned straight from the source.
            m_expectedDividends = rhs.m_expectedDividends;
            m_dividendYield = rhs.m_dividendYield;
            m_nextDividendAmount = rhs.m_nextDividendAmount;
            // If the maps already hold entries at this point, this call returns early without
            // changing them.
            InitDynamicProperties();
        }
        #endregion -    Construction  -
    }
}
