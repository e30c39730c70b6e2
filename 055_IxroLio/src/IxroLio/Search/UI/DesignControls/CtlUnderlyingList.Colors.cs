using System.Windows.Forms;

namespace IxroLio.Search.UI.DesignControls
{
    // Moved here from CtlUnderlyingList.6.cs (left out), so that the built designers can call it.
    public partial class CtlUnderlyingList : UserControl
    {
        /// <summary>
        /// Returns Color.Transparent whatever the keys are.
        /// </summary>
        internal static System.Drawing.Color ResolveTransparentColor(short key1, short key2)
        {
            return System.Drawing.Color.Transparent;
        }

        // Moved here from CtlUnderlyingList.6.cs (left out) too, for the conversion search's designer.
        internal static void ApplyBorderWidths<T0>(T0 style, int width, int key1, char key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            // The selector is key2 XOR key1 minus 84: 0 sets only the left border width, 1 sets
            // only the top width, and any other result leaves the style unchanged. For example,
            // key1 = 0 with key2 = 'U' (85) gives 1 and sets the top width.
            switch ((key2 ^ key1) - 84)
            {
                case 0:
                    style.BorderLeftWidth = width;
                    break;
                case 1:
                    style.BorderTopWidth = width;
                    break;
            }
        }
    }
}
