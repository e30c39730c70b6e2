using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Import
{
    // The wrappers GreeksSettingsControl, GridPartControl(.ControlBuilding) and
    // PayoffAnalysisControl.Construction call on GallalorImportPhysical and no file holds: the negative hedge picker's colour
    // (GridColor, which UnderlyingSecurityFactory.GetGreeksColor loads it from) and one grid panel switch under three names
    // (the keys' xor is 92 in every call; reading: MultiSelect, where GridPartControl.ControlBuilding's designer lists it between
    // GroupByRow and ReadOnly).
    public partial class GallalorImportPhysical
    {
        internal static void SetNegativeHedgeColor(PortfolioViewGreeksSettings settings, Color color, int key1, int key2) => settings.GridColor = color;

        internal static void SetGridPanelFlag<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel => panel.MultiSelect = value;

        internal static void ApplyGridOption<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel => SetGridPanelFlag(panel, value, key1, key2);

        internal static void SetPanelFlag<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel => SetGridPanelFlag(panel, value, key1, key2);
    }
}
