/*
 * Builds the equity-curve view of an aggregate backtest report on ChartMiniReport, replacing
 * whatever the chart showed before. It plots one aggregate profit series against trade dates,
 * keeping a single point per run of equal consecutive dates. It then adds one hidden series per
 * test in ListaVarTest. Each plotted series gets a custom legend row whose image cells carry
 * TagPerLegendAggregateChart tags, next to an extra row for the whole set. Point updates are
 * suspended while series are filled and resumed together near the end, before titles, cursors, a
 * zero strip line and the shared chart formatting are applied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DataVisualization = System.Windows.Forms.DataVisualization;

namespace beeAnalyzer
{

  [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity : BackTestReportBase_Aggregate
    {

        //metodo specifico per la visulizzazione della curva di equity


        public void AssegnaGrafico_PL_EcquityCurveLine(DataVisualization.Charting.SeriesChartType ChartType, GraphDimensions GraphDimensions)
        {

            // Clears the previous chart's state first, so that repeated calls rebuild the chart
            // from nothing instead of stacking series, strip lines and titles.
            DeleteTagBaseSeriesPoints();

            ChartMiniReport.Series.Clear();

            ChartMiniReport.ChartAreas[0].AxisX.StripLines.Clear();
            ChartMiniReport.ChartAreas[0].AxisY.StripLines.Clear();

            ChartMiniReport.Titles.Clear();
            // Emptied here and refilled below with one name per test series, in the same order as
            // those series are added to the chart.
            _LegendSeries.Names.Clear();

            ResetMiniChart();
            ChartMiniReport.Palette = DataVisualization.Charting.ChartColorPalette.SemiTransparent;
            DataVisualization.Charting.ChartArea3DStyle area3DStyle = ChartMiniReport.ChartAreas[0].Area3DStyle;
            area3DStyle.WallWidth = 0;
            area3DStyle.LightStyle = DataVisualization.Charting.LightStyle.Realistic;

            // Records that the chart currently shows the aggregate equity view.
            _ReportType = global::beeAnalyzer.ChartType.Aggregate_EQ;

            ChartMiniReport.Series.Add("Series_Monthly");

            // Suspends redrawing while points are added; the loop near the end resumes every
            // series in the chart, this one included.
            ChartMiniReport.Series["Series_Monthly"].Points.SuspendUpdates();
            // This aggregate series is added first, so it sits at index 0 of the chart's series
            // collection; the test series loop relies on that.
            DataVisualization.Charting.Series Serie = ChartMiniReport.Series["Series_Monthly"];

            Serie.Enabled = true;
            Serie.IsVisibleInLegend = false;
            Serie.ChartType = ChartType;
            Serie.BorderWidth = 4;

            // One less than the profit count, and the loop then runs to XValues inclusive. So every
            // profit entry reaches the chart. Example: with 10 profits, XValues is 9 and
            // indexes 0..9 are read. AGG_Vettore_Date must have at least as many entries as
            // the indexes read.
            var XValues = _AggregateResults.AGG_ALL_001_1_TotalNetProfit.Count - 1;
            // Pairs each aggregate profit with the date at the same index, in list order.
            var data = new List<Tuple<DateTime, double>>();

            // Definire una lista per i dati

            for (int i = 0, loopTo = XValues; i <= loopTo; i++)
                data.Add(new Tuple<DateTime, double>(_AggregateResults.AGG_Vettore_Date[i], _AggregateResults.AGG_ALL_001_1_TotalNetProfit[i]));

            // Creazione della nuova lista finale

            var dataOrdinata = new List<Tuple<DateTime, double>>() {
    data[0]
};

            // Processo di conservazione dell'ultimo valore per ogni data
            int LA = data.Count - 1;

            // Only adjacent entries with the same date collapse, and the later one wins. Example:
            // (D1,5), (D1,8), (D2,3), (D1,4) becomes (D1,8), (D2,3), (D1,4).
            for (int i = 1, loopTo2 = LA; i <= loopTo2; i++)
            {
                // Data del trade e valore del profitto
                var profittoCorrente = data[i];
                // Comparing against the last kept entry, not the whole list, is what limits
                // merging to consecutive dates.
                var massimoAttuale = dataOrdinata.Last();

                // Se la data corrente coincide con quella dell'ultimo valore inserito
                if (DateTime.Compare(profittoCorrente.Item1, massimoAttuale.Item1) == 0)
                {
                    // Sostituisco il valore precedente con quello corrente
                    dataOrdinata[dataOrdinata.IndexOf(massimoAttuale)] = profittoCorrente;
                }
                else
                {
                    // Altrimenti, aggiungo il valore alla lista finale
                    dataOrdinata.Add(profittoCorrente);
                }
            }

            // dataOrdinata always has at least one element, because it is seeded with data[0].
            // That seed throws if data is empty, which happens when the profit list has no
            // entries.
            var EX = dataOrdinata.Count - 1;

            // Aggiunta delle etichette per ogni punto
            for (int i = 0, loopTo4 = EX; i <= loopTo4; i++)
            {
                // X is the trade date and Y the profit rounded to numdig decimal places; the
                // returned index is used on the next lines to reach the new point.
                int indexPoint = Serie.Points.AddXY(dataOrdinata[i].Item1, Math.Round(dataOrdinata[i].Item2, numdig));
                string ToolTip = "TradeDate: " + dataOrdinata[i].Item1.ToString() + "\n" + "value at maximum: " + (Math.Round(dataOrdinata[i].Item2, numdig)).ToString();
                // The tooltip text travels with the point through its Tag.
                Serie.Points[indexPoint].Tag = new TagPerPoints(ToolTip);
            }

            // An explicit color, so the palette applied next does not pick one for this series.
            Serie.Color = Color.Black;

            // Creazione degli elementi per la legenda

            ChartMiniReport.ApplyPaletteColors();

            // First custom legend row: no series of its own, an image cell in the plain image
            // state, and empty text cells.
            var legendItem = new DataVisualization.Charting.LegendItem();
            legendItem.SeparatorType = DataVisualization.Charting.LegendSeparatorStyle.GradientLine;
            legendItem.ImageStyle = DataVisualization.Charting.LegendImageStyle.Rectangle;
            legendItem.Color = Serie.Color;
            legendItem.MarkerStyle = DataVisualization.Charting.MarkerStyle.Circle;
            legendItem.MarkerSize = 15;

            var cellAllTitle = new DataVisualization.Charting.LegendCell();
            cellAllTitle.CellType = DataVisualization.Charting.LegendCellType.Text;
            cellAllTitle.ToolTip = "";
            cellAllTitle.Text = "";

            var cellAllShow = new DataVisualization.Charting.LegendCell();
            cellAllShow.CellType = DataVisualization.Charting.LegendCellType.Image;
            cellAllShow.Image = _LegendCellImage;
            cellAllShow.ToolTip = "";
            cellAllShow.Name = "";

            var cellAllInfo = new DataVisualization.Charting.LegendCell();
            cellAllInfo.CellType = DataVisualization.Charting.LegendCellType.Text;
            cellAllInfo.ToolTip = "";
            cellAllInfo.Name = "";
            cellAllInfo.Text = "";

            var cellAllName = new DataVisualization.Charting.LegendCell();
            cellAllName.CellType = DataVisualization.Charting.LegendCellType.Text;
            cellAllName.Text = "";
            cellAllName.ToolTip = "";
            cellAllName.Alignment = ContentAlignment.MiddleLeft;

            legendItem.Cells.Add(cellAllTitle);
            legendItem.Cells.Add(cellAllShow);
            legendItem.Cells.Add(cellAllInfo);
            legendItem.Cells.Add(cellAllName);

            // The null series and the VisualizzaTUTTO action set this tag apart from the
            // per-series tags; it is attached to the image cell so the cell can be identified
            // later.
            var tagShowAll = new TagPerLegendAggregateChart(null, legendItem, cellAllShow, cellAllInfo, ChartMiniReport.Legends[0], TagPerLegendAggregateChart.TipoDiAzione.VisualizzaTUTTO, false, ChartMiniReport);
            cellAllShow.Tag = tagShowAll;
            ChartMiniReport.Legends[0].CustomItems.Add(legendItem);

            // Elemento della legenda per la serie complessiva

            var legendItemMain = new DataVisualization.Charting.LegendItem();
            // Second row belongs to the aggregate series, with a symbol cell, a show cell and a
            // solo cell.
            legendItemMain.SeparatorType = DataVisualization.Charting.LegendSeparatorStyle.GradientLine;
            legendItemMain.ImageStyle = DataVisualization.Charting.LegendImageStyle.Marker;
            legendItemMain.Color = Serie.Color;
            legendItemMain.MarkerStyle = DataVisualization.Charting.MarkerStyle.Circle;
            legendItemMain.MarkerSize = 15;

            var cellMainSymbol = new DataVisualization.Charting.LegendCell();
            cellMainSymbol.CellType = DataVisualization.Charting.LegendCellType.SeriesSymbol;
            cellMainSymbol.ToolTip = "";

            var cellMainShow = new DataVisualization.Charting.LegendCell();
            cellMainShow.CellType = DataVisualization.Charting.LegendCellType.Image;
            // The aggregate series starts enabled, and its show cell starts with the active image;
            // the test series below start disabled and use the plain image.
            cellMainShow.Image = _LegendCellImageActive;
            cellMainShow.ToolTip = "";
            cellMainShow.Name = "";

            var cellMainSolo = new DataVisualization.Charting.LegendCell();
            cellMainSolo.CellType = DataVisualization.Charting.LegendCellType.Image;
            cellMainSolo.Image = _LegendCellImage;
            cellMainSolo.ToolTip = "";
            cellMainSolo.Name = "";

            var cellMainName = new DataVisualization.Charting.LegendCell();
            cellMainName.CellType = DataVisualization.Charting.LegendCellType.Text;
            cellMainName.Text = "";
            cellMainName.ToolTip = "";
            cellMainName.Alignment = ContentAlignment.MiddleLeft;

            legendItemMain.Cells.Add(cellMainSymbol);
            legendItemMain.Cells.Add(cellMainShow);
            legendItemMain.Cells.Add(cellMainSolo);
            legendItemMain.Cells.Add(cellMainName);

            // The show tag and the solo tag share the same series, row, cells and legend and
            // differ only in the action and the boolean flag.
            var tagMainShow = new TagPerLegendAggregateChart(Serie, legendItemMain, cellMainShow, cellMainSolo, ChartMiniReport.Legends[0], TagPerLegendAggregateChart.TipoDiAzione.Visualizza, true, ChartMiniReport);
            var tagMainSolo = new TagPerLegendAggregateChart(Serie, legendItemMain, cellMainShow, cellMainSolo, ChartMiniReport.Legends[0], TagPerLegendAggregateChart.TipoDiAzione.Solo, false, ChartMiniReport);
            cellMainShow.Tag = tagMainShow;
            cellMainSolo.Tag = tagMainSolo;
            // Custom rows appear in the order added: the row for the whole set, then the aggregate
            // row, then one row per test.
            ChartMiniReport.Legends[0].CustomItems.Add(legendItemMain);

            // Iterazione sui singoli test e aggiunta dei dati al grafico

            for (int i = 0, loopTo6 = ListaVarTest.Count - 1; i <= loopTo6; i++)
            {
                var Value = ListaVarTest[i];

                // The loop index leads the name, so two tests with equal data series, ID and time
                // frame still get distinct names; chart series names must be unique, or adding
                // them throws.
                string keyName = string.Concat(new string[] { i.ToString(), "", Value._SerieDati.ToString(), "", Value._TS_ID, "", Value._TimeFrame_min.ToString(_NumberFormat), " min" });

                var dataName = new DataVisualization.Charting.Series(keyName);
                // Hidden from the automatic legend because the custom row added below stands in
                // for it.
                dataName.IsVisibleInLegend = false;

                _LegendSeries.Names.Add(keyName);
                ChartMiniReport.Series.Add(dataName);

                // Test series start hidden, so at first only the aggregate curve is drawn.
                dataName.Enabled = false;
                dataName.BorderWidth = 3;

                dataName.Points.SuspendUpdates();
                // Index i + 1 because index 0 is the aggregate series; this is the same series as
                // dataName.
                ChartMiniReport.Series[i + 1].ChartType = ChartType;

                // _RelatedSubOrder must have at least as many entries as _001_1_TotalNetProfit,
                // since both are read with the same index.
                var XValuesOfSingleResult = Value._001_1_TotalNetProfit.Count - 1;

                for (int j = 0, loopTo5 = XValuesOfSingleResult; j <= loopTo5; j++)
                {
                    // Unlike the aggregate curve, these points are not merged by date; every
                    // profit entry becomes a point.
                    int indexSingleSeriesPoint = dataName.Points.AddXY(Value._RelatedSubOrder[j].TradeDate, Math.Round(Value._001_1_TotalNetProfit[j], numdig));

                    string ToolTip = keyName + " | " + Value._RelatedSubOrder[j].TradeDate.ToString() + " | Price " + Math.Round(Value._001_1_TotalNetProfit[j], numdig).ToString();

                    dataName.Points[indexSingleSeriesPoint].Tag = new TagPerPoints(ToolTip);
                }

                // Assigns palette colors to series that have none, so dataName.Color holds a real
                // color when the legend row reads it next.
                ChartMiniReport.ApplyPaletteColors();

                var legendItemSeries = new DataVisualization.Charting.LegendItem();
                legendItemSeries.SeparatorType = DataVisualization.Charting.LegendSeparatorStyle.GradientLine;
                legendItemSeries.ImageStyle = DataVisualization.Charting.LegendImageStyle.Marker;
                legendItemSeries.Color = dataName.Color;
                legendItemSeries.MarkerStyle = DataVisualization.Charting.MarkerStyle.Circle;
                legendItemSeries.MarkerSize = 15;
                // The row keeps a reference to its series in its Tag.
                legendItemSeries.Tag = dataName;

                var cellSymbol = new DataVisualization.Charting.LegendCell();
                cellSymbol.CellType = DataVisualization.Charting.LegendCellType.SeriesSymbol;
                cellSymbol.ToolTip = "";

                var cellShow = new DataVisualization.Charting.LegendCell();
                cellShow.CellType = DataVisualization.Charting.LegendCellType.Image;
                cellShow.Image = _LegendCellImage;
                // The show and solo cells carry the series name as their tooltip; the name cell
                // shows it as text.
                cellShow.ToolTip = "" + dataName.Name.ToString() + "";
                cellShow.Name = "";

                var cellSolo = new DataVisualization.Charting.LegendCell();
                cellSolo.CellType = DataVisualization.Charting.LegendCellType.Image;
                cellSolo.Image = _LegendCellImage;
                cellSolo.ToolTip = "" + dataName.Name.ToString() + "";
                cellSolo.Name = "";

                var cellName = new DataVisualization.Charting.LegendCell();
                cellName.CellType = DataVisualization.Charting.LegendCellType.Text;
                cellName.Text = dataName.Name.ToString();
                cellName.ToolTip = dataName.Name.ToString();
                cellName.Alignment = ContentAlignment.MiddleLeft;

                legendItemSeries.Cells.Add(cellSymbol);
                legendItemSeries.Cells.Add(cellShow);
                legendItemSeries.Cells.Add(cellSolo);
                legendItemSeries.Cells.Add(cellName);

                // Same layout as the aggregate row, but both tags pass false for the flag.
                var tagShow = new TagPerLegendAggregateChart(dataName, legendItemSeries, cellShow, cellSolo, ChartMiniReport.Legends[0], TagPerLegendAggregateChart.TipoDiAzione.Visualizza, false, ChartMiniReport);
                var tagSolo = new TagPerLegendAggregateChart(dataName, legendItemSeries, cellShow, cellSolo, ChartMiniReport.Legends[0], TagPerLegendAggregateChart.TipoDiAzione.Solo, false, ChartMiniReport);
                cellShow.Tag = tagShow;
                cellSolo.Tag = tagSolo;

                ChartMiniReport.Legends[0].CustomItems.Add(legendItemSeries);
            }

            // Resumes updates on every series, each of which was suspended when it was filled.
            foreach (var s in ChartMiniReport.Series)
            {
                s.Points.ResumeUpdates();

            }

            // The titles and the axis titles are set to empty text; the first title still gets a
            // bold 12.75 point font.
            ChartMiniReport.Titles.Add("Overall Portfolio");
            ChartMiniReport.Titles[0].Text = "";
            ChartMiniReport.Titles[0].Font = new Font("", 12.75f, FontStyle.Bold);

            ChartMiniReport.Titles.Add("");
            ChartMiniReport.Titles[1].Text = "";

            ChartMiniReport.ChartAreas[0].AxisX.Interval = 1d;
            ChartMiniReport.ChartAreas[0].AxisX.Title = "";
            ChartMiniReport.ChartAreas[0].AxisY.Title = "";

            // Enables the user cursor and range selection on both axes, with interval 0 so the
            // cursor does not snap.
            ChartMiniReport.ChartAreas[0].CursorX.IsUserEnabled = true;
            ChartMiniReport.ChartAreas[0].CursorY.IsUserEnabled = true;
            ChartMiniReport.ChartAreas[0].CursorX.IntervalType = DataVisualization.Charting.DateTimeIntervalType.Auto;
            ChartMiniReport.ChartAreas[0].CursorX.Interval = 0d;
            ChartMiniReport.ChartAreas[0].CursorY.IntervalType = DataVisualization.Charting.DateTimeIntervalType.Number;
            ChartMiniReport.ChartAreas[0].CursorY.Interval = 0d;
            ChartMiniReport.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            ChartMiniReport.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

            // default(decimal) is zero, so the strip line marks Y = 0, the break-even level of the
            // profit curve, in the report's text color.
            decimal zeroLine = default(decimal);
            string zeroLineText = "";
            Tools.AddStripLine(MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, ChartMiniReport.ChartAreas[0].AxisY, zeroLine, zeroLineText, 10f, "");

            // This overrides the interval of 1 set earlier. With interval 0 the chart picks label
            // spacing itself, and VariableCount lets the label count change with the chart size.
            ChartMiniReport.ChartAreas[0].AxisX.Interval = 0d;
            ChartMiniReport.ChartAreas[0].AxisX.IntervalAutoMode = DataVisualization.Charting.IntervalAutoMode.VariableCount;

            // Dimensions and shared formatting are applied after the series exist, so they act on
            // the finished chart.
            SetNumberDimension(GraphDimensions);
            Tools.FormatChart(ChartMiniReport);
            Tools.ApplyAggregateChartSettings(ChartMiniReport, fenviLin.Aggregate_Chart_Settings.Default_Aggregate_Chart_Settings, true);

            // Forces the chart to redraw with the new series and settings.
            ChartMiniReport.Update();
        }
    }
}
