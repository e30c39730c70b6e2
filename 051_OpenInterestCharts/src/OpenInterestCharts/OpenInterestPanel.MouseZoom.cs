/*
 * Handles the mouse for the panel's chart: each wheel notch zooms, and a left-drag over the plot
 * pans. Both feed AdjustRangeSlider, which clamps the range slider, copies it onto the X axis and
 * rescales both Y axes. PanelState holds the drag flag and last X, set on mouse down and cleared
 * by ResetDragState. ResetDragState also stops refreshTimer and returns focus to the control saved
 * by OnChartFocus. While not dragging, each mouse move stores the location and restarts the timer
 * as a 100 ms one-shot.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using zalneBex;
using beeUI;

using IxroLio.UI;

using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;


namespace OpenInterestCharts
{
	internal sealed partial class OpenInterestPanel : AbstractPartControl
	{
		/// <summary>
		/// zoomIn shifts the range begin and zoomOut shifts the end, so equal values mean a pan.
		/// </summary>
		private void AdjustRangeSlider(int zoomIn, int zoomOut, bool bRefresh = true)
		{
			NRangeSlider slider = this.rangeSlider;

			// A pan moves both ends together, so its shift is limited to keep the span intact.
			if (zoomIn == zoomOut)
				zoomIn = zoomOut = (int)Math.Round(Math.Max(Math.Min(zoomIn, slider.Maximum - slider.Range.End), slider.Minimum - slider.Range.Begin));

			// Example: range 10..50 on 0..100 and one wheel notch up (1, -1) gives 11..49.
			int nXValMin = (int)Math.Round(Math.Max(slider.Range.Begin + zoomIn, slider.Minimum));
			int nXValMax = (int)Math.Round(Math.Min(slider.Range.End + zoomOut, slider.Maximum));
			// A zoom that would make the ends meet or cross is ignored.
			if (nXValMax <= nXValMin)
			{
				return;
			}

			if (Math.Abs(slider.Range.Begin - nXValMin) < double.Epsilon && Math.Abs(slider.Range.End - nXValMax) < double.Epsilon)
			{
				// Nothing changed
				return;
			}

			slider.Range = new NRange1DD(nXValMin, nXValMax);

			ChartArea area = this.chart.ChartAreas[0];
			if (Math.Abs(slider.Range.Begin - slider.Minimum) > double.Epsilon || Math.Abs(slider.Range.End - slider.Maximum) > double.Epsilon)
			{
				area.AxisX.Minimum = nXValMin;
				area.AxisX.Maximum = nXValMax;
			}
			else
			{
				// Full range: let the chart scale itself
				area.AxisX.Minimum = double.NaN;
				area.AxisX.Maximum = double.NaN;
			}

			// Both Y axes are rescaled to the newly visible X window.
			this.chart.AutoRecalculateYScale(-1, false, AxisType.Secondary, true, 0d, true);
			this.chart.AutoRecalculateYScale(-1, false, AxisType.Primary  , true, 0d, true);

			// Drag panning passes false and skips the redraw here.
			if (bRefresh == false)
			{
				return;
			}

			this.chart.Refresh();
		}

		private void OnChartFocus(object sender, EventArgs e)
		{
			try
			{
				// Focus is taken only while the panel's form is active.
				if (Form.ActiveForm != this.ParentForm)
				{
					return;
				}

				IntPtr hFocus = GetFocus();
				if (hFocus != IntPtr.Zero)
				{
					// The control that had focus is saved so ResetDragState can hand focus back.
					this.hostControl = Control.FromHandle(hFocus);
				}

				this.chart.Focus();
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}
		private void OnMouseWheelZoom(object sender, MouseEventArgs e)
		{
			// Each 120-unit notch moves both ends inward (positive) or outward by one slider unit.
			int nFactor = e.Delta / 120;
			this.AdjustRangeSlider(nFactor, -nFactor);
		}

		private void OnChartMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			if (!(this.chart.HitTest(e.X, e.Y) is HitTestResult HTest))
			{
				return;
			}

			ChartElementType et = HTest.ChartElementType;
			// A press on a data point does not start a drag.
			if (et == ChartElementType.DataPoint)
			{
				return;
			}

			this.PanelState.IsDragging = true;
			this.PanelState.LastMouseX = e.X;
		}
		private void OnChartMouseMove(Object sender, MouseEventArgs e)
		{
			if (!this.PanelState.IsDragging)
			{
				this.m_mouseLocation.Value = e.Location;
				this.refreshTimer?.Change(100, Timeout.Infinite);
				return;
			}

			ChartArea area = this.chart.ChartAreas[0];
			if (double.IsNaN(area.AxisX.Minimum) && double.IsNaN(area.AxisX.Maximum))
			{
				// Not zoomed: nothing to scroll
				return;
			}

			int nMouseX = e.X;
			// Chart positions are percentages, so these convert them to pixels.
			float fAreaWidth = area.Position.Width * this.chart.Size.Width / 100f;
			float fBegin = area.InnerPlotPosition.X * fAreaWidth / 100f;
			float fWidth = area.InnerPlotPosition.Width * fAreaWidth / 100f;
			float fEnd = fBegin + fWidth;

			if (this.PanelState.LastMouseX < fBegin || this.PanelState.LastMouseX > fEnd)
			{
				return;
			}

			if (nMouseX < fBegin || nMouseX > fEnd)
			{
				return;
			}

			// Example: a 40 px move over a 400 px plot with a 20-unit range gives ratio 0.1 and
			// shift 2, and the range moves back by 2.
			double dRatio = Math.Min((double)(nMouseX - this.PanelState.LastMouseX) / fWidth, 1d);
			NRangeSlider slider = this.rangeSlider;
			int nShift = (int)Math.Round((slider.Range.End - slider.Range.Begin) * dRatio);
			if (nShift == 0)
			{
				return;
			}

			this.AdjustRangeSlider(-nShift, -nShift, false);
			// LastMouseX moves only when a shift was applied, so small moves add up.
			this.PanelState.LastMouseX = nMouseX;
		}

		private void ResetDragState(object sender, EventArgs e)
		{
			this.refreshTimer?.Change(Timeout.Infinite, Timeout.Infinite);
			this.titleLabel.Text = String.Empty;
			this.PanelState.ctlLabelHeader.Text = String.Empty;
			this.statusLabel.Text = String.Empty;
			this.hostControl?.Focus();

			this.hostControl = null;
			this.PanelState.IsDragging = false;
		}
	}
}
