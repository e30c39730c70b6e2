using Newtonsoft.Json;

namespace TelvaLio
{
	/// <summary>
	/// One quote of a QuoteListModel: its kind (typ), price (prc) and volume (vol), as MarketDataFeed and MarketStreamer read them.
	/// </summary>
	public class QuoteModel
	{
		[JsonProperty(PropertyName = "typ", NullValueHandling = NullValueHandling.Ignore)]
		public string typ { get; set; }

		[JsonProperty(PropertyName = "prc", NullValueHandling = NullValueHandling.Ignore)]
		public decimal? prc { get; set; }

		[JsonProperty(PropertyName = "vol", NullValueHandling = NullValueHandling.Ignore)]
		public long? vol { get; set; }
	}

	/// <summary>
	/// HTTP method of a broker request (SendRequest, ExecuteRequest); pieces of the part name GET/POST and Get/Post alike.
	/// </summary>
	public enum HttpVerb
	{
		GET,
		POST,
		PUT,
		Delete,
		Get = GET,
		Post = POST
	}
}
