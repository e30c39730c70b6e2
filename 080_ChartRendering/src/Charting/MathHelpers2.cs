// The footprint price style's drawing (StockChartControl.PriceStyle = psCandleFootprint), price range and set-up;
// lines moved from ChartRendering/StockChartXCustomDXPriceStyles.CandleFootPrint.cs (FootprintRenderer), another
// version of this renderer, with the calls renamed to this version's (GetPriceRange = GetValueRange, OnDetach =
// Refresh, as the sibling renderer ImbalanceSeries holds them). Its footprint levels are the built indicator's
// AverageTrueRangeIndicator.GetLevelsByPrice (per bar, price to DisplayItemState).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace Charting
{
	internal sealed partial class MathHelpers2
	{
		private double _barWidthHalf;
		// The largest half level height of the last draw (the other version's RenderState.HalfLevelHeight).
		private float halfLevelHeight;

		public MathHelpers2()
		{
			SetVisible(true);
		}

		/// <summary>
		/// Widens the base price range by one tick on each side. Then, when totals are shown, it
		/// adds enough whole ticks to fit one text line plus the level half-height and padding
		/// above or below the candles.
		/// </summary>
		public override void GetValueRange(out double low, out double high)
		{
			base.GetValueRange(out low, out high);

			var loader = Owner as AverageTrueRangeIndicator;

			if (loader == null)
				return;

			SymbolSelection symbol = loader.GetSecondaryColor()?.SymbolSelection;

			if (LineOnCloseRenderer.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, 207, '\u0089'))
				return;

			double lowTick = RegressionChannelTool.RoundPriceToTick<SymbolSelection>(symbol, low, '\u0015', '6');

			if (!VolumeOverlayParameters.IsInvalidValue(lowTick, 272, 'Ť') && !OnExceptionEventArgs.IsInfiniteValue(lowTick, 954, 908))
				low = low - lowTick;

			double highTick = RegressionChannelTool.RoundPriceToTick<SymbolSelection>(symbol, high, '\u00B2', '\u0091');

			if (!VolumeOverlayParameters.IsInvalidValue(highTick, 4, 'p') && !OnExceptionEventArgs.IsInfiniteValue(highTick, 577, 631))
				high = high + highTick;

			var barWidthParams = GetFootprintParameters();

			if (barWidthParams == null)
				return;

			if (Owner?.GetHost() == null || Chart == null)
				return;

			var charSize = Chart.FetchChartSize();

			if (DomHeatmapIndicator.IsInvalidSize(ref charSize, 830, '\u0307'))
				return;

			// Text height plus 4 px padding, the largest half level height from the last draw, and
			// a 2 px gap. Example: 14 + 4 + 6 + 2 = 26 px.
			float textSpace = Chart.FetchChartSize().height + 4f + halfLevelHeight + 2f;

			if (barWidthParams.BottomDisplayItem != TradesAndVolumesTotalCandleDisplayItem.None)
			{
				float lowPixel = (float)Owner.GetHost().PriceToY(low);
				float nextPixel = (float)Owner.GetHost().PriceToY(low + lowTick);
				// Clamped to at least 1 px so that a zero tick height cannot produce a division by
				// zero or an infinite tick count.
				float tickPixels = Math.Max(Math.Abs(lowPixel - nextPixel), 1f);

				// Rounded up so the added space is never less than the text needs. Example: 26 px
				// over 4 px per tick gives 7 ticks.
				int lowTicks = (int)Math.Ceiling((double)(textSpace / tickPixels));

				low = low - lowTick * lowTicks;
			}

			if (barWidthParams.TopDisplayItem == TradesAndVolumesTotalCandleDisplayItem.None)
				return;

			float highPixel = (float)Owner.GetHost().PriceToY(high);
			// Measured one tick below high, so the pixel height of the tick nearest the top edge
			// is used.
			float highTickPixels = Math.Max(Math.Abs((float)Owner.GetHost().PriceToY(high - highTick) - highPixel), 1f);

			int highTicks = (int)Math.Ceiling((double)(textSpace / highTickPixels));

			high = high + highTick * highTicks;
		}

		/// <summary>
		/// On a switch to this style, the view moves to the last six records, or fewer if there are
		/// not enough.
		/// </summary>
		public override void Refresh()
		{
			if (Chart == null)
				return;

			int recordCount = Chart.CountSeriesItems();

			if (recordCount < 1)
				return;

			Chart.LastIndex = recordCount - 1;

			int firstPeriod = recordCount - 1 - 5;

			if (firstPeriod < 0)
				firstPeriod = 0;

			Chart.FirstVisibleIndex = firstPeriod;
		}

		/// <summary>
		/// Draws every visible bar as a candle body and wick, then its footprint. Any exception is
		/// passed to the chart and not thrown.
		/// </summary>
		public override void Draw(D2DGraphics graphics, bool disposed = false)
		{
			try
			{
				if (Chart == null || Owner == null || Owner.GetHost() == null)
					return;

				var loader = Owner as AverageTrueRangeIndicator;

				if (loader == null || loader.GetLevelsByPrice() == null) return;

				var barSerie = loader.GetLineWidth();

				int barCount = barSerie != null ? OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(barSerie, 'v', 127) : 0;

				if (!Owner.IsEnabled || barSerie == null || barCount < 1) return;

				var cff = GetFootprintParameters();

				if (cff == null)
					return;

				double leftX = 0, rightX = 0, barWidth = 0;

				int lastBar = Chart.GetVisibleCount2();

				if (lastBar > 1)
				{
					leftX = Chart.XPixelFromPeriod(lastBar - 1, false);
					rightX = Chart.XPixelFromPeriod(lastBar, false);

					barWidth = rightX - leftX;

					// The gap on each side of the candle within one period. It is capped at 5 px.
					_barWidthHalf = (rightX - leftX) * 0.5 - Chart.ZoomFactor * 0.5;

					if (_barWidthHalf > 5d)
						_barWidthHalf = 5d;

					if (_barWidthHalf > Chart.Offset)
						Chart.Offset = (int)OhlcSeriesPainter.RoundValue(_barWidthHalf, '@', 23);
				}

				// This resets leftX and rightX so that bodyWidth below reduces to 2 × (half width
				// + wick offset).
				leftX = 0;
				rightX = 0;

				_barWidthHalf = CandlesFootprintImbalanceAborptionParameters.RoundValue(_barWidthHalf * 0.75, 'ʆ', 'ˈ');

				if (_barWidthHalf > Chart.Offset)
					Chart.Offset = (int)OhlcSeriesPainter.RoundValue(_barWidthHalf, 'ϗ', 896);

				var upColor = OnSeriesMovedEventArgs.AreColorsDifferent(Owner.GetBackgroundColor(), D2DColor.Transparent, 'Ɠ', 'ƶ')
					? Owner.GetBackgroundColor()
					: Chart.gridColor;
				var downColor = OnSeriesMovedEventArgs.AreColorsDifferent(Owner.GetFillColor(), D2DColor.Transparent, '̺', '̟')
					? Owner.GetFillColor()
					: Chart.downColorValue;

				var useBarColors = PriceStyleParametersSerialization.CompareStrings<string, string>(Chart.StatusText, Owner.Name, true, 'E', 81) == 0;

				int candleWidth = Chart.ZoomFactor;
				int wickHalf = candleWidth / 2;

				if (wickHalf < 1)
					wickHalf = 0;

				float wickOffset = MathHelpers2.Min(wickHalf, 3f, 'ϟ', 914);
				float bodyWidth = (float)(rightX - leftX + 2d * (_barWidthHalf + wickOffset));
				// Space on each side for the footprint cells: half of the period width, less the
				// body and 4 px padding.
				float sideWidth = (float)(barWidth - 4d - bodyWidth) * 0.5f;

				int visibleCount = Chart.LastIndex - Chart.FirstVisibleIndex + 1;

				var points = new List<double[]>();
				points.Add(new double[visibleCount]);
				points.Add(new double[visibleCount]);
				points.Add(new double[visibleCount]);
				points.Add(new double[visibleCount]);

				// This is clamped only after the arrays were sized from the unclamped range. A
				// negative first period would therefore make the arrays longer than the loop
				// fills.
				if (Chart.FirstVisibleIndex < 0)
					Chart.FirstVisibleIndex = 0;

				int endPeriod = Chart.LastIndex + 1;

				DateTime barTime = default(DateTime);
				double open = 0, high = 0, low = 0, close = 0, volume = 0;

				int pointIndex = 0;

				for (int period = Chart.FirstVisibleIndex; period < endPeriod; period++)
				{
					PriceLevelGroup.ReadBar<BarSerieInterface>(barSerie, period, ref barTime, ref open, ref high, ref low, ref close, ref volume, 'ų', 'ĉ');

					points[0][pointIndex] = open;
					points[1][pointIndex] = high;
					points[2][pointIndex] = low;
					points[3][pointIndex] = close;

					pointIndex++;
				}

				// Converts the OHLC prices in place to pixel Y values. The loop below reads them
				// as coordinates.
				Owner.CollectPoints(ref points);

				if (Chart.ShowVolume)
					(Owner as AverageTrueRangeIndicator)?.DrawVolume(graphics);

				pointIndex = 0;
				// This caches price to pixel Y for the current frame so footprint levels reuse the
				// values. The first Y stored for a price is kept.
				var priceToY = new Dictionary<double, float>();

				for (int period = Chart.FirstVisibleIndex; period < endPeriod; period++)
				{
					leftX = Chart.XPixelFromPeriod(period, false);
					rightX = leftX;

					PriceLevelGroup.ReadBar<BarSerieInterface>(barSerie, period, ref barTime, ref open, ref high, ref low, ref close, ref volume, 'ĥ', 'ş');

					bool oddCandle = Owner.IsOdd(candleWidth);
					bool oddHalf = Owner.IsOdd((int)_barWidthHalf);

					// Shrinks the half width by one when its odd/even parity differs from the
					// candle width, so the body stays symmetrical around the wick. It never goes
					// below 1.
					if ((oddCandle != oddHalf || (!oddHalf && candleWidth == 1)) && _barWidthHalf > 1d)
						_barWidthHalf--;

					double openY = points[0][pointIndex];
					double highY = points[1][pointIndex];
					double lowY = points[2][pointIndex];
					double closeY = points[3][pointIndex];

					if (!priceToY.ContainsKey(open))
						priceToY.Add(open, (float)openY);
					if (!priceToY.ContainsKey(high))
						priceToY.Add(high, (float)highY);
					if (!priceToY.ContainsKey(low))
						priceToY.Add(low, (float)lowY);
					if (!priceToY.ContainsKey(close))
						priceToY.Add(close, (float)closeY);

					if (MathHelpers.Abs(high - low, 437, 779) > double.Epsilon)
					{
						ChartUtilities.DrawStyledLine<D2DGraphics>(graphics, (float)leftX, (float)highY, (float)rightX, (float)lowY, Owner.GetPrimaryColor(), Owner.GetLineWidth(), DateTimeConversions.ToDashStyle(Owner.GetStrokeStyle()),
										  D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 9, 101);
					}

					var body = new D2DRect((float)(leftX - _barWidthHalf - wickOffset),
										   (float)OnFlatOpenPositionArgs.SelectMathResult(openY, closeY, 1010, 962),
										   (float)(rightX - leftX + 2d * (_barWidthHalf + wickOffset)),
										   (float)MathHelpers.Abs(closeY - openY, 831, 779));

					var barColor = period < Chart.colorPalette.Count ? Chart.colorPalette[period] : D2DColor.Transparent;

					if (useBarColors && OnSeriesMovedEventArgs.AreColorsDifferent(barColor, D2DColor.Transparent, 'Ĉ', 'ĭ'))
					{
						graphics.FillRectangle(body, barColor);

						if (open < close)
						{
							if (OnSeriesMovedEventArgs.AreColorsDifferent(Chart.CandleUpOutlineColor, D2DColor.Transparent, 'į', 'Ċ'))
								AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(graphics, body, Chart.CandleUpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 621, 546);
						}
						else if (open > close)
						{
							if (OnSeriesMovedEventArgs.AreColorsDifferent(Chart.CandleDownOutlineColor, D2DColor.Transparent, 'ͣ', '͆'))
								AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(graphics, body, Chart.CandleDownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 621, 546);
						}
					}
					else if (open > close)
					{
						graphics.FillRectangle(body, downColor);

						if (OnSeriesMovedEventArgs.AreColorsDifferent(Chart.CandleDownOutlineColor, D2DColor.Transparent, '̝', '̸'))
							AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(graphics, body, Chart.CandleDownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 621, 546);
					}
					else if (open < close)
					{
						graphics.FillRectangle(body, upColor);

						if (OnSeriesMovedEventArgs.AreColorsDifferent(Chart.CandleUpOutlineColor, D2DColor.Transparent, 'à', 'Å'))
							AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(graphics, body, Chart.CandleUpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 621, 546);
					}
					else
					{
						double dojiTop = closeY;
						double dojiBottom = openY;

						// For a flat doji the line is raised 1 px at one end, so it is never zero
						// length.
						if (MathHelpers.Abs(dojiBottom - dojiTop, 868, 779) < double.Epsilon)
							dojiTop = dojiBottom - 1d;

						graphics.DrawLine((float)(leftX - _barWidthHalf - wickOffset), (float)dojiTop, (float)(rightX + _barWidthHalf + wickOffset), (float)dojiBottom,
										  Owner.GetPrimaryColor(), Owner.GetLineWidth(), DateTimeConversions.ToDashStyle(Owner.GetStrokeStyle()),
										  D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
					}

					ConcurrentDictionary<double, AverageTrueRangeIndicator.DisplayItemState> levels;

					// Bars with no footprint data still get a body; DrawFootprint returns at once
					// for a null map.
					if (!loader.GetLevelsByPrice().TryGetValue(period, out levels))
						levels = null;

					DrawFootprint(graphics, cff, loader, barSerie, period, (float)leftX, wickOffset, sideWidth, (float)lowY, (float)highY, levels, priceToY);

					pointIndex++;
				}

				if (cff.DrawLastPriceLine)
				{
					var lastPriceY = (float)Owner.ConvertToPixel(barSerie.GetLastPrice());
					int lineRight = Chart.plotWidth - Chart.rightPadding;

					graphics.DrawLine(0f, lastPriceY, lineRight, lastPriceY, cff.LastPriceLineColor, cff.LastPriceLineWidth, cff.LastPriceLineStyle,
									  D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
				}
			}
			catch (Exception ex)
			{
				Chart?.HandleException(ex);
			}
		}

		/// <summary>
		/// Draws one candle's footprint: a bar or text cell per price level on each side of the
		/// body, with optional totals above and below. It returns early on a null or empty input or
		/// when no values are usable.
		/// </summary>
		private void DrawFootprint(D2DGraphics graphics, CandlesFootprintParameters cff, AverageTrueRangeIndicator loader, BarSerie barSerie,
								   int chartWindowPeriod, float barX, float wickOffset, float sideWidth, float lowPixel, float highPixel,
								   ConcurrentDictionary<double, AverageTrueRangeIndicator.DisplayItemState> times, Dictionary<double, float> priceToY)
		{
			if (graphics == null) return;
			if (Owner == null) return;

			Font chartFont = Chart == null ? null : AlertLine.GetControlFont<Control>(Chart, 361, 'D');

			if (chartFont == null) return;
			if (times == null) return;

			if (times.Count < 1) return;

			if (loader == null) return;

			SymbolSelection symbol = loader.GetSecondaryColor()?.SymbolSelection;

			if (LineOnCloseRenderer.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, 422, 'Ǡ')) return;

			// Grouping happens before the maxima are taken, so bar widths and alpha values scale
			// against the grouped totals.
			times = Filter(cff, loader.GetSecondaryColor().SymbolSelection, times);

			if (times.Count < 1) return;

			var backColor = (Chart.BackGradientBottom * (0.5f)) + (Chart.BackGradientTop * (0.5f));

			int luminance = OnChangeChartStyleParametersEventArgs.GetLuminance(ref backColor, 749, (char)647);

			// The bright colours are used on a light background and the paler ones on a dark
			// background, so they keep their contrast.
			var positiveColor = luminance > 127 ? D2DColor.Green : D2DColor.PaleGreen;
			var negativeColor = luminance > 127 ? D2DColor.Red : D2DColor.Coral;

			var dataFeed = AreaSeriesRenderer2.GetDataFeed<SymbolSelection>(loader.GetSecondaryColor().SymbolSelection, 758, 'ˈ');

			var validTimes = times.Where(d => d.Value != null);

			if (!validTimes.Any()) return;

			double maxLeft = validTimes.Max(d => d.Value.GetDisplayValue(cff.LeftDisplayItem, true));
			double maxRight = validTimes.Max(d => d.Value.GetDisplayValue(cff.RightDisplayItem, true));

			// maxValue is the shared scale for both sides, so left and right bars of the same
			// length mean the same amount.
			double maxValue = RectangleTool.ClampMax(maxLeft, maxRight, 941, 'Λ');
			double maxDelta = validTimes.Max(d => d.Value.GetDisplayValue(TradesAndVolumesDisplayItem.Delta, true));

			if (OnExceptionEventArgs.IsInfiniteValue(maxValue, 696, 654)) return;
			if (VolumeOverlayParameters.IsInvalidValue(maxValue, 4, 'p')) return;
			// Stops before any division by a zero or negative maximum in the bar width and alpha
			// steps.
			if (maxValue < double.Epsilon) return;

			float leftAreaLeft = (float)(barX - _barWidthHalf - wickOffset - sideWidth);
			float leftAreaRight = leftAreaLeft + sideWidth;
			float rightAreaLeft = (float)(barX + _barWidthHalf + wickOffset);

			float maxHalfHeight = 0f;

			var leftHmmRects = new Dictionary<double, D2DRect>();
			var rightHmmRects = new Dictionary<double, D2DRect>();

			// The first pass only measures. Each level spans from its own price to the next
			// grouped price, and its rectangle is centred on the price line and inset 1 px top and
			// bottom.
			foreach (var level in times.OrderBy(d => d.Key))
			{
				if (level.Value == null) continue;

				double price = level.Key;
				float priceY = GetPriceY(price, ref priceToY);

				if (dataFeed != null)
				{
					// With a data feed, the next level comes from the feed's own tick steps, which
					// may be uneven. Without one, it is a fixed tick size times the grouping.
					for (int step = 0; step < cff.TickGrouping; step++)
						price = dataFeed.GetNextTick(loader.GetSecondaryColor().SymbolSelection, price);
				}
				else
				{
					double tickSize = RegressionChannelTool.RoundPriceToTick<SymbolSelection>(loader.GetSecondaryColor().SymbolSelection, price, 'ɒ', 'Ⱦ');
					price += tickSize * cff.TickGrouping;
				}

				float nextY;

				if (!priceToY.TryGetValue(price, out nextY))
				{
					nextY = (float)Owner.ConvertToPixel(price);
					priceToY.Add(price, nextY);
				}

				// The Y axis grows downward, so the higher price has the smaller Y and this height
				// is positive.
				float levelHeight = priceY - nextY;
				float halfHeight = levelHeight * 0.5f;

				maxHalfHeight = Math.Max(maxHalfHeight, halfHeight);

				if (cff.LeftDrawingStyle == FootprintDrawingStyle.BarWidth || cff.LeftDrawingStyle == FootprintDrawingStyle.DeltaColoredBarWidth)
				{
					double ratio = level.Value.GetDisplayValue(cff.LeftDisplayItem, true) / maxValue;
					float width = (float)(sideWidth * ratio);

					// Left bars are anchored at the body side and grow outward to the left, width
					// proportional to value/maxValue.
					leftHmmRects.Add(level.Key, new D2DRect(leftAreaRight - width, nextY + 1f + halfHeight, width, levelHeight - 2f));
				}
				else
				{
					leftHmmRects.Add(level.Key, new D2DRect(leftAreaLeft, nextY + 1f + halfHeight, sideWidth, levelHeight - 2f));
				}

				if (cff.RightDrawingStyle == FootprintDrawingStyle.BarWidth || cff.RightDrawingStyle == FootprintDrawingStyle.DeltaColoredBarWidth)
				{
					double ratio = level.Value.GetDisplayValue(cff.RightDisplayItem, true) / maxValue;
					float width = (float)(sideWidth * ratio);

					rightHmmRects.Add(level.Key, new D2DRect(rightAreaLeft, nextY + 1f + halfHeight, width, levelHeight - 2f));
				}
				else
				{
					rightHmmRects.Add(level.Key, new D2DRect(rightAreaLeft, nextY + 1f + halfHeight, sideWidth, levelHeight - 2f));
				}
			}

			// This is stored for the total text positions.
			halfLevelHeight = maxHalfHeight;

			foreach (var level in times)
			{
				if (level.Value == null) continue;

				D2DRect leftRect;

				if (leftHmmRects.TryGetValue(level.Key, out leftRect) && cff.LeftDisplayItem != TradesAndVolumesDisplayItem.None)
				{
					double leftValue = level.Value.GetDisplayValue(cff.LeftDisplayItem, true);
					var leftAlignment = DWriteTextAlignment.Trailing;

					var newColorLeft = cff.LeftColor;
					var fontLeftColor = Chart.ChartForeColor;

					if (cff.LeftDrawingStyle == FootprintDrawingStyle.TextOnly)
					{
						fontLeftColor = newColorLeft;
						leftAlignment = DWriteTextAlignment.Center;
					}
					else
					{
						switch (cff.LeftDrawingStyle)
						{
							case FootprintDrawingStyle.Transparency:
								newColorLeft.a = GetAlpha(leftValue, maxValue);
								break;
							case FootprintDrawingStyle.DeltaColoredTransparency:
								{
									var delta = level.Value.GetDisplayValue(TradesAndVolumesDisplayItem.Delta, false);

									newColorLeft = delta > double.Epsilon ? positiveColor : negativeColor;

									var transparency = GetAlpha(MathHelpers.Abs(delta, 136, 779), maxDelta);

									// The result of this blend is discarded. Only the alpha set on
									// the next line takes effect.
									_ = (newColorLeft * (transparency)) + (backColor * (1f - transparency));

									newColorLeft.a = GetAlpha(MathHelpers.Abs(delta, 741, 779), maxDelta);
									break;
								}
							case FootprintDrawingStyle.DeltaColoredBarWidth:
								newColorLeft = level.Value.GetDisplayValue(TradesAndVolumesDisplayItem.Delta, false) > double.Epsilon ? positiveColor : negativeColor;
								break;
						}

						graphics.FillRectangle(leftRect, newColorLeft);

						fontLeftColor = newColorLeft.InverseBW();
					}

					var text = level.Value.GetDisplayText(cff.LeftDisplayItem, false);
					var leftTextSize = Chart.MeasureText(graphics, text, AlertLine.GetControlFont<Control>(Chart, 293, 'D'));

					// Text is drawn only if it fits the cell in both directions, so cells that are
					// too narrow or short show the fill alone.
					if (leftTextSize.height < leftRect.Height && leftTextSize.width < leftRect.Width)
					{
						var tRect = default(D2DRect);
						tRect.left = leftRect.left;
						tRect.top = leftRect.top;
						tRect.Width = leftRect.Width - 4f;
						tRect.Height = leftRect.Height;

						bool bold;

						// The level holding the side's maximum is drawn in bold, except in
						// text-only mode.
						if (cff.LeftDrawingStyle != FootprintDrawingStyle.TextOnly && MathHelpers.Abs(leftValue - maxLeft, 122, 779) < double.Epsilon)
							bold = true;
						else
							bold = AlertLine.GetControlFont<Control>(Chart, 520, 'D').Bold;

						graphics.DrawText(text, fontLeftColor, AlertLine.GetControlFont<Control>(Chart, 933, 'D'), tRect, leftAlignment, DWriteParagraphAlignment.Center,
										  bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
										  AlertLine.GetControlFont<Control>(Chart, 68, 'D').Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
										  DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
					}
				}

				D2DRect rightRect;

				if (!rightHmmRects.TryGetValue(level.Key, out rightRect) || cff.RightDisplayItem == TradesAndVolumesDisplayItem.None)
					continue;

				double rightValue = level.Value.GetDisplayValue(cff.RightDisplayItem, true);
				var rightAlignment = DWriteTextAlignment.Leading;

				var newColorRight = cff.RightColor;
				var fontRightColor = Chart.ChartForeColor;

				if (cff.RightDrawingStyle == FootprintDrawingStyle.TextOnly)
				{
					fontRightColor = newColorRight;
					rightAlignment = DWriteTextAlignment.Center;
				}
				else
				{
					switch (cff.RightDrawingStyle)
					{
						case FootprintDrawingStyle.Transparency:
							newColorRight.a = GetAlpha(rightValue, maxValue);
							break;
						case FootprintDrawingStyle.DeltaColoredTransparency:
							{
								var delta = level.Value.GetDisplayValue(TradesAndVolumesDisplayItem.Delta, false);

								newColorRight = delta > double.Epsilon ? positiveColor : negativeColor;

								var transparency = GetAlpha(MathHelpers.Abs(delta, 918, 779), maxDelta);

								_ = (newColorRight * (transparency)) + (backColor * (1f - transparency));

								newColorRight.a = GetAlpha(MathHelpers.Abs(delta, 712, 779), maxDelta);
								break;
							}
						case FootprintDrawingStyle.DeltaColoredBarWidth:
							newColorRight = level.Value.GetDisplayValue(TradesAndVolumesDisplayItem.Delta, false) > double.Epsilon ? positiveColor : negativeColor;
							break;
					}

					graphics.FillRectangle(rightRect, newColorRight);

					fontRightColor = newColorRight.InverseBW();
				}

				var rightText = level.Value.GetDisplayText(cff.RightDisplayItem, false);
				var rightTextSize = Chart.MeasureText(graphics, rightText, AlertLine.GetControlFont<Control>(Chart, 496, 'D'));

				if (rightTextSize.height < rightRect.Height && rightTextSize.width < rightRect.Width)
				{
					var centeredRect = default(D2DRect);
					centeredRect.left = rightRect.left + 4f;
					centeredRect.top = rightRect.top;
					centeredRect.Width = rightRect.Width - 4f;
					centeredRect.Height = rightRect.Height;

					bool bold;

					if (cff.RightDrawingStyle != FootprintDrawingStyle.TextOnly && MathHelpers.Abs(rightValue - maxRight, 538, 779) < double.Epsilon)
						bold = true;
					else
						bold = AlertLine.GetControlFont<Control>(Chart, 157, 'D').Bold;

					graphics.DrawText(rightText, fontRightColor, AlertLine.GetControlFont<Control>(Chart, 837, 'D'), centeredRect, rightAlignment, DWriteParagraphAlignment.Center,
									  bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
									  AlertLine.GetControlFont<Control>(Chart, 960, 'D').Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
									  DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
				}
			}

			var topText = BuildTotalText(times, cff.TopDisplayItem);

			if (!string.IsNullOrEmpty(topText))
			{
				var textSize = Chart.MeasureText(graphics, topText, Chart.Font);

				// Totals are skipped when they are wider than both side areas together, so they
				// never overflow into neighbouring candles.
				if (textSize.width <= 2f * sideWidth)
				{
					// Placed above the candle high, past the half level that extends beyond it,
					// with a 2 px gap.
					var lrElement = new D2DRect(barX - sideWidth, highPixel - halfLevelHeight - textSize.height - 2f, 2f * sideWidth, textSize.height);

					graphics.DrawText(topText, Chart.ChartForeColor, Chart.Font, lrElement, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
									  Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
									  Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
									  DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
				}
			}

			var bottomText = BuildTotalText(times, cff.BottomDisplayItem);

			if (!string.IsNullOrEmpty(bottomText))
			{
				var textSize = Chart.MeasureText(graphics, bottomText, Chart.Font);

				if (textSize.width <= 2f * sideWidth)
				{
					var lrElement = new D2DRect(barX - sideWidth, lowPixel + halfLevelHeight + 2f, 2f * sideWidth, textSize.height);

					graphics.DrawText(bottomText, Chart.ChartForeColor, Chart.Font, lrElement, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
									  Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
									  Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
									  DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
				}
			}
		}

		/// <summary>
		/// Returns the cached Y for a price, or scales it and stores it. With a null cache it
		/// scales the price without storing.
		/// </summary>
		private float GetPriceY(double price, ref Dictionary<double, float> cache)
		{
			float y = float.NaN;

			if (cache == null)
				return (float)Owner.ConvertToPixel(price);

			if (!cache.TryGetValue(price, out y))
			{
				y = (float)Owner.ConvertToPixel(price);
				cache.Add(price, y);
			}

			return y;
		}

		private CandlesFootprintParameters GetFootprintParameters()
		{
			if (Chart == null || Chart.priceStyleParameters == null)
				return null;

			PriceStyleParameters parameters;

			if (!Chart.priceStyleParameters.TryGetValue(PriceStyleEnum.psCandleFootprint, out parameters))
				parameters = null;

			return parameters as CandlesFootprintParameters;
		}

		/// <summary>
		/// Maps value/maxValue onto an alpha from one third to one. Example: 0 gives 0.333, half of
		/// the maximum gives 0.667 and the maximum gives 1.0, so even the smallest level stays
		/// visible.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static float GetAlpha(double value, double maxValue)
		{
			return (float)(value / maxValue * 0.666666f + 0.333333f);
		}

		/// <summary>
		/// Merges price levels into groups of TickGrouping ticks. Levels are walked in ascending
		/// price and their volumes and trade counts are added into a running bucket; the bucket is
		/// stored only at a price whose tick index is a multiple of TickGrouping, then a fresh
		/// bucket starts. Example: with grouping 3 and levels at ticks 10 to 15, ticks 10 and 11 go
		/// into the bucket stored at 12, and 13 and 14 into the one stored at 15.
		/// </summary>
		private static ConcurrentDictionary<double, AverageTrueRangeIndicator.DisplayItemState> Filter(CandlesFootprintParameters cff, SymbolSelection dataFeed,
																						 ConcurrentDictionary<double, AverageTrueRangeIndicator.DisplayItemState> times)
		{
			if (LineOnCloseRenderer.AreSymbolsEqual<SymbolSelection, SymbolSelection>(dataFeed, null, 831, '\u0379')) return times;

			// A grouping of 0 or 1 leaves every level as it is.
			if (cff.TickGrouping <= 1)
				return times;

			var concurrentTimes = new ConcurrentDictionary<double, AverageTrueRangeIndicator.DisplayItemState>();
			var volAtPriceS = new AverageTrueRangeIndicator.DisplayItemState();

			foreach (var item in times.OrderBy(d => d.Key))
			{
				volAtPriceS.UpperBound += item.Value.UpperBound;
				volAtPriceS.StartIndex += item.Value.StartIndex;
				volAtPriceS.LowerBound += item.Value.LowerBound;
				volAtPriceS.SpanLength += item.Value.SpanLength;

				var tickSize = RegressionChannelTool.RoundPriceToTick<SymbolSelection>(dataFeed, item.Key, 'ɒ', 'Ⱦ');

				// Levels that are not on a group boundary keep adding to the running bucket and
				// are not stored themselves. Any levels above the last boundary are dropped.
				if ((int)OhlcSeriesPainter.RoundValue(item.Key / tickSize, '@', 23) % cff.TickGrouping != 0)
					continue;

				concurrentTimes.AddOrUpdate(item.Key, volAtPriceS, (d, v) => volAtPriceS);

				// A new instance is needed here because the stored entry keeps a reference to the
				// previous bucket, and further additions would change it.
				volAtPriceS = new AverageTrueRangeIndicator.DisplayItemState();
			}

			return concurrentTimes;
		}

		private static string BuildTotalText(ConcurrentDictionary<double, AverageTrueRangeIndicator.DisplayItemState> times, TradesAndVolumesTotalCandleDisplayItem totalCandleDisplayItem)
		{
			if (times == null) return string.Empty;

			var itemsElements = times.Where(d => d.Value != null);

			if (!itemsElements.Any()) return string.Empty;

			switch (totalCandleDisplayItem)
			{
				case TradesAndVolumesTotalCandleDisplayItem.TotalTrades:
					{
						var prefix = AverageTrueRangeIndicator.DisplayItemState.LookupString(7, null, 397789247);
						var sum = itemsElements.Sum(d => d.Value.IndexSum);
						return BitmapRenderer.FormatText<string, string>(prefix, sum.ToString(), 27, '^');
					}
				case TradesAndVolumesTotalCandleDisplayItem.TotalVolume:
					{
						var prefix = AverageTrueRangeIndicator.DisplayItemState.LookupString(3, null, 775985698);
						var sum = itemsElements.Sum(d => d.Value.BoundsSum);
						return BitmapRenderer.FormatText<string, string>(prefix, sum.ToString(AverageTrueRangeIndicator.DisplayItemState.LookupString(6, null, 2037042855), DrawingTool.GetCulture(333, 350)), 95, (char)26);
					}
				case TradesAndVolumesTotalCandleDisplayItem.Delta:
					{
						var prefix = AverageTrueRangeIndicator.DisplayItemState.LookupString(9, null, 1539749184);
						var sum = itemsElements.Sum(d => d.Value.Range);
						return BitmapRenderer.FormatText<string, string>(prefix, sum.ToString(AverageTrueRangeIndicator.DisplayItemState.LookupString(7, null, 2037042854), DrawingTool.GetCulture(995, 1008)), 906, (char)975);
					}
				case TradesAndVolumesTotalCandleDisplayItem.TotalBuyVolume:
					{
						var prefix = AverageTrueRangeIndicator.DisplayItemState.LookupString(5, null, 1562233513);
						var sum = itemsElements.Sum(d => d.Value.LowerBound);
						return BitmapRenderer.FormatText<string, string>(prefix, sum.ToString(AverageTrueRangeIndicator.DisplayItemState.LookupString(7, null, 2037042854), DrawingTool.GetCulture(427, 440)), 820, (char)881);
					}
				case TradesAndVolumesTotalCandleDisplayItem.TotalSellVolume:
					{
						var prefix = AverageTrueRangeIndicator.DisplayItemState.LookupString(0, null, 1699189238);
						var sum = itemsElements.Sum(d => d.Value.UpperBound);
						return BitmapRenderer.FormatText<string, string>(prefix, sum.ToString(AverageTrueRangeIndicator.DisplayItemState.LookupString(0, null, 2037042849), DrawingTool.GetCulture(61, 46)), 1021, (char)952);
					}
				case TradesAndVolumesTotalCandleDisplayItem.DeltaPercent:
					{
						var sell = itemsElements.Sum(d => d.Value.LowerBound);
						var total = itemsElements.Sum(d => d.Value.BoundsSum);

						// A zero total gives NaN, so no division by zero takes place. A fixed text
						// is returned in that case.
						var buySell = !DateTimeConversions.IsNearZero(total) ? 100d * (sell / total) : double.NaN;

						if (double.IsNaN(buySell))
							return AverageTrueRangeIndicator.DisplayItemState.LookupString(6, null, 16901920);

						return string.Format(AverageTrueRangeIndicator.DisplayItemState.LookupString(3, null, 16901972),
											 buySell.ToString(AverageTrueRangeIndicator.DisplayItemState.LookupString(8, null, 1562233394), CultureInfo.InvariantCulture));
					}
				default:
					return string.Empty;
			}
		}
	}
}
