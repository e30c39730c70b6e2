/*
 * Part of a chart control that plots portfolio history. ApplyPeriodicity stores the chosen
 * periodicity, picks one caption for daily, weekly or monthly data and another for any other
 * periodicity, and then calls FullRedraw. UpdateAxisRange fits both Y axes to the data. It reads
 * the enabled series in allSeries for the secondary axis and those in extraSeriesList for the
 * primary axis, and pads each range by 5% of its span. GetPointValue gives a point's first Y
 * value, or NaN for a null or empty point.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using renlaVel;
using beeUI;
using DataFeed;
using IxroLio.UI.Forms.Chain;
using IxroLio.UI.Forms.Security_Editors;
using IxroLio.UI.Forms.Securities;

namespace IxroLio.UI.Controls
{
	public partial class ctlPortfolioHistoryDataChart : AbstractPartControl
	{
		private galdaLio.Portfolio.PortfolioData portfolioData;
		private PeriodicityPair periodicity;
		private string caption;
		private Series primarySeries;
		private Series secondarySeries;
		private Series thirdSeries;
		private Series benchmarkSeries;
		private List<Series> allSeries;
		private List<Series> extraSeriesList;
		private LastValueMarker lastValueMarker2;
		private EventHandler<PortfolioHistoryInfoPanelDataEventArgs> portfolioHistoryInfoHandler;
		private ToolStripMenuItem refreshMenuItem;
		private ToolStripMenuItem contextMenuItem;

		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr GetFocus();

		private void ApplyPeriodicity(PeriodicityPair d)
		{
			// A null periodicity is ignored, so the current periodicity, caption and redraw state
			// stay as they were.
			if (d == null)
			{
				return;
			}
			periodicity = d;
			// The flag is set before FullRedraw is called, so that call runs with a full redraw
			// marked as required.
			m_fullRedrawRequired = true;
			if (d.Periodicity == DataFeed.Periodicity.Day || d.Periodicity == DataFeed.Periodicity.Week || d.Periodicity == DataFeed.Periodicity.Month)
			{
				caption = IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႰႤ(1463269088, 12, 8);
			}
			else
			{
				caption = IxroLio.UI.Resources.frmEditDividends.Ⴍ(941567058, 'O', 2);
			}
			FullRedraw();
		}

		private void UpdateAxisRange(int d)
		{
			// Spans smaller than this count as flat; for example, d = 2 gives 0.01.
			double epsilon = Math.Pow(10.0, -d);
			double minValue = double.PositiveInfinity;
			double maxValue = double.NegativeInfinity;
			foreach (Series series in allSeries)
			{
				if (series == null || !series.Enabled)
				{
					continue;
				}
				foreach (DataPoint point in series.Points)
				{
					// Null, valueless and empty points are skipped so they cannot pull the minimum
					// or maximum.
					if (point == null || point.YValues == null || point.YValues.Length < 1 || point.IsEmpty)
					{
						continue;
					}
					minValue = Math.Min(minValue, point.YValues[0]);
					maxValue = Math.Max(maxValue, point.YValues[0]);
				}
			}
			Axis secondaryAxis = chart.ChartAreas[0].AxisY2;
			// The bounds stay infinite when no enabled series has a usable point; NaN hands the
			// axis back to automatic scaling.
			if (double.IsInfinity(minValue) || double.IsInfinity(maxValue))
			{
				secondaryAxis.Minimum = double.NaN;
				secondaryAxis.Maximum = double.NaN;
				secondaryAxis.LabelStyle.Format = App.OptionInfo.ChainLookup.ႠႣ(1936992508, 9L, 7);
			}
			else
			{
				double margin = maxValue - minValue;
				// For flat data the padding is 5% of the value: all points at 50 give an axis from
				// 47.5 to 52.5. If every value is zero, the padding is 100 * epsilon, which is 1
				// when d = 2.
				if (Math.Abs(margin) < epsilon)
				{
					margin = Math.Abs(maxValue) < double.Epsilon ? 100.0 * epsilon : Math.Abs(maxValue) * 0.05;
				}
				else
				{
					// With values from 100 to 200 the padding is 5, so the axis runs from 95 to
					// 205.
					margin *= 0.05;
				}
				secondaryAxis.Minimum = minValue - margin;
				secondaryAxis.Maximum = maxValue + margin;
				double largest = Math.Max(Math.Abs(maxValue), Math.Abs(minValue));
				secondaryAxis.LabelStyle.Format = Extensions.ScaleString(largest, App.OptionInfo.ChainLookup.ႠႣ(1936992511, 9L, 4), 1);
			}

			// The bounds are reset so the primary-axis pass does not inherit values from the
			// secondary-axis pass.
			minValue = double.PositiveInfinity;
			maxValue = double.NegativeInfinity;
			foreach (Series series in extraSeriesList)
			{
				if (series == null || !series.Enabled)
				{
					continue;
				}
				foreach (DataPoint point in series.Points)
				{
					if (point == null || point.YValues == null || point.YValues.Length < 1 || point.IsEmpty)
					{
						continue;
					}
					minValue = Math.Min(minValue, point.YValues[0]);
					maxValue = Math.Max(maxValue, point.YValues[0]);
				}
			}
			if (double.IsInfinity(minValue) || double.IsInfinity(maxValue))
			{
				chart.ChartAreas[0].AxisY.Minimum = double.NaN;
				chart.ChartAreas[0].AxisY.Maximum = double.NaN;
				chart.ChartAreas[0].AxisY.LabelStyle.Format = "N2";
				return;
			}
			double range = maxValue - minValue;
			if (Math.Abs(range) < epsilon)
			{
				range = Math.Abs(maxValue) < double.Epsilon ? 100.0 * epsilon : Math.Abs(maxValue) * 0.05;
			}
			else
			{
				range *= 0.05;
			}
			chart.ChartAreas[0].AxisY.Minimum = minValue - range;
			chart.ChartAreas[0].AxisY.Maximum = maxValue + range;
			double largestValue = Math.Max(Math.Abs(maxValue), Math.Abs(minValue));
			chart.ChartAreas[0].AxisY.LabelStyle.Format = Extensions.ScaleString(largestValue, "n2", 1);
		}

		private static double GetPointValue(DataPoint d)
		{
			if (d == null)
			{
				// NaN marks a null or empty point, which keeps it apart from a real zero value.
				return double.NaN;
			}
			if (d.IsEmpty)
			{
				return double.NaN;
			}
			return d.YValues[0];
		}
	}
}
