/*
 * Drives the chart's crosshair preview and horizontal panning. Mouse moves either record the
 * cursor position for repainting or, once `_ready` is set, pan the X axis from a stored start
 * value and pixel. The chart paint handler turns the stored pixel into a date, moves the strip
 * line there and fills the crosshair helper with a time and price label. The overlay paint handler
 * then draws those labels inside the plot rectangle. Focus handlers remember which control held
 * focus before the chart took it, so that focus can be handed back later.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using IxroLio.WhatIf;
#endregion // Using

namespace ForwardTestUi
{
	internal sealed partial class ChartStyleHelper : UserControl
	{
		#region Chart
		private void HandleMouseZoom(object p, MouseEventArgs s)
		{
			// When not panning, only the cursor position is stored; the labels are worked out
			// later in OnChartPaint.
			if (!_ready)
			{
				SetIndex(s.X);
				SetPreviewFlag(s.Y);
				chart.Invalidate();
				return;
			}

			if (double.IsNaN(_lastValue) || double.IsNaN(previewModel.Step))
				return;
			if (_lastValue < double.Epsilon || previewModel.Step < double.Epsilon)
				return;

			// The visible span is kept as it is while panning, so only the window moves.
			double range = previewModel.Step - _lastValue;
			if (range < double.Epsilon)
				return;

			double delta = s.X - _lastIndex;
			Size size = chart.ClientSize;
			// Pixel movement becomes a fraction of the width, e.g. start value 100, Step 110
			// (range 10), 50 px moved on a 500 px chart gives shift 0.1, so minimum 99 and maximum
			// 109.
			double shift = delta / size.Width;

			double minimum = _lastValue - shift * range;
			if (minimum < 1e-10)
				minimum = 1e-10;
			if (minimum < previewModel.Minimum)
				minimum = previewModel.Minimum;

			// The maximum is clamped after the minimum, so near the upper limit the span can end
			// up shorter than range.
			double maximum = minimum + range;
			if (maximum > previewModel.Maximum)
				maximum = previewModel.Maximum;

			chart.ChartAreas[0].AxisX.Minimum = minimum;
			chart.ChartAreas[0].AxisX.Maximum = maximum;
		}

		private void OnFocusRefresh(object p, EventArgs s)
		{
			// Focus goes back to the control recorded by ResolveFocusedControl, if there is one.
			ResetStripLine();
			if (hostControl != null)
				hostControl.Focus();
		}

		private void OnChartPaint(object p, ChartPaintEventArgs s)
		{
			try
			{
				if (GetIndex() < 0 || GetPreviewFlag() < 0)
					return;
				if (priceSeries.Points.Count < 1)
					return;

				double v = chart.ChartAreas[0].AxisX.PixelPositionToValue(GetIndex());
				try
				{
					// FromOADate throws for values outside the OLE date range, so selectedDate
					// falls back to MinValue.
					selectedDate = DateTime.FromOADate(v);
				}
				catch
				{
					selectedDate = DateTime.MinValue;
				}

				if (stripLine == null)
					return;

				if (!PreviewActive)
				{
					// With the preview off, the strip line is moved to -1 instead of following the
					// cursor.
					stripLine.IntervalOffset = -1d;
					return;
				}

				previewModel.ShowLabels = false;
				DateTime x = DateTime.FromOADate(v);
				stripLine.IntervalOffset = v;
				double back = 0d;

				// Forward data is looked up after generated data, so a forward price replaces a
				// generated one when both exist.
				if (previewModel.Generator != null && previewModel.Generator.DisplayData != null)
				{
					// Generated data
					List<DateTime> times = previewModel.Generator.DisplayData.Keys.ToList();
					if (times != null && times.Count > 0)
					{
						if (times.IndexOf(x) < 0)
						{
							// If the cursor time is not an exact key, the nearest key is used, and
							// x becomes that key for the time label.
							x = calneVo.Extensions.FindNearest(times, x);
							back = previewModel.Generator.DisplayData[x].Price;
						}
						else
							back = previewModel.Generator.DisplayData[x.Date].Price;
					}
				}

				if (previewModel.Forward != null && previewModel.Forward.DisplayData != null)
				{
					// Forward data
					if (previewModel.Forward.Segments != null)
					{
						foreach (ForwardCurveSegment forward in previewModel.Forward.Segments)
						{
							// Any valid forward segment whose interval is not Second switches the
							// time label to the short HH:mm:ss form.
							if (forward != null && forward.IsValid && forward.TimeFrame.Interval != Periodicity.Second)
							{
								previewModel.ShowLabels = true;
								break;
							}
						}
					}

					List<DateTime> times = previewModel.Forward.DisplayData.Keys.ToList();
					if (times != null && times.Count > 0)
					{
						if (times.IndexOf(x) < 0)
						{
							x = calneVo.Extensions.FindNearest(times, x);
							back = previewModel.Forward.DisplayData[x].Price;
						}
						else
							back = previewModel.Forward.DisplayData[x.Date].Price;
					}
				}

				back = Math.Round(back, _decimalPlaces);
				_crossHairHelper.Clear();

				if (previewModel.ShowLabels)
					_crossHairHelper.AddOrUpdate(EventTimeFormattingKey, previewModel.LineColor, x.ToString("HH:mm:ss"));
				else
					_crossHairHelper.AddOrUpdate(EventTimeFormattingKey, previewModel.LineColor, x.ToString(UIManager.BaseDateTimeFormatPreciseToMilliseconds));
				_crossHairHelper.AddOrUpdate(EventPriceFormattingKey, priceSeries.Color, back.ToString(CultureInfo.InvariantCulture));
			}
			catch (Exception e)
			{
				zalneBex.Logger.Iceberg.Error(e);
			}
		}

		private void OnOverlayPaint(object p, PaintEventArgs s)
		{
			// Actual renderer
			try
			{
				if (this.DesignMode)
					return;
				if (!PreviewActive)
					return;
				if (GetIndex() < 0 || GetPreviewFlag() < 0)
					return;
				if (priceSeries.Points.Count < 1)
					return;

				ChartArea area = chart.ChartAreas[0];
				Size size = chart.ClientSize;
				// Position is a percentage of the client size and InnerPlotPosition a percentage
				// of the area, e.g. an 800 px client, area width 100 and inner X 10 give left = 80
				// px.
				float areaWidth = area.Position.Width * size.Width / 100f;
				float areaHeight = area.Position.Height * size.Height / 100f;
				float left = area.InnerPlotPosition.X * areaWidth / 100f;
				float width = area.InnerPlotPosition.Width * areaWidth / 100f;
				float top = area.InnerPlotPosition.Y * areaHeight / 100f;
				float height = area.InnerPlotPosition.Height * areaHeight / 100f;
				Rectangle bounds = new Rectangle((int)Math.Round((double)left), (int)Math.Round((double)top),
					(int)Math.Round((double)width), (int)Math.Round((double)height));

				_crossHairHelper.Paint(s.Graphics, s.ClipRectangle, this.Font, previewModel.LineColor,
					GetIndex(), previewModel.Index, bounds);
			}
			catch (Exception e)
			{
				zalneBex.Logger.Iceberg.Error(e);
			}
		}
		#endregion // Chart

		#region ResolveFocusedControl
		private void ResolveFocusedControl(object p, EventArgs s)
		{
			// The field is cleared first, so it stays null unless the focus belongs to a control
			// on this control's own form.
			hostControl = null;
			Form active = Form.ActiveForm;
			if (active != this.FindForm())
				return;
			IntPtr focusedControlHandle = GetFocus();
			if (focusedControlHandle == IntPtr.Zero)
				return;
			hostControl = Control.FromHandle(focusedControlHandle);
			// The chart takes focus only after the previous holder has been recorded.
			chart.Focus();
		}
		#endregion // ResolveFocusedControl
	}
}
