/*
 * Rebuilds the distribution chart's call and put series from the distribution data for the
 * selected expiry, then fits the range slider and X axis to the strikes. RefreshChart clears both
 * series with updates suspended, adds a point for each strike that has data through AddDataPoint,
 * derives the minimum strike spacing and label format, and places strip lines at the underlying's
 * last and net price. Its finally block resumes updates and calls ApplyAxisRange. The strikeValues
 * field links the two: RefreshChart stores the sorted strikes and ApplyAxisRange reads them as the
 * slider bounds.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
using zalneBex;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeSettings;
using beeTheoreticalsUI;

using DataFeed;

using DevComponents.DotNetBar.Controls;

using IxroLio.OpenInterest.Resources;
using IxroLio.OpenInterest.Views;

using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace IxroLio.OpenInterest.Charts
{
    public partial class CtlDistribution : IxroLio.UI.AbstractPartControl
    {
        #region Implementation

        #region Implementation of AbstractPartControl

        void RefreshChart(object sender, EventArgs e)
        {
            // The titles are set before any data is read, so an early return or an empty result
            // leaves this default text and a blank date title.
            chartGex.Titles[2].Text = toolStripMenuItemCopy.Enabled ? Resources.CtlStrikes.LastTitleEnabledText() : Resources.CtlStrikes.LastTitleDisabledText();
            chartGex.Titles[3].Text = string.Empty;

            var callSeries = chartGex.Series[0];
            var putSeries = chartGex.Series[1];

            // If either series is missing, the method returns before clearing anything, so the old
            // points stay visible.
            if (callSeries == null || putSeries == null)
                return;

            if (distributionDb == null)
                return;

            try
            {
                // Suspending both collections lets all points be added without a redraw after each
                // one; the finally block resumes them even if an exception occurs.
                callSeries.Points.SuspendUpdates();
                putSeries.Points.SuspendUpdates();
                callSeries.Points.Clear();
                putSeries.Points.Clear();

                // The selection becomes null when the selected item is not an expiry selection,
                // and GetChartData receives that null as it is.
                chartState.Selection = expiryComboBox.SelectedItem as OptionChainTradingClassExpirySelection;

                var oiDict = distributionDb.GetChartData(chartState.Selection);
                if (oiDict != null && oiDict.Count > 0)
                {
                    chartGex.Titles[2].Text = string.Format(Resources.CtlStrikes.LastTitleFormat(), chartState.PriceText);
                    chartGex.Titles[3].Text = string.Format(Resources.CtlStrikes.DateTimeTitleFormat(), chartState.LastUpdate.ToString("g"));

                    foreach (var oiDictItem in oiDict)
                    {
                        if (oiDictItem.Value != null)
                        {
                            AddDataPoint(callSeries, oiDictItem.Key, oiDictItem.Value.CallRatio, oiDictItem.Value.CallOpenInterest);
                            AddDataPoint(putSeries, oiDictItem.Key, oiDictItem.Value.PutRatio, oiDictItem.Value.PutOpenInterest);
                        }
                    }
                    // Sorting ascending makes each neighbour difference positive and lets
                    // ApplyAxisRange take the first and last entries as the minimum and maximum
                    // strike.
                    strikeValues = oiDict.Keys.OrderBy(k => k).ToList();
                    if (strikeValues.Count > 1)
                    {
                        // For strikes 100, 102.5 and 105 the differences are 2.5 and 2.5, so
                        // MinStrikeDistance is 2.5. If GetDecimalDigits reports 1, the axis label
                        // format becomes "0.0".
                        int decimals = 0;
                        double minDistance = double.PositiveInfinity;
                        for (int i = 1; i < strikeValues.Count; i++)
                        {
                            double currentStrike = strikeValues[i];
                            decimals = Math.Max(currentStrike.GetDecimalDigits(), decimals);
                            double distance = currentStrike - strikeValues[i - 1];
                            minDistance = Math.Min(minDistance, distance);
                        }
                        chartState.MinStrikeDistance = minDistance;
                        chartGex.ChartAreas[0].AxisX.LabelStyle.Format = decimals > 0 ? "0." + new string('0', decimals) : "0";
                    }
                    if (strategy?.UserDefinedMainUnderlying is Underlying underlying)
                    {
                        double? last = underlying.Last;
                        chartGex.ChartAreas[0].AxisX.StripLines[0].IntervalOffset = last.Value;

                        var lastDateTime = strategy.GetPreferredAnalysisDate();
                        double mouseY = strategy.UserDefinedMainUnderlying.GetNetPrice(DateTime.Now, lastDateTime, last.Value);
                        // The second strip line moves only when the net price differs from the
                        // last price by more than one MinTick; otherwise it keeps its previous
                        // offset.
                        if (Math.Abs(mouseY - last.Value) > underlying.MinTick)
                            chartGex.ChartAreas[0].AxisX.StripLines[1].IntervalOffset = mouseY;
                    }
                }
            }

            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed refresh still reaches the
                // finally block.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                callSeries.Points.ResumeUpdates();
                putSeries.Points.ResumeUpdates();
                // This runs even when the refresh failed, in which case it uses whatever
                // strikeValues already held.
                ApplyAxisRange();

                chartGex.Titles[2].Visible = Iceberg.Charts.ShowLast;
                chartGex.Titles[3].Visible = Iceberg.Charts.ShowDateTime;
            }
        }

        /// <summary>
        /// NaN strikes are skipped. The tag stores the strike, the ratio and a text with the series
        /// name, the strike to at most five decimals, the ratio in price format and the scaled open
        /// interest.
        /// </summary>
        private static void AddDataPoint(System.Windows.Forms.DataVisualization.Charting.Series s, double x, double y, double oi)
        {
            if (s == null)
                return;
            if (double.IsNaN(x))
                return;

            var dataPoints = s.Points;
            var index = dataPoints.AddXY(x, y);
            if (index < 0)
                return;

            if (dataPoints[index] is DataPoint dataPoint)
            {
                var description = x.ToString("0.#####", CultureInfo.InvariantCulture);
                dataPoint.Tag = new Tuple<double, double, string>(x, y, string.Format(
                    Resources.CtlOpenInterestDistribution.tSeriesPointTag,
                    s.Name, description, y.ToString(Iceberg.PriceFormat, CultureInfo.InvariantCulture), oi.ToScaledString(1)));
            }
        }

        /// <summary>
        /// A slider end that the user moved away from its bound is kept and clamped to the new
        /// strikes; an untouched end follows them. Example: slider 90–110 set to 95–110 with new
        /// strikes 100–120 gives begin max(95,100)=100 and end 120.
        /// </summary>
        private void ApplyAxisRange()
        {
            var strikes = this.strikeValues;
            if (strikes != null && strikes.Count > 0)
            {
                var minX = strikes[0];
                var maxX = strikes[strikes.Count - 1];
                var newMinX = double.NaN;
                if (Math.Abs(rangeSlider.Minimum - rangeSlider.Range.Begin) > double.Epsilon)
                    newMinX = Math.Max(rangeSlider.Range.Begin, minX);
                var newMaxX = double.NaN;
                if (Math.Abs(rangeSlider.Maximum - rangeSlider.Range.End) > double.Epsilon)
                    newMaxX = Math.Min(rangeSlider.Range.End, maxX);
                rangeSlider.Minimum = minX;
                rangeSlider.Maximum = maxX;
                isRangeUpdating = false;
                rangeSlider.Range = new NRange1DD(double.IsNaN(newMinX) ? minX : newMinX, double.IsNaN(newMaxX) ? maxX : newMaxX);
                isRangeUpdating = true;
                // A NaN bound, meaning that slider end was untouched, leaves that side of the axis
                // to autoscale.
                chartGex.ChartAreas[0].AxisX.Minimum = newMinX;
                chartGex.ChartAreas[0].AxisX.Maximum = newMaxX;
            }
        }
        #endregion
        #endregion
    }
}
