/*
 * Thin static wrappers over Windows Forms, charting and drawing members, each forwarding one get
 * or set to its first argument. Most ignore their trailing numeric and char parameters. Only
 * CompareDates and ApplyBorderColor use them: they XOR the two values and subtract a base to
 * choose a branch. Callers of those two methods must pass the exact pair that yields the wanted
 * case.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using IxroLio.UI;

namespace App.ForwardCurves
{
    internal sealed partial class ControlHelpers : System.Windows.Forms.UserControl
    {
        internal static StripLinesCollection GetStripLines<T0>(T0 axis, char key, short salt) where T0 : Axis
        {
            return axis.StripLines;
        }

        /// <summary>
        /// Both arguments are cast to string, so any other reference type throws
        /// InvalidCastException. A null argument adds nothing to the result.
        /// </summary>
        internal static string ConcatStrings<T0, T1>(T0 first, T1 second, int key, char salt) where T0 : class where T1 : class
        {
            return string.Concat((string)(object)first, (string)(object)second);
        }

        internal static void SetLandscape<T0>(T0 pageSettings, bool landscape, short key, char salt) where T0 : PageSettings
        {
            pageSettings.Landscape = landscape;
        }

        internal static TitleCollection GetTitles<T0>(T0 chart, short key, int salt) where T0 : Chart
        {
            return chart.Titles;
        }

        internal static DataPointCollection GetPoints<T0>(T0 series, short key, char salt) where T0 : Series
        {
            return series.Points;
        }

        internal static void SetIntervalOffset<T0>(T0 stripLine, double offset, char key, short salt) where T0 : StripLine
        {
            stripLine.IntervalOffset = offset;
        }

        /// <summary>
        /// Selector is (key ^ mode) - 113. For example, key 1 with mode (char)112 gives 113 - 113 =
        /// 0, so the method tests left &gt; right. A result of 1 means &gt;=, and 2 means equality.
        /// </summary>
        internal static bool CompareDates(DateTime left, DateTime right, int key, char mode)
        {
            switch ((key ^ mode) - 113)
            {
                case 0:
                    return left > right;
                case 1:
                    return left >= right;
                case 2:
                    return left == right;
                default:
                    // Any other selector value returns true without comparing the dates.
                    return true;
            }
        }

        internal static void SetAllowMoving<T0>(T0 annotation, bool allowMoving, int key, int salt) where T0 : Annotation
        {
            annotation.AllowMoving = allowMoving;
        }

        /// <summary>
        /// The value is passed by reference but never changed. The result keeps the same date with
        /// its time set to midnight.
        /// </summary>
        internal static DateTime GetDate(ref DateTime value, short key, char salt)
        {
            return value.Date;
        }

        internal static void SetCalloutStyle<T0>(T0 annotation, CalloutStyle style, char key, int salt) where T0 : CalloutAnnotation
        {
            annotation.CalloutStyle = style;
        }

        /// <summary>
        /// FindForm returns null when the control is not hosted on a form.
        /// </summary>
        internal static Form GetParentForm<T0>(T0 control, char key, short salt) where T0 : Control
        {
            return control.FindForm();
        }

        internal static MouseButtons GetButton<T0>(T0 args, int key, int salt) where T0 : MouseEventArgs
        {
            return args.Button;
        }

        internal static void SetBackColor<T0>(T0 control, Color color, short key, short salt) where T0 : Control
        {
            control.BackColor = color;
        }

        internal static Grid GetMajorGrid<T0>(T0 axis, int key, short salt) where T0 : Axis
        {
            return axis.MajorGrid;
        }

        /// <summary>
        /// Keeps the RGB of baseColor and replaces only alpha. Alpha must be in 0 to 255, or
        /// Color.FromArgb throws ArgumentException.
        /// </summary>
        internal static Color MakeColor(int alpha, Color baseColor, short key, int salt)
        {
            return Color.FromArgb(alpha, baseColor);
        }

        internal static void ApplyBorderColor<T0>(T0 properties, Color color, int key, int mode) where T0 : DataPointCustomProperties
        {
            // Selector is (mode ^ key) - 103. Zero sets the border colour, one sets the fill
            // colour, and any other value changes nothing.
            switch ((mode ^ key) - 103)
            {
                case 0:
                    properties.BorderColor = color;
                    break;
                case 1:
                    properties.Color = color;
                    break;
            }
        }

        internal static void SetLabelAutoFit<T0>(T0 axis, bool autoFit, char key, short salt) where T0 : Axis
        {
            axis.IsLabelAutoFit = autoFit;
        }

        internal static void SetChartType<T0>(T0 series, SeriesChartType chartType, char key, int salt) where T0 : Series
        {
            series.ChartType = chartType;
        }
    }

}
