/*
 * Static helpers that each wrap one chart, range-slider, toolstrip or formatting operation behind
 * a pair of key arguments. Every method XORs its two keys and usually subtracts a fixed constant.
 * A result of zero, or a small case index, picks which member is read, set or called. Any other
 * result falls through to a fallback such as null, false, default or a fixed number, so the
 * operation is silently skipped. No state is shared, and each call stands alone.
 */
#pragma warning disable
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using System.Drawing.Drawing2D;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace IxroLio.OpenInterest.Resources {
    using System;
    
    
    internal sealed partial class CtlTradingClassExpiry {

        /// <summary>
        /// Applies the template only when key1 XOR key2 equals 125, for example key1 = 0 and key2 =
        /// 125. Otherwise the chart is left unchanged.
        /// </summary>
        internal static void ApplyPayoffToChart<T0, T1>(T0 template, T1 chart, int key1, short key2) where T0 : PayoffChartTemplate where T1 : Chart {
            if ((key2 ^ key1) - 125 == 0) {
                template.ApplyToChart(chart);
            }
        }

        internal static Color SelectSeriesColor<T0>(T0 template, char key1, char key2) where T0 : PayoffChartTemplate {
            // The XOR minus 75 indexes seven template colors. For example, key1 ^ key2 = 76 gives
            // index 1 and so the call color. Indices outside 0 to 6 yield default(Color), which is
            // Color.Empty.
            switch ((key1 ^ key2) - 75) {
                case 0:
                    return template.ForegroundColor;
                case 1:
                    return template.OpenInterestCallColor;
                case 2:
                    return template.OpenInterestCallSecondaryColor;
                case 3:
                    return template.OpenInterestPutColor;
                case 4:
                    return template.OpenInterestPutSecondaryColor;
                case 5:
                    return template.CrossedUpBarColor;
                case 6:
                    return template.CrossedDownBarColor;
                default:
                    return default(Color);
            }
        }

        internal static bool IsItemEnabled<T0>(T0 item, int key1, short key2) where T0 : ToolStripItem {
            if ((key2 ^ key1) - 18 == 0) {
                return item.Enabled;
            }
            return false;
        }

        /// <summary>
        /// The format is cast to string, so a non-string reference throws InvalidCastException when
        /// the keys match. The date is passed by ref but only read.
        /// </summary>
        internal static string FormatDateValue<T0>(ref DateTime date, T0 format, int key1, short key2) where T0 : class {
            if ((key2 ^ key1) - 118 == 0) {
                return date.ToString((string)(object)format);
            }
            return null;
        }

        internal static bool AreEqual<T0, T1>(T0 left, T1 right, char key1, int key2) where T0 : class where T1 : class {
            if ((key1 ^ key2) - 68 == 0) {
                // Both arguments are cast to string and compared by value with the string equality
                // operator, so two nulls count as equal.
                return (string)(object)left == (string)(object)right;
            }
            return false;
        }

        internal static double GetRangeSliderValue<T0>(T0 slider, char key1, int key2) where T0 : NRangeSlider {
            // Index 0 reads Minimum and index 1 reads Maximum. Any other key pair returns a fixed
            // constant instead of a slider value.
            switch ((key2 ^ key1) - 8) {
                case 0:
                    return slider.Minimum;
                case 1:
                    return slider.Maximum;
                default:
                    return 0.4707836698813248;
            }
        }

        internal static NRange1DD GetSliderRange<T0>(T0 slider, short key1, char key2) where T0 : NRangeSlider {
            if ((key1 ^ key2) - 77 == 0) {
                return slider.Range;
            }
            return default(NRange1DD);
        }

        internal static double ApplyRounding(double value, int key1, char key2) {
            // Unlike the other helpers, no constant is subtracted: the raw XOR selects Abs, Round
            // or Floor. Math.Round uses banker's rounding, so 2.5 becomes 2.
            switch (key2 ^ key1) {
                case 0:
                    return Math.Abs(value);
                case 1:
                    return Math.Round(value);
                case 2:
                    return Math.Floor(value);
                default:
                    return 0.32668843637477274;
            }
        }

        internal static void SetDataPointAxisLabel<T0, T1>(T0 point, T1 label, short key1, char key2) where T0 : DataPointCustomProperties where T1 : class {
            if ((key2 ^ key1) - 111 == 0) {
                point.AxisLabel = (string)(object)label;
            }
        }

        /// <summary>
        /// Returns null when the keys don't match, so callers must check for null before reading
        /// the hit result.
        /// </summary>
        internal static HitTestResult HitTestChart<T0>(T0 chart, int x, int y, int key1, short key2) where T0 : Chart {
            if ((key2 ^ key1) - 105 == 0) {
                return chart.HitTest(x, y);
            }
            return null;
        }

        internal static ElementPosition GetChartAreaPosition<T0>(T0 area, int key1, int key2) where T0 : ChartArea {
            // Index 0 gives the area's outer Position and index 1 its InnerPlotPosition. Any other
            // index returns null.
            switch ((key2 ^ key1) - 110) {
                case 0:
                    return area.Position;
                case 1:
                    return area.InnerPlotPosition;
                default:
                    return null;
            }
        }

        internal static float GetElementDimension<T0>(T0 position, int key1, short key2) where T0 : ElementPosition {
            // The order is Width, X, Y, Height for indices 0 to 3. Unmatched keys return 1.7375f.
            switch ((key2 ^ key1) - 103) {
                case 0:
                    return position.Width;
                case 1:
                    return position.X;
                case 2:
                    return position.Y;
                case 3:
                    return position.Height;
                default:
                    return 1.7375f;
            }
        }

        internal static int GetPointX(ref Point point, int key1, char key2) {
            if ((key2 ^ key1) - 94 == 0) {
                return point.X;
            }
            // On a mismatch the method returns key1 itself, not zero.
            return key1;
        }

        internal static double ConvertAxisPixelValue<T0>(T0 axis, double value, char key1, char key2) where T0 : Axis {
            // Index 0 converts a pixel position to an axis value and index 1 converts a value to a
            // pixel position. Any other index returns the input unchanged.
            switch ((key1 ^ key2) - 75) {
                case 0:
                    return axis.PixelPositionToValue(value);
                case 1:
                    return axis.ValueToPixelPosition(value);
                default:
                    return value;
            }
        }

        internal static void SetLegendBackHatchStyle<T0>(T0 item, ChartHatchStyle style, char key1, short key2) where T0 : LegendItem {
            // Sets the hatch style only when key1 XOR key2 is 92. Otherwise the legend item keeps
            // its current style.
            if ((key2 ^ key1) - 92 == 0) {
                item.BackHatchStyle = style;
            }
        }
    }
}
