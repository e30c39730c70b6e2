// Types of the broker's REST and streaming messages that the files use and the tree does not hold,
// written from their callers: only the members that are read or set.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace SaxoBank
{
    /// <summary>One order of a place, cancel or pre-check response.</summary>
    internal sealed class Order
    {
        [JsonProperty(PropertyName = "OrderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OrderID { get; set; }

        [JsonProperty(PropertyName = "MultiLegOrderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MultiLegOrderID { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ErrorResponse ErrorInfo { get; set; }
    }

    /// <summary>One strike of an option chain expiry.</summary>
    internal sealed class ContractOption
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PutCall? PutOrCall { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Strike { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? Uic { get; set; }
    }

    /// <summary>One expiry of an option chain with its strikes.</summary>
    internal sealed class ContractOptionEntry
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? Expiry { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastTradeDate { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ContractOption[] SpecificOptions { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TickSizeScheme TickSizeScheme { get; set; }
    }

    internal sealed class RelatedOptionRoot
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AssetType? AssetType { get; set; }

        [JsonProperty(PropertyName = "OptionRootId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? OptionRootID { get; set; }
    }

    internal sealed class StrategyLeg
    {
    }

    internal enum StrategyKind
    {
    }

    /// <summary>
    /// Tick sizes by price band: each element's tick applies up to its HighPrice, the default above
    /// the last one.
    /// </summary>
    internal sealed class TickSizeScheme
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? DefaultTickSize { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TickSizeSchemeElement[] Elements { get; set; }

        /// <summary>
        /// The map SymbolSelection.SetTicksMap takes: lower price bound to tick size. Null when the
        /// scheme gives no tick at all.
        /// </summary>
        public SortedDictionary<double, double> GetTickMap()
        {
            var map = new SortedDictionary<double, double>();
            double lowPrice = 0d;
            foreach (TickSizeSchemeElement element in (Elements ?? new TickSizeSchemeElement[0]).Where(e => e != null && e.HighPrice.HasValue && e.TickSize.HasValue).OrderBy(e => e.HighPrice.Value))
            {
                map[lowPrice] = (double)element.TickSize.Value;
                lowPrice = (double)element.HighPrice.Value;
            }
            if (DefaultTickSize.HasValue)
                map[lowPrice] = (double)DefaultTickSize.Value;
            return map.Count > 0 ? map : null;
        }
    }

    internal sealed class TickSizeSchemeElement
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? HighPrice { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? TickSize { get; set; }
    }

    internal sealed class InstrumentTradeSessions
    {
    }

    internal enum MarginGroupType
    {
    }

    /// <summary>The changing part of a position; a partial update carries only what changed.</summary>
    internal sealed class PositionDynamic
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? ProfitLossOnTrade { get; set; }

        public void MergeWith(PositionDynamic rhs)
        {
            if (rhs == null)
                return;
            if (rhs.ProfitLossOnTrade.HasValue)
                this.ProfitLossOnTrade = rhs.ProfitLossOnTrade;
        }
    }

    // The position's fixed income block (PositionStatic.MergeWith merges it): no file names its fields, so it holds none and
    // its merge has nothing to copy.
    internal sealed class FixedIncomeData
    {
        public void MergeWith(FixedIncomeData rhs)
        {
        }
    }

    internal sealed class TradableQuote
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Ask { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Bid { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Mid { get; set; }
    }

    internal sealed class MultiLegPriceResponse
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TradableQuote Quote { get; set; }
    }

    internal sealed class UserDetailsResponse : BaseResponse
    {
    }

    /// <summary>One leg of a multi-leg price subscription.</summary>
    internal sealed class MultiLegPriceLeg
    {
        public AssetType? AssetType { get; set; }
        public long? Uic { get; set; }
        public decimal? Amount { get; set; }
        public BuySell? BuySell { get; set; }
    }

    internal sealed class MultiLegPriceRequest
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountKey { get; set; }

        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MultiLegPriceLeg[] Legs { get; set; }
    }

    /// <summary>
    /// Request body that subscribes to live prices of a combination; legs whose security type or
    /// symbol the broker does not know are left out.
    /// </summary>
    internal sealed class PriceSubscriptionMultiLegRequest
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MultiLegPriceRequest Arguments { get; set; }

        [JsonProperty(PropertyName = "ContextId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ContextID { get; set; }

        [JsonProperty(PropertyName = "ReferenceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ReferenceID { get; set; }

        public PriceSubscriptionMultiLegRequest(string contextID, DataFeed.MultiLegSymbol symbol)
        {
            var legs = new List<MultiLegPriceLeg>();
            if (symbol != null)
            {
                foreach (var leg in symbol)
                {
                    long uic;
                    AssetType assetType;
                    if (leg.Key == null || !long.TryParse(leg.Key.LocalSymbol, out uic) || !Enum.TryParse(leg.Key.SecurityType, out assetType))
                        continue;
                    legs.Add(new MultiLegPriceLeg { AssetType = assetType, Uic = uic, Amount = (decimal)Math.Abs(leg.Value), BuySell = leg.Value < 0 ? global::SaxoBank.BuySell.Sell : global::SaxoBank.BuySell.Buy });
                }
            }
            this.Arguments = new MultiLegPriceRequest { Legs = legs.ToArray() };
            this.ContextID = contextID;
            this.ReferenceID = Guid.NewGuid().ToString();
        }

        public void RefreshReferenceID()
        {
            this.ReferenceID = Guid.NewGuid().ToString();
        }
    }

    /// <summary>Request body that subscribes to the client's order activities.</summary>
    internal sealed class ActivitiesSubscriptionRequest
    {
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ActivityRequest Arguments { get; set; }

        [JsonProperty(PropertyName = "ContextId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ContextID { get; set; }

        [JsonProperty(PropertyName = "ReferenceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ReferenceID { get; set; }

        public ActivitiesSubscriptionRequest(string contextID)
        {
            this.ContextID = contextID;
            this.ReferenceID = Guid.NewGuid().ToString("N");
        }

        public void RefreshReferenceID()
        {
            this.ReferenceID = Guid.NewGuid().ToString("N");
        }
    }
}
