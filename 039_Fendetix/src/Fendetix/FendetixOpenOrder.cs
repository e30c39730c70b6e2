/*
 * Models one order as the exchange returns it in JSON, for both order-state and open-order
 * queries. Newtonsoft.Json maps each snake_case key onto the matching field. Every field is
 * nullable and starts as null, and JSON nulls are ignored, so a key that is absent or null stays
 * null rather than becoming zero or false. GetDescription reads all of this state and turns it
 * into a readable, line-per-field text dump for logs or display.
 */
using calneVo;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Text;

// Source: /public/get_order_state, /private/get_open_orders_by_currency, /private/get_open_orders_by_instrument

namespace Fendetix
{
    /// <summary>
    /// Each field may be absent from a given response, because no property is marked required, so
    /// callers must check HasValue or null before use.
    /// </summary>
    internal sealed class FendetixOpenOrder
    {
        [JsonProperty(PropertyName = "advanced", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Advanced;

        [JsonProperty(PropertyName = "amount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Amount;

        [JsonProperty(PropertyName = "api", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? APICreated;

        [JsonProperty(PropertyName = "average_price", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? AveragePrice;

        [JsonProperty(PropertyName = "block_trade", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? BlockTrade;

        [JsonProperty(PropertyName = "commission", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Commission;

        /// <summary>
        /// Kept as an unsigned integer, and GetDescription prints it as the raw number with no date
        /// conversion.
        /// </summary>
        [JsonProperty(PropertyName = "creation_timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ulong? CreationTimestamp;

        /// <summary>
        /// Kept as the raw string from the JSON, with no check against the expected values.
        /// </summary>
        [JsonProperty(PropertyName = "direction", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Direction;                                                    // "buy" or "sell"

        [JsonProperty(PropertyName = "filled_amount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? FilledAmount;

        [JsonProperty(PropertyName = "implv", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? ImpliedVolatility;

        [JsonProperty(PropertyName = "instrument_name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string InstrumentName;

        [JsonProperty(PropertyName = "is_liquidation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsLiquidation;

        [JsonProperty(PropertyName = "label", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Label;

        [JsonProperty(PropertyName = "last_update_timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ulong? LastUpdateTimestamp;

        [JsonProperty(PropertyName = "max_show", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? MaxAmountShown;

        [JsonProperty(PropertyName = "order_id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OrderID;

        [JsonProperty(PropertyName = "order_state", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OrderState;

        [JsonProperty(PropertyName = "order_type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OrderType;                                                    // [limit, stop_limit]

        [JsonProperty(PropertyName = "original_order_type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OriginalOrderType;                                                    // [limit, stop_limit]

        [JsonProperty(PropertyName = "post_only", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? PostOnly;

        /// <summary>
        /// Typed as object because the JSON may carry a number or a string here: Newtonsoft gives a
        /// string, a boxed long for whole numbers, or a boxed double for fractional ones, so
        /// readers must test the runtime type before converting.
        /// </summary>
        [JsonProperty(PropertyName = "price", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public object Price;                                        // Double or string

        [JsonProperty(PropertyName = "profit_loss", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? ProfitLoss;

        [JsonProperty(PropertyName = "reduce_only", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? ReduceOnly;

        [JsonProperty(PropertyName = "replaced", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Replaced;

        [JsonProperty(PropertyName = "stop_price", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? StopPrice;

        [JsonProperty(PropertyName = "time_in_force", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TimeInForce;                                  // [good_til_cancelled, fill_or_kill, immediate_or_cancel, good_til_day]

        [JsonProperty(PropertyName = "trigger", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Trigger;                                      // [bid_price, latest_price, ask_price]

        /// <summary>
        /// Null for orders where the key is not sent, so null here does not mean false.
        /// </summary>
        [JsonProperty(PropertyName = "triggered", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Triggered;                                     // [stop_limit orders only]

        [JsonProperty(PropertyName = "usd", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? USD;

        /// <summary>
        /// The explicit nulls match the field defaults; GetDescription relies on null meaning "not
        /// received" when it chooses between a value and "Unknown".
        /// </summary>
        public FendetixOpenOrder()
        {
            Advanced = null;
            Amount = null;
            APICreated = null;
            AveragePrice = null;
            BlockTrade = null;
            Commission = null;
            CreationTimestamp = null;
            Direction = null;
            FilledAmount = null;
            ImpliedVolatility = null;
            InstrumentName = null;
            IsLiquidation = null;
            Label = null;
            LastUpdateTimestamp = null;
            MaxAmountShown = null;
            OrderID = null;
            OrderState = null;
            OrderType = null;
            OriginalOrderType = null;
            PostOnly = null;
            Price = null;
            ProfitLoss = null;
            ReduceOnly = null;
            Replaced = null;
            StopPrice = null;
            TimeInForce = null;
            Trigger = null;
            Triggered = null;
            USD = null;
        }

        /// <summary>
        /// Builds one "Name: value" line per field in a fixed order. Nullable numbers use the
        /// invariant culture and a fixed number of decimals, or "Unknown" when null. Strings and
        /// nullable bools are appended as they are, so a null one leaves only the label, and a bool
        /// prints as "True" or "False".
        /// </summary>
        public string GetDescription()
        {
            StringBuilder str = new StringBuilder();

            str.Append("Advanced: ").Append(this.Advanced).AppendLine();
            // F0 rounds to a whole number, so an amount of 10.6 prints as "11".
            str.Append("Amount: ").Append(Amount.HasValue ? Amount.Value.ToString("F0", CultureInfo.InvariantCulture) : "Unknown").AppendLine();
            str.Append("API created: ").Append(this.APICreated).AppendLine();
            // F4 keeps four decimals, so 1234.56789 prints as "1234.5679".
            str.Append("Average price: ").Append(AveragePrice.HasValue ? AveragePrice.Value.ToString("F4", CultureInfo.InvariantCulture) : "Unknown").AppendLine();
            str.Append("Block trade: ").Append(this.BlockTrade).AppendLine();
            // F8 keeps eight decimals, so a commission of 0.00012 prints as "0.00012000".
            str.Append("Commision: ").Append(Commission.HasValue ? Commission.Value.ToString("F8", CultureInfo.InvariantCulture) : "Unknown").AppendLine();
            // Unlike the numeric fields, no "Unknown" fallback is used here, so a missing
            // timestamp leaves the line empty after the label.
            str.Append("Creation timestamp: ").Append(CreationTimestamp).AppendLine();
            str.Append("Direction: ").Append(this.Direction).AppendLine();
            str.Append("FilledAmount: ").Append(FilledAmount.HasValue ? FilledAmount.Value.ToString("F0", CultureInfo.InvariantCulture) : "Unknown").AppendLine();
            str.Append("ImpliedVolatility: ").Append(ImpliedVolatility.HasValue ? ImpliedVolatility.Value.ToString("F4", CultureInfo.InvariantCulture) : "Unknown").AppendLine();
            str.Append("Instrument name: ").Append(this.InstrumentName).AppendLine();
            str.Append("Is liquidation: ").Append(this.IsLiquidation).AppendLine();
            str.Append("Label: ").Append(this.Label).AppendLine();
            str.Append("Last update timestamp: ").Append(this.LastUpdateTimestamp).AppendLine();
            str.Append("Max amount shown: ").Append(MaxAmountShown.HasValue ? MaxAmountShown.Value.ToString("F0", CultureInfo.InvariantCulture) : "Unknown").AppendLine();
            str.Append("Order id: ").Append(this.OrderID).AppendLine();
            str.Append("Order state: ").Append(this.OrderState).AppendLine();
            str.Append("Order type: ").Append(this.OrderType).AppendLine();
            str.Append("Original order type: ").Append(this.OriginalOrderType).AppendLine();
            str.Append("Post only: ").Append(this.PostOnly).AppendLine();

            // Price gets its own branch because its runtime type depends on how the JSON encoded
            // it.
            if (Price != null)
            {
                // The as cast yields null for a boxed long or double, which sends numbers to the
                // numeric branch.
                string priceStr = Price as string;

                if (priceStr != null)
                {
                    // STR format
                    str.Append("Price: ").Append(priceStr).AppendLine();
                }
                else
                {
                    // numerical
                    double priceV = Price.ConvertToDouble();
                    // Numbers use eight decimals like the other price-like values, so a long of
                    // 50000 prints as "50000.00000000".
                    str.Append("Price: ").Append(priceV.ToString("F8", CultureInfo.InvariantCulture)).AppendLine();
                }
            }
            else
            {
                // A null price still writes a Price line, so the output always has the same set of
                // price lines.
                str.Append("Price: unknown").AppendLine();
            }

            // Profit/loss can be negative, and F8 keeps the sign, so -0.5 prints as "-0.50000000".
            str.Append("Profit/Loss: ").Append(ProfitLoss.HasValue ? ProfitLoss.Value.ToString("F8", CultureInfo.InvariantCulture) : "Unknown").AppendLine();
            str.Append("Reduce only: ").Append(this.ReduceOnly).AppendLine();
            str.Append("Stop price: ").Append(StopPrice.HasValue ? StopPrice.Value.ToString("F8", CultureInfo.InvariantCulture) : "Unknown").AppendLine();
            str.Append("Time in force: ").Append(this.TimeInForce).AppendLine();
            str.Append("Trigger: ").Append(this.Trigger).AppendLine();
            str.Append("Triggered: ").Append(this.Triggered).AppendLine();
            str.Append("USD: ").Append(USD.HasValue ? USD.Value.ToString("F8", CultureInfo.InvariantCulture) : "Unknown").AppendLine();

            // Each line ends with AppendLine, so the returned text ends with a newline.
            return str.ToString();
        }
    }
}
