/*
 * Static helpers that each perform a single operation on a UI or script object: setting one
 * property on a grid column, cell, filter, chart series, splitter, panel or chart control,
 * clearing a node collection, suspending layout, or adding a control to a table layout. Two more
 * helpers format a number with a NaN substitute and round a value. Most helpers apply their change
 * unconditionally. SetSplitterColorParts, MakeColor and ConfigureCellTypes XOR two trailing
 * arguments and subtract a constant to decide which property is set or what is returned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.VisualBasic.CompilerServices;
using Nevron.Chart.Windows;
using Nevron.Chart.WinForm;

namespace App.Utilities
{
    internal static class ControlHelpers2
    {
        /// <summary>
        /// A NaN value returns the name of the given enum member. Any other value uses
        /// ToString(format) under the current culture, so 1.5 with "0.00" gives "1.50" with a
        /// culture-dependent decimal separator.
        /// </summary>
        public static string FormatValue(double value, string format, beeOptimizer.DoubleToStringNaNSymbol nanSymbol)
        {
            if (double.IsNaN(value))
            {
                return nanSymbol.ToString();
            }
            return value.ToString(format);
        }

        /// <summary>
        /// Math.Round defaults to round-half-to-even, so 2.5 with 0 digits gives 2 and 3.5 gives 4;
        /// digits outside 0 to 15 throws ArgumentOutOfRangeException.
        /// </summary>
        public static double ApplyScaleFactor(double value, int digits)
        {
            return Math.Round(value, digits);
        }

        internal static void ClearNodeCollection<TNodes>(TNodes nodes, int key, short check) where TNodes : NNodeCollection
        {
            nodes.Clear();
        }

        internal static void SuspendControlLayout<TControl>(TControl control, short key, int check) where TControl : Control
        {
            control.SuspendLayout();
        }

        internal static void SetStartValue<TParam>(TParam param, double startValue, int key, short check) where TParam : beeScripts.Param
        {
            param.StartValue = startValue;
        }

        /// <summary>
        /// The cast throws InvalidCastException unless value is a string or null.
        /// Conversions.ToDate then parses the text and throws if it is not a valid date.
        /// </summary>
        internal static DateTime ConvertToDate<TValue>(TValue value, short key, char check) where TValue : class
        {
            return Conversions.ToDate((string)(object)value);
        }

        internal static void SetColumnRenderType<TType, TColumn>(TColumn column, TType renderType, char key, int check) where TType : Type where TColumn : GridColumn
        {
            column.RenderType = renderType;
        }

        /// <summary>
        /// The legend must be a string or null; any other type fails the cast with
        /// InvalidCastException.
        /// </summary>
        internal static void SetSeriesLegend<TLegend, TSeries>(TSeries series, TLegend legend, char key, short check) where TLegend : class where TSeries : Series
        {
            series.Legend = (string)(object)legend;
        }

        internal static void SetPanelFilterExpr<TFilter>(TFilter filter, bool show, int key, int check) where TFilter : GridFilter
        {
            filter.ShowPanelFilterExpr = show;
        }

        internal static void SetSplitterColorParts<TSplitter>(TSplitter splitter, eColorSchemePart part, short key, int selector) where TSplitter : ExpandableSplitter
        {
            // The offset result picks the property. For example, key 0 and selector 83 give 1, so
            // GripDarkColorSchemePart is set. Any result other than 0 to 3, including negatives,
            // falls to HotGripLightColorSchemePart.
            switch ((selector ^ key) - 82)
            {
                case 0:
                    splitter.BackColorSchemePart = part;
                    break;
                case 1:
                    splitter.GripDarkColorSchemePart = part;
                    break;
                case 2:
                    splitter.GripLightColorSchemePart = part;
                    break;
                case 3:
                    splitter.HotBackColorSchemePart = part;
                    break;
                default:
                    splitter.HotGripLightColorSchemePart = part;
                    break;
            }
        }

        internal static void SetInputKeys<TChart>(TChart chart, Keys[] inputKeys, int key, int check) where TChart : NChartControl
        {
            chart.InputKeys = inputKeys;
        }

        internal static void SetColorSchemeStyle<TPanel>(TPanel panel, eDotNetBarStyle style, int key, short check) where TPanel : PanelControl
        {
            panel.ColorSchemeStyle = style;
        }

        internal static int GetColumnIndex<TColumn>(TColumn column, char key, int check) where TColumn : GridColumn
        {
            return column.ColumnIndex;
        }

        internal static void SetChartType<TSeries>(TSeries series, SeriesChartType chartType, short key, short check) where TSeries : Series
        {
            series.ChartType = chartType;
        }

        internal static void SetMarkerBorderColor<TProperties>(TProperties properties, Color color, char key, int check) where TProperties : DataPointCustomProperties
        {
            properties.MarkerBorderColor = color;
        }

        internal static Color MakeColor(int alpha, Color baseColor, char key, short selector)
        {
            // Alpha is applied only when key XOR selector equals 29. For example, key 'A' (65)
            // with selector 92 gives 29, so FromArgb runs and throws if alpha is outside 0 to 255;
            // otherwise baseColor is returned unchanged.
            if ((key ^ selector) - 29 == 0)
            {
                return Color.FromArgb(alpha, baseColor);
            }
            return baseColor;
        }

        internal static void ConfigureCellTypes<TType, TCell>(TCell cell, TType type, char key, short selector) where TType : Type where TCell : GridCell
        {
            // A result of 0 sets RenderType and 1 sets EditorType; any other result leaves the
            // cell untouched.
            switch ((key ^ selector) - 94)
            {
                case 0:
                    cell.RenderType = type;
                    break;
                case 1:
                    cell.EditorType = type;
                    break;
            }
        }

        internal static void AddToLayout<TControl, TControls>(TControls controls, TControl control, int column, int row, int key, short check) where TControl : Control where TControls : TableLayoutControlCollection
        {
            // This adds the control and places it at the given column and row of the owning
            // TableLayoutPanel.
            controls.Add(control, column, row);
        }
    }
}
