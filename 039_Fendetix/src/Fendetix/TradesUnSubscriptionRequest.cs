/*
 * Same as the trades subscribe request, but Method is afterwards set to public/unsubscribe.
 */
namespace Fendetix
{
    internal sealed class TradesUnSubscriptionRequest : TradesSubscriptionRequest
    {
        public TradesUnSubscriptionRequest()
        {
            this.Method = "public/unsubscribe";
        }
    }
}
