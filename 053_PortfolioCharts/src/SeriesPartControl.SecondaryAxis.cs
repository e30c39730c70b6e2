/*
 * Rescales the chart's Y axes to fit the data being shown. UpdateSecondaryAxisScale takes the
 * visible X window of the first chart area and uses GetSeriesYRange to find the Y extent of that
 * area's enabled series, which sets its label format. It then sizes the second area's Y2 axis from
 * every point of that area's enabled series. Both chart areas must exist before it runs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IxroLio.UI;
using calneVo;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Views;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
	internal sealed partial class SeriesPartControl : AbstractPartControl
	{
		
		
		void UpdateSecondaryAxisScale()
		{
			int startIndex = 0;
			int endIndex = 0;
			double minY;
			double maxY;
			
			// first visible point of the main chart
			if(!double.IsNaN(chart.ChartAreas[0].AxisX.Minimum))
				startIndex = (int)Math.Round(chart.ChartAreas[0].AxisX.Minimum);
			
			// number of points of the main chart
			foreach(object item in chart.Series)
			{
				if(item is Series && ((Series)item).Enabled)
				{
					if(((Series)item).ChartArea == chart.ChartAreas[0].Name)
						endIndex = Math.Max(endIndex, ((Series)item).Points.Count);
				}
			}
			
			// With no enabled points in the first area, both axes keep their current settings.
			if(endIndex < 1)
				return;
			
			// last visible point of the main chart
			if(!double.IsNaN(chart.ChartAreas[0].AxisX.Maximum))
				endIndex = (int)Math.Round(chart.ChartAreas[0].AxisX.Maximum);
			startIndex = Math.Max(startIndex, 0);
			
			minY = double.PositiveInfinity;
			maxY = double.NegativeInfinity;
			
			// calculate the min/max of the range
			foreach(Series series in chart.Series)
			{
				if(series != null && series.Enabled)
				{
					// Both bounds are shifted down by one before use as point indices, e.g. axis
					// limits 3.2 and 7.6 read points 2 through 7.
					if(series.ChartArea == chart.ChartAreas[0].Name)
						GetSeriesYRange(series, startIndex - 1, endIndex - 1, ref minY, ref maxY);
				}
			}
			
			// Format Y
			maxY = Math.Max(Math.Abs(maxY), Math.Abs(minY));
			// Only the magnitude sets the format, so the larger absolute bound is used, e.g. -800
			// and 300 give 800.
			chart.ChartAreas[0].AxisY.LabelStyle.Format = calneVo.Extensions.ScaleString(maxY, "");
			
			// calculate the min/max of the secondary chart
			minY = double.PositiveInfinity;
			maxY = double.NegativeInfinity;
			
			foreach(Series series in chart.Series)
			{
				if(series != null && series.Enabled)
				{
					if(series.ChartArea == chart.ChartAreas[1].Name)
						GetSeriesYRange(series, int.MinValue, int.MaxValue, ref minY, ref maxY);
				}
			}
			
			// Infinite bounds mean no point was read, so the axis falls back to automatic scaling.
			if (!double.IsInfinity(maxY) && !double.IsInfinity(minY)) 
			{
				// The range is made symmetric about zero before rounding, e.g. -40 and 25 become
				// -40 and 40, yet the axis keeps only zero to the upper bound.
				maxY = Math.Max(Math.Abs(maxY), Math.Abs(minY));
				minY = -maxY;
				calneVo.Extensions.CalculateScales(ref minY, ref maxY);
				
				chart.ChartAreas[1].AxisY2.Minimum = 0;
				chart.ChartAreas[1].AxisY2.Maximum = maxY;
				chart.ChartAreas[1].AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(maxY, "");
			}
			else
			{
				chart.ChartAreas[1].AxisY2.Minimum = Double.NaN;
				chart.ChartAreas[1].AxisY2.Maximum = Double.NaN;
				chart.ChartAreas[1].AxisY2.LabelStyle.Format = "N2";
			}
		}
		
		static void GetSeriesYRange(Series series, int startIndex, int endIndex, ref double minY, ref double maxY)
		{			
			if(series == null)
				return;
			
			if(series.Enabled == false)
				return;
			
			if(series.Points.Count == 0)
				return;
			
			// keep the range within the points of the series
			startIndex = Math.Max(startIndex, 0);
			// Clamping keeps any range, even int.MinValue to int.MaxValue, inside the series; a
			// start past the end reads nothing.
			startIndex = Math.Min(startIndex, series.Points.Count - 1);
			endIndex = Math.Max(endIndex, 0);
			endIndex = Math.Min(endIndex, series.Points.Count - 1);
				
			// Max and Min y of the range
			for(int index = startIndex; index <= endIndex; index++)
			{
				double value = series.Points[index].YValues[0];
				minY = Math.Min(minY, value);
				maxY = Math.Max(maxY, value);
			}
		}
	}
}
