/*
 * Describes one instrument as returned in the instruments reply, together with a table of tick
 * size steps. Value fields are nullable, so a member absent from the reply reads as null rather
 * than zero, and reference fields stay null the same way. DisplayName is marked JsonIgnore, so it
 * is never read from or written to JSON and only other code can set it.
 */
using Newtonsoft.Json;

namespace Fendetix
{
	/// <summary>
	/// Each element of the instruments reply array is deserialized into one of these; field names
	/// map to the reply's snake_case members.
	/// </summary>
	internal sealed class FendetixInstrument
	{
		[JsonProperty("base_currency", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public string BaseCurrency;

		/// <summary>
		/// The block-trade limits are separate fields from the regular commission, minimum amount
		/// and tick size below. Each is null when the reply omits it.
		/// </summary>
		[JsonProperty("block_trade_commission", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double? BlockTradeCommission;

		[JsonProperty("block_trade_min_trade_amount", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double? BlockTradeMinTradeAmount;

		[JsonProperty("block_trade_tick_size", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double? BlockTradeTickSize;

		/// <summary>
		/// Display name.
		/// </summary>
		[JsonIgnore]
		public string DisplayName;

		[JsonProperty("contract_size", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public ulong? ContractSize;

		[JsonProperty("counter_currency", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public string CounterCurrency;

		/// <summary>
		/// Creation and expiration timestamps are kept as raw unsigned numbers; no conversion to
		/// DateTime happens here.
		/// </summary>
		[JsonProperty("creation_timestamp", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public ulong? CreationTimestamp;

		[JsonProperty("expiration_timestamp", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public ulong? ExpirationTimestamp;

		[JsonProperty("future_type", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public string FutureType;

		/// <summary>
		/// Unlike the other integer fields this one is signed.
		/// </summary>
		[JsonProperty("instrument_id", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public long? InstrumentId;

		[JsonProperty("instrument_name", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public string InstrumentName;

		[JsonProperty("instrument_type", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public string InstrumentType;

		/// <summary>
		/// A reply without is_active yields null, which is neither true nor false, so test HasValue
		/// before treating it as a flag.
		/// </summary>
		[JsonProperty("is_active", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public bool? IsActive;

		[JsonProperty("kind", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public string Kind;

		/// <summary>
		/// Commissions are stored exactly as received; no percentage or unit scaling is applied
		/// here.
		/// </summary>
		[JsonProperty("maker_commission", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double? MakerCommission;

		[JsonProperty("max_leverage", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public ulong? MaxLeverage;

		[JsonProperty("max_liquidation_commission", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double? MaxLiquidationCommission;

		[JsonProperty("min_trade_amount", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double? MinTradeAmount;

		[JsonProperty("option_type", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public string OptionType;

		[JsonProperty("price_index", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public string PriceIndex;

		[JsonProperty("quote_currency", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public string QuoteCurrency;

		[JsonProperty("rfq", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public bool? RFQ;

		[JsonProperty("settlement_currency", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public string SettlementCurrency;

		[JsonProperty("settlement_period", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public string SettlementPeriod;

		[JsonProperty("strike", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double? Strike;

		[JsonProperty("taker_commission", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double? TakerCommission;

		[JsonProperty("tick_size", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double? TickSize;

		/// <summary>
		/// Each step carries an above_price value and a tick_size value. The array is null when the
		/// reply has no steps, and no ordering of steps is enforced here.
		/// </summary>
		[JsonProperty("tick_size_steps", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public FendetixInstrumentTickSizeStep[] TickSizeSteps;
	}

	internal sealed partial class FendetixInstrumentTickSizeStep
	{
		/// <summary>
		/// Both step fields are nullable, so a step missing either member keeps null for it.
		/// </summary>
		[JsonProperty("above_price", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double? AbovePrice;

		[JsonProperty("tick_size", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double? TickSize;
	}
}
