/*
 * Builds an equity-curve area chart from a backtest's trade list. Starting from initial capital
 * plus an initial P/L, it adds each trade's profit to a running equity total. It pairs each equity
 * value with a bar-number label and a text tag, then binds them to the chart's first series. It
 * then sets markers, cursors, the axis crossing and legend entries for initial, last, max and min
 * equity. Last it applies the scale break, axis rounding, dimension and shared chart settings.
 * ResetChart runs first so the titles, series and legend items set here are the only ones on the
 * chart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeAnalyzer.My.Resources;
using fenviLin.TradingObjects;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet
    {
        //shows ECQUITY curve
        public void AssegnaGrafico_PL_EcquityCurveAREA(SeriesChartType ChartType, GraphDimensions GraphDimensions)
        {
            List<double> EQ_to_Plot = default;
            List<string> Labels_to_plot = default;
            List<TagPerPoints> Tags = default;
            int I = default;
            int LastPointIndex = default;
            // The lambda below changes this running total, and ToList forces the sum right away,
            // in trade order. Example: capital 10000, initial P/L 0 and profits 200, -50 give
            // 10000, 10200, 10150.
            double cumulativePL = GetInitialPL();
            ResetChart();
            CurrentChartType = beeAnalyzer.ChartType.EQ_Area;

            EQ_to_Plot = new List<double>() { MyStrategyPerformanceReport.SettingsInitialCapital + cumulativePL };
            EQ_to_Plot.AddRange(MyStrategyPerformanceReport._Trades.Select(t =>
            {
                cumulativePL += t.Profit;
                return MyStrategyPerformanceReport.SettingsInitialCapital + cumulativePL;
            }).ToList());
            // Label "0" goes with the opening point, and the other labels are the trades' signal
            // bar numbers, used as text X values.
            Labels_to_plot = new List<string>() {"0"};
            Labels_to_plot.AddRange(MyStrategyPerformanceReport._Trades.Select(t => t.NumberBar_Signal.ToString()).ToList());

            // Tags are built in the same order as the points, so the loop below can give Tags[I]
            // to Points[I].
            Tags = new List<TagPerPoints>() {new TagPerPoints($"OPEN{" | "}{ MyStrategyPerformanceReport.SettingsInitialCapital.ToString("#,##0")}{" | "}{ MyStrategyPerformanceReport.SettingsStartDate:yyyy/MM/dd - HH:mm:ss}" )};
            Tags.AddRange(MyStrategyPerformanceReport._Trades.Select(t => new TagPerPoints($"TRADE #{t.TradeNum}{" | "}{t.Pl_Long_or_Short}{" | "}{t.Profit:#,##0}{" | "}{t.StartDate:yyyy/MM/dd - HH:mm:ss}")).ToList());

            GetChart().Titles.Add("Equity curve");
            GetChart().Titles[0].Text = "Equity curve - " + MyStrategyPerformanceReport.SettingsSymbolName;
            GetChart().Titles[0].Font = new Font("Tahoma", 12.75f, FontStyle.Bold);

            // Two empty titles are added so that Titles[1] and Titles[2] exist after the reset.
            GetChart().Titles.Add(string.Empty);
            GetChart().Titles.Add(string.Empty);
            GetChart().Titles[1].Text = string.Empty;

            //DECORATIONS########################################################
            //####################################################################
            GetChart().Series[0].Points.SuspendUpdates();

            GetChart().Series[0].ChartType = ChartType;
            GetChart().Series[0].BorderWidth = 3;
            GetChart().Series[0][string.Empty] = "True";
            GetChart().Series[0].Points.DataBindXY(Labels_to_plot, EQ_to_Plot);
            // Value labels appear only for short curves, for example 14 trades plus the opening
            // point give 15 points, which is still labelled.
            GetChart().Series[0].IsValueShownAsLabel = GetChart().Series[0].Points.Count <= 15;//trigger to enable

            GetChart().Series[0].LegendText = string.Empty;

            var SC = GetChart().Series[0];
            SC.Color = Color.FromArgb(200,
                BackTestReport_Analysis.GetDefaultColor().R,
                BackTestReport_Analysis.GetDefaultColor().G,
                BackTestReport_Analysis.GetDefaultColor().B);

            LastPointIndex = GetChart().Series[0].Points.Count - 1;

            // LastPointIndex equals the trade count, so Tags[I] and _Trades[I - 1] stay in range.
            for (I = 0; I <= LastPointIndex; I++)
            {
                GetChart().Series[0].Points[I].Tag = Tags[I];
                if (I > 0)
                {
                    // A point for a trade that is not closed is marked empty, so it is not drawn.
                    // The opening point is never marked empty.
                    GetChart().Series[0].Points[I].IsEmpty = !MyStrategyPerformanceReport._Trades[(I - 1)].IsClosed;
                }

            }
            GetChart().Series[0].Points.ResumeUpdates();
            GetChart().Series[0].MarkerStyle = MarkerStyle.Circle;
            GetChart().Series[0].MarkerSize = 8;
            GetChart().Series[0].MarkerColor = BackTestReport_Analysis.GetDefaultColor();
            GetChart().Series[0].MarkerBorderWidth = 1;
            //###################END DECORATIONS########################
            //########################################################

            GetChart().Legends[0].Title = string.Empty;
            GetChart().Palette = ChartColorPalette.SemiTransparent;
            GetChart().ChartAreas[0].Area3DStyle.Inclination = 0;
            GetChart().ChartAreas[0].Area3DStyle.LightStyle = LightStyle.Realistic;

            GetChart().ChartAreas[0].AxisX.Interval = 1;
            GetChart().ChartAreas[0].AxisX.Title = string.Empty;
            GetChart().ChartAreas[0].AxisY.Title = string.Empty;

            GetChart().ChartAreas[0].CursorX.IsUserEnabled = true;
            GetChart().ChartAreas[0].CursorY.IsUserEnabled = true;
            GetChart().ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
            GetChart().ChartAreas[0].CursorX.Interval = 1;
            GetChart().ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
            GetChart().ChartAreas[0].CursorY.Interval = 1;
            GetChart().ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            GetChart().ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

            // The X axis crosses the Y axis at the initial capital, so the curve reads as gain or
            // loss against the starting equity.
            GetChart().ChartAreas[0].AxisY.Crossing = MyStrategyPerformanceReport.SettingsInitialCapital;

            decimal initialCapital = new decimal(MyStrategyPerformanceReport.SettingsInitialCapital);
            string initialCapitalText = initialCapital.ToString("#,##0");

            Tools.AddLegendLine(GetChart().Legends[0].CustomItems);
            // Legend items are added in order: a line, then initial capital, last, highest and
            // lowest equity, each formatted with thousands separators and no decimals.
            Tools.AddTextLegendItem(GetChart().Legends[0].CustomItems, string.Empty, string.Empty, initialCapitalText, false, ContentAlignment.MiddleRight);

            if (EQ_to_Plot.Count > 0)
            {
                decimal lastEquity = new decimal(EQ_to_Plot.Last());
                Tools.AddTextLegendItem(GetChart().Legends[0].CustomItems, string.Empty, string.Empty, lastEquity.ToString("#,##0"), false, ContentAlignment.MiddleRight);

                // Max and Min run over every value, including the opening point and trades marked
                // empty, because IsEmpty only affects drawing.
                decimal maxEquity = new decimal(EQ_to_Plot.Max());
                Tools.AddTextLegendItem(GetChart().Legends[0].CustomItems, string.Empty, string.Empty, maxEquity.ToString("#,##0"), false, ContentAlignment.MiddleRight);

                decimal minEquity = new decimal(EQ_to_Plot.Min());
                Tools.AddTextLegendItem(GetChart().Legends[0].CustomItems, string.Empty, string.Empty, minEquity.ToString("#,##0"), false, ContentAlignment.MiddleRight);
            }

            SupportoGrafici.SetScaleBreak(GetChart());
            // After the scale break is set, the X interval goes from 1 back to automatic with a
            // variable count, so labels thin out on long trade lists.
            GetChart().ChartAreas[0].AxisX.Interval = 0;
            GetChart().ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;

            // The Y limits are rounded with Math.Round's default to-even rounding, then cast to
            // int.
            GetChart().ChartAreas[0].AxisY.Minimum = (int)Math.Round(GetChart().ChartAreas[0].AxisY.Minimum);
            GetChart().ChartAreas[0].AxisY.Maximum = (int)Math.Round(GetChart().ChartAreas[0].AxisY.Maximum);

            SetNumberDimension(GraphDimensions);

            // The UI switch is set from the same GraphDimensions value that was just applied to
            // the chart, so the two match.
            MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);

            Tools.Chart_Insert_TradeMarkTitle(GetChart(), MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);

            Tools.InitializeChartTools(GetChart());
            Tools.ApplyChartSettings(GetChart(), MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);

            // Update redraws the chart once all the settings above are in place.
            GetChart().Update();
        }
    }
}
