// Members of the shared classes (Tools, the tree nodes, the signal report base, the
// obfuscator's ႷႷ classes) that the aggregate reports call and no file holds, each with what pins it; the
// bodies no caller pins are grouped per class under one comment (they do nothing or return the empty value of their
// type). Key-switched proxies (one proxy, several properties chosen by the XOR of its two keys) carry only the keys a
// call pins; another key gives the empty value.
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using fenviLin.TradingObjects;

namespace beeAnalyzer
{
    public partial class MyNTreeNode_Signal
    {
        // The annual analysis' trade count (keys 100) and share of profitable trades (keys 101): the aggregate annual
        // grid's last two columns, in the order of its plain twin's columns (BackTestReport_Annual.cs: ..., NumTrades,
        // PercProfitable).
        internal static double Ⴐ<T>(T item, char key1, int key2) where T : AnnualAnalysisMarketToMarket
        {
            switch (key1 ^ key2)
            {
                case 100:
                    return item.NumTrades;
                case 101:
                    return item.PercProfitable;
                default:
                    return 0d;
            }
        }
    }

    public partial class MyNTreeNode_RootAggregate
    {
        // The annual analysis' profit factor: the aggregate annual grid's fourth column (BackTestReport_Annual.cs:
        // Period, NetProfit, PercGain, ProfictFactor, ...).
        internal static double GetProfictFactor<T>(T item, int key1, int key2) where T : AnnualAnalysisMarketToMarket => item.ProfictFactor;
    }

    public partial class MyNTreeNode_AGGREGATE
    {
        // The annotation selectable (keys 101) and movable (keys 102): the first and third of the three flags the twin
        // DrawAnnotation (BackTestReport_ChartDotNet_SingleNewMeasure.Annotations.cs) sets in the order AllowSelecting,
        // AllowResizing, AllowMoving.
        internal static void Ⴄ<T>(T annotation, bool value, int key1, char key2) where T : Annotation
        {
            switch (key1 ^ key2)
            {
                case 101:
                    annotation.AllowSelecting = value;
                    break;
                case 102:
                    annotation.AllowMoving = value;
                    break;
            }
        }
    }

    public partial class BackTestReport_ChartDotNet
    {
        // The annotation's line width: the twin DrawAnnotation sets LineWidth = 2 before the shadow offset 2.
        internal static void SetLineWidth<T>(T annotation, int value, char key1, int key2) where T : Annotation
        {
            annotation.LineWidth = value;
        }
    }

    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        // The chart area's axes recalculated (the equity report's RefreshChart, before it repaints the chart).
        internal static void RecalculateAxesScale<T>(T area, char key1, int key2) where T : ChartArea => area.RecalculateAxesScale();
    }

    public partial class BackTestReportBase_Signal
    {
        // The culture's decimal digits (the measure report's GetNumDig, as its twins' numdig read
        // NumberFormat.NumberDecimalDigits).
        internal static int GetNumberDecimalDigits<T>(T format, char key1, int key2) => ((NumberFormatInfo)(object)format).NumberDecimalDigits;
    }

    public partial class Tools
    {
        // Not pinned by any caller: a number the annual grid shows as an integer, and the equity mini chart's general
        // formatting (a plain name in no file).
        internal static double ႨႥ(double value, char key1, int key2) => 0d;
        internal static void FormatChart(Chart chart) { }
    }
}

namespace ႷႷ
{
    internal sealed partial class ႼႷ
    {
        // The annual analysis' period (the grid's first column; its only text).
        internal static string GetPeriod<T>(T item, int key1, char key2) where T : AnnualAnalysisMarketToMarket => item.Period;
    }

    internal sealed partial class ႼႨ
    {
        // A grid panel's name (the plain twin BackTestReport_Monthly names its period panel right after taking it).
        internal static void SetName<T0, T1>(T0 panel, T1 name, char key1, int key2) where T0 : GridPanel
        {
            panel.Name = (string)(object)name;
        }
    }

    internal sealed partial class ႼႥ
    {
        // An annotation's tag (the GANTT report copies the annotations that carry one).
        internal static object GetTag<T>(T element, int key1, char key2) where T : ChartElement => element.Tag;
    }

    internal sealed partial class ႼႭ
    {
        // Not pinned by any caller: the progress bar cell's value from the gain cell's value.
        internal static object Ⴐ<T>(T value, int key1, int key2) => null;
    }
}
