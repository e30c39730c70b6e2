// The resource texts of Resources.ctlTrades that the trades view's removal
// question (Controls/Views/ctlTrades.cs) shows: their table is not in the source (encoded), so each gives no text, as the
// holder's other resource texts (Resources.ctlStrategy.GetLocalizedText19/20).
namespace IxroLio.Strategy.Resources
{
    partial class ctlTrades
    {
        internal static string GetResourceLabel() => string.Empty;

        internal static string GetResourceString() => string.Empty;

        internal static string GetResourceMessage() => string.Empty;

        internal static string GetResourceText() => string.Empty;
    }
}
