// Static proxies the history probability view's pieces (ctlHistoryProbability*.cs) call and no file of the part holds:
// each does what its name and arguments say; the trailing char/int arguments are obfuscation and are ignored.
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using PrinoTec.EasyScript;
using calneVo;
using beeUI;

namespace IxroLio.Volatility.Controls.Views
{
    public partial class CtlPriceLevelsView
    {
        internal static void UpdateGridData<T0>(T0 panel, int key1, int key2) where T0 : GridPanel => panel.BeginDataUpdate();
        internal static void RefreshPartControl<T0>(T0 part, int key1, int key2) where T0 : IxroLio.UI.AbstractPartControl => part.FullRedraw();
    }
}

namespace IxroLio.Volatility.Controls
{
    public partial class VolatilityViewSettings
    {
        internal static GridItemsCollection GetGridRows<T0>(T0 container, char key1, int key2) where T0 : GridContainer => container.Rows;
    }
}

namespace IxroLio.Volatility.Properties
{
    internal partial class Resources
    {
        /// <summary>The highest high of the last <paramref name="periods"/> bars at each bar.</summary>
        internal static TaSdkField ComputeIndicator<T0>(T0 highs, int periods, int key1, int key2) where T0 : TaSdkField => TechnicalAnalysis.Highest(highs, periods);

        // The two call sites (ctlHistoryProbability's wheel zoom, max(abs(r), 1) * sign(r)) pin the key (key1 ^ key2):
        // 101 is the absolute value, 102 the sign. Other keys are not pinned and give 0.
        internal static int ComputeAbsOrSign(int value, int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 101: return Math.Abs(value);
                case 102: return Math.Sign(value);
                default: return 0;
            }
        }
    }
}

namespace IxroLio.Volatility.Resources
{
    internal partial class ctlImpliedVolatilityStandard
    {
        internal static int GetDecimalPlaces(double value, int key1, int key2) => value.GetDecimalDigits();
    }

    internal partial class ctlImpliedRealTime
    {
        internal static object GetBarAt<T0>(T0 bars, int index, int key1, int key2) where T0 : BarSerieInterface => bars.GetItem(index);
    }

    internal partial class CtlHistoricalImpliedComparison
    {
        internal static void ClearGridColumns<T0>(T0 columns, int key1, char key2) where T0 : GridColumnCollection => columns.Clear();
    }

    internal partial class CtlRealTimeImpliedVolatility
    {
        internal static GridPanel GetPrimaryGridPanel<T0>(T0 grid, int key1, char key2) where T0 : SuperGridControl => grid.PrimaryGrid;
        internal static object GetGridColumn(GenericColumnTag tag, int key1, int key2) => tag.GetColum();
        internal static void SetDataPointColors<T0>(T0 point, Color color, int key1, int key2) where T0 : DataPointCustomProperties => point.BorderColor = color;
    }
}

internal static partial class StringTable
{
    internal static object GetLowestLowValue<T0>(T0 lows, int periods, int key1, int key2) where T0 : TaSdkField => TechnicalAnalysis.Lowest(lows, periods);
    internal static double GetMinTickSize(SymbolSelection symbol, double price, char key1, int key2) => symbol.GetMinTick(price);
    internal static void SetRowHeaderText<T0>(T0 header, string text, char key1, int key2) where T0 : GridColumnHeader => header.RowHeaderText = text;
}

namespace beeHistoricalData
{
    /// <summary>Value conversion of the grid cells (ctlHistoryProbability's cell style); the namespace holds no other file.</summary>
    internal static class Utility
    {
        internal static double ValueToDouble(object value) => Extensions.ConvertToDouble(value);
    }
}
