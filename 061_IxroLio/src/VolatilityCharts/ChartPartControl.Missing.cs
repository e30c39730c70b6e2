// Members the vega-in/vega-out chart (ChartPartControl) calls and no file holds: from its callers.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.UI.WinForm.Controls;

namespace IxroLio.Volatility.Controls.Charts
{
    public static partial class IVCompareDataSerializationSupport
    {
        // ChartPartControl's designer holder (its field compareData): the fields are typed from their uses in its pieces.
        internal sealed class ChartControlSet
        {
            internal List<galdaLio.Options.Option> OptionList;
            internal Control HostControl;
            internal DataFeed.BarSerie BarSeries;
            internal Series ChartSeries;
            internal NHRangeSlider RangeSlider;
            internal Label CaptionLabel;
            internal Label ValueLabel;
            internal Panel SidePanel;
            internal DevComponents.DotNetBar.PanelEx MainPanel;
            internal DevComponents.DotNetBar.ExpandableSplitter Splitter;
        }

        internal static bool CheckPendingTrades(galdaLio.Trades.TradeList trades, char key1, int key2) => trades.HasPendingTrades();
    }
}

namespace IxroLio.Volatility.Resources
{
    internal partial class CtlHistoricalImpliedComparison
    {
        internal static galdaLio.Trades.TradeList GetTradeList<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security => security.Trades;
    }

    internal partial class CtlRealTimeImpliedVolatility
    {
        internal static NRangeSlider GetRangeSlider<T0>(T0 e, char key1, int key2) where T0 : RangeSliderEventArgs => e.RangeSlider;
        internal static void CreateRowCells<T0, T1>(T1 row, T0 panel, char key1, int key2) where T0 : GridPanel where T1 : GridRow => beeUI.GenericColumnTag.CreateRowCells(row, panel);
    }

    internal partial class ctlImpliedRealTime
    {
        internal static void SetDisplayIndex<T0>(T0 column, int index, char key1, char key2) where T0 : GridColumn => column.DisplayIndex = index;
    }
}

namespace IxroLio.Volatility.Properties
{
    internal partial class Resources
    {
        internal static double GetAxisMinimum<T0>(T0 axis, int key1, int key2) where T0 : Axis => axis.Minimum;
        internal static void SetGridElementVisible<T0>(T0 element, bool visible, int key1, char key2) where T0 : GridElement => element.Visible = visible;
    }
}

namespace IxroLio.Volatility.Controls.Views
{
    public partial class CtlPriceLevelsView
    {
        internal static void SetControlAllowDrop<T0>(T0 control, bool allow, char key1, char key2) where T0 : Control => control.AllowDrop = allow;
    }
}

namespace IxroLio.Volatility.Forms
{
    public partial class FrmTriggerLevels
    {
        // The designer's call sits where the range slider's Value is set (the sibling designer, ImpliedVolatilityChart.InitializeComponent.cs,
        // sets LargeChange, Maximum, Minimum, Range, SmallChange and then Value = 0).
        internal static void ConfigureRangeSlider<T0>(T0 slider, double value, char key1, int key2) where T0 : NRangeSlider => slider.Value = value;
    }
}

namespace VolatilityCharts
{
    internal sealed partial class ChartPartControl
    {
        // No file holds its window procedure. OnRangeSliderChanged stores the zoom in rangeBounds and posts 1026 to the
        // control, and ApplyRangeBounds (called by nothing else) applies such a tuple: that one step is written. What 1025
        // (posted by ProcessLoaded with the loaded bars) draws is in no file: it goes to the base handler.
        protected override void WndProc(ref Message m)
        {
            if ((uint)m.Msg == 1026u)
            {
                ApplyRangeBounds(rangeBounds.Value);
                return;
            }
            base.WndProc(ref m);
        }
    }

    internal sealed partial class ImpliedVolatilityChart
    {
        internal static void SetControlFont<T0>(T0 control, Font font, int key1, int key2) where T0 : Control => control.Font = font;
    }

    internal partial class ColorPickerForm
    {
        internal static GridGroupByRow GetGroupByRow<T0>(T0 panel, int key1, int key2) where T0 : GridPanel => panel.GroupByRow;
    }
}

// A key class the string lookups name (ChartPartControl.ChartLayout.Designer.cs); the table is not in the source.
internal sealed class ChartResourceSource { }

internal static partial class StringTable
{
    internal static Font GetControlFont<T0>(T0 control, int key1, int key2) where T0 : Control => control.Font;
    internal static void AssignSeriesArea<T0, T1>(T0 series, T1 area, char key1, int key2) where T0 : Series where T1 : class => series.ChartArea = area as string;
}
