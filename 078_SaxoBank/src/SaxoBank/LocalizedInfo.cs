/*
 * Pairs a string key with a string value as read from or written to JSON. Either one may be null,
 * and a null member is omitted on output.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class LocalizedInfo
    {
        [JsonProperty(PropertyName = "Key", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Key { get; set; }

        [JsonProperty(PropertyName = "Value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Value { get; set; }

        #region ctor
        
        public LocalizedInfo()
        {
            this.Key = this.Value = null;
        }
        #endregion
    }
}
