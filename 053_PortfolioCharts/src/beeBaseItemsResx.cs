// The resource class of the totals grid's layout messages (PortfolioGridControl reads it); its .resx is not in
// the source, so each gives no text.
namespace PortfolioCharts
{
    internal static class beeBaseItemsResx
    {
        internal static string Label_Error => "";

        internal static string Prop_LoadLayoutError => "";

        internal static string Prop_SaveLayoutError => "";
    }
}
