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
    }
}
