/*
 * Keeps a selected point on the chart in step with the stored pixel coordinates and with the
 * offsets of ႣႭ and r.StripLineY. On pre-paint, pending pixel coordinates in r.X and ႣႤ are turned
 * into axis values. The X value snaps to the nearest point of series 1, and r.ChartData is
 * refilled with that X and the curve's Y there. On paint, that data is drawn inside the inner plot
 * rectangle. A value of -1 in either coordinate means no pixel position is pending, so the offsets
 * drive the next pass instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;

namespace beeTheoreticalsUI.Controls
{
    public partial class ctlAdjustVolatilityCurve : UserControl
    {
        /// <summary>
        /// Chooses how a selection behaves: in WithX a new pick also moves ႣႰ, and WithoutX is the
        /// only context in which SnapToCurve acts.
        /// </summary>
        private enum Context
        {
            None = -1,
            WithoutX = 1,
            WithX = 2,
        }

        private void this_Resize(object sender, EventArgs e)
        {
            ႥႳ.Visible = false;
        }

        private void this_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (DesignMode)
                    return;

                // A negative pixel coordinate means nothing is pending, so nothing is drawn.
                if (r.X < 0)
                    return;

                if (ႣႤ < 0)
                    return;

                var chartArea = ႥႭ.ChartAreas[0];
                // Chart area Position is in percent of the chart size and InnerPlotPosition in
                // percent of the area; e.g. chart width 500, area X 10% and width 80% give
                // areaWidth 400, then inner X 5% and width 90% give xPos 50+20=70 and width 360.
                var areaWidth = (int)Math.Round(chartArea.Position.Width * ႥႭ.Size.Width / 100d, 0);
                var areaHeight = (int)Math.Round(chartArea.Position.Height * ႥႭ.Size.Height / 100d, 0);
                var xPos = (int)Math.Round(chartArea.Position.X * ႥႭ.Size.Width / 100d + chartArea.InnerPlotPosition.X * areaWidth / 100d, 0);
                var width = (int)Math.Round(chartArea.InnerPlotPosition.Width * areaWidth / 100d, 0);
                var yPos = (int)Math.Round(chartArea.Position.Y * ႥႭ.Size.Height / 100d + chartArea.InnerPlotPosition.Y * areaHeight / 100d, 0);
                var height = (int)Math.Round(chartArea.InnerPlotPosition.Height * areaHeight / 100d, 0);
                var rect = new Rectangle(xPos, yPos, width, height);
                r.ChartData.Paint(e.Graphics, e.ClipRectangle, Font, ForeColor, r.X, ႣႤ, rect);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void _Chart_PrePaint(object sender, ChartPaintEventArgs e)
        {
            try
            {
                if (DesignMode)
                    return;

                r.SelectedValue = -1d;
                var reset = false;

                // Both coordinates set means a fresh pick: the offsets are cleared, the pick is
                // applied below, and reset marks that the selection handlers must run.
                if (r.X >= 0 && ႣႤ >= 0)
                {
                    reset = true;
                    ႣႭ.IntervalOffset = -1d;
                    r.StripLineY.IntervalOffset = double.NegativeInfinity;
                }
                else
                {
                    // With no pending pick, near-zero offsets mean no selection exists; otherwise
                    // the pixel coordinates are rebuilt from the offsets, so the selection is
                    // redone against the current axis scaling.
                    if (!(Math.Abs(ႣႭ.IntervalOffset) > double.Epsilon))
                        return;

                    if (!(Math.Abs(r.StripLineY.IntervalOffset) > double.Epsilon))
                        return;

                    r.X = (int)Math.Abs(ႥႭ.ChartAreas[0].AxisX.ValueToPixelPosition(ႣႭ.IntervalOffset));
                    ႣႤ = (int)Math.Abs(ႥႭ.ChartAreas[0].AxisY.ValueToPixelPosition(r.StripLineY.IntervalOffset));
                }

                var series = ႥႭ.Series[1];
                if (series == null)
                    return;

                if (r.X < 0)
                    return;

                if (ႣႤ < 0)
                    return;

                // Coordinates outside the control's size are ignored, which leaves SelectedValue
                // at -1.
                if (r.X > ႥႭ.Width)
                    return;

                if (ႣႤ > ႥႭ.Height)
                    return;

                var chartArea = ႥႭ.ChartAreas[0];
                var clientValueX = chartArea.AxisX.PixelPositionToValue(r.X);
                var clientValueY = chartArea.AxisY.PixelPositionToValue(ႣႤ);

                var xValues = new List<double>();
                foreach (var p0 in series.Points)
                    xValues.Add(p0.XValue);

                // X snaps to the nearest existing point X, while Y keeps the raw value under the
                // pointer.
                r.SelectedValue = xValues.FindNearest(clientValueX);
                ႣႭ.IntervalOffset = r.SelectedValue;
                r.StripLineY.IntervalOffset = clientValueY;

                if (reset)
                {
                    // Only a fresh pick in the WithX context moves ႣႰ, and only a fresh pick calls
                    // UpdateSelection and SelectValue, so later repaints do not fire them again.
                    if (ႣႼ == Context.WithX)
                        ႣႰ.IntervalOffset = r.SelectedValue;

                    UpdateSelection();
                    SelectValue(r.SelectedValue);
                }

                // The exact match holds because SelectedValue came from these same X values; if no
                // point matches, NaN remains and only the volatility entry is added.
                var curveValue = double.NaN;
                foreach (var p1 in series.Points)
                {
                    if (Math.Abs(p1.XValue - r.SelectedValue) < double.Epsilon)
                    {
                        curveValue = p1.YValues[0];
                        break;
                    }
                }

                r.ChartData.Clear();
                r.ChartData.AddOrUpdate(GreeksChartProperty.GreeksChartVolatility.ToString(), Color.White, r.SelectedValue, 2);

                if (!double.IsNaN(curveValue))
                    r.ChartData.AddOrUpdate(ႥႭ.ChartAreas[0].AxisY.Title, series.Color, curveValue, r.GreeksChartNumeric);
            }
            catch
            {
            }
        }

        private void SnapToCurve()
        {
            if (ႣႼ != Context.WithoutX)
                return;

            var valueX = ႣႭ.IntervalOffset;
            var found = false;
            foreach (var point in ႥႭ.Series[1].Points)
            {
                if (Math.Abs(point.XValue - valueX) < double.Epsilon)
                {
                    r.StripLineY.IntervalOffset = point.YValues[0];
                    found = true;
                    break;
                }
            }

            // Clearing the coordinates makes the next pre-paint rebuild them from the offsets, now
            // with Y on the curve; r.X stays set if no point matched, but ႣႤ at -1 still forces
            // that path.
            if (found)
                r.X = -1;

            ႣႤ = -1;
            ႥႭ.Invalidate();
        }
    }
}
