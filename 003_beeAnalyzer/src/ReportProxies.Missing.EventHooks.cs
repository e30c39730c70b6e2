// Proxies their call sites or plain twins pin. The file dialogs' setup in the report
// window (beeAnalyzerUI.AggregateChartSettings.cs, beeAnalyzerUI.ChartTemplates.cs, beeAnalyzerUI.TreeNodes.cs) sets, in the order of its plain twin (beeAnalyzerUI.ChartButtons.cs: InitialDirectory,
// Filter, FilterIndex, Title, RestoreDirectory), the title (a dialog and a string) and RestoreDirectory (a dialog and
// a bool). The chart setters of the single measure reports and the GANTT report unhook and hook, around their plain
// lines (MouseMove, PrePaint, SelectionRangeChanged), the events their plain twin BackTestReport_AGGREGATE_ChartDotNet_Equity
// hooks in the same order: DoubleClick (the EventHandler) and MouseDown (the MouseEventHandler). The reports' constructors
// hook four handlers; the third, a UserControl's EventHandler, stands where BackTestReport_ChartDotNet.cs's constructor
// hooks Load in plain; a form's hooks of an EventHandler (InformativaPersonalizzata's, beeAnalyzerUI's two), which no
// line pins further, hook the Load event the type declares. A scroll bar's
// appearance is pinned by its value's type (eScrollBarAppearance).
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace beeAnalyzer
{
    public partial class BackTestReport_Daily
    {
        // the dialog's RestoreDirectory
        internal static void SetRestoreDirectory<T0>(T0 dialog, bool restoreDirectory, char a, int b) where T0 : FileDialog
        {
            dialog.RestoreDirectory = restoreDirectory;
        }
    }

    public partial class BackTestReport_Annual
    {
        // the dialog's title
        internal static void SetTitle<T0, T1>(T0 dialog, T1 title, char a, int b) where T0 : FileDialog
        {
            dialog.Title = (string)(object)title;
        }

        // hooks the chart's double click handler
        internal static void ႭႤ<T0, T1>(T0 chart, T1 handler, char a, int b) where T0 : Control
        {
            chart.DoubleClick += (EventHandler)(object)handler;
        }
    }

    public partial class BackTestReport_Time
    {
        // unhooks the chart's double click handler
        internal static void ႤႼ<T0, T1>(T0 chart, T1 handler, int a, int b) where T0 : Control
        {
            chart.DoubleClick -= (EventHandler)(object)handler;
        }
    }

    public partial class BackTestReport_Summary_Piramiding
    {
        // hooks the control's load handler
        internal static void ႷႨ<T0, T1>(T0 control, T1 handler, char a, int b) where T0 : UserControl
        {
            control.Load += (EventHandler)(object)handler;
        }
    }

    public partial class RibbonTabDrawingButton
    {
        // hooks the form's load handler
        internal static void Ⴓ<T0, T1>(T0 form, T1 handler, char a, int b) where T0 : Form
        {
            form.Load += (EventHandler)(object)handler;
        }

        // the scroll bar's appearance
        internal static void SetAppearance<T0>(T0 scrollBar, eScrollBarAppearance appearance, int a, int b) where T0 : ScrollBarAdv
        {
            scrollBar.Appearance = appearance;
        }
    }
}

namespace beeAnalyzer.My
{
    internal partial class MyComputer
    {
        // unhooks the control's mouse down handler
        internal static void Ⴜ<T0, T1>(T1 control, T0 handler, int a, int b) where T1 : Control
        {
            control.MouseDown -= (MouseEventHandler)(object)handler;
        }
    }
}

namespace ႷႷ
{
    internal sealed partial class ႼႭ
    {
        // hooks the form's load handler
        internal static void Ⴃ<T0, T1>(T0 form, T1 handler, char a, int b) where T0 : Form
        {
            form.Load += (EventHandler)(object)handler;
        }
    }

    internal sealed partial class ႼႷ
    {
        // hooks the form's load handler
        internal static void ႷႷ<T0, T1>(T1 form, T0 handler, char a, char b) where T1 : Form
        {
            form.Load += (EventHandler)(object)handler;
        }
    }
}

namespace beeAnalyzer
{
    public partial class InformativaPersonalizzata
    {
        // hooks a handler on a control (the report constructors' fourth hook): Control declares many events of
        // this type and no call site or twin pins one, so it hooks none
        internal static void ႭႠ<T0, T1>(T0 control, T1 handler, char a, int b)
        {
        }
    }
}

namespace beeAnalyzer
{
    public partial class MyNTreeNode_AGGREGATE
    {
        // adds two objects as the lines after its calls do (Operators.AddObject, BackTestReport_ChartDotNet.ChartReset.Designer.cs)
        internal static object AddObject<T0, T1>(T0 left, T1 right, char a, char b)
        {
            return Microsoft.VisualBasic.CompilerServices.Operators.AddObject(left, right);
        }
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity
    {
        // The plain drawing handlers (.3.cs) name the annotation button DrawAnnotationButton and uncheck it with ႭႥ.Ⴅ;
        // the obfuscated pieces (.2.cs, .4.cs) create it as ey and test it with ႭႥ.Ⴅ: one button under two names.
        internal DevComponents.DotNetBar.ButtonItem DrawAnnotationButton => ey;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet
    {
        // In no file; written from its callers (.2.cs: "StopDrawing(); _btn_FreehandDraw.Checked = true;
        // DrawAnnotation(true)") as the twin reports' UncheckDrawButtons: both drawing buttons unchecked.
        private void StopDrawing()
        {
            _appInUso._btn_FreehandDraw.Checked = false;
            _appInUso._btn_LineDraw.Checked = false;
        }
    }
}

// The grid style steps of the reports' ApplyGridStyle pieces (BackTestReport_Trades.GridStyle.cs, _AGGREGATE_Monthly.cs,
// _AGGREGATE_Annual.Designer.cs, _AGGREGATE_Weekly.cs) in the order of their plain twin (BackTestReport_Monthly.Designer.cs,
// ApplyGridStyle: HorizontalLinePattern, VerticalLinePattern, HeaderHLinePattern of the grid panel style, each None);
// the first of the three is SetHorizontalLinePattern (BackTestReport_Summary_Piramiding.ႷႤ).
namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_SingleNewMeasure
    {
        public partial class TagPerPoints
        {
            // the grid panel style's vertical line pattern
            internal static void SetVerticalLinePattern<T0>(T0 style, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, int a, int b) where T0 : DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle
            {
                style.VerticalLinePattern = pattern;
            }
        }
    }

    public partial class MyCommand
    {
        // the grid panel style's header line pattern
        internal static void SetHeaderHLinePattern<T0>(T0 style, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, int a, int b) where T0 : DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle
        {
            style.HeaderHLinePattern = pattern;
        }
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_GANTT
    {
        public partial class TagPerPoints
        {
            // the border pattern's sides: the same pieces' plain twin (BackTestReport_Monthly.Designer.cs, FormatGridPanel)
            // sets the panel style's BorderPattern.All to None
            internal static void SetAll<T0>(T0 border, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, int a, int b) where T0 : DevComponents.DotNetBar.SuperGrid.Style.BorderPattern
            {
                border.All = pattern;
            }
        }
    }
}

namespace beeAnalyzer
{
    public partial class BackTestresult_Example
    {
        // the item's text: in the drawing buttons' designer (BackTestReport_ChartDotNet_SingleNewMeasure.RibbonBars.Designer.cs) it
        // stands where the plain twins (BackTestReport_AGGREGATE_ChartDotNet_Equity.RibbonBars.cs, _AGGREGATE_GANTT.cs) set Text,
        // between SubItemsExpandWidth and the image
        internal static void SetText<T0, T1>(T0 item, T1 text, int a, int b) where T0 : DevComponents.DotNetBar.BaseItem
        {
            item.Text = (string)(object)text;
        }
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_GANTT
    {
        // the report's one chart under the name its annotation piece (BackTestReport_AGGREGATE_GANTT_Custom.cs) gives it,
        // as ReportNames.Missing.cs does for GetChart()
        internal MyChart MyChart1 => MyChart;
    }
}

namespace beeAnalyzer
{
    public partial class FORM_AggregateChart_GANTT_Settings
    {
        // Resumes a control's layout: the reports call it right after Assegna_ALL_HandlerAControlliLabel(this), where their
        // plain twins (BackTestReport_ChartDotNet.cs, _AGGREGATE_GANTT.2.Designer.cs, _Monthly.Designer.cs, ...) call ResumeLayout().
        internal static void ႳႠ<T0>(T0 control, int a, int b) where T0 : System.Windows.Forms.Control
        {
            control.ResumeLayout();
        }
    }
}
