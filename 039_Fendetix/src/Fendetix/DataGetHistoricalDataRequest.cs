/*
 * Builds a historical-data request. The constructor sets the method name and attaches an empty
 * parameter object, which callers fill before sending.
 */
using Newtonsoft.Json;

namespace Fendetix
{
	/// <summary>
	/// Data/GetHistoricalData object (request)
	/// </summary>
	internal sealed class DataGetHistoricalDataRequest : BaseRequest
	{
		public DataGetHistoricalDataRequest()
		{
			this.Method = "data/gethistoricaldata";
			this.Parameters = new DataGetHistoricalDataParams();
		}

		/// <summary>
		/// Required.Always makes serialization throw if this is set to null.
		/// </summary>
		[JsonProperty("params", Required = Required.Always)]
		public DataGetHistoricalDataParams Parameters;
	}
}
