/*
 * Fits the history chart's secondary Y axis to the visible data, clears the legend cell texts and
 * updates the range slider's maximum. The axis bounds come from the enabled series with a 5%
 * margin. The slider update keeps a range that ended at the old maximum attached to the new one.
 */
namespace PortfolioCharts
{
    using calneVo;
    using zalneBex;
    using IxroLio.UI;
    using Nevron.GraphicsCore;
	using System;
	using System.Collections.Generic;
    using System.Windows.Forms.DataVisualization.Charting;
    using IxroLio.Portfolio.Resources.Controls;

	internal sealed partial class PortfolioHistoryControl : AbstractPartControl
	{
        /// <summary>
        /// Only the first Y value of non-empty points in enabled series counts. For example, min
        /// 100 and max 200 give padding 5, so the axis spans 95 to 205.
        /// </summary>
        private void UpdateAxisBounds()
		{
			double min = double.PositiveInfinity;
			double max = double.NegativeInfinity;
			foreach (Series series in chartHost.historyChart.Series)
			{
				if (series.Enabled)
				{
					foreach (DataPoint dataPoint in series.Points)
					{
						if (dataPoint.YValues != null && dataPoint.YValues.Length >= 1)
						{
							if (dataPoint.IsEmpty)
							{
								continue;
							}
							min = Math.Min(min, dataPoint.YValues[0]);
							max = Math.Max(max, dataPoint.YValues[0]);
						}
					}
				}
			}
			// With no qualifying points the bounds stay infinite, and flat data makes min equal
			// max. Both cases fall to the else branch, where NaN returns the axis to automatic
			// scaling.
			if (!double.IsInfinity(min) && !double.IsInfinity(max) && min < max)
			{
				double num = (max - min) * 0.05;
				chartHost.historyChart.ChartAreas[0].AxisY2.Minimum = min - num;
				chartHost.historyChart.ChartAreas[0].AxisY2.Maximum = max + num;
				// The larger absolute bound picks the label scale, so large negative values count
				// too.
				double scale = Math.Max(Math.Abs(max), Math.Abs(min));
				chartHost.historyChart.ChartAreas[0].AxisY2.LabelStyle.Format = scale.ScaleString(Simulation.DecodeText(25, 692729911, null, 5), 1);
			}
			else
			{
				chartHost.historyChart.ChartAreas[0].AxisY2.Minimum = double.NaN;
				chartHost.historyChart.ChartAreas[0].AxisY2.Maximum = double.NaN;
				chartHost.historyChart.ChartAreas[0].AxisY2.LabelStyle.Format = Simulation.DecodeText(0, 692729904, null, 2);
			}
		}

		private void ProcessLegendEntries()
		{
			foreach (KeyValuePair<Series, LegendCell> keyValuePair in legendCells)
			{
				keyValuePair.Value.Text = string.Empty;
			}
		}

		private void ApplySliderRange(int maximum)
		{
			try
			{
				if (maximum < 1)
				{
					maximum = 1;
				}
				double previousMaximum = rangeSlider.Maximum;
				rangeSlider.Maximum = maximum;
				// An end within 0.5 of the old maximum counts as tracking it. Old maximum 10, end
				// 10 and new maximum 12 give end 12.
				if (previousMaximum - rangeSlider.Range.End < 0.5)
				{
					rangeSlider.Range = new NRange1DD(rangeSlider.Range.Begin, rangeSlider.Maximum);
				}
			}
			catch (Exception ex)
			{
				// Failures are logged and not rethrown.
				Logger.Iceberg.Error(ex);
			}
		}
	}
}
