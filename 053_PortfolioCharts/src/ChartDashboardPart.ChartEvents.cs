/*
 * Handles mouse, legend and paint events for the dashboard chart. A left-button press outside the
 * legend stores the pointer x and the current axis range, and later moves slide the x-axis window
 * by the dragged share of the chart width. Clicking a legend item toggles its series, and the
 * rebuilt legend dims disabled series. Hovering over a data point shows its series text as a
 * tooltip. Two paint handlers fill a vertical gradient and draw a one-pixel border.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;

namespace PortfolioCharts
{
	internal sealed partial class ChartDashboardPart : AbstractPartControl
	{
		private void OnChartMouseDown2(object m, MouseEventArgs n)
		{
			bool legendClicked = false;
			// A click on a legend item toggles the series with the same name and returns before
			// any drag starts; an item with no matching series changes nothing.
			HitTestResult hitTestResult = this.chart.HitTest(n.X, n.Y);
			if (hitTestResult != null && hitTestResult.Object != null)
			{
				LegendItem legendItem = hitTestResult.Object as LegendItem;
				if (legendItem != null)
				{
					legendClicked = true;
					Series series = null;
					foreach (Series candidate in this.chart.Series)
					{
						if (string.Equals(candidate.Name, legendItem.SeriesName))
						{
							series = candidate;
							break;
						}
					}
					if (series != null)
					{
						series.Enabled = !series.Enabled;
					}
				}
			}
			if (legendClicked)
			{
				return;
			}
			// Only the left button arms dragging, and any other button clears the flag. Scale
			// keeps the axis minimum at press time, and lastAxisMaximum keeps the maximum.
			this.chartState.Loaded = (n.Button == MouseButtons.Left);
			if (this.chartState.Loaded)
			{
				this.dragStartX = n.X;
				this.chartState.Scale = this.axisMinimum;
				this.lastAxisMaximum = this.axisMaximum;
			}
		}

		private void OnChartMouseMove(object m, MouseEventArgs n)
		{
			string text = string.Empty;
			if (this.chartState.Loaded)
			{
				// NaN bounds or a range below double.Epsilon leave the axis untouched.
				if (double.IsNaN(this.chartState.Scale) || double.IsNaN(this.lastAxisMaximum))
				{
					return;
				}
				double range = this.lastAxisMaximum - this.chartState.Scale;
				if (range < double.Epsilon)
				{
					return;
				}
				// The window keeps its width and moves against the drag: with range 10, a 500 px
				// wide chart and a 50 px drag right, offset is 0.1, so the minimum drops by 1.
				double offset = (double)(n.X - this.dragStartX) / this.chart.ClientSize.Width;
				double minimum = this.chartState.Scale - offset * range;
				double maximum = minimum + range;
				this.axisMinimum = minimum;
				this.axisMaximum = maximum;
				this.chart.ChartAreas[0].AxisX.Minimum = this.axisMinimum;
				this.chart.ChartAreas[0].AxisX.Maximum = this.axisMaximum;
			}
			else
			{
				bool handled = false;
				HitTestResult hitTestResult = this.chart.HitTest(n.X, n.Y);
				if (hitTestResult != null && hitTestResult.Object != null)
				{
					if (hitTestResult.Object is LegendItem)
					{
						handled = true;
					}
					if (hitTestResult.Object is Legend)
					{
						handled = true;
					}
					if (hitTestResult.Object is LegendCell)
					{
						handled = true;
					}
					if (hitTestResult.ChartElementType == ChartElementType.DataPoint && hitTestResult.Series != null)
					{
						handled = true;
						text = hitTestResult.Series.LegendText;
						if (string.IsNullOrWhiteSpace(text))
						{
							text = hitTestResult.Series.Name;
						}
					}
				}
				// Hovering over legend parts or data points skips storing the pointer x and
				// repainting.
				if (!handled)
				{
					this.chartState.SelectedIndex = n.X;
					this.chart.Invalidate();
				}
			}
			// Text is empty except over a data point, so the tooltip clears during drags and
			// elsewhere.
			this.toolTip.SetToolTip(this.chart, text);
		}

		private void OnCustomizeLegend(object m, CustomizeLegendEventArgs n)
		{
			// Items are rebuilt on every call, sorted by PredicateCache.Instance.GetSeriesName.
			// SeriesName links each item back for the click toggle, and a new Guid gives each item
			// a distinct name.
			n.LegendItems.Clear();
			foreach (Series series in this.chart.Series.ToList<Series>().OrderBy(PredicateCache.Instance.GetSeriesName))
			{
				string text = series.LegendText;
				if (string.IsNullOrWhiteSpace(text))
				{
					text = series.Name;
				}
				LegendItem legendItem = new LegendItem();
				legendItem.SeriesName = series.Name;
				legendItem.ImageStyle = LegendImageStyle.Rectangle;
				legendItem.BorderColor = Color.Transparent;
				legendItem.Name = Guid.NewGuid().ToString();
				legendItem.Cells.Add(new LegendCell(LegendCellType.Text, text, ContentAlignment.MiddleLeft)
				{
					ForeColor = (series.Enabled ? series.Color : Color.DimGray)
				});
				if (series.Enabled)
				{
					legendItem.Color = series.Color;
				}
				else
				{
					// An alpha of 105 out of 255 fades a disabled series' swatch while its text
					// turns gray.
					legendItem.Color = Color.FromArgb(105, series.Color);
				}
				n.LegendItems.Add(legendItem);
			}
		}

		private void OnPanelPaint(object m, PaintEventArgs n)
		{
			try
			{
				// LinearGradientBrush rejects an empty rectangle, so zero-size clips are skipped,
				// and any other drawing error is swallowed.
				if (n.ClipRectangle.Width < 1 || n.ClipRectangle.Height < 1)
				{
					return;
				}
				using (LinearGradientBrush brush = new LinearGradientBrush(n.ClipRectangle, this.chart.BackColor, this.chart.BackSecondaryColor, 90f))
				{
					n.Graphics.FillRectangle(brush, n.ClipRectangle);
				}
			}
			catch
			{
			}
		}

		private void OnBorderPaint(object m, PaintEventArgs n)
		{
			try
			{
				using (Pen pen = new Pen(Color.FromArgb(76, 139, 197), 1f))
				{
					Rectangle clip = n.ClipRectangle;
					// Width and height minus one keep the right and bottom edges inside the clip.
					n.Graphics.DrawRectangle(pen, clip.X, clip.Y, clip.Width - 1, clip.Height - 1);
				}
			}
			catch
			{
			}
		}
	}
}
