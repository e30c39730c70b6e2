/*
 * Builds a Maximum Favorable Excursion percentage chart from the strategy report's trades on the
 * shared Chart control. One query pass per series splits the trades into winners and losers, and
 * each is bound to its own series. An overlay series is then added that shows only open trades.
 * Every plotted point carries a TagPerPoints object built from its trade. Titles, axes, cursors,
 * the number-dimension switch and the template's grid and colour settings are applied last.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin.TradingObjects;
using Microsoft.VisualBasic;

namespace beeAnalyzer
{
	public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
	{
#region " Core "
        public  void AssegnaGrafico_MaximumFavorableExcursion_Perc(SeriesChartType ChartType, GraphDimensions GraphDimensions)
        {


            var settings = new
            {
                SettingsInitialCapital = MyStrategyPerformanceReport.SettingsInitialCapital
            };

            // A zero initial capital ends the method after a message box, before ResetChart runs,
            // so the chart shown before the call is left untouched.
            if (settings.SettingsInitialCapital == 0.0)
            {
                Interaction.MsgBox("There are no open trades to analyze. Please modify the filter values.");
                return;
            }

            ResetChart();
            var trades = MyStrategyPerformanceReport._Trades;
            // Records which chart is on screen so other members of this partial class can tell
            // which chart is active.
            CurrentChartType = beeAnalyzer.ChartType.Maximum_Favorable_Excursion_perc;
            var WinnersDrawingColor = MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.WinnerSerie_color;
            var LosersDrawingColor = MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.LoserSerie_color;
            var WinnerMaximumFavorable_Excursion_Points_Perc = new List<double>();
            // The Y value is MFE points divided by BaseTickValue and multiplied by 100; for
            // example, 12 points on a tick value of 4 give 300. Trades on the GER30.cash symbol
            // are first scaled by the fixed factor.
            WinnerMaximumFavorable_Excursion_Points_Perc.AddRange(((List<Trade>) trades).Where(trade =>
            {
                var TradesIsWinner = trade.TradesIsWinner;
                return TradesIsWinner.Value;
            }).Select(trade => (trade.Symbol == "GER30.cash" ? 0.005865102639296188 * trade.MaximumFavorable_Excursion_Points : trade.MaximumFavorable_Excursion_Points) / (double)trade.BaseTickValue * 100.0).ToList());
            // The X values for winners come from WinnerPoints, taken in the same filtered order as
            // the percentages above, so the two lists pair up index by index.
            var PointOfWinners = new List<double>();
            PointOfWinners.AddRange(((List<Trade>) trades).Where(trade =>
            {
                var TradesIsWinner = trade.TradesIsWinner;
                return TradesIsWinner.Value;
            }).Select(trade => trade.WinnerPoints).ToList());
            // Tags are built with the same filter and order as the X/Y lists, so tag i belongs to
            // bound point i in the loop further down.
            var TagPerWinnerPoints = new List<TagPerPoints>();
            TagPerWinnerPoints.AddRange(((List<Trade>) trades).Where(trade =>
            {
                var TradesIsWinner = trade.TradesIsWinner;
                return TradesIsWinner.Value;
            }).Select(trade => new TagPerPoints(trade)).ToList());
            // The loser lists repeat the winner construction but filter on TradesIsLoser and take
            // X from LoserPoints.
            var LosersMaximumFavorable_Excursion_Points_Perc = new List<double>();
            LosersMaximumFavorable_Excursion_Points_Perc.AddRange(((List<Trade>) trades).Where(trade =>
            {
                var TradesIsLoser = trade.TradesIsLoser;
                return TradesIsLoser.Value;
            }).Select(trade => (trade.Symbol == "GER30.cash" ? 0.005865102639296188 * trade.MaximumFavorable_Excursion_Points : trade.MaximumFavorable_Excursion_Points) / (double)trade.BaseTickValue * 100.0).ToList());
            var PointOfLosers = new List<double>();
            PointOfLosers.AddRange(((List<Trade>) trades).Where(trade =>
            {
                var TradesIsLoser = trade.TradesIsLoser;
                return TradesIsLoser.Value;
            }).Select(trade => trade.LoserPoints).ToList());
            var TagPerLoserPoints = new List<TagPerPoints>();
            TagPerLoserPoints.AddRange(((List<Trade>) trades).Where(trade =>
            {
                var TradesIsLoser = trade.TradesIsLoser;
                return TradesIsLoser.Value;
            }).Select(trade => new TagPerPoints(trade)).ToList());
            int LimiteDimensioneTitoliInX = 15;
            // Value labels are shown only when winners and losers together number 15 or fewer; for
            // example, 10 winners and 4 losers give 14, so labels appear, while 20 trades hide
            // them.
            bool NecessitaRuotareTestoInAsseX = WinnerMaximumFavorable_Excursion_Points_Perc.Count + LosersMaximumFavorable_Excursion_Points_Perc.Count <= LimiteDimensioneTitoliInX;

            // Series[0] is reused rather than added, so the chart must already hold at least one
            // series at this point.
            Series charSeries_Winners = Chart.Series[0];
            // Updates are suspended while points are bound and styled and resumed at the end, so
            // the chart redraws once per series.
            charSeries_Winners.Points.SuspendUpdates();
            charSeries_Winners.ChartType = ChartType;
            charSeries_Winners.BorderWidth = 3;
            charSeries_Winners["IsXAxisQuantitative"] = "True";
            // DataBindXY takes X from the first list and Y from the second.
            charSeries_Winners.Points.DataBindXY(PointOfWinners, WinnerMaximumFavorable_Excursion_Points_Perc);
            charSeries_Winners.IsValueShownAsLabel = NecessitaRuotareTestoInAsseX;
            // With no winners the count is -1 and the colouring loop does not run.
            int WinnerCount = charSeries_Winners.Points.Count - 1;
            for (int index = 0, loopTo = WinnerCount; index <= loopTo; index++)
            {
                charSeries_Winners.Points[index].Tag = TagPerWinnerPoints[index];
                // Alpha 200 makes each point slightly translucent while keeping the template's
                // winner RGB.
                charSeries_Winners.Points[index].Color = Color.FromArgb(200, WinnersDrawingColor.R, WinnersDrawingColor.G, WinnersDrawingColor.B);
            }

            charSeries_Winners.Name = "WinnerAdvPercData";
            charSeries_Winners.MarkerStyle = MarkerStyle.Circle;
            charSeries_Winners.MarkerSize = 8;
            charSeries_Winners.ToolTip = "Running Winning Trade Performance #INDEX, % Gained: #VAL \n (In #SERIESNAME, you can see the marks of the Trades)";
            charSeries_Winners.MarkerBorderWidth = 1;
            charSeries_Winners.Points.ResumeUpdates();

            // The series name given here is the one shown in the legend and substituted for
            // #SERIESNAME in the tooltip.
            Series charSeries_Losers = Chart.Series.Add("LoserAdvPercData");
            charSeries_Losers.Points.SuspendUpdates();
            charSeries_Losers.ChartType = ChartType;
            charSeries_Losers.BorderWidth = 3;
            charSeries_Losers["IsXAxisQuantitative"] = "True";
            charSeries_Losers.Points.DataBindXY(PointOfLosers, LosersMaximumFavorable_Excursion_Points_Perc);
            charSeries_Losers.IsValueShownAsLabel = NecessitaRuotareTestoInAsseX;
            int LoserCount = charSeries_Losers.Points.Count - 1;
            for (int index = 0, loopTo1 = LoserCount; index <= loopTo1; index++)
            {
                charSeries_Losers.Points[index].Tag = TagPerLoserPoints[index];
                charSeries_Losers.Points[index].Color = Color.FromArgb(200, LosersDrawingColor.R, LosersDrawingColor.G, LosersDrawingColor.B);
            }

            charSeries_Losers.MarkerStyle = MarkerStyle.Circle;
            charSeries_Losers.MarkerSize = 8;
            charSeries_Losers.ToolTip = "Running Losing Trade Performance #INDEX, % Loss: #VAL \n (In #SERIESNAME, you can see the marks of the Trades)";
            charSeries_Losers.MarkerBorderWidth = 1;
            charSeries_Losers.Points.ResumeUpdates();

            var AllTradesMaximumFavorable_Excursion_Points_Perc = new List<double>();
            // This series covers every trade and selects the GER30.cash scaling on Sottostante
            // instead of Symbol.
            AllTradesMaximumFavorable_Excursion_Points_Perc.AddRange(((List<Trade>) trades).Select(trade => (trade.Sottostante == "GER30.cash" ? 0.005865102639296188 * trade.MaximumFavorable_Excursion_Points : trade.MaximumFavorable_Excursion_Points) / (double)trade.BaseTickValue * 100.0).ToList());
            var PointOfAllTrades = new List<double>();
            // X is WinnerPoints for winners and LoserPoints otherwise, so each overlay point sits
            // on the same X as its trade's point in the two series above.
            PointOfAllTrades.AddRange(((List<Trade>) trades).Select(trade => trade.TradesIsWinner.Value ? trade.WinnerPoints : trade.LoserPoints).ToList());
            var TagPerAllTradesPoints = new List<TagPerPoints>();
            TagPerAllTradesPoints.AddRange(((List<Trade>) trades).Select(trade => new TagPerPoints(trade)).ToList());
            var OpenTradesFlags = new List<bool>();
            OpenTradesFlags.AddRange(((List<Trade>) trades).Select(trade => trade.IsOpenTrade).ToList());
            Series charSeries_AllTrades = Chart.Series.Add("AllTradesPercData");
            charSeries_AllTrades.Points.SuspendUpdates();
            charSeries_AllTrades.Points.DataBindXY(PointOfAllTrades, AllTradesMaximumFavorable_Excursion_Points_Perc);
            int AllTradesCount = PointOfAllTrades.Count - 1;
            // Points of closed trades are marked empty, so the overlay draws markers only for open
            // trades. Each tag also records whether its trade is open.
            for (int index = 0; index <= AllTradesCount; index++)
            {
                charSeries_AllTrades.Points[index].IsEmpty = !OpenTradesFlags[index];
                TagPerAllTradesPoints[index].IsOpenTrade = OpenTradesFlags[index];
            }

            charSeries_AllTrades.ChartType = SeriesChartType.Point;
            charSeries_AllTrades.MarkerStyle = MarkerStyle.Circle;
            charSeries_AllTrades.LegendText = "All Trades";
            charSeries_AllTrades.ToolTip = "Trade #INDEX, % Gained: #VAL";
            charSeries_AllTrades.MarkerBorderWidth = 2;
            charSeries_AllTrades.MarkerSize = 10;
            charSeries_AllTrades.Points.ResumeUpdates();

            Chart.Titles.Add("Maximum Favorable Excursion %");
            // Titles are read back by index 0 and 1, which relies on the title collection being
            // empty before these two Add calls.
            Chart.Titles[0].Text = "Maximum Favorable Excursion % (" + MyStrategyPerformanceReport.SettingsSymbolName + ")";
            Chart.Titles[0].Font = new Font(FontFamily.GenericMonospace.Name, 12.75f, FontStyle.Bold);
            Chart.Titles.Add("Winning & Losing Trades");
            Chart.Titles[1].Text = "Winning & Losing Trades";
            Chart.Legends[0].Title = "Trades";
            // The semi-transparent palette colours series that have no explicit colour, such as
            // the All Trades overlay.
            Chart.Palette = ChartColorPalette.SemiTransparent;
            var area3DStyle = Chart.ChartAreas[0].Area3DStyle;
            area3DStyle.Perspective = 0;
            area3DStyle.LightStyle = LightStyle.Realistic;
            // A later assignment sets the interval to 0 with VariableCount, and that later value
            // is the one in effect.
            Chart.ChartAreas[0].AxisX.Interval = 1.0;
            Chart.ChartAreas[0].AxisX.Title = "Maximum Adverse Excursion % (MAE%) of Trade Size";
            Chart.ChartAreas[0].AxisY.Title = "Occurences of Running Winning Profits getting the Size %(MFE%)";
            Chart.ChartAreas[0].CursorX.IsUserEnabled = true;
            Chart.ChartAreas[0].CursorY.IsUserEnabled = true;
            Chart.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
            // A very small cursor interval lets the cursors and selections move almost
            // continuously instead of snapping to whole units.
            Chart.ChartAreas[0].CursorX.Interval = 0.000001d;
            Chart.ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
            Chart.ChartAreas[0].CursorY.Interval = 0.000001d;
            Chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            Chart.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
            Chart.ChartAreas[0].AxisX.Interval = 0.0;
            Chart.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            Chart.ChartAreas[0].AxisX.Minimum = 0.0;
            // NaN limits leave the Y range to automatic scaling, while X is pinned to start at 0.
            Chart.ChartAreas[0].AxisY.Minimum = double.NaN;
            Chart.ChartAreas[0].AxisY.Maximum = double.NaN;
            // The requested dimension is applied to the chart, and the UI switch is then set to
            // match it.
            SetNumberDimension(GraphDimensions);
            MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);
            Tools.Chart_Insert_TradeMarkTitle(Chart, MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);
            Tools.Chart_Manage_GraphBackground_ForXYChart(Chart);
            Tools.FormatThis_Chart_With_MyGridSettings(Chart, MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);
            // Series colours are set after template formatting so the legend entries use the
            // configured winner and loser colours; points keep the translucent colours given in
            // the loops.
            Chart.Series[0].Color = WinnersDrawingColor;
            Chart.Series[1].Color = LosersDrawingColor;
            Chart.Update();
        }
#endregion
    }
}
