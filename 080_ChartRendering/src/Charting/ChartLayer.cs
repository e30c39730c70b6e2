/*
 * Holds one layer's state: an index, a selection index starting at -1, lists of controls and
 * styles, and a layout object. Static wrappers read a color's ARGB value and set a button's text
 * alignment.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using unvell.D2DLib;

namespace Charting
{
    internal sealed class ChartLayer
    {
        public int Index;
        public int selectedIndex = -1;
        public List<ControlHelpers> Controls;
        public TpoProfileCalculator Layout;
        public List<ColorHelpers> Styles = new List<ColorHelpers>();

        [System.Security.SecuritySafeCritical]
        internal static int GetArgb(ref System.Drawing.Color color, short key1, char key2)
        {
            // Packs the color into one 32-bit integer, with alpha in the highest byte.
            return color.ToArgb();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTextAlignment<T0>(T0 button, ContentAlignment alignment, char key1, short key2) where T0 : ButtonBase
        {
            button.TextAlign = alignment;
        }

        internal sealed class PointHolder
        {
            internal D2DPoint Point;
        }
    }
}
