/*
 * Static generic helpers that each read or write one property of a chart, dialog, ribbon, grid or
 * instrumentation object, or show a dialog, so ResultAnalyzer code reaches these control members
 * through one call point. Each type parameter is constrained to the library type whose member is
 * used, so every call binds at compile time, and every method is marked SecuritySafeCritical. They
 * keep no state and can be called in any order.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Instrumentation;
using Nevron.Chart.WinForm;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeOptimizer
{
    public partial class ResultAnalyzer : RibbonForm
    {
        internal sealed partial class ControlAccessors
        {
            /// <summary>
            /// Returns the YValues array exactly as the Charting DataPoint exposes it.
            /// </summary>
            [SecuritySafeCritical]
            internal static double[] GetYValues<T0>(T0 point, short key1, char key2) where T0 : DataPoint
            {
                return point.YValues;
            }

            /// <summary>
            /// Shows the common dialog modally, so the calling thread waits here until the user
            /// closes it, then returns the user's DialogResult.
            /// </summary>
            [SecuritySafeCritical]
            internal static DialogResult ShowDialog<T0>(T0 dialog, short key1, short key2) where T0 : CommonDialog
            {
                return dialog.ShowDialog();
            }

            [SecuritySafeCritical]
            internal static void SetLegendDocking<T0>(T0 legend, Docking docking, int key1, short key2) where T0 : Legend
            {
                legend.Docking = docking;
            }

            [SecuritySafeCritical]
            internal static void SetSeriesName<T0, T1>(T0 series, T1 name, int key1, short key2) where T0 : Series where T1 : class
            {
                // The cast through object compiles for any class T1, but at run time a non-string
                // name throws InvalidCastException, while null goes through as a null name.
                series.Name = (string)(object)name;
            }

            [SecuritySafeCritical]
            internal static void SetAutoRefresh<T0>(T0 chartControl, bool value, char key1, char key2) where T0 : NChartControl
            {
                chartControl.AutoRefresh = value;
            }

            [SecuritySafeCritical]
            internal static void SetTabGroupHeight<T0>(T0 ribbon, int height, short key1, short key2) where T0 : RibbonControl
            {
                ribbon.TabGroupHeight = height;
            }

            [SecuritySafeCritical]
            internal static void SetVirtualRowCount<T0>(T0 panel, int count, short key1, short key2) where T0 : GridPanel
            {
                panel.VirtualRowCount = count;
            }

            [SecuritySafeCritical]
            internal static void SetTitleText<T0, T1>(T0 title, T1 text, char key1, short key2) where T0 : Title where T1 : class
            {
                // Same cast rule as SetSeriesName: a non-string text throws InvalidCastException,
                // and null is assigned as is.
                title.Text = (string)(object)text;
            }

            [SecuritySafeCritical]
            internal static ElementStyle GetBackgroundStyle<T0>(T0 control, char key1, char key2) where T0 : BaseItemControl
            {
                return control.BackgroundStyle;
            }

            [SecuritySafeCritical]
            internal static void SetTickMarkWidth<T0>(T0 layout, float width, short key1, short key2) where T0 : TickMarkLayout
            {
                layout.Width = width;
            }
        }
    }
}
