/*
 * Draws a chart panel's vertical value scale with Direct2D: a background, the axis line, tick
 * marks with value labels, and shorter half-step marks between them, plus a button when HasMoved
 * is set. Values become pixels through ValueToPixel, or ActiveSeries.ToPanelCoordinate when there
 * is an active series. The tick count comes from the panel's pixel span and the label text height,
 * and ComputeTickLayout supplies the first tick and the step. Two flags record whether a clip and
 * a bitmap render are open, so they are closed exactly once on every path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.Charting
{
    internal sealed partial class ChartCache : IDisposable
    {
        /// <summary>
        /// Returns NaN when there are no series, or when the value's pixel lies above ChartTop +
        /// Margin or below Bottom. For example, with ChartTop 10, Margin 5 and Bottom 400, pixel 12
        /// gives NaN and pixel 200 gives 200.
        /// </summary>
        private double ClampToRange(double value)
        {
            if (Series.Count <= 0)
            {
                return double.NaN;
            }
            var pixel = ValueToPixel(value);
            return pixel < ChartTop + Margin || pixel > Bottom ? double.NaN : pixel;
        }

        /// <summary>
        /// Invalid values get a fixed text instead of a number. Otherwise decimals above zero build
        /// a format string from "F" followed by that many zeros, and zero or fewer take the format
        /// from a lookup. Invariant culture keeps the output the same on every machine locale.
        /// </summary>
        internal static string FormatValue(double value, string format, int decimals)
        {
            if (NumberChecks.IsInvalid(value))
            {
                return RaffRegressionDrawing.DecodeString(decimals, decimals, 1142944484, 0);
            }
            return value.ToString(decimals > 0 ? "F" + new string('0', decimals) : IntrabarsVolumeParameters.GetText(1846968497, 1L, format, 2), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// With offscreen set, drawing goes into a bitmap whose origin is 0,0 and whose size comes
        /// from rect; otherwise it goes straight into rect. labelPositions maps each labelled tick
        /// value to its pixel.
        /// </summary>
        private void RenderPanel(D2DGraphics graphics, D2DRect rect, double minimum, double maximum, out Dictionary<double, float> labelPositions, bool offscreen = true)
        {
            // labelPositions is assigned before the try, so the out parameter is set on every
            // path, including early returns and exceptions.
            labelPositions = new Dictionary<double, float>();
            var clipPushed = false;
            var renderBegun = false;
            try
            {
                // With null graphics no flag is set, so the finally block does nothing and the
                // caller gets an empty dictionary.
                if (graphics == null)
                {
                    return;
                }
                var bounds = offscreen ? new D2DRect(0f, 0f, ChartState.MeasureRectScale(ref rect, 'Ñ', 135), ChartState.MeasureRectScale(ref rect, 'ͱ', 804)) : rect;
                var bitmapGraphics = graphics as D2DBitmapGraphics;
                // A render is begun only for bitmap graphics; on other graphics the calls below
                // draw without one.
                if (offscreen && bitmapGraphics != null)
                {
                    OnChangeChartSelectionArgs.BeginRender<D2DGraphics>(bitmapGraphics, '̷', 818);
                    renderBegun = true;
                }
                VolumeByPriceParameters.BarColoringEnumExtensions.PushClip<D2DGraphics>(graphics, bounds, 424, 404);
                clipPushed = true;
                Font font = ControlStyleHelper.GetControlFont<Control>(Chart, 'ˍ', 756);
                // Converts the font size from points to pixels at 96 DPI, so a 9 pt font gives a
                // text height of 12.
                var textHeight = (int)KagiSeriesRenderer.RoundPrice(OnChangeChartStyleEventArgs.GetFontSize<Font>(font, 'Ǿ', 466) * 96f / 72f, 'R', 69);
                Position = Chart.TopOffset;
                if (Position > 0L)
                {
                    Position = (int)KagiSeriesRenderer.RoundPrice(OnChangeChartStyleEventArgs.GetFontSize<Font>(font, '˜', 752) - 5f, 'ǐ', 455);
                }
                var maximumPixel = ValueToPixel(maximum);
                var minimumPixel = ValueToPixel(minimum);
                // Nothing is drawn when both ends of the range are infinite, because no ticks can
                // be placed; the finally block closes the clip and the bitmap render opened above.
                if (StringResources.IsNegativeInfiniteValue(maximum, 643, 'ʝ') && ITextEditorForm.IsInfiniteValue(minimum, 309, 260))
                {
                    return;
                }
                // The parity of ActiveCount sets the gradient direction: when even it runs top
                // colour to bottom colour, when odd it is reversed. When the two colours are the
                // same, the bounds get a solid fill.
                if (ActiveCount % 2 == 0)
                {
                    if (ReferenceLineState.AreColorsDifferent(Chart.BackGradientTop, Chart.BackGradientBottom, 198, '\u0082'))
                    {
                        var stops = new[] { new D2DGradientStop(0f, Chart.BackGradientTop), new D2DGradientStop(1f, Chart.BackGradientBottom) };
                        using (var brush = HeatmapPriceStyle.CreateGradientBrush<D2DDevice>(OnEndPanelResizeEventArgs.GetDevice<D2DControl>(Chart, 477, 'Ǟ'), new D2DPoint(0f, (float)ChartTop), new D2DPoint(0f, (float)Bottom), stops, D2DGradientExtendMode.Clamp, D2DGradientGamma.StandardRGB, 'n', '\t') as D2DLinearGradientBrush)
                        {
                            PriceRange.FillRectangle<D2DBrush, D2DGraphics>(graphics, bounds, brush, '˫', 670);
                        }
                    }
                    else
                    {
                        HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(graphics, bounds, Chart.BackGradientTop, 484, 445);
                    }
                }
                else if (ReferenceLineState.AreColorsDifferent(Chart.BackGradientTop, Chart.BackGradientBottom, 678, 'ˢ'))
                {
                    var stops = new[] { new D2DGradientStop(0f, Chart.BackGradientBottom), new D2DGradientStop(1f, Chart.BackGradientTop) };
                    using (var brush = HeatmapPriceStyle.CreateGradientBrush<D2DDevice>(OnEndPanelResizeEventArgs.GetDevice<D2DControl>(Chart, 314, 'Ĺ'), new D2DPoint(0f, (float)ChartTop), new D2DPoint(0f, (float)Bottom), stops, D2DGradientExtendMode.Clamp, D2DGradientGamma.StandardRGB, 'I', '.') as D2DLinearGradientBrush)
                    {
                        PriceRange.FillRectangle<D2DBrush, D2DGraphics>(graphics, bounds, brush, 'ǋ', 446);
                    }
                }
                else
                {
                    HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(graphics, bounds, Chart.BackGradientTop, 504, 417);
                }
                // The axis line sits one pixel inside the left edge. bounds.left then moves right,
                // so labels and ticks start past it.
                ITextEditorControl.DrawLine<D2DGraphics>(graphics, bounds.left + 1f, bounds.top, bounds.left + 1f, bounds.bottom, Chart.AxisColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ά', 'Ϗ');
                bounds.left++;
                // The label rectangle starts one pixel further right, and its width is forced to
                // the chart's ScaleWidth.
                var labelRect = new D2DRect(bounds.left, bounds.top, ChartState.MeasureRectScale(ref bounds, '\u000B', 93), ChartState.MeasureRectScale(ref bounds, 'Æ', 147));
                labelRect.left++;
                labelRect.right = labelRect.left + Chart.ScaleWidth;
                double previousTop = 0d;
                var decimals = Chart.Decimals;
                // If any series key matches, the decimals come from the selected symbol's minimum
                // amount instead of Chart.Decimals. That amount falls back to 1 when it is missing
                // or invalid.
                if (Series.Keys.Any(FilterCache.Instance.MatchesLegacyName))
                {
                    var minimumAmount = (CandleCursorHandler.FindSelected(Chart)?.ChartSelection()?.SymbolSelection?.MinimumAmount).GetValueOrDefault(1d);
                    if (!OnRequestAddIndicatorArgs.IsValidAmount(minimumAmount, 'ϋ', 'Ί'))
                    {
                        minimumAmount = 1d;
                    }
                    decimals = FibonacciTimeZoneTool.GetDecimalPlaces(minimumAmount, 908, 'Τ');
                }
                // Allows one label per three text heights of span, with a minimum of 3. For
                // example, minimumPixel 500, maximumPixel 140 and textHeight 12 give 360 / 36 = 10
                // ticks.
                var tickCount = (int)KagiSeriesRenderer.RoundPrice((minimumPixel - maximumPixel) / (textHeight * 3), 'ʁ', 662);
                if (tickCount < 3)
                {
                    tickCount = 3;
                }
                ComputeTickLayout(minimum, maximum, tickCount, out var firstTick, out var tickStep);
                // This offset is subtracted from each tick pixel, so the ticks land in panel
                // coordinates rather than chart coordinates.
                var offset = (float)(ChartTop + Margin + Position);
                var tickLeft = bounds.left;
                var tickRight = bounds.left + 6f;
                var halfTickRight = bounds.left + 3f;
                // A previousPixel of zero means there is no earlier tick, so halfStep stays zero
                // until the second tick.
                double previousPixel = 0d;
                double halfStep = 0d;
                for (var index = 0; index < tickCount; index++)
                {
                    var tickValue = firstTick + tickStep * index;
                    var tickPixel = ActiveSeries != null ? ActiveSeries.ToPanelCoordinate(tickValue) : ValueToPixel(tickValue);
                    tickPixel -= offset;
                    if (previousPixel > 0d)
                    {
                        // halfStep is half the gap to the previous tick. With the previous tick at
                        // 300 and this one at 260 it is 20, which puts the half mark at 280.
                        halfStep = (previousPixel - tickPixel) * 0.5;
                    }
                    previousPixel = tickPixel;
                    // Centres the label vertically on the tick pixel.
                    labelRect.top = (float)(tickPixel - textHeight * 0.5f) + bounds.top;
                    labelRect.bottom = labelRect.top + textHeight;
                    // A label is drawn only if the scale is linear or the label moved up more than
                    // 5 pixels from the previous one, and only if it fits fully inside the bounds.
                    // previousTop is updated even when the label is skipped.
                    if ((previousTop - labelRect.top > 5d || Chart.ScaleType == YAxisScaleType.LINEAR) && labelRect.top > bounds.top && labelRect.bottom < bounds.bottom)
                    {
                        D2DWinFormExtensions.DrawText(graphics, FormatValue(tickValue, decimals), Chart.AxisColor, font, labelRect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
                        if (Chart.CollectLabelPositions)
                        {
                            // Dictionary.Add throws on a repeated tick value. The catch below then
                            // reports it, and the remaining ticks are not drawn.
                            labelPositions.Add(tickValue, (float)tickPixel);
                        }
                        // The full tick is 6 pixels long and the half tick is 3, both starting at
                        // the axis.
                        ITextEditorControl.DrawLine<D2DGraphics>(graphics, tickLeft, (float)tickPixel, tickRight, (float)tickPixel, Chart.AxisColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ͥ', '̆');
                        if (halfStep > 0d)
                        {
                            var halfPixel = (float)(tickPixel + halfStep);
                            ITextEditorControl.DrawLine<D2DGraphics>(graphics, tickLeft, halfPixel, halfTickRight, halfPixel, Chart.AxisColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '̸', '͛');
                        }
                    }
                    previousTop = labelRect.top;
                }
                if (HasMoved)
                {
                    // The button sits 3 pixels inside the left and right edges and 3 above the
                    // bottom, and is 6 pixels taller than its measured text.
                    var textSize = Chart.MeasureText(graphics, Resources.Images.GetString(typeof(CandlesParameters), 6, 1336555914, 'd'), font);
                    var buttonRect = new D2DRect(bounds.left + 3f, bounds.bottom - textSize.height - 9f, bounds.Width - 6f, textSize.height + 6f);
                    // For offscreen drawing the stored button bounds are shifted back into rect's
                    // coordinates, because buttonRect is relative to the bitmap origin.
                    overlayParameters.ButtonBounds = offscreen ? new D2DRect(rect.left + 3f, rect.top + buttonRect.top, buttonRect.Width, buttonRect.Height) : buttonRect;
                    graphics.FillRectangle(buttonRect, Chart.AxisColor);
                    // The text uses the inverse of AxisColor, so it contrasts with the button
                    // fill.
                    D2DWinFormExtensions.DrawText(graphics, Resources.Images.GetString(typeof(PointAndFigureParameters.BoxSizeMode), 7, 1336555915, '+'), Chart.AxisColor.InverseBW(), Chart.Font, buttonRect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
                }
                // The clip and the bitmap render are closed here on the normal path; on an early
                // return or exception the finally block closes them.
                graphics.PopClip();
                // The flags are cleared right after closing the clip and render, so the finally
                // block does not close them a second time.
                clipPushed = false;
                if (offscreen && bitmapGraphics != null)
                {
                    bitmapGraphics.EndRender();
                    renderBegun = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to Chart.RaiseException instead of propagating, and are silently
                // dropped when Chart is null. labelPositions may then hold only part of the ticks.
                Chart?.RaiseException(ex);
            }
            finally
            {
                // Closes whatever is still open after an early return or exception, in the reverse
                // of the order it was opened.
                if (clipPushed)
                {
                    graphics.PopClip();
                }
                if (renderBegun)
                {
                    (graphics as D2DBitmapGraphics)?.EndRender();
                }
            }
        }
    }
}
