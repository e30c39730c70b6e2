/*
 * Turns mouse input on a 3D surface chart into zoom changes and a status-bar readout of the point
 * under the cursor. Wheel events change the first chart's projection zoom, kept within 50 to 200.
 * Mouse down and up toggle isDragging, and mouse move stores the cursor in dragOrigin only while
 * no button is held; leaving the chart resets it to (-1,-1). A timer tick handler then consumes
 * dragOrigin, hit-tests the chart there and writes the values of the surface triangle found into
 * statusLabel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Nevron.Chart;
using Nevron.GraphicsCore;
using galdaLio;
using PayoffRange = galdaLio.Analysis.PayoffRange;
using InputParameterType = galdaLio.Analysis.InputParameterType;
using zalneBex;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioAnalysisControl : UserControl
    {
        #region Functions
        /// <summary>
        /// Returns a new range with MinValue and MaxValue multiplied by x and the other shown
        /// properties copied; a null range stays null. For example, x = 0.5 on -20..40 gives
        /// -10..20.
        /// </summary>
        static PayoffRange ScalePayoffRange(double x, PayoffRange r)
        {
            if (r == null)
                return null;
            var min = r.MinValue * x;
            var max = r.MaxValue * x;
            return new PayoffRange
            {
                NumSteps = r.NumSteps,
                MaxValue = max,
                MinValue = min,
                IsPercentage = r.IsPercentage,
                RoundedValues = r.RoundedValues
            };
        }

        void OnChartMouseWheel(object sender, MouseEventArgs e)
        {
            if (viewModel.ChartControl.Charts.Count < 1)
                return;

            var chart = viewModel.ChartControl.Charts[0] as NChart;
            if (chart == null)
                return;

            var zoomSpeed = 10f;
            try
            {
                isDragging = true;
                // e.Delta / 120 is integer division, so one standard notch gives ±1 and a partial
                // delta below 120 gives 0. Each notch changes zoom by zoomSpeed percent of its
                // current value: at 100, one notch up gives 110 and one notch down gives 90.
                var zoom = chart.Projection.Zoom
                         + (e.Delta / 120) * (chart.Projection.Zoom / 100f) * zoomSpeed;
                // The result is clamped to 50..200; at 195, one notch up would give 214.5 and is
                // cut to 200.
                if (zoom < 50)
                    zoom = 50;
                if (zoom > 200)
                    zoom = 200;
                // The projection is only assigned when the value actually changes.
                if (Math.Abs(zoom - chart.Projection.Zoom) > float.Epsilon)
                    chart.Projection.Zoom = zoom;
            }
            catch
            {
                // On any failure the zoom falls back to the default of 100.
                chart.Projection.Zoom = 100;
            }
            finally
            {
                // This also clears any drag started by an earlier mouse down.
                isDragging = false;
            }
        }

        void OnChartMouseDown(object sender, MouseEventArgs e)
        {
            isDragging = true;
        }

        void OnChartMouseMove(object sender, MouseEventArgs e)
        {
            // While a button is held, the cursor is not recorded, so rotating or dragging produces
            // no readout.
            if (isDragging)
                return;

            dragOrigin = new Point(e.X, e.Y);
        }

        void OnChartMouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;
        }

        void OnChartMouseLeave(object sender, EventArgs e)
        {
            // (-1,-1) is the sentinel that the tick handler treats as no pending position.
            dragOrigin = new Point(-1, -1);
        }

        void OnStatisticsTick(object sender, EventArgs e)
        {
            // The timer is stopped while this work runs and restarted in finally, including after
            // early returns and exceptions.
            refreshTimer.Enabled = false;
            try
            {
                var chart = viewModel.ChartControl.Charts[0] as NChart;
                if (chart == null)
                    return;

                // we get scale for the selected axis
                var xAxis = chart.Axis(StandardAxis.PrimaryX);
                if (xAxis == null)
                    return;
                var zAxis = chart.Axis(StandardAxis.Depth);
                if (zAxis == null)
                    return;
                var yAxis = chart.Axis(StandardAxis.PrimaryY);
                if (yAxis == null)
                    return;
                if (dragOrigin.X < 0 || dragOrigin.Y < 0)
                    return;

                // we try to get to the selected data point
                var point = dragOrigin;
                // The position is consumed so the same point is not hit-tested again until the
                // mouse moves.
                dragOrigin = new Point(-1, -1);
                var hitTestResult = viewModel.ChartControl.HitTest(point.X, point.Y);
                if (hitTestResult == null)
                    return;

                // Only surface triangles give a readout; any other hit clears the label.
                var coordinate = hitTestResult.Object as NSurfaceTriangle;
                if (coordinate == null)
                {
                    statusLabel.Text = string.Empty;
                    return;
                }

                var surface = chart.Series[0] as NTriangulatedSurfaceSeries;
                if (surface == null)
                {
                    statusLabel.Text = string.Empty;
                    return;
                }

                // The displayed value is the mean of the triangle's three vertex values; for
                // example, 2, 4 and 6 give 4.
                var v = ((double)surface.Values[coordinate.DataIndex1] +
                         (double)surface.Values[coordinate.DataIndex2] +
                         (double)surface.Values[coordinate.DataIndex3]) / 3;

                double xx = double.NaN;
                double yyy = double.NaN;
                var zs = new List<double>(3);
                zs.Add((double)surface.ZValues[coordinate.DataIndex1]);
                zs.Add((double)surface.ZValues[coordinate.DataIndex2]);
                zs.Add((double)surface.ZValues[coordinate.DataIndex3]);
                var ys = new List<double>(3);
                ys.Add((double)surface.XValues[coordinate.DataIndex1]);
                ys.Add((double)surface.XValues[coordinate.DataIndex2]);
                ys.Add((double)surface.XValues[coordinate.DataIndex3]);
                // Distinct makes repeated coordinates count once: Z values 1, 1 and 4 average to
                // 2.5, not 2. ZValues feed the depth reading (yyy), and XValues feed the x reading
                // (xx).
                yyy = zs.Distinct().Average();
                xx = ys.Distinct().Average();

                var x = xAxis.ScaleConfigurator.Title.Text;
                var y = zAxis.ScaleConfigurator.Title.Text;
                var z = yAxis.ScaleConfigurator.Title.Text;

                var xString = string.Empty;
                var yString = string.Empty;
                // When an axis input is ExpiryDate, its coordinate is an OLE Automation date and
                // is shown as a date instead of a number.
                if (viewModel.XInput.InputParameter == InputParameterType.ExpiryDate)
                {
                    DateTime axisValue = DateTime.FromOADate(xx);
                    xString = axisValue.ToString(Settings.dateformat);
                }
                else
                {
                    xString = xx.ToString("F5", System.Globalization.CultureInfo.InvariantCulture);
                }
                if (viewModel.DepthInput.InputParameter == InputParameterType.ExpiryDate)
                {
                    DateTime expiryDate = DateTime.FromOADate(yyy);
                    yString = expiryDate.ToString(Settings.dateformat);
                }
                else
                {
                    yString = yyy.ToString("F5", System.Globalization.CultureInfo.InvariantCulture);
                }
                // The label shows the primary Y title with the value to two decimals and a percent
                // sign, then the X and depth titles with their formatted coordinates.
                statusLabel.Text = string.Format("{0}: {1}%; {2}: {3}; {4}: {5}",
                                                 z,
                                                 v.ToString("F2", System.Globalization.CultureInfo.InvariantCulture),
                                                 x,
                                                 xString,
                                                 y,
                                                 yString);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the timer keeps running.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                refreshTimer.Enabled = true;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Restores the default view: an isometric projection, zoom 100 and the chart origin at 10%
        /// of the parent in both directions.
        /// </summary>
        public void ResetChartLayout()
        {
            ApplyProjection(PredefinedProjection.Isometric);
            var chart = viewModel.ChartControl.Charts[0];
            chart.Projection.Zoom = 100;
            var btnMeasure = new NLength(10, NRelativeUnit.ParentPercentage);
            var yMeasure = new NLength(10, NRelativeUnit.ParentPercentage);
            viewModel.ChartControl.Charts[0].Location = new NPointL(btnMeasure, yMeasure);
        }

        public void ApplyProjection(PredefinedProjection projection)
        {
            // Any exception while setting the projection is ignored, leaving the chart as it was.
            try
            {
                var chartProjection = viewModel.ChartControl.Charts[0].Projection;
                if (chartProjection == null)
                    return;
                chartProjection.SetPredefinedProjection(projection);
                // The control is refreshed so the new projection is drawn at once.
                viewModel.ChartControl.Refresh();
            }
            catch
            {
            }
        }

        public void ClearChartTool()
        {
            // Passing null detaches the current drag tool, and the tool state is then recorded as
            // None.
            AttachDragTool(null);
            viewModel.Tool = Chart3DTool.None;
        }
        #endregion
    }
}
