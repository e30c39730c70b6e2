/*
 * Static generic helpers that each set one property or make one call on a Windows Forms,
 * DotNetBar, chart, print or option-calculator object passed in, with generic constraints fixing
 * the receiver type. Most act directly on the receiver, but two choose which property to set by
 * computing selector XOR salt minus a constant. The helpers share no state, so they can be called
 * in any order. A nested class holds a set of doubles with no behavior.
 */
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using elbeRen;


namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluatorChart2D : UserControl
    {
        internal static void SetColumnReadOnly<T0>(T0 column, bool readOnly, char selector, int salt) where T0 : GridColumn
        {
            column.ReadOnly = readOnly;
        }

        /// <summary>
        /// The text is cast with as, so any T1 that is not a string sets the header to null.
        /// </summary>
        internal static void SetRowHeaderText<T0, T1>(T0 container, T1 text, short selector, int salt) where T0 : GridContainer where T1 : class
        {
            container.RowHeaderText = text as string;
        }

        internal static void SetLegendAlignment<T0>(T0 legend, System.Drawing.StringAlignment alignment, int selector, short salt) where T0 : System.Windows.Forms.DataVisualization.Charting.Legend
        {
            legend.Alignment = alignment;
        }

        /// <summary>
        /// Returns the index that AddXY gives the newly added point, so callers can reach the point
        /// through the collection.
        /// </summary>
        internal static int AddPointXY<T0, T1>(T1 points, T0 xValue, object[] yValues, short selector, int salt) where T1 : System.Windows.Forms.DataVisualization.Charting.DataPointCollection
        {
            return points.AddXY(xValue, yValues);
        }

        internal static void SetCustomPropertyText<T0, T1>(T1 properties, T0 text, short selector, short salt) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            // Example: selector 10, salt 24 gives 10 XOR 24 = 26, minus 18 is 0, so LegendText is
            // set; any other key, such as selector 0 with salt 0 giving -18, sets AxisLabel
            // instead.
            if ((selector ^ salt) - 18 == 0)
            {
                properties.LegendText = text as string;
            }
            else
            {
                properties.AxisLabel = text as string;
            }
        }

        internal static void SetFileDialogOptions<T0>(T0 dialog, bool value, short selector, int salt) where T0 : FileDialog
        {
            // Example: salt 100 and selector 11 give 111, so key 0 sets RestoreDirectory; selector
            // 20 gives 112, so key 1 sets SupportMultiDottedExtensions; any other key leaves the
            // dialog unchanged.
            int key = (salt ^ selector) - 111;
            if (key == 0)
            {
                dialog.RestoreDirectory = value;
            }
            else if (key == 1)
            {
                dialog.SupportMultiDottedExtensions = value;
            }
        }

        internal static void SetAxisTextOrientation<T0>(T0 axis, System.Windows.Forms.DataVisualization.Charting.TextOrientation orientation, short selector, short salt) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            axis.TextOrientation = orientation;
        }

        /// <summary>
        /// Returns null when the chart's hit-test result is not an NHitTestResult.
        /// </summary>
        internal static Nevron.Chart.NHitTestResult HitTestChart<T0>(T0 chart, int x, int y, char selector, int salt) where T0 : Nevron.Chart.WinForm.NChartControl
        {
            object result = chart.HitTest(x, y);
            return result as Nevron.Chart.NHitTestResult;
        }

        internal static void SetPictureBoxTabIndex<T0>(T0 pictureBox, int tabIndex, int selector, short salt) where T0 : PictureBox
        {
            pictureBox.TabIndex = tabIndex;
        }

        internal static void SetBorderBottom<T0>(T0 style, eStyleBorderType borderType, short selector, short salt) where T0 : ElementStyle
        {
            style.BorderBottom = borderType;
        }

        internal static void SetPadding<T0>(T0 control, System.Windows.Forms.Padding padding, short selector, short salt) where T0 : System.Windows.Forms.Control
        {
            control.Padding = padding;
        }

        /// <summary>
        /// The dialog must be a PrintDialog, since the as cast yields null otherwise and the
        /// assignment then throws.
        /// </summary>
        internal static void SetPrintDocument<T0, T1>(T1 dialog, T0 document, int selector, int salt) where T0 : System.Drawing.Printing.PrintDocument where T1 : class
        {
            (dialog as PrintDialog).Document = document;
        }

        internal static void SetPremiumConvention<T0>(T0 calculator, FXPremiumConvention convention, char selector, int salt) where T0 : OptionCalc
        {
            calculator.PremiumConvention = convention;
        }

        /// <summary>
        /// Eleven public double fields with no behavior; each is 0 until assigned.
        /// </summary>
        internal sealed class ChartPoint
        {
            public double Left;
            public double Top;
            public double Right;
            public double Bottom;
            public double Width;
            public double Height;
            public double Opacity;
            public double Spacing;
            public double Tension;
            public double Offset;
            public double Scale;
        }
    }
}
