/*
 * Draws value labels over the chart's plot area, fills an info panel for the point under the
 * mouse, and repaints on a timer. The Paint handler turns the chart area's percentage layout into
 * pixels and hands the same rectangle to DrawLabel for each marker. UpdateInfoPanel maps the
 * shared mouse X to a point index, then places a strip line there and passes that point's series
 * values to the panel and to subscribers. The timer tick polls a wait handle and invalidates the
 * chart at most once per tick, however often it was signalled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;

namespace IxroLio.UI.Controls
{
    public partial class ctlPortfolioHistoryDataChart : AbstractPartControl
    {
        private void ctlPortfolioHistoryDataChart_Paint(object sender, PaintEventArgs e)
        {
            // Exceptions are logged rather than rethrown, so a layout or marker failure cannot
            // break painting of the rest of the control.
            try
            {
                ChartArea chartArea = this.chart1.ChartAreas[0];
                Size chartSize = this.chart1.Size;

                // ChartArea.Position is in percent of the whole chart. For example, width 800 with
                // X 5 and Width 90 gives areaLeft 40 and areaWidth 720.
                float areaLeft = chartArea.Position.X * chartSize.Width / 100f;
                float areaWidth = chartArea.Position.Width * chartSize.Width / 100f;
                float areaTop = chartArea.Position.Y * chartSize.Height / 100f;
                float areaHeight = chartArea.Position.Height * chartSize.Height / 100f;

                // InnerPlotPosition is in percent of the chart area, not the chart. With the
                // numbers above, X 10 gives plotLeft 72; only the vertical values are offset by
                // the area's top.
                float plotLeft = chartArea.InnerPlotPosition.X * areaWidth / 100f;
                float plotWidth = chartArea.InnerPlotPosition.Width * areaWidth / 100f;
                float plotTop = areaTop + chartArea.InnerPlotPosition.Y * areaHeight / 100f;
                float plotHeight = chartArea.InnerPlotPosition.Height * areaHeight / 100f;

                Rectangle containerRectangle = new Rectangle((int)plotLeft, (int)plotTop, (int)plotWidth, (int)plotHeight);
                int labelLeftMargin = (int)Math.Round(areaLeft);

                // Labels are painted in this order, so a later marker draws over an earlier one
                // where they overlap.
                DrawLabel(valueMarker1, e.Graphics, containerRectangle, labelLeftMargin);
                DrawLabel(ႨႥ, e.Graphics, containerRectangle, labelLeftMargin);
                DrawLabel(valueMarker2, e.Graphics, containerRectangle, labelLeftMargin);
                DrawLabel(ႨႠ, e.Graphics, containerRectangle, labelLeftMargin);
                DrawLabel(valueMarker3, e.Graphics, containerRectangle, labelLeftMargin);
                DrawLabel(lastValueMarker2, e.Graphics, containerRectangle, labelLeftMargin);
                DrawLabel(ႨႰ, e.Graphics, containerRectangle, labelLeftMargin);
                DrawLabel(ႨႣ, e.Graphics, containerRectangle, labelLeftMargin);
                DrawLabel(valueMarker4, e.Graphics, containerRectangle, labelLeftMargin);
                DrawLabel(ႠႤ, e.Graphics, containerRectangle, labelLeftMargin);
                DrawLabel(ႠႳ, e.Graphics, containerRectangle, labelLeftMargin);
                DrawLabel(lastValueMarker, e.Graphics, containerRectangle, labelLeftMargin);
            }
            catch (Exception exception)
            {
                zalneBex.Logger.Iceberg.Error(exception);
            }
        }

        private void RaiseInfoHidden(object sender, EventArgs e)
        {
            // Copying the delegate to a local first keeps it from becoming null between the check
            // and the call if a handler unsubscribes.
            EventHandler infoHidden = colorScheme.InfoHidden;

            if (infoHidden == null)
            {
                return;
            }

            infoHidden(this, EventArgs.Empty);
        }

        private void UpdateInfoPanel()
        {
            int hitTestResult = -1;

            // A negative MouseX means there is no cursor position. The strip line is moved to
            // negative infinity and the panel is cleared instead of reading any point.
            if (colorScheme.MouseX < 0)
            {
                baselineStripLine.IntervalOffset = double.NegativeInfinity;
                infoPanel.Clear();
                return;
            }

            // Converts the pixel position to an X axis value. FindPointIndex then turns that value
            // into a point index.
            double xValue = chart1.ChartAreas[0].AxisX.PixelPositionToValue(colorScheme.MouseX);

            // Type 0 is handled like STRATEGY here, so only atNowSeries is bounds-checked. The
            // other series are then indexed with the same index, which assumes they have as many
            // points.
            if (chartType == ChartType.STRATEGY || chartType == 0)
            {
                hitTestResult = FindPointIndex(xValue, atNowSeries);
                if (hitTestResult < 0 || hitTestResult >= atNowSeries.Points.Count)
                {
                    infoPanel.Clear();
                    return;
                }
            }
            else
            {
                hitTestResult = FindPointIndex(xValue, deltaSeries);
                if (hitTestResult < 0 || hitTestResult >= deltaSeries.Points.Count)
                {
                    infoPanel.Clear();
                    return;
                }
            }

            try
            {
                // Places the strip line at the hit point's index so the chart marks the point
                // shown in the panel.
                baselineStripLine.IntervalOffset = hitTestResult;
                PortfolioHistoryInfoPanelDataEventArgs portfolioHistoryInfoPanelDataEventArgs = new PortfolioHistoryInfoPanelDataEventArgs();

                if (chartType == ChartType.STRATEGY || chartType == 0)
                {
                    portfolioHistoryInfoPanelDataEventArgs.DateTimeString = atNowSeries.Points[hitTestResult].AxisLabel;
                    portfolioHistoryInfoPanelDataEventArgs.AtNowUnAccounted = GetPointValue(primarySeries.Points[hitTestResult]);
                    portfolioHistoryInfoPanelDataEventArgs.AtNowUnAccountedAverage = GetPointValue(secondarySeries.Points[hitTestResult]);
                    portfolioHistoryInfoPanelDataEventArgs.AtNow = GetPointValue(atNowSeries.Points[hitTestResult]);
                    portfolioHistoryInfoPanelDataEventArgs.UnRealized = GetPointValue(thirdSeries.Points[hitTestResult]);
                    portfolioHistoryInfoPanelDataEventArgs.Realized = GetPointValue(benchmarkSeries.Points[hitTestResult]);
                    portfolioHistoryInfoPanelDataEventArgs.Commitment = GetPointValue(colorScheme.CommitmentSeries.Points[hitTestResult]);
                    portfolioHistoryInfoPanelDataEventArgs.ValueAtRisk = GetPointValue(colorScheme.ValueAtRiskSeries.Points[hitTestResult]);
                    portfolioHistoryInfoPanelDataEventArgs.MarkToMarket = GetPointValue(colorScheme.MarkToMarketSeries.Points[hitTestResult]);
                }

                // This is not an else branch: for type 0 both blocks run. The Greeks block also
                // overwrites DateTimeString with deltaSeries' label.
                if (chartType == ChartType.GREEKS || chartType == 0)
                {
                    portfolioHistoryInfoPanelDataEventArgs.DateTimeString = deltaSeries.Points[hitTestResult].AxisLabel;
                    portfolioHistoryInfoPanelDataEventArgs.Delta = GetPointValue(deltaSeries.Points[hitTestResult]);
                    portfolioHistoryInfoPanelDataEventArgs.Gamma = GetPointValue(colorScheme.GammaSeries.Points[hitTestResult]);
                    portfolioHistoryInfoPanelDataEventArgs.Theta = GetPointValue(colorScheme.ThetaSeries.Points[hitTestResult]);
                    portfolioHistoryInfoPanelDataEventArgs.Vega = GetPointValue(colorScheme.VegaSeries.Points[hitTestResult]);
                    portfolioHistoryInfoPanelDataEventArgs.Rho = GetPointValue(rhoSeries.Points[hitTestResult]);
                }

                // Subscribers get the data even when the panel is hidden; only the panel's own
                // drawing is skipped.
                if (infoPanel.Visible)
                {
                    infoPanel.DrawInfo(portfolioHistoryInfoPanelDataEventArgs);
                }

                EventHandler<PortfolioHistoryInfoPanelDataEventArgs> showInfo = portfolioHistoryInfoHandler;

                if (showInfo != null)
                {
                    showInfo.Invoke(this, portfolioHistoryInfoPanelDataEventArgs);
                }
            }
            catch (Exception exception)
            {
                zalneBex.Logger.Iceberg.Error(exception);
            }
        }

        private void DrawLabel(LastValueMarker marker, Graphics graphics, Rectangle bounds, int labelLeftMargin)
        {
            // Missing inputs and disabled series are skipped silently, so the Paint handler can
            // pass every marker without checking each one.
            if (graphics == null || marker == null || marker.Series == null)
            {
                return;
            }

            if (!marker.Series.Enabled)
            {
                return;
            }

            // The format is copied on every paint from whichever Y axis the series uses, so a
            // changed axis format shows up on the next repaint.
            if (marker.Series.YAxisType == AxisType.Primary)
            {
                marker.LabelFormat = chart1.ChartAreas[0].AxisY.LabelStyle.Format;
            }
            else
            {
                marker.LabelFormat = chart1.ChartAreas[0].AxisY2.LabelStyle.Format;
            }

            marker.Paint(graphics, base.Font, bounds, labelLeftMargin);
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // A tick can still arrive while the control is being torn down; nothing is touched
                // then.
                if (base.IsDisposed || base.Disposing)
                {
                    return;
                }

                // The timer is disabled while the tick runs so a second tick cannot enter before
                // this one finishes.
                refreshTimer.Enabled = false;

                // WaitOne(0) polls without blocking the UI thread. Reset clears the signal so that
                // any number of signals between ticks leads to one Invalidate.
                if (repaintSignal.WaitOne(0))
                {
                    repaintSignal.Reset();
                    chart1.Invalidate();
                }
            }
            finally
            {
                // The timer is turned back on even if the body throws, but never on a disposed
                // control.
                if (!base.IsDisposed && !base.Disposing)
                {
                    refreshTimer.Enabled = true;
                }
            }
        }
    }
}
