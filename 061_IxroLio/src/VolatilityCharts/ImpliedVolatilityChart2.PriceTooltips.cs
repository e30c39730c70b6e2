/*
 * Updates the crosshair readout and lower strip line of an implied volatility chart for a price
 * position, and tracks the mouse pointer over the chart. RefreshPriceTooltips snaps the given
 * value to a strike and writes one crosshair row per series, looked up through expiryIndex or
 * viewState.StrikeIndexes. It then posts message 1025 (WM_USER + 1) to HWND. OnChartMouseMove
 * stores the pointer in RetryCount and selectedIndex, or resets both to -1, and posts the same
 * message.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using beeUI;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Charts;

namespace VolatilityCharts
{
	internal sealed partial class ImpliedVolatilityChart2 : AbstractPartControl
	{
		/// <summary>
		/// Any exception inside, such as an index past the end of chart.Series or of a series'
		/// Points, is logged and swallowed, and then no message is posted.
		/// </summary>
		public void RefreshPriceTooltips(double d)
		{
			try
			{
				// An unusable value or an unready view hides the readout: the strip line moves to
				// negative infinity and the crosshair is emptied.
				if (double.IsNaN(d) || double.IsInfinity(d) || !viewState.IsReady)
				{
					if (viewState.LowerStripLine != null)
					{
						CtlRealTimeImpliedVolatility.SetStripLineInterval(viewState.LowerStripLine, double.NegativeInfinity, '\u02E7', '\u02F1');
					}
					if (viewState.CrossHair != null)
					{
						IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ClearCrosshair(viewState.CrossHair, '\u0130', 313);
					}
					return;
				}

				// A missing strategy, underlying or options chain, on the field or on viewState,
				// ends the call silently and leaves the previous strip line and crosshair as they
				// were.
				if (strategy == null || IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 972, 964) == null)
				{
					return;
				}
				if (GetOptionsChain(IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 937, 929), '\u0196', 443) == null)
				{
					return;
				}
				if (viewState.Strategy == null || IVCompareDataSerializationSupport.GetMainUnderlying(viewState.Strategy, 101, 109) == null)
				{
					return;
				}
				if (GetOptionsChain(IVCompareDataSerializationSupport.GetMainUnderlying(viewState.Strategy, 806, 814), '\u0001', 44) == null)
				{
					return;
				}

				// Snaps d to an entry of viewState.Strikes so the strip line and every row refer
				// to the same strike; if FindNearest picks the closest value, strikes 95, 100 and
				// 105 with d = 101.7 give 100.
				double strike = calneVo.Extensions.FindNearest(viewState.Strikes, d);
				if (viewState.LowerStripLine != null)
				{
					CtlRealTimeImpliedVolatility.SetStripLineInterval(viewState.LowerStripLine, strike, '\u0192', '\u0184');
				}

				if (viewState.CrossHair != null)
				{
					// Cleared first so rows from the previous strike do not remain; rows are then
					// added in the fixed order below.
					IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ClearCrosshair(viewState.CrossHair, '\u00CB', 194);
					viewState.CrossHair.AddOrUpdate(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762131, 8, 12), viewState.LineColor, strike.ToString(SnapshotCache.GetCulture('\u0300', 848)));
					viewState.CrossHair.AddOrUpdate(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673497), viewState.LineColor, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673497));

					// Needs at least four series, because indexing a shorter collection throws;
					// the null checks only cover null entries.
					Series firstSeries = chart.Series[0];
					Series secondSeries = chart.Series[1];
					Series thirdSeries = chart.Series[2];
					Series fourthSeries = chart.Series[3];

					if (thirdSeries != null)
					{
						// The third and first series are indexed by expiry position, so the strike
						// is matched against the expiryIndex keys.
						double key = calneVo.Extensions.FindNearest(expiryIndex.Keys.ToList(), strike);
						int index = expiryIndex[key];
						double value = thirdSeries.Points[index].YValues[0];
						Color color = thirdSeries.Color;
						// A series with no color or with zero alpha would give an invisible label,
						// so the row uses viewState.LineColor instead.
						if (color.ToArgb() == Color.Empty.ToArgb() || color.A == Color.Transparent.A)
						{
							color = viewState.LineColor;
						}
						viewState.CrossHair.AddOrUpdate(StringTable.LookupString(3L, 6, 1668619263, null), color, value.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762110, 2, 4), SnapshotCache.GetCulture('\u0086', 150)));
					}

					if (firstSeries != null)
					{
						double key = calneVo.Extensions.FindNearest(expiryIndex.Keys.ToList(), strike);
						int index = expiryIndex[key];
						double value = firstSeries.Points[index].YValues[0];
						Color color = firstSeries.Color;
						if (color.ToArgb() == Color.Empty.ToArgb() || color.A == Color.Transparent.A)
						{
							color = viewState.LineColor;
						}
						viewState.CrossHair.AddOrUpdate(StringTable.LookupString(10L, 7, 1668619242, null), color, value.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762106, 6, 4), SnapshotCache.GetCulture('\u00BB', 171)));
					}

					viewState.CrossHair.AddOrUpdate(StringTable.LookupString(11L, 0, 1668619160, null), viewState.LineColor, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673501));

					if (fourthSeries != null)
					{
						// The fourth and second series are indexed by strike position, and their
						// values are formatted with the invariant culture.
						double key = calneVo.Extensions.FindNearest(viewState.StrikeIndexes.Keys.ToList(), strike);
						int index = viewState.StrikeIndexes[key];
						double value = fourthSeries.Points[index].YValues[0];
						Color color = fourthSeries.Color;
						if (color.ToArgb() == Color.Empty.ToArgb() || color.A == Color.Transparent.A)
						{
							color = viewState.LineColor;
						}
						viewState.CrossHair.AddOrUpdate(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762131, 1, 1), color, value.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762108, 0, 13), CultureInfo.InvariantCulture));
					}

					if (secondSeries != null)
					{
						double key = calneVo.Extensions.FindNearest(viewState.StrikeIndexes.Keys.ToList(), strike);
						int index = viewState.StrikeIndexes[key];
						double value = secondSeries.Points[index].YValues[0];
						Color color = secondSeries.Color;
						if (color.ToArgb() == Color.Empty.ToArgb() || color.A == Color.Transparent.A)
						{
							color = viewState.LineColor;
						}
						viewState.CrossHair.AddOrUpdate(StringTable.LookupString(3L, 2, 1668619141, null), color, value.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762110, 2, 8), CultureInfo.InvariantCulture));
					}
				}

				// Posted even when there is no crosshair, so HWND is notified after every refresh
				// that gets past the guards.
				UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		private void OnChartMouseMove(object sender, MouseEventArgs e)
		{
			bool show = true;
			if (!viewState.IsReady)
			{
				show = false;
			}
			else
			{
				HitTestResult hit = chart.HitTest(e.X, e.Y);
				if (hit != null)
				{
					// Axis labels, titles, scrollbar parts and the legend hide the readout; any
					// other element, or a null hit, shows it.
					switch (hit.ChartElementType)
					{
						case ChartElementType.AxisLabelImage:
						case ChartElementType.AxisLabels:
						case ChartElementType.AxisTitle:
						case ChartElementType.ScrollBarThumbTracker:
						case ChartElementType.ScrollBarSmallDecrement:
						case ChartElementType.ScrollBarSmallIncrement:
						case ChartElementType.ScrollBarLargeDecrement:
						case ChartElementType.ScrollBarLargeIncrement:
						case ChartElementType.ScrollBarZoomReset:
						case ChartElementType.LegendArea:
						case ChartElementType.LegendTitle:
						case ChartElementType.LegendHeader:
						case ChartElementType.LegendItem:
							show = false;
							break;
						default:
							show = true;
							break;
					}
				}
			}

			if (show)
			{
				// -1 in both fields marks that there is no pointer position.
				RetryCount = e.X;
				selectedIndex = e.Y;
				UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
				return;
			}

			// Resets and posts only once when the pointer moves onto a hidden element, so further
			// moves there send no more messages.
			if (RetryCount >= 0 && selectedIndex >= 0)
			{
				RetryCount = -1;
				selectedIndex = -1;
				UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
			}
		}
	}
}
