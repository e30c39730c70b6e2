/*
 * Static generic helpers that each forward one call or property access to the file system, a
 * technical-analysis routine, Windows Forms chart objects, DotNetBar styles or a Nevron range
 * slider. Generic type parameters are cast or constrained back to the concrete types before use.
 * Two helpers, for legend colours and size dimensions, choose what to do by XOR-ing their two
 * numeric key arguments and subtracting a fixed offset. They hold no state, so they can be called
 * in any order.
 */
using System;
using System.IO;
using PrinoTec;
using PrinoTec.EasyScript;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Tools;
using IxroLio.UI;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;
using Nevron.GraphicsCore;
using Nevron.Chart.WinForm;
using Nevron.Chart;
using Nevron.UI.WinForm.Controls;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Volatility.Resources;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlRealTimeImpliedVolatility : AbstractPartControl
    {
        /// <summary>
        /// Casting through object means a T0 that is not a string throws InvalidCastException,
        /// while a null path reaches File.Exists, which returns false for null.
        /// </summary>
        internal static bool FileExists<T0>(T0 path, short key1, int key2) where T0 : class
        {
            return File.Exists((string)(object)path);
        }

        /// <summary>
        /// File.WriteAllBytes creates or overwrites the whole file, and throws for a null path.
        /// </summary>
        internal static void WriteFileBytes<T0>(T0 path, byte[] bytes, int key1, char key2) where T0 : class
        {
            File.WriteAllBytes((string)(object)path, bytes);
        }

        /// <summary>
        /// The library result comes back as object, and the explicit cast throws
        /// InvalidCastException if it is not a TaSdkField.
        /// </summary>
        internal static TaSdkField ComputeStandardDeviation<T0>(T0 field, int periods, double standardDeviations, int movingAverageType, short key1, int key2) where T0 : TaSdkField
        {
            object result = TechnicalAnalysis.StandardDeviation(field, periods, standardDeviations, movingAverageType);
            return (TaSdkField)result;
        }

        internal static System.Windows.Forms.DataVisualization.Charting.LabelStyle GetAxisLabelStyle<T0>(T0 axis, char key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            return axis.LabelStyle;
        }

        internal static System.Windows.Forms.DataVisualization.Charting.DataPointCollection GetSeriesPoints<T0>(T0 series, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
        {
            return series.Points;
        }

        internal static object GetHitTestObject<T0>(T0 hitTestResult, int key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.HitTestResult
        {
            return hitTestResult.Object;
        }

        /// <summary>
        /// The target property is picked by (key1 ^ key2) - 35. For example, 32 ^ 3 = 35 gives 0
        /// and sets BorderColor, and 32 ^ 4 = 36 gives 1 and sets MarkerBorderColor. Any other
        /// result leaves the item unchanged.
        /// </summary>
        internal static void SetLegendItemColors<T0>(T0 item, Color color, short key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.LegendItem
        {
            switch ((key1 ^ key2) - 35)
            {
                case 0:
                    item.BorderColor = color;
                    break;
                case 1:
                    item.MarkerBorderColor = color;
                    break;
            }
        }

        internal static void SetLegendItemMarkerStyle<T0>(T0 item, System.Windows.Forms.DataVisualization.Charting.MarkerStyle markerStyle, int key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.LegendItem
        {
            item.MarkerStyle = markerStyle;
        }

        internal static string GetChartElementName<T0>(T0 element, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartNamedElement
        {
            return element.Name;
        }

        internal static bool IsDataPointEmpty<T0>(T0 point, int key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPoint
        {
            return point.IsEmpty;
        }

        internal static void SetGradientAngle<T0>(T0 style, int angle, char key1, short key2) where T0 : DevComponents.DotNetBar.ItemStyle
        {
            style.GradientAngle = angle;
        }

        internal static void SetLegendAlignment<T0>(T0 legend, StringAlignment alignment, short key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Legend
        {
            legend.Alignment = alignment;
        }

        internal static void SetDataPointMarkerStyle<T0>(T0 properties, System.Windows.Forms.DataVisualization.Charting.MarkerStyle markerStyle, short key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            properties.MarkerStyle = markerStyle;
        }

        internal static void SetTitleDocking<T0>(T0 title, System.Windows.Forms.DataVisualization.Charting.Docking docking, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Title
        {
            title.Docking = docking;
        }

        /// <summary>
        /// The handler is cast to MouseEventHandler through object, so a delegate of any other type
        /// throws InvalidCastException before it is attached.
        /// </summary>
        internal static void AddMouseMoveHandler<T0, T1>(T0 control, T1 handler, char key1, int key2) where T0 : Control
        {
            control.MouseMove += (MouseEventHandler)(object)handler;
        }

        /// <summary>
        /// The fallback value is both part of the selector and the default result. For example, key
        /// 24 with fallback 2 gives 24 ^ 2 = 26, then 0, and returns Width. Key 25 with fallback 2
        /// gives 27, then 1, and returns Height. Anything else returns 2. The size is passed by
        /// ref, which avoids copying the struct, but it is not modified.
        /// </summary>
        internal static int GetSizeDimension(ref Size size, short key, int fallback)
        {
            switch ((key ^ fallback) - 26)
            {
                case 0:
                    return size.Width;
                case 1:
                    return size.Height;
                default:
                    return fallback;
            }
        }

        /// <summary>
        /// Returns the slider's current range value as the Nevron property exposes it.
        /// </summary>
        internal static NRange1DD GetSliderRange<T0>(T0 slider, int key1, short key2) where T0 : NRangeSlider
        {
            return slider.Range;
        }
    }
}
