/*
 * Picks the largest font size from a fixed ascending list whose measured sample text fits strictly
 * inside the given bounds. The first call measures every size with the chart control's font and
 * caches the results. Later calls reuse that cache until Reset clears it. The method returns -1
 * with a NaN size when the inputs are null or the bounds fail the checks.
 */
using StockChartDX;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed class TextMeasurer
    {
        /// <summary>
        /// SortedDictionary iterates keys in ascending order, which the early exit in MeasureFont
        /// relies on.
        /// </summary>
        private readonly SortedDictionary<float, D2DSize> fontSizeCache = new SortedDictionary<float, D2DSize>();

        private static readonly float[] FontSizes;

        public void Reset()
        {
            // Clearing the cache forces the next MeasureFont call to measure every size again.
            fontSizeCache.Clear();
        }

        public float MeasureFont(D2DGraphics graphics, StockChartDX.StockChartControl chart, D2DSize bounds, out D2DSize size)
        {
            size = D2DSize.NaN;
            if (graphics == null || chart == null)
            {
                return -1f;
            }
            if (LineOnCloseRenderer.IsSizeNaN(ref bounds, 153, 160) || OnPanelsIndexesChangedArgs.Ⴗ(ref bounds, 'ʆ', 'ʓ'))
            {
                return -1f;
            }
            // The cache is filled lazily, only when it is empty.
            if (fontSizeCache.Count < 1)
            {
                foreach (float fontSize in FontSizes)
                {
                    Font font = new Font(
                        OnFlatOpenPositionArgs.Ⴈ<Font>(RectangleDrawing.GetControlFont<Control>(chart, 893, 894), 'ĥ', 364),
                        fontSize,
                        OnPanelAddedRemovedEventArgs.Ⴈ<Font>(RectangleDrawing.GetControlFont<Control>(chart, 145, 146), 'ư', 477));
                    try
                    {
                        fontSizeCache[fontSize] = chart.ႷႤႨ(graphics, AreaSeriesRenderer.DecodeText(null, typeof(SymbolTable.DrawingKind), 6, 1562233421), font);
                    }
                    finally
                    {
                        // The font is disposed in finally, so a failed measurement still frees it.
                        font?.Dispose();
                    }
                }
            }

            float result = -1f;
            float maxWidth = bounds.width;
            foreach (KeyValuePair<float, D2DSize> entry in fontSizeCache)
            {
                D2DSize measured = entry.Value;
                // Entries that fail these checks are skipped rather than ending the search.
                if (LineOnCloseRenderer.IsSizeNaN(ref measured, 236, 213) || OnPanelsIndexesChangedArgs.Ⴗ(ref measured, 'ǣ', 'Ƕ'))
                {
                    continue;
                }
                if (!(entry.Value.width < maxWidth) || !(entry.Value.height < bounds.height))
                {
                    // Because sizes ascend, the first size that does not fit ends the loop. For
                    // example, if sizes 5 to 12 fit a width of 50 and size 14 is too wide, the
                    // method returns 12.
                    break;
                }
                result = entry.Key;
                size = entry.Value;
            }
            return result;
        }

        static TextMeasurer()
        {
            // The sizes must stay in ascending order for MeasureFont's early exit to return the
            // largest size that fits.
            FontSizes = new float[22]
            {
            5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 14f, 16f,
            18f, 20f, 22f, 24f, 26f, 28f, 32f, 36f, 42f, 48f,
            60f, 72f
            };
        }
    }
}
