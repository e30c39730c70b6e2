using System.Drawing;

namespace App.OptionStrategyEditors
{
    // Colour proxy: the table that maps its keys to a colour is not in the source, so it gives no colour.
    internal sealed partial class DividendsEditor
    {
        internal static Color ChooseColor(char key1, int key2)
        {
            return Color.Empty;
        }

        internal static void SetControlName<T0, T1>(T1 control, T0 name, int key1, int key2) where T1 : System.Windows.Forms.Control
        {
            control.Name = name as string;
        }
    }
}
