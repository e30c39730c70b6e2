/*
 * Static pass-through helpers, each doing one property read, one property write or one method call
 * on a chart, legend, toolbar item, color, bar, option-calculation, lock target or database
 * connection object, and returning that member's result as is. They keep no state and need no call
 * order among themselves, so calling one has the same effect as touching the wrapped member
 * directly.
 */
using elbeRen;
using DataFeed;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.UI;
using System;
using System.Data.Common;
using System.Drawing;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposurePanel : AbstractPartControl
    {
        [SecuritySafeCritical]
        internal static void SetChartAreaBackGradient<T0>(T0 chartArea, GradientStyle style, short key1, short key2) where T0 : ChartArea
        {
            // Only the gradient style changes; the area's back colors stay as they are, so the
            // gradient is drawn between whatever colors the area already has.
            chartArea.BackGradientStyle = style;
        }

        [SecuritySafeCritical]
        internal static void SetDataPointBackGradient<T0>(T0 properties, GradientStyle style, int key1, int key2) where T0 : DataPointCustomProperties
        {
            properties.BackGradientStyle = style;
        }

        [SecuritySafeCritical]
        internal static void SetTitleDocking<T0>(T0 title, Docking docking, short key1, char key2) where T0 : Title
        {
            title.Docking = docking;
        }

        [SecuritySafeCritical]
        internal static void SetToolStripItemName<T0, T1>(T0 item, T1 name, int key1, short key2) where T0 : ToolStripItem where T1 : class
        {
            // The double cast lets any reference type through at compile time; a null name is
            // stored as null, and a non-string object throws InvalidCastException at run time.
            item.Name = (string)(object)name;
        }

        [SecuritySafeCritical]
        internal static string GetLegendName<T0>(T0 args, int key1, int key2) where T0 : CustomizeLegendEventArgs
        {
            return args.LegendName;
        }

        [SecuritySafeCritical]
        internal static string GetSymbolIdentifier<T0>(T0 selection, short key1, char key2) where T0 : SymbolSelection
        {
            return selection.Identifier;
        }

        /// <summary>
        /// Gives the same result as the generic overload above, for callers that already hold a
        /// SymbolSelection.
        /// </summary>
        internal static string GetSymbolIdentifier(SymbolSelection selection)
        {
            return selection.Identifier;
        }

        [SecuritySafeCritical]
        internal static void SetColorSchemePart<T0>(T0 color, DevComponents.DotNetBar.eColorSchemePart part, char key1, int key2) where T0 : DevComponents.DotNetBar.ColorEx
        {
            color.ColorSchemePart = part;
        }

        [SecuritySafeCritical]
        internal static void SetLegendCellType<T0>(T0 cell, LegendCellType cellType, short key1, short key2) where T0 : LegendCell
        {
            cell.CellType = cellType;
        }

        [SecuritySafeCritical]
        internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, char key1, char key2)
        {
            return parameters.CanvasColor;
        }

        [SecuritySafeCritical]
        internal static BarInterface GetBarInterfaceItem<T0>(T0 series, int index, char key1, short key2) where T0 : BarSerieInterface
        {
            return series.GetItem(index);
        }

        [SecuritySafeCritical]
        internal static int AddXYPoint<T0, T1>(T0 points, T1 xValue, object[] yValues, short key1, short key2) where T0 : DataPointCollection
        {
            // The x value is boxed to object before the call, and the yValues array is handed on
            // unchanged; the returned int is the index of the newly added point in the collection.
            return points.AddXY((object)xValue, yValues);
        }

        [SecuritySafeCritical]
        internal static DateTime GetBarDate<T0>(T0 bar, char key1, char key2) where T0 : BarInterface
        {
            return bar.Date;
        }

        [SecuritySafeCritical]
        internal static void SetStripLineColors<T0>(T0 stripLine, Color color, short key1, short key2) where T0 : StripLine
        {
            // Giving the back, secondary and fore colors one value makes the strip draw as a
            // single flat color, whatever gradient or hatch style it has.
            stripLine.BackColor = color;
            stripLine.BackSecondaryColor = color;
            stripLine.ForeColor = color;
        }

        [SecuritySafeCritical]
        internal static void SetAnalysisDate<T0>(T0 optionCalc, DateTime analysisDate, char key1, short key2) where T0 : OptionCalc
        {
            optionCalc.AnalysisDate = analysisDate;
        }

        [SecuritySafeCritical]
        internal static void LockObject<T0>(T0 target, ref bool lockTaken, short key1, char key2)
        {
            // The lock is still held when this returns; lockTaken becomes true only if it was
            // acquired, and the caller must then call Monitor.Exit on the same target, usually in
            // a finally block.
            Monitor.Enter(target, ref lockTaken);
        }

        [SecuritySafeCritical]
        internal static void OpenConnection<T0>(T0 connection, char key1, char key2) where T0 : DbConnection
        {
            // The connection stays open after this returns, and closing it is left to the caller.
            connection.Open();
        }
    }
}
