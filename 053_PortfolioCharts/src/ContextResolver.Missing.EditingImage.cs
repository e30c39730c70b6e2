using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    // The grid panel switch PortfolioGridControl2.AlertGridPanel and .AlertHolders set on their
    // panels (true on the editable list, false on the read-only one; the keys' xor is 6 in both, so one switch under two
    // names; reading: ShowEditingImage, the panel's editing marker); no file holds it.
    internal static partial class ContextResolver
    {
        internal static void SetPanelFlag<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel => panel.ShowEditingImage = value;

        internal static void SetPanelOption<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel => SetPanelFlag(panel, value, key1, key2);
    }
}
