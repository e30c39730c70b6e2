/*
 * Fits the skewness chart's Y axes to the plotted data and redraws the implied series and labels
 * from the current skewness status. TryRefreshChart reads values from the historical and implied
 * series on simplifiedView and sets the same range and label format on both Y axes. RefreshDisplay
 * fills the implied series with the put and call points from skewnessStatus and updates the labels
 * and strip line. When skewnessStatus is null, it clears them instead. Both methods rely on shared
 * state in strategy, simplifiedView, skewnessStatus and currentFileName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.CompilerServices;
using DevComponents.DotNetBar;
using calneVo;
using galdaLio;
using galdaLio.Options;
using IxroLio.UI;
using IxroLio.Tools;
using beeTheoreticals;
using IxroLio.Volatility.Controls.Views;
using zalneBex;
using beeTheoreticalsUI.OptionCalc;
using IxroLio.Volatility.Properties;
using beeUI;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlSkewness : AbstractPartControl
    {
        /// <summary>
        /// Returns false without touching the axes when there is no strategy, no main underlying,
        /// or fewer than two historical points. Otherwise it sets the axes and returns true.
        /// </summary>
        private bool TryRefreshChart()
        {
            if (strategy == null)
            {
                return false;
            }
            if (IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 711, 719) == null)
            {
                return false;
            }
            if (this.simplifiedView.HistoricalSeries == null || this.simplifiedView.HistoricalSeries.Points.Count < 2)
            {
                return false;
            }
            // Takes the first Y value of each usable point. Historical points are not
            // null-checked, while implied points are.
            List<double> list = new List<double>();
            foreach (DataPoint item in this.simplifiedView.HistoricalSeries.Points)
            {
                if (item.IsEmpty)
                {
                    continue;
                }
                if (item.YValues == null)
                {
                    continue;
                }
                if (item.YValues.Length < 1)
                {
                    continue;
                }
                list.Add(item.YValues[0]);
            }
            // The implied series adds its values only when it has at least two points.
            if (this.simplifiedView.ImpliedSeries != null && this.simplifiedView.ImpliedSeries.Points.Count > 1)
            {
                foreach (DataPoint item2 in this.simplifiedView.ImpliedSeries.Points)
                {
                    if (item2 == null)
                    {
                        continue;
                    }
                    if (item2.IsEmpty)
                    {
                        continue;
                    }
                    if (item2.YValues == null)
                    {
                        continue;
                    }
                    if (item2.YValues.Length < 1)
                    {
                        continue;
                    }
                    list.Add(item2.YValues[0]);
                }
            }
            // All points may be empty or have no Y values, which leaves no range to compute.
            if (list.Count < 1)
            {
                return false;
            }
            // Adds a 10% margin on each side. For values from 20 to 22, this gives a lower bound
            // of 18 and an upper bound of 24.2.
            double num = list.Min() * 0.9;
            double num2 = list.Max() * 1.1;
            // A span under 5 is widened by rebuilding the upper bound from the midpoint plus 2.5.
            // For example, values from 10 to 12 give 9 and 13.2, which leads to 11.1 + 2.5 = 13.6
            // before rounding.
            if (num2 - num < 5.0)
            {
                num2 = ColorPickerForm.RoundOrCeil((num2 + num) * 0.5 + 5.0 * 0.5, 'ś', 'ğ');
            }
            // Raises the lower bound to six below the upper bound when that is higher. For 18 to
            // 24.2, this gives 18.2; for values from 20 to 40 (18 to 44), the lower bound becomes
            // 38.
            double num3 = num2 - 5.0;
            num3--;
            if (num3 > num)
            {
                num = num3;
            }
            num2 = ColorPickerForm.RoundOrCeil(num2, 'ʯ', '˫');
            num = StringTable.ComputeTickPrice(IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.FloorValue(num, 268, 280), 0.01, 134, 179);
            // Primary and secondary Y axes get identical bounds so that series on either axis line
            // up.
            this.simplifiedView.ChartControl.ChartAreas[0].AxisY.Minimum = num;
            this.simplifiedView.ChartControl.ChartAreas[0].AxisY.Maximum = num2;
            this.simplifiedView.ChartControl.ChartAreas[0].AxisY2.Minimum = num;
            this.simplifiedView.ChartControl.ChartAreas[0].AxisY2.Maximum = num2;
            this.simplifiedView.ChartControl.ChartAreas[0].AxisY.LabelStyle.Format = StringTable.LookupString(12L, 2, 1668618777, null);
            this.simplifiedView.ChartControl.ChartAreas[0].AxisY2.LabelStyle.Format = StringTable.LookupString(14L, 8, 1668618771, null);
            return true;
        }

        /// <summary>
        /// Returns early when the control is disposed or the readiness check returns true. All
        /// exceptions are logged rather than rethrown.
        /// </summary>
        private void RefreshDisplay()
        {
            try
            {
                if (base.IsDisposed || IxroLio.Volatility.Resources.ctlImpliedRealTime.IsControlReady(this, 'ɢ', 614))
                {
                    return;
                }
                // Off the GUI thread, it hands InitializeChart to the control's invoke helper and
                // returns without touching any controls here.
                if (Thread.CurrentThread.ManagedThreadId != base.m_guiThreadID)
                {
                    IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(InitializeChart), 'ϡ', 947);
                    return;
                }
                // With no status, it empties the implied series and the three labels and pushes
                // the lower strip to negative infinity.
                if (skewnessStatus == null)
                {
                    if (simplifiedView.ImpliedSeries != null)
                    {
                        // Suspending updates around the clear lets the chart redraw once rather
                        // than on every change.
                        simplifiedView.ImpliedSeries.Points.SuspendUpdates();
                        simplifiedView.ImpliedSeries.Points.Clear();
                        simplifiedView.ImpliedSeries.Points.ResumeUpdates();
                    }
                    simplifiedView.SubtitleLabel.Text = string.Empty;
                    statusLabel.Text = string.Empty;
                    simplifiedView.FooterLabel.Text = string.Empty;
                    if (simplifiedView.LowerStrip != null)
                    {
                        CtlRealTimeImpliedVolatility.SetStripLineInterval(simplifiedView.LowerStrip, double.NegativeInfinity, 'ͺ', 'ͬ');
                    }
                }
                else
                {
                    if (simplifiedView.ImpliedSeries != null)
                    {
                        simplifiedView.ImpliedSeries.Points.SuspendUpdates();
                        simplifiedView.ImpliedSeries.Points.Clear();
                        // The implied series becomes exactly two points, put strike/volatility
                        // then call strike/volatility.
                        UiPropertyHelpers.AddDataPoint<DataPointCollection>(simplifiedView.ImpliedSeries.Points, skewnessStatus.PutStrike, skewnessStatus.PutVolatility, 'Đ', 332);
                        UiPropertyHelpers.AddDataPoint<DataPointCollection>(simplifiedView.ImpliedSeries.Points, skewnessStatus.CallStrike, skewnessStatus.CallVolatility, 'ï', 179);
                        simplifiedView.ImpliedSeries.Points.ResumeUpdates();
                    }
                    simplifiedView.SubtitleLabel.Text = IxroLio.Volatility.Resources.CtlSkewness.GetSkewness(skewnessStatus, 'ȃ', 539).ToString(StringTable.LookupString(1L, 6, 1668618781, null), SnapshotCache.GetCulture('B', 82));
                    statusLabel.Text = skewnessStatus.SnapshotDateTime.ToString(IxroLio.Volatility.Properties.Resources.LookupString(6, null, 684263583, typeof(ImpliedVolatilityChart.LoadState)));
                    // Days to expiry are rounded with Math.Round's default banker's rounding, so
                    // 12.5 shows as 12 and 13.5 as 14.
                    simplifiedView.FooterLabel.Text = string.Format(IxroLio.Volatility.Resources.CtlSkewness.GetTextC(), (int)Math.Round(skewnessStatus.DaysToExpiry));
                    if (simplifiedView.LowerStrip != null)
                    {
                        // Anchors the lower strip line at the underlying price.
                        simplifiedView.LowerStrip.IntervalOffset = skewnessStatus.UnderlyingPrice;
                    }
                }
                // The title falls back to default text when currentFileName is null or empty.
                simplifiedView.TitleLabel.Text = string.IsNullOrEmpty(currentFileName) ? IxroLio.Volatility.Resources.CtlSkewness.GetTextG() : currentFileName;
            }
            catch (Exception ex)
            {
                // Because of the catch, a failure partway through leaves earlier label changes in
                // place.
                Exception exception = ex;
                Logger.Iceberg.Error(exception);
            }
        }

        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        private string GetBlankText()
        {
            return string.Empty;
        }
    }
}
