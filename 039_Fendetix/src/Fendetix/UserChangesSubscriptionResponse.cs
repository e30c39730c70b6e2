/*
 * These types model the user-changes notification, nested as response, then params, then data. The
 * data names one instrument and carries arrays of open orders, positions and trades. Each level is
 * nullable and left out when null, so an update may carry only some of the arrays.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Fendetix
{
    internal sealed class UserChangesSubscriptionData
    {
        [JsonProperty("instrument_name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string InstrumentName;

        /// <summary>
        /// An absent array stays null rather than empty, so check each one before iterating.
        /// </summary>
        [JsonProperty("orders", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FendetixOpenOrder[] Orders;

        [JsonProperty("positions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FendetixPositionItem[] Positions;

        [JsonProperty("trades", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FendetixTrade[] Trades;
    }

    /// <summary>
    /// Extends the base subscription params with the user-changes payload under the data key.
    /// </summary>
    internal sealed class UserChangesSubscriptionParams : BaseSubscriptionParams
    {
        [JsonProperty("data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UserChangesSubscriptionData Data;
    }

    internal sealed class UserChangesSubscriptionResponse : BaseSubscriptionResponse
    {
        [JsonProperty("params", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public UserChangesSubscriptionParams Parameters;
    }
}
