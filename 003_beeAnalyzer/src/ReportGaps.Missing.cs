// Members the trades, orders, measure chart and information reports and the report
// window call and no file holds, each with what pins it; the bodies no caller pins are grouped per class under
// one comment (they do nothing or return the empty value of their type).
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using fenviLin.TradingObjects;

namespace beeAnalyzer
{
    public partial class Informative
    {
        // The string tables of the decoder in Informative.Designer.vb.cs are not in the source.
        private static object Ⴄ, de, Ⴍ;
    }

    public partial class StrategyPerformanceReport
    {
        // The report's trades under the name the trades report reads them (BackTestReport_Trades.Designer.cs).
        public System.Collections.Generic.List<Trade> Trades => _Trades;
    }

    public partial class BackTestReport_Trades
    {
        // The report's one grid (the trades columns go into its PrimaryGrid).
        internal virtual MySuperGrid ႨႤ() => mtTradesGrid1;

        // Not pinned by any caller: the constructor's setup calls of another build (in no file), the grid property
        // settings it names, and the chart tab's layout switch.
        private static readonly object GridDataSource = null, GridView = null;
        private void InitializeControlOnPaint() { }
        private void InitializeCustomControl() { }
        private void ChartingSuspendLayout(bool value) { }

        public partial class TagPerCell
        {
            // Not pinned by any caller: a bool on a grid panel.
            internal static void Ⴅ<T>(T panel, bool value, char key1, int key2) { }
        }
    }

    public partial class MySuperGrid
    {
        // The resource class's assembly (the resource manager is built on it).
        internal static Assembly GetAssembly<T>(T type, int key1, char key2) where T : Type => type.Assembly;

        // Not pinned by any caller: a grid property set by the trades report's constructor.
        internal void SetPropertyValue(object property, bool value) { }
    }

    public partial class BackTestReport_OrdersStats
    {
        // A control's text (the window's ribbon bars get their decoded titles).
        internal static void SetText<T0, T1>(T0 control, T1 text, int key1, char key2) where T0 : Control
        {
            control.Text = (string)(object)text;
        }
    }

    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        // A bar's text (the window's report bars get their decoded titles).
        internal static void SetText<T0, T1>(T1 bar, T0 text, char key1, char key2) where T1 : Control
        {
            bar.Text = (string)(object)text;
        }

        // Not pinned by any caller: the bar the window keeps from its report bar, and a trade's value the chart
        // report's lambdas plot.
        internal static Bar ႤႤ<T>(T bar, int key1, int key2) => null;
        internal static double ႤႼ<T>(T trade, char key1, int key2) => 0d;
    }

    public partial class BackTestReport_ChartDotNet
    {
        public partial class TagPerPoints
        {
            // Not pinned by any caller: the point tag of a trade in the adverse excursion chart (no such constructor
            // in the tree; the sibling tags take their text).
            public TagPerPoints(Trade trade, SeriesChartType chartType, GraphDimensions dimensions) : this(string.Empty)
            {
            }
        }
    }

    public partial class MyNTreeNode_Signal
    {
        // The panel's column header (its style is set next).
        internal static GridColumnHeader GetColumnHeader<T>(T panel, int key1, int key2) where T : GridPanel => panel.ColumnHeader;
    }

    public partial class MyNTreeNode_RootSignal
    {
        // Not pinned by any caller: a colour of the window's help box.
        internal static void ႥႣ<T>(T box, Color color, int key1, char key2) { }
    }

    public partial class MyNTreeNode_AGGREGATE
    {
        // Not pinned by any caller: the file name an image of the list is saved under.
        internal static string Ⴓ<T>(T key, char key1, int key2) => "";
    }
}

namespace beeAnalyzer.My.Resources
{
    internal sealed partial class Icon_Resource
    {
        // The grid's horizontal scroll bar (its twin in BackTestReport_AGGREGATE_Monthly.SuperGrid_ScrollBarInit sets the
        // vertical one directly).
        internal static ScrollBarAdv GetHScrollBar<T>(T grid, char key1, char key2) where T : SuperGridControl => grid.HScrollBar;
    }
}

namespace ႷႷ
{
    internal sealed partial class ႼႥ
    {
        // The grid's other scroll bar, the vertical one (Icon_Resource.GetHScrollBar gives the horizontal one).
        internal static DevComponents.DotNetBar.ScrollBarAdv GetVScrollBar<T>(T grid, int key1, int key2) where T : DevComponents.DotNetBar.SuperGrid.SuperGridControl => grid.VScrollBar;
    }

    internal sealed partial class ႼႨ
    {
        // Not pinned by any caller: the folder the window's default template path is joined to.
        internal static string ႤႰ(int key1, int key2) => "";
    }
}
