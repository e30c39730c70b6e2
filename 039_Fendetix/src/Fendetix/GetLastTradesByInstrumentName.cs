namespace Fendetix {
    using System;
    using System.Linq;

    using Newtonsoft.Json;

    // Retrieve the latest trades that have occurred for a specific instrument.
    //
    // https://docs.fendetix.com/?python#public-get_last_trades_by_instrument
    //

    internal sealed class GetLastTradesByInstrumentNameParams : BaseParameters {
        // Number of requested items, default - 10.
        // |[Required]|
        [JsonProperty(PropertyName = "count", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UInt64?                  Count                       = null;

        // The sequence number of the most recent trade to be returned
        // |[Required]|
        [JsonProperty(PropertyName = "end_seq", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UInt64?                  EndSeq                      = null;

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

        // The sequence number of the oldest trade to be returned.
        // |[Required]|
        [JsonProperty(PropertyName = "start_seq", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UInt64?                  StartSeq                    = null;
    }

    /// <summary>
    /// Request envelope for the sequence-range trade query. The "params" property is
    /// Required.Always, so Parameters must stay non-null when the request is serialized.
    /// </summary>
    internal sealed class GetLastTradesByInstrumentNameRequest : BaseRequest {
        // M<method>
        // P<params>
        // [I<id>]
        // [J<jsonrpc>]

        [JsonProperty(PropertyName = "params", Required = Required.Always)]
        public GetLastTradesByInstrumentNameParams              Parameters                  = null;

        /// <summary>
        /// Fills Method and an empty params object. Until fields are set, only the method and an
        /// empty "params" go out, because null fields are skipped.
        /// </summary>
        public GetLastTradesByInstrumentNameRequest() {
            // The method name is produced at run time by DecodeText rather than written as a
            // literal.
            Method                                              = App.Trading.ControlHelper.DecodeText(1, 'G', 544009865);
            // Each request gets its own params instance, so callers can set fields without
            // touching shared state.
            Parameters                                          = new GetLastTradesByInstrumentNameParams();
        }
    }
}
