// The designer proxy ctlStrategySettingsAdditionalPayoff.SetName
// that the left-out dialogs' InitializeComponent call and no file holds: the control's Name, as their designers set it in
// plain code (ctlPayoff.SetControlName beside it does the same step).
using System.Windows.Forms;

namespace IxroLio.Strategy.Resources.Controls
{
    internal partial class ctlStrategySettingsAdditionalPayoff
    {
        internal static void SetName<T0>(T0 control, string name, int key1, int key2) where T0 : Control
        {
            control.Name = name;
        }
    }
}
