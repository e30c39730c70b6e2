using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using fenviLin;

// Members of the aggregate report classes that their pieces (and the window's and
// the chart report's pieces) use and no file holds. Plain names are joined to the member their twins or the
// same class hold under another name; obfuscated proxies do what their call sites and plain twins pin (each
// comment names the twin). Keys (trailing char/int arguments) are obfuscation and are ignored.
namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity
    {
        // The equity drawing (.5.cs) reads the report's fields under its plain names: the aggregate report and
        // the backtests the constructor stores (ႷႠ, ႷႷ), the legend's series names list (ႭႥ.Ⴗ, created by the
        // constructor) and the legend cells' images, which are the checked/unchecked image files the
        // constructor builds (the active cell is the one whose tag is made with the true flag).
        internal AggregatePerfomanceReport _AggregateResults => ႷႠ;
        internal List<BackTestResults> ListaVarTest => _ListaVarTest;
        internal LegendSeriesNames _LegendSeries => new LegendSeriesNames(ႭႥ);

        internal sealed class LegendSeriesNames
        {
            private readonly EquityHolder _holder;
            internal LegendSeriesNames(EquityHolder holder) { _holder = holder; }
            internal List<string> Names => _holder.Ⴗ;
        }
        internal string _LegendCellImage => TagPerLegendAggregateChart._file_UnChecked;
        internal string _LegendCellImageActive => TagPerLegendAggregateChart._file_Checked;

        // the window's documents bar the constructor stores (its name hides the base's label-font proxy Ⴜ,
        // which no piece of this class calls unqualified)
        internal new Bar _barraDeiDocumentiCheContieneIReport;

        // the strip of the reset-zoom button: hidden by the constructor after drawing, by ResetZoom, and shown
        // by Chart_SelectionRangeChanged (.7.cs) on a range: ButtonX2 (as ButtonX2.Visible = false in the
        // constructor); the three other controls are the ones the load handler (.6.cs) hides next to the
        // scroll bar sizes, as its twins (BackTestReport_AGGREGATE_CHARTS_ChartDotNet.vb.cs Button3_Click)
        // hide their buttons: all three are hidden there, which is which is not pinned
        internal Control GetButtonX2() => ButtonX2;
        internal Control GetButton1() => Button1;
        internal Control GetButtonX1() => ButtonX1;
        internal Control GetButton2() => Button2;

        // the drawing buttons unchecked before the colour change / save step (as the twin
        // BackTestReport_ChartDotNet_SingleNewMeasure.DrawButtons.cs ButtonXColorPicker_SelectedColorChanged calls
        // UncheckDrawButtons at the same step)
        private void ႥႤ() => UncheckDrawButtons();

        // the click handler of the second drawing sub-button ႭႥ.Ⴅ (.2.cs): the handler that checks ႭႥ.Ⴅ and
        // draws a line (.3.cs)
        private void ႥႳ(object sender, EventArgs e) => AlternateDrawAnnotationButton_Click(sender, e);

        // the number format of the series names; no piece sets it (null: the enum's default format)
        private string _NumberFormat;

        // the equity drawing's first steps (.5.cs): the old point tags and legend state cleared "so the chart is
        // rebuilt from scratch" (the legend's custom items; the tags go with the series the drawing clears next)
        private void DeleteTagBaseSeriesPoints()
        {
            foreach (Series series in ChartMiniReport.Series)
            {
                foreach (DataPoint point in series.Points)
                {
                    point.Tag = null;
                }
            }
        }

        private void ResetMiniChart()
        {
            if (ChartMiniReport.Legends.Count > 0)
            {
                ChartMiniReport.Legends[0].CustomItems.Clear();
            }
        }

        // a CultureInfo for the number digits (the twin, .4.cs MinDigit, reads CultureInfo.CurrentCulture)
        internal static CultureInfo ႣႰ(int a, int b) => CultureInfo.CurrentCulture;

        // the bitmap's icon handle (InformativaPersonalizzata.Designer.cs and the window pass it to Tools.ႥႨ
        // for the form's Icon); the icon bitmap's table is not in the source, and no bitmap gives no handle
        internal static IntPtr ႣႠ<T0>(T0 bitmap, int a, int b) => bitmap == null ? IntPtr.Zero : ((Bitmap)(object)bitmap).GetHicon();

        public partial class TagPerPoints
        {
            // the point's text (as the GANTT report's TagPerPoints, BackTestReport_AGGREGATE_GANTT.cs.cs)
            private string _testo;

            public TagPerPoints(string Testo)
            {
                _testo = Testo;
            }

            public string Testo
            {
                get => _testo;
                set => _testo = value;
            }

            // an axis' zoom reset of 100 steps (the twin, BackTestReport_AGGREGATE_GANTT.ChartMenu.cs ResetZoom,
            // writes ScaleView.ZoomReset(100))
            internal static void ZoomReset<T0>(T0 view, int steps, int a, int b) where T0 : AxisScaleView
            {
                view.ZoomReset(steps);
            }
        }

        public partial class TagPerLegendAggregateChart
        {
            // the selection's start, compared with its end (BackTestReport_Time.ႭႣ) to tell a click from a range
            internal static double GetNewSelectionStart<T0>(T0 args, int a, char b) where T0 : CursorEventArgs => args.NewSelectionStart;
        }
    }

    public partial class BackTestReport_AGGREGATE_GANTT
    {
        // Plain names of the drawing pieces (_Custom.cs, .2.cs, .3.cs) for what the class holds under
        // obfuscated names: the colour picker ႨႷ (ButtonColors), the primary and secondary annotation buttons
        // ႷႣ and ww.Ⴗ (PrimaryAnnotationButton_Click draws freehand on ႷႣ, the secondary one a line on ww.Ⴗ),
        // the aggregate report and backtests the constructor stores (ww.Ⴀ, ႷႷ), the window (Ⴐ), the
        // reset-zoom button (ႥႷ(), shown on a selection: Widget_TabUcGenericGraph3 in ResetZoom; the last ButtonX,
        // BtnShareLinkHITO, as the equity twin's reset button is its last ButtonX, ButtonX2)
        internal ColorPickerDropDown RedColorPicker => _RedColorPicker;
        internal ButtonItem DrawSeriePolylineToolStripMenuItem => _DrawSeriePolylineToolStripMenuItem;
        internal FieldsHolder MyAggregateBackTest => ww;
        internal List<BackTestResults> MyBackTestResultsCollection => _MyBackTestResultsCollection;
        internal beeAnalyzerUI Controlli_Agg_ => _Controlli_Agg_;
        internal Control Widget_TabUcGenericGraph3 => GetBtnShareLinkHITO();
        internal Control GetBtnShareLinkHITO() => BtnShareLinkHITO;

        internal partial class FieldsHolder
        {
            internal GraphDimensions GraphDimensions { get => _GraphDimensions; set => _GraphDimensions = value; }
            internal AggregatePerfomanceReport MyBackTestResults => _MyBackTestResults;
            internal ButtonItem DrawSeriesAnnotationToolStripMenuItem => _DrawSeriesAnnotationToolStripMenuItem;
        }

        // the chart type the click handler (.3.cs) tests: the one the drawing sets (Chart_DatePeriod_Selector)
        internal ChartType Ⴅ => Chart_DatePeriod_Selector;

        // the reset step (ResetChart and ResetButton_Click call it; the plain twin of
        // ResetButton_Click's body is ResetZoom, as in the equity report's ResetZoom_Click)
        private void ႭႳ() => ResetZoom();

        // the drawing buttons unchecked before the colour change (as the twin ButtonXColorPicker_SelectedColorChanged
        // calls UncheckDrawButtons at the same step)
        private void ႠႣ() => UncheckAnnotationButtons();

        // In no file; written from its one caller (DeleteAllDrawnToolStripMenuItem_Click, which then clears the
        // annotations) as its twins' clear step: the drawing buttons unchecked and no annotation in progress.
        public void UndoAllLines_GANTT()
        {
            UncheckAnnotationButtons();
            ev = false;
        }

        // the series colour of strategy i (the plain piece's other name for GetChartSerieColor, _Custom.cs)
        private Color GetSeriesColor(int index) => GetChartSerieColor(index);

        // a series' marker style (twin: BackTestReport_ChartDotNet.11.cs sets MarkerStyle = Circle at this step)
        internal static void ႰႠ<T0>(T0 series, MarkerStyle style, char a, int b) where T0 : DataPointCustomProperties
        {
            series.MarkerStyle = style;
        }

        // an axis' title orientation (TextOrientation.Rotated270 for AxisY2)
        internal static void ႰႣ<T0>(T0 axis, TextOrientation orientation, int a, int b) where T0 : Axis
        {
            axis.TextOrientation = orientation;
        }

        // ZeroIsBad: bad when the value is at or below zero (the ZeroIsGood branch beside it compares
        // late-bound with Operators.ConditionalCompareObjectGreaterEqual(Value, 0, false))
        internal static bool ConditionalCompareObjectLessEqual<T0, T1>(T0 value, T1 zero, bool textCompare, char a, int b)
        {
            return Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectLessEqual(value, zero, textCompare);
        }

        public partial class TagPerPoints
        {
            // a point shown only for open trades (twin: BackTestReport_ChartDotNet.11.cs,
            // Points[index].IsEmpty = !OpenTradesFlags[index])
            internal static void SetIsEmpty<T0>(T0 point, bool isEmpty, int a, char b) where T0 : DataPoint
            {
                point.IsEmpty = isEmpty;
            }
        }

        public partial class TagPerInterval
        {
            // a colour's luminance, 0..255 (the plain twin, BackTestReport_AGGREGATE_GANTT.PrePaint.cs, calls
            // calneVo.Extensions.Luminance on the Metro canvas colour)
            internal static int Luminance(Color color, char a, int b) => calneVo.Extensions.Luminance(color);
        }
    }

    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        // a colour drop-down's selected colour
        internal static void SetSelectedColor<T0>(T0 dropDown, Color color, int a, char b) where T0 : ColorPickerDropDown
        {
            dropDown.SelectedColor = color;
        }

        // the default report template when no template file is loaded (beeAnalyzerUI.ChartTemplates.cs; CompleteReport makes
        // it with ReportGeneralTemplate.Get_Default_ReportGeneralTemplate_brameDor())
        internal static ReportGeneralTemplate Get_Default_ReportGeneralTemplate_brameDor(int a, int b) => ReportGeneralTemplate.Get_Default_ReportGeneralTemplate_brameDor();

        // the column header's row height (the plain pieces beside it set ColumnHeader.RowHeight = 21)
        internal static void SetRowHeight<T0>(T0 header, int height, char a, int b) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumnHeader
        {
            header.RowHeight = height;
        }

        public partial class TagPerPoints
        {
            // the colour's text for the rich label's colour token (Tools.Formatting.cs: the template's colour token is
            // replaced with it); by ref: an instance member of Color giving text, its name
            internal static string GetName(ref Color webTag, char a, char b) => webTag.Name;
        }

        // the report's chart (the window applies loaded settings to it)
        internal MyChart ႠႥ() => GetChart();

        // the window's chart buttons (beeAnalyzerUI.ReportOpening.Designer.cs): the chart type shown (CurrentChartType swaps
        // the drawing buttons and annotations of that type) and the report redrawn
        public void ShowSpecificChart(ChartType chartType)
        {
            CurrentChartType = chartType;
            RedrawChart();
        }

        // the drawing pieces' plain names: the zoom-reset controls hidden with the scroll bar sizes
        // (Button3_Click, .vb.cs; this report's designer creates Button1 only): not created by any designer
        internal Button Button3;
        internal Button Button5;
    }

    public partial class BackTestReport_AGGREGATE_SingleNewMeasure
    {
        // the chart under the name the .Designer.vb.cs piece calls it by
        internal MyChart Chart() => ReportChart;

        // the colour picker the annotation's line colour comes from (ႷႰ, the picker the ribbon bar creates;
        // its change handler recolours ႷႰ)
        internal ColorPickerDropDown AnnotationColorPicker => _AnnotationColorPicker;

        // the two buttons the load handler ႼႳ hides with the scroll bar sizes (as the twins hide theirs:
        // BackTestReport_ChartDotNet_SingleNewMeasure.vb.cs panel1/panel2); BtnAction stays. Which is which is
        // not pinned: both are hidden together.
        internal Control ႭႭ => BtnCopyToClipboard;
        internal Control ႨႣ => BtnExportToExcel;

        // the colour swatch of the picker ႷႰ (twin: BackTestReport_ChartDotNet_SingleNewMeasure.DrawButtons.cs
        // GetImageFromColor, 46 x 46 filled with the selected colour)
        private Image ႨႥ()
        {
            Image objImage = new Bitmap(46, 46);
            using (var graphic = Graphics.FromImage(objImage))
            {
                using (var brush = new SolidBrush(_AnnotationColorPicker.SelectedColor))
                {
                    graphic.FillRectangle(brush, new Rectangle(0, 0, 46, 46));
                }
            }
            return objImage;
        }

        // the drawing buttons unchecked before the colour change (twin: UncheckDrawButtons of
        // BackTestReport_ChartDotNet_SingleNewMeasure.DrawButtons.cs; the handler tests ႣႷ.ႷႰ and ႣႷ.Ⴜ)
        private void ႥႣ()
        {
            ႣႷ.ႷႰ.Checked = false;
            ႣႷ.Ⴜ.Checked = false;
        }

        // In no file; written from its caller (ClearAnnotationsButton_Click: "Placement is ended first so a note
        // still being drawn is not left half-placed"): the last annotation's placement ended, the buttons unchecked.
        private void EndAnnotationPlacement()
        {
            if (ႣႷ.Ⴃ && ReportChart.Annotations.Count > 0)
            {
                ReportChart.Annotations[ReportChart.Annotations.Count - 1].EndPlacement();
            }
            ႥႣ();
        }

        // a chart's titles (the caller adds one and sets [0].Text)
        internal static TitleCollection GetTitles<T0>(T0 chart, int a, char b) where T0 : Chart => chart.Titles;

        public partial class TagPerPoints
        {
            // the label's text and a second text no caller reads (AssegnaGrafico_MisuraGenerica passes
            // string.Empty): the one-argument constructor
            public TagPerPoints(string Testo, string second) : this(Testo)
            {
            }
        }
    }

    public partial class BackTestReport_AGGREGATE_Monthly
    {
        internal sealed partial class ႣႷႨႨ
        {
            // a component disposed (Inizializza creates a grid only to dispose it)
            internal static void Dispose<T0>(T0 component, int a, int b) where T0 : System.ComponentModel.Component
            {
                component.Dispose();
            }

            // a chart's annotations (the caller enumerates and clears them)
            internal static AnnotationCollection GetAnnotations<T0>(T0 chart, int a, char b) where T0 : Chart => chart.Annotations;
        }
    }

    public partial class BackTestReport_AGGREGATE_Comparision
    {
        // The obfuscator's tables these junk writes touch (Informative.Designer.vb.cs, BackTestReport_Summary.cs);
        // their contents are not in the source (zeros), sized to the highest index the pieces use.
        internal static char[] ႣႳ = new char[313];

        public partial class AggregateRowTAG
        {
            internal static char[] ႣႣ = new char[337];
        }
    }

    public partial class BackTestReportBase_Aggregate
    {
        // the bar manager's layout (CopyDockLayout copies it to the clipboard)
        internal static string GetLayoutDefinition<T0>(T0 manager, int a, int b) where T0 : DotNetBarManager => manager.LayoutDefinition;
    }

    public partial class FORM_AggregateChart_GANTT_Settings
    {
        // a series' border width (twin: BackTestReport_ChartDotNet.11.cs sets BorderWidth = 3 at this step)
        internal static void SetBorderWidth<T0>(T0 series, int width, int a, int b) where T0 : DataPointCustomProperties
        {
            series.BorderWidth = width;
        }

        // the report template saved to the file (ReportGeneralTemplate.Save_inFile: true on success, with its message)
        internal static bool Save_inFile<T0, T1>(T1 template, T0 fileName, ref string message, int a, int b) where T0 : class where T1 : ReportGeneralTemplate
        {
            return template.Save_inFile((string)(object)fileName, ref message);
        }
    }

    // the aggregate charts' settings window (in no file): the built pieces use only its static proxies (its
    // constructor's one caller is another build's ribbon piece, beeAnalyzerUI.12.Designer.cs, left out)
    public partial class FORM_AggregateChart_CHARTS_Settings
    {
        // the annual row's second figure (BackTestReport_AGGREGATE_Annual.Designer.cs): the row reads the period, this,
        // PercGain, the profit factor, the trades and the percent profitable (the other proxies of the row,
        // AggregateCalls.Missing.cs); the one AnnualAnalysisMarketToMarket figure left is NetProfit
        internal static double GetNetProfit<T0>(T0 item, int a, int b) where T0 : fenviLin.TradingObjects.AnnualAnalysisMarketToMarket => item.NetProfit;

        // two references compared (the resource classes build their manager when it is still null)
        internal static bool ႭႣ<T0, T1>(T0 first, T1 second, int a, int b) => ReferenceEquals(first, second);

        // a chart area's secondary Y axis (the designer's "AxisY2 Settings" block, whose plain lines set
        // chartArea1.AxisY2.TitleForeColor next)
        internal static Axis GetAxisY2<T0>(T0 area, char a, int b) where T0 : ChartArea => area.AxisY2;

        // a title added to the collection
        internal static void Add<T0, T1>(T0 titles, T1 text, int a, char b) where T0 : TitleCollection where T1 : class
        {
            titles.Add((string)(object)text);
        }
    }
}

namespace beeAnalyzer.My.Resources
{
    internal sealed partial class AggregateComparisonColumns
    {
        // a series' marker size (twin: BackTestReport_ChartDotNet.11.cs sets MarkerSize = 8 at this step)
        internal static void ႰႨ<T0>(T0 series, int size, int a, int b) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            series.MarkerSize = size;
        }

        // a dialog shown (the plain body is ShowCommonDialog beside it)
        internal static System.Windows.Forms.DialogResult Ⴓ<T0>(T0 dialog, int a, int b) where T0 : System.Windows.Forms.CommonDialog
        {
            return ShowCommonDialog(dialog, (short)a, (short)b);
        }

        // an annotation's line colour (the plain body is SetAnnotationLineColor beside it; the GANTT twin,
        // DrawAnnotation, writes polyline.LineColor = RedColorPicker.SelectedColor)
        internal static void Ⴜ<T0>(T0 annotation, System.Drawing.Color color, int a, int b) where T0 : System.Windows.Forms.DataVisualization.Charting.Annotation
        {
            SetAnnotationLineColor(annotation, color, a, (short)b);
        }

        // The resources the pieces read under their resource names; the resources are not in the source: each
        // gives no text, or the empty colour (as Resources_AGGREGATE and this class's colour proxy Ⴄ).
        internal static string AGGREGATE_Comparision_Column_name => "";
        internal static string RecordView_chart_legend_scenario_name => "";
        internal static System.Drawing.Color StandbyCapital => System.Drawing.Color.Empty;
        internal static System.Drawing.Color LongCapital => System.Drawing.Color.Empty;
        internal static System.Drawing.Color PreviousPositionOpened => System.Drawing.Color.Empty;
    }
}
