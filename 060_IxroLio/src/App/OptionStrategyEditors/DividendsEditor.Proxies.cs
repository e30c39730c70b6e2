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

        internal static double GetInputValue<T0>(T0 input, int key1, char key2) where T0 : DevComponents.Editors.DoubleInput
        {
            return input.Value;
        }

        internal static void ႷႨ<T0, T1>(T0 checkBox, T1 handler, char key1, int key2) where T0 : DevComponents.DotNetBar.Controls.CheckBoxX where T1 : System.Delegate
        {
            checkBox.CheckedChanged += handler as System.EventHandler;
        }
    }
}
