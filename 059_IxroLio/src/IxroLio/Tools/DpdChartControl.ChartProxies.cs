/*
 * Thin static helpers for the chart control. Each one reads or writes a single member of a chart,
 * legend, grid column, numeric input, option calculator or strategy context, or forwards a single
 * call. None of them holds state or needs a call order, and the constraint on T0 or T1 fixes which
 * member is reached.
 */
using elbeRen;
using galdaLio.Analysis;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Tools
{
    public partial class DpdChartControl : UserControl
    {
        #region Private member utilities

        [System.Security.SecuritySafeCritical]
        internal static LegendCollection GetLegends<T0>(T0 chart, short first, short second) where T0 : Chart
        {
            return chart.Legends;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetExpiryDate<T0>(T0 calc, DateTime expiryDate, int first, char second) where T0 : OptionCalc
        {
            calc.ExpiryDate = expiryDate;
        }

        [System.Security.SecuritySafeCritical]
        internal static double ComputeVolatility<T0>(T0 calc, double value, bool isCall, int days, double spot, double strike, double guess, int first, char second) where T0 : OptionCalc
        {
            return calc.CalculateVolatility(value, isCall, days, spot, strike, guess);
        }

        [System.Security.SecuritySafeCritical]
        internal static Color PickColor(short first, short second)
        {
            switch ((first ^ second) - 4)
            {
                case 0:
                    return Color.DarkOrange;
                case 1:
                    return Color.Orange;
                case 2:
                    return Color.LightSkyBlue;
                case 3:
                    return Color.RoyalBlue;
                // Any other result lands here, including negatives: equal arguments give 0 - 4 =
                // -4, so Color.Empty.
                default:
                    return Color.Empty;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static float GetElementY<T0>(T0 position, short first, char second) where T0 : ElementPosition
        {
            return position.Y;
        }

        [System.Security.SecuritySafeCritical]
        internal static float GetElementHeight<T0>(T0 position, int first, char second) where T0 : ElementPosition
        {
            return position.Height;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetMinValue<T0>(T0 input, double minValue, char first, int second) where T0 : DoubleInput
        {
            input.MinValue = minValue;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.DataVisualization.Charting.Cursor GetCursorX<T0>(T0 area, int first, short second) where T0 : ChartArea
        {
            return area.CursorX;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool SaveExportData<T0, T1>(T1 exportData, T0 fileName, short first, int second) where T0 : class where T1 : StrategyEvaluatorSimpleGridExportData
        {
            return exportData.SaveToFile(fileName as string);
        }

        [System.Security.SecuritySafeCritical]
        internal static Underlying GetMainUnderlying<T0>(T0 context, short first, short second) where T0 : StrategyContext
        {
            return context.MainUnderlying;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetStrategyName<T0>(T0 context, int first, char second) where T0 : StrategyContext
        {
            return context.GetSuggestedName();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetChartArea<T0, T1>(T1 series, T0 areaName, char first, char second) where T0 : class where T1 : Series
        {
            series.ChartArea = areaName as string;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetMarkerStyle<T0>(T0 point, MarkerStyle markerStyle, char first, int second) where T0 : DataPointCustomProperties
        {
            point.MarkerStyle = markerStyle;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLegendItemColor<T0>(T0 item, Color color, char first, char second) where T0 : LegendItem
        {
            item.Color = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static LegendItemsCollection GetCustomItems<T0>(T0 legend, int first, char second) where T0 : Legend
        {
            return legend.CustomItems;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetMinimumWidth<T0>(T0 column, int minimumWidth, int first, short second) where T0 : GridColumn
        {
            column.MinimumWidth = minimumWidth;
        }

        #endregion
    }
}
