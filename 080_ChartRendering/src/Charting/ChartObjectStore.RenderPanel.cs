/*
 * Draws one chart panel with Direct2D and stores its area in ViewBounds. First it works out the
 * panel rectangle and fills the background. Next it draws the price axis and pushes a clip. Inside
 * the clip it draws the separator line, the titles and the layered objects from back to front. Any
 * exception goes to Chart.ExceptionThrowFunc, and Chart.LockDrawing is set to false once the try
 * block has been entered.
 */
using System;
using System.Linq;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
    internal sealed partial class ChartObjectStore : IDisposable
    {
        private void RenderPanel(D2DGraphics g)
        {
            // This return happens before the try block, so on this path LockDrawing is left as it
            // was.
            if (g == null || Chart == null) return;

            try
            {
                D2DRect panelRect = new D2DRect();

                // With separators shown, the top moves down by Offset. For example, LowerBound 100
                // and Offset 4 give a top of 104.
                if (Chart.PanelSeparatorsVisible)
                    panelRect.top = (float) (LowerBound + Offset);
                else
                    panelRect.top = (float) LowerBound;

                panelRect.bottom = (float) Height;

                panelRect.left = 0;
                panelRect.right = Chart.ChartAreaWidth;

                // ViewBounds is set before any drawing because the title rectangle below takes its
                // top, bottom and width from it.
                ViewBounds = panelRect;

                #region Background

                // Even and odd ActiveIndex values get opposite gradient directions. The odd branch
                // swaps the two stop colours.
                if (ActiveIndex % 2 == 0)
                {
                    if (Chart.BackGradientTop.ColorsAreVisibleDifferent(Chart.BackGradientBottom))
                    {
                        D2DGradientStop[] stops = new D2DGradientStop[]
                        {
                            new D2DGradientStop(0, Chart.BackGradientTop),
                            new D2DGradientStop(1, Chart.BackGradientBottom)
                        };

                        // The gradient runs from LowerBound to Height, not from panelRect.top.
                        // When separators are shown, the gradient therefore starts Offset pixels
                        // above the filled area.
                        var brush = Chart.Device.CreateLinearGradientBrush(
                            new D2DPoint(0, (float) LowerBound), new D2DPoint(0, (float) Height), stops);

                        try
                        {
                            g.FillRectangle(panelRect, brush);
                        }
                        finally
                        {
                            // The brush is released in finally, so it is freed even if
                            // FillRectangle throws. It is disposed only when it is a
                            // D2DLinearGradientBrush.
                            if (brush is D2DLinearGradientBrush)
                                brush.Dispose();
                        }
                    }
                    else
                    {
                        // When the two colours are not visibly different, the panel gets a solid
                        // fill with the top colour.
                        g.FillRectangle(panelRect, Chart.BackGradientTop);
                    }
                }
                else
                {
                    if (Chart.BackGradientTop.ColorsAreVisibleDifferent(Chart.BackGradientBottom))
                    {
                        D2DGradientStop[] stops = new D2DGradientStop[]
                        {
                            new D2DGradientStop(0, Chart.BackGradientBottom),
                            new D2DGradientStop(1, Chart.BackGradientTop)
                        };

                        var brush = Chart.Device.CreateLinearGradientBrush(
                            new D2DPoint(0, (float) LowerBound), new D2DPoint(0, (float) Height), stops);

                        try
                        {
                            g.FillRectangle(panelRect, brush);
                        }
                        finally
                        {
                            if (brush is D2DLinearGradientBrush)
                                brush.Dispose();
                        }
                    }
                    else
                    {
                        g.FillRectangle(panelRect, Chart.BackGradientTop);
                    }
                }

                #endregion

                // This is true if any key passes IsIndicatorKey or any value passes
                // IsDerivedEntryItem. It decides whether the titles, indicators and areas are
                // drawn.
                bool hasIndicators = Indicators2.Keys.Any(DelegateCache.Instance.IsIndicatorKey)
                                     || Indicators2.Values.Any(DelegateCache.Instance.IsDerivedEntryItem);

                // The axis is drawn before the clip is pushed, so the legend margin does not trim
                // it. The area it returns gates all of the content below.
                D2DRect valueArea = DrawPriceAxis(g);

                D2DRect p2 = default(D2DRect);

                p2.left = panelRect.left;
                p2.top = panelRect.top;
                // The clip leaves out the legend margin on the right. For example, a width of 800
                // and a margin of 60 give a clip right edge of 740.
                p2.right = panelRect.right - Chart.LegendRightMargin;
                p2.bottom = panelRect.bottom;
                // Every PushClip has a PopClip in the finally block, so the clip stack stays
                // balanced even when drawing throws.
                g.PushClip(p2);

                try
                {
                    // A value area with zero width or height skips everything inside the clip,
                    // including the separator.
                    if (valueArea.Width > 0 && valueArea.Height > 0)
                    {
                        if (Chart.PanelSeparatorsVisible)
                        {
                            // The line is drawn at bottom - 1, so the 1-pixel stroke lies inside
                            // the panel rectangle.
                            g.DrawLine(panelRect.left, panelRect.bottom - 1,
                                panelRect.right - Chart.LegendRightMargin, panelRect.bottom - 1,
                                Chart.HorizontalSeparatorColor, 1f, D2DDashStyle.Solid,
                                D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                                D2DLineJoinStyle.Miter, null);
                        }

                        // A minimized panel gets at most the separator line.
                        if (PanelStatus != ChartPanelStatus.Minimized)
                        {
                            if (hasIndicators)
                            {
                                D2DRect titleRect = default(D2DRect);

                                titleRect.top = ViewBounds.top;
                                titleRect.bottom = ViewBounds.bottom;
                                titleRect.left = 0;
                                // The width is ViewBounds.Width - Bounds.Width - 1. For example,
                                // 800 - 70 - 1 gives 729.
                                titleRect.Width = ViewBounds.Width - Bounds.Width - 1;

                                // DrawMainTitle returns a value that DrawIndicators consumes, so
                                // the main title must be drawn first.
                                int btOnLeft = Chart.DrawMainTitle(g, titleRect);
                                Chart.DrawIndicators(g, titleRect, btOnLeft);
                                Chart.DrawAreas(g, titleRect);
                            }

                            #region DrawObjects

                            // The back pass draws Annotations, Lines, Annotations2 and Indicators
                            // whose level is zOrderBack. Anything drawn later paints over these.
                            foreach (var pair in Annotations)
                                if (pair.Value != null && pair.Value.ZOrderLevel == ZOrder.zOrderBack)
                                    pair.Value.Draw(g);

                            // Lines are drawn only when CanDrawObjects allows it, and this is
                            // checked again for the front pass.
                            if (PriceStyleEnumExtensions.CanDrawObjects(Chart.PanelsSettingsManager))
                            {
                                foreach (var pair in Lines)
                                    if (pair.Value != null && pair.Value.Layer == ZOrder.zOrderBack)
                                        pair.Value.Render(g);
                            }

                            foreach (var pair in Annotations2)
                                if (pair.Value != null && pair.Value.DrawOrder == ZOrder.zOrderBack)
                                    pair.Value.Draw(g);

                            foreach (var pair in Indicators)
                                if (pair.Value != null && pair.Value.ZOrderLevel == ZOrder.zOrderBack)
                                    pair.Value.Draw(g);

                            // Subscriptions and Indicators2 are drawn between the two passes
                            // whatever their z-order. Indicators2 is drawn with false as its
                            // second argument.
                            foreach (var pair in Subscriptions)
                                if (pair.Value != null)
                                    pair.Value.DrawArea(g);

                            foreach (var pair in Indicators2)
                                if (pair.Value != null)
                                    pair.Value.Draw(g, false);

                            // The front pass repeats the back-pass order, but only for items at
                            // zOrderFront, so these sit on top of everything else.
                            foreach (var pair in Annotations)
                                if (pair.Value != null && pair.Value.ZOrderLevel == ZOrder.zOrderFront)
                                    pair.Value.Draw(g);

                            if (PriceStyleEnumExtensions.CanDrawObjects(Chart.PanelsSettingsManager))
                            {
                                foreach (var pair in Lines)
                                    if (pair.Value != null && pair.Value.Layer == ZOrder.zOrderFront)
                                        pair.Value.Render(g);
                            }

                            foreach (var pair in Annotations2)
                                if (pair.Value != null && pair.Value.DrawOrder == ZOrder.zOrderFront)
                                    pair.Value.Draw(g);

                            foreach (var pair in Indicators)
                                if (pair.Value != null && pair.Value.ZOrderLevel == ZOrder.zOrderFront)
                                    pair.Value.Draw(g);

                            #endregion
                        }
                    }
                }
                finally
                {
                    // This pop runs even when one of the draws throws, which restores the clip
                    // before the outer catch runs.
                    g.PopClip();
                }
            }
            catch (Exception ex)
            {
                // The exception is passed to the chart's handler instead of being rethrown. The
                // null-conditional call skips it if Chart is null at this point.
                Chart?.ExceptionThrowFunc(ex);
            }
            finally
            {
                // This runs after success and after a caught exception, so drawing is unlocked on
                // both paths.
                if (Chart != null)
                    Chart.LockDrawing = false;
            }
        }
    }
}
