/*
 * Drives the interactive parts of the gamma exposure chart. Each paint maps a tracked pixel
 * position to the nearest point, moves the expiry strip and zero line to that point, and fills the
 * labels from the four series' point tags. Mouse down on the plot starts a drag that records the
 * pointer X and stops the paint handler from moving the expiry strip. Mouse up ends the drag and,
 * on a legend item, toggles that series and rescales both Y axes. A context-menu action saves the
 * chart as a PNG.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using zalneBex;
using beeUI;

using IxroLio.UI;

using DataFeed;

using IxroLio.GammaExposure.Resources;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureChartControl : AbstractPartControl
    {
        #region Handle Events

        private void HandleChartPaint(object sender, ChartPaintEventArgs e)
        {
            if (!(e.Chart is Chart)) return;
            try
            {
                if (IsRunning)
                {
                    // A negative-infinity offset moves the strip line out of view. It stays hidden
                    // unless a valid point is found below. During a drag the expiry strip keeps
                    // its current place.
                    if (!isDragging && ExpiryStrip != null) ExpiryStrip.IntervalOffset = double.NegativeInfinity;
                }
                if (view.ZeroLine != null) view.ZeroLine.IntervalOffset = double.NegativeInfinity;

                // A negative index means no pointer position is tracked, so both lines stay
                // hidden.
                if (view.Index < 0) return;

                double position;
                // If PixelPositionToValue throws, the position is treated as NaN and the paint
                // ends without moving anything.
                try
                {
                    position = chart.ChartAreas[0].AxisX.PixelPositionToValue(view.Index);
                }
                catch
                {
                    position = double.NaN;
                }

                if (double.IsNaN(position)) return;

                // Rounds to the nearest point index: a position of 2.6 gives floor(3.1) = 3, and
                // 2.4 gives floor(2.9) = 2.
                var index = (int)Math.Floor(position + 0.5);
                var series = chart.Series[0];

                // Outside the plotted range, the labels are refreshed through UpdateDisplay
                // instead of from a point.
                if (index < 0 || index >= series.Points.Count)
                {
                    UpdateDisplay();
                    return;
                }

                var point = series.Points[index];
                // The call, put and net series are read at the same index, so all four series are
                // expected to hold matching points in the same order.
                var callPoint = chart.Series[1].Points[index];
                var putPoint = chart.Series[2].Points[index];
                var netPoint = chart.Series[3].Points[index];

                if (point == null || callPoint == null || putPoint == null || netPoint == null)
                {
                    UpdateDisplay();
                    return;
                }

                if (IsRunning && !isDragging && ExpiryStrip != null) ExpiryStrip.IntervalOffset = point.XValue;
                if (view.ZeroLine != null) view.ZeroLine.IntervalOffset = point.XValue;

                StatusLabel.Text = point.AxisLabel;
                // Each point's Tag carries the expiry selection and value tuple that SetLabelText
                // shows. A Tag of any other type reaches it as null.
                SetLabelText(titleLabel, CtlStrikes.DecodeString(1028762401, null, 0), point.Tag as Tuple<OptionChainTradingClassExpirySelection, double>);
                SetLabelText(view.TitleLabel, CtlStrikes.DecodeString(1028762410, null, 0), callPoint.Tag as Tuple<OptionChainTradingClassExpirySelection, double>);
                SetLabelText(PutLabel, CtlStrikes.DecodeString(1028762414, null, 2), putPoint.Tag as Tuple<OptionChainTradingClassExpirySelection, double>);
                SetLabelText(view.StatusLabel, CtlStrikes.DecodeString(1028762462, null, 8), netPoint.Tag as Tuple<OptionChainTradingClassExpirySelection, double>);
            }
            catch (Exception ex) { Logger.Iceberg.Error(ex); }
        }

        #region events

        private void HandleChartMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            var result = chart.HitTest(e.X, e.Y);

            if (!(result is HitTestResult)) return;

            var elementType = result.ChartElementType;
            // Only clicks on the title, plot area, grid lines or a data point start a drag. Clicks
            // on other elements, such as the legend, do not.
            if (elementType != ChartElementType.Title &&
                elementType != ChartElementType.PlottingArea &&
                elementType != ChartElementType.Gridlines &&
                elementType != ChartElementType.DataPoint) return;

            isDragging = true;
            view.Offset = e.X;
        }

        private void HandleChartMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    var result = chart.HitTest(e.X, e.Y);

                    //handle legend clicks to toggle GEX series
                    if (result is HitTestResult && result.ChartElementType == ChartElementType.LegendItem)
                    {
                        var legendItem = result.Object as LegendItem;

                        if (legendItem is LegendItem)
                        {
                            var series = chart.Series[legendItem.SeriesName];

                            if (series != null)
                            {
                                // After the toggle, the axes are recalculated and then both Y axes
                                // are autoscaled, secondary first.
                                series.Enabled = !series.Enabled;
                                chart.ChartAreas[0].RecalculateAxesScale();

                                UIExtensions.AutoRecalculateYScale(chart, -1, false, AxisType.Secondary, true, 0d, true);
                                UIExtensions.AutoRecalculateYScale(chart, -1, false, AxisType.Primary, true, 0d, true);
                            }
                        }
                    }
                }

                // Drag state is cleared on any button release, not only the left one. An Offset of
                // -1 pairs with isDragging being false.
                this.isDragging = false;
                view.Offset = -1;
            }
            catch (Exception ex) { Logger.Iceberg.Error(ex); }
        }
        #endregion

        #region context menu
        public void SaveChartImage()
        {
            var now = DateTime.Now;
            // The default name is the decoded prefix plus the local time down to milliseconds.
            var prefix = CtlStrikes.DecodeString(1028762458, null, 2) + now.ToString("yyyyMMdd-hhmmss.fff");

            // A named strategy replaces the whole timestamped name, so repeated saves propose the
            // same file name.
            if (strategy != null && !String.IsNullOrEmpty(strategy.Name))
                prefix = strategy.Name;

            prefix = prefix + ".png";

            var fname = Globals.SaveDialog("Save as PNG", Global.imagesFolder, prefix);

            // An empty or null file name from the dialog saves nothing.
            if (String.IsNullOrEmpty(fname)) return;

            chart.SaveImage(fname, ImageFormat.Png);
        }
        #endregion
        #endregion
    }
}
