using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using System;
using System.Collections.Generic;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.Charting
{
    internal sealed class CandlesVolumeIndicator : ChartLayer
    {
        private RealTimeVolumeParameters.u maxVolumes;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics graphics, bool option = false)
        {
            DrawCandles(graphics);
        }

        public override void Attach(StockChartControl chart, ChartDrawingObject host)
        {
            Chart = chart;
            // Re-attaching to the same host keeps the cached running maxima; a different host has
            // a different series, so the cache is emptied and rebuilt on the next draw.
            if ((object)Host == (object)host)
                return;
            Host = host;
            maxVolumes.Ⴀ.Clear();
        }

        private void DrawCandles(D2DGraphics graphics)
        {
            try
            {
                var handler = Host as CandleCursorHandler;
                if (handler == null)
                    return;
                if ((object)handler.Bars() == null)
                    return;
                int count = CandlesFootprintParameters.ႥႤ<BarSerieInterface>(handler.Bars(), 66, 'Y');
                if (count < 1)
                    return;
                if ((object)Chart == null)
                    return;

                // Falls back to default parameters when the chart has none stored for this price
                // style.
                CandlesVolumeParameters style = GetParameters();
                if (style == null)
                    style = new CandlesVolumeParameters();

                // Plot width available to the candles; the last-price line later recomputes a
                // wider span without the final subtraction.
                int width = Chart.ႣႳႨ - Chart.ႣႠႷ - Chart.ႣႣႼ;
                const int up = 1;
                const int down = 2;
                int direction = 0;
                D2DColor upColor = style.UpColor;
                D2DColor downColor = style.DownColor;
                bool useBarColors = !LocalizedStrings.ContainsText<string, string>(Chart.ႣႣႷ, StockChartDX.Resources.Images.Ⴐ(typeof(ChartIndicator.Comparers), 1, 1336555802, '¬'), 305, 343);

                if (Chart.ႣႳႳ < 0)
                    Chart.ႣႳႳ = 0;
                Chart.ႣႷႰ.Clear();
                // One past the last visible bar, limited to the number of bars in the series.
                int end = RealTimeVolumeRenderer.ClampLength(Chart.ႣႣႰ + 1, count, 'ŕ', 'Ŀ');

                double ratioSum = 0d;
                double position = 0d;
                double maxVolume = 0d;

                // First pass: sums each bar's volume as a fraction of its running maximum. Later
                // passes divide by this total so the visible candles share the plot width in
                // proportion to those fractions. Volumes 5, 5, 10 with running maxima 5, 5, 10
                // give fractions 1, 1, 1, so each candle gets a third of the width.
                for (int index = Chart.ႣႳႳ; index < end; index++)
                {
                    DateTime time = default(DateTime);
                    double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
                    ChartStateRecord.ReadBarItem<BarSerieInterface>(handler.Bars(), index, ref time, ref open, ref high, ref low, ref close, ref volume, 984, '\u0381');
                    // Bars that fail this check are skipped in every pass, so they add nothing to
                    // the total and take no width.
                    if (NumberChecks.ႠႷ(open) || NumberChecks.ႠႷ(high) || NumberChecks.ႠႷ(low) || NumberChecks.ႠႷ(close) || NumberChecks.ႠႷ(volume))
                        continue;
                    maxVolume = GetMaxVolume(index, handler.Bars());
                    position = volume / maxVolume;
                    ratioSum += position;
                    if (Chart.ႣႣႳ)
                    {
                        double step = volume / maxVolume;
                        step /= ratioSum;
                        step = width * step;
                        position += step;
                        if (!Chart.ႣႷႰ.ContainsKey(index))
                            Chart.ႣႷႰ.Add(index, position);
                    }
                }

                // This pass reuses the maxVolume left by the last valid bar of the first pass
                // rather than each bar's own running maximum, and keeps adding to the position
                // left by that pass.
                if (Chart.ႣႣႳ)
                {
                    for (int index = Chart.ႣႳႳ; index < end; index++)
                    {
                        DateTime time = default(DateTime);
                        double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
                        ChartStateRecord.ReadBarItem<BarSerieInterface>(handler.Bars(), index, ref time, ref open, ref high, ref low, ref close, ref volume, 727, 'ʎ');
                        if (NumberChecks.ႠႷ(open) || NumberChecks.ႠႷ(high) || NumberChecks.ႠႷ(low) || NumberChecks.ႠႷ(close) || NumberChecks.ႠႷ(volume))
                            continue;
                        double step = volume / maxVolume;
                        step /= ratioSum;
                        step = width * step;
                        position += step;
                        if (!Chart.ႣႷႰ.ContainsKey(index))
                            Chart.ႣႷႰ.Add(index, position);
                    }
                }

                var panel = Host as CandleCursorHandler;
                if (panel != null)
                    panel.DrawPanel(graphics);

                // The drawing pass restarts the position at the left edge, so candle edges come
                // only from this pass's running sum.
                position = 0d;
                int previousRight = 0;
                double previousClose = 0d;
                for (int index = Chart.ႣႳႳ; index < end; index++)
                {
                    DateTime time = default(DateTime);
                    double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
                    ChartStateRecord.ReadBarItem<BarSerieInterface>(handler.Bars(), index, ref time, ref open, ref high, ref low, ref close, ref volume, 316, 'ť');
                    bool invalid = NumberChecks.ႠႷ(open) || NumberChecks.ႠႷ(high) || NumberChecks.ႠႷ(low) || NumberChecks.ႠႷ(close) || NumberChecks.ႠႷ(volume);
                    if (!invalid)
                    {
                        D2DColor barColor = D2DColor.Transparent;
                        D2DColor customColor = Chart.ႼႰ.Count > index ? Chart.ႼႰ[index] : D2DColor.Transparent;
                        // A per-bar colour is used only if one exists for this index, it is not
                        // transparent, and bar colouring is enabled; a zero alpha is raised to
                        // fully opaque so the colour shows.
                        if (ReferenceLineState.AreColorsDifferent(customColor, D2DColor.Transparent, 556, 'ɨ') & useBarColors)
                        {
                            barColor = customColor;
                            if (barColor.a < float.Epsilon)
                                barColor.a = 1f;
                        }

                        // Width is this bar's volume fraction over the total fraction, scaled to
                        // the plot width.
                        maxVolume = GetMaxVolume(index, handler.Bars());
                        double step = volume / maxVolume;
                        step /= ratioSum;
                        step = width * step;
                        position += step;

                        // Each candle starts at the rounded right edge of the previous drawn
                        // candle; two pixels are trimmed from each side as a gap, and a candle
                        // narrower than that is forced to one pixel wide.
                        double left = previousRight;
                        double right = position;
                        double top = Host.ToPanelCoordinate(high);
                        double bottom = Host.ToPanelCoordinate(low);
                        // A bar with no high-low range would draw nothing, so it gets a two-pixel
                        // wick height.
                        if (StockChartDX.AlertLineDirectionExtensions.Ⴍ(bottom - top, 382, 'Ų') < double.Epsilon)
                            top = bottom - 2d;
                        left += 2d;
                        right -= 2d;
                        if (left >= right)
                            right = left + 1d;

                        D2DRect body = new D2DRect((float)left, (float)top, (float)(right - left), (float)(bottom - top));
                        int center = (int)KagiSeriesRenderer.RoundPrice((left + right) * 0.5, 'ʬ', 699);
                        // Stores the candle centre only if an earlier pass has not already stored
                        // a position for this index.
                        if (!Chart.ႣႷႰ.ContainsKey(index))
                            Chart.ႣႷႰ.Add(index, (double)center);

                        // Body top is the higher price's panel coordinate, which is the close for
                        // rising bars and the open otherwise.
                        if (close > open)
                        {
                            body.top = (int)KagiSeriesRenderer.RoundPrice(Host.ToPanelCoordinate(close), 'ɨ', 639);
                            body.bottom = (int)KagiSeriesRenderer.RoundPrice(Host.ToPanelCoordinate(open), 'I', 94);
                        }
                        else
                        {
                            body.top = (int)KagiSeriesRenderer.RoundPrice(Host.ToPanelCoordinate(open), 'ȶ', 545);
                            body.bottom = (int)KagiSeriesRenderer.RoundPrice(Host.ToPanelCoordinate(close), 'ω', 990);
                        }
                        // A flat body, where open equals close, is widened to two pixels so it
                        // stays visible.
                        if (CandlesFootprintImbalanceAborptionParameters.ႳႳ(body.bottom - body.top, '\u0002', '\u0005') < float.Epsilon)
                            body.top = body.bottom - 2f;

                        StockChartDX.ITextEditorControl.ႥႥ<D2DGraphics>(graphics, center, (float)top, center, (float)bottom, style.ShadowColor, Host.GetThickness(), NumberChecks.ႠႳ(Host.GetStrokeStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'Ț', 'ɹ');

                        D2DRect outline = body;
                        // The first bar has no earlier close, so its direction comes from its own
                        // open and close; later bars compare with the previous close.
                        if (index == 0 || index - 1 >= count)
                            direction = close > open ? up : down;
                        else
                            direction = close > previousClose ? up : down;

                        if (Chart.ThreeDStyle)
                        {
                            D2DColor outlineColor;
                            D2DColor startColor;
                            D2DColor endColor;
                            // In 3D mode a per-bar colour fades into the direction colour; without
                            // one, the gradient is a single direction colour.
                            if (ReferenceLineState.AreColorsDifferent(barColor, D2DColor.Transparent, 462, 'Ɗ'))
                            {
                                outlineColor = barColor;
                                startColor = barColor;
                                endColor = direction != up ? downColor : upColor;
                            }
                            else if (direction != up)
                            {
                                outlineColor = style.ShadowColor;
                                startColor = downColor;
                                endColor = downColor;
                            }
                            else
                            {
                                outlineColor = style.ShadowColor;
                                startColor = upColor;
                                endColor = upColor;
                            }

                            var stops = new D2DGradientStop[] { new D2DGradientStop(0f, startColor), new D2DGradientStop(1f, endColor) };
                            D2DBrush brush = StockChartDX.PointAndFigureParameters.Ⴜ<D2DDevice>(StockChartDX.OnEndPanelResizeEventArgs.Ⴅ<D2DControl>(Chart, 225, 'â'), 0f, body.top, 0f, body.bottom, stops, default(D2DGradientExtendMode), default(D2DGradientGamma), 486, 511);
                            // The gradient brush is created per candle and disposed even if
                            // filling throws.
                            try
                            {
                                PriceRange.FillRectangle<D2DBrush, D2DGraphics>(graphics, body, brush as D2DLinearGradientBrush, 'Ǝ', 507);
                            }
                            finally
                            {
                                var gradientBrush = brush as D2DLinearGradientBrush;
                                if (gradientBrush != null)
                                    ((IDisposable)gradientBrush).Dispose();
                            }
                            HeatmapPriceStyle.DrawRectangleHelper<D2DGraphics>(graphics, outline, outlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 610, 'ɾ');
                        }
                        else if (ReferenceLineState.AreColorsDifferent(barColor, D2DColor.Transparent, 138, 'Î'))
                        {
                            HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(graphics, body, barColor, 352, 313);
                            HeatmapPriceStyle.DrawRectangleHelper<D2DGraphics>(graphics, outline, style.ShadowColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 330, 'Ŗ');
                        }
                        else if (direction != up)
                        {
                            HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(graphics, body, downColor, 202, 147);
                            if (style.DrawOutlines && ReferenceLineState.AreColorsDifferent(style.DownOutlineColor, D2DColor.Transparent, 500, 'ư'))
                                graphics.DrawRectangle(outline, style.DownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                            else
                                graphics.DrawRectangle(outline, downColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                        }
                        else
                        {
                            HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(graphics, body, upColor, 955, 994);
                            if (style.DrawOutlines && ReferenceLineState.AreColorsDifferent(style.UpOutlineColor, D2DColor.Transparent, 411, 'ǟ'))
                                HeatmapPriceStyle.DrawRectangleHelper<D2DGraphics>(graphics, outline, style.UpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 301, 'ı');
                            else
                                HeatmapPriceStyle.DrawRectangleHelper<D2DGraphics>(graphics, outline, upColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 548, 'ȸ');
                        }

                        previousRight = (int)Math.Round(position);
                    }
                    // Updated for invalid bars too, so the next bar's direction compares with this
                    // bar's close whatever its values.
                    previousClose = close;
                }

                if (style.DrawLastPriceLine)
                {
                    float lastPriceY = (float)Host.ToPanelCoordinate(((BarSerieInterface)handler.Bars()).GetLastPrice());
                    width = Chart.ႣႳႨ - Chart.ႣႠႷ;
                    graphics.DrawLine(0f, lastPriceY, (float)width, lastPriceY, style.LastPriceLineColor, style.LastPriceLineWidth, style.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception ex)
            {
                Chart?.ႨႰႼ(ex);
            }
        }

        private CandlesVolumeParameters GetParameters()
        {
            if ((object)Chart == null)
                return null;
            PriceStyleParameters parameters;
            if (!Chart.ႣႷႥ.TryGetValue(PriceStyleEnum.psCandleVolume, out parameters))
                parameters = null;
            return (object)parameters as CandlesVolumeParameters;
        }

        /// <summary>
        /// Returns, for a bar index, the largest volume seen from bar 0 up to and including that
        /// index; the cache holds one running maximum per bar, so entry i is never smaller than
        /// entry i-1. Returns 0 for a null series or an index outside the series.
        /// </summary>
        private double GetMaxVolume(int index, BarSerie bars)
        {
            if ((object)bars == null)
                return 0d;
            int count = CandlesFootprintParameters.ႥႤ<BarSerieInterface>(bars, 42, '1');
            // Starts below any real volume so the first bar's volume always becomes the first
            // maximum.
            double max = double.NegativeInfinity;
            if (maxVolumes.Ⴀ.Count > 0)
                max = maxVolumes.Ⴀ[maxVolumes.Ⴀ.Count - 1];

            // When the cache already covers every bar, only the last bar can still be growing, so
            // its volume is folded into the previous running maximum and that single entry is
            // rewritten.
            if (maxVolumes.Ⴀ.Count == count)
            {
                DateTime time = default(DateTime);
                double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
                ChartStateRecord.ReadBarItem<BarSerieInterface>(bars, count - 1, ref time, ref open, ref high, ref low, ref close, ref volume, 215, '\u008E');
                max = StyleFlags.GreaterOf(max, volume, 'Ʉ', 'ȴ');
                maxVolumes.Ⴀ[count - 1] = max;
            }
            else
            {
                // Otherwise the cache is extended bar by bar from where it stopped; each new entry
                // is the running maximum so far. With volumes 5, 3, 9 the cache becomes 5, 5, 9.
                while (maxVolumes.Ⴀ.Count < count)
                {
                    DateTime time = default(DateTime);
                    double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
                    ChartStateRecord.ReadBarItem<BarSerieInterface>(bars, maxVolumes.Ⴀ.Count, ref time, ref open, ref high, ref low, ref close, ref volume, 639, 'Ȧ');
                    max = StyleFlags.GreaterOf(max, volume, 'ά', 'Ϝ');
                    maxVolumes.Ⴀ.Add(max);
                }
            }

            if (index >= 0 && index < count)
                return maxVolumes.Ⴀ[index];
            return 0d;
        }

        public CandlesVolumeIndicator()
        {
            maxVolumes = new RealTimeVolumeParameters.u();
            maxVolumes.Ⴀ = new List<double>();
        }

        [System.Security.SecuritySafeCritical]
        static CandlesVolumeIndicator()
        {
            TpoProfile.RegisterResourceResolver();
        }
    }
}
