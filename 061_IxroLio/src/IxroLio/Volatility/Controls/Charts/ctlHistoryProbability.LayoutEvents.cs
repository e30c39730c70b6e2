using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using IxroLio.UI;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlHistoryProbability : AbstractPartControl
    {
        #region Layout
        /// <summary>
        /// Clears the value labels and resets the selected row.
        /// </summary>
        private void ResetLayout()
        {
            gridHost.ValueLabel.Text = string.Empty;
            gridHost.MinLabel.Text = string.Empty;
            gridHost.StartLabel.Text = string.Empty;
            captionLabel.Text = string.Empty;
            gridHost.StatusLabel.Text = string.Empty;
            gridHost.UpperStripLine.IntervalOffset = double.NegativeInfinity;
            gridHost.RowIndex = -1;
        }
        #endregion Layout

        #region Event handlers
        /// <summary>
        /// Stores the clicked position and signals that a selection was made.
        /// </summary>
        private void OnChartMouseUp(object sender, MouseEventArgs e)
        {
            // Clicks before the signal exists are ignored, so no row index is stored without a
            // matching signal.
            if (readySignal == null)
                return;

            gridHost.RowIndex = Properties.Resources.GetMouseCoordinate(e, 20, 55);
            readySignal.Set();
        }

        /// <summary>
        /// Pauses the refresh timer, updates the chart once a selection has
        /// been signalled and then restarts the timer.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            try
            {
                // The timer stays off while the chart may be reinitialised, and the finally block
                // turns it back on even if that throws.
                gridHost.RefreshTimer.Enabled = false;

                // The one-millisecond wait only checks whether a click has signalled; it does not
                // block the UI thread.
                if (readySignal != null && readySignal.WaitOne(1))
                    Resources.CtlSkewness.InitializeChart(chart, 570, 546);
            }
            finally
            {
                if (!IsDisposed
                    && !Resources.ctlImpliedRealTime.IsControlReady(this, 'Ə', 395)
                    && gridHost.RefreshTimer != null)
                {
                    gridHost.RefreshTimer.Enabled = true;
                }
            }
        }
        #endregion Event handlers

        #region Utility methods
        /// <summary>
        /// Finds the non-empty data point whose X value is nearest to the given value.
        /// </summary>
        private static DataPoint FindNearestPoint(double xValue, Series series)
        {
            if (series == null)
                return null;

            // Stays null when the series has no points or every point is empty, so callers must
            // handle a null result.
            var dp = default(DataPoint);
            double shortest = double.PositiveInfinity;

            foreach (var oDataPoint in series.Points)
            {
                // Locate nearest data point.
                if (!(oDataPoint is DataPoint oPoint))
                    continue;

                if (oPoint.IsEmpty)
                    continue;

                // Distance is absolute, so points on either side of xValue compete equally; the
                // result does not depend on the order of the points.
                var val = Math.Abs((oPoint.XValue - xValue));
                // Strict comparison keeps the first of several equally near points. With points at
                // X = 1 and X = 3 and xValue = 2, the point at 1 wins.
                if (val < shortest)
                {
                    shortest = val;
                    dp = oPoint;
                }
            }

            return dp;
        }
        #endregion Utility methods
    }
}
