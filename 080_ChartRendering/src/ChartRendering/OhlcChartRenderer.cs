/*
 * Draws a bar series as OHLC or HLC bars on a Direct2D surface for a chart panel. Draw hands off
 * to DrawOhlcBars, which checks the chart and series, sizes the bar ticks from the spacing of the
 * last two visible periods, and copies the visible bars' values into four arrays. It then lets the
 * series rewrite those arrays through FillPoints, optionally draws volume columns, and draws each
 * bar as a vertical high-low line with open and close ticks. An optional horizontal last-price
 * line follows, and any exception is logged to the chart rather than thrown.
 */
using DataFeed;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.IO;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
    internal sealed class OhlcChartRenderer : ChartPanel
    {
        /// <summary>
        /// Pixel length of each open and close tick, recomputed on every draw and capped at 20.
        /// </summary>
        private double barHalfWidth;

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics g, bool realTimeChartHDMode = false)
        {
            DrawOhlcBars(g);
        }

        private void DrawOhlcBars(D2DGraphics g)
        {
            try
            {
                object serie = (Series as ChartDataLoader)?.GetLineStyle();

                // Computed before the null checks below; when Series is not a ChartDataLoader,
                // serie is null and lastpos stays 0.
                int lastpos = serie is BarSerie
                    ? VolumeOverlayParameters.GetLastPosition<BarSerieInterface>((BarSerie)serie, 304, '\u011C')
                    : 0;

                if (Chart == null || Series == null || Series.ChartId() == null || !Series.IsActive)
                    return;
                if (!(serie is BarSerie) || lastpos < 1)
                    return;

                // Falls back to default parameters when the chart has no OHLC entry.
                OHLCParameters ps = GetOHLCParameters();
                if (ps == null)
                    ps = new OHLCParameters();

                double fromx = 0;
                double tox = 0;
                int lastPeriod = Chart.GetLastVisiblePeriod();
                if (lastPeriod > 1)
                {
                    fromx = Chart.XPixelFromPeriod(lastPeriod - 1, false);
                    tox = Chart.XPixelFromPeriod(lastPeriod, false);
                }

                // Example: periods 10 px apart with a BarWidth of 4 give 10*0.5 - 4*0.5 = 3 px.
                barHalfWidth = (tox - fromx) * 0.5 - Chart.BarWidth * 0.5;
                if (barHalfWidth > 20)
                    barHalfWidth = 20;
                // BarTickWidth is only ever raised here, never lowered.
                if (barHalfWidth > Chart.BarTickWidth)
                    Chart.BarTickWidth = (int)OnPaintEventArgs.RoundValue(barHalfWidth, 266, 291);

                double x_ = 0;
                double open = 0, close = 0, hi = 0, lo = 0;

                var upColor = ps.UpColor;
                var downColor = ps.DownColor;
                // When true, per-bar trade colors replace the up and down colors.
                var b = PriceRange.CompareStrings<string, string>(Chart.TradeColorSeriesName, Series.Name, true, 861, '\u031E') == 0;

                // The exclusive end index for both loops, derived from lastpos and the rightmost
                // displayed bar.
                int first = VolumeProfileCalculator.SelectSmaller(lastpos, Chart.RightBarDisplayIndex + 1, '\u0264', 540);
                // The clamp is written back to the chart so neither loop reads before the first
                // bar.
                if (Chart.StartIndex < 0)
                    Chart.StartIndex = 0;

                var tp = new List<double[]>();
                // One slot larger than the loop fills; with StartIndex 10 and first 15 the arrays
                // hold 6 values and slots 0 to 4 are filled.
                int segCount = first - Chart.StartIndex + 1;
                tp.Add(new double[segCount]);
                tp.Add(new double[segCount]);
                tp.Add(new double[segCount]);
                tp.Add(new double[segCount]);
                int j = 0;

                DateTime d_ = default;
                double ohlc0 = 0, ohlc1 = 0, ohlc2 = 0, ohlc3 = 0, ohlc4 = 0;
                for (int i = Chart.StartIndex; i < first; i++)
                {
                    // Only the first four fetched values are stored, and ohlc4 is ignored.
                    ResourceStrings.FetchBarItem<BarSerieInterface>(serie as BarSerie, i, ref d_, ref ohlc0, ref ohlc1, ref ohlc2, ref ohlc3, ref ohlc4, 561, 527);
                    tp[0][j] = ohlc0;
                    tp[1][j] = ohlc1;
                    tp[2][j] = ohlc2;
                    tp[3][j] = ohlc3;
                    j++;
                }

                // The arrays are passed by ref and may be replaced; the values read back from them
                // later are used as y pixel coordinates.
                Series.FillPoints(ref tp);

                // Volume columns are drawn before the bars, so the bars paint over them.
                if (Chart.ShowVolumeColumns)
                    (Series as ChartDataLoader)?.DrawBars(g);

                j = 0;
                DateTime tin = default;
                double ohlc00 = 0, ohlc11 = 0, ohlc22 = 0, ohlc33 = 0, ohlc44 = 0;
                for (int i = Chart.StartIndex; i < first; i++)
                {
                    // The raw values are fetched again because they, not the values in tp, decide
                    // the color and whether the high-low line is drawn.
                    ResourceStrings.FetchBarItem<BarSerieInterface>((BarSerie)serie, i, ref tin, ref ohlc00, ref ohlc11, ref ohlc22, ref ohlc33, ref ohlc44, 883, 845);

                    open = tp[0][j];
                    hi = tp[1][j];
                    lo = tp[2][j];
                    close = tp[3][j];

                    D2DColor CC = Series.GetLineColor();
                    if (b)
                    {
                        // Bars beyond the end of TradeColors get Transparent here.
                        var col = i < Chart.TradeColors.Count ? Chart.TradeColors[i] : D2DColor.Transparent;
                        if (SmoothedValueCache.CompareColors(col, D2DColor.Transparent, 527, '\u0243'))
                        {
                            // A zero alpha is forced to opaque so the chosen trade color is
                            // visible.
                            if (col.a < float.Epsilon)
                                col.a = 1f;
                            CC = col;
                        }
                    }
                    else
                    {
                        // The down color is used only when open is above close; equal values count
                        // as up.
                        if (ohlc00 > ohlc33)
                            CC = downColor;
                        else CC = upColor;
                    }

                    x_ = Chart.XPixelFromPeriod(i, false);

                    // A bar whose raw high equals its raw low gets no vertical line, only its
                    // ticks.
                    if (Math.Abs(ohlc11 - ohlc22) > double.Epsilon)
                    {
                        LineRenderer.DrawLine<D2DGraphics>(g, (float)x_, (float)hi, (float)x_, (float)lo, CC, Series.GetLineWidth(), DateHelper.ToDashStyle(Series.GetLineStyle()),
                            D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 847, 895);
                    }
                    // HLC charts omit the left-hand open tick.
                    if (Series.Kind != ObjectType.otStockBarChartHLC)
                    {
                        var x_1 = x_ - barHalfWidth;
                        LineRenderer.DrawLine<D2DGraphics>(g, (float)x_, (float)open, (float)x_1, (float)open, CC, Series.GetLineWidth(), DateHelper.ToDashStyle(Series.GetLineStyle()),
                            D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 42, 26);
                    }

                    var x1_1 = x_ + barHalfWidth;
                    LineRenderer.DrawLine<D2DGraphics>(g, (float)x_, (float)close, (float)x1_1, (float)close, CC, Series.GetLineWidth(), DateHelper.ToDashStyle(Series.GetLineStyle()),
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 311, 263);
                    j++;
                }

                if (ps.DrawLastPriceLine)
                {
                    // The last price is scaled to a y pixel and drawn across the width from Xstart
                    // to Xend2.
                    var lastpricex = (float)Series.ScaleValue(PointAndFigureRenderer.GetLastPriceValue<BarSerieInterface>(serie as BarSerie, 420, 393));
                    int w = Chart.Xend2 - Chart.Xstart;

                    g.DrawLine(0f, lastpricex,
                        (float)w, lastpricex,
                        ps.LastPriceLineColor,
                        ps.LastPriceLineWidth,
                        ps.LastPriceLineStyle,
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception e)
            {
                // Chart may itself be null here, in which case nothing is logged.
                Chart?.LogLine(e);
            }
        }

        /// <summary>
        /// Returns null when there is no chart, no psOHLCBars entry, or the entry is not an
        /// OHLCParameters.
        /// </summary>
        private OHLCParameters GetOHLCParameters()
        {
            if (Chart == null)
                return null;
            if (!Chart.ParametersForDynamicStyles.TryGetValue(PriceStyleEnum.psOHLCBars, out PriceStyleParameters param))
                param = null;
            return param as OHLCParameters;
        }

        /// <summary>
        /// The two key arguments are not used; name is cast with as string before the lookup.
        /// </summary>
        internal static object GetResource<T0, T1>(T1 resources, T0 name, int key1, int key2) where T0 : class where T1 : System.Resources.ResourceManager
        {
            return resources.GetObject(name as string);
        }

        /// <summary>
        /// The key arguments are not used; path is cast with as string before the check.
        /// </summary>
        internal static bool FileExists<T0>(T0 path, short key1, char key2) where T0 : class
        {
            return File.Exists(path as string);
        }

        /// <summary>
        /// A plain holder of one bar's time, values, styles and active flag, with no behavior of
        /// its own.
        /// </summary>
        internal sealed class BarSnapshot
        {
            internal DateTime Time;
            internal double Value1;
            internal double Value2;
            internal Interval Style1;
            internal Interval Style2;
            internal Interval Style3;
            internal Interval Style4;
            internal bool IsActive;

            internal BarSnapshot()
            {
            }
        }
    }
}
