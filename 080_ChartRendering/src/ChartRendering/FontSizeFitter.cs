/*
 * Picks the largest font size from a fixed candidate list whose measured sample text fits strictly
 * inside a given box. Each candidate is measured once through the chart control's text-bound
 * method and cached in a sorted map, which later calls reuse. A change of the control's font only
 * takes effect after ClearEntries empties the map.
 */
using System.Collections.Generic;
using System.Drawing;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
    sealed class FontSizeFitter
    {
        /// <summary>
        /// The sorted map walks these in ascending order, which the fit loop's early stop relies
        /// on.
        /// </summary>
        private static readonly float[] _fontSizes =
        {
            5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 14f, 16f, 18f, 20f, 22f, 24f, 26f, 28f, 32f, 36f, 42f, 48f, 60f, 72f
        };
        
        private SortedDictionary<float, D2DSize> _fontSizeMap;

        public FontSizeFitter()
        {
            _fontSizeMap = new SortedDictionary<float, D2DSize>();
        }

        public void ClearEntries()
        {
            _fontSizeMap.Clear();
        }

        /// <summary>
        /// Returns -1 with a NaN size when any input is missing, NaN or empty, or when no measured
        /// size fits.
        /// </summary>
        public float FitFontSize(
            D2DGraphics graphics, StockChartControl canvas, D2DSize boundingBox, out D2DSize requiredSizeForBestFont)
        {
            requiredSizeForBestFont = D2DSize.NaN;

            if (graphics == null)
            {
                return -1f;
            }
            
            if (canvas == null)
            {
                return -1f;
            }

            if (boundingBox.IsNaN)
            {
                return -1f;
            }

            if (boundingBox.IsEmpty)
            {
                return -1f;
            }
            
            float bestFitFontSize = -1;

            float boundingBoxWidth = boundingBox.width + 0;

            // The cache is filled only when empty, so its sizes come from the font and graphics of
            // the call that filled it.
            if (_fontSizeMap.Count < 1)
            {
                foreach (var fontSize in _fontSizes)
                {
                    D2DSize size;
                    
                    using (var tryFont = new Font(canvas.Font.FontFamily, fontSize, canvas.Font.Unit))
                    {
                        // The same sample text is measured at every size, so the results compare
                        // on equal terms.
                        size = canvas.GetPseudoTextBound(graphics, "  1.2+2", tryFont);
                    }

                    _fontSizeMap[fontSize] = size;
                }
            }

            foreach (var entry in _fontSizeMap)
            {
                var fontSize = entry.Key;
                var size = entry.Value;

                if (size.IsNaN)
                {
                    continue;
                }

                if (size.IsEmpty)
                {
                    continue;
                }

                // The first entry that is too wide or too tall ends the search, and a size equal
                // to the box does not fit.
                if (!(size.width < boundingBoxWidth))
                {
                    break;
                }

                if (!(size.height < boundingBox.height))
                {
                    break;
                }

                // For a 100x20 box with 10 measuring 75x15, 11 measuring 82x16 and 12 measuring
                // 90x21, the result is 11 with 82x16.
                bestFitFontSize = fontSize;
                requiredSizeForBestFont = size;
            }

            return bestFitFontSize;
        }
    }
}
