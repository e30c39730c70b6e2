/*
 * Finds the largest font size, from a fixed ascending list, at which the chart's footprint tag
 * string fits strictly inside a given width and height. Each size is measured once, on the first
 * call, and kept in a sorted cache that later calls reuse. After ClearCache, the next FitFontSize
 * call measures every size again.
 */
namespace App.Charting
{
    using StockChartDX;

    internal sealed class FontSizeCalculator
        {
            /// <summary>
            /// Keyed by font size; SortedDictionary enumerates keys in ascending order, which the
            /// early break below relies on.
            /// </summary>
            private readonly System.Collections.Generic.SortedDictionary<float, unvell.D2DLib.D2DSize> elementStringSizeCache =
                new System.Collections.Generic.SortedDictionary<float, unvell.D2DLib.D2DSize>();

            private static readonly float[] TestingFontFamilySizes = new[]
            {
                    5.0f, 6.0f, 7.0f, 8.0f, 9.0f, 10.0f, 11.0f, 12.0f, 14.0f, 16.0f, 18.0f, 20.0f, 22.0f, 24.0f, 26.0f, 28.0f,
                    32.0f, 36.0f, 42.0f, 48.0f, 60.0f, 72.0f
            };

            public float FitFontSize(
                unvell.D2DLib.D2DGraphics parentPanelGraphics,
                StockChartControl chart,
                unvell.D2DLib.D2DSize availableMaxSize,
                out unvell.D2DLib.D2DSize stringSizeMaximum)
            {
                stringSizeMaximum = unvell.D2DLib.D2DSize.NaN;

                if (parentPanelGraphics == null || chart == null)
                {
                    // -1 means no fit, and stringSizeMaximum stays NaN.
                    return -1;
                }

                if (this.elementStringSizeCache.Count < 1)
                {
                    foreach (float testingSize in TestingFontFamilySizes)
                    {
                        using (System.Drawing.Font testingFont = new System.Drawing.Font(chart.Font.FontFamily, testingSize, chart.Font.Style))
                        {
                            unvell.D2DLib.D2DSize testingSizeSize = chart.MeasureElementStringSize(
                                parentPanelGraphics,
                                FootprintDrawManager.FootprintStringTag,
                                testingFont);

                            this.elementStringSizeCache[testingSize] = testingSizeSize;
                        }
                    }
                }

                // Stays -1 if even the smallest size, 5, does not fit.
                float maxFontSize = -1;

                float availableWidth = availableMaxSize.width;

                foreach (var kvp in this.elementStringSizeCache)
                {
                    unvell.D2DLib.D2DSize nextSize = kvp.Value;

                    // Both comparisons are strict: if 12 measures exactly 40 wide and
                    // availableWidth is 40, 12 is rejected and the result is 11.
                    if (nextSize.width < availableWidth && nextSize.height < availableMaxSize.height)
                    {
                        maxFontSize = kvp.Key;
                        stringSizeMaximum = nextSize;
                        continue;
                    }

                    // Stops at the first size that does not fit, treating every larger size as too
                    // big as well.
                    break;
                }

                return maxFontSize;
            }

            public void ClearCache()
            {
                this.elementStringSizeCache.Clear();
            }
        }
}
