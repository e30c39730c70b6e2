using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using fenviLin.TradingObjects;

// Proxies the report classes and beeAnalyzerUI call and no file holds, each doing
// what its call sites pin (the argument and result types, or the plain piece that sets the same member at the
// same step). The trailing char/int arguments are obfuscation and are ignored.
namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        // the chart's series
        internal static SeriesCollection GetSeries<T0>(T0 chart, char a, int b)
        {
            return ((Chart)(object)chart).Series;
        }
    }

    public partial class BackTestReport_Aggregate_Summary
    {
        // the button's image (the buttons that get one image get it through this proxy)
        internal static void SetImage(ButtonItem button, Image image, int a, int b)
        {
            button.Image = image;
        }

        internal static void SetImage<T0, T1>(T1 button, T0 image, int a, int b)
        {
            ((ButtonItem)(object)button).Image = (Image)(object)image;
        }
    }

    public partial class TagPerLegendChart
    {
        // the grid panel style of the grid's default styles
        internal static GridPanelVisualStyle GetGridPanelStyle<T0>(T0 styles, int a, int b)
        {
            return ((DefaultVisualStyles)(object)styles).GridPanelStyle;
        }
    }
    // The chart area proxies below set, in the obfuscated designers, what the plain designer of
    // BackTestReport_AGGREGATE_SingleNewMeasure (its .cs) sets at the same steps: Area3DStyle.Enable3D,
    // Area3DStyle.LightStyle, the chart's and the area's BackColor.
    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        public partial class TagPerPoints
        {
            // the area's 3D style
            internal static ChartArea3DStyle GetArea3DStyle<T0>(T0 area, int a, int b)
            {
                return ((ChartArea)(object)area).Area3DStyle;
            }
        }
    }

    public partial class BackTestReport_ChartDotNet
    {
        public partial class TagPerPoints
        {
            // the 3D style's light
            internal static void SetLightStyle<T0>(T0 style, LightStyle light, int a, int b)
            {
                ((ChartArea3DStyle)(object)style).LightStyle = light;
            }
        }
    }

    public partial class Tools
    {
        // the click handlers of the drawing buttons (ClickFreeHand, ClickLine, ... of the chart reports)
        public delegate void ButtonItem_Click(object sender, EventArgs e);
    }
    // Proxies of a holder class no file declares; each sets what its call sites pin (the chart area ones are
    // twins of the plain designer of BackTestReport_AGGREGATE_SingleNewMeasure).
    internal sealed partial class ChartDataTableHelper
    {
        // the area's back colour
        internal static void SetBackColor<T0>(T0 area, Color color, char a, char b)
        {
            ((ChartArea)(object)area).BackColor = color;
        }

        // how the area's back image is laid out
        internal static void SetBackImageWrapMode<T0>(T0 area, ChartImageWrapMode mode, char a, int b)
        {
            ((ChartArea)(object)area).BackImageWrapMode = mode;
        }

        // the culture's number format
        internal static System.Globalization.NumberFormatInfo GetNumberFormat<T0>(T0 culture, int a, int b)
        {
            return ((System.Globalization.CultureInfo)(object)culture).NumberFormat;
        }

        // the label's text
        internal static void SetText<T0, T1>(T1 label, T0 text, int a, int b)
        {
            ((LabelX)(object)label).Text = (string)(object)text;
        }

        // hooks a handler to an event of the control; which event is not pinned by the call sites (the chart
        // reports hook Load separately): nothing is hooked
        internal static void Ⴓ<T0, T1>(T0 control, T1 handler, char a, char b) { }
    }

    public partial class BackTestReport_ChartDotNet
    {
        // hooks the form's closing handler
        internal static void ႤႥ<T0, T1>(T0 form, T1 handler, int a, char b)
        {
            ((System.Windows.Forms.Form)(object)form).FormClosing += (System.Windows.Forms.FormClosingEventHandler)(object)handler;
        }
    }

    public partial class beeAnalyzerUI
    {
        // the obfuscated pieces' name of the window's closing handler (OnFormClosing in the plain pieces)
        private void ႠႠႼ(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            OnFormClosing(sender, e);
        }
    }
    // The axis proxies below set, in the obfuscated designer of BackTestReport_ChartDotNet_SingleNewMeasure
    // (.2.Designer.cs), what the plain designer of BackTestReport_AGGREGATE_GANTT (.Designer.cs) sets at the same
    // steps for each axis: IsLabelAutoFit, LabelStyle.Font, LabelStyle.ForeColor, LineColor, MajorGrid.LineColor,
    // MajorGrid.LineDashStyle, MajorTickMark.LineColor, TitleFont, TitleForeColor (Tools.Formatting.cs sets the same members
    // through the same proxies).
    public partial class Tools
    {
        internal static void SetIsLabelAutoFit<T0>(T0 axis, bool autoFit, char a, int b)
        {
            ((Axis)(object)axis).IsLabelAutoFit = autoFit;
        }
    }

    public partial class BackTestReportBase_Aggregate
    {
        internal static void SetFont<T0, T1>(T0 labelStyle, T1 font, int a, int b)
        {
            ((LabelStyle)(object)labelStyle).Font = (Font)(object)font;
        }
    }

    public partial class MyNTreeNode_AGGREGATE
    {
        internal static LabelStyle GetLabelStyle<T0>(T0 axis, int a, int b)
        {
            return ((Axis)(object)axis).LabelStyle;
        }
    }

    public partial class BackTestReport_AGGREGATE_GANTT
    {
        public partial class TagPerInterval
        {
            internal static void SetLineColor<T0>(T0 axis, Color color, char a, int b)
            {
                ((Axis)(object)axis).LineColor = color;
            }
        }

        internal static Grid ႨႰ<T0>(T0 axis, int a, int b)
        {
            return ((Axis)(object)axis).MajorGrid;
        }
    }

    public partial class MyNTreeNode_RootSignal
    {
        internal static void SetLineDashStyle<T0>(T0 grid, ChartDashStyle style, int a, int b)
        {
            ((Grid)(object)grid).LineDashStyle = style;
        }
    }

    public partial class BackTestReport_AGGREGATE_SingleNewMeasure
    {
        public partial class TagPerPoints
        {
            internal static TickMark GetMajorTickMark<T0>(T0 axis, int a, int b)
            {
                return ((Axis)(object)axis).MajorTickMark;
            }
        }
    }

    public partial class BackTestReport_ChartDotNet
    {
        internal static partial class ႣႷႨႥ
        {
            internal static void SetTitleForeColor<T0>(T0 axis, Color color, char a, int b)
            {
                ((Axis)(object)axis).TitleForeColor = color;
            }
        }
    }

    public partial class BackTestReport_Analysis
    {
        // the area's Y axis (the third axis block of the designers)
        internal static Axis GetAxisY<T0>(T0 area, int a, char b)
        {
            return ((ChartArea)(object)area).AxisY;
        }
    }

    public partial class controller
    {
        public static partial class Graphs
        {
            internal static void SetForeColor<T0>(T0 labelStyle, Color color, char a, int b)
            {
                ((LabelStyle)(object)labelStyle).ForeColor = color;
            }
        }
    }
}

namespace beeAnalyzer.My.Resources
{
    internal static partial class Images
    {
        // the axis' title font (see the axis proxies above)
        internal static void SetTitleFont<T0, T1>(T1 axis, T0 font, int a, int b)
        {
            ((Axis)(object)axis).TitleFont = (Font)(object)font;
        }
    }
}

namespace beeAnalyzer.My
{
    internal sealed partial class MyApplication
    {
        // the series' points
        internal static DataPointCollection Ⴄ<T0>(T0 series, int a, int b)
        {
            return ((Series)(object)series).Points;
        }

        // a colour of the three components
        internal static Color FromArgb(int red, int green, int blue, char a, int b)
        {
            return Color.FromArgb(red, green, blue);
        }
    }
}

namespace ႷႷ
{
    internal sealed partial class ႼႷ
    {
        // the area's X axis or secondary X axis: the designer of BackTestReport_ChartDotNet_SingleNewMeasure
        // (.2.Designer.cs) reads the first axis block (AxisX in the plain designer of BackTestReport_AGGREGATE_GANTT)
        // and the second (AxisX2) through this one proxy, so each call site's keys pin its axis. The keys of the
        // two calls in BackTestReport_AGGREGATE_ChartDotNet_Equity.LegendTag.cs are not pinned: they give null.
        internal static Axis Ⴗ<T0>(T0 area, int key1, int key2)
        {
            ChartArea chartArea = (ChartArea)(object)area;
            switch (key1 * 1000 + key2)
            {
                case 721728: case 581588: case 84093: case 172165: case 240249:
                case 588581: case 662671: case 218211: case 421428:
                    return chartArea.AxisX;
                case 172166: case 963969: case 4014: case 945955: case 622612:
                case 59049: case 382372: case 465475: case 105099:
                    return chartArea.AxisX2;
                default:
                    return null;
            }
        }

        // the trade's start (the label built with it ends with the trade's EndDate)
        internal static DateTime GetStartDate<T0>(T0 trade, int a, int b)
        {
            return ((Trade)(object)trade).StartDate;
        }

        // makes the folder (it must exist before a dialog starts in it)
        internal static void CreateDirectory<T0>(T0 folder, char a, int b)
        {
            Directory.CreateDirectory((string)(object)folder);
        }
    }

    internal sealed partial class ႼႭ
    {
        // the colours of the current Metro theme
        internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetMetroColorGeneratorParameters(int a, char b)
        {
            return StyleManager.MetroColorGeneratorParameters;
        }

        // the grid's default styles
        internal static DefaultVisualStyles GetDefaultVisualStyles<T0>(T0 grid, char a, int b)
        {
            return ((SuperGridControl)(object)grid).DefaultVisualStyles;
        }
    }

    internal sealed partial class ႼႨ
    {
        // the report's general template (the plain pieces read MyReportCompleto.MyReportGeneralTemplate there)
        internal static fenviLin.ReportGeneralTemplate GetMyReportGeneralTemplate<T0>(T0 report, int a, int b)
        {
            return ((fenviLin.CompleteReport)(object)report).MyReportGeneralTemplate;
        }

        // switches the 3D look of the area on or off
        internal static void SetEnable3D<T0>(T0 style, bool enable3D, char a, int b)
        {
            ((ChartArea3DStyle)(object)style).Enable3D = enable3D;
        }

        // tells the user the text (after an error is logged, or when there is no capital to report)
        internal static void Show<T0>(T0 text, int a, int b)
        {
            System.Windows.Forms.MessageBox.Show((string)(object)text);
        }
    }

    internal sealed partial class ႼႥ
    {
        // the chart's back colour
        internal static void SetBackColor<T0>(T0 chart, Color color, int a, int b)
        {
            ((Chart)(object)chart).BackColor = color;
        }
    }

    internal sealed partial class ႼႤ
    {
        // the table of a string decoder; it is not in the source
        internal static char[] ႣႥ;
    }

    internal sealed partial class ႼႥ
    {
        // the obfuscated name of Tools.DoubleToString
        internal static string DoubleToString(double value, string format, beeAnalyzer.DoubleToStringNaNSymbol nanSymbol)
        {
            return beeAnalyzer.Tools.DoubleToString(value, format, nanSymbol);
        }
    }
}
