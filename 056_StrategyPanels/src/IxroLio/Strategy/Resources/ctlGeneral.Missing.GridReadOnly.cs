// The grid step of the flatten dialog SecuritySelectionForm that sets its
// panel's ReadOnly: true in its designer and false in its constructor, as its other version (SecuritySelectionForm.2) sets
// PrimaryGrid.ReadOnly at the same two steps. The trailing keys are obfuscation and are ignored.
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Strategy.Resources
{
    partial class ctlGeneral
    {
        internal static void ApplyGridReadOnly<T0>(T0 panel, bool value, char key1, char key2) where T0 : GridPanel
        {
            panel.ReadOnly = value;
        }
    }
}
