/*
 * Lays out the control's two stacked chart areas and keeps their shared strike X axis in step with
 * the strike range slider. ApplyRangeSelection and ResetAxes change the slider range and both X
 * axes together. While they assign the range they clear IsLoading, so OnRangeSliderChanged, which
 * acts only when IsLoading is true, skips that change. Other range changes are copied to the axes
 * by OnRangeSliderChanged. Redraw requests made through viewModel.ReadySignal are picked up by a
 * 100 ms timer, which refreshes the chart at most once per tick.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using IxroLio.UI;


namespace GammaExposureCharts
{
	/// <summary>
	/// User control that displays the gamma exposure charts.
	/// </summary>
	internal sealed partial class GammaExposureChartControl2 : AbstractPartControl
	{
		private void UpdateLayout()
        {
			if (DesignMode || chart == null) return;

			Size chartsize = chart.ClientSize;
			int iHeight = chartsize.Height;
			float fHeightProportion = iHeight * 30f / 100f;
			float fTopHeight;
			float fbottomheight;
			// Positions are percentages of the chart. Short charts get an even 48/48 split;
			// otherwise the top takes 68 and the bottom 28. For example, a 200-pixel chart gives
			// 60 ≥ 40, so the bottom area spans Y 70 to 98. The 30% test only fails below about
			// 133 pixels, which the 150 check already covers.
			if (iHeight < 150 || fHeightProportion < 40f)
			{
				fTopHeight = 48f;
				fbottomheight = 48f;
			}
			else
			{
				fbottomheight = 28f;
				fTopHeight = 68f;
			}

			if (chart.ClientSize.Width < 1) return;

			// Both areas share left edge 11 and width 87 so that their X axes line up.
			float fLeft = 11f;
			float fWidth = 98f - fLeft;
			chart.ChartAreas[0].Position.X = fLeft;
			chart.ChartAreas[0].Position.Width = fWidth;
			chart.ChartAreas[0].Position.Y = 1f;
			chart.ChartAreas[0].Position.Height = fTopHeight;
			chart.ChartAreas[1].Position.X = fLeft;
			chart.ChartAreas[1].Position.Width = fWidth;
			chart.ChartAreas[1].Position.Y = fTopHeight + 2f;
			chart.ChartAreas[1].Position.Height = fbottomheight;
		}

		private void InitializeTimer()
		{
			// Created unsignalled, so no refresh happens until other code sets it.
			viewModel.ReadySignal = new ManualResetEvent(false);
			viewModel.UpdateTimer = new System.Windows.Forms.Timer();
			viewModel.UpdateTimer.Interval = 100;
			viewModel.UpdateTimer.Tick += OnTimerTick;
			viewModel.UpdateTimer.Enabled = true;
		}

		private void ClearDisplayValues()
		{
			// Off the UI thread this posts HandleLoad to it and returns without clearing anything
			// itself.
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(HandleLoad));
				return;
			}

			ColumnCount = -1;
			ForegroundLine.X = double.NaN;
			viewModel.SpotLine.X = double.NaN;
			statusLabel.Text = string.Empty;
			viewModel.TitleLabel.Text = string.Empty;
			viewModel.HintLabel.Text = string.Empty;
			viewModel.ValueLabel.Text = string.Empty;
			viewModel.FooterLabel.Text = string.Empty;
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			if (viewModel.UpdateTimer == null) return;
			// Disabled during the tick so that a slow refresh cannot let ticks pile up; the
			// finally block turns it back on unless the control is disposed.
			viewModel.UpdateTimer.Enabled = false;

			try
			{
				if (viewModel.ReadySignal == null) return;
				// Waits only 1 ms so the UI thread is not blocked. The Reset below consumes the
				// request, so several sets between ticks give one refresh.
				if (!viewModel.ReadySignal.WaitOne(1)) return;
				if (IsDisposed) return;

				viewModel.ReadySignal.Reset();

				if (!IsDisposed)
					chart.Refresh();
			}
			finally
			{
				if (!IsDisposed)
					if (viewModel.UpdateTimer != null)
						viewModel.UpdateTimer.Enabled = true;
			}
		}

		private bool ApplyRangeSelection(double beginOffset, double endOffset, bool refresh = true)
		{
			if (strikeLevels == null || strikeLevels.Count < 1) return false;

			// A pan moves both ends together, so its shift is limited to keep the span intact.
			if (beginOffset == endOffset)
				beginOffset = endOffset = Math.Max(Math.Min(beginOffset, viewModel.StrikeSlider.Maximum - viewModel.StrikeSlider.Range.End), viewModel.StrikeSlider.Minimum - viewModel.StrikeSlider.Range.Begin);
			// With slider bounds 0 to 100 and range 20 to 50, a pan of 60 is cut to 50, giving 70
			// to 100. Offsets of -5 and +5 widen the range to 15 to 55, with each end clamped to
			// the bounds. A result that is empty or inverted is rejected unchanged.
			double begin = Math.Max(viewModel.StrikeSlider.Range.Begin + beginOffset, viewModel.StrikeSlider.Minimum);
			double end = Math.Min(viewModel.StrikeSlider.Range.End + endOffset, viewModel.StrikeSlider.Maximum);
			if (end <= begin) return false;

			bool changed = false;
			if (Math.Abs(begin - viewModel.StrikeSlider.Range.Begin) > double.Epsilon || Math.Abs(end - viewModel.StrikeSlider.Range.End) > double.Epsilon)
			{
				changed = true;
				double axisMinimum = double.NaN;
				double axisMaximum = double.NaN;
				// An end sitting on its slider bound leaves that axis limit at NaN, which is
				// automatic scaling.
				if (Math.Abs(begin - viewModel.StrikeSlider.Minimum) > double.Epsilon)
					axisMinimum = begin;
				if (Math.Abs(end - viewModel.StrikeSlider.Maximum) > double.Epsilon)
					axisMaximum = end;

				// Clearing IsLoading makes OnRangeSliderChanged return early if this assignment
				// raises it; the axes are set directly below instead.
				viewModel.IsLoading = false;
				viewModel.StrikeSlider.Range = new NRange1DD(begin, end);
				viewModel.IsLoading = true;

				chart.ChartAreas[0].AxisX.Minimum = axisMinimum;
				chart.ChartAreas[0].AxisX.Maximum = axisMaximum;
				chart.ChartAreas[1].AxisX.Minimum = axisMinimum;
				chart.ChartAreas[1].AxisX.Maximum = axisMaximum;
			}

			if (changed)
			{
				// Runs only when the range moved. Passing refresh false lets a caller apply
				// several changes before drawing.
				chart.AutoRecalculateYScale(-1, false, AxisType.Secondary, true, 0, true);
				if (refresh)
					chart.Refresh();
			}
			return changed;
		}

		public void ResetAxes()
		{
			// Same IsLoading guard. The full Minimum to Maximum range and NaN limits return both X
			// axes to automatic scaling.
			viewModel.IsLoading = false;
			viewModel.StrikeSlider.Range = new NRange1DD(viewModel.StrikeSlider.Minimum, viewModel.StrikeSlider.Maximum);
			viewModel.IsLoading = true;

			chart.ChartAreas[0].AxisX.Minimum = double.NaN;
			chart.ChartAreas[0].AxisX.Maximum = double.NaN;
			chart.ChartAreas[1].AxisX.Minimum = double.NaN;
			chart.ChartAreas[1].AxisX.Maximum = double.NaN;
			chart.ResetAutoValues();
			chart.AutoRecalculateYScale(-1, false, AxisType.Secondary, true, 0, true);
			chart.Refresh();
		}

		/// <summary>
		/// Triggered when the range slider changes value and updates the chart accordingly.
		/// </summary>
		private void OnRangeSliderChanged(object sender, RangeSliderEventArgs e)
		{
			// Ranges assigned by ApplyRangeSelection and ResetAxes arrive here with IsLoading
			// false and are not applied twice.
			if (!viewModel.IsLoading)
			{
				return;
			}
			chart.ChartAreas[0].AxisX.Minimum = viewModel.StrikeSlider.Range.Begin;
			
			chart.ChartAreas[0].AxisX.Maximum = viewModel.StrikeSlider.Range.End;

			chart.ChartAreas[1].AxisX.Minimum = viewModel.StrikeSlider.Range.Begin;
			
			
			chart.ChartAreas[1].AxisX.Maximum = viewModel.StrikeSlider.Range.End;

			// Unlike ApplyRangeSelection, this does not call Refresh itself.
			chart.ResetAutoValues();
			chart.AutoRecalculateYScale(-1, false, AxisType.Secondary, true, 0, true);
		}
	}
}
