/*
 * Draws a candle-volume price style in which each visible bar's horizontal width is proportional
 * to its volume divided by the running maximum volume up to that bar, so the bars share the usable
 * panel width by relative volume. Calculate is reached through Draw and works in stages. It sums
 * the relative volumes over the visible range, records per-bar x positions in the chart's
 * BarPositions dictionary, and has the owning panel draw its price bars. It then paints each bar's
 * shadow, body and outline, and can add a last-price line. GetMaxVolumeAt keeps a per-instance
 * cache of running maxima, which Attach clears when the owner changes, and any exception is passed
 * to the chart's HandleException.
 */
using System;
using System.Collections.Generic;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using DataFeed;
using StockChartDX;

namespace ChartRendering
{

    /// <summary>
    /// Per-instance state is the chart and owner references plus the running-maximum cache, so one
    /// renderer serves one owner's series at a time.
    /// </summary>
    internal sealed class CandlesVolumeRenderer : ChartElement
    {
        /// <summary>
        /// Entry k holds the running value after bars 0..k of the primary series; it grows lazily
        /// in GetMaxVolumeAt and its length is kept in step with the series bar count.
        /// </summary>
        readonly List<double> maxVolumes = new List<double>();

        public CandlesVolumeRenderer() { }

        /// <summary>
        /// Drawing and position calculation happen in a single pass inside Calculate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics g, bool withoutVolume = false)
        {
            Calculate(g);
        }

        // Attaching
        //-------------------------------------------------------------------------
        public override void Attach(StockChartControl chart, DrawingObject2 owner)
        {
            // Chart is reassigned on every call, while the cache survives when the owner is
            // unchanged, so rebinding to the same owner keeps the computed maxima.
            Chart = chart;
            if (ReferenceEquals(Owner, owner))
                return;

            Owner = owner;
            // The cache was built from the previous owner's series, so it is emptied and rebuilt
            // on the next GetMaxVolumeAt call.
            maxVolumes.Clear();
        }

        // Parameters of the price style
        //-------------------------------------------------------------------------
        CandlesVolumeParameters GetParameters()
        {
            // Returns null when there is no chart, when no candle-volume entry exists, or when the
            // entry is of another type; Calculate then falls back to default parameters.
            if (Chart == null)
                return null;

            PriceStyleParameters parameters;
            if (!Chart.PriceStyleSettings.TryGetValue(PriceStyleEnum.psCandleVolume, out parameters))
                parameters = null;

            return parameters as CandlesVolumeParameters;
        }

        // Return maximum volume up to specified bar
        //-------------------------------------------------------------------------
        double GetMaxVolumeAt(int i, BarSerie barSerie)
        {
            // With no series there is nothing to cache, so zero is returned and the cache is left
            // untouched.
            if (barSerie == null)
                return 0D;

            // The series bar count decides both how far the cache is extended and the valid range
            // of i.
            int cnt = LineSegment.GetBarCount<BarSerieInterface>(barSerie, '\u0007', 'T');
            double last = double.NegativeInfinity;

            if (maxVolumes.Count > 0)
                last = maxVolumes[maxVolumes.Count - 1];

            // When the cache already covers every bar, only the last entry is refreshed from its
            // own cached value and the last bar's current volume, so a last bar whose volume
            // changes is reflected without rebuilding earlier entries.
            if (maxVolumes.Count == cnt)
            {
                DateTime date = default(DateTime);
                double open = 0D, high = 0D, low = 0D, close = 0D, volume = 0D;
                PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(barSerie, cnt - 1, ref date, ref open, ref high, ref low, ref close, ref volume, ',', 13);
                last = HeikinAshiParameters.Max(last, volume, 139, 234);
                maxVolumes[cnt - 1] = last;
            }

            // Appends one entry per uncached bar, each combining the previous entry with that
            // bar's volume; if Max returns the larger value, volumes 5, 8, 3 on an empty cache
            // give entries 5, 8, 8.
            while (maxVolumes.Count < cnt)
            {
                DateTime date = default(DateTime);
                double open = 0D, high = 0D, low = 0D, close = 0D, volume = 0D;
                PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(barSerie, maxVolumes.Count, ref date, ref open, ref high, ref low, ref close, ref volume, 'Ȯ', 527);
                last = HeikinAshiParameters.Max(last, volume, 918, 1015);
                maxVolumes.Add(last);
            }

            // Out-of-range indexes return zero, but only after the cache has been brought up to
            // date, so it stays in step with the series either way.
            if (i < 0)
                return 0D;

            if (i >= cnt)
                return 0D;

            return maxVolumes[i];
        }

        /// <summary>
        /// The pass order matters: the relative-volume total must be complete before final widths
        /// are computed, and positions are stored before the owner draws its price bars.
        /// </summary>
        void Calculate(D2DGraphics g)
        {
            try
            {
                // Without a panel owner, a primary series or at least one bar, nothing is drawn.
                ChartPanelRenderer panel = Owner as ChartPanelRenderer;
                if (panel == null) return;

                if (panel.PrimarySeries() == null) return;

                int count = LineSegment.GetBarCount<BarSerieInterface>(panel.PrimarySeries(), 'ʝ', 'ˎ');
                if (count < 1) return;

                if (Chart == null) return;

                CandlesVolumeParameters parameters = GetParameters();
                // Missing parameters fall back to a default instance, so the drawing code never
                // sees null parameters.
                if (parameters == null)
                    parameters = new CandlesVolumeParameters();

                // Usable width excludes the Y axis and the right margin; for example 800 - 60 - 20
                // gives 720 pixels shared by all visible bars.
                int width = Chart.PanelWidth - Chart.YAxisWidth - Chart.RightMargin;

                const int up = 1;
                const int down = 2;
                int direction = 0;
                double maxVolume = 0D;
                double position = 0D;
                double barWidth = 0D;
                double total = 0D;
                int previousRight = 0;
                D2DColor upColor = parameters.UpColor;
                D2DColor downColor = parameters.DownColor;
                // Per-bar custom colors apply only when the chart's BarColoringName does not equal
                // the string returned by OnItemMouseEventArgs.GetString.
                bool useBarColors = !OnExceptionEventArgs.AreEqual<string, string>(Chart.BarColoringName, OnItemMouseEventArgs.GetString(2, 3, 174896961), 557, 523);

                // A negative first visible bar is corrected on the chart itself, so the loops
                // below never read negative indexes.
                if (Chart.FirstVisibleBar < 0)
                    Chart.FirstVisibleBar = 0;

                // Positions are rebuilt on every draw. Precalculated positions are kept by the
                // draw pass; otherwise the draw pass replaces provisional entries.
                Chart.BarPositions.Clear();
                // end is the exclusive upper bound, LastVisibleBar + 1 passed through ClampIndex
                // together with the bar count.
                int end = VolumeOverlayController.ClampIndex(Chart.LastVisibleBar + 1, count, 'ϊ', 976);

                // Total of relative volumes
                //-------------------
                DateTime date = default(DateTime);
                double open = 0D, high = 0D, low = 0D, close = 0D, volume = 0D;
                // Bars with any zero price or zero volume are skipped, so they add nothing to the
                // total and get no width.
                for (int i = Chart.FirstVisibleBar; i < end; i++)
                {
                    PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(panel.PrimarySeries(), i, ref date, ref open, ref high, ref low, ref close, ref volume, 'ƃ', 418);
                    if (DateConversionExtensions.IsZero(open) || DateConversionExtensions.IsZero(high) || DateConversionExtensions.IsZero(low) ||
                        DateConversionExtensions.IsZero(close) || DateConversionExtensions.IsZero(volume))
                        continue;

                    // Each bar contributes volume divided by its own running maximum; volumes 4
                    // and 8 against a maximum of 8 add 0.5 and 1.0, giving a total of 1.5.
                    maxVolume = GetMaxVolumeAt(i, panel.PrimarySeries());
                    position = volume / maxVolume;
                    total += position;

                    // When positions are precalculated, they are computed in the next loop, once
                    // the total is complete.
                    if (Chart.PrecalculatePositions)
                        continue;

                    // Here total is only the partial sum up to bar i, so these are provisional
                    // positions that the draw loop overwrites.
                    barWidth = volume / maxVolume;
                    barWidth /= total;
                    barWidth = width * barWidth;
                    position += barWidth;
                    if (!Chart.BarPositions.ContainsKey(i))
                        Chart.BarPositions.Add(i, position);
                }

                // Bar positions
                //-------------------
                if (Chart.PrecalculatePositions)
                {
                    // With the complete total, the widths sum to the usable width; relative
                    // volumes 0.5 and 1.0 with total 1.5 and width 720 give widths 240 and 480 and
                    // positions 240 and 720.
                    position = 0D;
                    DateTime positionDate = default(DateTime);
                    double positionOpen = 0D, positionHigh = 0D, positionLow = 0D, positionClose = 0D, positionVolume = 0D;
                    for (int i = Chart.FirstVisibleBar; i < end; i++)
                    {
                        PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(panel.PrimarySeries(), i, ref positionDate, ref positionOpen, ref positionHigh, ref positionLow, ref positionClose, ref positionVolume, 'æ', 199);
                        if (DateConversionExtensions.IsZero(positionOpen) || DateConversionExtensions.IsZero(positionHigh) || DateConversionExtensions.IsZero(positionLow) ||
                            DateConversionExtensions.IsZero(positionClose) || DateConversionExtensions.IsZero(positionVolume))
                            continue;

                        // Each bar is scaled by its own running maximum, as in the draw pass.
                        maxVolume = GetMaxVolumeAt(i, panel.PrimarySeries());
                        barWidth = positionVolume / maxVolume;
                        barWidth /= total;
                        barWidth = width * barWidth;
                        position += barWidth;
                        // An index already present keeps its first stored position.
                        if (!Chart.BarPositions.ContainsKey(i))
                            Chart.BarPositions.Add(i, position);
                    }
                }

                (Owner as ChartPanelRenderer)?.DrawPriceBars(g);

                // Draw bars
                //-------------------
                position = 0D;
                // The draw loop restarts from the left edge, with the same cumulative-width
                // arithmetic as the position loop.
                previousRight = 0;
                double previousClose = 0D;
                DateTime barDate = default(DateTime);
                double barOpen = 0D, barHigh = 0D, barLow = 0D, barClose = 0D, barVolume = 0D;
                // The close of the bar just before the visible range seeds previousClose, so the
                // first visible bar's direction is compared with a real prior close.
                if (Chart.FirstVisibleBar > 0 && Chart.FirstVisibleBar - 1 < count)
                {
                    PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(panel.PrimarySeries(), Chart.FirstVisibleBar - 1, ref barDate, ref barOpen, ref barHigh, ref barLow, ref barClose, ref barVolume, '̇', 806);
                    previousClose = barClose;
                }
                for (int i = Chart.FirstVisibleBar; i < end; i++)
                {
                    PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(panel.PrimarySeries(), i, ref barDate, ref barOpen, ref barHigh, ref barLow, ref barClose, ref barVolume, '̇', 806);
                    if (DateConversionExtensions.IsZero(barOpen) || DateConversionExtensions.IsZero(barHigh) || DateConversionExtensions.IsZero(barLow) ||
                        DateConversionExtensions.IsZero(barClose) || DateConversionExtensions.IsZero(barVolume))
                    {
                        // Skipped bars still update previousClose, but they consume no width and
                        // leave previousRight unchanged.
                        previousClose = barClose;
                        continue;
                    }

                    D2DColor barColor = D2DColor.Transparent;
                    // A custom color is used only when BarColors has an entry at this index, the
                    // entry differs from transparent, and custom coloring is enabled.
                    D2DColor customColor = Chart.BarColors.Count > i ? Chart.BarColors[i] : D2DColor.Transparent;
                    if (PointAndFigureRenderer.IsColorDifferent(customColor, D2DColor.Transparent, 209, 136) & useBarColors)
                    {
                        barColor = customColor;
                        // A custom color with zero alpha is made fully opaque so it still shows.
                        if (barColor.a < float.Epsilon)
                            barColor.a = 1f;
                    }

                    // This is the same width formula as the position loop, using the final total,
                    // so the bar's right edge lands on the cumulative position.
                    maxVolume = GetMaxVolumeAt(i, panel.PrimarySeries());
                    barWidth = barVolume / maxVolume;
                    barWidth /= total;
                    barWidth = width * barWidth;
                    position += barWidth;

                    // The bar spans from the previous bar's rounded right edge to the new
                    // cumulative position.
                    double left = previousRight;
                    double right = position;
                    // The shadow runs from the converted high to the converted low; when the two
                    // coincide, the shadow is given a height of 2 so it remains visible.
                    double top = Owner.ConvertCoordinate(barHigh);
                    double bottom = Owner.ConvertCoordinate(barLow);
                    if (FibonacciRetracementTool.AbsoluteValue(bottom - top, 437, 'ƶ') < double.Epsilon)
                        top = bottom - 2D;

                    // A 2-pixel gap is left on each side, so a bar spanning 240..720 is drawn over
                    // 242..718; a bar too narrow for the gaps is forced to 1 pixel wide.
                    left += 2D;
                    right -= 2D;
                    if (left >= right)
                        right = left + 1D;

                    D2DRect rect = new D2DRect((float)left, (float)top, (float)(right - left), (float)(bottom - top));
                    // The rounded midpoint is the shadow's x coordinate and, unless a
                    // precalculated entry exists, the stored bar position.
                    int center = (int)Rounding.Round((left + right) * 0.5, 540, 606);
                    if (!Chart.PrecalculatePositions || !Chart.BarPositions.ContainsKey(i))
                        Chart.BarPositions[i] = (double)center;

                    // The body spans open to close, taking its top from close on rising bars and
                    // from open otherwise; a flat body is then given a height of 2.
                    if (barClose > barOpen)
                    {
                        rect.top = (int)Rounding.Round(Owner.ConvertCoordinate(barClose), 298, 360);
                        rect.bottom = (int)Rounding.Round(Owner.ConvertCoordinate(barOpen), 811, 873);
                    }
                    else
                    {
                        rect.top = (int)Rounding.Round(Owner.ConvertCoordinate(barOpen), 564, 630);
                        rect.bottom = (int)Rounding.Round(Owner.ConvertCoordinate(barClose), 260, 326);
                    }

                    if (ScoreTracker.ToAbsolute(rect.bottom - rect.top, 'ƈ', 476) < float.Epsilon)
                        rect.top = rect.bottom - 2f;

                    // Shadow
                    ChartStateSerializer.DrawStyledLine<D2DGraphics>(g, center, (float)top, center, (float)bottom, parameters.ShadowColor, Owner.GetStrokeWidth(),
                        DateConversionExtensions.ToDashStyle(Owner.GetStrokeStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 912, 'ϐ');

                    // The outline is copied after the body is adjusted, so it matches the body
                    // exactly.
                    D2DRect outline = rect;

                    // Bar 0 compares close with its own open, and later bars compare close with
                    // the previous close. With a previous close of 10, open 12 and close 11, the
                    // bar is colored as up even though its body top comes from open.
                    if (i == 0)
                        direction = barClose > barOpen ? up : down;
                    else if (i - 1 >= count)
                        direction = down;
                    else
                        direction = barClose > previousClose ? up : down;

                    // In 3D style the body is filled with a vertical gradient from its top to its
                    // bottom. With a custom color the gradient runs from that color to the
                    // direction color, and the outline uses the custom color.
                    if (Chart.ThreeDStyle)
                    {
                        D2DColor outlineColor;
                        D2DColor startColor;
                        D2DColor endColor;
                        if (PointAndFigureRenderer.IsColorDifferent(barColor, D2DColor.Transparent, 472, 385))
                        {
                            outlineColor = barColor;
                            startColor = barColor;
                            endColor = direction == up ? upColor : downColor;
                        }
                        else
                        {
                            outlineColor = parameters.ShadowColor;
                            startColor = direction == up ? upColor : downColor;
                            endColor = startColor;
                        }

                        D2DGradientStop[] stops = new D2DGradientStop[] { new D2DGradientStop(0f, startColor), new D2DGradientStop(1f, endColor) };
                        // The gradient brush is created on the chart's device and disposed right
                        // after the fill.
                        using (D2DLinearGradientBrush brush = CustomCursors.CreateLinearGradientBrush<D2DDevice>(OnExceptionEventArgs.GetDevice<D2DControl>(Chart, '˴', 'ʄ'),
                            0f, rect.top, 0f, rect.bottom, stops, D2DGradientExtendMode.Clamp, D2DGradientGamma.Gamma_2_2, 'ŏ', 366) as D2DLinearGradientBrush)
                        {
                            OnChangeTooltipArgs.FillRectangle<D2DBrush, D2DGraphics>(g, rect, brush, 439, 'ǜ');
                        }

                        SpeedLinesOverlay.DrawRectangleWithStyle<D2DGraphics>(g, outline, outlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 825, 784);
                    }
                    else if (PointAndFigureRenderer.IsColorDifferent(barColor, D2DColor.Transparent, 988, 901))
                    {
                        // A flat custom-colored body gets an outline in the shadow color.
                        VolumeByPriceParameters.BarColoringEnumExtensions.FillRectangle<D2DGraphics>(g, rect, barColor, '²', 197);
                        SpeedLinesOverlay.DrawRectangleWithStyle<D2DGraphics>(g, outline, parameters.ShadowColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 452, 493);
                    }
                    else if (direction == up)
                    {
                        // Up bars use UpOutlineColor only when outlines are enabled and that color
                        // is not transparent; otherwise the outline matches the body color.
                        VolumeByPriceParameters.BarColoringEnumExtensions.FillRectangle<D2DGraphics>(g, rect, upColor, 'Ĥ', 339);
                        if (parameters.DrawOutlines && PointAndFigureRenderer.IsColorDifferent(parameters.UpOutlineColor, D2DColor.Transparent, 783, 854))
                            SpeedLinesOverlay.DrawRectangleWithStyle<D2DGraphics>(g, outline, parameters.UpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 884, 861);
                        else
                            SpeedLinesOverlay.DrawRectangleWithStyle<D2DGraphics>(g, outline, upColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 968, 993);
                    }
                    else
                    {
                        // Down bars follow the same outline rule, using DownOutlineColor.
                        VolumeByPriceParameters.BarColoringEnumExtensions.FillRectangle<D2DGraphics>(g, rect, downColor, 'Õ', 162);
                        if (parameters.DrawOutlines && PointAndFigureRenderer.IsColorDifferent(parameters.DownOutlineColor, D2DColor.Transparent, 980, 909))
                            g.DrawRectangle(outline, parameters.DownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                        else
                            g.DrawRectangle(outline, downColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }

                    // The next bar starts at this bar's rounded right edge, so adjacent bars tile
                    // the width without overlap.
                    previousRight = (int)System.Math.Round(position);
                    previousClose = barClose;
                }

                // Last price line
                //-------------------
                if (parameters.DrawLastPriceLine)
                {
                    // The last-price line spans the panel width minus only the Y axis, so it runs
                    // through the right margin that the bars leave empty.
                    float lastPriceY = (float)Owner.ConvertCoordinate(((BarSerieInterface)panel.PrimarySeries()).GetLastPrice());
                    width = Chart.PanelWidth - Chart.YAxisWidth;
                    g.DrawLine(0f, lastPriceY, (float)width, lastPriceY, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle,
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure during the pass is forwarded to the chart when one is attached; a
                // partly drawn frame is not rolled back.
                Chart?.HandleException(ex);
            }
        }
    }
}
