/*
 * Finds the largest size in a fixed table at which one sample text fits inside a given area. The
 * first call after construction or ClearCache measures the text at every table size using the
 * chart's font family and style. It caches the results keyed by size, so a change of chart font
 * takes effect only after ClearCache.
 */
using System.Collections.Generic;
using System.Drawing;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
    internal sealed class FontSizeFitter
    {
        private readonly SortedDictionary<float, D2DSize> measuredSizes = new SortedDictionary<float, D2DSize>();
        private static readonly float[] FontSizes;

        public void ClearCache()
        {
            measuredSizes.Clear();
        }

        [System.Security.SecuritySafeCritical]
        public float FitFontSize(D2DGraphics graphics, StockChartControl chart, D2DSize availableSize, out D2DSize fittedSize)
        {
            // Any -1 result leaves fittedSize as NaN.
            fittedSize = D2DSize.NaN;
            if (graphics == null)
            {
                return -1f;
            }

            if (chart == null)
            {
                return -1f;
            }

            if (DomHeatmapIndicator.IsInvalidSize(ref availableSize, 489, 'Ƭ'))
            {
                return -1f;
            }

            // The cache is filled only when it is empty.
            if (measuredSizes.Count < 1)
            {
                foreach (var fontSize in FontSizes)
                {
                    using (var font = new Font(chart.Font.FontFamily, fontSize, chart.Font.Style))
                    {
                        var measured = chart.MeasureText(graphics, TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(ChartIndicator.LabelCreator), 5, 1772198790), font);
                        measuredSizes[fontSize] = measured;
                    }
                }
            }

            var bestFontSize = -1f;
            var maxWidth = availableSize.width;
            // Keys ascend, so the first size that is too wide or too tall ends the search. For
            // example, with width 50 and widths 30, 40 and 55 at sizes 5, 6 and 7, the result is
            // 6.
            foreach (var entry in measuredSizes)
            {
                var size = entry.Value;
                if (DomHeatmapIndicator.IsInvalidSize(ref size, 266, 'ŏ'))
                {
                    // An invalid measurement is skipped rather than ending the search.
                    continue;
                }

                if (!(entry.Value.width < maxWidth))
                {
                    break;
                }

                if (!(entry.Value.height < availableSize.height))
                {
                    break;
                }

                bestFontSize = entry.Key;
                fittedSize = entry.Value;
            }

            return bestFontSize;
        }

        public FontSizeFitter()
        {
        }

        static FontSizeFitter()
        {
            // Sizes ascend, which matches the sorted cache order.
            FontSizes = new float[] {5f , 6f, 7f, 8f, 9f, 10f, 11f, 12f, 14f, 16f, 18f, 20f, 22f, 24f, 26f, 28f, 32f, 36f, 42f, 48f, 60f, 72f};
        }
    }
}
