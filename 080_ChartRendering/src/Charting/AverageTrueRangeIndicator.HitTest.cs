/*
 * Provides an indicator's mouse hit testing, double-click handling, display text, value formatting
 * and an average true range over the newest bars. HitTest and HandleDoubleClick both check
 * overlays first. They then turn the mouse x into an absolute bar index by adding
 * FirstVisibleIndex to the chart's x value, and read that bar's prices. AverageTrueRange walks
 * backwards from the last bar, pairing each bar with the bar before it.
 */
using DataFeed;
using StockChartDX;
using System;
using System.Globalization;
using unvell.D2DLib;

namespace Charting
{
	internal sealed partial class AverageTrueRangeIndicator : ChartIndicator2
	{
		public override bool HitTest(D2DPoint mouse_loc)
		{
			bool result = false;

			// The overlay is checked before visibility, so it still takes clicks while the
			// indicator is hidden.
			if (_quoteViewerOverlay.HitTest(mouse_loc))
			{
				return true;
			}

			if (!IsVisible)
			{
				return result;
			}

			if (base.Chart == null)
			{
				return false;
			}

			DataFeed.BarSerie barSerie = GetLineWidth();
			int count = (barSerie == null ? 0 : StockChartDX.OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(barSerie, 'Ƽ', 437));

			if (count > 0)
			{
				DateTime time = default(DateTime);
				double open = 0.0;
				double high = 0.0;
				double low = 0.0;
				double close = 0.0;
				double volume = 0.0;
				double BodyThird;

				double current_bar_this_index = base.Chart.XValueFromPixel(mouse_loc.x) + base.Chart.FirstVisibleIndex;
				// The fractional index is passed through RoundValue before the cast, unlike the
				// double-click path, which only truncates.
				int index = (int)OhlcSeriesPainter.RoundValue(current_bar_this_index, 'F', 17);

				// Any bar can be hit: with 100 bars indices 0 to 99 are valid. The double-click
				// path excludes index 0.
				if ((index >= 0) && (index < count))
				{
					PriceLevelGroup.ReadBar<BarSerieInterface>(GetLineWidth(), index, ref time, ref open, ref high, ref low, ref close, ref volume, 'Ī', 'Ő');

					BodyThird = ConvertToPixel((open + high + low + close) * 0.25);

					double precision = 10.0;
					double MinOC = ConvertToPixel(high);
					double MaxOC = ConvertToPixel(low);

					// A hit needs mouse y strictly between the pixel of high minus 10 and the
					// pixel of low plus 10, so the bar's price span is widened by a 10-pixel
					// margin.
					if ((MinOC - precision < mouse_loc.y) && (MaxOC + precision > mouse_loc.y))
					{
						// A hit also switches the chart into selection mode as a side effect.
						base.Chart.ApplyToggle(ChartMode.Selection, true);
						return true;
					}
				}
			}
			return result;
		}

		public override bool HandleDoubleClick(D2DPoint mouse_loc)
		{
			bool result = false;

			try
			{
				ValuePanelElement overlay = (ValuePanelElement)this.GetOverlayRenderer();
				StockChartControl control;
				control = base.Chart;

				if ((overlay != null) && (overlay.HitTest(mouse_loc)))
				{
					return true;
				}

				// A click inside the chart's active indicator counts as handled only when this
				// indicator owns it.
				if ((control != null) && (control.ActiveIndicator != null) && (control.ActiveIndicator.Owner == this) && (control.ActiveIndicator.ContainsPoint(mouse_loc)))
				{
					return true;
				}

				DataFeed.BarSerie barSerie = GetLineWidth();
				int count = (barSerie == null ? 0 : StockChartDX.OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(barSerie, '\u038D', 900));

				if (count > 0)
				{
					if (control.GetSettings().IsDrawingMode())
					{
						if (control.isDragging)
						{
							return result;
						}
						else
						{
							return result;
						}
					}
					else
					{
						// The cast truncates toward zero: an x value of 3.6 with FirstVisibleIndex
						// 20 gives bar 23.
						int index = (int)(control.XValueFromPixel(mouse_loc.x) + control.FirstVisibleIndex);

						if ((index > 0) && (index <= (count - 1)))
						{
							DateTime time = default(DateTime);
							double open = 0.0;
							double high = 0.0;
							double low = 0.0;
							double close = 0.0;
							double volume = 0.0;

							PriceLevelGroup.ReadBar<BarSerieInterface>(GetLineWidth(), index, ref time, ref open, ref high, ref low, ref close, ref volume, 'ͼ', '̆');
							double BodyThird = ConvertToPixel((open + high + low + close) * 0.25);
						}
					}
				}

			}
			catch (Exception ex)
			{
				// Any exception is handed to the chart, when there is one, and the click is
				// reported as not handled.
				Exception e = ex;
				if (base.Chart != null)
				{
					base.Chart.HandleException(e);
				}
				return false;
			}
			return result;
		}

		public override string ToString()
		{
			DataFeed.ChartSelection selection = this.GetSecondaryColor();
			// Falls back to Name when there is no selection or its identifier text is null.
			return (selection == null ? null : PageCache2.GetIdentifierText<DataFeed.ChartSelection>(selection, '˥', '˄')) ?? this.Name;
		}

		public string FormatValue(double a)
		{
			// A host delegate, when present, formats the value; otherwise a format string and the
			// invariant culture are used.
			if (GetHost() == null)
			{
				object format = BitmapRenderer.FormatText<string, object>(StockChartDX.OnChangeTooltipArgs.DecodeString(8, null, 234846193, null), base.Chart.LineThickness, 1001, 'Ά');
				return a.ToString(format as string, CultureInfo.InvariantCulture);
			}
			else
			{
				return GetHost().Invoke(a);
			}
		}

		public double AverageTrueRange(int a)
		{
			double result = 0.0;
			int index = 0;
			DataFeed.BarSerie barSerie = GetLineWidth();
			int num = ((barSerie == null) ? 0 : StockChartDX.OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(barSerie, '\u0081', 136));
			// Returns NaN when the period is below 1 or the series has fewer bars than the period.
			if (a >= 1)
			{
				if (num >= a)
				{
					while (index < a)
					{
						BarInterface bar = PriceHelpers.GetBar<BarSerieInterface>(GetLineWidth(), ((num - 1) - index), '\u008A', 195);
						if (bar != null)
						{
							double height = 0.0;
							double low = 0.0;
							OhlcSeriesPainter.ExtractHighLow<BarInterface>(bar, ref height, ref low, '͙', 861);
							BarInterface previous = PriceHelpers.GetBar<BarSerieInterface>(GetLineWidth(), ((num - 2) - index), 'Ǻ', 435);
							if (previous == null)
							{
								break;
							}
							double bar2 = ChartStateRecord.GetClosePrice<BarInterface>(previous, 571, 548);
							double num2 = (height - low);
							double num3 = Math.Abs((height - bar2));
							double num4 = Math.Abs((low - bar2));
							// Adds the true range, the largest of high minus low and the distances
							// from high and low to the previous close. With high 12, low 10 and
							// previous close 9, that is max(2, 3, 1) = 3.
							result = (result + Math.Max(Math.Max(num2, num3), num4));
							index++;
						}
						else
						{
							break;
						}
					}
					// If the loop stops early on a missing bar, the partial sum is still divided
					// by the full period.
					return (result / a);
				}
				return double.NaN;
			}
			return double.NaN;
		}
	}
}
