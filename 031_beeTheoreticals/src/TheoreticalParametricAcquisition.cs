/*
 * Builds implied-volatility curves for the options of an underlying, one call and one put curve
 * per trading class and expiry, and can also store every priced option with its greeks in a
 * per-underlying SQLite file. The constructor does all of the work. It checks the settings, counts
 * the elements, then calls GenerateTheoreticalSurfaces_NoSave, which walks trading classes and
 * expiries and calls GenerateTheoreticalSurfaces for each expiry. That method subscribes each
 * chosen option to its data feed in parallel and waits for a quote, which NewQuote collects into
 * _resultPairs. It then derives a spot from put-call parity, computes implied volatilities and
 * fills the per-expiry curves, which are added to Surfaces.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using calneVo;
using DataFeed;
using SQLite = System.Data.SQLite;

using OpenInterest;
using renlaVel;
using elbeRen;

namespace beeTheoreticals
{    
    /// <summary>
    /// Results are exposed through Surfaces and through four progress counters held in the
    /// _elements fields Left, Top, Right and Bottom, which are updated with Interlocked from
    /// parallel workers.
    /// </summary>
    public class TheoreticalParametricAcquisition
    {
        /// <summary>
        /// Used as a minimum in three places: future expiries per trading class, strikes per
        /// expiry, and points per moneyness curve. With the value 3, a class with only two future
        /// expiries stops the whole acquisition unless IgnoreMinNumExpiries is set.
        /// </summary>
        private const int MinRequiredOptionsPerTradingClass = 3;

        /// <summary>
        /// Maximum time in milliseconds that SubscribeElement blocks waiting for a valid quote for
        /// one option symbol; set once by the static constructor.
        /// </summary>
        private static readonly int DefaultPriceTimeOutMs;
        private readonly TheoreticalSurfacesCollection _surfacesCollection;
        /// <summary>
        /// Maps a symbol name to the event its SubscribeElement worker is waiting on; NewQuote
        /// ignores ticks for any symbol not present here, so only symbols being waited on get
        /// recorded.
        /// </summary>
        private readonly ConcurrentDictionary<string, ManualResetEvent> _waitHandles;
        /// <summary>
        /// Latest merged quote per symbol name, filled by NewQuote and read by the spot, open
        /// interest and greeks steps; entries are only added or updated in this class.
        /// </summary>
        private readonly ConcurrentDictionary<string, QuoteSnapshot> _resultPairs;
        private bool _shouldSave;
        private readonly TheoreticalParametricAcquisitionSettings _settings;
        private readonly int _customNumStrikes;
        /// <summary>
        /// Progress counters: Left is the total element count, Top the elements whose subscription
        /// attempt finished, Right the elements that gave an accepted implied volatility, Bottom
        /// the elements with open interest. Payload is the lock object that serialises database
        /// inserts.
        /// </summary>
        private SerializationSupport.RowBuffer _elements;

        /// <summary>
        /// Starts from 5000 ms and replaces it with a positive integer read from PriceTimeOut.txt
        /// in the Theoreticals folder under the user's application data, creating that folder if
        /// needed. A missing, empty, non-numeric, zero or negative file leaves 5000 in place.
        /// </summary>
        static TheoreticalParametricAcquisition()
        {
            DefaultPriceTimeOutMs = 5000;

            var settingsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Theoreticals");
            Directory.CreateDirectory(settingsFolder);
            var timeOutFile = Path.Combine(settingsFolder, "PriceTimeOut.txt");

            if (!File.Exists(timeOutFile))
            {
                return;
            }

            var text = File.ReadAllText(timeOutFile);
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            // int.TryParse here uses the current culture and accepts surrounding whitespace, so a
            // file holding "8000" followed by a newline gives 8000 ms.
            if (int.TryParse(text, out int timeOut) && timeOut > 0)
            {
                DefaultPriceTimeOutMs = timeOut;
            }
        }

        public TheoreticalSurfacesCollection Surfaces
        {
            get
            {
                return _surfacesCollection;
            }
        }

        /// <summary>
        /// Set once in the constructor from the number of call and put elements found across all
        /// selected expiries.
        /// </summary>
        public int TotalElements
        {
            get
            {
                return this._elements.Left;
            }
        }

        /// <summary>
        /// Counts every finished SubscribeElement call, including skipped elements, and keeps
        /// growing across all expiries of one acquisition.
        /// </summary>
        public int CompletedElements
        {
            get
            {
                return this._elements.Top;
            }
        }

        /// <summary>
        /// Counts elements whose implied volatility fell inside the accepted range in
        /// CalculateElementGreeks.
        /// </summary>
        public int ValidElements
        {
            get
            {
                return this._elements.Right;
            }
        }

        /// <summary>
        /// Counts elements whose recorded quote had positive open interest in StoreOpenInterest.
        /// </summary>
        public int ValidOpenInterestElements
        {
            get
            {
                return this._elements.Bottom;
            }
        }

        /// <summary>
        /// Runs the whole acquisition synchronously. Each failed check returns early and leaves
        /// Surfaces empty and TotalElements zero, without throwing. Database failures are rolled
        /// back and logged rather than thrown.
        /// </summary>
        public TheoreticalParametricAcquisition(TheoreticalParametricAcquisitionSettings settings)
        {
            this._elements = new SerializationSupport.RowBuffer();
            this._surfacesCollection = new TheoreticalSurfacesCollection();
            this._waitHandles = new ConcurrentDictionary<string, ManualResetEvent>();
            this._resultPairs = new ConcurrentDictionary<string, QuoteSnapshot>();

            // Default strike count, used only if validation returns before the value is taken from
            // settings.SelectedNumStrikes further down.
            this._customNumStrikes = 17;

            // Created before any early return so that a lock object always exists for
            // ComputeOptionValuationContainer.
            this._elements.Payload = new object();                        

            // When settings is null, _settings stays null. NewQuote reads _settings.Flags without
            // a null check, but no subscription can start in that case because the constructor
            // stops here.
            if (settings == null)
            {
                return;
            }

            this._settings = settings;

            if (settings.Chain == null || settings.GetNetPriceFunction == null || settings.UnderlyingSymbol == null)
            {
                return;
            }

            if (settings.BaseVolatility.IsInvalidNumber() || settings.BaseVolatility.IsNegative() || settings.BaseVolatility < Double.Epsilon)
            {
                return;
            }

            if (settings.SelectedTradingClassesAndExpiries == null || settings.SelectedTradingClassesAndExpiries.Count < 1)
            {
                return;
            }
            
            // A strike count below 1 is accepted only when an explicit custom strike list is
            // given, because GetStrikes then intersects with that list instead of taking the
            // nearest N.
            if (settings.SelectedNumStrikes < 1)
            {
                if (settings.CustomStrikes == null || settings.CustomStrikes.Count < 1)
                {
                    return;
                }
            }

            // Saving is the default; only the DontSaveToDatabase flag switches the database path
            // off.
            this._shouldSave = !settings.Flags.HasFlag(TheoreticalParametricAcquisitionFlags.DontSaveToDatabase);

            var tradingClassesAndExpiries = settings.SelectedTradingClassesAndExpiries;
            this._customNumStrikes = settings.SelectedNumStrikes;
            var now = DateTime.Now;

            //fail if any trading class has too few expiries
            if (!settings.Flags.HasFlag(TheoreticalParametricAcquisitionFlags.IgnoreMinNumExpiries))
            {
                // Only expiries later than now count. For example, a class with expiries
                // yesterday, in 10 days and in 40 days has two future expiries, which is below the
                // minimum of 3 and stops the acquisition. A null expiry list also stops it.
                foreach (var tradingClassAndExpiry in tradingClassesAndExpiries)
                {
                    if (tradingClassAndExpiry.Value == null)
                    {
                        return;
                    }

                    if (tradingClassAndExpiry.Value.Count(d => (d - now).TotalDays > 0D) < MinRequiredOptionsPerTradingClass)
                    {
                        return;
                    }
                }
            }

            // Checks the configured strike count or custom list size against the minimum before
            // any chain lookup. GetStrikes later re-checks the actual number of strikes found for
            // each expiry.
            if (!settings.Flags.HasFlag(TheoreticalParametricAcquisitionFlags.IgnoreMinNumStrikes))
            {
                if (settings.CustomStrikes == null)
                {
                    if (this._customNumStrikes < MinRequiredOptionsPerTradingClass)
                    {
                        return;
                    }
                }
                else
                {
                    if (settings.CustomStrikes.Count < MinRequiredOptionsPerTradingClass)
                    {
                        return;
                    }
                }
            }

            // This pass only counts how many call and put elements exist for the chosen strikes so
            // that TotalElements is known before work starts. GenerateTheoreticalSurfaces repeats
            // the same lookup for each expiry.
            var optionChainElements = new List<OptionChainElement>();

            foreach (var tradingClassAndExpiry in settings.SelectedTradingClassesAndExpiries)
            {
                if (tradingClassAndExpiry.Value == null)
                {
                    continue;
                }

                foreach (var exp in tradingClassAndExpiry.Value)
                {
                    var strikes = this.GetStrikes(settings, tradingClassAndExpiry.Key, exp);

                    if (strikes == null || strikes.Count < MinRequiredOptionsPerTradingClass)
                    {
                        continue;
                    }

                    foreach (var strike in strikes)
                    {
                        OptionChainElement call = settings.Chain.GetElement(tradingClassAndExpiry.Key, exp, strike, OptionSeries.CALL), put = settings.Chain.GetElement(tradingClassAndExpiry.Key, exp, strike, OptionSeries.PUT);
                        if (call != null)
                        {
                            optionChainElements.Add(call);
                        }

                        if (put != null)
                        {
                            optionChainElements.Add(put);
                        }                        
                    }
                }
            }

            // Left is written once, here; the parallel workers only increment Top, Right and
            // Bottom.
            this._elements.Left = optionChainElements.Count;

            // Without saving, a null insert statement is passed, so
            // ComputeOptionValuationContainer skips its database write and only the in-memory
            // curves are built.
            if (!this._shouldSave)
            {
                this.GenerateTheoreticalSurfaces_NoSave(settings, null, null);
                return;
            }

            // The file lives in the OpenInterest folder under application data and is named after
            // the underlying symbol, for example ABC_theoreticals.db for a symbol named ABC.
            var databaseFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OpenInterest");
            Directory.CreateDirectory(databaseFolder);
            var cs2 = settings.UnderlyingSymbol.Name + "_" + "theoreticals.db";
            var dbPath = Path.Combine(databaseFolder, cs2);
            
            using (var lConnection2 = new SQLite.SQLiteConnection(@"Data Source=" + dbPath + ";"))
            {
                lConnection2.Open();
                if (lConnection2.State != ConnectionState.Open)
                {
                    return;
                }

                // Called before the transaction starts, so the table structure is created outside
                // the rollback scope.
                OpenInterestDB.CreateDbStructure(lConnection2);

                // Historical data, the cleared daily table, the spot row and every option row all
                // go into this one transaction, so a failure at any step leaves the file as it was
                // before the run, apart from the structure created above.
                using (var transaction = lConnection2.BeginTransaction())
                {
                    try
                    {
                        // Each of these three preparation steps rolls back and returns if it
                        // reports failure or yields no table name; in that case no option is
                        // subscribed at all.
                        if (OpenInterestDB.SaveHistoricalData(lConnection2, settings.DailySeries) == false)
                        {
                            transaction.Rollback();
                            return;
                        }

                        if (!OpenInterestDB.CreateDailyOptionsTable(lConnection2, DateTime.Now, out string tableName))
                        {
                            transaction.Rollback();
                            return;
                        }

                        if (string.IsNullOrEmpty(tableName))
                        {
                            transaction.Rollback();
                            return;
                        }

                        // The insert statement is bound to today's daily table and reused by every
                        // parallel worker under the Payload lock. The table is emptied first, so a
                        // second run on the same day replaces that day's rows instead of adding to
                        // them.
                        using (var insertStatement = new OpenInterestInsertStatement(lConnection2, tableName))
                        {
                            // Double quotes inside the table name are doubled and the whole name
                            // is wrapped in double quotes, the SQLite rule for quoted identifiers.
                            using (var sqlCommand = new SQLite.SQLiteCommand(@"DELETE FROM """ + tableName.Replace("\"", "\"\"") + @"""", lConnection2))
                            {
                                sqlCommand.ExecuteNonQuery();                                
                            }

                            // Adds one spot row per run, holding the current UTC time in Unix
                            // milliseconds and settings.CurrentLastPrice.
                            using (var sqlCommand2 = new SQLite.SQLiteCommand(@"INSERT INTO spots (timestamp, spot) VALUES (@ts, @lp)", lConnection2))
                            {
                                sqlCommand2.Parameters.Add(new SQLite.SQLiteParameter("@ts", DbType.Int64) { Value = DateTime.UtcNow.GetUnixTimestampMillis() });
                                sqlCommand2.Parameters.Add(new SQLite.SQLiteParameter("@lp", DbType.Double) { Value = settings.CurrentLastPrice });
                                sqlCommand2.ExecuteNonQuery();
                            }

                            // A false result means an exception was caught inside the generation,
                            // and the whole transaction is then discarded. Expiries that merely
                            // fail validation still yield true.
                            if (!GenerateTheoreticalSurfaces_NoSave(settings, insertStatement, null))
                            {
                                transaction.Rollback();
                                return;
                            }                            
                        }

                        transaction.Commit();
                    }
                    catch (Exception x)
                    {
                        // Any exception during the database steps rolls back and is logged. The
                        // constructor then returns normally, and Surfaces may hold curves that
                        // were built in memory before the failure.
                        transaction.Rollback();
                        zalneBex.Logger.Iceberg.Error(x);
                    }

                    lConnection2.Close();
                }
            }
        }

        /// <summary>
        /// Drives generation in a fixed order: trading classes sorted by name, then expiries
        /// ascending within each class. Each accepted pair of curves is added to the shared surface
        /// collection, and every surface is stamped with the current last price at the end. The
        /// transaction argument is committed or rolled back only when it is non-null. Returns false
        /// only when an exception escapes, including the cancellation exception raised by
        /// Parallel.For.
        /// </summary>
        private bool GenerateTheoreticalSurfaces_NoSave(TheoreticalParametricAcquisitionSettings ps, OpenInterestInsertStatement insertStatement, SQLite.SQLiteTransaction sqlTransaction)
        {
            try
            {
                // A null or empty trading class name is normalised to the empty string and used as
                // the surface key, so a chain without trading classes ends up under one key.
                foreach (var tradingClassAndExpiry in ps.SelectedTradingClassesAndExpiries.OrderBy(k => k.Key))
                {
                    if (tradingClassAndExpiry.Value == null)
                    {
                        continue;
                    }

                    var ts = string.IsNullOrEmpty(tradingClassAndExpiry.Key) ? string.Empty : tradingClassAndExpiry.Key;
                    // One Dividends object is shared by all expiries of a trading class, so the
                    // implied dividend entry added for an earlier expiry is included in the sum
                    // computed for later ones.
                    var dividendData = new Dividends();

                    foreach (var exp in tradingClassAndExpiry.Value.OrderBy(p => p))
                    {
                        if (ps.NotificationCallback != null)
                        {
                            if (string.IsNullOrEmpty(ts))
                            {
                                ps.NotificationCallback($"{exp}", this.TotalElements, this.CompletedElements, this.ValidElements);
                            }
                            else
                            {
                                ps.NotificationCallback($"{exp} ({ts})", this.TotalElements, this.CompletedElements, this.ValidElements);
                            }
                        }

                        // Expiries that fail validation, lack quotes or have too few curve points
                        // are skipped silently; only the progress callback shows them.
                        if (!this.GenerateTheoreticalSurfaces(ps, ts, exp, out TheoreticalCurve surfaceCall, out TheoreticalCurve surfacePut, insertStatement, dividendData))
                        {
                            continue;
                        }

                        if (surfaceCall == null)
                        {
                            continue;
                        }

                        if (surfacePut == null)
                        {
                            continue;
                        }

                        if (ps.NotificationCallback != null)
                        {
                            if (string.IsNullOrEmpty(ts))
                            {
                                ps.NotificationCallback($"{exp}:[{surfaceCall.Size},{surfacePut.Size}] elements", this.TotalElements, this.CompletedElements, this.ValidElements);
                            }
                            else
                            {
                                ps.NotificationCallback($"{exp} ({ts}):[{surfaceCall.Size},{surfacePut.Size}] elements", this.TotalElements, this.CompletedElements, this.ValidElements);
                            }
                        }

                        // The fresh tuple is only a default: the update delegate returns the
                        // existing value, so after the first expiry of a class every later curve
                        // is added to the same pair of surfaces.
                        var item = new Tuple<TheoreticalSurface, TheoreticalSurface>(new TheoreticalSurface() { Type = OptionSeries.CALL }, new TheoreticalSurface() { Type = OptionSeries.PUT });
                        item = this._surfacesCollection.Surfaces.AddOrUpdate(ts, item, (k, v) => v);
                        if (item == null)
                        {
                            continue;
                        }

                        // Curves are keyed by the fractional days to expiry measured when the
                        // curve was created, for example 29.6 for an expiry just under 30 days
                        // away.
                        item.Item1?.Curves?.Add(surfaceCall.Days, surfaceCall);
                        item.Item2?.Curves?.Add(surfacePut.Days, surfacePut);

                        //cancellation
                        if (ps.CtsCancel != null && ps.CtsCancel.IsCancellationRequested)
                        {
                            // Cancellation is checked only after a completed expiry, and break
                            // leaves only the inner loop, so the next trading class still starts.
                            break;
                        }

                        // Blocks the calling thread for the configured number of milliseconds
                        // between expiries; zero or negative means no pause.
                        if (ps.IntervalBetweenExpiries > 0)
                        {
                            Task.Delay(ps.IntervalBetweenExpiries).Wait();
                        }
                    }
                }

                // Runs even after cancellation or partial failure, so every surface created in
                // this run records the price the acquisition was based on.
                foreach (var surface in this._surfacesCollection.Surfaces)
                {
                    if (surface.Value == null)
                    {
                        continue;
                    }

                    if (surface.Value.Item1 != null)
                    {
                        surface.Value.Item1.AcquiredUnderlyingLast = ps.CurrentLastPrice;
                    }

                    if (surface.Value.Item2 != null)
                    {
                        surface.Value.Item2.AcquiredUnderlyingLast = ps.CurrentLastPrice;
                    }
                }

                // Only reached when every expiry finished without an exception escaping.
                if (sqlTransaction != null)
                {
                    sqlTransaction.Commit();
                }

                return true;
            }
            catch (Exception x)
            {
                // Exceptions from any expiry end the whole run here, and curves already added stay
                // in the collection.
                if (sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }

                zalneBex.Logger.Iceberg.Error(x);
                return false;
            }
        }

        /// <summary>
        /// Handles one trading class and expiry. It validates the settings and selects strikes,
        /// then subscribes every call and put and waits for quotes. Next it estimates spot by
        /// put-call parity, records an implied dividend and open interest, and computes implied
        /// volatility for each quoted option. curveCall and curvePut are always assigned, even when
        /// false is returned. The result is true when enough curve points were collected, or in
        /// open interest mode when any open interest was found.
        /// </summary>
        private bool GenerateTheoreticalSurfaces(TheoreticalParametricAcquisitionSettings settings, string tradingClass, DateTime expiry, out TheoreticalCurve curveCall, out TheoreticalCurve curvePut, OpenInterestInsertStatement insertStatement, Dividends dividendData)
        {
            var state = new AcquisitionWorkState
            {
                expiryDate = expiry,
                settings = settings,
                owner = this,
                dividends = dividendData,
                openInterestStatement = insertStatement
            };

            zalneBex.Logger.Iceberg.Debug($"[{nameof(TheoreticalParametricAcquisition)}] {expiry} {tradingClass}");

            #region Surface definition            
            
            // Both curves are created before the fail checks so the out parameters are always set;
            // the caller ignores them when false is returned.
            curveCall = new TheoreticalCurve()
            {
                EffectiveExpiryDate = expiry,
                Days = (expiry - DateTime.Now).TotalDays
            };

            curvePut = new TheoreticalCurve()
            {
                EffectiveExpiryDate = expiry,
                Days = (expiry - DateTime.Now).TotalDays
            };

            curveCall.Type = OptionSeries.CALL;
            curvePut.Type = OptionSeries.PUT;

            #endregion           

            #region Fail checks

            if (settings == null)
            {
                return false;
            }

            if (settings.Chain == null)
            {
                return false;
            }

            if (settings.GetNetPriceFunction == null)
            {
                return false;
            }

            #endregion

            #region Net price

            // Open interest mode is on when either flag is set. It skips the parity spot estimate
            // and changes the success test at the end.
            state.useOpenInterest = settings.Flags.HasFlag(TheoreticalParametricAcquisitionFlags.OpenInterestNotification) || settings.Flags.HasFlag(TheoreticalParametricAcquisitionFlags.PricesAndOpenInterest);

            // An invalid net price rejects this expiry before any subscription happens.
            var lastPrice = settings.GetNetPriceFunction(tradingClass, expiry);
            if (lastPrice.IsInvalidNumber())
            {
                return false;
            }

            if (string.IsNullOrEmpty(tradingClass))
            {
                zalneBex.Logger.Iceberg.Debug($"[{nameof(TheoreticalParametricAcquisition)}] {expiry} net price {lastPrice.ToString("N8", CultureInfo.InvariantCulture)}");
            }
            else
            {
                zalneBex.Logger.Iceberg.Debug($"[{nameof(TheoreticalParametricAcquisition)}] {expiry} {tradingClass} net price {lastPrice.ToString("N8", CultureInfo.InvariantCulture)}");
            }

            // The return value is discarded; only effects inside the supplied function matter
            // here.
            settings.GetDividendsFunction?.Invoke(tradingClass, expiry);

            #endregion

            #region Strikes gathering            

            // GetStrikes already returns null below the minimum; the separate count check also
            // covers a list that shrank under the standard deviation filter.
            var strikes = this.GetStrikes(settings, tradingClass, expiry);
            if (strikes == null)
            {
                return false;
            }

            if (strikes.Count < MinRequiredOptionsPerTradingClass)
            {
                return false;
            }

            // Elements are listed call then put for each strike; strikes missing from the chain
            // simply contribute nothing.
            state.elements = new List<OptionChainElement>();
            foreach (var strike in strikes)
            {
                OptionChainElement elementCall = settings.Chain.GetElement(tradingClass, expiry, strike, OptionSeries.CALL), elementPut = settings.Chain.GetElement(tradingClass, expiry, strike, OptionSeries.PUT);

                if (elementCall != null)
                {
                    state.elements.Add(elementCall);
                }

                if (elementPut != null)
                {
                    state.elements.Add(elementPut);
                }
            }

            #endregion

            #region Core

            // Each of these keyed maps collects one curve for this expiry. Parallel workers write
            // them, and VarianceCurveSmooth later copies them in key order.
            state.putMoneynessCurve = new ConcurrentDictionary<double, double>();
            state.callMoneynessCurve = new ConcurrentDictionary<double, double>();
            state.putStrikeCurve = new ConcurrentDictionary<double, double>();
            state.callStrikeCurve = new ConcurrentDictionary<double, double>();
            state.putOpenInterest = new ConcurrentDictionary<double, double>();
            state.callOpenInterest = new ConcurrentDictionary<double, double>();

            // Records which feeds got this instance's quote handler and which symbols are still
            // subscribed, so both can be undone after the parallel loop.
            state.subscribedFeeds = new ConcurrentDictionary<IDataFeed, int>();
            state.subscribedSymbols = new ConcurrentDictionary<SymbolSelection, int>();

            // At most 12 elements are subscribed at once. Each worker can block for up to
            // DefaultPriceTimeOutMs, so 120 elements at the default of 5 s can take around 50 s in
            // the worst case. A cancelled token makes Parallel.For throw
            // OperationCanceledException.
            var parallelOptions = new ParallelOptions
            {
                MaxDegreeOfParallelism = 12,
                CancellationToken = settings.CtsCancel == null ? CancellationToken.None : settings.CtsCancel.Token
            };

            state.validElements = new ConcurrentBag<OptionChainElement>();
            // Blocks until every element has been subscribed, waited for and unsubscribed; valid
            // elements end up in state.validElements.
            Parallel.For(0, state.elements.Count, parallelOptions, state.SubscribeElement);

            // Each worker already unsubscribes in a finally block and removes its symbol, so this
            // loop only acts on symbols still left in the map.
            foreach (var subscribed in state.subscribedSymbols)
            {
                var dataFeed = AvailableDataFeeds.GetBySymbolSelection(subscribed.Key);
                if (dataFeed != null)
                {
                    dataFeed.UnSubscribe(subscribed.Key);
                }
            }
            state.subscribedSymbols.Clear();

            // Detaches the quote handler from every feed used for this expiry; the next expiry
            // attaches it again when it subscribes.
            foreach (var dpsub in state.subscribedFeeds)
            {
                if (dpsub.Key != null)
                {
                    dpsub.Key.OnNewQuote -= this.NewQuote;
                }
            }
            state.subscribedFeeds.Clear();

            #endregion

            #region Spot from put-call parity

            // Starts from the net price; in open interest mode this value is kept and used as is
            // for the implied dividend below.
            var spot = lastPrice;
            if (!state.useOpenInterest)
            {
                // The rate setting is a percentage. For example 5 with an expiry 182.5 days away
                // gives years = 0.5 and discount = exp(-0.05 * 0.5) ≈ 0.9753.
                double years = (expiry - DateTime.Now).TotalDays / 365.0;
                double discount = Math.Exp(-1D * (settings.UnderlyingRiskFreeRate / 100.0) * years);

                var candidateStrikes = new List<double>(strikes);
                candidateStrikes.Sort();
                // At most 10 rounds. Each round prices the strike nearest the current spot
                // estimate, and the loop stops early once that nearest strike stops changing.
                var attempts = 10;
                var previousStrike = double.NaN;

                while (candidateStrikes.Count != 0 && attempts >= 1)
                {
                    // When a round leaves the spot unchanged, the next round picks the same strike
                    // and breaks here. A strike whose quote is missing therefore ends the search
                    // on the following round.
                    var nearestStrike = candidateStrikes.FindNearest(spot);
                    if (!previousStrike.IsInvalidNumber() && Math.Abs(previousStrike - nearestStrike) < Double.Epsilon)
                    {
                        break;
                    }

                    previousStrike = nearestStrike;
                    OptionChainElement call = settings.Chain.GetElement(tradingClass, expiry, nearestStrike, OptionSeries.CALL), put = settings.Chain.GetElement(tradingClass, expiry, nearestStrike, OptionSeries.PUT);

                    // Strikes without both a call and a put symbol are dropped from the candidates
                    // without using up an attempt.
                    if (call?.Symbol == null || put?.Symbol == null)
                    {
                        candidateStrikes.Remove(nearestStrike);
                        continue;
                    }

                    // A missing quote costs an attempt but keeps the strike, so the next round
                    // usually selects it again and stops via the repeat check.
                    if (!this._resultPairs.TryGetValue(call.Symbol.Name, out QuoteSnapshot callQuote) || callQuote == null
                        || !this._resultPairs.TryGetValue(put.Symbol.Name, out QuoteSnapshot putQuote) || putQuote == null)
                    {
                        attempts--;
                        continue;
                    }

                    var callMid = callQuote.GetMidPrice();
                    var putMid = putQuote.GetMidPrice();
                    // Strikes where either mid price is not positive are removed, and the next
                    // nearest strike is tried.
                    if (callMid < Double.Epsilon || putMid < Double.Epsilon)
                    {
                        candidateStrikes.Remove(nearestStrike);
                        continue;
                    }

                    var parity = double.NaN;
                    if (settings.GetPutCallParityFunction != null)
                    {
                        parity = settings.GetPutCallParityFunction(nearestStrike, callMid, putMid, years);
                    }

                    // Falls back to spot = C − P + K·discount when no parity function is given or
                    // it returns an invalid number. For example C = 6, P = 4, K = 100 and discount
                    // 0.9753 give 99.53.
                    if (parity.IsInvalidNumber())
                    {
                        parity = callMid - putMid + nearestStrike * discount;
                    }

                    if (!parity.IsInvalidNumber())
                    {
                        spot = parity;
                    }

                    attempts--;
                }

                zalneBex.Logger.Iceberg.Debug($"[{nameof(TheoreticalParametricAcquisition)}] {expiry} spot {settings.UnderlyingSymbol.GetPriceString(spot)}");
            }

            if (state.dividends != null)
            {
                // Implied dividend is the last price minus the parity spot, minus what the
                // existing dividends sum to up to expiry. For example last 100, spot 99.53 and no
                // earlier dividends give 0.47.
                var impliedDividend = settings.CurrentLastPrice - spot - state.dividends.Sum(DateTime.MinValue, expiry);
                var entry = new DividendEntry() { DividendAmount = impliedDividend, IsFromPutCallParity = true, TaxationPercent = 0D };
                // Stored 60 minutes before expiry and flagged as coming from parity. A later run
                // for the same expiry replaces the entry instead of adding a second one.
                state.dividends.Items.AddOrUpdate(expiry.AddMinutes(-60D), entry, (k, v) => entry);
            }

            #endregion

            #region Build surfaces and filter             

            // Copied into a list so the parallel loops can index it; the order follows the bag and
            // is not the strike order.
            state.validElementList = state.validElements.ToList();
            if (state.useOpenInterest)
            {
                // Open interest is recorded only in open interest mode, and before greeks are
                // computed, so the later database rows can use the updated values.
                Parallel.ForEach(state.validElementList, state.StoreOpenInterest);
            }

            // Uses the same 12-way limit and cancellation token as the subscription loop; database
            // rows are written from inside this loop.
            Parallel.For(0, state.validElementList.Count, parallelOptions, state.CalculateElementGreeks);

            // The workers store call elements in the put-named maps and put elements in the
            // call-named maps. Pairing them crosswise here puts call data into curveCall and put
            // data into curvePut.
            curveCall.SetCurve(VarianceCurveSmooth(state.putMoneynessCurve));
            curvePut.SetCurve(VarianceCurveSmooth(state.callMoneynessCurve));
            curveCall.SetEffectiveValues(VarianceCurveSmooth(state.putStrikeCurve));
            curvePut.SetEffectiveValues(VarianceCurveSmooth(state.callStrikeCurve));
            curveCall.SetOpenInterest(VarianceCurveSmooth(state.putOpenInterest));
            curvePut.SetOpenInterest(VarianceCurveSmooth(state.callOpenInterest));

            // In open interest mode, success needs only one open interest point on either side,
            // whatever the volatility curves hold.
            if (state.useOpenInterest)
            {
                return state.putOpenInterest.Count > 0 || state.callOpenInterest.Count > 0;
            }

            if (settings.Flags.HasFlag(TheoreticalParametricAcquisitionFlags.IgnoreMinNumStrikes))
            {
                return true;
            }

            // Without IgnoreMinNumStrikes, each side needs more than 3 points, so exactly 3
            // accepted strikes on a side still rejects the expiry.
            return state.putMoneynessCurve.Count > MinRequiredOptionsPerTradingClass && state.callMoneynessCurve.Count > MinRequiredOptionsPerTradingClass;
            #endregion
        }

        /// <summary>
        /// Picks strikes for one expiry in two steps. The first keeps the N strikes closest to the
        /// net price, or the chain strikes that also appear in the custom list. The second
        /// optionally keeps only strikes within a number of standard deviations of recent closes.
        /// Returns null only when the first step yields fewer than 3 strikes; the second step may
        /// still return fewer.
        /// </summary>
        private List<double> GetStrikes(TheoreticalParametricAcquisitionSettings settings, string tradingClass, DateTime expiry)
        {            
            var netPrice = settings.GetNetPriceFunction(tradingClass, expiry);
            var strikes = settings.Chain.GetStrikes(tradingClass, expiry);
            if (settings.CustomStrikes == null)
            {
                // For example, with a net price of 100, strikes every 5 from 80 to 120 and N = 5,
                // the set kept is 90, 95, 100, 105 and 110.
                strikes = strikes.OrderBy(strike => Math.Abs(strike - netPrice)).Take(this._customNumStrikes).ToList();
            }
            else
            {
                // Intersect keeps only chain strikes that match a custom strike exactly as doubles
                // and drops duplicates; the custom strike count is not used here.
                strikes = strikes.Intersect(settings.CustomStrikes).ToList();
            }

            // Fewer than 3 strikes after this first selection returns null rather than a short
            // list.
            if (strikes.Count < MinRequiredOptionsPerTradingClass)
            {
                return null;
            }

            // The distance filter is skipped when it is unset, invalid, zero or below, or when
            // there are no daily closes, and the first selection is returned unchanged.
            if (!settings.MaxStrikeDistanceInStdDevs.HasValue)
            {
                return strikes;
            }

            if (settings.MaxStrikeDistanceInStdDevs.Value.IsInvalidNumber())
            {
                return strikes;
            }

            if (settings.MaxStrikeDistanceInStdDevs.Value < Double.Epsilon)
            {
                return strikes;
            }

            if (settings.DailySeries == null)
            {
                return strikes;
            }

            if (settings.DailySeries.Count <= 0)
            {
                return strikes;
            }

            #region Stdev up

            // The lookback is twice the whole days to expiry, with at least 1 day. An expiry 10
            // days away gives the last 20 closes, and an expiry already past gives 2.
            var lookbackDays = 2 * Math.Max((expiry - DateTime.Now).Days, 1);
            var closes = settings.DailySeries.GetCloseAsList(int.MaxValue);
            closes = closes.Skip(Math.Max(0, closes.Count - lookbackDays)).ToList();
            var mean = closes.Average();
            // Population variance of the selected closes, dividing by the count rather than count
            // minus one.
            var variance = closes.Select(close => (close - mean) * (close - mean)).Average();

            // The allowed distance is in price units. For example, 2 standard deviations with
            // closes varying by 3 give 6.
            double std = settings.MaxStrikeDistanceInStdDevs.Value * Math.Sqrt(variance);
            #endregion

            // With a net price of 100 and a distance of 6, only strikes from 94 to 106 remain.
            return strikes.Where(strike => Math.Abs(strike - netPrice) <= std).ToList();
        }

        /// <summary>
        /// Quote handler attached to each feed used by the current expiry. It merges a tick into
        /// the symbol's snapshot and releases the waiting worker once the snapshot is good enough
        /// for the active mode. Feeds may call it on their own threads, so it only touches
        /// concurrent maps.
        /// </summary>
        private void NewQuote(Tick t)
        {
            if (t == null)
            {
                return;
            }

            if (t.SymbolSelection == null)
            {
                return;
            }

            var symbolId = t.SymbolSelection.Name;
            // Ticks for symbols with no registered waiter are ignored, including late ticks that
            // arrive after the worker has timed out and removed its handle.
            if (!this._waitHandles.TryGetValue(symbolId, out ManualResetEvent waitHandle))
            {
                return;
            }

            var quote = new QuoteSnapshot()
            {
                AskPrice = t.AskPrice,
                BidPrice = t.BidPrice,
                LastPrice = t.Price,
                OpenInterest = t.OpenInterest,
                DailyVolume = t.DailyVolume
            };

            // Validity depends on the mode. With both prices and open interest, both must be
            // positive. In open interest only mode, open interest must be positive. Otherwise a
            // positive mid price is needed.
            var pricesAndOpenInterest = this._settings.Flags.HasFlag(TheoreticalParametricAcquisitionFlags.PricesAndOpenInterest);
            var useOpenInterest = this._settings.Flags.HasFlag(TheoreticalParametricAcquisitionFlags.OpenInterestNotification);

            bool isValid = pricesAndOpenInterest
                ? (quote.OpenInterest > Double.Epsilon && quote.GetMidPrice() > Double.Epsilon)
                : (useOpenInterest ? quote.OpenInterest > Double.Epsilon : quote.GetMidPrice() > Double.Epsilon);

            // Fields are merged only when the new tick carries a positive value, so a tick with
            // only a bid keeps the earlier ask. The snapshot is stored even when invalid, and
            // validity is then judged on the merged values.
            this._resultPairs.AddOrUpdate(symbolId, quote, (k, existing) =>
            {
                if (existing == null)
                {
                    return quote;
                }

                if (t.AskPrice > Double.Epsilon)
                {
                    existing.AskPrice = t.AskPrice;
                }

                if (t.BidPrice > Double.Epsilon)
                {
                    existing.BidPrice = t.BidPrice;
                }

                var last = t.Price;
                if (last > Double.Epsilon)
                {
                    existing.LastPrice = last;
                }

                if (t.OpenInterest > Double.Epsilon)
                {
                    existing.OpenInterest = t.OpenInterest;
                }

                if (t.DailyVolume > Double.Epsilon)
                {
                    existing.DailyVolume = t.DailyVolume;
                }

                isValid = pricesAndOpenInterest
                    ? (existing.OpenInterest > Double.Epsilon && existing.GetMidPrice() > Double.Epsilon)
                    : (useOpenInterest ? existing.OpenInterest > Double.Epsilon : existing.GetMidPrice() > Double.Epsilon);

                return existing;
            });

            // An invalid quote does not set the event; the worker keeps waiting until another tick
            // makes it valid or the timeout ends.
            if (!isValid)
            {
                return;
            }

            if (this._settings?.NotificationCallback != null)
            {
                this._settings.NotificationCallback("Quote " + t.SymbolSelection.Name, this.TotalElements, this.CompletedElements, this.ValidElements);
            }

            // Setting the event lets SubscribeElement stop waiting early instead of running out
            // the whole timeout.
            if (waitHandle != null)
            {
                waitHandle.Set();
            }
        }        

        /// <summary>
        /// Prices one option with a calculator from OptionCalcFactory and returns its implied
        /// volatility, or 0 when there is no element, no calculator or no positive mid. When a
        /// quote, an insert statement and a lock object are all given, it also writes one database
        /// row with prices, open interest, volatility and greeks. The insert runs under the lock
        /// because every worker shares the statement's parameters.
        /// </summary>
        private static double ComputeOptionValuationContainer(double strikeWeightedMid, OptionChainElement optionChainElement, double spot, QuoteSnapshot cardinalResult, Dividends dividendData, OpenInterestInsertStatement insertStatement, object syncObject, double baseVolatility, double riskFreeRate, double riskFreeRateForeign)
        {
            if (optionChainElement == null)
            {
                return 0D;
            }

            var now = DateTime.Now;
            var ret = 0D;

            using (var optCalc = OptionCalcFactory.Create(optionChainElement))
            {                
                if (optCalc == null)
                {
                    return 0D;
                }

                // Calculation is switched off while the inputs are set one by one and switched
                // back on afterwards.
                optCalc.CalcEnabled = false;
                var decimals = -1;
                if (optionChainElement.Symbol != null)
                {
                    // Decimals come from the tick size at the mid price and stay -1 when the
                    // symbol is missing or the tick is invalid; they are passed to
                    // CalculateVolatility.
                    var minimumTick = optionChainElement.Symbol.GetMinTick(strikeWeightedMid);
                    if (!minimumTick.IsInvalidNumber())
                    {
                        decimals = minimumTick.GetDecimalDigits();
                    }
                }

                optCalc.AnalysisDate = now;
                optCalc.ExpiryDate = optionChainElement.Expiry;
                optCalc.Strike = optionChainElement.Strike;
                optCalc.UnderlyingPrice = spot;
                optCalc.RiskFreeRate = riskFreeRate;
                optCalc.ForeignRiskFreeRate = riskFreeRateForeign;
                // Each call gets its own copy of the shared dividends object, so parallel
                // calculators do not share one instance.
                if (dividendData != null)
                {
                    optCalc.Dividends = new Dividends(dividendData);
                }

                optCalc.CalcEnabled = true;

                var volatility = 0D;
                if (strikeWeightedMid > Double.Epsilon)
                {
                    // The calculated volatility is kept unless the stepping loop below adjusts it.
                    volatility = optCalc.CalculateVolatility(strikeWeightedMid, true, decimals, double.NaN, double.NaN, double.NaN);

                    // Steps volatility up by 0.1 from the calculator's current value until the
                    // model price reaches half a tick above the rounded price, then keeps the last
                    // step below it. For example, a tick of 0.05 and a rounded price of 2.00 give
                    // an upper price of 2.025.
                    if (volatility <= 1000.0 && optionChainElement.Symbol != null)
                    {
                        var price = optCalc.Price;
                        var tick = optionChainElement.Symbol.GetMinTick(price);
                        price = price.RoundTick(tick);
                        var upperPrice = price + tick / 2D;

                        // Stops when the price passes the upper bound, or when volatility reaches
                        // 1000 without reaching it; in that case the earlier result is kept.
                        while (true)
                        {
                            optCalc.SetVolatility(optCalc.Volatility + 0.1, false);
                            if (optCalc.Price >= upperPrice)
                            {
                                volatility = optCalc.Volatility - 0.1;
                                break;
                            }

                            if (optCalc.Volatility >= 1000.0)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Without a usable mid, the calculator gets volatility 0.2 for the greeks
                    // written below, while the returned value stays 0.
                    optCalc.SetVolatility(0.2, false);
                }

                // Only true on the saving path; without an insert statement nothing is written and
                // only the volatility is returned.
                if (cardinalResult != null && insertStatement != null && syncObject != null)
                {
                    // Zero open interest in the quote is replaced by the chain element's value,
                    // and this changes the shared snapshot itself.
                    if (cardinalResult.OpenInterest < Double.Epsilon)
                    {
                        cardinalResult.OpenInterest = optionChainElement.OpenInterest;
                    }

                    double deltaPercent = 0D, gammaPercent = 0D, thetaPercent = 0D, vegaPercent = 0D, rhoPercent = 0D;
                    optCalc.GetPercentGreeks(spot, ref deltaPercent, ref gammaPercent, ref thetaPercent, ref vegaPercent, ref rhoPercent);

                    // All rows go through one shared insert statement inside the constructor's
                    // transaction, so parameters are set and executed as one step under the lock.
                    lock (syncObject)
                    {
                        insertStatement.TradingClass.Value = optionChainElement.TradingClass;
                        insertStatement.Expiry.Value = optionChainElement.Expiry.GetUnixTimestampMillis();
                        insertStatement.Strike.Value = optionChainElement.Strike;
                        insertStatement.Series.Value = (int)optionChainElement.Series;
                        insertStatement.Multiplier.Value = (optionChainElement.Symbol?.PointValue ?? 1D) * (optionChainElement.Symbol?.LotSize ?? 1D);
                        insertStatement.Bid.Value = cardinalResult.BidPrice;
                        insertStatement.Ask.Value = cardinalResult.AskPrice;
                        insertStatement.Last.Value = cardinalResult.LastPrice;
                        insertStatement.AcquisitionDateTime.Value = now.GetUnixTimestampMillis();
                        insertStatement.UnderlyingNetPrice.Value = spot;
                        insertStatement.OpenInterest.Value = cardinalResult.OpenInterest;
                        insertStatement.ImpliedVolatility.Value = optCalc.Volatility;
                        insertStatement.Delta.Value = optCalc.Delta;
                        insertStatement.Theta.Value = optCalc.Theta;
                        insertStatement.Vega.Value = optCalc.Vega;
                        insertStatement.Rho.Value = optCalc.Rho;
                        insertStatement.Gamma.Value = optCalc.Gamma;
                        insertStatement.Vanna.Value = optCalc.Vanna;
                        insertStatement.Charm.Value = optCalc.Charm;
                        insertStatement.Speed.Value = optCalc.Speed;
                        insertStatement.Zomma.Value = optCalc.Zomma;
                        insertStatement.Color.Value = optCalc.Color;
                        insertStatement.Veta.Value = optCalc.Veta;
                        insertStatement.Vomma.Value = optCalc.Vomma;
                        insertStatement.Ultima.Value = optCalc.Ultima;
                        insertStatement.DeltaPercent.Value = deltaPercent;
                        insertStatement.ThetaPercent.Value = thetaPercent;
                        insertStatement.VegaPercent.Value = vegaPercent;
                        insertStatement.RhoPercent.Value = rhoPercent;
                        insertStatement.GammaPercent.Value = gammaPercent;
                        insertStatement.BaseVolatility.Value = baseVolatility;
                        insertStatement.Volume.Value = cardinalResult.DailyVolume;
                        insertStatement.Execute();
                    }
                }

                // Returns the volatility from the solve and the stepping above, not
                // optCalc.Volatility, which may differ after the last step.
                ret = volatility;    
            }
                       
            return ret;
        }

        /// <summary>
        /// Copies a curve into a SortedDictionary ordered by key and returns null for null input.
        /// Values are not changed, and keys cannot repeat because the source is already a
        /// dictionary.
        /// </summary>
        private static SortedDictionary<double, double> VarianceCurveSmooth(ConcurrentDictionary<double, double> curve)
        {
            if (curve == null)
            {
                return null;
            }

            var sortedCurve = new SortedDictionary<double, double>();

            foreach (var sample in curve)
            {
                sortedCurve.Add(sample.Key, sample.Value);
            }

            return sortedCurve;
        }

        #region Nested classes

        /// <summary>
        /// Mutable quote state per symbol. NewQuote updates it field by field, and the spot, open
        /// interest and greeks steps read it.
        /// </summary>
        private sealed class QuoteSnapshot
        {
            public double BidPrice;
            public double AskPrice;
            public double LastPrice;
            public double OpenInterest;
            public double DailyVolume;

            /// <summary>
            /// Uses the bid/ask midpoint when both are positive, then falls back to last, ask and
            /// bid in that order. For example bid 1.9 and ask 2.1 give 2.0, bid 1.9 alone gives
            /// 1.9, and nothing positive gives 0.
            /// </summary>
            public double GetMidPrice()
            {
                if (this.BidPrice > Double.Epsilon && this.AskPrice > Double.Epsilon)
                {
                    return (this.BidPrice + this.AskPrice) * 0.5D;
                }

                if (this.LastPrice > Double.Epsilon)
                {
                    return this.LastPrice;
                }

                if (this.AskPrice > Double.Epsilon)
                {
                    return this.AskPrice;
                }

                if (this.BidPrice > Double.Epsilon)
                {
                    return this.BidPrice;
                }

                return 0D;
            }
        }

        /// <summary>
        /// Detects whether AddOrUpdate inserted a new feed: the update delegate runs only when the
        /// key already exists and clears IsNew.
        /// </summary>
        private sealed class SubscriptionFlag
        {
            public bool IsNew;

            /// <summary>
            /// Used as the update delegate for subscribedFeeds; the stored value is always 0, only
            /// the IsNew side effect matters.
            /// </summary>
            public int ResetPendingFlag(IDataFeed key, int value)
            {
                this.IsNew = false;
                return 0;
            }
        }

        /// <summary>
        /// Per-expiry working data shared by the parallel workers, with concurrent collections for
        /// whatever they write from several threads. It is created for each
        /// GenerateTheoreticalSurfaces call.
        /// </summary>
        private sealed class AcquisitionWorkState
        {
            public List<OptionChainElement> elements;
            public DateTime expiryDate;
            public bool useOpenInterest;
            public TheoreticalParametricAcquisitionSettings settings;
            public TheoreticalParametricAcquisition owner;
            public ConcurrentDictionary<IDataFeed, int> subscribedFeeds;
            public ConcurrentDictionary<SymbolSelection, int> subscribedSymbols;
            public ConcurrentBag<OptionChainElement> validElements;
            public ConcurrentDictionary<double, double> putOpenInterest;
            public ConcurrentDictionary<double, double> callOpenInterest;
            public List<OptionChainElement> validElementList;
            public Dividends dividends;
            public OpenInterestInsertStatement openInterestStatement;
            public ConcurrentDictionary<double, double> putMoneynessCurve;
            public ConcurrentDictionary<double, double> callMoneynessCurve;
            public ConcurrentDictionary<double, double> putStrikeCurve;
            public ConcurrentDictionary<double, double> callStrikeCurve;

            /// <summary>
            /// Subscribes one element's symbol and blocks until NewQuote signals a valid quote or
            /// DefaultPriceTimeOutMs passes, then unsubscribes. The element counts as valid if any
            /// snapshot, valid or not, was recorded for its symbol. Top is incremented in every
            /// case, including skips and errors.
            /// </summary>
            internal void SubscribeElement(int ulLoopIndex, ParallelLoopState ulLoopState)
            {
                try
                {
                    var element = this.elements[ulLoopIndex];
                    if (element == null)
                    {
                        return;
                    }

                    if (element.Symbol == null)
                    {
                        return;
                    }

                    // Both the element and its symbol get this loop's expiry, which changes the
                    // shared chain objects.
                    element.Expiry = this.expiryDate;
                    element.Symbol.Expiry = this.expiryDate;
                    // Elements whose symbol has no data feed are skipped after an optional notice.
                    var dp = AvailableDataFeeds.GetBySymbolSelection(element.Symbol);
                    if (dp == null)
                    {
                        if (!this.useOpenInterest && this.settings.NotificationCallback != null)
                        {
                            this.settings.NotificationCallback($"{element.Series} {element.Strike.ToString(CultureInfo.InvariantCulture)} {element.Expiry}", this.owner.TotalElements, this.owner.CompletedElements, this.owner.ValidElements);
                        }

                        return;
                    }

                    // A cancelled run skips the subscription, and the finally block still counts
                    // the element as completed.
                    if (this.settings.CtsCancel?.IsCancellationRequested == true)
                    {
                        return;
                    }

                    var subMonitor = new SubscriptionFlag();
                    subMonitor.IsNew = true;
                    // The handler is attached only by the worker that first adds this feed, so
                    // parallel workers sharing a feed do not attach it twice.
                    this.subscribedFeeds.AddOrUpdate(dp, 0, subMonitor.ResetPendingFlag);
                    if (subMonitor.IsNew)
                    {
                        dp.OnNewQuote += this.owner.NewQuote;
                    }

                    var symbolId = element.Symbol.Name;
                    // The handle is registered before subscribing, so a quote arriving during
                    // Subscribe can already set it. An older handle for the same symbol is
                    // disposed when replaced.
                    var waitHandleCall = new ManualResetEvent(false);
                    try
                    {
                        this.owner._waitHandles.AddOrUpdate(symbolId, waitHandleCall, (k, v) =>
                        {
                            if (v != null)
                            {
                                v.Dispose();
                            }

                            return waitHandleCall;
                        });

                        try
                        {
                            try
                            {
                                // Recorded in subscribedSymbols first, so the cleanup after the
                                // parallel loop can still unsubscribe it if this worker fails
                                // before its finally block.
                                this.subscribedSymbols.AddOrUpdate(element.Symbol, 0, (k, v) => 0);
                                dp.Subscribe(element.Symbol, false, false, null);
                                // The result of WaitOne is ignored, so a timeout and a signal are
                                // handled the same way afterwards.
                                waitHandleCall.WaitOne(TheoreticalParametricAcquisition.DefaultPriceTimeOutMs);
                            }
                            catch (Exception x)
                            {
                                zalneBex.Logger.Iceberg.Error(x);
                            }
                        }
                        finally
                        {
                            // Runs whether the wait succeeded, timed out or threw, so the symbol
                            // never stays subscribed past this worker.
                            dp.UnSubscribe(element.Symbol);
                            this.subscribedSymbols.TryRemove(element.Symbol, out _);
                        }

                        this.owner._waitHandles.TryRemove(symbolId, out _);
                    }
                    finally
                    {
                        waitHandleCall.Dispose();
                    }

                    // Also reads snapshots kept from earlier expiries or from invalid ticks for
                    // the same symbol name.
                    if (this.owner._resultPairs.TryGetValue(symbolId, out QuoteSnapshot quote))
                    {
                        if (quote != null)
                        {
                            this.validElements.Add(element);
                        }
                    }
                }
                catch (Exception x)
                {
                    zalneBex.Logger.Iceberg.Error(x);
                }
                finally
                {
                    // Interlocked because up to 12 workers increment the shared counter at once.
                    Interlocked.Increment(ref this.owner._elements.Top);
                }
            }

            /// <summary>
            /// Copies positive open interest from the recorded quote into the open interest curve
            /// and onto the element, and counts it in Bottom. Elements without a quote or with zero
            /// open interest are left out.
            /// </summary>
            internal void StoreOpenInterest(OptionChainElement element)
            {
                if (!this.owner._resultPairs.TryGetValue(element.Symbol.Name, out QuoteSnapshot local))
                {
                    return;
                }

                if (local == null)
                {
                    return;
                }

                if (!(local.OpenInterest > Double.Epsilon))
                {
                    return;
                }

                // Counted before the curve update, so Bottom includes elements even if the curve
                // is missing.
                Interlocked.Increment(ref this.owner._elements.Bottom);

                // Call strikes go into the put-named map, which GenerateTheoreticalSurfaces passes
                // to curveCall, matching the pairing used for the volatility maps.
                var openInterestCurve = element.Series == OptionSeries.CALL ? this.putOpenInterest : this.callOpenInterest;
                if (openInterestCurve != null)
                {
                    openInterestCurve.AddOrUpdate(element.Strike, local.OpenInterest, (k, v) => local.OpenInterest);
                }

                // Stored as float on the element; ComputeOptionValuationContainer reads this back
                // when a snapshot has no open interest.
                element.OpenInterest = (float)local.OpenInterest;

                if (this.settings.NotificationCallback != null)
                {
                    this.settings.NotificationCallback($"{element.Series} {element.Strike.ToString(CultureInfo.InvariantCulture)} {element.Expiry} OI:{local.OpenInterest.ToString("N8", CultureInfo.InvariantCulture)}", this.owner.TotalElements, this.owner.CompletedElements, this.owner.ValidOpenInterestElements);    
                }                
            }

            /// <summary>
            /// Computes implied volatility for one valid element from its quote's mid, using
            /// settings.CurrentLastPrice as the underlying price. Values from 0.4 to 500 inclusive
            /// are added to the moneyness and strike curves; every other result only triggers a
            /// notice. The parity spot computed earlier feeds only the implied dividend, not this
            /// calculation.
            /// </summary>
            internal void CalculateElementGreeks(int ulLoopIndex, ParallelLoopState loopState)
            {
                try
                {
                    var element = this.validElementList[ulLoopIndex];
                    if (element == null)
                    {
                        return;
                    }

                    if (element.Symbol == null)
                    {
                        return;
                    }

                    if (!this.owner._resultPairs.TryGetValue(element.Symbol.Name, out QuoteSnapshot cardinalResult))
                    {
                        return;
                    }

                    if (cardinalResult == null)
                    {
                        return;
                    }

                    // Elements without a positive mid are neither priced nor written to the
                    // database.
                    var mid = cardinalResult.GetMidPrice();
                    if (mid > Double.Epsilon)
                    {
                        // On the saving path this call also inserts the element's row, whether or
                        // not its volatility is accepted below.
                        var impliedVolatility = TheoreticalParametricAcquisition.ComputeOptionValuationContainer(mid, element, this.settings.CurrentLastPrice, cardinalResult, this.dividends, this.openInterestStatement, this.owner._elements.Payload, this.settings.BaseVolatility, this.settings.UnderlyingRiskFreeRate, this.settings.UnderlyingForeignRiskFreeRate);

                        // Moneyness as percent distance from the last price. For example strike
                        // 110 with last 100 gives 10, and strike 95 gives −5.
                        var strikePercentage = (element.Strike / this.settings.CurrentLastPrice) * 100.0 - 100.0;

                        // Results outside 0.4 to 500, including the 0 returned when pricing fails,
                        // add no curve points.
                        if (impliedVolatility <= 500.0 && impliedVolatility >= 0.4)
                        {
                            // Volatility relative to the base volatility the constructor checked
                            // to be positive. For example 30 with a base of 25 gives 1.2.
                            var effectiveIv = impliedVolatility / this.settings.BaseVolatility;

                            try
                            {
                                // Calls go into the put-named maps and puts into the call-named
                                // ones. A later element with the same key replaces the earlier
                                // value.
                                var moneynessCurve = element.Series == OptionSeries.CALL ? this.putMoneynessCurve : this.callMoneynessCurve;
                                if (moneynessCurve != null)
                                {
                                    moneynessCurve.AddOrUpdate(strikePercentage, effectiveIv, (k, v) => effectiveIv);
                                }

                                var strikeCurve = element.Series == OptionSeries.CALL ? this.putStrikeCurve : this.callStrikeCurve;
                                if (strikeCurve != null)
                                {
                                    strikeCurve.AddOrUpdate(element.Strike, impliedVolatility, (k, v) => impliedVolatility);
                                }
                            }
                            catch (Exception x)
                            {
                                zalneBex.Logger.Iceberg.Error(x);
                            }

                            // Counted after the curve updates even if they threw, since that
                            // exception is caught just above.
                            Interlocked.Increment(ref this.owner._elements.Right);

                            #region Additional notification

                            if (!this.useOpenInterest && this.settings.NotificationCallback != null)
                            {
                                this.settings.NotificationCallback($"{element.Series} {element.Strike.ToString(CultureInfo.InvariantCulture)} {element.Expiry} MID@{mid.ToString("N8", CultureInfo.InvariantCulture)} IV@{impliedVolatility.ToString("N8", CultureInfo.InvariantCulture)}", this.owner.TotalElements, this.owner.CompletedElements, this.owner.ValidElements);
                            }

                            #endregion
                        }
                        else
                        {
                            if (!this.useOpenInterest && this.settings.NotificationCallback != null)
                            {
                                this.settings.NotificationCallback($"{element.Series} {element.Strike.ToString(CultureInfo.InvariantCulture)} {element.Expiry} IV@{impliedVolatility.ToString("N8", CultureInfo.InvariantCulture)}", this.owner.TotalElements, this.owner.CompletedElements, this.owner.ValidElements);
                            }                            
                        }
                    }                                              
                    else
                    {                        
                        if (!this.useOpenInterest && this.settings.NotificationCallback != null)
                        {
                            this.settings.NotificationCallback($"{element.Series.ToString()} {element.Strike.ToString(CultureInfo.InvariantCulture)} {element.Expiry}", this.owner.TotalElements, this.owner.CompletedElements, this.owner.ValidElements);
                        }                        
                    }
                }
                catch (Exception x)
                {
                    zalneBex.Logger.Iceberg.Error(x);
                }
            }
        }

        #endregion
    }
}
