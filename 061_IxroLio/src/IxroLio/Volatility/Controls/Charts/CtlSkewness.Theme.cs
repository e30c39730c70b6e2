/*
 * Restyles the skewness chart to match the current Metro canvas colour. It measures the canvas
 * luminance, picks a light or dark palette, and applies those colours to the chart's titles, axes,
 * legends, series, strip lines and container panel. The palette is stored in simplifiedView and in
 * the fields gridColor, accentColor and accentColor2, and later steps read it back, so the palette
 * assignments have to run before any chart element is coloured.
 */
using DevComponents.DotNetBar.Metro.ColorTables;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using DevComponents.DotNetBar;
using VolatilityCharts;
using ComparisonResources = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison;

namespace IxroLio.Volatility.Controls.Charts
{



    public partial class CtlSkewness : AbstractPartControl
    {

        #region 设置主题相关


        private void ApplyChartTheme()
        {
            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            int luminance = ctlImpliedCompare.GetLuminance(parameters.CanvasColor, 853, 814);

            // Values above 127 count as light: a luminance of 200 picks the light palette, while
            // 127 itself picks the dark one.
            bool isLightMode = luminance > 127;


            simplifiedView.UpperColor = isLightMode ? ComparisonResources.GetNamedColor('\u03B1', 912) : ComparisonResources.GetNamedColor('\u03B1', 913);
            gridColor = isLightMode ? ImpliedVolatilityChart.PickNamedColor('\u027B', 556) : ImpliedVolatilityChart.ColorForCode('\u011C', 321);
            // 设置主色调
            simplifiedView.LowerColor = isLightMode ? ComparisonResources.GetNamedColor('\u0011', 52) : ImpliedVolatilityChart.ColorForCode('\u03A1', 961);
            accentColor2 = isLightMode ? ComparisonResources.GetNamedColor('\u033B', 799) : ColorPickerForm.GetDefaultColor(439, 397);
            accentColor = isLightMode ? Color.FromArgb(72, 0, 255) : ComparisonResources.GetNamedColor('\u00FE', 222);
            simplifiedView.MarkerColor = isLightMode ? Color.FromArgb(255, 106, 0) : Color.FromArgb(255, 165, 0);

            Chart chart = simplifiedView.ChartControl;
            // Both the back colour and its gradient partner get the canvas colour, so any gradient
            // the chart draws comes out flat.
            chart.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            chart.BackSecondaryColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;

            foreach (Title title in chart.Titles)
            {
                if (title != null)
                {
                    title.ForeColor = simplifiedView.UpperColor;
                }
            }

            // Titles 2 and 3 are addressed by index, so the chart needs at least four titles or
            // this line throws. Both override the colour set in the loop above with a faded one,
            // at alpha 64 in light mode (about 25% opacity) or 32 in dark mode (about 12.5%).
            chart.Titles[2].ForeColor = isLightMode
                ? Color.FromArgb(64, ComparisonResources.GetNamedColor('\u013F', 286))
                : Color.FromArgb(32, ComparisonResources.GetNamedColor('\u0110', 304));
            chart.Titles[3].ForeColor = chart.Titles[2].ForeColor;

            foreach (Axis axis in chart.ChartAreas[0].Axes)
            {
                if (axis != null)
                {
                    axis.LineColor = simplifiedView.UpperColor;
                    axis.LabelStyle.ForeColor = simplifiedView.UpperColor;
                    axis.TitleForeColor = simplifiedView.UpperColor;
                    axis.MajorTickMark.LineColor = simplifiedView.UpperColor;
                    axis.MajorGrid.LineColor = gridColor;
                }
            }

            foreach (Legend legend in chart.Legends)
            {
                if (legend != null)
                {
                    legend.ForeColor = simplifiedView.UpperColor;
                    legend.TitleForeColor = simplifiedView.UpperColor;
                }
            }

            // Series 0 and 1 must exist. Their colours are set before the loop below, because that
            // loop copies each series colour onto its borders and markers.
            chart.Series[0].Color = accentColor;
            chart.Series[1].Color = simplifiedView.MarkerColor;


            // 3. 设置系列样式
            foreach (var series in chart.Series)
            {
                if (series is Series s)
                {
                    s.BorderColor = s.Color;
                    s.MarkerBorderColor = s.Color;

                    s.LabelForeColor = simplifiedView.UpperColor;

                    // 如果想进一步确保边框颜色，也设置 SmartLabelStyle（作用于标签的引导线）
                    s.SmartLabelStyle.CalloutLineColor = simplifiedView.UpperColor;
                }
            }


            // Each strip line is checked for null, since the theme may be applied before the strip
            // lines are created.
            if (putStripLine != null)
            {
                putStripLine.BorderColor = simplifiedView.MarkerColor;
            }

            if (simplifiedView.UpperStrip != null)
            {
                simplifiedView.UpperStrip.BorderColor = simplifiedView.MarkerColor;
            }

            if (simplifiedView.LowerStrip != null)
            {
                // The lower strip uses accentColor, while the other strips use the marker colour.
                simplifiedView.LowerStrip.BorderColor = accentColor;
            }

            if (callStripLine != null)
            {
                callStripLine.BorderColor = simplifiedView.MarkerColor;
            }


            // This pass runs after all strip border colours are set. Each label becomes a
            // half-transparent copy of its border, so a border of (255,165,0) gives a label of
            // ARGB(128,255,165,0).
            foreach (var xAxis in chart.ChartAreas[0].Axes)
            {
                if (xAxis is Axis xAxis1)
                {
                    foreach (var stripLine in xAxis1.StripLines)
                    {
                        stripLine.ForeColor = Color.FromArgb(128, stripLine.BorderColor);
                    }
                }
            }

            // The surrounding panel gets the same canvas colour as the chart, so no edge shows
            // between them.
            simplifiedView.ContainerPanel.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
        }





        #endregion




    }


}
