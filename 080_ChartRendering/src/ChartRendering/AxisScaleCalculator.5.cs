/*
 * Manages one chart panel's vertical scale: it disposes the panel's drawable collections, removes
 * layers, computes and draws the right-hand price-axis strip, and paints crosshair lines with a
 * price label. ComputeBounds clamps MaxValue and stores it back, and DrawCrosshairAt then uses the
 * band from MinValue plus Padding down to MaxValue. ReleaseResources resets that band to zero.
 * Draw renders only after IsDirty has been set and clears the flag each time it renders.
 */
using DataFeed;
using System;
using System.Globalization;
using System.Windows.Forms;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{

    sealed internal partial class AxisScaleCalculator : IDisposable
    {
        /// <summary>
        /// clear
        /// </summary>
        public void ReleaseResources()
        {
            // Teardown goes ahead only when Panels is empty, which is the count RemoveLayer
            // returns.
            if (Panels.Count >= 1)
            {
                return;
            }

            // Each of the four dictionaries has every non-null value disposed before the
            // dictionaries are cleared below.
            foreach (var o in Overlays)
            {
                var oo = o.Value;
                oo?.Dispose();
            }

            foreach (var i in Indicators)
            {
                var ii = i.Value;
                ii?.Dispose();
            }

            foreach (var m in Markers)
            {
                var mm = m.Value;
                mm?.Dispose();
            }

            foreach (var s in Annotations)
            {
                var ss = s.Value;
                ss?.Dispose();
            }

            Overlays.Clear();
            Indicators.Clear();
            Markers.Clear();
            Annotations.Clear();

            // After this reset the band from MinValue plus Padding to MaxValue is empty, so
            // DrawCrosshairAt finds no y strictly inside it. The chart is then told that the
            // layout of SelectedIndex changed.
            MinValue = 0d;
            MaxValue = 0d;
            Padding = 0f;
            IsEnabled = false;
            var sc = Chart; // cache
            sc?.ForcePanelLayoutChanged(SelectedIndex);
        }

        public int RemoveLayer(string key)
        {
            // The key is passed through EncodeSymbol before lookup. A key that is not present is a
            // no-op, and only a value that was actually removed is disposed.
            key = key.EncodeSymbol();
            if (Panels.TryRemove(key, out var v))
            {
                v?.Dispose();
            }

            return Panels.Count;
        }

        public D2DRect ComputeBounds(D2DGraphics g)
        {
            var rectError = new D2DRect(0f, 0f, 0f, 0f);
            try
            {
                // Chart updates are switched off while the range is recalculated and the axis is
                // drawn.
                Chart.IsUpdateAllowed = false;
                // MinValue, MaxValue, Padding, CursorY and CollapsedSize are all read after this
                // call.
                this.RecalculateRange();
                var priceClose = CursorY;
                var priceOpen = CollapsedSize;
                var crossHairsRect = new D2DRect(0f, 0f, 0f, 0f);
                // The strip spans the rightmost _rightOflscrWidth pixels, for example left 740 and
                // right 800 for a width of 800 and a strip of 60.
                crossHairsRect.left = (Chart.ActualWidth - Chart._rightOflscrWidth);
                crossHairsRect.right = (Chart.ActualWidth);
                crossHairsRect.top = (float) (MinValue + Padding);
                // Clamping MaxValue to HeightChart and storing it back also limits the crosshair
                // lines drawn later.
                MaxValue = Math.Min(MaxValue, Chart.HeightChart);
                crossHairsRect.bottom = ((float) MaxValue);
                LastBounds = crossHairsRect;
                var fontMakeSure = (Chart as Control).Font;
                var dpi = 96f;
                // Points are converted to pixels at 96 DPI, so a 9 pt font gives 12 px. The
                // rounded value is passed to DrawLines.
                var fontSizeInPixels = (fontMakeSure.SizeInPoints * dpi / 72);

                var min = (int)Math.Round(fontSizeInPixels);

                // A positive label height is replaced by the font's point size minus 5, rounded,
                // so a 9 pt font gives 4. A zero or negative height is kept.
                ItemSize = Chart._xAxisTimeLabelHeight;
                if (ItemSize > 0)
                {
                    ItemSize = (int)Math.Round(fontMakeSure.SizeInPoints - 5f);
                }

                // DrawProfile returns its rectangles through rects, and DrawLines uses them.
                this.DrawProfile(g, crossHairsRect, priceOpen, priceClose, out var rects, false);
                DrawLines(g, crossHairsRect, min, rects);

                Chart.IsUpdateAllowed = true;
                return crossHairsRect;
            }
            catch(Exception e)
            {
                // On any failure the exception goes to the chart and an all-zero rectangle is
                // returned.
                Chart?.SetException(e);
            }

            return rectError;
        }

        public void Draw(D2DGraphics g)
        {
            if (g == null)
            {
                return;
            }
            // Clearing the flag before rendering gives one render per time the flag is set.
            if (IsDirty == false)
            {
                return;
            }
            IsDirty = false;
            RenderFootprint(g);
        }

        public void DrawOverlay(D2DGraphics g, int index)
        {
            HitTester?.DrawPanels(g);
        }

        public float DrawCrosshairAt(D2DGraphics g, double xPosition, double yPosition, int index)
        {
            if (g == null)
            {
                return float.NaN;
            }

            if (Chart == null)
            {
                return float.NaN;
            }

            if (Chart.IsRenderingSuspended())
            {
                return float.NaN;
            }

            if (Chart._DesignMode == true)
            {
                return float.NaN;
            }

            if(StockChartControl.HasCrossHairs == false)
            {
                return float.NaN;
            }

            // The x position comes from the chart's time axis and the y position from this scale's
            // ScaleValue.
            var pos = new D2DPoint((float)Chart.XValueToPixels(xPosition), (float)ScaleValue(yPosition));

            //! vertical line
            if (DateConversionExtensions.IsZero(pos.x) == false && pos.x < Chart.ActualWidth - Chart._rightOflscrWidth)
            {
                // The vertical line is drawn only for a nonzero x left of the axis strip, and it
                // spans the scale's vertical band.
                g.DrawLine(pos.x, (float) (MinValue + Padding), pos.x, (float) MaxValue, Chart.CrossHairLineColor, Chart.CrossHairLineWeight, DateConversionExtensions.ToDashStyle(Chart.CrossHairLineStyle));
            }

            // The horizontal line and the label need a nonzero y strictly inside the band.
            // Otherwise only x is returned.
            if (DateConversionExtensions.IsZero(pos.y))
            {
                return pos.x;
            }
            if (!(pos.y > MinValue + Padding))
            {
                return pos.x;
            }
            if (!(pos.y < MaxValue))
            {
                return pos.x;
            }
            var x1 = (float)0;
            var x2 = Chart.ActualWidth - Chart._rightOflscrWidth;
            g.DrawLine(x1, pos.y, x2, pos.y, Chart.CrossHairLineColor, Chart.CrossHairLineWeight, DateConversionExtensions.ToDashStyle(Chart.CrossHairLineStyle));

            // Only the selected panel gets a price label.
            if(index != SelectedIndex)
            {
                return pos.x;
            }

            var yPrice = Chart.PointToPrice(pos.y);

            IComparable text = null;
            int lbw = Chart.DecimalPlaces;

            // The first renderer panel that has a symbol selection formats the price itself.
            // Otherwise a panel whose key matches the checks below sets the decimal places from
            // MinimumAmount, which falls back to 1 when missing or invalid. Non-matching panels
            // are skipped.
            foreach (var c in Panels)
            {
                if (c.Value is ChartPanelRenderer r && r.Selection()?.SymbolSelection != null)
                {
                    text = r.Selection().SymbolSelection.FormatPrice(yPrice);
                    break;
                }

                var key = c.Key.EncodeSymbol();
                if (key != SpeedLinesOverlay.DecodeString(2051959329, 7, null)
                    && !key.Contains(ClusterSummary.DecodeString(null, 8, 1L, 361120503)))
                {
                    continue;
                }

                var min = ChartPanelRenderer.FromControl(Chart)?.Selection()?.SymbolSelection?.MinimumAmount ?? 1d;
                if (PointAndFigureRenderer.IsValidPriceValue(min) == false)
                {
                    min = 1d;
                }
                lbw = OverlayInteraction.GetDecimalPlaces(min);
                break;
            }

            // Without formatted text, the price is formatted with lbw zero digits in the invariant
            // culture.
            if (string.IsNullOrEmpty(text as string))
            {
                var format = lbw > 0
                    ? string.Concat(SpeedLinesOverlay.DecodeString(2051959303, 2, null), new string('0', lbw))
                    : SpeedLinesOverlay.DecodeString(2051959321, 0, null);
                text = yPrice.ToString(format, CultureInfo.InvariantCulture);
            }

            var font = ((Control)Chart).Font;
            var fsize = Chart.MeasureText(g, (text as string), font);

            // The label sits 2 px inside the axis strip, 3 px narrower than it, and is centred on
            // y. For a text height of 14 at y 200, the label's top is 193 and its height is 18.
            var rectText = new D2DRect(Chart.ActualWidth - Chart._rightOflscrWidth + 2f,
                                       pos.y - (fsize.height * 0.5f),
                                       Chart._rightOflscrWidth - 3f,
                                       fsize.height + 4f);
            g.FillRectangle(rectText, Chart.CrossHairTextBackgroundColor);
            // An outline is drawn only when it is visible and differs from the background.
            if (Chart.CrossHairTextOutlineColor != D2DColor.Transparent && Chart.CrossHairTextOutlineColor != Chart.CrossHairTextBackgroundColor)
            {
                g.DrawRectangle(rectText, Chart.CrossHairTextOutlineColor, Chart.CrossHairLineWeight, D2DDashStyle.Solid);
            }

            g.DrawText((text as string), Chart.CrossHairTextColor, font, rectText, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, font.Bold == true ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, font.Italic == true ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
            // The result is the crosshair's pixel x, or NaN when nothing was drawn.
            return pos.x;
        }
    }
}
