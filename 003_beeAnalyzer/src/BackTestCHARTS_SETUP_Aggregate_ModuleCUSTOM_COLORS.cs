/*
 * Applies an aggregate-chart color scheme to a MyChart and records it on the chart. It colors the
 * first series and the matching legend swatch, then sets gradient backgrounds, axis, grid and
 * cursor colors, and bold fonts on the first chart area and title. A final pass walks every area,
 * axis, strip line, legend, series and title to set text colors.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic;
using fenviLin;

namespace beeAnalyzer
{
    internal static partial class BackTestCHARTS_SETUP_Aggregate_ModuleCUSTOM_CO
    {
        /// <summary>
        /// Needs Legends[0] to exist with at least two custom items, or the indexing below throws
        /// ArgumentOutOfRangeException; only the series, area and title lookups are guarded by
        /// count checks.
        /// </summary>
        public static void SetAggregateChartColors(MyChart Graphic, Aggregate_Chart_Settings xValue)
        {
            Graphic.My_Aggregate_Chart_Settings = xValue; //keeps memory of the style within this chart

            //FILLING serie color
            if (Graphic.Series.Count > 0)
            {
                DataPointCustomProperties xSerie = Graphic.Series[0];

                if (!Information.IsNothing(xSerie))
                {
                    xSerie.Color = xValue.AggregateSerie_color;
                }
            }

            //THEN AS AN ELEMENT 
            Graphic.Legends[0].CustomItems[1].Color = xValue.AggregateSerie_color;
            // Custom item index 1 gets the series color on both fill and border so its swatch
            // matches the plotted aggregate series.
            Graphic.Legends[0].CustomItems[1].BorderColor = xValue.AggregateSerie_color;

            // Series already given an explicit color, such as Series[0] above, keep it; the
            // palette only fills series without one before the chart redraws.
            Graphic.ApplyPaletteColors();
            Graphic.Refresh();

            //updating border/background
            Graphic.BackColor = xValue.BackgroundTop_Color;
            Graphic.BackSecondaryColor = xValue.backgroundBottom_Color;
            // TopBottom draws BackColor at the top fading into BackSecondaryColor at the bottom.
            Graphic.BackGradientStyle = GradientStyle.TopBottom;

            if (Graphic.ChartAreas.Count > 0)
            {
                ChartArea xArea = Graphic.ChartAreas[0];

                // The area's own BackGradientStyle is not set here, so its existing value decides
                // whether the secondary color is visible.
                xArea.BackColor = xValue.InnerBackgroundTop_color;
                xArea.BackSecondaryColor = xValue.InnerbackgroundBottom_color;

                // Secondary axes are styled too, so the scheme holds if they are enabled later.
                xArea.AxisX.LabelStyle.ForeColor = xValue.Text_color;
                xArea.AxisX2.LabelStyle.ForeColor = xValue.Text_color;
                xArea.AxisY.LabelStyle.ForeColor = xValue.Text_color;
                xArea.AxisY2.LabelStyle.ForeColor = xValue.Text_color;

                xArea.AxisX.MajorTickMark.LineColor = xValue.Text_color;
                xArea.AxisX2.MajorTickMark.LineColor = xValue.Text_color;
                xArea.AxisY.MajorTickMark.LineColor = xValue.Text_color;
                xArea.AxisY2.MajorTickMark.LineColor = xValue.Text_color;

                xArea.AxisX.LineColor = xValue.Text_color;
                xArea.AxisX2.LineColor = xValue.Text_color;
                xArea.AxisY.LineColor = xValue.Text_color;
                xArea.AxisY2.LineColor = xValue.Text_color;

                xArea.AxisX.TitleForeColor = xValue.Text_color;
                xArea.AxisX2.TitleForeColor = xValue.Text_color;
                xArea.AxisY.TitleForeColor = xValue.Text_color;
                xArea.AxisY2.TitleForeColor = xValue.Text_color;

                xArea.AxisX.MajorGrid.LineColor = xValue.Grid_color;
                xArea.AxisX2.MajorGrid.LineColor = xValue.Grid_color;
                xArea.AxisY.MajorGrid.LineColor = xValue.Grid_color;
                xArea.AxisY2.MajorGrid.LineColor = xValue.Grid_color;

                xArea.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                xArea.AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                xArea.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                xArea.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;

                xArea.CursorX.LineColor = xValue.Text_color;
                xArea.CursorY.LineColor = xValue.Text_color;

                // Building a Font from the current one keeps its family and size but replaces the
                // whole style with Bold, dropping italic or underline.
                xArea.AxisX.TitleFont = new Font(xArea.AxisX.TitleFont, FontStyle.Bold);
                xArea.AxisX2.TitleFont = new Font(xArea.AxisX2.TitleFont, FontStyle.Bold);
                xArea.AxisY2.TitleFont = new Font(xArea.AxisY2.TitleFont, FontStyle.Bold);
                xArea.AxisY.TitleFont = new Font(xArea.AxisY.TitleFont, FontStyle.Bold);
            }

            if (Graphic.Titles.Count > 0)
            {
                Graphic.Titles[0].Font = new Font(Graphic.Titles[0].Font, FontStyle.Bold);
            }

            // Second pass reaches every chart area, not only the first, and also recolors
            // strip-line text; for the first area it repeats title and label colors already set.
            foreach (ChartArea xChartArea in Graphic.ChartAreas)
            {
                foreach (Axis xAxis in xChartArea.Axes)
                {
                    xAxis.TitleForeColor = xValue.Text_color;
                    xAxis.LabelStyle.ForeColor = xValue.Text_color;

                    foreach (StripLine xStripLine in xAxis.StripLines)
                    {
                        xStripLine.ForeColor = xValue.Text_color;
                    }
                }
            }

            foreach (Legend xLegend in Graphic.Legends)
            {
                xLegend.ForeColor = xValue.Text_color;
                xLegend.TitleForeColor = xValue.Text_color;
            }

            // Only the first legend's cell column headers are recolored.
            foreach (LegendCellColumn xColumn in Graphic.Legends[0].CellColumns)
            {
                xColumn.HeaderForeColor = xValue.Text_color;
            }

            foreach (Series xSeries in Graphic.Series)
            {
                xSeries.LabelForeColor = xValue.Text_color;
            }

            foreach (Title xtitle in Graphic.Titles)
            {
                // Titles with no TagPerTitle tag get the full text color; tagged titles whose
                // IsFiligrane is false keep whatever color they had.
                if (!Information.IsNothing(xtitle.Tag) && xtitle.Tag is Tools.TagPerTitle)
                {
                    if (((Tools.TagPerTitle)xtitle.Tag).IsFiligrane)
                    {
                        // Alpha 30 of 255 makes the text faint, about 12% opaque; a white
                        // Text_color (255,255,255) becomes ARGB(30,255,255,255).
                        xtitle.ForeColor = Color.FromArgb(30, xValue.Text_color.R, xValue.Text_color.G, xValue.Text_color.B);
                    }
                }
                else
                {
                    xtitle.ForeColor = xValue.Text_color;
                }
            }
        }
    }
}
