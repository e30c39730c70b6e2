/*
 * Sets the exposure chart's axis ranges and label formats, and paints a value marker over the plot
 * area. ApplyAxisSettings uses whether series 1 and series 0 have points to choose between
 * auto-scaling, fixed fallback ranges and a padded price range; for the padded range it calls
 * GetPriceRange, which scans only the strike slider's span of series 0. PaintLastValueLabel is an
 * event handler with a PaintEventArgs signature. It turns the chart area's percentage layout into
 * a pixel rectangle and hands it, with the threshold line's value, to lastValueMarker.
 */
using zalneBex;
using IxroLio.GammaExposure.Classes;
using IxroLio.GammaExposure.Resources;
using IxroLio.UI;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace GammaExposureCharts
{
	internal sealed partial class GammaExposurePanel : AbstractPartControl
	{
		/// <summary>
		/// Each step reads chart.ChartAreas[0] and Series[0] and Series[1], so the chart must
		/// already have these before this runs.
		/// </summary>
		private void ApplyAxisSettings()
		{
			Chart chart = data.ExposureChart;
			// With series 1 points the axes are auto-scaled and then checked; the fixed spans of
			// -1 and 1 are used when a bound read back fails that check, or when the series is
			// empty.
			if (chart.Series[1].Points.Count > 0)
			{
				GammaExposureData.ApplyAutoYScale<Chart>(chart, -1, false, AxisType.Primary, true, 0d, true, 471, 437);
				if (CtlTradingClassExpiry.IsInvalidPrice(IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadAxisBounds<Axis>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetChartAxis<ChartArea>(chart.ChartAreas[0], 'ɡ', 635), 'Č', 'İ'), 937, 'ϓ')
					|| CtlTradingClassExpiry.IsInvalidPrice(IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadAxisBounds<Axis>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetChartAxis<ChartArea>(chart.ChartAreas[0], 'ƿ', 421), 'ɬ', 'ɑ'), 157, 'ç'))
				{
					GammaExposureCalculator.SetAxisRange<Axis>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetChartAxis<ChartArea>(chart.ChartAreas[0], 'ɇ', 605), -1d, 238, 'ë');
					GammaExposureCalculator.SetAxisRange<Axis>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetChartAxis<ChartArea>(chart.ChartAreas[0], '͉', 851), 1d, 970, 'ό');
				}
			}
			else
			{
				GammaExposureCalculator.SetAxisRange<Axis>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetChartAxis<ChartArea>(chart.ChartAreas[0], 'ɓ', 585), -1d, 962, 'χ');
				GammaExposureCalculator.SetAxisRange<Axis>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetChartAxis<ChartArea>(chart.ChartAreas[0], 'ȟ', 517), 1d, 932, '\u03A2');
			}
			// Series 0 sets the secondary Y axis, which ApplyAxisSettings sets to the price range
			// of the points between the slider's bounds.
			if (chart.Series[0].Points.Count > 0)
			{
				double minVisible;
				double maxVisible;
				GetPriceRange(out minVisible, out maxVisible);
				// If no point was found, GetPriceRange leaves min at positive infinity and max at
				// negative infinity, so minVisible >= maxVisible is true and this fallback is
				// taken; a single flat price (min equal to max) also lands here, since its span
				// would be zero.
				if (CtlTradingClassExpiry.IsInvalidPrice(minVisible, 919, 'ϫ')
					|| CtlTradingClassExpiry.IsInvalidPrice(maxVisible, 224, '\u009C')
					|| CtlTradingClassExpiry.IsInvalidPrice(minVisible, 822, '͌')
					|| CtlTradingClassExpiry.IsInvalidPrice(maxVisible, 211, '©')
					|| minVisible >= maxVisible)
				{
					GammaExposureCalculator.SetAxisRange<Axis>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetChartAxis<ChartArea>(chart.ChartAreas[0], '!', 58), 0d, 741, 'ˠ');
					// The maximum of 1 here matches the 0 to 1 span that the empty-series branch
					// below sets.
					chart.ChartAreas[0].AxisY2.Maximum = 1d;
				}
				else
				{
					// Pads each side by 5% of the span: min 100 and max 120 give a range of 20 and
					// limits of 99 and 121.
					double range = maxVisible - minVisible;
					double minimum = minVisible - range * 0.05;
					double maximum = maxVisible + range * 0.05;
					chart.ChartAreas[0].AxisY2.Minimum = minimum;
					chart.ChartAreas[0].AxisY2.Maximum = maximum;
				}
			}
			else
			{
				chart.ChartAreas[0].AxisY2.Minimum = 0d;
				chart.ChartAreas[0].AxisY2.Maximum = 1d;
			}
			// The count falls back to 2 when the strategy, its underlying or the digit count is
			// null; 3 digits append "###" to the decoded prefix, and 0 or fewer use the other
			// decoded format.
			int digits = ((galdaLio.Security)strategy?.UserDefinedMainUnderlying)?.PriceDecimalDigits ?? 2;
			chart.ChartAreas[0].AxisY2.LabelStyle.Format = (digits > 0)
				? (CtlStrikes.DecodeString(1028761971, null, 5) + new string('#', digits))
				: CtlStrikes.DecodeString(1028761974, null, 4);
		}

		/// <summary>
		/// Returns the lowest and highest close among series 0 points from the slider's begin index
		/// to its end index, both included.
		/// </summary>
		private void GetPriceRange(out double minVisible, out double maxVisible)
		{
			// Starting at the infinities lets the first accepted value set both bounds, and leaves
			// them inverted when no point qualifies.
			minVisible = double.PositiveInfinity;
			maxVisible = double.NegativeInfinity;
			int first = (int)CtlTradingClassExpiry.ApplyMathOperation(GetSliderRange<Nevron.UI.WinForm.Controls.NRangeSlider>(data.StrikeSlider, '\u001F', 124).Begin, 380, 325);
			int last = (int)CtlTradingClassExpiry.ApplyMathOperation(GetSliderRange<Nevron.UI.WinForm.Controls.NRangeSlider>(data.StrikeSlider, 'ʵ', 726).End, 684, 661);
			for (int index = first; index <= last; index++)
			{
				// Slider indices outside the series are skipped, so a slider span wider than the
				// data is tolerated rather than throwing.
				if (index < 0 || index >= data.ExposureChart.Series[0].Points.Count)
				{
					continue;
				}
				object point = data.ExposureChart.Series[0].Points[index];
				if (!(point is DataPoint))
				{
					continue;
				}
				if (GammaExposureCalculator.IsPointEmpty<DataPoint>((DataPoint)point, 'Ò', 135))
				{
					continue;
				}
				if (SyntheticGexEstimator.GetYValues<DataPoint>(point as DataPoint, 115, '_') == null)
				{
					continue;
				}
				// The price is the close: `YValues[3]` in modes 0 and 1, which add high, low, open
				// and close, and `YValues[0]` in the other modes, which add only the close. Points
				// without that Y value are skipped.
				int closeIndex = (displayMode == 0 || displayMode == (PanelState)1) ? 3 : 0;
				if ((point as DataPoint).YValues.Length <= closeIndex)
				{
					continue;
				}
				double value = (point as DataPoint).YValues[closeIndex];
				minVisible = Math.Min(minVisible, value);
				maxVisible = Math.Max(maxVisible, value);
			}
		}

		/// <summary>
		/// Any exception is caught and logged, so a failure while drawing the marker leaves the
		/// rest of the paint to go on.
		/// </summary>
		private void PaintLastValueLabel(object sender, PaintEventArgs e)
		{
			try
			{
				// With no threshold line the value is NaN; the bound checks below are written as
				// negated comparisons, so NaN makes them true and returns without drawing.
				StripLine thresholdLine = data.ThresholdLine;
				double lineValue = (thresholdLine == null) ? double.NaN : CtlTradingClassExpiry.GetStripLineOffset<StripLine>(thresholdLine, 416, 482);
				Chart chart = data.ExposureChart;
				if (CtlTradingClassExpiry.IsInvalidPrice(lineValue, 268, 'Ű') || CtlTradingClassExpiry.IsInvalidPrice(lineValue, 779, 'ͱ'))
				{
					return;
				}
				// The marker is drawn only when the value lies within the two bounds read from the
				// axis; a value off either end returns without drawing.
				if (!(lineValue >= IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadAxisBounds<Axis>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetChartAxis<ChartArea>(chart.ChartAreas[0], 'A', 90), '̯', '̓'))
					|| !(lineValue <= IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadAxisBounds<Axis>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetChartAxis<ChartArea>(chart.ChartAreas[0], '\u001B', 0), 'ˊ', '˷')))
				{
					return;
				}

				// Chart area positions are percentages of the chart's client size: a value of 10
				// on an 800-pixel width gives 80 pixels.
				float position = GammaExposureData.GetElementPositionValue<ElementPosition>(chart.ChartAreas[0].Position, '6', 73);
				Size size = IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadControlClientSize<Control>(chart, 530, 600);
				float areaLeft = position * GetSizeDimension(ref size, 72, '"') / 100f;

				position = GammaExposureData.GetElementPositionValue<ElementPosition>(chart.ChartAreas[0].Position, 'χ', 953);
				size = IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadControlClientSize<Control>(chart, 528, 602);
				float areaWidth = position * GetSizeDimension(ref size, 292, 'Ŏ') / 100f;

				position = GammaExposureData.GetElementPositionValue<ElementPosition>(chart.ChartAreas[0].Position, 'Į', 430);
				size = IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadControlClientSize<Control>(chart, 117, 63);
				float areaTop = position * GetSizeDimension(ref size, 412, 'Ƿ') / 100f;

				position = GammaExposureData.GetElementPositionValue<ElementPosition>(chart.ChartAreas[0].Position, 'ʄ', 517);
				size = IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadControlClientSize<Control>(chart, 304, 378);
				float areaHeight = position * GetSizeDimension(ref size, 262, 'ŭ') / 100f;

				// Inner plot position values are percentages of the chart area, so they scale by
				// the area's pixel size and are offset by its left and top.
				float plotLeft = areaLeft + GammaExposureData.GetElementPositionValue<ElementPosition>(CtlTradingClassExpiry.GetInnerPlotPosition<ChartArea>(chart.ChartAreas[0], 'δ', 'Ϭ'), '̯', 848) * areaWidth / 100f;
				float plotWidth = GammaExposureData.GetElementPositionValue<ElementPosition>(CtlTradingClassExpiry.GetInnerPlotPosition<ChartArea>(chart.ChartAreas[0], ';', '̦'), 'ɉ', 567) * areaWidth / 100f;
				float plotTop = areaTop + GammaExposureData.GetElementPositionValue<ElementPosition>(CtlTradingClassExpiry.GetInnerPlotPosition<ChartArea>(chart.ChartAreas[0], 'Ȃ', 'ɚ'), 'ʁ', 513) * areaHeight / 100f;
				float plotHeight = chart.ChartAreas[0].InnerPlotPosition.Height * areaHeight / 100f;

				// Each edge is rounded to whole pixels for the Rectangle.
				Rectangle rectangle = new Rectangle((int)Math.Round((double)plotLeft), (int)Math.Round((double)plotTop), (int)Math.Round((double)plotWidth), (int)Math.Round((double)plotHeight));
				if (lastValueMarker != null)
				{
					// The label format is rebuilt on every paint from the same digit count rule as
					// the axis labels, with a default of 2.
					int digits = strategy?.UserDefinedMainUnderlying?.PriceDecimalDigits ?? 2;
					lastValueMarker.LabelFormat = (digits > 0)
						? string.Concat(CtlStrikes.DecodeString(1028761970, null, 4), new string('#', digits))
						: CtlStrikes.DecodeString(1028761973, null, 7);
					// The marker colour is the threshold line's border colour, or the panel
					// background colour when data.ThresholdLine is null at this point.
					lastValueMarker.Paint(e.Graphics, this.Font, rectangle, 0, AxisType.Secondary, lineValue, data.ThresholdLine?.BorderColor ?? data.BackgroundColor);
				}
			}
			catch (Exception exception)
			{
				Logger.Iceberg.Error(exception);
			}
		}
	}
}
