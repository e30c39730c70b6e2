/*
 * Marks the highest and lowest Y values of the first two series of ChartDataGrid with small filled
 * triangles. It does this only on the area named "concorde" and only for the two monthly chart
 * types, and it also manages a zoom-reset button. React_to_Series_Paint scans both series for the
 * extremes and converts them to chart-relative positions. It offsets the triangle corners in those
 * units, then converts them to pixels before drawing. React_to_SelectionChanged shows
 * CloseSmallButton once a range is selected, and clicking it runs ExitHIT, which undoes the zoom,
 * clears the selection and hides the button again.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Timers;
using System.Windows.Forms.DataVisualization.Charting;
using beeAnalyzer.My;

namespace beeAnalyzer
{
	public partial class BackTestReport_ChartDotNet_SingleNewMeasure : BackTestReportBase_Signal
	{
		private void React_to_Series_Paint(object sender, System.Windows.Forms.DataVisualization.Charting.ChartPaintEventArgs e)
		{
			// The handler can be reached for other chart types and for elements that are not chart
			// areas, so every guard returns before any drawing.
			if (!(ChartType == ChartType.Monthly_Average || ChartType == ChartType.Monthly_NetProfit))
			{
				return;
			}

			if (!(e.ChartElement is System.Windows.Forms.DataVisualization.Charting.ChartArea))
			{
				return;
			}
			System.Windows.Forms.DataVisualization.Charting.ChartArea ChartArea = (System.Windows.Forms.DataVisualization.Charting.ChartArea)e.ChartElement;

			// Both series are indexed below, but only series 0 is checked for points; an empty
			// series 1 simply adds nothing to the scan.
			if (ChartDataGrid.Series.Count < 2)
			{
				return;
			}

			if (ChartDataGrid.Series[0].Points.Count < 1)
			{
				return;
			}

			// Case-sensitive exact match, so other areas of the same chart get no markers.
			if (string.Compare(ChartArea.Name, "concorde", false) != 0)
			{
				return;
			}

			//Highest and lowest value over both series, with their X position
			double MaxBack = double.MinValue;
			// MaxCurrent holds the running minimum and starts at double.MaxValue so the first
			// point always replaces it. The strict comparisons keep the first point found on ties,
			// and series 0 wins over series 1.
			double MaxCurrent = double.MaxValue;
			double MaxBackX = 0;
			double MaxCurrentX = 0;

			foreach (DataPoint PointBack in ChartDataGrid.Series[0].Points)
			{
				_ = (TagPerPoints)PointBack.Tag;
				if (PointBack.YValues[0] > MaxBack)
				{
					MaxBack = PointBack.YValues[0];
					MaxBackX = PointBack.XValue;
				}
				if (PointBack.YValues[0] < MaxCurrent)
				{
					MaxCurrent = PointBack.YValues[0];
					MaxCurrentX = PointBack.XValue;
				}
			}

			foreach (DataPoint PointCurrent in ChartDataGrid.Series[1].Points)
			{
				_ = (TagPerPoints)PointCurrent.Tag;
				if (PointCurrent.YValues[0] > MaxBack)
				{
					MaxBack = PointCurrent.YValues[0];
					MaxBackX = PointCurrent.XValue;
				}
				if (PointCurrent.YValues[0] < MaxCurrent)
				{
					MaxCurrent = PointCurrent.YValues[0];
					MaxCurrentX = PointCurrent.XValue;
				}
			}

			Graphics graphics = e.ChartGraphics.Graphics;

			// These positions are relative chart coordinates (percent of the chart), not pixels,
			// so size and 1.5 below are percent offsets too.
			float MaxY = (float)e.ChartGraphics.GetPositionFromAxis(ChartArea.Name, AxisName.Y, MaxBack);
			float MaxX = (float)e.ChartGraphics.GetPositionFromAxis(ChartArea.Name, AxisName.X, MaxBackX);
			float MinY = (float)e.ChartGraphics.GetPositionFromAxis(ChartArea.Name, AxisName.Y, MaxCurrent);
			float MinX = (float)e.ChartGraphics.GetPositionFromAxis(ChartArea.Name, AxisName.X, MaxCurrentX);

			//Triangle above the highest point
			float size = 3f;
			// Relative Y grows downward, so the base sits 4.5 units above the maximum and the apex
			// 1.5 above it, pointing down at the point; for example, MaxY 40 gives a base at 35.5
			// and an apex at 38.5.
			PointF[] points = new PointF[3];
			points[0].X = MaxX - size;
			points[0].Y = (float)(MaxY - size - 1.5);
			points[1].X = MaxX + size;
			points[1].Y = (float)(MaxY - size - 1.5);
			points[2].X = MaxX;
			points[2].Y = (float)(MaxY - 1.5);

			// Converts each corner from relative coordinates to pixels for the GDI+ Graphics
			// object.
			points[0] = e.ChartGraphics.GetAbsolutePoint(points[0]);
			points[1] = e.ChartGraphics.GetAbsolutePoint(points[1]);
			points[2] = e.ChartGraphics.GetAbsolutePoint(points[2]);

			Color MaxColor = ChartDataGrid.Series[0].Color;
			Color MinColor = ChartDataGrid.Series[1].Color;
			// Alpha 200 makes the fill slightly translucent in the series' own color.
			MaxColor = Color.FromArgb(200, MaxColor.R, MaxColor.G, MaxColor.B);

			Pen pen = new Pen(Color.FromArgb(200, 59, 105), 1f);

			graphics.FillPolygon(new SolidBrush(MaxColor), points);
			graphics.DrawPolygon(pen, points);

			// Draws the base edge again as a line over the outlined triangle.
			points[0] = e.ChartGraphics.GetAbsolutePoint(new PointF(MaxX - size, (float)(MaxY - size - 1.5)));
			points[1] = e.ChartGraphics.GetAbsolutePoint(new PointF(MaxX + size, (float)(MaxY - size - 1.5)));
			graphics.DrawLine(pen, points[0], points[1]);

			//Triangle below the lowest point
			points = new PointF[3];
			// Mirror of the top marker: the base is at MinY + 4.5 and the apex at MinY + 1.5,
			// pointing up at the minimum.
			points[0].X = MinX - size;
			points[0].Y = (float)(MinY + size + 1.5);
			points[1].X = MinX + size;
			points[1].Y = (float)(MinY + size + 1.5);
			points[2].X = MinX;
			points[2].Y = (float)(MinY + 1.5);

			points[0] = e.ChartGraphics.GetAbsolutePoint(points[0]);
			points[1] = e.ChartGraphics.GetAbsolutePoint(points[1]);
			points[2] = e.ChartGraphics.GetAbsolutePoint(points[2]);

			MinColor = Color.FromArgb(200, MinColor.R, MinColor.G, MinColor.B);
			graphics.FillPolygon(new SolidBrush(MinColor), points);
			graphics.DrawPolygon(pen, points);

			points[0] = e.ChartGraphics.GetAbsolutePoint(new PointF(MinX - size, (float)(MinY + size + 1.5)));
			points[1] = e.ChartGraphics.GetAbsolutePoint(new PointF(MinX + size, (float)(MinY + size + 1.5)));
			graphics.DrawLine(pen, points[0], points[1]);
		}

		private void ExitHIT()
		{
			// ZoomReset(100) undoes up to 100 stacked zoom levels, returning both axes to the full
			// view.
			ChartDataGrid.ChartAreas[0].AxisX.ScaleView.ZoomReset(100);
			ChartDataGrid.ChartAreas[0].AxisY.ScaleView.ZoomReset(100);

			// NaN clears the visible selection rectangle on the X cursor.
			ChartDataGrid.ChartAreas[0].CursorX.SelectionStart = double.NaN;
			ChartDataGrid.ChartAreas[0].CursorX.SelectionEnd = double.NaN;

			CloseSmallButton.Visible = false;
		}

		private void React_to_CloseSmallButton(object sender, System.EventArgs e)
		{
			ExitHIT();
		}

		private void React_to_SelectionChanged(object sender, System.Windows.Forms.DataVisualization.Charting.CursorEventArgs e)
		{
			double varA = e.NewSelectionStart;
			double varB = e.NewSelectionEnd;

			// A click without dragging gives equal start and end, which is not a range, so the
			// button is left as it is.
			if (varA == varB)
			{
				return;
			}

			CloseSmallButton.Visible = true;
		}
	}

}
