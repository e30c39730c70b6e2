using System.Drawing;
using DevComponents.DotNetBar;

namespace IxroLio.Portfolio.Views
{
    // The colour pickers' wrappers GreeksSettingsPanel, PortfolioColorSettingsPanel (and PortfolioMarginsSettingsControl)
    // call and no file holds: set a picker's colour (ctlViewHistoryMesh.SetSelectedColor, RenameDialog.SetSelectedColor) and read it back
    // (CashFlowValueResolver.GetSelectedColor).
    public partial class ctlViewHistoryMesh
    {
        internal static void SetSelectedColor<T0>(T0 picker, Color color, char key1, int key2) where T0 : ColorPickerButton => picker.SelectedColor = color;
    }
}

namespace PortfolioCharts
{
    internal sealed partial class RenameDialog
    {
        internal static void SetSelectedColor<T0>(T0 picker, Color color, int key1, char key2) where T0 : ColorPickerButton => picker.SelectedColor = color;
    }

    internal partial class CashFlowValueResolver
    {
        internal static Color GetSelectedColor<T0>(T0 picker, char key1, int key2) where T0 : ColorPickerButton => picker.SelectedColor;
    }
}
