/*
 * Draws consolidation boxes over the visible price bars, keeps a counted market-depth subscription
 * with the data feed, and picks period-dependent strings and boundary tests from the selection's
 * periodicity. DrawPriceBars walks the visible bars once through a five-step state machine: it
 * fills a gradient zone each time a confirmed box is broken, and frames the box still open at the
 * last visible bar. SubscribeDepth and UnsubscribeDepth share the counter in lastTicks, so each
 * subscribe call must be matched by an unsubscribe call unless force is used.
 */
using System;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
	internal sealed partial class ChartPanelRenderer : DrawingObject2
	{
		public void DrawPriceBars(D2DGraphics graphics)
		{
			// Stops without drawing when there is no series or chart, or when the series holds
			// fewer bars than the visible range ends at.
			if (this.PrimarySeries() == null || this.Chart == null || LineSegment.GetBarCount<BarSerieInterface>(this.PrimarySeries(), '\u0096', 'Å') < this.Chart.VisibleEndIndex)
			{
				return;
			}
			// Box state: highest is the top of the current box, lowest and lowIndex are its lowest
			// low, startIndex is its first bar, and state runs from 0 (start a box) to 5 (box
			// confirmed).
			double highest = 0.0;
			double lowest = 0.0;
			int lowIndex = 0;
			int startIndex = 0;
			int state = 0;
			DateTime date = default(DateTime);
			double open = 0.0;
			double high = 0.0;
			double low = 0.0;
			double close = 0.0;
			double volume = 0.0;

			for (int index = this.Chart.VisibleStartIndex; index != this.Chart.VisibleEndIndex; index++)
			{
				PriceStyleParametersSerialization.GetBar<BarSerieInterface>(this.PrimarySeries(), index, ref date, ref open, ref high, ref low, ref close, ref volume, 'ʬ', 653);
				// Bars with a zero close, high or low are skipped and never move the state
				// machine, even when they fall on the last visible bar.
				if (DateConversionExtensions.IsZero(close) || DateConversionExtensions.IsZero(high) || DateConversionExtensions.IsZero(low))
				{
					continue;
				}
				// The last visible bar is never fed into the state machine. It only frames the box
				// still in progress and shades below it.
				if (index == this.Chart.VisibleEndIndex - 1)
				{
					int left = (int)MathHelpers.Round(this.Chart.XPixelFromPeriod(startIndex, false), 415, 477);
					int right = (int)MathHelpers.Round(this.Chart.XPixelFromPeriod(index, false), 288, 354);
					int top = (int)MathHelpers.Round(base.ConvertCoordinate(highest), 392, 458);
					int bottom = (int)MathHelpers.Round(base.ConvertCoordinate(lowest), 504, 442);
					// A confirmed box gets a light grey frame; a box that has at least a low
					// recorded (lowIndex above zero) gets a blue one; otherwise no frame is drawn.
					if (state == 5)
					{
						D2DColor frameColor = ChartRenderHelper.CreateColor(240, 240, 240, 815, 801);
						D2DRect frame = new D2DRect(left, top, right - left + 2, bottom - top);
						SpeedLinesOverlay.DrawRectangleWithStyle(graphics, frame, frameColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, default(D2DLineJoinStyle), null, 522, 547);
					}
					else if (lowIndex > 0)
					{
						D2DColor frameColor = ChartRenderHelper.CreateColor(100, 115, 255, 217, 215);
						D2DRect frame = new D2DRect(left, top, right - left + 2, bottom - top);
						SpeedLinesOverlay.DrawRectangleWithStyle(graphics, frame, frameColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, default(D2DLineJoinStyle), null, 670, 695);
					}
					// The projected level sits below the box low by ProjectionRatio of that low:
					// with lowest 100 and ratio 0.1 the zone reaches down to price 90.
					double projection = base.ConvertCoordinate(lowest - lowest * this.Chart.ProjectionRatio);
					D2DRect zone = new D2DRect(left, bottom, right - left + 2, (float)(projection - bottom));
					D2DGradientStop[] zoneStops = new D2DGradientStop[]
					{
						new D2DGradientStop(0f, new D2DColor(0.2f, D2DColor.White)),
						new D2DGradientStop(1f, new D2DColor(0.2f, D2DColor.Red))
					};
					using (D2DLinearGradientBrush brush = base.GetContext().Control.Device.CreateLinearGradientBrush(zone.left, zone.top, zone.left, zone.bottom, zoneStops, default(D2DGradientExtendMode), default(D2DGradientGamma)))
					{
						graphics.FillRectangle(zone, brush);
					}
					return;
				}
				// Because highest starts at this bar's high, the state 1 test below fails for the
				// same bar, so a new box always reaches state 2 on its first bar.
				if (state == 0)
				{
					startIndex = index;
					lowIndex = 0;
					highest = high;
					lowest = -1.0;
					state = 1;
				}
				// Any new high in states 1 to 4 extends the box top and drops back to state 1.
				// States 3 and 4 follow the box low, and two bars in a row with neither a new high
				// nor a new low confirm the box.
				if (state == 1)
				{
					if (high > highest)
					{
						highest = high;
					}
					else
					{
						state = 2;
					}
				}
				else if (state == 2)
				{
					if (high > highest)
					{
						highest = high;
						state = 1;
					}
					else
					{
						lowIndex = index;
						lowest = low;
						state = 3;
					}
				}
				else if (state == 3)
				{
					if (high > highest)
					{
						highest = high;
						state = 1;
					}
					else if (low < lowest)
					{
						lowest = low;
						lowIndex = index;
					}
					else
					{
						state = 4;
					}
				}
				else if (state == 4)
				{
					if (high > highest)
					{
						highest = high;
						state = 1;
					}
					else if (low < lowest)
					{
						lowest = low;
						lowIndex = index;
						state = 3;
					}
					else
					{
						state = 5;
					}
				}
				// Only a confirmed box can break out. The fill spans from the box top down to the
				// projected level below its low.
				if (state == 5 && (low < lowest || high > highest))
				{
					int boxLeft = (int)MathHelpers.Round(this.Chart.XPixelFromPeriod(startIndex, false), 114, 48);
					int boxRight = (int)MathHelpers.Round(this.Chart.XPixelFromPeriod(index, false), 530, 592);
					int boxTop = (int)MathHelpers.Round(base.ConvertCoordinate(highest), 309, 375);
					float boxBottom = (float)base.ConvertCoordinate(lowest - lowest * this.Chart.ProjectionRatio);
					D2DRect box = new D2DRect(boxLeft, boxTop, boxRight - boxLeft, boxBottom - boxTop);
					D2DGradientStop[] boxStops = new D2DGradientStop[]
					{
						new D2DGradientStop(0f, new D2DColor(0.2f, D2DColor.White)),
						new D2DGradientStop(1f, new D2DColor(0.2f, D2DColor.Red))
					};
					using (D2DLinearGradientBrush brush = this.Chart.Device.CreateLinearGradientBrush(box.left, box.top, box.left, box.bottom, boxStops, default(D2DGradientExtendMode), default(D2DGradientGamma)))
					{
						graphics.FillRectangle(box, brush);
					}
					// Resetting to state 0 and stepping the index back makes the breakout bar run
					// through the loop again as the first bar of the next box.
					state = 0;
					index--;
				}
			}
		}

		public void SubscribeDepth(int depth = 5)
		{
			if (this.chartHost.Feed == null)
			{
				return;
			}
			// The first subscriber, the one that raises the counter to 1, always subscribes. Later
			// callers only subscribe again when they ask for more depth than GetStrokeWidth
			// returns.
			if (StockChartDX.PriceStyles.Settings.Interfaces.ICandleColorsParametersExtensions.IncrementValue(ref this.lastTicks, 189, 210) == 1L)
			{
				ChartRenderer.SetFlag(ref this.isDirty, false, 'ε', 915);
			}
			else if (depth <= this.GetStrokeWidth())
			{
				return;
			}
			this.SetRevision(depth);
			this.chartHost.Feed.SubscribeMarketDepth(this.CurrentSymbol(), depth, null);
		}

		public void UnsubscribeDepth(bool force = false)
		{
			if (this.chartHost.Feed == null)
			{
				return;
			}
			// Nothing is released when the counter is already zero or below.
			if (CandlesParameters.ReadValue(ref this.lastTicks, 744, 'ʞ') <= 0L)
			{
				return;
			}
			// Force zeroes the counter and unsubscribes, whatever the number of holders; otherwise
			// only the last holder's release unsubscribes.
			if (force)
			{
				CandlesVolumeRenderer.ExchangeLong(ref this.lastTicks, 0L, 184, 'Æ');
				this.chartHost.Feed.UnSubscribeMarketDepth(this.CurrentSymbol());
				return;
			}
			if (DepthLevel.DecrementCounter(ref this.lastTicks, 315, 'Ŝ') == 0L)
			{
				this.chartHost.Feed.UnSubscribeMarketDepth(this.CurrentSymbol());
			}
		}

		public string GetLineColor()
		{
			string result;
			// With no selection a fixed string is returned; otherwise the string depends on the
			// selection's periodicity, and any periodicity not named below shares the final
			// default.
			if (this.Selection() == null)
			{
				result = AreaOpacityEnumExtensions.GetString(1694473581, null, 7);
			}
			else
			{
				if (this.Selection().Periodicity == Periodicity.OpenInterval)
				{
					result = StockChartDX.PriceStyles.Settings.HeatmapParameters.GetString(2, 220965872, typeof(StockChartDX.StockChartControl.StringTable), null);
				}
				else
				{
					if (this.Selection().Periodicity == Periodicity.VolumeInterval)
					{
						result = VolumeByPriceOverlay.LookupString(542236579, 2, 14);
					}
					else
					{
						if (this.Selection().Periodicity == Periodicity.MoneyInterval)
						{
							result = ClusterSummary.DecodeString(null, 2, 5L, 361120116);
						}
						else
						{
							if (this.Selection().Periodicity == Periodicity.Weekly)
							{
								result = AreaOpacityEnumExtensions.GetString(1694473582, null, 4);
							}
							else
							{
								result = AreaOpacityEnumExtensions.GetString(1694473570, null, 8);
							}
						}
					}
				}
			}
			return result;
		}

		public string GetFillColor()
		{
			string result;
			// Unlike GetLineColor, this reads Selection without a null test. Range and tick
			// periodicities share one string.
			if (this.Selection().Periodicity == Periodicity.VolumeInterval)
			{
				result = VolumeByPriceOverlay.LookupString(542236579, 2, 11);
			}
			else
			{
				if (this.Selection().Periodicity == Periodicity.RangeInterval || this.Selection().Periodicity == Periodicity.TickInterval)
				{
					result = SupportResistanceZonesLengthExtensions.GetString(2, null, 1213823518);
				}
				else
				{
					result = StockChartDX.PriceStyles.Settings.HeatmapParameters.GetString(5, 220965511, typeof(HeatmapSeries.SquaredDeviation), null);
				}
			}
			return result;
		}

		public bool IsDifferentPeriod(DateTime first, DateTime second)
		{
			bool result;
			// Open and volume intervals compare session indexes, tick intervals compare date
			// parts, and all other periodicities compare only the month number, so the same month
			// in two different years is not a different period.
			if (this.Selection().Periodicity == Periodicity.OpenInterval || this.Selection().Periodicity == Periodicity.VolumeInterval)
			{
				result = HeikinAshiBarRenderer.GetSessionIndex(ref first, 854, 'ͤ') != HeikinAshiBarRenderer.GetSessionIndex(ref second, 101, 'W');
			}
			else
			{
				if (this.Selection().Periodicity == Periodicity.TickInterval)
				{
					result = OnIndicatorPropertiesClickedEventArgs.GetDatePart(ref first, 146, 204) != OnIndicatorPropertiesClickedEventArgs.GetDatePart(ref second, 731, 645);
				}
				else
				{
					result = first.Month != second.Month;
				}
			}
			return result;
		}

		public void IsEditing()
		{
			// Both cleared collections are emptied before the background refresh starts, so the
			// refresh begins from empty state.
			this.GetContext().Clear();
			this.InitializeDefaults().Clear();
			this.StartBackgroundRefresh();
		}

		public void ApplyPosition(bool visible, OpenPosition position)
		{
			// Visibility is set on the position view before the position itself is passed in.
			this.chartHost.PositionView.SetPositionVisible(visible);
			this.chartHost.PositionView.SetPosition(position);
		}
	}
}
