/*
 * Marks the highest and lowest values of the two monthly series with small filled triangles after
 * the chart area paints, and handles resetting and showing the zoom bar. Chart_PostPaint scans
 * both series for one extreme pair, converts the values to relative chart positions and then to
 * pixels, and draws a downward triangle above the maximum and an upward one below the minimum.
 * ResetZoom undoes the axis zoom, clears the cursor selection and hides the chart bar, and
 * Chart_SelectionRangeChanged shows that bar again once a non-empty range is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;


namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
    {
        private void Chart_PostPaint(object sender, ChartPaintEventArgs e)
        {
            // Only the two monthly chart types get markers; every other chart type paints
            // unchanged.
            if (!(this.CurrentChartType == ChartType.Monthly_Average | this.CurrentChartType == ChartType.Monthly_NetProfit))
            {
                return;
            }

            if (!(e.ChartElement is ChartArea))
            {
                return;
            }

            ChartNamedElement area = (ChartArea)e.ChartElement;
            // Both Series[0] and Series[1] are indexed below, so fewer than two series, or an
            // empty first series, skips drawing.
            if (this.my_Chart().Series.Count < 2)
            {
                return;
            }

            if (this.my_Chart().Series[0].Points.Count < 1)
            {
                return;
            }

            // PostPaint fires for each chart element, so markers are drawn only for the chart area
            // whose name matches this looked-up string.
            if (string.Compare(area.Name, BackTestReport_Summary.GetString(531607703, 6, 1L), false) != 0)
            {
                return;
            }

            // Both series are scanned together, so one maximum and one minimum are found across
            // them. Strict comparisons keep the first point on ties: with Series[0] Y values 5,
            // -2, 8 and Series[1] holding 8, the maximum stays at Series[0]'s 8.
            double maxValue = double.MinValue;
            double minValue = double.MaxValue;
            double maxX = 0;
            double minX = 0;

            foreach (DataPoint point in this.my_Chart().Series[0].Points)
            {
                if (point.YValues[0] > maxValue)
                {
                    maxValue = point.YValues[0];
                    maxX = point.XValue;
                }

                if (point.YValues[0] < minValue)
                {
                    minValue = point.YValues[0];
                    minX = point.XValue;
                }
            }

            foreach (DataPoint point in this.my_Chart().Series[1].Points)
            {
                if (point.YValues[0] > maxValue)
                {
                    maxValue = point.YValues[0];
                    maxX = point.XValue;
                }

                if (point.YValues[0] < minValue)
                {
                    minValue = point.YValues[0];
                    minX = point.XValue;
                }
            }

            Graphics graphics = e.ChartGraphics.Graphics;
            // GetPositionFromAxis returns relative coordinates (0 to 100 of the chart picture), so
            // size and the 1.5 offset below are relative units too, not pixels.
            float maxY = (float)e.ChartGraphics.GetPositionFromAxis(BackTestReport_Summary.GetString(531607703, 6, 9L), AxisName.Y, maxValue);
            float maxPosX = (float)e.ChartGraphics.GetPositionFromAxis(BackTestReport_Summary.GetString(531607698, 3, 1L), AxisName.X, maxX);
            float minY = (float)e.ChartGraphics.GetPositionFromAxis(BackTestReport_Summary.GetString(531607698, 3, 0L), AxisName.Y, minValue);
            float minPosX = (float)e.ChartGraphics.GetPositionFromAxis(BackTestReport_Summary.GetString(531607696, 1, 3L), AxisName.X, minX);

            float size = 3f;
            PointF[] points = new PointF[3];
            // Relative Y grows downward, so the base sits above the maximum point and the tip
            // points down at it, kept 1.5 units clear of it.
            points[0].X = maxPosX - size;
            points[0].Y = (float)(maxY - size - 1.5);
            points[1].X = maxPosX + size;
            points[1].Y = (float)(maxY - size - 1.5);
            points[2].X = maxPosX;
            points[2].Y = (float)(maxY - 1.5);
            points[0] = e.ChartGraphics.GetAbsolutePoint(points[0]);
            points[1] = e.ChartGraphics.GetAbsolutePoint(points[1]);
            points[2] = e.ChartGraphics.GetAbsolutePoint(points[2]);

            // The maximum marker takes Series[0]'s colour and the minimum marker Series[1]'s
            // colour, each redrawn with alpha 200.
            Color maxColor = this.my_Chart().Series[0].Color;
            Color minColor = this.my_Chart().Series[1].Color;
            maxColor = Color.FromArgb(200, maxColor.R, maxColor.G, maxColor.B);
            Pen pen = new Pen(Color.FromArgb(200, 59, 105), 1f);

            graphics.FillPolygon(new SolidBrush(maxColor), points);
            graphics.DrawPolygon(pen, points);
            // These points are already absolute, so the base line is converted from its relative
            // coordinates; this line is drawn separately from the outlined triangle.
            points[0] = e.ChartGraphics.GetAbsolutePoint(new PointF(maxPosX - size, (float)(maxY - size - 1.5)));
            points[1] = e.ChartGraphics.GetAbsolutePoint(new PointF(maxPosX + size, (float)(maxY - size - 1.5)));
            graphics.DrawLine(pen, points[0], points[1]);

            points = new PointF[3];
            // Mirror of the maximum marker: the base lies below the minimum point and the tip
            // points up toward it.
            points[0].X = minPosX - size;
            points[0].Y = (float)(minY + size + 1.5);
            points[1].X = minPosX + size;
            points[1].Y = (float)(minY + size + 1.5);
            points[2].X = minPosX;
            points[2].Y = (float)(minY + 1.5);
            points[0] = e.ChartGraphics.GetAbsolutePoint(points[0]);
            points[1] = e.ChartGraphics.GetAbsolutePoint(points[1]);
            points[2] = e.ChartGraphics.GetAbsolutePoint(points[2]);

            minColor = Color.FromArgb(200, minColor.R, minColor.G, minColor.B);
            graphics.FillPolygon(new SolidBrush(minColor), points);
            graphics.DrawPolygon(pen, points);
            points[0] = e.ChartGraphics.GetAbsolutePoint(new PointF(minPosX - size, (float)(minY + size + 1.5)));
            points[1] = e.ChartGraphics.GetAbsolutePoint(new PointF(minPosX + size, (float)(minY + size + 1.5)));
            graphics.DrawLine(pen, points[0], points[1]);
        }

        private void ResetZoom()
        {
            // ZoomReset(100) undoes up to 100 stacked zoom steps on each axis, returning to the
            // full view.
            this.my_Chart().ChartAreas[0].AxisX.ScaleView.ZoomReset(100);
            this.my_Chart().ChartAreas[0].AxisY.ScaleView.ZoomReset(100);
            // NaN for both ends clears the cursor selection so no highlighted range remains.
            this.my_Chart().ChartAreas[0].CursorX.SelectionStart = double.NaN;
            this.my_Chart().ChartAreas[0].CursorX.SelectionEnd = double.NaN;
            this.my_ChartBar().Visible = false;
        }

        private void ResetZoom_Click(object sender, EventArgs e)
        {
            this.ResetZoom();
        }

        private void Chart_SelectionRangeChanged(object sender, CursorEventArgs e)
        {
            // A click without a drag raises the event with equal start and end, which leaves the
            // bar hidden; only ResetZoom hides it again.
            if (e.NewSelectionStart != e.NewSelectionEnd)
            {
                this.my_ChartBar().Visible = true;
            }
        }
    }
}
