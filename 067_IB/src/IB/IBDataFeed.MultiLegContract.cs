/*
 * Builds Interactive Brokers combo ("BAG") contracts and orders for multi-leg spread selections.
 * GetMultiLegContract resolves each leg's contract ID and rewrites smart-routed legs to SMART with
 * a chosen primary exchange. It then assembles one combo leg per entry from that entry's signed
 * ratio and caches the contract by spread identifier in m_multiLegContractCache. GetOrder turns a
 * multi-leg request into an Order, rounding its prices through RoundTick and writing the rounded
 * prices back onto the request.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IBApi;
using zalneBex;
using DataFeed;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        /// <summary>
        /// Returns null for a null selection, an empty one, a leg whose contract ID cannot be
        /// resolved, or a leg with a zero ratio, and in those cases removes the spread's cache
        /// entry. Exceptions are logged and also give null. The first loop changes the leg symbols
        /// themselves (ContractID, Exchange, PrimaryExchange), so the caller's objects keep these
        /// changes.
        /// </summary>
        private Contract GetMultiLegContract(MultiLegSymbol Selection)
        {
            Contract value;
            try
            {
                if (Selection == null)
                {
                    return null;
                }
                var newContract = new Contract();
                // A contract already cached for this spread is returned as is. Otherwise the
                // contract is built here and cached only once it is complete.
                if (m_multiLegContractCache.TryGetValue(Selection.Identifier, out value) && value != null)
                {
                    return value;
                }
                value = newContract;
                var stringBuilder = new StringBuilder();
                foreach (var keyValuePair in Selection)
                {
                    if (keyValuePair.Key == null)
                    {
                        continue;
                    }
                    // An ID below 1 means unresolved. The looked-up ID is stored on the symbol, so
                    // the second loop normally skips the lookup.
                    if (keyValuePair.Key.ContractID < 1)
                    {
                        var num = GetContractIdFromSymbol(keyValuePair.Key);
                        if (num < 1)
                        {
                            m_multiLegContractCache.TryRemove(Selection.Identifier, out _);
                            return null;
                        }
                        keyValuePair.Key.ContractID = num;
                    }
                    // Builds debug text only, one line per leg indented by 60 spaces, showing
                    // identifier, smart-routed flag and contract ID.
                    _ = stringBuilder.AppendLine().Append(new string(' ', 60)).Append("[" + keyValuePair.Key.Identifier + "]").Append("[").Append(keyValuePair.Key.IsSmartRouted).Append("][").Append(keyValuePair.Key.ContractID);
                    if (!keyValuePair.Key.IsSmartRouted)
                    {
                        continue;
                    }
                    // PrimaryExchange is tried before Exchange. PINK is excluded from both, MKT
                    // only from the primary and NYSE only from the exchange. For example, primary
                    // "nyse" with exchange "ARCA" gives [NYSE, ARCA] and picks NYSE, while primary
                    // "PINK" with exchange "NYSE" leaves the list empty and clears
                    // PrimaryExchange.
                    var list = new List<string>();
                    var text2 = keyValuePair.Key.PrimaryExchange.Trim().ToUpperInvariant();
                    if (!string.IsNullOrEmpty(text2) && text2 != "PINK" && text2 != "MKT")
                    {
                        list.Add(text2);
                    }
                    var text3 = keyValuePair.Key.Exchange.Trim().ToUpperInvariant();
                    if (!string.IsNullOrEmpty(text3) && text3 != "PINK" && text3 != "NYSE")
                    {
                        list.Add(text3);
                    }
                    string primaryExchange;
                    if (list.Count > 0)
                    {
                        primaryExchange = list[0];
                    }
                    else
                    {
                        primaryExchange = string.Empty;
                    }
                    keyValuePair.Key.Exchange = "SMART";
                    keyValuePair.Key.PrimaryExchange = primaryExchange;
                }
                Logger.DFIB.DebugFormat("[GetMultiLegContract]: constructing for {0}", stringBuilder);
                // On an empty selection FirstOrDefault yields a pair with a null Key, which ends
                // the build here. The first leg supplies symbol and currency for the whole combo.
                var keyValuePair2 = Selection.FirstOrDefault();
                if (keyValuePair2.Key == null)
                {
                    m_multiLegContractCache.TryRemove(Selection.Identifier, out _);
                    return null;
                }
                value.Symbol = keyValuePair2.Key.Symbol;
                value.SecType = "BAG";
                value.Currency = keyValuePair2.Key.Currency;
                // For intraday spreads this is the first leg's exchange, which is already SMART if
                // that leg was smart-routed above.
                value.Exchange = Selection.IsIntradaySpreadSymbols ? keyValuePair2.Key.Exchange : "SMART";
                if (value.ComboLegs == null)
                {
                    value.ComboLegs = new List<ComboLeg>();
                }
                foreach (var keyValuePair3 in Selection)
                {
                    // A leg's value is its signed ratio: positive means BUY, negative SELL, and
                    // zero is rejected. For example, -2.4 rounds to -2, giving SELL with Ratio 2.
                    if (keyValuePair3.Key == null || Math.Abs(keyValuePair3.Value) < double.Epsilon)
                    {
                        m_multiLegContractCache.TryRemove(Selection.Identifier, out _);
                        return null;
                    }
                    if (keyValuePair3.Key.ContractID < 1)
                    {
                        int num2 = GetContractIdFromSymbol(keyValuePair3.Key);
                        if (num2 < 1)
                        {
                            m_multiLegContractCache.TryRemove(Selection.Identifier, out _);
                            return null;
                        }
                        keyValuePair3.Key.ContractID = num2;
                    }
                    var comboLeg = new ComboLeg
                    {
                        Action = (keyValuePair3.Value > double.Epsilon ? "BUY" : "SELL"),
                        ConId = keyValuePair3.Key.ContractID,
                        Exchange = keyValuePair3.Key.Exchange,
                        Ratio = Math.Abs((int)Math.Round(keyValuePair3.Value))
                    };
                    value.ComboLegs.Add(comboLeg);
                }
                // Stores newContract if the key is absent. If an entry already exists, a non-null
                // one is kept and a null one is replaced, and the stored contract is what gets
                // returned.
                value = m_multiLegContractCache.AddOrUpdate(Selection.Identifier, newContract, (x, y) => y ?? newContract);
            }
            catch (Exception exception)
            {
                Logger.DFIB.Error(exception);
                value = null;
            }
            return value;
        }

        /// <summary>
        /// Side, quantity (converted to decimal), broker order type and the outside-regular-hours
        /// flag come straight from the request and AllowOutsideRth. Prices start at zero.
        /// </summary>
        private Order GetOrder(MultiLegOrderRequest Request)
        {
            var order = new Order
            {
                Action = Request.Side == Side.Buy ? "BUY" : "SELL",
                TotalQuantity = Convert.ToDecimal(Request.Quantity),
                OrderType = Request.BrokerOrderType,
                LmtPrice = 0.0,
                AuxPrice = 0.0,
                OutsideRth = AllowOutsideRth
            };
            // Only combos that are not intraday spreads get the NonGuaranteed=1 smart combo
            // routing parameter.
            if (!Request.MultiLeg.IsIntradaySpreadSymbols)
            {
                if (order.SmartComboRoutingParams == null)
                {
                    order.SmartComboRoutingParams = new List<TagValue>();
                }
                order.SmartComboRoutingParams.Add(new TagValue("NonGuaranteed", "1"));
            }
            // Only the prices that the order type uses are set. A missing price becomes 0 before
            // rounding, the request gets the rounded values, and the unused price is cleared. Any
            // other order type leaves both prices at 0 and the request unchanged.
            var brokerOrderType = Request.BrokerOrderType;
            if (brokerOrderType == "MKT")
            {
                order.LmtPrice = 0.0;
            }
            else if (brokerOrderType == "LMT")
            {
                order.LmtPrice = RoundTick(Request.MultiLeg, Request.LimitPrice.GetValueOrDefault());
                Request.LimitPrice = order.LmtPrice;
                Request.StopPrice = null;
            }
            else if (brokerOrderType == "STP")
            {
                order.AuxPrice = RoundTick(Request.MultiLeg, Request.StopPrice.GetValueOrDefault());
                Request.StopPrice = order.AuxPrice;
                Request.LimitPrice = null;
            }
            else if (brokerOrderType == "STP LMT")
            {
                order.LmtPrice = RoundTick(Request.MultiLeg, Request.LimitPrice.GetValueOrDefault());
                order.AuxPrice = RoundTick(Request.MultiLeg, Request.StopPrice.GetValueOrDefault());
                Request.LimitPrice = order.LmtPrice;
                Request.StopPrice = order.AuxPrice;
            }
            order.Account = Request.BrokerParameters.Account;
            // Every order is good-till-cancelled with no expiry date, and it goes to the account
            // named in the request's broker parameters.
            order.Tif = "GTC";
            order.GoodTillDate = "";
            return order;
        }
    }
}
