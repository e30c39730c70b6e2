/*
 * Draws the chart's hover readout and price markers and handles legend clicks. On each chart
 * paint, a position is converted to a strike on the first chart area's axis. The nearest point of
 * series 0 is found, and its index is used to read series 1 to 3. Those points' tuple tags fill
 * the status and view-model labels and place two vertical annotations. On each control paint, the
 * inner plot rectangle is rebuilt in pixels and the spot and net-price markers are drawn there.
 * Clicks toggle series through the legend and reset the view model's active state.
 */
using zalneBex;
using beeUI;
using IxroLio.GammaExposure.Classes;
using IxroLio.UI;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Label = System.Windows.Forms.Label;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureChartControl2 : AbstractPartControl
    {
        private void OnChartPaint(object sender, ChartPaintEventArgs e)
        {
            // Only the paint pass for the whole chart does work; paints for its sub-elements are
            // ignored.
            if (!(e.ChartElement is Chart))
                return;

            try
            {
                // Both annotations are set to NaN before any early return, so every exit below the
                // first check leaves them at NaN.
                GammaExposureData.SetAnnotationBounds<Annotation>(ForegroundLine, double.NaN, 'ª', 248);
                GammaExposureData.SetAnnotationBounds<Annotation>(viewModel.SpotLine, double.NaN, 'Ħ', 372);

                // A negative ColumnCount stops before any axis conversion is tried.
                if (ColumnCount < 0)
                    return;

                double strike;
                try
                {
                    Axis axis = IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetChartAxis<ChartArea>(chart.ChartAreas[0], 'ʧ', 699);
                    strike = IxroLio.GammaExposure.Views.CtlViewGammaExposure.ConvertPixelToAxisValue<Axis>(axis, ColumnCount, 60, 86);
                }
                catch
                {
                    // A conversion failure becomes NaN, which reaches the validity check instead
                    // of the outer catch.
                    strike = double.NaN;
                }

                if (IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.IsInvalidPrice(strike, 655, '˵'))
                    return;

                Series gexSeries = chart.Series[0];
                int index;
                // The nearest search runs over the X values of series 0 only; the index it returns
                // is then checked against that series' point count.
                calneVo.Extensions.FindNearest(gexSeries.Points.Select(point => point.XValue).ToList(), strike, out index);

                if (index < 0 || index >= gexSeries.Points.Count)
                {
                    ClearDisplayValues();
                    return;
                }

                DataPoint gexPoint = gexSeries.Points[index];
                // The same index is used in series 1 to 3, so each of them needs at least as many
                // points as series 0; a shorter series throws, and the error is logged by the
                // outer catch.
                DataPoint secondPoint = chart.Series[1].Points[index];
                DataPoint thirdPoint = chart.Series[2].Points[index];
                DataPoint fourthPoint = chart.Series[3].Points[index];

                // The annotations move to the found points only when the view model is not both
                // paused and active; otherwise they keep the NaN set above.
                if (!viewModel.IsPaused || !viewModel.IsActive)
                {
                    GammaExposureData.SetAnnotationBounds<Annotation>(ForegroundLine, gexPoint.XValue, '\u001B', 73);
                    GammaExposureData.SetAnnotationBounds<Annotation>(viewModel.SpotLine, secondPoint.XValue, 'C', 17);
                }

                var tag = gexPoint.Tag as Tuple<double, double, string, string>;
                // The status text is a decoded prefix followed by Item4 of the series 0 tag, or
                // empty when that tag is not the expected tuple.
                statusLabel.Text = tag == null ? string.Empty : IxroLio.GammaExposure.Resources.CtlStrikes.DecodeString(1028761965, null, 5) + tag.Item4;

                // Each label shows Item3 of its point's tag, or is cleared when the tag is missing
                // or of another type.
                Action<Label, Tuple<double, double, string, string>> applyLabelText = (label, tuple) => label.Text = tuple == null ? string.Empty : tuple.Item3;
                applyLabelText(viewModel.TitleLabel, tag);
                applyLabelText(viewModel.HintLabel, secondPoint.Tag as Tuple<double, double, string, string>);
                applyLabelText(viewModel.ValueLabel, thirdPoint.Tag as Tuple<double, double, string, string>);
                applyLabelText(viewModel.FooterLabel, fourthPoint.Tag as Tuple<double, double, string, string>);
            }
            catch (Exception exception)
            {
                // Errors are logged and not rethrown, so a fault in one paint does not end later
                // paints.
                Logger.Iceberg.Error(exception);
            }
        }

        private void OnControlPaint(object sender, PaintEventArgs e)
        {
            try
            {
                // Markers are drawn only outside the designer and while the view model is not
                // active.
                if (DesignMode || viewModel.IsActive)
                    return;

                if (strategy?.UserDefinedMainUnderlying == null)
                    return;

                ChartArea area = chart.ChartAreas[0];

                Size size = IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadControlClientSize<Control>(chart, 867, 809);
                // Each chart-area figure is a percentage of the chart's client size, which is why
                // every result is multiplied by a pixel dimension and divided by 100; for example,
                // 80 on a 500-pixel side gives 400 pixels.
                float areaWidth = GammaExposureData.GetElementPositionValue<ElementPosition>(area.Position, 'ύ', 947) * GammaExposurePanel.GetSizeDimension(ref size, 102, '\u000C') / 100f;

                size = IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadControlClientSize<Control>(chart, 488, 418);
                float offset = GammaExposureData.GetElementPositionValue<ElementPosition>(area.Position, '\u001C', 156) * GammaExposurePanel.GetSizeDimension(ref size, 142, 'å') / 100f;

                size = IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadControlClientSize<Control>(chart, 123, 49);
                float areaHeight = GammaExposureData.GetElementPositionValue<ElementPosition>(area.Position, '̞', 927) * GammaExposurePanel.GetSizeDimension(ref size, 219, '°') / 100f;

                // Inner plot figures are percentages of the chart area, not the chart. For
                // example, 10 on a 400-pixel area width gives a left of 40. The offset is not
                // added to this rectangle; it is passed to each marker instead.
                float left = GammaExposureData.GetElementPositionValue<ElementPosition>(IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.GetInnerPlotPosition<ChartArea>(area, 'ȩ', 'ɱ'), 'ͪ', 789) * areaWidth / 100f;
                float width = GammaExposureData.GetElementPositionValue<ElementPosition>(IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.GetInnerPlotPosition<ChartArea>(area, 'õ', '\u00AD'), 'ǔ', 426) * areaWidth / 100f;
                float top = GammaExposureData.GetElementPositionValue<ElementPosition>(IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.GetInnerPlotPosition<ChartArea>(area, '\0', 'X'), 'ȵ', 693) * areaHeight / 100f;
                // Height reads InnerPlotPosition.Height directly, unlike the other three inner
                // figures.
                float height = area.InnerPlotPosition.Height * areaHeight / 100f;

                // Each edge is rounded to the nearest pixel before the rectangle is built.
                Rectangle plotArea = new Rectangle((int)Math.Round(left), (int)Math.Round(top), (int)Math.Round(width), (int)Math.Round(height));

                double last = strategy.UserDefinedMainUnderlying.Last;
                spotMarker?.Paint(e.Graphics, Font, plotArea, last, offset);

                DateTime analysisDate = strategy.GetPreferredAnalysisDate();
                double netPrice = strategy.UserDefinedMainUnderlying.GetNetPrice(DateTime.Now, analysisDate, last);

                // The net-price marker is drawn only when it differs from the last price by more
                // than one tick. With a last of 100 and MinTick 0.05, 100.03 is skipped and 100.1
                // is drawn.
                if (Math.Abs(netPrice - last) > strategy.UserDefinedMainUnderlying.MinTick)
                {
                    NetPriceMarker?.Paint(e.Graphics, Font, plotArea, netPrice, offset);
                }
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);
            }
        }

        private void OnChartMouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    HitTestResult hit = chart.HitTest(GammaExposureCalculator.GetMouseValue<MouseEventArgs>(e, 'ʖ', 659), GammaExposureCalculator.GetMouseValue<MouseEventArgs>(e, 'O', 73));

                    if (hit != null && hit.ChartElementType == ChartElementType.LegendItem)
                    {
                        var legendItem = hit.Object as LegendItem;
                        if (legendItem != null)
                        {
                            // The series is looked up by the legend item's name, and its
                            // visibility is flipped.
                            Series series = chart.Series[legendItem.SeriesName];
                            if (series != null)
                            {
                                series.Enabled = !series.Enabled;
                            }

                            // Axes are rescaled after the toggle so that they fit the series now
                            // enabled.
                            chart.ChartAreas[0].RecalculateAxesScale();
                            UIExtensions.AutoRecalculateYScale(chart, -1, false, AxisType.Secondary, true, 0d, true);
                        }
                    }
                }

                // This runs after every click, whatever the button or hit.
                viewModel.IsActive = false;
                RefreshCounter = -1;
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);
            }
        }
    }
}
