/*
 * Identifies an instrument by asset type and UIC. It turns that pair into a single string key
 * through the static GetKey, which the instance method also calls.
 */
using SaxoBank.Resources.Forms;
using App.Streaming;
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class InstrumentKey
    {
        [JsonProperty(PropertyName = "AssetType", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public AssetType? AssetType { get; set; }

        [JsonProperty(PropertyName = "Uic", NullValueHandling = NullValueHandling.Ignore)]
        public long? UIC { get; set; }

        public InstrumentKey()
        {
            this.AssetType = null;
            this.UIC = null;
        }

        /// <summary>
        /// A missing asset type or UIC becomes an empty string instead of throwing, so a partly
        /// filled key still yields a string. The enum is rendered by its name.
        /// </summary>
        public string GetKey()
        {
            var assetType = this.AssetType == null
                ? string.Empty
                : this.AssetType.ToString();

            var uic = this.UIC == null ? string.Empty : this.UIC.ToString();
            return GetKey(assetType, uic);
        }

        /// <summary>
        /// Passes both parts to FrmSymbolSelection.FormatText with a template taken from
        /// StreamingClient.DecodeString. Callers that hold raw strings get the same key as the
        /// instance method produces.
        /// </summary>
        public static string GetKey(string assetType, string uic) => FrmSymbolSelection.FormatText<object, object, string>(StreamingClient.DecodeString(null, typeof(SaxoBank.EditOrderWithControlState), 377741609, 8), assetType, uic, 909, 1003);
    }
}
