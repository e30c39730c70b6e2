/*
 * Builds an instruments request with the method name set and an empty filter object attached for
 * callers to fill.
 */
using Newtonsoft.Json;

namespace Fendetix
{
	/// <summary>
	/// Data/GetInstruments object (request)
	/// </summary>
	internal sealed class DataGetInstrumentsRequest : BaseRequest
	{
		public DataGetInstrumentsRequest()
		{
			this.Method = "data/getinstruments";
			this.Parameters = new DataGetInstrumentsParams();
        }

		/// <summary>
		/// Required.Always makes serialization throw if this is null.
		/// </summary>
		[JsonProperty("params", Required = Required.Always)]
		public DataGetInstrumentsParams Parameters;
	}
}
