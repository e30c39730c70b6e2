/*
 * Draws the TPO overlays for a chart page and assembles the TPO blocks they are drawn from. Each
 * draw method takes the same graphics context, TPO settings, left edge, width and price-to-y
 * dictionary, and maps prices to y through GetOrCacheValue. GetTpoParameters supplies the settings
 * from the chart's price style table. BuildTpoBlocks keeps a snapshot in Layout.Source so a later
 * call with an equivalent state rebuilds only the blocks after the cached ones.
 */
namespace Charting
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using unvell.D2DLib;
    using unvell.D2DLib.WinForm;
    using System.Collections.Generic;
    using DataFeed;
    using System.Linq;
    using StockChartDX;
    using StockChartDX.PriceStyles.Settings;

    internal sealed partial class ChartTooltipProvider : SeriesIndicator
    {
        #region Методы

        #region Приватные методы

        /// <summary>
        /// Marks the POC and volume levels of one block. Each level gets a 4-pixel band across the
        /// area from f with width g, plus a short label to its right. Nothing is drawn unless the
        /// host, chart and settings exist and the owner is an AverageTrueRangeIndicator with a
        /// symbol selection.
        /// </summary>
        private void DrawPocLines(D2DGraphics a, TPOParameters c, PageCache2 e, float f, float g, Dictionary<Double, Single> m)
        {
            if ((a == null) ||
                (Chart == null) ||
                (c == null) ||
                (e == null) ||
                (Owner?.GetHost() == null))
            {
                return;
            }
            var op = Owner as AverageTrueRangeIndicator;

            if (op?.GetSecondaryColor()?.SymbolSelection == null)
            {
                return;
            }

            // The band spans y-2 to y+2. The label box starts 4 pixels right of f and is 16 pixels
            // tall from y-9, so its vertical centre sits one pixel below the band centre.
            void Action(Double price, String text, D2DColor color)
            {
                var sell_price = GetOrCacheValue(price, m);
                a.FillRectangle(f, sell_price - 2, g, 4, color);
                a.DrawText(text, color, this.Chart.Font, new D2DRect(f + 4, sell_price - 9, g, 16), DWriteTextAlignment.Leading,
                    DWriteParagraphAlignment.Center, (this.Chart.Font.Bold) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    (this.Chart.Font.Italic) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal);
            }

            if (c.IsPOCLineVisible)
            {
                // The "poc" mark uses the block's Volume and the "vol" mark uses its Score. Each
                // can be toggled on its own, so both, one or neither may be drawn.
                Action(e.Volume, "poc", D2DColor.FromGDIColor(c.POCColor));
            }
            if (c.IsPOCVolumeLineVisible)
            {
                Action(e.Score, "vol", D2DColor.FromGDIColor(c.POCVolumeLineColor));
            }
        }

        /// <summary>
        /// Draws an asterisk marker at the block's Open price on the right edge of the area. If
        /// enabled, it also draws a horizontal line leading up to the marker.
        /// </summary>
        private void DrawLastPriceLine(D2DGraphics a, TPOParameters c, PageCache2 e, float f, float g, Single m, Single o, Dictionary<Double, Single> p)
        {
            var sell_price = GetOrCacheValue(e.Open, p);

            var color = D2DColor.FromGDIColor(c.ClosePriceColor);
            // A square of side o, flush with the right edge f+g and vertically centred on the
            // price.
            var after_Center_symbol = new D2DRect(f + g - o, sell_price - o * 0.5f, o, o);
            // One eighth of the marker size serves as the stroke width, and four strokes give the
            // spoke half-length.
            Single cross_size = o * 0.125f;
            var center_symbol = new D2DPoint((after_Center_symbol.left + after_Center_symbol.right) * 0.5f,
                (after_Center_symbol.top + after_Center_symbol.bottom) * 0.5f);
            a.DrawLine(center_symbol.x, after_Center_symbol.top, center_symbol.x, after_Center_symbol.bottom, color, cross_size,
                D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            // The two diagonals run at ±30 degrees with half-length 4*cross_size = o/2, so all six
            // spokes match the vertical bar. For example, o=16 gives a stroke of 2, dx≈6.93 and
            // dy=4, and each spoke is 8 long.
            var delta_center_cross = 2f * cross_size;
            var center_dx = 0.8660254f * (delta_center_cross + 2f * cross_size);
            var center_dy = 0.5f * (delta_center_cross + 2f * cross_size);

            a.DrawLine(center_symbol.x - center_dx, center_symbol.y - center_dy, center_symbol.x + center_dx, center_symbol.y + center_dy, color, cross_size,
                D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            a.DrawLine(center_symbol.x + center_dx, center_symbol.y - center_dy, center_symbol.x - center_dx, center_symbol.y + center_dy, color, cross_size,
                D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

            if (c.DrawLastPriceLine)
            {
                // By default the line starts at the left edge. When it is not full width, it
                // starts at the right bound of the newest page instead. It falls back to 0 when
                // IsSignificantSingle rejects that bound.
                Single min_x = 0;
                if (c.LastPriceLineFullWidth == false)
                {
                    if (e.FindNewestPage() != null)
                    {
                        min_x = e.FindNewestPage().Bounds().right;
                        if (!DateTimeConversions.IsSignificantSingle(min_x))
                        {
                            min_x = 0;
                        }
                    }
                }
                // The line stops one pixel short of the marker square so it does not draw over it.
                a.DrawLine(min_x, center_symbol.y, after_Center_symbol.left - 1, center_symbol.y, D2DColor.FromGDIColor(c.LastPriceLineColor), c.LastPriceLineWidth, c.LastPriceLineStyle, 
                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
        }

        /// <summary>
        /// Draws each enabled reference line as a 1-pixel horizontal line across the area, in one
        /// shared colour. An optional label is drawn above the line's right end. The method returns
        /// early on missing font, settings, indicator or symbol selection, an empty list, or the
        /// feature switched off.
        /// </summary>
        private void DrawReferenceLines(D2DGraphics a, TPOParameters c, AverageTrueRangeIndicator e, Single f, Single g, Dictionary<Double, Single> m)
        {
            if (((a == null) ||
                 (Chart?.Font == null) ||
                 (c == null) ||
                 (c.ReferenceLines == null) ||
                 (c.ReferenceLines.Count< 1) ||
                 (e == null) ||
                 (e.GetSecondaryColor()?.SymbolSelection  == null)
                ))
            {
                return;
            }
            if (!c.IsReferenceLineEnabled)
            {
                return;
            }
            
            var line_brush = D2DColor.FromGDIColor(c.ReferenceLinesColor);

            foreach (var obj in c.ReferenceLines)
            {
                switch (obj)
                {
                    // List entries that are not TPOOptionsReferenceLine, or are disabled, match no
                    // case and are skipped.
                    case TPOOptionsReferenceLine reference_line when reference_line.IsEnabled:
                        {
                            var y = GetOrCacheValue(reference_line.Price, m);
                            a.DrawLine(f, y, f + g, y, line_brush, 1, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat,
                                D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

                            // The two switches yield four outcomes: "label (price)", label only,
                            // price only, or empty text.
                            String text = String.Empty;
                            if (c.IsReferenceLineTextLabelsVisible)
                            {
                                switch (c.IsReferenceLinePriceLabelsVisible)
                                {
                                    case true:
                                        text =  $"{reference_line.Label } ({PriceHelpers.FormatPrice(e.GetSecondaryColor().SymbolSelection, (reference_line as TPOOptionsReferenceLine).Price, 833, 775)})";
                                        break;
                                    default:
                                        text = reference_line.Label;
                                        break;
                                }
                            }
                            else
                            {
                                switch (c.IsReferenceLinePriceLabelsVisible)
                                {
                                    case true:
                                        text = PriceHelpers.FormatPrice(e.GetSecondaryColor().SymbolSelection, reference_line.Price, 419, 485);
                                        break;
                                }
                            }
                            // An empty text, such as when both label switches are off or the label
                            // itself is empty, skips measuring and drawing. The line itself is
                            // already drawn.
                            if (String.IsNullOrEmpty(text))
                            {
                                continue;
                            }
                            
                            var size = Chart.MeasureText(a, text, this.Chart.Font);

                            // The text box ends 4 pixels left of the right edge and its bottom
                            // sits 4 pixels above the line. Clip and NoWrap keep text that is too
                            // long inside the box.
                            var r = new D2DRect(f + g - size.width - 4, y - size.height - 4, size.width, size.height);
                            a.DrawText(text, line_brush, Chart.Font, r, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
                                (Chart.Font.Bold) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                                (Chart.Font.Italic) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                                DWriteFontStretch.Normal,
                                DWriteWordWrapping.NoWrap,
                                DWriteTextOptions.Clip);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Returns null when there is no owner chart or style table, when the table has no psTPO
        /// entry, or when that entry is not a TPOParameters.
        /// </summary>
        private TPOParameters GetTpoParameters()
        {
            switch (Owner?.Chart?.priceStyleParameters)
            {
                case null:
                    {
                        return default;
                    }
                default:
                    {
                        if (!Owner.Chart.priceStyleParameters.TryGetValue(PriceStyleEnum.psTPO, out PriceStyleParameters a))
                        {
                            return default;
                        }
                        return a as TPOParameters;
                    }
            }
        }

        /// <summary>
        /// Returns the TPO blocks, either extending a cached list or building the whole list. The
        /// cache key holds the settings' Crc value and a bar date. A null return means nothing
        /// could be built.
        /// </summary>
        private List<PageCache2> BuildTpoBlocks(TPOParameters a, AverageTrueRangeIndicator c)
        {
            ChartPageState state = new ChartPageState();
            state.Index = a.Crc();
            state.Timestamp = ColoredAreaDataExtensions.GetBarDate(LineOnCloseParameters.GetFirstBar(c.GetLineWidth(), 339, 317), '\u02A4', '\u02AC');

            var cached = Layout.Source;
            // Reuse needs cached items, a positive Priority and IsEquivalentTo accepting the new
            // state. A Priority of 0 therefore always forces a full rebuild.
            if ((cached != null) &&
                (cached.Items != null) &&
                (cached.Priority > 0) &&
                cached.IsEquivalentTo(state))
            {
                // Cached blocks come first and fresh blocks are appended. The cached Priority and
                // Ratio are passed to the incremental builders, so new blocks share the price step
                // of the old ones. Layout.Source is not updated on this path.
                var blocks = new List<PageCache2>();
                blocks.AddRange(cached.Items);

                List<PageCache2> added;
                switch (a.GroupByWeek)
                {
                    case true:
                        added = BuildAreas(c, a, cached.Priority, cached.Ratio);
                        break;
                    default:
                        added = BuildTpoPeriodsFrom(c, a, cached.Priority, cached.Ratio);
                        break;
                }

                if (added != null)
                {
                    blocks.AddRange(added);
                }
                return blocks;
            }

            // On a full rebuild, the price step is computed anew and stored in the state before
            // the blocks are built.
            state.Ratio = ComputeMinPriceStep(c, a);

            List<PageCache2> result;
            switch (a.GroupByWeek)
            {
                case true:
                    result = BuildTpoPeriods(c, a, state.Ratio);
                    break;
                default:
                    result = BuildTpoProfiles(c, a, state.Ratio);
                    break;
            }

            // On an empty result, null is returned and Layout.Source keeps its previous value.
            if ((result == null) || (result.Count < 1))
            {
                return default;
            }

            state.Items = new List<PageCache2>();
            // Every block except the last goes into the cache. With 5 blocks, 4 are cached and the
            // last one is rebuilt by the incremental path. A single block leaves an empty cached
            // list.
            for (int i = 0; i < result.Count - 1; i++)
            {
                state.Items.Add(result[i]);
            }
            // The last block's PageIndex becomes the point that the incremental builders are given
            // on the next reuse.
            state.Priority = result[result.Count - 1].PageIndex;
            Layout.Source = state;
            return result;
        }

        #endregion

        #endregion
    }
}
