/*
 * Rebuilds the per-leg and total Greeks bar chart for the current strategy, giving each leg with a
 * non-zero quantity one x position, in order of description. Before the series are touched, it
 * decides how the range slider should behave afterwards, using a one-shot full-zoom flag and
 * whether the slider was showing the end of the data. Each leg's delta, theta, vega and rho go
 * into the chart area 0 series with coloured axis labels, and their sums go into the total series
 * of area 1. Updates are bracketed by SuspendSeries and ResumeSeries, and the finally block resets
 * the slider limits even when building fails or exits early.
 */
using System;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using Nevron.GraphicsCore;
using galdaLio.Options;

namespace IxroLio.UI.Controls
{
    public partial class ctlStrategyGreeksChart : AbstractPartControl
    {
        private void RebuildGreeksChart()
        {
            if (strategy == null)
                return;

            if (strategy.Securities == null)
                return;

            // The mode comes from serieDelta's point count before this rebuild: if the slider's
            // rounded end equals that count plus one, the view was at the last point and should
            // stay there.
            RangeMode lselected;
            if (m_fullSetScrollbar)
                lselected = RangeMode.ZoomFull;
            else if ((int)Math.Round(chartState.RangeSlider.Range.End) == serieDelta.Points.Count + 1)
                lselected = RangeMode.FollowLast;
            else
                lselected = RangeMode.KeepCurrent;

            // The full-zoom request applies to this rebuild only.
            m_fullSetScrollbar = false;


            try
            {
                this.SuspendSeries();

                this.GreeksChart.ChartAreas[0].AxisX.CustomLabels.Clear();
                this.GreeksChart.ChartAreas[1].AxisX.CustomLabels.Clear();

                string currency = strategy.CurrencySymbol;
                if (strategy.MonetaryExchangeInfo != null)
                    currency = strategy.MonetaryExchangeInfo.CurrencySymbol;

                // Returning here still runs the finally block, so an empty strategy also has its
                // slider limits reset.
                if (strategy.Securities.Count <= 0)
                    return;

                // info aggregate values
                double deltaTotal = 0;
                double thetaTotal = 0;
                double vegaTotal = 0;
                double rhoTotal = 0;

                int ldataPosition = 1; // x axis begin from 1
                foreach (Security ltemp in strategy.Securities.OrderBy(s => s.Description))
                {
                    // Null legs and legs with zero quantity take no x position and add nothing to
                    // the totals.
                    if (ltemp == null || Math.Abs(ltemp.Quantity) < double.Epsilon)
                        continue;

                    double ilegDelta = ltemp.Delta;
                    double ilegTheta = ltemp.Theta;
                    double ilegVega = ltemp.Vega;
                    double ilegRho = ltemp.Rho;

                    // The totals are plain sums of the leg values, so legs with deltas of 0.6 and
                    // -0.4 give a total delta of 0.2.
                    deltaTotal += ilegDelta;
                    thetaTotal += ilegTheta;
                    vegaTotal += ilegVega;
                    rhoTotal += ilegRho;

                    string label = ltemp.Description;
                    Option option = ltemp as Option;
                    // Option legs are labelled by their FirmLegend, and other securities by their
                    // description.
                    if (option != null)
                        label = option.FirmLegend;

                    this.AddPoint(serieDelta, ilegDelta, label, ldataPosition, currency);
                    this.AddPoint(serieTheta, ilegTheta, label, ldataPosition, currency);
                    this.AddPoint(serieVega, ilegVega, label, ldataPosition, currency);
                    this.AddPoint(serieRho, ilegRho, label, ldataPosition, currency);

                    CustomLabel lcustomLabel = new CustomLabel();
                    lcustomLabel.ForeColor = ltemp.Color;
                    // The label spans half a unit on either side of the leg's position, so leg 3
                    // covers 2.5 to 3.5 and neighbouring labels meet without overlapping.
                    lcustomLabel.FromPosition = ldataPosition - 0.5;
                    lcustomLabel.ToPosition = ldataPosition + 0.5;
                    lcustomLabel.Text = label;
                    // The tooltip shows the security's name, while the axis shows the shorter
                    // label.
                    lcustomLabel.ToolTip = ltemp.Name;
                    this.GreeksChart.ChartAreas[0].AxisX.CustomLabels.Add(lcustomLabel);

                    ldataPosition++;
                }

                this.AddPoint(serieTotalDelta, deltaTotal, string.Empty, 0, currency);
                this.AddPoint(serieTotalTheta, thetaTotal, string.Empty, 0, currency);
                this.AddPoint(serieTotalVega, vegaTotal, string.Empty, 0, currency);
                this.AddPoint(serieTotalRho, rhoTotal, string.Empty, 0, currency);

                CustomLabel ltotalLabel = new CustomLabel();
                ltotalLabel.ForeColor = LabelColor;
                ltotalLabel.FromPosition = 0.5;
                ltotalLabel.ToPosition = 1.5;
                ltotalLabel.Text = IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႰႤ(1463269060, 6, 1);
                this.GreeksChart.ChartAreas[1].AxisX.CustomLabels.Add(ltotalLabel);

                ResetYAxis();
            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, and the finally block still runs.
                logger.Error(e);
            }
            finally
            {
                this.ResumeSeries();

                // reset limit scrollbar
                chartState.RangeSlider.Minimum = 0;
                // The maximum is one past the point count, which matches leg positions that start
                // at 1.
                chartState.RangeSlider.Maximum = this.serieDelta.Points.Count + 1;

                switch (lselected)
                {
                    case RangeMode.FollowLast:
                        // FollowLast keeps the visible width and slides the window to the new end:
                        // a window from 2 to 6 with 7 points becomes 4 to 8, and the begin is
                        // clamped at 0 when the width exceeds the data.
                        int visiblPointsN = (int)Math.Round(chartState.RangeSlider.Range.End - chartState.RangeSlider.Range.Begin);
                        int sequenceEnd = serieDelta.Points.Count + 1;
                        int sequenceBegin = sequenceEnd - visiblPointsN;
                        if (sequenceBegin < 0) sequenceBegin = 0;
                        chartState.RangeSlider.Range = new NRange1DD(sequenceBegin, sequenceEnd);
                        break;
                    case RangeMode.LastPoints:
                        int visiblPointsN1 = 4; // last 4 points
                        int sequenceEnd1 = serieDelta.Points.Count + 1;
                        int sequenceBegin1 = sequenceEnd1 - visiblPointsN1;
                        if (sequenceBegin1 < 0) sequenceBegin1 = 0;
                        chartState.RangeSlider.Range = new NRange1DD(sequenceBegin1, sequenceEnd1);
                        break;
                    case RangeMode.ZoomFull:
                        // Full zoom shows every position from 0 to the new maximum.
                        chartState.RangeSlider.Range = new NRange1DD(chartState.RangeSlider.Minimum, chartState.RangeSlider.Maximum);
                        break;
                    // KeepCurrent reaches this default case and leaves the range as it was.
                    default:
                        break;
                }
            }

        }
    }
}
