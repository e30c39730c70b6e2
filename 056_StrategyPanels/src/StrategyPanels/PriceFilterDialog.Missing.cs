// PriceFilterDialog's proxies the exposure grid, the basket grid and the
// strategy settings panel call and no file holds. ConfigureGridPanel as its twin of the same name and arguments (086's
// SharedHelpers.ConfigureGridPanel: editing and tree lines switched together); SetNumericFlags the integer input's ShowUpDown,
// as the plain twin designer StrategyPanel2.Designer sets it at the same step (after Name, before the tool tip);
// ComboItemsResource the key type the dialog hands the string decoder (only its name is used). The trailing keys are
// obfuscation and are ignored.
namespace StrategyPanels
{
    partial class PriceFilterDialog
    {
        internal static void ConfigureGridPanel<T0>(T0 panel, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.AllowEdit = value;
            panel.ShowTreeLines = value;
        }

        internal static void SetNumericFlags<T0>(T0 input, bool value, int key1, int key2) where T0 : DevComponents.Editors.NumericInputBase
        {
            input.ShowUpDown = value;
        }

        internal sealed class ComboItemsResource { }
    }
}
