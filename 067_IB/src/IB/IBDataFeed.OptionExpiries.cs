/*
 * Builds the option expiry list for a selected symbol by queuing a simple options-chain contract
 * details request and blocking until it completes. The returned chain parts are filtered by
 * trading class and exchange. Each expiry string is parsed to a date, and each distinct date is
 * converted once to a local expiration time through the symbol manager connection. Every accepted
 * expiry yields a snapshot holding its trading class, its local expiration and, when it parses,
 * its multiplier.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Timers;

using System.Xml.XPath;
using IBApi;
using beeNetwork;
using zalneBex;
using beeSettings;
using DevComponents.DotNetBar.Controls;
using IB.Resources;
using System.Net.Http;
using Newtonsoft.Json;
using OrderEntry;
using TimeZoneConverter;

namespace IB
{
    public partial class IBDataFeed : DataFeed.IDataFeed, EWrapper
    {
        private void GetOptionsExpiriesFromSymbolContract(DataFeed.SymbolSelection selection, Contract underlyingContract, int contractID, HashSet<string> tradingClasses, out Dictionary<DateTime, DateTime> expiriesMap, out HashSet<OptionChainSelectionSnapshot> items)
        {
            // The outputs are created before any check, so every early return or caught exception
            // leaves the caller with non-null collections that are empty or partly filled.
            expiriesMap = new Dictionary<DateTime, DateTime>();
            items = new HashSet<OptionChainSelectionSnapshot>();

            try
            {
                if (selection == null)
                {
                    return;
                }

                if (selection.OptionsData == null)
                {
                    return;
                }

                if (selection.OptionsData.IB_Symbol == null)
                {
                    return;
                }

                if (underlyingContract == null)
                {
                    return;
                }

                if (tradingClasses == null)
                {
                    return;
                }

                // The exchanges are read before the symbol transformations and the blanking below,
                // so the filter uses the values as they were first given.
                var exchanges = new HashSet<string>();

                if (!string.IsNullOrEmpty(selection.OptionsData.IB_Symbol.Exchange))
                {
                    exchanges.Add(selection.OptionsData.IB_Symbol.Exchange);
                }

                if (!string.IsNullOrEmpty(selection.OptionsData.IB_Symbol.PrimaryExchange))
                {
                    exchanges.Add(selection.OptionsData.IB_Symbol.PrimaryExchange);
                }

                // When the options data has no market ids, those of the selection are used
                // instead. A present but empty list ends the call with empty results.
                var marketIds = selection.OptionsData.MarketIDs;
                if (marketIds == null)
                {
                    marketIds = selection.MarketIDs;
                }
                else if (marketIds.Count <= 0)
                {
                    return;
                }

                ApplySymbolTransformations(selection.OptionsData.IB_Symbol);

                // A matching exchange is blanked on the selection's own symbol object, so the
                // caller sees this change after the call returns.
                if (Local.ScrambleString("pSmCRpr", 3) == selection.OptionsData.IB_Symbol.Exchange)
                {
                    selection.OptionsData.IB_Symbol.Exchange = string.Empty;
                }

                if (Local.ScrambleString("pSmCRpr", 3) == selection.OptionsData.IB_Symbol.PrimaryExchange)
                {
                    selection.OptionsData.IB_Symbol.PrimaryExchange = string.Empty;
                }

                var detailsRequest = new ContractDetailsRequest
                {
                    Contract = underlyingContract,
                    UnderlyingContractId = contractID,
                    RequestType = ContractDetailsRequestType.OPTIONS_CHAIN_SIMPLE,
                    Timeout = ERROR_1100_AUTO_RECONNECT_INTERVAL,
                    TimeoutParallel = CHAIN_REQUEST_PARALLEL_TIMEOUT
                };

                // The request is registered under its id before it is queued, so it can be looked
                // up by id once it is taken from the queue.
                m_detailsRequests.TryAdd(detailsRequest.RequestId, detailsRequest);
                m_optionsChainRequests.Enqueue(detailsRequest);

                // If the wait fails, the method returns with both outputs still empty.
                if (!detailsRequest.Wait())
                {
                    return;
                }

                foreach (var part in detailsRequest.ChainParts)
                {
                    if (part == null)
                    {
                        continue;
                    }

                    foreach (var t in part.Expiries)
                    {
                        // Each filter applies only when the part has a value and the filter set is
                        // non-empty. For example, with trading classes {"SPXW"}, a part with class
                        // "SPX" is skipped, while a part with no class passes.
                        if (!string.IsNullOrEmpty(part.TradingClass) && (tradingClasses.Count > 0) && !tradingClasses.Contains(part.TradingClass))
                        {
                            continue;
                        }

                        if (!string.IsNullOrEmpty(part.Exchange) && (exchanges.Count > 0) && !exchanges.Contains(part.Exchange))
                        {
                            continue;
                        }

                        // An unparsable expiry comes back as DateTime.MinValue and is dropped.
                        var expirationMoment = DateFromString(t);
                        if (expirationMoment == DateTime.MinValue)
                        {
                            continue;
                        }

                        // if we already get this expiry
                        if (!expiriesMap.TryGetValue(expirationMoment.Date, out var exchangeExpiration))
                        {
                            //expiration time is same for all the exchanges and all the securities
                            exchangeExpiration = SymbolManagerConnector.Connection.GetLocalTimeZoneExpirationDateTime(marketIds, expirationMoment);
                            // The key is the calendar date, so a second part with the same date
                            // reuses this local expiration instead of asking the connection again.
                            expiriesMap.Add(expirationMoment.Date, exchangeExpiration);
                        }

                        var item = new OptionChainSelectionSnapshot(part.TradingClass, exchangeExpiration);

                        // The multiplier is parsed with the invariant culture. Infinite or NaN
                        // results are left unset, and the snapshot is still added.
                        if (!string.IsNullOrEmpty(part.Multiplier)
                            && double.TryParse(part.Multiplier, NumberStyles.Any, CultureInfo.InvariantCulture, out var m)
                            && !double.IsInfinity(m)
                            && !double.IsNaN(m))
                        {
                            item.SetExpiryValue(m);
                        }

                        items.Add(item);
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so the outputs keep whatever was added
                // before the failure.
                Logger.DFIB.Error(e);
            }
        }
    }
}
