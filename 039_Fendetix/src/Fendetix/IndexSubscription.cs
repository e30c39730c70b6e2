/*
 * Builds the JSON-RPC messages for subscribing to and unsubscribing from index price updates, and
 * maps the index price notifications that come back. Both request types share one parameter
 * object; only the method name differs. An incoming notification deserializes into
 * IndexSubscriptionResponse, whose Parameters hold IndexSubscriptionData with the index name,
 * price and timestamp. GetDescription turns that data into text.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using System.ComponentModel;

namespace Fendetix
{
    /// <summary>
    /// index subscription request parameters.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    internal class IndexSubscriptionRequest : BaseRequest
    {
        #region Public Members

        /// <summary>
        /// Request parameters.
        /// </summary>
        [JsonProperty("params", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public BaseSubscriptionRequestParams Parameters;

        #endregion //Public Members

        /// <summary>
        /// Constructor.
        /// </summary>
        public IndexSubscriptionRequest()
        {
            // The method name decides which remote call this message makes. The unsubscribe
            // subclass overwrites it after this constructor has run.
            Method = "public/subscribe";
            // Parameters starts as a fresh instance instead of null, so callers can fill in its
            // fields at once. A null here would drop "params" from the JSON, because null values
            // are ignored.
            Parameters = new BaseSubscriptionRequestParams();
        }
    }

    /// <summary>
    /// index unsubscription request.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    internal sealed class IndexUnSubscriptionRequest : IndexSubscriptionRequest
    {
        /// <summary>
        /// COnstructor.
        /// </summary>
        public IndexUnSubscriptionRequest() : base()
        {
            // The base constructor runs first and sets "public/subscribe" and a new parameter
            // object. Overwriting only Method here means unsubscribe sends the same parameter
            // shape under a different method name.
            Method = "public/unsubscribe";
        }
    }

    #region Index Data

    /// <summary>
    /// index subscription data.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    internal sealed class IndexSubscriptionData
    {
        #region Public Members

        /// <summary>
        /// name of an index.
        /// </summary>
        [JsonProperty("index_name", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string IndexName;

        /// <summary>
        /// price of an index.
        /// </summary>
        [JsonProperty("price", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public double? Price;

        /// <summary>
        /// event timestamp as milliseconds since the Unix epoch.
        /// </summary>
        [JsonProperty("timestamp", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public ulong? Timestamp;

        #endregion //Public Members

        /// <summary>
        /// Constructor.
        /// </summary>
        public IndexSubscriptionData()
        {
            // Every field starts null, and nulls are ignored during deserialization. So a
            // notification that lacks a field leaves it null rather than zero, and consumers can
            // tell a missing value from a real 0.
            IndexName = null;
            Price = null;
            Timestamp = null;
        }

        /// <summary>
        /// Gets description text.
        /// </summary>
        /// <returns> Description text.</returns>
        public string GetDescription()
        {
            StringBuilder tStringBuilder = new StringBuilder();

            // Each label is preceded by a newline, so the text begins with "\n". Price uses "G"
            // with the invariant culture, so 123.5 prints as "123.5" under any locale, and a null
            // price prints "NULL". A null IndexName or Timestamp appends nothing, leaving
            // "IndexName=" with an empty value.
            tStringBuilder.Append("\nIndexName=").Append(IndexName)
                          .Append("\nPrice=").Append(Price.HasValue ? Price.Value.ToString("G", System.Globalization.CultureInfo.InvariantCulture) : "NULL")
                          .Append("\nTimestamp=").Append(Timestamp)
                          .AppendLine();

            return tStringBuilder.ToString();
        }    
    }

    /// <summary>
    /// index subscription parameters.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    internal sealed class IndexSubscriptionParams : BaseSubscriptionParams
    {
        #region Public Members

        /// <summary>
        /// index price data.
        /// </summary>
        [JsonProperty("data", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public IndexSubscriptionData Data;

        #endregion //Public Members

        /// <summary>
        /// Constructor.
        /// </summary>
        public IndexSubscriptionParams()
        {
            // Data stays null unless the incoming message carries a "data" member, so readers must
            // check it before use.
            Data = null;
        }
    }
    
    /// <summary>
    /// index subscription response.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    internal sealed class IndexSubscriptionResponse : BaseSubscriptionResponse
    {
        #region Public Members

        /// <summary>
        /// Response parameters.
        /// </summary>
        [JsonProperty("params", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public IndexSubscriptionParams Parameters;

        #endregion // Public Members
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public IndexSubscriptionResponse()
        {
            // Parameters stays null until the deserializer finds "params", so a message without it
            // yields no index data.
            Parameters = null;
        }
    }
    #endregion //Index Data
}
