#pragma warning disable IDE0079
#pragma warning disable BC42317
#pragma warning disable BC42364
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
    {
        public void AssegnaGrafico_Trades_AllTrades(SeriesChartType ChartType, GraphDimensions GraphDimensions)
        {
            checked
            {
                ResetChart();
                CurrentChartType = beeAnalyzer.ChartType.TRADE_Total;
                List<double> numbers = new List<double>();
                numbers.AddRange((from x in MyStrategyPerformanceReport._Trades
                                  where x.IsWinningTrade
                                  select x.Profit).ToList());
                List<int> indices2 = new List<int>();
                indices2.AddRange((from x in MyStrategyPerformanceReport._Trades
                                   where x.IsWinningTrade
                                   select x.ExitIndex).ToList());

                List<TagPerPoints> ObjectTag2 = new List<TagPerPoints>();
                ObjectTag2.AddRange(from x in MyStrategyPerformanceReport._Trades where x.IsWinningTrade select new TagPerPoints(x));

                List<double> numbers2 = new List<double>();
                numbers2.AddRange((from x in MyStrategyPerformanceReport._Trades
                                   where !x.IsWinningTrade
                                   select x.Profit).ToList());
                List<int> indices3 = new List<int>();
                indices3.AddRange((from x in MyStrategyPerformanceReport._Trades
                                   where !x.IsWinningTrade
                                   select x.ExitIndex).ToList());

                List<TagPerPoints> ObjectTag3 = new List<TagPerPoints>();
                ObjectTag3.AddRange(from x in MyStrategyPerformanceReport._Trades where !x.IsWinningTrade select new TagPerPoints(x));

                int NumberGraphColumns = 15;
                bool IGNORARE = numbers.Count + numbers2.Count < NumberGraphColumns;

                //Serie trade profittevoli
                Series serie1 = Chart_1.Series[0];
                serie1.Points.SuspendUpdates();
                serie1.ChartType = ChartType;
                serie1.BorderWidth = 3;
                serie1.CustomProperties = "X=100,DrawSideBySide = True,BarLabelStyle = Center,LabelStyle = Center";
                serie1.Points.DataBindXY(indices2, numbers);
                serie1.IsValueShownAsLabel = IGNORARE;
                serie1.LegendText = "Winning trades";

                //************PERSONALIZZA LA GRAFICA DEI TRADE VINCENTI
                Color TradesWinningSerie_color = MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.WinnerSerie_color;
                Color TradesLoserSerie_color = MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.LoserSerie_color;
                Color WinningPoint_color = Color.FromArgb(200, TradesWinningSerie_color.R, TradesWinningSerie_color.G, TradesWinningSerie_color.B);
                Color LosingPoint_color = Color.FromArgb(200, TradesLoserSerie_color.R, TradesLoserSerie_color.G, TradesLoserSerie_color.B);

                serie1.Color = WinningPoint_color;
                //************PERSONALIZZA LA GRAFICA DEI TRADE VINCENTI

                int TotalPoints = serie1.Points.Count - 1;
                for (int count = 0; count <= TotalPoints; count++)
                {
                    serie1.Points[count].Tag = ObjectTag2[count];
                    if (serie1.Points[count].YValues[0] < 0.0)
                        serie1.Points[count].Color = LosingPoint_color;
                    else
                        serie1.Points[count].Color = WinningPoint_color;
                }

                Series serie2 = Chart_1.Series.Add("Losing trades");
                serie2.Points.SuspendUpdates();
                serie2.ChartType = ChartType;
                serie2.BorderWidth = 3;
                serie2.CustomProperties = "X=100,DrawSideBySide = True,BarLabelStyle = Center,LabelStyle = Center";
                serie2.Points.DataBindXY(indices3, numbers2);

                //************PERSONALIZZA LA GRAFICA DEI TRADE PERDENTI
                serie2.IsValueShownAsLabel = IGNORARE;
                serie2.LegendText = "Losing trades";
                serie2.Color = WinningPoint_color;
                //************PERSONALIZZA LA GRAFICA DEI TRADE PERDENTI

                int LosingPoints = serie2.Points.Count - 1;
                for (int count = 0; count <= LosingPoints; count++)
                {
                    serie2.Points[count].Tag = ObjectTag3[count];
                    if (serie2.Points[count].YValues[0] < 0.0)
                        serie2.Points[count].Color = LosingPoint_color;
                    else
                        serie2.Points[count].Color = WinningPoint_color;
                }

                List<double> NegativeTrades = new List<double>();
                List<int> OpenIndex = new List<int>();
                List<TagPerPoints> ObjectTag = new List<TagPerPoints>();
                List<bool> OpenTradeFlags = new List<bool>();

                NegativeTrades.AddRange(MyStrategyPerformanceReport._Trades.Select(x => x.Profit).ToList());
                OpenIndex.AddRange(MyStrategyPerformanceReport._Trades.Select(x => x.ExitIndex).ToList());
                ObjectTag.AddRange(MyStrategyPerformanceReport._Trades.Select(x => new TagPerPoints(x)).ToList());
                OpenTradeFlags.AddRange(MyStrategyPerformanceReport._Trades.Select(x => x.IsOpenTrade).ToList());

                Series HG_Tot = Chart_1.Series.Add(Nome.TradesEquity);
                HG_Tot.Points.SuspendUpdates();
                HG_Tot.Points.DataBindXY(OpenIndex, NegativeTrades);

                int LastIndex = OpenIndex.Count - 1;
                for (int count1 = 0; count1 <= LastIndex; count1++)
                {
                    HG_Tot.Points[count1].Tag = ObjectTag[count1];
                    HG_Tot.Points[count1].IsValueShownAsLabel = !OpenTradeFlags[count1];
                    ObjectTag[count1].IsOpenTrade = OpenTradeFlags[count1];
                }

                //************PERSONALIZZA LA GRAFICA DEI BALANCE
                HG_Tot.ChartType = SeriesChartType.Point;
                HG_Tot.MarkerStyle = MarkerStyle.Circle;
                HG_Tot.MarkerColor = Color.White;
                HG_Tot.MarkerBorderColor = Color.Black;
                HG_Tot.MarkerBorderWidth = 2;
                HG_Tot.MarkerSize = 10;
                //******************************************

                HG_Tot.Points.ResumeUpdates();
                foreach (Series serie in Chart_1.Series)
                    serie.Points.ResumeUpdates();

                Chart_1.Titles.Add("Title");
                Chart_1.Titles[0].Text = string.Concat("All trades - ", MyStrategyPerformanceReport.SettingsSymbolName, "");
                Chart_1.Titles[0].Font = new Font("Segoe UI", 12.75f, FontStyle.Bold);
                Chart_1.Titles.Add("SubTitle");
                Chart_1.Titles[1].Text = "Profit/Loss per trade";

                serie1.MarkerStyle = MarkerStyle.Circle;
                serie1.MarkerSize = 8;
                serie1.MarkerBorderColor = Color.Black;
                serie1.MarkerBorderWidth = 1;
                serie2.MarkerStyle = MarkerStyle.Circle;
                serie2.MarkerSize = 8;
                serie2.MarkerBorderColor = Color.Black;
                serie2.MarkerBorderWidth = 1;
                Chart_1.Legends[0].Title = "Trades";

                Chart_1.Palette = ChartColorPalette.SemiTransparent;
                ChartArea3DStyle area3DStyle = Chart_1.ChartAreas[0].Area3DStyle;
                area3DStyle.Inclination = 0;
                area3DStyle.LightStyle = LightStyle.Realistic;

                ChartArea workArea1D = Chart_1.ChartAreas[0];
                workArea1D.AxisX.Title = Nome.Bar_number;
                workArea1D.AxisY.Title = ReportStyle.FormTemplates.FORM_STRATEGYPROPERTIES;
                workArea1D.CursorX.IsUserEnabled = true;
                workArea1D.CursorY.IsUserEnabled = true;
                workArea1D.CursorX.IntervalType = DateTimeIntervalType.Auto;
                workArea1D.CursorX.Interval = 1.0;
                workArea1D.CursorY.IntervalType = DateTimeIntervalType.Number;
                workArea1D.CursorY.Interval = 1.0;
                workArea1D.CursorX.IsUserSelectionEnabled = true;
                workArea1D.CursorY.IsUserSelectionEnabled = true;

                if (MyStrategyPerformanceReport._Trades.Count > 0)
                {
                    decimal PLAvg = new decimal(MyStrategyPerformanceReport._Trades.Select(x => x.Profit).Average());
                    string strPLAvg = string.Concat("·³¯³Ÿ²¤á®¤¶", PLAvg.ToString(Nome.Numeric_CUR));
                    Tools.AddStripLine(MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, workArea1D.AxisY, PLAvg, strPLAvg, 8.75f, "Segoe UI");
                    Tools.AddLegendLine(Chart_1.Legends[0].CustomItems);
                    Tools.AddTextLegendItem(Chart_1.Legends[0].CustomItems, "", "", strPLAvg, true, ContentAlignment.MiddleRight);
                    decimal PLMax = new decimal(MyStrategyPerformanceReport._Trades.Select(x => x.Profit).Max());
                    Tools.AddTextLegendItem(Chart_1.Legends[0].CustomItems, Nome.TradesGroup_LargeWin, Nome.TradesGroup_LargeLoss, string.Concat("±§¶¶¹ȭ§¶®¥´¶¶", PLMax.ToString(Nome.Numeric_CUR)), true, ContentAlignment.MiddleRight);
                    decimal PLMin = new decimal(MyStrategyPerformanceReport._Trades.Select(x => x.Profit).Min());
                    Tools.AddTextLegendItem(Chart_1.Legends[0].CustomItems, Nome.TradesGroup_LargeWin, Nome.TradesGroup_LargeLoss, string.Concat("®¡«á¶¶·¥´á««¶¥§¶¯·¥", PLMin.ToString(Nome.Numeric_CUR)), true, ContentAlignment.MiddleRight);
                }

                Chart_1.ChartAreas[0].AxisX.Interval = 0.0;
                Chart_1.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
                Chart_1.ChartAreas[0].AxisY.Minimum = double.NaN;
                Chart_1.ChartAreas[0].AxisY.Maximum = double.NaN;

                SetNumberDimension(GraphDimensions);
                MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);
                Tools.Chart_Insert_TradeMarkTitle(Chart_1, MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);
                Tools.SetChartAppearance(Chart_1);
                Tools.Chart_SetTitleAppearance(Chart_1, MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);

                Chart_1.Series[0].Color = TradesWinningSerie_color;
                Chart_1.Series[1].Color = TradesLoserSerie_color;
                Chart_1.Update();
            }
        }
    }
}
