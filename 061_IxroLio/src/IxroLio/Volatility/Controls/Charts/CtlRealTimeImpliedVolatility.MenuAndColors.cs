/*
 * Keeps the chart's context menu, range slider and colors in step with the shared viewState and
 * volatilityChart. The menu-opening handler ticks the periodicity entry that matches the current
 * time frame. UpdateRangeSlider stretches the slider over the longest enabled series.
 * ApplyChartColors picks a primary and a secondary color from the theme canvas and pushes them to
 * the series, titles, axes, legends and the first X-axis strip line. Each method logs any
 * exception to Logger.Iceberg rather than letting it escape, so a failure leaves the chart partly
 * updated.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using beeUI;
using zalneBex;
using DevComponents.DotNetBar;
using DataFeed;
using Nevron.UI.WinForm.Controls;
using Nevron.GraphicsCore;
using IxroLio.UI;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlRealTimeImpliedVolatility : AbstractPartControl
    {
        /// <summary>
        /// Runs before the context menu shows. Exceptions are only logged and e.Cancel is never
        /// set, so the menu still opens if ticking fails.
        /// </summary>
        private void OnChartContextMenuOpening(object sender, CancelEventArgs e)
        {
            try
            {
                // Without a selected periodicity every entry is unchecked.
                if (viewState.timeFrame == null)
                {
                    foreach (ToolStripItem it in chartContextMenu.Items)
                    {
                        if (it is ToolStripMenuItem item)
                            item.Checked = false;
                    }
                    return;
                }

                // Now tick the context menu
                foreach (ToolStripItem entry in chartContextMenu.Items)
                {
                    // Only entries tagged with a PeriodicityPair are touched, and they are matched
                    // by their Seconds value. Other entries keep whatever Checked state they
                    // already had.
                    if (entry is ToolStripMenuItem it && it.Tag is PeriodicityPair pp)
                        it.Checked = pp.Seconds == viewState.timeFrame.Seconds;
                }
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);
            }
        }

        /// <summary>
        /// Does nothing when labels are hidden. Otherwise it sets the maximum to the largest point
        /// count among enabled series and resets the selection to cover the whole span.
        /// </summary>
        private void UpdateRangeSlider()
        {
            try
            {
                if (!viewState.showLabels)
                    return;

                int max = 0;

                // Determine the range slider
                foreach (var it in volatilityChart.Series)
                {
                    // Disabled series are ignored. With enabled series of 40 and 25 points and a
                    // disabled one of 100, max becomes 40.
                    if (it is Series series && series.Enabled)
                        max = Math.Max(max, series.Points.Count);
                }

                // With no points the slider still gets a maximum of 1, so its range never
                // collapses to 0..0.
                if (max < 1)
                    max = 1;

                ((NRangeSlider) viewState.rangeSlider).Maximum = max;
                ((NRangeSlider) viewState.rangeSlider).Range = new NRange1DD(0.0, ((NRangeSlider) viewState.rangeSlider).Maximum);
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);
            }
        }

        /// <summary>
        /// Styles the chart using the current theme settings.
        /// </summary>
        void ApplyChartColors()
        {
            try
            {
                Color canvas = StyleManager.MetroColorGeneratorParameters.CanvasColor;
                // Uses the Rec. 601 luma weights. A white canvas (255,255,255) gives 255 and
                // counts as light, while (30,30,30) gives 30 and counts as dark.
                int luminance = (int) (0.299 * canvas.R + 0.587 * canvas.G + 0.114 * canvas.B);
                bool lightCanvas = luminance > 127;

                // Dark foreground on a light canvas and light foreground on a dark one. Later
                // steps read these colors back from viewState.
                viewState.primaryColor = lightCanvas ? Color.Black : Color.White;
                viewState.secondaryColor = lightCanvas ? Color.LightGray : Color.DimGray;

                // The series may not exist yet. In that case only the chart surfaces are restyled.
                if (viewState.series != null)
                {
                    viewState.series.Color = Color.FromArgb(128, viewState.primaryColor);
                    viewState.series.BackSecondaryColor = lightCanvas
                                                              ? Color.FromArgb(32, 0, 96, 128)
                                                              : Color.FromArgb(32, 0, 192, 255);
                    viewState.series.BackSecondaryColor = lightCanvas
                                                              ? Color.FromArgb(32, 0, 0, 64)
                                                              : Color.FromArgb(32, 0, 0, 128);
                }

                volatilityChart.BackColor = canvas;
                volatilityChart.BackSecondaryColor = canvas;
                viewState.layoutPanel.BackColor = canvas;

                foreach (Title title in volatilityChart.Titles)
                {
                    if (title != null)
                        title.ForeColor = lightCanvas
                                              ? Color.FromArgb(64, 0, 0, 0)
                                              : Color.FromArgb(32, 255, 255, 255);
                }

                // Overrides the faded color the loop just gave the first title, so the main title
                // stays fully readable.
                volatilityChart.Titles[0].ForeColor = viewState.primaryColor;

                // This changes the text+lines of the axes
                foreach (Axis axis in volatilityChart.ChartAreas[0].Axes)
                {
                    if (axis is Axis)
                    {
                        axis.LineColor = viewState.primaryColor;
                        axis.LabelStyle.ForeColor = viewState.primaryColor;
                        axis.TitleForeColor = viewState.primaryColor;
                        axis.MajorTickMark.LineColor = viewState.primaryColor;
                        axis.MajorGrid.LineColor = viewState.secondaryColor;
                    }
                }

                foreach (Legend legend in volatilityChart.Legends)
                {
                    if (legend is Legend)
                    {
                        legend.ForeColor = viewState.primaryColor;
                        legend.TitleForeColor = viewState.primaryColor;
                    }
                }

                // ChartAreas[0], Titles[0] and StripLines[0] are indexed directly. If any of them
                // is absent, the exception is logged and the remaining styling, including the
                // range slider, is skipped.
                volatilityChart.ChartAreas[0].AxisX.StripLines[0].BorderColor = viewState.primaryColor;
                volatilityChart.ChartAreas[0].AxisX.StripLines[0].BackColor = viewState.primaryColor;
                volatilityChart.ChartAreas[0].AxisX.StripLines[0].ForeColor = viewState.primaryColor;

                UIStyler.SetMetroStyle(viewState.rangeSlider);
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);
            }
        }
    }
}
