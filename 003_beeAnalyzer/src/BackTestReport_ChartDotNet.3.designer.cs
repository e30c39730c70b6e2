using System.Linq;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
    {
        public void AssegnaGrafico_MaximumFarorableExcursion(System.Windows.Forms.DataVisualization.Charting.SeriesChartType ChartType, GraphDimensions GraphDimensions)
        {
            this.ResetChart();
            var _trades = base.MyStrategyPerformanceReport._Trades;
            CurrentChartType = beeAnalyzer.ChartType.Maximum_Favorable_Excursion;
            var _chartWinner_color = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.WinnerSerie_color;
            var _chartLoser_color = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.LoserSerie_color;
            {
                var _Win = new System.Collections.Generic.List<double>();
                (_Win as System.Collections.Generic.List<double>).AddRange((from x in _trades as System.Collections.Generic.List<fenviLin.TradingObjects.Trade> where x.Profit > 0 select x.RunUp).ToList());
                var _Loss = new System.Collections.Generic.List<double>();
                (_Loss as System.Collections.Generic.List<double>).AddRange((from x in _trades as System.Collections.Generic.List<fenviLin.TradingObjects.Trade> where x.Profit < 0 select x.RunUp).ToList());
                var _tagWin = new System.Collections.Generic.List<TagPerPoints>();
                _tagWin.AddRange((from x in _trades as System.Collections.Generic.List<fenviLin.TradingObjects.Trade> where x.Profit > 0 select new TagPerPoints(x)).ToList());
                var _Perc_Win = new System.Collections.Generic.List<double>();
                (_Perc_Win as System.Collections.Generic.List<double>).AddRange((from x in _trades as System.Collections.Generic.List<fenviLin.TradingObjects.Trade> where x.Profit > 0 select x.MFE_percent).ToList());
                var _Perc_Loss = new System.Collections.Generic.List<double>();
                (_Perc_Loss as System.Collections.Generic.List<double>).AddRange((from x in _trades as System.Collections.Generic.List<fenviLin.TradingObjects.Trade> where x.Profit < 0 select x.MFE_percent).ToList());
                var _tagLossWin = new System.Collections.Generic.List<TagPerPoints>();
                (_tagLossWin as System.Collections.Generic.List<TagPerPoints>).AddRange((from x in _trades as System.Collections.Generic.List<fenviLin.TradingObjects.Trade> where x.Profit < 0 select new TagPerPoints(x)).ToList());
                var _RemoveColumnChars = _Win.Count + (_Loss as System.Collections.Generic.List<double>).Count <= 15;

                this.Chart.Series[0].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
                this.Chart.Series[0].Points.SuspendUpdates();
                this.Chart.Series[0].ChartType = ChartType;
                this.Chart.Series[0].BorderWidth = 3;
                this.Chart.Series[0]["PropertyName"] = "PropertyValue";
                this.Chart.Series[0].Points.DataBindXY(_Win, _Perc_Win);
                this.Chart.Series[0].IsValueShownAsLabel = _RemoveColumnChars;
                {
                    int z = this.Chart.Series[0].Points.Count - 1;
                    for (int i = 0; i <= z; i += 1)
                    {
                        this.Chart.Series[0].Points[i].Tag = _tagWin[i];
                        this.Chart.Series[0].Points[i].Color = System.Drawing.Color.FromArgb(200, _chartWinner_color.R, _chartWinner_color.G, _chartWinner_color.B);
                    }
                }
                this.Chart.Series[0].LegendText = "Winners";
                this.Chart.Series[0].MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
                this.Chart.Series[0].MarkerSize = 8;
                this.Chart.Series[0].MarkerBorderColor = System.Drawing.Color.Black;
                this.Chart.Series[0].MarkerBorderWidth = 1;
                this.Chart.Series[0].Points.ResumeUpdates();

                var s = this.Chart.Series.Add("Losers");
                s.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
                s.Points.SuspendUpdates();
                s.ChartType = ChartType;
                s.BorderWidth = 3;
                s["PropertyName"] = "PropertyValue";
                s.Points.DataBindXY(_Loss, _Perc_Loss);
                s.IsValueShownAsLabel = _RemoveColumnChars;
                {
                    int z = s.Points.Count - 1;
                    for (int i = 0; i <= z; i += 1)
                    {
                        s.Points[i].Tag = _tagLossWin[i];
                        s.Points[i].Color = System.Drawing.Color.FromArgb(200, _chartLoser_color.R, _chartLoser_color.G, _chartLoser_color.B);
                    }
                }
                s.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
                s.MarkerSize = 8;
                s.MarkerBorderColor = System.Drawing.Color.Black;
                s.MarkerBorderWidth = 1;
                s.Points.ResumeUpdates();

                var _AllPerc = new System.Collections.Generic.List<double>();
                _AllPerc.AddRange((from x in _trades as System.Collections.Generic.List<fenviLin.TradingObjects.Trade> select x.MFE_percent).ToList());
                var _AllMFE = new System.Collections.Generic.List<double>();
                _AllMFE.AddRange((from x in _trades as System.Collections.Generic.List<fenviLin.TradingObjects.Trade> select x.RunUp).ToList());
                var _tagAll = new System.Collections.Generic.List<TagPerPoints>();
                _tagAll.AddRange((from x in _trades as System.Collections.Generic.List<fenviLin.TradingObjects.Trade> select new TagPerPoints(x)).ToList());
                var _IsOpen = new System.Collections.Generic.List<bool>();
                _IsOpen.AddRange((from x in _trades as System.Collections.Generic.List<fenviLin.TradingObjects.Trade> select x.IsOpenTrade).ToList());
                var sOpen = this.Chart.Series.Add("Open Trades");
                sOpen.Points.SuspendUpdates();
                sOpen.Points.DataBindXY(_AllMFE, _AllPerc);
                {
                    int z = _AllMFE.Count - 1;
                    for (int i = 0; i <= z; i += 1)
                    {
                        sOpen.Points[i].Tag = _tagAll[i];
                        sOpen.Points[i].IsEmpty = !_IsOpen[i];
                        _tagAll[i].IsOpenTrade = _IsOpen[i];
                    }
                }
                sOpen.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
                sOpen.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
                sOpen.MarkerColor = System.Drawing.Color.Orange;
                sOpen.MarkerBorderColor = System.Drawing.Color.Black;
                sOpen.MarkerBorderWidth = 2;
                sOpen.MarkerSize = 10;
                sOpen.Points.ResumeUpdates();
            }
            this.Chart.Titles.Add("MainTitle");
            this.Chart.Titles[0].Text = "Trades per MFE (MaxFavorableExcursion) " + MyStrategyPerformanceReport.SettingsSymbolName + " with Optimization Historical Data";
            this.Chart.Titles[0].Font = new System.Drawing.Font("Arial", 12.75f, System.Drawing.FontStyle.Bold);
            this.Chart.Titles.Add(ShortDateForChartTAG);
            this.Chart.Titles[1].Text = ShortDateForChartTAG;
            this.Chart.Legends[0].Title = "Trades per MFE points";
            this.Chart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.SemiTransparent;
            this.Chart.ChartAreas[0].Area3DStyle.Perspective = 0;
            this.Chart.ChartAreas[0].Area3DStyle.LightStyle = System.Windows.Forms.DataVisualization.Charting.LightStyle.Realistic;
            this.Chart.ChartAreas[0].AxisX.Interval = 1d;
            this.Chart.ChartAreas[0].AxisX.Title = "trade MFE (MaxFavorableExcursion)";
            this.Chart.ChartAreas[0].AxisY.Title = "Percentage";
            this.Chart.ChartAreas[0].CursorX.IsUserEnabled = true;
            this.Chart.ChartAreas[0].CursorY.IsUserEnabled = true;

            this.Chart.ChartAreas[0].CursorX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            this.Chart.ChartAreas[0].CursorX.Interval = 1;
            this.Chart.ChartAreas[0].CursorY.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            this.Chart.ChartAreas[0].CursorY.Interval = 1;

            this.Chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            this.Chart.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
            this.Chart.ChartAreas[0].AxisX.Interval = 0;
            this.Chart.ChartAreas[0].AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            this.Chart.ChartAreas[0].AxisX.Minimum = 0d;
            this.Chart.ChartAreas[0].AxisY.Minimum = double.NaN;
            this.Chart.ChartAreas[0].AxisY.Maximum = double.NaN;
            SetNumberDimension(GraphDimensions);
            MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);
            Tools.Chart_Insert_TradeMarkTitle(this.Chart, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);
            this.Chart.InsertPeriodoTitolo();
            this.Chart.SmartCaption(MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);
            this.Chart.Series[0].Color = _chartWinner_color;
            this.Chart.Series[1].Color = _chartLoser_color;

            this.Chart.Update();
        }
    }
}
