/*
 * Draws an open trading position on a chart as a horizontal dashed line at the position's average
 * price, with a row of four boxes at the left edge: a fixed label, quantity and price text, profit
 * or loss text, and a square button with a pencil icon. A caller sets the position and style,
 * calls Draw each frame, then passes clicks to HitTest. HitTest relies on the rectangles that the
 * last Draw stored in the two bounds fields. Clicking the first box raises a request to flatten
 * the position with the opposite quantity, and clicking the button raises a settings request.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;

namespace Charting
{
    sealed class OpenPositionRenderer
    {
        readonly AverageTrueRangeIndicator owner;
        /// <summary>
        /// Screen rectangle of the square button from the last successful Draw. It stays NaN when
        /// nothing was drawn, so HitTest cannot match it.
        /// </summary>
        D2DRect settingsButtonBounds = D2DRect.NaN;
        bool visible = true;
        /// <summary>
        /// Holds the drawing state: the position, the line dash style and thickness, and the bounds
        /// of the first box, which HitTest checks before the button.
        /// </summary>
        AreaDrawingModeExtensions.GetControlSize layout = new AreaDrawingModeExtensions.GetControlSize()
        {
            Bounds = D2DRect.NaN,
            DashStyle = D2DDashStyle.Dot,
            Thickness = 3f
        };
        public OpenPositionRenderer(AverageTrueRangeIndicator _stockChartPanel) => owner = _stockChartPanel;
        public D2DDashStyle DashStyle() => layout.DashStyle;
        public void DashStyle(D2DDashStyle value) => layout.DashStyle = value;
        public float LineWidth() => layout.Thickness;
        public void LineWidth(float value)
        {
            layout.Thickness = value;
        }
        public bool IsVisible()
        {
            return visible;
        }
        public void IsVisible(bool value)
        {
            visible = value;
        }
        public void SetPosition(OpenPosition op) => layout.Position = op;
        public void Draw(D2DGraphics g)
        {
            // Captures the caller's antialias mode so the finally block can restore it after the
            // boxes are drawn without antialiasing. When g is null this stays false and nothing is
            // restored.
            bool antialias = g != null && g.Antialias;
            try
            {
                // Both hit rectangles are cleared before any early return. A frame that draws
                // nothing therefore leaves HitTest with no clickable areas left over from an
                // earlier frame.
                settingsButtonBounds = D2DRect.NaN;
                layout.Bounds = D2DRect.NaN;
                if (!IsVisible() || layout.Position is null || !DateTimeConversions.IsSignificant(layout.Position.Quantity))
                {
                    return;
                }

                // The sign picks long (positive) or short (negative) colours below. A zero sign or
                // a missing graphics object ends the draw.
                int e = Math.Sign(layout.Position.Quantity);

                if (e == 0 || g == null)
                {
                    return;
                }

                var indicator = (ChartIndicator2)owner;
                StockChartControl chart = indicator?.Chart;
                // GetLineWidth is checked here because its result supplies the last price used for
                // the profit or loss figure further down.
                if (chart == null || indicator.GetHost() == null || owner.GetLineWidth() == null)
                {
                    return;
                }

                var symbol = owner.GetFillColor();
                if (symbol == null)
                {
                    return;
                }

                OpenPositionSettings settings = chart.OpenPositionSettings;
                if (settings == null)
                {
                    return;
                }

                double averagePrice = OnChangeBarsCountArgs.GetAveragePriceValue<SymbolSelection, OpenPosition>(layout.Position, symbol, 900, 897);
                if (!DateTimeConversions.IsSignificant(averagePrice))
                {
                    return;
                }

                var host = indicator.GetHost();
                float pricePixel = (float)host.PriceToY(averagePrice);
                double lastPrice = SupportResistanceZonesLengthExtensions.GetLastPriceValue(owner.GetLineWidth(), 857, '\u0326');
                double profitLoss = OnPanelsIndexesChangedArgs.CalculateProfitLoss<SymbolSelection, OpenPosition>(layout.Position, symbol, lastPrice, 794, 794);
                // Shows the second-currency quantity when one is set, otherwise the plain
                // quantity. HitTest makes the same choice.
                double quantity = layout.Position.QuantitySecondCurrency ?? layout.Position.Quantity;

                string positionText = VolumeOverlayParameters.FormatText<object, object, string>(
                    OnChangeTimeframeArgs.GetCachedString(8, null, null, 2146730764),
                    quantity.ToString(CandlesFootprintImbalanceAborptionParameters.GetString(5, null, 1181158815), DrawingTool.GetCulture(968, 947)),
                    owner.FormatValue(averagePrice), 24, 23);
                string profitText = SpeedLinesTool.FormatProfitLoss<SymbolSelection>(symbol, profitLoss, '\u0244', 636);

                Font font = chart.Font;
                // Each box is sized from its own measured text. The tallest of the three texts
                // sets the common half height.
                D2DSize textSize = chart.MeasureText(g, CandlesFootprintImbalanceAborptionParameters.GetString(2, null, 1181158531), font);
                D2DSize lineSize = chart.MeasureText(g, positionText, font);
                D2DSize fundsSize = chart.MeasureText(g, profitText, font);

                float halfHeight = Math.Max(Math.Max(textSize.height, lineSize.height), fundsSize.height) * .5f;

                // Finds whether the price lies outside the visible range of the host. Outside that
                // range, the boxes are pinned inside it and the price line is not drawn.
                bool overTop = pricePixel <= host.Top + host.Top;
                bool bottom = pricePixel >= host.Bottom;

                // The box row is centred on the price with 2 pixels of padding above and below.
                // For example, a tallest text of 14 gives halfHeight 7, so a price at y=200 yields
                // top 191, bottom 209 and height 18.
                float top = pricePixel - halfHeight - 2f;
                float bottomr = pricePixel + halfHeight + 2f;

                // Pinning keeps the computed height. For a price above the threshold, the row
                // starts 24 pixels below host.Top + host.Top.
                if (overTop)
                {
                    var height = bottomr - top;
                    top = (float)(host.Top + host.Top + 24d);
                    bottomr = top + height;
                }
                else if (bottom)
                {
                    // For a price at or below the host bottom, the row's bottom edge is placed 4
                    // pixels above host.Bottom.
                    var height = bottomr - top;
                    bottomr = (float)(host.Bottom - 4d);
                    top = bottomr - height;
                }

                D2DColor lineColor = e > 0 ? settings.LongPositionBackground : settings.ShortPositionBackground;
                if (!overTop && !bottom)
                {
                    // The line spans from x=0 to the plot width minus the right padding, using the
                    // configured width and dash style.
                    g.DrawLine(0, pricePixel, chart.plotWidth - chart.rightPadding, pricePixel, lineColor, LineWidth(), DashStyle());
                }

                // Antialiasing is switched off for the box fills and borders, which are
                // axis-aligned rectangles.
                g.Antialias = false;
                D2DColor backColor = settings.ButtonsBackground;
                // The gradient runs from the base colour at the top to a shade at the bottom. Dark
                // colours (luminance 127 or less) shade 20% lighter, and others shade 20% darker.
                D2DColor shadeColor = backColor.Luminance() <= 127 ? backColor.Lighter(.2f) : backColor.Darker(.2f);
                D2DColor foreColor = settings.ButtonsForeground;
                // The first box starts at x=1 and is 4 pixels wider than its label text. These
                // bounds are what HitTest treats as the flatten area.
                layout.Bounds = new D2DRect(1f, top, textSize.width + 4f, bottomr - top);

                D2DGradientStop[] stops = new D2DGradientStop[]
                {
                    new D2DGradientStop(.0f, backColor),
                    new D2DGradientStop(1f, shadeColor)
                };

                using (var brush = chart.Device.CreateLinearGradientBrush(new D2DPoint(0, top), new D2DPoint(0, bottomr), stops))
                {
                    g.FillRectangle(layout.Bounds, brush);
                }

                g.DrawRectangle(layout.Bounds, settings.BordersColor);

                g.DrawText(CandlesFootprintImbalanceAborptionParameters.GetString(3, null, 1181158530), foreColor, font, layout.Bounds, DWriteTextAlignment.Center,
                    DWriteParagraphAlignment.Center, font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, font.Italic
                    ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);

                backColor = e > 0 ? settings.LongPositionBackground : settings.ShortPositionBackground;
                shadeColor = backColor.Luminance() <= 127 ? backColor.Lighter(.2f) : backColor.Darker(.2f);
                foreColor = e > 0 ? settings.LongPositionForeground : settings.ShortPositionForeground;

                // Each following box starts at the right edge of the previous one and shares the
                // same top and height, so the four boxes form one continuous row.
                var rntScale = new D2DRect(layout.Bounds.right, top, lineSize.width + 4f, bottomr - top);
                D2DGradientStop[] stopsScale = new D2DGradientStop[]
                {
                    new D2DGradientStop(0.0f, backColor),
                    new D2DGradientStop(1.0f, shadeColor)
                };

                using (var brushScale = chart.Device.CreateLinearGradientBrush(new D2DPoint(0, top), new D2DPoint(0, bottomr), stopsScale))
                {
                    g.FillRectangle(rntScale, brushScale);
                }

                g.DrawRectangle(rntScale, settings.BordersColor);

                g.DrawText(positionText, foreColor, font, rntScale, DWriteTextAlignment.Center,
                    DWriteParagraphAlignment.Center, font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, font.Italic
                    ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);

                backColor = settings.ProfitLossBackground;
                shadeColor = backColor.Luminance() <= 127 ? backColor.Lighter(.2f) : backColor.Darker(.2f);
                // Only a strictly positive result gets the gain colour. A profit or loss of
                // exactly zero is drawn with the loss colour.
                foreColor = profitLoss > 0 ? settings.ProfitLossGainForeground : settings.ProfitLossLossForeground;

                var rectFunds = new D2DRect(rntScale.right, top, fundsSize.width + 4f, bottomr - top);
                D2DGradientStop[] stopsFunds = new D2DGradientStop[]
                {
                    new D2DGradientStop(.0f, backColor),
                    new D2DGradientStop(1f, shadeColor)
                };
                using (var brushFunds = chart.Device.CreateLinearGradientBrush(new D2DPoint(0, top), new D2DPoint(0, bottomr), stopsFunds))
                {
                    g.FillRectangle(rectFunds, brushFunds);
                }

                g.DrawRectangle(rectFunds, settings.BordersColor);

                g.DrawText(profitText, foreColor, font, rectFunds, DWriteTextAlignment.Center,
                    DWriteParagraphAlignment.Center, font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, font.Italic
                    ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);

                backColor = settings.ButtonsBackground;
                shadeColor = backColor.Luminance() <= 127 ? backColor.Lighter(.2f) : backColor.Darker(.2f);

                // The button is a square whose side equals the row height, placed right after the
                // profit box. With the 18-pixel height above, it is 18 by 18.
                settingsButtonBounds = new D2DRect(rectFunds.right, rectFunds.top, rectFunds.Height, rectFunds.Height);

                stopsFunds = new D2DGradientStop[]
                {
                    new D2DGradientStop(.0f, backColor),
                    new D2DGradientStop(1f, shadeColor)
                };

                using (var brushButton = chart.Device.CreateLinearGradientBrush(new D2DPoint(0, top), new D2DPoint(0, bottomr), stopsFunds))
                {
                    g.FillRectangle(settingsButtonBounds, brushButton);
                }

                g.DrawRectangle(settingsButtonBounds, settings.BordersColor);

                // keepColor is true, so the icon uses the buttons' foreground colour unchanged.
                DrawPencilIcon(g, settingsButtonBounds, settings.ButtonsForeground, font, true);
            }
            catch (Exception ex)
            {
                ((ChartIndicator2)owner)?.Chart?.HandleException(ex);
            }
            finally
            {
                if (g != null)
                    g.Antialias = antialias;
            }
        }

        /// <summary>
        /// Returns true when the point hits the first box or the button, after raising the matching
        /// chart event. The first box is tested first and wins if both areas contain the point.
        /// </summary>
        public bool HitTest(D2DPoint location)
        {
            // Bounds that are invalid, including the NaN set by Draw when nothing was shown, mean
            // neither area can be hit. The button rectangle is then also NaN.
            if (AlertLineDirectionExtensions.HasInvalidRect(ref layout.Bounds, 430, 471))
            {
                return false;
            }

            if (KagiParameters.RectContainsPoint(ref layout.Bounds, location, 639, 560))
            {
                var symbol = owner?.GetFillColor();
                // Re-checks the position at click time, because it may have been replaced or
                // emptied since the last Draw.
                if (symbol == null || layout.Position == null
                    || !DateTimeConversions.IsSignificant(layout.Position.Quantity)
                    || Math.Sign(layout.Position.Quantity) == 0)
                {
                    return false;
                }

                // The negated quantity is passed, so the request is for an opposite trade of the
                // same size. For example, a long 5 yields -5.
                double d = layout.Position.QuantitySecondCurrency ?? layout.Position.Quantity;

                ((ChartIndicator2)owner)?.Chart?.RaiseFlatOpenPosition(-d, symbol);

                return true;
            }

            if (!KagiParameters.RectContainsPoint(ref settingsButtonBounds, location, 295, 360))
            {
                return false;
            }

            ((ChartIndicator2)owner)?.Chart?.RaiseSettingsChanged();

            return true;
        }

        /// <summary>
        /// Draws a pencil inside rect from two filled polygons: a slanted body from the bottom-left
        /// toward the top-right, and a small square cap in the top-right corner. It returns without
        /// drawing when g or font is null or the rectangle is invalid or zero.
        /// </summary>
        static void DrawPencilIcon(D2DGraphics g, D2DRect rect, D2DColor color, Font font, bool keepColor)
        {
            if (g == null
                || AlertLineDirectionExtensions.HasInvalidRect(ref rect, 828, 837)
                || AreaDrawingModeExtensions.IsRectZero(ref rect, '\u02d2', '\u02c1')
                || font is null)
            {
                return;
            }

            if (!keepColor)
            {
                // When keepColor is false, dark colours are brightened by adding a grey, and light
                // ones are scaled by 0.33, so the icon contrasts with its background.
                if (color.Luminance() <= 127) color = new D2DColor(1f, KagiParameters.AddColors(color, new D2DColor(.33f, .33f, .33f), 156, 246));
                else color = new D2DColor(1f, OnMouseButtonEventArgs.ScaleColor(color, .33f, 63, 24));
            }

            // All icon sizes derive from one unit, an eighth of the height minus a 2-pixel margin
            // on each side. For height 18: diagonal 1.75, offset 3.5, middle 7.
            float diagonal = (((rect.Height - 4) * .125f));
            var offset = 2f * diagonal;
            var middle = (4f * diagonal);

            // With the example unit, the body starts 2 pixels in from the bottom-left corner. It
            // climbs 1.75 right and 3.5 up, then 7 along the diagonal to c, steps 1.75 down-right
            // to d, and returns near the start through de.
            D2DPoint a = new D2DPoint(rect.left + 2, rect.bottom - 2);
            D2DPoint ab = new D2DPoint(a.x + diagonal, a.y - offset);

            D2DPoint c = new D2DPoint(ab.x + middle, ab.y - middle);

            D2DPoint d = new D2DPoint(c.x + diagonal, c.y + diagonal);
            D2DPoint de = new D2DPoint(a.x + offset, a.y - diagonal);

            D2DPoint[] pointa = new D2DPoint[] { a, ab, c, d, de };

            var antialiasing = g.Antialias;
            // Antialiasing is forced on for the slanted edges and restored at the end, so the
            // caller's non-antialiased box drawing is unaffected.
            g.Antialias = true;
            g.DrawPolygon(pointa, color, 1f, D2DDashStyle.Solid, color, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat);

            // The cap is a diamond-like quad hugging the top-right corner, inset by 2 pixels, with
            // sides one unit long.
            ab = new D2DPoint(rect.right - 2 - diagonal, rect.top + 2);
            c = new D2DPoint(rect.right - 2, rect.top + 2 + diagonal);
            d = new D2DPoint(c.x - diagonal, c.y + diagonal);
            de = new D2DPoint(ab.x - diagonal, ab.y + diagonal);

            pointa = new D2DPoint[] { ab, c, d, de };
            g.DrawPolygon(pointa, color, 1f, D2DDashStyle.Solid, color, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat);

            g.Antialias = antialiasing;
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct Extent
        {
            internal float Width;
            internal float Height;
        }
    }
}
