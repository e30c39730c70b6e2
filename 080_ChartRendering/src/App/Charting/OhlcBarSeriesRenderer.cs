/*
 * Draws an OHLC bar series with Direct2D. Each visible bar gets a vertical high-low line, a left
 * tick at the open and a right tick at the close, coloured by direction or by a per-bar colour
 * list, and an optional horizontal last-price line can be added. Drawing takes two passes. First
 * the raw prices of the visible range are copied into four arrays and handed to Host.FillData.
 * Then the drawing pass reads those arrays as y positions, while re-reading the raw prices for
 * colour and the zero-range test. Any exception raised while drawing goes to Chart.OnException.
 * The static helpers pass calls straight through to CultureInfo, DbDataReader and D2DGraphics.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Security;

using unvell.D2DLib;

using DataFeed;
using StockChartDX;

namespace App.Charting
{
    /// <summary>
    /// Chart layer that paints the bars of the host's series; it draws nothing unless the host is a
    /// CandleCursorHandler whose Bars() is a BarSerie.
    /// </summary>
    internal sealed class OhlcBarSeriesRenderer : ChartLayer
    {
        /// <summary>
        /// Holds the tick half width, computed once per draw and reused for the open and close
        /// ticks of every bar.
        /// </summary>
        private OnEndPanelResizeEventArgs.TickMetrics tickMetrics;

        /// <summary>
        /// Layer entry point; all work is done in DrawBarChartP.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics g, bool debuginfo = false)
        {
            DrawBarChartP(g);
        }
        
        private void DrawBarChartP(D2DGraphics g)
        {
            // Any failure is reported to Chart.OnException when Chart exists and is swallowed
            // otherwise, so one bad draw does not escape the render loop.
            try
            {
                BarSerieInterface bars = (Host as CandleCursorHandler)?.Bars();
                int barCount = bars is BarSerie ? bars.Count : 0;

                if (Chart == null || Host == null || Host.GetPanel() == null) return;
                if (!Host.IsCreated || !(bars is BarSerie) || barCount < 1) return;

                OHLCParameters ohlc = GetOHLCParams();
                // A missing or differently typed psOHLCBars style falls back to default parameters
                // rather than skipping the draw.
                if (ohlc == null) ohlc = new OHLCParameters();

                double xpx = 0, xpx_next = 0, y1 = 0, y2 = 0;

                // The spacing of two adjacent periods at the right edge gives the per-bar pixel
                // pitch; with one or no visible bar both x values stay 0, so the width comes from
                // the gap term alone.
                int visibleBars = Chart.GetVisibleBarCount();
                if (visibleBars > 1)
                {
                    xpx = Chart.XPixelFromPeriod(visibleBars - 1, false);
                    xpx_next = Chart.XPixelFromPeriod(visibleBars, false);
                }

                // Half the pitch minus half the gap, capped at 20: a 12 px pitch with BarGap 4
                // gives 6 - 2 = 4 px ticks; a 60 px pitch with no gap gives 30, capped to 20.
                tickMetrics.HalfWidth = (xpx_next - xpx) * 0.5 - Chart.BarGap * 0.5;
                if (tickMetrics.HalfWidth > 20d) tickMetrics.HalfWidth = 20d;
                if (tickMetrics.HalfWidth > Chart.MaxTickWidth)
                    Chart.MaxTickWidth = (int)KagiSeriesRenderer.RoundPrice(tickMetrics.HalfWidth, 'ˑ', 710);

                xpx = 0;
                xpx_next = 0;
                y1 = 0;
                y2 = 0;
                int k = 0;

                D2DColor upColor = ohlc.UpColor;
                D2DColor downColor = ohlc.DownColor;

                // When this series is the chart's bar-colours indicator, colours come from
                // Chart.BarColors instead of the up/down colours.
                bool UseBarColorsIndicator = ChartState.CompareNames(Chart.BarColorsIndicatorName, Host.Name, true, '\u009A', 172) == 0;

                int end = RealTimeVolumeRenderer.ClampLength(barCount, Chart.LastVisibleBar + 1, 'ͼ', '̖');
                // A negative first bar is clamped to 0 and written back to the chart, so later
                // layers see the corrected value.
                if (Chart.FirstLeftBar < 0) Chart.FirstLeftBar = 0;
                int start = Chart.FirstLeftBar;
                int count = end - start + 1;

                // Four arrays in fixed order: open, high, low, close; the drawing loop relies on
                // these indexes.
                List<double[]> arrays = new List<double[]>();
                arrays.Add(new double[count]);
                arrays.Add(new double[count]);
                arrays.Add(new double[count]);
                arrays.Add(new double[count]);

                DateTime tdt = default(DateTime);
                double open = 0, high = 0, low = 0, close = 0, y = 0;
                int ind = 0;
                for (int bar = start; bar < end; bar++, ind++)
                {
                    ChartStateRecord.ReadBarItem(bars, bar, ref tdt, ref open, ref high, ref low, ref close, ref y, 297, 'Ű');

                    arrays[0][ind] = open;
                    arrays[1][ind] = high;
                    arrays[2][ind] = low;
                    arrays[3][ind] = close;
                }

                // Passed by ref, so Host may fill or replace the list; the drawing loop below
                // reads every entry as a y coordinate.
                Host.FillData(ref arrays);

                if (Chart.ShowCandlePanel)
                {
                    (Host as CandleCursorHandler)?.DrawPanel(g);
                }

                DateTime t = default(DateTime);
                double barOpen = 0, barHigh = 0, barLow = 0, barClose = 0, barY = 0;
                ind = 0;
                for (int bar = start; bar < end; bar++, ind++)
                {
                    k++;
                    // Raw prices are read again because colour choice and the high-low test need
                    // prices, not pixels.
                    ChartStateRecord.ReadBarItem(bars, bar, ref t, ref barOpen, ref barHigh, ref barLow, ref barClose, ref barY, 183, 'î');

                    double open_y = arrays[0][ind];
                    double high_y = arrays[1][ind];
                    double low_y = arrays[2][ind];
                    double close_y = arrays[3][ind];

                    D2DColor color = Host.GetBorderColor();

                    if (UseBarColorsIndicator)
                    {
                        // Bars beyond the colour list count as Transparent, which leaves the host
                        // border colour in place.
                        D2DColor barColor = bar < Chart.BarColors.Count ? Chart.BarColors[bar] : D2DColor.Transparent;

                        if (ReferenceLineState.AreColorsDifferent(barColor, D2DColor.Transparent, 400, 'ǔ'))
                        {
                            // A chosen colour with near-zero alpha is made opaque so it stays
                            // visible.
                            if (barColor.a < float.Epsilon) barColor.a = 1;
                            color = barColor;
                        }
                    }
                    else if (barOpen > barClose)
                    {
                        color = downColor;
                    }
                    else
                    {
                        color = upColor;
                    }

                    xpx = Chart.XPixelFromPeriod(bar, false);
                    Chart.XPixelFromPeriod(k, false);
                    // Equal x ends make the high-low stroke vertical.
                    xpx_next = xpx;

                    y1 = high_y;
                    y2 = low_y;

                    // A bar whose high equals its low gets no vertical stroke, only its ticks.
                    if (Math.Abs(barHigh - barLow) > double.Epsilon)
                    {
                        g.DrawLine((float)xpx, (float)y1,
                                                (float)xpx_next, (float)y2,
                                                color, Host.GetThickness(), NumberChecks.ToDashStyle(Host.GetStrokeStyle()),
                                                D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }

                    // HLC bar charts omit the open tick; the close tick below is always drawn.
                    if (Host.Kind != ObjectType.otStockBarChartHLC)
                    {
                        xpx_next = xpx - tickMetrics.HalfWidth;
                        y1 = open_y;
                        y2 = y1;

                        g.DrawLine((float)xpx, (float)y1,
                                                (float)xpx_next, (float)y2,
                                                color, Host.GetThickness(), NumberChecks.ToDashStyle(Host.GetStrokeStyle()),
                                                D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }

                    xpx_next = xpx + tickMetrics.HalfWidth;
                    y1 = close_y;
                    y2 = y1;

                    g.DrawLine((float)xpx, (float)y1,
                                            (float)xpx_next, (float)y2,
                                            color, Host.GetThickness(), NumberChecks.ToDashStyle(Host.GetStrokeStyle()),
                                            D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }

                if (ohlc.DrawLastPriceLine)
                {
                    float yValue = (float)Host.ToPanelCoordinate(ValueRange.GetSeriesLastPrice(bars, 'ͮ', 875));
                    // The line runs from the left edge to the start of the right margin.
                    int right = Chart.ClientWidth - Chart.RightMargin;

                    g.DrawLine(0f, yValue
                                            , (float)right, yValue
                                            , ohlc.LastPriceLineColor, ohlc.LastPriceLineWidth, ohlc.LastPriceLineStyle,
                                            D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (System.Exception ee)
            {
                Chart?.OnException(ee);
            }
        }

        /// <summary>
        /// Returns null when there is no chart, no psOHLCBars entry, or the entry is not
        /// OHLCParameters.
        /// </summary>
        private OHLCParameters GetOHLCParams()
        {
            if (Chart == null) return null;
            if (Chart.PriceStyles.TryGetValue(PriceStyleEnum.psOHLCBars, out PriceStyleParameters value) == false)
                return null;
            return value as OHLCParameters;
        }

        /// <summary>
        /// Returns the culture's Calendar directly.
        /// </summary>
        [SecuritySafeCritical]
        internal static Calendar GetCalendar<T0>(T0 culture, char tag1, char tag2) where T0 : CultureInfo
        {
            return culture.Calendar;
        }

        /// <summary>
        /// Reads the Int32 column at the given ordinal.
        /// </summary>
        [SecuritySafeCritical]
        internal static int ReadInt<T0>(T0 reader, int ordinal, short tag1, char tag2) where T0 : DbDataReader
        {
            return reader.GetInt32(ordinal);
        }

        /// <summary>
        /// Forwards every styling argument unchanged to D2DGraphics.DrawRectangle.
        /// </summary>
        [SecuritySafeCritical]
        internal static void DrawStyledRectangle<T0>(T0 g, float x, float y, float width, float height, D2DColor color, float weight,
            D2DDashStyle dashStyle, D2DCapStyle startCap, D2DCapStyle endCap, D2DCapStyle dashCap, D2DLineJoinStyle lineJoin,
            float[] dashes, char tag1, int tag2) where T0 : D2DGraphics
        {
            g.DrawRectangle(x, y, width, height, color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, dashes);
        }

        /// <summary>
        /// Plain holder for a price range; nothing here keeps Minimum at or below Maximum or
        /// computes Midpoint from them.
        /// </summary>
        internal sealed class PriceBounds
        {
            internal double Minimum;
            internal double Maximum;
            internal double Midpoint;
        }
    }
}
