/*
 * Static helpers that each read a property, set a property or call a method on a chart, legend
 * item, control, tool strip item, window message, print document, axis or security. Each acts only
 * when its two key arguments, combined by exclusive OR, give the value that helper expects. On any
 * other combination, reads return a fallback and writes leave the target unchanged. The helpers
 * share no state, so their call order does not matter, and the static constructor runs the
 * resource resolver setup before any of them executes.
 */
namespace IxroLio.GammaExposure.Views
{
    using calneVo;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Dynamic;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using Chart = System.Windows.Forms.DataVisualization.Charting.Chart;

    using zalneBex;
    using beeSettings;
    using galdaLio;

    using beeTheoreticals;

    using IxroLio.UI;

    using System.Security.Principal;

    using IxroLio.GammaExposure.Classes;
    using beeHistoricalData;

    public partial class CtlViewGammaExposure : AbstractPartControl
    {
        /// <summary>
        /// Runs once, before the first instance is created or any static member is accessed, so
        /// resource setup always precedes helper calls.
        /// </summary>
        static CtlViewGammaExposure()
        {
            IxroLio.GammaExposure.Resources.CtlViewGammaExposure.InitializeResolver();
        }

        internal static GradientStyle ReadBackGradientStyle<T0>(T0 properties, short key1, int key2)
            where T0 : DataPointCustomProperties
        {
            // Both keys are widened to int before the XOR; for example key1 = 0 and key2 = 63
            // gives 63 - 63 = 0, so the style is read, while any other result yields None.
            if ((key1 ^ key2) - 63 == 0)
            {
                return properties.BackGradientStyle;
            }
            return GradientStyle.None;
        }

        internal static void ApplyLegendGradient<T0>(T0 item, GradientStyle style, char key1, short key2)
            where T0 : LegendItem
        {
            // Assigns the gradient only when the XOR of the keys is exactly 103; otherwise the
            // legend item is untouched.
            if ((key2 ^ key1) - 103 == 0)
            {
                item.BackGradientStyle = style;
            }
        }

        internal static void ApplyLegendMarkerBorder<T0>(T0 item, int value, char key1, char key2)
            where T0 : LegendItem
        {
            // The XOR minus 123 selects the property: 0 sets BorderWidth, 1 MarkerBorderWidth and
            // 2 MarkerSize. For example, keys 0 and 124 give 124 - 123 = 1, so MarkerBorderWidth
            // is set.
            switch ((key1 ^ key2) - 123)
            {
                case 0:
                    item.BorderWidth = value;
                    break;
                case 1:
                    item.MarkerBorderWidth = value;
                    break;
                case 2:
                    item.MarkerSize = value;
                    break;
            }
        }

        internal static int ReadWindowMessage(ref Message message, short key1, short key2)
        {
            // The message is taken by reference and only read; a key mismatch returns 0 instead of
            // its Msg.
            if ((key1 ^ key2) - 123 == 0)
            {
                return message.Msg;
            }
            return 0;
        }

        internal static void ApplyControlNameAndText<T0, T1>(T1 control, T0 value, int key1, short key2)
            where T0 : class
            where T1 : Control
        {
            // Result 0 sets Text and 1 sets Name; the cast through object means a non-string T0
            // throws InvalidCastException when either case matches.
            switch ((key2 ^ key1) - 89)
            {
                case 0:
                    control.Text = (string)(object)value;
                    break;
                case 1:
                    control.Name = (string)(object)value;
                    break;
            }
        }

        internal static void ApplyToolStripItemState<T0>(T0 item, bool value, int key1, int key2)
            where T0 : ToolStripItem
        {
            // Result 0 sets Enabled and 1 sets Visible; any other result changes nothing.
            switch ((key2 ^ key1) - 110)
            {
                case 0:
                    item.Enabled = value;
                    break;
                case 1:
                    item.Visible = value;
                    break;
            }
        }

        internal static bool ReadTitleVisible<T0>(T0 title, short key1, char key2)
            where T0 : Title
        {
            if ((key2 ^ key1) - 46 == 0)
            {
                return title.Visible;
            }
            // A mismatch reports the title as visible.
            return true;
        }

        internal static double ReadSecurityPrice<T0>(T0 security, int key1, int key2)
            where T0 : Security
        {
            // Result 0 reads Last and 1 reads MinTick; any other result returns a fixed constant.
            switch ((key2 ^ key1) - 39)
            {
                case 0:
                    return security.Last;
                case 1:
                    return security.MinTick;
                default:
                    return 16.667718783021588;
            }
        }

        internal static string ConvertObjectToText<T0>(T0 value, short key1, char key2)
        {
            if ((key2 ^ key1) - 95 == 0)
            {
                return value.ToString();
            }
            return null;
        }

        internal static double ReadAxisBounds<T0>(T0 axis, char key1, char key2)
            where T0 : Axis
        {
            // Result 0 reads the axis Minimum and 1 reads its Maximum; any other result returns a
            // fixed constant.
            switch ((key1 ^ key2) - 60)
            {
                case 0:
                    return axis.Minimum;
                case 1:
                    return axis.Maximum;
                default:
                    return 0.03898257143632767;
            }
        }

        internal static Size ReadControlClientSize<T0>(T0 control, short key1, int key2)
            where T0 : Control
        {
            if ((key2 ^ key1) - 74 == 0)
            {
                return control.ClientSize;
            }
            // The fallback is an empty Size of width 0 and height 0.
            return default(Size);
        }

        internal static double ConvertPixelToAxisValue<T0>(T0 axis, double position, int key1, int key2)
            where T0 : Axis
        {
            if ((key1 ^ key2) - 106 == 0)
            {
                return axis.PixelPositionToValue(position);
            }
            // On mismatch the pixel position is returned unconverted, so callers get the input
            // back.
            return position;
        }

        internal static PageSettings ReadDefaultPageSettings<T0>(T0 document, char key1, int key2)
            where T0 : PrintDocument
        {
            if ((key1 ^ key2) - 106 == 0)
            {
                return document.DefaultPageSettings;
            }
            return null;
        }

        internal static void SuspendControlLayout<T0>(T0 control, short key1, int key2)
            where T0 : Control
        {
            // No offset is subtracted here: XOR results 0 and 1 both suspend layout, so equal
            // keys, which give 0, always qualify.
            switch (key1 ^ key2)
            {
                case 0:
                case 1:
                    control.SuspendLayout();
                    break;
            }
        }

        internal static void ApplyChartGradient<T0>(T0 chart, GradientStyle style, short key1, char key2)
            where T0 : Chart
        {
            // Sets the chart background gradient only when the XOR of the keys is 87.
            if ((key2 ^ key1) - 87 == 0)
            {
                chart.BackGradientStyle = style;
            }
        }
    }
}
