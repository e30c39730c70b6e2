/*
 * Json.NET shapes for a trades subscription notification, plus a readable dump of one trade.
 * TradesSubscriptionResponse holds params whose data is an array, so one notification can carry
 * several TradesSubscriptionData entries. Every field is optional and stays null when the JSON
 * omits it. GetDescription turns each field into a labelled line and prints "NULL" for most
 * missing values.
 */
using System;
using System.Globalization;
using System.Text;

using Newtonsoft.Json;
// ReSharper disable InconsistentNaming

namespace Fendetix
{
    internal sealed class TradesSubscriptionData
    {
        [JsonProperty( PropertyName = "amount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public double? Amount;

        [JsonProperty( PropertyName = "block_trade_id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public string BlockTradeID;

        [JsonProperty( PropertyName = "direction", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public string Direction;

        [JsonProperty( PropertyName = "index_price", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public double? IndexPrice;

        [JsonProperty( PropertyName = "instrument_name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public string InstrumentName;

        [JsonProperty( PropertyName = "liquidation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public string Liquidation;

        /// <summary>
        /// Option implied volatility for the price (Option only)
        /// </summary>
        [JsonProperty( PropertyName = "iv", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public double? OptionImpliedVolatility;

        [JsonProperty( PropertyName = "price", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public double? Price;

        [JsonProperty( PropertyName = "tick_direction", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public ulong? TickDirection;
        
        [JsonProperty( PropertyName = "timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public ulong? Timestamp;
        
        [JsonProperty( PropertyName = "trade_id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public string TradeID;

        [JsonProperty( PropertyName = "trade_seq", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public ulong? TradeSequence;

        /// <summary>
        /// The chained assignments clear all twelve fields. Each chain groups fields of one type
        /// (double?, string, ulong?), because a chained assignment needs compatible types.
        /// </summary>
        public TradesSubscriptionData()
        {
            Amount                     = IndexPrice = OptionImpliedVolatility = Price = null;
            BlockTradeID               = Direction = InstrumentName = Liquidation = TradeID = null;
            TickDirection              = Timestamp = TradeSequence = null;
        }

        /// <summary>
        /// Builds one line per field in a fixed order that differs from the declaration order, with
        /// implied volatility before liquidation. The method only reads fields.
        /// </summary>
        public string GetDescription()
        {
            var sb = new StringBuilder();
            // InstrumentName is appended as is, without the "NULL" fallback the other fields use,
            // so a null name leaves the label empty.
            sb.Append( "Instrument: " ).Append( InstrumentName ).AppendLine();
            // Doubles use InvariantCulture so the separator is always '.', e.g. 0.5 prints "0.5"
            // on any machine locale.
            sb.Append( "Amount: " ).Append( Amount.HasValue ? Amount.Value.ToString( CultureInfo.InvariantCulture ) : "NULL" ).AppendLine();
            sb.Append( "Block Trade ID: " ).Append( BlockTradeID ?? "NULL" ).AppendLine();
            sb.Append( "Direction: " ).Append( Direction ?? "NULL" ).AppendLine();
            sb.Append( "Index Price: " ).Append( IndexPrice.HasValue ? IndexPrice.Value.ToString( CultureInfo.InvariantCulture ) : "NULL" ).AppendLine();
            sb.Append( "Implied Volatility: " ).Append( OptionImpliedVolatility.HasValue ? OptionImpliedVolatility.Value.ToString( CultureInfo.InvariantCulture ) : "NULL" ).AppendLine();
            sb.Append( "Liquidation: " ).Append( Liquidation ?? "NULL" ).AppendLine();
            sb.Append( "Price: " ).Append( Price.HasValue ? Price.Value.ToString( CultureInfo.InvariantCulture ) : "NULL" ).AppendLine();
            // Unsigned values print with plain ToString(), which yields digits only.
            sb.Append( "Tick Direction: " ).Append( TickDirection.HasValue ? TickDirection.Value.ToString() : "NULL" ).AppendLine();
            sb.Append( "Timestamp: " ).Append( Timestamp.HasValue ? Timestamp.Value.ToString() : "NULL" ).AppendLine();
            sb.Append( "Trade ID: " ).Append( TradeID ?? "NULL" ).AppendLine();
            sb.Append( "Trade Sequence: " ).Append( TradeSequence.HasValue ? TradeSequence.Value.ToString() : "NULL" ).AppendLine();

            return sb.ToString();
        }
    }

    internal sealed class TradesSubscriptionParams : BaseSubscriptionParams
    {
        /// <summary>
        /// An array rather than one object, since a single notification can report several trades
        /// and each is described separately.
        /// </summary>
        [JsonProperty( PropertyName = "data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public TradesSubscriptionData[] Data;

        public TradesSubscriptionParams()
        {
            Data = null;
        }
    }

    internal sealed class TradesSubscriptionResponse : BaseSubscriptionResponse
    {
        [JsonProperty( PropertyName = "params", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore )]
        public TradesSubscriptionParams Parameters;

        public TradesSubscriptionResponse()
        {
            Parameters = null;
        }
    }
}
