/*
 * Draws the primary bar series of a chart panel as candlesticks with Direct2D. DrawCandles checks
 * that the chart, owner and series are ready, then works out the candle half-width from the pixel
 * spacing of the visible bars. It copies each visible bar's OHLC into four arrays and hands them
 * to the owner's CollectPoints, whose output is read as y pixels. It then draws a wick, a body and
 * an optional outline for each bar, with an optional last-price line at the end. FillBody and
 * DrawOutline do the gradient and border work, and GetCandlesParameters supplies colours and flags
 * from the chart's price-style settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
	internal sealed class CandleSeriesPainter : ChartElement
	{
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public override void Draw(D2DGraphics drawingD2d, bool updateLastBar = false)
		{
			// All drawing goes through DrawCandles, which reads every value it needs from Chart
			// and Owner on each call.
			DrawCandles(drawingD2d);
		}

		private void DrawCandles(D2DGraphics a)
		{
			try
			{
				// Without a chart, an owner or a context there is nothing to draw into, so the
				// method returns quietly.
				if (Chart == null || Owner == null || Owner.GetContext() == null)
				{
					return;
				}
				// Only a BarSerie with at least one bar is drawn; any other primary series leaves
				// the panel blank.
				BarSerieInterface c = (Owner as ChartPanelRenderer)?.PrimarySeries();
				int barCount = (c is BarSerie) ? LineSegment.GetBarCount<BarSerieInterface>(c, '4', 'g') : 0;
				if (!Owner.IsInitialized || !(c is BarSerie) || barCount < 1)
				{
					return;
				}
				CandlesParameters parameters = GetCandlesParameters() ?? new CandlesParameters();

				int visibleBars = Chart.GetVisibleBarCount();
				if (visibleBars > 1)
				{
					// The half-width is half the gap between two neighbouring periods, minus half
					// the bar line width. For example, pixels 100 and 110 with line width 1 give
					// 10*0.5-0.5 = 4.5.
					double left = Chart.XPixelFromPeriod(visibleBars - 1, false);
					double right = Chart.XPixelFromPeriod(visibleBars, false);
					rangeStart = (right - left) * 0.5 - Chart.BarLineWidth * 0.5;
					// Caps the half-width at 20 pixels so that very wide zoom levels do not give
					// huge bodies.
					if (rangeStart > 20d)
					{
						rangeStart = 20d;
					}
					// CandleHalfWidth is only ever raised here, never lowered.
					if (rangeStart > Chart.CandleHalfWidth)
					{
						Chart.CandleHalfWidth = (int)MathHelpers.Round(rangeStart, 765, 703);
					}
				}
				rangeStart = ImbalanceRenderer.RoundToTick(rangeStart * 0.75, 964, 'α');
				if (rangeStart > Chart.CandleHalfWidth)
				{
					Chart.CandleHalfWidth = (int)MathHelpers.Round(rangeStart, 228, 166);
				}

				D2DColor upColor = parameters.UpColor;
				D2DColor downColor = parameters.DownColor;
				// Compares the chart symbol with the owner label ignoring case. Only a match lets
				// per-bar colour overrides apply.
				bool isMainSymbol = string.Compare(Chart.Symbol, Owner.Label, true) == 0;

				int lineWidth = Chart.BarLineWidth;
				int halfLineWidth = lineWidth / 2;
				if (halfLineWidth < 1)
				{
					halfLineWidth = 0;
				}

				// count is taken before FirstVisibleIndex is clamped to 0, so a negative start
				// leaves unused trailing slots in the arrays.
				int count = Chart.LastVisibleIndex - Chart.FirstVisibleIndex + 1;
				// Index 0 holds open, 1 high, 2 low and 3 close. The drawing loop depends on this
				// order.
				List<double[]> values = new List<double[]>();
				values.Add(new double[count]);
				values.Add(new double[count]);
				values.Add(new double[count]);
				values.Add(new double[count]);
				if (Chart.FirstVisibleIndex < 0)
				{
					Chart.FirstVisibleIndex = 0;
				}
				int end = Chart.LastVisibleIndex + 1;

				DateTime date = default(DateTime);
				double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
				int position = 0;
				for (int index = Chart.FirstVisibleIndex; index < end; index++)
				{
					PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(c as BarSerie, index, ref date, ref open, ref high, ref low, ref close, ref volume, '5', 20);
					values[0][position] = open;
					values[1][position] = high;
					values[2][position] = low;
					values[3][position] = close;
					position++;
				}

				// After this call the four arrays are read below as pixel y values, while the raw
				// prices are fetched again for each bar to decide direction.
				Owner.CollectPoints(ref values);
				if (Chart.ShowPriceBars)
				{
					ChartPanelRenderer panel = Owner as ChartPanelRenderer;
					if (panel != null)
					{
						panel.DrawPriceBars(a);
					}
				}

				DateTime barDate = default(DateTime);
				double barOpen = 0d, barHigh = 0d, barLow = 0d, barClose = 0d, barVolume = 0d;
				position = 0;
				for (int index = Chart.FirstVisibleIndex; index < end; index++, position++)
				{
					double x1 = Chart.XPixelFromPeriod(index, false);
					double x2 = x1;
					PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(c as BarSerie, index, ref barDate, ref barOpen, ref barHigh, ref barLow, ref barClose, ref barVolume, '\u0309', 808);

					// Keeps the half-width's odd/even parity in step with the line width so that
					// bodies stay pixel-aligned. Line width 2 with half-width 5 gives 4, and line
					// width 1 with half-width 4 gives 3.
					if (Owner.IsOdd(lineWidth) != Owner.IsOdd((int)rangeStart))
					{
						if (Owner.IsOdd((int)rangeStart))
						{
							rangeStart--;
						}
						else if (lineWidth == 1 && rangeStart > 1d)
						{
							rangeStart--;
						}
					}

					double openY = values[0][position];
					double highY = values[1][position];
					double lowY = values[2][position];
					double closeY = values[3][position];

					// A bar past the end of BarColors gets Transparent, which means no override.
					D2DColor barColor = (index < Chart.BarColors.Count) ? Chart.BarColors[index] : D2DColor.Transparent;
					// An override colour whose alpha is zero, but which is not Transparent itself,
					// is made fully opaque.
					if (isMainSymbol && barColor != D2DColor.Transparent && barColor.a < float.Epsilon)
					{
						barColor.a = 1f;
					}

					// The wick is a vertical line from high to low at the bar's x. It is skipped
					// when high equals low.
					if (Math.Abs(barHigh - barLow) > double.Epsilon)
					{
						a.DrawLine((float)x1, (float)highY, (float)x2, (float)lowY, parameters.ShadowColor, Owner.GetStrokeWidth(), DateConversionExtensions.ToDashStyle(Owner.GetStrokeStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
					}

					// Because x2 equals x1, the width is 2*(rangeStart+halfLineWidth). For
					// example, x1=200 with rangeStart 3 and halfLineWidth 0 gives a body from 197
					// that is 6 wide.
					D2DRect body = new D2DRect((float)(x1 - rangeStart - halfLineWidth), (float)Math.Min(openY, closeY), (float)(x2 - x1 + 2d * (rangeStart + halfLineWidth)), (float)Math.Abs(closeY - openY));

					// An override colour replaces the up/down colours. Its gradient fill draws no
					// outline itself, and a bar with open equal to close gets no outline at all.
					if (isMainSymbol && barColor != D2DColor.Transparent)
					{
						if (Chart.UseGradient)
						{
							FillBody(a, body, barColor, false, D2DColor.Transparent);
						}
						else
						{
							a.FillRectangle(body, barColor);
						}
						if (barOpen < barClose)
						{
							if (parameters.DrawOutlines && parameters.UpOutlineColor != D2DColor.Transparent)
							{
								DrawOutline(a, body, parameters.UpOutlineColor);
							}
						}
						else if (barOpen > barClose)
						{
							if (parameters.DrawOutlines && parameters.DownOutlineColor != D2DColor.Transparent)
							{
								DrawOutline(a, body, parameters.DownOutlineColor);
							}
						}
					}
					else if (barOpen > barClose)
					{
						if (Chart.UseGradient)
						{
							FillBody(a, body, downColor, parameters.DrawOutlines, parameters.DownOutlineColor);
						}
						else
						{
							a.FillRectangle(body, downColor);
						}
						if (parameters.DrawOutlines && parameters.DownOutlineColor != D2DColor.Transparent)
						{
							DrawOutline(a, body, parameters.DownOutlineColor);
						}
					}
					else if (barOpen < barClose)
					{
						if (Chart.UseGradient)
						{
							FillBody(a, body, upColor, parameters.DrawOutlines, parameters.UpOutlineColor);
						}
						else
						{
							a.FillRectangle(body, upColor);
						}
						if (parameters.DrawOutlines && parameters.UpOutlineColor != D2DColor.Transparent)
						{
							DrawOutline(a, body, parameters.UpOutlineColor);
						}
					}
					else
					{
						a.DrawLine((float)(x1 - rangeStart - halfLineWidth), (float)closeY, (float)(x2 + rangeStart + halfLineWidth), (float)closeY, parameters.ShadowColor, Owner.GetStrokeWidth(), DateConversionExtensions.ToDashStyle(Owner.GetStrokeStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
					}
				}

				if (parameters.DrawLastPriceLine)
				{
					// The last price is converted to a y pixel, and the line runs from the left
					// edge to the start of the price axis.
					float lastPriceY = (float)Owner.ConvertCoordinate(c.GetLastPrice());
					int lineEnd = Chart.ChartAreaWidth - Chart.PriceAxisWidth;
					a.DrawLine(0f, lastPriceY, (float)lineEnd, lastPriceY, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
				}
			}
			catch (Exception ex)
			{
				// Any exception stops the remaining bars and is reported through the chart rather
				// than rethrown.
				Chart?.ShowErrorMessage(ex);
			}
		}

		private void FillBody(D2DGraphics graphics, D2DRect rect, D2DColor color, bool drawOutline, D2DColor outlineColor)
		{
			if (Chart == null)
			{
				return;
			}
			// Bodies less than 2 pixels high get a solid fill, since a gradient would not show.
			if (StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.GetHeight(ref rect, 566, 551) < 2f)
			{
				graphics.FillRectangle(rect, color);
				return;
			}
			// Bright colours (brightness above 127) fade to a 20% darker shade and dim ones to a
			// 20% lighter shade, going from the body's top to its bottom.
			D2DColor endColor = (IntrabarsVolumeParameters.GetBrightness(ref color, 834, '\u031A') > 127)
				? OnPaintEventArgs.Darken(ref color, 0.2f, 238, 132)
				: OHLCParameters.Lighten(ref color, 0.2f, '\u02B8', '\u02B4');
			D2DGradientStop[] stops = new D2DGradientStop[2];
			stops[0] = new D2DGradientStop(0f, color);
			stops[1] = new D2DGradientStop(1f, endColor);
			// The brush is created for each body and disposed by the using block right after the
			// fill.
			using (D2DLinearGradientBrush brush = CustomCursors.CreateLinearGradientBrush<D2DDevice>(Chart.Device, rect.left, rect.top, rect.left, rect.bottom, stops, D2DGradientExtendMode.Clamp, D2DGradientGamma.Gamma22, '\u017F', 350) as D2DLinearGradientBrush)
			{
				graphics.FillRectangle(rect, brush);
			}
			if (drawOutline && outlineColor != D2DColor.Transparent)
			{
				DrawOutline(graphics, rect, outlineColor);
			}
		}

		private static void DrawOutline(D2DGraphics graphics, D2DRect rect, D2DColor color)
		{
			// Outlines are always 1 pixel wide and solid, whatever the series' own stroke settings
			// are.
			graphics.DrawRectangle(rect, color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
		}

		private CandlesParameters GetCandlesParameters()
		{
			if (Chart == null)
			{
				return null;
			}
			PriceStyleParameters parameters;
			// Returns null when there is no candle entry or when the entry is not a
			// CandlesParameters. DrawCandles then falls back to default parameters.
			if (Chart.PriceStyleSettings.TryGetValue(PriceStyleEnum.psCandleChart, out parameters))
			{
				return parameters as CandlesParameters;
			}
			return null;
		}

		internal static bool IsItemChecked<T0>(T0 item, char check1, char check2) where T0 : DevComponents.DotNetBar.ButtonItem
		{
			// Returns the button's Checked state directly.
			return item.Checked;
		}

		internal static void WriteFloat<T0>(T0 writer, float value, short check1, int check2) where T0 : BinaryWriter
		{
			writer.Write(value);
		}

		internal static int GetMonth(ref DateTime date, int check1, int check2)
		{
			return date.Month;
		}

		internal static Guid CreateGuid(char check1, char check2)
		{
			return Guid.NewGuid();
		}

		/// <summary>
		/// Graphics.FromImage returns a disposable object that the caller must dispose.
		/// </summary>
		internal static System.Drawing.Graphics CreateGraphics<T0>(T0 image, char check1, char check2) where T0 : System.Drawing.Image
		{
			return System.Drawing.Graphics.FromImage(image);
		}

		/// <summary>
		/// Returns the count that Stream.Read reports, which can be less than count.
		/// </summary>
		internal static int ReadBytes<T0>(T0 stream, byte[] buffer, int offset, int count, int check1, int check2) where T0 : Stream
		{
			return stream.Read(buffer, offset, count);
		}

		internal static void SetTextAlign<T0>(T0 button, System.Drawing.ContentAlignment alignment, short check1, int check2) where T0 : System.Windows.Forms.ButtonBase
		{
			button.TextAlign = alignment;
		}

		internal static void SetUseVisualStyleBackColor<T0>(T0 button, bool value, int check1, short check2) where T0 : System.Windows.Forms.ButtonBase
		{
			button.UseVisualStyleBackColor = value;
		}

		/// <summary>
		/// Auto layout lets the runtime reorder these fields, so the struct has no fixed memory
		/// layout.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct BrushState
		{
			internal D2DColor FillColor;
			internal bool HasOutline;
			internal D2DColor OutlineColor;
			internal float OutlineWidth;
		}
	}
}
