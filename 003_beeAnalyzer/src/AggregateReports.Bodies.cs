using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;

// Bodies the aggregate reports call and no file holds, written from their callers or
// their twins (each comment says which), and the handlers their accessors hook whose bodies are in no file.
namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        // In no file; written from its callers (the window redraws the report after applying loaded settings,
        // beeAnalyzerUI.AggregateChartSettings.cs; ShowSpecificChart after choosing the chart type): the chart of the current type is
        // drawn by the monthly drawing pieces, which stand in other builds' files (Vari.3.cs, left out), so
        // the redraw keeps the chart as it is and repaints it.
        public void RedrawChart()
        {
            GetChart().Invalidate();
        }

        // the print button's click (_btn_PrintGraph is Button1, whose plain handler Button1_Click, .vb.cs, opens
        // the chart's property window)
        private void ႭႳ(object sender, EventArgs e) => Button1_Click(sender, e);

        // the chart's mouse move (the plain handler ChartAggregateReport_MouseMove, .vb.cs)
        private void ႥႰ(object sender, MouseEventArgs e) => ChartAggregateReport_MouseMove(sender, e);

        // the chart's pre-paint (the plain twin Chart_PrePaint, Vari.4.cs, is empty)
        private void ႥႣ(object sender, ChartPaintEventArgs e)
        {
        }
    }

    public partial class BackTestReport_AGGREGATE_Weekly
    {
        // the grid's column setup, run on tableAggregate's panel by the small-set and the large-set paths
        // (CalculateAggregated, btnCalculateAggregated_Click_1min) before its styling, as the monthly twins run their
        // column setup on each panel (BackTestReport_Monthly's InitializeGridColumns): the class's own column setup of
        // that panel is DefineSummaryGrid (.4.designer.cs; its row header handler reads tableAggregate's rows), which
        // nothing else calls
        private void ႥႥႳ(GridPanel panel) => DefineSummaryGrid(panel);
        private void ႥႥႰ(GridPanel panel) => DefineSummaryGrid(panel);
    }

    public partial class BackTestReport_AGGREGATE_SingleNewMeasure
    {
        // the constructor's designer call (as the GANTT report's constructor calls its designer, ႥႤ, at the same
        // step, right after RedoAnnotationList is created)
        private void ႭႳ() => InitializeComponent();
    }

    public partial class BackTestReport_AGGREGATE_GANTT
    {
        // the scroll-bar handler's two buttons (InvertiAsseY..., .ChartMenu.cs) under their other build's names: the two
        // controls besides the reset-zoom button, hidden with the scroll bar sizes as in the twins (equity
        // report's load handler); which is which is not pinned, both are hidden together
        internal Control Widget_TabUcGenericGraph1 => Save_Button;
        internal Control Widget_TabUcGenericGraph2 => PrintPreviewButton;
    }
    // The drawing buttons' handlers GetRibbonBars hands to Tools.Ⴄ (freehand, line, clear, undo, redo, colour), written
    // as their twins, the chart report's handlers given to the same call at the same places (BackTestReport_ChartDotNet.DrawingTools.cs
    // ClickFreeHand, ClickLine, ClickUndo, ColorBtn_Click; ClickClear, ClickRedo and DrawAnnotation as beeAnalyzerUI.Missing.cs has them),
    // on this report's chart and its drawing buttons in use.
    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        private void StopDrawing()
        {
            W._btn_FreehandDraw.Checked = false;
            W._btn_LineDraw.Checked = false;
        }

        public void DrawAnnotation(bool IsFreeDrawPlacement)
        {
            PolylineAnnotation polyline = new PolylineAnnotation();
            polyline.LineColor = W._btn_ColorPikerDD.SelectedColor;
            polyline.LineWidth = 2;
            polyline.ShadowOffset = 2;
            polyline.AllowSelecting = true;
            polyline.AllowResizing = true;
            polyline.AllowMoving = true;
            polyline.IsFreeDrawPlacement = IsFreeDrawPlacement;
            GetChart().Annotations.Add(polyline);
            polyline.BeginPlacement();
            W.AnnotazioneInCorso = true;
        }

        // the freehand (ႨႨ) and line (ႨႭ) buttons
        private void ႨႨ(object sender, EventArgs e) => DrawButton_Click(W?._btn_FreehandDraw, true);
        private void ႨႭ(object sender, EventArgs e) => DrawButton_Click(W?._btn_LineDraw, false);

        private void DrawButton_Click(DevComponents.DotNetBar.ButtonItem button, bool freeDraw)
        {
            if (W == null)
            {
                return;
            }
            if (button.Checked)
            {
                button.Checked = false;
                if (GetChart().Annotations.Count > 0)
                {
                    GetChart().Annotations[GetChart().Annotations.Count - 1].EndPlacement();
                    GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                }
                W.AnnotazioneInCorso = false;
                return;
            }
            if (W.AnnotazioneInCorso)
            {
                W.AnnotazioneInCorso = false;
                GetChart().Annotations[GetChart().Annotations.Count - 1].EndPlacement();
                if (GetChart().Annotations.Count > 0)
                {
                    GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                }
                if (GetChart().Annotations.Count > 0)
                {
                    System.Collections.Generic.List<Annotation> list = new System.Collections.Generic.List<Annotation>();
                    list.Add(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                    W.Redo_AnnotationList.Add(list);
                    GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                }
            }
            StopDrawing();
            button.Checked = true;
            DrawAnnotation(freeDraw);
        }

        // the clear button
        private void ႨႷ(object sender, EventArgs e)
        {
            if (W == null)
            {
                return;
            }
            StopDrawing();
            System.Collections.Generic.List<Annotation> list = new System.Collections.Generic.List<Annotation>();
            foreach (Annotation annotation in GetChart().Annotations)
            {
                list.Add(annotation);
            }
            W.Redo_AnnotationList.Add(list);
            GetChart().Annotations.Clear();
            W.AnnotazioneInCorso = false;
        }

        // the undo button
        private void ႨႣ(object sender, EventArgs e)
        {
            if (W == null)
            {
                return;
            }
            if (W._btn_LineDraw.Checked | W._btn_FreehandDraw.Checked)
            {
                StopDrawing();
                if (GetChart().Annotations.Count > 0)
                {
                    GetChart().Annotations[GetChart().Annotations.Count - 1].EndPlacement();
                }
            }
            if (W.AnnotazioneInCorso)
            {
                if (GetChart().Annotations.Count > 0)
                {
                    GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                }
                if (GetChart().Annotations.Count > 0)
                {
                    System.Collections.Generic.List<Annotation> list = new System.Collections.Generic.List<Annotation>();
                    list.Add(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                    W.Redo_AnnotationList.Add(list);
                    GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                }
            }
            else if (GetChart().Annotations.Count > 0)
            {
                System.Collections.Generic.List<Annotation> list = new System.Collections.Generic.List<Annotation>();
                list.Add(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                W.Redo_AnnotationList.Add(list);
                GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
            }
            W.AnnotazioneInCorso = false;
        }

        // the redo button
        private void ႨႥ(object sender, EventArgs e)
        {
            if (W == null || W.Redo_AnnotationList.Count == 0)
            {
                return;
            }
            int n = W.Redo_AnnotationList.Count;
            if (W.Redo_AnnotationList[n - 1] != null)
            {
                foreach (Annotation annotation in W.Redo_AnnotationList[n - 1])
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
                W.Redo_AnnotationList[n - 1].Clear();
                W.Redo_AnnotationList.RemoveAt(n - 1);
            }
        }

        // the colour drop-down
        private void ႨႠ(object sender, EventArgs e)
        {
            if (W == null)
            {
                return;
            }
            W._btn_ColorPikerDD.Image = Tools.GetImageColorForDD(W._btn_ColorPikerDD);
            if (W._btn_LineDraw.Checked | W._btn_FreehandDraw.Checked)
            {
                StopDrawing();
                if (GetChart().Annotations.Count > 0)
                {
                    GetChart().Annotations[GetChart().Annotations.Count - 1].EndPlacement();
                    GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                }
            }
            W.AnnotazioneInCorso = false;
        }
    }
}

// Bodies not pinned by any caller or twin (their names are obfuscated or of another build, their callers pass
// nothing that shows what they do, and no twin holds them): written as the least their callers need (nothing done,
// the empty value of their type).
namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity
    {
        // the form event the constructor hooks (this report is a control: nothing raises it)
        internal event EventHandler ResizeEnd;

        private void ႨႤ(object sender, EventArgs e) { }

        public partial class TagPerLegendAggregateChart
        {
            // a trade's figure for the trade charts' values and labels (one behaviour: every call's keys XOR to
            // 116); which Trade figure it reads is not pinned
            internal static double Ⴓ<T0>(T0 trade, int a, char b) where T0 : fenviLin.TradingObjects.Trade => 0.0;
        }
        private void ႨႭ(object sender, EventArgs e) { }
        private void ႨႠ(object sender, EventArgs e) { }
    }

    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        private void ႥႥ(object sender, EventArgs e) { }
        private void ႭႭ(object sender, EventArgs e) { }
        private void ႭႨ(object sender, EventArgs e) { }
        private void ႥႨ(object sender, MouseEventArgs e) { }
        private void ႥႭ(object sender, ChartPaintEventArgs e) { }
        private void ႥႷ(object sender, CursorEventArgs e) { }
    }

    public partial class BackTestReport_AGGREGATE_SingleNewMeasure
    {
        // the first step of ResetChart (its twins' PrepareChartReset does nothing either)
        private void ႼႷ() { }

        internal static void ႰႥ(int a, int b) { }

        // a grid container's element collection (the caller casts it to CustomCollection<GridElement> and indexes it)
        internal static object GetRows<T0>(T0 container, int a, int b) where T0 : GridContainer => container.Rows;
    }

    public partial class BackTestReport_AGGREGATE_Monthly
    {
        private void SuperGridControl_Init() { }
        private void CreateColumnMonthlyAnalysis() { }
        private void Aggrega_Monthly_Analysis_Summary(GridPanel panel) { }
    }

    public partial class BackTestReport_AGGREGATE_Weekly
    {
        // the string decoder GetString's tables (.ControlAccessors.Designer.cs): not in the source
        internal static object ႣႷ;
        internal static object ႣႤ;
        internal static object ႣႥ;

        private void ႥႥႭ(bool a, bool b) { }
    }

    public partial class BackTestReport_AGGREGATE_GANTT
    {
        // the list the GANTT drawing clears first (.GanttChart.cs); nothing adds to it
        internal System.Collections.Generic.List<object> Formatters = new System.Collections.Generic.List<object>();

        public partial class TagPerPoints
        {
            internal static void Ⴈ<T0>(T0 textBox, bool value, int a, int b) where T0 : DevComponents.DotNetBar.Controls.RichTextBoxEx { }
        }

        // the other build's constants the click handler (.ChartMenu.cs Crt2D_MouseClick, which nothing hooks) reads
        internal static class Colore
        {
            internal static class TagPerPoints
            {
                internal static class DelegatedConstants
                {
                    internal static class Colonna
                    {
                        internal static readonly string ColonnaData = "";
                    }
                }
            }
        }

        internal static class UConstants
        {
            internal static class Colonna
            {
                internal static readonly string Chiusura = "";
            }
        }

        internal static class Core
        {
            internal static class ConstantEquityCurveSeries
            {
                internal static readonly string ProfitAndLossValues = "";
            }
        }
    }

    public partial class FORM_AggregateChart_SettingsForm
    {
        // a string decoder whose table is not in the source: no text
        internal static string ႨႳ(int a, int b, int c) => "";
    }

    public partial class FORM_AggregateChart_GANTT_Settings
    {
        internal static void ႤႳ<T0>(T0 bar, bool value, int a, int b) where T0 : DevComponents.DotNetBar.RibbonBar { }
    }

}

namespace beeAnalyzer
{
    internal static class StringBreakExtensions
    {
        // the measure chart's title text (AssegnaGrafico_MisuraGenerica): the text as it is
        internal static string ReplaceWithBreak(this string text) => text;
    }
}

namespace beeAnalyzer
{
    // The weekly report's designer in its plainest form. Its own designer
    // (BackTestReport_AGGREGATE_Weekly.2.Designer.cs) is flattened by the obfuscator and left out; the constructor calls
    // it by its obfuscated name (ႥႤ) and then drops SuperTabItem1 and its panel. Each control the report declares is
    // created through its setter (BackTestReport_AGGREGATE_Weekly.Accessors.cs, which hooks the handlers) and added to
    // the report; the tab items are not controls: they are only created. No texts, sizes, layout or docking, which no
    // readable file gives.
    public partial class BackTestReport_AGGREGATE_Weekly
    {
        private void InitializeComponent()
        {
            SetlblViewRicco_LastXYears(new MyNRichTextLabel());
            SetlblViewRicco_Total(new MyNRichTextLabel());
            SettableAggregate_1min(new MySuperGrid());
            SettableAggregate(new MySuperGrid());
            SetlblTotalWinning(new DevComponents.DotNetBar.Controls.ReflectionLabel());
            SetlblTotalLossing(new DevComponents.DotNetBar.Controls.ReflectionLabel());
            SetSuperTabControl1(new DevComponents.DotNetBar.SuperTabControl());
            SetSuperTabItem2(new DevComponents.DotNetBar.SuperTabItem());
            SetSuperTabControlPanel2(new DevComponents.DotNetBar.SuperTabControlPanel());
            SetSuperTabItem1(new DevComponents.DotNetBar.SuperTabItem());
            SetSuperTabControlPanel1(new DevComponents.DotNetBar.SuperTabControlPanel());
            SetSuperTabItem3(new DevComponents.DotNetBar.SuperTabItem());
            SetSuperTabControlPanel3(new DevComponents.DotNetBar.SuperTabControlPanel());
            SetPanelEx1(new DevComponents.DotNetBar.PanelEx());
            SetPanelEx2(new DevComponents.DotNetBar.PanelEx());
            SetpanelLeft(new DevComponents.DotNetBar.PanelEx());
            SetProgressBar1(new DevComponents.DotNetBar.Controls.ProgressBarX());
            SetTopTablePanel(new beeUI.beeTableLayoutPanel());
            SetTablePanelContainer(new beeUI.beeTableLayoutPanel());
            Controls.Add(lblViewRicco_LastXYears);
            Controls.Add(lblViewRicco_Total);
            Controls.Add(tableAggregate_1min);
            Controls.Add(tableAggregate);
            Controls.Add(lblTotalWinning);
            Controls.Add(lblTotalLossing);
            Controls.Add(SuperTabControl1);
            Controls.Add(SuperTabControlPanel2);
            Controls.Add(SuperTabControlPanel1);
            Controls.Add(SuperTabControlPanel3);
            Controls.Add(PanelEx1);
            Controls.Add(PanelEx2);
            Controls.Add(panelLeft);
            Controls.Add(ProgressBar1);
            Controls.Add(TopTablePanel);
            Controls.Add(TablePanelContainer);
        }
    }
}
