using System.Drawing;

namespace IxroLio.UI.Controls.Parts
{
    // Colour proxy: the table that maps its keys to a colour is not in the source, so it gives no colour.
    public partial class CtlStrategyPropertiesHorizontalSnapshot
    {
        internal static Color GetStatusColor(int key1, char key2)
        {
            return Color.Empty;
        }

        internal static bool IsHandleReady<T0>(T0 control, int key1, char key2) where T0 : System.Windows.Forms.Control
        {
            return control.IsHandleCreated;
        }

        internal static Color GetColor(int key1, char key2)
        {
            return Color.Empty;
        }

        internal static bool IsOutOfRange(double value)
        {
            return value >= double.MaxValue || value <= double.MinValue;
        }

        internal static void SetAutoSetDisplayFormat<T0>(T0 input, bool value, int key1, int key2) where T0 : beeUI.beeDoubleInput
        {
            input.AutoSetDisplayFormat = value;
        }
    }
}
