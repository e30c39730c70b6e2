/*
 * Converts IB API Contract objects into SymbolSelection records and memoizes them.
 * GetSymbolSelectionFromContract first looks the contract id up in m_contractsMap, then searches
 * m_cacheContractsIDs for a cached key, rebuilds that contract and calls itself with caching off.
 * Otherwise it copies the contract fields, derives a name and a lot or point value by security
 * type, and resolves a currency id through GetCurrencyIDFromSymbol. Results for contracts with a
 * positive ConId go into the static m_contractsMap and m_cachedSymbols, which both methods share.
 */
using IBApi;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DataFeed;
using IB.Resources;
using SymbolManagerConnector;
using SD = System.Data;
using System.Security;

namespace IB
{
    #region DataTypes

    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        #region Contracts

        /// <summary>
        /// overrideContractID replaces c.ConId for the lookups and the returned ContractID, but the
        /// final caching step still keys on c.ConId; useCache false skips both cache lookups.
        /// </summary>
        private static SymbolSelection GetSymbolSelectionFromContract(Contract c, int? overrideContractID = null, bool useCache = true)
        {
            if (c == null) return null;

            SymbolSelection res = null;

            int contractId = overrideContractID ?? c.ConId;

            if (useCache)
            {
                // Ids of zero or less never hit the map, and a null entry found there falls
                // through to the reverse search below.
                if ((contractId > 0) && m_contractsMap.TryGetValue(contractId, out res))
                {
                    if (res != null)
                        return res;
                    res = null;
                }

                // Reverse lookup: a linear scan for string keys whose value equals the contract
                // id; only the first match is used.
                var coincidences = m_cacheContractsIDs
                    .Where(kvp => kvp.Value == contractId)
                    .Select(kvp => kvp.Key);

                var id = coincidences.FirstOrDefault();
                if (!string.IsNullOrEmpty(id))
                {
                    var ctr = GetContractFromContractsCacheData(id);
                    if (ctr != null)
                    {
                        // The rebuilt contract gets the requested id so the recursive call caches
                        // it under that id; passing false stops the recursion from re-entering
                        // this cache branch.
                        ctr.ConId = contractId;
                        res = GetSymbolSelectionFromContract(ctr, overrideContractID, false);
                        res.ContractID = contractId;
                        return res;
                    }
                }
            }

            // A Right equal to the none description is stored as an empty string.
            res = new SymbolSelection()
            {
                Symbol = c.Symbol,
                SecurityType = c.SecType,
                strExpiry = c.LastTradeDateOrContractMonth,
                Strike = c.Strike,
                Right = string.Equals(c.Right, IB.Resources.ResourceBatch.NoneDesc) ? string.Empty : c.Right,
                Multiplier = c.Multiplier,
                Exchange = c.Exchange != null ? c.Exchange : string.Empty,
                PrimaryExchange = c.PrimaryExch != null ? c.PrimaryExch : string.Empty,
                Currency = c.Currency,
                LocalSymbol = c.LocalSymbol,
                IncludeExpired = c.IncludeExpired,
                TradingClass = c.TradingClass,
                ContractID = contractId,
                DataFeed = IB.Resources.ResourceBatch.DataFeedName
            };

            double lotSize;
            // The multiplier is parsed with invariant culture, so "100" gives 100 and a null,
            // empty or non-numeric value gives 1.0.
            if (!Double.TryParse(c.Multiplier, NumberStyles.Any, CultureInfo.InvariantCulture, out lotSize))
            {
                lotSize = 1.0;
            }

            // An empty exchange falls back to the primary exchange, which may itself be empty.
            if (string.IsNullOrEmpty(res.Exchange))
                res.Exchange = res.PrimaryExchange;

            string securityType = c.SecType;
            // Cash sets PointValue, options set LotSize, and futures set PointValue; any other
            // security type gets neither value and no formatted name.
            if (IB.Resources.ResourceBatch.Equals(securityType, SecurityType.CASH))
            {
                res.PointValue = lotSize;
            }
            else if (IB.Resources.ResourceBatch.Equals(securityType, SecurityType.OPTION))
            {
                if (string.IsNullOrEmpty(c.TradingClass))
                {
                    // Without a trading class the short format is used, which takes one argument
                    // fewer.
                    res.Name = string.Format(
                        IB.Resources.ResourceBatch.OptionShortDescriptionFormat,
                        c.Symbol, c.Right, c.Strike.ToString(IB.Resources.ResourceBatch.StrikeFormat, CultureInfo.InvariantCulture),
                        c.LastTradeDateOrContractMonth);
                }
                else
                {
                    res.Name = string.Format(
                        IB.Resources.ResourceBatch.OptionDescriptionFormat,
                        c.Symbol, c.Right, c.Strike.ToString(IB.Resources.ResourceBatch.StrikeFormat, CultureInfo.InvariantCulture),
                        c.LastTradeDateOrContractMonth, c.TradingClass);
                }
                res.LotSize = lotSize;
            }
            else if (IB.Resources.ResourceBatch.Equals(securityType, SecurityType.FUTURE))
            {
                if (string.IsNullOrEmpty(c.TradingClass))
                {
                    res.Name = string.Format(
                        IB.Resources.ResourceBatch.FutureShortDescriptionFormat,
                        c.Symbol, c.LastTradeDateOrContractMonth);
                }
                else
                {
                    res.Name = string.Format(
                        IB.Resources.ResourceBatch.FutureDescriptionFormat,
                        c.Symbol, c.LastTradeDateOrContractMonth, c.TradingClass);
                }
                res.PointValue = lotSize;
            }

            // Types with no formatted name, such as stocks, use the local symbol when it is
            // present.
            if (string.IsNullOrEmpty(res.Name) && !string.IsNullOrEmpty(c.LocalSymbol))
            {
                res.Name = c.LocalSymbol;
            }

            // Only a positive id is assigned; the -1 returned for an unknown or empty currency
            // leaves CurrencyID unchanged.
            int currencyID = GetCurrencyIDFromSymbol(res.Currency);
            if (currencyID > 0)
                res.CurrencyID = currencyID;

            // Caching requires a positive ConId on the contract itself, and any existing entry is
            // replaced by the new result.
            if (c.ConId > 0)
            {
                m_contractsMap.AddOrUpdate(
                    c.ConId,
                    res,
                    (key, old) => res);
                
                m_cachedSymbols.AddOrUpdate(
                    res.Identifier,
                    res,
                    (key, old) => res);
            }

            return res;
        }

        /// <summary>
        /// Returns -1 for an empty or unknown symbol. Only matches are memoized, so an unknown
        /// symbol rescans the currency list on every call.
        /// </summary>
        private static int GetCurrencyIDFromSymbol(string currencySymbol)
        {
            if (string.IsNullOrEmpty(currencySymbol)) return -1;

            int currencyID;
            if (!m_currencyIDFromCurrencySymbolCache.TryGetValue(currencySymbol, out currencyID))
            {
                foreach (var kvp in SymbolManagerConnector.Connection.currencies)
                {
                    var currecy = kvp.Value;
                    if (currecy == null) continue;
                    // Static Equals compares the names as strings, so the match is exact and
                    // case-sensitive.
                    if (Equals(currecy.Name, currencySymbol))
                    {
                        m_currencyIDFromCurrencySymbolCache.AddOrUpdate(
                            currencySymbol,
                            kvp.Key,
                            (key, old) => kvp.Key);
                        return kvp.Key;
                    }
                }
            }
            else
            {
                return currencyID;
            }

            return -1;
        }
        #endregion //Contracts
    }
    #endregion// DataTypes
}
