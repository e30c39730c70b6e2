// Designer proxy members of StrategyPanels.SecuritySelectionForm that the left-out
// settings panels' and dialogs' InitializeComponent call and no file holds, each doing the designer step its name and
// arguments say, the box's Checked, as the panels' plain code sets it.
using DevComponents.DotNetBar.Controls;

namespace StrategyPanels
{
    internal sealed partial class SecuritySelectionForm
    {
        internal static void SetChecked<T0>(T0 box, bool value, int key1, int key2) where T0 : CheckBoxX
        {
            box.Checked = value;
        }
    }
}
