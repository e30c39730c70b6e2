// Proxies of the report window's constructors and common setup that their call sites or
// twin lines pin: the settings the constructors read the ribbon's quick access layout from (beeAnalyzerUI.xaml.cs:
// ႳႥႳ().QatLayout = ႼႷ.Ⴅ.QATLayout; its twin line, where the window saves the layout, beeAnalyzerUI.WindowEvents.Designer.cs,
// writes My.MySettings.Default.QATLayout, so Ⴅ is the settings' Default), the tree's item notify hook (a tree and an
// NLightUIItemNotifyEventHandler: its one event of that type), the form's icon setter (a form and an Icon), and two
// setters their value's type pins: a form's start position (FormStartPosition) and a grid panel's lines (GridLines),
// and the binding of a point collection to an x list and y lists (its one method of that form, DataBindXY).
namespace ႷႷ
{
    internal sealed partial class ႼႷ
    {
        internal static beeAnalyzer.My.MySettings Ⴅ => beeAnalyzer.My.MySettings.Default;
    }

    internal sealed partial class ႼႥ
    {
        // sets the form's start position
        internal static void SetStartPosition<T0>(T0 form, System.Windows.Forms.FormStartPosition position, char a, int b) where T0 : System.Windows.Forms.Form
        {
            form.StartPosition = position;
        }
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_Monthly
    {
        // hooks the handler to the tree's ItemNotify
        internal static void ႤႥ<T0, T1>(T0 items, T1 handler, char a, int b) where T0 : Nevron.UI.WinForm.Controls.NItemsControl
        {
            items.ItemNotify += (Nevron.UI.WinForm.Controls.NLightUIItemNotifyEventHandler)(object)handler;
        }
    }

    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity
    {
        public partial class TagPerLegendAggregateChart
        {
            // sets the form's icon
            internal static void SetIcon<T0, T1>(T0 form, T1 icon, char a, char b) where T0 : System.Windows.Forms.Form
            {
                form.Icon = (System.Drawing.Icon)(object)icon;
            }
        }
    }

    public partial class MyPropertygridForm
    {
        // sets the grid panel's lines
        internal static void SetGridLines<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.GridLines lines, int a, int b) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.GridLines = lines;
        }
    }

    public partial class BackTestReport_AGGREGATE_Monthly
    {
        internal sealed partial class ႣႷႨႨ
        {
            // binds the points to the x values and the y value lists
            internal static void DataBindXY<T0, T1>(T1 points, T0 xValue, System.Collections.IEnumerable[] yValues, int a, int b) where T0 : System.Collections.IEnumerable where T1 : System.Windows.Forms.DataVisualization.Charting.DataPointCollection
            {
                points.DataBindXY(xValue, yValues);
            }
        }
    }
}
