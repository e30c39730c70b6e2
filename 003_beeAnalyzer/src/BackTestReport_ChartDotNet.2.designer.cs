using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms.DataVisualization.Charting;
using DataPointCollection = System.Windows.Forms.DataVisualization.Charting.DataPointCollection;
using SeriesCollection = System.Windows.Forms.DataVisualization.Charting.SeriesCollection;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
    {
        public void AssegnaGrafico_Trades_WINTrades(SeriesChartType ChartType, GraphDimensions GraphDimensions)
        {
            // Assegna Il grafico WINLOSS (List of Trades)

            Color WinnerColor = default(Color);

            ResetChart();

            var MyTrades = MyStrategyPerformanceReport._Trades.Where(x => x.ExitDateTime.HasValue).ToList();
            CurrentChartType = beeAnalyzer.ChartType.TRADE_Winning;

            var AmountOfTrades = new List<double>();
            AmountOfTrades.AddRange(MyTrades.Select(x => x.Profit).ToList());

            if (MyTrades.Count != 0)
            {
                var DayPerTrades = new List<int>();
                DayPerTrades.AddRange(MyTrades.Select(x => x.EntryDateTime.Day).ToList());

                var TradesTags = new List<TagPerPoints>();
                TradesTags.AddRange(MyTrades.Select(x => new TagPerPoints(x)).ToList());

                var OpenTrades = new List<bool>();
                OpenTrades.AddRange(MyTrades.Select(x => x.IsOpenTrade).ToList());

                MyUiController.Aggrega_Chart1.Series.Add("OpenTrades");

                MyUiController.Aggrega_Chart1.Series[1].Points.SuspendUpdates();
                MyUiController.Aggrega_Chart1.Series[1].Points.DataBindXY(DayPerTrades, AmountOfTrades);

                int LastIndexTrade = DayPerTrades.Count - 1;
                int i = 0;

                // Aggiungo il Tag ed i settaggi per ogni barra

                for (i = 0; i <= LastIndexTrade; i++)
                {
                    MyUiController.Aggrega_Chart1.Series[1].Points[i].Tag = TradesTags[i];
                    MyUiController.Aggrega_Chart1.Series[1].Points[i].IsEmpty = !OpenTrades[i];
                    TradesTags[i].IsOpenTrade = OpenTrades[i];
                }

                MyUiController.Aggrega_Chart1.Series[1].ChartType = SeriesChartType.Point;
                MyUiController.Aggrega_Chart1.Series[1].MarkerStyle = MarkerStyle.Circle;
                MyUiController.Aggrega_Chart1.Series[1].MarkerColor = Color.Orange;
                MyUiController.Aggrega_Chart1.Series[1].MarkerBorderColor = Color.Gray;
                MyUiController.Aggrega_Chart1.Series[1].MarkerBorderWidth = 2;
                MyUiController.Aggrega_Chart1.Series[1].MarkerSize = 10;
                MyUiController.Aggrega_Chart1.Series[1].Points.ResumeUpdates();

                MyUiController.Aggrega_Chart1.Titles.Add("Winning Trades");
                MyUiController.Aggrega_Chart1.Titles[0].Text = "Winning Trades (" + MyStrategyPerformanceReport.SettingsSymbolName + ")";
                MyUiController.Aggrega_Chart1.Titles[0].Font = new Font("Segoe UI", 12.75f, FontStyle.Bold);
                MyUiController.Aggrega_Chart1.Titles.Add("Profit per trade");
                MyUiController.Aggrega_Chart1.Titles[1].Text = "Profit per trade";

                MyUiController.Aggrega_Chart1.Series[0].Points.SuspendUpdates();
                MyUiController.Aggrega_Chart1.Series[0].ChartType = ChartType;
                MyUiController.Aggrega_Chart1.Series[0].BorderWidth = 3;
                MyUiController.Aggrega_Chart1.Series[0]["ShowMarkerLines"] = Conversions.ToString(true);
                MyUiController.Aggrega_Chart1.Series[0].Points.DataBindXY(DayPerTrades, AmountOfTrades);
                MyUiController.Aggrega_Chart1.Series[0].IsValueShownAsLabel = Conversions.ToBoolean(Interaction.IIf(MyUiController.Aggrega_Chart1.Series[0].Points.Count > 15, false, true));
                MyUiController.Aggrega_Chart1.Series[0].Points.ResumeUpdates();

                MyUiController.Aggrega_Chart1.Series[0].Name = "Winners";
                MyUiController.Aggrega_Chart1.Series[0].Color = Color.FromArgb(200, Color.Gray.R, Color.Gray.G, Color.Gray.B);

                WinnerColor = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.WinnerSerie_color;

                int LastIndexPoint = MyUiController.Aggrega_Chart1.Series[0].Points.Count - 1;
                int j = 0;

                // Coloro i punti in profitto con il colore dei vincenti

                for (j = 0; j <= LastIndexPoint; j++)
                {
                    MyUiController.Aggrega_Chart1.Series[0].Points[j].Tag = TradesTags[j];

                    if (MyUiController.Aggrega_Chart1.Series[0].Points[j].YValues[0] > 0)
                        MyUiController.Aggrega_Chart1.Series[0].Points[j].Color = Color.FromArgb(200, WinnerColor.R, WinnerColor.G, WinnerColor.B);
                }

                MyUiController.Aggrega_Chart1.Series[0].MarkerStyle = MarkerStyle.Circle;
                MyUiController.Aggrega_Chart1.Series[0].MarkerSize = 8;
                MyUiController.Aggrega_Chart1.Series[0].MarkerBorderColor = Color.Gray;
                MyUiController.Aggrega_Chart1.Series[0].MarkerBorderWidth = 1;

                MyUiController.Aggrega_Chart1.Legends[0].Title = "Trades";

                MyUiController.Aggrega_Chart1.Palette = ChartColorPalette.SemiTransparent;
                var Area3DStyle = MyUiController.Aggrega_Chart1.ChartAreas[0].Area3DStyle;
                Area3DStyle.WallWidth = 0;
                Area3DStyle.LightStyle = LightStyle.Realistic;

                MyUiController.Aggrega_Chart1.ChartAreas[0].AxisX.Title = "Day";
                MyUiController.Aggrega_Chart1.ChartAreas[0].AxisY.Title = "Profit";

                MyUiController.Aggrega_Chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                MyUiController.Aggrega_Chart1.ChartAreas[0].CursorY.IsUserEnabled = true;
                MyUiController.Aggrega_Chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
                MyUiController.Aggrega_Chart1.ChartAreas[0].CursorX.Interval = 1;
                MyUiController.Aggrega_Chart1.ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
                MyUiController.Aggrega_Chart1.ChartAreas[0].CursorY.Interval = 1;
                MyUiController.Aggrega_Chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                MyUiController.Aggrega_Chart1.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

                if (MyTrades.Count > 0)
                {
                    decimal AverageProfit = new decimal(MyTrades.Average(x => x.Profit));
                    string Txt = "Average: " + AverageProfit.ToString("N2");

                    Tools.AddStripLine(MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, MyUiController.Aggrega_Chart1.ChartAreas[0].AxisY, AverageProfit, Txt, 8.75f, "Segoe UI");
                    Tools.AddLegendLine(MyUiController.Aggrega_Chart1.Legends[0].CustomItems);
                    Tools.AddTextLegendItem(MyUiController.Aggrega_Chart1.Legends[0].CustomItems, "Average:", "Average profit per trade", Txt, true, ContentAlignment.MiddleRight);

                    decimal HighestProfit = new decimal(MyTrades.Max(x => x.Profit));
                    Tools.AddTextLegendItem(MyUiController.Aggrega_Chart1.Legends[0].CustomItems, "Highest:", "Highest profit per trade", "Highest: " + HighestProfit.ToString("N2"), true, ContentAlignment.MiddleRight);

                    decimal LowestProfit = new decimal(MyTrades.Min(x => x.Profit));
                    Tools.AddTextLegendItem(MyUiController.Aggrega_Chart1.Legends[0].CustomItems, "Lowest:", "Lowest profit per trade", "Lowest: " + LowestProfit.ToString("N2"), true, ContentAlignment.MiddleRight);
                }
            }

            MyUiController.Aggrega_Chart1.ChartAreas[0].AxisX.Interval = 0;
            MyUiController.Aggrega_Chart1.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;

            MyUiController.Aggrega_Chart1.ChartAreas[0].AxisY.Minimum = double.NaN;
            MyUiController.Aggrega_Chart1.ChartAreas[0].AxisY.Maximum = double.NaN;

            SetNumberDimension(GraphDimensions);
            MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);
            Tools.Chart_Insert_TradeMarkTitle(MyUiController.Aggrega_Chart1, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);

            Tools.Chart_ApplyDefaults(MyUiController.Aggrega_Chart1);
            Tools.Chart_ApplySettings(MyUiController.Aggrega_Chart1, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);

            MyUiController.Aggrega_Chart1.Series[0].Color = Color.FromArgb(200, Color.Gray.R, Color.Gray.G, Color.Gray.B);
            MyUiController.Aggrega_Chart1.Update();
        }
    }
}
