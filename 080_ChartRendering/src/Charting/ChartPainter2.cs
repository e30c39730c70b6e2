/*
 * Draws value labels beside the chart crosshair with Direct2D for the bar under the cursor. Paint
 * checks the cursor position and finds the bar index, then passes each series store to DrawLabels.
 * DrawLabels gets a price-keyed SortedDictionary of labels from PrepareData, measures every label,
 * and stacks the boxes around the average price. DrawLabel then draws one box and its connector to
 * the cursor point. Each LabelEntry must be measured by Render before Resize and drawing, because
 * Render resets and remeasures all of its sizes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace Charting
{
    /// <summary>
    /// Stateless between calls apart from the control reference; all label data is rebuilt on each
    /// Paint.
    /// </summary>
    internal sealed class ChartPainter2
    {
        #region Properties

        /// <summary>
        /// Holds the chart control; every drawing call reads fonts, colors and plot geometry
        /// through it.
        /// </summary>
        readonly OnPaintEventArgs.ChartControlHolder _settings;

        #endregion

        #region Constructors

        public ChartPainter2(StockChartControl control)
        {
            _settings = new OnPaintEventArgs.ChartControlHolder { Control = control };
        }
        #endregion


        #region Methods

        /// <summary>
        /// x is the cursor's horizontal position in plot coordinates, and xPixel is the pixel
        /// position used to look up the bar. Every rejected input sends a status message through
        /// NotifyTitleChanged and draws nothing.
        /// </summary>
        public void Paint(D2DGraphics g, float x, double xPixel)
        {
            if (_settings.Control == null) return;
            if (g == null) return;

            // A non-significant or negative x means the cursor is not over the plot.
            if (!DateTimeConversions.IsSignificantSingle(x) || x < 0f)
            {
                _settings.Control.NotifyTitleChanged(OnChangeTimeframeArgs.GetCachedString(1, null, null, 2146731001));
                return;
            }

            // Positions past the plot width are rejected the same way, so labels are only drawn
            // inside the plot area.
            if (x > _settings.Control.plotWidth)
            {
                _settings.Control.NotifyTitleChanged(OnChangeTimeframeArgs.GetCachedString(3, null, null, 2146730905));
                return;
            }

            // A negative bar index means no bar lies under the cursor.
            int dataOffset = _settings.Control.BarIndexFromXPixel(xPixel);
            if (dataOffset < 0)
            {
                _settings.Control.NotifyTitleChanged(RealTimeVolumeParameters.DecodeString('\u0088', 1536572816, 7));
                return;
            }

            // Each series store lays out its own label stack independently, using the same bar
            // index and x.
            foreach (var store in _settings.Control.seriesList)
            {
                DrawLabels(g, store, dataOffset, x);
            }
        }

        /// <summary>
        /// Runs in two passes: first it measures all labels to find the common column widths and
        /// the stack height, then it draws them top to bottom.
        /// </summary>
        void DrawLabels(D2DGraphics g, ChartObjectStore store, int dataOffset, float x)
        {
            if (store == null || !store.IsCrosshairVisible) return;

            // A null result means the store is missing or its crosshair is hidden, which is
            // reported; an empty dictionary simply draws nothing.
            var labels = PrepareData(store, dataOffset);
            if (labels == null)
            {
                store.Chart.NotifyTitleChanged(BitmapRenderer.FormatText<string, object>(OnChangeTimeframeArgs.GetCachedString(7, null, null, 2146730915), store.ActiveIndex, 815, '\u0300'));
                return;
            }
            if (labels.Count < 1) return;

            // The upper limit of the stack is the store's lower bound plus both offsets; the store
            // height is the lower limit.
            float top = (float)(store.LowerBound + store.Offset + store.Renderer.Offset);
            float bottom = (float)store.Height;
            // The widths start at negative infinity so the first measured label always sets the
            // maximum.
            float maxSizeWidth = float.NegativeInfinity;
            float maxBoundsWidth = float.NegativeInfinity;
            float totalHeight = 0f;
            double priceSum = 0d;
            int priceCount = 0;

            foreach (var pair in labels)
            {
                // Keys that are not significant are left out of both the average price and the
                // height total.
                if (!DateTimeConversions.IsSignificant(pair.Key))
                {
                    store.Chart.NotifyTitleChanged(BitmapRenderer.FormatText<string, object>(AverageTrueRangeIndicator.DisplayItemState.LookupString(2, null, 371910533), store.ActiveIndex, 560, 'ɟ'));
                    continue;
                }

                priceSum += pair.Key;
                priceCount++;

                var label = pair.Value;
                if (label == null)
                {
                    store.Chart.NotifyTitleChanged(BitmapRenderer.FormatText<string, object>(RealTimeVolumeParameters.DecodeString('y', 1536573044, 5), store.ActiveIndex, 664, '˷'));
                    continue;
                }

                // Render must come before reading Size, Bounds or Extent, because it resets and
                // remeasures them.
                label.Render(g, _settings.Control);
                D2DSize size = label.Size;
                D2DSize bounds = label.Bounds;
                // The height is 8 px of padding plus the taller of the names column and the values
                // column.
                float height = 8f + ITextEditorForm.ResolveMaximum(size.height, bounds.height, 87, 'E');

                D2DSize extent = label.Extent;
                // A usable title extent changes both the width and the height of this label.
                if (!DomHeatmapIndicator.IsInvalidSize(ref extent, 738, 'ʧ'))
                {
                    // The column layout is 2 px padding, names, a 16 px gap, values and 2 px
                    // padding. For example, names 50 and values 40 give 110; a title 130 wide
                    // leaves an extra 20, which widens the names column to 70.
                    float width = 2f + size.width + 16f + bounds.width + 2f;
                    float extra = label.Extent.width - width;
                    if (extra > float.Epsilon)
                    {
                        size.width += extra;
                    }

                    // With both columns present, twice the title height is added. Otherwise the
                    // box holds only the title, so the height is replaced by 8 plus the title
                    // height.
                    if (!RenkoParameters.IsEmptyString(label.Subtitle, 524, 587) &&
                        !RenkoParameters.IsEmptyString(label.Description, 543, 600))
                    {
                        height += 2f * label.Extent.height;
                    }
                    else
                    {
                        height = 8f + label.Extent.height;
                    }
                }

                // The running maxima become the shared column widths, so every box in the stack
                // lines up.
                maxSizeWidth = ITextEditorForm.ResolveMaximum(maxSizeWidth, size.width, 78, '\\');
                maxBoundsWidth = ITextEditorForm.ResolveMaximum(maxBoundsWidth, bounds.width, 607, 'ɍ');
                totalHeight += height;
            }

            // One pixel separates each pair of stacked labels, which matches the 1 px step added
            // when drawing.
            if (labels.Count > 1)
            {
                totalHeight += labels.Count - 1;
            }
            float halfHeight = totalHeight * 0.5f;
            // Averages the valid keys. For example, prices 100 and 102 give 101, and the stack is
            // centered on its y.
            if (priceCount > 0)
            {
                priceSum /= priceCount;
            }

            // Centers the stack on the average price, then clamps it to the store. The bottom
            // clamp runs last, so it wins when the stack is taller than the space.
            float y = (float)store.PriceToY(priceSum) - halfHeight;
            if (y < top)
            {
                y = top;
            }
            // For example, with a bottom of 300 and a total height of 120, a y of 250 is moved to
            // 180.
            if (y + totalHeight > bottom)
            {
                y = bottom - totalHeight;
            }

            // Draws labels in descending key order from the top y downward; each label's returned
            // height sets where the next one starts.
            foreach (var pair in labels.OrderByDescending(item => item.Key))
            {
                float labelHeight = DrawLabel(g, store, pair.Key, pair.Value, maxSizeWidth, maxBoundsWidth, x, y);
                y += labelHeight + 1f;
            }
        }

        /// <summary>
        /// Draws one label box with its title, names and values, plus a connector from the cursor
        /// point at the label's price to the box's vertical center. It returns the box height so
        /// the caller can stack the next box below it.
        /// </summary>
        float DrawLabel(D2DGraphics g, ChartObjectStore store, double price, LabelEntry label, float maxSizeWidth, float maxBoundsWidth, float x, float top)
        {
            // A missing label is reported and takes no height.
            if (label == null)
            {
                if (store != null)
                {
                    var chart = store.Chart;
                    if (chart != null)
                    {
                        chart.NotifyTitleChanged(BitmapRenderer.FormatText<string, object>(OnChangeTooltipArgs.DecodeString(7, null, 234845434, null), store.ActiveIndex, 184, '×'));
                    }
                }
                return 0f;
            }

            float priceY = (float)store.PriceToY(price);
            // Overwrites the measured column widths with the stack-wide maxima; this depends on
            // Render having already run for this label in DrawLabels.
            label.Resize(maxSizeWidth, maxBoundsWidth);
            string subtitle = label.Subtitle;
            string description = label.Description;
            D2DSize size = label.Size;
            D2DSize bounds = label.Bounds;
            // Same height and width rules as the measuring pass in DrawLabels, now using the
            // shared widths.
            float height = 8f + ITextEditorForm.ResolveMaximum(size.height, bounds.height, 71, 'U');
            float width = 2f + size.width + 16f + bounds.width + 2f;

            D2DSize extent = label.Extent;
            if (!DomHeatmapIndicator.IsInvalidSize(ref extent, 244, '±'))
            {
                if (!RenkoParameters.IsEmptyString(subtitle, 992, 935) &&
                    !RenkoParameters.IsEmptyString(description, 999, 928))
                {
                    height += 2f * label.Extent.height;
                }
                else
                {
                    height = 8f + label.Extent.height;
                }
                // Here the title can widen the box itself instead of the names column.
                width = ITextEditorForm.ResolveMaximum(width, label.Extent.width, 995, 'ϱ');
            }

            // The box sits 80 px left of the cursor, and the connector ends at its right edge. If
            // that would start at or left of 0, the box flips to 80 px right of the cursor and the
            // connector ends at its left edge.
            float left = x - width - 80f;
            float lineEndX = left + width;
            bool onLeft = true;
            if (left <= 0f)
            {
                left = x + 80f;
                lineEndX = left;
                onLeft = false;
            }

            // The box center's y is where the connector meets the box.
            var box = new D2DRect(left, top, width, height);
            float centerY = OnFlatOpenPositionArgs.GetRectCenter(ref box, 591, 'ȧ').y;

            D2DColor textColor;
            // Fills the background first so the border and text are drawn on top, and picks a text
            // color that contrasts with it.
            FillBackground(g, box, out textColor);
            AreaOpacityEnumExtensions.DrawRectangleStyled(g, box, label.Color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 949, 1018);

            // The names column starts 2 px inside the box, and the values column starts after the
            // 16 px gap.
            var subtitleRect = new D2DRect(left + 2f, box.top + 2f, size.width, size.height + 4f);
            var descriptionRect = new D2DRect(left + 2f + size.width + 16f, box.top + 2f, bounds.width, bounds.height + 4f);

            extent = label.Extent;
            if (!DomHeatmapIndicator.IsInvalidSize(ref extent, 453, 'ƀ'))
            {
                // The title spans the box width minus 2 px on each side, at the top of the box.
                var titleRect = new D2DRect(left + 2f, box.top + 2f, width - 4f, label.Extent.height);
                // With no names or values, the title rectangle is stretched to the box height
                // minus 4 px so the title is centered vertically.
                if (RenkoParameters.IsEmptyString(subtitle, 116, 51) &&
                    RenkoParameters.IsEmptyString(description, 926, 985))
                {
                    OnItemMouseEventArgs.SetRectHeight(ref titleRect, PlotBox.ScaleHeight(ref box, 467, 488) - 4f, 'Ȩ', 'ȟ');
                }

                HeikinAshiSeriesRenderer.DrawFontText(g, label.Title, textColor,
                    AlertLine.GetControlFont<Control>(_settings.Control, 789, '\u031B'), titleRect,
                    DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
                    ChartPageState.IsFontBold(AlertLine.GetControlFont<Control>(_settings.Control, 456, 'ǆ'), 132, 'Ý') ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    LocalizedStrings.IsFontItalic(AlertLine.GetControlFont<Control>(_settings.Control, 630, 'ɸ'), 321, 350) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 248, '¼');

                // Both columns move down by twice the title height, matching the extra height
                // added for the title.
                MathHelpers.OffsetRect(ref subtitleRect, 0f, 2f * label.Extent.height, 'Ǫ', 455);
                MathHelpers.OffsetRect(ref descriptionRect, 0f, 2f * label.Extent.height, '/', 2);
            }

            // Names are left-aligned and clipped without wrapping, in the control's font style.
            if (!RenkoParameters.IsEmptyString(subtitle, 490, 429))
            {
                HeikinAshiSeriesRenderer.DrawFontText(g, subtitle, textColor,
                    AlertLine.GetControlFont<Control>(_settings.Control, 792, '\u0316'), subtitleRect,
                    DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
                    ChartPageState.IsFontBold(AlertLine.GetControlFont<Control>(_settings.Control, 211, 'Ý'), 418, 'ǻ') ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    LocalizedStrings.IsFontItalic(AlertLine.GetControlFont<Control>(_settings.Control, 377, 'ŷ'), 136, 151) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 579, 'ȇ');
            }

            if (!RenkoParameters.IsEmptyString(description, 42, 109))
            {
                D2DWinFormExtensions.DrawText(g, description, textColor,
                    AlertLine.GetControlFont<Control>(_settings.Control, 307, 'Ľ'), descriptionRect,
                    DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
                    AlertLine.GetControlFont<Control>(_settings.Control, 165, '«').Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    _settings.Control.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
            }

            // The connector starts 4 px from the cursor on the box's side, which is the edge of
            // the 4 px circle drawn there.
            float lineStartX = onLeft ? x - 4f : x + 4f;
            var center = new D2DPoint(x, priceY);
            var lineStart = new D2DPoint(lineStartX, priceY);
            var lineEnd = new D2DPoint(lineEndX, centerY);

            // When the price and the box center share a y, a straight line is drawn; otherwise a
            // Bezier curve joins the two heights.
            if (Math.Abs(priceY - centerY) < float.Epsilon)
            {
                g.DrawLine(lineStart, lineEnd, label.Color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
            else
            {
                var segments = D2DBezierSegment.CreateSegments(lineStart, lineEnd);
                if (segments != null)
                {
                    g.DrawBeziers(segments, label.Color, 1f, D2DDashStyle.Solid);
                }
            }

            // The circle marks the exact price point on the crosshair, in the crosshair line
            // color.
            g.DrawEllipse(center, 4f, 4f, _settings.Control.CrossHairLineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            return height;
        }

        /// <summary>
        /// Uses the value panel background at 0.9 opacity.
        /// </summary>
        void FillBackground(D2DGraphics g, D2DRect rect, out D2DColor textColor)
        {
            var background = new D2DColor(0.9f, _settings.Control.ValuePanelBackgroundColor);
            VolumeByPriceParameters.BarColoringEnumExtensions.FillRect(g, rect, background, 'Ϯ', 949);
            int luminance = OnChangeChartStyleParametersEventArgs.GetLuminance(ref background, 314, 'Ŏ');
            // Luminance above 127 picks black text, otherwise white; for example, 200 gives black
            // and 60 gives white.
            textColor = luminance > 127 ? D2DColor.Black : D2DColor.White;
        }

        /// <summary>
        /// Builds the labels for one bar, keyed by price. SortedDictionary cannot hold duplicate
        /// keys, so every collision is nudged to a free key instead of replacing an existing label.
        /// </summary>
        static SortedDictionary<double, LabelEntry> PrepareData(ChartObjectStore store, int barIndex)
        {
            if (store == null || !store.IsCrosshairVisible) return null;

            // The step is the price range per pixel of drawable height. For example, a range of 10
            // over 400 px gives 0.025, so nudged labels move about one pixel each.
            double height = store.Height - store.LowerBound - store.Offset;
            double range = store.BaseValue - store.LinearMin;
            // Without a significant height, the step falls back to half a percent of the range.
            double step = DateTimeConversions.IsSignificant(height) ? range / height : range * 0.005;
            // A flat range gives no step, so the default tick of 0.001 is used instead.
            if (step == 0d)
            {
                step = 0.001;
            }

            var result = new SortedDictionary<double, LabelEntry>();

            foreach (var pair in store.Indicators2)
            {
                if (pair.Value == null) continue;

                // AverageTrueRangeIndicator entries are treated as bar-style series: they give one
                // OHLC label and possibly one overlay label.
                var atr = pair.Value as AverageTrueRangeIndicator;
                if (atr != null)
                {
                    // The bar collection comes from GetLineWidth; a missing collection or bar
                    // skips this indicator.
                    var bars = atr.GetLineWidth();
                    BarInterface bar = bars == null ? null : PriceHelpers.GetBar<BarSerieInterface>(bars, barIndex, '¡', 232);
                    if (bar == null) continue;

                    DateTime date = default(DateTime);
                    double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
                    PointAndFigureParameters.ExtractBarValues(bar, ref date, ref open, ref high, ref low, ref close, ref volume, 520, 592);

                    // The label is keyed at the bar's average price, (O+H+L+C)/4. For example, 10,
                    // 12, 9 and 11 give 10.5.
                    double price = (open + high + low + close) * 0.25;
                    // The color combines the indicator's primary color with the average of the
                    // chart's two background gradient colors, each scaled by 0.5.
                    D2DColor color = KagiParameters.AddColors(
                        OnMouseButtonEventArgs.ScaleColor(((ChartIndicator2)atr).GetPrimaryColor(), 0.5f, 984, 1023),
                        OnMouseButtonEventArgs.ScaleColor(
                            KagiParameters.AddColors(
                                OnMouseButtonEventArgs.ScaleColor(store.Chart.BackGradientTop, 0.5f, 591, 616),
                                OnMouseButtonEventArgs.ScaleColor(store.Chart.BackGradientBottom, 0.5f, 521, 558),
                                863, 821),
                            0.5f, 49, 22),
                        867, 777);

                    var label = new LabelEntry { Price = price, Color = color, Series = pair.Value };

                    var selection = atr.GetSecondaryColor();
                    SymbolSelection symbolSelection = selection == null ? null : selection.SymbolSelection;
                    // Which branch runs depends on comparing the symbol selection against null
                    // through AreSymbolsEqual. One branch formats prices with the symbol's
                    // formatting, the other with fixed numeric formats.
                    if (ChartCursorHandler.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbolSelection, null, 147, 181))
                    {
                        label.AddLabel(RealTimeVolumeParameters.DecodeString('\u0010', 1536572719, 0), PriceHelpers.FormatPrice(symbolSelection, open, 280, 350));
                        label.AddLabel(TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(IImbalanceParametersExtensions), 2, 1772198867), PriceHelpers.FormatPrice(symbolSelection, high, 797, 859));
                        label.AddLabel(OnChangeTooltipArgs.DecodeString(1, null, 234846015, null), PriceHelpers.FormatPrice(symbolSelection, low, 271, 329));
                        label.AddLabel(AverageTrueRangeIndicator.DisplayItemState.LookupString(0, null, 371910433), PriceHelpers.FormatPrice(symbolSelection, close, 880, 822));
                    }
                    else
                    {
                        label.AddLabel(RealTimeVolumeParameters.DecodeString('q', 1536572714, 5), open.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(6, null, 1181158812), DrawingTool.GetCulture(288, 347)));
                        label.AddLabel(TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(ChartElement), 1, 1772198864), high.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(2, null, 1181158808), DrawingTool.GetCulture(835, 824)));
                        label.AddLabel(OnChangeTooltipArgs.DecodeString(1, null, 234846015, null), low.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(8, null, 1181158802), DrawingTool.GetCulture(304, 331)));
                        label.AddLabel(AverageTrueRangeIndicator.DisplayItemState.LookupString(6, null, 371910439), close.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(5, null, 1181158815), DrawingTool.GetCulture(979, 936)));
                    }

                    // Change lines need a previous bar, so bar 0 never gets them.
                    if (barIndex > 0)
                    {
                        BarInterface previousBar = bars == null ? null : PriceHelpers.GetBar<BarSerieInterface>(bars, barIndex - 1, '/', 102);
                        if (previousBar != null)
                        {
                            double previousClose = ChartStateRecord.GetClosePrice(previousBar, 266, 277);
                            if (StockChartDX.Resources.Cursors.IsValidPriceValue(previousClose, 'Ţ', 352))
                            {
                                double change = close - previousClose;
                                // For example, a close of 105 against a previous close of 100
                                // gives a change of 5 and a percent change of 5.
                                double changePercent = close * 100d / previousClose - 100d;
                                label.AddLabel(RealTimeVolumeParameters.DecodeString('À', 1536572978, 3),
                                    ChartCursorHandler.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbolSelection, null, 581, 611)
                                        ? PriceHelpers.FormatPrice(symbolSelection, change, 810, 876)
                                        : change.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(7, null, 1181158813), DrawingTool.GetCulture(559, 596)));
                                label.AddLabel(PriceStyleParameters.LookupString(251988316, 'À', 6L, 0), changePercent.ToString(PriceStyleParameters.LookupString(251988249, '\u0005', 6L, 6), DrawingTool.GetCulture(305, 330)));
                            }
                        }
                    }

                    // The OHLC label and the overlay are nudged by the symbol's minimum tick
                    // instead of the pixel step, or by 0.001 when there is no symbol selection.
                    double tick = symbolSelection == null ? 0.001 : TpoProfileCalculator.ComputeMinTick(symbolSelection, price, 153, 'Ü');
                    // The main label moves up and the overlay below moves down, so the two tend to
                    // separate instead of piling on the same side.
                    while (result.ContainsKey(price))
                    {
                        price += tick;
                    }
                    result.Add(price, label);

                    // The overlay label is optional; it is added only when an entry exists and its
                    // content can be read.
                    var overlay = atr.FindVolumeOverlayEntry();
                    string title;
                    Dictionary<string, string> values;
                    double overlayPrice;
                    if (overlay == null || !overlay.TryReadContent(out title, out values, out overlayPrice)) continue;

                    // The overlay carries its own title and key/value lines but no Series, unlike
                    // the main label.
                    var overlayLabel = new LabelEntry { Price = overlayPrice, Color = ((ChartIndicator2)atr).GetPrimaryColor() };
                    overlayLabel.Title = title;
                    foreach (var item in values)
                    {
                        overlayLabel.AddLabel(item.Key, item.Value);
                    }
                    while (result.ContainsKey(overlayPrice))
                    {
                        overlayPrice -= tick;
                    }
                    result.Add(overlayPrice, overlayLabel);
                    continue;
                }

                // Every other indicator gives one label per series that has a significant value at
                // this bar.
                var indicator = pair.Value as ChartIndicator;
                if (indicator == null) continue;

                int seriesCount = indicator.GetSeriesCount();
                // The decimal count comes from the indicator's chart LineThickness, or 3 when
                // there is no chart.
                int decimals = indicator.Chart?.LineThickness ?? 3;
                // A positive count appends that many '#' characters to the prefix, so 3 gives
                // three optional decimal places.
                string format = decimals > 0
                    ? VolumeByPriceParameters.BarColoringEnumExtensions.ConcatText<string, string>(OpenPositionSettingsExtensions.DecodeString(7, 3L, 1323761961), new string('#', decimals), 'Ņ', 381)
                    : OpenPositionSettingsExtensions.DecodeString(1, 10L, 1323761955);

                for (int i = 0; i < seriesCount; i++)
                {
                    var series = indicator.FindSeriesByIndex(i);
                    if (series == null) continue;

                    double value = series.GetValueAt(barIndex);
                    if (!DateTimeConversions.IsSignificant(value)) continue;

                    // The line name combines the indicator label with the series title.
                    var seriesLabel = new LabelEntry { Color = series.Color, Price = value, Series = pair.Value };
                    string text = VolumeOverlayParameters.FormatText<object, object, string>(CandlesFootprintImbalanceAborptionParameters.DecodeString(3, null, 1181158537), indicator.Label, series.Title, 203, 196);
                    seriesLabel.AddLabel(text, value.ToString(format, DrawingTool.GetCulture(493, 406)));

                    // Series values are nudged by the pixel step, unlike the tick used in the
                    // branch above.
                    while (result.ContainsKey(value))
                    {
                        value += step;
                    }
                    result.Add(value, seriesLabel);
                }
            }

            foreach (var pair in store.Lines)
            {
                var tool = pair.Value;
                if (tool == null) continue;
                // Only drawing tools whose start X, rounded to an integer, equals this bar index
                // get a label, placed at the start point's price.
                if ((int)OhlcSeriesPainter.RoundValue(tool.StartPoint.X, 'ȴ', 611) != barIndex) continue;

                double price = tool.StartPoint.Y;
                LabelEntry label;
                var properties = tool.GetProperties();
                // Tool properties become name/value lines. Without properties, the display text
                // becomes a title-only label, and a tool with neither is skipped.
                if (properties != null && properties.Count > 0)
                {
                    label = new LabelEntry { Color = tool.Color, Price = price };
                    foreach (var item in properties)
                    {
                        label.AddLabel(item.Key, item.Value);
                    }
                }
                else
                {
                    string text = tool.GetDisplayText();
                    if (string.IsNullOrEmpty(text)) continue;
                    label = new LabelEntry { Color = tool.Color, Title = text, Price = price };
                }

                while (result.ContainsKey(price))
                {
                    price += step;
                }
                result.Add(price, label);
            }

            // The result can be empty but is never null here, so null in DrawLabels only ever
            // means a missing or hidden store.
            return result;
        }

        /// <summary>
        /// Returns the message's Msg only when key XOR salt minus 102 is zero; any other pair
        /// returns 2.
        /// </summary>
        internal static int ProcessMessage(ref Message message, short key, int salt)
        {
            return ((key ^ salt) - 102) == 0 ? message.Msg : 2;
        }

        /// <summary>
        /// True only when salt XOR key equals 76 and the control reports that it is disposing.
        /// </summary>
        internal static bool IsControlDisposing<T>(T control, int key, int salt) where T : Control
        {
            return ((salt ^ key) - 76) == 0 && control.Disposing;
        }

        #endregion

        #region Support Classes
        /// <summary>
        /// One crosshair label: an optional title plus ordered name/value lines, laid out as a
        /// names column and a values column. Sizes are NaN until Render measures them.
        /// </summary>
        sealed class LabelEntry
        {
            #region Properties

            /// <summary>
            /// Integer keys keep the lines in the order they were added.
            /// </summary>
            readonly SortedDictionary<int, Tuple<string, string>> _lines;
            D2DSize _size;
            ChartPainter.RenderState _state;

            /// <summary>
            /// Price, Color and Series are stored in the shared RenderState; Price is kept in its
            /// LineWidth field.
            /// </summary>
            public double Price
            {
                get { return _state.LineWidth; }
                set { _state.LineWidth = value; }
            }

            public D2DColor Color
            {
                get { return _state.FillColor; }
                set { _state.FillColor = value; }
            }

            public ChartIndicator2 Series
            {
                get { return _state.IndicatorValue; }
                set { _state.IndicatorValue = value; }
            }

            public string Title { get; set; }

            public string Subtitle { get; private set; }

            public string Description { get; private set; }

            public D2DSize Size
            {
                get { return _size; }
            }

            /// <summary>
            /// Bounds is the measured size of the values column, and Size is that of the names
            /// column.
            /// </summary>
            public D2DSize Bounds
            {
                get { return _state.Size; }
            }

            /// <summary>
            /// Extent is the title's measured size; after Render it stays Empty when there is no
            /// title.
            /// </summary>
            public D2DSize Extent { get; private set; }
            #endregion

            #region Constructors

            /// <summary>
            /// Starts all sizes at NaN and the color at transparent, so a label that was never
            /// rendered has no measured size.
            /// </summary>
            public LabelEntry()
            {
                _state = new ChartPainter.RenderState();
                _lines = new SortedDictionary<int, Tuple<string, string>>();
                _size = D2DSize.NaN;
                _state.Size = D2DSize.NaN;
                _state.FillColor = D2DColor.Transparent;
                Subtitle = string.Empty;
                Description = string.Empty;
                Extent = D2DSize.NaN;
            }
            #endregion

            #region Methods

            /// <summary>
            /// Each line gets the current highest key plus one; the first line gets key 1, so lines
            /// keep insertion order.
            /// </summary>
            public void AddLabel(string name, string value)
            {
                int key = _lines.Count > 0 ? _lines.Keys.Max() : 0;
                key++;
                _lines.Add(key, new Tuple<string, string>(name, value));
            }

            /// <summary>
            /// Rebuilds the column texts from the lines and measures them with the control's fonts.
            /// </summary>
            public void Render(D2DGraphics g, StockChartControl chart)
            {
                // Resets first, so a call with a null graphics or chart leaves empty texts and
                // Empty sizes rather than stale ones.
                Description = string.Empty;
                Subtitle = string.Empty;
                Extent = D2DSize.Empty;
                _state.Size = D2DSize.Empty;
                _size = D2DSize.Empty;

                if (g == null || chart == null) return;

                var names = new List<string>();
                var values = new List<string>();
                // Null entries are skipped, so names and values stay paired index by index.
                foreach (var line in _lines)
                {
                    if (line.Value == null) continue;
                    names.Add(line.Value.Item1);
                    values.Add(line.Value.Item2);
                }

                // Joins all names into one string and all values into another, using the same
                // separator.
                Subtitle = string.Join(KagiChartRenderer.GetLicenseText(286, 'č'), names);
                Description = string.Join(KagiChartRenderer.GetLicenseText(686, 'ʽ'), values);
                _size = chart.MeasureText(g, Subtitle, AlertLine.GetControlFont<Control>(chart, 630, 'ɸ'));
                _state.Size = chart.MeasureText(g, Description, AlertLine.GetControlFont<Control>(chart, 685, 'ʣ'));

                // The title is measured with the control's Font, separately from the columns.
                if (!string.IsNullOrEmpty(Title))
                {
                    Extent = chart.MeasureText(g, Title, chart.Font);
                }
            }

            /// <summary>
            /// Replaces only the widths of both columns; heights keep their measured values, so
            /// Render must run before this.
            /// </summary>
            public void Resize(float sizeWidth, float boundsWidth)
            {
                _size.width = sizeWidth;
                _state.Size.width = boundsWidth;
            }
            #endregion
        }

        #endregion
    }
}
