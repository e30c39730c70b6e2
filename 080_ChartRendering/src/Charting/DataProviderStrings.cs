// The tooltip format strings the plot boxes read from a resource table that is not in the source;
// they return no text.
namespace DataProvider.Resources
{
    internal static class Strings
    {
        internal static string VerticalAreaToolTipFormat => string.Empty;
        internal static string HorizontalAreaToolTipFormat => string.Empty;
    }
}
