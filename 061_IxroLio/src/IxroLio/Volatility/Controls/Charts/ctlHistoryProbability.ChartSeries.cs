/*
 * Fills a chart series from a bar series and formats numeric grid cells as whole numbers.
 * PopulateSeries adds one point per bar with y-values high, low, open and close. While doing so it
 * keeps the lowest low in gridHost.PriceValue, a running value built from the highs in lastValue,
 * and the first and last bar times in gridHost. It then appends five empty points after the last
 * bar and sets the range slider to span the start and end times.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.GraphicsCore;
using IxroLio.UI;

namespace IxroLio.Volatility.Controls.Charts
{
public partial class ctlHistoryProbability : AbstractPartControl
{
	private void PopulateSeries(BarSerie barSerie, Series chartSeries)
	{
		// The guard sits before the try, so on null input the finally block is skipped and the
		// slider and grid keep their previous state.
		if (barSerie == null || chartSeries == null)
		{
			return;
		}
		try
		{
			chart.Titles[2].Text = VolatilityCharts.ChartPartControl.FormatMessage(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604672893), (object)barSerie.Count, '\u030E', 825);
			SymbolSelection symbol = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetSecuritySymbol(IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 313, 305), 852, 871);
			// The axis label format is set only when a symbol resolves; its decimal count comes
			// from the minimum tick size at the last price.
			if (symbol != null)
			{
				int decimals = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetDecimalPlaces(StringTable.GetMinTickSize(symbol, ctlImpliedCompare.ReadLastPrice(barSerie, 8, 106), '\u0377', 823), 777, 851);
				string format = StringTable.LookupString(8L, 4, 1668619212, null) + decimals.ToString();
				IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetChartAxis(chart.ChartAreas[0], 63, 56).LabelStyle.Format = format;
			}
			// Redrawing stays suspended while points are added; the finally block resumes it even
			// when an exception is thrown.
			chartSeries.Points.SuspendUpdates();
			chartSeries.Points.Clear();
			// Both values start as NaN so that the first valid bar sets them directly rather than
			// being compared with a stale value.
			lastValue = (gridHost.PriceValue = double.NaN);
			// This keeps the close of the last valid bar for the padding points; it stays 0.0 if
			// no bar is valid.
			double a = 0.0;
			DateTime time = default(DateTime);
			double open = 0.0;
			double high = 0.0;
			double low = 0.0;
			double close = 0.0;
			double volume = 0.0;
			for (int i = 0; i < barSerie.Count; i++)
			{
				DataFeed.BarInterface barInterface = IxroLio.Volatility.Resources.ctlImpliedRealTime.GetBarAt(barSerie, i, 979, 986) as DataFeed.BarInterface;
				if (barInterface == null)
				{
					continue;
				}
				CtlRealTimeImpliedVolatility.FillBarValues(barInterface, ref time, ref open, ref high, ref low, ref close, ref volume, 438, 425);
				// PriceValue ends as the lowest low, e.g. lows 10, 8, 9 give 8.
				if (double.IsNaN(gridHost.PriceValue))
				{
					gridHost.PriceValue = low;
				}
				else
				{
					gridHost.PriceValue = Math.Min(gridHost.PriceValue, low);
				}
				if (double.IsNaN(lastValue))
				{
					lastValue = high;
				}
				else
				{
					lastValue = StringTable.ComputeTickPrice(lastValue, high, 526, 571);
				}
				// StartTime is set only while it still equals DateTime.MinValue, and this method
				// never resets it.
				if (gridHost.StartTime == DateTime.MinValue)
				{
					gridHost.StartTime = time;
				}
				gridHost.EndTime = time;
				a = close;
				object[] yValues = new object[4] { high, low, open, close };
				int num = chartSeries.Points.AddXY(time, yValues);
				// A negative index means no point was added, so that bar gets no label, colour or
				// tag.
				if (num < 0)
				{
					continue;
				}
				DataPoint dataPoint = chartSeries.Points[num] as DataPoint;
				if (dataPoint != null)
				{
					ctlVolatility.SetLabelText<string, DataPointCustomProperties>(dataPoint, time.ToString(IxroLio.Volatility.Properties.Resources.LookupString(8, null, 684263606, typeof(ctlVolatilityCone.ConeState))), '\u019A', 460);
					// Only rising bars (close > open) get LineColor; flat and falling bars get
					// gridHost.LineColor.
					if (close > open)
					{
						VolatilityCharts.ChartPartControl.ApplyPointColors<DataPointCustomProperties>(dataPoint, LineColor, '\u023F', 546);
					}
					else
					{
						VolatilityCharts.ChartPartControl.ApplyPointColors<DataPointCustomProperties>(dataPoint, gridHost.LineColor, '\u0280', 669);
					}
					IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetDataPointColors<DataPointCustomProperties>(dataPoint, IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetPointColor<DataPointCustomProperties>(dataPoint, 343, 265), 241, 172);
					VolatilityCharts.ImpliedVolatilityChart2.SetMarkerColor<DataPointCustomProperties>(dataPoint, IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetPointColor<DataPointCustomProperties>(dataPoint, 33, 127), 168, '\u0099');
					dataPoint.Tag = time;
				}
			}
			// Five padding points follow the last bar, one day apart, at day +1 through +5. They
			// have no label and are marked empty, so they add space on the right without drawing
			// candles.
			for (int j = 0; j < 5; j++)
			{
				object[] paddingValues = new object[4] { a, a, a, a };
				int index = chartSeries.Points.AddXY(gridHost.EndTime.AddDays(1 + j), paddingValues);
				if (index < 0)
				{
					continue;
				}
				DataPoint paddingPoint = chartSeries.Points[index] as DataPoint;
				if (paddingPoint != null)
				{
					paddingPoint.AxisLabel = string.Empty;
					paddingPoint.IsEmpty = true;
				}
			}
			// EndTime is moved past the padding so that the slider maximum includes it.
			gridHost.EndTime = gridHost.EndTime.AddDays(5.0);
		}
		catch (Exception ex)
		{
			// The error is logged and not rethrown; the finally block still runs.
			zalneBex.Logger.Iceberg.Error(ex);
		}
		finally
		{
			chartSeries.Points.ResumeUpdates();
			// The slider works in OLE Automation dates, and its selected range is reset to cover
			// the whole span.
			gridHost.RangeSlider.Minimum = gridHost.StartTime.ToOADate();
			gridHost.RangeSlider.Maximum = gridHost.EndTime.ToOADate();
			gridHost.RangeSlider.Range = new NRange1DD(gridHost.RangeSlider.Minimum, gridHost.RangeSlider.Maximum);
			if (gridHost.Grid.PrimaryGrid.Rows.Count > 0)
			{
				gridHost.Grid.PrimaryGrid.SetActiveRow(gridHost.Grid.PrimaryGrid.Rows[0] as GridContainer);
				gridHost.Grid.PrimaryGrid.Select(gridHost.Grid.PrimaryGrid.Rows[0] as GridContainer);
			}
		}
	}

	/// <summary>
	/// A null cell or value leaves the formatted text unchanged. NaN gets a fixed string. Any other
	/// value is rounded with Math.Round's default to-even rule, e.g. 12.6 gives "13" and 12.5 gives
	/// "12".
	/// </summary>
	private void FormatCellValue(object pCell, GridGetCellFormattedValueEventArgs element)
	{
		if (element == null || !(element.GridCell is GridCell gridCell))
		{
			return;
		}
		if (gridCell.Value == null)
		{
			return;
		}
		double num2 = ctlImpliedCompare.ToDoubleValue(element.GridCell.Value, 984, '\u03BF');
		if (double.IsNaN(num2))
		{
			element.FormattedValue = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 0, 1604672865);
			return;
		}
		int num = (int)Math.Round(num2);
		element.FormattedValue = num.ToString();
	}
}
}
