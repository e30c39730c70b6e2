/*
 * Thin static helpers for the chart control. Each method does one member access or call on its
 * first argument, or reads one library-wide static property, and returns the result. This lets
 * callers reach grid, chart, layout, resource, threading and portfolio members through one generic
 * call shape. None of the methods reads its trailing key parameters, keeps state or needs a
 * particular call order.
 */
using System.ComponentModel;
using System.Globalization;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using galdaLio;
using galdaLio.Portfolio;
using beeUI;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : AbstractPartControl
    {
        #region Methods

        /// <summary>
        /// Reads the context's user-defined main underlying directly, so a null context throws
        /// NullReferenceException.
        /// </summary>
        [SecuritySafeCritical]
        internal static Underlying ResolveUserUnderlying<T0>(T0 context, char key1, short key2) where T0 : StrategyContext
        {
            return context.UserDefinedMainUnderlying;
        }

        /// <summary>
        /// Reads DotNetBar's global StyleManager on each call, so the result reflects whichever
        /// Metro parameters are set at that moment.
        /// </summary>
        [SecuritySafeCritical]
        internal static MetroColorGeneratorParameters GetMetroColorParameters(char key1, int key2)
        {
            return DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
        }

        [SecuritySafeCritical]
        internal static CultureInfo GetInvariantCulture(char key1, int key2)
        {
            return CultureInfo.InvariantCulture;
        }

        [SecuritySafeCritical]
        internal static void BuildGridRowCells<T0, T1>(T1 row, T0 panel, short key1, char key2) where T0 : GridPanel where T1 : GridRow
        {
            // Cell creation is handed to GenericColumnTag.CreateRowCells with the row first and
            // the panel second, the reverse of the generic parameter order.
            GenericColumnTag.CreateRowCells(row, panel);
        }

        [SecuritySafeCritical]
        internal static void ApplyExpandButtonType<T0>(T0 grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType buttonType, char key1, char key2) where T0 : SuperGridControl
        {
            grid.ExpandButtonType = buttonType;
        }

        /// <summary>
        /// The control goes into the given cell of the table layout, with the column index before
        /// the row index.
        /// </summary>
        [SecuritySafeCritical]
        internal static void AddControlToLayout<T0, T1>(T0 controls, T1 control, int column, int row, char key1, char key2) where T0 : TableLayoutControlCollection where T1 : Control
        {
            controls.Add(control, column, row);
        }

        [SecuritySafeCritical]
        internal static void ApplyLocalizedResources<T0, T1, T2>(T0 resources, T1 target, T2 name, short key1, char key2) where T0 : ComponentResourceManager where T2 : class
        {
            // The name is cast through object to string, so a non-string argument throws
            // InvalidCastException, while null passes through.
            resources.ApplyResources(target, (string)(object)name);
        }

        [SecuritySafeCritical]
        internal static bool WaitForHandle<T0>(T0 handle, int timeout, short key1, short key2) where T0 : WaitHandle
        {
            // Blocks for at most timeout milliseconds, or without limit for -1. It returns true if
            // the handle was signaled and false if the wait timed out.
            return handle.WaitOne(timeout);
        }

        [SecuritySafeCritical]
        internal static bool HasDisabledStrategy<T0, T1>(T0 data, T1 context, int key1, int key2) where T0 : PortfolioData where T1 : StrategyContext
        {
            return data.IsStrategyDisabled(context);
        }

        [SecuritySafeCritical]
        internal static double GetAverageLoadPrice<T0>(T0 security, int key1, char key2) where T0 : galdaLio.Security
        {
            return security.AverageLoadPrice;
        }

        [SecuritySafeCritical]
        internal static void SetDataPointLabel<T0, T1>(T0 properties, T1 label, int key1, short key2) where T0 : DataPointCustomProperties where T1 : class
        {
            // Same cast through object as in ApplyLocalizedResources: any non-string label throws
            // InvalidCastException.
            properties.Label = (string)(object)label;
        }

        [SecuritySafeCritical]
        internal static System.Drawing.Color GetForegroundColor<T0>(T0 settings, int key1, char key2) where T0 : PortfolioViewMarginsHistogramSettings
        {
            return settings.ForegroundColor;
        }

        [SecuritySafeCritical]
        internal static ElementPosition GetChartAreaPosition<T0>(T0 chartArea, int key1, short key2) where T0 : ChartArea
        {
            return chartArea.Position;
        }

        [SecuritySafeCritical]
        internal static Underlying GetUnderlyingFromFuture<T0>(T0 future, int key1, char key2) where T0 : UnderlyingFuture
        {
            return future.Underlying;
        }

        [SecuritySafeCritical]
        internal static bool AreSymbolSelectionsEqual<T0, T1>(T1 first, T0 second, int key1, int key2) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection
        {
            // The == is bound to DataFeed.SymbolSelection at compile time, so it compares
            // references unless that type overloads the operator.
            return first == second;
        }

        [SecuritySafeCritical]
        internal static System.Drawing.Color GetNegativeValueColor<T0>(T0 settings, char key1, short key2) where T0 : PortfolioViewCashFlowSettings
        {
            // Negative cash-flow values get their color from the settings' NegativeValueFontColor.
            return settings.NegativeValueFontColor;
        }

        #endregion
    }
}
