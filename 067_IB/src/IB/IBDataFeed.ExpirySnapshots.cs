/*
 * Collects the option expiries for one symbol selection by queuing an options-chain
 * contract-details request for the underlying and blocking until it completes. The returned chain
 * parts are filtered by trading class and exchange. Each accepted expiry date is mapped to a
 * local-time expiration and to a snapshot holding its trading class and, when usable, its
 * multiplier. Missing inputs, a failed wait or any exception all yield null.
 */
#region Imported Namespaces
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Web;
//
using zalneBex;
using beeUI;
using DataFeed;
using IB.Resources;
using IBApi;
using OrderEntry;
using Logger = zalneBex.Logger;
#endregion
namespace IB
{
    /// <summary>
    /// IBDataFeed helper methods.
    /// </summary>
    public partial class IBDataFeed
    {
        #region Private Methods
        /// <summary>
        /// Returns two dictionaries keyed by the expiry's date part: local expiration times and
        /// chain snapshots. An empty tradingClasses set admits every trading class.
        /// </summary>
        private Tuple<ConcurrentDictionary<DateTime, DateTime>, ConcurrentDictionary<DateTime, OptionChainSelectionSnapshot>> GetOptionsExpiriesFromSymbolContract(SymbolSelection selection, Contract underlyingContract, int contractID, HashSet<string> tradingClasses)
        {
            try
            {
                if (selection == null) return null;
                if (selection.OptionsData is null) return null;
                if (selection.OptionsData.IB_Symbol is null) return null;
                if (underlyingContract is null || tradingClasses is null) return null;
                // When neither exchange is set, this set stays empty and the exchange filter below
                // lets every chain part through.
                var exchanges = new HashSet<string>();
                if (!string.IsNullOrEmpty(selection.OptionsData.IB_Symbol.Exchange)) exchanges.Add(selection.OptionsData.IB_Symbol.Exchange);
                if (!string.IsNullOrEmpty(selection.OptionsData.IB_Symbol.PrimaryExchange)) exchanges.Add(selection.OptionsData.IB_Symbol.PrimaryExchange);
                List<int> marketIDs = null;
                if (selection.OptionsData.MarketIDs != null) marketIDs = selection.OptionsData.MarketIDs;
                // Falls back to the selection's own market IDs when the options data has none or
                // an empty list.
                if ((marketIDs?.Count ?? 0) == 0) marketIDs = selection.MarketIDs;
                ApplySymbolTransformations(selection.OptionsData.IB_Symbol);
                // This changes the selection's IB_Symbol in place, but after the exchanges set was
                // filled, so a SMART value still takes part in the exchange filter.
                if (selection.OptionsData.IB_Symbol.Exchange == "SMART") selection.OptionsData.IB_Symbol.Exchange = string.Empty;
                if (selection.OptionsData.IB_Symbol.PrimaryExchange == "SMART") selection.OptionsData.IB_Symbol.PrimaryExchange = string.Empty;
                var request = new ContractDetailsRequest
                {
                    Contract = underlyingContract,
                    UnderlyingContractId = contractID,
                    RequestType = ContractDetailsRequestType.OPTIONS_CHAIN_SIMPLE,
                    Timeout = ERROR_1100_AUTO_RECONNECT_INTERVAL,
                    TimeoutParallel = CHAIN_REQUEST_PARALLEL_TIMEOUT,
                };
                // The request is stored by its id and queued, and Wait blocks until it finishes; a
                // false result returns null.
                m_detailsRequests.TryAdd(request.RequestId, request);
                m_optionsChainRequests.Enqueue(request);
                if (!request.Wait()) return null;
                var localExpiryResult = new ConcurrentDictionary<DateTime, DateTime>();
                var localOptionsSet = new ConcurrentDictionary<DateTime, OptionChainSelectionSnapshot>();
                foreach (var chainPart in request.ChainParts)
                {
                    if (chainPart is null) continue;
                    foreach (string rawExpiry in chainPart.Expiries)
                    {
                        OptionChainSelectionSnapshot selected = null;
                        // Chain parts without a trading class are skipped, and parts without an
                        // exchange pass the exchange check.
                        if (string.IsNullOrEmpty(chainPart.TradingClass)) continue;
                        if (tradingClasses.Count > 0 && !tradingClasses.Contains(chainPart.TradingClass)) continue;
                        if (!string.IsNullOrEmpty(chainPart.Exchange) && exchanges.Count > 0 && !exchanges.Contains(chainPart.Exchange)) continue;
                        var expiry = DateFromString(rawExpiry, 1);
                        // DateTime.MinValue marks an expiry string that could not be parsed.
                        if (expiry == DateTime.MinValue) continue;
                        // The local expiration is computed once per date and reused, so two
                        // trading classes listing the same date share one lookup.
                        if (!localExpiryResult.TryGetValue(expiry.Date, out DateTime localExpiryDate))
                            localExpiryDate = SymbolManagerConnector.Connection.GetLocalTimeZoneExpirationDateTime(marketIDs, expiry);
                        localExpiryResult.AddOrUpdate(expiry.Date, localExpiryDate, (existing, @new) => @new);
                        selected = new OptionChainSelectionSnapshot(chainPart.TradingClass, localExpiryDate);
                        // Only a non-zero, non-NaN multiplier is stored; "100" sets 100, while "0"
                        // or an empty string leaves it unset.
                        if (!string.IsNullOrEmpty(chainPart.Multiplier)
                            && double.TryParse(chainPart.Multiplier, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out double multiplier)
                            && multiplier != 0
                            && !double.IsNaN(multiplier))
                            selected.SetExpiryValue(multiplier);
                        // A later chain part with the same date replaces the earlier snapshot, so
                        // only the last trading class seen for a date is kept.
                        localOptionsSet.AddOrUpdate(expiry.Date, selected, (date, existing) => selected);
                    }
                }
                return new Tuple<ConcurrentDictionary<DateTime, DateTime>, ConcurrentDictionary<DateTime, OptionChainSelectionSnapshot>>(localExpiryResult, localOptionsSet);
            }
            catch (Exception ex)
            {
                // Exceptions return null, just like missing input, so callers cannot tell the two
                // apart.
                Logger.DFIB.Error(ex);
                return null;
            }
        }
        #endregion
    }
}
