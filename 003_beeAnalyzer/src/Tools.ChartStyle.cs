/*
 * Applies a colour theme from a SingleSignal_Chart_Settings object to a MyChart and stores the
 * settings on the chart. It works from the outside in: first the chart background, then each chart
 * area's background, four axes, grid and cursors, then legends, series labels and titles. Last, it
 * gives the first series the signal colour and refreshes the chart.
 */
using Microsoft.VisualBasic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;
using beeUI;
namespace beeAnalyzer
{
    public partial class Tools
    {
        /// <summary>
        /// A null settings throws at the first colour read after the assignment, and by then the
        /// chart already refers to it.
        /// </summary>
        internal static void ApplicaStile(MyChart chart, SingleSignal_Chart_Settings settings)
        {
            chart.My_SingleSignal_Chart_Settings = settings;

            // Grafico...
            chart.BackColor = settings.BackgroundTop_Color;
            // With TopBottom, BackColor is the top of the gradient and BackSecondaryColor the
            // bottom, so the two settings colours blend vertically.
            chart.BackSecondaryColor = settings.backgroundBottom_Color;
            chart.BackGradientStyle = GradientStyle.TopBottom;

            // OGGETTI...
            foreach (ChartArea chartArea in chart.ChartAreas)
            {
                // Each plot area gets its own top-to-bottom gradient from the inner colours, so it
                // can stand apart from the outer chart background.
                chartArea.BackGradientStyle = GradientStyle.TopBottom;
                chartArea.BackColor = settings.InnerBackgroundTop_color;
                chartArea.BackSecondaryColor = settings.InnerbackgroundBottom_color;

                // Text_color is shared by labels, major tick marks, axis lines and titles on both
                // primary and secondary axes.
                chartArea.AxisX.LabelStyle.ForeColor = settings.Text_color;
                chartArea.AxisX2.LabelStyle.ForeColor = settings.Text_color;
                chartArea.AxisY.LabelStyle.ForeColor = settings.Text_color;
                chartArea.AxisY2.LabelStyle.ForeColor = settings.Text_color;

                chartArea.AxisX.MajorTickMark.LineColor = settings.Text_color;
                chartArea.AxisX2.MajorTickMark.LineColor = settings.Text_color;
                chartArea.AxisY.MajorTickMark.LineColor = settings.Text_color;
                chartArea.AxisY2.MajorTickMark.LineColor = settings.Text_color;

                chartArea.AxisX.LineColor = settings.Text_color;
                chartArea.AxisX2.LineColor = settings.Text_color;
                chartArea.AxisY.LineColor = settings.Text_color;
                chartArea.AxisY2.LineColor = settings.Text_color;

                chartArea.AxisX.TitleForeColor = settings.Text_color;
                chartArea.AxisX2.TitleForeColor = settings.Text_color;
                chartArea.AxisY.TitleForeColor = settings.Text_color;
                chartArea.AxisY2.TitleForeColor = settings.Text_color;

                // Grid lines take Grid_color instead of the text colour, and are drawn dotted on
                // all four axes.
                chartArea.AxisX.MajorGrid.LineColor = settings.Grid_color;
                chartArea.AxisX2.MajorGrid.LineColor = settings.Grid_color;
                chartArea.AxisY.MajorGrid.LineColor = settings.Grid_color;
                chartArea.AxisY2.MajorGrid.LineColor = settings.Grid_color;
                chartArea.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chartArea.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chartArea.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chartArea.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chartArea.CursorX.LineColor = settings.Text_color;
                chartArea.CursorY.LineColor = settings.Text_color;
                // Runs after the direct colour assignments above, so any colour that ApplyAxisColors
                // sets on the same axis parts is the one that remains.
                ApplyAxisColors(chartArea.AxisX, settings.Grid_color, settings.Text_color);
                ApplyAxisColors(chartArea.AxisY, settings.Grid_color, settings.Text_color);
                ApplyAxisColors(chartArea.AxisX2, settings.Grid_color, settings.Text_color);
                ApplyAxisColors(chartArea.AxisY2, settings.Grid_color, settings.Text_color);
            }

            // LEGENDA...
            foreach (Legend legend in chart.Legends)
            {
                legend.ForeColor = settings.Text_color;
                legend.TitleForeColor = settings.Text_color;
                // Clearing the title means the title colour set just above only shows if a title
                // is assigned later.
                legend.Title = string.Empty;
            }

            // Only label colours change here; the series' own colours are left as they are, except
            // the first one below.
            foreach (Series serie in chart.Series)
            {
                serie.LabelForeColor = settings.Text_color;
            }

            ApplyTitleColors(chart, settings.Text_color);
            // The Count check keeps index 0 from throwing on a chart with no series.
            if (chart.Series.Count > 0)
            {
                Series primaSerie = chart.Series[0];
                if (!Information.IsNothing(primaSerie))
                {
                    primaSerie.Color = settings.SignalSerie_color;
                }
            }

            // Refreshes the chart so the new colours are drawn straight away.
            chart.Update();
        }
    }
}
