/*
 * Copies the first two chart series into the third and fourth as point-by-point snapshots, then
 * exports those two snapshots to a file. RefreshChart fills series 2 and 3 and records the spot
 * level in viewState and the refresh time in lastUpdate. ExportSkewData reads the same two series
 * and both values, so it saves what the last refresh left behind. Points without a Y value are
 * dropped in both steps.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using beeUI;
using IxroLio.UI;
using Resources = IxroLio.Volatility.Resources;

namespace App.Charting
{
    internal sealed partial class ComparisonPart : AbstractPartControl
    {
        public void RefreshChart()
        {
            // While spotPrice is NaN nothing changes, so the snapshot series and timestamp keep
            // their previous contents.
            if (!double.IsNaN(spotPrice))
            {
                viewState.Level = this.spotPrice;
                statusLabel.Text = headerLabel.Text;
                statusLabel.ForeColor = headerLabel.ForeColor;

                // By position, series 0 feeds series 2 and series 1 feeds series 3.
                var avgSeries = this.chart.Series[0];
                var maxSeries = this.chart.Series[1];
                var minSeries = this.chart.Series[2];
                var avgVolAxis = this.chart.Series[3];

                if ((minSeries != null) && (avgVolAxis != null) && (avgSeries != null) && (maxSeries != null))
                {
                    // Suspending updates avoids a repaint per added point; the finally block pairs
                    // each call with ResumeUpdates so an exception cannot leave them suspended.
                    minSeries.Points.SuspendUpdates();
                    avgVolAxis.Points.SuspendUpdates();
                    try
                    {
                        // Clearing first makes the copy a full replacement: with 5 points in
                        // series 0, series 2 ends with at most those 5 instead of growing on every
                        // refresh.
                        minSeries.Points.Clear();
                        avgVolAxis.Points.Clear();

                        foreach (var dataPoint in avgSeries.Points)
                        {
                            if (dataPoint == null)
                                continue;

                            if (dataPoint.YValues == null)
                                continue;

                            // Only the first Y value is copied, and a point with no Y values is
                            // skipped, so a target can hold fewer points than its source.
                            if (dataPoint.YValues.Length < 1)
                                continue;

                            var xValue = dataPoint.XValue;
                            var yValue = dataPoint.YValues[0];

                            minSeries.Points.AddXY(xValue, yValue);
                        }

                        foreach (var dataPoint in maxSeries.Points)
                        {
                            if (dataPoint == null)
                                continue;

                            if (dataPoint.YValues == null)
                                continue;

                            if (dataPoint.YValues.Length < 1)
                                continue;

                            var xValue = dataPoint.XValue;
                            var yValue = dataPoint.YValues[0];

                            avgVolAxis.Points.AddXY(xValue, yValue);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure mid-copy leaves the targets partly filled; it is logged and
                        // not rethrown.
                        Logger.Iceberg.Error(ex);
                    }
                    finally
                    {
                        // Legends, resumption and the timestamp are set even after a failed copy,
                        // so lastUpdate marks the attempt.
                        minSeries.LegendText = Resources.ctlStockVolatility2.ctlStockVolatility2_VolaDev;
                        avgVolAxis.LegendText = Resources.CtlRealTimeImpliedVolatility.CtlRealTimeImpliedVolatility_TheoVolatility;

                        minSeries.Points.ResumeUpdates();
                        avgVolAxis.Points.ResumeUpdates();

                        lastUpdate = DateTime.Now;
                        timeLabel.Text = lastUpdate.ToString(Resources.CtlRealTimeImpliedVolatility.CtlRealTimeImpliedVolatility_chartTick);
                    }
                }
            }
        }

        public void ExportSkewData()
        {
            // These are the series RefreshChart fills, paired with the level and date from that
            // refresh.
            var maxSeries = this.chart.Series[2];
            var minSeries = this.chart.Series[3];

            if (maxSeries != null && minSeries != null)
            {
                var chartArea = new CacheEntry();

                chartArea.Level(viewState.Level);
                chartArea.Date(lastUpdate);

                foreach (var dataPoint in maxSeries.Points)
                {
                    if (dataPoint == null)
                        continue;

                    if (dataPoint.YValues == null)
                        continue;

                    if (dataPoint.YValues.Length < 1)
                        continue;

                    var xValue = dataPoint.XValue;
                    var yValue = dataPoint.YValues[0];

                    chartArea.Points2().Add(xValue, yValue);
                }

                foreach (var dataPoint in minSeries.Points)
                {
                    if (dataPoint == null)
                        continue;

                    if (dataPoint.YValues == null)
                        continue;

                    if (dataPoint.YValues.Length < 1)
                        continue;

                    var xValue = dataPoint.XValue;
                    var yValue = dataPoint.YValues[0];

                    chartArea.SourcePoints().Add(xValue, yValue);
                }

                // Nothing is written when the dialog result is null, not a string, or empty.
                var path = Globals.SaveDialog(Resources.ctlImpliedVolatilityStandard_it.header, Global.skewnessFolder, "");
                if (!String.IsNullOrEmpty(path as string))
                {
                    chartArea.SaveToFile((string)path);
                }
            }
        }
    }
}
