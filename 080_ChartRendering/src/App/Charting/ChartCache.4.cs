/*
 * Manages one chart panel's cached drawing objects and renders its price-axis strip, background,
 * overlay and crosshair with Direct2D. The panel's vertical extent lives in shared state: ChartTop
 * plus Margin is the top edge and Bottom is the lower edge, and both the axis and the crosshair
 * use them. RenderPlotArea clamps Bottom, stores the axis rectangle in ClipRect and sets
 * Chart.PriceAxisReady. Teardown has a required order: RemoveSeries takes series out one at a
 * time, and ClearCaches does nothing until the last one is gone.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;
using System.Linq;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using System.Drawing;
using StockChartDX;
using System.Globalization;

namespace App.Charting
{
    /// <summary>
    /// Series Dictionary Control.
    /// </summary>
    internal sealed partial class ChartCache : IDisposable
    {
        #region Methods

        public void ClearCaches()
        {
            // Teardown only happens once no series remain, so a panel that still holds series
            // keeps its overlays, areas, drawings and annotations.
            if (Series.Count >= 1)
            {
                return;
            }

            foreach (var item in Overlays)
            {
                // Null entries are skipped but still removed by the Clear calls below.
                if (item.Value == null) continue;
                item.Value.Dispose();
            }

            foreach (var item in Areas)
            {
                if (item.Value == null) continue;
                item.Value.Dispose();
            }

            foreach (var item in Drawings)
            {
                if (item.Value == null) continue;
                item.Value.Dispose();
            }

            foreach (var item in AnnotationObjects)
            {
                if (item.Value == null) continue;
                item.Value.Dispose();
            }

            Overlays.Clear();
            Areas.Clear();
            Drawings.Clear();
            AnnotationObjects.Clear();

            // Resetting the extent and the lock returns the panel to an empty layout before the
            // chart is told to release it.
            ChartTop = 0;
            Bottom = 0;
            Margin = 0f;
            IsLocked = false;

            var s = Chart;
            s?.ReleasePanel(ActiveCount);
        }

        /// <summary>
        /// Remove Series.
        /// </summary>
        /// <param name="seriesItem">Series item.</param>
        public int RemoveSeries(string seriesItem)
        {
            ChartDrawingObject series;
            // The remaining count is returned whether or not the key existed, so a missing key is
            // not reported as an error.
            if (!Series.TryRemove(seriesItem, out series)) return Series.Count;
            series?.Dispose();

            return Series.Count;
        }

        /// <summary>
        /// Renders the price axis area.
        /// </summary>
        /// <param name="graph">Graphics object.</param>
        public D2DRect RenderPlotArea(D2DGraphics graph)
        {
            try
            {
                // The flag stays false while the axis is drawn, and also stays false if an
                // exception skips the line that sets it back to true.
                Chart.PriceAxisReady = false;

                UpdateLogScale();
                double priceMin = MinValue;
                double priceMax = MaxValue;

                var rect = new D2DRect(0, 0, 0, 0);
                rect.left = Chart.ChartWidth - Chart.YAxisWidth;
                rect.right = Chart.ChartWidth;
                rect.top = (float)(ChartTop + Margin);

                // Bottom is clamped to the chart's plot bottom, so the strip never extends past
                // the plotting area; this also changes the Bottom the crosshair uses later.
                Bottom = Bottom < Chart.PlotBottom ? Bottom : Chart.PlotBottom;
                rect.bottom = (float)Bottom;
                ClipRect = rect;

                var font = Chart.Font;
                // Converts the font's point size to pixels at 96 DPI, for example 9pt gives
                // round(9 * 96 / 72) = 12.
                var height = (int)Math.Round(font.SizeInPoints * 96f / 72f);
                Position = Chart.LabelPosition;
                // A positive label position is replaced by the rounded font size minus five, for
                // example 4 for a 9pt font; zero or negative values are kept as they are.
                if (Position > 0)
                {
                    Position = (int)Math.Round(font.SizeInPoints - 5f);
                }

                RenderPanel(graph, rect, priceMin, priceMax, out Dictionary<double, float> priceStep, false);
                DrawLevelLines(graph, rect, height, priceStep);

                Chart.PriceAxisReady = true;

                return rect;
            }
            catch (Exception ex)
            {
                Chart?.RaiseException(ex);
            }

            return new D2DRect(0, 0, 0, 0);
        }

        /// <summary>
        /// Updates the background color with axis.
        /// </summary>
        /// <param name="graph">Graphics object.</param>
        public void RenderLayers(D2DGraphics graph)
        {
            if (graph == null) return;
            // The flag is cleared before drawing, so the background is repainted only once per
            // request to redraw.
            if (NeedsRedraw)
            {
                NeedsRedraw = false;
                DrawPanelBackground(graph);
            }

        }

        public void RenderOverlay(D2DGraphics graph, int rect)
        {
            HitTester?.Draw(graph);
        }

        /// <summary>
        /// Draw Cross Hair.
        /// </summary>
        /// <param name="graphics">Graphics object.</param>
        /// <param name="sngX">X value.</param>
        /// <param name="sngY">Y value.</param>
        /// <param name="panelIndex"> </param>
        public float DrawCrossHair(D2DGraphics graphics, double sngX, double sngY, int panelIndex)
        {
            // NaN tells the caller that no crosshair was drawn.
            if (graphics == null || Chart == null || Chart.IsCrossHairSuppressed() || Chart.CrossHairLocked ||
                !StockChartControl.HasCrossHairs)
                return float.NaN;

            var point = new D2DPoint((float)Chart.ValueToPixelX(sngX), (float)ClampToRange(sngY));
            // The vertical line is drawn only for a valid x that lies left of the price axis.
            if (!NumberChecks.IsNaN(point.x) && point.x < Chart.ChartWidth - Chart.YAxisWidth)
            {
                graphics.DrawLine(point.x, (float)(ChartTop + Margin), point.x, (float)Bottom, Chart.CrossHairLineColor, Chart.CrossHairLineWeight, NumberChecks.ToDashStyle(Chart.CrossHairLineStyle));
            }

            // The horizontal line and the label need y to be strictly inside the panel's top and
            // bottom, otherwise only x is returned.
            if (NumberChecks.IsNaN(point.y) || !(point.y > ChartTop + Margin) || !(point.y < Bottom))
                return point.x;

            float left = 0f;
            float right = Chart.ChartWidth - Chart.YAxisWidth;
            graphics.DrawLine(left, point.y, right, point.y, Chart.CrossHairLineColor, Chart.CrossHairLineWeight, NumberChecks.ToDashStyle(Chart.CrossHairLineStyle));

            // Only the panel whose index matches ActiveCount gets a price label.
            if (ActiveCount != panelIndex) return point.x;
            string value = null;
            var valueToString = Chart.GetValueAtY(point.y);
            var decimals = Chart.DecimalPlaces;

            // The loop stops at the first series that settles the label: a candle handler with a
            // symbol formats the price itself, and a series whose key matches either text sets the
            // decimal places from the selected symbol's minimum amount.
            foreach (var item in Series)
            {
                var price = item.Value as CandleCursorHandler;
                if (price != null && price.ChartSelection()?.SymbolSelection != null)
                {
                    value = price.ChartSelection().SymbolSelection.FormatPrice(valueToString);
                    break;
                }

                var key = item.Key;
                if (!key.Contains(SeriesStatistics.ReadString(null, 1993655720, 0)) &&
                    key != RealTimeVolumeRenderer.LookupText('ê', 1309737265, null, 7))
                    continue;

                var selected = CandleCursorHandler.FindSelected(Chart);
                var minimumAmount = selected?.ChartSelection()?.SymbolSelection?.MinimumAmount ?? 1d;
                // A missing, zero or negative minimum amount falls back to 1.
                if (!(minimumAmount > 0))
                    minimumAmount = 1d;
                decimals = FibonacciTimeZoneTool.GetDecimalPlaces(minimumAmount, 661, 'ʽ');
                break;
            }

            if (string.IsNullOrEmpty(value))
            {
                // Without a value formatted by a symbol, the number is formatted invariantly, with
                // as many zeros appended to the read prefix as there are decimal places.
                var format = decimals > 0
                    ? string.Concat(IntrabarsVolumeParameters.ReadText(1846968498, 0L, null, 5), new string('0', decimals))
                    : IntrabarsVolumeParameters.ReadText(1846968496, 9L, null, 3);
                value = valueToString.ToString(format, CultureInfo.InvariantCulture);
            }

            {
                var textSize = Chart.MeasureText(graphics, value, Chart.Font);

                // The label box sits inside the axis strip, 2 pixels in from its left edge, and is
                // vertically centred on the crosshair's y.
                var cxRect = new D2DRect(Chart.ChartWidth - Chart.YAxisWidth + 2, point.y - textSize.height * .5f, Chart.YAxisWidth - 3, textSize.height + 4);
                graphics.FillRectangle(cxRect, Chart.CrossHairTextBackgroundColor);

                // An outline is drawn only when it would be visible, meaning it is not transparent
                // and differs from the fill.
                if (Chart.CrossHairTextOutlineColor != D2DColor.Transparent &&
                    Chart.CrossHairTextOutlineColor != Chart.CrossHairTextBackgroundColor)
                {
                    graphics.DrawRectangle(cxRect, Chart.CrossHairTextOutlineColor, Chart.CrossHairLineWeight);
                }

                graphics.DrawText(value, Chart.CrossHairTextColor,
                    Chart.Font, cxRect, DWriteTextAlignment.Center,
                    DWriteParagraphAlignment.Center, Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Regular,
                    Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
            }

            return (float)point.x;
        }

        #endregion Methods
    }
}
