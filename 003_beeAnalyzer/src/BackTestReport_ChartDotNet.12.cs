/*
 * Builds a run-up chart of a strategy's trades on Chart1, after clearing it with ResetChart. Long
 * winning trades and long losing trades each become a series of the requested chart type. Each
 * point carries two Y values, sits on the X axis at the trade's entry bar, and has a TagPerPoints
 * object attached. Two point series then draw circle markers only where a trade's two values
 * coincide, and a fifth series marks trades that are still open. Titles, axes, cursors, number
 * format and the shared chart settings come last, and the winner and loser colors are set after
 * them so those colors stay in effect.
 */
#region "Imports"

using beeAnalyzer.My;
using beeAnalyzer.My.Resources;
using fenviLin;
using fenviLin.TradingObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using static System.Math;

#endregion

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
    {
        /// <summary>
        /// Takes the series type to draw and the number dimension to apply; Series[0] is reused,
        /// and every other series is appended with Series.Add after ResetChart has run.
        /// </summary>
        public void AssegnaGrafico_RunUpPL(SeriesChartType ChartType, GraphDimensions GraphDimensions)
        {
            ResetChart();

            // Every query below reads this one list, so each filtered list keeps the same order
            // and the lists' indexes line up one to one.
            var trades = MyStrategyPerformanceReport._Trades;
            CurrentChartType = beeAnalyzer.ChartType.RunUp_PL;
            var winnerColor = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.WinnerSerie_color;
            var loserColor = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.LoserSerie_color;

            var x = new List<double>();
            // The four LongProfit queries use the same filter, so x, winnerRunUPY, winnerIntP and
            // winnerTag have equal counts, and the loops below index them together.
            x.AddRange(trades.Where(c => c.Type == TradeType.LongProfit).Select(c => SelectWinnerX(c)).ToList());

            var winnerRunUPY = new List<double>();
            winnerRunUPY.AddRange(trades.Where(c => c.Type == TradeType.LongProfit).Select(c => SelectWinnerY(c)).ToList());

            var winnerIntP = new List<int>();
            winnerIntP.AddRange(trades.Where(c => c.Type == TradeType.LongProfit).Select(c => c.EntryBar).ToList());

            var winnerTag = new List<TagPerPoints>();
            winnerTag.AddRange(trades.Where(c => c.Type == TradeType.LongProfit).Select(c => SelectWinnerTag(c)).ToList());

            var x1 = new List<double>();
            // Same pattern for LongLoss trades; trades of any other type appear only in the
            // open-trade series further down.
            x1.AddRange(trades.Where(c => c.Type == TradeType.LongLoss).Select(c => SelectLoserX(c)).ToList());

            var y1 = new List<double>();
            y1.AddRange(trades.Where(c => c.Type == TradeType.LongLoss).Select(c => SelectLoserY(c)).ToList());

            var intP1 = new List<int>();
            intP1.AddRange(trades.Where(c => c.Type == TradeType.LongLoss).Select(c => c.EntryBar).ToList());

            var tag1 = new List<TagPerPoints>();
            tag1.AddRange(trades.Where(c => c.Type == TradeType.LongLoss).Select(c => SelectLoserTag(c)).ToList());

            // Values are shown as labels only when at most 15 long trades are plotted; with 10
            // winners and 6 losers the sum is 16, so Samesize is false and labels are hidden.
            int conto = 15;
            bool Samesize = x.Count + x1.Count <= conto;

            // Suspending updates until ResumeUpdates batches all point edits into one redraw
            // instead of one per change.
            Chart1.Series[0].Points.SuspendUpdates();
            Chart1.Series[0][BackTestReportBase_Aggregate.DecodeString(null, 286986129, 3)] = Informative.DecodeString(4, 1284032788, null);
            Chart1.Series[0].ChartType = ChartType;
            Chart1.Series[0].BorderWidth = 3;
            // DataBindY with two sources gives each point two Y values, YValues[0] from x and
            // YValues[1] from winnerRunUPY, and X starts as the point index.
            Chart1.Series[0].Points.DataBindY(x, winnerRunUPY);
            Chart1.Series[0].IsValueShownAsLabel = Samesize;
            for (int a = 0, loopTo = winnerIntP.Count - 1; a <= loopTo; a++)
            {
                Chart1.Series[0].Points[a].Tag = winnerTag[a];
                // Moves each point to its entry bar on the X axis while keeping both Y values, so
                // there must be one EntryBar per bound point.
                Chart1.Series[0].Points[a].SetValueXY(winnerIntP[a], Chart1.Series[0].Points[a].YValues[0], Chart1.Series[0].Points[a].YValues[1]);
            }
            Chart1.Series[0].MarkerStyle = MarkerStyle.None;
            Chart1.Series[0].MarkerSize = 8;
            Chart1.Series[0].MarkerBorderColor = Color.Black;
            Chart1.Series[0].MarkerBorderWidth = 1;
            Chart1.Series[0].Name = global::StringProtection.Decoder.DecodeString(1376374371, 0, typeof(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.StringKey));
            Chart1.Series[0].Points.ResumeUpdates();

            // Series.Add appends, so this loser series comes right after Series[0]; the color set
            // on Series[1] at the end relies on that position.
            var loserSerie = Chart1.Series.Add(BackTestReport_Summary.DecodeString(6, 1568499313, typeof(MyChart)));
            loserSerie.Points.SuspendUpdates();
            loserSerie[BackTestReportBase_Aggregate.DecodeString(null, 286986131, 1)] = Informative.DecodeString(2, 1284032786, null);
            loserSerie.ChartType = ChartType;
            loserSerie.BorderWidth = 3;
            // Same two-value binding as the winner series: YValues[0] comes from x1 and YValues[1]
            // from y1.
            loserSerie.Points.DataBindY(x1, y1);
            loserSerie.IsValueShownAsLabel = Samesize;
            for (int a = 0, loopTo2 = intP1.Count - 1; a <= loopTo2; a++)
            {
                loserSerie.Points[a].Tag = tag1[a];
                loserSerie.Points[a].SetValueXY(intP1[a], loserSerie.Points[a].YValues[0], loserSerie.Points[a].YValues[1]);
            }
            loserSerie.MarkerStyle = MarkerStyle.None;
            loserSerie.MarkerSize = 8;
            loserSerie.MarkerBorderColor = Color.Black;
            loserSerie.MarkerBorderWidth = 1;
            loserSerie.Points.ResumeUpdates();

            var winnerEqual = new List<bool>();
            // A winner gets a marker only when its two values are equal within double.Epsilon; for
            // example, 12.5 and 12.5 give true, while 12.5 and 12.4 give false.
            for (int a = 0, loopTo3 = x.Count - 1; a <= loopTo3; a++)
            {
                double difference = Abs(winnerRunUPY[a] - x[a]);
                winnerEqual.Add(difference < double.Epsilon);
            }

            var winnerMarkers = Chart1.Series.Add(BackTestReport_AGGREGATE_Weekly.DecodeString(3, null, 30, 1061741922));
            winnerMarkers.Points.SuspendUpdates();
            // Binds the entry bar as X and the first value as Y, so each marker sits on a winner
            // point; points whose values differ are set empty below and are not drawn.
            winnerMarkers.Points.DataBindXY(winnerIntP, x);
            for (int a = 0, loopTo4 = winnerIntP.Count - 1; a <= loopTo4; a++)
            {
                winnerMarkers.Points[a].IsEmpty = !winnerEqual[a];
            }
            winnerMarkers.ChartType = SeriesChartType.Point;
            winnerMarkers.MarkerStyle = MarkerStyle.Circle;
            winnerMarkers.MarkerSize = 8;
            winnerMarkers.MarkerBorderWidth = 1;
            winnerMarkers.MarkerBorderColor = Color.Black;
            // Alpha 200 keeps the configured winner color but draws the circle slightly
            // transparent.
            winnerMarkers.MarkerColor = Color.FromArgb(200, winnerColor.R, winnerColor.G, winnerColor.B);
            winnerMarkers.IsVisibleInLegend = false;
            winnerMarkers.Points.ResumeUpdates();

            var loserEqual = new List<bool>();
            // Same equality test for losers, comparing y1 with x1 point by point.
            for (int a = 0, loopTo5 = x1.Count - 1; a <= loopTo5; a++)
            {
                double difference = Abs(y1[a] - x1[a]);
                loserEqual.Add(difference < double.Epsilon);
            }

            var loserMarkers = Chart1.Series.Add(BackTestReport_Summary.DecodeString(531602188, 7, 0L));
            loserMarkers.Points.SuspendUpdates();
            loserMarkers.Points.DataBindXY(intP1, x1);
            for (int a = 0, loopTo6 = intP1.Count - 1; a <= loopTo6; a++)
            {
                loserMarkers.Points[a].IsEmpty = !loserEqual[a];
            }
            loserMarkers.ChartType = SeriesChartType.Point;
            loserMarkers.MarkerStyle = MarkerStyle.Circle;
            loserMarkers.MarkerSize = 8;
            loserMarkers.MarkerBorderWidth = 1;
            loserMarkers.MarkerBorderColor = Color.Black;
            loserMarkers.MarkerColor = Color.FromArgb(200, loserColor.R, loserColor.G, loserColor.B);
            loserMarkers.IsVisibleInLegend = false;
            loserMarkers.Points.ResumeUpdates();

            var allX = new List<double>();
            // These lists cover every trade regardless of type, so open markers can also appear
            // for trades that are in neither long series.
            allX.AddRange(trades.Select(c => SelectTradeX(c)).ToList());

            var allIntP = new List<int>();
            allIntP.AddRange(trades.Select(c => c.EntryBar).ToList());

            var allTag = new List<TagPerPoints>();
            allTag.AddRange(trades.Select(c => SelectTradeTag(c)).ToList());

            var openTrades = new List<bool>();
            openTrades.AddRange(trades.Select(c => c.IsOpen).ToList());

            var openSerie = Chart1.Series.Add(BackTestReport_Summary.DecodeString(1, 1568499488, typeof(BackTestReport_ChartDotNet_SingleNewMeasure)));
            openSerie.Points.SuspendUpdates();
            // Only points for open trades stay non-empty; the same loop copies each trade's open
            // flag onto its tag object.
            openSerie.Points.DataBindXY(allIntP, allX);
            for (int a = 0, loopTo7 = allIntP.Count - 1; a <= loopTo7; a++)
            {
                openSerie.Points[a].IsEmpty = !openTrades[a];
                allTag[a].IsOpenTrade = openTrades[a];
            }
            openSerie.ChartType = SeriesChartType.Point;
            openSerie.MarkerStyle = MarkerStyle.Circle;
            openSerie.MarkerColor = Color.Blue;
            openSerie.MarkerBorderColor = Color.AliceBlue;
            openSerie.MarkerBorderWidth = 2;
            openSerie.MarkerSize = 10;
            openSerie.Points.ResumeUpdates();

            Chart1.Titles.Add(BackTestReportBase_Aggregate.DecodeString(null, 286985291, 7));
            // The main title is built around the symbol name taken from the performance report.
            Chart1.Titles[0].Text = BackTestReport_AGGREGATE_Weekly.DecodeString(1, null, 22, 1061741832) + MyStrategyPerformanceReport.SettingsSymbolName + BackTestReport_Summary.DecodeString(5, 1568490177, typeof(BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints));
            Chart1.Titles[0].Font = new Font(BackTestReport_Summary.DecodeString(531608186, 8, 11L), 12.75f, FontStyle.Bold);
            Chart1.Titles.Add(BackTestReport_AGGREGATE_Weekly.DecodeString(7, null, 1, 1061735887));
            Chart1.Titles[1].Text = BackTestReport_AGGREGATE_Weekly.DecodeString(7, null, 16, 1061735887);
            Chart1.Legends[0].Title = BackTestReportBase_Aggregate.DecodeString(null, 286992404, 7);

            Chart1.Palette = ChartColorPalette.SemiTransparent;
            var area3DStyle = Chart1.ChartAreas[0].Area3DStyle;
            area3DStyle.Perspective = 0;
            area3DStyle.LightStyle = LightStyle.Realistic;

            Chart1.ChartAreas[0].AxisX.Interval = 1d;
            Chart1.ChartAreas[0].AxisX.Title = BackTestReport_Summary.DecodeString(531600475, 7, 7L);
            Chart1.ChartAreas[0].AxisY.Title = BackTestReportBase_Aggregate.DecodeString(null, 286992401, 2);

            // Enables the user cursor and range selection on both axes, moving in steps of 1.
            Chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
            Chart1.ChartAreas[0].CursorY.IsUserEnabled = true;
            Chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
            Chart1.ChartAreas[0].CursorX.Interval = 1d;
            Chart1.ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
            Chart1.ChartAreas[0].CursorY.Interval = 1d;
            Chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            Chart1.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

            // Replaces the X interval of 1 set above with automatic variable-count spacing; NaN
            // bounds let the Y axis scale to the data.
            Chart1.ChartAreas[0].AxisX.Interval = 0d;
            Chart1.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            Chart1.ChartAreas[0].AxisY.Minimum = double.NaN;
            Chart1.ChartAreas[0].AxisY.Maximum = double.NaN;

            // The number dimension is applied to the chart and then passed to the UI controller,
            // so its switch shows the same state.
            SetNumberDimension(GraphDimensions);
            MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);
            Tools.Chart_Insert_TradeMarkTitle(Chart1, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);
            // Prepares the chart and then applies the single-signal settings; any series color
            // these calls set is overwritten by the two assignments below.
            Tools.Chart_Prepare(Chart1);
            Tools.Chart_ApplySettings(Chart1, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);

            Chart1.Series[0].Color = winnerColor;
            Chart1.Series[1].Color = loserColor;

            // Redraws the chart once all series, titles and settings are in place.
            Chart1.Update();
        }
    }
}
