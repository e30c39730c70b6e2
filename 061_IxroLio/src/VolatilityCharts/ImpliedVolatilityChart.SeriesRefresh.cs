/*
 * Rebuilds every chart series from a list of volatility points, leaving a gap of empty days after
 * the last date, and then resets the range slider. RefreshChart clears and suspends all series
 * through ClearAllSeries, fills them through AddPointToSeries, and resumes drawing in its finally
 * block through ResumeSeriesUpdates. The isCompact flag chooses which strip lines, axis title and
 * extra series are filled. The isDirty flag decides whether the slider is reset and whether the
 * new list is stored in rows.
 */
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;

namespace VolatilityCharts
{
	internal sealed partial class ImpliedVolatilityChart : AbstractPartControl
	{
		/// <summary>
		/// Errors thrown while filling the series are logged, not rethrown, so the chart can end up
		/// with part of the data while the title, updates and slider are still handled.
		/// </summary>
		private void RefreshChart(List<VolatilityPoint> points)
		{
			// A null list returns before anything is cleared, so the chart keeps its previous
			// data.
			if (points == null)
			{
				return;
			}
			// Suspends updates on every series as well as clearing it; the finally block must
			// resume them.
			ClearAllSeries();
			// Compact mode fills the spread and reference series, and full mode fills the six
			// deviation series instead; the other mode's series stay empty after the clear.
			if (isCompact)
			{
				IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetStripLineInterval(chartModel.LowerStripLine, 25.0, 'ɠ', 'ɶ');
				IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetStripLineInterval(lowerStripLine, 75.0, 'Ŋ', 'Ŝ');
				IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetChartAxis(chart.ChartAreas[1], 805, 802).Title = IxroLio.Volatility.Properties.Resources.LookupString(4, null, 684264296, typeof(VolatilityPoint));
			}
			else
			{
				IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetStripLineInterval(chartModel.LowerStripLine, double.NegativeInfinity, 'ϑ', 'χ');
				IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetStripLineInterval(lowerStripLine, double.NegativeInfinity, 'ʠ', 'ʶ');
				IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetChartAxis(chart.ChartAreas[1], 173, 170).Title = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604672700);
			}
			try
			{
				// MinValue stays as a sentinel only when the list is empty, and then no padding is
				// added.
				DateTime lastDate = DateTime.MinValue;
				foreach (VolatilityPoint item in points)
				{
					lastDate = item.Timestamp;
					AddPointToSeries(highSeries, item.Timestamp, item.ConeWidth);
					AddPointToSeries(askSeries, item.Timestamp, item.Percentile100);
					AddPointToSeries(bidSeries, item.Timestamp, item.Percentile90);
					AddPointToSeries(chartModel.HistoricalSeries, item.Timestamp, item.Percentile75);
					AddPointToSeries(chartModel.ImpliedSeries, item.Timestamp, item.Percentile50);
					AddPointToSeries(averageSeries, item.Timestamp, item.Percentile25);
					AddPointToSeries(historicalSeries, item.Timestamp, item.Minimum);
					if (isCompact)
					{
						AddPointToSeries(chartModel.SpreadSeries, item.Timestamp, item.Current);
						AddPointToSeries(chartModel.ReferenceSeries, item.Timestamp, item.Spot);
					}
					else
					{
						AddPointToSeries(chartModel.AverageSeries, item.Timestamp, item.DeviationFromPercentile100());
						AddPointToSeries(expectedSeries, item.Timestamp, item.DeviationFromPercentile90());
						AddPointToSeries(forecastSeries, item.Timestamp, item.DeviationFromPercentile75());
						AddPointToSeries(chartModel.LowerBandSeries, item.Timestamp, item.DeviationFromPercentile50());
						AddPointToSeries(chartModel.UpperBandSeries, item.Timestamp, item.DeviationFromPercentile25());
						AddPointToSeries(rangeSeries, item.Timestamp, item.DeviationFromMinimum());
					}
				}
				if (DateTime.Compare(lastDate, DateTime.MinValue) != 0)
				{
					// Ten NaN points on the days after the last timestamp leave blank room on the
					// right of every series; for example, a last date of the 20th adds the 21st
					// through the 30th.
					for (int i = 0; i < 10; i++)
					{
						lastDate = lastDate.AddDays(1.0);
						AddPointToSeries(highSeries, lastDate, double.NaN);
						AddPointToSeries(askSeries, lastDate, double.NaN);
						AddPointToSeries(bidSeries, lastDate, double.NaN);
						AddPointToSeries(chartModel.HistoricalSeries, lastDate, double.NaN);
						AddPointToSeries(chartModel.ImpliedSeries, lastDate, double.NaN);
						AddPointToSeries(averageSeries, lastDate, double.NaN);
						AddPointToSeries(historicalSeries, lastDate, double.NaN);
						if (isCompact)
						{
							AddPointToSeries(chartModel.SpreadSeries, lastDate, double.NaN);
							AddPointToSeries(chartModel.ReferenceSeries, lastDate, double.NaN);
						}
						else
						{
							AddPointToSeries(chartModel.AverageSeries, lastDate, double.NaN);
							AddPointToSeries(expectedSeries, lastDate, double.NaN);
							AddPointToSeries(forecastSeries, lastDate, double.NaN);
							AddPointToSeries(chartModel.LowerBandSeries, lastDate, double.NaN);
							AddPointToSeries(chartModel.UpperBandSeries, lastDate, double.NaN);
							AddPointToSeries(rangeSeries, lastDate, double.NaN);
						}
					}
				}
			}
			catch (Exception ex)
			{
				IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.LogError(ResolveLogger(471, 429), ex, 22, 'f');
			}
			finally
			{
				// Runs even after a logged error, so the title and the slider still match the
				// current underlying.
				if (strategy != null && strategy.MainUnderlying != null)
				{
					chart.Titles[1].Text = IxroLio.Volatility.Controls.VolatilityViewSettings.GetSecurityName(strategy.MainUnderlying, '϶', 'ϭ');
				}
				ResumeSeriesUpdates();
				if (!isDirty)
				{
					// Records whether the user has narrowed the slider from its full extent before
					// the extent is changed below.
					bool rangeChanged = Math.Abs(rangeSlider.Range.Begin - rangeSlider.Minimum) > double.Epsilon || Math.Abs(rangeSlider.Range.End - rangeSlider.Maximum) > double.Epsilon;
					isDirty = false;
					rangeSlider.Minimum = 0.0;
					// The maximum counts the ten padding points as well as the data.
					rangeSlider.Maximum = highSeries.Points.Count;
					if (!rangeChanged)
					{
						// Shows the last 250 points unless the user had narrowed the range; 300
						// data points plus 10 padding give 60 to 310, and 100 points give 0 to
						// 110.
						rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(Math.Max(rangeSlider.Maximum - 250.0, 0.0), rangeSlider.Maximum);
					}
					rows = points;
				}
			}
		}

		private void ClearAllSeries()
		{
			// The type check skips any item in the collection that is not a Series.
			foreach (object item in chart.Series)
			{
				if (item is Series)
				{
					Series series = (Series)item;
					series.Points.SuspendUpdates();
					series.Points.Clear();
				}
			}
		}

		private void ResumeSeriesUpdates()
		{
			foreach (Series item in chart.Series)
			{
				item.Points.ResumeUpdates();
			}
		}

		/// <summary>
		/// A null series is skipped, so optional series can be passed in without checks.
		/// </summary>
		private static void AddPointToSeries(Series series, DateTime date, double value)
		{
			if (series == null)
			{
				return;
			}
			int index = series.Points.AddXY(date, value);
			DataPoint point = series.Points[index];
			if (point == null)
			{
				return;
			}
			// Marking NaN points as empty makes the chart draw them as gaps instead of values.
			if (double.IsNaN(value))
			{
				point.IsEmpty = true;
			}
			// Every point, empty or not, gets a date label, so the padding days still show on the
			// axis.
			point.AxisLabel = date.ToString(IxroLio.Volatility.Properties.Resources.LookupString(1, null, 684263615, typeof(ComparisonRunner.FixedValueProvider)));
		}
	}
}
