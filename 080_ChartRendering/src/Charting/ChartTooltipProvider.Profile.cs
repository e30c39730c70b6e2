using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace Charting
{
    internal sealed partial class ChartTooltipProvider : SeriesIndicator
    {
        /// <summary>
        /// Draws the blocks of a profile into columns that start at <paramref name="left"/> and share
        /// <paramref name="width"/>, draws the period letters where they fit, and returns the last font size
        /// used for the letters.
        /// </summary>
        /// <param name="g">The Direct2D graphics context used for drawing operations.</param>
        /// <param name="parameters">The TPO parameters controlling block and letter rendering.</param>
        /// <param name="data">The profile data whose periods hold the blocks keyed by price level.</param>
        /// <param name="lines">The number of profiles shown; letters are drawn only when it is below 3.</param>
        /// <param name="left">The X coordinate of the first column.</param>
        /// <param name="width">The width available for all columns.</param>
        /// <param name="usedWidth">Receives the width used by the profile, or -1 on failure.</param>
        /// <param name="blockHeight">Receives the height of the last block drawn, or -1 if none was drawn.</param>
        /// <param name="priceCache">Cache of Y coordinates keyed by price.</param>
        /// <returns>The font size of the letters, or -1f if no letters were sized or the input is invalid.</returns>
        private float DrawProfile(D2DGraphics g, TPOParameters parameters, PageCache2 data, int lines, float left, float width,
            out float usedWidth, out float blockHeight, Dictionary<double, float> priceCache)
        {
            Font font = null;
            blockHeight = -1f;
            usedWidth = -1f;

            float fontSize = -1f;
            bool drawLetters = !parameters.DrawBlockInsteadOfLetters && lines < 3;

            try
            {
                if (g == null ||
                    parameters == null ||
                    data == null)
                    return -1f;

                // Split mode needs one column per period; packed mode needs as many columns as the
                // most blocks any period holds.
                int columnCount = parameters.SplitLetters ? data.pages.Count : data.GetMaxPageSize();

                if (columnCount < 1)
                    return -1f;

                // Example: a width of 120 across 4 columns gives 30 per column.
                float columnWidth = width / columnCount;
                int columnIndex = 0;
                float currentLeft = left;
                D2DSize symbolSize = D2DSize.NaN;

                var letterCounts = new ConcurrentDictionary<int, int>();

                foreach (var pair in data.pages.OrderBy(s => s.Key))
                {
                    if (pair.Value == null || pair.Value.Count < 1)
                        continue;

                    foreach (var innerPair in pair.Value.OrderBy(s => s.Key))
                    {
                        if (innerPair.Value == null)
                            continue;

                        // Counts the blocks already placed at this price level; the count minus
                        // one is the packed column, so the first period at a price takes column 0,
                        // the second column 1.
                        int column = letterCounts.AddOrUpdate(innerPair.Key, 1, (key, count) => count + 1);
                        column--;

                        // Split mode ignores the per-price count and gives each period its own
                        // column, so a gap stays where a period has no block at a price.
                        if (parameters.SplitLetters)
                            column = columnIndex;

                        // Until a letter has been measured, columns step by the shared column
                        // width; after that they step by the width of the last block drawn.
                        if (DomHeatmapIndicator.IsInvalidSize(ref symbolSize, 651, 'ˎ'))
                            currentLeft = left + columnWidth * column;
                        else
                            currentLeft = left + symbolSize.width * column;

                        float top = GetOrCacheValue(innerPair.Value.Minimum(), priceCache);

                        // A price that maps to an infinite Y coordinate skips only this block.
                        if (StockChartDX.Resources.Cursors.IsInfiniteValue(top, 658, 645))
                            continue;

                        // An invalid top coordinate stops this period's remaining blocks, but
                        // later periods are still drawn.
                        if (ChartUtilities.IsInvalidValue(top, '}', 76))
                            break;

                        float bottom = GetOrCacheValue(innerPair.Value.Maximum(), priceCache);

                        if (StockChartDX.Resources.Cursors.IsInfiniteValue(bottom, 694, 673) ||
                            ChartUtilities.IsInvalidValue(bottom, '1', 0))
                            continue;

                        // The height is taken as a magnitude, so the block has a positive height
                        // whichever price maps higher on screen.
                        float height = ChartStateRecord.ComputeMagnitude(bottom - top, '@', '\n');
                        // This keeps the height of the last block reached, including blocks drawn
                        // without a letter.
                        blockHeight = height;

                        D2DRect area = new D2DRect(currentLeft, top, columnWidth, height);

                        if (drawLetters)
                        {
                            // The font is sized to fit the block, and the letter's measured size
                            // is received for the resize below.
                            fontSize = Chart.Crosshair.FitFontSize(g, Chart, AreaSeriesRenderer3.GetRectSize(ref area, 395, 412), out symbolSize);

                            if (fontSize > 0f)
                            {
                                // The block width and height are adjusted against twice the
                                // letter's measured size.
                                StockChartDX.IntrabarsVolumeParameters.GroupingTimeFrameEnumExtensions.SetRectWidth(
                                    ref area, MathHelpers2.AdjustLength(StockChartDX.HeikinAshiParameters.MeasureRectFactor(ref area, 381, 'Ŗ'), symbolSize.width * 2f, '¨', 229),
                                    238, '\u008E');
                                StockChartDX.OnItemMouseEventArgs.SetRectHeight(
                                    ref area, MathHelpers2.AdjustLength(PlotBox.ScaleHeight(ref area, 585, 626), symbolSize.height * 2f, 'ʛ', 726), '\u0322', '\u0315');
                            }
                        }

                        // The size of this block becomes the column step for the next one, so a
                        // block narrowed for its letter packs its neighbours more tightly.
                        symbolSize = AreaSeriesRenderer3.GetRectSize(ref area, 16, 7);
                        // The bounds are stored with the block after any resize, so they match the
                        // rectangle that is drawn.
                        innerPair.Value.Bounds(area);

                        StockChartDX.VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(g, area, innerPair.Value.FillColor(), 'ß', 132);
                        StockChartDX.AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, area, innerPair.Value.StrokeColor(), 1f,
                            D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 708, 651);

                        // Letters are drawn only after a positive fit, so a block too small for
                        // any font still gets its fill and outline but no text.
                        if (!(fontSize > 0f & drawLetters))
                            continue;

                        // One font is reused across blocks and replaced only when the fitted size
                        // changes, which avoids creating a font for every letter.
                        if (font == null)
                        {
                            font = new Font(ChartIndicator2.GetFontFamily<Font>(AlertLine.GetControlFont<Control>(Chart, 619, 'ɥ'), 769, 878), fontSize,
                                StockChartDX.Resources.Images.GetFontStyle<Font>(AlertLine.GetControlFont<Control>(Chart, 816, '\u033E'), 74, 10));
                        }
                        else if (ChartStateRecord.ComputeMagnitude(SeriesIndicator.GetFontSize<Font>(font, 3, 19) - fontSize, '\u035F', '\u0315') > float.Epsilon)
                        {
                            StockChartDX.RenkoParameters.DisposeObject<Font>(font, '\u0375', 827);
                            font = new Font(ChartIndicator2.GetFontFamily<Font>(AlertLine.GetControlFont<Control>(Chart, 362, 'Ť'), 838, 809), fontSize,
                                StockChartDX.Resources.Images.GetFontStyle<Font>(AlertLine.GetControlFont<Control>(Chart, 348, 'Œ'), 311, 375));
                        }

                        // The letters 'O' and '*' are drawn bold even when the chart font is
                        // regular.
                        bool bold = innerPair.Value.Marker() == 'O' ||
                                    innerPair.Value.Marker() == '*' ||
                                    font.Bold;

                        D2DWinFormExtensions.DrawText(g, new string(innerPair.Value.Marker(), 1), Chart.ChartForeColor, font, area,
                            DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
                            bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                            font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                            DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
                    }

                    // The column advances once per period that holds blocks, even if all of its
                    // blocks were skipped.
                    columnIndex++;
                }

                // The full width is reported only after every period has been handled. An
                // exception leaves usedWidth at -1.
                usedWidth = width;
            }
            finally
            {
                // The font is disposed even when drawing throws.
                if (font != null)
                    font.Dispose();
            }

            // Only the size from the last fit is returned; it is -1 when no letters were sized.
            return fontSize;
        }
    }
}
