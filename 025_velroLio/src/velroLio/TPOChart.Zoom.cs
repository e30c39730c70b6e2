/*
 * Mouse and focus handlers and public commands that pan, zoom and re-step the chart's price axis.
 * Zooming works only through GroupInfo.PriceRangeSlider: ApplyZoom narrows or widens the slider's
 * Range within its Minimum and Maximum, and ZoomIn and ZoomOut reuse it through synthetic wheel
 * events. Mouse-down starts a drag by saving the pointer position. FocusChartIfNotActive records
 * the previously focused control in GroupInfo.HostControl, which HandleFocusChanged later reads.
 */
using App.Formatting;
using DataFeed;
using DevComponents.DotNetBar;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Linq;
using System.Windows.Forms;

namespace velroLio
{
	public partial class TPOChart : UserControl
	{
		/// <summary>
		/// A drag starts only when the primary Y axis uses numeric paging and both visible bounds
		/// pass the price and magnitude checks below.
		/// </summary>
		private void HandleChartMouseDown(object sender, MouseEventArgs e)
		{
			if (!(this.CartesianChart.Axis(StandardAxis.PrimaryY).PagingView is NNumericAxisPagingView))
			{
				return;
			}
			if (TPOViewPoint.IsInvalidPrice(this.VisibleStart, 512, '\u0225'))
			{
				return;
			}
			if (ChartOptionsForm.AbsOrRound(this.VisibleStart, 752, 710) < double.Epsilon)
			{
				return;
			}
			if (TPOViewPoint.IsInvalidPrice(this.VisibleEnd, 467, '\u01F6'))
			{
				return;
			}
			if (ChartOptionsForm.AbsOrRound(this.VisibleEnd, 288, 278) < double.Epsilon)
			{
				return;
			}
			this.chartControl.Cursor = Cursors.SizeAll;
			this.IsDragging = true;
			this.DragStartX = e.X;
			// The pointer's Y position is stored in GroupInfo.MarkerCount.
			this.GroupInfo.MarkerCount = e.Y;
		}

		private void ApplyZoom(object sender, MouseEventArgs e)
		{
			NRangeSlider slider = this.GroupInfo.PriceRangeSlider;
			double num = slider.Minimum;
			double num2 = slider.Maximum;
			// A slider whose whole span is 1 or less is not zoomed.
			if (num2 - num <= 1.0)
			{
				return;
			}
			// Integer division, so a delta of 120 gives 1, -120 gives -1, and 60 gives 0 (no
			// change).
			double num3 = e.Delta / 120;
			num = slider.Range.Begin;
			num2 = slider.Range.End;
			// When this check passes, only Begin moves and the upper edge stays put; otherwise
			// both edges close in. For example, [10,20] with Maximum 30 and delta 120 becomes
			// [11,19].
			if (ChartOptionsForm.AbsOrRound(num2 - slider.Maximum, 851, 869) < double.Epsilon)
			{
				num += num3;
			}
			else
			{
				num += num3;
				num2 -= num3;
				if (num2 > slider.Maximum)
				{
					num2 = slider.Maximum;
				}
			}
			if (num < slider.Minimum)
			{
				num = slider.Minimum;
			}
			// An empty or inverted range is rejected, leaving the slider unchanged.
			if (num >= num2)
			{
				return;
			}
			slider.Range = new NRange1DD(num, num2);
		}

		private void HandleNoOpEventA(object sender, EventArgs e)
		{
		}

		private void HandleNoOpEventB(object sender, EventArgs e)
		{
		}

		private void HandleRangeSliderChanged(object sender, RangeSliderEventArgs e)
		{
			NRangeSlider slider = this.GroupInfo.PriceRangeSlider;
			double minimum = ChartOptionsForm.AbsOrRound(slider.Range.Begin, 453, 498);
			double maximum = ChartOptionsForm.AbsOrRound(slider.Range.End, 466, 485);
			bool changed = false;
			// The range is reassigned only when a processed bound exceeds the original by more
			// than double.Epsilon.
			if (ChartOptionsForm.AbsOrRound(minimum, 553, 543) - slider.Range.Begin > double.Epsilon)
			{
				changed = true;
			}
			if (ChartOptionsForm.AbsOrRound(maximum, 27, 45) - slider.Range.End > double.Epsilon)
			{
				changed = true;
			}
			if (changed)
			{
				slider.Range = new NRange1DD(minimum, maximum);
			}
			this.GroupInfo.IsDragging = true;
		}

		public void ZoomIn()
		{
			MouseEventArgs mouseEventArgs = new MouseEventArgs(MouseButtons.None, 1, 0, 0, 120);
			this.ApplyZoom(this, mouseEventArgs);
		}

		public void ZoomOut()
		{
			MouseEventArgs mouseEventArgs = new MouseEventArgs(MouseButtons.None, 1, 0, 0, -120);
			this.ApplyZoom(this, mouseEventArgs);
		}

		public void ResetZoom()
		{
			// The visible range becomes the top 3 units below Maximum.
			this.GroupInfo.PriceRangeSlider.Range = new NRange1DD(this.GroupInfo.PriceRangeSlider.Maximum - 3.0, this.GroupInfo.PriceRangeSlider.Maximum);
		}

		public void IncrementYStep()
		{
			// Picks the smallest bucket passing IsAboveThreshold. FirstOrDefault yields 0 when
			// none qualify, so 0 leaves NumYSteps unchanged.
			int num = this.GroupInfo.Buckets.Where(new Func<int, bool>(this.IsAboveThreshold)).OrderBy((int x) => x).FirstOrDefault<int>();
			if (num != 0)
			{
				this.NumYSteps = num;
			}
		}

		public void DecrementYStep()
		{
			int num = this.GroupInfo.Buckets.Where(new Func<int, bool>(this.IsBelowThreshold)).OrderByDescending((int x) => x).FirstOrDefault<int>();
			if (num != 0)
			{
				this.NumYSteps = num;
			}
		}

		private void FocusChartIfNotActive(object sender, EventArgs e)
		{
			// The stored control is cleared first, so it stays null when this form is not the
			// active one.
			this.GroupInfo.HostControl = null;
			Form activeForm = TpoOptionsControl.GetActiveForm(1014, '\u039E');
			ContainerControl parentForm = TpoOptionsPanel.FindParentForm(this, 343, 314);
			if (activeForm != parentForm)
			{
				return;
			}
			IntPtr focusedHandle = TPOChart.GetFocus();
			if (focusedHandle != IntPtr.Zero)
			{
				this.GroupInfo.HostControl = TPOPointInfo.ControlFromHandle(focusedHandle, 776, '\u036C');
			}
			this.chartControl.Focus();
		}

		private void HandleFocusChanged(object sender, EventArgs e)
		{
			Control focusedControl = this.GroupInfo.HostControl;
			if (focusedControl != null)
			{
				IsControlUsable(this.GroupInfo.HostControl, 100, 119);
			}
		}
	}
}
