/*
 * Builds a request for the list of index price names. It sets only the method name and declares no
 * parameter object of its own.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    /// <summary>
    /// Data/GetIndexPriceNames object (request)
    /// </summary>
    internal sealed class FendetixGetIndexPriceNamesRequest : BaseRequest
    {
        public FendetixGetIndexPriceNamesRequest()
        {
            this.Method = "data/getindexpricenames";
        }
    }
}
