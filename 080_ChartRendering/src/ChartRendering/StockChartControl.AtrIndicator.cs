/*
 * Manages a chart panel's cached drawing resources and price-axis painting. Dispose2 tears down
 * the cached candles, lines, markers and drawings only once RemovePage has emptied Labels, and
 * then tells the chart its layout changed. ComputeBounds recomputes the price range, builds the
 * axis rectangle and draws levels and guide lines from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed partial class ChartBackgroundRenderer : IDisposable
    {
        /// <summary>
        /// Returns early while any label remains, so teardown only runs after RemovePage has
        /// removed the last one.
        /// </summary>
        public void Dispose2()
        {
            if (Labels.Count >= 1)
                return;

            foreach (var kvp in Candles)
                kvp.Value?.Dispose();
            foreach (var kvp in Lines)
                kvp.Value?.Dispose();
            foreach (var kvp in Markers)
                kvp.Value?.Dispose();
            foreach (var kvp in DrawingCache)
                kvp.Value?.Dispose();

            Candles.Clear();
            Lines.Clear();
            Markers.Clear();
            DrawingCache.Clear();
            MinValue = 0L;
            BaseLine = 0L;
            PriceStep = 0f;
            HasPendingDraw = false;

            // Runs after the collections and fields are reset, so the chart sees the cleared
            // state.
            Chart?.TriggerIndividualIndicatorLayoutChanged(Phase);
        }

        public int RemovePage(string key)
        {
            if (Labels.TryRemove(key, out var removed))
                removed?.Dispose();
            // The count tells the caller whether Dispose2 will now proceed, which it does only at
            // zero.
            return Labels.Count;
        }

        public D2DRect ComputeBounds(D2DGraphics d)
        {
            try
            {
                Chart.isPrinting = false;
                double accumulatedOffset;
                double baseOffset;

                UpdatePriceRange();
                accumulatedOffset = AccumulatedOffset;
                baseOffset = BaseOffset;
                D2DRect d2DRect = new D2DRect(0f, 0f, 0f, 0f);
                // For example, an axis right edge of 800 and width of 60 gives a left edge of 740.
                d2DRect.left = Chart.PriceAxisRight - Chart.PriceAxisWidth;
                d2DRect.right = Chart.PriceAxisRight;
                d2DRect.top = (float)(MinValue + (double)PriceStep);
                BaseLine = SeriesBuilder.RoundToTick(BaseLine, Chart.ChartBottom, 'ȼ', 523);
                d2DRect.bottom = (float)BaseLine;
                Bounds = d2DRect;
                Font font = Chart.Font;
                // Scales the font size by 96/72, so 12 becomes 16.
                int num2 = (int)OnPaintEventArgs.RoundValue(StateFlags.GetFontSize(font, 's', 83) * 96f / 72f, 521, 544);
                Padding = Chart.AxisPadding;
                if (Padding <= 0L)
                    Padding = (int)OnPaintEventArgs.RoundValue(StateFlags.GetFontSize(font, 'κ', 922) - 5f, 834, 875);
                // The level positions collected here are what DrawGuideLines draws against.
                DrawLevels(d, d2DRect, accumulatedOffset, baseOffset, out Dictionary<double, float> dictionary, false);
                DrawGuideLines(d, d2DRect, num2, dictionary);
                Chart.isPrinting = true;
                return d2DRect;
            }
            catch (Exception ex)
            {
                // On failure isPrinting stays false and an empty rectangle is returned.
                Chart?.Stocks(ex);
            }
            return new D2DRect(0f, 0f, 0f, 0f);
        }

        public void Draw(D2DGraphics d)
        {
            if ((d == null) || !NeedsRedraw)
                return;
            // Clearing the flag first means later calls skip painting until it is set again.
            NeedsRedraw = false;
            DrawPanelBackground(d);
        }

        public void DrawOverlay(D2DGraphics d, int index)
        {
            Hits?.Render(d);
        }
    }
}
