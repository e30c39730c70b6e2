/*
 * Builds and maintains the cash-flow chart's series points and handles its mouse, wheel and focus
 * events. BuildDataPoint appends one labelled point whose label colour follows the value's sign.
 * ClearAllSeries suspends updates and empties every series, and ResumeAllSeries must follow once
 * refilling is done so the chart redraws. The wheel handler narrows or widens the range slider,
 * and a left click on a legend entry toggles a series together with its partner from seriesMap
 * before the axes are rescaled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using IxroLio.UI;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;

namespace PortfolioCharts
{
	internal sealed partial class CashFlowChartControl : AbstractPartControl
	{
		/// <summary>
		/// Returns null when the series is missing or the returned index does not point at a stored
		/// point. Otherwise it returns the new point with its text set and its raw value kept in
		/// Tag.
		/// </summary>
		private DataPoint BuildDataPoint(Series series, DateTime date, double value, string dateFormat, bool absolute)
		{
			if (series == null)
			{
				return null;
			}
			int index;
			// In absolute mode the Y value is passed through ApplyMathFunction before it is
			// stored. The original value is still used for the text, Tag, label and colour below.
			if (absolute)
			{
				index = PortfolioChartControl.AddDataPointY<DataPointCollection>(PortfolioWorkspaceControl.GetDataPoints<Series>(series, 294, 306), PortfolioPanel.ApplyMathFunction(value, '/', 72), 'ʧ', 663);
			}
			else
			{
				index = PortfolioChartControl.AddDataPointY<DataPointCollection>(PortfolioWorkspaceControl.GetDataPoints<Series>(series, 822, 802), value, '̉', 825);
			}
			if (index < 0)
			{
				return null;
			}
			if (index >= PortfolioWorkspaceControl.GetDataPoints<Series>(series, 564, 544).Count)
			{
				return null;
			}
			DataPoint point = PortfolioWorkspaceControl.GetDataPoints<Series>(series, 848, 836)[index];
			if (point == null)
			{
				return null;
			}
			// Without a date format the text holds only the formatted value. With one, the
			// formatted date is combined with the value through a cached template.
			if (CorrelationSettingsControl.IsNullOrEmptyString<string>(dateFormat, 286, 'ň'))
			{
				PortfolioPanel.SetDataPointText<DataPointCustomProperties, string>(point, CsvImport.FormatValue<string>(value, string.Empty, 27, 26), 'ˮ', 682);
			}
			else
			{
				PortfolioPanel.SetDataPointText<DataPointCustomProperties, string>(point, GallalorImport.FormatText<object, object, string>(ctlViewHistoryMesh.ResolveCachedText(7, 1365469630, typeof(OptionLegModel)), PortfolioWorkspaceControl.FormatDate<string>(ref date, dateFormat, '˚', 740), CsvImport.FormatValue<string>(value, string.Empty, 359, 358), 0, 'w'), 'ˍ', 649);
			}
			point.IsValueShownAsLabel = false;
			point.Tag = value;
			// A zero value keeps no label or colour and returns early.
			if (Math.Abs(value) < double.Epsilon)
			{
				return point;
			}
			// A positive value uses UpColor and a negative one uses DownColor. In absolute mode
			// the point's border takes that colour as well.
			Color color = Math.Sign(value) > 0 ? chartData.UpColor : chartData.DownColor;
			point.Label = value.ToScaledString(1);
			point.LabelForeColor = color;
			if (absolute)
			{
				point.BorderColor = color;
			}
			return point;
		}

		/// <summary>
		/// Each collection stays suspended after it is cleared, so ResumeAllSeries must be called
		/// later or the chart will not repaint.
		/// </summary>
		private void ClearAllSeries()
		{
			using (IEnumerator<Series> enumerator = CashFlowSettingsPanel.GetChartSeries<Chart>(chart, 'ɾ', 568).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Series current = enumerator.Current;
					PortfolioWorkspaceControl.GetDataPoints<Series>(current, 798, 778).SuspendUpdates();
					PortfolioWorkspaceControl.GetDataPoints<Series>(current, 47, 59).Clear();
				}
			}
		}

		private void ResumeAllSeries()
		{
			IEnumerator<Series> enumerator = CashFlowSettingsPanel.GetChartSeries<Chart>(chart, 'Ɂ', 519).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					PortfolioWorkspaceControl.GetDataPoints<Series>(enumerator.Current, 386, 406).ResumeUpdates();
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
		}

		/// <summary>
		/// ChartHost is reset first, so it stays null unless this control's parent form is the
		/// active form and a focused window handle is found. The chart then takes focus.
		/// </summary>
		private void HandleFocusChanged(object sender, EventArgs e)
		{
			chartData.ChartHost = null;
			Form activeForm = ctlCashFlowByExpiryHistogram.GetActiveForm(767, 'ʈ');
			ContainerControl parent = BloombergRateEntry.GetParentForm<Control>(this, '˝', '˿');
			if (activeForm != parent as Form)
			{
				return;
			}
			IntPtr handle = GetFocus();
			if (FormRenameStrategy.HandlesDiffer(handle, IntPtr.Zero, 928, 1004))
			{
				chartData.ChartHost = PortfolioPanel3.ControlFromHandle(handle, 617, 555);
			}
			chart.Focus();
		}

		/// <summary>
		/// Does nothing until HandleFocusChanged has recorded a host.
		/// </summary>
		private void RefreshFocusedControl(object sender, EventArgs e)
		{
			if (chartData.ChartHost != null)
			{
				PortfolioForm.IsFocused<Control>(chartData.ChartHost, 964, '\u0380');
			}
		}

		private void OnRangeSliderMouseMove(object sender, MouseEventArgs e)
		{
			int begin = (int)BloombergRateEntry.GetMinimumValue<NRangeSlider>(rangeSlider, '̞', 873);
			int end = (int)ctlGreeksHistogram.GetSliderMaximum<NRangeSlider>(rangeSlider, 85, 45);
			// Returns when the slider's full span is one unit or less, because there is no room to
			// zoom.
			if (end - begin <= 1)
			{
				return;
			}
			// One wheel notch reports 120, so a delta of 240 gives a step of 2, and scrolling the
			// other way gives a negative step that widens the range.
			int step = IxroLio.Portfolio.Resources.Import.GetWheelDelta<MouseEventArgs>(e, 'ș', 539) / 120;
			begin = (int)HedgeHistoryPanel.GetSliderRange<NRangeSlider>(rangeSlider, 250, '\u008B').Begin;
			end = (int)HedgeHistoryPanel.GetSliderRange<NRangeSlider>(rangeSlider, 437, 'Ǆ').End;
			// When the range end sits at the slider maximum, only the begin moves, by twice the
			// step. Otherwise both ends move inward, so begin 10 and end 50 with step 1 become 11
			// and 49.
			if (PortfolioPanel.ApplyMathFunction(end - ctlGreeksHistogram.GetSliderMaximum<NRangeSlider>(rangeSlider, 342, 302), '̧', 832) < double.Epsilon)
			{
				begin += 2 * step;
			}
			else
			{
				begin += step;
				end -= step;
			}
			if (end > ctlGreeksHistogram.GetSliderMaximum<NRangeSlider>(rangeSlider, 1022, 902))
			{
				end = (int)ctlGreeksHistogram.GetSliderMaximum<NRangeSlider>(rangeSlider, 276, 364);
			}
			if (begin < rangeSlider.Minimum)
			{
				begin = (int)rangeSlider.Minimum;
			}
			// The new range is applied only if it is still non-empty after clamping.
			if (begin < end)
			{
				rangeSlider.Range = new NRange1DD(begin, end);
			}
		}

		private void OnChartMouseDown(object sender, MouseEventArgs e)
		{
			if (SecurityAdjuster.GetPressedButton<MouseEventArgs>(e, 567, 609) != MouseButtons.Left)
			{
				return;
			}
			HitTestResult hit = PayoffChartForm.HitTestChart<Chart>(chart, BloombergRateEntry.GetMouseX<MouseEventArgs>(e, 388, 467), StrategyGridForm.GetMouseY<MouseEventArgs>(e, 728, 727), 666, 754);
			if (hit == null)
			{
				return;
			}
			if (CashFlowSettingsPanel.GetHitTestElementType<HitTestResult>(hit, 944, 'ύ') != ChartElementType.LegendItem)
			{
				return;
			}
			LegendItem item = CurrencyRateControl.GetHitTestObject<HitTestResult>(hit, 'ͦ', '͡') as LegendItem;
			if (item == null)
			{
				return;
			}
			// The clicked legend entry is matched to its series by name.
			Series series = CashFlowSettingsPanel.GetChartSeries<Chart>(chart, '³', 245)[GreeksSettingsControl.GetSeriesName<LegendItem>(item, 424, 412)];
			series.Enabled = !series.Enabled;
			Series linked;
			// A linked series in seriesMap is given the same Enabled state. Rescaling then fits
			// the axes to the series that are still visible.
			if (!seriesMap.TryGetValue(series, out linked))
			{
				linked = null;
			}
			if (linked != null)
			{
				linked.Enabled = series.Enabled;
			}
			RefreshAxisScales();
		}
	}
}
