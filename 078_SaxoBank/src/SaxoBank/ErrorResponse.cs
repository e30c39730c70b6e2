/*
 * Holds an error code and message read from JSON. Each field stays null if the payload omits it or
 * sends null, because NullValueHandling.Ignore skips such values.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    sealed class ErrorResponse
    {
        [JsonProperty(PropertyName = "ErrorCode", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string ErrorCode { get; set; }

        [JsonProperty(PropertyName = "Message", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Message { get; set; }

        public ErrorResponse()
        {
            this.ErrorCode = this.Message = null;
        }
    }
}
