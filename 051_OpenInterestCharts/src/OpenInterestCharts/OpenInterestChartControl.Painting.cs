/*
 * Paints overlays on an open-interest chart and keeps its axes in step with a range slider.
 * PaintSeriesMarkers maps a synced cursor point to the nearest X value of the first series. It
 * shows that point, and the point at the same index in the second series, in two labels, and moves
 * the center line there. PaintValueMarker draws price markers in pixel space over the inner plot
 * area. RefreshChartScales clears chartView.ShowGrid while it resets the slider, and
 * OnRangeSliderChanged returns early while that flag is false; StopRefreshTimer halts the timer
 * and runs ConfigureChart on the UI thread.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using beeUI;
using IxroLio.UI;
using IxroLio.OpenInterest.Resources;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace OpenInterestCharts
{
	internal sealed partial class OpenInterestChartControl : AbstractPartControl
	{
		private void PaintSeriesMarkers(object e, ChartPaintEventArgs m)
		{
			try
			{
				if (isDragging)
				{
					if (chartView.CenterLine != null)
					{
						// While dragging, the center line is parked at an offset outside any
						// finite axis range and no labels are updated.
						chartView.CenterLine.IntervalOffset = double.NegativeInfinity;
					}
					return;
				}
				Chart chart = chartView.ChartView;
				Series openInterestSeries = chart.Series[0];
				Series secondSeries = chart.Series[1];
				Point location = chartView.SyncPoint.Set(DefaultLocation);
				if (openInterestSeries == null || secondSeries == null)
				{
					return;
				}
				// A location whose X still equals DefaultLocation.X counts as no cursor position,
				// so the labels keep their text.
				if (location.X == DefaultLocation.X)
				{
					return;
				}
				double xValue = chart.ChartAreas[0].AxisX.PixelPositionToValue(location.X);
				// An index outside the first series, such as from an empty point list, resets the
				// labels instead of indexing.
				calneVo.Extensions.FindNearest(openInterestSeries.Points.Select((DataPoint x) => x.XValue).ToList(), xValue, out int nearestIndex);
				if (nearestIndex < 0 || nearestIndex >= openInterestSeries.Points.Count)
				{
					ResetLabels();
					return;
				}
				DataPoint nearestPoint = openInterestSeries.Points[nearestIndex];
				// The same index is used for both series, so their points are paired by position,
				// not by X value.
				DataPoint secondPoint = secondSeries.Points[nearestIndex];
				SetLabelText(nearestPoint, chartView.NoteLabel);
				SetLabelText(secondPoint, infoLabel);
				if (isCursorEnabled && chartView.CenterLine != null)
				{
					chartView.CenterLine.IntervalOffset = nearestPoint.XValue;
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed so a failure here does not escape the paint
				// handler.
				Logger.Iceberg.Error(ex);
			}
		}

		private void PaintValueMarker(object e, PaintEventArgs m)
		{
			try
			{
				if (base.DesignMode || isDragging)
				{
					return;
				}
				if (strategy?.UserDefinedMainUnderlying == null)
				{
					return;
				}
				Chart chart = chartView.ChartView;
				Size size = chart.Size;
				// Chart-area positions are percentages of the chart size and inner-plot positions
				// are percentages of the area, hence each division by 100. For example, an area
				// 80% of a 500 px chart is 400 px wide, and an inner plot starting at 10% of it
				// begins at 40 px.
				float areaWidth = CtlTradingClassExpiry.GetElementDimension(CtlTradingClassExpiry.GetChartAreaPosition(chart.ChartAreas[0], 46, 64), 918, 1009) * CtlViewOpenInterest.ControlHelpers.GetSizeComponent(ref size, 362, 'Ŝ') / 100f;
				// size is passed by ref, so it is reloaded from chart.Size before each call.
				size = chart.Size;
				float markerOffset = CtlTradingClassExpiry.GetElementDimension(CtlTradingClassExpiry.GetChartAreaPosition(chart.ChartAreas[0], 339, 317), 205, 164) * CtlViewOpenInterest.ControlHelpers.GetSizeComponent(ref size, 931, 'Δ') / 100f;
				size = chart.Size;
				float areaHeight = CtlTradingClassExpiry.GetElementDimension(CtlTradingClassExpiry.GetChartAreaPosition(chart.ChartAreas[0], 426, 452), 179, 217) * CtlViewOpenInterest.ControlHelpers.GetSizeComponent(ref size, 666, 'ʭ') / 100f;
				float plotLeft = CtlTradingClassExpiry.GetElementDimension(CtlTradingClassExpiry.GetChartAreaPosition(chart.ChartAreas[0], 397, 482), 1002, 898) * areaWidth / 100f;
				float plotWidth = CtlTradingClassExpiry.GetElementDimension(CtlTradingClassExpiry.GetChartAreaPosition(chart.ChartAreas[0], 567, 600), 561, 598) * areaWidth / 100f;
				float plotTop = CtlTradingClassExpiry.GetElementDimension(CtlTradingClassExpiry.GetChartAreaPosition(chart.ChartAreas[0], 782, 865), 719, 678) * areaHeight / 100f;
				float plotHeight = chart.ChartAreas[0].InnerPlotPosition.Height * areaHeight / 100f;
				Rectangle plotRectangle = new Rectangle((int)Math.Round((double)plotLeft), (int)Math.Round((double)plotTop), (int)Math.Round((double)plotWidth), (int)Math.Round((double)plotHeight));
				double last = strategy.UserDefinedMainUnderlying.Last;
				if (priceMarker != null)
				{
					priceMarker.Paint(m.Graphics, Font, plotRectangle, last, (double)markerOffset);
				}
				DateTime preferredAnalysisDate = strategy.GetPreferredAnalysisDate();
				double netPrice = strategy.UserDefinedMainUnderlying.GetNetPrice(DateTime.Now, preferredAnalysisDate, last);
				// The net-price marker is drawn only when it differs from the last price by more
				// than one tick. With a last price of 100, MinTick 0.25 and a net price of 100.2,
				// it is skipped.
				if (Math.Abs(netPrice - last) > strategy.UserDefinedMainUnderlying.MinTick)
				{
					if (chartView.ValueMarker != null)
					{
						chartView.ValueMarker.Paint(m.Graphics, Font, plotRectangle, netPrice, (double)markerOffset);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		private void StopRefreshTimer(object e)
		{
			// The timer keeps running when either check is true.
			if (IxroLio.OpenInterest.Views.CtlViewOpenInterest.IsControlUsable(this, 986, 971) || IxroLio.OpenInterest.Views.CtlViewOpenInterest.IsControlUsable(this, 901, 919))
			{
				return;
			}
			System.Threading.Timer timer = refreshTimer;
			if (timer != null)
			{
				// Infinite due time and period stop the timer without disposing it.
				timer.Change(Timeout.Infinite, Timeout.Infinite);
			}
			// System.Threading.Timer callbacks run on a pool thread, so ConfigureChart is
			// marshalled to the UI thread and this call waits for it.
			base.Invoke(new MethodInvoker(ConfigureChart));
		}

		public void ResetStatus()
		{
			statusText = string.Empty;
		}

		public void RefreshChartScales()
		{
			chartView.ShowGrid = false;
			CtlViewOpenInterest.ControlHelpers.SetRange(chartView.Slider, new NRange1DD(CtlTradingClassExpiry.GetRangeSliderValue(chartView.Slider, 'ʡ', 681), CtlTradingClassExpiry.GetRangeSliderValue(chartView.Slider, 'Ų', 379)), '˒', 'ʌ');
			chartView.ShowGrid = true;
			Chart chart = chartView.ChartView;
			// NaN bounds return the X axis to automatic scaling before both Y axes are rescaled.
			chart.ChartAreas[0].AxisX.Minimum = double.NaN;
			chart.ChartAreas[0].AxisX.Maximum = double.NaN;
			chart.ResetAutoValues();
			UIExtensions.AutoRecalculateYScale(chart, -1, false, AxisType.Secondary, true, 0.0, true);
			UIExtensions.AutoRecalculateYScale(chart, -1, false, AxisType.Primary, true, 0.0, true);
			chart.Refresh();
		}

		private void OnRangeSliderChanged(object e, RangeSliderEventArgs m)
		{
			if (!chartView.ShowGrid)
			{
				return;
			}
			Chart chart = chartView.ChartView;
			// The X axis is bounded to the slider's selected range, then both Y axes are rescaled
			// to fit the visible window.
			chart.ChartAreas[0].AxisX.Minimum = CtlTradingClassExpiry.GetSliderRange(chartView.Slider, 456, 'ƅ').Begin;
			chart.ChartAreas[0].AxisX.Maximum = CtlTradingClassExpiry.GetSliderRange(chartView.Slider, 622, 'ȣ').End;
			chart.ResetAutoValues();
			UIExtensions.AutoRecalculateYScale(chart, -1, false, AxisType.Secondary, true, 0.0, true);
			UIExtensions.AutoRecalculateYScale(chart, -1, false, AxisType.Primary, true, 0.0, true);
		}
	}
}
