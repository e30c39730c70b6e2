/*
 * Restyles a Windows Forms chart from an Aggregate_Chart_Settings object, so that one call
 * recolors the aggregate series, legend, background, axes, grids, titles and labels. It works in
 * two passes. The first goes through helper calls and direct property sets on the first chart area
 * and the first legend. The second loops over every chart area, axis, strip line, legend, series
 * and title and sets their foreground colors to Text_color. Grid_color is used only for the second
 * group of grid calls, and the background colors only for the chart and area fills.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeAnalyzer;
using fenviLin;

namespace ChartSettings
{
    internal sealed partial class ChartSettingsHelper
    {
        /// <summary>
        /// Fails with an index exception if the chart has no legend or if the first legend has
        /// fewer than two custom items, because index 1 of the first legend's custom items is read
        /// without a check.
        /// </summary>
        public static void ApplyAggregateChartColors(Chart chart, Aggregate_Chart_Settings settings)
        {
            // Looks up the series by key only when the collection is not empty, so an empty chart
            // skips the series recolor instead of failing on the lookup.
            if (((SeriesCollection)BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.GetSeriesCollection<Chart>(chart, 344, 334)).Count > 0)
            {
                Series serie = ((SeriesCollection)BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.GetSeriesCollection<Chart>(chart, 423, 433))[beeAnalyzer.My.Resources.Resources.Ⴀ('Ô', 4, 652510158, typeof(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerPoints))];
                // The aggregate color is applied only when this check returns false. When it
                // returns true, the series keeps its current color, but the legend item below is
                // still recolored.
                if (!BackTestReport_Summary.IsSeries<object>(serie, '\u0307', '\u0354'))
                {
                    MyPropertygridFormAdvanced.SetSeriesColor<DataPointCustomProperties>(serie, settings.AggregateSerie_color, 1008, 973);
                }
            }
            // Both helpers get the same legend item and the same color, so the second legend entry
            // matches the aggregate series.
            MyNRichTextLabel.ႣႤ<LegendItem>(chart.Legends[0].CustomItems[1], settings.AggregateSerie_color, 402, 387);
            BackTestReport_AGGREGATE_Annual.ႳႣ<LegendItem>(chart.Legends[0].CustomItems[1], settings.AggregateSerie_color, 394, 440);
            BackTestReport_AGGREGATE_Weekly.SetChartFlag<Chart>(chart, 462, 'ǲ');
            BackTestresult_Example.ApplyControlStyle<Control>(chart, 'ī', 292);
            // The top background color is passed first and the bottom color second, then the
            // TopBottom gradient style is passed to the chart.
            BackTestReport_ChartDotNet.ChartAxisHelper.SetChartBackColor<Chart>(chart, settings.BackgroundTop_Color, 602, 'ȹ');
            SupportoGrafici.SetChartBorderColor<Chart>(chart, settings.backgroundBottom_Color, 'ˢ', 'ʭ');
            beeAnalyzer.My.Resources.Resources.SetChartGradient<Chart>(chart, GradientStyle.TopBottom, 1004, 998);
            // Guards the [0] index below. A chart with no areas skips all per-area styling, and
            // the loops further down then have no areas to visit.
            if (((ChartAreaCollection)MyPropertygridForm.GetChartCollection<Chart>(chart, 722, 671)).Count > 0)
            {
                ChartArea area = ((ChartAreaCollection)MyPropertygridForm.GetChartCollection<Chart>(chart, 177, 252))[0];
                // Both inner background colors go to the same helper on the same area, the top
                // color first and then the bottom color.
                BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.ApplyAreaTextColor<ChartArea>(area, settings.InnerBackgroundTop_color, 'Ϸ', 957);
                BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.ApplyAreaTextColor<ChartArea>(area, settings.InnerbackgroundBottom_color, '\u0314', 863);

                // Each block of four calls applies one setting to the axes reached through four
                // different accessor helpers. Keep the blocks in step if one of them changes.
                MyNRichTextLabel.ApplyLabelStyle<LabelStyle>(BackTestresult_Example.GetAxis<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(area, 173, 179), 499, 'Ǆ'), settings.Text_color, 'ώ', 'Ϸ');
                MyNRichTextLabel.ApplyLabelStyle<LabelStyle>(BackTestresult_Example.GetAxis<Axis>(Informative.GetSecondaryChartArea<ChartArea>(area, 516, 'Ȳ'), 345, 'Ů'), settings.Text_color, 'ä', 'Ý');
                MyNRichTextLabel.ApplyLabelStyle<LabelStyle>(BackTestresult_Example.GetAxis<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(area, 584, 596), 37, '\u0012'), settings.Text_color, 'Ì', 'õ');
                MyNRichTextLabel.ApplyLabelStyle<LabelStyle>(BackTestresult_Example.GetAxis<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(area, 1007, 1010), 578, 'ɵ'), settings.Text_color, '\u0352', '\u036B');

                beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(BackTestReport_AGGREGATE_Comparision.GetAxisOfArea<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(area, 378, 356), 'Δ', 'Ι'), settings.Text_color, 865, 818);
                beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(BackTestReport_AGGREGATE_Comparision.GetAxisOfArea<Axis>(Informative.GetSecondaryChartArea<ChartArea>(area, 229, 'Ó'), ',', '!'), settings.Text_color, 533, 582);
                beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(BackTestReport_AGGREGATE_Comparision.GetAxisOfArea<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(area, 85, 73), 'ʿ', 'ʲ'), settings.Text_color, 418, 497);
                beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(BackTestReport_AGGREGATE_Comparision.GetAxisOfArea<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(area, 347, 326), '\u0301', '\u034C'), settings.Text_color, 880, 803);

                Tools.SetAxisTextColor<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(area, 735, 705), settings.Text_color, 560, 543);
                Tools.SetAxisTextColor<Axis>(Informative.GetSecondaryChartArea<ChartArea>(area, 262, 'İ'), settings.Text_color, 901, 938);
                Tools.SetAxisTextColor<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(area, 513, 541), settings.Text_color, 262, 297);
                Tools.SetAxisTextColor<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(area, 546, 575), settings.Text_color, 828, 787);

                Tools.SetAxisLineColor<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(area, 633, 615), settings.Text_color, 'ř', 309);
                Tools.SetAxisLineColor<Axis>(Informative.GetSecondaryChartArea<ChartArea>(area, 77, '{'), settings.Text_color, 'b', 14);
                Tools.SetAxisLineColor<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(area, 741, 761), settings.Text_color, 'í', 129);
                Tools.SetAxisLineColor<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(area, 386, 415), settings.Text_color, 'ɲ', 542);

                beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(MyChart_.GetGridAxis<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(area, 481, 511), 'ϑ', 1014), settings.Grid_color, 772, 855);
                beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(MyChart_.GetGridAxis<Axis>(Informative.GetSecondaryChartArea<ChartArea>(area, 817, '\u0307'), 'Ż', 348), settings.Grid_color, 670, 717);
                beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(MyChart_.GetGridAxis<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(area, 865, 893), 'ũ', 334), settings.Grid_color, 816, 867);
                beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(MyChart_.GetGridAxis<Axis>(BackTestReport_ChartDotNet.GetChartArea<ChartArea>(area, 937, 948), 'ȷ', 528), settings.Grid_color, 531, 576);

                // All four major grids are drawn dotted, whatever colors the helpers set above.
                area.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                area.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                area.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                area.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                // The cursor lines use the text color so they stay visible against the chosen
                // background.
                area.CursorX.LineColor = settings.Text_color;
                area.CursorY.LineColor = settings.Text_color;
                // Font(Font, FontStyle) keeps the family and size but replaces the whole style, so
                // any italic or underline on an axis title is dropped and only Bold remains.
                area.AxisX.TitleFont = new Font(area.AxisX.TitleFont, FontStyle.Bold);
                area.AxisX2.TitleFont = new Font(area.AxisX2.TitleFont, FontStyle.Bold);
                area.AxisY2.TitleFont = new Font(area.AxisY2.TitleFont, FontStyle.Bold);
                area.AxisY.TitleFont = new Font(area.AxisY.TitleFont, FontStyle.Bold);
            }
            if (chart.Titles.Count > 0)
            {
                // Only the first title is made bold, but every title gets the text color in the
                // loop at the end.
                chart.Titles[0].Font = new Font(chart.Titles[0].Font, FontStyle.Bold);
            }
            // Unlike the block above, this loop covers every chart area, not only the first, so
            // axis titles, labels and strip-line text in extra areas also take Text_color.
            foreach (ChartArea chartArea in chart.ChartAreas)
            {
                foreach (Axis axis in chartArea.Axes)
                {
                    axis.TitleForeColor = settings.Text_color;
                    axis.LabelStyle.ForeColor = settings.Text_color;
                    foreach (StripLine stripLine in axis.StripLines)
                    {
                        stripLine.ForeColor = settings.Text_color;
                    }
                }
            }
            foreach (Legend legend in chart.Legends)
            {
                legend.ForeColor = settings.Text_color;
                legend.TitleForeColor = settings.Text_color;
            }
            foreach (LegendCellColumn legendCellColumn in chart.Legends[0].CellColumns)
            {
                legendCellColumn.HeaderForeColor = settings.Text_color;
            }
            // Sets only the label text color of each series. The series line colors are left as
            // they are.
            foreach (Series series in chart.Series)
            {
                series.LabelForeColor = settings.Text_color;
            }
            foreach (Title title in chart.Titles)
            {
                title.ForeColor = settings.Text_color;
            }
        }
    }
}
