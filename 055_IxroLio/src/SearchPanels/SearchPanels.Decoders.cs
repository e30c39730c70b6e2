// Not in the source: the string decoders and the resource wrapper that SearchUI's preview texts call, in classes no
// file holds; only these members. The trailing key arguments of the wrapper are obfuscation and are ignored.
using System.Globalization;
using System.Resources;

namespace SearchPanels
{
    // The string table of this decoder is not in the source: it gives no text.
    internal partial class SearchMainForm
    {
        internal static string ResolveString(char key1, int key2, int id, long key3) => "";
    }

    // The string table of this decoder is not in the source: it gives no text.
    internal partial class StrategyPanel
    {
        internal static string LookupDecodedString(int id, int key1, int key2) => "";
    }

    internal partial class SearchResultsView
    {
        internal static string GetResourceString(ResourceManager manager, string name, CultureInfo culture, int key1, char key2) => manager.GetString(name, culture);
    }
}
