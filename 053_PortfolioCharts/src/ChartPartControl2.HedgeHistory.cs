/*
 * Picks the stored hedge history series that matches the chart's current periodicity and interval,
 * and adds single values to a chart series with a label and empty-point handling.
 * BuildHedgeHistory reads only state.Portfolio.HedgeHistoryData, and ApplyPointStyle takes one X/Y
 * pair per call.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using IxroLio.UI;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Resources.Controls;
using DataPoint = System.Windows.Forms.DataVisualization.Charting.DataPoint;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;

namespace PortfolioCharts
{
	internal sealed partial class ChartPartControl2 : AbstractPartControl
	{
		/// <summary>
		/// Chooses a bucket by periodicity first, then by interval; an interval with no bucket
		/// falls back to the base bucket of that unit, e.g. a 20-minute interval returns
		/// Data_1Minute and a 3-hour one returns Data_1Hour.
		/// </summary>
		private ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData> BuildHedgeHistory()
		{
			ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData> data = null;
			switch (PortfolioLine.GetPeriodicity(state.Periodicity, 861, '\u0315'))
			{
				// Second periodicity has no bucket of its own, so it reuses the 1-minute data.
				case DataFeed.Periodicity.Second:
					data = state.Portfolio.HedgeHistoryData.Data_1Minute;
					break;
				case DataFeed.Periodicity.Minutely:
					switch (ctlGreeksHistogram.GetInterval(state.Periodicity, 977, 969))
					{
						case 5:
							data = state.Portfolio.HedgeHistoryData.Data_5Minutes;
							break;
						case 10:
							data = state.Portfolio.HedgeHistoryData.Data_10Minutes;
							break;
						case 15:
							data = state.Portfolio.HedgeHistoryData.Data_15Minutes;
							break;
						case 30:
							data = state.Portfolio.HedgeHistoryData.Data_30Minutes;
							break;
						default:
							data = state.Portfolio.HedgeHistoryData.Data_1Minute;
							break;
					}
					break;
				case DataFeed.Periodicity.Hourly:
					switch (ctlGreeksHistogram.GetInterval(state.Periodicity, 664, 640))
					{
						case 2:
							data = state.Portfolio.HedgeHistoryData.Data_2Hours;
							break;
						case 4:
							data = state.Portfolio.HedgeHistoryData.Data_4Hours;
							break;
						default:
							data = state.Portfolio.HedgeHistoryData.Data_1Hour;
							break;
					}
					break;
				case DataFeed.Periodicity.Daily:
					data = state.Portfolio.HedgeHistoryData.Data_Daily;
					break;
				// Weekly and monthly both read the weekly bucket.
				case DataFeed.Periodicity.Weekly:
				case DataFeed.Periodicity.Monthly:
					data = state.Portfolio.HedgeHistoryData.Data_Weekly;
					break;
				default:
					data = state.Portfolio.HedgeHistoryData.Data_Daily;
					break;
			}
			return data;
		}

		private void ApplyPointStyle(Series s, int xValue, string group, double v)
		{
			// Any exception while adding or styling is logged and not rethrown, so the caller can
			// go on adding points.
			try
			{
				if (s == null) return;
				// AddXY returns the new point's index, which is used to fetch the point for
				// labelling.
				var pointIndex = s.Points.AddXY(xValue, v);

				if (pointIndex < 0) return;
				var point = s.Points[pointIndex];
				if (point != null)
				{
					SeriesAccessor.SetPointLabel<string, DataPointCustomProperties>(point, group, '\u0204', 635);
					// NaN becomes an empty point; a zero becomes empty only while no point so far,
					// this one included, has a positive Y, so leading zeros are hidden but zeros
					// after a positive value are drawn.
					if (double.IsNaN(v))
						point.IsEmpty = true;
					else if (Math.Abs(v) < double.Epsilon && !s.Points.Any(p => p.YValues[0] > 0))
						point.IsEmpty = true;
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}
	}
}
