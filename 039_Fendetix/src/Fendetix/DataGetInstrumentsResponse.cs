using Newtonsoft.Json;

namespace Fendetix
{
	/// <summary>
	/// Data/GetInstruments object (response)
	/// </summary>
	internal sealed class DataGetInstrumentsResponse : BaseResponse
	{
		/// <summary>
		/// Null when absent; each element is mapped through FendetixInstrument.
		/// </summary>
		[JsonProperty("result", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public FendetixInstrument[] Result { get; set; }
	}
}
