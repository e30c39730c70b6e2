/*
 * Builds a "public/get_time" request; unlike the other requests here, it sets no params object.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class GetFendetixTimeRequest : BaseRequest
    {
        public GetFendetixTimeRequest()
        {
            Method = "public/get_time";
        }
    }
}
