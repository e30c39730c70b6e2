// Names and formats the reply and request records use and that no file holds: the book channels' JSON-RPC methods,
// and the number formats of the records' descriptions (general format, invariant culture at the callers).
namespace Fendetix
{
    /// <summary>
    /// JSON-RPC method names the book channel requests use (the same public methods as the quote, ticker and trades
    /// subscriptions).
    /// </summary>
    internal static class FendetixConstants
    {
        internal const string METHOD_SUBSCRIBE = "public/subscribe";
        internal const string METHOD_UN_SUBSCRIBE = "public/unsubscribe";
    }

    /// <summary>Formats of the amounts and prices in the quote and ticker descriptions.</summary>
    internal sealed class SettingsProvider
    {
        internal static readonly SettingsProvider Settings = new SettingsProvider();
        internal string AmountFormat = "G";
        internal string PriceFormat = "G";
    }

    internal sealed partial class FendetixInstrumentTickSizeStep
    {
        /// <summary>Format of a value shown with its currency.</summary>
        internal static string TickSizeFormat = "G";
    }
}
