/*
 * Mouse wheel turns narrow or widen the range slider's selection, and slider changes copy that
 * selection onto the first chart area's X axis, clamped to the longest series.
 */
namespace PortfolioCharts
{
	using System;
	using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;

	using Nevron.UI.WinForm.Controls;

	using IxroLio.UI;

	internal sealed partial class PortfolioChartControl5 : AbstractPartControl
	{
		private void ApplySliderRange(object m, MouseEventArgs n)
		{
			int begin;
			int end;

			begin = (int)rangeSlider.Minimum;
			end = (int)rangeSlider.Maximum;

			if (end - begin <= 1)
			{
				return;
			}

			// A wheel notch reports 120, so Delta 240 gives step 2; negative steps widen the
			// selection.
			int step = n.Delta / 120;
			begin = (int)rangeSlider.Range.Begin;
			end = (int)rangeSlider.Range.End;

			// When this rounded gap to Maximum is below double.Epsilon, End stays pinned and only
			// Begin moves, by twice the step.
			if (PortfolioAnalysisControl2.ApplyRounding(end - rangeSlider.Maximum, 240, 'ÿ') < double.Epsilon)
			{
				begin += 2 * step;
			}
			else
			{
				begin += step;
				end -= step;

				if (end > rangeSlider.Maximum)
				{
					end = (int)rangeSlider.Maximum;
				}
			}

			if (begin < rangeSlider.Minimum)
			{
				begin = (int)rangeSlider.Minimum;
			}

			// A step that pushes Begin to or past End is dropped.
			if (begin >= end)
			{
				return;
			}

			rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(begin, end);
		}

		private void UpdateChartAxisFromSlider(object m, RangeSliderEventArgs n)
		{
			int begin;
			int end;
			int maximum = 0;

			begin = (int)GridAccessor.RoundValue(rangeSlider.Range.Begin, '\u0084', 243);
			end = (int)GridAccessor.RoundValue(rangeSlider.Range.End, 'ͩ', 798);

			if (begin < 0)
			{
				begin = 0;
			}

			// The longest series bounds the window; null series are skipped.
			foreach (Series item in chart.Series)
			{
				if (item == null)
				{
					continue;
				}

				maximum = Math.Max(maximum, item.Points.Count);
			}

			if (end > maximum)
			{
				end = maximum;
			}

			// An empty window resets both bounds to NaN, restoring automatic axis scaling.
			if (end <= begin)
			{
				chart.ChartAreas[0].AxisX.Minimum = double.NaN;
				chart.ChartAreas[0].AxisX.Maximum = double.NaN;
				return;
			}

			chart.ChartAreas[0].AxisX.Minimum = begin;
			chart.ChartAreas[0].AxisX.Maximum = end;
		}
	}
}
