/*
 * Time reply whose result is a single unsigned integer, left null when the reply omits it or sends
 * null.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class GetFendetixTimeResponse : BaseResponse
    {
        [JsonProperty(PropertyName = "result", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ulong? Result;
    }
}
