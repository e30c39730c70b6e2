/*
 * Rebuilds the strategy Greeks chart: each qualifying security contributes delta, theta, vega and
 * rho bars plus a colored axis label in the first chart area, and their sums become single total
 * bars labeled Σ in the second area. The range slider mode is captured before the rebuild, because
 * it depends on the slider position and point count before anything changes. The finally block
 * restores the series and re-fits the slider to the new point count in every case, including early
 * return or exception.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.UI.WinForm.Controls;
using Nevron.GraphicsCore;
using galdaLio.Strategies;
using galdaLio.Options;
using galdaLio;
using System.Collections.Concurrent;
using IxroLio.UI.Controls.Parts;
using System.Windows.Forms;

namespace IxroLio.UI.Controls
{
    public partial class CtlStrategyGreeksChart : AbstractPartControl
    {
        #region Paint and Refresh
        void RefreshGreeks()
        {
            if (strategy == null)
                return;

            if (strategy.Securities == null)
                return;

            NRangeSlider nRangeSlider1 = (NRangeSlider)sliderHost.RangeSlider;

            // The mode is decided from the pre-refresh slider so the user's view can be kept after
            // points change.
            RangeMode mode = RangeMode.None;
            // The one-shot flag forces the slider to span the full range, and it is cleared below
            // so later refreshes keep the user's view.
            if (m_fullSetScrollbar)
                mode = RangeMode.TotalExtended;
            else
            {
                // A slider end sitting on count + 1 means the view was pinned to the last point,
                // so it should stay pinned. For example, with 11 points and an end at 12, the view
                // stays pinned.
                if ((int)Math.Round(nRangeSlider1.Range.End) == serieDelta.Points.Count + 1)
                    mode = RangeMode.Stacked;
            }

            m_fullSetScrollbar = false;
            try
            {
                SuspendSeries();
                chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                chart.ChartAreas[1].AxisX.CustomLabels.Clear();

                string currency = strategy.CurrencySymbol;
                if (strategy.MonetaryExchangeInfo != null)
                    currency = strategy.MonetaryExchangeInfo.CurrencySymbol;

                // Returning here still runs the finally block, so the series resume and the slider
                // is re-bounded.
                if (strategy.Securities.Count <= 0)
                    return;

                string drillData = "";

                // Bars start at x = 1, so each label can straddle its point from index - 0.5 to
                // index + 0.5.
                int pointIndex = 1;
                CustomLabel customLabel = null;
                double greekTotalDelta = 0.0;
                double greekTotalTheta = 0.0;
                double greekTotalVega = 0.0;
                double greekTotalRho = 0.0;

                foreach (var security in strategy.GetOrderedSecuritiesList())
                {
                    // Securities are skipped if they are not Security instances, have no trades,
                    // or have fewer than two trades. Skipped securities add nothing to the totals
                    // either.
                    if (security is Security == false)
                        continue;

                    if (security.Trades == null)
                        continue;

                    if (security.Trades.Trades.Count < 2)
                        continue;

                    double greekDelta = IxroLio.UI.Controls.CtlFuturesTermStructure.EffectiveStrategyDelta(security);
                    double greekTheta = security.Theta;
                    double greekVega = security.Vega;
                    double greekRho = security.Rho;

                    // Comparing against double.Epsilon only drops securities whose four Greeks are
                    // all exactly zero, so tiny nonzero values still get bars.
                    if (Math.Abs(greekDelta) < double.Epsilon
                        && Math.Abs(greekTheta) < double.Epsilon
                        && Math.Abs(greekVega) < double.Epsilon
                        && Math.Abs(greekRho) < double.Epsilon)
                        continue;

                    greekTotalDelta += greekDelta;
                    greekTotalTheta += greekTheta;
                    greekTotalVega += greekVega;
                    greekTotalRho += greekRho;

                    // The axis text is the security id, but options show days to expiry instead.
                    // An option expiring ten days from today reads "10", and an expired one goes
                    // negative. The tooltip always keeps the id.
                    drillData = IxroLio.UI.Controls.CtlFuturesTermStructure.EffectiveStrategySecurityId(security);
                    Option option = security as Option;
                    if (option != null)
                        drillData = option.ExpiryDate.Subtract(DateTime.Today).Days.ToString();

                    AddPoint(serieDelta, greekDelta, drillData, pointIndex, currency);
                    AddPoint(serieTheta, greekTheta, drillData, pointIndex, currency);
                    AddPoint(serieVega, greekVega, drillData, pointIndex, currency);
                    AddPoint(serieRho, greekRho, drillData, pointIndex, currency);
                    customLabel = new CustomLabel();
                    customLabel.ForeColor = security.LegColor;
                    customLabel.FromPosition = pointIndex - 0.5;
                    customLabel.ToPosition = pointIndex + 0.5;
                    customLabel.Text = drillData;
                    customLabel.ToolTip = IxroLio.UI.Controls.CtlFuturesTermStructure.EffectiveStrategySecurityId(security);
                    chart.ChartAreas[0].AxisX.CustomLabels.Add(customLabel);
                    pointIndex++;
                }


                // Totals go into their own series, so they draw in the second area separately from
                // the per-security bars.
                AddPoint(serieTotalDelta, greekTotalDelta, string.Empty, 0, currency);
                AddPoint(serieTotalTheta, greekTotalTheta, string.Empty, 0, currency);
                AddPoint(serieTotalVega, greekTotalVega, string.Empty, 0, currency);
                AddPoint(serieTotalRho, greekTotalRho, string.Empty, 0, currency);

                {
                    customLabel = new CustomLabel();
                    customLabel.ForeColor = labelColor;
                    customLabel.FromPosition = 0.5;
                    customLabel.ToPosition = 1.5;
                    customLabel.Text = "Σ";

                    chart.ChartAreas[1].AxisX.CustomLabels.Add(customLabel);
                }

                ResetAxisY();

            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a bad security blanks or truncates the chart
                // instead of propagating.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                ResumeSeries();
                nRangeSlider1.Minimum = 0;
                // The maximum is one past the last point, which gives the last bar half-width
                // room.
                nRangeSlider1.Maximum = serieDelta.Points.Count + 1;


                switch (mode)
                {
                    case RangeMode.Stacked:
                        {
                            // Stacked keeps the previous visible width and slides it to the new
                            // end. For example, a 5–12 view whose point count grows to 13 becomes
                            // 7–14, and the begin is clamped at 0.
                            int visiblePoints = (int)Math.Round(nRangeSlider1.Range.End - nRangeSlider1.Range.Begin);

                            int pointEnd = serieDelta.Points.Count + 1;
                            int pointBegin = pointEnd - visiblePoints;
                            if (pointBegin < 0)
                                pointBegin = 0;

                            nRangeSlider1.Range = new NRange1DD(pointBegin, pointEnd);
                        }
                        break;

                    case RangeMode.TotalOnly:
                        {
                            int pointEnd = serieDelta.Points.Count + 1;
                            int pointBegin = pointEnd - 4;
                            if (pointBegin < 0)
                                pointBegin = 0;

                            nRangeSlider1.Range = new NRange1DD(pointBegin, pointEnd);
                        }
                        break;

                    case RangeMode.TotalExtended:
                        // The slider shows everything from the minimum of 0 to count + 1.
                        nRangeSlider1.Range = new NRange1DD(nRangeSlider1.Minimum, nRangeSlider1.Maximum);
                        break;
                }
            }
        }
        #endregion
    }
}
