/*
 * Rebuilds a greeks bar chart for the current strategy. Each security with any non-zero greek adds
 * delta, theta, vega and rho points at the next X position, plus a colored axis label. Their sums
 * go into total series, labelled in the second chart area. Series are suspended and cleared before
 * filling and resumed in a finally block. The range slider is then resized to the point count and
 * its window restored by a mode chosen before the rebuild. Changing the chart type only records
 * the type and flags a full redraw.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using System.Windows.Forms.DataVisualization.Charting;

using zalneBex;

using beeUI;

using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;

using IxroLio.UI.Controls.Parts;

using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace IxroLio.UI.Controls
{
    public partial class CtlStrategyGreeksChart : AbstractPartControl
    {
        private void RebuildChartData()
        {
            if (strategy == null) return;
            if (strategy.Securities == null) return;

            NRangeSlider scrollChart = (NRangeSlider)sliderHost.RangeSlider;

            // The mode is chosen before the points are cleared because the test uses the old point
            // count: with 5 points, a slider end of 6 means the view sat at the last leg, so it
            // keeps following the end.
            RangeMode rangeMode = RangeMode.Keep;
            if (m_fullSetScrollbar)
                rangeMode = RangeMode.Full;
            else if ((int)Math.Round(scrollChart.Range.End) == serieDelta.Points.Count + 1)
                rangeMode = RangeMode.FollowEnd;

            // Legs take X positions from 1 upward, so a label spanning j - 0.5 to j + 0.5 is
            // centered on its points.
            int j = 1;
            // Cleared here so a requested full range is applied to this rebuild only.
            m_fullSetScrollbar = false;
            try
            {
                SuspendSeries();
                chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                chart.ChartAreas[1].AxisX.CustomLabels.Clear();

                string seriesName = AbstractPartControl.GetChartSeriesName(strategy);
                if (strategy.CurrencySymbol != null) seriesName = strategy.CurrencySymbol;

                // Returning here still runs the finally block, which resumes the series and sets
                // the slider to 0..1 for the empty series.
                if (strategy.Securities.Count <= 0) return;

                CustomLabel lblMain = null;
                double total_delta = 0, total_theta = 0, total_vega = 0, total_rho = 0;

                foreach (Security security in strategy.Securities.OrderBy((key) => key.Symbol))
                {
                    if (security == null) continue;

                    double delta = security.Delta + security.RealizedDelta;
                    double theta = security.Theta + security.RealizedTheta;
                    double vega = security.Vega + security.RealizedVega;
                    double rho = security.Rho + security.RealizedRho;

                    // A security whose four summed greeks are all below double.Epsilon in
                    // magnitude is skipped without advancing j, so it leaves no gap on the axis.
                    if (Math.Abs(delta) < double.Epsilon &&
                        Math.Abs(theta) < double.Epsilon &&
                        Math.Abs(vega) < double.Epsilon &&
                        Math.Abs(rho) < double.Epsilon)
                    {
                        continue;
                    }

                    total_delta += delta;
                    total_theta += theta;
                    total_vega += vega;
                    total_rho += rho;

                    string label = security.ToString();
                    Option option = security as Option;
                    if (option != null) label = option.Name;

                    AddPoint(serieDelta, delta, label, j, seriesName);
                    AddPoint(serieTheta, theta, label, j, seriesName);
                    AddPoint(serieVega, vega, label, j, seriesName);
                    AddPoint(serieRho, rho, label, j, seriesName);

                    lblMain = new CustomLabel() { ForeColor = security.LegColor, FromPosition = j - 0.5, ToPosition = j + 0.5, Text = label, ToolTip = security.ToString() };

                    chart.ChartAreas[0].AxisX.CustomLabels.Add(lblMain);

                    j++;
                }

                // The totals are added after the loop even when every security was skipped, in
                // which case all four are zero.
                AddPoint(serieTotalDelta, total_delta, string.Empty, 0, seriesName);
                AddPoint(serieTotalTheta, total_theta, string.Empty, 0, seriesName);
                AddPoint(serieTotalVega, total_vega, string.Empty, 0, seriesName);
                AddPoint(serieTotalRho, total_rho, string.Empty, 0, seriesName);

                lblMain = new CustomLabel()
                {
                    ForeColor = labelColor,
                    FromPosition = 0.5,
                    ToPosition = 1.5,
                    Text = (strategy.MainUnderlying is null) ? strategy.Name : string.Format("{0} [{1}]", strategy.Name, strategy.MainUnderlyingName)
                };

                chart.ChartAreas[1].AxisX.CustomLabels.Add(lblMain);

                // Called after all points exist so the Y axis reflects the new values.
                ResetAxisY();
            }
            catch (Exception x) { Logger.Iceberg.Error(x); }
            finally
            {
                // Runs even after an exception or early return, so the series never stay
                // suspended.
                ResumeSeries();

                scrollChart.Minimum = 0;
                // The maximum is one past the last leg position, matching the half-unit label
                // margin on each side.
                scrollChart.Maximum = serieDelta.Points.Count + 1;

                // Keep has no case, so the existing range is left as it was.
                switch (rangeMode)
                {
                    case RangeMode.FollowEnd:
                        {
                            // With a window of 2..6 (width 4) and 8 new points, the end becomes 9
                            // and the begin 5; the begin is clamped at 0 when the window is wider
                            // than the data.
                            int width = (int)Math.Round(scrollChart.Range.End - scrollChart.Range.Begin);
                            int etend = serieDelta.Points.Count + 1;
                            int beginb = etend - width;
                            if (beginb < 0) beginb = 0;

                            scrollChart.Range = new NRange1DD(beginb, etend);
                        }
                        break;

                    case RangeMode.LastPoints:
                        {
                            // Shows a window four units wide that ends one past the last leg,
                            // clamped at 0.
                            int etend = serieDelta.Points.Count + 1;
                            int endb = etend - 4;
                            if (endb < 0) endb = 0;

                            scrollChart.Range = new NRange1DD(endb, etend);
                        }
                        break;

                    case RangeMode.Full:
                        scrollChart.Range = new NRange1DD(scrollChart.Minimum, scrollChart.Maximum);
                        break;
                }
            }
        }

        private void SetChartType(ChartType type)
        {
            // Setting the same type again is a no-op, so it does not trigger a redraw.
            if (type == m_chartType) return;

            m_chartType = type;

            m_fullRedrawRequired = true;
        }

        /// <summary>
        /// Each series is cleared while updates are suspended so the refill is batched. Every call
        /// must be matched by ResumeSeries.
        /// </summary>
        protected void SuspendSeries()
        {
            foreach (Series item in this.chart.Series)
            {
                if (item == null) continue;
                item.Points.SuspendUpdates();
                item.Points.Clear();
            }
        }

        protected void ResumeSeries()
        {
            foreach (Series item in this.chart.Series)
            {
                if (item == null) continue;
                item.Points.ResumeUpdates();
            }
        }
    }
}
