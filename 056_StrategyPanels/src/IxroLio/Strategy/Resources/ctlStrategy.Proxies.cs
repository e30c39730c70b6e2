// Designer proxy members of IxroLio.Strategy.Resources.ctlStrategy that the left-out
// settings panels' and dialogs' InitializeComponent call and no file holds, each doing the designer step its name and
// arguments say, as its twin SecuritySelectionForm.AddControlToLayout does (StrategySettingsPanel2.InitializeComponent).
using System.Windows.Forms;

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlStrategy
    {
        internal static void AddControlToLayout<T0, T1>(T1 controls, T0 control, int column, int row, int key1, int key2) where T0 : Control where T1 : TableLayoutControlCollection
        {
            controls.Add(control, column, row);
        }
    }
}
