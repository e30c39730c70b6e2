using System;
using System.Drawing;
using System.Windows.Forms;

namespace beeChart.Resources
{
    /// <summary>
    /// Call wrappers the chart code calls in this class (the class was not in the source); the
    /// trailing key arguments are obfuscation and are ignored.
    /// </summary>
    internal static partial class frmStrategySettings
    {
        internal static long GetTicks(ref DateTime time, int key1, char key2)
        {
            return time.Ticks;
        }

        internal static void SetDisplayFormat<T0, T1>(T1 input, T0 format, int key1, char key2) where T0 : class where T1 : DevComponents.Editors.NumericInputBase
        {
            input.DisplayFormat = format as string;
        }

        internal static Control.ControlCollection GetChildControls<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            return control.Controls;
        }

        internal static object InvokeDelegate<T0>(T0 control, Delegate method, char key1, int key2) where T0 : Control
        {
            return control.Invoke(method);
        }

        internal static string ResolveChartName<T0>(T0 source, bool displaySymbol, int key1, int key2) where T0 : DataFeed.IChartSource
        {
            return source.GetChartName(displaySymbol);
        }

        internal static void SetInnerBevel<T0>(T0 frame, float bevel, int key1, char key2) where T0 : DevComponents.Instrumentation.GaugeFrame
        {
            frame.InnerBevel = bevel;
        }

        internal static void SetMaximizeRibbonText<T0>(T0 systemText, string text, int key1, char key2) where T0 : DevComponents.DotNetBar.RibbonLocalization
        {
            systemText.MaximizeRibbonText = text;
        }

        /// <summary>
        /// A constant colour of the obfuscated table, which is not in the source.
        /// </summary>
        internal static Color GetAlertColor(int key1, int key2)
        {
            return Color.Empty;
        }

        internal static string GetExtendedMessage<T0>(T0 exception, int level, int key1, int key2) where T0 : Exception
        {
            return calneVo.Extensions.ExtendedMessage(exception, level);
        }

        internal static void SetFilter<T0, T1>(T1 dialog, T0 filter, int key1, char key2) where T0 : class where T1 : FileDialog
        {
            dialog.Filter = filter as string;
        }

        internal static int GetPointComponent(ref Point point, char key1, int key2)
        {
            return point.X;
        }

        internal static int GetPointY(ref Point point, char key1, int key2)
        {
            return point.Y;
        }

        internal static bool IsEarlierThan(DateTime first, DateTime second, int key1, int key2)
        {
            return first < second;
        }

        internal static DateTime GetSignalExecutionTime<T0>(T0 order, int key1, int key2) where T0 : fenviLin.TradingObjects.Order
        {
            return order.Data_Esecuzione_Segnale;
        }

        internal static void SetSeriesColor<T0, T1>(T1 chart, T0 name, uint color, char key1, char key2) where T0 : class where T1 : AxSTOCKCHARTXLib.AxStockChartX
        {
            chart.set_SeriesColor(name as string, color);
        }

        /// <summary>
        /// Designer labels of ColorPickerPanel.
        /// </summary>
        internal sealed class LabelSet
        {
            internal Label FirstLabel;
            internal Label SecondLabel;
            internal Label ThirdLabel;
            internal Label FourthLabel;
            internal Label FifthLabel;
        }
    }
}
