/*
 * Handles mouse and timer input for the gamma exposure chart panel. Wheel zoom changes the strike
 * range, and a left press on the chart body starts a drag by recording the cursor x position.
 * Legend clicks toggle a series or the legend or axis display, and a 100 ms timer repaints the
 * chart only after the ready event is signalled. isDragging and data.SelectedIndex are set on
 * mouse down and cleared on legend mouse up. InitializeStripLine creates the timer, ready event
 * and strip line that the other handlers rely on.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.GammaExposure.Classes;
using IxroLio.GammaExposure.Resources;
using IxroLio.GammaExposure.Views;
using IxroLio.UI;
using zalneBex;

namespace GammaExposureCharts
{
	internal sealed partial class GammaExposurePanel : AbstractPartControl
	{
		private void ClearSelection(object sender, System.EventArgs e)
		{
			ClearLabelsSafe();
			data.HostControl = null;
			isDragging = false;
		}
		private void OnMouseWheelZoom(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// One wheel notch reports 120, so a Delta of 240 gives 2 steps; a Delta smaller than
			// 120 gives 0.
			int steps = e.Delta / 120;
			// The step is 1% of the slider range; for a range of 0 to 350 that is 3.5, which
			// rounds to 4, and narrow ranges are raised to at least 1.
			int stepSize = (int)Math.Round((data.StrikeSlider.Maximum - data.StrikeSlider.Minimum) * 0.01);
			stepSize = Math.Max(stepSize, 1);
			// With Ctrl held, the two range arguments get opposite signs; otherwise only the first
			// moves, by a double-sized step.
			if ((Control.ModifierKeys & Keys.Control) != 0)
			{
				ApplyRangeSelection(steps * stepSize, -steps * stepSize, true);
			}
			else
			{
				ApplyRangeSelection(steps * stepSize * 2, 0, true);
			}
		}
		private void OnChartMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			HitTestResult hitTest = data.ExposureChart.HitTest(e.X, e.Y);
			if (hitTest == null)
			{
				return;
			}
			// Only these element types start a drag, so presses on axes, the legend and other
			// elements do nothing.
			switch (hitTest.ChartElementType)
			{
				case ChartElementType.Title:
				case ChartElementType.PlottingArea:
				case ChartElementType.Gridlines:
				case ChartElementType.DataPoint:
					isDragging = true;
					// This stores the pixel x coordinate, not a data point index.
					data.SelectedIndex = e.X;
					break;
			}
		}
		private void OnLegendMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Left)
				{
					HitTestResult hitTest = data.ExposureChart.HitTest(e.X, e.Y);
					if (hitTest != null && hitTest.ChartElementType == ChartElementType.LegendItem)
					{
						LegendItem item = hitTest.Object as LegendItem;
						if (item != null)
						{
							// A legend item with no series name is a custom item whose Tag holds a
							// LegendTarget; if the cast fails, the method returns without further
							// action.
							if (string.IsNullOrEmpty(item.SeriesName))
							{
								LegendTarget target;
								try
								{
									target = (LegendTarget)item.Tag;
								}
								catch
								{
									return;
								}
								// The default target toggles the legend and any other target
								// toggles the axis, after which the chart is rebuilt from
								// data.Data.
								if (target == default(LegendTarget))
								{
									IsLegendVisible = !IsLegendVisible;
								}
								else
								{
									IsAxisVisible = !IsAxisVisible;
								}
								ApplySyntheticGex(data.Data);
							}
							else
							{
								Series series = data.ExposureChart.Series[item.SeriesName];
								if (series != null)
								{
									series.Enabled = !series.Enabled;
								}
							}
							ApplyAxisSettings();
						}
					}
				}
				// This runs on every left or right mouse up, so any drag ends even when no legend
				// item was hit.
				isDragging = false;
				data.SelectedIndex = -1;
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}
		private void InitializeStripLine()
		{
			data.SummaryLabel.Text = string.Empty;
			callLabel.Text = string.Empty;
			strikeLabel.Text = string.Empty;
			expiryLabel.Text = string.Empty;
			footerLabel.Text = string.Empty;
			dateLabel.Text = string.Empty;
			data.ReadyEvent = new ManualResetEvent(false);
			refreshTimer = new System.Windows.Forms.Timer();
			refreshTimer.Interval = 100;
			refreshTimer.Tick += new EventHandler(OnRefreshTick);
			refreshTimer.Enabled = true;
			stripLine = data.ExposureChart.ChartAreas[0].AxisX.StripLines[0];
			stripLine.BorderWidth = 1;
			stripLine.BorderDashStyle = ChartDashStyle.Solid;
			// An offset of negative infinity keeps the strip line off the plot until a cursor
			// position is set.
			stripLine.IntervalOffset = double.NegativeInfinity;
			// The fill uses the background colour at half alpha.
			stripLine.ForeColor = Color.FromArgb(128, data.BackgroundColor);
			stripLine.BorderColor = data.BackgroundColor;
			data.ExposureChart.PrePaint += new EventHandler<ChartPaintEventArgs>(OnChartPaint);
		}
		private void ClearLabelsSafe()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(RefreshView));
				return;
			}
			cursorIndex = -1;
			if (stripLine != null)
			{
				stripLine.IntervalOffset = double.NegativeInfinity;
			}
			data.SummaryLabel.Text = string.Empty;
			callLabel.Text = string.Empty;
			strikeLabel.Text = string.Empty;
			expiryLabel.Text = string.Empty;
			footerLabel.Text = string.Empty;
			dateLabel.Text = string.Empty;
		}
		private void OnRefreshTick(object sender, System.EventArgs e)
		{
			if (refreshTimer == null)
			{
				return;
			}
			// The timer is paused while the tick runs, and the finally block restarts it unless
			// the panel has been disposed.
			refreshTimer.Enabled = false;
			try
			{
				if (data.ReadyEvent == null)
				{
					return;
				}
				// This polls the event with a 1 ms wait; the Reset then makes each signal cause
				// exactly one Invalidate.
				if (!data.ReadyEvent.WaitOne(1))
				{
					return;
				}
				if (IsDisposed)
				{
					return;
				}
				data.ReadyEvent.Reset();
				if (!IsDisposed)
				{
					data.ExposureChart.Invalidate();
				}
			}
			finally
			{
				if (!IsDisposed && refreshTimer != null)
				{
					refreshTimer.Enabled = true;
				}
			}
		}
	}
}
