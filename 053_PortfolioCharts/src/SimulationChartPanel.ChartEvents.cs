/*
 * Handles the chart's mouse and paint events. Clicking a legend entry toggles its series on or
 * off, a left-button drag elsewhere pans the X axis, and hovering moves a cursor position and sets
 * a tooltip. Mouse-down records the drag's starting pixel and axis bounds, which mouse-move reads
 * to compute the new bounds. The legend is rebuilt sorted by series name, with disabled series
 * dimmed, and two paint handlers draw a gradient background and a border.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using Color = System.Drawing.Color;
using HitTestResult = System.Windows.Forms.DataVisualization.Charting.HitTestResult;

namespace PortfolioCharts
{
	internal sealed partial class SimulationChartPanel : AbstractPartControl
	{
		private void OnChartMouseDown(object sender, MouseEventArgs e)
		{
			bool handled = false;
			HitTestResult hitTest = chart.HitTest(e.X, e.Y);
			if (hitTest != null && hitTest.Object != null)
			{
				LegendItem legendItem = hitTest.Object as LegendItem;
				if (legendItem != null)
				{
					handled = true;
					Series clickedSeries = null;
					foreach (Series series in chart.Series)
					{
						// Series are matched by name, and the first match wins.
						if (series.Name == legendItem.SeriesName)
						{
							clickedSeries = series;
							break;
						}
					}
					if (clickedSeries != null)
					{
						clickedSeries.Enabled = !clickedSeries.Enabled;
					}
				}
			}
			if (handled)
			{
				return;
			}
			// Only the left button starts a drag; any other button clears the flag, so later moves
			// are treated as hovering.
			hasPendingUpdate = e.Button == MouseButtons.Left;
			if (hasPendingUpdate)
			{
				simulation.DragStartX = e.X;
				// The axis minimum at drag start is kept in lastCursorX, paired with the starting
				// maximum below.
				lastCursorX = currentPrice;
				simulation.DragStartMaximum = maximumValue;
			}
		}

		private void OnChartMouseMove(object sender, MouseEventArgs e)
		{
			string toolTip = string.Empty;
			if (hasPendingUpdate)
			{
				if (double.IsNaN(lastCursorX) || double.IsNaN(simulation.DragStartMaximum))
				{
					return;
				}
				// The span stays fixed so panning never zooms. Example: min 10, max 30 gives a
				// range of 20. Dragging 100 px right on a 500 px chart gives a fraction of 0.2, so
				// the new bounds are 6 to 26.
				double range = simulation.DragStartMaximum - lastCursorX;
				// A zero or inverted span stops the pan before the axis bounds are touched.
				if (range < double.Epsilon)
				{
					return;
				}
				double offset = e.X - simulation.DragStartX;
				double fraction = offset / chart.ClientSize.Width;
				double minimum = lastCursorX - fraction * range;
				double maximum = minimum + range;
				currentPrice = minimum;
				maximumValue = maximum;
				chart.ChartAreas[0].AxisX.Minimum = currentPrice;
				chart.ChartAreas[0].AxisX.Maximum = maximumValue;
			}
			else
			{
				bool overChartElement = false;
				HitTestResult hitTest = chart.HitTest(e.X, e.Y);
				if (hitTest != null && hitTest.Object != null)
				{
					if (hitTest.Object is LegendItem)
					{
						overChartElement = true;
					}
					if (hitTest.Object is Legend)
					{
						overChartElement = true;
					}
					if (hitTest.Object is LegendCell)
					{
						overChartElement = true;
					}
					if (hitTest.ChartElementType == ChartElementType.DataPoint && hitTest.Series != null)
					{
						overChartElement = true;
						toolTip = hitTest.Series.LegendText;
						if (string.IsNullOrEmpty(toolTip))
						{
							toolTip = hitTest.Series.Name;
						}
					}
				}
				// The cursor moves only when the mouse is not over a legend or a data point.
				if (!overChartElement)
				{
					simulation.CursorX = e.X;
					chart.Invalidate();
				}
			}
			// This runs on every move, so an empty string clears the tooltip, including during a
			// drag.
			simulation.toolTip.SetToolTip(chart, toolTip);
		}

		private void CustomizeLegend(object sender, CustomizeLegendEventArgs e)
		{
			// The default items are discarded so the legend order follows series names.
			e.LegendItems.Clear();
			foreach (Series series in chart.Series.ToList().OrderBy(series => series.Name))
			{
				string text = series.LegendText;
				if (string.IsNullOrEmpty(text))
				{
					text = series.Name;
				}
				LegendItem legendItem = new LegendItem();
				legendItem.SeriesName = series.Name;
				legendItem.ImageStyle = LegendImageStyle.Rectangle;
				legendItem.BorderColor = ColorSettingsControl.GetNamedColor(62, '3');
				// Each rebuild gives every item a fresh unique name.
				legendItem.Name = Guid.NewGuid().ToString();
				LegendCell legendCell = new LegendCell(LegendCellType.Text, text, ContentAlignment.MiddleLeft);
				legendCell.ForeColor = series.Enabled ? series.Color : Color.DimGray;
				legendItem.Cells.Add(legendCell);
				if (series.Enabled)
				{
					legendItem.Color = series.Color;
				}
				else
				{
					// Disabled series get a swatch at alpha 105 of 255 and gray text.
					legendItem.Color = Color.FromArgb(105, series.Color);
				}
				e.LegendItems.Add(legendItem);
			}
		}

		private void PaintBackground(object sender, PaintEventArgs e)
		{
			// Any exception thrown while painting is discarded.
			try
			{
				Rectangle clipRectangle = e.ClipRectangle;
				if (clipRectangle.Width < 1)
				{
					return;
				}
				clipRectangle = e.ClipRectangle;
				if (PayoffSettingsPanel.GetRectangleValue(ref clipRectangle, 'ȓ', 569) < 1)
				{
					return;
				}
				// The 90-degree angle makes the gradient run vertically, starting from the chart's
				// back color.
				using (LinearGradientBrush brush = new LinearGradientBrush(e.ClipRectangle, chart.BackColor, PayoffSettingsPanel.GetChartBackColor(chart, 'Ƞ', 600), 90f))
				{
					e.Graphics.FillRectangle(brush, e.ClipRectangle);
				}
			}
			catch
			{
			}
		}

		private void PaintBorder(object sender, PaintEventArgs e)
		{
			try
			{
				using (Pen pen = new Pen(Color.FromArgb(76, 139, 197), 1f))
				{
					Rectangle clipRectangle = e.ClipRectangle;
					int y = PayoffSettingsPanel.GetRectangleValue(ref clipRectangle, 'Ħ', 269);
					// Subtracting one from the width and height keeps the 1 px pen inside the clip
					// area, because DrawRectangle draws one pixel past the given size.
					e.Graphics.DrawRectangle(pen, e.ClipRectangle.X, y, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
				}
			}
			catch
			{
			}
		}
	}
}
