namespace Hedging.Controls
{
    internal sealed partial class OptionsSettingsView
    {
        // Named only as a decoder token (typeof) by the hedging files; no file holds it.
        internal sealed class PredicateCache { }
    }
}
