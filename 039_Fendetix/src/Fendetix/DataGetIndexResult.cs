using Newtonsoft.Json;
using System;

namespace Fendetix
{
	/// <summary>
	/// Data/GetIndex object (result)
	/// </summary>
	internal sealed class DataGetIndexResult
	{
		/// <summary>
		/// BTC index.
		/// </summary>
		[JsonProperty("BTC", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double? BTC_USD;

		/// <summary>
		/// EDP index.
		/// </summary>
		[JsonProperty("edp", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double? EDP;

		/// <summary>
		/// ETH index.
		/// </summary>
		[JsonProperty("ETH", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public double? ETH_USD;

		/// <summary>
		/// Retrieves the index value.
		/// </summary>
		/// <returns>The index value. If value is null, NaN is returned.</returns>
		public double GetValue()
		{
			// BTC wins over ETH when both are present; the "edp" value is never returned here.
			if (this.BTC_USD != null)
				return this.BTC_USD.Value;

			if (this.ETH_USD != null)
				return this.ETH_USD.Value;

			// NaN rather than zero, so callers can tell a missing index from a real value.
			return Double.NaN;
		}
	}
}
