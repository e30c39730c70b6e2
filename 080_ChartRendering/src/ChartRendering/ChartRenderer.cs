/*
 * Draws, for one bar position and one horizontal pixel x, a vertical stack of boxed value labels
 * on each enabled panel of a StockChartControl, each box joined by a line to its value on that
 * panel's scale. RenderChart checks its inputs, turns the scale value into a bar index and hands
 * every panel to DrawPanel. DrawPanel asks CollectLabels for a value-keyed set of labels built
 * from series bars, indicator plots and overlays, measures each label, and works out shared column
 * widths and a stack position. DrawValueLabel then draws each box from the highest key down. Each
 * ValueLabel must be measured with DrawLabel before SetWidths and drawing, because its sizes stay
 * NaN until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
    /// <summary>
    /// Holds no state other than the chart it was built with, so one instance can render every
    /// frame for that chart.
    /// </summary>
    internal sealed class ChartRenderer
    {
        /// <summary>
        /// Supplies the bar index, the panels, fonts, colours and text measuring for all drawing; a
        /// null chart makes RenderChart do nothing.
        /// </summary>
        private readonly StockChartControl chart;

        public ChartRenderer(StockChartControl chart)
        {
            this.chart = chart;
        }

        /// <summary>
        /// Checks run in order, and each failed check stops rendering: a null chart, a null
        /// graphics or an x rejected by IsNotZero, an x outside 0 to chart.ႤႰႷ, and finally a
        /// negative bar index. In each failing case except the null chart, chart.ႠႨႼ is called
        /// before returning.
        /// </summary>
        public void RenderChart(D2DGraphics graphics, float x, double value)
        {
            if (chart == null)
                return;

            if (graphics == null || !DateConversionExtensions.IsNotZero(x))
            {
                chart.ႠႨႼ(OnItemMouseEventArgs.Ⴃ(4, 4, 174896272));
                return;
            }

            // The accepted x range is inclusive at both ends. For example, x = 0 passes this
            // bound, but it has already been tested by IsNotZero above.
            if (x < 0f || x > chart.ႤႰႷ)
            {
                chart.ႠႨႼ(OnItemMouseEventArgs.Ⴃ(4, 12, 174897014));
                return;
            }

            // The bar index returned here is passed to every panel, so all panels label the same
            // bar.
            int position = chart.ႷႭႠ(value);

            if (position < 0)
            {
                chart.ႠႨႼ(OnOrderQuantityChangeRequestedEventArgs.Ⴀ(278368197, 2, 'ç'));
                return;
            }

            // Panels are drawn in the order chart.ႤႨႤ yields them. Each one is laid out on its
            // own, with its own stack of labels.
            foreach (AxisScaleCalculator panel in chart.ႤႨႤ)
            {
                this.DrawPanel(graphics, panel, position, x);
            }
        }

        /// <summary>
        /// Lays out one panel in two passes. The first pass measures every label and finds the
        /// widest title, the widest caption and the total stack height. The second pass draws the
        /// labels top to bottom in descending key order, moving down by each returned height plus
        /// 1.
        /// </summary>
        private void DrawPanel(D2DGraphics graphics, AxisScaleCalculator panel, int position, float x)
        {
            if (panel == null)
            {
                return;
            }

            if (!panel.IsEnabled)
            {
                return;
            }

            // The keys are the values (possibly nudged to be unique) whose Y positions the labels
            // point at. A null result means the panel was null or disabled. That cannot happen
            // here after the checks above, but it is reported through panel.Chart.ႠႨႼ.
            SortedDictionary<double, ValueLabel> labels = CollectLabels(panel, position);

            if (labels == null)
            {
                panel.Chart.ႠႨႼ(ThreeLineBreakRenderer.FormatText<string, object>(OnIndicatorPropertiesClickedEventArgs.Ⴍ(null, 8, 1862445820), (object)panel.SelectedIndex, 'Ǽ', 'Ƿ'));
                return;
            }

            // An empty set means nothing on this panel has a value at this bar, so nothing is
            // drawn.
            if (labels.Count < 1)
            {
                return;
            }

            // These are the vertical limits of the stack. The top limit adds the panel's padding
            // and the HitTester result to MinValue, so labels never start above that line.
            float minTop = (float)(panel.MinValue + panel.Padding + panel.HitTester.ႥႼ());
            float maxBottom = (float)panel.MaxValue;
            // The widths start at negative infinity, so the first measured label always sets them.
            float maxTitleWidth = float.NegativeInfinity;
            float maxCaptionWidth = float.NegativeInfinity;
            float totalHeight = 0f;
            double sumValue = 0d;
            int count = 0;

            // Keys that fail IsNotZero are reported and left out of both the average and the size
            // totals. Null labels still count toward the average.
            foreach (KeyValuePair<double, ValueLabel> pair in labels)
            {
                if (!DateConversionExtensions.IsNotZero(pair.Key))
                {
                    panel.Chart.ႠႨႼ(ThreeLineBreakRenderer.FormatText<string, object>(ClusterSummary.DecodeString(null, 0, 5L, 361120500), (object)panel.SelectedIndex, 'Ȩ', 'ȣ'));
                    continue;
                }

                // The average of the keys gives the stack's vertical centre. For example, keys 99
                // and 101 put the centre at ValueToY(100).
                sumValue += pair.Key;
                count++;

                if (pair.Value == null)
                {
                    panel.Chart.ႠႨႼ(ThreeLineBreakRenderer.FormatText<string, object>(OnIndicatorPropertiesClickedEventArgs.Ⴍ(null, 4, 1862445362), (object)panel.SelectedIndex, 'Ʌ', 'Ɏ'));
                    continue;
                }

                // DrawLabel must run before the size getters below. Until it runs, a new
                // ValueLabel's sizes are NaN.
                pair.Value.DrawLabel(graphics, chart);
                D2DSize titleSize = pair.Value.GetStateSize();
                D2DSize captionSize = pair.Value.GetLabelSize();
                // The 8 pixels are vertical margin around the title and caption row. This must
                // match the height DrawValueLabel computes, so that the stack spacing matches what
                // is drawn.
                float labelHeight = 8f + OnChangeChartStyleParametersEventArgs.Ⴅ(titleSize.height, captionSize.height, 148, 164);

                D2DSize measured = pair.Value.GetMeasuredSize();
                // This is the same Ⴄ test on the measured text size that DrawValueLabel stores as
                // hasText. When it passes, the label has a free-text line that changes its width
                // and height.
                if (EquiVolumeParameters.Ⴄ(ref measured, 6, 64))
                {
                    // Box width is a 2-pixel left margin, the title, a 16-pixel gap, the caption
                    // and a 2-pixel right margin. For example, a title of 40 and a caption of 60
                    // give 120.
                    float textWidth = 2f + titleSize.width + 16f + captionSize.width + 2f;
                    float extraWidth = pair.Value.GetMeasuredSize().width - textWidth;

                    // When the text line is wider than the title and caption row, the extra goes
                    // to the title column. For example, text 150 against a row of 120 adds 30 to
                    // the title width, so the shared column widths fit the text.
                    if (extraWidth > float.Epsilon)
                    {
                        titleSize.width += extraWidth;
                    }

                    // If either the title or the caption is empty, only the text line counts
                    // toward the height. Otherwise the row height grows by twice the text height,
                    // matching the offset DrawValueLabel applies to the title and caption
                    // rectangles.
                    if (ValueHelpers.IsEmptyValue<string>(pair.Value.GetTitle(), 770, 873) || ValueHelpers.IsEmptyValue<string>(pair.Value.GetCaption(), 553, 578))
                    {
                        labelHeight = 8f + pair.Value.GetMeasuredSize().height;
                    }
                    else
                    {
                        labelHeight += 2f * pair.Value.GetMeasuredSize().height;
                    }
                }

                maxTitleWidth = OnChangeChartStyleParametersEventArgs.Ⴅ(maxTitleWidth, titleSize.width, 637, 589);
                maxCaptionWidth = OnChangeChartStyleParametersEventArgs.Ⴅ(maxCaptionWidth, captionSize.width, 576, 624);
                totalHeight += labelHeight;
            }

            // One pixel is added per gap between labels, to match the `height + 1f` step in the
            // drawing loop. For example, three labels of 20 pixels each give 62.
            if (labels.Count > 1)
            {
                totalHeight += labels.Count - 1;
            }

            // Half the stack height is used to centre the stack on the average value's Y position.
            float halfHeight = totalHeight * 0.5f;

            if (count > 0)
            {
                sumValue /= count;
            }

            // For example, a centre at Y 100 and a total height of 45 give a top of 77.5. If
            // minTop is 90, the top is clamped to 90.
            float top = (float)panel.ValueToY(sumValue) - halfHeight;

            if (top < minTop)
            {
                top = minTop;
            }

            // The bottom clamp is applied after the top clamp. When the stack is taller than the
            // space between the limits, the bottom limit wins and the stack can rise above minTop.
            if (top + totalHeight > maxBottom)
            {
                top = maxBottom - totalHeight;
            }

            // Keys are drawn in descending order, so the highest key is drawn first, at the top of
            // the stack.
            foreach (KeyValuePair<double, ValueLabel> pair in labels.OrderByDescending(s => s.Key))
            {
                float height = this.DrawValueLabel(graphics, panel, pair.Key, pair.Value, maxTitleWidth, maxCaptionWidth, x, top);
                // The 1-pixel step is the same gap that was added to totalHeight, so the last box
                // ends exactly at top plus totalHeight.
                top += height + 1f;
            }
        }

        /// <summary>
        /// Draws one box, its text, a connector and a circle at (x, ValueToY(value)), and returns
        /// the box height so the caller can stack the next box. A null label draws nothing and
        /// returns 0, so the next box starts 1 pixel lower.
        /// </summary>
        private float DrawValueLabel(D2DGraphics graphics, AxisScaleCalculator panel, double value, ValueLabel label, float titleWidth, float captionWidth, float x, float top)
        {
            if (label == null)
            {
                if (panel != null && panel.Chart != null)
                {
                    panel.Chart.ႠႨႼ(ThreeLineBreakRenderer.FormatText<string, object>(BrushCache.ႳႤ(null, 888769080, 1), (object)panel.SelectedIndex, 'ɀ', 'ɋ'));
                }

                return 0f;
            }

            // The connector's end is found from the label's key, which may be a nudged value, not
            // the raw value stored with SetScale.
            float valueY = (float)panel.ValueToY(value);
            // Replaces the measured widths with the panel-wide maximums, so every box in the stack
            // lines up in the same two columns. This requires DrawLabel to have run first.
            label.SetWidths(titleWidth, captionWidth);

            string title = label.GetTitle();
            string caption = label.GetCaption();
            D2DSize titleSize = label.GetStateSize();
            D2DSize captionSize = label.GetLabelSize();
            float height = 8f + OnChangeChartStyleParametersEventArgs.Ⴅ(titleSize.height, captionSize.height, 31, 47);
            // The title and caption widths here are already the shared column widths, so every box
            // gets the same base width.
            float width = 2f + titleSize.width + 16f + captionSize.width + 2f;

            D2DSize measured = label.GetMeasuredSize();
            // The height and width rules below repeat those in DrawPanel. If one side changes, the
            // other must change too, or the stacking will be wrong.
            bool hasText = EquiVolumeParameters.Ⴄ(ref measured, 144, 214);

            if (hasText)
            {
                if (ValueHelpers.IsEmptyValue<string>(title, 446, 469) || ValueHelpers.IsEmptyValue<string>(caption, 870, 781))
                {
                    height = 8f + label.GetMeasuredSize().height;
                }
                else
                {
                    height += 2f * label.GetMeasuredSize().height;
                }

                width = OnChangeChartStyleParametersEventArgs.Ⴅ(width, label.GetMeasuredSize().width, 404, 420);
            }

            // The box sits 80 pixels to the left of x. For example, x = 500 and width = 120 give a
            // left edge of 300 and a right edge of 420.
            float left = x - width - 80f;
            float right = left + width;
            bool isLeft = true;

            // If the box would reach the left edge, it is moved 80 pixels to the right of x. For
            // example, x = 100 and width = 120 give left = -120, which flips to left = 180.
            if (left <= 0f)
            {
                left = x + 80f;
                right = left;
                isLeft = false;
            }

            D2DRect rect = new D2DRect(left, top, width, height);

            // The connector's end on the box uses the Y value returned here for the rectangle.
            float centerY = StockChartDX.PriceStyles.Settings.Interfaces.IFootprintParametersExtensions.Ⴀ(ref rect, 'ˣ', '˘').y;

            // The background is painted first and the border after it, so the border is drawn on
            // top. The text colour for all text below comes from the background's brightness.
            this.FillLabelBackground(graphics, rect, out D2DColor textColor);
            SpeedLinesOverlay.DrawRectangleWithStyle(graphics, rect, label.GetLabelColor(), 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 278, 319);

            // The title and caption rectangles start just inside the box's 2-pixel margin, and the
            // caption is offset by the title column plus the 16-pixel gap. Both are 4 pixels
            // taller than the text.
            D2DRect titleRect = new D2DRect(left + 2f, rect.top + 2f, titleSize.width, titleSize.height + 4f);
            D2DRect captionRect = new D2DRect(left + 2f + titleSize.width + 16f, rect.top + 2f,
                captionSize.width, captionSize.height + 4f);

            // The free-text line is drawn centred on the first line inside the box. The title and
            // caption rectangles are then pushed down by twice the text height to make room for
            // it.
            if (hasText)
            {
                D2DRect textRect = new D2DRect(left + 2f, rect.top + 2f, width - 4f, label.GetMeasuredSize().height);

                if (ValueHelpers.IsEmptyValue<string>(title, 980, 959) || ValueHelpers.IsEmptyValue<string>(caption, 924, 1015))
                {
                    // When only one of title or caption exists, the text rectangle is adjusted
                    // with a size derived from the box rectangle, less 4 pixels.
                    MathHelpers.Ⴐ(ref textRect, OverlayInteraction.ScaleRect(ref rect, 1019, 'Κ') - 4f, 409, 491);
                }

                StringFormatter.Ⴃ<System.Drawing.Font, D2DGraphics, string>(graphics,
                    label.GetText(), textColor, BarSeriesView.GetControlFont<System.Windows.Forms.Control>(chart, 790, 786), textRect,
                    DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
                    DrawingObject.Ⴍ<System.Drawing.Font>(BarSeriesView.GetControlFont<System.Windows.Forms.Control>(chart, 4, 0), 176, 134) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    ClusterSummary.ႤႭ<System.Drawing.Font>(BarSeriesView.GetControlFont<System.Windows.Forms.Control>(chart, 530, 534), 88, 'y') ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 166, 173);

                KagiSeriesRenderer.OffsetRect(ref titleRect, 0f, 2f * label.GetMeasuredSize().height, 466, 'ǁ');
                KagiSeriesRenderer.OffsetRect(ref captionRect, 0f, 2f * label.GetMeasuredSize().height, 290, 'ı');
            }

            // The title and caption are each drawn only when present, left-aligned and clipped to
            // their rectangle with no wrapping, using the chart font's bold and italic settings.
            if (!ValueHelpers.IsEmptyValue<string>(title, 523, 608))
            {
                StringFormatter.Ⴃ<System.Drawing.Font, D2DGraphics, string>(graphics,
                    title, textColor, BarSeriesView.GetControlFont<System.Windows.Forms.Control>(chart, 87, 83), titleRect,
                    DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
                    DrawingObject.Ⴍ<System.Drawing.Font>(BarSeriesView.GetControlFont<System.Windows.Forms.Control>(chart, 851, 855), 525, 571) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    ClusterSummary.ႤႭ<System.Drawing.Font>(BarSeriesView.GetControlFont<System.Windows.Forms.Control>(chart, 50, 54), 976, 'ϱ') ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 710, 717);
            }

            if (!ValueHelpers.IsEmptyValue<string>(caption, 517, 622))
            {
                unvell.D2DLib.WinForm.D2DWinFormExtensions.DrawText(graphics, caption, textColor, BarSeriesView.GetControlFont<System.Windows.Forms.Control>(chart, 903, 899), captionRect,
                    DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
                    chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
            }

            // The connector starts 4 pixels from x on the side the box is on, which leaves room
            // for the 4-pixel circle drawn at x.
            float anchorX;
            if (isLeft)
            {
                anchorX = x - 4f;
            }
            else
            {
                anchorX = x + 4f;
            }

            D2DPoint startPoint = new D2DPoint(x, valueY);
            D2DPoint anchorPoint = new D2DPoint(anchorX, valueY);
            D2DPoint labelPoint = new D2DPoint(right, centerY);

            // A straight line is used only when the value's Y and the box centre match to within
            // float.Epsilon. Any other offset uses a Bézier curve built from the same two points.
            if (Math.Abs(valueY - centerY) < float.Epsilon)
            {
                graphics.DrawLine(anchorPoint, labelPoint, label.GetLabelColor(), 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
            else
            {
                var line = D2DBezierSegment.CreateSegments(anchorPoint, labelPoint) as D2DBezierSegment[];
                if (line != null)
                {
                    graphics.DrawBeziers(line, label.GetLabelColor(), 1f, D2DDashStyle.Solid);
                }
            }

            // The circle at (x, valueY) marks the labelled value. It is drawn last, so it sits
            // over the connector.
            graphics.DrawEllipse(startPoint, 4f, 4f, chart.CrossHairLineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            // The caller adds 1 to this height before placing the next box.
            return height;
        }

        /// <summary>
        /// Fills the box at 0.9 alpha of the chart's value-panel background and returns a
        /// contrasting text colour through the out parameter.
        /// </summary>
        private void FillLabelBackground(D2DGraphics graphics, D2DRect rect, out D2DColor textColor)
        {
            D2DColor background = new D2DColor(0.9f, chart.ValuePanelBackgroundColor);
            VolumeByPriceParameters.BarColoringEnumExtensions.Ⴈ(graphics, rect, background, 'ˇ', 688);

            // Backgrounds with brightness above 127 get black text and darker ones get white. For
            // example, 200 gives black and 127 gives white.
            int brightness = IntrabarsVolumeParameters.Ⴃ(ref background, 730, 'ʂ');
            textColor = brightness > 127 ? D2DColor.Black : D2DColor.White;
        }

        /// <summary>
        /// Builds the labels for one panel at one bar index. The keys are the values the labels
        /// point at, and the SortedDictionary keeps them ordered. Series renderers add a bar label
        /// and may add a point label. Indicators add one label per plot with a value, and overlays
        /// anchored at this index add one each. Duplicate keys are nudged apart, so no label is
        /// dropped.
        /// </summary>
        private static SortedDictionary<double, ValueLabel> CollectLabels(AxisScaleCalculator panel, int index)
        {
            if (panel == null)
            {
                return null;
            }

            if (!panel.IsEnabled)
            {
                return null;
            }

            // The step is the ratio of pixel span to value range. It is used to separate clashing
            // indicator and overlay keys.
            double range = panel.MaxValue - panel.MinValue - panel.Padding;
            double span = panel.CursorY - panel.CollapsedSize;
            double step;

            // When IsNotZero(range) fails, the step falls back to half a percent of the span,
            // which avoids dividing by the range.
            if (DateConversionExtensions.IsNotZero(range))
            {
                step = span / range;
            }
            else
            {
                step = span * 0.005;
            }
            // A flat span gives no step, so the default tick of 0.001 is used instead.
            if (step == 0d)
            {
                step = 0.001;
            }

            // tickSize is reset for each series renderer. When a symbol selection exists, it comes
            // from that symbol at the current price; otherwise it is 0.001.
            var result = new SortedDictionary<double, ValueLabel>();
            double tickSize = 0d;

            foreach (KeyValuePair<string, DrawingObject2> item in panel.Panels)
            {
                if (item.Value == null)
                {
                    continue;
                }

                // Each item is tried first as a series renderer and then as an indicator. Items
                // that are neither are skipped.
                ChartPanelRenderer renderer = item.Value as ChartPanelRenderer;

                if (renderer != null)
                {
                    BarSerie series = renderer.PrimarySeries();
                    BarInterface bar = series == null ? null : RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(series, index, 29, 38);

                    if (bar == null)
                    {
                        continue;
                    }

                    DateTime dateTime = default;
                    double open = 0d;
                    double high = 0d;
                    double low = 0d;
                    double close = 0d;
                    double volume = 0d;
                    IndicatorLayer.ႨႨ(bar, ref dateTime, ref open, ref high, ref low, ref close, ref volume, 6, '\u000E');
                    // The bar label points at the mean of open, high, low and close. For example,
                    // 10, 12, 8 and 10 give 10.
                    double price = (open + high + low + close) * 0.25;

                    // The label colour combines the renderer's line colour with a blend of the two
                    // chart background gradient colours, each processed with a 0.5 factor.
                    D2DColor color = VolumeByPriceParameters.BarColoringEnumExtensions.Ⴀ(
                        OnOrderCancelledEventArgs.Ⴀ(((DrawingObject2)renderer).GetLineColor(), 0.5f, 879, '̎'),
                        OnOrderCancelledEventArgs.Ⴀ(
                            VolumeByPriceParameters.BarColoringEnumExtensions.Ⴀ(
                                OnOrderCancelledEventArgs.Ⴀ(panel.Chart.BackGradientTop, 0.5f, 559, 'Ɏ'),
                                OnOrderCancelledEventArgs.Ⴀ(panel.Chart.BackGradientBottom, 0.5f, 353, 'Ā'), '̦', 846),
                            0.5f, 167, 'Æ'),
                        'Ά', 1006);

                    ValueLabel label = new ValueLabel();
                    label.SetScale(price);
                    label.SetLabelColor(color);
                    label.SetSource(item.Value);

                    // With a symbol selection, the four prices are formatted through that symbol.
                    // Without one, they are formatted with ToString and a format provider.
                    if (ObjectComparer.Ⴐ<SymbolSelection, SymbolSelection>(renderer.Selection()?.SymbolSelection, null, 'ó', 150))
                    {
                        label.AddEntry(AreaOpacityEnumExtensions.Ⴍ(1694473572, null, 5), MathHelpers.Ⴃ<SymbolSelection>(renderer.Selection().SymbolSelection, open, '˨', 'ʣ'));
                        label.AddEntry(StockChartDX.PriceStyles.Settings.HeatmapParameters.Ⴅ(0, 220965629, typeof(VolumeByPriceOverlay.VolumeColumn), null), MathHelpers.Ⴃ<SymbolSelection>(renderer.Selection().SymbolSelection, high, 'λ', 'ϰ'));
                        label.AddEntry(BrushCache.ႳႤ(null, 888768942, 5), MathHelpers.Ⴃ<SymbolSelection>(renderer.Selection().SymbolSelection, low, 'Ô', '\u009F'));
                        label.AddEntry(SupportResistanceZonesLengthExtensions.Ⴗ(5, null, 1213823521), MathHelpers.Ⴃ<SymbolSelection>(renderer.Selection().SymbolSelection, close, 'ư', 'ǻ'));
                    }
                    else
                    {
                        label.AddEntry(AreaOpacityEnumExtensions.Ⴍ(1694473575, null, 6), open.ToString(OnItemMouseEventArgs.Ⴃ(0, index, 174896134), (IFormatProvider)ColoredAreaDataExtensions.Ⴗ(826, 796)));
                        label.AddEntry(StockChartDX.PriceStyles.Settings.HeatmapParameters.Ⴅ(2, 220965631, typeof(CandlesFootprintParameters), null), high.ToString(OnItemMouseEventArgs.Ⴃ(8, index, 174896142), (IFormatProvider)ColoredAreaDataExtensions.Ⴗ(68, 98)));
                        label.AddEntry(BrushCache.ႳႤ(null, 888768937, 2), low.ToString(OnItemMouseEventArgs.Ⴃ(2, 7, 174896132), (IFormatProvider)ColoredAreaDataExtensions.Ⴗ(819, 789)));
                        label.AddEntry(SupportResistanceZonesLengthExtensions.Ⴗ(2, null, 1213823526), close.ToString(OnItemMouseEventArgs.Ⴃ(6, 8, 174896128), (IFormatProvider)ColoredAreaDataExtensions.Ⴗ(610, 580)));
                    }

                    // A change line is added only when there is an earlier bar (index > 0) and its
                    // value passes IsValidPriceValue.
                    if (index > 0)
                    {
                        BarSerie previousSeries = renderer.PrimarySeries();
                        BarInterface previousBar = previousSeries == null ? null : RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(previousSeries, index - 1, 38, 29);

                        if (previousBar != null)
                        {
                            double previousValue = AreaSeriesIdentifier.Ⴐ<BarInterface>(previousBar, 629, 554);

                            if (PointAndFigureRenderer.IsValidPriceValue(previousValue, 784, 845))
                            {
                                // The change is measured from the previous bar's value. For
                                // example, a close of 105 against 100 gives a change of 5 and 105
                                // × 100 / 100 − 100 = 5 percent.
                                double change = close - previousValue;
                                double percent = close * 100d / previousValue - 100d;

                                label.AddEntry(OnItemMouseEventArgs.Ⴃ(1, 9, 174896977),
                                    ObjectComparer.Ⴐ<SymbolSelection, SymbolSelection>(renderer.Selection()?.SymbolSelection, null, 'ǹ', 412)
                                        ? MathHelpers.Ⴃ<SymbolSelection>(renderer.Selection().SymbolSelection, change, 'ľ', 'ŵ')
                                        : change.ToString(OnItemMouseEventArgs.Ⴃ(2, 7, 174896132), (IFormatProvider)ColoredAreaDataExtensions.Ⴗ(170, 140)));
                                label.AddEntry(VolumeByPriceOverlay.LookupString(542236467, 2, 4), percent.ToString(OnItemMouseEventArgs.Ⴃ(7, index, 174896351), (IFormatProvider)ColoredAreaDataExtensions.Ⴗ(1017, 991)));
                            }
                        }
                    }

                    SymbolSelection symbol = renderer.Selection()?.SymbolSelection;
                    tickSize = symbol != null ? KagiParameters.ႨႷ<SymbolSelection>(symbol, price, 450, 433) : 0.001;

                    // The bar label moves up by tickSize until its key is free. For example, with
                    // 100.25 taken and a tick of 0.01, it lands on 100.26.
                    while (result.ContainsKey(price))
                    {
                        price += tickSize;
                    }

                    result.Add(price, label);

                    // A renderer can add a second label at a price given by TryGetLabel. It
                    // carries free text plus name and value pairs, and is coloured with the
                    // renderer's line colour.
                    AreaSeriesPointLabel pointLabel = renderer.GetHighlightColor();

                    if (pointLabel == null)
                    {
                        continue;
                    }

                    if (!pointLabel.TryGetLabel(out string text, out Dictionary<string, string> values, out double labelPrice))
                    {
                        continue;
                    }

                    ValueLabel tradeLabel = new ValueLabel();
                    tradeLabel.SetScale(labelPrice);
                    tradeLabel.SetLabelColor(((DrawingObject2)renderer).GetLineColor());
                    tradeLabel.SetText(text);

                    foreach (KeyValuePair<string, string> pair in values)
                    {
                        tradeLabel.AddEntry(pair.Key, pair.Value);
                    }

                    // This label moves down by tickSize, the opposite way to the bar label, so the
                    // two do not chase each other into the same key.
                    while (result.ContainsKey(labelPrice))
                    {
                        labelPrice -= tickSize;
                    }

                    result.Add(labelPrice, tradeLabel);
                    continue;
                }

                ChartIndicator indicator = item.Value as ChartIndicator;

                if (indicator == null)
                {
                    continue;
                }

                // The number of '#' characters in the format equals the chart's decimal setting,
                // or 3 when the indicator has no chart. For example, 2 gives a suffix of "##". A
                // setting of 0 or less uses a separate fixed format.
                int plotCount = indicator.GetPlotCount();
                int decimals = indicator.Chart?.ႤႤႷ ?? 3;
                string format;

                if (decimals > 0)
                {
                    format = TpoLevelCalculator.ConcatText<string, string>(SpeedLinesOverlay.DecodeString(2051959300, 1, null), new string('#', decimals), 'Ά', 'Γ');
                }
                else
                {
                    format = SpeedLinesOverlay.DecodeString(2051959322, 3, null);
                }

                for (int i = 0; i < plotCount; i++)
                {
                    SeriesView plot = indicator.FindPlotByIndex(i) as SeriesView;

                    if (plot == null)
                    {
                        continue;
                    }

                    // Plots whose value at this bar fails IsNotZero get no label.
                    double plotValue = plot.GetValueAt(index);

                    if (!DateConversionExtensions.IsNotZero(plotValue))
                    {
                        continue;
                    }

                    ValueLabel plotLabel = new ValueLabel();
                    plotLabel.SetLabelColor(plot.LineColor);
                    plotLabel.SetScale(plotValue);
                    plotLabel.SetSource(item.Value);

                    string name = VolumeByPriceParameters.Ⴓ<object, object, string>(ClusterSummary.DecodeString(null, 3, 12L, 361120406), indicator.Text, plot.Description, 752, 702) as string;
                    plotLabel.AddEntry(name, plotValue.ToString(format, (IFormatProvider)ColoredAreaDataExtensions.Ⴗ(948, 914)));

                    // Clashing indicator values move up by the panel step, so two plots at the
                    // same value are drawn as two boxes next to each other.
                    while (result.ContainsKey(plotValue))
                    {
                        plotValue += step;
                    }

                    result.Add(plotValue, plotLabel);
                }
            }

            foreach (KeyValuePair<string, IndicatorLayer> overlay in panel.Overlays)
            {
                if (overlay.Value == null)
                {
                    continue;
                }

                // Only overlays whose anchor X, after conversion with MathHelpers.Ⴀ, equals the
                // bar index are labelled. The label points at the anchor's Y.
                if ((int)MathHelpers.Ⴀ(overlay.Value.cv.X, 349, 287) != index)
                {
                    continue;
                }

                double overlayValue = overlay.Value.cv.Y;
                ValueLabel overlayLabel = null;
                Dictionary<string, string> entries = overlay.Value.ႷႣ() as Dictionary<string, string>;

                // An overlay with entries gets a label made of those entries and no free text.
                // Otherwise it needs a non-empty note, which becomes the label's free text, or it
                // is skipped.
                if (entries != null && entries.Count > 0)
                {
                    overlayLabel = new ValueLabel();
                    overlayLabel.SetLabelColor(overlay.Value.ႤႷ());
                    overlayLabel.SetSource(null);
                    overlayLabel.SetText(null);
                    overlayLabel.SetScale(overlayValue);

                    foreach (KeyValuePair<string, string> entry in entries)
                    {
                        overlayLabel.AddEntry(entry.Key, entry.Value);
                    }
                }
                else
                {
                    string note = (string)overlay.Value.ႤႳ();

                    if (string.IsNullOrEmpty(note))
                    {
                        continue;
                    }

                    overlayLabel = new ValueLabel();
                    overlayLabel.SetLabelColor(overlay.Value.ႤႷ());
                    overlayLabel.SetSource(null);
                    overlayLabel.SetText(note);
                    overlayLabel.SetScale(overlayValue);
                }

                // Clashing overlay values move up by the panel step, the same as indicator plots.
                while (result.ContainsKey(overlayValue))
                {
                    overlayValue += step;
                }

                result.Add(overlayValue, overlayLabel);
            }

            return result;
        }

        /// <summary>
        /// Sets the item's text from any reference. Anything that is not a string sets it to null.
        /// The check and key parameters are not used.
        /// </summary>
        internal static void SetItemText<T0, T1>(T0 item, T1 text, char check, int key) where T0 : System.Windows.Forms.ToolStripItem where T1 : class
        {
            item.Text = text as string;
        }

        /// <summary>
        /// Volatile.Write makes the new value visible to threads that read the flag with volatile
        /// semantics. The check and key parameters are not used.
        /// </summary>
        internal static void SetFlag(ref bool flag, bool value, char check, int key)
        {
            Volatile.Write(ref flag, value);
        }

        /// <summary>
        /// Math.Min returns NaN if either argument is NaN. The key and check parameters are not
        /// used.
        /// </summary>
        internal static double MinimumOf(double a, double c, int key, char check)
        {
            return Math.Min(a, c);
        }

        /// <summary>
        /// Returns null when the series' first item is not a BarInterface.
        /// </summary>
        internal static BarInterface GetFirstBar<T0>(T0 series, short key, char check) where T0 : BarSerie
        {
            return series.GetFirstItem() as BarInterface;
        }

        /// <summary>
        /// One box's data: name and value entries in insertion order, optional free text, a colour,
        /// a source and the sizes measured by DrawLabel.
        /// </summary>
        private sealed class ValueLabel
        {
            private D2DSize captionSize;
            private D2DColor labelColor;
            private DrawingObject2 source;
            private string text;
            private string caption;
            private D2DSize measuredSize;
            private double scale;
            private D2DSize titleSize;
            private string title;
            /// <summary>
            /// Keys are 0, 1, 2 and so on, assigned by AddEntry, so enumerating the sorted keys
            /// keeps insertion order.
            /// </summary>
            private SortedDictionary<int, Tuple<string, string>> entries;

            public double GetScale() => this.scale;
            public void SetScale(double value) => this.scale = value;
            public D2DColor GetLabelColor() => this.labelColor;
            public void SetLabelColor(D2DColor value) => this.labelColor = value;
            public DrawingObject2 GetSource() => this.source;
            public void SetSource(DrawingObject2 value) => this.source = value;
            public string GetText() => this.text;
            public void SetText(string value) => this.text = value;
            public string GetTitle() => this.title;
            private void SetTitle(string value) => this.title = value;
            public string GetCaption() => this.caption;
            private void SetCaption(string value) => this.caption = value;
            /// <summary>
            /// The title and caption sizes are NaN until DrawLabel runs. After SetWidths, only
            /// their widths are replaced.
            /// </summary>
            public D2DSize GetStateSize() => this.titleSize;
            public D2DSize GetLabelSize() => this.captionSize;
            public D2DSize GetMeasuredSize() => this.measuredSize;
            private void SetMeasuredSize(D2DSize value) => this.measuredSize = value;

            /// <summary>
            /// The new key is one more than the largest existing key, or 0 for the first entry.
            /// Entries added after earlier ones always come after them.
            /// </summary>
            public void AddEntry(string name, string value)
            {
                int key = default;
                if (this.entries.Count > 0)
                {
                    key = Enumerable.Max(this.entries.Keys);
                    key++;
                }
                this.entries.Add(key, new Tuple<string, string>(name, value));
            }

            /// <summary>
            /// Clears the title, caption and sizes first, so a null graphics or chart leaves empty
            /// sizes rather than NaN. Then all entry names are joined into the title and all entry
            /// values into the caption, and each is measured with the chart font.
            /// </summary>
            public void DrawLabel(D2DGraphics graphics, StockChartControl chart)
            {
                SetCaption(string.Empty);
                SetTitle(string.Empty);
                SetMeasuredSize(D2DSize.Empty);
                this.captionSize = D2DSize.Empty;
                this.titleSize = D2DSize.Empty;

                if (graphics == null)
                {
                    return;
                }

                if (chart == null)
                {
                    return;
                }

                List<string> titles = new List<string>();
                List<string> captions = new List<string>();

                foreach (KeyValuePair<int, Tuple<string, string>> entry in this.entries)
                {
                    if (entry.Value == null)
                    {
                        continue;
                    }
                    titles.Add(entry.Value.Item1);
                    captions.Add(entry.Value.Item2);
                }

                SetTitle(string.Join(OnDrawingDeletingEventArgs.Ⴓ('͙', '͓'), titles));
                SetCaption(string.Join(OnDrawingDeletingEventArgs.Ⴓ('Ο', 'Ε'), captions));

                this.titleSize = chart.ႷႰႨ(graphics, GetTitle(), BarSeriesView.GetControlFont<System.Windows.Forms.Control>(chart, 16, 20));
                this.captionSize = chart.ႷႰႨ(graphics, GetCaption(), BarSeriesView.GetControlFont<System.Windows.Forms.Control>(chart, 909, 905));

                // The free-text size is measured only when text exists. Otherwise it stays empty
                // after the reset at the start.
                if (!string.IsNullOrEmpty(GetText()))
                {
                    SetMeasuredSize(chart.ႷႰႨ(graphics, GetText(), chart.Font));
                }
            }

            /// <summary>
            /// Changes only the widths, so the measured heights still decide the row height.
            /// </summary>
            public void SetWidths(float titleWidth, float captionWidth)
            {
                this.titleSize.width = titleWidth;
                this.captionSize.width = captionWidth;
            }

            /// <summary>
            /// The sizes start as NaN, marking a label that has not been measured. The colour
            /// starts transparent until SetLabelColor is called.
            /// </summary>
            public ValueLabel()
            {
                this.entries = new SortedDictionary<int, Tuple<string, string>>();
                this.titleSize = D2DSize.NaN;
                this.captionSize = D2DSize.NaN;
                this.labelColor = D2DColor.Transparent;
                this.title = string.Empty;
                this.caption = string.Empty;
                this.measuredSize = D2DSize.NaN;
            }
        }

        /// <summary>
        /// A mutable holder for one double.
        /// </summary>
        internal sealed class ScaleState
        {
            internal double Value;

            internal ScaleState()
            {
            }
        }
    }
}
