/*
 * Builds an option chain for a selected derivative, either by reusing a cached chain file or by
 * downloading contract data over REST. A cached chain is used only when its first listed expiry
 * has not passed and the selection carries broker order parameters; those parameters are then
 * assigned to each cached element. Otherwise the instrument's related option roots come from its
 * details, or are rebuilt from instrumentsByAssetType by matching group ID. Each root's chain is
 * requested, retrying while the server answers 429, and every valid contract becomes an
 * OptionChainElement with a filled SymbolSelection. A non-empty result gets open interest loaded
 * and is saved to the cache path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RestSharp;
using DataFeed;
using SymbolManagerConnector;
using App.Streaming;

namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;
    public partial class SaxoBank : IDataFeed 
    {
        /// <summary>
        /// Returns null when a precondition fails, the security type maps to no asset type,
        /// LocalSymbol is not a long, instrument details are missing, or no option roots can be
        /// found. Otherwise it returns a chain that may be empty if no root yields usable
        /// contracts. Only the IGNORE_CACHE flag is checked here, and OnProgress and requestId are
        /// passed through to every progress report.
        /// </summary>
        public OptionChain GetOptionChain(SymbolSelection selection, OptionsChainDownloadFlags flags = 0, ChainDownloadProgressDelegate OnProgress = null, Guid? requestId = null)
        {
            // restClient and instrumentsByAssetType are fields shared with the rest of the partial
            // class; without either, neither the download nor the root lookup can run.
            if (selection == null || restClient == null || instrumentsByAssetType == null)
                return null;

            // This single timestamp drives both the cache freshness check and the filter that
            // drops expiries already in the past.
            DateTime now = Resources.SaxoBank.GetCurrentTime(615, 593);
            bool forceDownload = flags.HasFlag(OptionsChainDownloadFlags.IGNORE_CACHE);

            // The file name is formatted from the security type and local symbol, so each
            // instrument gets its own cache file; it is joined to the directory below.
            string cachedChainPath = string.Format(PayloadAttribute.DecodeString(null, 1173310260, 2), selection.SecurityType, selection.LocalSymbol);
            string cacheDirectory = Path.Combine(Resources.SaxoBank.GetPaperTradingMessage(71, 69), AppHelpers.ResolveText(null, 595812899, 6, null), NotBookedDetailPanel.DecodeString(null, 0, 8, 226538482));
            // CreateDirectory has no effect when the directory already exists, and it ensures
            // SaveToFile at the end has somewhere to write.
            Directory.CreateDirectory(cacheDirectory);
            cachedChainPath = Path.Combine(cacheDirectory, cachedChainPath);

            if (!forceDownload && File.Exists(cachedChainPath))
            {
                OptionChain optionChain = DocumentRecord.LoadOptionChain(cachedChainPath, 609, 'Ʌ');

                if (optionChain != null)
                {
                    List<DateTime> expiries = optionChain.GetAllTradingClassExpiries();
                    if (expiries != null && expiries.Count > 0)
                    {
                        // Only the first expiry returned is compared with today. If the selection
                        // has no BrokerOrderParameters the cached file is ignored and the chain is
                        // downloaded again.
                        if (expiries[0].Date >= now.Date && selection.BrokerOrderParameters != null)
                        {
                            var list = optionChain.GetElementsAsList();
                            if (list != null)
                            {
                                foreach (var element in list)
                                {
                                    if (element != null)
                                    {
                                        if (element.Symbol != null)
                                        {
                                            // Cached elements take their broker order parameters
                                            // from the current selection rather than from whatever
                                            // was stored in the file.
                                            element.Symbol.BrokerOrderParameters = MarginOverviewPanel.CopyBrokerParameters(selection.BrokerOrderParameters, '\u0093', 'Î');
                                        }
                                    }
                                }
                            }

                            Resources.SaxoBank.LogDebugMessage(ClientDetailsPanel.GetLogger(687, 'ʡ'), PayloadAttribute.DecodeString(null, 1173310209, 5), selection.SecurityType, selection.LocalSymbol, 'Ǉ', 506);
                            // Open interest is loaded on the cached path as well, so both cached
                            // and downloaded chains come back with it.
                            DocumentRecord.LoadOpenInterestData(selection, optionChain, 'Ǌ', 'ǰ');
                            return optionChain;
                        }
                    }
                }
            }

            // This first report uses a total of 1 because the number of option roots is not known
            // yet.
            if (OnProgress != null)
                OnProgress(0, 1, JsonRestSerializer.LookupCachedString(1039703290, null, 0), null, requestId);

            AssetType? assetType = ComboBoxHelper.GetAssetType(selection.SecurityType);
            if (!assetType.HasValue)
                return null; // is not a derivative

            long instrumentId;
            // LocalSymbol must hold the numeric instrument id; any non-numeric symbol ends the
            // lookup with null.
            if (!long.TryParse(selection.LocalSymbol, out instrumentId))
                return null;

            InstrumentDetails instrument = InstrumentCache2.FetchInstrumentDetails(assetType.Value, instrumentId, true, restClient);
            if (instrument == null)
                return null;

            //Get related roots
            if (instrument.RelatedOptionRootsEnhanced == null || instrument.RelatedOptionRootsEnhanced.Length < 1)
            {
                // The fallback needs TradableAs to know which option asset types to search for
                // members of the instrument's group.
                if (instrument.TradableAs == null || instrument.TradableAs.Length < 1)
                    return null;

                List<SearchInstrumentsDescription> assets;
                instrumentsByAssetType.TryGetValue(assetType.Value, out assets);
                if (assets == null)
                    return null;

                // Identifier is nullable, so the comparison is lifted and entries with no
                // Identifier never match.
                SearchInstrumentsDescription group = assets.FirstOrDefault(x => x.Identifier == instrumentId);
                if (group == null || group.TradableAs == null || group.TradableAs.Length < 1)
                    return null;

                // GroupID must be positive because roots are found below by equality with this
                // group's GroupID.
                if (!group.GroupID.HasValue || group.GroupID.Value < 1)
                    return null;

                List<RelatedOptionRoot> roots = new List<RelatedOptionRoot>();
                // Only the seven option-like asset types add roots. For example, an instrument
                // tradable as StockOption and Stock adds every StockOption instrument sharing its
                // GroupID with an Identifier of at least 1, while Stock falls to default.
                foreach (AssetType type in instrument.TradableAs)
                {
                    switch (type)
                    {
                        case AssetType.StockIndexOption:
                        case AssetType.StockOption:
                        case AssetType.FuturesOption:
                        case AssetType.FxVanillaOption:
                        case AssetType.CfdIndexOption:
                        case AssetType.FuturesStrategy:
                        case AssetType.SingleStockOption:

                            List<SearchInstrumentsDescription> groupMembers;
                            if (instrumentsByAssetType.TryGetValue(type, out groupMembers))
                            {
                                if (groupMembers != null)
                                {
                                    var currentRoot = groupMembers.Where(x => x.GroupID == group.GroupID);
                                    foreach (SearchInstrumentsDescription desc in currentRoot)
                                    {
                                        if (desc != null)
                                        {
                                            if (desc.Identifier.HasValue)
                                            {
                                                if (desc.Identifier.Value >= 1)
                                                {
                                                    roots.Add(new RelatedOptionRoot()
                                                    {
                                                        AssetType = type,
                                                        OptionRootID = desc.Identifier.Value
                                                    });
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            break;
                        default:
                            break; //skip
                    }
                }

                if (roots.Count < 1)
                    return null;

                // Storing the roots on the instrument lets the download loop below read
                // RelatedOptionRootsEnhanced the same way on both paths.
                instrument.RelatedOptionRootsEnhanced = roots.ToArray();
            }

            //Call API to retrieve actual option contract details
            OptionChain optionChainResult = new OptionChain();

            // The total counts null roots and roots without an id too, so progress can advance
            // past skipped roots.
            int totalCount = instrument.RelatedOptionRootsEnhanced.Length;
            if (OnProgress != null) OnProgress(0, totalCount, string.Empty, null, requestId);

            for (int optionRootIdx = 0; optionRootIdx < totalCount; optionRootIdx++)
            {
                var optionRoot = instrument.RelatedOptionRootsEnhanced[optionRootIdx];
                if (optionRoot == null)
                    continue;
                if (!optionRoot.OptionRootID.HasValue)
                    continue;

                // The request URL is formatted from the option root id and the underlying
                // instrument id.
                string url = string.Format(PayloadAttribute.DecodeString(null, 1173309686, 7), optionRoot.OptionRootID.Value, instrumentId);

                GetOptionsChainResponse chainResponseDeserialized = null;

                var request = new RestRequest(url, Method.GET);
                var response = restClient.Execute(request);

                // On each 429 the loop waits, builds a fresh request for the same URL and executes
                // it again until another status comes back.
                while (response.StatusCode == (HttpStatusCode)429)
                {
                    int numberOfSeconds = 0;

                    foreach (var header in response.Headers)
                    {
                        if (header == null)
                            continue;

                        // Only headers matching one of two names are read; the break after parsing
                        // means the first matching header decides the wait.
                        if (!string.Equals(header.Name, StreamingClient.DecodeString(null, typeof(InstrumentSearchWindow), 377742264, 4)) &&
                            !string.Equals(header.Name, AppHelpers.ResolveLabel(199653635, null, 5)))
                            continue;

                        // get number of seconds
                        try
                        {
                            // The header value may arrive as a string or as another object.
                            // Unparseable strings give 0, and a failed cast is caught and also
                            // gives 0.
                            if (header.Value is string headerValue)
                            {
                                if (!int.TryParse(headerValue, out numberOfSeconds))
                                    numberOfSeconds = 0;
                            }
                            else
                            {
                                numberOfSeconds = (int)header.Value;
                            }
                        }
                        catch
                        {
                            numberOfSeconds = 0;
                        }

                        break;
                    }

                    // A missing, unreadable or zero value falls back to 5 seconds. For example, a
                    // header value of "12" waits 12000 ms, while "abc" waits 5000 ms.
                    if (numberOfSeconds == 0)
                        numberOfSeconds = 5;   //retry after 5 seconds

                    // Wait() blocks the calling thread for the whole delay, so this method is
                    // synchronous end to end.
                    Task.Delay(numberOfSeconds * 1000).Wait();
                    request = new RestRequest(url, Method.GET);
                    response = restClient.Execute(request);
                }

                // Any final status other than OK, or content that fails to deserialize, leaves the
                // response null and the root is skipped by the next check.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    try
                    {
                        chainResponseDeserialized = JsonConvert.DeserializeObject<GetOptionsChainResponse>(response.Content);
                    }
                    catch
                    {
                        chainResponseDeserialized = null;
                    }
                }

                if (chainResponseDeserialized == null || chainResponseDeserialized.OptionSpace == null || chainResponseDeserialized.OptionSpace.Length < 1)
                    continue;

                if (!chainResponseDeserialized.AssetType.HasValue)
                    continue;

                // A root that names an asset type rejects responses of another type, while a root
                // without one accepts any type.
                if (optionRoot.AssetType.HasValue && chainResponseDeserialized.AssetType.Value != optionRoot.AssetType.Value)
                    continue;

                // Worked example: LotSize 1 and ContractSize 100 give lotFactor 100, and a
                // PriceToContractFactor of 100 then gives priceFactor 1. With LotSize absent,
                // lotFactor is simply ContractSize; with neither present it stays 1.
                double lotFactor = 1.0;
                double priceFactor = 1.0;

                if (chainResponseDeserialized.LotSize.HasValue)
                    lotFactor = (double)chainResponseDeserialized.LotSize.Value;

                if (chainResponseDeserialized.ContractSize.HasValue)
                    lotFactor *= (double)chainResponseDeserialized.ContractSize.Value;

                if (chainResponseDeserialized.PriceToContractFactor.HasValue)
                    priceFactor = (double)chainResponseDeserialized.PriceToContractFactor.Value / lotFactor;

                // FirstOrDefault on the currency dictionary yields a default pair when no name
                // matches, so an unknown currency code ends up as CurrencyID 0.
                var symbolCurrencyC = SymbolManagerConnector.Connection.currencies.Where(x => x.Value.Name == chainResponseDeserialized.CurrencyCode).FirstOrDefault();
                int symbolCurrencyID = symbolCurrencyC.Key;

                // The category is applied to each symbol only when it is zero or greater.
                int categoryID = SearchInstrumentsDescription.GetCategoryFromAssetType(chainResponseDeserialized.AssetType);

                string exchange =
                    chainResponseDeserialized.Exchange == null ? string.Empty : chainResponseDeserialized.Exchange.ExchangeID;

                var exchangeSessions =
                 SearchInstrumentsDescription.GetExchangeSessionsFromExchangeID(exchange, this);

                SortedDictionary<double, double> ticksMap = null;

                // A root-level tick size becomes a single-band map starting at price 0; it is used
                // only when an expiry has no tick size scheme of its own.
                if (chainResponseDeserialized.TickSize.HasValue)
                {
                    ticksMap = new SortedDictionary<double, double>{{0, (double)chainResponseDeserialized.TickSize.Value}};
                }

                foreach (ContractOptionEntry entry in chainResponseDeserialized.OptionSpace)
                {
                    if (entry == null)
                        continue;

                    if (!entry.Expiry.HasValue)
                        continue;

                    if (entry.SpecificOptions == null)
                        continue;

                    if (entry.SpecificOptions.Length < 1)
                        continue;

                    SortedDictionary<double, double> tickMap = null;

                    if (entry.TickSizeScheme != null)
                        tickMap = entry.TickSizeScheme.GetTickMap();

                    DateTime expiry = entry.Expiry.Value;
                    // The past-expiry filter uses the Expiry value before any LastTradeDate
                    // substitution below.
                    if (expiry.Date < now.Date)
                        continue;

                    // A LastTradeDate after 1970 replaces the expiry. An unspecified kind is
                    // treated as UTC before converting to local time, so the displayed expiry can
                    // shift by the local offset.
                    if (entry.LastTradeDate.HasValue && entry.LastTradeDate.Value.Year > 1970)
                    {
                        expiry = entry.LastTradeDate.Value;
                        if (expiry.Kind == DateTimeKind.Unspecified)
                            expiry = DateTime.SpecifyKind(expiry, DateTimeKind.Utc);

                        expiry = expiry.ToLocalTime();
                    }

                    // Progress is reported once per expiry and carries the root index, not a count
                    // of contracts.
                    OnProgress?.Invoke(optionRootIdx, totalCount, string.Format(JsonRestSerializer.LookupCachedString(1039702811, null, 1), expiry.ToString(JsonRestSerializer.LookupCachedString(1039703572, null, 0))), null, requestId);

                    for (int contractOptionElementIdx = 0; contractOptionElementIdx < entry.SpecificOptions.Length; contractOptionElementIdx++)
                    {
                        ContractOption chainItem = entry.SpecificOptions[contractOptionElementIdx];

                        if (chainItem == null)
                            continue;

                        // Contracts lacking put/call, strike or Uic, or marked PutCall.None, are
                        // skipped. Any remaining value other than Call is mapped to PUT.
                        if (!chainItem.PutOrCall.HasValue || !chainItem.Strike.HasValue)
                            continue;

                        if (chainItem.PutOrCall.Value == PutCall.None)
                            continue;

                        if (!chainItem.Uic.HasValue)
                            continue;

                        var element = new OptionChainElement()
                        {
                            Expiry = expiry,

                            Series = chainItem.PutOrCall.Value == PutCall.Call ? OptionSeries.CALL : OptionSeries.PUT,

                            Strike = (double)chainItem.Strike.Value
                        };

                        // The display name combines series, strike and the expiry formatted with a
                        // cached format string.
                        string name = string.Format(AppHelpers.ResolveText(null, 595815523, 3, null), element.Series.ToString(), element.Strike.ToString(), element.Expiry.ToString(JsonRestSerializer.LookupCachedString(1039703574, null, 2)));

                        // LocalSymbol is the contract's Uic, the same numeric form this method
                        // parses from LocalSymbol for the underlying.
                        SymbolSelection symbolElement = new SymbolSelection()
                        {
                            DataFeed = NotBookedDetailPanel.DecodeString(null, 7, 30, 226541014),

                            SecurityType = chainResponseDeserialized.AssetType.Value.ToString(),

                            LocalSymbol = chainItem.Uic.Value.ToString(),

                            Symbol = string.Format(DocumentRecord.DecodeString(151596773, null, 2), selection.Symbol, chainItem.Uic.Value.ToString()),

                            CurrencyID = symbolCurrencyID,
                            Currency = chainResponseDeserialized.CurrencyCode,

                            Name = name,

                            Exchange = chainResponseDeserialized.Exchange != null ? chainResponseDeserialized.Exchange.Name : string.Empty,
                            PrimaryExchange = exchange,

                            DisplayFormat = chainResponseDeserialized.Format
                        };

                        if (categoryID >= 0)
                            symbolElement.CategoryID = categoryID;

                        // LotSize and PointValue take the factors computed once per root, so every
                        // contract of a root shares them.
                        symbolElement.LotSize = lotFactor;
                        symbolElement.PointValue = priceFactor;
                        symbolElement.Expiry = expiry;

                        symbolElement.ExchangeSessions = exchangeSessions;

                        // Downloaded symbols use CreateCopyOrEmpty, whereas the cached path uses
                        // CopyBrokerParameters.
                        if (selection.BrokerOrderParameters != null)
                            symbolElement.BrokerOrderParameters = BrokerOrderParameters.CreateCopyOrEmpty(selection.BrokerOrderParameters);

                        // This replaces the Format assigned in the initializer, turning it into a
                        // display format built from the response's Format, or null when the
                        // response has none.
                        symbolElement.DisplayFormat = chainResponseDeserialized.Format != null ? new PriceDisplayFormat(chainResponseDeserialized.Format) : null;

                        // The per-expiry tick map takes precedence; the root-level single tick
                        // size is only the fallback.
                        if (tickMap != null)
                            symbolElement.SetTicksMap(tickMap);
                        else if (ticksMap != null)
                            symbolElement.SetTicksMap(ticksMap);

                        // A missing multi-leg flag in the response is treated as false.
                        symbolElement.CanBeUsedInMultiLeg = chainResponseDeserialized.CanParticipateInMultiLegOrder ?? false;

                        element.Symbol = symbolElement;

                        optionChainResult.Add(element);
                    }
                }
            }

            // Empty chains are neither enriched nor cached, so the next call downloads again. The
            // empty chain is still returned rather than null.
            if (optionChainResult.ExpiriesCount > 0)
            {
                OpenInterest.LoadOpenInterest(selection, optionChainResult);
                optionChainResult.SaveToFile(cachedChainPath);
            }

            return optionChainResult;
        }
    }
}
