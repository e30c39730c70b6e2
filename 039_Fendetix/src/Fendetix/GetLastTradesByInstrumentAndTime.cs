namespace Fendetix {
    using System;
    using System.Linq;

    using Newtonsoft.Json;

    // Retrieve the latest trades that have occurred for a specific instrument and within a given time range.
    //
    // https://docs.fendetix.com/?python#public-get_last_trades_by_instrument_and_time
    //

    internal sealed class GetLastTradesByInstrumentNameAndTimeParams : BaseParameters {
        // Number of requested items, default - 10.
        // |[Required]|
        [JsonProperty(PropertyName = "count", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UInt64?                  Count                       = null;

        // The most recent timestamp to return result for. Filter out all trades that happened after specified timestamp.
        // |[Required]|
        [JsonProperty(PropertyName = "end_timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UInt64?                  EndTimestamp                = null;

        // If true, return results ordered from the oldest to the latest, default - false.
        // |[Optional]|
        [JsonProperty(PropertyName = "include_old", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Boolean?                 IncludeOld                  = null;

        // Instrument name.
        // |[Required]|
        [JsonProperty(PropertyName = "instrument_name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public String                   InstrumentName              = null;

        // Direction of results sorting - asc for results ordered from the oldest to the latest; desc for results ordered from the latest to
        // the oldest (default).
        // |[Required]|
        // |!! Valid Values: "asc" | "desc" | default = desc
        [JsonProperty(PropertyName = "sorting", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public String                   Sorting                     = null;

        // The earliest timestamp to return result for
        // |[Required]|
        [JsonProperty(PropertyName = "start_timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UInt64?                  StartTimestamp              = null;
    }

    /// <summary>
    /// Request envelope for the time-range trade query. Serializing it always emits a "params"
    /// object, because the property is Required.Always and the constructor fills it, so a null
    /// Parameters would make serialization fail.
    /// </summary>
    internal sealed class GetLastTradesByInstrumentNameAndTimeRequest : BaseRequest {
        // M<method>
        // P<params>
        // [I<id>]
        // [J<jsonrpc>]

        [JsonProperty(PropertyName = "params", Required = Required.Always)]
        public GetLastTradesByInstrumentNameAndTimeParams       Parameters                      = null;

        /// <summary>
        /// Method is set here rather than by callers, so each request instance names its RPC method
        /// at construction. Any params left null are omitted from the JSON by
        /// NullValueHandling.Ignore and fall back to the exchange's defaults.
        /// </summary>
        public GetLastTradesByInstrumentNameAndTimeRequest() {
            // The method name comes from ControlHelper.DecodeText at run time and does not appear
            // as a literal in this file.
            Method                                              = App.Trading.ControlHelper.DecodeText(4, 'I', 544009891);
            // A fresh params object per request keeps one request's filters from leaking into
            // another.
            Parameters                                          = new GetLastTradesByInstrumentNameAndTimeParams();
        }
    }
}
