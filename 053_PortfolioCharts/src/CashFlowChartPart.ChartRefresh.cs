/*
 * Rebuilds the cash flow chart from a ChartState: clears old labels and points, refills each
 * series in key order, adds one axis label per sample period, stores bound, scale and offset
 * values as single points, then sets the axis number formats and resets the range slider. Errors
 * are logged, not rethrown, and the finally block resumes series updates, recalculates scales and
 * clears the pending-redraw flag on every path.
 */
using System;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using galdaLio.Portfolio;
using Nevron.GraphicsCore;

namespace PortfolioCharts
{
	internal sealed partial class CashFlowChartPart : IxroLio.UI.AbstractPartControl
	{
		private void RefreshChart(ChartState m)
		{
			// This check is outside the try, so the finally steps do not run here.
			if (m == null || IsDisposed || Disposing)
			{
				return;
			}

			try
			{
				var counter = 0;
				// Labels are added rather than replaced, so without these clears they would pile
				// up across refreshes.
				chart.ChartAreas[0].AxisX.CustomLabels.Clear();
				chart.ChartAreas[1].AxisX.CustomLabels.Clear();

				ClearSeriesPoints();

				// This writes to the passed state itself; the new format string is used for both
				// data points and period labels.
				if (chartModel.PortfolioData.GroupingPeriod == PortfolioGroupByPeriod.Week)
				{
					m.Label = TextDecoder.GetText(1020528881, 6, 4);
				}

				// This return is inside the try, so finally still resumes updates for the empty
				// chart.
				if (m.Samples.Count <= 0)
				{
					chart.Titles[1].Visible = true;
					rangeSlider.Minimum = 0d;
					rangeSlider.Maximum = 1d;
					rangeSlider.Range = new NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
					return;
				}

				chart.Titles[1].Visible = false;

				// Sorting by key adds points in date order.
				foreach (var kvp in m.Samples.OrderBy(_ => _.Key))
				{
					CreateDataPoint(primarySeries, kvp.Key, kvp.Value, m.Label, false);
				}

				foreach (var kvp in m.Averages.OrderBy(_ => _.Key))
				{
					CreateDataPoint(chartModel.AverageSeries, kvp.Key, kvp.Value, m.Label, false);
				}

				foreach (var kvp in m.Lows.OrderBy(_ => _.Key))
				{
					CreateDataPoint(chartModel.LowSeries, kvp.Key, kvp.Value, m.Label, false);
				}

				foreach (var kvp in m.Highs.OrderBy(_ => _.Key))
				{
					CreateDataPoint(chartModel.HighSeries, kvp.Key, kvp.Value, m.Label, false);
				}

				foreach (var kvp in m.Volumes.OrderBy(_ => _.Key))
				{
					CreateDataPoint(chartModel.VolumeSeries, kvp.Key, kvp.Value, m.Label, true);
				}

				foreach (var kvp in m.Closes.OrderBy(_ => _.Key))
				{
					CreateDataPoint(secondarySeries, kvp.Key, kvp.Value, m.Label, true);
				}

				counter = 0;
				// counter starts at 1 after the first increment, so the third sample gets a label
				// from 2.5 to 3.5, centred on position 3.
				foreach (var kvp in m.Samples.OrderBy(_ => _.Key))
				{
					counter++;
					var periodLabel = new CustomLabel();
					periodLabel.FromPosition = counter - 0.5;
					periodLabel.ToPosition = counter + 0.5;
					periodLabel.Text = kvp.Key.ToString(m.Label);
					periodLabel.ForeColor = firstLegendColor;
					chart.ChartAreas[0].AxisX.CustomLabels.Add(periodLabel);
				}

				// Each bound is stored as one point keyed at DateTime.MinValue.
				CreateDataPoint(chartModel.MinXSeries, DateTime.MinValue, m.MinX, string.Empty, false);
				CreateDataPoint(chartModel.MinYSeries, DateTime.MinValue, m.MinY, string.Empty, false);
				CreateDataPoint(chartModel.MaxXSeries, DateTime.MinValue, m.MaxX, string.Empty, false);
				CreateDataPoint(chartModel.MaxYSeries, DateTime.MinValue, m.MaxY, string.Empty, false);
				CreateDataPoint(chartModel.ScaleSeries, DateTime.MinValue, m.Scale, string.Empty, true);
				CreateDataPoint(chartModel.OffsetSeries, DateTime.MinValue, m.Offset, string.Empty, true);

				var totalLabel = new CustomLabel();
				totalLabel.FromPosition = 0.5;
				totalLabel.ToPosition = 1.5;
				totalLabel.Text = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetText(null, 1713409628, 4, 6);
				totalLabel.ForeColor = firstLegendColor;
				chart.ChartAreas[1].AxisX.CustomLabels.Add(totalLabel);

				// Empty collections are skipped because Max throws on an empty sequence.
				double max = 0d;
				if (m.Samples.Count > 0)
				{
					max = m.Samples.Values.Max();
				}

				if (m.Highs.Count > 0)
				{
					max = Math.Max(max, m.Highs.Values.Max());
				}

				if (m.Closes.Count > 0)
				{
					max = Math.Max(max, m.Closes.Values.Max());
				}

				// A zero or negative maximum becomes 1 before it sets the format.
				if (max < double.Epsilon)
				{
					max = 1d;
				}

				chart.ChartAreas[0].AxisY.LabelStyle.Format = max.ScaleString(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetText(null, 1713409557, 5, 6));

				max = Math.Max(Math.Max(m.MinX, m.MaxY), m.Offset);
				chart.ChartAreas[1].AxisY2.LabelStyle.Format = max.ScaleString(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetText(null, 1713409559, 6, 4));

				rangeSlider.Minimum = 0d;
				// With 5 points the slider spans 0 to 6, which covers labels from 0.5 to 5.5.
				rangeSlider.Maximum = primarySeries.Points.Count + 1;
				rangeSlider.Range = new NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error(ex);
			}
			finally
			{
				ResumeSeriesUpdates();
				UpdateChartScales();
				redrawPending.Value = false;
			}
		}
	}
}
