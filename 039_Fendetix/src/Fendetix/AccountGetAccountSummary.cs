namespace Fendetix {
    using System;

    using Newtonsoft.Json;

    // Retrieves user account summary.
    //
    // https://docs.fendetix.com/?python#private-get_account_summary
    //

    internal sealed class AccountGetAccountSummaryParams : BaseParameters {
        // Account currency, default - all currencies
        // |[Optional]|
        // |!! Valid Values: "BTC" | "ETH" | default = all currencies
        [JsonProperty(PropertyName = "currency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public String                   Currency                    = null;

        // Include fields: futures_pl, options_pl, options_delta, options_gamma, options_vega, options_theta, margin_balance (default false)
        // |[Optional]| 
        [JsonProperty(PropertyName = "extended", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Boolean                  Extended                    = true;
    }

    /// <summary>
    /// Request envelope for the account summary call. The params object is always serialized, and
    /// Extended is always sent with it.
    /// </summary>
    internal sealed class AccountGetAccountSummaryRequest : BaseRequest {
        // M<method>
        // P<params>
        // [I<id>]
        // [J<jsonrpc>]
        [JsonProperty(PropertyName = "params", Required = Required.Always)]
        public AccountGetAccountSummaryParams                   Parameters                  = null;

        /// <summary>
        /// Sets the method name and a default params object in which Extended is true.
        /// </summary>
        public AccountGetAccountSummaryRequest() {
            // The method name is decoded at run time by DecodeText rather than stored as a
            // literal.
            Method                                              = App.Trading.ControlHelper.DecodeText(3, '^', 544010089);
            // Unlike the other params types, Extended is a non-nullable bool initialized to true,
            // so NullValueHandling never drops it and the request always asks for the extended
            // fields. Currency stays null, and so is omitted, unless set.
            Parameters = new AccountGetAccountSummaryParams();
        }
    }
}
