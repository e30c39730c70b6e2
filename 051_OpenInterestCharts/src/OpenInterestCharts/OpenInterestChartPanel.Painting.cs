/*
 * Draws the hover feedback and price markers for an open interest chart, and stops its refresh
 * timer. OnChartPaint turns the mouse X position into an axis value, finds the nearest put point,
 * and writes that put point and the call point at the same index into two labels while moving a
 * strip line to the put's X value. OnMarkerPaint converts the chart area's percentage layout into
 * a pixel rectangle and paints a marker at the underlying's last price, plus a second one at its
 * net price. Both paint handlers log exceptions instead of letting them leave the handler.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using IxroLio.OpenInterest.Resources;
using IxroLio.UI;
using ViewHelpers = IxroLio.OpenInterest.Views.CtlViewOpenInterest;

namespace OpenInterestCharts
{
internal sealed partial class OpenInterestChartPanel : AbstractPartControl
{
	private void OnChartPaint(object sender, ChartPaintEventArgs e)
	{
		try
		{
			// While the chart is panning, no hover values are computed, and the strip line's
			// offset is set to negative infinity.
			if (chartView.IsPanning)
			{
				if (stripLine != null)
				{
					CtlViewOpenInterest.ControlHelpers.SetIntervalOffset(stripLine, double.NegativeInfinity, 'ʊ', 'ʮ');
				}
				return;
			}
			Series putSeries = ViewHelpers.GetChartSeries(chartView.Chart, 138, 'ê')[0];
			Series callSeries = ViewHelpers.GetChartSeries(chartView.Chart, 853, '̵')[1];
			Point mouseLocation = chartView.CurrentCursor.Set(DefaultLocation);
			if (putSeries == null || callSeries == null)
			{
				return;
			}
			// Copied to a local because GetPointX takes its point by ref.
			Point defaultLocation = DefaultLocation;
			// A mouse X equal to DefaultLocation's X is treated as no cursor on the chart, so the
			// labels are cleared.
			if (CtlTradingClassExpiry.GetPointX(ref mouseLocation, 869, '̻') == CtlTradingClassExpiry.GetPointX(ref defaultLocation, 384, 'Ǟ'))
			{
				ClearLabels();
				return;
			}
			double pointerValue = CtlTradingClassExpiry.ConvertAxisPixelValue(CtlTradingClassExpiry.GetChartAxis(CtlTradingClassExpiry.AssemblyResolver.GetChartAreas(chartView.Chart, 230, 238)[0], '͋', 889), CtlTradingClassExpiry.GetPointX(ref mouseLocation, 94, '\0'), '\u0089', 'Â');
			int index;
			// FindNearest gets the index of the put value closest to the pointer value.
			calneVo.Extensions.FindNearest(CtlViewOpenInterest.GetPoints(putSeries, 826, '̄').Select(new Func<DataPoint, double>(ChartFormatter.Instance.GetPointValue)).ToList(), pointerValue, out index);
			// A negative or out-of-range index means no usable nearest point.
			if (index < 0 || index >= CtlViewOpenInterest.GetPoints(putSeries, 457, 'Ƿ').Count)
			{
				ClearLabels();
				return;
			}
			DataPoint putPoint = CtlViewOpenInterest.GetPoints(putSeries, 353, 'ş')[index];
			// The put index is reused for the call series, so the two series must line up point
			// for point.
			DataPoint callPoint = CtlViewOpenInterest.GetPoints(callSeries, 652, 'ʲ')[index];
			Action<DataPoint, Label> writeLabel = ChartFormatter.Instance.SetLabelText;
			writeLabel(putPoint, chartView.baseLabel);
			writeLabel(callPoint, statusLabel);
			if (chartView.IsChartShown && stripLine != null && putPoint != null)
			{
				CtlViewOpenInterest.ControlHelpers.SetIntervalOffset(stripLine, CtlViewOpenInterest.GetXValue(putPoint, 220, 186), 'Ϛ', 'Ͼ');
			}
		}
		catch (Exception ex)
		{
			Logger.Iceberg.Error(ex);
		}
	}

	private void OnMarkerPaint(object sender, PaintEventArgs e)
	{
		try
		{
			if (DesignMode || chartView.IsPanning)
			{
				return;
			}
			StrategyContext context = strategy;
			Underlying underlying = context == null ? null : CtlTradingClassExpiry.AssemblyResolver.GetMainUnderlying(context, 'Ƕ', 'Ɩ');
			if (underlying == null)
			{
				return;
			}
			Size chartSize = CtlTradingClassExpiry.AssemblyResolver.GetControlSize(chartView.Chart, 664, '˻');
			// Chart area positions are percentages of the control, so a width of 80 on a 500-pixel
			// chart gives 400 pixels.
			float areaWidth = CtlTradingClassExpiry.GetElementDimension(CtlTradingClassExpiry.GetChartAreaPosition(CtlTradingClassExpiry.AssemblyResolver.GetChartAreas(chartView.Chart, 488, 480)[0], 603, 565), 692, 723) * CtlViewOpenInterest.ControlHelpers.GetSizeComponent(ref chartSize, 842, 'ͼ') / 100f;
			chartSize = CtlTradingClassExpiry.AssemblyResolver.GetControlSize(chartView.Chart, 989, 'ξ');
			float markerSize = CtlTradingClassExpiry.GetElementDimension(CtlTradingClassExpiry.GetChartAreaPosition(CtlTradingClassExpiry.AssemblyResolver.GetChartAreas(chartView.Chart, 373, 381)[0], 880, 798), 542, 631) * CtlViewOpenInterest.ControlHelpers.GetSizeComponent(ref chartSize, 214, 'á') / 100f;
			chartSize = CtlTradingClassExpiry.AssemblyResolver.GetControlSize(chartView.Chart, 243, '\u0090');
			float areaHeight = CtlTradingClassExpiry.GetElementDimension(CtlTradingClassExpiry.GetChartAreaPosition(CtlTradingClassExpiry.AssemblyResolver.GetChartAreas(chartView.Chart, 93, 85)[0], 177, 223), 363, 257) * CtlViewOpenInterest.ControlHelpers.GetSizeComponent(ref chartSize, 681, 'ʞ') / 100f;
			// These values are percentages of the chart area rather than of the control, so 10 on
			// a 400-pixel area gives a 40-pixel offset.
			float plotX = CtlTradingClassExpiry.GetElementDimension(CtlTradingClassExpiry.GetChartAreaPosition(CtlTradingClassExpiry.AssemblyResolver.GetChartAreas(chartView.Chart, 780, 772)[0], 380, 275), 385, 489) * areaWidth / 100f;
			float plotWidth = CtlTradingClassExpiry.GetElementDimension(CtlTradingClassExpiry.GetChartAreaPosition(CtlTradingClassExpiry.AssemblyResolver.GetChartAreas(chartView.Chart, 707, 715)[0], 20, 123), 977, 950) * areaWidth / 100f;
			float plotY = CtlTradingClassExpiry.GetElementDimension(CtlTradingClassExpiry.GetChartAreaPosition(CtlTradingClassExpiry.AssemblyResolver.GetChartAreas(chartView.Chart, 327, 335)[0], 321, 302), 309, 348) * areaHeight / 100f;
			float plotHeight = CtlTradingClassExpiry.AssemblyResolver.GetChartAreas(chartView.Chart, 125, 117)[0].InnerPlotPosition.Height * areaHeight / 100f;
			// Each edge is rounded to whole pixels for the marker drawing rectangle.
			Rectangle plotArea = new Rectangle((int)Math.Round((double)plotX), (int)Math.Round((double)plotY), (int)Math.Round((double)plotWidth), (int)Math.Round((double)plotHeight));
			double lastPrice = strategy.UserDefinedMainUnderlying.Last;
			HorizontalValueMarker marker = valueMarker;
			if (marker != null)
			{
				marker.Paint(e.Graphics, Font, plotArea, lastPrice, (double)markerSize);
			}
			DateTime analysisDate = strategy.GetPreferredAnalysisDate();
			double netPrice = strategy.UserDefinedMainUnderlying.GetNetPrice(DateTime.Now, analysisDate, lastPrice);
			// The net price marker is drawn only when the net price differs from the last price by
			// more than one MinTick. With a last price of 100, a net price of 100.004 and a
			// MinTick of 0.01, nothing extra is drawn.
			if (Math.Abs(netPrice - lastPrice) > strategy.UserDefinedMainUnderlying.MinTick)
			{
				HorizontalValueMarker netPriceMarker = chartView.SecondaryMarker;
				if (netPriceMarker != null)
				{
					netPriceMarker.Paint(e.Graphics, Font, plotArea, netPrice, (double)markerSize);
				}
			}
		}
		catch (Exception ex)
		{
			Logger.Iceberg.Error(ex);
		}
	}

	/// <summary>
	/// Its signature matches a System.Threading.Timer callback. If either IsControlUsable check is
	/// true, it returns without touching the timer.
	/// </summary>
	private void StopRefreshTimer(object state)
	{
		if (ViewHelpers.IsControlUsable(this, 923, 906) || ViewHelpers.IsControlUsable(this, 1017, 1003))
		{
			return;
		}
		System.Threading.Timer timer = chartView.RefreshTimer;
		if (timer != null)
		{
			// Both values are -1, which is Timeout.Infinite for the due time and period of a
			// System.Threading.Timer.
			CtlTradingClassExpiry.AssemblyResolver.ChangeTimer(timer, -1, -1, 585, 536);
		}
		// Invoke runs ConfigureChart on the control's UI thread and blocks until it finishes.
		Invoke(new MethodInvoker(ConfigureChart));
	}

	public void ResetCaption()
	{
		// Clears the symbol by setting it to an empty string.
		chartView.Symbol = string.Empty;
	}
}
}
