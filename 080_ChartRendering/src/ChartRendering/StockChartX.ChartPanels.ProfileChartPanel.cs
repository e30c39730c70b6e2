/*
 * Draws a vertical price strip for a chart panel with Direct2D: a background fill, a border line,
 * tick marks with formatted price labels and, optionally, a notice box. DrawLevels turns the start
 * and end prices into pixels through PriceToPixel. It picks a tick count from that pixel span and
 * the font height, then asks ComputeTickSpacing for the first tick and the step. ClampValue maps
 * one price to a Y coordinate and rejects any coordinate outside the band from MinValue plus
 * PriceStep to BaseLine. Label prices and their Y positions go back to the caller through
 * labelPositions, and the notice rectangle is kept in cachedBounds.
 */
using StockChartDX;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
    internal sealed partial class ChartBackgroundRenderer : IDisposable
    {
        /// <summary>Получение координаты Y по цене в пределах области</summary>
        private double ClampValue(double price)
        {
            // NaN stands for "no coordinate" and is returned when there are no labels or when the
            // pixel falls outside the band.
            double c = double.NaN;
            if (Labels.Count > 0)
            {
                c = PriceToPixel(price);
                // The band is MinValue + PriceStep through BaseLine, inclusive; with MinValue 10,
                // PriceStep 5 and BaseLine 300, a pixel of 12 becomes NaN while 15 and 300 are
                // kept.
                if (c < MinValue + PriceStep || c > BaseLine)
                {
                    c = double.NaN;
                }
            }
            return c;
        }

        /// <summary>Форматирование</summary>
        internal static string FormatValue(double value, string text, int decimals)
        {
            // Undefined values get a fixed text from LevelBucket instead of a formatted number.
            if (DoubleUtil.IsUndefined(value))
            {
                return LevelBucket.Decode(16901330, 2L, null, 8);
            }
            // One fixed format is used when decimals is zero or negative; otherwise a base format
            // is followed by one '0' per decimal, so decimals 3 appends "000".
            IConvertible format = (decimals <= 0)
                ? TpoProfile.ResolveString(775986170, typeof(ResourceStrings), 8, null)
                : CandlesVolumeParameters.Concat<string, string>(TpoProfile.ResolveString(775986169, typeof(DrawingStage), 7, null), new string('0', decimals), 237, 243);
            // Invariant culture keeps the decimal separator the same whatever the user's locale
            // is.
            return value.ToString(format as string, CultureInfo.InvariantCulture);
        }

        /// <summary>Рисование</summary>
        private void DrawLevels(D2DGraphics graphics, D2DRect bounds, double startPrice, double endPrice, out Dictionary<double, float> labelPositions, bool offscreen = true)
        {
            // The dictionary is created first, so the out parameter is set on every exit,
            // including the early returns and the catch.
            labelPositions = new Dictionary<double, float>();
            try
            {
                if (graphics == null)
                {
                    // A null graphics returns before any clip is pushed, so nothing needs popping.
                    return;
                }

                // Offscreen drawing uses a rectangle anchored at 0,0 and sized from bounds through
                // GetExtent; onscreen drawing uses bounds as given.
                D2DRect o = offscreen
                    ? new D2DRect(0f, 0f, CustomCursors.GetExtent(ref bounds, 362, 264), CustomCursors.GetExtent(ref bounds, 54, 87))
                    : bounds;
                D2DBitmapGraphics bitmapGraphics = graphics as D2DBitmapGraphics;
                // Rendering is begun only for an offscreen bitmap target, and the same condition
                // guards each EndRender below, so begin and end stay paired.
                if (offscreen && bitmapGraphics != null)
                {
                    CandlesVolumeParameters.BeginRender<D2DGraphics>(bitmapGraphics, 'Ύ', 'ω');
                }
                // Both the early return and the normal end pop this clip.
                ChartExtensions.PushClipRect<D2DGraphics>(graphics, o, 592, 623);
                Font font = RectangleDrawing.GetControlFont<Control>(Chart, 453, 454);

                // The font size is converted from points to pixels at 96 DPI; a 9 pt font gives 9
                // * 96 / 72 = 12 px.
                int fontHeight = (int)OnPaintEventArgs.RoundValue(StateFlags.GetFontSize<Font>(RectangleDrawing.GetControlFont<Control>(Chart, 719, 716), 'ͬ', 844) * 96f / 72f, 792, 817);
                Padding = Chart.PlotPadding;
                // A positive plot padding is replaced by the font size minus 5, so a 9 pt font
                // gives 4.
                if (Padding > 0L)
                {
                    Padding = (int)OnPaintEventArgs.RoundValue(StateFlags.GetFontSize<Font>(font, '\u007F', 95) - 5f, 545, 520);
                }

                // Both ends are converted before the range check because their pixel difference
                // later sets the tick count.
                double endPixel = PriceToPixel(endPrice);
                double startPixel = PriceToPixel(startPrice);
                // Nothing is drawn when both ends of the range fail their checks; the clip pushed
                // above is popped and the bitmap render ended first.
                if (TradesAndVolumesDisplayItemExtensions.CheckValue(endPrice, 656, 'ʎ') && KagiParameters.CheckLimit(startPrice, 'Ƿ', 511))
                {
                    graphics.PopClip();
                    if (offscreen && bitmapGraphics != null)
                    {
                        ((D2DGraphics)bitmapGraphics).EndRender();
                    }
                    return;
                }

                // An even Phase runs the gradient from top colour to bottom colour; an odd Phase
                // swaps the stops.
                if (Phase % 2 == 0)
                {
                    // A gradient is built only when CompareColors returns true for the two
                    // colours; otherwise the panel gets a solid BackGradientTop fill.
                    if (SmoothedValueCache.CompareColors(Chart.BackGradientTop, Chart.BackGradientBottom, 1021, 'α'))
                    {
                        D2DGradientStop[] stops = new D2DGradientStop[2]
                        {
                            new D2DGradientStop(0f, Chart.BackGradientTop),
                            new D2DGradientStop(1f, Chart.BackGradientBottom)
                        };
                        // The brush runs vertically from MinValue to BaseLine and is disposed
                        // right after the fill.
                        using (D2DLinearGradientBrush brush = (D2DLinearGradientBrush)TPOOptionsReferenceLine.CreateLinearGradientBrush<D2DDevice>(VolumeByPriceOverlay.GetD2DDevice<D2DControl>(Chart, 502, 396), new D2DPoint(0f, (float)MinValue), new D2DPoint(0f, (float)BaseLine), stops, default(D2DGradientExtendMode), default(D2DGradientGamma), 671, 762))
                        {
                            OnFlatOpenPositionArgs.FillRectangle<D2DBrush, D2DGraphics>(graphics, o, brush, '£', '±');
                        }
                    }
                    else
                    {
                        OnPanelAddedRemovedEventArgs.FillRectangle<D2DGraphics>(graphics, o, Chart.BackGradientTop, 'Ϛ', 956);
                    }
                }
                else
                {
                    if (SmoothedValueCache.CompareColors(Chart.BackGradientTop, Chart.BackGradientBottom, 917, 'ϙ'))
                    {
                        D2DGradientStop[] stops = new D2DGradientStop[2]
                        {
                            new D2DGradientStop(0f, Chart.BackGradientBottom),
                            new D2DGradientStop(1f, Chart.BackGradientTop)
                        };
                        using (D2DLinearGradientBrush brush = (D2DLinearGradientBrush)TPOOptionsReferenceLine.CreateLinearGradientBrush<D2DDevice>(VolumeByPriceOverlay.GetD2DDevice<D2DControl>(Chart, 996, 926), new D2DPoint(0f, (float)MinValue), new D2DPoint(0f, (float)BaseLine), stops, default(D2DGradientExtendMode), default(D2DGradientGamma), 427, 462))
                        {
                            OnFlatOpenPositionArgs.FillRectangle<D2DBrush, D2DGraphics>(graphics, o, brush, 'Ϟ', 'ό');
                        }
                    }
                    else
                    {
                        OnPanelAddedRemovedEventArgs.FillRectangle<D2DGraphics>(graphics, o, Chart.BackGradientTop, 'ǧ', 385);
                    }
                }

                // A 1 px border line runs the full height, one pixel inside the left edge.
                LineDrawer.DrawLine<D2DGraphics>(graphics, o.left + 1f, o.top, o.left + 1f, o.bottom, Chart.LineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, default(D2DLineJoinStyle), null, 78, 126);

                // Ticks and labels are drawn only when at least one label key passes IsBarKey.
                if (Labels.Keys.Any(DelegateCache.Instance.IsBarKey))
                {
                    // The left edge moves one pixel past the border line, and the label box moves
                    // one pixel more and is AxisLabelWidth wide.
                    o.left++;
                    D2DRect labelRect = new D2DRect(o.left, o.top, CustomCursors.GetExtent(ref o, 654, 748), CustomCursors.GetExtent(ref o, 870, 775));
                    labelRect.left++;
                    labelRect.right = labelRect.left + Chart.AxisLabelWidth;

                    double previousTop = 0d;
                    double? minimumAmount = ChartDataLoader.GetHost(Chart)?.GetConfiguration()?.SymbolSelection?.MinimumAmount;
                    // The tick size comes from the host's symbol MinimumAmount and falls back to 1
                    // when any link in the chain is null or the value fails CheckValue; its
                    // precision sets the label decimals.
                    double tickSize = minimumAmount.HasValue ? minimumAmount.GetValueOrDefault() : 1d;
                    if (!TradesAndVolumesDisplayItemExtensions.CheckValue(tickSize, 543, 'Ȃ'))
                    {
                        tickSize = 1d;
                    }
                    int decimals = ElementState.GetPrecision(tickSize, 'ʕ', 'ʕ');

                    // The strip gets one tick per three font heights of pixel span, with at least
                    // 3; a 300 px span with a 12 px font gives 300 / 36, about 8 ticks, and a
                    // negative span gives 3.
                    int tickCount = (int)OnPaintEventArgs.RoundValue((startPixel - endPixel) / (fontHeight * 3), 427, 386);
                    if (tickCount < 3)
                    {
                        tickCount = 3;
                    }
                    double firstTick;
                    double tickStep;
                    ComputeTickSpacing(startPrice, endPrice, tickCount, out firstTick, out tickStep);

                    // Each tick's Y is moved up by the top margin, MinValue + PriceStep, plus
                    // Padding.
                    float offset = (float)(MinValue + PriceStep + Padding);
                    float tickLeft = o.left;
                    float tickRight = o.left + 6f;
                    float minorTickRight = o.left + 3f;
                    double previousY = 0d;
                    double halfStep = 0d;

                    for (int i = 0; i < tickCount; i++)
                    {
                        double price = firstTick + tickStep * i;
                        // When an active series is set, its scale is used instead of PriceToPixel.
                        double yPos = (ActiveSeries != null) ? ActiveSeries.ScaleValue(price) : PriceToPixel(price);
                        yPos -= offset;
                        // The minor tick sits half the gap to the previous tick; previousY starts
                        // at 0, so the first pass draws none. A previous Y of 200 and a current Y
                        // of 160 give halfStep 20 and a minor tick at 180.
                        if (previousY > 0d)
                        {
                            halfStep = (previousY - yPos) * 0.5;
                        }
                        previousY = yPos;
                        // The label box is centred on the tick, is fontHeight tall and is moved
                        // into the panel by o.top.
                        labelRect.top = (float)(yPos - fontHeight * 0.5f) + o.top;
                        labelRect.bottom = labelRect.top + fontHeight;

                        // A label is drawn when it is more than 5 px above the previous tick's
                        // label or the scale is linear, and only when its box lies fully inside
                        // the panel vertically.
                        if ((previousTop - labelRect.top > 5d || Chart.YScaleType == YAxisScaleType.LINEAR)
                            && labelRect.top > o.top && labelRect.bottom < o.bottom)
                        {
                            string label = FormatValue(price, decimals);
                            TironeLevelsDrawing.DrawLabel<string, D2DGraphics, Font>(graphics, label, Chart.LineColor, RectangleDrawing.GetControlFont<Control>(Chart, 669, 670), labelRect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, TradeRecord.IsBold<Font>(RectangleDrawing.GetControlFont<Control>(Chart, 364, 367), 652, 672) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, RenkoParameters.IsItalic<Font>(RectangleDrawing.GetControlFont<Control>(Chart, 423, 420), 338, 367) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 563, 'ɺ');
                            if (Chart.TrackLabels)
                            {
                                // Dictionary.Add throws on a duplicate price; the catch below
                                // reports that exception.
                                labelPositions.Add(price, (float)yPos);
                            }
                        }

                        // Major ticks are 6 px long and minor ticks 3 px, both drawn from the left
                        // edge whether or not a label was drawn.
                        LineDrawer.DrawLine<D2DGraphics>(graphics, tickLeft, (float)yPos, tickRight, (float)yPos, Chart.LineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, default(D2DLineJoinStyle), null, 40, 24);
                        if (halfStep > 0d)
                        {
                            float minorY = (float)(yPos + halfStep);
                            LineDrawer.DrawLine<D2DGraphics>(graphics, tickLeft, minorY, minorTickRight, minorY, Chart.LineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, default(D2DLineJoinStyle), null, 730, 746);
                        }
                        // previousTop is updated for skipped labels too, so spacing is measured
                        // against the previous tick, not the previous drawn label.
                        previousTop = labelRect.top;
                    }
                }

                // When HasResized is set, a box filled with LineColor is drawn along the bottom, 3
                // px in from each side, with text coloured by InverseBW.
                if (HasResized)
                {
                    D2DSize textSize = Chart.MeasureText(graphics, LevelBucket.Decode(16901280, 10L, null, 8), RectangleDrawing.GetControlFont<Control>(Chart, 595, 592));
                    D2DRect noticeRect = new D2DRect(o.left + 3f, o.bottom - textSize.height - 9f, o.Width - 6f, textSize.height + 6f);
                    // cachedBounds holds the box in the caller's coordinates, so offscreen it is
                    // shifted by the origin of bounds, because the bitmap starts at 0,0.
                    cachedBounds = offscreen ? new D2DRect(bounds.left + noticeRect.left, bounds.top + noticeRect.top, noticeRect.Width, noticeRect.Height) : noticeRect;
                    graphics.FillRectangle(noticeRect, Chart.LineColor);
                    D2DColor textColor = Chart.LineColor.InverseBW();
                    D2DWinFormExtensions.DrawText(graphics, LevelBucket.Decode(16901292, 9L, null, 4), textColor, Chart.Font, noticeRect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
                }

                // The normal exit pops the clip and ends the bitmap render, the same way the early
                // return does.
                graphics.PopClip();
                if (offscreen && bitmapGraphics != null)
                {
                    ((D2DGraphics)bitmapGraphics).EndRender();
                }
            }
            catch (Exception exception)
            {
                // Any exception goes to the chart's ReportError instead of propagating; with no
                // chart, it is dropped.
                Chart?.ReportError(exception);
            }
        }
    }
}
