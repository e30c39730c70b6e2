/*
 * Turns one deserialized instrument-search result into a SymbolSelection and fills such selections
 * with instrument details and trading sessions. GetSymbol builds the selection from the JSON
 * fields, applies any details already in InstrumentCache2, and picks sessions from the owner's
 * exchange list or a 24-hour fallback. GetDetailedSymbolsInfo collects the selections that lack
 * details, pages through one REST request on a background task, and stores each returned item in
 * InstrumentCache2. A continuation then applies the cached details to the selections and always
 * invokes the completion callback. ApplyDetailedSymbolsInfoToSingleSymbol marks a selection as
 * done by setting its Tag, and both entry points check that Tag to avoid applying details twice.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using RestSharp;

// for conversion to DataFeed formatted description
using DataFeed;

using SymbolManagerConnector;

using zalneBex;

using App.Streaming;

namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;
    /// <summary>
    /// One result of an instrument search.
    /// Converts to a SymbolSelection, including trading session hours.
    /// </summary>
    internal sealed partial class SearchInstrumentsDescription
    {
        /// <summary>
        /// Read from the enum name as a string; absent or null leaves it null, and GetSymbol
        /// returns null in that case because SecurityType is built from it.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(PropertyName = "AssetType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AssetType? AssetType { get; set; }

        [JsonProperty(PropertyName = "CanParticipateInMultiLegOrder", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? CanParticipateInMultiLegOrder { get; set; }

        [JsonProperty(PropertyName = "CurrencyCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CurrencyCode { get; set; }

        [JsonProperty(PropertyName = "Description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(PropertyName = "DisplayHint", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DisplayHintType? DisplayHint { get; set; }

        [JsonProperty(PropertyName = "ExchangeCountry", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExchangeCountry { get; set; }

        [JsonProperty(PropertyName = "ExchangeId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExchangeID { get; set; }

        [JsonProperty(PropertyName = "ExchangeName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExchangeName { get; set; }

        [JsonProperty(PropertyName = "GroupId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? GroupID { get; set; }

        /// <summary>
        /// Becomes LocalSymbol as its decimal string; together with the asset type it forms the
        /// InstrumentCache2 key, so GetSymbol returns null when it is missing.
        /// </summary>
        [JsonProperty(PropertyName = "Identifier", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? Identifier { get; set; }

        [JsonProperty(PropertyName = "IsKeyworkMatch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsKeywordMatch { get; set; }

        [JsonProperty(PropertyName = "PrimaryListing", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? PrimaryListing { get; set; }

        [JsonProperty(PropertyName = "SummaryType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public EntityType? SummaryType { get; set; }

        [JsonProperty(PropertyName = "Symbol", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Symbol { get; set; }

        /// <summary>
        /// Each array element is converted from its string name by StringEnumConverter, not the
        /// array as a whole.
        /// </summary>
        [JsonProperty(PropertyName = "TradableAs", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(StringEnumConverter))]
        public AssetType[] TradableAs { get; set; }

        public SearchInstrumentsDescription()
        {
            // Every property starts as null so that fields absent from the JSON stay null;
            // NullValueHandling.Ignore keeps an explicit JSON null from being assigned.
            this.AssetType = null;
            this.CanParticipateInMultiLegOrder = null;
            this.Description = this.CurrencyCode = null;
            this.DisplayHint = null;
            this.ExchangeName = this.ExchangeID = this.ExchangeCountry = null;
            this.Identifier = this.GroupID = null;
            this.IsKeywordMatch = null;
            this.PrimaryListing = null;
            this.SummaryType = null;
            this.Symbol = null;
            this.TradableAs = null;
        }

        /// <summary>
        /// Converts a search result to a new SymbolSelection, filling in security type, local symbol, symbol, currency and exchanges.
        /// Also fills in category ID and exchange sessions.
        /// </summary>
        /// <returns>A new SymbolSelection with the data from this instance.</returns>
        public SymbolSelection GetSymbol(SaxoBank owner, AccountDetails account)
        {
            if (this.AssetType == null)
            { return null; }

            if (this.Identifier == null)
            { return null; }

            // The currencies dictionary is searched by name; when no entry matches, FirstOrDefault
            // yields a default pair, so currencyID becomes 0.
            int currencyID = SymbolManagerConnector.Connection.currencies.
                FirstOrDefault((kvp) => kvp.Value.Name == this.CurrencyCode).
                Key;

            SymbolSelection symbol = new SymbolSelection()
            {
                DataFeed = SaxoBank.DataFeedName,
                SecurityType = this.AssetType.Value.ToString(),
                LocalSymbol = this.Identifier.Value.ToString(),
                Symbol = this.Symbol,
                CurrencyID = currencyID,
                Currency = this.CurrencyCode,
                Name = this.Description,
                Exchange = this.ExchangeName,
                PrimaryExchange = this.ExchangeID,
            };

            // Uses the same SecurityType plus LocalSymbol key that GetDetailedSymbolsInfo checks,
            // so details fetched earlier for this instrument are applied right away.
            InstrumentDetails details = InstrumentCache2.GetInstrumentDetails(InstrumentKey.GetKey(symbol.SecurityType, symbol.LocalSymbol));
            if (details != null)
            {
                ApplyDetailedSymbolsInfoToSingleSymbol(symbol, details);
            }

            // FX spot instruments always get round-the-clock sessions and never look up an
            // exchange.
            if (this.AssetType != null && this.AssetType.Value == global::SaxoBank.AssetType.FxSpot)
            {
                Set24HoursTradingSessions(symbol);
            }
            else
            {
                symbol.ExchangeSessions = GetExchangeSessionsFromExchangeID(this.ExchangeID, owner);
            }

            // GetExchangeSessionsFromExchangeID returns null instead of an empty collection, but
            // the empty checks also catch any other empty result, so a selection never leaves this
            // method without sessions.
            if (symbol.ExchangeSessions == null
                || symbol.ExchangeSessions.Sessions == null
                || symbol.ExchangeSessions.Sessions.Count < 1)
            {
                Set24HoursTradingSessions(symbol);
            }

            // A result of -1 means no category, and CategoryID then keeps whatever value
            // SymbolSelection gave it.
            int category = GetCategoryFromAssetType(this.AssetType);
            if (category >= 0)
            {
                symbol.CategoryID = category;
            }

            if (account != null)
            {
                symbol.BrokerOrderParameters = account.GetBrokerOrderParameters();
            }

            return symbol;
        }

        /// <summary>
        /// Requests the details of all given symbols that have none yet, stores them in the instrument cache
        /// and applies them to the symbols.
        /// </summary>
        /// <param name="multipleSelection">Symbols of which to ask for details.</param>
        /// <param name="owner">The connection whose REST client is used.</param>
        /// <param name="account">The account whose key is sent with the request.</param>
        /// <param name="actOnComplete">Invoked when the request has finished or none was needed.</param>
        /// <param name="ctsCancel">Stops paging and waiting when cancelled.</param>
        public static void GetDetailedSymbolsInfo(
          List<SymbolSelection> multipleSelection,
          SaxoBank owner,
          AccountDetails account,
          Action actOnComplete,
          System.Threading.CancellationTokenSource ctsCancel)
        {
            // Invalid input still invokes the callback, synchronously on the caller's thread, so
            // callers can rely on it running exactly once.
            if (multipleSelection == null
                || multipleSelection.Count < 1
                || owner == null
                || owner.restClient == null
                || account == null)
            {
                if (actOnComplete != null)
                { actOnComplete(); }

                return;
            }

            // Asset types and identifiers are collected into two separate sets, so duplicates are
            // dropped and the request sends each list once without pairing them.
            HashSet<string> assetTypesHash = new HashSet<string>();
            HashSet<string> identifiersHash = new HashSet<string>();

            foreach (SymbolSelection v in multipleSelection)
            {
                if (v == null)
                { continue; }

                if (string.IsNullOrEmpty(v.SecurityType))
                { continue; }

                if (string.IsNullOrEmpty(v.LocalSymbol))
                { continue; }

                // A non-null Tag means ApplyDetailedSymbolsInfoToSingleSymbol already set details
                // on this selection.
                if (v.Tag != null)
                { continue; }

                if (InstrumentCache2.ContainsInstrument(InstrumentKey.GetKey(v.SecurityType, v.LocalSymbol)))
                { continue; }

                assetTypesHash.Add(v.SecurityType);
                identifiersHash.Add(v.LocalSymbol);
            }

            // Both sets are filled together, so either being empty means every selection was
            // skipped.
            if (assetTypesHash.Count < 1 || identifiersHash.Count < 1)
            {
                // no requests necessary
                if (actOnComplete != null)
                { actOnComplete(); }

                return;
            }

            // Joined as comma lists, e.g. {"Stock","FxSpot"} gives "Stock,FxSpot".
            string assetTypes = string.Join(",", assetTypesHash);
            string ids = string.Join(",", identifiersHash);
            // Filled only by the request task and read only by its continuation, which starts
            // after that task has finished, so the two never touch it at the same time.
            List<InstrumentDetails> details = new List<InstrumentDetails>();

            // The method returns as soon as the task is queued; results arrive later through the
            // continuation and actOnComplete.
            Task.Run
            (
                () =>
                {
                    try
                    {
                        // An empty url marks the first page; later pages use the NextURL from the
                        // previous response.
                        string url = string.Empty;

                        // Each pass either fetches one page or waits out a throttle and retries
                        // the same page.
                        while (true)
                        {
                            // Returning here still lets the continuation run, so details gathered
                            // from earlier pages are stored and applied.
                            if (ctsCancel != null && ctsCancel.IsCancellationRequested)
                            { return; }

                            RestRequest request = null;

                            if (string.IsNullOrEmpty(url))
                            {
                                // Only the first page carries the query parameters; later requests
                                // use NextURL as given.
                                request = new RestRequest(typeof(PositionOptionsData).ToString(), Method.GET);
                                request.AddQueryParameter("assetTypes", assetTypes);
                                request.AddQueryParameter("identifiers", ids);
                                request.AddQueryParameter("param", "value");
                                request.AddQueryParameter("accountKey", account.AccountKey);
                            }
                            else
                            {
                                request = new RestRequest(url, Method.GET);
                            }

                            // Execute is synchronous, which blocks this thread-pool thread but not
                            // the caller.
                            IRestResponse httpResponse = owner.restClient.Execute(request);

                            // On HTTP 429 the url is left unchanged, so the continue below retries
                            // the same page after the wait.
                            if (httpResponse.StatusCode == (System.Net.HttpStatusCode)429)
                            {
                                int waitSeconds = 0;

                                // The first header with either throttle name decides the wait; its
                                // value may be a string or a boxed int, and a failed cast or parse
                                // yields 0.
                                foreach (Parameter p in httpResponse.Headers)
                                {
                                    if (p == null)
                                    { continue; }

                                    if (p.Name == "X-RequestThrottleLimit" || p.Name == "X-RequestThrottleLimitReset")
                                    {
                                        try
                                        {
                                            string value = p.Value as string;
                                            if (value == null)
                                            {
                                                waitSeconds = (int)p.Value;
                                            }
                                            else if (int.TryParse(value, out waitSeconds) == false)
                                            {
                                                waitSeconds = 0;
                                            }
                                        }
                                        catch
                                        { waitSeconds = 0; }

                                        break;
                                    }
                                }

                                // A missing or unusable header falls back to a 5-second wait.
                                if (waitSeconds == 0)
                                { waitSeconds = 5; }

                                // The wait is split into 100 ms steps so cancellation is seen
                                // quickly; e.g. 5 seconds gives 50 steps of 100 ms.
                                int waits = waitSeconds * 10;
                                for (int i = 0; i < waits; i++)
                                {
                                    if (ctsCancel != null && ctsCancel.IsCancellationRequested)
                                    { break; }

                                    Task.Delay(100).Wait();
                                }

                                continue;
                            }

                            // Any other non-OK status ends paging, but pages already added to
                            // details are still applied by the continuation.
                            if (httpResponse.StatusCode != System.Net.HttpStatusCode.OK)
                            {
                                Logger.DFSaxo.ErrorFormat("Instrument details request failed. Asset types: {0}, identifiers: {1}, status: {2}, error: {3}", assetTypes, ids, httpResponse.StatusCode.ToString(), httpResponse.ErrorMessage);

                                return;
                            }

                            GetInstrumentsDetailsResponse instrumentsDetails = JsonConvert.DeserializeObject<GetInstrumentsDetailsResponse>(httpResponse.Content);

                            if (instrumentsDetails == null)
                            {
                                Logger.DFSaxo.ErrorFormat("Instrument details response could not be read: {0}", httpResponse.Content);

                                return;
                            }

                            if (instrumentsDetails.Data != null && instrumentsDetails.Data.Length != 0)
                            {
                                details.AddRange(instrumentsDetails.Data);
                            }

                            // there may be any number of pages
                            if (string.IsNullOrEmpty(instrumentsDetails.NextURL))
                            { return; }

                            url = instrumentsDetails.NextURL;
                        }
                    }
                    catch (Exception exc)
                    {
                        // Exceptions are logged only; the continuation below runs whether this
                        // task completed, returned early or faulted.
                        Logger.DFSaxo.Error(exc);
                    }
                }
            ).ContinueWith
            (
                (t) =>
                {
                    try
                    {
                        // No details means nothing to store or apply, but the finally block still
                        // invokes the callback.
                        if (details == null || details.Count < 1)
                        { return; }

                        if (multipleSelection == null || multipleSelection.Count < 1)
                        { return; }

                        // Every returned item is cached under its own key, including items for
                        // selections that were never asked about.
                        foreach (InstrumentDetails item in details)
                        {
                            if (item == null)
                            { continue; }

                            string k = item.GetKey();

                            if (string.IsNullOrEmpty(k) == false)
                            {
                                InstrumentCache2.StoreDetails(k, item);
                            }
                        }

                        // All selections are revisited, including those skipped earlier because
                        // they were already cached; selections that already have a Tag are left
                        // alone inside the apply method.
                        foreach (SymbolSelection symbol in multipleSelection)
                        {
                            if (symbol == null)
                            { continue; }

                            if (string.IsNullOrEmpty(symbol.SecurityType))
                            { continue; }

                            if (string.IsNullOrEmpty(symbol.LocalSymbol))
                            { continue; }

                            // Only details whose cache key matches the selection's SecurityType
                            // and LocalSymbol are applied; others stay cached for later GetSymbol
                            // calls.
                            InstrumentDetails det = InstrumentCache2.GetInstrumentDetails(InstrumentKey.GetKey(symbol.SecurityType, symbol.LocalSymbol));

                            if (det == null)
                            { continue; }

                            ApplyDetailedSymbolsInfoToSingleSymbol(symbol, det);
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.DFSaxo.Error(exc);
                    }
                    finally
                    {
                        // The callback runs once on the continuation's thread-pool thread after
                        // success, error or cancellation.
                        if (actOnComplete != null)
                        { actOnComplete(); }
                    }
                }
            );
        }

        /// <summary>
        /// Copies tick sizes, price format, expiry, lot size and point value from details onto a
        /// selection, then records the details in Tag. Exceptions are logged, and a failure
        /// part-way leaves earlier fields set without setting Tag.
        /// </summary>
        public static void ApplyDetailedSymbolsInfoToSingleSymbol(SymbolSelection symbol, InstrumentDetails details)
        {
            try
            {
                if (symbol == null)
                { return; }

                if (details == null)
                { return; }

                // A non-null Tag makes repeat calls do nothing, so the first set of details
                // applied stays in place.
                if (symbol.Tag != null)
                { return; }

                bool hasTickScheme = false;

                // A full tick-size scheme takes priority over the single TickSize value.
                if (details.TickSizeScheme != null)
                {
                    SortedDictionary<double, double> map = details.TickSizeScheme.GetTickMap();
                    if (map != null)
                    {
                        symbol.SetTicksMap(map);
                        hasTickScheme = true;
                    }
                }

                // The fallback map has one entry at price 0, so one tick size applies to all
                // prices, e.g. {0: 0.01}.
                if (hasTickScheme == false && details.TickSize.HasValue)
                {
                    SortedDictionary<double, double> tickMap = new SortedDictionary<double, double>();
                    tickMap.Add(0d, (double)details.TickSize.Value);

                    symbol.SetTicksMap(tickMap);
                }

                // A missing format clears any earlier DisplayFormat instead of keeping it.
                if (details.Format != null)
                {
                    symbol.DisplayFormat = new PriceDisplayFormat(details.Format);
                }
                else
                {
                    symbol.DisplayFormat = null;
                }

                // Without an expiry date in details, Expiry keeps its earlier value.
                if (details.ExpiryDate.HasValue)
                {
                    symbol.Expiry = details.ExpiryDate.Value;
                }

                // Both values reset to 1 so the products and divisions below start from a known
                // base.
                symbol.PointValue = symbol.LotSize = 1d;

                if (details.LotSize.HasValue)
                {
                    symbol.LotSize = (double)details.LotSize.Value;
                }

                if (details.ContractSize.HasValue)
                {
                    // Lot size is multiplied by contract size, e.g. LotSize 10 and ContractSize
                    // 100 give 1000.
                    symbol.LotSize *= (double)details.ContractSize.Value;
                }

                if (details.PriceToContractFactor.HasValue)
                {
                    // Point value is divided by the combined lot size, e.g. factor 50 over LotSize
                    // 1000 gives 0.05; without a factor it stays 1.
                    symbol.PointValue = (double)details.PriceToContractFactor.Value / symbol.LotSize;
                }

                // Setting Tag marks the selection as done for GetDetailedSymbolsInfo and for later
                // calls to this method.
                symbol.Tag = details;
            }
            catch (Exception E)
            {
                Logger.DFSaxo.Error(E);
            }
        }

        /// <summary>
        /// Maps an asset type to a numeric category ID, or -1 for null, for unlisted types and for
        /// types mapped to no category. Several types share an ID, e.g. Stock, CfdOnStock and
        /// IpoOnStock all give 1, and the futures types give 5.
        /// </summary>
        public static int GetCategoryFromAssetType(AssetType? assetType)
        {
            if (assetType == null)
            { return -1; }

            switch (assetType.Value)
            {
                case global::SaxoBank.AssetType.Bond:
                    return 6;

                case global::SaxoBank.AssetType.CfdIndexOption:
                    return 4;

                case global::SaxoBank.AssetType.CfdOnCompanyWarrant:
                    return -1;

                case global::SaxoBank.AssetType.CfdOnFutures:
                    return 5;

                case global::SaxoBank.AssetType.CfdOnIndex:
                    return 3;

                case global::SaxoBank.AssetType.CfdOnStock:
                    return 1;

                case global::SaxoBank.AssetType.CompanyWarrant:
                    return -1;

                case global::SaxoBank.AssetType.ContractFutures:
                    return 5;

                case global::SaxoBank.AssetType.FuturesOption:
                    return 5;

                case global::SaxoBank.AssetType.FuturesStrategy:
                    return -1;

                case global::SaxoBank.AssetType.FxBinaryOption:
                    return 4;

                case global::SaxoBank.AssetType.FxForwards:
                    return -1;

                case global::SaxoBank.AssetType.FxKnockInOption:
                    return 4;

                case global::SaxoBank.AssetType.FxKnockOutOption:
                    return 4;

                case global::SaxoBank.AssetType.FxNoTouchOption:
                    return 4;

                case global::SaxoBank.AssetType.FxOneTouchOption:
                    return 4;

                case global::SaxoBank.AssetType.FxSpot:
                    return 2;

                case global::SaxoBank.AssetType.FxVanillaOption:
                    return 4;

                case global::SaxoBank.AssetType.GuaranteeNote:
                    return -1;

                case global::SaxoBank.AssetType.IpoOnStock:
                    return 1;

                case global::SaxoBank.AssetType.ManagedFund:
                    return 7;

                case global::SaxoBank.AssetType.MiniFuture:
                    return 5;

                case global::SaxoBank.AssetType.MutualFund:
                    return -1;

                case global::SaxoBank.AssetType.PortfolioNote:
                    return -1;

                case global::SaxoBank.AssetType.SrdOnStock:
                    return -1;

                case global::SaxoBank.AssetType.Stock:
                    return 1;

                case global::SaxoBank.AssetType.StockIndex:
                    return 3;

                case global::SaxoBank.AssetType.StockIndexOption:
                    return 4;

                case global::SaxoBank.AssetType.StockOption:
                    return 4;

                // Asset types with no case, including any added to the enum later, get -1.
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Returns a collection only when the exchange has at least one complete session in a
        /// trading state; every other case returns null, which makes GetSymbol fall back to 24-hour
        /// sessions.
        /// </summary>
        public static ExchangeSessionsCollection GetExchangeSessionsFromExchangeID(string exchangeID, SaxoBank owner)
        {
            if (owner == null)
            { return null; }

            if (owner.exchanges == null)
            { return null; }

            if (string.IsNullOrEmpty(exchangeID))
            { return null; }

            // Linear search for the first exchange with an exactly equal ID, so the match is
            // case-sensitive.
            ExchangeDescription desc = owner.exchanges.FirstOrDefault((v) => v.ExchangeID == exchangeID);
            if (desc == null)
            { return null; }

            if (desc.ExchangeSessions == null)
            { return null; }

            if (desc.ExchangeSessions.Length == 0)
            { return null; }

            ExchangeSessionsCollection sc = new ExchangeSessionsCollection();

            ExchangeSession[] sessions = desc.ExchangeSessions;
            for (int i = 0; i < sessions.Length; i++)
            {
                ExchangeSession session = sessions[i];
                // An entry missing its start, end or state cannot form a session, so it is dropped
                // rather than given default values.
                if (session == null)
                { continue; }

                if (session.StartTime == null)
                { continue; }

                if (session.EndTime == null)
                { continue; }

                if (session.State == null)
                { continue; }

                // Only these four states count as trading time; every other state adds no session.
                switch (session.State.Value)
                {
                    case ExchangeSessionState.Auction:
                    case ExchangeSessionState.AutomatedTrading:
                    case ExchangeSessionState.CallAuctionTrading:
                    case ExchangeSessionState.TradingAtLast:
                        sc.Sessions.Add(new DataFeed.ExchangeSession(session.StartTime.Value, session.EndTime.Value));
                        break;

                    default:
                        // Break, Closed, Halt, OpeningAuction, PitTrading, PostAutomatedTrading, PostTrading,
                        // PreAutomatedTrading, PreTrading, Suspended, Undefined
                        break;
                }
            }

            // Returning null instead of an empty collection keeps the no-sessions result the same
            // as the early returns above.
            if (sc.Sessions.Count > 0)
            { return sc; }

            return null;
        }

        /// <summary>
        /// Gives the selection two whole-day sessions, today and tomorrow, in local time.
        /// </summary>
        private static void Set24HoursTradingSessions(SymbolSelection symbol)
        {
            if (symbol == null)
            { return; }

            symbol.ExchangeSessions = new ExchangeSessionsCollection();

            // Today runs from 00:00:00 to 23:59:59 local time, one second before the next
            // midnight.
            DateTime today = DateTime.Now.Date, from = today, to = today.AddDays(1d).AddSeconds(-1d);

            symbol.ExchangeSessions.Sessions.Add(new DataFeed.ExchangeSession(from, to));
            // The second session is the same span moved one day later, e.g. tomorrow 00:00:00 to
            // 23:59:59.
            from = from.AddDays(1d);
            to = to.AddDays(1d);
            symbol.ExchangeSessions.Sessions.Add(new DataFeed.ExchangeSession(from, to));
        }
    }
}
