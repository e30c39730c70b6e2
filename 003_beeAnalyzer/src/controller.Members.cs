using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
    // The members of the analyzer's UI controller that beeAnalyzerUI and the
    // report controls call, written from their calls. The bodies of the controller's jobs (opening, saving
    // and closing a project, the ribbon updates, the micro charts, the Graphs drawings) are in no file; where
    // what they must do can't be worked out from the calls, they do the least their callers need (said at each).
    public partial class controller : IDynamicHelpViewer
    {
        // the report window that created the controller (`new controller(this)`)
        public beeAnalyzerUI _mybaktestReportUI;

        // the charts the drawings of Graphs fill; no file says which chart control Aggrega_Chart1 and Chart_Immediate are
        public MyChart Aggrega_Chart1;
        public MyChart Chart_Immediate;

        // the chart of the chart report the window shows (BackTestReport_ChartDotNet.8.cs draws into it where its
        // obfuscated twins, .10.cs, draw into the report's own chart)
        public MyChart ChartDotnet
        {
            get { return (_mybaktestReportUI.Current_BackTestReportBase as BackTestReport_ChartDotNet)?.GetChart(); }
        }

        public string DefaultSave_Folder;
        public string DefaultOpen_Folder;
        public string DefaultImageSave_Folder;

        // signalled while no report is being assigned to the window (the window's closing waits on it)
        public ManualResetEvent AssegnazioneReportManualResetEvent = new ManualResetEvent(true);

        public controller(beeAnalyzerUI ui)
        {
            _mybaktestReportUI = ui;
        }

        // Opens the report in the window: the window keeps it as its complete report and builds its report tree from
        // the report's results (GeneraALberoSottostanti, beeAnalyzerUI.Tree.cs). The rest of the job (the template
        // mode and the language) is in no file.
        public void Apri_Load_AssegnaReportAForm(fenviLin.CompleteReport report, GeneralReportTemplateApplicationMode_Enum mode, Lingua lingua)
        {
            _mybaktestReportUI.MyReportCompleto = report;
            _mybaktestReportUI.GeneraALberoSottostanti(report.MyBackTestResultCollection, report.ReportName);
        }

        // closes every report tab of the window
        public void TAB_ChiudiTuttiITABAperti()
        {
            _mybaktestReportUI.TAB_ChiudiTuttiITABAperti();
        }

        // Drops or restores the window's TopMost (a print preview must not be covered by it).
        public void ChangeTopMostUIStatus()
        {
            _mybaktestReportUI.TopMost = !_mybaktestReportUI.TopMost;
        }

        // Keeps the window's dimension switch in step with the chart shown: on for 2D, off for 3D, as the switch's
        // handler (ႠႨႷ) reads it.
        public void CambiaStatoSwitchPerNumberDimension(GraphDimensions graphDimensions)
        {
            _mybaktestReportUI.GetSwitchButtonItem1().Value = graphDimensions == GraphDimensions._2D;
        }

        // Shows the figures of a report's label on the window's micro charts (_MicroChartCol): type, text, points
        // and their tooltips. The stand-in micro chart has no text position.
        public void MicroChart_MostraAggiornamentoMicroCharts(eMicroChartType chartType, string chartText, eMicroChartTextPosition chartTextPosition, IList<double> dataPoints, List<string> dataPointsToolTip)
        {
            foreach (MicroChart microChart in _mybaktestReportUI._MicroChartCol)
            {
                microChart.ChartType = chartType;
                microChart.Text = chartText;
                microChart.DataPoints = new List<double>(dataPoints);
                microChart.DataPointTooltips = dataPointsToolTip;
                microChart.Visible = true;
            }
        }

        // Hides the window's micro charts.
        public void MicroChart_NascondiTuttiIMicroChart()
        {
            foreach (MicroChart microChart in _mybaktestReportUI._MicroChartCol)
            {
                microChart.Visible = false;
            }
        }

        // The window's title.
        public void AssegnaTitoloApplicazione(string title)
        {
            _mybaktestReportUI.Text = title;
        }

        // The shown report's own ribbon bars (its GetRibbonBars) put in the window's report ribbon panel, as the chart
        // report puts them there itself when its chart type changes (AddSpecializzedRibbonTab(ႷႥႤ(), report)); the
        // chart report makes its drawing buttons there, which its chart types need. No report (the last tab closed):
        // nothing.
        public void RIBBON_AggiornaRibbonInBaseANuovoReportInMostra(BackTestReportBase report, object mostra)
        {
            if (report != null)
            {
                _mybaktestReportUI.AddSpecializzedRibbonTab(_mybaktestReportUI.ႷႥႤ(), report);
            }
        }

        // Left as they are: the help documents a key shows (Tools.GetDynamicHelp) are not in the source, and what the
        // GANTT template's ribbon and the general template's refresh update is named by no call.
        public void ShowDynamicHelp(string key) { }
        public void RIBBON_AggiornaRibbon_TEMPLATE_GANTT() { }
        public void RefreshGeneralTemplate() { }

        // Opens a project saved on disk: the file picked in the open folder is read as Tools.SaveCompleteReport writes
        // it (the report's binary block, gzip-compressed; or, where that write failed, the report serialized whole),
        // and the window shows it in place of the current one. With a dialog manager the current project is first
        // offered for saving (OK saves it, No drops it, Cancel keeps it open and reads nothing).
        public void LoadProgettoDaFileSuDisco()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = DefaultOpen_Folder;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            fenviLin.CompleteReport report;
            try
            {
                using (FileStream file = new FileStream(dialog.FileName, FileMode.Open, FileAccess.Read))
                using (GZipStream zip = new GZipStream(file, CompressionMode.Decompress))
                using (BinaryReader reader = new BinaryReader(zip))
                {
                    report = fenviLin.CompleteReport.ReadBinaryReader(reader);
                }
            }
            catch (InvalidDataException)
            {
                report = fenviLin.Tools.DeSerializzeFromByteArray<fenviLin.CompleteReport>(File.ReadAllBytes(dialog.FileName));
            }
            if (report == null)
            {
                return;
            }
            if (_mybaktestReportUI.myIDialogManager != null)
            {
                switch (_mybaktestReportUI.myIDialogManager.RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport(_mybaktestReportUI.Text, _mybaktestReportUI.MyReportCompleto.ReportName, ImageType.Question, _mybaktestReportUI))
                {
                    case RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues.OK_SalvaIlReportCorrente:
                        SalvaProgettoCorrente(_mybaktestReportUI.MyReportCompleto, _mybaktestReportUI.MyReportCompleto, DefaultSave_Folder);
                        break;
                    case RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues.CancellaRichiesta:
                        return;
                }
            }
            TAB_ChiudiTuttiITABAperti();
            Apri_Load_AssegnaReportAForm(report, GeneralReportTemplateApplicationMode_Enum.UseCompleteReport, Lingua.Default);
        }

        // Saves the project: the report written to the file picked in the folder, under its name (Tools.SaveCompleteReport).
        public void SalvaProgettoCorrente(fenviLin.CompleteReport report, fenviLin.CompleteReport current, string folder)
        {
            Tools.SaveCompleteReport(report.ReportName, report, folder);
        }

        // Closes the project: its report tabs closed and the window left on an empty report (no backtest in its tree).
        // Where saving before closing is asked for (the window's setting), the project is saved first; with chiedi and
        // a dialog manager the user is asked (OK saves, No closes without saving, Cancel keeps the project open).
        public void ChiudiIlProgettoCorrente(bool salvaPrimaDiChiudere, bool chiedi)
        {
            if (salvaPrimaDiChiudere)
            {
                RichiestaSalvataggioSuChiusuraReport_ReturnValues answer = RichiestaSalvataggioSuChiusuraReport_ReturnValues.OK_SalvaIlReportPrimaDiChiudere;
                if (chiedi && _mybaktestReportUI.myIDialogManager != null)
                {
                    answer = _mybaktestReportUI.myIDialogManager.RichiestaSalvataggioSuChiusuraReport(_mybaktestReportUI.Text, _mybaktestReportUI.MyReportCompleto.ReportName, ImageType.Question, _mybaktestReportUI);
                }
                if (answer == RichiestaSalvataggioSuChiusuraReport_ReturnValues.CancellaRichiesta)
                {
                    return;
                }
                if (answer == RichiestaSalvataggioSuChiusuraReport_ReturnValues.OK_SalvaIlReportPrimaDiChiudere)
                {
                    SalvaProgettoCorrente(_mybaktestReportUI.MyReportCompleto, _mybaktestReportUI.MyReportCompleto, DefaultSave_Folder);
                }
            }
            TAB_ChiudiTuttiITABAperti();
            Apri_Load_AssegnaReportAForm(new fenviLin.CompleteReport(new List<fenviLin.BackTestResults>()), GeneralReportTemplateApplicationMode_Enum.UseCompleteReport, Lingua.Default);
        }
        // true: nothing is left to save, so the window may close
        public bool SicurodiUscireRichiediSalvataggioPrimaDiUscire(bool chiedi, bool salva) { return true; }

        // the value a condition picks (the report texts pick between a winning and a losing text)
        internal static T1 Ⴍ<T0, T1>(bool condition, T0 whenTrue, T1 whenFalse, int a, char b)
        {
            return condition ? (T1)(object)whenTrue : whenFalse;
        }

        // the control box of a tab control
        internal static T0 GetControlBox<T0>(SuperTabControl tabControl, int a, char b)
        {
            return (T0)(object)tabControl.ControlBox;
        }

        // the report tree's nodes
        public static class MyTreeNodes
        {
            // The node's refresh is in no file and its one caller (the aggregate worker) is left out: it does nothing.
            public static void NTreeNode_Fai_Aggiorna(MyNTreeNode node) { }
        }

        // decoder keys (typeof) of the string tables
        internal class ႣႷႼႷ { }
        internal class ah { }
        internal class ႣႷႨႼ { }

        internal static partial class ႣႷႼႣ
        {
            // shows or hides the values of the series as labels
            internal static void SetIsValueShownAsLabel<T0>(T0 series, bool showLabels, int a, char b)
            {
                ((DataPointCustomProperties)(object)series).IsValueShownAsLabel = showLabels;
            }

            // the markers' border width: after MarkerStyle, MarkerSize (and border colour) as the twin
            // BackTestReport_ChartDotNet.12.cs sets MarkerBorderWidth = 1
            internal static void SetMarkerBorderWidth<T0>(T0 series, int value, char a, char b) where T0 : DataPointCustomProperties
            {
                series.MarkerBorderWidth = value;
            }

            // the annotation resizable: the second of the three flags the twin DrawAnnotation
            // (BackTestReport_ChartDotNet_SingleNewMeasure.Annotations.cs) sets in the order AllowSelecting, AllowResizing, AllowMoving
            internal static void SetAllowResizing<T0>(T0 annotation, bool value, int a, int b) where T0 : Annotation
            {
                annotation.AllowResizing = value;
            }

            // loads the chart settings of a template file; keys not pinned: no settings
            internal static object ႣႷ<T0>(string fileName, int a, int b) { return null; }
        }

        // The drawings of the report's charts (the bodies of SalvaImmagineGrafico, StampaImmagineGrafico and the
        // MostraGraps_*/MostraGraphs_* are in no file).
        public static partial class Graphs
        {
            // the value as text in the given format
            public static string FmtT(ref double value, string format)
            {
                return value.ToString(format);
            }

            internal static string Ⴃ<T0>(ref double value, string format, int a, char b)
            {
                return FmtT(ref value, format);
            }

            internal static int ToInteger<T0>(string text, int a, int b)
            {
                return Conversions.ToInteger(text);
            }

            internal static System.Drawing.Color GetSelectedColor<T0>(ColorPickerDropDown picker, int a, char b)
            {
                return picker.SelectedColor;
            }

            // the reports of the type asked for that are open in the window
            public static object GET_BackTestReport_AllOpened_ChartDotNet(controller c)
            {
                return c._mybaktestReportUI.TAB_Get_AllOpened_SignalChartReports();
            }

            public static object GET_BackTestReport_AllOpened_ReportOfT<T>(controller c) where T : BackTestReportBase
            {
                return c._mybaktestReportUI.TAB_Get_AllOpened_ReportOfT<T>();
            }

            // The shown chart report's chart saved as a PNG image, as the aggregate reports' SalvaImmagine save theirs.
            public static void SalvaImmagineGrafico(controller c, string fileName)
            {
                c.ChartDotnet.SaveImage(fileName, ChartImageFormat.Png);
            }

            // The shown chart report's chart in a landscape print preview, the window's TopMost dropped meanwhile,
            // as the aggregate reports' StampaImmagineChart print theirs.
            public static void StampaImmagineGrafico(controller c)
            {
                bool topMost = c._mybaktestReportUI.TopMost;
                if (topMost)
                {
                    c.ChangeTopMostUIStatus();
                }
                c.ChartDotnet.Printing.PrintDocument.DefaultPageSettings.Landscape = true;
                c.ChartDotnet.Printing.PrintPreview();
                if (topMost)
                {
                    c.ChangeTopMostUIStatus();
                }
            }

            // The shown chart report drawn in 2D or 3D (its SetNumberDimension).
            public static void MostraGraps_ImpostaNumberoOfDimensionGrafico(controller c, GraphDimensions graphDimensions)
            {
                (c._mybaktestReportUI.Current_BackTestReportBase as BackTestReport_ChartDotNet)?.SetNumberDimension(graphDimensions);
            }

            // The shown chart report's MAE % chart (BackTestReport_ChartDotNet.AdverseExcursion.cs), a scatter as its all-trades
            // series, in the dimension the report shows.
            public static void MostraGraphs_Draw_MaximumAdverseExcursion_Perc(controller c)
            {
                if (c._mybaktestReportUI.Current_BackTestReportBase is BackTestReport_ChartDotNet report)
                {
                    report.AssegnaGrafico_MaximumAdverseExcursion_Perc(SeriesChartType.Point, report.CurrentChartDimension);
                }
            }

            // Left as they are: each draws a chart of the chart report whose AssegnaGrafico_* stands only in
            // another build's left-out piece (BackTestReport_ChartDotNet.2..12.cs, .Designer.cs, _Vari.cs, ...).
            public static void MostraGraps_PL_LINE(controller c) { }
            public static void MostraGraps_PL_AREA(controller c) { }
            public static void MostraGraps_PL_SubTRADES(controller c) { }
            public static void MostraGraps_PL_MonthlyNetProfit(controller c) { }
            public static void MostraGraps_PL_MonthlyNetProfitAggregate(controller c) { }
            public static void MostraGraphs_Trades_AllTRADES(controller c) { }
            public static void MostraGraphs_Trades_WINTRADES(controller c) { }
            public static void MostraGraphs_Trades_LoosingTRADES(controller c) { }
            public static void MostraGraphs_Efficiency_Entry(controller c) { }
            public static void MostraGraphs_Efficiency_Exit(controller c) { }
            public static void MostraGraphs_Efficiency_Total(controller c) { }
            public static void MostraGraphs_Draw_RunUP(controller c) { }
            public static void MostraGraphs_Draw_RunUPPL(controller c) { }
            public static void MostraGraphs_Draw_DrawDown(controller c) { }
            public static void MostraGraphs_Draw_DrawDownPL(controller c) { }
            public static void MostraGraphs_Draw_MaximumFavorableExcursion(controller c) { }
            public static void MostraGraphs_Draw_MaximumFavorableExcursion_Perc(controller c) { }
            public static void MostraGraphs_Draw_MaximumAdverseExcursion(controller c) { }
        }
    }
}
