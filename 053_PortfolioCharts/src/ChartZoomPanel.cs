/*
 * Keeps a chart's strategy series in step with the portfolio's highlighted securities, and handles
 * wheel zoom, focus hand-off and mouse-state reset for that chart. RebuildStrategySeries matches
 * existing series to securities through each series' Security tag, removes stale series and adds a
 * line series for each newly highlighted security. ClearSeriesPoints suspends point updates and
 * empties the series, and UpdateChartSeries later resumes them, so the two bracket a refill of
 * points. The focus handlers share viewModel.owner: one records the previously focused control
 * before focusing the chart, and the other returns focus to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using zalneBex;

using galdaLio;

using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class ChartZoomPanel : AbstractPartControl
    {
        #region IStrategyControl

        private void RebuildStrategySeries()
        {
            if (viewModel.portfolio == null)
                return;

            // Securities that already have a series are removed from this collection in the loop
            // below, so whatever remains afterwards still needs a new series.
            var securities = CollectHighlightedSecurities(viewModel.portfolio.Strategies.Values.ToList());
            var obsolete = new List<Series>();
            foreach (var series in viewModel.chart.Series)
            {
                if (series == null) continue;
                var security = series.Tag as Security;
                // A series with no Security tag, or tagged with a security that is no longer
                // highlighted, is dropped.
                if (security == null) obsolete.Add(series);
                else if (securities.Contains(security)) securities.Remove(security);
                else obsolete.Add(series);
            }
            // Removal happens after the loop because a collection cannot change while foreach
            // enumerates it.
            foreach (var series in obsolete)
                viewModel.chart.Series.Remove(series);
            foreach (var security in securities)
            {
                if (security == null || security.Strategy == null)
                    continue;

                var color = SecurityAdjuster.ResolveColor(security.Strategy, 'ʚ', 659);
                var series = new Series();
                series.ChartType = SeriesChartType.Line;
                series.Color = color;
                series.BorderColor = color;
                series.BorderWidth = 2;
                series.BorderDashStyle = ChartDashStyle.Solid;
                // The Guid suffix keeps each series name distinct, even when two series produce
                // the same strategy and security text.
                series.Name = string.Concat(
                    CorrelationPartControl.GetStrategyName(security.Strategy, 896, 'ϴ'),
                    PortfolioWorkspaceControl.LookupString(2016743038, 8, null, '\u0099'),
                    PortfolioHistoryForm.Ⴀ(security, 831, 793),
                    PortfolioWorkspaceControl.LookupString(2016743028, 2, null, '\u0090'),
                    Guid.NewGuid().ToString());
                series.LegendText = security.Name;
                series.YAxisType = AxisType.Secondary;
                // A disabled strategy still gets a series, but it starts hidden.
                series.Enabled = !viewModel.portfolio.IsStrategyDisabled(security.Strategy);
                series.Tag = security;
                viewModel.chart.Series.Insert(0, series);
            }
        }

        private void ClearSeriesPoints()
        {
            if (viewModel.chart == null) return;
            foreach (var series in viewModel.chart.Series)
            {
                if (series == null) continue;
                // Updates stay suspended until UpdateChartSeries resumes them.
                series.Points.SuspendUpdates();
                series.Points.Clear();
            }
        }

        private void UpdateChartSeries()
        {
            try
            {
                if (viewModel.chart == null)
                    return;

                foreach (var series in viewModel.chart.Series)
                    if (series is Series)
                        series.Points.ResumeUpdates();
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        #endregion
        #region Zoom

        /// <summary>
        /// Zoom with mouse wheel.
        /// </summary>
        private void HandleMouseDrag(object sender, MouseEventArgs e)
        {
            // Example: with threshold 0, lastOffset 100 and one forward notch (Delta 120), step is
            // 2 and the range narrows to 2..98; one backward notch widens it to -2..102.
            var notches = e.Delta / 120d;
            var step = (lastOffset - viewModel.threshold) * notches / 50d;
            var newMin = viewModel.threshold + step;
            var newMax = lastOffset - step;
            // A zoom that would make the range empty or inverted is ignored.
            if (newMin >= newMax) return;

            viewModel.threshold = newMin;
            lastOffset = newMax;
        }

        private void ResetFocusIndex(object sender, EventArgs e)
        {
            focusIndex = -1;
            if (viewModel.owner == null)
                return;

            viewModel.owner.Focus();
        }

        private void RestoreFocus(object sender, EventArgs e)
        {
            viewModel.owner = null;
            // Focus is only taken while this control's form is the active form.
            if (Form.ActiveForm != FindForm())
                return;

            var handle = GetFocus();
            if (handle != IntPtr.Zero) viewModel.owner = Control.FromHandle(handle);
            viewModel.chart.Focus();
        }

        private void ResetState(object sender, MouseEventArgs e)
        {
            viewModel.isBusy = false;
            mouseDownX = -1;
            // NaN marks progress and total as unset.
            viewModel.progress = double.NaN;
            viewModel.total = double.NaN;
        }

        #endregion
    }
}
