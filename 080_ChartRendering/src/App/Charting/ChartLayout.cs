/*
 * Lays out and draws a legend for a chart panel, with one entry per price series and per
 * indicator. It then uses the positions from the last draw to answer mouse hover and key presses
 * over those entries. Render builds a fresh list of SeriesInfo entries through AddLegendInfo,
 * which measures text and places each entry with SetLayoutPosition and PreCalculateLegend,
 * wrapping to a new row when an entry passes LegendRight. After NormalizeLegendHeight equalises
 * heights, Render paints backgrounds, swatches, text and optional value pairs. The finished list
 * is published through a ThreadSafeObject, so OnMouseMove and OnKeyDown hit-test against the
 * geometry of the most recent Render, and they return false until one has completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.Charting
{
    /// <summary>
    /// It is responsible for onscreen legend rendering.
    /// </summary>
    internal sealed class ChartLayout
    {
        #region Fields

        /// <summary>
        /// Entries from the most recent Render, or null before the first one. Render builds a new
        /// list and assigns it only after every entry is laid out and drawn, so the input handlers
        /// read the previous list until then.
        /// </summary>
        private readonly ThreadSafeObject<List<SeriesInfo>> lastLegendInfo = new ThreadSafeObject<List<SeriesInfo>>(null);
        private float legendHeight;
        /// <summary>
        /// Supplies the chart, the series collection and the ChartTop and Margin offsets that
        /// position the legend.
        /// </summary>
        private readonly ChartCache panel;

        #endregion

        #region Properties

        /// <summary>
        /// Distance in pixels from the top of the chart area (ChartTop plus Margin) to the lowest
        /// entry bottom, as set by the last Render. It stays 0 until a Render gets past its null
        /// checks, and an early return keeps the previous value.
        /// </summary>
        public float Height
        {
            get { return legendHeight; }
            private set { legendHeight = value; }
        }

        #endregion

        #region Constructor

        public ChartLayout(ChartCache panel)
        {
            this.panel = panel;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the entries for every price series and indicator, lays them out left to right
        /// with wrapping, draws them, and then records Height and the entry list for hit-testing.
        /// It does nothing when the graphics object or the chart is null.
        /// </summary>
        public void Render(D2DGraphics g)
        {
            if (g == null || panel?.Chart == null)
                return;

            var bottomColor = panel.Chart.BackGradientBottom;
            var bottomBrightness = PriceAggregator.ComputeLuminanceIndex(ref bottomColor, 862, 852);
            var topColor = panel.Chart.BackGradientTop;
            var topBrightness = PriceAggregator.ComputeLuminanceIndex(ref topColor, 265, 259);
            // The average of the gradient's bottom and top brightness decides the price swatch
            // colours in AddLegendInfo, where a value above 127 counts as a light background. For
            // example, 200 and 100 give 150, which selects Green and Red.
            var backgroundBrightness = (bottomBrightness + topBrightness) / 2;

            // The layout cursor starts 1 pixel in from the left and 1 pixel below ChartTop plus
            // Margin. AddLegendInfo moves it forward by ref as entries are placed.
            var xOffset = 1f;
            var yOffset = (float)(panel.ChartTop + panel.Margin + 1d);

            var legendInfoList = new List<SeriesInfo>();

            // Two passes put every price series entry before any indicator entry, each group in
            // ascending ZOrder. Series of any other type get no entry.
            foreach (var item in panel.Series.OrderBy(order => order.Value.ZOrder))
            {
                if (!(item.Value is CandleCursorHandler))
                    continue;

                AddLegendInfo(g, item.Value, legendInfoList, ref xOffset, ref yOffset, backgroundBrightness);
            }

            foreach (var item in panel.Series.OrderBy(order => order.Value.ZOrder))
            {
                if (!(item.Value is ChartIndicator))
                    continue;

                AddLegendInfo(g, item.Value, legendInfoList, ref xOffset, ref yOffset, backgroundBrightness);
            }

            // SetLayoutPosition normalises only when it wraps, so this final call covers entries
            // added after the last wrap. Because the call spans the whole list, every entry ends
            // with the height of the tallest one.
            NormalizeLegendHeight(legendInfoList);

            var maxBottom = 0f;

            foreach (var info in legendInfoList)
            {
                if (info == null)
                    continue;

                // Fills the entry's hover area with the selection colour. It returns black or
                // white text for contrast and passes the selection colour out for DrawValues.
                var fgColor = GetBgColor(g, info.hoverArea, out var selectionColor);

                // Antialiasing is turned off only for the 1-pixel border so it lands on whole
                // pixels. The earlier setting is restored afterwards so the rest of the drawing is
                // unaffected.
                var antialias = g.Antialias;
                g.Antialias = false;
                g.DrawRectangle(
                    info.hoverArea,
                    fgColor,
                    1f,
                    D2DDashStyle.Solid,
                    D2DCapStyle.Flat,
                    D2DCapStyle.Flat,
                    D2DCapStyle.Round,
                    D2DLineJoinStyle.Miter,
                    null);
                g.Antialias = antialias;

                // A null series counts as not created, so its swatch also gets the crossed-out
                // mark.
                DrawColors(g, info.editButtonRect, info.colors, fgColor, info.series?.IsCreated ?? false);

                g.DrawText(
                    info.seriesText,
                    fgColor,
                    panel.Chart.Font,
                    info.locationRect,
                    DWriteTextAlignment.Leading,
                    DWriteParagraphAlignment.Center,
                    panel.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    panel.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal,
                    DWriteWordWrapping.NoWrap,
                    DWriteTextOptions.Clip);

                // Only price entries that met the conditions in AddLegendInfo carry both values,
                // so only those draw the extra label and value pair.
                if (info.firstValue != null && info.secondValue != null)
                    DrawValues(g, info, fgColor, selectionColor);

                maxBottom = Math.Max(maxBottom, info.hoverArea.bottom);
            }

            // Converts the lowest absolute bottom into a height relative to the legend origin. For
            // example, ChartTop 20, Margin 5 and a lowest bottom of 42 give a Height of 17.
            maxBottom -= (float)(panel.ChartTop + panel.Margin);

            Height = maxBottom;

            lastLegendInfo.Value = legendInfoList;
        }

        /// <summary>
        /// Returns true when the point lies in any entry's hover area from the last Render. It
        /// switches to the open-hand cursor only when the current cursor is the default, so any
        /// other cursor already applied is left alone. It returns false when there is no cursor
        /// controller or no completed render.
        /// </summary>
        public bool OnMouseMove(D2DPoint location)
        {
            if (panel?.Chart?.CursorController == null)
                return false;

            var legendInfoList = lastLegendInfo.Value;
            if (legendInfoList == null)
                return false;

            foreach (var info in legendInfoList)
            {
                if (info == null || !info.hoverArea.Contains(location))
                    continue;

                if (panel.Chart.CursorController.CurrentCursor == MouseCursorEnum.MOUSE_DEFAULT)
                    panel.Chart.CursorController.ApplyCursor(MouseCursorEnum.MOUSE_OPEN_HAND);

                return true;
            }

            return false;
        }

        /// <summary>
        /// The first entry whose hover area contains the point handles the key, and the method
        /// returns true once an action has run. Menus open at the entry's bottom-left corner,
        /// rounded to whole pixels and moved 1 pixel down.
        /// </summary>
        public bool OnKeyDown(Keys keys, D2DPoint location)
        {
            if (panel?.Chart == null)
                return false;

            var legendInfoList = lastLegendInfo.Value;
            if (legendInfoList == null)
                return false;

            foreach (var info in legendInfoList)
            {
                if (info == null || !info.hoverArea.Contains(location))
                    continue;

                var menuPosX = (int)Math.Round(info.hoverArea.left);
                var menuPosY = (int)Math.Round(info.hoverArea.bottom + 1);

                // For a price entry, a Shift key reselects the active symbol and any other key
                // opens the series menu. Either way the key is reported as handled.
                if (info.series is CandleCursorHandler priceSeries)
                {
                    switch (keys)
                    {
                        case Keys.Shift:
                        case Keys.ShiftKey:
                        case Keys.LShiftKey:
                        case Keys.RShiftKey:
                            panel.Chart.SelectSymbol(panel.Chart.ActiveSymbol, false);
                            break;
                        default:
                            panel.Chart.ShowSeriesMenu(panel, priceSeries, menuPosX, menuPosY);
                            break;
                    }

                    return true;
                }

                // An entry whose series is neither type returns false at once, without checking
                // later entries.
                var indicator = info.series as ChartIndicator;
                if (indicator == null)
                    return false;

                switch (keys)
                {
                    case Keys.Control:
                    case Keys.ControlKey:
                    case Keys.LControlKey:
                    case Keys.RControlKey:
                        // Removal is queued on contextMenuPipe with a lambda that captures the
                        // indicator name, instead of running inside this handler.
                        panel.Chart.contextMenuPipe.Enqueue(() => panel.Chart.RemoveSeries(indicator.Name));
                        return true;
                    case Keys.Shift:
                    case Keys.ShiftKey:
                    case Keys.LShiftKey:
                    case Keys.RShiftKey:
                        panel.Chart.EditIndicator(indicator.Name);
                        return true;
                }

                // The indicator menu variant depends on whether the panel holds any price series
                // at all, not on this entry.
                var hasPriceSeries = panel.Series.Any(kvp => kvp.Value is CandleCursorHandler);

                if (hasPriceSeries)
                    panel.Chart.ShowIndicatorMenu(panel, indicator, menuPosX, menuPosY);
                else
                    panel.Chart.ShowIndicatorMenuWithoutPrice(panel, indicator, menuPosX, menuPosY);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates one SeriesInfo for the series, with its text, swatch colours and, for price
        /// series, an optional value pair. It positions the entry at the shared x and y cursor and
        /// then appends it to the list.
        /// </summary>
        private void AddLegendInfo(D2DGraphics canvas, ChartDrawingObject series, List<SeriesInfo> legendInfoList, ref float x, ref float y, int backgroundBrightness)
        {
            var showLongName = panel?.Chart?.ShowIndicatorsLongNames == true;

            var info = new SeriesInfo
            {
                series = series,
            };

            if (series is CandleCursorHandler priceSeries)
            {
                // The null-conditional chain falls back to the localized text when the panel or
                // chart is missing. The result is then prefixed with the status text, separated by
                // a space.
                info.seriesText = panel?.Chart?.PriceStyle.AsText() ?? LocalizedStrings.GetResourceText19();
                info.seriesText = string.Format("{0} {1}", StringResources.GetStatusText(), info.seriesText);

                // A value pair is built only when GetBorderColor returns true and a symbol
                // selection exists. The first value comes from GetIsSelected and the second from
                // GetStrokeStyle.
                if (priceSeries.GetBorderColor())
                {
                    if (priceSeries.GetSymbolSelection() != null)
                    {
                        var firstValue = new SeriesValue
                        {
                            label = SeriesInfo.FirstLabel,
                            value = priceSeries.GetIsSelected(),
                        };
                        var firstSelection = priceSeries.GetSymbolSelection();
                        // The selection is read again for each value, and a null result leaves
                        // that value's text null.
                        firstValue.valueText = firstSelection == null
                            ? null
                            : FibonacciTimeZoneTool.FormatProfitLoss(firstSelection, (double)priceSeries.GetIsSelected(), 422, '\u01F1');
                        info.firstValue = firstValue;

                        var secondValue = new SeriesValue
                        {
                            label = SeriesInfo.SecondLabel,
                            value = priceSeries.GetStrokeStyle(),
                        };
                        var secondSelection = priceSeries.GetSymbolSelection();
                        secondValue.valueText = secondSelection == null
                            ? null
                            : FibonacciTimeZoneTool.FormatProfitLoss(secondSelection, (double)priceSeries.GetStrokeStyle(), 106, '=');
                        info.secondValue = secondValue;
                    }
                }

                // A brightness above 127 picks the darker Green and Red, and anything lower picks
                // PaleGreen and Coral. For example, 128 gives Green and 127 gives PaleGreen.
                var upBarColor = backgroundBrightness > 127 ? D2DColor.Green : D2DColor.PaleGreen;
                var downBarColor = backgroundBrightness > 127 ? D2DColor.Red : D2DColor.Coral;

                info.colors.Add(upBarColor);
                info.colors.Add(downBarColor);
            }
            else if (series is ChartIndicator indicator)
            {
                // ShowIndicatorsLongNames picks between the indicator's two text sources.
                info.seriesText = showLongName ? indicator.GetSecondaryColor() : indicator.GetStrokeStyle();

                // Lines are ordered by seriesIndex, with null values sorting as 0. Those null
                // values are then skipped, so each non-null line adds one swatch stripe.
                foreach (var line in indicator.GetGlowColor().OrderBy(order => order.Value == null ? 0 : order.Value.seriesIndex))
                {
                    if (line.Value != null)
                        info.colors.Add(line.Value.lineColor);
                }
            }

            // The measured text size drives every rectangle that SetLayoutPosition computes.
            var textSize = panel.Chart.MeasureLegendText(canvas, info.seriesText, panel.Chart.Font);
            SetLayoutPosition(canvas, info, ref x, ref y, textSize, legendInfoList);

            legendInfoList.Add(info);
        }

        /// <summary>
        /// Places the entry at the cursor and wraps it to a new row when its right edge passes
        /// LegendRight. It then advances x to the entry's right edge. For example, x 1, y 10 and
        /// text 50 by 12 give a swatch at (5,14) sized 8 by 8, text from 15 to 69, and a hover area
        /// from 1 to 69 that is 16 high.
        /// </summary>
        private void SetLayoutPosition(D2DGraphics canvas, SeriesInfo info, ref float x, ref float y, D2DSize textSize, List<SeriesInfo> legendInfoList)
        {
            if (info == null)
                return;

            var height = textSize.height;

            info.editButtonRect = new D2DRect(x + 4, y + 4, height - 4, height - 4);
            info.locationRect = new D2DRect(info.editButtonRect.right + 2, y, textSize.width + 4, height + 4);
            info.hoverArea = new D2DRect(x, y, info.locationRect.right - x, info.locationRect.Height);

            // Widening the hover area for any value pair first means the wrap test below includes
            // the values.
            PreCalculateLegend(canvas, info);

            // On a wrap, all entries so far are normalised and the row advances by their shared
            // height. x restarts at 0 rather than 1. An entry wider than LegendRight is still
            // placed on the new row, with no second wrap.
            if (info.hoverArea.right > panel.Chart.LegendRight)
            {
                var lineHeight = NormalizeLegendHeight(legendInfoList);
                x = 0f;
                y += lineHeight;

                info.editButtonRect = new D2DRect(x + 4, y + 4, textSize.height - 4, height - 4);
                info.locationRect = new D2DRect(info.editButtonRect.right + 2, y, textSize.width + 4, height + 4);
                info.hoverArea = new D2DRect(x, y, info.locationRect.right - x, info.locationRect.Height);

                PreCalculateLegend(canvas, info);
            }

            // The next entry begins exactly at this entry's right edge, with no gap.
            x = info.hoverArea.right;
        }

        /// <summary>
        /// For entries that have both values, measures the four strings and uses the largest of
        /// those heights and the text row height. It chains label and value rectangles starting 8
        /// pixels right of the hover area, then enlarges the entry's rectangles to the common
        /// height and stretches the hover area 4 pixels past the last value.
        /// </summary>
        private void PreCalculateLegend(D2DGraphics canvas, SeriesInfo info)
        {
            if (canvas == null || info == null)
                return;

            // The text height is taken back out of locationRect, which SetLayoutPosition made 4
            // pixels taller than the text.
            var height = info.locationRect.Height - 4;

            if (info.firstValue == null || info.secondValue == null)
                return;

            info.firstValue.labelSize = panel.Chart.MeasureLegendText(canvas, info.firstValue.label, panel.Chart.Font);
            info.firstValue.valueSize = panel.Chart.MeasureLegendText(canvas, info.firstValue.valueText, panel.Chart.Font);
            info.secondValue.labelSize = panel.Chart.MeasureLegendText(canvas, info.secondValue.label, panel.Chart.Font);
            info.secondValue.valueSize = panel.Chart.MeasureLegendText(canvas, info.secondValue.valueText, panel.Chart.Font);

            height = Math.Max(height, info.firstValue.labelSize.height);
            height = Math.Max(height, info.firstValue.valueSize.height);
            height = Math.Max(height, info.secondValue.labelSize.height);
            height = Math.Max(height, info.secondValue.valueSize.height);

            // Label one, value one, label two and value two sit end to end with no gaps, and all
            // share the hover area's top.
            info.firstValue.labelRect = new D2DRect(info.hoverArea.right + 8, info.hoverArea.top, info.firstValue.labelSize.width, height + 4);
            info.firstValue.valueRect = new D2DRect(info.firstValue.labelRect.right, info.hoverArea.top, info.firstValue.valueSize.width, height + 4);
            info.secondValue.labelRect = new D2DRect(info.firstValue.valueRect.right, info.hoverArea.top, info.secondValue.labelSize.width, height + 4);
            info.secondValue.valueRect = new D2DRect(info.secondValue.labelRect.right, info.hoverArea.top, info.secondValue.valueSize.width, height + 4);

            info.editButtonRect.Height = height - 4;
            info.locationRect.Height = height + 4;
            info.hoverArea.Height = height + 4;
            // Stretching the hover area over the values makes them part of the hit-test and the
            // drawn background.
            info.hoverArea.right = info.secondValue.valueRect.right + 4;
        }

        /// <summary>
        /// Raises every non-null entry to the tallest hover height and moves its swatch down by
        /// half the difference, so it stays vertically centred. For example, heights 16 and 20 make
        /// the 16-high entry 20 high with its swatch 2 pixels lower. It returns 0 for a null or
        /// empty list and negative infinity when every entry is null.
        /// </summary>
        private static float NormalizeLegendHeight(List<SeriesInfo> infoList)
        {
            if (infoList == null || infoList.Count == 0)
                return 0;

            var max = float.NegativeInfinity;

            foreach (var info in infoList)
            {
                if (info == null)
                    continue;

                max = Math.Max(info.hoverArea.Height, max);
            }

            foreach (var info in infoList)
            {
                if (info == null)
                    continue;

                var delta = max - info.hoverArea.Height;
                info.hoverArea.Height = max;
                info.editButtonRect.top += delta * 0.5f;
                info.locationRect.Height = max;
            }

            return max;
        }

        /// <summary>
        /// Splits the swatch into stripes, one per colour, each as wide as the rectangle's height
        /// divided by the colour count. For example, a height of 8 with two colours gives two
        /// 4-pixel stripes. An empty colour list draws nothing, not even the cross.
        /// </summary>
        private static void DrawColors(D2DGraphics canvas, D2DRect rect, List<D2DColor> colors, D2DColor borderColor, bool isCreated)
        {
            if (colors.Count < 1)
                return;

            var colorWidth = rect.Height / colors.Count;

            for (var i = 0; i < colors.Count; i++)
            {
                var colorPosX = rect.left + i * colorWidth;

                canvas.FillRectangle(colorPosX, rect.top, colorWidth, rect.Height, colors[i]);
            }

            if (isCreated)
                return;

            // The two diagonals in the border colour draw an X over the swatch of a series that is
            // not created.
            canvas.DrawLine(rect.left, rect.top, rect.right, rect.bottom, borderColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            canvas.DrawLine(rect.left, rect.bottom, rect.right, rect.top, borderColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        }

        /// <summary>
        /// Paints the selection colour as the entry background. It returns black text when that
        /// colour's luminance index is above 127 and white text otherwise.
        /// </summary>
        private D2DColor GetBgColor(D2DGraphics canvas, D2DRect rect, out D2DColor selectionColor)
        {
            selectionColor = panel.Chart.SelectionColor;
            canvas.FillRectangle(rect, selectionColor);

            if (PriceAggregator.ComputeLuminanceIndex(ref selectionColor, 762, 752) > 127)
            {
                return D2DColor.Black;
            }

            return D2DColor.White;
        }

        /// <summary>
        /// Colours each value by its sign, using whichever up or down colour contrasts more with
        /// the background. Labels, and values that are zero, use the foreground colour.
        /// </summary>
        private void DrawValues(D2DGraphics canvas, SeriesInfo info, D2DColor fgColor, D2DColor bgColor)
        {
            if (canvas == null || info == null || info.firstValue == null || info.secondValue == null)
                return;

            var bgLuminance = PointAndFigureParameters.GetRelativeLuminance(ref bgColor, 474, 410);
            var color = D2DColor.Green;
            var greenLuminance = PointAndFigureParameters.GetRelativeLuminance(ref color, 85, 21);
            color = D2DColor.PaleGreen;
            var paleGreenLuminance = PointAndFigureParameters.GetRelativeLuminance(ref color, 822, 886);
            color = D2DColor.Red;
            var redLuminance = PointAndFigureParameters.GetRelativeLuminance(ref color, 299, 363);
            color = D2DColor.Coral;
            var coralLuminance = PointAndFigureParameters.GetRelativeLuminance(ref color, 218, 154);

            // Each ratio divides the lighter luminance plus 0.05 by the darker luminance plus
            // 0.05, so it is always at least 1. For example, a background of 1.0 against a colour
            // of 0.2 gives 1.05 / 0.25 = 4.2.
            var greenContrast = bgLuminance > greenLuminance
                ? (bgLuminance + 0.05) / (greenLuminance + 0.05)
                : (greenLuminance + 0.05) / (bgLuminance + 0.05);
            var paleGreenContrast = bgLuminance > paleGreenLuminance
                ? (bgLuminance + 0.05) / (paleGreenLuminance + 0.05)
                : (paleGreenLuminance + 0.05) / (bgLuminance + 0.05);
            var redContrast = bgLuminance > redLuminance
                ? (bgLuminance + 0.05) / (redLuminance + 0.05)
                : (redLuminance + 0.05) / (bgLuminance + 0.05);
            var coralContrast = bgLuminance > coralLuminance
                ? (bgLuminance + 0.05) / (coralLuminance + 0.05)
                : (coralLuminance + 0.05) / (bgLuminance + 0.05);

            // A tie in contrast goes to PaleGreen or Coral, because the stronger colours need a
            // strictly greater ratio.
            var upColor = greenContrast > paleGreenContrast ? D2DColor.Green : D2DColor.PaleGreen;
            var downColor = redContrast > coralContrast ? D2DColor.Red : D2DColor.Coral;

            var firstColor = fgColor;
            var secondColor = fgColor;

            // A zero value keeps the foreground colour, a positive value takes upColor and a
            // negative value takes downColor.
            if (Math.Abs(info.firstValue.value) > decimal.Zero)
                firstColor = info.firstValue.value > decimal.Zero ? upColor : downColor;

            if (Math.Abs(info.secondValue.value) > decimal.Zero)
                secondColor = info.secondValue.value > decimal.Zero ? upColor : downColor;

            canvas.DrawText(
                SeriesInfo.FirstLabel,
                fgColor,
                panel.Chart.Font,
                info.firstValue.labelRect,
                DWriteTextAlignment.Leading,
                DWriteParagraphAlignment.Center,
                panel.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                panel.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                DWriteFontStretch.Normal,
                DWriteWordWrapping.NoWrap,
                DWriteTextOptions.Clip);

            canvas.DrawText(
                info.firstValue.valueText,
                firstColor,
                panel.Chart.Font,
                info.firstValue.valueRect,
                DWriteTextAlignment.Leading,
                DWriteParagraphAlignment.Center,
                panel.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                panel.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                DWriteFontStretch.Normal,
                DWriteWordWrapping.NoWrap,
                DWriteTextOptions.Clip);

            canvas.DrawText(
                SeriesInfo.SecondLabel,
                fgColor,
                panel.Chart.Font,
                info.secondValue.labelRect,
                DWriteTextAlignment.Leading,
                DWriteParagraphAlignment.Center,
                panel.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                panel.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                DWriteFontStretch.Normal,
                DWriteWordWrapping.NoWrap,
                DWriteTextOptions.Clip);

            canvas.DrawText(
                info.secondValue.valueText,
                secondColor,
                panel.Chart.Font,
                info.secondValue.valueRect,
                DWriteTextAlignment.Leading,
                DWriteParagraphAlignment.Center,
                panel.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                panel.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                DWriteFontStretch.Normal,
                DWriteWordWrapping.NoWrap,
                DWriteTextOptions.Clip);
        }

        #endregion

        #region Support Types

        /// <summary>
        /// One label and value pair. PreCalculateLegend fills the sizes and rectangles, and the
        /// sign of value decides its colour in DrawValues.
        /// </summary>
        private sealed class SeriesValue
        {
            public string label;
            public D2DRect labelRect;
            public D2DSize labelSize;
            public decimal value;
            public D2DRect valueRect;
            public D2DSize valueSize;
            public string valueText;
        }

        /// <summary>
        /// Content and geometry for one legend entry in one Render. NormalizeLegendHeight and
        /// PreCalculateLegend change its rectangles after they are first placed.
        /// </summary>
        private sealed class SeriesInfo
        {
            /// <summary>
            /// Resolved once and shared by every entry. DrawValues draws these directly rather than
            /// the label stored on each SeriesValue.
            /// </summary>
            public static readonly string FirstLabel = LocalizedStrings.GetResourceText16();
            public static readonly string SecondLabel = LocalizedStrings.GetResourceText15();

            public D2DRect editButtonRect;
            public D2DRect hoverArea;
            public SeriesValue secondValue;
            public SeriesValue firstValue;
            public ChartDrawingObject series;
            public string seriesText;
            public D2DRect locationRect;
            /// <summary>
            /// One swatch stripe per colour: two for a price entry, and one per non-null line for
            /// an indicator entry.
            /// </summary>
            public readonly List<D2DColor> colors = new List<D2DColor>();
        }

        #endregion
    };
}
