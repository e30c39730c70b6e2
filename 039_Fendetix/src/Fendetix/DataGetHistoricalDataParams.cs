/*
 * Holds the four parameters of a historical-data request. Every field is Required.Always, so
 * Json.NET throws when serializing a null instrument name or resolution, while the ulong
 * timestamps are always written, even as zero.
 */
using Newtonsoft.Json;

namespace Fendetix
{
	/// <summary>
	/// Data/GetHistoricalData object (parameters)
	/// </summary>
	internal sealed class DataGetHistoricalDataParams : BaseParameters
	{
		[JsonProperty("end_timestamp", Required = Required.Always)]
		public ulong EndTimestamp;

		[JsonProperty("instrument_name", Required = Required.Always)]
		public string InstrumentName;

		[JsonProperty("resolution", Required = Required.Always)]
		public string Resolution;

		[JsonProperty("start_timestamp", Required = Required.Always)]
		public ulong StartTimestamp;
	}
}
