/*
 * Charts each month's net profit from the period analysis's monthly market-to-market records.
 * Months with non-negative profit go to the chart's existing first series, and loss months go to a
 * second series added here. Each point carries a tooltip tag. After the axes, cursors and labels
 * are set up, the legend is rebuilt with custom items for the best month, the worst month, the
 * average and the standard deviation, all computed over every month. Trademark, style and template
 * settings are applied last, and then the series colours are set again.
 */
namespace beeAnalyzer;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;
using fenviLin.TradingObjects;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;

public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari : BackTestReportBase_Aggregate
{
    /// <summary>
    /// Needs a chart with at least one series and one chart area, because it reads chart.Series[0]
    /// and chart.ChartAreas[0]. The source is cast with `as`, so a value that is not this list type
    /// becomes null and the loop throws.
    /// </summary>
    public void AssegnaGrafico_Aggregate_VARI_Monthly_NetProfit(SeriesChartType ChartType,
        GraphDimensions GraphDimensions)
    {
        ResetChart();
        CurrentChartType = global::beeAnalyzer.ChartType.Aggregate_Monthly_Standard;
        var BarValues = new List<double>();
        var BarDate = new List<DateTime>();
        var boundBar = new List<TagPerPoints>();
        var LineValues = new List<double>();
        var LineDate = new List<DateTime>();
        var boundLine = new List<TagPerPoints>();
        var source = MyPeriodAnalysis._Lazy_Liste_MonthlyPeriodAnalysisAnalysi.Value
            as List<Monthly_PeriodAnalysis_MarketToMarket>;

        // Sorts by year only, and OrderBy is stable, so months within a year keep their source
        // order; for example, 2021-05 listed before 2021-02 stays first.
        foreach (var item in source.OrderBy(x => x.Year))
        {
            var netProfit = item.NetProfit;
            // A month of exactly zero profit counts as positive and goes to the bar series.
            if (item.NetProfit >= 0.0)
            {
                BarValues.Add(Tools.FormatValue(item.NetProfit, numdig));
                // Builds the first day of the month from a text date, so year 2021 and month 3
                // give "2021-3-01", which is 1 March 2021.
                BarDate.Add(DateTime.Parse(
                    $"{item.Year}-{item.NumberMonthOfTheYear}-01"));
                // Each tag is added in the same branch as its value and date, so index n of
                // boundBar matches index n of BarValues and BarDate.
                boundBar.Add(
                    new TagPerPoints(
                        $"Month {Strings.MonthName(item.NumberMonthOfTheYear, false)} {item.Year}\nNet Profit {controller.Graphs.FmtT(ref netProfit, "n")}",
                        item.NumberMonthOfTheYear));
            }
            else
            {
                LineValues.Add(Tools.FormatValue(item.NetProfit, numdig));
                LineDate.Add(DateTime.Parse(
                    $"{item.Year}-{item.NumberMonthOfTheYear}-01"));
                boundLine.Add(
                    new TagPerPoints(
                        $"Month {Strings.MonthName(item.NumberMonthOfTheYear, false)} {item.Year}\nNet Profit {controller.Graphs.FmtT(ref netProfit, "n")}",
                        item.NumberMonthOfTheYear));
            }
        }

        var chart = GetChart();
        chart.Titles.Add("Title1");
        chart.Titles[0].Text = "Monthly Net Profit";
        chart.Titles[0].Font = new Font("verdana",
            12.75f, FontStyle.Bold);
        chart.Titles.Add("Title2");
        chart.Titles[1].Text = "Positive and negative months";

        // Positive months reuse the chart's first series, while negative months get a new series
        // below.
        var winnerSerie = chart.Series[0];
        winnerSerie.Points.SuspendUpdates();
        winnerSerie.SetCustomProperty("LabelStyle", "Top");
        winnerSerie.XValueType = ChartValueType.Date;
        winnerSerie.ChartType = ChartType;
        winnerSerie.BorderWidth = 3;
        winnerSerie.SetCustomProperty("DrawSideBySide", true.ToString());
        // Pairs dates and values by index, so both lists must stay the same length.
        winnerSerie.Points.DataBindXY(BarDate, BarValues);
        winnerSerie.Points.ResumeUpdates();
        winnerSerie.Name = "Positive months";
        var winnerSeriesColor = _MyReport.MyReportCompleto.MyReportGeneralTemplate
            ._MyAggregate_Chart_Charts_Settings.WinnerSerie_color;
        winnerSerie.Color = winnerSeriesColor;
        var num1 = winnerSerie.Points.Count - 1;
        for (var n = 0; n <= num1; n++)
        {
            var point = winnerSerie.Points[n];
            // The tags line up with the points because the points were bound from lists filled in
            // the same order.
            point.Tag = boundBar[n];
            if (point.YValues[0] >= 0.0)
                point.Color = Color.FromArgb(200, winnerSeriesColor.R, winnerSeriesColor.G,
                    winnerSeriesColor.B);
        }

        // Appended after the first series; the final colour step addresses it as chart.Series[1].
        var series = new Series();
        chart.Series.Add(series);
        series.Points.SuspendUpdates();
        series.SetCustomProperty("LabelStyle", "Bottom");
        series.ChartType = ChartType;
        series.BorderWidth = 3;
        series.SetCustomProperty("DrawSideBySide", true.ToString());
        series.Points.DataBindXY(LineDate, LineValues);
        series.Points.ResumeUpdates();
        series.Name = "Negative months";
        series.XValueType = ChartValueType.Date;
        var loserSeriesColor = _MyReport.MyReportCompleto.MyReportGeneralTemplate
            ._MyAggregate_Chart_Charts_Settings.LoserSerie_color;
        series.Color = loserSeriesColor;
        var num2 = series.Points.Count - 1;
        for (var i = 0; i <= num2; i++)
        {
            var point = series.Points[i];
            // boundLine was filled alongside LineValues, so index i matches the bound point.
            point.Tag = boundLine[i];
            if (point.YValues[0] < 0.0)
                point.Color = Color.FromArgb(200, loserSeriesColor.R, loserSeriesColor.G,
                    loserSeriesColor.B);
        }

        // Value labels show only when both series together hold 15 points or fewer: 12 months show
        // labels, 24 months hide them.
        var num3 = winnerSerie.Points.Count + series.Points.Count;
        winnerSerie.IsValueShownAsLabel =
            Conversions.ToBoolean(Interaction.IIf(num3 > 15, false, true));
        series.IsValueShownAsLabel =
            Conversions.ToBoolean(Interaction.IIf(num3 > 15, false, true));
        winnerSerie.MarkerStyle = MarkerStyle.Circle;
        winnerSerie.MarkerSize = 8;
        winnerSerie.MarkerBorderColor = Color.Black;
        winnerSerie.MarkerBorderWidth = 1;

        if (chart.Legends.Count < 1)
            chart.Legends.Add("Legend1");
        chart.Legends[0].BackColor = Color.Transparent;
        chart.Legends[0].Title = "Months";

        chart.Palette = ChartColorPalette.SemiTransparent;
        var area3DStyle = chart.ChartAreas[0].Area3DStyle;
        area3DStyle.WallWidth = 0;
        area3DStyle.LightStyle = LightStyle.Realistic;

        var area = chart.ChartAreas[0];
        area.AxisX.Interval = 1.0;
        area.AxisX.Title = "Date";
        area.AxisY.Title = "Net Profit";
        area.CursorX.IsUserEnabled = true;
        area.CursorY.IsUserEnabled = true;
        area.CursorX.IntervalType = DateTimeIntervalType.Auto;
        area.CursorX.Interval = 1.0;
        area.CursorY.IntervalType = DateTimeIntervalType.Number;
        area.CursorY.Interval = 1.0;
        area.CursorX.IsUserSelectionEnabled = true;
        area.CursorY.IsUserSelectionEnabled = true;
        // An interval of 0 lets the chart choose the X interval, and VariableCount lets it vary
        // the label count with zoom.
        area.AxisX.Interval = 0.0;
        area.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
        // NaN bounds make the Y axis scale itself to the data.
        area.AxisY.Minimum = double.NaN;
        area.AxisY.Maximum = double.NaN;
        SetNumberDimension(GraphDimensions);
        Tools.Create_Axis_QuarterAndYears(BarDate, LineDate, area.AxisX, true);
        MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);
        // Clearing first keeps repeated calls from stacking duplicate statistic rows in the
        // legend.
        chart.Legends[0].CustomItems.Clear();

        // These statistics run over the unsorted source and cover every month, both positive and
        // negative.
        var sum = 0.0;
        var count = 0.0;
        var min = double.MaxValue;
        var montmin = 0;
        var max = double.MinValue;
        var montmax = 0;
        var yearmin = 0;
        var yeatmax = 0;
        var dd = Tools.StDev(source.Select(x => x.NetProfit).ToList());
        foreach (var item in source)
        {
            sum += item.NetProfit;
            // The strict comparisons keep the first month found when values tie. With empty input,
            // min stays double.MaxValue, max stays double.MinValue, and the month and year stay 0.
            if (item.NetProfit < min)
            {
                min = item.NetProfit;
                montmin = item.NumberMonthOfTheYear;
                yearmin = item.Year;
            }

            if (item.NetProfit > max)
            {
                max = item.NetProfit;
                montmax = item.NumberMonthOfTheYear;
                yeatmax = item.Year;
            }

            count += 1.0;
        }

        double avg;
        // Guards against dividing by zero on empty input. For example, profits 100, -50 and 40
        // give 90 / 3 = 30.
        if (count != 0.0)
            avg = sum / count;
        else
            avg = 0;

        // A gradient separator line sets the statistic rows apart from the series entries in the
        // legend.
        var separator = new LegendItem
        {
            ImageStyle = LegendImageStyle.Line,
            MarkerColor = Color.Black
        };
        separator.SeparatorType = LegendSeparatorStyle.GradientLine;
        separator.BackGradientStyle = GradientStyle.LeftRight;
        chart.Legends[0].CustomItems.Add(separator);

        // Best-month row, shown with a triangle in the winner colour. For max 1250 in month 3 of
        // 2021 the text reads "Max", then the formatted value, then "Monty 3y 2021".
        var Upline = new LegendItem
        {
            ImageStyle = LegendImageStyle.Marker,
            MarkerColor = winnerSeriesColor
        };
        Upline.MarkerStyle = MarkerStyle.Triangle;
        Upline.MarkerSize = 15;
        var up = new LegendCell
        {
            CellType = LegendCellType.SeriesSymbol
        };
        var upper = new LegendCell
        {
            CellType = LegendCellType.Text
        };
        upper.ToolTip = "Best month";
        // The cell names let other code find these text cells in the legend by name.
        upper.Name = "MaxCell";
        upper.Text = $"Max {Tools.FormatValue(max, numdig)} Monty {montmax}y {yeatmax}";
        upper.Alignment = ContentAlignment.MiddleLeft;
        Upline.Cells.Add(up);
        Upline.Cells.Add(upper);
        chart.Legends[0].CustomItems.Add(Upline);

        // Worst-month row, built like the best-month row but in the loser colour and from min,
        // montmin and yearmin.
        var down = new LegendItem
        {
            ImageStyle = LegendImageStyle.Marker,
            MarkerColor = loserSeriesColor
        };
        down.MarkerStyle = MarkerStyle.Triangle;
        down.MarkerSize = 15;
        var downSymbol = new LegendCell
        {
            CellType = LegendCellType.SeriesSymbol
        };
        var dwn = new LegendCell
        {
            CellType = LegendCellType.Text
        };
        dwn.ToolTip = "Worst month";
        dwn.Name = "MinCell";
        dwn.Text = $"Min {Tools.FormatValue(min, numdig)} Monty {montmin}y {yearmin}";
        dwn.Alignment = ContentAlignment.MiddleLeft;
        down.Cells.Add(downSymbol);
        down.Cells.Add(dwn);
        chart.Legends[0].CustomItems.Add(down);

        // Average row with a white circle marker; its text shows 0 when there are no months.
        var line = new LegendItem
        {
            ImageStyle = LegendImageStyle.Marker,
            MarkerColor = Color.White
        };
        line.MarkerStyle = MarkerStyle.Circle;
        line.MarkerSize = 15;
        var lineSymbol = new LegendCell
        {
            CellType = LegendCellType.SeriesSymbol
        };
        var cell = new LegendCell
        {
            CellType = LegendCellType.Text
        };
        cell.ToolTip = "Average";
        cell.Name = "AvgCell";
        cell.Text = $"Avarage {Tools.FormatValue(avg, numdig)}";
        cell.Alignment = ContentAlignment.MiddleLeft;
        line.Cells.Add(lineSymbol);
        line.Cells.Add(cell);
        chart.Legends[0].CustomItems.Add(line);

        // Standard deviation row, computed by Tools.StDev over all monthly net profits.
        var sdvLine = new LegendItem
        {
            ImageStyle = LegendImageStyle.Marker,
            MarkerColor = Color.White
        };
        sdvLine.MarkerStyle = MarkerStyle.Circle;
        sdvLine.MarkerSize = 15;
        var sdvSymbol = new LegendCell
        {
            CellType = LegendCellType.SeriesSymbol
        };
        var sdvCell = new LegendCell
        {
            CellType = LegendCellType.Text
        };
        sdvCell.ToolTip = "Standard deviation";
        sdvCell.Name = "SdvCell";
        sdvCell.Text = $"Sdv {Tools.FormatValue(dd, numdig)}";
        sdvCell.Alignment = ContentAlignment.MiddleLeft;
        sdvLine.Cells.Add(sdvSymbol);
        sdvLine.Cells.Add(sdvCell);
        chart.Legends[0].CustomItems.Add(sdvLine);

        // Branding, style and template settings are applied only after all series and legend items
        // exist.
        Tools.Chart_Insert_TradeMarkTitle(chart,
            _MyReport.MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_Charts_Settings.Text_color,
            true, "beeAnalyzer", 20);
        Tools.Chart_ApplyStyle(chart);
        Tools.Chart_ApplyTemplateSettings(chart,
            _MyReport.MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_Charts_Settings);
        // These assignments come after the style and template steps, so they set the final series
        // colours; the per-point colours set earlier are not changed here.
        chart.Series[0].Color = winnerSeriesColor;
        chart.Series[1].Color = loserSeriesColor;
        // Redraws the chart with every change above.
        chart.Update();
    }
}
