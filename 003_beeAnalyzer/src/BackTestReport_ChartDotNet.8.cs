/*
 * Draws an exit-efficiency chart for a backtest report. The report's trades are split into winners
 * and losers by IsTradeWinner, and each trade is plotted as its TheoreticalProfit against its
 * sessionNumber, winners in series 0 and losers in series 1. Series 2 repeats every trade but
 * keeps only open trades visible, as hollow rings over the coloured markers. The method then adds
 * titles, zoom cursors, an average strip line and average/max/min legend entries, applies the
 * requested dimensions and shared styling helpers, and redraws. The chart must already have at
 * least three series, one chart area and one legend, because all of them are used by index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using fenviLin;
using fenviLin.TradingObjects;
using System.Drawing;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
    {
        /// <summary>
        /// Fills the shared chart control for the exit-efficiency view; ChartType is applied to the
        /// winner and loser series only, while series 2 is always a point series.
        /// </summary>
        public void AssegnaGrafico_Efficiency_Exit(SeriesChartType ChartType, GraphDimensions GraphDimensions)
        {
            ResetChart();
            // This is a hard cast, so it throws if _Trades is not a List<Trade>; every list below
            // is derived from this one sequence.
            var appo = (List<Trade>)MyStrategyPerformanceReport._Trades;
            CurrentChartType = global::beeAnalyzer.ChartType.Efficiency_Exit;
            // These colours are used twice: with alpha 200 on each point, and at full opacity as
            // the series colours at the end.
            var ColorWin = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.WinnerSerie_color;
            var ColorLoss = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.LoserSerie_color;
            object Efficiency_Win;
            // The three winner lists use the same filter over the same sequence, so index i in
            // each refers to the same trade; the tag loop for series 0 depends on this alignment.
            Efficiency_Win = new List<double>();
            ((List<double>)Efficiency_Win).AddRange(appo.Where((x) => x.IsTradeWinner).Select((x) => x.TheoreticalProfit).ToList());
            object TradeIndexWin;
            TradeIndexWin = new List<int>();
            ((List<int>)TradeIndexWin).AddRange(appo.Where((x) => x.IsTradeWinner).Select((x) => x.sessionNumber).ToList());
            object TagsWin;
            TagsWin = new List<TagPerPoints>();
            ((List<TagPerPoints>)TagsWin).AddRange(appo.Where((x) => x.IsTradeWinner).Select((x) => new TagPerPoints(x)).ToList());
            object Efficiency_Loss;
            Efficiency_Loss = new List<double>();
            ((List<double>)Efficiency_Loss).AddRange(appo.Where((x) => !x.IsTradeWinner).Select((x) => x.TheoreticalProfit).ToList());
            object TradeIndexLoss;
            TradeIndexLoss = new List<int>();
            ((List<int>)TradeIndexLoss).AddRange(appo.Where((x) => !x.IsTradeWinner).Select((x) => x.sessionNumber).ToList());
            object TagsLoss;
            TagsLoss = new List<TagPerPoints>();
            ((List<TagPerPoints>)TagsLoss).AddRange(appo.Where((x) => !x.IsTradeWinner).Select((x) => new TagPerPoints(x)).ToList());
            // Value labels appear only when the total trade count is at most 15; for example, 10
            // winners plus 6 losers gives 16, so labels are hidden on both series.
            int TradeToShow = 15;
            var NumerOfWinTradesToShow = ((List<int>)TradeIndexWin).Count;
            var NumerOfLossTradesToShow = ((List<int>)TradeIndexLoss).Count;
            var ShowEfficiency = NumerOfWinTradesToShow + NumerOfLossTradesToShow <= TradeToShow;

            // Suspending point updates batches the binding, tagging and recolouring into one
            // redraw at the matching ResumeUpdates.
            MyUiController.ChartDotnet.Series[0].Points.SuspendUpdates();
            MyUiController.ChartDotnet.Series[0].ChartType = ChartType;
            MyUiController.ChartDotnet.Series[0].BorderWidth = 3;
            MyUiController.ChartDotnet.Series[0].SetCustomProperty("PieLabelStyle", "Disabled");
            // X is the session number and Y the theoretical profit, so binding creates exactly one
            // point per winning trade and the loop below can index TagsWin by point position.
            MyUiController.ChartDotnet.Series[0].Points.DataBindXY((List<int>)TradeIndexWin, (List<double>)Efficiency_Win);
            MyUiController.ChartDotnet.Series[0].IsValueShownAsLabel = ShowEfficiency;
            for (int index = 0, loopTo = MyUiController.ChartDotnet.Series[0].Points.Count - 1; index <= loopTo; index++)
            {
                MyUiController.ChartDotnet.Series[0].Points[index].Tag = ((List<TagPerPoints>)TagsWin)[index];
                // Alpha 200 of 255 leaves the markers slightly see-through where they overlap the
                // rings of series 2.
                MyUiController.ChartDotnet.Series[0].Points[index].Color = Color.FromArgb(200, ColorWin.R, ColorWin.G, ColorWin.B);
            }
            MyUiController.ChartDotnet.Series[0].Name = "Winners";
            MyUiController.ChartDotnet.Series[0].MarkerStyle = MarkerStyle.Circle;
            MyUiController.ChartDotnet.Series[0].MarkerSize = 8;
            MyUiController.ChartDotnet.Series[0].MarkerBorderColor = Color.White;
            MyUiController.ChartDotnet.Series[0].MarkerBorderWidth = 1;
            MyUiController.ChartDotnet.Series[0].Points.ResumeUpdates();

            MyUiController.ChartDotnet.Series[1].Points.SuspendUpdates();
            MyUiController.ChartDotnet.Series[1].ChartType = ChartType;
            MyUiController.ChartDotnet.Series[1].BorderWidth = 3;
            MyUiController.ChartDotnet.Series[1].SetCustomProperty("PieLabelStyle", "Disabled");
            // Losers are bound the same way as winners, so TagsLoss lines up with the points of
            // series 1.
            MyUiController.ChartDotnet.Series[1].Points.DataBindXY((List<int>)TradeIndexLoss, (List<double>)Efficiency_Loss);
            MyUiController.ChartDotnet.Series[1].IsValueShownAsLabel = ShowEfficiency;
            for (int index = 0, loopTo1 = MyUiController.ChartDotnet.Series[1].Points.Count - 1; index <= loopTo1; index++)
            {
                MyUiController.ChartDotnet.Series[1].Points[index].Tag = ((List<TagPerPoints>)TagsLoss)[index];
                MyUiController.ChartDotnet.Series[1].Points[index].Color = Color.FromArgb(200, ColorLoss.R, ColorLoss.G, ColorLoss.B);
            }
            MyUiController.ChartDotnet.Series[1].MarkerStyle = MarkerStyle.Circle;
            MyUiController.ChartDotnet.Series[1].MarkerSize = 8;
            MyUiController.ChartDotnet.Series[1].MarkerBorderColor = Color.White;
            MyUiController.ChartDotnet.Series[1].MarkerBorderWidth = 1;
            MyUiController.ChartDotnet.Series[1].Points.ResumeUpdates();

            object Efficiency_All;
            // These lists cover all trades in the original order, again index-aligned with each
            // other and with the points of series 2.
            Efficiency_All = new List<double>();
            ((List<double>)Efficiency_All).AddRange(appo.Select((x) => x.TheoreticalProfit).ToList());
            object TradeIndexAll;
            TradeIndexAll = new List<int>();
            ((List<int>)TradeIndexAll).AddRange(appo.Select((x) => x.sessionNumber).ToList());
            object TagsAll;
            TagsAll = new List<TagPerPoints>();
            ((List<TagPerPoints>)TagsAll).AddRange(appo.Select((x) => new TagPerPoints(x)).ToList());
            object OpenTrades;
            OpenTrades = new List<bool>();
            ((List<bool>)OpenTrades).AddRange(appo.Select((x) => x.IsOpenTrade).ToList());

            MyUiController.ChartDotnet.Series[2].Points.SuspendUpdates();
            MyUiController.ChartDotnet.Series[2].Points.DataBindXY((List<int>)TradeIndexAll, (List<double>)Efficiency_All);
            // The loop bound comes from the list count rather than from the point count; both are
            // equal because DataBindXY created one point per list entry.
            for (int index = 0, loopTo2 = ((List<int>)TradeIndexAll).Count - 1; index <= loopTo2; index++)
            {
                MyUiController.ChartDotnet.Series[2].Points[index].Tag = ((List<TagPerPoints>)TagsAll)[index];
                // Closed trades become empty points, so only open trades show a ring on this
                // overlay.
                MyUiController.ChartDotnet.Series[2].Points[index].IsEmpty = !((List<bool>)OpenTrades)[index];
                ((List<TagPerPoints>)TagsAll)[index].IsOpenTrade = ((List<bool>)OpenTrades)[index];
            }
            MyUiController.ChartDotnet.Series[2].ChartType = SeriesChartType.Point;
            MyUiController.ChartDotnet.Series[2].MarkerStyle = MarkerStyle.Circle;
            MyUiController.ChartDotnet.Series[2].MarkerColor = Color.Transparent;
            MyUiController.ChartDotnet.Series[2].MarkerBorderColor = Color.Black;
            MyUiController.ChartDotnet.Series[2].MarkerBorderWidth = 2;
            MyUiController.ChartDotnet.Series[2].MarkerSize = 10;
            MyUiController.ChartDotnet.Series[2].Points.ResumeUpdates();

            // Titles[0] and Titles[1] mean the two titles added here only if the collection was
            // empty before this call.
            MyUiController.ChartDotnet.Titles.Add("MainTitle");
            MyUiController.ChartDotnet.Titles[0].Text = "Exit efficiency (" + MyStrategyPerformanceReport.SettingsSymbolName + ")";
            MyUiController.ChartDotnet.Titles[0].Font = new Font("Segoe UI", 12.75f, FontStyle.Bold);
            MyUiController.ChartDotnet.Titles.Add("SubTitle");
            MyUiController.ChartDotnet.Titles[1].Text = "Efficiency per trade";
            MyUiController.ChartDotnet.Legends[0].Title = "Trades";
            MyUiController.ChartDotnet.Palette = ChartColorPalette.SemiTransparent;
            // Inclination 0 keeps any 3D rendering viewed straight on.
            var area3DStyle = MyUiController.ChartDotnet.ChartAreas[0].Area3DStyle;
            area3DStyle.Inclination = 0;
            area3DStyle.LightStyle = LightStyle.Realistic;
            MyUiController.ChartDotnet.ChartAreas[0].AxisX.Title = "Trade nr.";
            MyUiController.ChartDotnet.ChartAreas[0].AxisY.Title = "Efficiency";
            {
                var withBlock2 = MyUiController.ChartDotnet;
                // User cursors with interval 1 let the user select ranges for zooming in steps of
                // one trade on X and one unit on Y.
                withBlock2.ChartAreas[0].CursorX.IsUserEnabled = true;
                withBlock2.ChartAreas[0].CursorY.IsUserEnabled = true;
                withBlock2.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
                withBlock2.ChartAreas[0].CursorX.Interval = 1;
                withBlock2.ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
                withBlock2.ChartAreas[0].CursorY.Interval = 1;
                withBlock2.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                withBlock2.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
                // Average, Max and Min throw on an empty sequence, so the strip line and summary
                // legend items are added only when there is at least one trade.
                if (appo.Count > 0)
                {
                    // The double average becomes a decimal for the strip line, and N0 prints it
                    // rounded with no decimals and with group separators; for example, 1234.56
                    // prints as 1,235 in an English culture.
                    var avr = new decimal(appo.Average(fly => fly.TheoreticalProfit));
                    string AverageTradeValue = "Avg " + avr.ToString("N0");
                    Tools.AddStripLine(MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, withBlock2.ChartAreas[0].AxisY, avr, AverageTradeValue, 8.75f, "Segoe UI");
                    Tools.AddLegendLine(withBlock2.Legends[0].CustomItems);
                    Tools.AddTextLegendItem(withBlock2.Legends[0].CustomItems, "Efficiency", "Gross Profits", AverageTradeValue, true, ContentAlignment.MiddleRight);
                    // Max and Min are taken over every trade, winners and losers alike, the same
                    // set the average uses.
                    var maxt = new decimal(appo.Max(x => x.TheoreticalProfit));
                    Tools.AddTextLegendItem(withBlock2.Legends[0].CustomItems, "Max:", "", "Max " + maxt.ToString("N0"), true, ContentAlignment.MiddleRight);
                    var mint = new decimal(appo.Min((x) => x.TheoreticalProfit));
                    Tools.AddTextLegendItem(withBlock2.Legends[0].CustomItems, "Min:", "", "Min " + mint.ToString("N0"), true, ContentAlignment.MiddleRight);
                }
                // An interval of 0 with VariableCount lets the chart choose how many X labels fit.
                withBlock2.ChartAreas[0].AxisX.Interval = 0;
                withBlock2.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
                // *****Scale/zoom and scroll section" (Begin)*****
                withBlock2.ChartAreas[0].AxisY.Minimum = Double.NaN;
                withBlock2.ChartAreas[0].AxisY.Maximum = Double.NaN;
                // *****Scale/zoom and scroll section" (End)*****
            }

            // The chosen dimension is applied to the chart and then mirrored in the UI switch so
            // the control matches what is drawn.
            SetNumberDimension(GraphDimensions);
            MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);

            // The final styling helpers run after all data is bound, so anything they change
            // applies to the finished series and titles.
            Tools.Chart_Insert_TradeMarkTitle(MyUiController.ChartDotnet, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);
            Tools.ChartDotNet_Dettagli(MyUiController.ChartDotnet);
            Tools.Chart_AddSoftEmphasisColor(MyUiController.ChartDotnet, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);
            // The winner and loser series colours are assigned last, after the styling helpers, so
            // these are the final colours this method gives them.
            MyUiController.ChartDotnet.Series[0].Color = ColorWin;
            MyUiController.ChartDotnet.Series[1].Color = ColorLoss;

            // Update forces the chart to redraw with all the changes made above.
            MyUiController.ChartDotnet.Update();
        }
    }
}
