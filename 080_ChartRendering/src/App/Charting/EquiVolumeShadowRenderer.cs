/*
 * Draws each visible bar as a rectangle that spans its high to its low, with a width equal to its
 * share of the total volume of the visible bars, coloured by direction or by a per-bar colour.
 * Draw hands off to ArtEquiVolumeShadow, which reads bars from the host when it is a
 * CandleCursorHandler. That method sums normalised volumes in a first pass and, in per-view width
 * mode, stores final slot edges and redraws the panel in a second pass. A third pass draws the
 * bars and fills Chart.SlotPositions. Volumes are divided by a running maximum that GetMaxVolume
 * caches per bar and that Attach clears when the host changes; nothing is drawn until Attach has
 * set Chart and Host.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.Charting
{
    /// <summary>
    /// Layer that renders the volume-width bars onto a StockChartControl panel, keeping a per-bar
    /// running-maximum cache that survives redraws of the same host.
    /// </summary>
    internal sealed class EquiVolumeShadowRenderer : ChartLayer
    {
        /// <summary>
        /// Running maximum of the bar volumes, one entry per bar
        /// </summary>
        private readonly List<double> _maxVolumes = new List<double>();

        /// <summary>
        /// Calls TpoProfile.RegisterResourceResolver once, before the type is first used.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static EquiVolumeShadowRenderer()
        {
            TpoProfile.RegisterResourceResolver();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics graphics, bool actual = false)
        {
            // Every draw request goes through the single rendering routine.
            ArtEquiVolumeShadow(graphics);
        }

        /// <summary>
        /// Chart is replaced on every call, while the volume cache is kept for the same host so
        /// earlier maxima need not be rescanned.
        /// </summary>
        public override void Attach(StockChartControl chart, ChartDrawingObject host)
        {
            Chart = chart;
            //reset the cached volumes when attached to another object
            if (!ReferenceEquals(Host, host))
            {
                Host = host;
                _maxVolumes.Clear();
            }
        }

        /// <summary>
        /// Runs up to three passes over the bars from FirstRendIndex up to the exclusive end index,
        /// then optionally a last-price line, and passes any exception to the chart.
        /// </summary>
        private void ArtEquiVolumeShadow(D2DGraphics graphics)
        {
            try
            {
                // Drawing only proceeds for hosts that are a CandleCursorHandler with a bar
                // series, at least one bar and an attached chart.
                var candleHandler = Host as CandleCursorHandler;
                if (candleHandler == null) return;
                var bars = candleHandler.Bars();
                if (bars == null) return;

                int barCount = CandlesFootprintParameters.GetBarCount<BarSerieInterface>(bars, 252, 'ç');
                if (barCount < 1) return;
                if (Chart == null) return;

                // Falls back to a default parameter set when the chart has no entry for this price
                // style.
                EquiVolumeShadowParameters jsEquiParams = GetEquiVolumeShadowParams() ?? new EquiVolumeShadowParameters();

                //local variables 
                int panelHeight = (Chart.PanelBottom - Chart.PanelTop - Chart.PanelTopPadding);

                // Bar direction codes; 0 stays in place only until the first drawn bar sets it.
                const int upDirection = 1, downDirection = 2;
                int direction = 0;
                double slotLeft = 0, slotRight = 0, slotTop = 0, slotBottom = 0;
                double volumeDivide = 0, relativeVolume = 0, slotWidth = 0, totalRelativeVolume = 0;
                int lastRight = 0;
                D2DRect fillRect = default(D2DRect), outlineRect = default(D2DRect);
                D2DColor upColor = jsEquiParams.UpColor;
                D2DColor downColor = jsEquiParams.DownColor;
                // Per-bar custom colours are honoured unless the chart tag contains a text read
                // from the resource table.
                bool useBarColors = !LocalizedStrings.ContainsText(Chart.ChartTag,
                    StockChartDX.Resources.Images.GetString(typeof(BitOps.ResourceAnchor), 3, 1336555800, '\u0093'), 737, 647);

                // A negative first index is written back to the chart as 0, so the loops never
                // read before the first bar.
                if (Chart.FirstRendIndex < 0)
                    Chart.FirstRendIndex = 0;

                // Slot positions are rebuilt from scratch on every draw.
                Chart.SlotPositions.Clear();
                // Exclusive end of the visible range, derived from EndRendIndex + 1 and limited by
                // the bar count through ClampLength.
                int endRendIndex = RealTimeVolumeRenderer.ClampLength(Chart.EndRendIndex + 1, barCount, '͈', '̢');

                DateTime slotDate = default(DateTime);
                double slotOpen = 0, slotHigh = 0, slotLow = 0, slotClose = 0, slotVolume = 0;
                int slotIndex;

                //loop from first render index to last render index to total
                //the relative volume of the bars being plotted
                for (slotIndex = Chart.FirstRendIndex; slotIndex < endRendIndex; slotIndex++)
                {
                    ChartStateRecord.ReadBarItem<BarSerieInterface>(bars, slotIndex, ref slotDate, ref slotOpen, ref slotHigh, ref slotLow, ref slotClose, ref slotVolume, 731, 'ʂ');
                    // Bars with any invalid price or volume are skipped and add nothing to the
                    // total.
                    if (NumberChecks.IsInvalid(slotOpen) || NumberChecks.IsInvalid(slotHigh) || NumberChecks.IsInvalid(slotLow) || NumberChecks.IsInvalid(slotClose) || NumberChecks.IsInvalid(slotVolume))
                        continue;

                    // The divisor is the last cached running maximum, so each volume becomes a
                    // fraction of the largest one, and totalRelativeVolume ends as the sum of
                    // those fractions.
                    volumeDivide = GetMaxVolume(slotIndex, bars);
                    relativeVolume = slotVolume / volumeDivide;
                    totalRelativeVolume += relativeVolume;

                    // In per-view width mode, slot positions are filled in from running totals
                    // before drawing. These use a partial total and are cleared before the
                    // second pass stores the final ones.
                    if (Chart.UseWidthAdjustModePerView)
                    {
                        slotWidth = slotVolume / volumeDivide;
                        slotWidth /= totalRelativeVolume;
                        slotWidth = panelHeight * slotWidth;
                        relativeVolume += slotWidth;
                        if (!Chart.SlotPositions.ContainsKey(slotIndex))
                            Chart.SlotPositions.Add(slotIndex, relativeVolume);
                    }
                }

                // Second pass, only in per-view mode: with the complete total known, each slot's
                // value is the cumulative right edge of its bar.
                if (Chart.UseWidthAdjustModePerView)
                {
                    relativeVolume = 0;
                    Chart.SlotPositions.Clear();
                    for (slotIndex = Chart.FirstRendIndex; slotIndex < endRendIndex; slotIndex++)
                    {
                        ChartStateRecord.ReadBarItem<BarSerieInterface>(bars, slotIndex, ref slotDate, ref slotOpen, ref slotHigh, ref slotLow, ref slotClose, ref slotVolume, 636, 'ȥ');
                        if (NumberChecks.IsInvalid(slotOpen) || NumberChecks.IsInvalid(slotHigh) || NumberChecks.IsInvalid(slotLow) || NumberChecks.IsInvalid(slotClose) || NumberChecks.IsInvalid(slotVolume))
                            continue;

                        volumeDivide = GetMaxVolume(slotIndex, bars);
                        slotWidth = slotVolume / volumeDivide;
                        slotWidth /= totalRelativeVolume;
                        slotWidth = panelHeight * slotWidth;
                        relativeVolume += slotWidth;
                        if (!Chart.SlotPositions.ContainsKey(slotIndex))
                            Chart.SlotPositions.Add(slotIndex, relativeVolume);
                    }

                    // The host panel is redrawn after the final edges are stored and before any
                    // bar is drawn.
                    candleHandler.DrawPanel(graphics);
                }

                //loop the bars again drawing each bar with a width relative to its volume
                relativeVolume = 0;
                lastRight = 0;
                double previousClose = 0;
                // The close of the bar just before the visible range lets the first visible bar's
                // direction compare against the prior close instead of its own open.
                if (Chart.FirstRendIndex > 0 && Chart.FirstRendIndex <= barCount)
                {
                    ChartStateRecord.ReadBarItem<BarSerieInterface>(bars, Chart.FirstRendIndex - 1, ref slotDate, ref slotOpen, ref slotHigh, ref slotLow, ref slotClose, ref slotVolume, 381, 'Ĥ');
                    previousClose = slotClose;
                }
                for (slotIndex = Chart.FirstRendIndex; slotIndex < endRendIndex; slotIndex++)
                {
                    ChartStateRecord.ReadBarItem<BarSerieInterface>(bars, slotIndex, ref slotDate, ref slotOpen, ref slotHigh, ref slotLow, ref slotClose, ref slotVolume, 381, 'Ĥ');
                    if (NumberChecks.IsInvalid(slotOpen) || NumberChecks.IsInvalid(slotHigh) || NumberChecks.IsInvalid(slotLow) || NumberChecks.IsInvalid(slotClose) || NumberChecks.IsInvalid(slotVolume))
                    {
                        // An invalid bar is not drawn, but its close still becomes the comparison
                        // value for the next bar.
                        previousClose = slotClose;
                        continue;
                    }

                    D2DColor barColor = D2DColor.Transparent;
                    // A custom colour applies only when BarColors has an entry at this index, it
                    // is not transparent, and useBarColors is set.
                    D2DColor customColor = Chart.BarColors.Count > slotIndex ? Chart.BarColors[slotIndex] : D2DColor.Transparent;
                    if (ReferenceLineState.AreColorsDifferent(customColor, D2DColor.Transparent, 694, '˲') & useBarColors)
                    {
                        barColor = customColor;
                        // A custom colour whose alpha is 0 is made fully opaque so it does not
                        // render invisible.
                        if (barColor.a < float.Epsilon)
                            barColor.a = 1f;
                    }

                    // Width is panelHeight * vol / sum of visible vols; with panelHeight 300 and
                    // volumes 100, 200, 300 (max 300) the fractions 1/3, 2/3 and 1 total 2, giving
                    // widths 50, 100 and 150 and right edges 50, 150 and 300.
                    volumeDivide = GetMaxVolume(slotIndex, bars);
                    slotWidth = slotVolume / volumeDivide;
                    slotWidth /= totalRelativeVolume;
                    slotWidth = panelHeight * slotWidth;
                    relativeVolume += slotWidth;

                    // Each bar starts at the rounded right edge of the previous one, so the bars
                    // tile the panel without gaps or overlap.
                    slotLeft = lastRight;
                    slotRight = relativeVolume;
                    slotTop = Host.ToPanelCoordinate(slotHigh);
                    slotBottom = Host.ToPanelCoordinate(slotLow);
                    // When the high and low map to the same coordinate, the top is moved 2 units
                    // above the bottom so the bar keeps a visible height.
                    if (AlertLineDirectionExtensions.Abs(slotBottom - slotTop, 941, 'Ρ') < double.Epsilon)
                        slotTop = slotBottom - 2d;

                    //leave some space between the bars
                    slotLeft += 2d;
                    // A 2-unit margin on each side separates neighbours; a bar 4 units wide or
                    // narrower collapses, and its right edge is reset to left + 1, so width is
                    // never below 1.
                    slotRight -= 2d;
                    if (slotLeft >= slotRight)
                        slotRight = slotLeft + 1d;

                    // The outline spans the full high-to-low range, while the fill is then trimmed
                    // to one side of the close.
                    fillRect = new D2DRect((float)slotLeft, (float)slotTop, (float)(slotRight - slotLeft), (float)(slotBottom - slotTop));
                    outlineRect = fillRect;
                    // For a bar closing above its open, the fill's top edge moves to the close
                    // coordinate; otherwise its bottom edge does.
                    if (slotClose > slotOpen)
                        fillRect.top = (int)KagiSeriesRenderer.RoundPrice(Host.ToPanelCoordinate(slotClose), '\u0011', 6);
                    else
                        fillRect.bottom = (int)KagiSeriesRenderer.RoundPrice(Host.ToPanelCoordinate(slotClose), 'c', 116);

                    int slotCenter = (int)KagiSeriesRenderer.RoundPrice((slotLeft + slotRight) * 0.5, 'Ͷ', 865);
                    // Because existing keys are never overwritten, per-view mode keeps the right
                    // edges from the second pass and other modes store the bar centre here.
                    if (!Chart.SlotPositions.ContainsKey(slotIndex))
                        Chart.SlotPositions.Add(slotIndex, slotCenter);

                    // Bar 0 compares its close with its open, and later bars compare it with the
                    // previous close; ties and falls count as down.
                    if (slotIndex == 0)
                        direction = slotClose > slotOpen ? upDirection : downDirection;
                    else
                        direction = slotIndex - 1 < barCount && slotClose > previousClose ? upDirection : downDirection;

                    // Three-D style fills with a vertical gradient across the fill rectangle and
                    // always draws an outline.
                    if (Chart.ThreeDStyle)
                    {
                        D2DColor outlineColor, startColor, endColor;
                        if (ReferenceLineState.AreColorsDifferent(barColor, D2DColor.Transparent, 321, 'ą'))
                        {
                            // With a custom colour, the gradient runs from it to the direction
                            // colour and the outline uses it; without one, the gradient is a
                            // single direction colour and the outline uses ShadowColor.
                            outlineColor = barColor;
                            startColor = barColor;
                            endColor = direction == upDirection ? upColor : downColor;
                        }
                        else
                        {
                            outlineColor = jsEquiParams.ShadowColor;
                            startColor = direction == upDirection ? upColor : downColor;
                            endColor = startColor;
                        }

                        var gradientStops = new[] { new D2DGradientStop(0f, startColor), new D2DGradientStop(1f, endColor) };
                        // The gradient brush is created from the chart's device for each bar and
                        // disposed as soon as the fill is done.
                        using (var brush = PointAndFigureParameters.CreateLinearGradientBrush<D2DDevice>(
                                   OnEndPanelResizeEventArgs.GetDevice<D2DControl>(Chart, 961, 'ς'),
                                   0f, fillRect.top, 0f, fillRect.bottom, gradientStops,
                                   default(D2DGradientExtendMode), default(D2DGradientGamma), 736, 761) as D2DLinearGradientBrush)
                        {
                            PriceRange.FillRectangle<D2DBrush, D2DGraphics>(graphics, fillRect, brush, '\u0093', 230);
                        }

                        HeatmapPriceStyle.DrawRectangleHelper(graphics, outlineRect, outlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 144, '\u008C');
                    }
                    else if (ReferenceLineState.AreColorsDifferent(barColor, D2DColor.Transparent, 180, 'ð'))
                    {
                        // A custom-coloured bar in flat style is filled with its colour and always
                        // outlined in ShadowColor.
                        HeikinAshiRenderer.FillRectangleBody(graphics, fillRect, barColor, 146, 203);
                        HeatmapPriceStyle.DrawRectangleHelper(graphics, outlineRect, jsEquiParams.ShadowColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 648, 'ʔ');
                    }
                    else if (direction == upDirection)
                    {
                        HeikinAshiRenderer.FillRectangleBody(graphics, fillRect, upColor, 199, 158);
                        // The up outline colour is used only when outlines are enabled and that
                        // colour is not transparent; otherwise the outline repeats the fill
                        // colour.
                        if (jsEquiParams.DrawOutlines && ReferenceLineState.AreColorsDifferent(jsEquiParams.UpOutlineColor, D2DColor.Transparent, 775, '̓'))
                            HeatmapPriceStyle.DrawRectangleHelper(graphics, outlineRect, jsEquiParams.UpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 297, 'ĵ');
                        else
                            HeatmapPriceStyle.DrawRectangleHelper(graphics, outlineRect, upColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 902, 'Κ');
                    }
                    else
                    {
                        HeikinAshiRenderer.FillRectangleBody(graphics, fillRect, downColor, 256, 345);
                        // The down outline follows the same rule, drawing straight on the graphics
                        // object.
                        if (jsEquiParams.DrawOutlines && ReferenceLineState.AreColorsDifferent(jsEquiParams.DownOutlineColor, D2DColor.Transparent, 774, '͂'))
                            graphics.DrawRectangle(outlineRect, jsEquiParams.DownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                        else
                            graphics.DrawRectangle(outlineRect, downColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }

                    // The running edge is rounded to whole units before it becomes the next bar's
                    // left edge.
                    lastRight = (int)Math.Round(relativeVolume);
                    previousClose = slotClose;
                }

                // The last-price line is a horizontal line at the series' last price, in the
                // configured colour, width and dash style.
                if (jsEquiParams.DrawLastPriceLine)
                {
                    float lastPriceY = (float)Host.ToPanelCoordinate(((BarSerieInterface)bars).GetLastPrice());
                    // The line's length is recomputed from PanelBottom - PanelTop, without the top
                    // padding that was subtracted for the bar widths.
                    panelHeight = Chart.PanelBottom - Chart.PanelTop;
                    graphics.DrawLine(0f, lastPriceY, panelHeight, lastPriceY, jsEquiParams.LastPriceLineColor, jsEquiParams.LastPriceLineWidth, jsEquiParams.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception ex)
            {
                // Errors during drawing are reported to the chart rather than thrown; this does
                // nothing if no chart is attached.
                Chart?.OnException(ex);
            }
        }

        /// <summary>
        /// Returns null when there is no chart, when the price-style table has no
        /// equi-volume-shadow entry, or when the entry is of another parameter type.
        /// </summary>
        private EquiVolumeShadowParameters GetEquiVolumeShadowParams()
        {
            if (Chart == null) return null;
            if (!Chart.PriceStyles.TryGetValue(PriceStyleEnum.psEquiVolumeShadow, out PriceStyleParameters ps))
                ps = null;
            return ps as EquiVolumeShadowParameters;
        }

        //retrieve the largest volume of the bars, extending the cached maxima for new bars
        private double GetMaxVolume(int index, BarSerie serie)
        {
            // Without a series the divisor is 0.
            if (serie == null) return 0d;

            int barCount = CandlesFootprintParameters.GetBarCount<BarSerieInterface>(serie, 621, 'ɶ');
            // Starts from the last cached maximum, or negative infinity when the cache is empty,
            // so the first bar's volume always becomes the first maximum.
            double maxVolume = double.NegativeInfinity;
            if (_maxVolumes.Count > 0)
                maxVolume = _maxVolumes[_maxVolumes.Count - 1];

            DateTime sampleDate = default(DateTime);
            double sampleOpen = 0, sampleHigh = 0, sampleLow = 0, sampleClose = 0, sampleVolume = 0;

            // When the cache already covers every bar, only the newest bar is reread, and its
            // entry becomes the greater of the cached maximum and that bar's current volume.
            if (_maxVolumes.Count == barCount)
            {
                //the last bar may still be growing, refresh its entry
                ChartStateRecord.ReadBarItem<BarSerieInterface>(serie, barCount - 1, ref sampleDate, ref sampleOpen, ref sampleHigh, ref sampleLow, ref sampleClose, ref sampleVolume, 526, 'ɗ');
                maxVolume = StyleFlags.GreaterOf(maxVolume, sampleVolume, 'Ǒ', 'ơ');
                _maxVolumes[barCount - 1] = maxVolume;
                return maxVolume;
            }

            // Otherwise the cache is extended one bar at a time; for volumes 5, 9 and 3 the
            // entries become 5, 9 and 9, and 9 is returned.
            while (_maxVolumes.Count < barCount)
            {
                ChartStateRecord.ReadBarItem<BarSerieInterface>(serie, _maxVolumes.Count, ref sampleDate, ref sampleOpen, ref sampleHigh, ref sampleLow, ref sampleClose, ref sampleVolume, 771, '͚');
                maxVolume = StyleFlags.GreaterOf(maxVolume, sampleVolume, 'Ⱦ', 'Ɏ');
                _maxVolumes.Add(maxVolume);
            }

            // The result is always the maximum over every bar read so far.
            return maxVolume;
        }

        /// <summary>
        /// Writes value to the given BinaryWriter through its Int64 overload.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void WriteInt64Value<T0>(T0 writer, long value, char check1, char check2) where T0 : BinaryWriter
        {
            writer.Write(value);
        }

        /// <summary>
        /// Assigns the given size to the control.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetControlSize<T0>(T0 control, Size size, int check1, short check2) where T0 : Control
        {
            control.Size = size;
        }

        /// <summary>
        /// Stores value as the database parameter's Value.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetParameterValue<T0, T1>(T0 parameter, T1 value, char check1, char check2) where T0 : DbParameter
        {
            parameter.Value = value;
        }

        /// <summary>
        /// Returns -1, 0 or 1 from Math.Sign, which throws ArithmeticException for NaN.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int SignOf(float value, int check1, short check2)
        {
            return Math.Sign(value);
        }

        /// <summary>
        /// Pairs a bitmap with the scale it was made at and a flag for whether it is cached.
        /// </summary>
        internal sealed class RenderCache
        {
            internal double CachedScale;
            internal D2DBitmap Bitmap;
            internal bool IsCached;
        }
    }
}
