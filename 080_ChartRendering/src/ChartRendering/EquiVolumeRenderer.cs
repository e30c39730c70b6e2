/*
 * Draws an equivolume chart in which each visible bar is a rectangle from its high to its low, and
 * its width is its share of the summed volume ratios times the available width. Draw forwards to
 * DrawEquiVolume. That method reads settings through GetEquiVolumeParameters, makes a totaling
 * pass and an optional position pass that fill the chart's ႣႠႨ map, lets the loader draw its bars,
 * and then draws the rectangles. GetMaxVolume fills a cache in volumeMaxima that Attach clears
 * when the series changes. Three static helpers act only when an XOR of their two key arguments
 * equals a fixed constant.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
	internal sealed class EquiVolumeRenderer : ChartPanel
	{
		/// <summary>
		/// Cache of one value per bar, filled in order by GetMaxVolume and kept across draws until
		/// Attach gets a different series.
		/// </summary>
		private OnMouseButtonEventArgs.SeriesData volumeMaxima;

		public EquiVolumeRenderer()
		{
			volumeMaxima = new OnMouseButtonEventArgs.SeriesData();
			volumeMaxima.Ⴍ = new List<double>();
		}

		/// <summary>
		/// Runs once, before the type is first used.
		/// </summary>
		[SecuritySafeCritical]
		static EquiVolumeRenderer()
		{
			VolumeByPriceParameters.Ⴓ();
		}

		/// <summary>
		/// The bool argument is ignored, so both overloads of the call draw the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public override void Draw(D2DGraphics graphics, bool _ = false)
		{
			DrawEquiVolume(graphics);
		}

		/// <summary>
		/// The chart is always replaced, but the cache is cleared only when the series instance
		/// differs, so re-attaching the same series keeps the computed maxima.
		/// </summary>
		public override void Attach(StockChartControl chart, DrawingObject2 series)
		{
			base.Chart = chart;
			if (base.Series == series)
			{
				return;
			}
			base.Series = series;
			volumeMaxima.Ⴍ.Clear();
		}

		private void DrawEquiVolume(D2DGraphics graphics)
		{
			try
			{
				ChartDataLoader loader = base.Series as ChartDataLoader;
				// With no loader or no bar series nothing is drawn, and no exception is raised.
				if (loader == null || loader.GetLineStyle() == null)
				{
					return;
				}
				BarSerie series = loader.GetLineStyle();
				int barCount = VolumeOverlayParameters.Ⴀ<BarSerieInterface>(series, 634, 'ɖ');
				// A barCount below 1, or a missing chart, ends drawing before any chart state is
				// touched.
				if (barCount < 1 || base.Chart == null)
				{
					return;
				}
				EquiVolumeParameters parameters = GetEquiVolumeParameters();
				// When no equivolume entry is registered, a fresh default parameter object
				// supplies the colors and flags.
				if (parameters == null)
				{
					parameters = new EquiVolumeParameters();
				}

				// The horizontal space shared by all bars; it is recomputed below for the
				// last-price line, where ႣႣႼ is not subtracted.
				int width = base.Chart.ႣႰႷ - base.Chart.ႣႥႠ - base.Chart.ႣႣႼ;
				const int up = 1;
				const int down = 2;
				int direction = 0;
				double maxVolume = 0.0;
				double ratio = 0.0;
				double offset = 0.0;
				double totalRatio = 0.0;
				D2DColor upColor = parameters.UpColor;
				D2DColor downColor = parameters.DownColor;
				// When useBarColors is false, per-index colors from ႼႨ are ignored in the drawing
				// pass.
				bool useBarColors = !ErrorChannelTool.TextContains<string, string>(base.Chart.ႣႣႠ, TpoProfile.ResolveString(775985686, typeof(PointAndFigureParameters.BoxSizeMode), 4, null), 345, 'ĝ');

				// A negative start index is clamped to zero so that all three loops begin at a
				// valid bar.
				if (base.Chart.ႣႰႰ < 0)
				{
					base.Chart.ႣႰႰ = 0;
				}
				// Positions from the previous draw are dropped so the map holds only the current
				// range.
				base.Chart.ႣႠႨ.Clear();
				// endIndex is the exclusive upper bound shared by all three loops.
				int endIndex = VolumeProfileCalculator.SelectSmaller(base.Chart.ႣႣႨ + 1, barCount, '΅', 1021);

				DateTime time = default(DateTime);
				double open = 0.0, high = 0.0, low = 0.0, close = 0.0, volume = 0.0;
				for (int index = base.Chart.ႣႰႰ; index < endIndex; index++)
				{
					ResourceStrings.FetchBarItem<BarSerieInterface>(series, index, ref time, ref open, ref high, ref low, ref close, ref volume, 358, 344);
					// Bars for which any field fails the DoubleUtil.ႳႠ test add nothing to the
					// total and get no position.
					if (DoubleUtil.ႳႠ(open) || DoubleUtil.ႳႠ(high) || DoubleUtil.ႳႠ(low) || DoubleUtil.ႳႠ(close) || DoubleUtil.ႳႠ(volume))
					{
						continue;
					}
					maxVolume = GetMaxVolume(index, series);
					ratio = volume / maxVolume;
					// totalRatio becomes the denominator for every width. For example, ratios 0.5,
					// 0.25 and 0.25 give a total of 1.0, so with width 600 the widths are 300, 150
					// and 150.
					totalRatio += ratio;
					if (!base.Chart.ႣႣႰ)
					{
						continue;
					}
					offset = volume / maxVolume;
					offset /= totalRatio;
					offset = width * offset;
					ratio += offset;
					// These use a partial total and are cleared before the second pass; the
					// guard keeps the drawing loop's centers from overwriting the final ones.
					if (!base.Chart.ႣႠႨ.ContainsKey(index))
					{
						base.Chart.ႣႠႨ.Add(index, ratio);
					}
				}

				// The second pass runs only after the total is final, so its positions use the
				// complete sum and each bar's own maximum.
				if (base.Chart.ႣႣႰ)
				{
					ratio = 0.0;
					base.Chart.ႣႠႨ.Clear();
					DateTime positionTime = default(DateTime);
					double positionOpen = 0.0, positionHigh = 0.0, positionLow = 0.0, positionClose = 0.0, positionVolume = 0.0;
					for (int index = base.Chart.ႣႰႰ; index < endIndex; index++)
					{
						ResourceStrings.FetchBarItem<BarSerieInterface>(series, index, ref positionTime, ref positionOpen, ref positionHigh, ref positionLow, ref positionClose, ref positionVolume, 577, 639);
						if (DoubleUtil.ႳႠ(positionOpen) || DoubleUtil.ႳႠ(positionHigh) || DoubleUtil.ႳႠ(positionLow) || DoubleUtil.ႳႠ(positionClose) || DoubleUtil.ႳႠ(positionVolume))
						{
							continue;
						}
						maxVolume = GetMaxVolume(index, series);
						offset = positionVolume / maxVolume;
						offset /= totalRatio;
						offset = width * offset;
						ratio += offset;
						if (!base.Chart.ႣႠႨ.ContainsKey(index))
						{
							base.Chart.ႣႠႨ.Add(index, ratio);
						}
					}
				}

				(base.Series as ChartDataLoader)?.DrawBars(graphics);

				// right is the running x of the current bar's right edge, and left is the previous
				// right edge rounded to a whole pixel.
				double right = 0.0;
				int left = 0;
				double previousClose = 0.0;
				DateTime barTime = default(DateTime);
				double barOpen = 0.0, barHigh = 0.0, barLow = 0.0, barClose = 0.0, barVolume = 0.0;
				// The close just before the visible range seeds previousClose, so the first drawn
				// bar's direction is compared with a real earlier bar.
				if (base.Chart.ႣႰႰ > 0 && base.Chart.ႣႰႰ <= barCount)
				{
					ResourceStrings.FetchBarItem<BarSerieInterface>(series, base.Chart.ႣႰႰ - 1, ref barTime, ref barOpen, ref barHigh, ref barLow, ref barClose, ref barVolume, 949, 907);
					previousClose = barClose;
				}
				for (int index = base.Chart.ႣႰႰ; index < endIndex; index++)
				{
					ResourceStrings.FetchBarItem<BarSerieInterface>(series, index, ref barTime, ref barOpen, ref barHigh, ref barLow, ref barClose, ref barVolume, 949, 907);
					if (DoubleUtil.ႳႠ(barOpen) || DoubleUtil.ႳႠ(barHigh) || DoubleUtil.ႳႠ(barLow) || DoubleUtil.ႳႠ(barClose) || DoubleUtil.ႳႠ(barVolume))
					{
						// A skipped bar still updates previousClose, so the next bar compares
						// against it.
						previousClose = barClose;
						continue;
					}

					D2DColor barColor = D2DColor.Transparent;
					// An index beyond the ႼႨ list falls back to Transparent.
					D2DColor customColor = (base.Chart.ႼႨ.Count > index) ? base.Chart.ႼႨ[index] : D2DColor.Transparent;
					if (SmoothedValueCache.CompareColors(customColor, D2DColor.Transparent, 900, 'ψ') & useBarColors)
					{
						barColor = customColor;
						// A custom color with zero alpha would be invisible, so it is made fully
						// opaque.
						if (barColor.a < float.Epsilon)
						{
							barColor.a = 1f;
						}
					}

					maxVolume = GetMaxVolume(index, series);
					offset = barVolume / maxVolume;
					offset /= totalRatio;
					offset = width * offset;
					// Each bar's width is added to right using the same formula as the position
					// pass. With the numbers above, the bars end at 300, 450 and 600.
					right += offset;

					double barLeft = left;
					double barRight = right;
					double top = base.Series.ScaleValue(barHigh);
					double bottom = base.Series.ScaleValue(barLow);
					// A bar whose high and low scale to the same y is given a height of 2 pixels
					// so that it stays visible.
					if (ChartMath.AbsoluteOffset(bottom - top, '\u009C', 163) < double.Epsilon)
					{
						top = bottom - 2.0;
					}
					// A 2-pixel inset on each side leaves gaps between neighbouring bars. If the
					// bar is too narrow for the inset, it is drawn 1 pixel wide.
					barLeft += 2.0;
					barRight -= 2.0;
					if (barLeft >= barRight)
					{
						barRight = barLeft + 1.0;
					}
					D2DRect rect = new D2DRect((float)barLeft, (float)top, (float)(barRight - barLeft), (float)(bottom - top));

					// The midpoint of the inset rectangle becomes the bar's center; an entry
					// already written by the position pass is kept.
					int center = (int)OnPaintEventArgs.Ⴐ((barLeft + barRight) * 0.5, 312, 273);
					if (!base.Chart.ႣႠႨ.ContainsKey(index))
					{
						base.Chart.ႣႠႨ.Add(index, (double)center);
					}

					// The first bar of the series compares its close with its own open. Later bars
					// compare with the previous close, and an equal close counts as down.
					if (index == 0)
					{
						direction = (barClose > barOpen) ? up : down;
					}
					else if (index - 1 >= barCount)
					{
						direction = down;
					}
					else
					{
						direction = (barClose > previousClose) ? up : down;
					}

					if (base.Chart.ThreeDStyle)
					{
						D2DColor outlineColor;
						D2DColor startColor;
						D2DColor endColor;
						// In 3D style, a custom color starts the gradient and the direction color
						// ends it. Otherwise both gradient stops and the outline use the direction
						// color.
						if (SmoothedValueCache.CompareColors(barColor, D2DColor.Transparent, 910, 'ς'))
						{
							outlineColor = barColor;
							startColor = barColor;
							endColor = (direction == up) ? upColor : downColor;
						}
						else if (direction == up)
						{
							outlineColor = parameters.UpColor;
							startColor = upColor;
							endColor = upColor;
						}
						else
						{
							outlineColor = parameters.DownColor;
							startColor = downColor;
							endColor = downColor;
						}

						D2DGradientStop[] stops = new D2DGradientStop[]
						{
							new D2DGradientStop(0f, startColor),
							new D2DGradientStop(1f, endColor)
						};
						// The vertical gradient runs from the rectangle's top to its bottom and
						// clamps beyond them. The brush is disposed once the fill is done.
						using (D2DLinearGradientBrush brush = (D2DLinearGradientBrush)ChartExtensions.CreateGradientBrush<D2DDevice>(VolumeByPriceOverlay.GetD2DDevice<D2DControl>(base.Chart, 1, 123), 0f, rect.top, 0f, rect.bottom, stops, D2DGradientExtendMode.Clamp, default(D2DGradientGamma), 422, 484))
						{
							OnFlatOpenPositionArgs.Ⴅ<D2DBrush, D2DGraphics>(graphics, rect, brush, 'ų', 'š');
						}
						RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, rect, outlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'Ϲ', 'Ϸ');
					}
					else if (SmoothedValueCache.CompareColors(barColor, D2DColor.Transparent, 190, 'ò'))
					{
						OnPanelAddedRemovedEventArgs.Ⴅ<D2DGraphics>(graphics, rect, barColor, '̒', 884);
						RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, rect, base.Series.GetLineColor(), 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ʦ', 'ʨ');
					}
					else if (direction == up)
					{
						OnPanelAddedRemovedEventArgs.Ⴅ<D2DGraphics>(graphics, rect, upColor, 'Ȧ', 576);
						// The parameter outline color is used only when outlines are enabled and
						// that color passes the Transparent test; otherwise the fill color
						// outlines the bar.
						if (parameters.DrawOutlines && SmoothedValueCache.CompareColors(parameters.UpOutlineColor, D2DColor.Transparent, 977, 'Ν'))
						{
							RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, rect, parameters.UpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ų', 'Ž');
						}
						else
						{
							RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, rect, upColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'Υ', 'Ϋ');
						}
					}
					else
					{
						OnPanelAddedRemovedEventArgs.Ⴅ<D2DGraphics>(graphics, rect, downColor, 'ä', 130);
						if (parameters.DrawOutlines && SmoothedValueCache.CompareColors(parameters.DownOutlineColor, D2DColor.Transparent, 203, '\u0087'))
						{
							RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, rect, parameters.DownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ȴ', 'Ⱥ');
						}
						else
						{
							graphics.DrawRectangle(rect, downColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
						}
					}

					// Rounding here fixes the next bar's left edge to a whole pixel, while right
					// keeps its fractional value so that rounding errors do not build up.
					left = (int)Math.Round(right);
					previousClose = barClose;
				}

				if (parameters.DrawLastPriceLine)
				{
					// The horizontal line is drawn at the scaled last price of the series.
					float lastPriceY = (float)base.Series.ScaleValue(((BarSerieInterface)series).GetLastPrice());
					width = base.Chart.ႣႰႷ - base.Chart.ႣႥႠ;
					graphics.DrawLine(0f, lastPriceY, (float)width, lastPriceY, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
				}
			}
			catch (Exception ex)
			{
				// Any failure while drawing is passed to the chart's ႭႰႼ and is not rethrown, so
				// the paint cycle goes on.
				base.Chart?.ႭႰႼ(ex);
			}
		}

		/// <summary>
		/// Returns null when there is no chart, when there is no psEquiVolume entry, or when that
		/// entry is not an EquiVolumeParameters.
		/// </summary>
		private EquiVolumeParameters GetEquiVolumeParameters()
		{
			PriceStyleParameters priceStyleParameters;
			if (base.Chart == null)
			{
				return null;
			}
			if (!base.Chart.ႣႠႳ.TryGetValue(PriceStyleEnum.psEquiVolume, out priceStyleParameters))
			{
				priceStyleParameters = null;
			}
			return priceStyleParameters as EquiVolumeParameters;
		}

		/// <summary>
		/// Extends the cache up to the current bar count and returns its last entry. Each new entry
		/// is SeriesBuilder.RoundToTick of the previous entry and that bar's volume, and the first
		/// entry starts from negative infinity.
		/// </summary>
		private double GetMaxVolume(int index, BarSerie series)
		{
			if (series == null)
			{
				return 0.0;
			}
			int count = VolumeOverlayParameters.Ⴀ<BarSerieInterface>(series, 243, 'ß');
			double maximum = double.NegativeInfinity;
			List<double> maxima = volumeMaxima.Ⴍ;
			DateTime time = default(DateTime);
			double open = 0.0, high = 0.0, low = 0.0, close = 0.0, volume = 0.0;
			if (maxima.Count > 0)
			{
				maximum = maxima[maxima.Count - 1];
				// When the cache already covers every bar, the last entry is recomputed from that
				// bar's volume, so a final bar whose volume changes is picked up.
				if (maxima.Count == count)
				{
					ResourceStrings.FetchBarItem<BarSerieInterface>(series, count - 1, ref time, ref open, ref high, ref low, ref close, ref volume, 995, 989);
					maximum = SeriesBuilder.RoundToTick(maximum, volume, 'n', 88);
					maxima[count - 1] = maximum;
				}
			}
			while (maxima.Count < count)
			{
				DateTime nextTime = default(DateTime);
				double nextOpen = 0.0, nextHigh = 0.0, nextLow = 0.0, nextClose = 0.0, nextVolume = 0.0;
				ResourceStrings.FetchBarItem<BarSerieInterface>(series, maxima.Count, ref nextTime, ref nextOpen, ref nextHigh, ref nextLow, ref nextClose, ref nextVolume, 541, 547);
				maximum = SeriesBuilder.RoundToTick(maximum, nextVolume, 'Ÿ', 334);
				maxima.Add(maximum);
			}
			return maximum;
		}

		[SecuritySafeCritical]
		internal static int ComputeDateKey(ref DateTime date, int value, short key)
		{
			// Returns the date's year only when key XOR value equals 61; otherwise it returns
			// value unchanged.
			if ((key ^ value) - 61 == 0)
			{
				return date.Year;
			}
			return value;
		}

		[SecuritySafeCritical]
		internal static void DrawBitmapLayer<T0, T1>(T1 graphics, T0 bitmap, D2DRect rect, float opacity, D2DBitmapInterpolationMode interpolationMode, int firstKey, int secondKey) where T0 : D2DBitmapGraphics where T1 : D2DGraphics
		{
			// Draws the bitmap only when the two keys XOR to 90; otherwise it does nothing.
			if ((firstKey ^ secondKey) - 90 == 0)
			{
				graphics.DrawBitmap((D2DBitmapGraphics)bitmap, rect, opacity, interpolationMode);
			}
		}

		[SecuritySafeCritical]
		internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbolStore, SecurityContextSource securityContextSource, short firstKey, short secondKey)
		{
			// Loads an assembly from the raw bytes only when the keys XOR to 3; otherwise it
			// returns null without loading anything.
			if ((firstKey ^ secondKey) - 3 == 0)
			{
				return Assembly.Load(rawAssembly, rawSymbolStore, securityContextSource);
			}
			return null;
		}
	}
}
