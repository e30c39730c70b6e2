/*
 * Pushes the colors held in a Gantt settings object onto a chart and its areas, axes, grids,
 * legends, series and titles. The settings are stored on the chart first, then the aggregate
 * series color is set, then chart-wide background calls run, and then the first chart area is
 * styled. Most of that work goes through static helpers spread across the beeAnalyzer types, each
 * taking fixed numeric or char arguments. Direct property assignments on the Chart object model
 * follow. The final loops run over every area, axis, legend, series and title, so the last values
 * written there are the settings' text color.
 */
using beeAnalyzer;
using fenviLin;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ChartSettings
{
    internal sealed partial class ChartSettingsHelper
    {
        public static void ApplyGanttChartSettings(MyChart chart, Aggregate_Chart_GANTT_Settings settings)
        {
            // Stored before any styling, so the chart holds this settings object even if a later
            // call throws partway through.
            chart.My_Aggregate_Chart_GANTT_Settings = settings;

            // The series is looked up only when the helper's collection has at least one item. Its
            // color is set only when the IsSeries check returns false, so otherwise the series
            // keeps its current color.
            if (((SeriesCollection)beeAnalyzer.BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.GetSeriesCollection<Chart>(chart, 761, 751)).Count > 0)
            {
                Series aggregateSeries = ((SeriesCollection)beeAnalyzer.BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.GetSeriesCollection<Chart>(chart, 297, 319))[beeAnalyzer.My.Resources.Resources.DecodeString('Ë', 0, 652510154, typeof(ControlPropertyHelpers))];
                if (!beeAnalyzer.BackTestReport_Summary.IsSeries<object>(aggregateSeries, 'Ͼ', 'έ'))
                {
                    beeAnalyzer.MyPropertygridFormAdvanced.SetSeriesColor<DataPointCustomProperties>(aggregateSeries, settings.AggregateSerie_color, 521, 564);
                }
            }

            // These two chart-level calls run whether or not the series step above did anything.
            beeAnalyzer.BackTestReport_AGGREGATE_Weekly.SetChartFlag<Chart>(chart, 537, 'ȥ');
            beeAnalyzer.BackTestresult_Example.ApplyControlStyle<Control>(chart, '˩', 742);

            // Background
            beeAnalyzer.BackTestReport_ChartDotNet.ChartAxisHelper.SetChartBackColor<Chart>(chart, settings.BackgroundTop_Color, 742, 'ʅ');
            // The top and bottom settings colors and the TopBottom gradient are set in consecutive
            // calls. The gradient style is fixed here and never taken from settings.
            beeAnalyzer.SupportoGrafici.SetChartBorderColor<Chart>(chart, settings.backgroundBottom_Color, '¡', 'î');
            beeAnalyzer.My.Resources.Resources.SetChartGradient<Chart>(chart, GradientStyle.TopBottom, 193, 203);

            // Every call in this block indexes element 0 of the area collection, so the block is
            // entered only when the helper reports a count above zero. With no areas, none of the
            // area, grid, cursor or axis-title styling happens.
            if (((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 135, 202)).Count > 0)
            {
                // Plot area background
                beeAnalyzer.BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.ApplyAreaTextColor<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 979, 926))[0], settings.InnerBackgroundTop_color, 'Ȋ', 576);
                // Both the inner top and inner bottom colors go to the same first area through the
                // same helper, differing only in the color and the fixed arguments.
                beeAnalyzer.BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.ApplyAreaTextColor<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 855, 794))[0], settings.InnerbackgroundBottom_color, 'Ɠ', 472);

                // Axis labels
                beeAnalyzer.MyNRichTextLabel.ApplyLabelStyle<LabelStyle>(beeAnalyzer.BackTestresult_Example.GetAxis<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 230, 171))[0], 222, 192), 38, '\u0011'), settings.Text_color, 'ǲ', 'ǋ');
                // Each of these four label calls passes settings.Text_color and differs only in
                // the area accessor and the fixed arguments. The loop at the end of the method
                // sets LabelStyle.ForeColor again on every axis.
                beeAnalyzer.MyNRichTextLabel.ApplyLabelStyle<LabelStyle>(beeAnalyzer.BackTestresult_Example.GetAxis<Axis>(beeAnalyzer.Informative.GetSecondaryChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 1016, 949))[0], 989, 'ϫ'), 428, 'ƛ'), settings.Text_color, 'ø', 'Á');
                beeAnalyzer.MyNRichTextLabel.ApplyLabelStyle<LabelStyle>(beeAnalyzer.BackTestresult_Example.GetAxis<Axis>(beeAnalyzer.BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 657, 732))[0], 964, 984), 623, 'ɘ'), settings.Text_color, 'Ģ', 'ě');
                beeAnalyzer.MyNRichTextLabel.ApplyLabelStyle<LabelStyle>(beeAnalyzer.BackTestresult_Example.GetAxis<Axis>(beeAnalyzer.BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 935, 1002))[0], 913, 908), 444, 'Ƌ'), settings.Text_color, 'ͪ', '͓');

                // Major grids in text color
                beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(beeAnalyzer.BackTestReport_AGGREGATE_Comparision.GetAxisOfArea<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 368, 317))[0], 631, 617), 'ʃ', 'ʎ'), settings.Text_color, 183, 228);
                // These grid calls take Text_color. The Grid_color calls further down run later,
                // so wherever both reach the same grid object, Grid_color is the value that
                // remains.
                beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(beeAnalyzer.BackTestReport_AGGREGATE_Comparision.GetAxisOfArea<Axis>(beeAnalyzer.Informative.GetSecondaryChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 191, 242))[0], 856, 'ͮ'), 'ˎ', '˃'), settings.Text_color, 320, 275);
                beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(beeAnalyzer.BackTestReport_AGGREGATE_Comparision.GetAxisOfArea<Axis>(beeAnalyzer.BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 788, 857))[0], 172, 176), 'ą', 'Ĉ'), settings.Text_color, 321, 274);
                beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(beeAnalyzer.BackTestReport_AGGREGATE_Comparision.GetAxisOfArea<Axis>(beeAnalyzer.BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 485, 424))[0], 603, 582), 'F', 'K'), settings.Text_color, 437, 486);

                // Axis text colors
                beeAnalyzer.Tools.SetAxisTextColor<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 549, 616))[0], 526, 528), settings.Text_color, 940, 899);
                // The same four area accessors are used here as in the label and grid groups, each
                // receiving Text_color.
                beeAnalyzer.Tools.SetAxisTextColor<Axis>(beeAnalyzer.Informative.GetSecondaryChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 366, 291))[0], 195, 'õ'), settings.Text_color, 798, 817);
                beeAnalyzer.Tools.SetAxisTextColor<Axis>(beeAnalyzer.BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 538, 599))[0], 502, 490), settings.Text_color, 157, 178);
                beeAnalyzer.Tools.SetAxisTextColor<Axis>(beeAnalyzer.BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 513, 588))[0], 663, 650), settings.Text_color, 21, 58);

                // Axis line colors
                beeAnalyzer.Tools.SetAxisLineColor<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 945, 1020))[0], 246, 232), settings.Text_color, '̾', 850);
                // Axis line colors reuse Text_color, not Grid_color, so lines and labels always
                // match.
                beeAnalyzer.Tools.SetAxisLineColor<Axis>(beeAnalyzer.Informative.GetSecondaryChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 756, 697))[0], 800, '̖'), settings.Text_color, 'Ŗ', 314);
                beeAnalyzer.Tools.SetAxisLineColor<Axis>(beeAnalyzer.BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 791, 858))[0], 347, 327), settings.Text_color, 'α', 989);
                beeAnalyzer.Tools.SetAxisLineColor<Axis>(beeAnalyzer.BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 671, 722))[0], 280, 261), settings.Text_color, 'ŷ', 283);

                // Grids in grid color
                beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(beeAnalyzer.MyChart_.GetGridAxis<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 539, 598))[0], 721, 719), '˹', 734), settings.Grid_color, 844, 799);
                beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(beeAnalyzer.MyChart_.GetGridAxis<Axis>(beeAnalyzer.Informative.GetSecondaryChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 739, 686))[0], 108, 'Z'), '̵', 786), settings.Grid_color, 54, 101);
                beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(beeAnalyzer.MyChart_.GetGridAxis<Axis>(beeAnalyzer.BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 888, 821))[0], 162, 190), '˚', 765), settings.Grid_color, 408, 459);
                beeAnalyzer.controller.Graphs.SetGridStyle<Grid>(beeAnalyzer.MyChart_.GetGridAxis<Axis>(beeAnalyzer.BackTestReport_ChartDotNet.GetChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 13, 64))[0], 28, 1), 'ɒ', 629), settings.Grid_color, 574, 621);

                // Dotted grid lines
                beeAnalyzer.BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.SetGridDashStyle<Grid>(beeAnalyzer.MyChart_.GetGridAxis<Axis>(beeAnalyzer.controller.ChartAreaAccess.GetPrimaryChartArea<ChartArea>(((ChartAreaCollection)beeAnalyzer.MyPropertygridForm.GetChartCollection<Chart>(chart, 92, 17))[0], 152, 134), '"', 5), ChartDashStyle.Dot, 702, 701);
                // The helper call above covers one grid. These direct assignments set a dotted
                // major grid on AxisX2, AxisY2 and AxisY of the first area.
                chart.ChartAreas[0].AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chart.ChartAreas[0].AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chart.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;

                // Cursors
                chart.ChartAreas[0].CursorX.LineColor = settings.Text_color;
                // Both cursor lines take the text color, so they stay visible against whatever
                // inner background the settings chose.
                chart.ChartAreas[0].CursorY.LineColor = settings.Text_color;

                // Bold axis titles
                chart.ChartAreas[0].AxisX.TitleFont = new Font(chart.ChartAreas[0].AxisX.TitleFont, FontStyle.Bold);
                chart.ChartAreas[0].AxisX2.TitleFont = new Font(chart.ChartAreas[0].AxisX2.TitleFont, FontStyle.Bold);
                chart.ChartAreas[0].AxisY2.TitleFont = new Font(chart.ChartAreas[0].AxisY2.TitleFont, FontStyle.Bold);
                chart.ChartAreas[0].AxisY.TitleFont = new Font(chart.ChartAreas[0].AxisY.TitleFont, FontStyle.Bold);
            }

            // Only the first title is bolded, and only when one exists. Its color is set by the
            // title loop at the end.
            if (chart.Titles.Count > 0)
            {
                // The new font is built from the current font, so the title keeps its family and
                // size.
                chart.Titles[0].Font = new Font(chart.Titles[0].Font, FontStyle.Bold);
            }

            // This loop covers every chart area, not just the first, and runs even when the area
            // block above was skipped. Because it runs last, every axis ends with Text_color for
            // its title and labels, whatever the helper calls set earlier.
            foreach (ChartArea area in chart.ChartAreas)
            {
                // Area.Axes yields the area's four axes, X, Y, X2 and Y2, so secondary axes are
                // colored too.
                foreach (Axis axis in area.Axes)
                {
                    axis.TitleForeColor = settings.Text_color;
                    axis.LabelStyle.ForeColor = settings.Text_color;
                    // Strip lines with no entries are simply skipped. Every existing strip line
                    // gets its text in the text color.
                    foreach (StripLine stripLine in axis.StripLines)
                    {
                        stripLine.ForeColor = settings.Text_color;
                    }
                }
            }

            // Each legend gets both body text and title text in the text color.
            foreach (Legend legend in chart.Legends)
            {
                legend.ForeColor = settings.Text_color;
                legend.TitleForeColor = settings.Text_color;
            }

            // Header colors are set only on the first legend's cell columns. If that legend has no
            // custom columns, nothing changes.
            if (chart.Legends.Count > 0)
            {
                foreach (LegendCellColumn column in chart.Legends[0].CellColumns)
                {
                    column.HeaderForeColor = settings.Text_color;
                }
            }

            // Point labels of every series use the text color, including the aggregate series
            // styled at the start.
            foreach (Series series in chart.Series)
            {
                series.LabelForeColor = settings.Text_color;
            }

            // This covers every title, including the first one, which keeps its bold font and now
            // takes the text color as well.
            foreach (Title title in chart.Titles)
            {
                title.ForeColor = settings.Text_color;
            }
        }
    }
}
