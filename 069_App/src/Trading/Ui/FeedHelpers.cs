 /*
  * Holds a feed subscription's kind, symbol selection, completion callback and status text, and
  * registers a resource resolver when the type is first used.
  */
 namespace Trading.Ui
{
    internal sealed partial class FeedHelpers
    {
        public TradingEventKind Subscription;

        public DataFeed.SymbolSelection Selection;

        public DataFeed.OnSubscriptionCompletedDelegate CompletedHandler;

        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        public string statusMessage = string.Empty;

        private static bool isInitialized;

        public FeedHelpers()
        {
        }

        [System.Security.SecuritySafeCritical]
        static FeedHelpers()
        {
            RegisterResourceResolver();
        } 

        internal static System.Reflection.Assembly ResolveAssembly(object b, System.ResolveEventArgs f)
        {
            // Passes the resolve arguments to ResolveResource with fixed key values and casts the
            // result; the sender is not forwarded.
            return (System.Reflection.Assembly)ResolveResource("eadd3a37-1a1c-4e62-84f3-40c2a7b33941", 38028, 221, null, f, null);
        }
    }
}
