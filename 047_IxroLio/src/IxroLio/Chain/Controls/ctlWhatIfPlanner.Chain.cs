// Wired by the simple chain's designer: hands a panel's resizes to the relayout timer.
using System;
using System.Windows.Forms;

namespace IxroLio.Chain.Controls
{
    public partial class ctlWhatIfPlanner
    {
        internal static void AddControlEventHandler<T0>(T0 control, EventHandler handler, char key, int salt) where T0 : Control
        {
            control.Resize += handler;
        }
    }
}
