/*
 * Draws monthly net profit as two series from a lazily computed list of per-month aggregate
 * results. Months with non-negative profit go to the first series in the winner color, and
 * negative months go to a second series, added at run time, in the loser color. It then sets up
 * the legend, cursors and axes. Next it computes total, best, worst, mean and standard deviation
 * over all months and shows them as custom legend items. Shared Tools helpers finish the axis
 * labels and title. The method indexes Series[0], ChartAreas[0] and Legends[0] directly, so the
 * chart must hold at least one series and one chart area when it runs.
 */
using beeAnalyzer.My;
using beeAnalyzer.My.Resources;
using fenviLin;
using fenviLin.TradingObjects;
using static beeAnalyzer.beeAnalyzerUI;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{

    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari : BackTestReportBase_Aggregate
    {

        /// <summary>
        /// Fills the shared chart for the monthly aggregate view. ChartType is applied to both the
        /// profit and loss series, and GraphDimensions goes to SetNumberDimension and to the UI
        /// switch state.
        /// </summary>
        public void AssegnaGrafico_Aggregate_VARI_Monthly_NetProfitAggregate(SeriesChartType ChartType, GraphDimensions GraphDimensions)
        {
            // Each list triple (values, dates, tags) must grow in step, because each tag is later
            // matched to its bound point by the same index.
            List<double> vLista, vLista_Custom;
            List<DateTime> vDate, vDate_Custom;
            List<TagPerPoints> vTag, vTag_Custom;
            ResetChart();
            CurrentChartType = beeAnalyzer.ChartType.Aggregate_Monthly_Averaged;


            // 1- DATI DEL 1°GRAFICO ---------------------------
            vLista = new List<double>();
            vDate = new List<DateTime>();
            vTag = new List<TagPerPoints>();

            // 2- DATI DEL 2°GRAFICO ---------------------------
            vLista_Custom = new List<double>();
            vDate_Custom = new List<DateTime>();
            vTag_Custom = new List<TagPerPoints>();

            // Reading Value builds the monthly list on first access and reuses it after that, so
            // the chart and the statistics below read the same list.
            List<Monthly_AverageAnalysis_MarketToMarket> vListaMesi = TimeframeAnalysis._Lazy_Liste_MonthlyAverageAnalysisAnalysi.Value;

            // Sorting by month number adds points in calendar order within each series. The split
            // is by sign only, and a zero profit goes to the first series because the test is >=
            // 0.
            foreach (Monthly_AverageAnalysis_MarketToMarket vMarket in vListaMesi.OrderBy(s => s.NumberMonthOfTheYear))
            {
                // 1- DATI DEL PRIMO GRAFICO
                if (vMarket.NetProfit >= 0)
                {
                    vLista.Add(modMain.CheckNAN(vMarket.NetProfit, numdig));
                    // The X value is a DateTime parsed from a string built from the month number,
                    // so both series carry date X values, matching XValueType Date set below.
                    vDate.Add(Convert.ToDateTime("" + vMarket.NumberMonthOfTheYear.ToString() + ""));
                    // The tag keeps the month number next to its display text, and the point loops
                    // below read that number to build the axis label.
                    vTag.Add(new TagPerPoints("" + DateAndTime.MonthName(vMarket.NumberMonthOfTheYear, false) + "" + vMarket.NetProfit.ToString(""), vMarket.NumberMonthOfTheYear));

                    // 2- DATI DEL SECONDO GRAFICO
                }
                else
                {
                    vLista_Custom.Add(modMain.CheckNAN(vMarket.NetProfit, numdig));
                    vDate_Custom.Add(Convert.ToDateTime("" + vMarket.NumberMonthOfTheYear.ToString() + ""));
                    vTag_Custom.Add(new TagPerPoints("" + DateAndTime.MonthName(vMarket.NumberMonthOfTheYear, false) + "" + vMarket.NetProfit.ToString(""), vMarket.NumberMonthOfTheYear));
                }
            }
            // 1- ATTRIBUISCO NOME AI 2 GRAFICI
            chart.Titles.Add("");
            chart.Titles[0].Text = "";
            chart.Titles[0].Font = new Font("", 12.75f, FontStyle.Bold);

            // 2- ATTRIBUISCO NOME AI 2 GRAFICI
            chart.Titles.Add("");
            chart.Titles[1].Text = "";
            // -----------------------------------------

            // 1- POPOLO IL PRIMO GRAFICO ------------------------------------------------------------------------------
            chart.Series[0].Points.SuspendUpdates();// attiva la modalità di spegnimento del disegno in modo da diminuire il caricamento
            chart.Series[0][""] = "";
            chart.Series[0].ChartType = ChartType;
            chart.Series[0].BorderWidth = 3;
            chart.Series[0][""] = "";

            // DataBindXY pairs vDate[i] with vLista[i] and creates points in list order, so
            // Points[i] lines up with vTag[i] in the loop below. Binding between Suspend and
            // Resume avoids a redraw per point.
            chart.Series[0].Points.DataBindXY(vDate, vLista);
            chart.Series[0].Points.ResumeUpdates(); // ripristino
            chart.Series[0].LegendText = "";

            Color vColoreWinnerSerie = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_Charts_Settings.WinnerSerie_color;
            chart.Series[0].Color = vColoreWinnerSerie;
            chart.Series[0].XValueType = ChartValueType.Date;

            // k is the last index. When no month is non-negative, k is -1 and the loop does not
            // run.
            int k = chart.Series[0].Points.Count - 1;
            for (int i = 0; i <= k; i++)
            {
                chart.Series[0].Points[i].Tag = vTag[i];
                // The sign test repeats the split made above. A point that fails it keeps the
                // series color and gets no custom axis label.
                if (chart.Series[0].Points[i].YValues[0] >= 0d) // se il valore è superiore a zero
                {
                    // Alpha 200 of 255 keeps the series RGB but makes each point slightly
                    // translucent.
                    chart.Series[0].Points[i].Color = Color.FromArgb(200, vColoreWinnerSerie.R, vColoreWinnerSerie.G, vColoreWinnerSerie.B);
                    chart.Series[0].Points[i].AxisLabel = modDate.NomeMese(vTag[i].MonthNumber);
                }
            }

            // 2- POPOLO IL SECONDO GRAFICO ------------------------------------------------------------------------------
            var vGrafico_Custom = new Series(); // creo una nuova serie per il grafico
            // Added after Series[0], this becomes the next series in the collection. The
            // recoloring by Series[1] near the end relies on it being the second series.
            chart.Series.Add(vGrafico_Custom);
            vGrafico_Custom.Points.SuspendUpdates();
            vGrafico_Custom[""] = "";
            vGrafico_Custom.ChartType = ChartType;
            vGrafico_Custom.BorderWidth = 3;
            vGrafico_Custom[""] = "";

            vGrafico_Custom.Points.DataBindXY(vDate_Custom, vLista_Custom);
            vGrafico_Custom.Points.ResumeUpdates(); // ripristino
            vGrafico_Custom.LegendText = "";
            vGrafico_Custom.XValueType = ChartValueType.Date;

            Color vColoreLoserSerie = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_Charts_Settings.LoserSerie_color;
            vGrafico_Custom.Color = vColoreLoserSerie;

            // Same index pairing as the first series: Points[i] matches vTag_Custom[i]. An empty
            // loss list gives k2 = -1 and skips the loop.
            var k2 = vGrafico_Custom.Points.Count - 1;
            for (int i = 0; i <= k2; i++)
            {
                vGrafico_Custom.Points[i].Tag = vTag_Custom[i];
                if (vGrafico_Custom.Points[i].YValues[0] < 0d) // se il valore è inferiore a zero
                {
                    vGrafico_Custom.Points[i].Color = Color.FromArgb(200, vColoreLoserSerie.R, vColoreLoserSerie.G, vColoreLoserSerie.B);
                    vGrafico_Custom.Points[i].AxisLabel = modDate.NomeMese(vTag_Custom[i].MonthNumber);
                }
            }

            // etichette dei valori solo se i punti sono pochi
            int vTotalePunti = chart.Series[0].Points.Count + vGrafico_Custom.Points.Count;
            // The threshold counts points in both series together. For example, 7 profit months
            // plus 5 loss months makes 12, so labels show, while 10 plus 6 makes 16 and hides them
            // on both series.
            chart.Series[0].IsValueShownAsLabel = vTotalePunti <= 15;
            vGrafico_Custom.IsValueShownAsLabel = vTotalePunti <= 15;

            // Markers are set only on the first series, so loss points are drawn without this
            // circle style.
            chart.Series[0].MarkerStyle = MarkerStyle.Circle;
            chart.Series[0].MarkerSize = 8;
            chart.Series[0].MarkerBorderColor = Color.White;
            chart.Series[0].MarkerBorderWidth = 1;

            // A legend is created only when none exists, which makes indexing Legends[0] below
            // valid.
            if (chart.Legends.Count < 1)
                chart.Legends.Add("");
            chart.Legends[0].BackColor = Color.Transparent;
            chart.Legends[0].Title = "";

            chart.Palette = ChartColorPalette.SemiTransparent;
            var vStile3D = chart.ChartAreas[0].Area3DStyle;
            vStile3D.Inclination = 0;
            vStile3D.LightStyle = LightStyle.Realistic;

            chart.ChartAreas[0].AxisX.Interval = 1d;
            chart.ChartAreas[0].AxisX.Title = "";
            chart.ChartAreas[0].AxisY.Title = "";

            // Enabling the cursors and user selection lets the user select an area on both axes,
            // with cursor steps of 1.
            chart.ChartAreas[0].CursorX.IsUserEnabled = true;
            chart.ChartAreas[0].CursorY.IsUserEnabled = true;
            chart.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
            chart.ChartAreas[0].CursorX.Interval = 1d;
            chart.ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
            chart.ChartAreas[0].CursorY.Interval = 1d;
            chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chart.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

            // This overrides the interval of 1 set earlier, so the X axis ends up with an
            // automatic interval and variable label count.
            chart.ChartAreas[0].AxisX.Interval = 0d;
            chart.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            // NaN minimum and maximum let the Y axis scale itself to the bound data of both
            // series.
            chart.ChartAreas[0].AxisY.Minimum = double.NaN;
            chart.ChartAreas[0].AxisY.Maximum = double.NaN;

            SetNumberDimension(GraphDimensions);
            MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);
            // Clearing the custom items first means the legend holds only the separator and the
            // four statistic entries added below.
            chart.Legends[0].CustomItems.Clear();

            // STATISTICHE MENSILI ######################################################
            double vTotale = 0d;
            double vConteggio = 0d;
            // Minimum starts at MaxValue and maximum at MinValue, so the first month replaces
            // both. With an empty list they keep these start values and both month numbers stay 0.
            double vMinimo = double.MaxValue;
            int vMeseMinimo = 0;
            double vMassimo = double.MinValue;
            int vMeseMassimo = 0;
            double vMedia = 0d;
            // The standard deviation covers every month's net profit, profit and loss months
            // together, as does every statistic in this block.
            double vDevStandard = Tools.StDev(vListaMesi.Select(s => s.NetProfit).ToList());

            foreach (Monthly_AverageAnalysis_MarketToMarket vMese in vListaMesi)
            {
                vTotale += vMese.NetProfit;
                // The strict comparison keeps the first month met in list order on ties. If two
                // months share the lowest profit, the earlier one in vListaMesi is reported, and
                // this list is not sorted here.
                if (vMese.NetProfit < vMinimo)
                {
                    vMinimo = vMese.NetProfit;
                    vMeseMinimo = vMese.NumberMonthOfTheYear;
                }
                if (vMese.NetProfit > vMassimo)
                {
                    vMassimo = vMese.NetProfit;
                    vMeseMassimo = vMese.NumberMonthOfTheYear;
                }
                vConteggio++;
            }

            // The mean is total over count, for example profits 300, -100 and 100 give 300 / 3 =
            // 100. An empty list gives 0 instead of dividing by zero.
            if (vConteggio != 0d)
                vMedia = vTotale / vConteggio;
            else
                vMedia = 0d;

            // separatore
            var vLegendaSeparatore = new LegendItem();
            vLegendaSeparatore.ImageStyle = LegendImageStyle.Line;
            vLegendaSeparatore.MarkerColor = Color.Black;
            vLegendaSeparatore.SeparatorType = LegendSeparatorStyle.GradientLine;
            vLegendaSeparatore.BackGradientStyle = GradientStyle.LeftRight;
            chart.Legends[0].CustomItems.Add(vLegendaSeparatore);

            // mese migliore
            var vLegendaMassimo = new LegendItem();
            vLegendaMassimo.ImageStyle = LegendImageStyle.Marker;
            vLegendaMassimo.MarkerColor = vColoreWinnerSerie;
            vLegendaMassimo.MarkerStyle = MarkerStyle.Triangle;
            vLegendaMassimo.MarkerSize = 15;
            var vCellaSimboloMassimo = new LegendCell();
            vCellaSimboloMassimo.CellType = LegendCellType.SeriesSymbol;
            var vCellaTestoMassimo = new LegendCell();
            vCellaTestoMassimo.CellType = LegendCellType.Text;
            vCellaTestoMassimo.ToolTip = "";
            vCellaTestoMassimo.Name = "";
            vCellaTestoMassimo.Text = "" + modMain.CheckNAN(vMassimo, numdig).ToString() + "" + modDate.NomeMese(vMeseMassimo);
            vCellaTestoMassimo.Alignment = ContentAlignment.MiddleLeft;
            vLegendaMassimo.Cells.Add(vCellaSimboloMassimo);
            vLegendaMassimo.Cells.Add(vCellaTestoMassimo);
            chart.Legends[0].CustomItems.Add(vLegendaMassimo);

            // mese peggiore
            var vLegendaMinimo = new LegendItem();
            vLegendaMinimo.ImageStyle = LegendImageStyle.Marker;
            vLegendaMinimo.MarkerColor = vColoreLoserSerie;
            vLegendaMinimo.MarkerStyle = MarkerStyle.Triangle;
            vLegendaMinimo.MarkerSize = 15;
            var vCellaSimboloMinimo = new LegendCell();
            vCellaSimboloMinimo.CellType = LegendCellType.SeriesSymbol;
            var vCellaTestoMinimo = new LegendCell();
            vCellaTestoMinimo.CellType = LegendCellType.Text;
            vCellaTestoMinimo.ToolTip = "";
            vCellaTestoMinimo.Name = "";
            vCellaTestoMinimo.Text = "" + modMain.CheckNAN(vMinimo, numdig).ToString() + "" + modDate.NomeMese(vMeseMinimo);
            vCellaTestoMinimo.Alignment = ContentAlignment.MiddleLeft;
            vLegendaMinimo.Cells.Add(vCellaSimboloMinimo);
            vLegendaMinimo.Cells.Add(vCellaTestoMinimo);
            chart.Legends[0].CustomItems.Add(vLegendaMinimo);

            // media
            var vLegendaMedia = new LegendItem();
            vLegendaMedia.ImageStyle = LegendImageStyle.Marker;
            vLegendaMedia.MarkerColor = Color.White;
            vLegendaMedia.MarkerStyle = MarkerStyle.Circle;
            vLegendaMedia.MarkerSize = 15;
            var vCellaSimboloMedia = new LegendCell();
            vCellaSimboloMedia.CellType = LegendCellType.SeriesSymbol;
            var vCellaTestoMedia = new LegendCell();
            vCellaTestoMedia.CellType = LegendCellType.Text;
            vCellaTestoMedia.ToolTip = "";
            vCellaTestoMedia.Name = "";
            vCellaTestoMedia.Text = "" + modMain.CheckNAN(vMedia, numdig).ToString();
            vCellaTestoMedia.Alignment = ContentAlignment.MiddleLeft;
            vLegendaMedia.Cells.Add(vCellaSimboloMedia);
            vLegendaMedia.Cells.Add(vCellaTestoMedia);
            chart.Legends[0].CustomItems.Add(vLegendaMedia);

            // deviazione standard
            var vLegendaDevStandard = new LegendItem();
            vLegendaDevStandard.ImageStyle = LegendImageStyle.Marker;
            vLegendaDevStandard.MarkerColor = Color.White;
            vLegendaDevStandard.MarkerStyle = MarkerStyle.Circle;
            vLegendaDevStandard.MarkerSize = 15;
            var vCellaSimboloDevStandard = new LegendCell();
            vCellaSimboloDevStandard.CellType = LegendCellType.SeriesSymbol;
            var vCellaTestoDevStandard = new LegendCell();
            vCellaTestoDevStandard.CellType = LegendCellType.Text;
            vCellaTestoDevStandard.ToolTip = "";
            vCellaTestoDevStandard.Name = "";
            vCellaTestoDevStandard.Text = "" + modMain.CheckNAN(vDevStandard, numdig).ToString();
            vCellaTestoDevStandard.Alignment = ContentAlignment.MiddleLeft;
            vLegendaDevStandard.Cells.Add(vCellaSimboloDevStandard);
            vLegendaDevStandard.Cells.Add(vCellaTestoDevStandard);
            chart.Legends[0].CustomItems.Add(vLegendaDevStandard);
            // ############################################################

            chart.Series[0].Color = vColoreWinnerSerie;
            chart.Series[1].Color = vColoreLoserSerie;

            // The axis helper receives the X dates of both series so it can work with the full set
            // of months on the X axis.
            Tools.Create_Axis_QuarterAndYears(vDate, vDate_Custom, chart.ChartAreas[0].AxisX, false);
            Tools.Chart_Insert_TradeMarkTitle(chart, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_Charts_Settings.Text_color, true, "", 20);
            Tools.ForcaAllineamentoEtichetteGrafico(chart);
            Tools.AssegnaNomiGrafici_OutsidaIntorno_ASincroGrafiAsseY(chart, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_Charts_Settings);

            // Palette colors are applied before the final Update, so the chart is redrawn once
            // with every setting made in this method.
            chart.ApplyPaletteColors();
            chart.Update();
        }
    }
}
