/*
 * Holds the drawing state of one chart element and a few static helpers. Index and Color are
 * stored in a shared PanelIndexState object. The value range, step, tint and area are plain
 * fields. The static helpers pick a color, a precision or item bounds from a pair of code
 * arguments.
 */
using StockChartDX;
using System.Drawing;
using System.Windows.Forms;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed class ElementState
    {
        /// <summary>
        /// Backing store for Index and Color, created in the constructor so those properties never
        /// read through a null object.
        /// </summary>
        private StockChartDX.OnPanelsIndexesChangedArgs.PanelIndexState panelState;

        private unvell.D2DLib.D2DColor tint;

        private double upper;

        private double lower;

        private double step;

        private unvell.D2DLib.D2DRect area;

        public ElementState()
        {
            panelState = new StockChartDX.OnPanelsIndexesChangedArgs.PanelIndexState();
            // Tint starts transparent, so a tint that is never set draws nothing.
            tint = D2DColor.Transparent;
        }

        public int Index
        {
            get => panelState.Ⴗ;
            set => panelState.Ⴗ = value;
        }

        public double Upper
        {
            get => upper;
            set => upper = value;
        }

        public double Lower
        {
            get => lower;
            set => lower = value;
        }

        public double Step
        {
            get => step;
            set => step = value;
        }

        public D2DColor Color
        {
            get => panelState.Ⴐ;
            set => panelState.Ⴐ = value;
        }

        public D2DColor Tint
        {
            get => tint;
            set => tint = value;
        }

        public unvell.D2DLib.D2DRect Area
        {
            get => area;
            set => area = value;
        }

        /// <summary>
        /// Halfway point of the range, e.g. Upper 110 and Lower 90 give 100.
        /// </summary>
        public double MidValue() => (Upper + Lower) * 0.5;

        internal static System.Drawing.Color ResolveColor(short code, int key)
        {
            // Only combined values 104, 105 and 106 map to named colors; any other pair falls to
            // the default, empty Color.
            switch ((code ^ key) - 104)
            {
                case 0:
                    return System.Drawing.Color.Transparent;
                case 1:
                    return System.Drawing.Color.DarkGreen;
                case 2:
                    return System.Drawing.Color.DarkBlue;
                default:
                    return default(System.Drawing.Color);
            }
        }

        internal static int GetPrecision(double value, char code, char key)
        {
            // Precision follows the value's own decimal digits only when both chars are equal;
            // otherwise it is fixed at 14.
            if ((key ^ code) == 0)
            {
                return calneVo.Extensions.GetDecimalDigits(value);
            }
            return 14;
        }

        internal static Rectangle GetItemBounds<T0>(T0 args, short code, char key) where T0 : DrawItemEventArgs
        {
            // The item's bounds are returned only when the XOR of the two codes is 125; any other
            // pair gives an empty Rectangle.
            if ((code ^ key) - 125 == 0)
            {
                return args.Bounds;
            }
            return default(Rectangle);
        }

        internal sealed class ChartIndexHolder
        {
            internal int index;
        }
    }
}
