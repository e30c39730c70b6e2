using DevComponents.DotNetBar.Metro;

namespace IxroLio.UI.Forms.Security_Editors
{
    public partial class frmEditDividends : MetroForm
    {
        /// <summary>Key type the string decoder is called with.</summary>
        internal sealed class DateKeySelectors
        {
        }

        // String decoders: the table they read is not in the source, so they return no text.
        internal static string ႭႰ(int key1, int id, int key2)
        {
            return "";
        }

        internal static string ႰႤ(int id, int key1, int key2)
        {
            return "";
        }

        internal static void ႤႥ<T0>(T0 control, char key1, int key2) where T0 : System.Windows.Forms.Control
        {
            control.SuspendLayout();
        }

        // Key-switched setter: key1 XOR key2 picks the property. 126 is the option editor's second input,
        // loaded from the ask (Resources.CtlFuturesTermStructure.GetPriceValue, 64), so it writes the ask back.
        internal static void ႤႼ<T0>(T0 security, double value, int key1, char key2) where T0 : galdaLio.Security
        {
            switch (key1 ^ key2)
            {
                case 126:
                    security.Ask = value;
                    break;
            }
        }
    }
}
