/*
 * Carries the optional filters of an instruments request. A null Currency or Kind is left out of
 * the serialized params.
 */
using Newtonsoft.Json;

namespace Fendetix
{
	/// <summary>
	/// Data/GetInstruments object (parameters)
	/// </summary>
	internal sealed class DataGetInstrumentsParams : BaseParameters
	{
		[JsonProperty("currency", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public string Currency;

		/// <summary>
		/// This is a plain bool, so NullValueHandling never applies. It is always written, as false
		/// unless set.
		/// </summary>
		[JsonProperty("expired", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public bool Expired;

		[JsonProperty("kind", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
		public string Kind;
	}
}
