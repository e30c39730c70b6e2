// Used by the underlying list CtlUnderlyingList: two members its pieces call and no file holds, doing the least
// their callers need (nothing pins more).
namespace IxroLio.Search.UI.DesignControls
{
    public partial class CtlUnderlyingList
    {
        // The column headers' message texts by key ("MsgSecType", ...): their table is not in the source, so no text.
        private static string GetMessage(string key) => string.Empty;
    }
}

namespace SearchPanels
{
    internal partial class SearchMainForm
    {
        // The search's local symbol database (its statistics rows per symbol, read by the underlying list and the template
        // selection): its path and schema stand only in obfuscated strings of 054's left-out SymbolDataCollector.cs, so
        // none is opened (the callers then show no statistics).
        internal static object OpenDatabase(ref string message) => null;
    }
}
