/*
 * Plots monetary values on chart series and keeps the visible X window in step with a range
 * slider. SetPointValue appends one point per value and gives it a sign-based label color, a
 * tooltip and a short label. HandleRangeChanged copies the slider's range onto the first chart
 * area's X axis, then always rescales Y. HandleMouseWheel moves the slider's range edges by wheel
 * notches. HandleCustomizeLegend rebuilds the legend with one item per series that passes a
 * visibility check.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
	internal sealed partial class ChartPartControl : AbstractPartControl
	{
		private void SetPointValue(Series series, double value, string caption)
		{
			// A null series is ignored, so callers may pass series that have not been created yet.
			if (series == null)
			{
				return;
			}
			int index = PortfolioChartControl3.AddPoint<DataPointCollection>(GetSeriesPoints<Series>(series, 497, 443), value, 314, 350);
			// The point is looked up again by the index the add call returned, so the settings
			// below apply to the new point.
			DataPoint point = GetSeriesPoints<Series>(series, 434, 504)[index];
			PortfolioSettingsControl3.SetShowValueAsLabel<DataPointCustomProperties>(point, false, 791, 789);
			SetElementTag<ChartElement, object>(point, value, '̲', '\u0379');
			// Points whose rounded value falls below double.Epsilon are marked empty and return
			// here, so they get no label color, tooltip or label.
			if (PortfolioAnalysisControl2.ApplyRounding(value, 97, 'n') < double.Epsilon)
			{
				PortfolioChartControl2.SetPointIsEmpty<DataPoint>(point, true, 273, 369);
				return;
			}
			if (value < 0.0)
			{
				RenameDialog.SetLabelForeColor<DataPointCustomProperties>(point, chartHost.NegativeColor, 427, 'ǜ');
			}
			else
			{
				RenameDialog.SetLabelForeColor<DataPointCustomProperties>(point, gridLineColor, 666, '˭');
			}
			if (!string.IsNullOrEmpty(caption))
			{
				point.ToolTip = string.Format(LabelStyleSetter.GetString(424911864, 9L, 3), caption, value.ToCurrencyString(string.Empty));
			}
			else
			{
				point.ToolTip = value.ToCurrencyString(string.Empty);
			}
			// The label shows a scaled short form, while the tooltip above carries the full
			// currency text.
			point.Label = value.ToScaledString(1);
		}

		private void HandleRangeChanged(object sender, RangeSliderEventArgs e)
		{
			try
			{
				// Both slider edges are rounded to whole point positions before being used as axis
				// bounds.
				int begin = (int)GridAccessor.RoundValue(PayoffColorPanel.GetRange<NRangeSlider>(rangeSlider, '͌', '̬').Begin, '́', 822);
				int end = (int)GridAccessor.RoundValue(PayoffColorPanel.GetRange<NRangeSlider>(rangeSlider, 'Ƣ', 'ǂ').End, 'Ŭ', 283);
				if (begin < 0)
				{
					begin = 0;
				}
				// End is capped at the point count plus one. With 10 points and a slider end of
				// 15, end becomes 11.
				if (end > GetSeriesPoints<Series>(primarySeries, 152, 210).Count + 1)
				{
					end = GetSeriesPoints<Series>(primarySeries, 666, 720).Count + 1;
				}
				if (end > begin)
				{
					chartHost.Chart.ChartAreas[0].AxisX.Minimum = begin;
					chartHost.Chart.ChartAreas[0].AxisX.Maximum = end;
				}
				else
				{
					// Setting NaN returns both axis bounds to automatic scaling when the range is
					// empty or inverted.
					QuickAlertsPanel.GetChartAreas<Chart>(chartHost.Chart, 205, 'è')[0].AxisX.Minimum = double.NaN;
					QuickAlertsPanel.GetChartAreas<Chart>(chartHost.Chart, 591, 'ɪ')[0].AxisX.Maximum = double.NaN;
				}
			}
			finally
			{
				// Runs in finally, so the Y scale is recomputed even if reading the slider or
				// setting the axis throws.
				UpdateYAxisScale();
			}
		}

		private void HandleMouseWheel(object sender, MouseEventArgs e)
		{
			// These first reads only check the slider's full span. A span of one or less leaves
			// nothing to scroll.
			int begin = (int)rangeSlider.Minimum;
			int end = (int)PortfolioSettingsControl4.GetSliderMaximum<NRangeSlider>(rangeSlider, 151, 'ø');
			if (end - begin <= 1)
			{
				return;
			}
			// One standard wheel notch is 120, so step is +1 or -1 per notch.
			int step = e.Delta / 120;
			begin = (int)PayoffColorPanel.GetRange<NRangeSlider>(rangeSlider, '˂', 'ʢ').Begin;
			end = (int)PayoffColorPanel.GetRange<NRangeSlider>(rangeSlider, 'ȼ', 'ɜ').End;
			// When the range end already sits at the slider maximum, only begin moves, by two
			// steps. Otherwise both edges move inward by one step each. With range 10..50 and
			// maximum 100, one notch gives 11..49. With range 10..100, it gives 12..100.
			if (PortfolioAnalysisControl2.ApplyRounding(end - PortfolioSettingsControl4.GetSliderMaximum<NRangeSlider>(rangeSlider, 270, 'š'), 848, '͟') < double.Epsilon)
			{
				begin += 2 * step;
			}
			else
			{
				begin += step;
				end -= step;
			}
			if (end > PortfolioSettingsControl4.GetSliderMaximum<NRangeSlider>(rangeSlider, 619, 'Ȅ'))
			{
				end = (int)PortfolioSettingsControl4.GetSliderMaximum<NRangeSlider>(rangeSlider, 962, 'έ');
			}
			if (begin < rangeSlider.Minimum)
			{
				begin = (int)rangeSlider.Minimum;
			}
			// The new range is applied only if it is still non-empty. Otherwise the wheel event
			// leaves the slider unchanged.
			if (begin < end)
			{
				rangeSlider.Range = new NRange1DD(begin, end);
			}
		}

		private void HandleCustomizeLegend(object sender, CustomizeLegendEventArgs e)
		{
			try
			{
				// Default items are discarded, so only series accepted below appear in the legend.
				e.LegendItems.Clear();
				foreach (Series series in chartHost.Chart.Series)
				{
					if (!PortfolioTabView2.IsLegendVisible<DataPointCustomProperties>(series, 'Η', 1007))
					{
						continue;
					}
					string text = ctlStrategiesQuickAlerts.GetLegendText<DataPointCustomProperties>(series, 871, 829);
					// A blank legend text falls back to the series name.
					if (BloombergStrategyImporter2.IsBlankText<string>(text, 814, '̬'))
					{
						text = PortfolioMarginsSettingsControl.GetElementName<ChartNamedElement>(series, 761, 'ʛ');
					}
					LegendItem item = new LegendItem();
					ctlCashFlowByExpiryHistogram.SetLegendColor<LegendItem>(item, ctlStrategiesGrid.GetSeriesColor<DataPointCustomProperties>(series, 103, 46), 'Ȍ', 'ɴ');
					ctlStrategiesGrid.SetLegendBorderColor<LegendItem>(item, CtlAnalysis.GetSeriesBorderColor<DataPointCustomProperties>(series, 737, 653), '̗', 829);
					ChartLegendHelpers.SetMarkerColor<LegendItem>(item, HistoryChartForm.GetPointColor<DataPointCustomProperties>(series, 'ü', 215), 356, 'Ž');
					BloombergRatesRow.SetImageStyle<LegendItem>(item, LegendImageStyle.Rectangle, 645, 'ʗ');
					BloombergStrategyImporter2.SetSeriesName<string, LegendItem>(item, PortfolioMarginsSettingsControl.GetElementName<ChartNamedElement>(series, 299, 'ŉ'), 'Ĺ', 'ā');
					item.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);
					LegendCell cell = new LegendCell();
					cell.Alignment = ContentAlignment.MiddleLeft;
					cell.CellType = LegendCellType.Text;
					// Enabled and disabled series get different text colors, so a disabled series
					// still shows in the legend but stands apart.
					if (series.Enabled)
					{
						cell.ForeColor = borderColor;
					}
					else
					{
						cell.ForeColor = baseColor;
					}
					cell.Text = text;
					item.Cells.Add(cell);
					e.LegendItems.Add(item);
				}
			}
			catch
			{
			}
		}
	}
}
