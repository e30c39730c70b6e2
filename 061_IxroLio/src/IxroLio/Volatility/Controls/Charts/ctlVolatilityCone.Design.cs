/*
 * Restyles a volatility cone chart control for a light or dark canvas. One brightness reading
 * picks a pair of theme colors, which then drive the panel and chart backgrounds, titles, axes,
 * legends, series and text labels. Several colors are read back from series set earlier, so the
 * order of assignments in ApplyTheme matters. The auto-size hook only turns auto-sizing off, and
 * the redraw hook does nothing.
 */
namespace IxroLio.Volatility.Controls.Charts
{
    using System.Drawing;
    using IxroLio.UI;
    using System.Windows.Forms.DataVisualization.Charting;
    using Util = IxroLio.Volatility.Resources.IxroLioUtil;

    public partial class ctlVolatilityCone : AbstractPartControl
    {
        /// <summary>
        /// Sets primaryColor and secondaryColor before using them, so those fields hold theme
        /// values only after this runs. It indexes Titles[0] and ChartAreas[0], so the chart needs
        /// at least one title and one chart area.
        /// </summary>
        private void ApplyTheme()
        {
            int brightness = IxroLio.Utils.Common.GetMetroColorIsDarkOrLight(Util.MetroColorGeneratorParameters);

            // A reading of 200 takes this first branch, while 127 itself falls to the else branch;
            // the same test later pairs this case with dark translucent title text.
            if (brightness > 127)
            {
                this.primaryColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('1', 16);
                this.secondaryColor = VolatilityCharts.ImpliedVolatilityChart.PickNamedColor('\u01AB', 508);
            }
            else
            {
                this.primaryColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('\u02C6', 742);
                this.secondaryColor = VolatilityCharts.ImpliedVolatilityChart.ColorForCode('\u032D', 880);
            }

            // The canvas color also goes into the back secondary color, so any background gradient
            // comes out flat.
            this._chartPanel.BackColor = Util.MetroColorGeneratorParameters.CanvasColor;
            this.chartHost.Chart.BackColor = Util.MetroColorGeneratorParameters.CanvasColor;
            this.chartHost.Chart.BackSecondaryColor = Util.MetroColorGeneratorParameters.CanvasColor;

            foreach (Title var in this.chartHost.Chart.Titles)
            {
                if (var == null)
                {
                    continue;
                }
                // Each non-null title first gets a faint color: black at alpha 64 or white at
                // alpha 32.
                var.ForeColor = brightness > 127 ? Color.FromArgb(64, 0, 0, 0) : Color.FromArgb(32, 255, 255, 255);
            }

            // Must follow the loop, or the loop would overwrite it; only the first title gets the
            // stronger primary color.
            this.chartHost.Chart.Titles[0].ForeColor = this.primaryColor;

            Axis item;
            foreach (Axis var in this.chartHost.Chart.ChartAreas[0].Axes)
            {
                item = var;
                if (item != null)
                {
                    item.LineColor = this.primaryColor;
                    item.LabelStyle.ForeColor = this.primaryColor;
                    item.TitleForeColor = this.primaryColor;
                    item.MajorTickMark.LineColor = this.primaryColor;
                    // Grid lines take the secondary color, while axis lines, labels, titles and
                    // ticks take the primary.
                    item.MajorGrid.LineColor = this.secondaryColor;
                }
            }

            // Runs after the axis loop so the X axis title keeps its own color rather than the
            // primary one.
            this.chartHost.Chart.ChartAreas[0].AxisX.TitleForeColor = brightness > 127
                ? VolatilityCharts.ImpliedVolatilityChart.PickNamedColor('e', 61)
                : Color.FromArgb(255, 255, 192);

            // The explicit enumerator is disposed in the finally block even if a legend assignment
            // throws.
            var @enum = this.chartHost.Chart.Legends.GetEnumerator();
            try
            {
                while (@enum.MoveNext())
                {
                    Legend current = @enum.Current;
                    if (current == null)
                    {
                        continue;
                    }
                    current.ForeColor = this.primaryColor;
                    current.TitleForeColor = this.primaryColor;
                }
            }
            finally
            {
                if ((object)@enum != null)
                {
                    @enum.Dispose();
                }
            }

            this.chartHost.PrimarySeries.Color = brightness > 127
                ? IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('\u0357', 885)
                : VolatilityCharts.ImpliedVolatilityChart.PickNamedColor('\u02A0', 761);
            // The border copies the fill so the series draws in a single color, which the status
            // label reuses below.
            this.chartHost.PrimarySeries.BorderColor = this.chartHost.PrimarySeries.Color;

            this.medianSeries.BorderColor = brightness > 127
                ? VolatilityCharts.ImpliedVolatilityChart.ColorForCode('\u017B', 293)
                : VolatilityCharts.ImpliedVolatilityChart.PickNamedColor('7', 109);
            this.upperSeries.BorderColor = brightness > 127
                ? Color.Green
                : IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('\u0303', 800);
            this.lowerSeries.BorderColor = brightness > 127 ? Color.DarkBlue : Color.Yellow;

            this.chartHost.SecondarySeries.Color = brightness > 127 ? Color.FromArgb(72, 0, 255) : Color.White;
            this.chartHost.SecondarySeries.BorderColor = this.chartHost.SecondarySeries.Color;
            this.chartHost.SecondarySeries.MarkerColor = this.chartHost.SecondarySeries.Color;
            this.chartHost.SecondarySeries.MarkerBorderColor = this.chartHost.SecondarySeries.Color;

            this.chartHost.TertiarySeries.Color = brightness > 127 ? Color.FromArgb(255, 106, 0) : Color.FromArgb(255, 165, 0);
            this.chartHost.TertiarySeries.BorderColor = this.chartHost.TertiarySeries.Color;
            this.chartHost.TertiarySeries.MarkerBorderColor = this.chartHost.TertiarySeries.Color;
            this.chartHost.TertiarySeries.MarkerColor = this.chartHost.TertiarySeries.Color;

            // These labels copy colors from series set above, so moving them earlier would leave
            // them with the previous theme's colors.
            this.chartHost.StatusLabel.ForeColor = this.chartHost.PrimarySeries.Color;
            this.titleLabel.ForeColor = this.primaryColor;
            this.lowerValueLabel.ForeColor = this.lowerSeries.BorderColor;
            this._statusLabel.ForeColor = this.lowerSeries.BorderColor;
            this.chartHost.TitleLabel.ForeColor = this.medianSeries.BorderColor;
            this.lowerLabel.ForeColor = this.upperSeries.BorderColor;
        }

        protected override void INT_AutoSize()
        {
            // Only clears the auto-size flag, so the control does not size itself.
            m_autoSize = false;
        }

        /// <summary>
        /// Empty override: a redraw request leaves the chart unchanged.
        /// </summary>
        protected override void INT_Redraw()
        {
        }
    }
}
