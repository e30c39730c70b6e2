/*
 * Draws a per-signal chart of trade values from MyStrategyPerformanceReport._Trades as three
 * series on the same axes: winners, losers, and markers for open trades only. Every series is
 * filled from parallel lists built by queries over the trade list in its original order, so index
 * i in each list refers to the same trade. On top of the points it adds mean, max, min and
 * standard-deviation legend rows, an average strip line, and a shaded band one standard deviation
 * either side of the mean. That band's legend row carries a check image and a TagPerLegendChart
 * tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

using System.Windows.Forms;
using beeAnalyzer.My;
using Microsoft.VisualBasic;
using fenviLin;
using fenviLin.TradingObjects;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet
    {
        /// <summary>
        /// ChartType applies to the winner and loser series only; the open-trade series is always
        /// drawn as points. GraphDimensions is passed both to the chart and to the UI switch state.
        /// </summary>
        public void AssegnaGrafico_DrawDown(SeriesChartType ChartType, GraphDimensions GraphDimensions)
        {
            // REPORT PER UN SIGNAL
            ResetChart();
            // The direct cast requires _Trades to be a List<Trade> at runtime; any other type
            // throws InvalidCastException.
            List<Trade> l_TradesListInSample = (List<Trade>)MyStrategyPerformanceReport._Trades;
            // Records which chart is showing, so the chart kind can be read back after this method
            // has run.
            CurrentChartType = beeAnalyzer.ChartType.DrawDown;

            // MY SETTINGS TAKE INFORMATION FROM SETTING WORKSPACE
            System.Drawing.Color PositiveTradesColor = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.WinnerSerie_color;
            // Winner and loser colors come from the single-signal chart settings, and the text
            // color is read the same way further down.
            System.Drawing.Color NegativeTradesColor = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.LoserSerie_color;

            // Trades with Profit > 0 count as winners and all others, including break-even trades
            // with Profit of 0, as losers. The three queries use the same filter and order, so
            // values, trade numbers and tags stay aligned by index.
            List<double> v_winningtrades = new List<double>((from k in l_TradesListInSample where (k.Profit > 0) select k.Value).ToList());
            List<int> l_listProgressiveWinners = new List<int>((from k in l_TradesListInSample where (k.Profit > 0) select k.TradeNum).ToList());
            List<TagPerPoints> l_TagWinningTrades = new List<TagPerPoints>((from k in l_TradesListInSample where (k.Profit > 0) select CreateTagPerPoints(k)).ToList());

            List<double> v_NegativeOrders = new List<double>((from k in l_TradesListInSample where (k.Profit <= 0) select k.Value).ToList());
            List<int> v_NegativeOrdersListOfProgressives = new List<int>((from k in l_TradesListInSample where (k.Profit <= 0) select k.TradeNum).ToList());
            List<TagPerPoints> l_TagLoosingTrades = new List<TagPerPoints>((from k in l_TradesListInSample where (k.Profit <= 0) select CreateTagPerPoints(k)).ToList());

            // Point labels are shown only for small sets: 10 winners plus 5 losers is 15 and gets
            // labels, while 16 trades do not.
            bool l_SingleSignal_AreChartsSymmetric = v_winningtrades.Count + v_NegativeOrders.Count <= 15;

            // Suspending updates batches the binding and per-point edits below into one redraw
            // when updates resume.
            CH().Series[0].Points.SuspendUpdates();
            CH().Series[0].ChartType = ChartType;
            CH().Series[0].BorderWidth = 3;
            CH().Series[0][BackTestReport_Summary.ႳႷ(531607802, 7, 11L)] = MyGridPanel.Ⴍ(true, 447, 'Ɓ');
            // X is the trade number and Y is the trade Value, so points sit at their trade's
            // position on the X axis.
            CH().Series[0].Points.DataBindXY(l_listProgressiveWinners, v_winningtrades);
            CH().Series[0].IsValueShownAsLabel = l_SingleSignal_AreChartsSymmetric;
            CH().Series[0].Color = Color.FromArgb(200, PositiveTradesColor.R, PositiveTradesColor.G, PositiveTradesColor.B);

            // Binding makes one point per element, so this count equals the number of winning tags
            // and the loop can index l_TagWinningTrades directly.
            int lastIndex = CH().Series[0].Points.Count - 1;
            for (int i = 0; i <= lastIndex; i++)
            {
                // Aggiunta indirizzamenti Tag a lista
                CH().Series[0].Points[i].Tag = l_TagWinningTrades[i];
                // Each point gets a color with alpha 200, which keeps the original RGB but makes
                // it partly transparent.
                CH().Series[0].Points[i].Color = Color.FromArgb(200, PositiveTradesColor.R, PositiveTradesColor.G, PositiveTradesColor.B);
            }

            CH().Series[0].Name = BackTestReport_Summary.ႳႳ(7, 1568499427, typeof(BackTestReport_AGGREGATE_Comparision.t));
            CH().Series[0].Points.ResumeUpdates();
            CH().Series[0].MarkerStyle = MarkerStyle.Circle;
            CH().Series[0].MarkerSize = 8;
            CH().Series[0].MarkerBorderColor = BackTestReport_Analysis.ႣႤ('Υ', 'ϵ');
            CH().Series[0].MarkerBorderWidth = 1;

            // The loser series is appended to the chart and set up the same way as the winner
            // series, from its own aligned lists.
            Series l_LosersSeries = CH().Series.Add(global::ႷႷ.ႼႠ.Ⴀ(1376374491, 0, typeof(global::ႷႷ.ႠႷႨ)));
            l_LosersSeries.Points.SuspendUpdates();
            l_LosersSeries.ChartType = ChartType;
            l_LosersSeries.BorderWidth = 3;
            l_LosersSeries[BackTestReport_Summary.ႳႷ(531607805, 0, 8L)] = MyGridPanel.Ⴍ(true, 911, 'α');
            l_LosersSeries.Points.DataBindXY(v_NegativeOrdersListOfProgressives, v_NegativeOrders);
            l_LosersSeries.IsValueShownAsLabel = l_SingleSignal_AreChartsSymmetric;
            l_LosersSeries.Points.ResumeUpdates();
            l_LosersSeries.Color = Color.FromArgb(200, PositiveTradesColor.R, PositiveTradesColor.G, PositiveTradesColor.B);

            int lastLoserIndex = l_LosersSeries.Points.Count - 1;
            for (int i = 0; i <= lastLoserIndex; i++)
            {
                // Tags are looked up by point index, which works only because the loser values,
                // trade numbers and tags came from identical queries.
                l_LosersSeries.Points[i].Tag = l_TagLoosingTrades[i];
                // Loser points take the negative color, set point by point.
                l_LosersSeries.Points[i].Color = Color.FromArgb(200, NegativeTradesColor.R, NegativeTradesColor.G, NegativeTradesColor.B);
            }

            CH().Series[0].Points.ResumeUpdates();
            l_LosersSeries.MarkerStyle = MarkerStyle.Circle;
            l_LosersSeries.MarkerSize = 8;
            l_LosersSeries.MarkerBorderColor = BackTestReport_Analysis.ႣႤ('ˏ', 'ʟ');
            l_LosersSeries.MarkerBorderWidth = 1;
            l_LosersSeries.Points.ResumeUpdates();

            // These four lists cover every trade in the same order, so point i in the open-trade
            // series, its tag and its open flag all describe the same trade.
            List<double> l_AllTradesValues = new List<double>((from k in l_TradesListInSample select k.Value).ToList());
            List<int> l_AllTradesProgressives = new List<int>((from k in l_TradesListInSample select k.TradeNum).ToList());
            List<TagPerPoints> l_TagAllTrades = new List<TagPerPoints>((from k in l_TradesListInSample select CreateTagPerPoints(k)).ToList());
            List<bool> l_OpenTradesFlags = new List<bool>((from k in l_TradesListInSample select k.IsOpenTrade).ToList());

            Series l_OpenTradesSeries = CH().Series.Add(BackTestReport_Summary.ႳႳ(7, 1568499494, typeof(controller.ႣႷႼႷ)));
            l_OpenTradesSeries.Points.SuspendUpdates();
            l_OpenTradesSeries.Points.DataBindXY(l_AllTradesProgressives, l_AllTradesValues);

            int lastTradeIndex = l_AllTradesProgressives.Count - 1;
            for (int i = 0; i <= lastTradeIndex; i++)
            {
                l_OpenTradesSeries.Points[i].Tag = l_TagAllTrades[i];
                // Closed trades become empty points and draw nothing, so only open trades get a
                // marker. The flag is also copied onto the tag, so the point's tag says whether
                // the trade is open.
                l_OpenTradesSeries.Points[i].IsEmpty = !l_OpenTradesFlags[i];
                l_TagAllTrades[i].IsOpenTrade = l_OpenTradesFlags[i];
            }

            // A point chart draws these as separate markers; the larger size of 10 makes them
            // stand out over the winner and loser markers, which have size 8.
            l_OpenTradesSeries.ChartType = SeriesChartType.Point;
            l_OpenTradesSeries.MarkerStyle = MarkerStyle.Circle;
            l_OpenTradesSeries.MarkerColor = beeAnalyzer.My.Resources.AggregateComparisonColumns.Ⴄ('Ǩ', 457);
            l_OpenTradesSeries.MarkerBorderColor = BackTestReport_Analysis.ႣႤ('r', '!');
            l_OpenTradesSeries.MarkerBorderWidth = 2;
            l_OpenTradesSeries.MarkerSize = 10;
            l_OpenTradesSeries.Points.ResumeUpdates();

            CH().Titles.Add(BackTestReportBase_Aggregate.Ⴓ(null, 286985293, 1));
            // The main title's text is built around the report's symbol name.
            CH().Titles[0].Text = string.Concat(BackTestresult_Example.Ⴀ(1975275696, 3, 0, 3), MyStrategyPerformanceReport.SettingsSymbolName, BackTestReport_Summary.ႳႳ(5, 1568490177, typeof(BackTestReport_Analysis)));
            CH().Titles[0].Font = new Font(BackTestReport_Summary.ႳႷ(531608179, 1, 1L), 12.75f, FontStyle.Bold);
            CH().Titles.Add(BackTestReport_AGGREGATE_Weekly.ႣႣ(8, null, 10, 1061735872));
            CH().Titles[1].Text = BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 2, 1061735885);
            CH().Legends[0].Title = BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 2, 1061739694);

            CH().Palette = ChartColorPalette.SemiTransparent;
            ChartArea3DStyle l_Area3DStyle = CH().ChartAreas[0].Area3DStyle;
            l_Area3DStyle.Inclination = 0;
            l_Area3DStyle.LightStyle = LightStyle.Realistic;

            // An interval of 1 steps the X axis one trade number at a time while the chart is
            // being set up; this is reset to automatic further down.
            CH().ChartAreas[0].AxisX.Interval = 1d;
            CH().ChartAreas[0].AxisX.Title = BackTestReport_Summary.ႳႷ(531600474, 6, 11L);
            CH().ChartAreas[0].AxisY.Title = BackTestReport_AGGREGATE_Weekly.ႣႣ(3, null, 2, 1061739692);

            // Users can move the cursor on both axes and drag to select ranges, in steps of 1.
            CH().ChartAreas[0].CursorX.IsUserEnabled = true;
            CH().ChartAreas[0].CursorY.IsUserEnabled = true;
            CH().ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
            CH().ChartAreas[0].CursorX.Interval = 1d;
            CH().ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
            CH().ChartAreas[0].CursorY.Interval = 1d;
            CH().ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            CH().ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

            // Winners plus losers hold the same values as all trades, only in a different order,
            // so the statistics below cover every trade.
            List<double> l_AllValues = new List<double>();
            l_AllValues.AddRange(v_winningtrades);
            l_AllValues.AddRange(v_NegativeOrders);
            double l_Mean = 0d;
            // l_Mean is passed by ref, and its value after the call places the one-sigma band
            // below.
            double l_StandardDeviation = TagPerLegendChart.StandardDeviation(l_AllValues.ToArray(), ref l_Mean);

            System.Drawing.Color l_TextColor = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color;

            // Average, Max and Min throw InvalidOperationException on an empty list, so the
            // average line and the summary legend rows are added only when there is at least one
            // trade.
            if (l_TradesListInSample.Count > 0)
            {
                // new decimal(double) throws OverflowException if a Value is NaN, infinite or out
                // of decimal range.
                decimal l_Average = new decimal(l_TradesListInSample.Average(k => k.Value));
                // The same average text is used for the strip-line label and for the legend row
                // below.
                string l_AverageText = string.Concat(global::ႷႷ.ႼႠ.Ⴀ(1376374407, 6, typeof(beeAnalyzer.My.MyApplication)), l_Average.ToString(BackTestReport_Summary.ႳႷ(531608564, 8, 6L)));
                Tools.AddStripLine(l_TextColor, CH().ChartAreas[0].AxisY, l_Average, l_AverageText, 10f, BackTestReport_Summary.ႳႷ(531608183, 5, 2L));

                // The legend line is added before the summary rows.
                Tools.AddLegendLine(CH().Legends[0].CustomItems);
                Tools.AddTextLegendItem(CH().Legends[0].CustomItems, BackTestReport_Summary.ႳႳ(0, 1568499470, typeof(MyNTreeNode_Signal)), BackTestReport_Summary.ႳႳ(5, 1568499467, typeof(BackTestReport_Summary_Piramiding)), l_AverageText, true, ContentAlignment.MiddleRight);

                decimal l_Max = new decimal(l_TradesListInSample.Max(k => k.Value));
                Tools.AddTextLegendItem(CH().Legends[0].CustomItems, BackTestresult_Example.Ⴀ(1975275691, 31, 1, 2), BackTestresult_Example.Ⴀ(1975275693, 29, 7, 6), string.Concat(global::ႷႷ.ႼႠ.Ⴀ(1376374516, 1, typeof(BackTestReport_AGGREGATE_Annual)), l_Max.ToString(BackTestReport_Summary.ႳႷ(531608570, 6, 0L))), true, ContentAlignment.MiddleRight);

                decimal l_Min = new decimal(l_TradesListInSample.Min(k => k.Value));
                Tools.AddTextLegendItem(CH().Legends[0].CustomItems, BackTestReport_Summary.ႳႷ(531600457, 5, 9L), BackTestReport_Summary.ႳႷ(531600457, 5, 7L), string.Concat(BackTestReportBase_Aggregate.Ⴓ(null, 286992800, 6), l_Min.ToString(BackTestReport_Summary.ႳႷ(531608572, 0, 1L))), true, ContentAlignment.MiddleRight);

                // This row shows the standard deviation computed earlier over all values.
                Tools.AddTextLegendItem(CH().Legends[0].CustomItems, BackTestReport_AGGREGATE_Weekly.ႣႣ(6, null, 17, 1061742053), BackTestReport_AGGREGATE_Weekly.ႣႣ(6, null, 27, 1061742053), string.Concat(Informative.Ⴈ(2, 1284040305, null), l_StandardDeviation.ToString(BackTestReport_Summary.ႳႷ(531608569, 5, 15L))), true, ContentAlignment.MiddleRight);
            }

            // Interval 0 with VariableCount lets the X axis choose its own label spacing again,
            // replacing the fixed step of 1 set earlier.
            CH().ChartAreas[0].AxisX.Interval = 0d;
            CH().ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            // NaN minimum and maximum put the Y axis back on automatic scaling, fitted to the
            // bound data.
            CH().ChartAreas[0].AxisY.Minimum = double.NaN;
            CH().ChartAreas[0].AxisY.Maximum = double.NaN;

            // The chart dimension and the UI switch state are set from the same GraphDimensions,
            // which keeps them in step.
            SetNumberDimension(GraphDimensions);
            MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);
            Tools.Chart_Insert_TradeMarkTitle(CH(), MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);
            Tools.Chart_Prepare(CH());
            Tools.Chart_ApplySettings(CH(), MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);

            // These colors are assigned after the settings are applied, so they are the last
            // colors written to the first two series.
            CH().Series[0].Color = PositiveTradesColor;
            CH().Series[1].Color = NegativeTradesColor;

            StripLine l_OneSigmaStripLine = new StripLine();
            l_OneSigmaStripLine.BackColor = Color.FromArgb(40, 252, 180, 65);
            // The band spans mean ± one standard deviation. For example, a mean of 50 and a
            // deviation of 20 give an offset of 30 and a width of 40, so it shades values from 30
            // to 70.
            l_OneSigmaStripLine.IntervalOffset = l_Mean - l_StandardDeviation;
            l_OneSigmaStripLine.StripWidth = l_StandardDeviation * 2d;
            l_OneSigmaStripLine.Text = BackTestReport_Summary.ႳႳ(6, 1568499392, typeof(ChartDataTableHelper));
            l_OneSigmaStripLine.Font = new Font(BackTestReport_Summary.ႳႷ(531603633, 8, 13L), 7f);
            l_OneSigmaStripLine.TextOrientation = TextOrientation.Horizontal;
            l_OneSigmaStripLine.TextLineAlignment = StringAlignment.Near;
            l_OneSigmaStripLine.TextAlignment = StringAlignment.Near;
            CH().ChartAreas[0].AxisY.StripLines.Add(l_OneSigmaStripLine);
            // This second font assignment replaces the 7-point font, so the band label ends up at
            // 10 points.
            l_OneSigmaStripLine.Font = new Font(BackTestReport_Summary.ႳႷ(531603645, 4, 15L), 10f);
            l_OneSigmaStripLine.ForeColor = l_TextColor;
            // The tag marks this strip line as the one-sigma distribution band.
            l_OneSigmaStripLine.Tag = new TagPerStripLine() { IsOneSigmaRangeDistribution = true };

            // The icon files are written before the legend cell below takes
            // TagPerLegendChart._file_Checked as its image.
            Save_Icon_Checked_inFile(TagPerLegendChart._file_Checked);
            Save_Icon_UnChecked_inFile(IconUncheckedPath);

            Tools.AddLegendLine(CH().Legends[0].CustomItems);
            LegendItem l_OneSigmaLegendItem = new LegendItem();
            l_OneSigmaLegendItem.ImageStyle = LegendImageStyle.Rectangle;
            l_OneSigmaLegendItem.MarkerStyle = MarkerStyle.Circle;
            l_OneSigmaLegendItem.MarkerSize = 15;

            LegendCell l_CheckCell = new LegendCell();
            l_CheckCell.CellType = LegendCellType.Image;
            l_CheckCell.Image = TagPerLegendChart._file_Checked;

            LegendCell l_TextCell = new LegendCell();
            l_TextCell.CellType = LegendCellType.Text;
            l_TextCell.ToolTip = global::ႷႷ.ႼႠ.Ⴀ(1376374335, 1, typeof(BackTestReport_Trades));
            l_TextCell.Name = base.Name;
            l_TextCell.Text = global::ႷႷ.ႼႠ.Ⴀ(1376374326, 8, typeof(BackTestReport_AGGREGATE_Comparision));
            l_TextCell.Alignment = ContentAlignment.MiddleRight;

            // The tag keeps references to the legend item, check cell, legend, chart, the band and
            // the Y-axis strip-line collection. Storing it in the check cell's Tag lets code that
            // receives the cell reach all of them.
            TagPerLegendChart l_LegendTag = new TagPerLegendChart(l_OneSigmaLegendItem, l_CheckCell, CH().Legends[0], true, CH(), l_OneSigmaStripLine, CH().ChartAreas[0].AxisY.StripLines);
            l_CheckCell.Tag = l_LegendTag;
            l_OneSigmaLegendItem.Cells.Add(l_CheckCell);
            l_OneSigmaLegendItem.Cells.Add(l_TextCell);
            CH().Legends[0].CustomItems.Add(l_OneSigmaLegendItem);

            // A final Update asks the chart to redraw with all series, titles, strip lines and
            // legend items in place.
            CH().Update();
        }
    }
}
