// The designer step of the flatten dialog SecuritySelectionForm that sets
// its grid's ExpandButtonType (the grid's property of that name, as the twin SecurityPickerForm.Proxies sets it for the
// other version of this dialog). The trailing keys are obfuscation and are ignored.
using DevComponents.DotNetBar.SuperGrid;

namespace StrategyPanels
{
    partial class SecurityBasketControl
    {
        internal static void SetExpandButtonType<T0>(T0 grid, ExpandButtonType type, int key1, int key2) where T0 : SuperGridControl
        {
            grid.ExpandButtonType = type;
        }
    }
}
