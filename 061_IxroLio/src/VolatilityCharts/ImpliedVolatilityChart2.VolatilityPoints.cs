/*
 * Copies the chart's two source series (indexes 0 and 1) into two display series (2 and 3),
 * keeping only the first Y value of each point, then refreshes the legend texts and a status
 * timestamp. RebuildVolatilityPoints reads those display series back into a ChartSnapshot, along
 * with the viewState level and timestamp that UpdateChartData sets. It then asks for a file path
 * and saves the snapshot there. Running UpdateChartData first gives the snapshot current points,
 * level and time.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart2 : IxroLio.UI.AbstractPartControl
    {
        #region Methods

        public void UpdateChartData()
        {
            double hPointX = 0;
            double hPointY = 0;
            double iPointX = 0;
            double iPointY = 0;

            // A NaN MinValue ends the call before any state, label or series changes.
            if (double.IsNaN(viewState.MinValue)) return;

            // This MaxValue is later stored as the snapshot level by RebuildVolatilityPoints.
            viewState.MaxValue = viewState.MinValue;

            viewState.SpotLabel.Text = differenceLabel.Text;
            viewState.SpotLabel.ForeColor = differenceLabel.ForeColor;

            var impSource = chart.Series[0];
            var hisSource = chart.Series[1];
            var impSeries = chart.Series[2];
            var hisSeries = chart.Series[3];

            if (impSeries == null || hisSeries == null || impSource == null || hisSource == null) return;

            // Updates are suspended so adding points does not trigger a redraw each time. The
            // matching ResumeUpdates calls sit in finally, so they run even if copying throws.
            impSeries.Points.SuspendUpdates();
            hisSeries.Points.SuspendUpdates();

            try
            {
                // Clearing first keeps repeated calls from duplicating points.
                impSeries.Points.Clear();
                hisSeries.Points.Clear();

                // plot imp points
                foreach (var collectionPoint in impSource.Points)
                {
                    if (collectionPoint == null) continue;
                    if (collectionPoint.YValues == null) continue;
                    // Points with no Y values are skipped. Only YValues[0] is kept, so a point
                    // with X 3 and Y values {0.25, 0.4} becomes (3, 0.25).
                    if (collectionPoint.YValues.Length < 1) continue;

                    iPointX = collectionPoint.XValue;
                    iPointY = collectionPoint.YValues[0];

                    impSeries.Points.AddXY(iPointX, iPointY);
                }

                // plot Hissorical points
                foreach (var dataPoint1 in hisSource.Points)
                {
                    if (dataPoint1 == null) continue;
                    if (dataPoint1.YValues == null) continue;
                    if (dataPoint1.YValues.Length < 1) continue;

                    hPointX = dataPoint1.XValue;
                    hPointY = dataPoint1.YValues[0];

                    hisSeries.Points.AddXY(hPointX, hPointY);
                }
            }
            catch (Exception exception)
            {
                // The exception is logged and not rethrown. The display series keep the points
                // added before the failure, and the finally block still runs.
                zalneBex.Logger.Iceberg.Error(exception);
            }
            finally
            {
                // Legend texts come from resource lookups and are set in finally, so they apply
                // even after a failed copy.
                impSeries.LegendText = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604672759);
                hisSeries.LegendText = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762090, 4, 13);

                impSeries.Points.ResumeUpdates();
                hisSeries.Points.ResumeUpdates();

                // The current local time is stored on every call that passes the NaN check and is
                // shown with a resource-supplied format string.
                viewState.ExpiryDate = DateTime.Now;
                statusLabel.Text = viewState.ExpiryDate.ToString(IxroLio.Volatility.Properties.Resources.LookupString(6, null, 684263583, typeof(IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.DateFilter)));
            }
        }

        public void RebuildVolatilityPoints()
        {
            double hPointX = 0;
            double hPointY = 0;
            double iPointX = 0;
            double iPointY = 0;
            var impSeries = chart.Series[2];
            var hisSeries = chart.Series[3];

            if (impSeries == null || hisSeries == null) return;

            // The snapshot is filled before the dialog opens. If the chosen path is null or empty,
            // nothing is saved.
            var state = new ChartSnapshot();

            state.SetLevel(viewState.MaxValue);
            state.SetTimestamp(viewState.ExpiryDate);

            // plot imp points
            foreach (var dataPoint in impSeries.Points)
            {
                if (dataPoint == null) continue;
                if (dataPoint.YValues == null) continue;
                if (dataPoint.YValues.Length < 1) continue;

                iPointX = dataPoint.XValue;
                iPointY = dataPoint.YValues[0];

                // Series 2 fills the snapshot's primary series and series 3 its secondary one,
                // using the same first-Y-value rule as UpdateChartData.
                state.GetPrimarySeries().Add(iPointX, iPointY);
            }

            // plot Hissorical points
            foreach (var dataPoint1 in hisSeries.Points)
            {
                if (dataPoint1 == null) continue;
                if (dataPoint1.YValues == null) continue;
                if (dataPoint1.YValues.Length < 1) continue;

                hPointX = dataPoint1.XValue;
                hPointY = dataPoint1.YValues[0];

                state.GetSecondarySeries().Add(hPointX, hPointY);
            }

            var saveFile = beeUI.Globals.SaveDialog(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604672736), IxroLio.UI.Global.skewnessFolder,
                IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604673235));

            if (string.IsNullOrEmpty(saveFile)) return;

            state.SaveToFile(saveFile);
        }

        #endregion Methods
    }
}
