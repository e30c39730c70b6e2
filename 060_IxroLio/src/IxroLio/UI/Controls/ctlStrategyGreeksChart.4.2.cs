/*
 * Rebuilds the Greeks chart from the strategy's securities. Each security with a nonzero Greek
 * becomes one point in each of four Greek series, at x positions 1, 2, 3 and so on in ticker
 * order, and the per-Greek sums go into separate total series in the second chart area. Point
 * collections are suspended and cleared before filling and resumed afterwards. The range slider is
 * then resized to the new point count and repositioned by a mode chosen before the rebuild.
 * SetChartType only records a new type and flags a full redraw.
 */
using beeBook;
using galdaLio;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using IxroLio.UI.Forms;


namespace IxroLio.UI.Controls
{
    public partial class ctlStrategyGreeksChart : AbstractPartControl
    {
        #region Loading data

        #region Compositions loading

        private void RebuildChartData()
        {
            if (strategy == null || strategy.Securities == null) return;

            // The mode is decided before the series are cleared because it compares the slider's
            // current end with the old point count; e.g. 5 old points and a slider ending at 6
            // means the view sat at the end, so FollowEnd keeps it there.
            RangeMode rangeMode = RangeMode.Keep;
            if (m_fullSetScrollbar)
            {
                rangeMode = RangeMode.Full;
            }
            else if ((int)Math.Round(chartState.RangeSlider.Range.End) == serieDelta.Points.Count + 1)
            {
                rangeMode = RangeMode.FollowEnd;
            }
            // A requested full view applies to this one rebuild only.
            m_fullSetScrollbar = false;

            try
            {
                SuspendSeries();
                GreeksChart.ChartAreas[0].AxisX.CustomLabels.Clear();
                GreeksChart.ChartAreas[1].AxisX.CustomLabels.Clear();
                string currency = strategy.Currency;
                if (strategy.MonetaryExchangeInfo != null)
                    currency = strategy.MonetaryExchangeInfo.Currency;
                // Returning here still runs the finally block, so the series end up cleared and
                // resumed and the slider maximum becomes 1.
                if (strategy.Securities.Count <= 0) return;

                CustomLabel label = null;
                double totalDelta = 0, totalTheta = 0, totalVega = 0, totalRho = 0;
                // s is the x position of the next per-security point; the totals use position 0
                // instead.
                int s = 1;
                foreach (var sec in strategy.Securities.OrderBy(x => x.Ticker))
                {
                    Security security = sec as Security;
                    if (security == null) continue;
                    // Each Greek combines the security's own value with its Total value.
                    double delta = security.Delta + security.TotalDelta;
                    double theta = security.Theta + security.TotalTheta;
                    double vega = security.Vega + security.TotalVega;
                    double rho = security.Rho + security.TotalRho;
                    // Securities whose four combined Greeks are all zero are skipped without using
                    // an x position or a label, so the axis has no gaps.
                    if (Math.Abs(delta) < Double.Epsilon && Math.Abs(theta) < Double.Epsilon
                        && Math.Abs(vega) < Double.Epsilon && Math.Abs(rho) < Double.Epsilon) continue;
                    totalDelta += delta;
                    totalTheta += theta;
                    totalVega += vega;
                    totalRho += rho;

                    string strike = security.Ticker;
                    Option option = security as Option;
                    if (option != null)
                        strike = option.TypeStrike;
                    AddPoint(serieDelta, delta, strike, s, currency);
                    AddPoint(serieTheta, theta, strike, s, currency);
                    AddPoint(serieVega, vega, strike, s, currency);
                    AddPoint(serieRho, rho, strike, s, currency);

                    label = new CustomLabel();
                    label.Text = security.Ticker;
                    // The label spans s-0.5 to s+0.5 so it sits under its point; for the first
                    // security that is 0.5 to 1.5.
                    label.FromPosition = s - 0.5;
                    label.ToPosition = s + 0.5;
                    label.ForeColor = security.Color;
                    label.ToolTip = strike;

                    GreeksChart.ChartAreas[0].AxisX.CustomLabels.Add(label);
                    s++;
                }
                // Totals are single points with no strike text, in their own series.
                AddPoint(serieTotalDelta, totalDelta, String.Empty, 0, currency);
                AddPoint(serieTotalTheta, totalTheta, String.Empty, 0, currency);
                AddPoint(serieTotalVega, totalVega, String.Empty, 0, currency);
                AddPoint(serieTotalRho, totalRho, String.Empty, 0, currency);

                label = new CustomLabel();
                label.Text = "Total";
                label.FromPosition = 0.5;
                label.ToPosition = 1.5;
                label.ForeColor = LabelColor;

                GreeksChart.ChartAreas[1].AxisX.CustomLabels.Add(label);

                ResetYAxis();
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so a failed rebuild keeps whatever points
                // were added before the failure.
                zalneBex.Logger.Iceberg.Error(e);
            }
            finally
            {
                ResumeSeries();
                chartState.RangeSlider.Minimum = 0;
                // The maximum is the point count plus one, so positions 1 to n and their
                // half-width labels fit inside the slider.
                chartState.RangeSlider.Maximum = serieDelta.Points.Count + 1;
                switch (rangeMode)
                {
                    case RangeMode.Keep:
                        break;
                    case RangeMode.FollowEnd:
                        {
                            // FollowEnd keeps the visible width: a window from 2 to 6 (width 4)
                            // with 8 points becomes 5 to 9, with the start held at no less than 0.
                            int points = (int)Math.Round(chartState.RangeSlider.Range.End - chartState.RangeSlider.Range.Begin);
                            int endPoint = serieDelta.Points.Count + 1;
                            int beginPoint = endPoint - points;
                            while (beginPoint < 0)
                            {
                                beginPoint = 0;
                            }
                            chartState.RangeSlider.Range = new NRange1DD(beginPoint, endPoint);
                        }
                        break;
                    case RangeMode.LastPoints:
                        {
                            int endPoint = serieDelta.Points.Count + 1;
                            // LastPoints shows a fixed width of four positions ending at the last
                            // one.
                            int beginPoint = endPoint - 4;
                            while (beginPoint < 0)
                            {
                                beginPoint = 0;
                            }
                            chartState.RangeSlider.Range = new NRange1DD(beginPoint, endPoint);
                        }
                        break;
                    case RangeMode.Full:
                        // Full stretches the window over the whole slider, from 0 to the point
                        // count plus one.
                        chartState.RangeSlider.Range = new NRange1DD(chartState.RangeSlider.Minimum, chartState.RangeSlider.Maximum);
                        break;
                }
            }
        }

        #endregion

        #endregion

        private void SetChartType(ChartType chartType)
        {
            // Setting the same type again leaves the redraw flag unchanged.
            if (chartType == m_chartType) return;
            m_chartType = chartType;
            m_fullRedrawRequired = true;
        }

        #region Chart Initialization
        /// <summary>
        /// Every call must be paired with ResumeSeries; RebuildChartData guarantees this through
        /// its finally block.
        /// </summary>
        protected void SuspendSeries()
        {
            foreach (Series e in GreeksChart.Series)
            {
                if (e == null) continue;
                e.Points.SuspendUpdates();
                // Clearing here means every rebuild starts from empty series rather than
                // appending.
                e.Points.Clear();
            }
        }
        protected void ResumeSeries()
        {
            foreach (Series e in GreeksChart.Series)
            {
                if (e == null) continue;
                e.Points.ResumeUpdates();
            }
        }
        #endregion
    }
}
