// Designer proxy members of IxroLio.Strategy.Resources.ctlBasket that the left-out
// settings panels' and dialogs' InitializeComponent call and no file holds, each doing the designer step its name and
// arguments say, the tool tip's own SetToolTip (StrategySettingsPanel2.InitializeComponent, the panel's HelpToolTip).
using System.Windows.Forms;

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlBasket
    {
        internal static void SetToolTipText<T0, T1, T2>(T1 toolTip, T0 control, T2 text, int key1, int key2) where T0 : Control where T1 : ToolTip where T2 : class
        {
            toolTip.SetToolTip(control, text as string);
        }
    }
}
