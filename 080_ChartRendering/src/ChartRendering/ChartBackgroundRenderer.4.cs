/*
 * Draws the crosshair and its price label, and looks up drawing objects by name across the
 * renderer's dictionaries (Labels, Candles, Lines, Markers and DrawingCache). The crosshair is
 * placed from the chart's time and price mapping and clipped to the band between MinValue +
 * PriceStep and BaseLine. The name-based methods normalize the id first, then probe the
 * dictionaries in a fixed order, so the first dictionary holding a name decides its kind and font.
 * ReselectObjects relies on GetObjectNames and on the shared MinValue and Phase state to re-select
 * related labels and adjust a pane.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
    /// <summary>
    /// The class with methods for drawing and storing the lines, rectangles and texts.
    /// </summary>
    ////////////////////////////////////////////////////////////////////////////
    /// <exclude/>
    internal sealed partial class ChartBackgroundRenderer : IDisposable
    {
        /// <summary>
        /// Draws the cross lines at the specific position and returns the X coordinate of the cross lines.
        /// </summary>
        /// <param name="graphics">The Direct 2D graphics object.</param>
        /// <param name="time">The date and time of position of cross lines.</param>
        /// <param name="price">The price value of position of cross lines.</param>
        /// <param name="paneIndex">The pane index.</param>
        /// <returns>The X coordinate of the cross lines.</returns>
        ////////////////////////////////////////////////////////////////////////
        public float DrawCrossHair(D2DGraphics graphics, double time, double price, int paneIndex)
        {
            // Each guard returns NaN, which tells the caller that nothing was drawn and there is
            // no X coordinate.
            if (graphics == null) return float.NaN;
            if (Chart == null) return float.NaN;
            if (Chart.IsBusy()) return float.NaN;
            if (Chart.IsSuspended) return float.NaN;
            if (!StockChartControl.HasCrossHairs) return float.NaN;

            // X comes from the chart's time mapping, and Y is the price passed through ClampValue
            // before use.
            var point = new D2DPoint((float)Chart.GetX(time), (float)ClampValue(price));

            // The vertical line is drawn only when X is valid and lies left of the right axis. It
            // spans from MinValue + PriceStep down to BaseLine.
            if (!DoubleUtil.IsNaN(point.x) && point.x < Chart.ChartWidth - Chart.RightAxisWidth)
            {
                graphics.DrawLine(point.x, (float)(MinValue + PriceStep), point.x, (float)BaseLine, Chart.CrossHairLineColor, Chart.CrossHairLineWeight, DoubleUtil.ToDashStyle(Chart.CrossHairLineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }

            // The horizontal line and label need Y strictly inside (MinValue + PriceStep,
            // BaseLine). For example, with MinValue 10, PriceStep 5 and BaseLine 300, a Y of 15 or
            // 300 returns after only the vertical line.
            if (DoubleUtil.IsNaN(point.y)) return point.x;
            if (!(point.y > MinValue + PriceStep)) return point.x;
            if (!(point.y < BaseLine)) return point.x;

            // The horizontal line runs from the left edge to the start of the right axis.
            var left = 0f;
            var right = Chart.ChartWidth - Chart.RightAxisWidth;

            graphics.DrawLine(left, point.y, right, point.y, Chart.CrossHairLineColor, Chart.CrossHairLineWeight, DoubleUtil.ToDashStyle(Chart.CrossHairLineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            // Only the pane whose index equals Phase gets the price label; other panes keep just
            // the lines.
            if (Phase != paneIndex) return point.x;

            // Converts the screen Y back to a price for the label text.
            var value = Chart.GetPrice(point.y);
            string text = null;
            var decimals = Chart.DecimalPlaces;
            // Takes the text from the first label whose loader has a symbol selection, and stops
            // there. Otherwise the first label whose normalized key matches either string test
            // sets the decimal count and also ends the loop.
            foreach (var pair in Labels)
            {
                var loader = pair.Value as ChartDataLoader;
                if (loader != null && loader.GetTextColor()?.SymbolSelection != null)
                {
                    text = loader.GetTextColor().SymbolSelection.ConvertPrice(value) as string;
                    break;
                }

                var key = RectangleDrawing.NormalizeText(pair.Key, 306, 378);
                if (!key.Contains(CandlesPainter.DecodeString(5, null, 1539749204, 2)) && !key.StartsWith(ResourceStrings.DecodeString(null, 1, 1794149978))) continue;

                var minimumAmount = ChartDataLoader.GetHost(Chart)?.GetTextColor()?.SymbolSelection?.MinimumAmount;
                // Falls back to a step of 1 when there is no minimum amount or when it is zero or
                // negative. NaN also fails the > 0 test and becomes 1.
                var step = minimumAmount ?? 1d;
                if (!(step > 0)) step = 1d;

                decimals = ElementState.GetPrecision(step, 'ű', 'ű');
                break;
            }

            // Without loader-provided text, builds a format string from a prefix plus one '0' per
            // decimal, so 2 decimals appends "00". Invariant culture keeps the separator the same
            // on every locale.
            if (string.IsNullOrEmpty(text))
            {
                var format = decimals > 0
                    ? TpoProfile.ResolveString(775986170, typeof(SeriesInfo), 4, null) + new string('0', decimals)
                    : TpoProfile.ResolveString(775986163, typeof(SymbolTable), 1, null);
                text = value.ToString(format, CultureInfo.InvariantCulture);
            }

            var textSize = Chart.MeasureText(graphics, text, Chart.Font);

            // The label sits inside the right axis, 2 px past its edge and 3 px narrower than it.
            // Its height is the text height + 4 and its top is Y minus half the text height; for Y
            // 100 and text height 12 the box spans 94 to 110.
            var textRect = new D2DRect(Chart.ChartWidth - Chart.RightAxisWidth + 2f, point.y - textSize.height * 0.5f, Chart.RightAxisWidth - 3f, textSize.height + 4f);

            graphics.FillRectangle(textRect, Chart.CrossHairTextBackgroundColor);
            // The outline is skipped when it would be invisible, meaning it is transparent or the
            // same color as the fill.
            if (Chart.CrossHairTextOutlineColor != D2DColor.Transparent && Chart.CrossHairTextOutlineColor != Chart.CrossHairTextBackgroundColor)
            {
                graphics.DrawRectangle(textRect, Chart.CrossHairTextOutlineColor, Chart.CrossHairLineWeight, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }

            graphics.DrawText(text, Chart.CrossHairTextColor, Chart.Font, textRect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
            // The X coordinate is returned whether or not a label was drawn.
            return point.x;
        }

        /// <summary>
        /// Returns the type of specified object.
        /// </summary>
        /// <param name="name">The object id.</param>
        /// <returns>The type of specified object.</returns>
        ////////////////////////////////////////////////////////////////////////
        public ObjectType GetObjectType(string name)
        {
            // The name is normalized before lookup. Labels, Candles and Lines report their stored
            // Kind, a Markers entry maps to otTextArea, a DrawingCache entry to otOrder, and
            // anything else to otUndefined. A name present in several dictionaries gets the kind
            // of the earliest one checked.
            name = RectangleDrawing.NormalizeText(name, 685, 741);

            if (Labels.TryGetValue(name, out DrawingObject2 label)) return label.Kind;

            if (Candles.TryGetValue(name, out DrawingLayer layer)) return layer.Kind;
            if (Lines.TryGetValue(name, out DrawingObject3 line)) return line.Kind;

            if (Markers.ContainsKey(name)) return ObjectType.otTextArea;
            return DrawingCache.ContainsKey(name) ? ObjectType.otOrder : ObjectType.otUndefined;
        }

        /// <summary>
        /// Returns the names held by the first drawing object that matches the specified name.
        /// </summary>
        /// <param name="name">The object id.</param>
        /// <returns>
        /// The list of names.
        /// </returns>
        ////////////////////////////////////////////////////////////////////////
        public List<string> GetObjectNames(string name)
        {
            // The raw name is used as a filter pattern, without normalization, and only the first
            // matching label in Labels enumeration order is used. No match gives a new empty list.
            var filter = new NameFilter();
            filter.Pattern = name;

            var label = Labels.Values.Where(filter.Matches).FirstOrDefault();
            return label == null ? new List<string>() : label.GetNames().ToList();
        }

        /// <summary>
        /// Selects again the objects related to the specified object and updates the chart.
        /// </summary>
        /// <param name="name">The object id.</param>
        /// <returns>True - success, False - failure.</returns>
        ////////////////////////////////////////////////////////////////////////
        public bool ReselectObjects(string name)
        {
            // Returns false when there is no chart or the name yields no related names.
            if (Chart == null) return false;

            var names = GetObjectNames(name);
            if (!(names is List<string>) || ((List<string>)names).Count == 0) return false;

            foreach (var objectName in (names as List<string>))
            {
                // Names that are not in Labels are skipped without counting as a failure.
                if (!Labels.TryGetValue(objectName, out DrawingObject2 label) || label == null) continue;

                // Each label is passed through RemovePage and then selected again. A nonzero
                // result from RemovePage skips the pane adjustment for that name.
                var removed = RemovePage(objectName);
                Chart.SelectObject(objectName);
                if (removed != 0) continue;
                // Pane adjustment applies only with more than one panel. The panel is found from
                // the rounded MinValue, given this renderer's MinValue, and then the panel at
                // Phase is refreshed.
                if (Chart.GetPanelCount() <= 1) continue;

                var panelIndex = Chart.GetPanelIndex((int)Math.Round(MinValue));
                if (panelIndex == -1) continue;

                Chart.Panels[panelIndex].MinValue = MinValue;
                Chart.RefreshPanel(Phase);
            }

            // The chart is updated once after the loop. The method returns true even if every name
            // was skipped.
            Chart.UpdateChart(false);
            return true;
        }

        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Returns the font of specified object.
        /// </summary>
        /// <param name="name">The object id.</param>
        /// <returns>The font or null value.</returns>
        ////////////////////////////////////////////////////////////////////////
        public Font GetFont(string name)
        {
            // Objects in Labels, Candles or DrawingCache have no font here and give null. Only
            // Lines and Markers entries return their font.
            name = RectangleDrawing.NormalizeText(name, 44, 100);

            if (Labels.ContainsKey(name)) return null;
            if (Candles.ContainsKey(name)) return null;
            if (DrawingCache.ContainsKey(name)) return null;
            if (Lines.TryGetValue(name, out DrawingObject3 line)) return line != null ? line.Font : null;
            if (!Markers.TryGetValue(name, out AxisLayer marker)) return null;

            return marker != null ? marker.Font : null;
        }

        /// <summary>
        /// Sets the specified font of the object.
        /// </summary>
        /// <param name="name">The object id.</param>
        /// <param name="font">The font.</param>
        /// <returns>True - success, False - failure.</returns>
        ////////////////////////////////////////////////////////////////////////
        public bool SetFont(string name, Font font)
        {
            // For Labels, Candles and DrawingCache names, this reports success without storing the
            // font, so the caller keeps ownership of it.
            name = RectangleDrawing.NormalizeText(name, 342, 286);

            if (Labels.ContainsKey(name)) return true;
            if (Candles.ContainsKey(name)) return true;

            if (DrawingCache.ContainsKey(name)) return true;
            if (Lines.TryGetValue(name, out DrawingObject3 line))
            {
                // The previous font is disposed before replacement, and the object then owns the
                // new font.
                if (line.Font != null) line.Font.Dispose();
                line.Font = font;

                return true;
            }
            // An unknown name returns false and the font is not stored.
            if (!Markers.TryGetValue(name, out AxisLayer marker)) return false;

            if (marker.Font != null) marker.Font.Dispose();
            marker.Font = font;

            return true;
        }
    }
}
