/*
 * Runs one full render pass of the chart onto the given D2DGraphics. It sets antialiasing,
 * recalculates the active indicator when a pending flag is acquired, and derives the top and
 * bottom margins from measured text height. It then fills the background, renders each series,
 * then the legend and axes, then per-series price markers and line indicators. After that come the
 * selection highlight, the crosshair layers and the per-series renderer at the hovered index, with
 * the watermark last. Any exception is routed to HandleException.
 */
using System;
using System.Drawing;
using System.Collections.Concurrent;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using calneVo;
using beeUI;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using Point = System.Drawing.Point;
using Charting;

namespace StockChartDX
{
    /// <summary>
    /// 
    /// </summary>
    public partial class StockChartControl : D2DControl
    {

        #region Methods

        #region Drawing

        /// <summary>
        /// Proccess custom drawing
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        private void DrawChart(D2DGraphics graphics)
        {
            // Without a graphics target nothing is drawn and no chart state such as margins or
            // ChartWidth is updated.
            if (graphics == null)
                return;

            // An exception in any step skips the remaining steps of this frame and goes to
            // HandleException instead of escaping the paint call.
            try
            {
                EmbeddedAssemblyLoader.SetAntialias(graphics, chartState.Antialias, 541, 'ɦ');
                PriceRange.ApplyTextAntialias(graphics, D2DTextAntialiasMode.ClearType, 503, 439);

                // ActiveIndicator is recalculated only when TryAcquire succeeds on the pending
                // flag, and skipped silently if it is null.
                if (VolumeByPriceParameters.BarColoringEnumExtensions.TryAcquire(chartState.RecalculatePending, true, false, 'Ă', 'ň'))
                {
                    ActiveIndicator?.Recalculate();
                }

                // The sample text height plus 6 is resolved against 20 to give the top margin, and
                // the bottom margin reuses it so the plot is vertically symmetric.
                var timeScaleSize = MeasureText(graphics, "Gte", Font);
                topMargin = ITextEditorForm.ResolveMaximum(timeScaleSize.height + 6f, 20f, 10, '\u0018');
                bottomMargin = topMargin;

                //remaining height is for the chart
                ChartWidth = (int)OhlcSeriesPainter.RoundValue(ClientRectangle.Height - topMargin
                              - bottomMargin, 'ș', 590);

                //Chart background dimensions
                var backRect = new D2DRect(0, 0, plotWidth, ChartWidth);

                var backClr = BackGradientTop;
                VolumeByPriceParameters.BarColoringEnumExtensions.FillRect(graphics, backRect, backClr, '7', 108);

                DrawBackground(graphics);

                //--- Draw Drawings

                foreach (var series in seriesList)
                {
                    // Series showing the crosshair are forced dirty so RenderIfDirty repaints them
                    // every frame, while other series rely on their existing dirty state.
                    if (series.IsCrosshairVisible)
                    {
                        series.IsDirty = true;
                    }
                    series.RenderIfDirty(graphics);
                }

                Legend.DrawChart(graphics, this);
                AxisHelper.Draw(graphics);

                // This second pass runs after the legend and axes so markers and lines paint over
                // them; unlike the first loop it skips null series.
                foreach (var series in seriesList)
                {
                    if (series == null || !series.IsCrosshairVisible)
                        continue;

                    foreach (var pair in series.Indicators2)
                    {
                        var indicator = pair.Value;
                        if (indicator == null)
                            continue;

                        // AverageTrueRangeIndicator instances always get price markers, while
                        // other ChartIndicator types get them only when AlwaysShowLastTick is set.
                        if (indicator is AverageTrueRangeIndicator)
                        {
                            DrawPriceMarkers(graphics, indicator);
                        }
                        else if (indicator is ChartIndicator && AlwaysShowLastTick)
                        {
                            DrawPriceMarkers(graphics, indicator);
                        }
                    }

                    foreach (var pair in series.Indicators)
                    {
                        if (pair.Value != null)
                        {
                            DrawLineSeries(graphics, pair.Value);
                        }
                    }
                }

                // A SelectedIndex of -1 means nothing is selected, so the highlight needs both an
                // expanded renderer and a non-negative index.
                if (renderer.IsExpanded && chartState.SelectedIndex > -1)
                {
                    VolumeByPriceParameters.BarColoringEnumExtensions.FillRect(graphics, chartState.SelectionRect,
                        SeriesBuffer.MakeColor(64, 255, 0, 255, 902, 924), '϶', 941);
                }

                if (HasCrossHairs)
                {
                    GetCrossHairPoint(out double crossX, out double crossY, out int panelIndex);
                    // A near-zero coordinate on either axis skips the crosshair layers and only
                    // raises a title notification.
                    if (DateTimeConversions.IsNearZero(crossX) || DateTimeConversions.IsNearZero(crossY))
                    {
                        NotifyTitleChanged(AverageTrueRangeIndicator.DisplayItemState.LookupString(7, null, 371910312));
                    }
                    else
                    {
                        RenderLayers(graphics, crossX, crossY, panelIndex);
                    }
                }

                // The pointer's x value is rounded, clamped at zero and offset by
                // FirstVisibleIndex. For example, a rounded 3 with FirstVisibleIndex 100 gives
                // 103, and a rounded -2 gives 100.
                var index = (int)OhlcSeriesPainter.RoundValue(XValueFromPixel(FetchPointX()), 'Ş', 265);
                if (index < 0)
                {
                    index = 0;
                }
                index += FirstVisibleIndex;

                foreach (var series in seriesList)
                {
                    if (series != null && series.IsCrosshairVisible)
                    {
                        series.DrawRenderer(graphics, index);
                    }
                }

                // The watermark is drawn last, so it sits above every other element.
                DrawWatermark(graphics);
            }
            catch (Exception e)
            {
                HandleException(e);
            }
        }

        #endregion

        #endregion

    }
}
