// Proxies and helpers the report window and the report classes call and no file holds
// Each is written where its call pins it: by its name, its arguments' types, how the result is used, or a twin
// line in another piece (named at the member). The bodies no caller pins are grouped per class at its end under one
// comment (they do nothing or return the empty value of their type).
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using fenviLin;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
    public partial class Tools
    {
        // BackTestReportBase's formatter of bound numbers: the number text in the given format (other text as it is).
        internal static string GetRichNumericText(int fontSize, string text, string format, Color color, bool bold)
        {
            double value;
            if (double.TryParse(text, out value))
            {
                return value.ToString(format);
            }
            return text;
        }

        // ႨႤ and Ⴓ stand where the twin BackTestReport_ChartDotNet_SingleNewMeasure.vb.cs calls Chart_Refresh and
        // Chart_Settings.
        internal static void ႨႤ(Chart chart) => Chart_Refresh(chart);
        internal static void Ⴓ(Chart chart, SingleSignal_Chart_Settings settings, bool value) => Chart_Settings(chart, settings, value);
    }

    public partial class BackTestReport_Analysis
    {
        // GetMyTreeNodeRootSignal: the root node of the report's signal node.
        internal static object ႣႳ<T>(T node, int key1, int key2) where T : NLightUIItem => ((MyNTreeNode_Signal)(object)node)._MyNTreeNode_RootSignal;

        // Not pinned by any caller: a trade's value the chart lambdas plot (one of the trade's numbers; which is not shown).
        internal static double ႣႼ<T>(T trade, char key1, int key2) => 0d;
    }

    public partial class RibbonTabDrawingButton
    {
        // Twin BackTestReport_ChartDotNet.12.cs: after MarkerStyle and MarkerSize the markers get MarkerBorderColor.
        internal static void SetMarkerBorderColor<T>(T element, Color color, char key1, char key2) where T : DataPointCustomProperties
        {
            element.MarkerBorderColor = color;
        }
    }

    public partial class BackTestReport_OrdersStats
    {
        // Twin BackTestReport_ChartDotNet.12.cs: Color.FromArgb(200, color.R, color.G, color.B).
        internal static Color FromArgb(int alpha, int red, int green, int blue, int key1, int key2) => Color.FromArgb(alpha, red, green, blue);

        // The report's one chart (beeAnalyzerUI.TreeNodes.cs gathers the charts of the open order reports).
        internal MyChart Get_MyChart() => _MyChart;
    }

    public partial class BackTestReport_ChartDotNet
    {
        public partial class TagPerPoints
        {
            // The red part of Color.FromArgb(200, R, G, B) (BackTestReport_ChartDotNet.12.cs).
            internal static int GetR(ref Color color, char key1, int key2) => color.R;
        }
    }

    public partial class MyGridPanel
    {
        // A custom property's value from a bool (the point label flag).
        internal static string Ⴍ(bool value, int key1, char key2) => value.ToString();

        // The month's range: the first day plus one month (the caller then takes one day off).
        internal static DateTime AddMonths(ref DateTime date, int months, char key1, char key2) => date.AddMonths(months);
    }

    public partial class MyPropertygridForm
    {
        // Not pinned by any caller.
        internal static void Ⴈ<T>(T chart, int key1, int key2) { }
        internal static void Ⴍ<T>(T panel, bool value, int key1, int key2) { }
        internal static void ႤႣ<T>(T panel, bool value, int key1, int key2) { }
    }

    public partial class BackTestReport_Monthly
    {
        // Not pinned by any caller: a percentage the equity chart lambdas pass on.
        internal static double ႭႤ(double value, char key1, char key2) => 0d;
    }

    public partial class BackTestReport_Daily
    {
        // Not pinned by any caller: a colour the trades series gets.
        internal static void ႷႣ<T>(T element, Color color, char key1, char key2) { }
    }

    public partial class BackTestReport_Params
    {
        // Not pinned by any caller: a bool on a control of the window's ribbon.
        internal static void Ⴅ<T>(T control, bool value, char key1, int key2) { }
    }

    public partial class BackTestReport_Annual
    {
        // The quick access toolbar dialog's glass turned off: twin line 033 MainRibbonForm.EventHandlers.cs (SetGlassEnabled).
        internal static void SetEnableGlass<T>(T form, bool value, int key1, int key2) where T : RibbonForm
        {
            form.EnableGlass = value;
        }

        // The obfuscator's initializer under the name My.MyApplication's static constructor calls it (Ⴀ).
        internal static void Initialize() => Ⴀ();
    }

    public partial class SupportoGrafici
    {
        // The obfuscator's control-flow table the summary report's panel getter writes into; its values are not in
        // the source (sized for the highest index the pieces name).
        internal static char[] Ⴄ = new char[130];
    }
}

namespace beeAnalyzer.My
{
    internal partial class MyComputer
    {
        // The green part of Color.FromArgb(200, R, G, B) (BackTestReport_ChartDotNet.12.cs).
        internal static int GetG(ref Color color, int key1, int key2) => color.G;

        // Not pinned by any caller.
        internal static void ႣႷ<T>(T box, Color color, int key1, char key2) { }
        internal static void ႣႨ<T0, T1>(T0 item, T1 image, int key1, char key2) { }
    }
}

namespace ႷႷ
{
    internal sealed partial class ChartSettingsApplier
    {
        // The blue part of Color.FromArgb(200, R, G, B) (BackTestReport_ChartDotNet.12.cs).
        internal static int GetB(ref Color color, int key1, int key2) => color.B;

        // Stores the settings on the chart (the body of ႭႭ in ChartSettingsApplier.Proxies.cs, a flattened piece left out).
        public static void ႭႭ(beeAnalyzer.MyChart chart, SingleSignal_Chart_Settings settings)
        {
            chart.My_SingleSignal_Chart_Settings = settings;
        }

        // The chart's GANTT settings applied (beeAnalyzerUI.AggregateChartSettings.cs loads them from a file): ApplyGanttSettings (ChartSettingsApplier.GanttSettings.cs).
        internal static void Ⴈ(beeAnalyzer.MyChart chart, Aggregate_Chart_GANTT_Settings settings)
        {
            ApplyGanttSettings(chart, settings);
        }
    }
}
