/*
 * Applies one aggregate color and font scheme to a MyChart in a single pass and returns nothing.
 * It stores the settings on the chart, colors the series named "Default" and a legend item, sets
 * gradient backgrounds, colors axes, grids, cursors and text, bolds axis and title fonts, and
 * finally colors titles by their tag. The chart needs at least one chart area and a first legend
 * with at least two custom items, because both are indexed without checks and indexing throws
 * otherwise.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using beeAnalyzer;
using fenviLin;

namespace ChartSettings
{
    internal sealed partial class ChartSettingsHelper
    {
        public static void ApplyAggregateChartSettings(MyChart chart, Aggregate_Chart_Settings settings)
        {
            // The settings are stored before any styling, so they stay attached to the chart even
            // if a later indexing step throws.
            chart.My_Aggregate_Chart_Settings = settings;
            if (chart.Series.Count > 0)
            {
                // FindByName returns null when no series is named "Default", so the null check
                // below covers a missing name.
                DataPointCustomProperties dataPoint = chart.Series.FindByName("Default");
                if (dataPoint != null) dataPoint.Color = settings.AggregateSerie_color;
            }

            // Index 1 is the second custom legend item. With fewer than two items this throws
            // before any background is changed.
            chart.Legends[0].CustomItems[1].Color = settings.AggregateSerie_color;
            chart.Legends[0].CustomItems[1].BorderColor = settings.AggregateSerie_color;
            // Invalidate only schedules a repaint, so the assignments below still appear in the
            // next paint.
            chart.ApplyPaletteColors();
            chart.Invalidate();

            chart.BackColor = settings.BackgroundTop_Color;
            chart.BackSecondaryColor = settings.backgroundBottom_Color;
            chart.BackGradientStyle = GradientStyle.TopBottom;
            // This Count guard covers only the two lines inside it. From here on ChartAreas[0] is
            // indexed directly, so an empty collection throws there anyway.
            if (chart.ChartAreas.Count > 0)
            {
                chart.ChartAreas[0].BackColor = settings.InnerBackgroundTop_color;
                chart.ChartAreas[0].BackSecondaryColor = settings.InnerbackgroundBottom_color;
            }

            chart.ChartAreas[0].AxisX.LabelStyle.ForeColor = settings.Text_color;
            chart.ChartAreas[0].AxisX2.LabelStyle.ForeColor = settings.Text_color;
            chart.ChartAreas[0].AxisY2.LabelStyle.ForeColor = settings.Text_color;
            chart.ChartAreas[0].AxisY.LabelStyle.ForeColor = settings.Text_color;

            chart.ChartAreas[0].AxisX.MajorTickMark.LineColor = settings.Text_color;
            chart.ChartAreas[0].AxisX2.MajorTickMark.LineColor = settings.Text_color;
            chart.ChartAreas[0].AxisY2.MajorTickMark.LineColor = settings.Text_color;
            chart.ChartAreas[0].AxisY.MajorTickMark.LineColor = settings.Text_color;

            chart.ChartAreas[0].AxisX.TitleForeColor = settings.Text_color;
            chart.ChartAreas[0].AxisX2.TitleForeColor = settings.Text_color;
            chart.ChartAreas[0].AxisY2.TitleForeColor = settings.Text_color;
            chart.ChartAreas[0].AxisY.TitleForeColor = settings.Text_color;

            chart.ChartAreas[0].AxisX.LineColor = settings.Text_color;
            chart.ChartAreas[0].AxisX2.LineColor = settings.Text_color;
            chart.ChartAreas[0].AxisY2.LineColor = settings.Text_color;
            chart.ChartAreas[0].AxisY.LineColor = settings.Text_color;

            chart.ChartAreas[0].AxisX.MajorGrid.LineColor = settings.Grid_color;
            chart.ChartAreas[0].AxisX2.MajorGrid.LineColor = settings.Grid_color;
            chart.ChartAreas[0].AxisY2.MajorGrid.LineColor = settings.Grid_color;
            chart.ChartAreas[0].AxisY.MajorGrid.LineColor = settings.Grid_color;

            // The dotted grid pattern is fixed and does not come from the settings.
            chart.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chart.ChartAreas[0].AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chart.ChartAreas[0].AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chart.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;

            chart.ChartAreas[0].CursorX.LineColor = settings.Text_color;
            chart.ChartAreas[0].CursorY.LineColor = settings.Text_color;

            // The Font(prototype, style) constructor keeps the family and size but sets the style
            // to Bold alone, so italic or underline on the existing title font is dropped. Calling
            // this again leaves the font bold.
            chart.ChartAreas[0].AxisX.TitleFont = new Font(chart.ChartAreas[0].AxisX.TitleFont, FontStyle.Bold);

            chart.ChartAreas[0].AxisX2.TitleFont = new Font(chart.ChartAreas[0].AxisX2.TitleFont, FontStyle.Bold);

            chart.ChartAreas[0].AxisY2.TitleFont = new Font(chart.ChartAreas[0].AxisY2.TitleFont, FontStyle.Bold);

            chart.ChartAreas[0].AxisY.TitleFont = new Font(chart.ChartAreas[0].AxisY.TitleFont, FontStyle.Bold);

            if (chart.Titles.Count > 0)
            {
                chart.Titles[0].Font = new Font(chart.Titles[0].Font, FontStyle.Bold);
            }
            // This loop covers every axis of every chart area, so areas after the first also get
            // the text color, as does strip line text.
            foreach (var axis in chart.ChartAreas.SelectMany(x => x.Axes))
            {
                axis.TitleForeColor = settings.Text_color;
                axis.LabelStyle.ForeColor = settings.Text_color;
                foreach (var item in axis.StripLines)
                {
                    item.ForeColor = settings.Text_color;
                }
            }
            foreach (var t in chart.Legends)
            {
                t.ForeColor = settings.Text_color;
                t.TitleForeColor = settings.Text_color;
            }
            // Only the first legend's cell column headers are colored, while ForeColor above went
            // to every legend.
            foreach (var t in chart.Legends[0].CellColumns)
            {
                t.HeaderForeColor = settings.Text_color;
            }
            foreach (Series item in chart.Series)
            {
                item.LabelForeColor = settings.Text_color;
            }

            foreach (Title item in chart.Titles)
            {
                // Titles with no Tag keep whatever ForeColor they already had.
                if (item.Tag != null)
                {
                    if (item.Tag is beeAnalyzer.Tools.TagPerTitle && ((beeAnalyzer.Tools.TagPerTitle)item.Tag).IsFiligrane)
                    {
                        // Alpha 30 of 255 leaves the text about 12% opaque. For example, a white
                        // Text_color gives ARGB(30, 255, 255, 255). Any other tagged title gets
                        // the full Text_color.
                        item.ForeColor = Color.FromArgb(30, settings.Text_color.R, settings.Text_color.G, settings.Text_color.B);
                    }
                    else
                    {
                        item.ForeColor = settings.Text_color;
                    }
                }
            }
        }
    }
}
