// Copies of members of GammaExposurePanel.10.cs, which stays out (it needs the panel's state holder): the strikes chart
// (GammaExposureChartControl2) calls them. ChangeTimer is in no file: it does what its name and arguments say.
using System.Drawing;
using System.Security;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposurePanel
    {
        internal static bool ChangeTimer<T0>(T0 timer, int dueTime, int period, char key1, int key2) where T0 : class { return ((System.Threading.Timer)(object)timer).Change(dueTime, period); }

        [SecuritySafeCritical]
        internal static ChartHatchStyle GetBackHatchStyle<T>(T item, short keyA, short keyB) where T : DataPointCustomProperties
        {
            if ((keyA ^ keyB) - 32 != 0)
            {
                return ChartHatchStyle.None;
            }
            return item.BackHatchStyle;
        }

        [SecuritySafeCritical]
        internal static void SetLegendHatchStyle<T>(T item, ChartHatchStyle hatchStyle, short keyA, short keyB) where T : LegendItem
        {
            if ((keyB ^ keyA) - 109 == 0)
            {
                item.BackHatchStyle = hatchStyle;
            }
        }

        [SecuritySafeCritical]
        internal static int GetMarkerMetric<T>(T item, short keyA, char keyB) where T : DataPointCustomProperties
        {
            // keyA XOR keyB minus 73 picks the property: 0 gives the border width, 1 the marker
            // border width and 2 the marker size. Any other result returns the fixed value 13.
            switch ((keyA ^ keyB) - 73)
            {
                case 0:
                    return item.BorderWidth;
                case 1:
                    return item.MarkerBorderWidth;
                case 2:
                    return item.MarkerSize;
                default:
                    return 13;
            }
        }

        [SecuritySafeCritical]
        internal static NRange1DD GetSliderRange<T>(T slider, char keyA, short keyB) where T : NRangeSlider
        {
            // On a key mismatch this returns the default range, not the slider's range.
            if ((keyB ^ keyA) - 99 != 0)
            {
                return default(NRange1DD);
            }
            return slider.Range;
        }

        [SecuritySafeCritical]
        internal static int GetSizeDimension(ref Size size, short keyA, char keyB)
        {
            // A key result of 0 gives the width and 1 the height. Any other result gives 0.
            switch ((keyA ^ keyB) - 106)
            {
                case 0:
                    return size.Width;
                case 1:
                    return size.Height;
                default:
                    return 0;
            }
        }
    }
}
