/*
 * Draws a price series as Renko boxes, where a new box is added each time the close moves more
 * than one box size past the current box. DrawCore walks the bars from 0 through the last visible
 * bar and keeps a running top, bottom and direction. It collects the boxes that fall in the
 * visible range, then draws them left to right at equal widths through DrawBox. It also records
 * each bar's horizontal centre in Chart.BarPositions and can add a last-price line. GetSettings
 * and GetBoxSize supply the Renko parameters and box size that DrawCore depends on.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using unvell.D2DLib;
using unvell.D2DLib.WinForm;

using DataFeed;

using StockChartDX;

#pragma warning disable
namespace Charting
{
	internal sealed partial class RenkoSeriesRenderer : SeriesIndicator
	{
		/// <summary>
		/// Every call delegates to DrawCore, which rebuilds all boxes from bar 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		public override void Draw(D2DGraphics g, bool full_redraw = false)
		{
			this.DrawCore(g);
		}

		private void DrawCore(D2DGraphics g)
		{
			try
			{
				// Each guard below returns without drawing when the owner, host, series, bars or
				// Renko settings are missing.
				if (Owner == null)
					return;
				if (Owner.GetHost() == null)
					return;

				AverageTrueRangeIndicator owner = Owner as AverageTrueRangeIndicator;
				BarSerie serie = owner != null ? owner.GetLineWidth() : null;
				if (serie == null)
					return;

				int barsTotal = OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(owner.GetLineWidth(), 'Ʒ', 446);
				if (barsTotal < 1)
					return;

				RenkoParameters settings = this.GetSettings();
				if (settings == null)
					return;

				// This is the drawable width between the margins, which is later split among the
				// boxes.
				double totalWidth = Chart.PlotWidth - Chart.RightMargin - Chart.LeftMargin;

				double boxSize = this.GetBoxSize(owner, settings);
				// A box size that is non-positive, too small or above 10000 falls back to 1. This
				// covers NaN as well.
				if (double.IsNaN(boxSize) || boxSize > 10000d || boxSize < double.Epsilon)
					boxSize = 1d;

				// The running box state is shared across all bars, including bars before StartBar,
				// so the boxes in view follow from the full history.
				double price = 0d,
					   top = 0d,
					   bottom = 0d;
				BoxDirection direction = BoxDirection.Undefined;
				int boxesCount = 0;

				if (Chart.StartBar < 0)
					Chart.StartBar = 0;

				#region STEP N1 - построить список ренко-блоков для видимого диапазона баров.
				// The bar-to-position maps are cleared before any early return, so an empty result
				// leaves them empty.
				Chart.BarPositions.Clear();
				Chart.TimeToBarIndex.Clear();
				Chart.BarIndexToTime.Clear();
				Chart.PositionToBarIndex.Clear();

				int barsEnd = Chart.EndBar + 1;
				List<BoxSegment> boxes = new List<BoxSegment>();

				for (int i = 0; i < barsEnd; i++)
				{
					// Bars past the series end are skipped, and so is the last bar while the first
					// box is still being seeded, because seeding reads bar i + 1.
					if (i >= barsTotal || (direction == BoxDirection.Undefined && i >= barsTotal - 1))
						continue;

					BarInterface bar = PriceHelpers.GetBar<BarSerieInterface>(owner.GetLineWidth(), i, 'A', 8);
					double close = bar == null ? double.NaN : ChartStateRecord.GetClosePrice<BarInterface>(bar, 391, 408);
					// Closes that the helper treats as near zero are skipped and leave the box
					// state unchanged.
					if (DateTimeConversions.IsNearZero(close))
						continue;

					price = close;

					// The first usable bar seeds the current box from the next bar's close. When
					// the next close is missing, this bar's close stands in for it, so the Down
					// branch gets finite bounds.
					if (direction == BoxDirection.Undefined)
					{
						// направление первого блока определяется по цене закрытия следующего бара
						BarInterface nextBar = PriceHelpers.GetBar<BarSerieInterface>(owner.GetLineWidth(), i + 1, '¦', 239);
						double nextClose = nextBar == null ? double.NaN : ChartStateRecord.GetClosePrice<BarInterface>(nextBar, 668, 643);
						if (DateTimeConversions.IsNearZero(nextClose))
							nextClose = price;

						if (nextClose > price)
						{
							// An Up seed has its bottom on a box multiple, so with boxSize 1 and
							// close 10.4 the box runs from about 10 to 11, depending on
							// RoundValue.
							price = (int)OhlcSeriesPainter.RoundValue(price / boxSize, 'ȿ', 616) * boxSize;

							direction = BoxDirection.Up;
							top = price + boxSize;
							bottom = price;
						}
						else
						{
							// A Down seed takes its bounds from the next close, not from the
							// rounded price, while price becomes the rounded next close for the
							// checks below.
							price = (int)OhlcSeriesPainter.RoundValue(nextClose / boxSize, 'Ò', 133) * boxSize;

							direction = BoxDirection.Down;
							top = nextClose;
							bottom = nextClose - boxSize;
						}

						// The seed adds to the visible count but is never added to the box list.
						if (i >= Chart.StartBar && i <= Chart.EndBar)
							boxesCount = 1;
					}

					// A new box needs a move of more than a whole box past the current one. With
					// top 11 and bottom 10, a close of 8.5 (below 9) adds the box from 9 to 10,
					// while 9.5 adds nothing. Each bar adds at most one box.
					if (price < bottom - boxSize)
					{
						direction = BoxDirection.Down;
						top = bottom;
						bottom = top - boxSize;

						// Hidden bars still move the box state but add no box.
						if (i < Chart.StartBar)
							continue;
						if (i > Chart.EndBar)
							continue;

						BoxSegment box = new BoxSegment()
						{
							Bottom = bottom,
							Top = top,
							Direction = direction,
							Index = i
						};

						boxes.Add(box);
						boxesCount++;
					}
					else if (price > top + boxSize)
					{
						direction = BoxDirection.Up;
						bottom = top;
						top = bottom + boxSize;

						if (i < Chart.StartBar)
							continue;
						if (i > Chart.EndBar)
							continue;

						BoxSegment box = new BoxSegment()
						{
							Bottom = bottom,
							Top = top,
							Direction = direction,
							Index = i
						};

						boxes.Add(box);
						boxesCount++;
					}
				}

				// PlottedBarsCount includes the seed counted above.
				Chart.PlottedBarsCount = boxesCount;
				if (boxesCount == 0)
					return;

				// One extra slot is reserved, so 600 pixels and 5 boxes give a width of 100.
				int boxWidth = (int)PriceStyleEnumExtensions.FloorValue(totalWidth / (boxesCount + 1), 795, 810);
				#endregion


				#region STEP N2 - визуализировать блоки ренко
				int x = 0;
				int barIndex = 0;
				int lastIndex = -1;

				foreach (BoxSegment box in boxes)
				{
					// A null entry stops the drawing loop at once, without the trailing positions
					// or the last-price line.
					if (box == null)
						return;

					this.DrawBox(g, settings, x, boxWidth, box.Top, box.Bottom, box.Direction, box.Index);

					if (box.Index >= Chart.StartBar && box.Index <= Chart.EndBar)
					{
						// Every bar from the previous box up to this box's bar shares this box's
						// centre, because those bars formed no box of their own.
						double center = x + boxWidth * 0.5;

						// все бары до текущего блока получают его центр
						for (; barIndex <= box.Index; barIndex++)
						{
							if (!Chart.BarPositions.ContainsKey(barIndex))
								Chart.BarPositions.Add(barIndex, center);
						}
					}

					lastIndex = box.Index;
					x += boxWidth;
				}

				// Bars after the last box reuse the last recorded centre, but only if the bar just
				// before barIndex already has a position.
				if (lastIndex < barsEnd - 1)
				{
					double lastPosition;
					if (Chart.BarPositions.TryGetValue(barIndex - 1, out lastPosition))
					{
						for (; barIndex < barsEnd; barIndex++)
						{
							if (!Chart.BarPositions.ContainsKey(barIndex))
								Chart.BarPositions.Add(barIndex, lastPosition);
						}
					}
				}
				#endregion

				if (settings.DrawLastPriceLine)
				{
					// The line spans from x = 0 to the right margin at the pixel height of the
					// series' last price.
					float top_31 = (float)Owner.ConvertToPixel(SupportResistanceZonesLengthExtensions.GetLastPriceValue<BarSerieInterface>(owner.GetLineWidth(), 480, 'Ɵ'));
					double right_1 = Chart.PlotWidth - Chart.RightMargin;
					g.DrawLine(0f, top_31, (float)right_1, top_31,
						settings.LastPriceLineColor, settings.LastPriceLineWidth, settings.LastPriceLineStyle,
						D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
				}
			}
			catch (Exception ex)
			{
				// Any exception is logged through the chart, when it exists, and is not rethrown,
				// so a failed frame just ends early.
				Chart?.LogException(ex);
			}
		}

		/// <summary>
		/// Boxes before StartBar and boxes with an Undefined direction draw nothing.
		/// </summary>
		private void DrawBox(D2DGraphics g, RenkoParameters settings, int X, double boxWidth, double top, double bottom, BoxDirection TrendType, int htIndex)
		{
			if (htIndex < this.Chart.StartBar)
				return;

			if (TrendType == BoxDirection.Undefined)
				return;

			if (g == null)
				return;
			if (this.Owner == null)
				return;
			if (settings == null)
				return;

			D2DColor upColor,
					 downColor;
			D2DRect rect;

			upColor = settings.UpColor;
			downColor = settings.DownColor;
			// The height argument is 0, and the bottom edge is then set directly from the bottom
			// price's pixel.
			rect = new D2DRect((float)X, (float)this.Owner.ConvertToPixel(top), (float)boxWidth, 0f);
			rect.bottom = (float)this.Owner.ConvertToPixel(bottom);

			// In 3D style, the fill fades from the trend colour at the top to transparent at the
			// bottom. The brush is disposed in the finally block even if the fill throws, and then
			// the border is drawn.
			if (this.Chart.ThreeDStyle)
			{
				D2DGradientStop[] stops = new[]
					{
						new D2DGradientStop(0f, TrendType == BoxDirection.Up ? upColor : downColor),
						new D2DGradientStop(1f, D2DColor.Transparent)
					};

				D2DBrush brush = LineSegment.CreateGradientBrush<D2DDevice>(
					SpeedLinesTool.GetDevice<D2DControl>(this.Chart, 'ͷ', 796),
					0f, rect.top, 0f, rect.bottom, stops,
					default(D2DGradientExtendMode), default(D2DGradientGamma), 'ͬ', '̦');

				D2DLinearGradientBrush gradientBrush = brush as D2DLinearGradientBrush;
				try
				{
					FibonacciTimeZones.FillRectangleWithBrush<D2DGraphics, D2DBrush>(g, rect, gradientBrush, 'Ϣ', 905);
				}
				finally
				{
					if (gradientBrush != null)
						((IDisposable)gradientBrush).Dispose();
				}

				AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, rect, settings.BorderColor, 1f,
					D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 491, 420);
				return;
			}

			// Per-bar colours apply only when the colour scheme name does not contain the
			// looked-up string.
			bool use_bar_colors = !CandlesFootprintParameters.ContainsText<string, string>(this.Chart.ColorSchemeName,
				AverageTrueRangeIndicator.DisplayItemState.LookupString(6, null, 371910485), 821, 880);
			D2DColor barColor;

			// The colour is taken from DefaultColors by the box's bar index, and an index past the
			// list falls back to transparent, which means no per-bar colour.
			if (this.Chart.DefaultColors.Count > htIndex)
				barColor = this.Chart.DefaultColors[htIndex];
			else
				barColor = D2DColor.Transparent;

			if (OnSeriesMovedEventArgs.AreColorsDifferent(barColor, D2DColor.Transparent, 'w', 'R') & use_bar_colors)
			{
				// A per-bar colour with zero alpha would be invisible, so its alpha is forced to
				// opaque.
				if (barColor.a < float.Epsilon)
					barColor.a = 1.0f;

				VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(g, rect, barColor, 'ñ', 170);
			}
			else if (TrendType == BoxDirection.Up)
			{
				g.FillRectangle(rect, upColor);
			}
			else
			{
				g.FillRectangle(rect, downColor);
			}

			// Both flat fills get the same 1-pixel solid border.
			g.DrawRectangle(rect, settings.BorderColor, 1f, D2DDashStyle.Solid,
				D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
		}

		/// <summary>
		/// Returns null when there is no chart, when no psRenko entry exists or when that entry is
		/// not RenkoParameters.
		/// </summary>
		private RenkoParameters GetSettings()
		{
			if (Chart != null)
			{
				PriceStyleParameters pParameters;
				Chart.StyleSwitcher.TryGetValue(PriceStyleEnum.psRenko, out pParameters);

				return pParameters as RenkoParameters;
			}

			return null;
		}

		/// <summary>
		/// Returns 1 when the chart, series, bars or settings are missing and for any other size
		/// mode. DrawCore still range-checks the result.
		/// </summary>
		private double GetBoxSize(AverageTrueRangeIndicator owner, RenkoParameters Settings)
		{
			if (Chart == null)
				return 1;

			BarSerie serie = owner != null ? owner.GetLineWidth() : null;
			if (serie == null)
				return 1;
			if (OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(owner.GetLineWidth(), 'Ʒ', 446) < 1)
				return 1;

			if (Settings == null)
				return 1;

			switch (Settings.SizeMode)
			{
				case RenkoParameters.BoxSizeMode.Points:
					return Settings.PointsBoxSize;
				case RenkoParameters.BoxSizeMode.Percent:
					{
						if (Settings.PriceSource == RenkoParameters.PriceSourceEnum.Close)
						{
							// The box size is a percent of the last price, so 250 at 2 percent
							// gives 5.
							return SupportResistanceZonesLengthExtensions.GetLastPriceValue<BarSerieInterface>(owner.GetLineWidth(), 687, 'ː') * Settings.PercentBoxSize * 0.01;
						}
						else
						{
							DateTime date = default(DateTime);
							double open = 0, high = 0, low = 0, close = 0, volume = 0;

							CursorController.ReadLastBar<BarSerieInterface>(owner.GetLineWidth(),
								ref date, ref open, ref high, ref low, ref close, ref volume, '?', 20);

							// The box size is a percent of the last bar's OHLC average, so 100,
							// 104, 96 and 100 average to 100, and 1 percent gives 1.
							return (open + high + low + close) * 0.25 * Settings.PercentBoxSize * 0.01;
						}
					}
				case RenkoParameters.BoxSizeMode.ATR:
					{
						return owner.AverageTrueRange(Settings.ATRPeriods);
					}
			}

			return 1;
		}

		/// <summary>
		/// Returns the Graphics carried by the draw-item event args.
		/// </summary>
		internal static System.Drawing.Graphics GetGraphicsFromDrawItem<T0>(T0 e, short c, int d) where T0 : System.Windows.Forms.DrawItemEventArgs
		{
			return e.Graphics;
		}

		/// <summary>
		/// Ренко-блок
		/// </summary>
		private sealed class BoxSegment
		{
			/// <summary>
			/// Top and Bottom are prices, converted to pixels only in DrawBox, and Index is the bar
			/// on which the box formed.
			/// </summary>
			public double Bottom;
			public BoxDirection Direction;
			public int Index;
			public double Top;
		}
	}
}
