/*
 * Applies a colour scheme from a settings object to a chart. The settings are first stored on the
 * chart, then used to set gradient backgrounds for the chart and for each chart area. Every axis
 * gets label, tick, line, title, grid and cursor colours, and each axis is then passed to
 * ApplyAxisColors. Legends, series labels, titles and the first series are recoloured last, and
 * the chart is repainted.
 */
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;

namespace beeAnalyzer
{
    public partial class Tools

    {
        /// <summary>
        /// The settings are stored on the chart before any colour is read, so a null settings value
        /// is already saved when the first property access throws.
        /// </summary>
        internal static void Aggregate_ChangingColor(MyChart myChart, Aggregate_Chart_CHARTS_Settings settings)
        {
            MyChart ch = myChart;

            ch.My_Aggregate_Chart_CHARTS_Settings = settings;
            ch.BackColor = settings.BackgroundTop_Color;

            ch.BackSecondaryColor = settings.backgroundBottom_Color;

            // With TopBottom, the gradient runs from BackColor at the top to BackSecondaryColor at
            // the bottom, so both colour lines above are needed.
            ch.BackGradientStyle = GradientStyle.TopBottom;

            // Every chart area gets the same scheme, and a chart with no areas skips this block
            // entirely.
            foreach (ChartArea area in ch.ChartAreas)
            {
                area.BackGradientStyle = GradientStyle.TopBottom;

                area.BackColor = settings.InnerBackgroundTop_color;

                area.BackSecondaryColor = settings.InnerbackgroundBottom_color;

                //settings of axis
                area.AxisX.LabelStyle.ForeColor = settings.Text_color;
                // The secondary X2 and Y2 axes are coloured as well, so they match the scheme
                // whenever they are shown.
                area.AxisX2.LabelStyle.ForeColor = settings.Text_color;
                area.AxisY.LabelStyle.ForeColor = settings.Text_color;
                area.AxisY2.LabelStyle.ForeColor = settings.Text_color;

                //tick marks color
                area.AxisX.MajorTickMark.LineColor = settings.Text_color;
                area.AxisX2.MajorTickMark.LineColor = settings.Text_color;
                area.AxisY.MajorTickMark.LineColor = settings.Text_color;
                area.AxisY2.MajorTickMark.LineColor = settings.Text_color;

                //axis line color
                area.AxisX.LineColor = settings.Text_color;
                area.AxisX2.LineColor = settings.Text_color;
                area.AxisY.LineColor = settings.Text_color;
                area.AxisY2.LineColor = settings.Text_color;

                //axis title color
                area.AxisX.TitleForeColor = settings.Text_color;
                area.AxisX2.TitleForeColor = settings.Text_color;
                area.AxisY.TitleForeColor = settings.Text_color;
                area.AxisY2.TitleForeColor = settings.Text_color;

                //Grid line color
                area.AxisX.MajorGrid.LineColor = settings.Grid_color;
                area.AxisX2.MajorGrid.LineColor = settings.Grid_color;
                area.AxisY.MajorGrid.LineColor = settings.Grid_color;
                area.AxisY2.MajorGrid.LineColor = settings.Grid_color;

                //grid line style
                area.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                area.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                area.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                area.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;


                //chart cursor line color 
                area.CursorX.LineColor = settings.Text_color;
                area.CursorY.LineColor = settings.Text_color;

                //settings of  axis
                ApplyAxisColors(area.AxisX, settings.Grid_color, settings.Text_color);
                ApplyAxisColors(area.AxisY, settings.Grid_color, settings.Text_color);
                ApplyAxisColors(area.AxisX2, settings.Grid_color, settings.Text_color);
                ApplyAxisColors(area.AxisY2, settings.Grid_color, settings.Text_color);
            }
            //legend settings
            foreach (Legend legend in ch.Legends)
            {
                legend.ForeColor = (settings.Text_color);
                legend.TitleForeColor = (settings.Text_color);
                // The legend title is cleared on every call, so a title set before this call is
                // lost.
                legend.Title = string.Empty;
            }
            //series text color setting
            foreach (Series serie in ch.Series)
            {
                serie.LabelForeColor = settings.Text_color;
            }

            // ApplyTitleColors is given the chart and the text colour only.
            ApplyTitleColors(ch, settings.Text_color);

            //serie 1 color changing 
            if (ch.Series.Count > 0)
            {
                var value = ch.Series[0];
                if (((object)value) != null)
                    value.Color = settings.SignalSerie_color;
            }
            // Update repaints any invalidated area right away rather than waiting for the next
            // paint message.
            ch.Update();
        }
    }
}
