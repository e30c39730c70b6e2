/*
 * Part of a TPO profile renderer that draws price overlays and builds the list of profile entries
 * it draws. The drawing methods share one dictionary that maps prices to y pixels, and each draws
 * into a horizontal band given by a left x and a width. GetTpoParameters reads the TPO settings
 * from the chart's price styles, and BuildProfileLevels uses a cached context so repeated builds
 * with unchanged settings reuse earlier entries.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
    internal sealed partial class TpoProfileRenderer : ChartElement
    {
        private void DrawPointOfControl(D2DGraphics e, TPOParameters parameters, SeriesCache profile, float x, float w, Dictionary<Double, float> yPrices)
        {
            // The layout carries the graphics, price cache and band position, so layout.DrawLabel
            // can draw a labelled line at a price. Here the width w is stored in Top.
            LevelLayout layout = new LevelLayout();
            layout.Owner = this;
            layout.PriceCache = yPrices;
            layout.Graphics = e;
            layout.Top = w;
            layout.Offset = x;

            if (e == null) return;
            if (Chart == null) return;
            if (parameters == null) return;
            if (profile == null) return;
            if (Owner?.GetContext() == null) return;

            // The series is set only after the guards pass, so DrawLabel never sees the layout
            // before then.
            layout.Series = Owner as ChartPanelRenderer;
            SymbolSelection symbol = layout.Series?.Selection()?.SymbolSelection;
            if (symbol == null) return;

            Action<double, string, D2DColor> drawPriceLine = layout.DrawLabel;

            if (parameters.IsPOCLineVisible)
            {
                D2DColor color = D2DColor.FromGDIColor(parameters.POCColor);
                // The POC line is placed at profile.Ratio(), and the "POC Volume" line below it at
                // profile.Open().
                drawPriceLine(profile.Ratio(), "POC", color);
            }

            if (parameters.IsPOCVolumeLineVisible)
            {
                D2DColor color = D2DColor.FromGDIColor(parameters.POCVolumeLineColor);
                drawPriceLine(profile.Open(), "POC Volume", color);
            }
        }



        private void DrawLastPriceLine(D2DGraphics e, TPOParameters parameters, SeriesCache profile, float xMid, float w, float xMax, float d, Dictionary<Double, float> yPrices)
        {
            float y = LookupCachedValue(profile.Close(), yPrices);
            D2DColor color = D2DColor.FromGDIColor(parameters.ClosePriceColor);

            // This is a square marker of side d whose right edge sits at xMid + w, centred on the
            // close price's y.
            D2DRect point = new D2DRect(xMid + w - d, y - d * 0.5f, d, d);

            D2DPoint center = new D2DPoint((point.left + point.right) * 0.5f, (point.top + point.bottom) * 0.5f);

            // A vertical stroke and two diagonals at ±30° through the centre form a six-spoke
            // mark. With d = 8, the radius r is 4, dx = 4·cos30° ≈ 3.46, dy = 2, and each stroke
            // is d/8 = 1 px wide.
            e.DrawLine(center.x, point.top, center.x, point.bottom, color, 0.125f * d);

            float r = 0.5f * d;
            float alpha = (float)(Math.PI / 6.0);

            float dx = (float)(r * Math.Cos(alpha));
            float dy = (float)(r * Math.Sin(alpha));
            float x1 = center.x - dx;
            float y1 = center.y - dy;
            float x2 = center.x + dx;
            float y2 = center.y + dy;

            e.DrawLine(x1, y1, x2, y2, color, 0.125f * d);

            x1 = center.x + dx;
            y1 = center.y - dy;
            x2 = center.x - dx;
            y2 = center.y + dy;

            e.DrawLine(x1, y1, x2, y2, color, 0.125f * d);

            if (parameters.DrawLastPriceLine)
            {
                // The line starts at the left edge (0) when full width is set. Otherwise it starts
                // at the right bound of the latest entry, and falls back to 0 when there is no
                // entry or that bound fails the IsNotZero check.
                float start = 0f;

                if (parameters.LastPriceLineFullWidth)
                {
                    start = 0;
                }
                else
                {
                    if (profile.LatestEntry() != null)
                    {
                        start = profile.LatestEntry().Bounds().right;
                        if (!DateConversionExtensions.IsNotZero(start)) start = 0;
                    }
                }


                // The line stops 1 px before the marker's left edge.
                e.DrawLine(start, y, point.left - 1, y, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle);

            }
        }

        private void DrawReferenceLines(D2DGraphics e, TPOParameters parameters, ChartPanelRenderer panel, float x, float w, Dictionary<Double, float> yPrices)
        {
            if (e == null) return;
            if (Chart?.Font == null) return;
            if (parameters?.ReferenceLines == null) return;
            if (parameters.ReferenceLines.Count < 1) return;

            SymbolSelection symbol = panel?.Selection()?.SymbolSelection;
            if (symbol == null) return;

            if (!parameters.IsReferenceLineEnabled) return;

            D2DColor color = D2DColor.FromGDIColor(parameters.ReferenceLinesColor);

            // Each enabled reference spans the band at its price's y. Its label can combine text
            // and price as "Label - price", or show one of them, or show nothing, depending on the
            // two visibility flags.
            foreach (var reference in parameters.ReferenceLines)
            {
                if (reference == null) continue;
                if (!reference.IsEnabled) continue;
                float yRef = LookupCachedValue(reference.Price, yPrices);
                e.DrawLine(x, yRef, x + w, yRef, color);

                string txt = string.Empty;

                if (parameters.IsReferenceLineTextLabelsVisible && parameters.IsReferenceLinePriceLabelsVisible)
                {
                    txt = reference.Label + " - " + Rounding.FormatPrice(panel.Selection().SymbolSelection, reference.Price);
                }
                else if (parameters.IsReferenceLineTextLabelsVisible)
                {
                    txt = reference.Label;
                }
                else if (parameters.IsReferenceLinePriceLabelsVisible)
                {
                    txt = Rounding.FormatPrice(panel.Selection().SymbolSelection, reference.Price);
                }

                // If the label is empty or whitespace, no text is drawn, but the line itself has
                // already been drawn.
                if (string.IsNullOrWhiteSpace(txt)) continue;


                D2DSize textSize = Chart.MeasureString(e, txt, Chart.Font);

                // The label sits 4 px inside the band's right edge and 4 px above the line. For
                // example, with text 60×12, x + w = 500 and yRef = 200, the rect spans 436–496
                // horizontally and 184–196 vertically.
                D2DRect textRect = new D2DRect(x + w - textSize.width - 4, yRef - textSize.height - 4,
                    textSize.width, textSize.height);

                e.DrawText(txt, color, Chart.Font, textRect,
                    DWriteTextAlignment.Center,
                    DWriteParagraphAlignment.Center,
                    Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal,
                    DWriteWordWrapping.NoWrap,
                    DWriteTextOptions.Clip);

            }
        }

        private TPOParameters GetTpoParameters()
        {
            Dictionary<PriceStyleEnum, PriceStyleParameters> styles = Owner?.Chart?.PriceStyles;
            if (styles == null) return null;

            // This returns null if the chart has no price styles, no psTPO entry, or an entry that
            // is not TPOParameters.
            if (!(styles.TryGetValue(PriceStyleEnum.psTPO, out var priceStyleParameter)))
            {
                return null;
            }

            return priceStyleParameter as TPOParameters;
        }

        private List<SeriesCache> BuildProfileLevels(TPOParameters parameters, ChartPanelRenderer panel)
        {
            List<SeriesCache> ret = null;

            // The context keys the cache on a checksum of the parameters and on series info taken
            // from the first bar of the primary series.
            ProfileSeriesContext context = new ProfileSeriesContext();
            context.SetChecksum(parameters.Crc());
            context.SetSeriesInfo(ThreeLineBreakParameters.GetSeriesInfo(ChartRenderer.GetFirstBar(panel.PrimarySeries())));

            if (cachedSettings != null
                && cachedSettings.Items() != null
                && cachedSettings.Level() > 0
                && cachedSettings.MatchesState(context))
            {
                ret = new List<SeriesCache>();
                ret.AddRange(cachedSettings.Items());

                // On a cache hit, the stored entries are reused and only the entries from the
                // cached level onward are built, using the cached scale.
                List<SeriesCache> next = parameters.GroupByWeek
                    ? BuildGroups(panel, parameters, cachedSettings.Level(), cachedSettings.Scale())
                    : BuildTpoRanges(panel, parameters, cachedSettings.Level(), cachedSettings.Scale());

                if (next != null)
                {
                    ret.AddRange(next);
                }

                return ret;
            }

            // This is the full-build path: the scale is computed fresh and every entry is built.
            context.SetScale(ComputeMinPriceStep(panel, parameters));

            ret = parameters.GroupByWeek
                ? BuildTpoLevels(panel, parameters, context.Scale())
                : BuildTpoProfiles(panel, parameters, context.Scale());

            if (ret == null) return null;
            if (ret.Count < 1) return null;

            context.SetItems(new List<SeriesCache>());
            // Every entry except the last goes into the cache. The last entry's Period becomes the
            // Level, so the next cache hit rebuilds from there. With a single result, the cached
            // list is empty.
            for (int i = 0; i < ret.Count - 1; i++)
            {
                context.Items().Add(ret[i]);
            }

            context.SetLevel(ret[ret.Count - 1].Period());
            cachedSettings = context;

            return ret;
        }
    }
}
