/*
 * Builds an index request. The constructor sets the method name and attaches a currency-only
 * parameter object for callers to fill.
 */
using Newtonsoft.Json;

namespace Fendetix
{
	/// <summary>
	/// Data/GetIndex object (request)
	/// </summary>
	internal sealed class DataGetIndexRequest : BaseRequest
	{
		public DataGetIndexRequest()
		{
			this.Method = "data/getindex";
			this.Parameters = new CurrencyOnlyRequestParams();
		}

		/// <summary>
		/// A null here makes serialization throw under Required.Always.
		/// </summary>
		[JsonProperty("params", Required = Required.Always)]
		public CurrencyOnlyRequestParams Parameters;
	}
}
