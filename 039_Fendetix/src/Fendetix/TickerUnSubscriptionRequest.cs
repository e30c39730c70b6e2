/*
 * Same request as ticker subscribe, but the base constructor's Method is replaced with
 * public/unsubscribe.
 */
namespace Fendetix
{
    internal sealed class TickerUnSubscriptionRequest : TickerSubscriptionRequest
    {
        public TickerUnSubscriptionRequest()
        {
            this.Method = "public/unsubscribe";
        }
    }
}
