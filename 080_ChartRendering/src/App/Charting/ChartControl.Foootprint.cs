/*
 * Draws a TPO-style profile: each period's price-level entries become filled, outlined rectangles
 * on a column grid across the given width, with an optional centred code letter in each. Entries
 * are walked period by period in key order. A per-key counter shifts a repeated key one column
 * right, or, with split letters, each period gets its own column. Vertical positions come from
 * ResolveCachedPrice with the supplied cache, and each drawn rectangle is written back to the
 * entry's Bounds.
 */
#pragma warning disable CS0612
#pragma warning disable CS0618

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.Charting
{
    internal sealed partial class TpoProfileBuilder : ChartLayer
    {
        #region // private methods //

        /// <summary>
        /// Returns the last fitted font size, or -1 on null input, zero columns or block mode.
        /// rowHeight ends as the last drawn entry's height, and usedWidth becomes width only if the
        /// loop completes.
        /// </summary>
        private float DrawTpoProfile(D2DGraphics graph, TPOParameters priceStyle, PriceAggregator chartPanel, int panelIndex, float left, float width, out float usedWidth,
                out float rowHeight, Dictionary<double, float> useDevDist)
        {
            float retVal = -1f;
            usedWidth = rowHeight = -1f;
            float font_size = -1f;
            if (graph == null ||
                priceStyle == null ||
                chartPanel == null
                ) return font_size;

            // Letters are drawn only when block mode is off and the panel index is below 3;
            // otherwise only rectangles appear.
            bool drawLetters = !priceStyle.DrawBlockInsteadOfLetters && panelIndex < 3;

            // One column per period group when letters are split, otherwise MaxLevelCount(). A
            // count of zero returns before the division below.
            int emv_count = priceStyle.SplitLetters ? chartPanel.BarsByPeriod.Count : chartPanel.MaxLevelCount();
            if (emv_count < 1) return font_size;
            float imbPanBarWidth = width / emv_count;
            int curEMVindex = 0;
            float columnLeft = left;
            D2DSize letterSize = D2DSize.NaN;
            Font font = null;
            try
            {
                // ReSharper disable once UseObjectOrCollectionInitializer
                ConcurrentDictionary<int, int> sameVertLettersToShift = new ConcurrentDictionary<int, int>();
                var orderedEMVcols = chartPanel.BarsByPeriod.OrderBy(x => x.Key);
                foreach (var emvCol in orderedEMVcols)
                {
                    if (emvCol.Value == null || emvCol.Value.Count < 1) continue;
                    var orderedEMVvalues = emvCol.Value.OrderBy(x => x.Key);
                    foreach (var emv in orderedEMVvalues)
                    {
                        if (emv.Value == null) continue;
                        // AddOrUpdate returns the updated count, so the first entry at a key gets
                        // index 0 and the second gets 1, moving later periods at the same level
                        // one column right.
                        var vertIndex = sameVertLettersToShift.AddOrUpdate(emv.Key, 1, (k, v) => v + 1) - 1;
                        if (priceStyle.SplitLetters) vertIndex = curEMVindex;
                        // Until a rectangle is drawn, letterSize is NaN and the pitch is
                        // width/count; afterwards the pitch is the previous rectangle's width.
                        // Example: 120 over 4 columns gives 30, but if letters measure 10 wide the
                        // rectangle shrinks to 20, so index 2 lands at left+40.
                        columnLeft = float.IsNaN(letterSize.width) ? left + imbPanBarWidth * vertIndex : left + letterSize.width * vertIndex;

                        float top1 = ResolveCachedPrice(emv.Value.High, useDevDist);
                        // Levels whose prices don't map to finite coordinates are skipped without
                        // drawing or setting Bounds.
                        if (float.IsNaN(top1) || float.IsInfinity(top1)) continue;
                        float bottom1 = ResolveCachedPrice(emv.Value.Low, useDevDist);
                        if (float.IsNaN(bottom1) || float.IsInfinity(bottom1)) continue;

                        rowHeight = Math.Abs(bottom1 - top1);

                        D2DRect imbPanRect = new D2DRect(columnLeft, top1, imbPanBarWidth, rowHeight);
                        if (drawLetters)
                            retVal = Chart.LetterFitter.GetFontSize(graph, Chart, new D2DSize(imbPanRect.width, imbPanRect.height), out letterSize);

                        // retVal stays -1 unless a letter size was fitted, so the clamp to twice
                        // the letter size applies only in letter mode.
                        if (retVal > 0f)
                        {
                            imbPanRect.width = Math.Min(imbPanRect.width, letterSize.width * 2f);
                            imbPanRect.height = Math.Min(imbPanRect.height, letterSize.height * 2f);
                        }

                        letterSize = new D2DSize(imbPanRect.width, imbPanRect.height);
                        emv.Value.Bounds = imbPanRect;
                        graph.FillRectangle(imbPanRect, emv.Value.Fill);
                        graph.DrawRectangle(imbPanRect, emv.Value.Highlight, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                        if (!(retVal > 0f && drawLetters)) continue;

                        // The font is rebuilt only when the fitted size changes, and the finally
                        // block disposes the last one even if drawing throws.
                        if (font == null)
                        {
                            font = new Font(Chart.Font.Name, retVal, Chart.Font.Style);
                        }
                        else if (Math.Abs(font.Size - retVal) > float.Epsilon)
                        {
                            font.Dispose();
                            font = new Font(Chart.Font.Name, retVal, Chart.Font.Style);
                        }

                        // Entries coded 'O' or '*' are drawn bold.
                        bool bold = emv.Value.Code == 'O' || emv.Value.Code == '*' || font.Bold;

                        graph.DrawText(
                            new string(emv.Value.Code, 1),
                            Chart.ChartForeColor,
                            font,
                            imbPanRect,
                            DWriteTextAlignment.Center,
                            DWriteParagraphAlignment.Center,
                            bold ? DWriteFontWeight.Bold : DWriteFontWeight.Regular,
                            font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                            DWriteFontStretch.Normal,
                            DWriteWordWrapping.NoWrap,
                            DWriteTextOptions.Clip);
                    }

                    // Only non-empty period groups advance the split-letter column index.
                    curEMVindex++;
                }

                usedWidth = width;
            }
            finally
            {
                if (font != null) font.Dispose();
            }

            return retVal;
        }

        #endregion
    }
}
