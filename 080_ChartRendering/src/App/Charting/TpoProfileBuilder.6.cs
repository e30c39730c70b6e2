/*
 * Draws the overlay lines of a TPO price profile with Direct2D and builds the list of profile bars
 * those lines are drawn for. The three Draw methods map prices to vertical pixel positions through
 * a shared price-to-Y dictionary and read their display settings from a TPOParameters object. The
 * point-of-control and reference-line methods return early when graphics, chart, parameters or
 * symbol context are missing. GetTpoParameters finds those settings among the chart's price
 * styles. BuildTpoBars keeps every profile but the last in the State field, keyed by a parameter
 * checksum and the last bar's date, so that a later call with a matching key reuses them and
 * builds only the newer profiles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.Charting
{
    internal sealed partial class TpoProfileBuilder : ChartLayer
    {
        /// <summary>
        /// Fills a LabelDrawer with the coordinate map, graphics and horizontal bounds, then draws
        /// up to two labelled lines: one at point.VolumeTotal() when IsPOCLineVisible is set, and
        /// one at point.Spread() when IsPOCVolumeLineVisible is set, each in its own color.
        /// </summary>
        private void DrawPocLines(D2DGraphics d2D, TPOParameters tpoParameters, PriceAggregator point, float originX, float leftEdge,
            Dictionary<double, float> verticalPriceCoord)
        {
            LabelDrawer drawer = new LabelDrawer();
            drawer.Owner = this;
            drawer.LevelOffsets = verticalPriceCoord;
            drawer.Graphics = d2D;
            drawer.LeftEdge = leftEdge;
            drawer.OriginX = originX;

            // The drawer is filled before these checks, so d2D is tested through drawer.Graphics;
            // any missing input ends the method with nothing drawn.
            if (drawer.Graphics == null || Chart == null || tpoParameters == null || point == null)
                return;
            if (Host?.GetPanel() == null)
                return;

            // When Host is not a CandleCursorHandler the as-cast leaves Context null, and the
            // symbol selection passed to the check below is then null as well.
            drawer.Context = Host as CandleCursorHandler;
            if (CursorController.AreSymbolsEqual<SymbolSelection, SymbolSelection>(
                    drawer.Context?.ChartSelection()?.SymbolSelection, null, 204, 159))
                return;

            // Averages the luminance indices of the two background gradient colors; for example,
            // indices 40 and 60 give (40 + 60) * 0.5 = 50.
            D2DColor backColor = Chart.BackGradientTop;
            int topLuminance = PriceAggregator.ComputeLuminanceIndex(ref backColor, 378, 368);
            backColor = Chart.BackGradientBottom;
            KagiSeriesRenderer.RoundPrice((topLuminance + PriceAggregator.ComputeLuminanceIndex(ref backColor, 344, 338)) * 0.5,
                '\u0080', 151);

            // Binding DrawLabel to a delegate sends both lines through the same drawer, so they
            // share its coordinate map, edges and context.
            Action<double, string, D2DColor> drawLabel = drawer.DrawLabel;
            if (tpoParameters.IsPOCLineVisible)
                drawLabel(point.VolumeTotal(), IntrabarsVolumeParameters.DecodeString(1846969160, 14L, null, 0),
                    RenkoParameters.GetAccentColor(tpoParameters.POCColor, 'ˊ', 'ʒ'));

            if (tpoParameters.IsPOCVolumeLineVisible)
                drawLabel(point.Spread(), SupportResistanceZonesLengthExtensions.DecodeString(30, 0, null, 871199699),
                    D2DColor.FromGDIColor(tpoParameters.POCVolumeLineColor));
        }

        /// <summary>
        /// Always draws the close-price marker inside a tickSize square at the right edge (left +
        /// width): a vertical stroke plus two diagonals crossing at its center. It then draws a
        /// horizontal last-price line to the marker only when DrawLastPriceLine is set.
        /// </summary>
        private void DrawLastPriceLine(D2DGraphics d2d, TPOParameters tpoParameters, PriceAggregator profile, float left,
            float width, float height, float tickSize, Dictionary<double, float> verticalPriceCoord)
        {
            float closeY = ResolveCachedPrice(profile.ClosePrice(), verticalPriceCoord);
            D2DColor col = RenkoParameters.GetAccentColor(tpoParameters.ClosePriceColor, ',', 't');

            //draw cl ticks
            D2DRect ticksRectCl = new D2DRect(left + width - tickSize, closeY - tickSize * 0.5f, tickSize, tickSize);
            // Stroke thickness is an eighth of tickSize; tickSize 16 gives 2 px strokes and a
            // tickWidth of 4.
            float treeh = tickSize * 0.125f;
            D2DPoint centerTicks = CandleCursorHandler.CacheEntry.GetRectAnchor(ref ticksRectCl, 112, 'g');
            float tickWidth = 2f * treeh;
            d2d.DrawLine(centerTicks.x, ticksRectCl.top,
                centerTicks.x, ticksRectCl.bottom,
                col, treeh, D2DDashStyle.Solid,
                D2DCapStyle.Flat, D2DCapStyle.Flat,
                D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

            // These are cos 30° and sin 30°, so each diagonal runs at 30° from horizontal with a
            // half-length of tickWidth + 2 * treeh (4 * treeh). With treeh 2 that is 8, giving
            // offsets of about 6.93 in x and 4 in y.
            float phisicRadius = 0.8660254f * (tickWidth + 2f * treeh);
            float phiRadius = 0.5f * (tickWidth + 2f * treeh);

            float leftxTick = centerTicks.x - phisicRadius;
            float rightxTick = centerTicks.x + phisicRadius;
            float topyTick = centerTicks.y - phiRadius;
            float buttomyTick = centerTicks.y + phiRadius;
            d2d.DrawLine(leftxTick, topyTick, rightxTick, buttomyTick,
                col, treeh, D2DDashStyle.Solid,
                D2DCapStyle.Flat, D2DCapStyle.Flat,
                D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

            // Swapping the left and right x values mirrors the first diagonal, drawing the
            // opposite slope through the same center.
            leftxTick = centerTicks.x + phisicRadius;
            rightxTick = centerTicks.x - phisicRadius;
            topyTick = centerTicks.y - phiRadius;
            buttomyTick = centerTicks.y + phiRadius;
            d2d.DrawLine(leftxTick, topyTick, rightxTick, buttomyTick,
                col, treeh, D2DDashStyle.Solid,
                D2DCapStyle.Flat, D2DCapStyle.Flat,
                D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

            // The marker is already drawn at this point, so it still shows when the last-price
            // line is switched off.
            if (!tpoParameters.DrawLastPriceLine)
                return;

            // An x of 0 starts the line at the panel's left edge for full width. Otherwise the
            // line starts at the right side of the latest bar's rectangle, and it falls back to 0
            // when that value is not finite.
            float fixingX = 0f;
            if (!tpoParameters.LastPriceLineFullWidth && profile.LatestBar() != null)
            {
                fixingX = profile.LatestBar().Index().right;
                if (!NumberChecks.IsFinite(fixingX))
                    fixingX = 0f;
            }

            // The line ends one pixel left of the marker square so that it does not run into the
            // marker.
            d2d.DrawLine(fixingX, centerTicks.y,
                ticksRectCl.left - 1f, centerTicks.y, tpoParameters.LastPriceLineColor,
                tpoParameters.LastPriceLineWidth, tpoParameters.LastPriceLineStyle,
                D2DCapStyle.Flat, D2DCapStyle.Flat,
                D2DCapStyle.Round,
                D2DLineJoinStyle.Miter,
                (float[])null);
        }

        /// <summary>
        /// For each enabled reference line, draws a 1 px line from topLeft to topLeft + w at the
        /// line's price and an optional label just above its right end. It returns early when
        /// graphics, the chart font, the reference lines or the symbol selection are missing, or
        /// when the feature is disabled.
        /// </summary>
        private void DrawReferenceLines(D2DGraphics g, TPOParameters tpoParameters, CandleCursorHandler handler, float topLeft, float w,
            Dictionary<double, float> verticalPriceCoord)
        {
            if (g == null)
                return;

            StockChartControl chart = Chart;
            Font chartFont = chart == null ? null : ControlStyleHelper.GetControlFont<Control>(chart, '\u03A2', 923);
            if (chartFont == null)
                return;

            if (tpoParameters?.ReferenceLines == null || tpoParameters.ReferenceLines.Count < 1)
                return;

            SymbolSelection symbolSelection = handler?.ChartSelection()?.SymbolSelection;
            if (CursorController.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbolSelection, null, 867, 816))
                return;

            if (!tpoParameters.IsReferenceLineEnabled)
                return;

            D2DColor referenceLinesColor = RenkoParameters.GetAccentColor(tpoParameters.ReferenceLinesColor, '̔', '͌');

            foreach (TPOOptionsReferenceLine referenceLine in tpoParameters.ReferenceLines)
            {
                if (referenceLine == null || !referenceLine.IsEnabled)
                    continue;

                float stopPoint = ResolveCachedPrice(referenceLine.Price, verticalPriceCoord);
                g.DrawLine(topLeft, stopPoint, topLeft + w, stopPoint, referenceLinesColor, 1f, D2DDashStyle.Solid,
                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

                // The label is text plus price when both flags are set, text alone, price alone,
                // or empty; an empty label is skipped after the line itself has been drawn.
                string keyString = String.Empty;
                if (tpoParameters.IsReferenceLineTextLabelsVisible)
                {
                    keyString = tpoParameters.IsReferenceLinePriceLabelsVisible
                        ? HeikinAshiParameters.CombineText<object, string, object>(
                            SeriesInfo.DecodeString(3L, 636145151, 7),
                            referenceLine.Label,
                            OnEndPanelResizeEventArgs.FormatPrice<SymbolSelection>(handler.ChartSelection().SymbolSelection,
                                referenceLine.Price, 267, 372),
                            'Ε', 933)
                        : referenceLine.Label;
                }
                else if (tpoParameters.IsReferenceLinePriceLabelsVisible)
                {
                    keyString = OnEndPanelResizeEventArgs.FormatPrice<SymbolSelection>(handler.ChartSelection().SymbolSelection,
                        referenceLine.Price, 674, 733);
                }

                if (UiControlHelper.IsNullOrEmptyText<string>(keyString, 740, '˯'))
                    continue;

                D2DSize size = Chart.MeasureText(g, keyString, ControlStyleHelper.GetControlFont<Control>(Chart, '˦', 735));
                // The label box sits 4 px left of the right end and ends 4 px above the line. With
                // a 40x12 text size, stopPoint 100 and a right end at 500, the box spans x 456 to
                // 496 and y 84 to 96.
                D2DRect rect = new D2DRect(topLeft + w - size.width - 4f, stopPoint - size.height - 4f,
                    size.width, size.height);
                // Weight and italics follow the chart control's own Font; the text is not wrapped
                // and is clipped to the box.
                D2DWinFormExtensions.DrawText(g, keyString, referenceLinesColor,
                    ControlStyleHelper.GetControlFont<Control>(Chart, 'ǀ', 505), rect,
                    DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
                    (((Control)Chart).Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal),
                    (((Control)Chart).Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal),
                    DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap,
                    DWriteTextOptions.Clip);
            }
        }

        /// <summary>
        /// Returns null when the host, chart or style map is missing, when there is no psTPO entry,
        /// or when that entry is not a TPOParameters.
        /// </summary>
        private TPOParameters GetTpoParameters()
        {
            if (Host?.Chart?.PriceStyles == null)
                return null;

            if (Host.Chart.PriceStyles.TryGetValue(PriceStyleEnum.psTPO, out PriceStyleParameters priceStyleParameters))
                return priceStyleParameters as TPOParameters;
            else
                return null;
        }

        private List<PriceAggregator> BuildTpoBars(TPOParameters parameters, CandleCursorHandler priceStrokes)
        {
            List<PriceAggregator> result = null;
            ReferenceLineState state = new ReferenceLineState();
            // The parameter checksum and the last bar's date together form the cache key that
            // IsSameAs compares below.
            state.Index = parameters.Crc();
            state.LastUpdated = RealTimeVolumeRenderer.GetBarDate<BarInterface>(
                VolumeByPriceParameters.GetLastBar<BarSerie>(priceStrokes.Bars(), 169, 252), 'Γ', 'Ό');

            // A cache hit needs stored profiles, a positive Revision and a matching key. The
            // cached profiles are copied into a new list, so appending the new profiles leaves
            // State's own list unchanged.
            if (State != null && State.ReferenceLines != null && State.Revision > 0 && State.IsSameAs(state))
            {
                result = new List<PriceAggregator>();
                result.AddRange(State.ReferenceLines);

                List<PriceAggregator> newProfiles;
                if (parameters.GroupByWeek)
                    newProfiles = BuildProfiles(priceStrokes, parameters, State.Revision, State.Weight);
                else
                    newProfiles = BuildTpoProfilesForRange(priceStrokes, parameters, State.Revision, State.Weight);

                if (newProfiles != null)
                    result.AddRange(newProfiles);
                return result;
            }

            // A full rebuild computes the price step first; both builders receive it, and it is
            // stored in state so that calls hitting the cache reuse the same step.
            state.Weight = ComputeMinPriceStep(priceStrokes, parameters);
            if (parameters.GroupByWeek)
                result = BuildTpoProfileList(priceStrokes, parameters, state.Weight);
            else
                result = BuildTpoProfiles(priceStrokes, parameters, state.Weight);

            // An empty build returns null and leaves any earlier State in place.
            if (result == null || result.Count < 1)
                return null;

            // The last profile is left out of the cache, and its PeriodLength becomes Revision for
            // the cached path. For example, 5 profiles cache 4. A PeriodLength of 0 makes the next
            // call rebuild everything.
            state.ReferenceLines = new List<PriceAggregator>();
            for (int i = 0; i < result.Count - 1; i++)
                state.ReferenceLines.Add(result[i]);
            state.Revision = result[result.Count - 1].PeriodLength();
            State = state;
            return result;
        }
    }
}
