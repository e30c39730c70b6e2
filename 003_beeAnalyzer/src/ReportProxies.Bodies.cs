using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using Nevron.UI.WinForm.Controls;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using System;
using beeUI;
using fenviLin.TradingObjects;
using fenviLin;
using zalneBex;
// Proxies whose bodies stand in the same class under plain names, of the same shape
// (generic constraints and parameters); each forwards with the keys, so the body's own key check decides as for its
// own callers.
namespace beeAnalyzer
{
    partial class BackTestReport_Trades
    {
        partial class TagPerCell
        {
            // GetProfit of this class (BackTestReport_Trades.ReportControls.cs): same shape; the keys go through to its own check
            internal static double ႠႣ<T0>(T0 trade, int a, int b) where T0 : Trade
            {
                return GetProfit(trade, a, (short)b);
            }
            // SetDockTabCloseButtonVisible of this class (BackTestReport_Trades.ReportControls.cs): same shape; the keys go through to its own check
            internal static void ႠႭ<T0>(T0 bar, bool visible, int a, int b) where T0 : Bar
            {
                SetDockTabCloseButtonVisible(bar, visible, (short)a, (char)b);
            }
        }
    }
}

namespace beeAnalyzer
{
    partial class BackTestReport_AGGREGATE_Weekly
    {
        // GetGridRow of this class (BackTestReport_AGGREGATE_Weekly.ControlAccessors.Designer.cs): same shape; the keys go through to its own check
        internal static GridContainer ႷႣ<T>(T args, int a, int b) where T : GridRowEventArgs
        {
            return GetGridRow(args, (short)a, (char)b);
        }
        // GetTabStripColor of this class (BackTestReport_AGGREGATE_Weekly.ControlAccessors.Designer.cs): same shape; the keys go through to its own check
        internal static SuperTabColorTable ႷႠ<T>(T tabControl, int a, int b) where T : SuperTabControl
        {
            return GetTabStripColor(tabControl, a, b);
        }
        // SetDisplayMoreColors of this class (BackTestReport_AGGREGATE_Weekly.ControlAccessors.Designer.cs): same shape; the keys go through to its own check
        internal static void ႣႼ<T>(T picker, bool displayMoreColors, int a, int b) where T : ColorPickerDropDown
        {
            SetDisplayMoreColors(picker, displayMoreColors, (char)a, (short)b);
        }
    }
}

namespace beeAnalyzer
{
    partial class BackTestReport_Summary_Piramiding
    {
        // SetHorizontalLinePattern of this class (BackTestReport_Summary_Piramiding.Bindings.Designer.cs): same shape; the keys go through to its own check
        internal static void ႷႤ<T>(T style, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, int a, int b) where T : DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle
        {
            SetHorizontalLinePattern(style, pattern, (char)a, b);
        }
        // SetChartType of this class (BackTestReport_Summary_Piramiding.Bindings.Designer.cs): same shape; the keys go through to its own check
        internal static void ႣႰ<T>(T series, System.Windows.Forms.DataVisualization.Charting.SeriesChartType chartType, int a, int b) where T : System.Windows.Forms.DataVisualization.Charting.Series
        {
            SetChartType(series, chartType, a, b);
        }
        // IsNaNValue of this class (BackTestReport_Summary_Piramiding.Bindings.Designer.cs): same shape; the keys go through to its own check
        internal static bool ႠႼ(double value, int a, int b) 
        {
            return IsNaNValue(value, (char)a, (short)b);
        }
    }
}

namespace beeAnalyzer.My
{
    partial class MyApplication
    {
        // SetChecked of this class (My/MyApplication.Designer.cs): same shape; the keys go through to its own check
        internal static void Ⴃ<T0>(T0 button, bool isChecked, int a, int b) where T0 : DevComponents.DotNetBar.ButtonItem
        {
            SetChecked(button, isChecked, (char)a, (char)b);
        }
        // SetGrabHandleStyle of this class (My/MyApplication.Designer.cs): same shape; the keys go through to its own check
        internal static void ႣႤ<T0>(T0 bar, DevComponents.DotNetBar.eGrabHandleStyle style, int a, int b) where T0 : DevComponents.DotNetBar.Bar
        {
            SetGrabHandleStyle(bar, style, a, (short)b);
        }
    }
}

namespace beeAnalyzer
{
    partial class BackTestReportBase_Signal
    {
        // SetReflectionLabelText of this class (BackTestReportBase_Signal.cs): same shape; the keys go through to its own check
        internal static void Ⴗ<T0, T1>(T1 label, T0 value, int a, int b) where T0 : class where T1 : ReflectionLabel
        {
            SetReflectionLabelText(label, value, a, (short)b);
        }
        // SetShadowOffset of this class (BackTestReportBase_Signal.cs): same shape; the keys go through to its own check
        internal static void Ⴄ<T>(T annotation, int value, int a, int b) where T : System.Windows.Forms.DataVisualization.Charting.Annotation
        {
            SetShadowOffset(annotation, value, (char)a, (char)b);
        }
        // GetDefaultVisualStyles of this class (BackTestReportBase_Signal.cs): of its two GridPanel bodies the only one whose
        // first key is not a char, as every call passes an int there; the keys go through
        internal static DefaultVisualStyles Ⴓ<T>(T panel, int a, int b) where T : GridPanel
        {
            return GetDefaultVisualStyles(panel, a, (short)b);
        }
    }
}

namespace beeAnalyzer
{
    partial class BackTestReport_Time
    {
        // GetSelectionEnd of this class (BackTestReport.Time_Design.cs): same shape; the keys go through to its own check
        internal static double ႭႣ<T0>(T0 args, int a, int b) where T0 : System.Windows.Forms.DataVisualization.Charting.CursorEventArgs
        {
            return GetSelectionEnd(args, (char)a, (char)b);
        }
        // GetTabs of this class (BackTestReport.Time_Design.cs): same shape; the keys go through to its own check
        internal static DevComponents.DotNetBar.SubItemsCollection ႤႷ<T0>(T0 tabControl, int a, int b) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            return GetTabs(tabControl, (short)a, (char)b);
        }
        // AddSeries of this class (BackTestReport.Time_Design.cs): same shape; the keys go through to its own check
        internal static System.Windows.Forms.DataVisualization.Charting.Series ႤႣ<T0, T1>(T0 series, T1 name, int a, int b) where T0 : System.Windows.Forms.DataVisualization.Charting.SeriesCollection

        where T1 : class
        {
            return AddSeries(series, name, (char)a, (short)b);
        }
        // SetAlignment of this class (BackTestReport.Time_Design.cs): same shape; the keys go through to its own check
        internal static void ႤႳ<T0>(T0 style, DevComponents.DotNetBar.SuperGrid.Style.Alignment alignment, int a, int b) where T0 : DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle
        {
            SetAlignment(style, alignment, (char)a, (char)b);
        }
    }
}

namespace beeAnalyzer
{
    partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        partial class TagPerPoints
        {
            // SetStyle of this class (BackTestReport_ChartDotNet_SingleNewMeasure.PointTags.cs): same shape; the keys go through to its own check
            internal static void Ⴗ<T0>(T0 control, DevComponents.DotNetBar.eDotNetBarStyle style, int a, int b) where T0 : DevComponents.DotNetBar.BaseItemControl
            {
                SetStyle(control, style, (char)a, (short)b);
            }
            // SetCustomProperty of this class (BackTestReport_ChartDotNet_SingleNewMeasure.PointTags.cs): same shape; the keys go through to its own check
            internal static void ႨႠ<T0, T1, T2>(T2 properties, T1 name, T0 value, int a, int b) where T0 : class where T1 : class where T2 : DataPointCustomProperties
            {
                SetCustomProperty(properties, name, value, (short)a, (char)b);
            }
            // SetTag of this class (BackTestReport_ChartDotNet_SingleNewMeasure.PointTags.cs): same shape; the keys go through to its own check
            internal static void Ⴓ<T0, T1>(T0 element, T1 tag, int a, int b) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
            {
                SetTag(element, tag, a, (char)b);
            }
            // GetPeriod of this class (BackTestReport_ChartDotNet_SingleNewMeasure.PointTags.cs): same shape; the keys go through to its own check
            internal static string ႨႰ<T0>(T0 analysis, int a, int b) where T0 : Monthly_PeriodAnalysis_MarketToMarket
            {
                return GetPeriod(analysis, a, b);
            }
        }
    }
}

namespace beeAnalyzer
{
    partial class InformativaPersonalizzata
    {
        // GetGridPanel of this class (InformativaPersonalizzata.Designer.cs): same shape; the keys go through to its own check
        internal static DevComponents.DotNetBar.SuperGrid.GridPanel Ⴈ<T0>(T0 args, int a, int b) where T0 : DevComponents.DotNetBar.SuperGrid.GridEventArgs
        {
            return GetGridPanel(args, a, (short)b);
        }
    }
}

namespace beeAnalyzer
{
    partial class BackTestReport_AGGREGATE_SingleNewMeasure
    {
        // GetCommonAppDataPath of this class (BackTestReport_AGGREGATE_SingleNewMeasure.ChartReset.Designer.cs): same shape; the keys go through to its own check
        internal static string ႰႨ(int a, int b) 
        {
            return GetCommonAppDataPath(a, (short)b);
        }
    }
}

namespace beeAnalyzer
{
    partial class BackTestReport_Monthly
    {
        // SetSubItemsExpandWidth of this class (BackTestReport_Monthly.Grid.Designer.cs): same shape; the keys go through to its own check
        internal static void ႭႠ<T0>(T0 @this, int buttonWidth, int a, int b) where T0 : ButtonItem
        {
            SetSubItemsExpandWidth(@this, buttonWidth, a, (char)b);
        }
    }
}

