/*
 * Applies a Gantt-chart colour scheme to a chart and stores the settings on it so they stay with
 * the chart. The first series, chart area, title and legend get extra styling: series colour,
 * inner background, grid, cursor colours and bold fonts. Text colour is then applied across every
 * chart area, axis, strip line, legend, series label and title. Each step skips cleanly when the
 * matching chart collection is empty.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using beeAnalyzer;
using fenviLin;

namespace ႷႷ
{
    internal sealed partial class ChartSettingsApplier
    {
        public static void ApplyGanttSettings(MyChart chart, Aggregate_Chart_GANTT_Settings settings)
        {
            // The settings are stored on the chart before any styling, so the chart holds them
            // even though the later steps only copy colours out of them.
            chart.My_Aggregate_Chart_GANTT_Settings = settings;
            // Only the first series takes the aggregate colour; a chart with no series skips this
            // step instead of throwing on the index.
            if (chart.Series.Count > 0)
            {
                Series series = chart.Series[0];
                if (series != null)
                {
                    series.Color = settings.AggregateSerie_color;
                }
            }
            // Axis auto values are reset and the chart redrawn before the colour pass, so the
            // colours below are set on top of freshly recalculated axes.
            chart.ResetAutoValues();
            chart.Refresh();
            // This local holds the same settings reference, so reading from it or from settings
            // gives the same values.
            Aggregate_Chart_GANTT_Settings aggregate_Chart_GANTT_Settings = settings;
            chart.BackColor = aggregate_Chart_GANTT_Settings.BackgroundTop_Color;
            chart.BackSecondaryColor = aggregate_Chart_GANTT_Settings.backgroundBottom_Color;
            // The outer background blends from the top colour down to the bottom colour.
            chart.BackGradientStyle = GradientStyle.TopBottom;
            // Grid, cursor, inner background and bold axis titles go only to the first chart area;
            // other areas get only the text colours from the loop below.
            if (chart.ChartAreas.Count > 0)
            {
                chart.ChartAreas[0].BackColor = aggregate_Chart_GANTT_Settings.InnerBackgroundTop_color;
                // The secondary colour only shows if the area's own gradient or hatch style is
                // set, because this method does not set it.
                chart.ChartAreas[0].BackSecondaryColor = aggregate_Chart_GANTT_Settings.InnerbackgroundBottom_color;
                chart.ChartAreas[0].AxisX.LabelStyle.ForeColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].AxisX2.LabelStyle.ForeColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].AxisY.LabelStyle.ForeColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].AxisY2.LabelStyle.ForeColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].AxisX.MajorTickMark.LineColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].AxisX2.MajorTickMark.LineColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].AxisY.MajorTickMark.LineColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].AxisY2.MajorTickMark.LineColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].AxisX.TitleForeColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].AxisX2.TitleForeColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].AxisY.TitleForeColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].AxisY2.TitleForeColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].AxisX.LineColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].AxisX2.LineColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].AxisY.LineColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].AxisY2.LineColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].AxisX.MajorGrid.LineColor = aggregate_Chart_GANTT_Settings.Grid_color;
                chart.ChartAreas[0].AxisX2.MajorGrid.LineColor = aggregate_Chart_GANTT_Settings.Grid_color;
                chart.ChartAreas[0].AxisY.MajorGrid.LineColor = aggregate_Chart_GANTT_Settings.Grid_color;
                chart.ChartAreas[0].AxisY2.MajorGrid.LineColor = aggregate_Chart_GANTT_Settings.Grid_color;
                // All four major grids are drawn dotted, whatever dash style they had before.
                chart.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chart.ChartAreas[0].AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chart.ChartAreas[0].AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chart.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chart.ChartAreas[0].CursorX.LineColor = aggregate_Chart_GANTT_Settings.Text_color;
                chart.ChartAreas[0].CursorY.LineColor = aggregate_Chart_GANTT_Settings.Text_color;
                // new Font(existing, FontStyle.Bold) keeps the family and size but replaces the
                // whole style, so an italic or underlined title becomes plain bold.
                chart.ChartAreas[0].AxisX.TitleFont = new Font(chart.ChartAreas[0].AxisX.TitleFont, FontStyle.Bold);
                chart.ChartAreas[0].AxisX2.TitleFont = new Font(chart.ChartAreas[0].AxisX2.TitleFont, FontStyle.Bold);
                chart.ChartAreas[0].AxisY2.TitleFont = new Font(chart.ChartAreas[0].AxisY2.TitleFont, FontStyle.Bold);
                chart.ChartAreas[0].AxisY.TitleFont = new Font(chart.ChartAreas[0].AxisY.TitleFont, FontStyle.Bold);
            }
            // Only the first title is made bold; every title is recoloured further down.
            if (chart.Titles.Count > 0)
            {
                chart.Titles[0].Font = new Font(chart.Titles[0].Font, FontStyle.Bold);
            }
            // This pass covers every chart area, not just the first, so extra areas still get
            // readable axis text and strip-line labels.
            foreach (ChartArea chartArea in chart.ChartAreas)
            {
                Axis[] axes = chartArea.Axes;
                for (int i = 0; i < axes.Length; i = checked(i + 1))
                {
                    Axis axis = axes[i];
                    axis.TitleForeColor = aggregate_Chart_GANTT_Settings.Text_color;
                    axis.LabelStyle.ForeColor = aggregate_Chart_GANTT_Settings.Text_color;
                    foreach (StripLine stripLine in axis.StripLines)
                    {
                        stripLine.ForeColor = aggregate_Chart_GANTT_Settings.Text_color;
                    }
                }
            }
            foreach (Legend legend in chart.Legends)
            {
                legend.ForeColor = aggregate_Chart_GANTT_Settings.Text_color;
                legend.TitleForeColor = aggregate_Chart_GANTT_Settings.Text_color;
            }
            // Column header colours go only to the first legend, while the loop above recolours
            // the text and titles of every legend.
            if (chart.Legends.Count > 0)
            {
                foreach (LegendCellColumn cellColumn in chart.Legends[0].CellColumns)
                {
                    cellColumn.HeaderForeColor = settings.Text_color;
                }
            }
            // Every series gets the label text colour, unlike the series colour, which only the
            // first series received.
            foreach (Series series in chart.Series)
            {
                series.LabelForeColor = aggregate_Chart_GANTT_Settings.Text_color;
            }
            foreach (Title title in chart.Titles)
            {
                title.ForeColor = aggregate_Chart_GANTT_Settings.Text_color;
            }
        }
    }
}
