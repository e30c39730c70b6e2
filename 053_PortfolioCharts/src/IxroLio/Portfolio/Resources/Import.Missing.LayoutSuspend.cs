using System.Windows.Forms;

namespace IxroLio.Portfolio.Resources
{
    // The layout suspension its designer starts with on the form, which no file holds.
    internal sealed partial class Import
    {
        internal static void SuspendFormLayout<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            control.SuspendLayout();
        }
    }
}
