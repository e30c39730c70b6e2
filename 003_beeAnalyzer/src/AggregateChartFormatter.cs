/*
 * Restyles a WinForms Chart from an Aggregate_Chart_Settings object in one pass. The single method
 * first colours one named series and its legend entry, then sets the outer and inner gradient
 * backgrounds. After that it sets the first chart area's axis, grid, cursor and title-font
 * styling. Finally it loops over every chart area, legend, legend column, series and title to
 * apply the text colour.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;

namespace ႷႷ
{
    internal static partial class AggregateChartFormatter
    {
        public static void ApplyAggregateChartSettings(Chart chart, Aggregate_Chart_Settings chart_settings)
        {
            // This block runs only when the chart has series, but the legend lines inside it run
            // even if the named series is not found. They require Legends[0] to hold at least two
            // custom items, or the indexer throws.
            if (chart.Series.Count > 0)
            {

                // FindByName returns null when no series has that name, which the check below
                // handles.
                DataPointCustomProperties s = chart.Series.FindByName(ႼႠ.Ⴀ(1376381078));
                if (s != null)
                {
                    s.Color = chart_settings.AggregateSerie_color;
                }
                // Legend custom items are drawn separately from the series, so they get the same
                // colour by hand to keep the legend matching the plotted line.
                chart.Legends[0].CustomItems[1].Color = chart_settings.AggregateSerie_color;
                chart.Legends[0].CustomItems[1].MarkerColor = chart_settings.AggregateSerie_color;
            }

            // ApplyPaletteColors resolves palette colours onto the series now rather than at paint
            // time, and Invalidate queues a repaint so the new colours show.
            chart.ApplyPaletteColors();
            chart.Invalidate();

            // main background
            chart.BackColor = chart_settings.BackgroundTop_Color;
            chart.BackSecondaryColor = chart_settings.backgroundBottom_Color;
            // TopBottom fades from BackColor at the top to BackSecondaryColor at the bottom.
            chart.BackGradientStyle = GradientStyle.TopBottom;

            if (chart.ChartAreas.Count > 0)
            {
                // Only the first chart area receives the inner background, tick, axis-line, grid,
                // cursor and bold-font settings; any further areas get only the text colours
                // applied in the later loop.
                ChartArea chartarea = chart.ChartAreas[0];
                // top
                chartarea.BackColor = chart_settings.InnerBackgroundTop_color;
                // bottom
                chartarea.BackSecondaryColor = chart_settings.InnerbackgroundBottom_color;

                //##########################################################
                //set COLOR on all labels ##################################

                // x bottom
                chartarea.AxisX.LabelStyle.ForeColor = chart_settings.Text_color;

                // x top
                chartarea.AxisX2.LabelStyle.ForeColor = chart_settings.Text_color;

                // y left
                chartarea.AxisY.LabelStyle.ForeColor = chart_settings.Text_color;

                // y right
                chartarea.AxisY2.LabelStyle.ForeColor = chart_settings.Text_color;

                //##########################################################


                //##########################################################
                //set COLOR on all LINES ###################################

                // TICK MARKS ------
                chartarea.AxisX.MajorTickMark.LineColor = chart_settings.Text_color;
                chartarea.AxisX2.MajorTickMark.LineColor = chart_settings.Text_color;
                chartarea.AxisY.MajorTickMark.LineColor = chart_settings.Text_color;
                chartarea.AxisY2.MajorTickMark.LineColor = chart_settings.Text_color;

                // AXIS LINES ------
                chartarea.AxisX.LineColor = chart_settings.Text_color;
                chartarea.AxisX2.LineColor = chart_settings.Text_color;
                chartarea.AxisY.LineColor = chart_settings.Text_color;
                chartarea.AxisY2.LineColor = chart_settings.Text_color;

                // AXIS TITLES ------
                chartarea.AxisX.TitleForeColor = chart_settings.Text_color;
                chartarea.AxisX2.TitleForeColor = chart_settings.Text_color;
                chartarea.AxisY.TitleForeColor = chart_settings.Text_color;
                chartarea.AxisY2.TitleForeColor = chart_settings.Text_color;

                // GRID ------

                // x bottom
                chartarea.AxisX.MajorGrid.LineColor = chart_settings.Grid_color;


                // x top
                chartarea.AxisX2.MajorGrid.LineColor = chart_settings.Grid_color;

                // y left
                chartarea.AxisY.MajorGrid.LineColor = chart_settings.Grid_color;

                // y right
                chartarea.AxisY2.MajorGrid.LineColor = chart_settings.Grid_color;


                // Dotted major grids on all four axes, drawn in Grid_color.
                chart.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chart.ChartAreas[0].AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chart.ChartAreas[0].AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chart.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;

                // cursor position
                chart.ChartAreas[0].CursorX.LineColor = chart_settings.Text_color;
                chart.ChartAreas[0].CursorY.LineColor = chart_settings.Text_color;


                // Building a Font from the existing one with FontStyle.Bold keeps its family and
                // size, so repeated calls leave the title bold at the same size.
                chart.ChartAreas[0].AxisX.TitleFont = new Font(chart.ChartAreas[0].AxisX.TitleFont, FontStyle.Bold);

                chart.ChartAreas[0].AxisX2.TitleFont = new Font(chart.ChartAreas[0].AxisX2.TitleFont, FontStyle.Bold);

                chart.ChartAreas[0].AxisY2.TitleFont = new Font(chart.ChartAreas[0].AxisY2.TitleFont, FontStyle.Bold);

                chart.ChartAreas[0].AxisY.TitleFont = new Font(chart.ChartAreas[0].AxisY.TitleFont, FontStyle.Bold);
            }

            if (chart.Titles.Count > 0)
            {
                // Only the first title is made bold, while the loop at the end recolours every
                // title.
                chart.Titles[0].Font = new Font(chart.Titles[0].Font, FontStyle.Bold);
            }


            // Repeats the title and label colouring for every chart area, including the first one
            // already styled above, and also recolours strip-line text.
            foreach (ChartArea chartarea2 in chart.ChartAreas)
            {
                Axis[] axes = chartarea2.Axes;
                int num = 0;
                while (num < axes.Length)
                {
                    Axis axis = axes[num];
                    axis.TitleForeColor = chart_settings.Text_color;
                    axis.LabelStyle.ForeColor = chart_settings.Text_color;
                    foreach (StripLine stripline in axis.StripLines)
                    {
                        stripline.ForeColor = chart_settings.Text_color;
                    }

                    // Checked arithmetic throws OverflowException instead of wrapping, though the
                    // axis array is far too short for that to happen.
                    checked { ++num; }
                }
            }

            foreach (Legend legend in chart.Legends)
            {
                legend.ForeColor = chart_settings.Text_color;

                // questo è il testo del titolo della legenda
                legend.TitleForeColor = chart_settings.Text_color;
            }



            // Indexes Legends[0] without a count check, so a chart with no legends throws here
            // even though the loop above simply skips.
            foreach (LegendCellColumn legendCellColumn in chart.Legends[0].CellColumns)
            {
                legendCellColumn.HeaderForeColor = chart_settings.Text_color;
            }



            foreach (Series series in chart.Series)
            {
                series.LabelForeColor = chart_settings.Text_color;

            }

            foreach (Title title in chart.Titles)
            {
                title.ForeColor = chart_settings.Text_color;
            }



            // This clears only the local parameter; the caller's settings object and its reference
            // are unaffected.
            chart_settings = null;


        }


    }
}
