/*
 * Same request as subscribe, but Method is overwritten with public/unsubscribe after the base
 * constructor runs.
 */
namespace Fendetix
{
    internal sealed class QuoteUnSubscriptionRequest : QuoteSubscriptionRequest
    {
        public QuoteUnSubscriptionRequest()
        {
            this.Method = "public/unsubscribe";
        }
    }
}
