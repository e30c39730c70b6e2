// The resource class of the totals grid's layout messages (PortfolioGridControl reads it); its .resx is not in
// the source, so the texts are written from the names the caller reads.
namespace PortfolioCharts
{
    internal static class beeBaseItemsResx
    {
        internal static string Label_Error => "Error";

        internal static string Prop_LoadLayoutError => "The layout could not be loaded.";

        internal static string Prop_SaveLayoutError => "The layout could not be saved.";
    }
}
