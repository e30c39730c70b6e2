/*
 * Draws a scatter chart of trades for a backtest report. Each trade's unrealized gain or loss
 * percentage is paired with its maximum adverse excursion percentage, in three series: one for
 * winners, one for losers and one for all trades. Winner and loser data come from the same trade
 * list, filtered the same way, so each value list and tag list lines up index for index with the
 * points bound from it. Each point then gets its tag and a semi-opaque color taken from the report
 * template. After the series are filled, the method sets the titles, axes and cursors, syncs the
 * number-dimension switch, repaints the two main series in the template colors and refreshes the
 * chart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;
using fenviLin.TradingObjects;
using beeUI;
using beeScripts;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
    {
        public void AssegnaGrafico_MaximumAdverseExcursion_Perc(SeriesChartType ChartType, GraphDimensions GraphDimensions)
        {
            var capitaleIniziale = MyStrategyPerformanceReport.SettingsInitialCapital;
            // With zero initial capital the method shows a message and returns before ResetChart,
            // so nothing is cleared and the chart already on screen stays unchanged.
            if (capitaleIniziale == 0)
            {
                global::ႷႷ.ႼႨ.Show<string>(BackTestReportBase_Aggregate.Ⴓ(null, 286992549, 0), 672, 640);
                return;
            }

            // The reset has to come before any series is filled, so that points from a previous
            // chart type are not mixed into this one.
            ResetChart();
            
            var Trades = MyStrategyPerformanceReport._Trades;
            // The chart type is recorded before drawing, so other code that reads CurrentChartType
            // knows this chart is the MAE percentage view.
            CurrentChartType = beeAnalyzer.ChartType.Maximum_Adverse_Excursion_perc;

            // The winner color is used twice: for each winner point (with alpha 200) and, at the
            // end, for the whole first series.
            var color = global::ႷႷ.ႼႨ.GetMyReportGeneralTemplate<fenviLin.CompleteReport>(fk.Ⴅ.MyReportCompleto, 323, 370)._MySingleSignal_Chart_Settings.WinnerSerie_color;

            // The loser color plays the same two roles for the loser points and the second series.
            var color2 = global::ႷႷ.ႼႨ.GetMyReportGeneralTemplate<fenviLin.CompleteReport>(fk.Ⴅ.MyReportCompleto, 909, 956)._MySingleSignal_Chart_Settings.LoserSerie_color;

            var xWinners = new List<double>();
            // Despite its name, this list is passed in the Y-value array of the bind below, while
            // the gain/loss list is passed first as the X values.
            xWinners.AddRange(Trades.Where(t => t.MyTradeType == TradeType.WINNER).Select(t => t.MaximumAdverseExcursion_percentage).ToList());

            var xWinPercent = new List<double>();
            xWinPercent.AddRange(Trades.Where(t => t.MyTradeType == TradeType.WINNER).Select(t => t.UnRealizedGain_LOSS_percentage).ToList());

            var TagListWinners = new List<TagPerPoints>();
            // The tags are built in the same order and with the same filter as the values, so tag
            // i belongs to point i after binding.
            TagListWinners.AddRange(Trades.Where(t => t.MyTradeType == TradeType.WINNER).Select(t => new TagPerPoints(t, ChartType, GraphDimensions)).ToList());

            var xLosers = new List<double>();
            xLosers.AddRange(Trades.Where(t => t.MyTradeType == TradeType.LOSER).Select(t => t.MaximumAdverseExcursion_percentage).ToList());

            var xLostPercent = new List<double>();
            xLostPercent.AddRange(Trades.Where(t => t.MyTradeType == TradeType.LOSER).Select(t => t.UnRealizedGain_LOSS_percentage).ToList());

            var TagListLosers = new List<TagPerPoints>();
            TagListLosers.AddRange(Trades.Where(t => t.MyTradeType == TradeType.LOSER).Select(t => new TagPerPoints(t, ChartType, GraphDimensions)).ToList());

            // Point labels are shown only for small sets: 10 winners plus 5 losers gives 15, so
            // labels are shown, while 16 trades or more turn them off for both series.
            var labelSeriesFlag = xWinners.Count + xLosers.Count <= 15;

            // Updates are suspended while the first series is filled and styled, and resumed after
            // its markers are set, so the whole batch is applied together.
            beeAnalyzer.My.MyApplication.Ⴄ<Series>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'i', 2)[0], 110, 20).SuspendUpdates();
            
            BackTestReport_Summary_Piramiding.ႣႰ<Series>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'Ϛ', 945)[0], ChartType, 532, 592);

            FORM_AggregateChart_GANTT_Settings.SetBorderWidth<DataPointCustomProperties>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'Ϡ', 907)[0], 3, 1020, 985);

            BackTestReport_ChartDotNet_SingleNewMeasure.TagPerPoints.ႨႠ<string, string, DataPointCustomProperties>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'ü', 151)[0], BackTestReport_Summary.ႳႷ(531607804, 1, 9L), MyGridPanel.Ⴍ(true, 146, '¬'), 104, 'K');
            // The bind creates one point per trade in the winner lists, and that one-to-one count
            // is what lets the loop below index TagListWinners by point position.
            BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.DataBindXY<IEnumerable, DataPointCollection>(beeAnalyzer.My.MyApplication.Ⴄ<Series>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'Ŕ', 319)[0], 719, 693), xWinPercent, new IEnumerable[]{xWinners}, 542, 588);
            
            controller.ႣႷႼႣ.SetIsValueShownAsLabel<DataPointCustomProperties>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'ρ', 938)[0], labelSeriesFlag, 674, 'ʚ');

            // With no winners this is -1, so the loop body never runs.
            var LastWinner = beeAnalyzer.My.MyApplication.Ⴄ<Series>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'Ό', 999)[0], 202, 176).Count - 1;

            int ForIterationIntControl;
            for (ForIterationIntControl = 0; ForIterationIntControl <= LastWinner; ForIterationIntControl++)
            {
                beeAnalyzer.My.Resources.Icon_Resource.SetTag<ChartElement, object>(beeAnalyzer.My.MyApplication.Ⴄ<Series>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), '͂', 809)[0], 614, 540)[ForIterationIntControl], TagListWinners[ForIterationIntControl], 542, 'ɿ');

                // The point color is rebuilt from the template color's R, G and B parts, with 200
                // passed as the first argument, so each winner marker is drawn partly see-through.
                BackTestReport_Analysis.SetColor<DataPointCustomProperties>(beeAnalyzer.My.MyApplication.Ⴄ<Series>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'ɨ', 515)[0], 195, 185)[ForIterationIntControl], BackTestReport_OrdersStats.FromArgb(200, BackTestReport_ChartDotNet.TagPerPoints.GetR(ref color, '\'', 32), beeAnalyzer.My.MyComputer.GetG(ref color, 676, 674), global::ႷႷ.ChartSettingsApplier.GetB(ref color, 811, 825), 311, 305), 671, 'ˊ');
            }

            global::ႷႷ.ႼႥ.SetName<Series, string>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), ']', 54)[0], BackTestReport_Summary.ႳႷ(531602322, 0, 5L), 178, '¨');

            BackTestReport_AGGREGATE_GANTT.ႰႠ<DataPointCustomProperties>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'ɏ', 548)[0], MarkerStyle.Circle, 'ȳ', 631);

            beeAnalyzer.My.Resources.AggregateComparisonColumns.ႰႨ<DataPointCustomProperties>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'I', 34)[0], 8, 821, 890);

            RibbonTabDrawingButton.SetMarkerBorderColor<DataPointCustomProperties>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), '̨', 835)[0], BackTestReport_Analysis.ႣႤ('Ϋ', 'ϻ'), 'ɲ', 'Ȓ');

            controller.ႣႷႼႣ.SetMarkerBorderWidth<DataPointCustomProperties>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'Ľ', 342)[0], 1, '\u0344', '̂');

            beeAnalyzer.My.MyApplication.Ⴄ<Series>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'Ƣ', 457)[0], 557, 599).ResumeUpdates();

            // The loser series is looked up by name in the chart's series collection, unlike the
            // winner series, which is taken by index 0.
            var loserSeries = (Series)BackTestReport_Time.ႤႣ<SeriesCollection, string>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'Ʀ', 461), BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 31, 1061742008), 'Ϥ', 925);

            beeAnalyzer.My.MyApplication.Ⴄ<Series>(loserSeries, 460, 438).SuspendUpdates();

            BackTestReport_Summary_Piramiding.ႣႰ<Series>(loserSeries, ChartType, 63, 123);

            FORM_AggregateChart_GANTT_Settings.SetBorderWidth<DataPointCustomProperties>(loserSeries, 3, 846, 875);

            BackTestReport_ChartDotNet_SingleNewMeasure.TagPerPoints.ႨႠ<string, string, DataPointCustomProperties>(loserSeries, BackTestReport_Summary.ႳႷ(531607801, 4, 8L), MyGridPanel.Ⴍ(true, 45, '\u0013'), 866, '́');

            // The same X and Y order as the winner bind is used here: the gain/loss percentage
            // goes first and the MAE list goes in the Y array.
            BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.DataBindXY<IEnumerable, DataPointCollection>(beeAnalyzer.My.MyApplication.Ⴄ<Series>(loserSeries, 423, 477), xLostPercent, new IEnumerable[]{xLosers}, 651, 729);

            controller.ႣႷႼႣ.SetIsValueShownAsLabel<DataPointCustomProperties>(loserSeries, labelSeriesFlag, 977, 'ϩ');

            // Count minus one is the last valid point index; with no losers the loop is skipped.
            var LastLoser = beeAnalyzer.My.MyApplication.Ⴄ<Series>(loserSeries, 14, 116).Count - 1;

            for (ForIterationIntControl = 0; ForIterationIntControl <= LastLoser; ForIterationIntControl++)
            {
                beeAnalyzer.My.Resources.Icon_Resource.SetTag<ChartElement, object>(beeAnalyzer.My.MyApplication.Ⴄ<Series>(loserSeries, 183, 205)[ForIterationIntControl], TagListLosers[ForIterationIntControl], 509, 'Ɯ');

                // Loser points get the loser color at the same alpha of 200 as the winners.
                BackTestReport_Analysis.SetColor<DataPointCustomProperties>(beeAnalyzer.My.MyApplication.Ⴄ<Series>(loserSeries, 248, 130)[ForIterationIntControl], BackTestReport_OrdersStats.FromArgb(200, BackTestReport_ChartDotNet.TagPerPoints.GetR(ref color2, 'ͩ', 878), beeAnalyzer.My.MyComputer.GetG(ref color2, 770, 772), global::ႷႷ.ChartSettingsApplier.GetB(ref color2, 1011, 993), 367, 361), 119, '"');
            }

            BackTestReport_AGGREGATE_GANTT.ႰႠ<DataPointCustomProperties>(loserSeries, MarkerStyle.Circle, '\u0099', 221);

            beeAnalyzer.My.Resources.AggregateComparisonColumns.ႰႨ<DataPointCustomProperties>(loserSeries, 8, 164, 235);

            RibbonTabDrawingButton.SetMarkerBorderColor<DataPointCustomProperties>(loserSeries, BackTestReport_Analysis.ႣႤ('ϲ', '\u03A2'), 'ϯ', 'Ώ');

            controller.ႣႷႼႣ.SetMarkerBorderWidth<DataPointCustomProperties>(loserSeries, 1, 'ʈ', 'ˎ');

            beeAnalyzer.My.MyApplication.Ⴄ<Series>(loserSeries, 430, 468).ResumeUpdates();
            
            // The all-trades lists take every trade with no type filter, in list order, so they
            // stay aligned with TagListTradesX and selOpenTradesX.
            var yAllTrades = new List<double>();
            yAllTrades.AddRange(Trades.Select(t => t.MaximumAdverseExcursion_percentage).ToList());

            var xAllTrades = new List<double>();
            xAllTrades.AddRange(Trades.Select(t => t.UnRealizedGain_LOSS_percentage).ToList());

            var TagListTradesX = new List<TagPerPoints>();
            TagListTradesX.AddRange(Trades.Select(t => new TagPerPoints(t, ChartType, GraphDimensions)).ToList());

            var selOpenTradesX = new List<bool>();
            selOpenTradesX.AddRange(Trades.Select(x => x.IsOpenTrade).ToList());

            var allTradesSeries = (Series)BackTestReport_Time.ႤႣ<SeriesCollection, string>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.GetSeries<Chart>(ႨႼ(), 'ŷ', 284), BackTestReport_Summary.ႳႳ(3, 1568499490, typeof(_Mese)), '͂', 827);

            beeAnalyzer.My.MyApplication.Ⴄ<Series>(allTradesSeries, 673, 731).SuspendUpdates();

            BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.DataBindXY<IEnumerable, DataPointCollection>(beeAnalyzer.My.MyApplication.Ⴄ<Series>(allTradesSeries, 981, 943), xAllTrades, new IEnumerable[]{yAllTrades}, 39, 117);

            // The loop bound comes from xAllTrades rather than from the series, which matches only
            // because the series was just bound from that same list.
            var LastTradeX = xAllTrades.Count - 1;

            for (ForIterationIntControl = 0; ForIterationIntControl <= LastTradeX; ForIterationIntControl++)
            {
                beeAnalyzer.My.Resources.Icon_Resource.SetTag<ChartElement, object>(beeAnalyzer.My.MyApplication.Ⴄ<Series>(allTradesSeries, 747, 657)[ForIterationIntControl], TagListTradesX[ForIterationIntControl], 363, 'Ċ');

                // The flag passed here is true for every closed trade and false for each open one,
                // so in this series only open trades are left non-empty.
                BackTestReport_AGGREGATE_GANTT.TagPerPoints.SetIsEmpty<DataPoint>(beeAnalyzer.My.MyApplication.Ⴄ<Series>(allTradesSeries, 293, 351)[ForIterationIntControl], !selOpenTradesX[ForIterationIntControl], 1001, 'τ');

                // The tag carries the open-trade flag, so whatever later reads a point's tag can
                // tell open trades apart.
                TagListTradesX[ForIterationIntControl].IsOpenTrade = selOpenTradesX[ForIterationIntControl];
            }

            // This series is always drawn as points, whatever ChartType was passed in, while the
            // winner and loser series received ChartType.
            BackTestReport_Summary_Piramiding.ႣႰ<Series>(allTradesSeries, SeriesChartType.Point, 81, 21);

            BackTestReport_AGGREGATE_GANTT.ႰႠ<DataPointCustomProperties>(allTradesSeries, MarkerStyle.Circle, 'Ȣ', 614);

            BackTestReport_Daily.ႷႣ<DataPointCustomProperties>(allTradesSeries, beeAnalyzer.My.Resources.AggregateComparisonColumns.Ⴄ('̂', 803), 'Ϡ', 'Ϩ');

            RibbonTabDrawingButton.SetMarkerBorderColor<DataPointCustomProperties>(allTradesSeries, BackTestReport_Analysis.ႣႤ('ͪ', '̹'), '̦', '͆');

            // The all-trades markers get a border width of 2, while the winner and loser markers
            // use 1.
            controller.ႣႷႼႣ.SetMarkerBorderWidth<DataPointCustomProperties>(allTradesSeries, 2, 'Ƕ', 'ư');

            beeAnalyzer.My.Resources.AggregateComparisonColumns.ႰႨ<DataPointCustomProperties>(allTradesSeries, 10, 141, 194);

            beeAnalyzer.My.MyApplication.Ⴄ<Series>(allTradesSeries, 465, 427).ResumeUpdates();

            FORM_AggregateChart_CHARTS_Settings.Add<TitleCollection, string>(BackTestReport_AGGREGATE_SingleNewMeasure.GetTitles<Chart>(ႨႼ(), 190, 'Ú'), BackTestReportBase_Aggregate.Ⴓ(null, 286985293, 1), 480, 'ư');

            // The first title is built as a fixed prefix, then the strategy's symbol name, then a
            // fixed suffix.
            BackTestReport_AGGREGATE_SingleNewMeasure.GetTitles<Chart>(ႨႼ(), 426, 'ǎ')[0].Text = BackTestReport_Summary.ႳႷ(531602411, 8, 11L) + MyStrategyPerformanceReport.SettingsSymbolName + BackTestReport_Summary.ႳႳ(2, 1568490182, typeof(beeAnalyzer.My.Resources.Icon_Resource));

            ႨႼ().Titles[0].Font = new Font(BackTestReport_Summary.ႳႷ(531608186, 8, 8L), 12.75f, FontStyle.Bold);

            ႨႼ().Titles.Add(BackTestReport_AGGREGATE_Weekly.ႣႣ(3, null, 6, 1061735883));

            // Titles are addressed by position, so this assumes the collection held no titles
            // before the first Add, which leaves the new title at index 1.
            ႨႼ().Titles[1].Text = BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 2, 1061735881);

            ႨႼ().Legends[0].Title = BackTestReport_Summary.ႳႳ(1, 1568499359, typeof(beeAnalyzer.My.Resources.AggregateComparisonColumns));

            // SemiTransparent only sets colors for series that are not given one explicitly; the
            // first two series get explicit colors at the end.
            ႨႼ().Palette = ChartColorPalette.SemiTransparent;

            ChartArea3DStyle Area3DStyle = ႨႼ().ChartAreas[0].Area3DStyle;

            // A perspective of 0 keeps any 3D rendering flat, so distances between points are not
            // distorted.
            Area3DStyle.Perspective = 0;
            Area3DStyle.LightStyle = LightStyle.Realistic;

            // This fixed interval is later replaced by 0 with VariableCount mode, which leaves the
            // X interval to the chart's automatic spacing.
            ႨႼ().ChartAreas[0].AxisX.Interval = 1.0;

            ႨႼ().ChartAreas[0].AxisX.Title = BackTestReport_Summary.ႳႳ(1, 1568499339, typeof(BackTestReport_Analysis));
            ႨႼ().ChartAreas[0].AxisY.Title = Informative.Ⴈ(3, 1284040338, null);

            ႨႼ().ChartAreas[0].CursorX.IsUserEnabled = true;
            ႨႼ().ChartAreas[0].CursorY.IsUserEnabled = true;

            ႨႼ().ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
            // A cursor step of 0.000001 lets the cursor and selection move almost continuously,
            // instead of snapping to whole units on percentage axes.
            ႨႼ().ChartAreas[0].CursorX.Interval = 1e-06;
            ႨႼ().ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
            ႨႼ().ChartAreas[0].CursorY.Interval = 1e-06;

            ႨႼ().ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            ႨႼ().ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

            ႨႼ().ChartAreas[0].AxisX.Interval = 0;
            ႨႼ().ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;

            // The X minimum and both Y limits are NaN, which lets the chart fit the ranges to
            // the data.
            ႨႼ().ChartAreas[0].AxisX.Minimum = double.NaN;
            ႨႼ().ChartAreas[0].AxisY.Minimum = double.NaN;
            ႨႼ().ChartAreas[0].AxisY.Maximum = double.NaN;

            // The same GraphDimensions value goes to the chart and to the UI switch, so the
            // control state matches the number format that is drawn.
            SetNumberDimension(GraphDimensions);
            MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);

            // The trademark title uses the template's text color and the strategy's symbol name.
            Tools.Chart_Insert_TradeMarkTitle(ႨႼ(), fk.Ⴅ.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);

            Tools.ႨႤ(ႨႼ());
            Tools.Ⴓ(ႨႼ(), fk.Ⴅ.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);
            
            // Series 0 is the series the winner block reached through index 0; giving index 1 the
            // loser color assumes the loser series sits second in the collection.
            ႨႼ().Series[0].Color = color;
            ႨႼ().Series[1].Color = color2;

            // The chart is refreshed once at the end, after all series and area settings are in
            // place.
            ႨႼ().Update();
        }
    }
}
