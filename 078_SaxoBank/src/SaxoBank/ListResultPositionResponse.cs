/*
 * Holds one page of position results as read from JSON: the position records in Data, plus the
 * count, continuation link and row limit under the "__count", "__next" and "MaxRows" keys. Every
 * property is optional. A key that is missing or null in the JSON leaves its field null.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class ListResultPositionResponse
    {
        private long? _Count;
        private string _NextURL;
        private PositionResponse[] _Data;
        private long? _MaxRows;

        [JsonProperty(PropertyName = "__count", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? Count
        {
            get => _Count;
            set => _Count = value;
        }

        /// <summary>
        /// Null when the JSON has no "__next" value. The string is stored as given and is not
        /// parsed or checked as a URI.
        /// </summary>
        [JsonProperty(PropertyName = "__next", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string NextURL
        {
            get => _NextURL;
            set => _NextURL = value;
        }

        [JsonProperty(PropertyName = "Data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PositionResponse[] Data
        {
            get => _Data;
            set => _Data = value;
        }

        [JsonProperty(PropertyName = "MaxRows", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? MaxRows
        {
            get => _MaxRows;
            set => _MaxRows = value;
        }

        public ListResultPositionResponse()
        {
            this._Count = default;
            this._MaxRows = default;
            this._NextURL = default;
            this._Data = default;
        }
    }
}
