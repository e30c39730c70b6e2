/*
 * Marks the extreme values of the chart's first two series after each chart area paints, and
 * handles zoom reset. Chart_PostPaint scans both series for the highest and lowest Y value, maps
 * their positions to pixels and draws a filled triangle just above the maximum and just below the
 * minimum. A non-empty selection shows ResetZoomButton, and clicking it undoes the zoom, clears
 * the selection and hides the button.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
	public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari : BackTestReportBase_Aggregate
	{
		private void Chart_PrePaint(object sender, ChartPaintEventArgs e)
		{
		}

		private void Chart_PostPaint(object sender, ChartPaintEventArgs e)
		{
			// GANTT charts get no extreme markers.
			if (CurrentChartType == ChartType.Aggregate_GANTT)
			{
				return;
			}
			if (!(e.ChartElement is ChartArea))
			{
				return;
			}
			ChartArea chartArea = (ChartArea)e.ChartElement;
			// Both series are read below, so fewer than two would fail on the index.
			if (ChartControl.Series.Count < 2)
			{
				return;
			}
			if (ChartControl.Series[0].Points.Count < 1)
			{
				return;
			}
			// PostPaint fires for every chart element, so only the chart area named AXIS_B gets
			// markers.
			if (string.CompareOrdinal(chartArea.Name, "AXIS_B") != 0)
			{
				return;
			}

			// The starting values let the first point set both extremes. Strict comparisons keep
			// the first point on ties.
			double maxY = double.MinValue;
			double minY = double.MaxValue;
			double maxX = 0.0;
			double minX = 0.0;

			foreach (DataPoint point in ChartControl.Series[0].Points)
			{
				TagPerPoints tag = (TagPerPoints)point.Tag;
				if (point.YValues[0] > maxY)
				{
					maxY = point.YValues[0];
					maxX = point.XValue;
				}
				if (point.YValues[0] < minY)
				{
					minY = point.YValues[0];
					minX = point.XValue;
				}
			}

			// This loop continues from the first series' extremes, so the result is the overall
			// maximum and minimum across both series.
			foreach (DataPoint point in ChartControl.Series[1].Points)
			{
				TagPerPoints tag = (TagPerPoints)point.Tag;
				if (point.YValues[0] > maxY)
				{
					maxY = point.YValues[0];
					maxX = point.XValue;
				}
				if (point.YValues[0] < minY)
				{
					minY = point.YValues[0];
					minX = point.XValue;
				}
			}

			Graphics graphics = e.ChartGraphics.Graphics;
			// These positions are relative chart coordinates in percent of the chart, which
			// GetAbsolutePoint later turns into pixels.
			float maxPosY = (float)e.ChartGraphics.GetPositionFromAxis("AB_/CL.NYMEX", AxisName.Y, maxY);
			float maxPosX = (float)e.ChartGraphics.GetPositionFromAxis("IA_/CL.NYMEX", AxisName.X, maxX);
			float minPosY = (float)e.ChartGraphics.GetPositionFromAxis("A_/CL.NYMEX", AxisName.Y, minY);
			float minPosX = (float)e.ChartGraphics.GetPositionFromAxis("IB_/CL.NYMEX", AxisName.X, minX);

			// For the maximum, the base runs from X-1.5 to X+1.5 at Y-3 and the tip sits at Y-1,
			// so the triangle points down at the value without covering it.
			float size = 1.5f;
			PointF[] points = new PointF[3];
			points[0].X = maxPosX - size;
			points[0].Y = (float)(maxPosY - size - 1.5);
			points[1].X = maxPosX + size;
			points[1].Y = (float)(maxPosY - size - 1.5);
			points[2].X = maxPosX;
			points[2].Y = maxPosY - 1f;
			points[0] = e.ChartGraphics.GetAbsolutePoint(points[0]);
			points[1] = e.ChartGraphics.GetAbsolutePoint(points[1]);
			points[2] = e.ChartGraphics.GetAbsolutePoint(points[2]);

			Color maxColor = ChartControl.Series[0].Color;
			Color minColor = ChartControl.Series[1].Color;
			// Alpha 200 makes the fill slightly transparent.
			maxColor = Color.FromArgb(200, maxColor.R, maxColor.G, maxColor.B);
			Pen pen = new Pen(Color.FromArgb(200, 59, 105), 1f);

			graphics.FillPolygon(new SolidBrush(maxColor), points);
			graphics.DrawPolygon(pen, points);
			// The base edge is drawn again with the same pen.
			points[0] = e.ChartGraphics.GetAbsolutePoint(new PointF(maxPosX - size, (float)(maxPosY - size - 1.5)));
			points[1] = e.ChartGraphics.GetAbsolutePoint(new PointF(maxPosX + size, (float)(maxPosY - size - 1.5)));
			graphics.DrawLine(pen, points[0], points[1]);

			// The minimum marker mirrors this below the value. Its tip is at Y+1 and its base at
			// Y+3, so it points up.
			points = new PointF[3];
			points[0].X = minPosX - size;
			points[0].Y = (float)(minPosY + size + 1.5);
			points[1].X = minPosX + size;
			points[1].Y = (float)(minPosY + size + 1.5);
			points[2].X = minPosX;
			points[2].Y = minPosY + 1f;
			points[0] = e.ChartGraphics.GetAbsolutePoint(points[0]);
			points[1] = e.ChartGraphics.GetAbsolutePoint(points[1]);
			points[2] = e.ChartGraphics.GetAbsolutePoint(points[2]);

			minColor = Color.FromArgb(200, minColor.R, minColor.G, minColor.B);
			graphics.FillPolygon(new SolidBrush(minColor), points);
			graphics.DrawPolygon(pen, points);
			points[0] = e.ChartGraphics.GetAbsolutePoint(new PointF(minPosX - size, (float)(minPosY + size + 1.5)));
			points[1] = e.ChartGraphics.GetAbsolutePoint(new PointF(minPosX + size, (float)(minPosY + size + 1.5)));
			graphics.DrawLine(pen, points[0], points[1]);
		}

		private void ResetZoom()
		{
			// ZoomReset(100) undoes up to 100 stacked zoom steps, which returns both axes to full
			// view.
			ChartControl.ChartAreas[0].AxisX.ScaleView.ZoomReset(100);
			ChartControl.ChartAreas[0].AxisY.ScaleView.ZoomReset(100);
			ChartControl.ChartAreas[0].CursorX.SelectionStart = double.NaN;
			ChartControl.ChartAreas[0].CursorX.SelectionEnd = double.NaN;
			ResetZoomButton.Visible = false;
		}

		private void ResetZoomButton_Click(object sender, EventArgs e)
		{
			ResetZoom();
		}

		private void Chart_SelectionRangeChanged(object sender, CursorEventArgs e)
		{
			// A click without a drag gives equal start and end, so it does not show the button.
			if (e.NewSelectionStart != e.NewSelectionEnd)
			{
				ResetZoomButton.Visible = true;
			}
		}
	}
}
