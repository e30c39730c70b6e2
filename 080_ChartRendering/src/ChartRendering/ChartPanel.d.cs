/*
 * Draws candlestick bars for the chart's visible periods with Direct2D. Draw forwards to
 * RenderFrameEx, which stops early unless the chart, series, series id and an active bar series
 * with at least one bar are present, then sizes the candle half-width from the pixel spacing of
 * the last two valid periods. It copies open, high, low and close for each visible period into
 * four arrays, passes them to Series.FillPoints, and reads them back as y pixel positions to draw
 * wicks, bodies or flat lines. Bodies are filled solid or with CorrectedFilledRect's vertical
 * gradient, colours come from the chart's candle style via GetCandlesParameters, and any exception
 * is logged to the chart instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
    sealed class CandlesPainter : ChartPanel
    {
		/// <summary>
		/// Half-width of a candle body in pixels; it lives on the instance, so when the last valid
		/// period is 1 or less the previous frame's value is kept and scaled again below.
		/// </summary>
		private StockChartDX.IntrabarsVolumeParameters.GroupingTimeFrameEnumExtensions.GroupingState candleHalfWidth =
			new StockChartDX.IntrabarsVolumeParameters.GroupingTimeFrameEnumExtensions.GroupingState();

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public override void Draw(D2DGraphics gr, bool make_screenshot = false)
		{
			RenderFrameEx(gr);
		}

		private void RenderFrameEx(D2DGraphics gr)
		{
			try
			{
				if (Chart == null) return;
				if (Series == null) return;
				if (Series.ChartId() == null) return;

				BarSerieInterface barSerie = (Series as ChartDataLoader)?.GetLineStyle();

				// A series that is not a BarSerie yields 0 here and is rejected by the checks that
				// follow.
				int barCount = (barSerie is BarSerie)
					? VolumeOverlayParameters.GetBarCount<BarSerieInterface>((BarSerie)barSerie, 463, 'ǣ')
					: 0;

				if (!Series.IsActive) return;
				if (!(barSerie is BarSerie)) return;
				if (barCount < 1) return;

				// With no candle style registered, default CandlesParameters supply the colours
				// and flags.
				var cnd = GetCandlesParameters() ?? new CandlesParameters();

				int lastPeriod = Chart.GetLastValidPeriod();
				if (lastPeriod > 1)
				{
					double xPrev = Chart.XPixelFromPeriod(lastPeriod - 1, false);
					double xLast = Chart.XPixelFromPeriod(lastPeriod, false);
					// Half the spacing minus half the gap, e.g. spacing 10 and candleGap 2 give
					// 10*0.5 - 1 = 4, capped at 20 just below.
					candleHalfWidth.Value = (xLast - xPrev) * 0.5 - Chart.candleGap * 0.5;

					if (candleHalfWidth.Value > 20d)
						candleHalfWidth.Value = 20d;

					// Chart.candleWidth is only ever raised here, never lowered.
					if (candleHalfWidth.Value > Chart.candleWidth)
						Chart.candleWidth = (int)OnPaintEventArgs.RoundValue(candleHalfWidth.Value, 412, 437);
				}

				// Shrinks the body to three quarters, rounded up, e.g. 4 becomes ceil(3.0) = 3.
				candleHalfWidth.Value = Math.Ceiling(candleHalfWidth.Value * 0.75);
				if (candleHalfWidth.Value > Chart.candleWidth)
					Chart.candleWidth = (int)OnPaintEventArgs.RoundValue(candleHalfWidth.Value, 202, 227);

				D2DColor upcolor = cnd.UpColor;
				D2DColor dwcolor = cnd.DownColor;

				bool isMainSeries = string.Compare(Chart.Symbol, Series.Name, true) == 0;

				int gap = Chart.candleGap;
				// Integer division gives 0 for gaps 0 and 1 and 1 for gap 3; the check below turns
				// a negative half-gap into 0.
				int halfGap = gap / 2;
				if (halfGap < 1)
					halfGap = 0;

				// The size is taken before FirstVisiblePeriod is clamped to 0, so a negative first
				// period leaves trailing slots in the arrays unfilled.
				int size = Chart.LastVisiblePeriod - Chart.FirstVisiblePeriod + 1;

				// Arrays 0 to 3 hold open, high, low and close in that order; the second loop
				// relies on this order.
				var volsets = new List<double[]>();
				volsets.Add(new double[size]);
				volsets.Add(new double[size]);
				volsets.Add(new double[size]);
				volsets.Add(new double[size]);
				int id = 0;

				if (Chart.FirstVisiblePeriod < 0)
					Chart.FirstVisiblePeriod = 0;

				int last = Chart.LastVisiblePeriod + 1;
				DateTime time = default(DateTime);
				double O = 0, H = 0, L = 0, C = 0, V = 0;

				for (int k = Chart.FirstVisiblePeriod; k < last; k++)
				{
					// Only O, H, L and C are stored; time and V are filled but not used in this
					// pass.
					ResourceStrings.FetchBarItem<BarSerieInterface>((BarSerie)barSerie, k, ref time, ref O, ref H, ref L, ref C, ref V, 979, 1005);
					volsets[0][id] = O;
					volsets[1][id] = H;
					volsets[2][id] = L;
					volsets[3][id] = C;
					id++;
				}
				// The arrays are read back after this call as y coordinates, so it must run before
				// the drawing loop.
				Series.FillPoints(ref volsets);

				if (Chart.ShowVolumePane)
					(Series as ChartDataLoader)?.DrawBars(gr);

				id = 0;
				// period and id advance together, so id indexes the arrays filled in the first
				// loop.
				for (int period = Chart.FirstVisiblePeriod; period < last; period++, id++)
				{
					double x0 = Chart.XPixelFromPeriod(period, false);
					// x1 equals x0, so the wick is vertical and the body width is 2*(half-width +
					// halfGap), e.g. 3 and 1 give 8 pixels starting 4 left of x0.
					double x1 = x0;
					ResourceStrings.FetchBarItem<BarSerieInterface>((BarSerie)barSerie, period, ref time, ref O, ref H, ref L, ref C, ref V, 850, 876);

					// Trims one pixel when the gap and half-width parities differ so the body
					// stays centred on the wick pixel; it is never cut below 1. The trim is
					// applied once per frame, on the first visible bar.
					if (id == 0 && (Series.IsOddIndex(gap) != Series.IsOddIndex((int)candleHalfWidth.Value) ||
						(!Series.IsOddIndex((int)candleHalfWidth.Value) && gap != 1)) && candleHalfWidth.Value > 1d)
						candleHalfWidth.Value -= 1d;

					double yOpen = volsets[0][id];
					double yHigh = volsets[1][id];
					double yLow = volsets[2][id];
					double yClose = volsets[3][id];

					// Periods beyond the volumeTransparency list get Transparent and fall back to
					// up or down colours.
					D2DColor tmcolor = period < Chart.volumeTransparency.Count
						? Chart.volumeTransparency[period]
						: D2DColor.Transparent;

					//volume transparency
					if (isMainSeries && tmcolor != D2DColor.Transparent && tmcolor.a < float.Epsilon)
						tmcolor.a = 1f;

					// No wick is drawn when high equals low.
					if (Math.Abs(H - L) > double.Epsilon)
						gr.DrawLine((float)x0, (float)yHigh, (float)x1, (float)yLow, cnd.ShadowColor,
							(float)Series.GetLineWidth(), DateHelper.ToDashStyle(Series.GetLineStyle()),
							D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

					var rtn = new D2DRect((float)(x0 - candleHalfWidth.Value - halfGap), (float)Math.Min(yOpen, yClose),
						(float)(x1 - x0 + 2d * (candleHalfWidth.Value + halfGap)),
						(float)Math.Abs(yClose - yOpen));

					// For the main series a non-transparent per-period colour replaces the up and
					// down fills; the outline still follows bar direction, and an unchanged bar
					// gets none.
					if (isMainSeries && tmcolor != D2DColor.Transparent)
					{
						if (Chart.UseGradientFill)
							CorrectedFilledRect(gr, rtn, tmcolor, false, D2DColor.Transparent);
						else
							gr.FillRectangle(rtn, tmcolor);

						if (O < C)
						{
							if (cnd.DrawOutlines && cnd.UpOutlineColor != D2DColor.Transparent)
								DrawOutline(gr, rtn, cnd.UpOutlineColor);
						}
						else if (O > C)
						{
							if (cnd.DrawOutlines && cnd.DownOutlineColor != D2DColor.Transparent)
								DrawOutline(gr, rtn, cnd.DownOutlineColor);
						}
					}
					else if (O > C)
					{
						if (Chart.UseGradientFill)
							CorrectedFilledRect(gr, rtn, dwcolor, cnd.DrawOutlines, cnd.DownOutlineColor);
						else
						{
							gr.FillRectangle(rtn, dwcolor);
							if (cnd.DrawOutlines && cnd.DownOutlineColor != D2DColor.Transparent)
								DrawOutline(gr, rtn, cnd.DownOutlineColor);
						}
					}
					else if (O < C)
					{
						if (Chart.UseGradientFill)
							CorrectedFilledRect(gr, rtn, upcolor, cnd.DrawOutlines, cnd.UpOutlineColor);
						else
						{
							gr.FillRectangle(rtn, upcolor);
							if (cnd.DrawOutlines && cnd.UpOutlineColor != D2DColor.Transparent)
								DrawOutline(gr, rtn, cnd.UpOutlineColor);
						}
					}
					else
					{
						// Open equals close, so a horizontal line in the shadow colour spans the
						// body width instead of an empty rectangle.
						gr.DrawLine((float)(x0 - candleHalfWidth.Value - halfGap), (float)yClose,
							(float)(x1 + candleHalfWidth.Value + halfGap), (float)yClose, cnd.ShadowColor,
							(float)Series.GetLineWidth(), DateHelper.ToDashStyle(Series.GetLineStyle()),
							D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
					}
				}

				if (cnd.DrawLastPriceLine)
				{
					float lastPriceY = (float)Series.ScaleValue(barSerie.GetLastPrice());
					// The last price line runs from the left edge to RightPanelX minus
					// LeftScalePanelWidth.
					int lineRight = Chart.RightPanelX - Chart.LeftScalePanelWidth;
					gr.DrawLine(0f, lastPriceY, (float)lineRight, lastPriceY,
						cnd.LastPriceLineColor, cnd.LastPriceLineWidth, cnd.LastPriceLineStyle,
						D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
				}
			}
			catch (Exception ex) { Chart?.LogMessage(ex); }
		}

		/// <summary>
		/// Draws a one-pixel solid border around a body.
		/// </summary>
		private static void DrawOutline(D2DGraphics gr, D2DRect rect, D2DColor color)
		{
			gr.DrawRectangle(rect, color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat,
				D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
		}

		/// <summary>
		/// Bodies under 2 pixels tall are filled solid; taller ones fade vertically from the given
		/// colour to a shade 0.2 darker or lighter, with the outline drawn afterwards.
		/// </summary>
		private void CorrectedFilledRect(D2DGraphics gr, D2DRect rect, D2DColor color, bool drawOutline, D2DColor outlineColor)
		{
			if (Chart == null)
				return;

			if (CustomCursors.GetRectHeight(ref rect, 751, 653) < 2f)
			{
				gr.FillRectangle(rect, color);
				return;
			}

			// Colours whose luminance code exceeds 127 fade toward a darker shade, others toward a
			// lighter one.
			D2DColor endColor = TradeRecord.ComputeLuminanceCode(ref color, 1007, 901) > 127
				? ChartConstants.DarkenColor(ref color, 0.2f, 863, '\u0335')
				: ChartResources.LightenColor(ref color, 0.2f, 642, 645);

			var s = new D2DGradientStop[2];
			s[0] = new D2DGradientStop(0f, color);
			s[1] = new D2DGradientStop(1f, endColor);

			// Start and end share rect.left, so the gradient runs top to bottom only.
			var tm_b = ChartExtensions.CreateGradientBrush(Chart.Device, rect.left, rect.top, rect.left, rect.bottom, s,
				D2DGradientExtendMode.Clamp, default(D2DGradientGamma), 332, 270);
			try
			{
				gr.FillRectangle(rect, tm_b as D2DLinearGradientBrush);
			}
			finally
			{
				// The brush is created per body and released even when the fill throws.
				tm_b?.Dispose();
			}

			if (drawOutline && outlineColor != D2DColor.Transparent)
				DrawOutline(gr, rect, outlineColor);
		}

		/// <summary>
		/// Returns null when there is no chart, no psCandleChart entry, or an entry of another
		/// type; the caller substitutes defaults.
		/// </summary>
		private CandlesParameters GetCandlesParameters()
		{
			if (Chart == null)
				return null;
			// get initial objects form collection
			if (!Chart.Styles.TryGetValue(PriceStyleEnum.psCandleChart, out var tb)) return null;
			var cnd = tb as CandlesParameters;
			return cnd;
		}

		internal sealed class BarRenderState
		{
			internal int Index;
			internal double Low;
			internal double High;
			internal DateTime Timestamp;
			internal D2DRect Bounds;
		}

		/// <summary>
		/// LayoutKind.Auto lets the runtime order the fields freely, so this struct has no fixed
		/// memory layout.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct CandleColorSet
		{
			internal DrawingObject2 Style;
			internal D2DColor UpColor;
			internal D2DColor DownColor;
		}
	}
}
