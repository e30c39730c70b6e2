/*
 * Paints one chart panel's background and then its chart objects with Direct2D. The panel
 * rectangle runs from MinValue, moved down by PriceStep when a separator is shown, to BaseLine,
 * and spans the chart width; it is stored in ViewBounds. The panel is filled with a two-stop
 * gradient or a solid colour, then clipped so nothing spills onto the price axis. Grid, lines,
 * candles, markers, drawings, areas and labels are then drawn in layers. Errors go to the chart's
 * handler, and once painting has started the chart's IsPainting flag is cleared on the way out.
 */
using System;

using unvell.D2DLib;

using StockChartDX;

namespace ChartRendering
{
    internal sealed partial class ChartBackgroundRenderer : IDisposable
    {
        private void DrawPanelBackground(D2DGraphics g)
        {
            // These early returns happen before the try block, so IsPainting is left as it was on
            // these paths.
            if (g == null)
                return;
            if (Chart == null)
                return;

            try
            {
                D2DRect panelRect = default;

                // Example: with MinValue 100 and PriceStep 20, the top is 120 when a separator is
                // shown and 100 otherwise.
                if (Chart.ShowSeparator)
                    panelRect.top = (float)(MinValue + PriceStep);
                else
                    panelRect.top = (float)MinValue;

                panelRect.bottom = (float)BaseLine;
                panelRect.left = 0f;
                panelRect.right = Chart.ChartWidth;

                // ViewBounds is set before any drawing because the grid rectangle below reads its
                // top, bottom and width.
                ViewBounds = panelRect;

                D2DGradientStop[] stops = null;

                // Even phases run the gradient from BackGradientTop to BackGradientBottom, and odd
                // phases reverse it. In both cases a gradient is built only when CompareColors
                // returns true.
                if (Phase % 2 == 0)
                {
                    if (SmoothedValueCache.CompareColors(Chart.BackGradientTop, Chart.BackGradientBottom, 510, 'Ʋ'))
                    {
                        stops = new D2DGradientStop[]
                        {
                            new D2DGradientStop(0f, Chart.BackGradientTop),
                            new D2DGradientStop(1f, Chart.BackGradientBottom)
                        };
                    }
                }
                else
                {
                    if (SmoothedValueCache.CompareColors(Chart.BackGradientTop, Chart.BackGradientBottom, 128, 'Ì'))
                    {
                        stops = new D2DGradientStop[]
                        {
                            new D2DGradientStop(0f, Chart.BackGradientBottom),
                            new D2DGradientStop(1f, Chart.BackGradientTop)
                        };
                    }
                }

                if (stops != null)
                {
                    // The gradient axis spans MinValue to BaseLine rather than panelRect.top, so
                    // with a separator the colours are positioned as if the panel started at
                    // MinValue. Clamp holds the end colours beyond the axis. The brush is disposed
                    // right after the single fill.
                    using (var brush = Chart.Device.CreateLinearGradientBrush(
                        new D2DPoint(0f, (float)MinValue),
                        new D2DPoint(0f, (float)BaseLine),
                        stops,
                        D2DGradientExtendMode.Clamp,
                        D2DGradientGamma.Gamma_2_2))
                    {
                        g.FillRectangle(panelRect, brush);
                    }
                }
                else
                {
                    // Without gradient stops, the panel is filled with the top colour alone.
                    g.FillRectangle(panelRect, Chart.BackGradientTop);
                }

                var bounds = ComputeBounds(g);

                D2DRect clipRect = default;
                clipRect.left = panelRect.left;
                clipRect.top = panelRect.top;
                // Example: with ChartWidth 800 and PriceAxisWidth 60, everything after this is
                // clipped to x from 0 to 740.
                clipRect.right = panelRect.right - Chart.PriceAxisWidth;
                clipRect.bottom = panelRect.bottom;

                g.PushClip(clipRect);

                // The finally block pops the clip even when a draw call throws, so every PushClip
                // is matched by a PopClip.
                try
                {
                    // When the computed width is not positive, only the background fill is shown.
                    if (bounds.Width > 0f)
                    {
                        if (Chart.ShowSeparator)
                        {
                            // The separator sits one pixel above the panel bottom so it stays
                            // inside the clip rectangle.
                            g.DrawLine(panelRect.left, panelRect.bottom - 1f, panelRect.right - Chart.PriceAxisWidth, panelRect.bottom - 1f,
                                Chart.HorizontalSeparatorColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                                D2DLineJoinStyle.Miter, null);
                        }

                        // A minimized panel keeps its background and separator but skips the grid
                        // and every chart object.
                        if (PanelStatus != ChartPanelStatus.Minimized)
                        {
                            D2DRect gridRect = default;
                            gridRect.top = ViewBounds.top;
                            gridRect.bottom = ViewBounds.bottom;
                            gridRect.left = 0f;
                            // Example: with ViewBounds width 800 and Bounds width 60, the grid is
                            // 739 wide.
                            gridRect.Width = ViewBounds.Width - Bounds.Width - 1f;

                            // The line count is worked out first and then passed to DrawGridLines,
                            // so the count and the drawn lines come from the same rectangle.
                            int gridLineCount = Chart.GetGridLineCount(g, gridRect);
                            Chart.DrawGridLines(g, gridRect, gridLineCount);
                            Chart.DrawGridLabels(g, gridRect);

                            // Back pass: lines, candles, markers and drawings whose ZOrder is
                            // zOrderBack are drawn in this order, over the grid and under
                            // everything that follows.
                            foreach (var item in Lines)
                            {
                                var line = item.Value;
                                if (line != null && line.ZOrder == ZOrder.zOrderBack)
                                    line.Draw(g);
                            }

                            // Candles are drawn only when the current price style allows objects,
                            // in both the back pass and the front pass.
                            if (PriceStyleEnumExtensions.CanDrawObjects(Chart.PriceStyle))
                            {
                                foreach (var item in Candles)
                                {
                                    var candle = item.Value;
                                    if (candle != null && candle.ZOrder == ZOrder.zOrderBack)
                                        candle.Draw(g);
                                }
                            }

                            foreach (var item in Markers)
                            {
                                var marker = item.Value;
                                if (marker != null && marker.ZOrder == ZOrder.zOrderBack)
                                    marker.Draw(g);
                            }

                            foreach (var item in DrawingCache)
                            {
                                var drawing = item.Value;
                                if (drawing != null && drawing.ZOrder == ZOrder.zOrderBack)
                                    drawing.Draw(g);
                            }

                            // Area entries ignore ZOrder and are always drawn between the back and
                            // front passes.
                            foreach (var item in StatesById)
                            {
                                var area = item.Value;
                                if (area != null)
                                    area.Draw(g);
                            }

                            // Labels are drawn after the areas with a false argument and ignore
                            // ZOrder.
                            foreach (var item in Labels)
                            {
                                var label = item.Value;
                                if (label != null)
                                    label.Draw(g, false);
                            }

                            // Front pass: it repeats the back pass order for zOrderFront items, so
                            // these end up above the areas and labels.
                            foreach (var item in Lines)
                            {
                                var line = item.Value;
                                if (line != null && line.ZOrder == ZOrder.zOrderFront)
                                    line.Draw(g);
                            }

                            if (PriceStyleEnumExtensions.CanDrawObjects(Chart.PriceStyle))
                            {
                                foreach (var item in Candles)
                                {
                                    var candle = item.Value;
                                    if (candle != null && candle.ZOrder == ZOrder.zOrderFront)
                                        candle.Draw(g);
                                }
                            }

                            foreach (var item in Markers)
                            {
                                var marker = item.Value;
                                if (marker != null && marker.ZOrder == ZOrder.zOrderFront)
                                    marker.Draw(g);
                            }

                            foreach (var item in DrawingCache)
                            {
                                var drawing = item.Value;
                                if (drawing != null && drawing.ZOrder == ZOrder.zOrderFront)
                                    drawing.Draw(g);
                            }
                        }
                    }
                }
                finally
                {
                    g.PopClip();
                }
            }
            catch (Exception ex)
            {
                // The exception is handed to the chart instead of being rethrown, so a failed
                // paint does not leave this method with an error.
                Chart?.HandleException(ex);
            }
            finally
            {
                // This runs on success and on failure, so the painting flag is cleared even after
                // an exception.
                if (Chart != null)
                    Chart.IsPainting = false;
            }
        }
    }
}
