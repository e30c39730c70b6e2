// The proxies the history panel (GammaExposurePanel: its designer GammaExposurePanel.InitializeComponent.cs and pieces .DataPoints, .Axes, .EventHandlers) calls
// and no file holds: each does what its name and arguments say; the trailing char/int arguments are obfuscation and are
// ignored, except where a member says it is key-switched (selector key1 ^ key2). Where a designer call is key-switched,
// the key is pinned by the designer's property order (alphabetical) and by the same designer's plain lines for a twin
// control (the info panel's Style block, the headerless PanelEx lines).
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using galdaLio.Underlyings;
using DataFeed;

namespace IxroLio.GammaExposure.Resources
{
    internal static partial class CtlStrikes
    {
        internal static bool IsUnderlyingDownloading(Underlying underlying, int key1, int key2) { return underlying.IsDownloadingData; }

        internal static void SetLabelStyleFont<T0, T1>(T1 labelStyle, T0 font, int key1, int key2) where T1 : LabelStyle { labelStyle.Font = (Font)(object)font; }

        internal static LabelStyle GetAxisLabelStyle<T0>(T0 axis, int key1, int key2) where T0 : Axis { return axis.LabelStyle; }

        internal static void SetStripLineBorderWidth<T0>(T0 stripLine, int width, int key1, int key2) where T0 : StripLine { stripLine.BorderWidth = width; }

        internal static void SetAxisTextOrientation<T0>(T0 axis, TextOrientation orientation, int key1, int key2) where T0 : Axis { axis.TextOrientation = orientation; }
    }

    internal static partial class CtlTradingClassExpiry
    {
        internal static double GetStripLineOffset<T0>(T0 stripLine, int key1, int key2) where T0 : StripLine { return stripLine.IntervalOffset; }

        internal static void SetGridLineDashStyle<T0>(T0 grid, ChartDashStyle style, int key1, int key2) where T0 : Grid { grid.LineDashStyle = style; }

        internal static void SetLegendBackColor<T0>(T0 legend, Color color, int key1, int key2) where T0 : Legend { legend.BackColor = color; }

        // Key-switched: 57 the series' chart area, 58 its legend (the designer sets them in that order, between BorderWidth
        // and ChartType and between ChartType and Name).
        internal static void SetSeriesArea<T0, T1>(T0 series, T1 name, int key1, int key2) where T0 : Series
        {
            switch (key1 ^ key2)
            {
                case 57: series.ChartArea = (string)(object)name; break;
                case 58: series.Legend = (string)(object)name; break;
            }
        }

        internal static void SetSeriesYAxisType<T0>(T0 series, AxisType axisType, int key1, int key2) where T0 : Series { series.YAxisType = axisType; }

        internal static void SetSeriesYValuesPerPoint<T0>(T0 series, int count, int key1, int key2) where T0 : Series { series.YValuesPerPoint = count; }

        internal static object GetResourceObject<T0, T1>(T1 resources, T0 name, int key1, int key2) where T1 : ResourceManager { return resources.GetObject((string)(object)name); }
    }

    internal static partial class CtlViewGammaExposure
    {
        internal static void SetBackGradientStyle<T0>(T0 stripLine, GradientStyle style, int key1, int key2) where T0 : StripLine { stripLine.BackGradientStyle = style; }

        internal static void SetAxisEnabled<T0>(T0 axis, AxisEnabled enabled, int key1, int key2) where T0 : Axis { axis.Enabled = enabled; }

        internal static LegendCollection GetLegends<T0>(T0 chart, int key1, int key2) where T0 : Chart { return chart.Legends; }

        internal static void SetBorderWidth<T0>(T0 properties, int width, int key1, int key2) where T0 : DataPointCustomProperties { properties.BorderWidth = width; }

        internal static void SetTitleAlignment<T0>(T0 title, ContentAlignment alignment, int key1, int key2) where T0 : Title { title.Alignment = alignment; }
    }

    internal static partial class CtlTradingClassExpiry
    {
        // Key 87, the legend's flag between its font and its name: IsTextAutoFit, as the sibling 051 OpenInterestPanel's
        // legend sets it at the same step (Alignment, BackColor, Docking, Font, IsTextAutoFit, Name).
        internal static void SetLegendFlags<T0>(T0 legend, bool value, int key1, int key2) where T0 : Legend
        {
            if ((key1 ^ key2) == 87)
                legend.IsTextAutoFit = value;
        }
    }
}

namespace IxroLio.GammaExposure.Classes
{
    public partial class GammaExposureData
    {
        // The history panel reads the underlying's history before it draws (GammaExposurePanel.Lifetime.cs checks
        // HistoricalData, then .DataPoints.cs fills the price series from this).
        internal static BarSerie GetBarSerie<T0>(T0 underlying, int key1, int key2) where T0 : Underlying { return underlying.HistoricalData; }

        internal static int GetBarSerieCount<T0>(T0 serie, int key1, int key2) where T0 : BarSerieInterface { return serie.Count; }

        // The strikes chart calls the same helper in plain form with the same arguments (GammaExposureChartControl2.RangeSelection.cs).
        internal static void ApplyAutoYScale<T0>(T0 chart, int areaIndex, bool cursorAxis, AxisType axisType, bool forceNewImageOnly, double margin, bool autoExpandYAxes, int key1, int key2) where T0 : Chart
        {
            beeUI.UIExtensions.AutoRecalculateYScale(chart, areaIndex, cursorAxis, axisType, forceNewImageOnly, margin, autoExpandYAxes);
        }

        internal static Grid GetAxisMajorGrid<T0>(T0 axis, int key1, int key2) where T0 : Axis { return axis.MajorGrid; }

        internal static void SetAxisTitleFont<T0, T1>(T0 axis, T1 font, int key1, int key2) where T0 : Axis { axis.TitleFont = (Font)(object)font; }

        internal static ToolStripItemCollection GetToolStripItems<T0>(T0 toolStrip, int key1, int key2) where T0 : ToolStrip { return toolStrip.Items; }

        internal static ToolStripItemCollection GetDropDownItems<T0>(T0 item, int key1, int key2) where T0 : ToolStripDropDownItem { return item.DropDownItems; }

        internal static void SetItemAlignment<T0>(T0 style, StringAlignment alignment, int key1, int key2) where T0 : ItemStyle { style.Alignment = alignment; }
    }

    // Key-switched steps of the exposure chart's designer (GammaExposurePanel.InitializeComponent), read against the sibling chart panels'
    // designers, which set the same things in the same order in plain lines (051's OpenInterestPanel and
    // OpenInterestChartPanel, 061's chart parts).
    public partial class GammaExposureData
    {
        // Key 113 comes first on an axis, before its label font: IsLabelAutoFit, as every sibling axis starts. Key 114
        // follows it (or the axis' Enabled) and may be IsMarginVisible or IsStartedFromZero: not pinned, it sets none.
        internal static void ConfigureAxis<T0>(T0 axis, bool value, int key1, int key2) where T0 : Axis
        {
            if ((key1 ^ key2) == 113)
                axis.IsLabelAutoFit = value;
        }

        // The chart area's colours around its gradient style: key 31 before it is BackColor, key 33 after it is
        // BackSecondaryColor (BackColor, BackGradientStyle, BackSecondaryColor in the sibling designers).
        internal static void SetChartAreaColors<T0>(T0 area, Color color, int key1, int key2) where T0 : ChartArea
        {
            switch (key1 ^ key2)
            {
                case 31:
                    area.BackColor = color;
                    break;
                case 33:
                    area.BackSecondaryColor = color;
                    break;
            }
        }
    }

    public static partial class SyntheticGexEstimator
    {
        internal static double[] GetYValues<T0>(T0 point, int key1, int key2) where T0 : DataPoint { return point.YValues; }

        internal static void SetAxisTitle<T0, T1>(T1 axis, T0 title, int key1, int key2) where T1 : Axis { axis.Title = (string)(object)title; }

        internal static void SetContextMenu<T0, T1>(T1 control, T0 menu, int key1, int key2) where T0 : ContextMenuStrip where T1 : Control { control.ContextMenuStrip = menu; }

        internal static void ApplyLocalizedResources<T0, T1, T2>(T0 resources, T1 value, T2 name, int key1, int key2) where T0 : ComponentResourceManager { resources.ApplyResources(value, (string)(object)name); }

        internal static void SetTitleFont<T0, T1>(T1 title, T0 font, int key1, int key2) where T1 : Title { title.Font = (Font)(object)font; }

        // Key-switched: 113 the canvas colour, 114 the disabled back colour (the designer's plain lines for the info
        // panel set the two in that order, around its Controls.Add).
        internal static void SetPanelColors<T0>(T0 panel, Color color, int key1, int key2) where T0 : PanelEx
        {
            switch (key1 ^ key2)
            {
                case 113: panel.CanvasColor = color; break;
                case 114: panel.DisabledBackColor = color; break;
            }
        }
    }
}

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureCalculator
    {
        // Key-switched: 32 the interval offset (the cursor line is hidden with a negative infinite offset under this key,
        // GammaExposurePanel.Painting.cs, as InitializeStripLine hides it in plain code, .MouseHandlers.cs, and then follows the cursor
        // value). 33 (AddStripLine's second argument, .EventHandlers.cs, which nothing calls) is not pinned and does nothing.
        internal static void ConfigureStripLine(StripLine stripLine, double value, int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 32: stripLine.IntervalOffset = value; break;
            }
        }

        // Key-switched: 5 the minimum, 6 the maximum (the panel sets -1 and 1 as a pair, then 0 beside a plain
        // AxisY2.Maximum = 1).
        internal static void SetAxisRange<T0>(T0 axis, double value, int key1, int key2) where T0 : Axis
        {
            switch (key1 ^ key2)
            {
                case 5: axis.Minimum = value; break;
                case 6: axis.Maximum = value; break;
            }
        }

        internal static bool IsPointEmpty<T0>(T0 point, int key1, int key2) where T0 : DataPoint { return point.IsEmpty; }

        internal static void SetElementName<T0, T1>(T0 element, T1 name, int key1, int key2) where T0 : ChartNamedElement { element.Name = (string)(object)name; }

        // Key-switched: 12 BackColor1, 13 BorderColor, 14 ForeColor, 15 BackColor2 (the designer's plain lines for the
        // info panel's Style set the same colour scheme parts on these).
        internal static ColorEx GetItemColor<T0>(T0 style, int key1, int key2) where T0 : ItemStyle
        {
            switch (key1 ^ key2)
            {
                case 12: return style.BackColor1;
                case 13: return style.BorderColor;
                case 14: return style.ForeColor;
                case 15: return style.BackColor2;
                default: return null;
            }
        }

        internal static void SetItemBorder<T0>(T0 style, eBorderType border, int key1, int key2) where T0 : ItemStyle { style.Border = border; }

        internal static void SetBackColor<T0>(T0 control, Color color, int key1, int key2) where T0 : Control { control.BackColor = color; }

        internal static Color MakeColor(int alpha, int red, int green, int blue, int key1, int key2) { return Color.FromArgb(alpha, red, green, blue); }

        internal static void SetGridLineColor<T0>(T0 grid, Color color, int key1, int key2) where T0 : Grid { grid.LineColor = color; }

        internal static void AddToolStripItems<T0>(T0 items, ToolStripItem[] toAdd, int key1, int key2) where T0 : ToolStripItemCollection { items.AddRange(toAdd); }

        internal static void SetLegendFont<T0, T1>(T1 legend, T0 font, int key1, int key2) where T1 : Legend { legend.Font = (Font)(object)font; }

        internal static void SetLegendDocking<T0>(T0 legend, Docking docking, int key1, int key2) where T0 : Legend { legend.Docking = docking; }
    }
}
