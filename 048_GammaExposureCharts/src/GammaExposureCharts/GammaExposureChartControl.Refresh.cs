/*
 * Forwards events raised inside the control to handlers held by the view or to refreshHandler, and
 * offers two refresh paths: one passes the chart to an estimator, the other calls UpdateDisplay.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.GammaExposure.Classes;
using IxroLio.UI;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureChartControl : AbstractPartControl
    {
        private sealed class ExpiryRequestState
        {
            public double CallExposure { get; set; }

            public double PutExposure { get; set; }

            /// <summary>
            /// Computed on each read from the two stored values, so it never goes stale; for
            /// example, 5 call and 3 put give 2.
            /// </summary>
            public double NetExposure
            {
                get
                {
                    return CallExposure - PutExposure;
                }
            }
        }

        private void RefreshChart()
        {
            SyntheticGexEstimator.RefreshChart<Chart>(chart, '\u0358', 831);
        }

        private void OnViewEventFired(object sender, EventArgs e)
        {
            // Copying the delegate to a local before the null check keeps a handler removed in
            // between from causing a null reference.
            var handler = view.StrikesClicked;

            handler?.Invoke(sender, e);
        }

        private void OnViewSecondaryEventFired(object sender, EventArgs e)
        {
            var handler = view.ExpiriesClicked;

            handler?.Invoke(sender, e);
        }

        private void OnChangedNotified(object sender, EventArgs e)
        {
            var handler = refreshHandler;

            handler?.Invoke(sender, e);
        }

        private void OnSecondaryEventFired(object sender, EventArgs e)
        {
            var handler = view.HistoryClicked;

            handler?.Invoke(sender, e);
        }

        /// <summary>
        /// Unlike RefreshChart, this path does not go through the estimator.
        /// </summary>
        private void RefreshCharts()
        {
            UpdateDisplay();
        }
    }
}
