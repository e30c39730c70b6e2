/*
 * Draws an equivolume price chart with Direct2D: each visible bar becomes a rectangle spanning its
 * high and low, and its width is its share of the visible volume. Attach binds the control and the
 * host panel. Draw then makes three passes over the visible range: the first sums each bar's
 * volume divided by the series maximum, the second can record cumulative right edges in the
 * chart's BarPositions, and the third fills and outlines the rectangles after the host panel has
 * drawn itself. The maximum comes from a per-renderer list of running maxima that grows as bars
 * arrive and is reset when the host panel changes.
 */
using DataFeed;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.Charting
{
    /// <summary>
    /// The renderer owns a cache of running maxima that belongs to one host series at a time.
    /// Attach keeps the cache tied to that series by clearing it whenever the host changes.
    /// </summary>
    internal sealed class EquiVolumeRenderer : ChartLayer
    {
        #region Constructor
        public EquiVolumeRenderer()
        {
        }
        #endregion

        #region Methods
        #region Public
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics pRenderTarget, bool dirtyFlag = false)
        {
            DrawBars(pRenderTarget);
        }

        /// <summary>
        /// Must run before Draw, because DrawBars returns without drawing while Chart is null or
        /// Host is not a CandleCursorHandler.
        /// </summary>
        public override void Attach(StockChartControl control, ChartDrawingObject drawingObject)
        {
            base.Chart = control;

            // Re-attaching the same panel keeps the cached maxima. A different panel clears them,
            // because the cached entries were built from the old panel's bars.
            if (Host != drawingObject)
            {
                Host = drawingObject;
                _maxVolumesHeight.Clear();
            }
        }

        /// <summary>
        /// Copies canMaximizeFloating onto the given DotNetBar bar and changes nothing else on it.
        /// </summary>
        internal static void ConfigureBar<T0>(T0 bar, bool canMaximizeFloating, int key1, int key2) where T0 : DevComponents.DotNetBar.Bar
        {
            bar.CanMaximizeFloating = canMaximizeFloating;
        }
        #endregion

        #region Private
        /// <summary>
        /// Silently draws nothing when there is no candle host, no bar series, no bars or no chart.
        /// Every visible bar is skipped in all three passes if any of its five values is invalid,
        /// so the widths of the drawn bars still add up to the full plot width.
        /// </summary>
        private void DrawBars(D2DGraphics pRenderTarget)
        {
            try
            {
                CandleCursorHandler panel = Host as CandleCursorHandler;
                if (panel == null)
                {
                    return;
                }
                if (panel.Bars() == null)
                {
                    return;
                }
                // last is the number of bars in the series, and it also bounds the visible range
                // below.
                int last = CandlesFootprintParameters.GetBarCount<BarSerieInterface>(panel.Bars(), 92, 'G');
                if (last < 1)
                {
                    return;
                }
                if (Chart == null)
                {
                    return;
                }
                // If no equivolume parameters are registered under the chart, a default instance
                // supplies the colours and flags.
                EquiVolumeParameters psParams = GetParameters() ?? new EquiVolumeParameters();

                // Bars share the plot area only, that is, the chart width minus the price scale
                // and the right margin.
                int width = Chart.ChartWidth - Chart.ScaleWidth - Chart.RightMargin;
                double left = 0.0;
                double right = 0.0;
                double bottom = 0.0;
                double top = 0.0;
                int direction = 0;
                int upDirection = 1;
                int downDirection = 2;
                double maxVol = 0.0;
                double position = 0.0;
                double barWidth = 0.0;
                double ratioSum = 0.0;
                int lastRight = 0;
                D2DRect rect = default(D2DRect);
                D2DColor upColor = psParams.UpColor;
                D2DColor dnColor = psParams.DownColor;
                // Per-bar custom colours are honoured unless the theme name contains the text that
                // is looked up from the resources here.
                bool useBarColors = !LocalizedStrings.ContainsText<string, string>(Chart.ThemeName, StockChartDX.Resources.Images.GetString(typeof(ColorFactory), 2, 1336555801, 'j'), 92, 58);

                if (Chart.ChartareaFirstVisibleIndex < 0)
                {
                    Chart.ChartareaFirstVisibleIndex = 0;
                }
                // Positions are rebuilt from scratch on every frame, so entries left from a
                // previous scroll position never survive.
                Chart.BarPositions.Clear();
                // end is exclusive. It is the last visible index plus one, limited by the bar
                // count.
                int end = RealTimeVolumeRenderer.ClampLength(Chart.ChartareaLastVisibleIndex + 1, last, '\u0339', '\u0353');

                // The first pass only totals the width ratios. Every bar must be known before any
                // single width can be scaled.
                for (int visIndex = Chart.ChartareaFirstVisibleIndex; visIndex < end; ++visIndex)
                {
                    DateTime time = default(DateTime);
                    double open = 0.0, high = 0.0, low = 0.0, close = 0.0, volume = 0.0;
                    ChartStateRecord.ReadBarItem<BarSerieInterface>(panel.Bars(), visIndex, ref time, ref open, ref high, ref low, ref close, ref volume, 775, '\u035E');
                    if (NumberChecks.IsInvalid(open)) { continue; }
                    if (NumberChecks.IsInvalid(high)) { continue; }
                    if (NumberChecks.IsInvalid(low)) { continue; }
                    if (NumberChecks.IsInvalid(close)) { continue; }
                    if (NumberChecks.IsInvalid(volume)) { continue; }
                    // VolumeMaxHeight ignores its index and returns the running maximum over the
                    // whole series, so every bar in a frame is divided by the same value.
                    maxVol = VolumeMaxHeight(visIndex, panel.Bars());
                    position = volume / maxVol;
                    // For example, volumes 100, 200 and 300 with a maximum of 300 give ratios 1/3,
                    // 2/3 and 1, so ratioSum is 2.
                    ratioSum += position;
                }

                // Bar positions are accumulated from the left edge once ratioSum is complete.
                position = 0.0;
                // When the chart asks for bar positions, this pass stores each bar's cumulative
                // right edge. The centre that the drawing pass computes then gets stored only for
                // indexes this pass skipped.
                if (Chart.CalculateBarPositions)
                {
                    for (int visIndex = Chart.ChartareaFirstVisibleIndex; visIndex < end; ++visIndex)
                    {
                        DateTime time = default(DateTime);
                        double open = 0.0, high = 0.0, low = 0.0, close = 0.0, volume = 0.0;
                        ChartStateRecord.ReadBarItem<BarSerieInterface>(panel.Bars(), visIndex, ref time, ref open, ref high, ref low, ref close, ref volume, 272, '\u0149');
                        if (NumberChecks.IsInvalid(open)) { continue; }
                        if (NumberChecks.IsInvalid(high)) { continue; }
                        if (NumberChecks.IsInvalid(low)) { continue; }
                        if (NumberChecks.IsInvalid(close)) { continue; }
                        if (NumberChecks.IsInvalid(volume)) { continue; }
                        maxVol = VolumeMaxHeight(visIndex, panel.Bars());
                        // Each width is ratio / ratioSum * width. With the ratios above and a
                        // width of 600, the bars are 100, 200 and 300 pixels wide, and their right
                        // edges fall at 100, 300 and 600.
                        barWidth = volume / maxVol;
                        barWidth /= ratioSum;
                        barWidth = width * barWidth;
                        position += barWidth;
                        if (!Chart.BarPositions.ContainsKey(visIndex))
                        {
                            Chart.BarPositions.Add(visIndex, position);
                        }
                    }
                }

                (Host as CandleCursorHandler)?.DrawPanel(pRenderTarget);

                // Both accumulators restart so that the drawing pass retraces the same edges from
                // the left border.
                position = 0.0;
                lastRight = 0;
                double prevClose = 0.0;
                // If the view starts after the first bar, the close of the hidden bar before it is
                // read first. This lets the first visible bar's direction compare against a real
                // previous close instead of 0.
                if (Chart.ChartareaFirstVisibleIndex > 0 && Chart.ChartareaFirstVisibleIndex <= last)
                {
                    DateTime prevTime = default(DateTime);
                    double prevOpen = 0.0, prevHigh = 0.0, prevLow = 0.0, prevVolume = 0.0;
                    ChartStateRecord.ReadBarItem<BarSerieInterface>(panel.Bars(), Chart.ChartareaFirstVisibleIndex - 1, ref prevTime, ref prevOpen, ref prevHigh, ref prevLow, ref prevClose, ref prevVolume, 928, '\u03F9');
                }
                for (int visIndex2 = Chart.ChartareaFirstVisibleIndex; visIndex2 < end; ++visIndex2)
                {
                    DateTime time = default(DateTime);
                    double open = 0.0, high = 0.0, low = 0.0, close = 0.0, volume = 0.0;
                    ChartStateRecord.ReadBarItem<BarSerieInterface>(panel.Bars(), visIndex2, ref time, ref open, ref high, ref low, ref close, ref volume, 928, '\u03F9');
                    // An invalid bar still passes its close on as prevClose. It does not advance
                    // position or lastRight, so the next bar starts where the last valid one
                    // ended.
                    if (NumberChecks.IsInvalid(open) || NumberChecks.IsInvalid(high) || NumberChecks.IsInvalid(low) || NumberChecks.IsInvalid(close) || NumberChecks.IsInvalid(volume))
                    {
                        prevClose = close;
                        continue;
                    }

                    D2DColor barColor = D2DColor.Transparent;
                    // An index beyond the BarColors list counts as transparent, which means there
                    // is no custom colour.
                    D2DColor customColor = Chart.BarColors.Count > visIndex2 ? Chart.BarColors[visIndex2] : D2DColor.Transparent;
                    if (ReferenceLineState.AreColorsDifferent(customColor, D2DColor.Transparent, 825, '\u037D') & useBarColors)
                    {
                        barColor = customColor;
                        // A custom colour with near-zero alpha is made fully opaque, so choosing
                        // it never produces an invisible bar.
                        if (barColor.a < float.Epsilon)
                        {
                            barColor.a = 1f;
                        }
                    }

                    maxVol = VolumeMaxHeight(visIndex2, panel.Bars());
                    barWidth = volume / maxVol;
                    barWidth /= ratioSum;
                    barWidth = width * barWidth;
                    position += barWidth;

                    // Each bar starts at the rounded right edge of the previous drawn bar and ends
                    // at the unrounded cumulative position.
                    left = lastRight;
                    right = position;
                    top = Host.ToPanelCoordinate(high);
                    bottom = Host.ToPanelCoordinate(low);
                    // When high and low map to the same pixel row, the rectangle is given a
                    // 2-pixel height so the bar stays visible.
                    if (AlertLineDirectionExtensions.Abs(bottom - top, 214, '\u00DA') < double.Epsilon)
                    {
                        top = bottom - 2.0;
                    }
                    // A 2-pixel inset on each side leaves a gap between neighbours. For example,
                    // edges at 100 and 300 become 102 and 298.
                    left += 2.0;
                    right -= 2.0;
                    // Bars narrower than the inset would invert, so they are forced to 1 pixel
                    // wide. For example, edges at 0 and 3 become 2 and 1, and right is then set to
                    // 3.
                    if (left >= right)
                    {
                        right = left + 1.0;
                    }
                    rect = new D2DRect((float)left, (float)top, (float)(right - left), (float)(bottom - top));
                    int x = (int)KagiSeriesRenderer.RoundPrice((left + right) * 0.5, '\u03B6', 929);
                    // The rounded horizontal centre is stored only when the earlier pass did not
                    // already record this index.
                    if (!Chart.BarPositions.ContainsKey(visIndex2))
                    {
                        Chart.BarPositions.Add(visIndex2, x);
                    }

                    // The very first bar of the series has no predecessor, so it is up when it
                    // closes above its own open. Every other bar compares with the previous close,
                    // and an equal close counts as down.
                    if (visIndex2 == 0)
                    {
                        direction = close > open ? upDirection : downDirection;
                    }
                    else if (visIndex2 - 1 >= last)
                    {
                        direction = downDirection;
                    }
                    else
                    {
                        direction = close > prevClose ? upDirection : downDirection;
                    }

                    // In 3D style each bar is filled with a vertical gradient and then outlined. A
                    // custom colour fades into the up or down colour and also serves as the
                    // outline. Without a custom colour, the fill and outline both use the
                    // direction colour.
                    if (Chart.ThreeDStyle)
                    {
                        D2DColor outlineColor;
                        D2DColor startColor;
                        D2DColor endColor;
                        if (ReferenceLineState.AreColorsDifferent(barColor, D2DColor.Transparent, 218, '\u009E'))
                        {
                            outlineColor = barColor;
                            startColor = barColor;
                            endColor = direction == upDirection ? upColor : dnColor;
                        }
                        else if (direction == upDirection)
                        {
                            outlineColor = psParams.UpColor;
                            startColor = upColor;
                            endColor = upColor;
                        }
                        else
                        {
                            outlineColor = psParams.DownColor;
                            startColor = dnColor;
                            endColor = dnColor;
                        }
                        D2DGradientStop[] gradientStops = new D2DGradientStop[2]
                        {
                            new D2DGradientStop(0f, startColor),
                            new D2DGradientStop(1f, endColor)
                        };
                        // The gradient runs from the rectangle's top to its bottom at x = 0, and
                        // clamp mode holds the end colours beyond that span.
                        using (var brush = PointAndFigureParameters.CreateLinearGradientBrush<D2DDevice>(OnEndPanelResizeEventArgs.GetDevice<D2DControl>(Chart, 753, '\u02F2'), 0f, rect.top, 0f, rect.bottom, gradientStops, D2DGradientExtendMode.Clamp, default(D2DGradientGamma), 677, 700))
                        {
                            PriceRange.FillRectangle<D2DBrush, D2DGraphics>(pRenderTarget, rect, brush, '?', 74);
                        }
                        HeatmapPriceStyle.DrawRectangleHelper<D2DGraphics>(pRenderTarget, rect, outlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 654, '\u0292');
                    }
                    else if (ReferenceLineState.AreColorsDifferent(barColor, D2DColor.Transparent, 414, '\u01DA'))
                    {
                        // A custom-coloured flat bar is outlined with the host's border colour,
                        // not with a direction colour.
                        HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(pRenderTarget, rect, barColor, 184, 225);
                        HeatmapPriceStyle.DrawRectangleHelper<D2DGraphics>(pRenderTarget, rect, Host.GetBorderColor(), 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 127, 'c');
                    }
                    else if (direction == upDirection)
                    {
                        HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(pRenderTarget, rect, upColor, 640, 729);
                        // An outline colour that differs from the fill is used only when
                        // DrawOutlines is on and that colour is not transparent. Otherwise the
                        // outline repeats the up colour.
                        if (psParams.DrawOutlines && ReferenceLineState.AreColorsDifferent(psParams.UpOutlineColor, D2DColor.Transparent, 787, '\u0357'))
                        {
                            HeatmapPriceStyle.DrawRectangleHelper<D2DGraphics>(pRenderTarget, rect, psParams.UpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 810, '\u0336');
                        }
                        else
                        {
                            HeatmapPriceStyle.DrawRectangleHelper<D2DGraphics>(pRenderTarget, rect, upColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 838, '\u035A');
                        }
                    }
                    else
                    {
                        HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(pRenderTarget, rect, dnColor, 996, 957);
                        // Down bars follow the same outline rule as up bars, using the down
                        // outline colour.
                        if (psParams.DrawOutlines && ReferenceLineState.AreColorsDifferent(psParams.DownOutlineColor, D2DColor.Transparent, 768, '\u0344'))
                        {
                            HeatmapPriceStyle.DrawRectangleHelper<D2DGraphics>(pRenderTarget, rect, psParams.DownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 495, '\u01F3');
                        }
                        else
                        {
                            pRenderTarget.DrawRectangle(rect, dnColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                        }
                    }

                    // The right edge is rounded into lastRight, so the next bar's left edge is a
                    // whole pixel while position keeps accumulating without rounding error.
                    lastRight = (int)Math.Round(position);
                    prevClose = close;
                }

                // The last-price line is drawn after all bars so it lies on top of them. It spans
                // the chart width minus only the scale, which includes the right margin that the
                // bars leave empty.
                if (psParams.DrawLastPriceLine)
                {
                    float y = (float)Host.ToPanelCoordinate(((BarSerieInterface)panel.Bars()).GetLastPrice());
                    width = Chart.ChartWidth - Chart.ScaleWidth;
                    pRenderTarget.DrawLine(0f, y, width, y,
                        psParams.LastPriceLineColor, psParams.LastPriceLineWidth, psParams.LastPriceLineStyle,
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception ex)
            {
                // Any failure during drawing is passed to the chart, and the frame stays partly
                // drawn.
                Chart?.ReportException(ex);
            }
        }

        /// <summary>
        /// Returns null when there is no chart, no equivolume entry, or an entry of another
        /// parameter type. DrawBars then falls back to defaults.
        /// </summary>
        private EquiVolumeParameters GetParameters()
        {
            PriceStyleParameters psParams = null;
            if (Chart == null)
            {
                return null;
            }
            if (Chart.PsParameters.TryGetValue(PriceStyleEnum.psEquiVolume, out psParams))
            {
                return psParams as EquiVolumeParameters;
            }
            return null;
        }

        /// <summary>
        /// Keeps _maxVolumesHeight so that entry k holds the largest volume among bars 0 through k,
        /// and returns the last entry. When new bars arrive, only the missing entries are appended.
        /// When the count is unchanged, only the last bar is re-read, so a growing volume on the
        /// live bar raises the maximum.
        /// </summary>
        private double VolumeMaxHeight(int i, BarSerie bs)
        {
            if (bs == null)
            {
                return 0.0;
            }
            int start = CandlesFootprintParameters.GetBarCount<BarSerieInterface>(bs, 871, '\u037C');
            // With an empty cache, the fold starts from negative infinity so that the first real
            // volume always wins.
            double max = double.NegativeInfinity;
            if (_maxVolumesHeight.Count > 0)
            {
                max = _maxVolumesHeight[_maxVolumesHeight.Count - 1];
            }
            // A cache that already matches the bar count needs only its last slot refreshed. The
            // max carried in is that same slot, so the stored value never decreases.
            if (_maxVolumesHeight.Count == start)
            {
                DateTime time = default(DateTime);
                double open = 0.0, high = 0.0, low = 0.0, close = 0.0, val = 0.0;
                ChartStateRecord.ReadBarItem<BarSerieInterface>(bs, start - 1, ref time, ref open, ref high, ref low, ref close, ref val, 1015, '\u03AE');
                max = StyleFlags.GreaterOf(max, val, '\u02BC', '\u02CC');
                _maxVolumesHeight[start - 1] = max;
            }
            else
            {
                // For example, with a cached maximum of 50 and new volumes 40 and 70, the entries
                // 50 and 70 are appended. If the cache holds more entries than there are bars,
                // neither branch runs and the stored last entry is returned unchanged.
                while (_maxVolumesHeight.Count < start)
                {
                    int index = _maxVolumesHeight.Count;
                    DateTime time = default(DateTime);
                    double open = 0.0, high = 0.0, low = 0.0, close = 0.0, val = 0.0;
                    ChartStateRecord.ReadBarItem<BarSerieInterface>(bs, index, ref time, ref open, ref high, ref low, ref close, ref val, 333, '\u0114');
                    max = StyleFlags.GreaterOf(max, val, '6', 'F');
                    _maxVolumesHeight.Add(max);
                }
            }
            return max;
        }
        #endregion
        #endregion

        #region Fields

        // Non-statics
        private readonly List<double> _maxVolumesHeight = new List<double>();
        #endregion

        /// <summary>
        /// A plain holder that pairs a double Level with an int Position. Its constructor sets
        /// neither field.
        /// </summary>
        internal sealed class Sample
        {
            internal double Level;
            internal int Position;

            internal Sample()
            {
            }
        }
    }
}
