/*
 * Disposes and resets the chart objects this store holds, draws the price-axis strip at the right
 * edge of the plot, repaints the panel only when it is flagged dirty, and draws crosshair lines
 * with a price label. The fields LowerBound, Offset and Height form the panel's vertical extent,
 * and plotWidth minus rightPadding is the left edge of the axis strip. DrawPriceAxis sets Bounds,
 * Height and Gap, DrawCrossHair reads LowerBound, Offset and Height, and ClearDrawingObjects
 * zeroes LowerBound, Offset and Height.
 */
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using System;
using System.Drawing;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace Charting
{
    internal sealed partial class ChartObjectStore : IDisposable
    {
        /// <summary>
        /// Does nothing while Indicators2 holds any entry. Otherwise it disposes the non-null
        /// values of the four collections, empties them, zeroes the layout, hides the crosshair and
        /// asks the chart to apply the series at ActiveIndex.
        /// </summary>
        public void ClearDrawingObjects()
        {
            if (Indicators2.Count >= 1)
                return;

            foreach (var winddowSettings in Lines)
                winddowSettings.Value?.Dispose();
            foreach (var span in Annotations)
            {
                span.Value?.Dispose();
            }
            foreach (var readonlyAreaKeyValue in Annotations2)
                readonlyAreaKeyValue.Value?.Dispose();
            foreach (var readonlyAreaKeyValue in Indicators)
                readonlyAreaKeyValue.Value?.Dispose();

            Lines.Clear();
            Annotations.Clear();
            Annotations2.Clear();
            Indicators.Clear();

            // With all three at zero, DrawCrossHair's test that y is above 0 and below 0 always
            // fails, so no horizontal crosshair line is drawn until the layout is set again.
            LowerBound = 0d;
            Height = 0d;
            Offset = 0f;
            IsCrosshairVisible = false;
            Chart?.ApplySeriesAt(ActiveIndex);
        }

        /// <summary>
        /// The key is passed through ToLowerText before the lookup, so callers can pass the raw
        /// key. The remaining count is returned whether or not a removal happened, and
        /// ClearDrawingObjects works again once it reaches zero.
        /// </summary>
        public int RemoveChartIndicator(string key)
        {
            key = AreaSeriesRenderer.ToLowerText(key, 136, '\u0093');
            if (!Indicators2.TryRemove(key, out var value)) return Indicators2.Count;
            value?.Dispose();
            return Indicators2.Count;
        }

        /// <summary>
        /// The strip spans plotWidth minus rightPadding to plotWidth horizontally, and LowerBound
        /// plus Offset to Height vertically. On any exception the chart handles it and an empty
        /// rectangle is returned, and IsCrosshairVisible then stays false.
        /// </summary>
        public D2DRect DrawPriceAxis(D2DGraphics graphics)
        {
            try
            {
                Chart.IsCrosshairVisible = false;
                RecalculateScale();
                // These are read after RecalculateScale so that they reflect the new scale.
                var linearMin = LinearMin;
                var baseValue = BaseValue;
                var rect = new D2DRect() { left = Chart.plotWidth - Chart.rightPadding };
                rect.right = Chart.plotWidth;

                rect.top = (float)(LowerBound + Offset);
                Height = OnFlatOpenPositionArgs.SelectMathResult(Height, Chart.ChartWidth, 686, 670);
                rect.bottom = (float)Height;
                Bounds = rect;
                var font = AlertLine.GetControlFont<Control>(Chart, 500, 'Ǻ');
                // Converts the font size from points to pixels at 96 DPI. For example, 9 pt times
                // 96 over 72 gives 12 px.
                int num1 = (int)OhlcSeriesPainter.RoundValue(SeriesIndicator.GetFontSize<Font>(font, 539, 523) * 96f / 72f, 'ʰ', 743);
                // Gap becomes the font size minus 5 only when PanelHeight is positive. A zero or
                // negative value is kept as it is.
                Gap = Chart.PanelHeight;
                if (Gap > 0)
                {
                    Gap = (int)OhlcSeriesPainter.RoundValue(SeriesIndicator.GetFontSize<Font>(font, 357, 373) - 5f, 'Ϫ', 957);
                }
                // DrawAreaSeries produces the dictionary that DrawGuideLines consumes, so it must
                // run first.
                DrawAreaSeries(graphics, rect, linearMin, baseValue, out var dictionary, false);
                DrawGuideLines(graphics, rect, num1, dictionary);
                Chart.IsCrosshairVisible = true;

                return rect;
            }
            catch (Exception ex)
            {
                Chart?.HandleException(ex);
            }
            return new D2DRect(0f, 0f, 0f, 0f);
        }

        /// <summary>
        /// A null graphics object leaves the flag set. Clearing the flag before RenderPanel means
        /// that a flag raised again during rendering survives for the next call.
        /// </summary>
        public void RenderIfDirty(D2DGraphics graphics)
        {
            if (graphics == null)
                return;

            if (!IsDirty)
                return;

            IsDirty = false;
            RenderPanel(graphics);
        }

        public void DrawRenderer(D2DGraphics graphics, int index)
        {
            Renderer?.Draw(graphics);
        }

        /// <summary>
        /// Returns the crosshair's x pixel, or NaN when nothing can be drawn: no graphics, no
        /// chart, a renderer present, a drag in progress, or crosshairs turned off.
        /// </summary>
        public float DrawCrossHair(D2DGraphics graphics, double barPosition, double price, int panelIndex)
        {
            if (graphics == null)
                return float.NaN;
            if (Chart == null)
                return float.NaN;
            if (Chart.HasRenderer())
                return float.NaN;
            if (Chart.isDragging)
                return float.NaN;

            if (!StockChartControl.HasCrossHairs)
                return float.NaN;
            var point = new D2DPoint((float)Chart.SnapPixelToBarX(barPosition), (float)PriceToY2(price));
            // The vertical line is skipped when x is near zero or lies inside the axis strip.
            if (!DateTimeConversions.IsNearZeroSingle(point.x) && point.x < Chart.plotWidth - Chart.rightPadding)
            {
                ChartUtilities.DrawStyledLine(graphics, point.x, (float)(LowerBound + Offset), point.x, (float)Height, Chart.CrossHairLineColor, Chart.CrossHairLineWeight, DateTimeConversions.ToDashStyle(Chart.CrossHairLineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 672, 716);
            }

            if (DateTimeConversions.IsNearZeroSingle(point.y))
                return point.x;
            // y must lie strictly inside the panel. With LowerBound 0, Offset 20 and Height 300, a
            // y of 20 or 300 is skipped and a y of 150 is drawn.
            if (!(point.y > LowerBound + Offset) || !(point.y < Height))
                return point.x;

            ChartUtilities.DrawStyledLine(graphics, 0f, point.y, Chart.plotWidth - Chart.rightPadding, point.y, Chart.CrossHairLineColor, Chart.CrossHairLineWeight, DateTimeConversions.ToDashStyle(Chart.CrossHairLineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 661, 761);

            // Only the active panel gets a price label; other panels get lines only.
            if (ActiveIndex != panelIndex)
                return point.x;

            var value = Chart.GetValueAtX(point.y);
            string label = null;
            var decimals = Chart.LineThickness;
            // The first AverageTrueRangeIndicator with a symbol selection formats the label
            // itself. Otherwise, a key that matches either of two fixed strings sets the decimal
            // count from the panel's MinimumAmount, and the step falls back to 1 when it is
            // missing or invalid.
            foreach (var pair in Indicators2)
            {
                var indicator = pair.Value as AverageTrueRangeIndicator;
                if (indicator != null && !ChartCursorHandler.AreSymbolsEqual<SymbolSelection, SymbolSelection>(indicator.GetSecondaryColor()?.SymbolSelection, null, 620, 586))
                {
                    label = PriceHelpers.FormatPrice(indicator.GetSecondaryColor().SymbolSelection, value, 966, 896);
                    break;
                }

                var key = AreaSeriesRenderer.ToLowerText(pair.Key, 212, 'Ï');
                if (CandlesFootprintParameters.ContainsText(key, OpenPositionSettingsExtensions.DecodeString(1, 7L, 1323761996), 769, 836)
                    || PageCache2.AreStringsEqual(key, CandlesFootprintImbalanceAborptionParameters.DecodeString(7, null, 1181158454), 271, 282))
                {
                    var minimumAmount = AverageTrueRangeIndicator.FindPanelForControl(Chart)?.GetSecondaryColor()?.SymbolSelection?.MinimumAmount;
                    var step = minimumAmount.GetValueOrDefault(1d);
                    if (!StockChartDX.Resources.Cursors.IsValidPriceValue(step, '[', 89))
                        step = 1d;
                    decimals = ITextEditorForm.CountDecimalDigits(step, 135, 'ñ');
                    break;
                }
            }

            // When no label was produced, the format gets one zero per decimal, so a decimal count
            // of 2 appends "00".
            if (RenkoParameters.IsEmptyString(label, 782, 841))
            {
                string format;
                if (decimals > 0)
                    format = VolumeByPriceParameters.BarColoringEnumExtensions.ConcatText(OpenPositionSettingsExtensions.DecodeString(4, 5L, 1323761962), new string('0', decimals), 'Ͷ', 846);
                else
                    format = OpenPositionSettingsExtensions.DecodeString(5, 12L, 1323761959);
                label = value.ToString(format, DrawingTool.GetCulture(537, 610));
            }

            var size = Chart.MeasureText(graphics, label, AlertLine.GetControlFont<Control>(Chart, 7, '\t'));
            MathHelpers2.SelectMaximum(Chart.rightPadding, size.width + 4f, 'ˁ', 652);
            // The box starts 2 px right of the axis edge and is centred on y. It is rightPadding
            // minus 3 wide and 4 px taller than the text.
            var layoutRect = new D2DRect(Chart.plotWidth - Chart.rightPadding + 2f, point.y - size.height * 0.5f, Chart.rightPadding - 3f, size.height + 4f);
            VolumeByPriceParameters.BarColoringEnumExtensions.FillRect(graphics, layoutRect, Chart.CrossHairTextBackgroundColor, 'Ǥ', 447);
            // The outline is drawn only when it would be visible, that is, when its colour is
            // neither transparent nor the background colour.
            if (OnSeriesMovedEventArgs.AreColorsDifferent(Chart.CrossHairTextOutlineColor, D2DColor.Transparent, 'Ύ', 'Ϋ')
                && OnSeriesMovedEventArgs.AreColorsDifferent(Chart.CrossHairTextOutlineColor, Chart.CrossHairTextBackgroundColor, 'Å', 'à'))
            {
                graphics.DrawRectangle(layoutRect, Chart.CrossHairTextOutlineColor, Chart.CrossHairLineWeight, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }

            // The text is centred in the box without wrapping and is clipped to it, taking bold
            // and italic from the chart font.
            graphics.DrawText(label, Chart.CrossHairTextColor, Chart.Font, layoutRect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
                Chart.Font.Bold ? DWriteFontWeight.BOLD : DWriteFontWeight.NORMAL,
                Chart.Font.Italic ? DWriteFontStyle.ITALIC : DWriteFontStyle.NORMAL, DWriteFontStretch.NORMAL,
                DWriteWordWrapping.NO_WRAP, DWriteTextOptions.CLIP);

            return point.x;
        }
    }
}
