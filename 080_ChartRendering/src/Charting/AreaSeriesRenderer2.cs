// The candle-volume price style's drawing (StockChartControl.PriceStyle = psCandleVolume); lines moved from the
// left-out App/Charting/CandlesVolumeIndicator.cs, another version of this renderer, with the calls renamed to this version's.
using System;
using System.Collections.Generic;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace Charting
{
    internal sealed partial class AreaSeriesRenderer2
    {
        private List<double> maxVolumes;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics graphics, bool option = false)
        {
            DrawCandles(graphics);
        }

        public override void Initialize(StockChartControl chart, ChartIndicator2 host)
        {
            Chart = chart;
            // Re-attaching to the same host keeps the cached running maxima; a different host has
            // a different series, so the cache is emptied and rebuilt on the next draw.
            if (Owner == host)
                return;
            Owner = host;
            maxVolumes.Clear();
        }

        private void DrawCandles(D2DGraphics graphics)
        {
            try
            {
                var handler = Owner as AverageTrueRangeIndicator;
                if (handler == null)
                    return;
                if (handler.GetLineWidth() == null)
                    return;
                int count = OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(handler.GetLineWidth(), 'B', 66);
                if (count < 1)
                    return;
                if (Chart == null)
                    return;

                // Falls back to default parameters when the chart has none stored for this price
                // style.
                CandlesVolumeParameters style = GetParameters();
                if (style == null)
                    style = new CandlesVolumeParameters();

                // Plot width available to the candles; the last-price line later recomputes a
                // wider span without the final subtraction.
                int width = Chart.plotWidth - Chart.rightPadding - Chart.CandleWidth;
                const int up = 1;
                const int down = 2;
                int direction = 0;
                D2DColor upColor = style.UpColor;
                D2DColor downColor = style.DownColor;
                bool useBarColors = !CandlesFootprintParameters.ContainsText<string, string>(Chart.StatusText, AverageTrueRangeIndicator.DisplayItemState.LookupString(4, null, 371910487), 305, 343);

                if (Chart.FirstVisibleIndex < 0)
                    Chart.FirstVisibleIndex = 0;
                Chart.priceLevels.Clear();
                // One past the last visible bar, limited to the number of bars in the series.
                int end = DepthLevel.ClampValue(Chart.LastIndex + 1, count, 341, 319);

                double ratioSum = 0d;
                double position = 0d;
                double maxVolume = 0d;

                // First pass: sums each bar's volume as a fraction of its running maximum. Later
                // passes divide by this total so the visible candles share the plot width in
                // proportion to those fractions. Volumes 5, 5, 10 with running maxima 5, 5, 10
                // give fractions 1, 1, 1, so each candle gets a third of the width.
                for (int index = Chart.FirstVisibleIndex; index < end; index++)
                {
                    DateTime time = default(DateTime);
                    double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
                    PriceLevelGroup.ReadBar<BarSerieInterface>(handler.GetLineWidth(), index, ref time, ref open, ref high, ref low, ref close, ref volume, '\u03D8', '\u0381');
                    // Bars that fail this check are skipped in every pass, so they add nothing to
                    // the total and take no width.
                    if (DateTimeConversions.IsNearZero(open) || DateTimeConversions.IsNearZero(high) || DateTimeConversions.IsNearZero(low) || DateTimeConversions.IsNearZero(close) || DateTimeConversions.IsNearZero(volume))
                        continue;
                    maxVolume = GetMaxVolume(index, handler.GetLineWidth());
                    position = volume / maxVolume;
                    ratioSum += position;
                    if (Chart.ShowVolume)
                    {
                        double step = volume / maxVolume;
                        step /= ratioSum;
                        step = width * step;
                        position += step;
                        if (!Chart.priceLevels.ContainsKey(index))
                            Chart.priceLevels.Add(index, position);
                    }
                }

                // Once the total is final, this pass replaces the positions stored by the first
                // pass: it starts from the left edge and uses each bar's own running maximum.
                if (Chart.ShowVolume)
                {
                    Chart.priceLevels.Clear();
                    position = 0d;
                    for (int index = Chart.FirstVisibleIndex; index < end; index++)
                    {
                        DateTime time = default(DateTime);
                        double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
                        PriceLevelGroup.ReadBar<BarSerieInterface>(handler.GetLineWidth(), index, ref time, ref open, ref high, ref low, ref close, ref volume, '\u02D7', 'ʎ');
                        if (DateTimeConversions.IsNearZero(open) || DateTimeConversions.IsNearZero(high) || DateTimeConversions.IsNearZero(low) || DateTimeConversions.IsNearZero(close) || DateTimeConversions.IsNearZero(volume))
                            continue;
                        maxVolume = GetMaxVolume(index, handler.GetLineWidth());
                        double step = volume / maxVolume;
                        step /= ratioSum;
                        step = width * step;
                        position += step;
                        if (!Chart.priceLevels.ContainsKey(index))
                            Chart.priceLevels.Add(index, position);
                    }
                }

                var panel = Owner as AverageTrueRangeIndicator;
                if (panel != null)
                    panel.DrawVolumeBars(graphics);

                // The drawing pass restarts the position at the left edge, so candle edges come
                // only from this pass's running sum.
                position = 0d;
                int previousRight = 0;
                double previousClose = 0d;
                if (Chart.FirstVisibleIndex > 0 && Chart.FirstVisibleIndex <= count)
                {
                    DateTime time = default(DateTime);
                    double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
                    PriceLevelGroup.ReadBar<BarSerieInterface>(handler.GetLineWidth(), Chart.FirstVisibleIndex - 1, ref time, ref open, ref high, ref low, ref close, ref volume, '\u013C', 'ť');
                    previousClose = close;
                }
                for (int index = Chart.FirstVisibleIndex; index < end; index++)
                {
                    DateTime time = default(DateTime);
                    double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
                    PriceLevelGroup.ReadBar<BarSerieInterface>(handler.GetLineWidth(), index, ref time, ref open, ref high, ref low, ref close, ref volume, '\u013C', 'ť');
                    bool invalid = DateTimeConversions.IsNearZero(open) || DateTimeConversions.IsNearZero(high) || DateTimeConversions.IsNearZero(low) || DateTimeConversions.IsNearZero(close) || DateTimeConversions.IsNearZero(volume);
                    if (!invalid)
                    {
                        D2DColor barColor = D2DColor.Transparent;
                        D2DColor customColor = Chart.colorPalette.Count > index ? Chart.colorPalette[index] : D2DColor.Transparent;
                        // A per-bar colour is used only if one exists for this index, it is not
                        // transparent, and bar colouring is enabled; a zero alpha is raised to
                        // fully opaque so the colour shows.
                        if (OnSeriesMovedEventArgs.AreColorsDifferent(customColor, D2DColor.Transparent, '\u022C', 'ɨ') & useBarColors)
                        {
                            barColor = customColor;
                            if (barColor.a < float.Epsilon)
                                barColor.a = 1f;
                        }

                        // Width is this bar's volume fraction over the total fraction, scaled to
                        // the plot width.
                        maxVolume = GetMaxVolume(index, handler.GetLineWidth());
                        double step = volume / maxVolume;
                        step /= ratioSum;
                        step = width * step;
                        position += step;

                        // Each candle starts at the rounded right edge of the previous drawn
                        // candle; two pixels are trimmed from each side as a gap, and a candle
                        // narrower than that is forced to one pixel wide.
                        double left = previousRight;
                        double right = position;
                        double top = Owner.ConvertToPixel(high);
                        double bottom = Owner.ConvertToPixel(low);
                        // A bar with no high-low range would draw nothing, so it gets a two-pixel
                        // wick height.
                        if (DoubleHelper.Abs(bottom - top, 382, 'Ų') < double.Epsilon)
                            top = bottom - 2d;
                        left += 2d;
                        right -= 2d;
                        if (left >= right)
                            right = left + 1d;

                        D2DRect body = new D2DRect((float)left, (float)top, (float)(right - left), (float)(bottom - top));
                        int center = (int)OhlcSeriesPainter.RoundValue((left + right) * 0.5, 'ʬ', 699);
                        // Stores the candle centre only if an earlier pass has not already stored
                        // a position for this index.
                        if (!Chart.priceLevels.ContainsKey(index))
                            Chart.priceLevels.Add(index, center);

                        // Body top is the higher price's panel coordinate, which is the close for
                        // rising bars and the open otherwise.
                        if (close > open)
                        {
                            body.top = (int)OhlcSeriesPainter.RoundValue(Owner.ConvertToPixel(close), 'ɨ', 639);
                            body.bottom = (int)OhlcSeriesPainter.RoundValue(Owner.ConvertToPixel(open), 'I', 94);
                        }
                        else
                        {
                            body.top = (int)OhlcSeriesPainter.RoundValue(Owner.ConvertToPixel(open), 'ȶ', 545);
                            body.bottom = (int)OhlcSeriesPainter.RoundValue(Owner.ConvertToPixel(close), 'ω', 990);
                        }
                        // A flat body, where open equals close, is widened to two pixels so it
                        // stays visible.
                        if (MathHelpers.AbsoluteValue(body.bottom - body.top, 2, 5) < float.Epsilon)
                            body.top = body.bottom - 2f;

                        ChartUtilities.DrawStyledLine<D2DGraphics>(graphics, center, (float)top, center, (float)bottom, style.ShadowColor, Owner.GetLineWidth(), DateTimeConversions.ToDashStyle(Owner.GetStrokeStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 538, 633);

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
                            if (OnSeriesMovedEventArgs.AreColorsDifferent(barColor, D2DColor.Transparent, '\u01CE', 'Ɗ'))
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
                            D2DBrush brush = LineSegment.CreateGradientBrush<D2DDevice>(SpeedLinesTool.GetDevice<D2DControl>(Chart, 'â', 225), 0f, body.top, 0f, body.bottom, stops, default(D2DGradientExtendMode), default(D2DGradientGamma), '\u01E6', '\u01FF');
                            // The gradient brush is created per candle and disposed even if
                            // filling throws.
                            try
                            {
                                FibonacciTimeZones.FillRectangleWithBrush<D2DGraphics, D2DBrush>(graphics, body, brush as D2DLinearGradientBrush, 'Ǝ', 507);
                            }
                            finally
                            {
                                var gradientBrush = brush as D2DLinearGradientBrush;
                                if (gradientBrush != null)
                                    ((IDisposable)gradientBrush).Dispose();
                            }
                            AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(graphics, outline, outlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 610, 'ɾ');
                        }
                        else if (OnSeriesMovedEventArgs.AreColorsDifferent(barColor, D2DColor.Transparent, '\u008A', 'Î'))
                        {
                            VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(graphics, body, barColor, 'ɐ', 523);
                            AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(graphics, outline, style.ShadowColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 330, 'Ŗ');
                        }
                        else if (direction != up)
                        {
                            VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(graphics, body, downColor, 'ˮ', 693);
                            if (style.DrawOutlines && OnSeriesMovedEventArgs.AreColorsDifferent(style.DownOutlineColor, D2DColor.Transparent, '\u01F4', 'ư'))
                                graphics.DrawRectangle(outline, style.DownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                            else
                                graphics.DrawRectangle(outline, downColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                        }
                        else
                        {
                            VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(graphics, body, upColor, 'w', 44);
                            if (style.DrawOutlines && OnSeriesMovedEventArgs.AreColorsDifferent(style.UpOutlineColor, D2DColor.Transparent, '\u019B', 'ǟ'))
                                AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(graphics, outline, style.UpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 301, 'ı');
                            else
                                AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(graphics, outline, upColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 548, 'ȸ');
                        }

                        previousRight = (int)Math.Round(position);
                    }
                    // Updated for invalid bars too, so the next bar's direction compares with this
                    // bar's close whatever its values.
                    previousClose = close;
                }

                if (style.DrawLastPriceLine)
                {
                    float lastPriceY = (float)Owner.ConvertToPixel(handler.GetLineWidth().GetLastPrice());
                    width = Chart.plotWidth - Chart.rightPadding;
                    graphics.DrawLine(0f, lastPriceY, width, lastPriceY, style.LastPriceLineColor, style.LastPriceLineWidth, style.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception ex)
            {
                Chart?.HandleException(ex);
            }
        }

        private CandlesVolumeParameters GetParameters()
        {
            if (Chart == null)
                return null;
            PriceStyleParameters parameters;
            if (!Chart.priceStyleParameters.TryGetValue(PriceStyleEnum.psCandleVolume, out parameters))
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
            if (bars == null)
                return 0d;
            int count = OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(bars, '1', 42);
            // Starts below any real volume so the first bar's volume always becomes the first
            // maximum.
            double max = double.NegativeInfinity;
            if (maxVolumes.Count > 0)
                max = maxVolumes[maxVolumes.Count - 1];

            // When the cache already covers every bar, only the last bar can still be growing, so
            // its volume is folded into the previous running maximum and that single entry is
            // rewritten.
            if (maxVolumes.Count == count)
            {
                DateTime time = default(DateTime);
                double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
                PriceLevelGroup.ReadBar<BarSerieInterface>(bars, count - 1, ref time, ref open, ref high, ref low, ref close, ref volume, '\u00D7', '\u008E');
                max = count > 1 ? maxVolumes[count - 2] : double.NegativeInfinity;
                max = RectangleTool.ClampMax(max, volume, 'Ʉ', 'ȴ');
                maxVolumes[count - 1] = max;
            }
            else
            {
                // Otherwise the cache is extended bar by bar from where it stopped; each new entry
                // is the running maximum so far. With volumes 5, 3, 9 the cache becomes 5, 5, 9.
                while (maxVolumes.Count < count)
                {
                    DateTime time = default(DateTime);
                    double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
                    PriceLevelGroup.ReadBar<BarSerieInterface>(bars, maxVolumes.Count, ref time, ref open, ref high, ref low, ref close, ref volume, '\u027F', 'Ȧ');
                    max = RectangleTool.ClampMax(max, volume, 'ά', 'Ϝ');
                    maxVolumes.Add(max);
                }
            }

            if (index >= 0 && index < count)
                return maxVolumes[index];
            return 0d;
        }

        public AreaSeriesRenderer2()
        {
            maxVolumes = new List<double>();
        }

    }
}
