// Members the report window and the chart reports call and no file holds. Each
// says what pins it; the bodies no caller pins are grouped per class under one comment (they do nothing or return the
// empty value of their type).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using fenviLin;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
    public partial class beeAnalyzerUI
    {
        // Not pinned by any caller: the home tab TAB_CloseAll selects (a plain name no piece declares).
        private RibbonTabItem RibbonTabItem_Home;
    }

    public partial class BackTestReport_ChartDotNet
    {
        // A freehand or straight line annotation started on the chart, as the measure chart's DrawAnnotation
        // (BackTestReport_ChartDotNet_SingleNewMeasure.Annotations.cs) does it: the line in the colour picker's colour, width 2,
        // shadow 2, selectable, resizable and movable, its placement begun; the report's drawing state marks it.
        public void DrawAnnotation(bool IsFreeDrawPlacement)
        {
            PolylineAnnotation polyline = new PolylineAnnotation();
            polyline.LineColor = _appInUso._btn_ColorPikerDD.SelectedColor;
            polyline.LineWidth = 2;
            polyline.ShadowOffset = 2;
            polyline.AllowSelecting = true;
            polyline.AllowResizing = true;
            polyline.AllowMoving = true;
            polyline.IsFreeDrawPlacement = IsFreeDrawPlacement;
            GetChart().Annotations.Add(polyline);
            polyline.BeginPlacement();
            _appInUso.AnnotazioneInCorso = true;
        }

        // The clear button: the chart's annotations kept as one redo step and removed, as the measure chart's
        // ToolStripMenuItem7_Click does it.
        private void ClickClear(object sender, EventArgs e)
        {
            if (_appInUso == null)
            {
                return;
            }
            StopDrawing();
            List<Annotation> list = new List<Annotation>();
            foreach (Annotation annotation in GetChart().Annotations)
            {
                list.Add(annotation);
            }
            _appInUso.Redo_AnnotationList.Add(list);
            GetChart().Annotations.Clear();
            _appInUso.AnnotazioneInCorso = false;
        }

        // The redo button: the last kept step put back on the chart and dropped, as the measure chart's
        // ToolStripButton2_Click does it.
        private void ClickRedo(object sender, EventArgs e)
        {
            if (_appInUso == null || _appInUso.Redo_AnnotationList.Count == 0)
            {
                return;
            }
            int n = _appInUso.Redo_AnnotationList.Count;
            if (_appInUso.Redo_AnnotationList[n - 1] is object)
            {
                foreach (Annotation annotation in _appInUso.Redo_AnnotationList[n - 1])
                {
                    try
                    {
                        GetChart().Annotations.Add(annotation);
                    }
                    catch (Exception)
                    {
                        annotation.Name = "";
                        GetChart().Annotations.Add(annotation);
                    }
                }
                _appInUso.Redo_AnnotationList[n - 1].Clear();
                _appInUso.Redo_AnnotationList.RemoveAt(n - 1);
            }
        }

        // Writes the report with the writer (Tools.SignalColors.cs saves it compressed): CompleteReport.SaveBinaryWriter.
        internal static void SaveBinaryWriter<T0, T1>(T1 report, T0 writer, int key1, int key2) where T0 : System.IO.BinaryWriter where T1 : CompleteReport
        {
            report.SaveBinaryWriter(writer);
        }

        // Not pinned by any caller: the full redraw RefreshTemplate and the window's settings commands ask for (its
        // body is in no file), and the bar the zoom handlers show and hide.
        public void RedrawChart() { }
        internal Control my_ChartBar() => null;
    }

    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        // The window's report (its MyReportCompleto), as the GANTT report reads it (BackTestReport_AGGREGATE_GANTT.Construction.Designer.cs).
        internal CompleteReport MyReportCompleto => MyUiController._mybaktestReportUI.MyReportCompleto;
    }

    public partial class BackTestReport_Summary
    {
        // The extension compared with the report extension, lower case (the other branch lowers the same kind of
        // decoded extension).
        internal static string ToLower<T>(T text, int key1, char key2) => ((string)(object)text).ToLower();
    }

    public partial class Tools
    {
        // The plain names the twin BackTestReport_ChartDotNet_SingleNewMeasure.vb.cs gives ႨႤ and Ⴓ: a chart refreshed,
        // and (not pinned: two single-signal settings helpers of this class would fit) its settings applied.
        internal static void Chart_Refresh(Chart chart) => chart.Refresh();
        internal static void Chart_Settings(Chart chart, SingleSignal_Chart_Settings settings, bool value) { }

        // The GANTT chart's settings applied with its refresh flag (BackTestReport_AGGREGATE_GANTT.GanttChart.cs):
        // ApplyAggregateGanttSettings (Tools.ChartSettings.cs), the one helper of these types.
        internal static void ProvaStampaEValore(MyChart chart, Aggregate_Chart_GANTT_Settings settings, bool refresh)
        {
            ApplyAggregateGanttSettings(chart, settings, refresh);
        }

        // The window's icon from the bitmap's icon handle (the result is used as the form's Icon); with no handle there is
        // no icon, and the window keeps its default one.
        internal static Icon ႥႨ(IntPtr handle, char key1, int key2) => handle == IntPtr.Zero ? null : Icon.FromHandle(handle);
    }

    public partial class MyChart
    {
        // The chart's aggregate settings under the name the window reads and sets them (beeAnalyzerUI.ChartButtons.cs).
        public Aggregate_Chart_Settings Aggregate_Chart_Settings
        {
            get => My_Aggregate_Chart_Settings;
            set => My_Aggregate_Chart_Settings = value;
        }

        // A report template loaded from the file (the window's default template): ReportGeneralTemplate.Load_FromFile.
        internal static object Load_FromFile<T>(T fileName, int key1, char key2) => ReportGeneralTemplate.Load_FromFile((string)(object)fileName);

        // The file the dialog chose.
        internal static object GetFileName<T>(T dialog, int key1, char key2) where T : FileDialog => dialog.FileName;
    }

    public partial class BackTestresult_Example
    {
        // Two strings compared, binary or text (the folder setting against the empty text): Operators.CompareString.
        internal static int CompareString<T0, T1>(T0 left, T1 right, bool textCompare, int key1, int key2)
        {
            return Operators.CompareString((string)(object)left, (string)(object)right, textCompare);
        }
    }

}

namespace beeAnalyzer.My.Resources
{
    internal static partial class Images
    {
        // The information dialog's button closes it.
        internal static void Close<T>(T form, int key1, int key2) where T : Form => form.Close();
    }
}

namespace ႷႷ
{
    internal sealed partial class ChartSettingsApplier
    {
        // The chart's current GANTT settings (the settings form receives them; ApplyGanttSettings stores them there).
        internal static Aggregate_Chart_GANTT_Settings ႭႰ(beeAnalyzer.MyChart chart) => chart.My_Aggregate_Chart_GANTT_Settings;

        // Not pinned by any caller: the aggregate charts' settings applied (three helpers of these types would fit).
        internal static void Ⴜ<T>(T chart, Aggregate_Chart_CHARTS_Settings settings) { }
    }

    internal sealed partial class ႼႥ
    {
        // The dialog's width at least 500 (its height at least 140 in the next line).
        internal static int Max(int value, int minimum, int key1, char key2) => Math.Max(value, minimum);
    }

    internal sealed partial class ႼႠ
    {
        // Not pinned by any caller: a bool on the information form before it is shown.
        internal static void ႷႤ<T>(T form, bool value, int key1, char key2) { }
    }
}
