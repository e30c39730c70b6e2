/*
 * Handles construction, copying, deserialization reset and event plumbing for an Underlying
 * security. Each of the three constructors fills TheoreticalData and the option, future and
 * forward lists with the same defaults, then calls InitializeDataDownload. The feed-based
 * constructor also looks up dividends and calls StartDownload. The copy constructor clones rhs's
 * derivatives, points them at the new instance, and starts a download only when bars or chain are
 * missing. Two events use lock-free add and remove accessors, and InitDynamicProperties swaps a
 * fixed set of base property getters for this class's own.
 */
using calneVo;
using renlaVel;
using beeTheoreticals;
using DataFeed;
using SymbolManagerConnector2;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace galdaLio
{
    /// <summary>
    /// Class Underlying.
    /// Implements the <see cref="galdaLio.Security" />
    /// </summary>
    /// <seealso cref="galdaLio.Security" />
    public partial class Underlying : Security
    {
        /// <summary>
        /// Occurs when [on data download complete].
        /// </summary>
        public event OnDataDownloadCompleteDelegate OnDataDownloadComplete
        {
            // Adds the handler without a lock. Delegate.Combine builds a new delegate from a
            // snapshot, and CompareExchange stores it only if the field still holds that snapshot.
            // If another thread changed the field in the meantime, CompareExchange returns the
            // newer value, which becomes the next snapshot and the loop retries, so a concurrent
            // subscription is not lost.
            add
            {
                OnDataDownloadCompleteDelegate event2 = this.downloadCompleteCallback;
                while (true)
                {
                    OnDataDownloadCompleteDelegate onDataDownloadCompleteDelegate = event2;
                    OnDataDownloadCompleteDelegate onDataDownloadCompleteDelegate2 = (OnDataDownloadCompleteDelegate)System.Delegate.Combine(onDataDownloadCompleteDelegate, value);
                    event2 = System.Threading.Interlocked.CompareExchange(ref this.downloadCompleteCallback, onDataDownloadCompleteDelegate2, onDataDownloadCompleteDelegate);
                    // Equal references mean the swap took effect; otherwise event2 already holds
                    // the current delegate for the next attempt.
                    if (event2 == onDataDownloadCompleteDelegate)
                    {
                        break;
                    }
                }
            }
            // Uses the same compare-and-swap loop as add, with Delegate.Remove instead. Removing a
            // handler that is not subscribed leaves the delegate unchanged, and removing the last
            // one stores null.
            remove
            {
                OnDataDownloadCompleteDelegate event2 = this.downloadCompleteCallback;
                while (true)
                {
                    OnDataDownloadCompleteDelegate onDataDownloadCompleteDelegate = event2;
                    OnDataDownloadCompleteDelegate value2 = (OnDataDownloadCompleteDelegate)System.Delegate.Remove(onDataDownloadCompleteDelegate, value);
                    event2 = System.Threading.Interlocked.CompareExchange(ref this.downloadCompleteCallback, value2, onDataDownloadCompleteDelegate);
                    if (event2 == onDataDownloadCompleteDelegate)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when [on option chain download complete].
        /// </summary>
        public event OnChainDownloadCompleteDelegate OnOptionChainDownloadComplete
        {
            // Uses the same lock-free subscription loop as OnDataDownloadComplete, applied to the
            // chain handler field.
            add
            {
                OnChainDownloadCompleteDelegate event2 = this.chainDownloadCompleteHandler;
                while (true)
                {
                    OnChainDownloadCompleteDelegate onChainDownloadCompleteDelegate = event2;
                    OnChainDownloadCompleteDelegate onChainDownloadCompleteDelegate2 = (OnChainDownloadCompleteDelegate)System.Delegate.Combine(onChainDownloadCompleteDelegate, value);
                    event2 = System.Threading.Interlocked.CompareExchange(ref this.chainDownloadCompleteHandler, onChainDownloadCompleteDelegate2, onChainDownloadCompleteDelegate);
                    if (event2 == onChainDownloadCompleteDelegate)
                    {
                        break;
                    }
                }
            }
            remove
            {
                OnChainDownloadCompleteDelegate event2 = this.chainDownloadCompleteHandler;
                while (true)
                {
                    OnChainDownloadCompleteDelegate onChainDownloadCompleteDelegate = event2;
                    OnChainDownloadCompleteDelegate value2 = (OnChainDownloadCompleteDelegate)System.Delegate.Remove(onChainDownloadCompleteDelegate, value);
                    event2 = System.Threading.Interlocked.CompareExchange(ref this.chainDownloadCompleteHandler, value2, onChainDownloadCompleteDelegate);
                    if (event2 == onChainDownloadCompleteDelegate)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Raises the option chain download complete event.
        /// </summary>
        private void RaiseOptionChainDownloadComplete()
        {
            // Reading the field once into a local means a concurrent unsubscribe that sets the
            // field to null between the check and the call cannot lead to invoking null.
            OnChainDownloadCompleteDelegate onChainDownloadCompleteDelegate = this.chainDownloadCompleteHandler;

            if (onChainDownloadCompleteDelegate == null)
            {
                return;
            }
            
            // Subscribers receive this instance and the current chain, which can be null, for
            // example after INT_OnDeserializing has cleared it.
            onChainDownloadCompleteDelegate.Invoke(this, TheoreticalData.Chain);
        }

        /// <summary>
        /// This method will be invoked by the serialization engine before this object is to be deserialized
        /// </summary>
        protected override void INT_OnDeserializing()
        {
            // The base reset runs first. Then cached prices, chain, spot and volatility go back to
            // the same empty or NaN values the constructors use.
            base.INT_OnDeserializing();

            barSerie = null;
            TheoreticalData.Timestamp = DateTime.MinValue;
            TheoreticalData.Chain = null;
            TheoreticalData.PricesByDate = new ConcurrentDictionary<DateTime, double>();
            TheoreticalData.Spot = double.NaN;
            BaseVolatility = double.NaN;

            // PrimaryFuture and Selection are cleared, and TransientOptions and Forwards get fresh
            // empty lists; Options and Futures are left untouched.
            PrimaryFuture = null;
            TransientOptions = new List<Option>();
            TheoreticalData.Selection = null;
            Forwards = new List<UnderlyingForward>();
            // Download setup is redone here, but unlike the feed-based constructor, no
            // StartDownload call follows.
            InitializeDataDownload();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Underlying" /> class.
        /// </summary>
        protected Underlying() : base()
        {
            // Only sets defaults and prepares the download; it never calls StartDownload and
            // leaves Selection null.
            TheoreticalData = new WarrantCall.DownloadContext();
            Options = new List<Option>();
            Futures = new List<UnderlyingFuture>();
            Forwards = new List<UnderlyingForward>();
            TheoreticalData.Surfaces = new TheoreticalSurfacesCollection();
            TheoreticalData.PricesByDate = new ConcurrentDictionary<DateTime, double>();
            // NaN marks spot and base volatility as not yet known; arithmetic on them stays NaN
            // until real values are assigned.
            TheoreticalData.Spot = double.NaN;
            BaseVolatility = double.NaN;
            TheoreticalData.Id = Guid.Empty;
            IdByPeriodicity = new ConcurrentDictionary<PeriodicityPair, Guid>();
            TheoreticalData.Strike = 1.0;
            TheoreticalData.History = new MultiTimeframeHistory<double>();
            TransientOptions = new List<Option>();
            TheoreticalData.Payload = new Object();
            StopFlag = new ThreadSafeBool(false);
            TheoreticalData.IsReady = new ThreadSafeBool(false);
            TheoreticalData.Timestamp = DateTime.MinValue;
            LastCalculatedValue = 1.0;
            TheoreticalData.Status = new ChainDownloadStatus();
            m_dividends = new Dividends();

            // until proven otherwise
            m_useForHedge = true;
            // Create the put call parity property
            TheoreticalData.Parity = new PutCallParity(this);
            InitializeDataDownload();
            InitDynamicProperties();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Underlying" /> class.
        /// </summary>
        /// <param name="df">The df.</param>
        /// <param name="ss">The ss.</param>
        protected Underlying(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            // The default block below is repeated in all three constructors, so a new field must
            // be initialized in each of them.
            TheoreticalData = new WarrantCall.DownloadContext();
            Options = new List<Option>();
            Futures = new List<UnderlyingFuture>();
            Forwards = new List<UnderlyingForward>();
            TheoreticalData.Surfaces = new TheoreticalSurfacesCollection();
            TheoreticalData.PricesByDate = new ConcurrentDictionary<DateTime, double>();
            TheoreticalData.Spot = double.NaN;
            BaseVolatility = double.NaN;
            TheoreticalData.Id = Guid.Empty;
            IdByPeriodicity = new ConcurrentDictionary<PeriodicityPair, Guid>();
            TheoreticalData.Strike = 1.0;
            TheoreticalData.History = new MultiTimeframeHistory<double>();
            TransientOptions = new List<Option>();
            TheoreticalData.Payload = new Object();
            StopFlag = new ThreadSafeBool(false);
            TheoreticalData.IsReady = new ThreadSafeBool(false);
            TheoreticalData.Timestamp = DateTime.MinValue;
            LastCalculatedValue = 1.0;
            TheoreticalData.Status = new ChainDownloadStatus();
            m_dividends = new Dividends();
            // until proven otherwise
            m_useForHedge = true;
            // Without a symbol selection there is nothing to resolve, so Selection stays null.
            TheoreticalData.Selection = ss != null ? UnderlyingFutureFendetix.GetHistoricalSymbol(ss, 668, 'ʤ') : null;
            // Create the put call parity property
            TheoreticalData.Parity = new PutCallParity(this);
            InitializeDataDownload();
            InitDynamicProperties();
            // Only if we have something to download
            if (ss != null)
            {
                // Replaces the empty Dividends set above with the object the symbol manager
                // returns for this security ID.
                m_dividends = SymbolManagerConnector.Connection.GetDividendsObjectBySecurityID(ss.SecurityID);
            }

            // All objects that will be downloaded need calling the download method 
            StartDownload();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Underlying" /> class.
        /// </summary>
        /// <param name="rhs">The right HS.</param>
        protected Underlying(Underlying rhs) : base(rhs)
        {
            // Starts from the same defaults as the other constructors, so a null rhs yields a
            // default-initialized object.
            TheoreticalData = new WarrantCall.DownloadContext();
            Options = new List<Option>();
            Futures = new List<UnderlyingFuture>();
            Forwards = new List<UnderlyingForward>();
            TheoreticalData.Surfaces = new TheoreticalSurfacesCollection();
            TheoreticalData.PricesByDate = new ConcurrentDictionary<DateTime, double>();
            TheoreticalData.Spot = double.NaN;
            BaseVolatility = double.NaN;
            TheoreticalData.Id = Guid.Empty;
            IdByPeriodicity = new ConcurrentDictionary<PeriodicityPair, Guid>();
            TheoreticalData.Strike = 1.0;
            TheoreticalData.History = new MultiTimeframeHistory<double>();
            TransientOptions = new List<Option>();
            TheoreticalData.Payload = new Object();
            StopFlag = new ThreadSafeBool(false);
            TheoreticalData.IsReady = new ThreadSafeBool(false);
            TheoreticalData.Timestamp = DateTime.MinValue;
            LastCalculatedValue = 1.0;
            TheoreticalData.Status = new ChainDownloadStatus();
            m_dividends = new Dividends();

            // until proven otherwise
            m_useForHedge = true;

            // rhs may be null here, which the null-conditional allows. In that case the parity is
            // built with no source parity to copy from. The chain, shared with rhs, is set first
            // so the copied parity entries find their options in it.
            TheoreticalData.Chain = rhs?.TheoreticalData.Chain;
            TheoreticalData.Parity = new PutCallParity(this, rhs?.TheoreticalData.Parity);

            InitializeDataDownload();
            // Time to deep copy the relevant items 
            if (rhs == null)
            {
                // With a null rhs the constructor returns here, so neither the deep copy nor the
                // InitDynamicProperties call at its end runs.
                return;
            }

            #region deep copy
            // Dividends come from the Dividends copy constructor rather than being shared with
            // rhs.
            m_dividends = new Dividends(rhs.m_dividends);

            if (rhs.Options != null)
            {
                foreach (Option opt in rhs.Options)
                {
                    // CreateCopy returns a Security, and the pattern match skips any result that
                    // is not an Option, including null. The copy can therefore hold fewer options
                    // than rhs.
                    Security t = Option.CreateCopy(opt);
                    if (t is Option o)
                    {
                        // Each copied option is pointed at this instance so it no longer refers to
                        // rhs.
                        o.Underlying = this;
                        Options.Add(o);
                    }
                }
            }

            if (rhs.Futures != null)
            {
                foreach (var futureComm in rhs.Futures)
                {
                    // The as cast turns a non-future result into null, which the check below
                    // skips; each surviving future is re-pointed at this instance.
                    var temp = CreateCopy(futureComm, true, false, true) as UnderlyingFuture;
                    if (temp != null)
                    {
                        temp.Underlying = this;
                        Futures.Add(temp);
                    }
                }
            }

            if (rhs.Forwards != null)
            {
                foreach (var forwardCrypto in rhs.Forwards)
                {
                    // Forwards go through the same copy, filter and re-point steps as futures.
                    var temp = CreateCopy(forwardCrypto, true, false, true) as UnderlyingForward;
                    if (temp is UnderlyingForward)
                    {
                        temp.Underlying = this;
                        Forwards.Add(temp);
                    }
                }
            }

            if (rhs.TheoreticalData.Surfaces != null)
            {
                // Surfaces get a new collection built from rhs's collection instead of sharing it.
                TheoreticalData.Surfaces = new TheoreticalSurfacesCollection(rhs.TheoreticalData.Surfaces);
            }

            if (rhs.barSerie != null)
            {
                // The bar series is rebuilt from rhs's series. This must happen before the
                // download test below, which reads barSerie's count.
                barSerie = new BarSerie(rhs.barSerie, true);
            }

            // The chain is the same reference as rhs's, not a copy, so both instances see one
            // chain object.
            TheoreticalData.Chain = rhs.TheoreticalData.Chain;
            // Launch another download for the copy if it holds no bars while rhs had some,
            // or if it holds no option chain
            // NOTE: leaving the timestamp copy for last because it is going to be overwritten by StartDownload otherwise
            if ((barSerie == null || barSerie.Count < 1) && (rhs.barSerie != null) ||
                (TheoreticalData.Chain == null || TheoreticalData.Chain.Count < 1))
            {
                // Because && binds tighter than ||, the test reads as (copy has no bars and rhs
                // had a series) or (chain is null or empty). Example: an rhs with 50 bars and a
                // 10-entry chain copies both and skips the download, while the same rhs with a
                // null chain triggers it.
                StartDownload();
            }

            // Let's continue copying
            TheoreticalData.Spot = rhs.TheoreticalData.Spot;
            // These market values are assigned after the possible StartDownload call above.
            BaseVolatility = rhs.BaseVolatility;
            Ⴍ = rhs.Ⴍ;
            TheoreticalData.Volatility = rhs.TheoreticalData.Volatility;
            TheoreticalData.Rate = rhs.TheoreticalData.Rate;

            if (rhs.DailyPrices != null)
            {
                // Builds a new dictionary filled with rhs's entries. Keys and values are DateTime
                // and double, so later changes to either dictionary do not show in the other.
                DailyPrices = new ConcurrentDictionary<DateTime, double>(rhs.DailyPrices);
            }
            Amount = rhs.Amount;

            if (rhs.TheoreticalData.PricesByDate != null)
            {
                // Uses the same independent snapshot approach as DailyPrices, this time for the
                // per-date prices.
                TheoreticalData.PricesByDate = new ConcurrentDictionary<DateTime, double>(rhs.TheoreticalData.PricesByDate);
            }

            // The copy does not take rhs's primary future or Id; both stay at their empty
            // defaults.
            PrimaryFuture = null;
            TheoreticalData.Id = Guid.Empty;

            // If rhs has no selection, Selection stays null; otherwise the copy holds the result
            // of Clone instead of rhs's reference.
            TheoreticalData.Selection = rhs.TheoreticalData.Selection?.Clone();

            TheoreticalData.Timestamp = rhs.TheoreticalData.Timestamp;

            // The dividend figures are copied as plain values, alongside the Dividends object
            // copied earlier.
            m_expectedDividends = rhs.m_expectedDividends;
            m_dividendYield = rhs.m_dividendYield;

            m_nextDividendAmount = rhs.m_nextDividendAmount;

            // Time to initialize dynamic properties 
            InitDynamicProperties();
            #endregion
        }

        /// <summary>
        /// Builds two property lookup tables: one maps each Properties key to a function returning
        /// display text, the other to a function returning the raw object. Both maps are created on
        /// first use. Once the formatted map is non-empty, later calls return at once, so the
        /// tables are filled only once.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
            {
                m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();
            }
            if (m_propertiesMap == null)
            {
                m_propertiesMap = new Dictionary<Properties, Func<object>>();
            }
            // Only fill the dictionaries if nothing is in there yet
            if (m_formattedPropertiesMap.Count > 0)
            {
                return;
            }
            // The base fills its defaults first, and each key this class overrides is then
            // removed. Dictionary.Add throws on a key that already exists, while Remove on a
            // missing key just returns false.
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
            // DailyPriceChange and DailyPriceChangePercent are replaced only in the formatted map;
            // the object map keeps whatever the base put there for them.
            m_formattedPropertiesMap.Remove(Properties.DailyPriceChange);
            m_formattedPropertiesMap.Remove(Properties.DailyPriceChangePercent);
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

            // Category
            m_formattedPropertiesMap.Add(Properties.Category, GetCategoryName);
            // Twelve keys receive formatted getters here, and below only the ten keys removed from
            // the object map receive object getters.
            m_formattedPropertiesMap.Add(Properties.HistoricalVolatility, FormatTotalValue);
            m_formattedPropertiesMap.Add(Properties.MarketsNames, GetMarketsLabel);
            m_formattedPropertiesMap.Add(Properties.NumFutures, CountFutures);
            m_formattedPropertiesMap.Add(Properties.NumOptions, CountOptions);
            m_formattedPropertiesMap.Add(Properties.StandardDeviation, FormatPriceValue);
            m_formattedPropertiesMap.Add(Properties.Sector, GetSectorName);
            m_formattedPropertiesMap.Add(Properties.Last, FormatPriceSnapshot);
            m_formattedPropertiesMap.Add(Properties.HistoricalDataSymbol, GetHistoricalSymbolText);
            m_formattedPropertiesMap.Add(Properties.NumForwards, CountForwards);
            m_formattedPropertiesMap.Add(Properties.DailyPriceChange, FormatDailyChange);
            m_formattedPropertiesMap.Add(Properties.DailyPriceChangePercent, FormatDailyChangePercent);

            m_propertiesMap.Add(Properties.Category, GetCategoryObject);
            m_propertiesMap.Add(Properties.HistoricalVolatility, GetSecurityValue);
            m_propertiesMap.Add(Properties.MarketsNames, GetMarketsObject);
            m_propertiesMap.Add(Properties.NumFutures, GetFutureCountObject);
            m_propertiesMap.Add(Properties.NumOptions, GetOptionCountObject);
            m_propertiesMap.Add(Properties.Sector, GetSectorObject);
            m_propertiesMap.Add(Properties.StandardDeviation, GetPriceObject);
            m_propertiesMap.Add(Properties.Last, GetPriceSnapshot);
            m_propertiesMap.Add(Properties.HistoricalDataSymbol, GetSymbolObject);
            m_propertiesMap.Add(Properties.NumForwards, CountForwardsObject);
        }
    }
}
