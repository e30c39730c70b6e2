/*
 * Wraps the historical-data reply. Result stays null when the reply has no result member or a null
 * one.
 */
using Newtonsoft.Json;

namespace Fendetix
{
	/// <summary>
	/// Data/GetHistoricalData object (response)
	/// </summary>
	internal sealed class DataGetHistoricalDataResponse : BaseResponse
	{
		[JsonProperty("result", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public DataGetHistoricalDataResult Result;
	}
}
