/*
 * Turns broker instrument records into SymbolSelection objects and caches both. GetSymbolSelection
 * first tries the symbolSelections cache keyed by instrument id, then falls back to
 * FindInstrument. FindInstrument reads InstrumentCache and otherwise sends one request per id,
 * deserializes the JSON reply and caches the instruments it reads. BuildSymbolSelection fills a
 * selection from an instrument, adding category, market, timezone, derivative fields and tick
 * steps, and stores it in symbolSelections so later calls for the same id can take the cached
 * path. Account-specific broker order parameters are attached by GetSymbolSelection after the
 * selection is obtained, not inside BuildSymbolSelection.
 */
using zalneBex;
using DataFeed;
using Newtonsoft.Json;
using SymbolManagerConnector;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using OrderEntry;
using TelvaLio.Resources;

namespace TelvaLio
{
    /// <summary>
    /// Implementation of the IDataFeed interface for TelvaLio data.
    /// </summary>
    public partial class BririRio : IDataFeed
    {
        /// <summary>
        /// Converts an InstrumentModel to a SymbolSelection object.
        /// </summary>
        /// <param name="instrument">The instrument model.</param>
        /// <param name="exchange">The exchange name.</param>
        /// <returns>A SymbolSelection populated with instrument details.</returns>
        internal static SymbolSelection BuildSymbolSelection(InstrumentModel instrument, string exchange)
        {
            // A null instrument yields null, so a failed FindInstrument passed straight in gives
            // null as well.
            if (instrument == null)
            {
                return null;
            }

            SymbolSelection symbolSelection;
            // An id not yet in symbolSelections leaves symbolSelection null before the check below
            // decides whether an existing entry is returned as is.
            if (!symbolSelections.TryGetValue(instrument.id, out symbolSelection))
            {
                symbolSelection = null;
            }
            if (StringDecoder.SelectionsDiffer(symbolSelection, null, 326, 322))
            {
                return symbolSelection;
            }

            string currencySymbol = null;
            // When the currency lookup fails the currency symbol becomes an empty string rather
            // than staying null.
            if (!BririRioParametersPanel.TryGetCurrencySymbol(instrument.currency, ref currencySymbol, 'ɦ', 'Ȼ'))
            {
                currencySymbol = string.Empty;
            }

            SymbolSelection selection = new SymbolSelection();
            ChartOrderEditor.SetDescription(selection, instrument.name, 'ɬ', 632);
            selection.LocalSymbol = instrument.id;
            selection.Symbol = instrument.symbol;
            selection.DataFeed = BririRioParametersPanel.ResolveString(1, 997147250, 5);
            selection.Exchange = exchange;
            selection.ISIN = instrument.isincode;
            selection.SecurityType = instrument.type;
            // Point value and lot size start at 1.0; contractSize and the selectionCache values
            // further down can replace them.
            selection.PointValue = 1.0;
            selection.LotSize = 1.0;
            selection.Currency = instrument.currency;
            DialogHelpers.SetCurrencySymbol(selection, currencySymbol, 873, 777);
            symbolSelection = selection;

            // instrumentType is a lowered form of instrument.type and drives both the symbol
            // choice below and the AliasMap lookup.
            string instrumentType = GuardAttribute.ToLowerString(AssemblyResolverAttribute.PrepareTextValue(instrument.type, 536, 564), 44, 47);
            // When the comparison fails, Symbol is overwritten with the instrument id, so Symbol
            // and LocalSymbol then hold the same value.
            if (!AssemblyResolverAttribute.CompareStrings(instrumentType, AssemblyResolverAttribute.DecodeStringKeyed(0, '®', 197283465, exchange), 528, 577))
            {
                symbolSelection.Symbol = instrument.id;
            }

            string categoryName;
            if (!AliasMap.TryGetValue(instrumentType, out categoryName))
            {
                categoryName = AssemblyResolverAttribute.DecodeStringFromKey(exchange, 573626593, null, 3);
            }

            // Picks the first category whose ReferenceInstrumentClassification equals
            // categoryName; with no match FirstOrDefault gives the default key, and the check
            // below lifts any value under 1 to 1.
            symbolSelection.CategoryID = (from kvp in SymbolManagerConnector.Connection.categories
                                          where kvp.Value.ReferenceInstrumentClassification == categoryName
                                          select kvp.Key)
                .FirstOrDefault();
            if (symbolSelection.CategoryID < 1)
            {
                symbolSelection.CategoryID = 1;
            }

            // Market and timezone are set only when a market identification code is present and
            // symbolIndexes maps it to a non-negative id; otherwise MarketIDs and Timezone keep
            // their defaults.
            if (!GuardAttribute.IsEmptyText(instrument.marketIdentificationCode, 386, 'ǜ'))
            {
                int marketId;
                if (!symbolIndexes.TryGetValue(instrument.marketIdentificationCode, out marketId))
                {
                    // -1 marks an unknown market code so the non-negative check below skips it.
                    marketId = -1;
                }
                if (marketId >= 0)
                {
                    symbolSelection.MarketIDs = new List<int>
                    {
                        marketId
                    };
                    SymbolManagerConnector.MarketDescription marketDescription;
                    if (!SymbolManagerConnector.Connection.markets.TryGetValue(marketId, out marketDescription))
                    {
                        marketDescription = null;
                    }
                    // Timezone is copied only when the markets table has a description for the id.
                    if (marketDescription != null)
                    {
                        symbolSelection.Timezone = marketDescription.TimeZone;
                    }
                }
            }

            if (instrument.derivativesInfo != null)
            {
                if (!GuardAttribute.IsEmptyText(instrument.derivativesInfo.expirationDate, 648, '˖'))
                {
                    // strExpiry keeps the raw text even if parsing fails; Expiry is set only on a
                    // successful parse, with DateTime.MinValue standing for failure.
                    symbolSelection.strExpiry = instrument.derivativesInfo.expirationDate;
                    DateTime expiry = default(DateTime);
                    if (!AssemblyResolverAttribute.TryParseDate(instrument.derivativesInfo.expirationDate, ref expiry, 'ʥ', 767))
                    {
                        expiry = DateTime.MinValue;
                    }
                    if (expiry != DateTime.MinValue)
                    {
                        symbolSelection.Expiry = expiry;
                    }
                }

                // A missing contractSize or strike becomes 0 through GetValueOrDefault and is
                // applied only if CheckValidPrice accepts it; for example a contract size of 100
                // makes PointValue 100 instead of 1.0.
                double contractSize = instrument.derivativesInfo.contractSize.GetValueOrDefault();
                if (AssemblyResolverAttribute.CheckValidPrice(contractSize, 587, 'ɩ'))
                {
                    symbolSelection.PointValue = contractSize;
                }

                double strike = instrument.derivativesInfo.strike.GetValueOrDefault();
                if (AssemblyResolverAttribute.CheckValidPrice(strike, 998, 'τ'))
                {
                    symbolSelection.Strike = strike;
                }
            }

            if (instrument.tickSizeCollection != null
                && instrument.tickSizeCollection.tickSizes != null
                && instrument.tickSizeCollection.tickSizes.Length != 0)
            {
                // Steps are keyed by their from price and kept sorted, so steps from 0 size 0.01
                // and from 10 size 0.05 give 0→0.01 and 10→0.05. Entries lacking from or size are
                // dropped, and two steps with the same from make Add throw an ArgumentException.
                SortedDictionary<double, double> ticksMap = new SortedDictionary<double, double>();
                foreach (TickSizeStepModel step in instrument.tickSizeCollection.tickSizes)
                {
                    if (step == null || !step.from.HasValue || !step.size.HasValue)
                    {
                        continue;
                    }
                    ticksMap.Add(step.from.Value, step.size.Value);
                }
                symbolSelection.SetTicksMap(ticksMap);
            }

            SymbolSelection cachedSelection;
            // A matching selectionCache entry overrides PointValue and LotSize, including a value
            // just taken from contractSize.
            if (selectionCache != null && selectionCache.TryGetValue(symbolSelection.Identifier, out cachedSelection))
            {
                symbolSelection.PointValue = cachedSelection.PointValue;
                symbolSelection.LotSize = cachedSelection.LotSize;
            }

            // The new selection replaces any entry already stored for this id.
            symbolSelections.AddOrUpdate(instrument.id, symbolSelection, (string key, SymbolSelection existing) => symbolSelection);
            return symbolSelection;
        }

        /// <summary>
        /// Returns the symbol selection for an instrument, with the order
        /// parameters of the given account attached.
        /// </summary>
        internal SymbolSelection GetSymbolSelection(string instrumentId, string accountId)
        {
            // An empty id returns null before any cache or account lookup.
            if (GuardAttribute.IsEmptyText(instrumentId, 873, '̷'))
            {
                return null;
            }

            BrokerOrderParameters parameters;
            // An account with no entry leaves parameters null, so no broker order parameters are
            // attached.
            if (!OrderParameters.TryGetValue(accountId, out parameters))
            {
                parameters = null;
            }

            SymbolSelection cached;
            if (!symbolSelections.TryGetValue(instrumentId, out cached))
            {
                cached = null;
            }
            // When the cached entry passes the check, parameters go onto the object returned by
            // CreateSymbolSelectionCopy rather than onto the cached entry.
            if (StringDecoder.SelectionsDiffer(cached, null, 81, 85))
            {
                SymbolSelection copy = DialogHelpers.CreateSymbolSelectionCopy(cached, 578, 537);
                if (StringDecoder.BrokerParamsEqual(parameters, null, 'Ì', 'ú'))
                {
                    copy.BrokerOrderParameters = parameters;
                }
                return copy;
            }

            // Otherwise the instrument is fetched; BuildSymbolSelection stores the selection it
            // builds with an empty exchange, and the parameters are then assigned to that same
            // stored object.
            InstrumentModel instrument = FindInstrument(instrumentId, accountId);
            if (instrument == null)
            {
                return null;
            }

            SymbolSelection selection = BuildSymbolSelection(instrument, string.Empty);
            if (parameters != null)
            {
                selection.BrokerOrderParameters = parameters;
            }
            return selection;
        }

        /// <summary>
        /// Looks up an instrument in the cache and, the first time it is
        /// missing, requests it from the broker.
        /// </summary>
        internal InstrumentModel FindInstrument(string instrumentId, string accountId)
        {
            InstrumentModel instrument;
            if (!InstrumentCache.TryGetValue(instrumentId, out instrument))
            {
                instrument = null;
            }
            if (instrument != null)
            {
                return instrument;
            }

            // An id already in ActiveAccountNames has been requested before, so a cache miss for
            // it returns null without sending another request.
            if (ActiveAccountNames.Contains(instrumentId))
            {
                return null;
            }
            // The id is marked before the request, so even a failed or empty reply stops repeated
            // requests for it.
            ActiveAccountNames.Add(instrumentId);

            // The request path is formatted from two decoded strings plus the instrument id and
            // account id.
            string requestPath = AssemblyResolverAttribute.FormatText<object, object, object, string>(
                AssemblyResolverAttribute.DecodeStringFromKey(accountId, 573626520, null, 2),
                AssemblyResolverAttribute.DecodeStringFromKey(null, 573628167, null, 0),
                instrumentId,
                accountId,
                'Ƅ',
                437);

            string response = SendWithDefaults(requestPath);
            // An empty reply returns null without attempting deserialization.
            if (GuardAttribute.IsEmptyText(response, 342, 'Ĉ'))
            {
                return null;
            }

            try
            {
                InstrumentsResponseModel responseModel = null;
                // A deserialization error is logged and leaves responseModel null, which the check
                // below turns into a null return.
                try
                {
                    responseModel = JsonConvert.DeserializeObject<InstrumentsResponseModel>(response);
                }
                catch (Exception exception)
                {
                    responseModel = null;
                    BririRioParametersPanel.LogError(OrderEntryPanel.GetLogger(832, '̔'), exception, 'τ', 1022);
                }

                // A missing model, collection or instrument array, or an empty array, returns
                // null.
                if (responseModel == null
                    || responseModel.instrumentsCollection == null
                    || responseModel.instrumentsCollection.instruments == null
                    || responseModel.instrumentsCollection.instruments.Length < 1)
                {
                    return null;
                }

                foreach (InstrumentModel model in responseModel.instrumentsCollection.instruments)
                {
                    if (model == null)
                    {
                        continue;
                    }
                    // Every non-null model read from the reply is cached under its own id, not
                    // only the requested one; the update lambda returns the stored value, so an
                    // instrument already cached keeps its earlier record.
                    InstrumentCache.AddOrUpdate(model.id, model, (string key, InstrumentModel value) => value);
                    // The loop returns the first model for which CompareStrings against
                    // instrumentId returns false; models after it in the array are not cached.
                    if (!AssemblyResolverAttribute.CompareStrings(model.id, instrumentId, 325, 276))
                    {
                        return model;
                    }
                }
                // Null when no model in the reply was selected.
                return null;
            }
            catch (Exception exception)
            {
                // Failures while caching or comparing are logged here and also produce null.
                Logger.DFRalvezo.Error(exception);
                return null;
            }
        }
    }
}
