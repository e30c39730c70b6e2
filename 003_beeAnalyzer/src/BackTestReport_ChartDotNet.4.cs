/*
 * Draws a backtest's monthly net profit as two bar-like series, with profitable months and losing
 * months shown in separate colours. Each month's result is split by sign into parallel value, date
 * and tooltip lists and bound to the chart. The code then sets up titles, axes, cursors and legend
 * entries for the best month, worst month, average and standard deviation, all computed from
 * unrounded profits. ResetChart must run first so that Series[0], ChartAreas[0] and Legends[0]
 * exist. The loser series must be added second, because the final recolouring addresses it as
 * Series[1].
 */
using beeAnalyzer.My.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using Microsoft.VisualBasic;
using fenviLin;
using static beeAnalyzer.Tools;
using fenviLin.TradingObjects;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : beeAnalyzer.BackTestReportBase_Signal
    {

        /// <summary>
        /// Renders the chart with the caller's series chart type, such as columns or bars. It
        /// applies the GraphDimensions choice both to the chart and to the UI switch state.
        /// </summary>
        public void AssegnaGrafico_Monthly_NetProfit(SeriesChartType ChartType, GraphDimensions GraphDimensions)
        {
            ResetChart();
            // Stores which chart is currently shown in the class's shared CurrentChartType field.
            CurrentChartType = beeAnalyzer.ChartType.Monthly_NetProfit;
            // The lists form two parallel triples: y/dates/tags for winners and
            // x/loserdates/losertags for losers. Index i in each list of a triple refers to the
            // same month.
            var y = new List<double>();
            var dates = new List<DateTime>();
            var tags = new List<TagPerPoints>();
            var x = new List<double>();
            var loserdates = new List<DateTime>();
            var losertags = new List<TagPerPoints>();


            // TuttiIMesi holds one entry per month. It is enumerated twice below: sorted by year
            // for plotting, and in source order for the statistics.
            var TuttiIMesi = MyStrategyPerformanceReport._Monthly_Lazy_MonthlyPeriodAnalysisMarketToMarket.Value;


            // Sorting is by year only. OrderBy is stable, so months within a year keep their
            // source order; the X values are real dates in any case.
            foreach (Monthly_PeriodAnalysis_MarketToMarket r in TuttiIMesi.OrderBy(s => s.Year))
            {
                // A month with exactly zero profit counts as a winner.
                if (r.NetProfit >= 0)
                {
                    // Plotted values are rounded to numdig significant digits. The legend
                    // statistics below use the unrounded NetProfit.
                    y.Add(r.NetProfit.RoundToSignificantDigits(numdig));
                    // Day is fixed to 1, so each month maps to a single date on the X axis.
                    dates.Add(new DateTime(r.Year, r.NumberMonthOfTheYear, 1));
                    tags.Add(new TagPerPoints($"{DateAndTime.MonthName(r.NumberMonthOfTheYear, false)} {r.Year} - Monthly Gain: {r.NetProfit.ToString("N2")}"));
                }
                else
                {
                    x.Add(r.NetProfit.RoundToSignificantDigits(numdig));
                    loserdates.Add(new DateTime(r.Year, r.NumberMonthOfTheYear, 1));
                    losertags.Add(new TagPerPoints($"{DateAndTime.MonthName(r.NumberMonthOfTheYear, false)} {r.Year} - Monthly Gain: {r.NetProfit.ToString("N2")}"));
                }
            }



            //Titles
            MyChart.Titles.Add("Title_NetProfit");
            MyChart.Titles[0].Text = $"Monthly NetProfit ({MyStrategyPerformanceReport.SettingsSymbolName})";
            MyChart.Titles[0].Font = new Font("Microsoft Sans Serif", 12.75f, FontStyle.Bold);
            MyChart.Titles.Add("Title_Monthly");
            MyChart.Titles[1].Text = "Winner / Loser Months";



            //ChartWinner
            MyChart.Series[0].Points.SuspendUpdates();
            // Custom attribute that gives the width of each bar as a fraction of its slot.
            MyChart.Series[0]["PointWidth"] = "0.8";
            MyChart.Series[0].XValueType = ChartValueType.Date;
            MyChart.Series[0].ChartType = ChartType;
            MyChart.Series[0].BorderWidth = 3;
            MyChart.Series[0]["DrawSideBySide"] = true.ToString();
            // DataBindXY adds one point per list element in order, which lets the loop below pair
            // point i with tags[i].
            MyChart.Series[0].Points.DataBindXY(dates, y);
            MyChart.Series[0].Points.ResumeUpdates();
            MyChart.Series[0].Name = "Winner_NetProfit";

            Color WinnerColor = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.WinnerSerie_color;
            MyChart.Series[0].Color = WinnerColor;

            int LastWinnerPoint = MyChart.Series[0].Points.Count - 1;
            for (int i = 0; i <= LastWinnerPoint; i++)
            {
                // The tag carries the month/year tooltip text for the point.
                MyChart.Series[0].Points[i].Tag = tags[i];
                if (MyChart.Series[0].Points[i].YValues[0] >= 0)
                {
                    // Alpha 200 makes each winner point slightly translucent in the winner colour.
                    MyChart.Series[0].Points[i].Color = Color.FromArgb(200, WinnerColor.R, WinnerColor.G, WinnerColor.B);
                }
            }



            //ChartLoser
            var LoserSerie = new Series();
            MyChart.Series.Add(LoserSerie);
            LoserSerie.Points.SuspendUpdates();
            LoserSerie["PointWidth"] = "0.8";
            LoserSerie.ChartType = ChartType;
            LoserSerie.BorderWidth = 3;
            LoserSerie["DrawSideBySide"] = true.ToString();
            LoserSerie.Points.DataBindXY(loserdates, x);
            LoserSerie.Points.ResumeUpdates();
            LoserSerie.Name = "Loser_NetProfit";
            LoserSerie.XValueType = ChartValueType.Date;

            Color LoserColor = MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.LoserSerie_color;
            LoserSerie.Color = LoserColor;

            int LastLoserPoint = LoserSerie.Points.Count - 1;
            for (int i = 0; i <= LastLoserPoint; i++)
            {
                // losertags lines up with the points for the same reason as the winner tags.
                LoserSerie.Points[i].Tag = losertags[i];
                if (LoserSerie.Points[i].YValues[0] < 0)
                {
                    LoserSerie.Points[i].Color = Color.FromArgb(200, LoserColor.R, LoserColor.G, LoserColor.B);
                }
            }



            // Value labels appear only when both series together have at most 15 points. For
            // example, 10 winners plus 6 losers gives 16, so no labels are shown.
            int TotalPoints = MyChart.Series[0].Points.Count + LoserSerie.Points.Count;
            MyChart.Series[0].IsValueShownAsLabel = TotalPoints <= 15;
            LoserSerie.IsValueShownAsLabel = TotalPoints <= 15;

            // Markers are set on the winner series only.
            MyChart.Series[0].MarkerStyle = MarkerStyle.Circle;
            MyChart.Series[0].MarkerSize = 8;
            MyChart.Series[0].MarkerBorderColor = Color.Black;
            MyChart.Series[0].MarkerBorderWidth = 1;

            MyChart.Legends[0].Title = "NetProfit";

            MyChart.Palette = ChartColorPalette.SemiTransparent;
            MyChart.ChartAreas[0].Area3DStyle.WallWidth = 0;
            MyChart.ChartAreas[0].Area3DStyle.LightStyle = LightStyle.Realistic;

            MyChart.ChartAreas[0].AxisX.Interval = 1;
            MyChart.ChartAreas[0].AxisX.Title = "Month";
            MyChart.ChartAreas[0].AxisY.Title = "NetProfit";

            MyChart.ChartAreas[0].CursorX.IsUserEnabled = true;
            MyChart.ChartAreas[0].CursorY.IsUserEnabled = true;
            MyChart.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
            MyChart.ChartAreas[0].CursorX.Interval = 1;
            MyChart.ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
            MyChart.ChartAreas[0].CursorY.Interval = 1;
            MyChart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            MyChart.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;

            // Interval 0 with VariableCount lets the chart choose label spacing. NaN minimum and
            // maximum make both axes autoscale to the bound data.
            MyChart.ChartAreas[0].AxisX.Interval = 0;
            MyChart.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            MyChart.ChartAreas[0].AxisX.Minimum = double.NaN;
            MyChart.ChartAreas[0].AxisX.Maximum = double.NaN;
            MyChart.ChartAreas[0].AxisY.Minimum = double.NaN;
            MyChart.ChartAreas[0].AxisY.Maximum = double.NaN;

            SetNumberDimension(GraphDimensions);
            // Keeps the UI controller's dimension switch in step with the dimension just applied.
            MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);
            // Removes custom legend entries left over from a previous drawing before the new ones
            // are added.
            MyChart.Legends[0].CustomItems.Clear();


            double _Sum = 0;
            double _Ct = 0;
            // Sentinels chosen so that the first month always replaces them. With no months, the
            // minimum stays double.MaxValue, the maximum stays double.MinValue, and both month
            // numbers remain 0.
            double _MaxLoss = double.MaxValue;
            int LowestNetprofitNumberMonthOfTheYear = 0;
            double _MaxProfit = double.MinValue;
            int HighestNetprofitNumberMonthOfTheYear = 0;
            int LowestNetprofitYear = 0, HighestNetprofitYear = 0;

            // Standard deviation over every month's unrounded profit, computed by the shared StDev
            // helper.
            double _StDev = StDev((from r in TuttiIMesi select r.NetProfit).ToList());


            // The comparisons are strict, so when two months tie for best or worst, the first one
            // met in source order is kept.
            foreach (Monthly_PeriodAnalysis_MarketToMarket r in TuttiIMesi)
            {
                _Sum = _Sum + r.NetProfit;
                if (r.NetProfit < _MaxLoss)
                {
                    _MaxLoss = r.NetProfit;
                    LowestNetprofitNumberMonthOfTheYear = r.NumberMonthOfTheYear;
                    LowestNetprofitYear = r.Year;
                }

                if (r.NetProfit > _MaxProfit)
                {
                    _MaxProfit = r.NetProfit;
                    HighestNetprofitNumberMonthOfTheYear = r.NumberMonthOfTheYear;
                    HighestNetprofitYear = r.Year;
                }
                _Ct = _Ct + 1;
            }

            double _Avg;
            // With no months, the average is shown as 0 instead of dividing by zero.
            if (_Ct == 0)
            {
                _Avg = 0;
            }
            else
            {
                // Worked example: profits 100, -50 and 30 give a sum of 80 and a count of 3, so
                // the average is 26.67. The maximum is 100 and the minimum is -50.
                _Avg = _Sum / _Ct;
            }



            // A text-less line item added first, drawn as a gradient separator above the statistic
            // entries.
            var lgi0 = new LegendItem { ImageStyle = LegendImageStyle.Line };
            lgi0.MarkerColor = Color.Black;
            lgi0.SeparatorType = LegendSeparatorStyle.GradientLine;
            lgi0.BackGradientStyle = GradientStyle.LeftRight;
            MyChart.Legends[0].CustomItems.Add(lgi0);

            var customItemWinner = new LegendItem
            {
                ImageStyle = LegendImageStyle.Marker,
                MarkerColor = WinnerColor,
                MarkerStyle = MarkerStyle.Triangle,
                MarkerSize = 15
            };
            var TmpLgCellW = new LegendCell { CellType = LegendCellType.SeriesSymbol };
            var TmpLegendCell5 = new LegendCell { CellType = LegendCellType.Text, ToolTip = "Monthly_Period_Analysis", Name = "WinnerCell" };
            // A month number of 0 means no month was seen, so the name is left blank. MonthName
            // without the abbreviate flag gives the full name.
            TmpLegendCell5.Text = $"Max: {_MaxProfit.RoundToSignificantDigits(numdig)} - {(HighestNetprofitNumberMonthOfTheYear == 0 ? "" : DateAndTime.MonthName(HighestNetprofitNumberMonthOfTheYear))} {HighestNetprofitYear}";
            TmpLegendCell5.Alignment = ContentAlignment.MiddleLeft;
            customItemWinner.Cells.Add(TmpLgCellW);
            customItemWinner.Cells.Add(TmpLegendCell5);
            MyChart.Legends[0].CustomItems.Add(customItemWinner);



            var customItemLoser = new LegendItem
            {
                ImageStyle = LegendImageStyle.Marker,
                MarkerColor = LoserColor,
                MarkerStyle = MarkerStyle.Triangle,
                MarkerSize = 15
            };
            var TmpLgCell5 = new LegendCell { CellType = LegendCellType.SeriesSymbol };
            var legendCell6 = new LegendCell { CellType = LegendCellType.Text, ToolTip = "Monthly_Period_Analysis", Name = "LoserCell" };
            // Same format as the winner cell, but it reports the worst month, which can itself be
            // positive if no month lost money.
            legendCell6.Text = $"Min: {_MaxLoss.RoundToSignificantDigits(numdig)} - {(LowestNetprofitNumberMonthOfTheYear == 0 ? "" : DateAndTime.MonthName(LowestNetprofitNumberMonthOfTheYear))} {LowestNetprofitYear}";
            legendCell6.Alignment = ContentAlignment.MiddleLeft;
            customItemLoser.Cells.Add(TmpLgCell5);
            customItemLoser.Cells.Add(legendCell6);
            MyChart.Legends[0].CustomItems.Add(customItemLoser);



            var customAvg = new LegendItem
            {
                ImageStyle = LegendImageStyle.Marker,
                MarkerColor = Color.White,
                MarkerStyle = MarkerStyle.Circle,
                MarkerSize = 15
            };
            var tmplgcell1 = new LegendCell { CellType = LegendCellType.SeriesSymbol };
            var legendCell7 = new LegendCell { CellType = LegendCellType.Text, ToolTip = "Monthly_Average", Name = "AvgCell" };
            legendCell7.Text = $"Avg: {_Avg.RoundToSignificantDigits(numdig)}";
            legendCell7.Alignment = ContentAlignment.MiddleLeft;
            customAvg.Cells.Add(tmplgcell1);
            customAvg.Cells.Add(legendCell7);
            MyChart.Legends[0].CustomItems.Add(customAvg);



            var customStDev = new LegendItem
            {
                ImageStyle = LegendImageStyle.Marker,
                MarkerColor = Color.White,
                MarkerStyle = MarkerStyle.Circle,
                MarkerSize = 15
            };
            var tmplgcell2 = new LegendCell { CellType = LegendCellType.SeriesSymbol };
            var legendCell8 = new LegendCell { CellType = LegendCellType.Text, ToolTip = "Monthly_Standard_Deviation", Name = "StDevCell" };
            // Shown with the same significant-digit rounding as the other legend values.
            legendCell8.Text = $"StDev: {_StDev.RoundToSignificantDigits(numdig)}";
            legendCell8.Alignment = ContentAlignment.MiddleLeft;
            customStDev.Cells.Add(tmplgcell2);
            customStDev.Cells.Add(legendCell8);
            MyChart.Legends[0].CustomItems.Add(customStDev);



            // Receives both date lists so the quarter and year axis labels span winner and loser
            // months.
            Tools.Create_Axis_QuarterAndYears(dates, loserdates, MyChart.ChartAreas[0].AxisX, true);

            // Adds the title text in the template's text colour, with the symbol name and a size
            // of 32.
            Tools.Chart_Insert_TradeMarkTitle(MyChart, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Text_color, true, MyStrategyPerformanceReport.SettingsSymbolName, 32);

            // Clears earlier customisations and then applies the single-signal template settings
            // to the chart.
            Tools.Chart_ResetCustomizzazioni(MyChart);
            Tools.Chart_AssegnaCustomizzazioni(MyChart, MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);

            // Reapplies the winner and loser colours after the template step, so these are the
            // colours the chart is drawn with.
            MyChart.Series[0].Color = WinnerColor;
            MyChart.Series[1].Color = LoserColor;
            MyChart.Update();

        }

    }
}
