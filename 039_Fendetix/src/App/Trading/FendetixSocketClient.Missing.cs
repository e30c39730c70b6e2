// Members of the socket client that are not in the source, written from their uses: after a successful sign-in the client
// subscribes to the user's changes (SubscribeUserChanges, which nothing else starts); AuthMessages, ResourceAnchor and
// SymbolMapper.SymbolNameFilter and ParserPlaceholder are named only as a string decoder's key (typeof argument); the feed's symbol selection keeps
// its builder (TradingSessionSelection.ParentContext, set by SymbolBuilder, read by the book controls).
namespace App.Trading
{
    internal sealed partial class FendetixSocketClient
    {
        private sealed class AuthMessages { }

        private sealed class ResourceAnchor { }

        internal sealed class ParserPlaceholder { }

        private void OnLoginSucceeded() => SubscribeUserChanges();
    }

    internal sealed partial class TradingSessionSelection
    {
        /// <summary>The symbol's builder, which holds the exchange instrument.</summary>
        internal SymbolBuilder ParentContext;
    }

    internal sealed partial class SymbolMapper
    {
        internal sealed class SymbolNameFilter { }
    }
}
