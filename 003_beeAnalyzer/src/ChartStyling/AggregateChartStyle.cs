/*
 * Recolours an existing chart from a saved colour scheme. The settings object is first stored on
 * the chart, then the outer and inner background gradients, axes, grids, cursors, legends, series
 * labels and titles take their colours from it. Text_color drives every text and axis line colour,
 * and Grid_color only the major grid lines. Nothing is created here: each step touches only
 * elements the chart already has.
 */
namespace beeAnalyzer.ChartStyling;

using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using beeAnalyzer;
using beeAnalyzer.My;
using fenviLin;
using Microsoft.VisualBasic.CompilerServices;

[StandardModule]
internal sealed class AggregateChartStyle
{
    public static void ApplySettings(MyChart chart, Aggregate_Chart_CHARTS_Settings settings)
    {
        // Stored before any recolouring, so the chart keeps these settings even if a later step
        // throws.
        chart.My_Aggregate_Chart_CHARTS_Settings = settings;

        if (chart.Series.Count > 0)
        {
            Series dataPointCustomProperties;
            try
            {
                // The name indexer throws when no series has this name; the catch turns that into
                // null, which is passed on unchanged.
                dataPointCustomProperties = chart.Series["Equity CURVE_HOURLY"];
            }
            catch (Exception exception)
            {
                // SetProjectError and ClearProjectError keep the Visual Basic Err state in step
                // while the exception is swallowed.
                ProjectData.SetProjectError(exception);
                dataPointCustomProperties = null;
                ProjectData.ClearProjectError();
            }
            BackTestReport_Weekly.ႨႳ<object>(dataPointCustomProperties, 508, 'ƴ');
        }

        MyApplication.Ⴅ<Chart>(chart, 659, 711);
        BackTestReport_AGGREGATE_Weekly.ႣႳ<System.Windows.Forms.Control>(chart, 482, 'Ǥ');

        chart.BackColor = settings.BackgroundTop_Color;
        chart.BackSecondaryColor = settings.backgroundBottom_Color;
        // TopBottom blends BackColor at the top into BackSecondaryColor at the bottom.
        chart.BackGradientStyle = GradientStyle.TopBottom;

        if (chart.ChartAreas.Count > 0)
        {
            // Only the first area gets the inner gradient, grid and cursor colours; any further
            // areas get only the text colours from the loop below.
            ChartArea area = chart.ChartAreas[0];
            area.BackColor = settings.InnerBackgroundTop_color;
            area.BackSecondaryColor = settings.InnerbackgroundBottom_color;

            foreach (Axis axis in new[] { area.AxisX, area.AxisY, area.AxisX2, area.AxisY2 })
            {
                axis.LabelStyle.ForeColor = settings.Text_color;
                axis.MajorTickMark.LineColor = settings.Text_color;
                axis.LineColor = settings.Text_color;
                axis.TitleForeColor = settings.Text_color;
                axis.MajorGrid.LineColor = settings.Grid_color;
                axis.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                // Builds a bold copy of the current title font, keeping its family and size.
                axis.TitleFont = new Font(axis.TitleFont, FontStyle.Bold);
            }

            area.CursorX.LineColor = settings.Text_color;
            area.CursorY.LineColor = settings.Text_color;
        }

        if (chart.Titles.Count > 0)
        {
            chart.Titles[0].Font = new Font(chart.Titles[0].Font, FontStyle.Bold);
        }

        // Runs over every area, so areas after the first also get axis text colours, and
        // strip-line text is recoloured everywhere.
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

        if (chart.Legends.Count > 0)
        {
            // Only the first legend's column headers are recoloured.
            foreach (LegendCellColumn column in chart.Legends[0].CellColumns)
            {
                column.HeaderForeColor = settings.Text_color;
            }
        }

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
