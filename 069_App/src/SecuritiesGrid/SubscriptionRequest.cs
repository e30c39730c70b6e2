/*
 * Holds one queued subscription operation and its optional completion callback.
 */
namespace SecuritiesGrid
{
	internal sealed class SubscriptionRequest
	{
		public RequestKind Kind;

		public string Name = string.Empty;

		public DataFeed.SymbolSelection Selection;

		public DataFeed.OnSubscriptionCompletedDelegate Completed;
	}
}
