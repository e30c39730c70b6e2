using System.Windows.Forms;

namespace IxroLio.UI
{
    public static partial class GlobalEvents
    {
        // The form that holds the control: owner of the dialogs the control opens.
        internal static Form GetMainForm(Control control)
        {
            return control.FindForm();
        }
    }
}
