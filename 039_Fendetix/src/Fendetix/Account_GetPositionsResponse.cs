/*
 * Maps the private/get_positions reply: each element of the response's result array is one
 * FendetixPositionItem, a flat set of numeric, text and integer fields read straight from the
 * JSON. Every field is optional and nullable, so a key that is missing or null leaves its field
 * null rather than zero or empty, which lets callers tell an absent value from a real zero. No
 * conversion or validation happens here, and values such as direction or kind stay the raw strings
 * received.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    /// <summary>
    /// Plain data holder with no constructor, so every field starts null and only keys present with
    /// non-null values get filled.
    /// </summary>
    internal sealed class FendetixPositionItem
    {
        [JsonProperty(PropertyName = "average_price", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? AveragePrice;
        [JsonProperty(PropertyName = "average_price_usd", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? AveragePriceUSD;
        [JsonProperty(PropertyName = "delta", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? Delta;
        [JsonProperty(PropertyName = "direction", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Direction;
        [JsonProperty(PropertyName = "estimated_liquidation_price", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? EstimatedLiquidationPrice;
        [JsonProperty(PropertyName = "floating_profit_loss", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? FloatingProfitLoss;
        [JsonProperty(PropertyName = "floating_profit_loss_usd", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? FloatingProfitLossUSD;
        [JsonProperty(PropertyName = "index_price", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? IndexPrice;
        [JsonProperty(PropertyName = "initial_margin", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? InitialMargin;
        [JsonProperty(PropertyName = "instrument_name", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string InstrumentName;
        [JsonProperty(PropertyName = "kind", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Kind;
        /// <summary>
        /// Leverage is the only numeric field read as an unsigned integer rather than a double, so
        /// it cannot hold a fraction or a negative value.
        /// </summary>
        [JsonProperty(PropertyName = "leverage", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public ulong? Leverage;
        [JsonProperty(PropertyName = "maintenance_margin", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? MaintenanceMargin;
        [JsonProperty(PropertyName = "mark_price", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? MarkPrice;
        [JsonProperty(PropertyName = "open_orders_margin", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? OpenOrdersMargin;
        [JsonProperty(PropertyName = "realized_profit_loss", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? RealizedProfitLoss;
        [JsonProperty(PropertyName = "settlement_price", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? SettlementPrice;
        [JsonProperty(PropertyName = "size", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? Size;
        [JsonProperty(PropertyName = "size_currency", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? SizeCurrency;
        [JsonProperty(PropertyName = "total_profit_loss", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public double? TotalProfitLoss;
    }

    internal sealed class AccountGetPositionsResponse : BaseResponse
    {
        /// <summary>
        /// Stays null when the reply has no result key or a null one, while an empty JSON array
        /// gives a zero-length array, so callers need a null check before iterating.
        /// </summary>
        [JsonProperty(PropertyName = "result", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public FendetixPositionItem[] Result;
    }
}
