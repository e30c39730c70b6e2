#pragma warning disable CA1416
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;

namespace ChartRendering
{
	internal sealed class FootprintRenderer : ChartPanel
	{
		private double _barWidthHalf;
		private readonly OpenPositionTracker.RenderState _drawInfo = new OpenPositionTracker.RenderState();

		public FootprintRenderer()
		{
			SetEnabled(true);
		}

		/// <summary>
		/// Draws every visible bar as a candle body and wick, then its footprint. Any exception is
		/// passed to the chart and not thrown.
		/// </summary>
		public override void Draw(D2DGraphics graphics, bool disposed = false)
		{
			try
			{
				if (Chart == null || Series == null || Series.ChartId() == null)
					return;

				var loader = Series as ChartDataLoader;

				if (loader == null || loader.FootprintsByPrice() == null) return;

				var barSerie = loader.GetLineStyle();

				int barCount = barSerie != null ? VolumeOverlayParameters.GetBarCount<BarSerieInterface>(barSerie, 407, 'ƻ') : 0;

				if (!Series.IsActive || barSerie == null || barCount < 1) return;

				var cff = GetFootprintParameters();

				if (cff == null)
					return;

				double leftX = 0, rightX = 0, barWidth = 0;

				int lastBar = Chart.GetBarCount();

				if (lastBar > 1)
				{
					leftX = Chart.XPixelFromPeriod(lastBar - 1, false);
					rightX = Chart.XPixelFromPeriod(lastBar, false);

					barWidth = rightX - leftX;

					// The gap on each side of the candle within one period. It is capped at 5 px.
					_barWidthHalf = (rightX - leftX) * 0.5 - Chart.CandleWidth * 0.5;

					if (_barWidthHalf > 5d)
						_barWidthHalf = 5d;

					if (_barWidthHalf > Chart.BarSpacing)
						Chart.BarSpacing = (int)OnPaintEventArgs.RoundValue(_barWidthHalf, 419, 394);
				}

				// This resets leftX and rightX so that bodyWidth below reduces to 2 × (half width
				// + wick offset).
				leftX = 0;
				rightX = 0;

				_barWidthHalf = AssemblyResolver.CeilingValue(_barWidthHalf * 0.75, 454, 446);

				if (_barWidthHalf > Chart.BarSpacing)
					Chart.BarSpacing = (int)OnPaintEventArgs.RoundValue(_barWidthHalf, 614, 591);

				var upColor = SmoothedValueCache.CompareColors(Series.GetTextColor(), D2DColor.Transparent, 371, 'Ŀ')
					? Series.GetTextColor()
					: Chart.CandleUpColor;
				var downColor = SmoothedValueCache.CompareColors(Series.GetBackgroundColor(), D2DColor.Transparent, 94, '\u0012')
					? Series.GetBackgroundColor()
					: Chart.CandleDownColor;

				var useBarColors = PriceRange.CompareStrings<string, string>(Chart.MainSeriesName, Series.Name, true, 458, 'Ɖ') == 0;

				int candleWidth = Chart.CandleWidth;
				int wickHalf = candleWidth / 2;

				if (wickHalf < 1)
					wickHalf = 0;

				float wickOffset = CustomCursors.LimitValue(wickHalf, 3f, 595, 'ɻ');
				float bodyWidth = (float)(rightX - leftX + 2d * (_barWidthHalf + wickOffset));
				// Space on each side for the footprint cells: half of the period width, less the
				// body and 4 px padding.
				float sideWidth = (float)(barWidth - 4d - bodyWidth) * 0.5f;

				int visibleCount = Chart.LastVisiblePeriod - Chart.FirstVisiblePeriod + 1;

				var points = new List<double[]>();
				points.Add(new double[visibleCount]);
				points.Add(new double[visibleCount]);
				points.Add(new double[visibleCount]);
				points.Add(new double[visibleCount]);

				// This is clamped only after the arrays were sized from the unclamped range. A
				// negative first period would therefore make the arrays longer than the loop
				// fills.
				if (Chart.FirstVisiblePeriod < 0)
					Chart.FirstVisiblePeriod = 0;

				int endPeriod = Chart.LastVisiblePeriod + 1;

				DateTime barTime = default(DateTime);
				double open = 0, high = 0, low = 0, close = 0, volume = 0;

				int pointIndex = 0;

				for (int period = Chart.FirstVisiblePeriod; period < endPeriod; period++)
				{
					ResourceStrings.FetchBarItem<BarSerieInterface>(barSerie, period, ref barTime, ref open, ref high, ref low, ref close, ref volume, 101, 91);

					points[0][pointIndex] = open;
					points[1][pointIndex] = high;
					points[2][pointIndex] = low;
					points[3][pointIndex] = close;

					pointIndex++;
				}

				// Converts the OHLC prices in place to pixel Y values. The loop below reads them
				// as coordinates.
				Series.FillPoints(ref points);

				if (Chart.ShowPriceBars)
					(Series as ChartDataLoader)?.DrawBars(graphics);

				pointIndex = 0;
				// This caches price to pixel Y for the current frame so footprint levels reuse the
				// values. The first Y stored for a price is kept.
				var priceToY = new Dictionary<double, float>();

				for (int period = Chart.FirstVisiblePeriod; period < endPeriod; period++)
				{
					leftX = Chart.XPixelFromPeriod(period, false);
					rightX = leftX;

					ResourceStrings.FetchBarItem<BarSerieInterface>(barSerie, period, ref barTime, ref open, ref high, ref low, ref close, ref volume, 899, 957);

					bool oddCandle = Series.IsOddIndex(candleWidth);
					bool oddHalf = Series.IsOddIndex((int)_barWidthHalf);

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

					if (ChartMath.AbsoluteOffset(high - low, 'Ɗ', 437) > double.Epsilon)
					{
						graphics.DrawLine((float)leftX, (float)highY, (float)rightX, (float)lowY, Series.GetLineColor(), Series.GetLineWidth(), DoubleUtil.ToDashStyle(Series.GetLineStyle()),
										  D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
					}

					var body = new D2DRect((float)(leftX - _barWidthHalf - wickOffset),
										   (float)SeriesBuilder.RoundToTick(openY, closeY, 'Đ', 295),
										   (float)(rightX - leftX + 2d * (_barWidthHalf + wickOffset)),
										   (float)ChartMath.AbsoluteOffset(closeY - openY, '\u0300', 831));

					var barColor = period < Chart.BarColors.Count ? Chart.BarColors[period] : D2DColor.Transparent;

					if (useBarColors && SmoothedValueCache.CompareColors(barColor, D2DColor.Transparent, 175, 'ã'))
					{
						graphics.FillRectangle(body, barColor);

						if (open < close)
						{
							if (SmoothedValueCache.CompareColors(Chart.CandleUpOutlineColor, D2DColor.Transparent, 878, '\u0322'))
								RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, body, Chart.CandleUpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ń', 'Ŋ');
						}
						else if (open > close)
						{
							if (SmoothedValueCache.CompareColors(Chart.CandleDownOutlineColor, D2DColor.Transparent, 676, '˨'))
								RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, body, Chart.CandleDownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '\u0095', '\u009B');
						}
					}
					else if (open > close)
					{
						graphics.FillRectangle(body, downColor);

						if (SmoothedValueCache.CompareColors(Chart.CandleDownOutlineColor, D2DColor.Transparent, 947, 'Ͽ'))
							RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, body, Chart.CandleDownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '\u009B', '\u0095');
					}
					else if (open < close)
					{
						graphics.FillRectangle(body, upColor);

						if (SmoothedValueCache.CompareColors(Chart.CandleUpOutlineColor, D2DColor.Transparent, 522, 'Ɇ'))
							RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, body, Chart.CandleUpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '˹', '˷');
					}
					else
					{
						double dojiTop = closeY;
						double dojiBottom = openY;

						// For a flat doji the line is raised 1 px at one end, so it is never zero
						// length.
						if (ChartMath.AbsoluteOffset(dojiBottom - dojiTop, '\u035B', 868) < double.Epsilon)
							dojiTop = dojiBottom - 1d;

						graphics.DrawLine((float)(leftX - _barWidthHalf - wickOffset), (float)dojiTop, (float)(rightX + _barWidthHalf + wickOffset), (float)dojiBottom,
										  Series.GetLineColor(), Series.GetLineWidth(), DoubleUtil.ToDashStyle(Series.GetLineStyle()),
										  D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
					}

					ConcurrentDictionary<double, ChartDataLoader.LevelBucket> levels;

					// Bars with no footprint data still get a body; DrawFootprint returns at once
					// for a null map.
					if (!loader.FootprintsByPrice().TryGetValue(period, out levels))
						levels = null;

					DrawFootprint(graphics, cff, loader, barSerie, period, (float)leftX, wickOffset, sideWidth, (float)lowY, (float)highY, levels, priceToY);

					pointIndex++;
				}

				if (cff.DrawLastPriceLine)
				{
					var lastPriceY = (float)Series.ScaleValue(((BarSerieInterface)barSerie).GetLastPrice());
					int lineRight = Chart.ChartAreaRight - Chart.PriceScaleWidth;

					graphics.DrawLine(0f, lastPriceY, (float)lineRight, lastPriceY, cff.LastPriceLineColor, cff.LastPriceLineWidth, cff.LastPriceLineStyle,
									  D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
				}
			}
			catch (Exception ex)
			{
				Chart?.SetException(ex);
			}
		}

		/// <summary>
		/// Draws one candle's footprint: a bar or text cell per price level on each side of the
		/// body, with optional totals above and below. It returns early on a null or empty input or
		/// when no values are usable.
		/// </summary>
		private void DrawFootprint(D2DGraphics graphics, CandlesFootprintParameters cff, ChartDataLoader loader, BarSerie barSerie,
								   int chartWindowPeriod, float barX, float wickOffset, float sideWidth, float lowPixel, float highPixel,
								   ConcurrentDictionary<double, ChartDataLoader.LevelBucket> times, Dictionary<double, float> priceToY)
		{
			if (graphics == null) return;
			if (Series == null) return;

			Font chartFont = Chart == null ? null : RectangleDrawing.GetControlFont<Control>(Chart, 361, 362);

			if (chartFont == null) return;
			if (times == null) return;

			if (times.Count < 1) return;

			if (loader == null) return;

			SymbolSelection symbol = loader.GetTextColor()?.SymbolSelection;

			if (PercentLineDrawing.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, 422, 'Ǡ')) return;

			// Grouping happens before the maxima are taken, so bar widths and alpha values scale
			// against the grouped totals.
			times = Filter(cff, loader.GetTextColor().SymbolSelection, times);

			if (times.Count < 1) return;

			var backColor = EllipseDrawingObject.CombineColors(ColorLerp.WithAlpha(Chart.BackGradientBottom, 0.5f, 'ɚ', 625),
															   ColorLerp.WithAlpha(Chart.BackGradientTop, 0.5f, 'ʓ', 696), 672, 641);

			int luminance = TradeRecord.ComputeLuminanceCode(ref backColor, 749, 647);

			// The bright colours are used on a light background and the paler ones on a dark
			// background, so they keep their contrast.
			var positiveColor = luminance > 127 ? D2DColor.Green : D2DColor.PaleGreen;
			var negativeColor = luminance > 127 ? D2DColor.Red : D2DColor.Coral;

			var dataFeed = RealTimeVolumeParameters.GetDataFeed<SymbolSelection>(loader.GetTextColor().SymbolSelection, 'ċ', 'Đ') as IDataFeed;

			var validTimes = times.Where(d => d.Value != null);

			if (!validTimes.Any()) return;

			double maxLeft = validTimes.Max(d => d.Value.GetDisplayValue(cff.LeftDisplayItem, true));
			double maxRight = validTimes.Max(d => d.Value.GetDisplayValue(cff.RightDisplayItem, true));

			// maxValue is the shared scale for both sides, so left and right bars of the same
			// length mean the same amount.
			double maxValue = SeriesBuilder.RoundToTick(maxLeft, maxRight, 'Λ', 941);
			double maxDelta = validTimes.Max(d => d.Value.GetDisplayValue(TradesAndVolumesDisplayItem.Delta, true));

			if (KagiChartPainter.IsUsableValue(maxValue, 696, 654)) return;
			if (CursorController.IsInvalidValue(maxValue, 4, 'p')) return;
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
						price = dataFeed.GetNextTick(loader.GetTextColor().SymbolSelection, price);
				}
				else
				{
					double tickSize = OnHLineMovedEventArgs.GetTickSize<SymbolSelection>(loader.GetTextColor().SymbolSelection, price, 443, 408);
					price += tickSize * cff.TickGrouping;
				}

				float nextY;

				if (!priceToY.TryGetValue(price, out nextY))
				{
					nextY = (float)Series.ScaleValue(price);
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

			// This is stored for GetPriceRange and the total text positions. GetPriceRange
			// therefore uses the value from the previous draw.
			_drawInfo.HalfLevelHeight = maxHalfHeight;

			foreach (var level in times)
			{
				if (level.Value == null) continue;

				D2DRect leftRect;

				if (leftHmmRects.TryGetValue(level.Key, out leftRect) && cff.LeftDisplayItem != TradesAndVolumesDisplayItem.None)
				{
					double leftValue = level.Value.GetDisplayValue(cff.LeftDisplayItem, true);
					var leftAlignment = DWriteTextAlignment.Trailing;

					var newColorLeft = cff.LeftColor;
					var fontLeftColor = Chart.FontColor;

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

									var transparency = GetAlpha(ChartMath.AbsoluteOffset(delta, '·', 136), maxDelta);

									// The result of this blend is discarded. Only the alpha set on
									// the next line takes effect.
									EllipseDrawingObject.CombineColors(ColorLerp.WithAlpha(newColorLeft, transparency, 'ɟ', 628),
																	   ColorLerp.WithAlpha(backColor, 1f - transparency, '\u0315', 830), 351, 382);

									newColorLeft.a = GetAlpha(ChartMath.AbsoluteOffset(delta, '˚', 741), maxDelta);
									break;
								}
							case FootprintDrawingStyle.DeltaColoredBarWidth:
								newColorLeft = level.Value.GetDisplayValue(TradesAndVolumesDisplayItem.Delta, false) > double.Epsilon ? positiveColor : negativeColor;
								break;
						}

						graphics.FillRectangle(leftRect, newColorLeft);

						fontLeftColor = HeikinAshiParameters.GetContrastColor(ref newColorLeft, 52, 103);
					}

					var text = level.Value.FormatDisplayValue(cff.LeftDisplayItem, false);
					var leftTextSize = Chart.MeasureText(graphics, text, RectangleDrawing.GetControlFont<Control>(Chart, 293, 294));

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
						if (cff.LeftDrawingStyle != FootprintDrawingStyle.TextOnly && ChartMath.AbsoluteOffset(leftValue - maxLeft, 'E', 122) < double.Epsilon)
							bold = true;
						else
							bold = RectangleDrawing.GetControlFont<Control>(Chart, 520, 523).Bold;

						graphics.DrawText(text, fontLeftColor, RectangleDrawing.GetControlFont<Control>(Chart, 933, 934), tRect, leftAlignment, DWriteParagraphAlignment.Center,
										  bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
										  RectangleDrawing.GetControlFont<Control>(Chart, 68, 71).Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
										  DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
					}
				}

				D2DRect rightRect;

				if (!rightHmmRects.TryGetValue(level.Key, out rightRect) || cff.RightDisplayItem == TradesAndVolumesDisplayItem.None)
					continue;

				double rightValue = level.Value.GetDisplayValue(cff.RightDisplayItem, true);
				var rightAlignment = DWriteTextAlignment.Leading;

				var newColorRight = cff.RightColor;
				var fontRightColor = Chart.FontColor;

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

								var transparency = GetAlpha(ChartMath.AbsoluteOffset(delta, 'Ω', 918), maxDelta);

								EllipseDrawingObject.CombineColors(ColorLerp.WithAlpha(newColorRight, transparency, 'Ē', 313),
																   ColorLerp.WithAlpha(backColor, 1f - transparency, 'ʵ', 670), 322, 355);

								newColorRight.a = GetAlpha(ChartMath.AbsoluteOffset(delta, '˷', 712), maxDelta);
								break;
							}
						case FootprintDrawingStyle.DeltaColoredBarWidth:
							newColorRight = level.Value.GetDisplayValue(TradesAndVolumesDisplayItem.Delta, false) > double.Epsilon ? positiveColor : negativeColor;
							break;
					}

					graphics.FillRectangle(rightRect, newColorRight);

					fontRightColor = HeikinAshiParameters.GetContrastColor(ref newColorRight, 649, 730);
				}

				var rightText = level.Value.FormatDisplayValue(cff.RightDisplayItem, false);
				var rightTextSize = Chart.MeasureText(graphics, rightText, RectangleDrawing.GetControlFont<Control>(Chart, 496, 499));

				if (rightTextSize.height < rightRect.Height && rightTextSize.width < rightRect.Width)
				{
					var centeredRect = default(D2DRect);
					centeredRect.left = rightRect.left + 4f;
					centeredRect.top = rightRect.top;
					centeredRect.Width = rightRect.Width - 4f;
					centeredRect.Height = rightRect.Height;

					bool bold;

					if (cff.RightDrawingStyle != FootprintDrawingStyle.TextOnly && ChartMath.AbsoluteOffset(rightValue - maxRight, 'ȥ', 538) < double.Epsilon)
						bold = true;
					else
						bold = RectangleDrawing.GetControlFont<Control>(Chart, 157, 158).Bold;

					graphics.DrawText(rightText, fontRightColor, RectangleDrawing.GetControlFont<Control>(Chart, 837, 838), centeredRect, rightAlignment, DWriteParagraphAlignment.Center,
									  bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
									  RectangleDrawing.GetControlFont<Control>(Chart, 960, 963).Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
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
					var lrElement = new D2DRect(barX - sideWidth, highPixel - _drawInfo.HalfLevelHeight - textSize.height - 2f, 2f * sideWidth, textSize.height);

					graphics.DrawText(topText, Chart.FontColor, Chart.Font, lrElement, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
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
					var lrElement = new D2DRect(barX - sideWidth, lowPixel + _drawInfo.HalfLevelHeight + 2f, 2f * sideWidth, textSize.height);

					graphics.DrawText(bottomText, Chart.FontColor, Chart.Font, lrElement, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
									  Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
									  Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
									  DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
				}
			}
		}

		/// <summary>
		/// Widens the base price range by one tick on each side. Then, when totals are shown, it
		/// adds enough whole ticks to fit one text line plus the level half-height and padding
		/// above or below the candles.
		/// </summary>
		public override void GetPriceRange(out double low, out double high)
		{
			base.GetPriceRange(out low, out high);

			var loader = Series as ChartDataLoader;

			if (loader == null)
				return;

			SymbolSelection symbol = loader.GetTextColor()?.SymbolSelection;

			if (PercentLineDrawing.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, 207, '\u0089'))
				return;

			double lowTick = OnHLineMovedEventArgs.GetTickSize<SymbolSelection>(symbol, low, 21, 54);

			if (!CursorController.IsInvalidValue(lowTick, 272, 'Ť') && !KagiChartPainter.IsUsableValue(lowTick, 954, 908))
				low = low - lowTick;

			double highTick = OnHLineMovedEventArgs.GetTickSize<SymbolSelection>(symbol, high, 178, 145);

			if (!CursorController.IsInvalidValue(highTick, 4, 'p') && !KagiChartPainter.IsUsableValue(highTick, 577, 631))
				high = high + highTick;

			var barWidthParams = GetFootprintParameters();

			if (barWidthParams == null)
				return;

			if (Series?.ChartId() == null || Chart == null)
				return;

			var charSize = Chart.GetCharSize();

			if (LineOnCloseRenderer.IsSizeNaN(ref charSize, 830, 775))
				return;

			// Text height plus 4 px padding, the largest half level height from the last draw, and
			// a 2 px gap. Example: 14 + 4 + 6 + 2 = 26 px.
			float textSpace = Chart.GetCharSize().height + 4f + _drawInfo.HalfLevelHeight + 2f;

			if (barWidthParams.BottomDisplayItem != TradesAndVolumesTotalCandleDisplayItem.None)
			{
				float lowPixel = (float)Series.ChartId().PriceToPixel(low);
				float nextPixel = (float)Series.ChartId().PriceToPixel(low + lowTick);
				// Clamped to at least 1 px so that a zero tick height cannot produce a division by
				// zero or an infinite tick count.
				float tickPixels = Math.Max(Math.Abs(lowPixel - nextPixel), 1f);

				// Rounded up so the added space is never less than the text needs. Example: 26 px
				// over 4 px per tick gives 7 ticks.
				int lowTicks = (int)AssemblyResolver.CeilingValue(textSpace / tickPixels, 960, 952);

				low = low - lowTick * lowTicks;
			}

			if (barWidthParams.TopDisplayItem == TradesAndVolumesTotalCandleDisplayItem.None)
				return;

			float highPixel = (float)Series.ChartId().PriceToPixel(high);
			// Measured one tick below high, so the pixel height of the tick nearest the top edge
			// is used.
			float highTickPixels = Math.Max(Math.Abs((float)Series.ChartId().PriceToPixel(high - highTick) - highPixel), 1f);

			int highTicks = (int)Math.Ceiling((double)(textSpace / highTickPixels));

			high = high + highTick * highTicks;
		}

		/// <summary>
		/// On detach, the view moves to the last six records, or fewer if there are not enough.
		/// </summary>
		public override void OnDetach()
		{
			if (Chart == null)
				return;

			int recordCount = Chart.GetRecordCount();

			if (recordCount < 1)
				return;

			Chart.LastVisiblePeriod = recordCount - 1;

			int firstPeriod = recordCount - 1 - 5;

			if (firstPeriod < 0)
				firstPeriod = 0;

			Chart.FirstVisiblePeriod = firstPeriod;
		}

		/// <summary>
		/// Returns the cached Y for a price, or scales it and stores it. With a null cache it
		/// scales the price without storing.
		/// </summary>
		private float GetPriceY(double price, ref Dictionary<double, float> cache)
		{
			float y = float.NaN;

			if (cache == null)
				return (float)Series.ScaleValue(price);

			if (!cache.TryGetValue(price, out y))
			{
				y = (float)Series.ScaleValue(price);
				cache.Add(price, y);
			}

			return y;
		}

		private CandlesFootprintParameters GetFootprintParameters()
		{
			if (Chart == null || Chart.PriceStyleSettings == null)
				return null;

			PriceStyleParameters parameters;

			if (!Chart.PriceStyleSettings.TryGetValue(PriceStyleEnum.psCandleFootprint, out parameters))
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
		private static ConcurrentDictionary<double, ChartDataLoader.LevelBucket> Filter(CandlesFootprintParameters cff, SymbolSelection dataFeed,
																						 ConcurrentDictionary<double, ChartDataLoader.LevelBucket> times)
		{
			if (PercentLineDrawing.AreSymbolsEqual<SymbolSelection, SymbolSelection>(dataFeed, null, 831, '\u0379')) return times;

			// A grouping of 0 or 1 leaves every level as it is.
			if (cff.TickGrouping <= 1)
				return times;

			var concurrentTimes = new ConcurrentDictionary<double, ChartDataLoader.LevelBucket>();
			var volAtPriceS = new ChartDataLoader.LevelBucket();

			foreach (var item in times.OrderBy(d => d.Key))
			{
				volAtPriceS.BuyVolume += item.Value.BuyVolume;
				volAtPriceS.BuyTrades += item.Value.BuyTrades;
				volAtPriceS.SellVolume += item.Value.SellVolume;
				volAtPriceS.SellTrades += item.Value.SellTrades;

				var tickSize = OnHLineMovedEventArgs.GetTickSize<SymbolSelection>(dataFeed, item.Key, 669, 702);

				// Levels that are not on a group boundary keep adding to the running bucket and
				// are not stored themselves. Any levels above the last boundary are dropped.
				if ((int)OnPaintEventArgs.RoundValue(item.Key / tickSize, 295, 270) % cff.TickGrouping != 0)
					continue;

				concurrentTimes.AddOrUpdate(item.Key, volAtPriceS, (d, v) => volAtPriceS);

				// A new instance is needed here because the stored entry keeps a reference to the
				// previous bucket, and further additions would change it.
				volAtPriceS = new ChartDataLoader.LevelBucket();
			}

			return concurrentTimes;
		}

		private static string BuildTotalText(ConcurrentDictionary<double, ChartDataLoader.LevelBucket> times, TradesAndVolumesTotalCandleDisplayItem totalCandleDisplayItem)
		{
			if (times == null) return string.Empty;

			var itemsElements = times.Where(d => d.Value != null);

			if (!itemsElements.Any()) return string.Empty;

			switch (totalCandleDisplayItem)
			{
				case TradesAndVolumesTotalCandleDisplayItem.TotalTrades:
					{
						var prefix = OnIndicatorPropertiesClickedEventArgs.DecodeString(7, 22, 9, 397789247);
						var sum = itemsElements.Sum(d => d.Value.TotalTrades());
						return VolumeByPriceDrawing.FormatText<object, string>(prefix, sum.ToString(), 27, 94);
					}
				case TradesAndVolumesTotalCandleDisplayItem.TotalVolume:
					{
						var prefix = TpoProfile.ResolveString(775985698, typeof(TradeRecord), 3, null);
						var sum = itemsElements.Sum(d => d.Value.TotalVolume());
						return VolumeByPriceDrawing.FormatText<object, string>(prefix, sum.ToString(OnOrderPriceChangedEventArgs.DecodeString(12, null, 6, 2037042855), (IFormatProvider)CursorController.GetInvariantCulture(333, 350)), 95, 26);
					}
				case TradesAndVolumesTotalCandleDisplayItem.Delta:
					{
						var prefix = CandlesPainter.DecodeString(9, null, 1539749184, 1);
						var sum = itemsElements.Sum(d => d.Value.Delta());
						return VolumeByPriceDrawing.FormatText<object, string>(prefix, sum.ToString(OnOrderPriceChangedEventArgs.DecodeString(31, null, 7, 2037042854), (IFormatProvider)CursorController.GetInvariantCulture(995, 1008)), 906, 975);
					}
				case TradesAndVolumesTotalCandleDisplayItem.TotalBuyVolume:
					{
						var prefix = AreaSeriesRenderer.DecodeText(null, typeof(ChartConstants.Entry), 5, 1562233513);
						var sum = itemsElements.Sum(d => d.Value.SellVolume);
						return VolumeByPriceDrawing.FormatText<object, string>(prefix, sum.ToString(OnOrderPriceChangedEventArgs.DecodeString(9, null, 7, 2037042854), (IFormatProvider)CursorController.GetInvariantCulture(427, 440)), 820, 881);
					}
				case TradesAndVolumesTotalCandleDisplayItem.TotalSellVolume:
					{
						var prefix = ElementState.ResolveString(1699189238, 28, 0, 'Q');
						var sum = itemsElements.Sum(d => d.Value.BuyVolume);
						return VolumeByPriceDrawing.FormatText<object, string>(prefix, sum.ToString(OnOrderPriceChangedEventArgs.DecodeString(16, null, 0, 2037042849), (IFormatProvider)CursorController.GetInvariantCulture(61, 46)), 1021, 952);
					}
				case TradesAndVolumesTotalCandleDisplayItem.DeltaPercent:
					{
						var sell = itemsElements.Sum(d => d.Value.SellVolume);
						var total = itemsElements.Sum(d => d.Value.TotalVolume());

						// A zero total gives NaN, so no division by zero takes place. A fixed text
						// is returned in that case.
						var buySell = TradesAndVolumesDisplayItemExtensions.IsNonZero(total, 300, 'ı') ? 100d * (sell / total) : double.NaN;

						if (double.IsNaN(buySell))
							return ChartDataLoader.LevelBucket.Decode(16901920, 3L, null, 6);

						return string.Format(ChartDataLoader.LevelBucket.Decode(16901972, 0L, null, 3),
											 buySell.ToString(AreaSeriesRenderer.DecodeText(null, typeof(VolumeByPriceOverlay.VolumeBucket), 8, 1562233394), CultureInfo.InvariantCulture));
					}
				default:
					return string.Empty;
			}
		}
	}
}
#pragma warning restore CA1416
