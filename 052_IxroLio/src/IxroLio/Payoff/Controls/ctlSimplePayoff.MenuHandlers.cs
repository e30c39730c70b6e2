/*
 * Handles the payoff chart's clicks and menu actions: toggling series from the legend, resetting
 * zoom, saving a PNG, printing, and exporting payoff values to CSV. The export takes its sample
 * prices from the implied-volatility search strategy or, failing that, ten evenly spaced prices
 * across the X axis. For each price it reads every column from the nearest drawn chart point, and
 * computes the payoff from the strategy only when no drawn value is available. The zoom reset
 * flags a full redraw and signals the chart view.
 */
using calneVo;
using galdaLio.Trades;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff.Controls;

public partial class ctlSimplePayoff : AbstractPartControl
{
	private void HandleChartClick(object? sender, MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Left)
		{
			HitTestResult hitTestResult = chartView.Chart.HitTest(e.X, e.Y);
			// A left click on a legend entry flips the matching series' visibility; other clicks
			// only go on to the zoom reset below.
			if (hitTestResult != null && hitTestResult.ChartElementType == ChartElementType.LegendItem && hitTestResult.Object is LegendItem legendItem)
			{
				if (chartView.Chart.Series[legendItem.SeriesName] is Series series)
				{
					series.Enabled = !series.Enabled;
				}
			}
		}
		// Any click ends zooming; when the chart was zoomed, this control's count in Support goes
		// up (starting at 1), and a full redraw is flagged.
		if (chartView.IsZoomed)
		{
			chartView.RedrawSignal.Set();
			Support.AddOrUpdate(this, 1, (control, count) => count + 1);
			m_fullRedrawRequired = true;
		}
		chartView.IsZoomed = false;
		axisMinimum = 0.0;
		axisMaximum = 0.0;
	}

	private void RaiseChanged(object sender, EventArgs e)
	{
		changeHandler?.Invoke(this, EventArgs.Empty);
	}

	private void HandleSaveImageClick(object sender, EventArgs e)
	{
		SaveAsImage();
	}

	private void HandlePrintClick(object sender, EventArgs e)
	{
		PrintPayoff();
	}

	private void ExportPayoffData(object sender, EventArgs e)
	{
		if (strategy == null)
		{
			return;
		}
		if (strategy.MainUnderlying == null)
		{
			return;
		}
		// The CSV is named after the strategy without its extension, and File.WriteAllText
		// replaces any existing file with that name.
		string path = string.Format("{0}\\{1}", brameDorFolders.exportedFolder, Path.GetFileNameWithoutExtension(strategy.Name) + ".csv");
		if (string.IsNullOrEmpty(path))
		{
			return;
		}
		object? obj = null;
		if (strategy.ImpliedVolatilitySearchStrategy != null)
		{
			obj = strategy.ImpliedVolatilitySearchStrategy.XPoints;
		}
		// Without search points, prices are sampled from the X axis extent; if that extent is
		// unavailable, nothing is written.
		if (!(obj is List<double> list) || list.Count < 1)
		{
			list = new List<double>();
			double lowerX = anchorX;
			double upperX = chartView.XMaximum;
			if (!GetXAxisExtent(ref lowerX, ref upperX, false))
			{
				return;
			}
			if (upperX < lowerX)
			{
				(lowerX, upperX) = (upperX, lowerX);
			}
			// Example: an extent of 100 to 150 gives a step of 5 and prices 100, 105, …, 145, so
			// the upper bound itself is not exported.
			double step = (upperX - lowerX) / 10.0;
			double price = lowerX;
			for (int i = 0; i < 10; i++)
			{
				list.Add(price);
				price += step;
			}
		}
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.AppendLine("StockPrice,ImpliedVolatilityChange,DaysToExpirationChange,Total");
		DateTime analysisDate = ChartData.Expiry;
		// An unset or pre-1970 expiry falls back to the strategy's calculation time.
		if (analysisDate == DateTime.MinValue || analysisDate.Year < 1970)
		{
			analysisDate = strategy.TimeOfCalculation;
		}
		double underlyingPrice = strategy.MainUnderlying.GetNetPrice(DateTime.Now, analysisDate, strategy.MainUnderlying.Last);
		foreach (double current in list)
		{
			// Prices use the X axis label format and the invariant culture, so the decimal
			// separator is always a point.
			stringBuilder.Append(current.ToString(chartView.Chart.ChartAreas[0].AxisX.LabelStyle.Format, CultureInfo.InvariantCulture).PadLeft(16));
			stringBuilder.Append(",");
			double num5 = double.NaN;
			if (strategy.ImpliedVolatilitySearchStrategy != null)
			{
				num5 = strategy.ImpliedVolatilitySearchStrategy.Get(current);
			}
			// A NaN volatility value leaves an empty padded cell instead of a formatted currency.
			string value = string.Empty;
			if (!double.IsNaN(num5))
			{
				value = strategy.GetStrategyCurrencyString(num5);
			}
			stringBuilder.Append(value.PadLeft(16));
			stringBuilder.Append(",");
			double num7 = double.NaN;
			if (payoffSeries.Points.Count > 0)
			{
				// The payoff column prefers the drawn series value, computing the payoff for
				// selected trades only when the series is empty or yields NaN.
				num7 = FindMinimumYValue(current, payoffSeries);
			}
			if (double.IsNaN(num7))
			{
				num7 = strategy.GetPayoffAt(current, analysisDate, underlyingPrice, true, true, TradeSelection.Selected, false, true);
			}
			stringBuilder.Append(strategy.GetStrategyCurrencyString(num7).PadLeft(16));
			stringBuilder.Append(",");
			double num9 = double.NaN;
			if (chartView.TotalSeries.Points.Count > 0)
			{
				num9 = FindMinimumYValue(current, chartView.TotalSeries);
			}
			if (double.IsNaN(num9))
			{
				// The total column uses all trades, unlike the payoff column's selected trades.
				num9 = strategy.GetPayoffAt(current, analysisDate, underlyingPrice, true, true, TradeSelection.ALL, true, true);
			}
			stringBuilder.Append(strategy.GetStrategyCurrencyString(num9).PadLeft(16));
			stringBuilder.AppendLine();
		}
		File.WriteAllText(path, stringBuilder.ToString());
	}

	/// <summary>
	/// Returns the first Y value of the usable point whose X is closest; on a tie the earlier point
	/// wins, so points at 95 and 105 for price 100 give the point at 95. Returns NaN for a null
	/// series or one with no usable points.
	/// </summary>
	private static double FindMinimumYValue(double payUnderlyingPrice, Series cSeries)
	{
		if (cSeries == null)
		{
			return double.NaN;
		}
		double result2 = double.NaN;
		double num = double.PositiveInfinity;
		foreach (object item in cSeries.Points)
		{
			if (!(item is DataPoint dataPoint))
			{
				continue;
			}
			if (dataPoint.IsEmpty || dataPoint.YValues == null || dataPoint.YValues.Length < 1)
			{
				continue;
			}
			double num2 = Math.Abs(dataPoint.XValue - payUnderlyingPrice);
			if (num2 < num)
			{
				num = num2;
				result2 = dataPoint.YValues[0];
			}
		}
		return result2;
	}

	public void SaveAsImage()
	{
		// Without a strategy name, the default file name carries a timestamp to the minute.
		string text = "Payoff " + DateTime.Now.ToString("yyyyMMdd_HHmm");
		if (strategy != null && !string.IsNullOrEmpty(strategy.Name))
		{
			text = strategy.Name;
		}
		text += ".png";
		saveImageDialog.InitialDirectory = IxroLio.UI.Global.imagesFolder;
		saveImageDialog.FileName = text;
		if (saveImageDialog.ShowDialog() == DialogResult.OK)
		{
			chartView.Chart.SaveImage(saveImageDialog.FileName, ImageFormat.Png);
		}
	}
}
