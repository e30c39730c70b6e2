using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DataFeed
{
	public partial class PriceDisplayFormat
	{
		#region Externally Visible

		/// <summary>
		/// Gets or sets the barrier price decimals.
		/// </summary>
		/// <value>The barrier price decimals.</value>
		[JsonProperty("BarrierDecimals", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long? BarrierDecimals
		{
			// All properties are nullable. The JSON attributes omit null values, so an unset field
			// never appears in the output.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the barrier price format.
		/// </summary>
		/// <value>The barrier price format.</value>
		[JsonProperty("BarrierFormat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public PriceDisplayFormatType? BarrierFormat
		{
			// StringEnumConverter writes the member name, not the number. Renaming a
			// PriceDisplayFormatType member changes the JSON, and old JSON with the previous name
			// no longer deserializes.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the price decimals.
		/// </summary>
		/// <value>The price decimals.</value>
		[JsonProperty("Decimals", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long? Decimals
		{
			// Applies to the price formats. For Fractions and ModernFractions this is the power of
			// two of the denominator (5 means 32nds), not a count of decimal places.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the price format.
		/// </summary>
		/// <value>The price format.</value>
		[JsonProperty("Format", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public PriceDisplayFormatType? Format
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the numerator decimals.
		/// </summary>
		/// <value>The numerator decimals.</value>
		[JsonProperty("NumeratorDecimals", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long? NumeratorDecimals
		{
			// Number of decimal places shown on a fraction's numerator. Zero or null shows whole
			// ticks only.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the order price decimals.
		/// </summary>
		/// <value>The order price decimals.</value>
		[JsonProperty("OrderDecimals", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long? OrderDecimals
		{
			get;
			set;
		}

		/// <summary>
		/// Free text with no validation. Null is both skipped in JSON and flagged as absent in the
		/// binary form.
		/// </summary>
		[JsonProperty("PriceCurrency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string PriceCurrency
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the strike price decimals.
		/// </summary>
		/// <value>The strike price decimals.</value>
		[JsonProperty("StrikeDecimals", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long? StrikeDecimals
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the strike price format.
		/// </summary>
		/// <value>The strike price format.</value>
		[JsonProperty("StrikeFormat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public PriceDisplayFormatType? StrikeFormat
		{
			get;
			set;
		}

		#endregion
	}
}
