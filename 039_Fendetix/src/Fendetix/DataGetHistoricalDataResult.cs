/*
 * Receives historical data as one array per series (ticks, open, high, low, close, volume) plus a
 * status string. A member that is missing or null in the reply leaves its field null, so callers
 * must null-check each array before indexing it.
 */
using Newtonsoft.Json;

namespace Fendetix
{
	/// <summary>
	/// Data/GetHistoricalData object (result)
	/// </summary>
	internal sealed class DataGetHistoricalDataResult
	{
		/// <summary>
		/// These assignments only restate the default for reference fields, so a member the reply
		/// omits keeps null.
		/// </summary>
		public DataGetHistoricalDataResult()
		{
			this.Close = null;
			this.DateTime = null;
			this.High = null;
			this.Low = null;
			this.Open = null;
			this.Status = null;
			this.Volume = null;
		}

		[JsonProperty("close", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double[] Close;

		/// <summary>
		/// The JSON member is ticks but the field is named DateTime. It holds raw unsigned numbers,
		/// not DateTime values.
		/// </summary>
		[JsonProperty("ticks", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public ulong[] DateTime;

		[JsonProperty("high", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double[] High;

		[JsonProperty("low", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double[] Low;

		[JsonProperty("open", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double[] Open;

		[JsonProperty("status", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public string Status;

		[JsonProperty("volume", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double[] Volume;
	}
}
