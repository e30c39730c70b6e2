/*
 * Draws a chart's time axis strip with Direct2D and lets the user drag that strip to scroll the
 * visible bars. Draw records the control and the strip rectangle, then picks one labelling scheme:
 * intraday times, bar numbers, or date labels at one of several densities, based on how many
 * character widths fit into 5, 20 or 253 bars. It then draws separators and labels and writes
 * label pixel positions into the control's ႣႠႭ list. TryBeginDrag and HitTestPoint test a mouse
 * point against the stored rectangle and arm the drag, DragPanel shifts the control's first and
 * last visible periods by the mouse's period delta, and EndDrag clears the drag state, so Draw
 * must run before any hit test can succeed. DrawCrossHairLabel separately paints a formatted date
 * box centred on a cross-hair x-coordinate.
 */
using StockChartDX;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
    /// <summary>
    /// Holds per-instance drag state between mouse events, so one renderer pairs with one chart
    /// control; Draw keeps nothing across calls except the stored control and rectangle.
    /// </summary>
    internal sealed class StockChartRenderer : IDisposable
    {
        /// <summary>
        /// Backing flag for Disposed; set once by DisposeCore and never cleared.
        /// </summary>
        private bool disposed;

        #region Private Fields
        /// <summary>
        /// Last control passed to Draw, assigned before any checks, so a Draw call with null clears
        /// it and HitTestPoint and DragPanel then do nothing.
        /// </summary>
        private StockChartControl chart;
        /// <summary>
        /// Axis strip rectangle from the last Draw that got past the data check; when Draw returns
        /// at that check, the previous rectangle stays in use for hit testing.
        /// </summary>
        private D2DRect bounds;
        /// <summary>
        /// NaN while no drag is in progress; reset to NaN by EndDrag and moved to the latest mouse
        /// point after each applied scroll step.
        /// </summary>
        private D2DPoint dragStart = D2DPoint.NaN;
        private bool isDragging;
        /// <summary>
        /// Filled by TryBeginDrag from HitTestPoint's out value and handed back, then cleared, by
        /// EndDrag.
        /// </summary>
        private bool showText;
        #endregion

        #region Public Methods

        /// <summary>
        /// Draws the time axis labels and separators on the specified graphics object.
        /// </summary>
        /// <param name="g">The graphics object to draw on.</param>
        /// <param name="c">The StockChartControl object.</param>
        public void Draw(D2DGraphics g, StockChartControl c)
        {
            chart = c;
            if (c == null || c.ႣႠႷ == null || c.ႣႠႷ.Count < 1)
                return;

            // D2DRect takes left, top, width and height here, so the strip starts at x 0 and spans
            // c.ႣႰႷ pixels across, starting at c.ႣႳႳ with height c.ႣႳႥ.
            D2DRect rectPanelFull = new D2DRect(0, c.ႣႳႳ, c.ႣႰႷ, c.ႣႳႥ);
            bounds = rectPanelFull;

            try
            {
                // When the ႣႤႣ object reports it can draw in this rectangle, the method returns
                // without painting anything itself.
                if (c.ႣႤႣ?.CanDrawIn(g, rectPanelFull) == true)
                    return;

                // One measured sample string sets the unit width used for every label width and
                // spacing test below.
                D2DSize charSize = c.ႷႤႨ(g, CandlesPainter.DecodeString(8, null, 1539749212, 4), RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 1001, 1002));
                // The unit is half the measured width, passed through OnPaintEventArgs.Ⴐ, plus a 2
                // pixel margin.
                int charWidth = 2 + (int)OnPaintEventArgs.Ⴐ(charSize.width * 0.5f, 848, 889);
                OnPanelAddedRemovedEventArgs.Ⴅ<D2DGraphics>(g, rectPanelFull, c.BackGradientTop, 'ϑ', 951);
                // Draws a 1 pixel line in ႣႳႠ along the strip's top edge, from its left to its
                // right at the same y.
                LineDrawer.Ⴈ<D2DGraphics>(g, rectPanelFull.left, rectPanelFull.top, rectPanelFull.right, rectPanelFull.top, c.ႣႳႠ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 647, 695);
                int recordCount = c.RecordCount;
                int visibleBars = c.ႷႷႳ();
                // Nothing is labelled when no bars are visible, which also keeps the division
                // below from using zero.
                if (visibleBars < 1)
                {
                    return;
                }
                // Width per visible bar, floored at 1 pixel so the period widths below never
                // collapse to zero; for example 800 pixels over 200 bars gives 4.
                double barWidth = (c.ႣႰႷ - c.ႣႥႠ) / visibleBars;
                if (barWidth < 1.0)
                {
                    barWidth = 1.0;
                }
                // ႣႠႭ is rebuilt with one zero per visible bar; the branches below overwrite slots
                // with label x positions as they go.
                c.ႣႠႭ.Clear();
                c.ႣႠႭ.AddRange(new int[visibleBars]);
                // Widths of 5, 20 and 253 bars, compared against label widths in character units
                // to pick a density. Example: barWidth 4 gives 20, 80 and 1012 pixels.
                double weekWidth = barWidth * 5.0;
                double monthWidth = barWidth * 20.0;
                double yearWidth = barWidth * 253.0;
                // Label widths in multiples of charWidth; with charWidth 8 these are 32, 16, 24,
                // 80, 48 and 40 pixels.
                double labelWidth4 = charWidth * 4;
                double labelWidth2 = charWidth * 2;
                double labelWidth3 = charWidth * 3;
                double labelWidth10 = charWidth * 10;
                double labelWidth6 = charWidth * 6;
                double labelWidth5 = charWidth * 5;
                int labelIndex = 0;
                string label = string.Empty;
                string dateText = string.Empty;
                string lastLabel = string.Empty;
                D2DRect labelRect = new D2DRect(0f, 0f, 0f, 0f);
                // Only the first matching branch runs: intraday times, bar numbers, then date
                // labels from densest to sparsest. Example with charWidth 8 and barWidth 8:
                // labelWidth6 48 exceeds weekWidth 40, but labelWidth10 80 fits monthWidth 160, so
                // the month-change branch runs.
                if (c.RealTimeXLabels)
                {
                    string timeText = string.Empty;
                    string yearText = string.Empty;
                    string lastDate = string.Empty;
                    // Candidate minute spacings, coarsest first; the trial loop below keeps the
                    // first step that yields more than three labels.
                    int[] minuteSteps = new int[4] { 30, 15, 5, 1 };
                    int minuteStep = minuteSteps[0];
                    int nextFree = 0;
                    // Fixed label width of 12 times 0.6, so 7.2 character units, passed through
                    // OnPaintEventArgs.Ⴐ; it sizes the drawn label rectangles in the second pass.
                    int labelSpacing = (int)OnPaintEventArgs.Ⴐ(12 * charWidth * 0.6, 45, 4);
                    // Trial pass that counts how many labels each step would produce without
                    // drawing; if no step exceeds three labels, the loop ends with minuteStep left
                    // at the last entry, 1.
                    for (int stepIndex = 0; stepIndex < minuteSteps.Length; stepIndex++)
                    {
                        minuteStep = minuteSteps[stepIndex];
                        int labelCount = 0;
                        // Labels start no closer than 3 pixels from the strip's left edge.
                        nextFree = 3;
                        for (int i = 0; i < visibleBars; i++)
                        {
                            int barX = (int)GetBarPixel(i, c);
                            // Bars inside the previous label's extent are skipped so labels do not
                            // overlap.
                            if (barX < nextFree)
                            {
                                continue;
                            }
                            double julian = GetJulianDateAt(i, barX, c, recordCount);
                            DateTimeParts parts = FromJulianDate(julian);
                            // Only bars whose minute is a multiple of the step get a label; with
                            // step 15 that means minutes 0, 15, 30 and 45.
                            if (parts.Minute % minuteStep != 0)
                            {
                                continue;
                            }
                            DateTime time = parts.ToDateTime();
                            if (c.ExtraTimePrecision)
                            {
                                timeText = CJulian.FormatTime(julian);
                            }
                            else
                            {
                                timeText = OnOpenColoredAreasSettingsArgs.Ⴅ<string>(ref time, CandlesPainter.DecodeString(2, null, 1539749265, 5), '͋', 822);
                            }
                            dateText = OnOpenColoredAreasSettingsArgs.Ⴅ<string>(ref time, AreaSeriesRenderer.DecodeText(null, typeof(PlotSeries), 0, 1562233534), 'ʬ', 721);
                            yearText = OnOpenColoredAreasSettingsArgs.Ⴅ<string>(ref time, TpoProfile.ResolveString(775986063, typeof(ChartDataLoader.TradeItemState), 8, null), 'ȼ', 577);
                            // lastDate is shared by both passes and is not reset between them.
                            // When the comparison with the current date text holds, the label
                            // combines year, date and time text; otherwise it is the time alone.
                            if (VolumeByPriceOverlay.CompareValues<string, string>(lastDate, dateText, 'Ŭ', 373))
                            {
                                lastDate = dateText;
                                label = OnPanelAddedRemovedEventArgs.Ⴗ<object, object, string, object>(ResourceStrings.DecodeString(null, 1, 1794149971), yearText, dateText, timeText, 91, 124);
                            }
                            else
                            {
                                label = timeText;
                            }
                            // The trial pass estimates a label's extent as its character count
                            // times charWidth plus 3, not from the rectangle the drawing pass
                            // uses.
                            nextFree = barX + charWidth * VolumeByPriceOverlay.GetStringLength<string>(label, '\u0344', 774) + 3;
                            labelCount++;
                        }
                        // Stops at the coarsest step giving at least four labels. Example: if step
                        // 30 gives 2 labels and step 15 gives 5, step 15 is used.
                        if (labelCount > 3)
                        {
                            break;
                        }
                    }
                    // Drawing pass with the chosen step; it repeats the skip and minute tests of
                    // the trial pass.
                    nextFree = 3;
                    for (int i = 0; i < visibleBars; i++)
                    {
                        int barX = (int)GetBarPixel(i, c);
                        if (barX < nextFree)
                        {
                            continue;
                        }
                        double julian = GetJulianDateAt(i, barX, c, recordCount);
                        DateTimeParts parts = FromJulianDate(julian);
                        if (parts.Minute % minuteStep != 0)
                        {
                            continue;
                        }
                        DateTime time = parts.ToDateTime();
                        if (c.ExtraTimePrecision)
                        {
                            timeText = CJulian.FormatTime(julian);
                        }
                        else
                        {
                            timeText = OnOpenColoredAreasSettingsArgs.Ⴅ<string>(ref time, CandlesPainter.DecodeString(7, null, 1539749271, 3), '̐', 877);
                        }
                        dateText = OnOpenColoredAreasSettingsArgs.Ⴅ<string>(ref time, AreaSeriesRenderer.DecodeText(null, typeof(StockChartControl), 0, 1562233534), '̩', 852);
                        yearText = OnOpenColoredAreasSettingsArgs.Ⴅ<string>(ref time, TpoProfile.ResolveString(775986054, typeof(StockChartControl.ႨႣႨ), 1, null), 'Ǧ', 411);
                        if (VolumeByPriceOverlay.CompareValues<string, string>(lastDate, dateText, 'ɖ', 591))
                        {
                            lastDate = dateText;
                            label = OnPanelAddedRemovedEventArgs.Ⴗ<object, object, string, object>(ResourceStrings.DecodeString(null, 6, 1794149972), yearText, dateText, timeText, 728, 767);
                        }
                        else
                        {
                            label = timeText;
                        }
                        // The label rectangle sits 3 pixels inside the strip vertically and starts
                        // 3 pixels right of the bar.
                        labelRect.top = rectPanelFull.top + 3f;
                        labelRect.bottom = rectPanelFull.bottom - 3f;
                        labelRect.left = barX + 3;
                        VolumeByPriceParameters.BarColoringEnumExtensions.Ⴗ(ref labelRect, labelSpacing + 3, 81, 16);
                        // The next label may start only past this one's right edge, after
                        // VolumeByPriceParameters.BarColoringEnumExtensions.Ⴗ has adjusted the
                        // rectangle.
                        nextFree = (int)AssemblyResolver.CeilingValue(labelRect.right, 467, 427);
                        TironeLevelsDrawing.Ⴓ<string, D2DGraphics, System.Drawing.Font>(g, label, c.ႣႳႠ, RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 601, 602), labelRect,
                            DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
                            TradeRecord.Ⴐ<System.Drawing.Font>(RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 733, 734), 974, 994) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                            RenkoParameters.Ⴜ<System.Drawing.Font>(RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 267, 264), 896, 957) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                            DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 384, 'ǉ');
                        // labelIndex is incremented before the store, so the first label goes into
                        // slot 1 and slot 0 keeps its zero in this branch. The stored value is
                        // labelRect.left minus 3, which is the bar's pixel x.
                        labelIndex++;
                        // Writes stop once labelIndex reaches the list size, so only slots 1 to
                        // visibleBars minus 1 can be filled here.
                        if (c.ႣႠႭ.Count > labelIndex)
                        {
                            c.ႣႠႭ[labelIndex] = (int)OnPaintEventArgs.Ⴐ(labelRect.left - 3f, 283, 306);
                        }
                    }
                }
                else if (c.ႣႰႣ)
                {
                    // Bar-number branch that labels bars with their 1-based period number where
                    // there is room, each with a separator line.
                    int nextFree = 3;
                    int barNumber = 0;
                    // Iterates periods from ႣႰႰ up to but excluding ႣႣႨ.
                    for (int period = c.ႣႰႰ; period != c.ႣႣႨ; period++)
                    {
                        barNumber++;
                        // The pixel helper adds the first visible period back, so the pixel looked
                        // up is for the loop's own period.
                        int barX = (int)GetBarPixel(period - c.ႣႰႰ, c);
                        // A label is drawn only strictly right of the previous label's right edge,
                        // so the first one needs a bar x of at least 4.
                        if (barX > nextFree)
                        {
                            LineDrawer.Ⴈ<D2DGraphics>(g, barX, rectPanelFull.top, barX, rectPanelFull.bottom, c.ႣႳႠ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 240, 192);
                            // Periods are zero-based, so period 0 is shown as 1.
                            string numberText = (period + 1).ToString();
                            labelRect.top = rectPanelFull.top + 3f;
                            labelRect.bottom = rectPanelFull.bottom - 3f;
                            labelRect.left = barX + 3;
                            labelRect.right = (int)(barX + labelWidth5 + 3d);
                            TironeLevelsDrawing.Ⴓ<string, D2DGraphics, System.Drawing.Font>(g, numberText, c.ႣႳႠ, RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 902, 901), labelRect,
                                DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
                                TradeRecord.Ⴐ<System.Drawing.Font>(RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 849, 850), 11, 39) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                                RenkoParameters.Ⴜ<System.Drawing.Font>(RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 870, 869), 110, 83) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                                DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 581, 'Ȍ');
                            nextFree = (int)AssemblyResolver.CeilingValue(labelRect.right, 501, 397);
                            labelIndex++;
                        }
                        // This store runs for every period, labelled or not, so the current slot
                        // keeps receiving the latest label's position; before any label, labelRect
                        // is still all zero.
                        if (c.ႣႠႭ.Count > labelIndex)
                        {
                            c.ႣႠႭ[labelIndex] = (int)OnPaintEventArgs.Ⴐ(labelRect.left - 3f, 184, 145);
                        }
                    }
                }
                else if (labelWidth6 <= weekWidth)
                {
                    // Used when six character widths fit within five bars: each bar that clears
                    // the previous label gets a separator and a date label.
                    int nextFree = 3;
                    for (int i = 0; i < visibleBars; i++)
                    {
                        int barX = (int)GetBarPixel(i, c);
                        if (barX > nextFree)
                        {
                            double julian = GetJulianDateAt(i, barX, c, recordCount);
                            DateTimeParts parts = FromJulianDate(julian);
                            // For an invalid date no separator is drawn, but label keeps its
                            // previous value and that text is still drawn at this bar.
                            if (parts.IsValid())
                            {
                                DateTime day = parts.ToDateTime();
                                label = OnOpenColoredAreasSettingsArgs.Ⴅ<string>(ref day, TpoProfile.ResolveString(775985678, typeof(PriceStyleGroups), 8, null), 'ǹ', 388);
                                LineDrawer.Ⴈ<D2DGraphics>(g, barX, rectPanelFull.top, barX, rectPanelFull.bottom, c.ႣႳႠ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 187, 139);
                            }
                            labelRect.top = rectPanelFull.top + 3f;
                            labelRect.bottom = rectPanelFull.bottom - 3f;
                            labelRect.left = barX + 3;
                            labelRect.right = (int)(barX + labelWidth6 + 3d);
                            TironeLevelsDrawing.Ⴓ<string, D2DGraphics, System.Drawing.Font>(g, label, c.ႣႳႠ, RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 879, 876), labelRect,
                                DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
                                TradeRecord.Ⴐ<System.Drawing.Font>(RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 909, 910), 190, 146) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                                RenkoParameters.Ⴜ<System.Drawing.Font>(RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 757, 758), 663, 682) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                                DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 81, '\u0018');
                            nextFree = (int)AssemblyResolver.CeilingValue(labelRect.right, 328, 304);
                            labelIndex++;
                        }
                        if (c.ႣႠႭ.Count > labelIndex)
                        {
                            c.ႣႠႭ[labelIndex] = (int)OnPaintEventArgs.Ⴐ(labelRect.left - 3f, 500, 477);
                        }
                    }
                }
                else if (labelWidth10 <= monthWidth)
                {
                    // Month-density branch, which draws a label at a bar whose formatted text
                    // differs from the previous bar's, provided there is also room.
                    int nextFree = 3;
                    // Seeds the comparison so the first bar can be labelled.
                    lastLabel = VolumeOverlayParameters.Ⴗ(8, 1113829777, null);
                    for (int i = 0; i < visibleBars; i++)
                    {
                        int barX = (int)GetBarPixel(i, c);
                        // Unlike the branches above, every bar's date is formatted, even inside a
                        // previous label, so change detection sees each bar.
                        double julian = GetJulianDateAt(i, barX, c, recordCount);
                        DateTimeParts parts = FromJulianDate(julian);
                        if (parts.IsValid())
                        {
                            DateTime day = parts.ToDateTime();
                            // A different format is used when TironeLevelsDrawing.GetMonth returns
                            // 1.
                            if (TironeLevelsDrawing.GetMonth(ref day, 951, 922) == 1)
                            {
                                label = OnOpenColoredAreasSettingsArgs.Ⴅ<string>(ref day, CandlesPainter.DecodeString(3, null, 1539749220, 1), '\u009F', 226);
                            }
                            else
                            {
                                label = OnOpenColoredAreasSettingsArgs.Ⴅ<string>(ref day, TpoProfile.ResolveString(775986058, typeof(ChartDataLoader.TradeItemState), 7, null), 'Ǵ', 393);
                            }
                        }
                        // Both room and a change against lastLabel are needed; a change that falls
                        // inside the previous label is not drawn at a later bar, since lastLabel
                        // is updated below regardless.
                        if (barX > nextFree && VolumeByPriceOverlay.CompareValues<string, string>(lastLabel, label, '˽', 740))
                        {
                            LineDrawer.Ⴈ<D2DGraphics>(g, barX, rectPanelFull.top, barX, rectPanelFull.bottom, c.ႣႳႠ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 167, 151);
                            labelRect.top = rectPanelFull.top + 3f;
                            labelRect.bottom = rectPanelFull.bottom - 3f;
                            labelRect.left = barX + 3;
                            labelRect.right = (int)(barX + labelWidth10 + 3d);
                            TironeLevelsDrawing.Ⴓ<string, D2DGraphics, System.Drawing.Font>(g, label, c.ႣႳႠ, RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 453, 454), labelRect,
                                DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
                                TradeRecord.Ⴐ<System.Drawing.Font>(RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 756, 759), 170, 134) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                                RenkoParameters.Ⴜ<System.Drawing.Font>(RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 836, 839), 468, 489) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                                DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 989, 'Δ');
                            nextFree = (int)AssemblyResolver.CeilingValue(labelRect.right, 733, 677);
                            labelIndex++;
                        }
                        // Updated for every bar, so the comparison is always against the
                        // immediately preceding bar.
                        lastLabel = label;
                        if (c.ႣႠႭ.Count > labelIndex)
                        {
                            c.ႣႠႭ[labelIndex] = (int)OnPaintEventArgs.Ⴐ(labelRect.left - 3f, 914, 955);
                        }
                    }
                }
                else if (labelWidth3 + 2d < monthWidth)
                {
                    // Same change-detection scheme with narrower labels, used when three character
                    // widths plus 2 pixels fit within twenty bars.
                    int nextFree = 3;
                    lastLabel = VolumeOverlayParameters.Ⴗ(1, 1113829784, null);
                    for (int i = 0; i < visibleBars; i++)
                    {
                        int barX = (int)GetBarPixel(i, c);
                        double julian = GetJulianDateAt(i, barX, c, recordCount);
                        DateTimeParts parts = FromJulianDate(julian);
                        if (parts.IsValid())
                        {
                            DateTime day = parts.ToDateTime();
                            if (TironeLevelsDrawing.GetMonth(ref day, 493, 448) == 1)
                            {
                                label = OnOpenColoredAreasSettingsArgs.Ⴅ<string>(ref day, ChartDataLoader.LevelBucket.Decode(16901291, 5L, null, 4), 'ĩ', 340);
                            }
                            else
                            {
                                label = OnOpenColoredAreasSettingsArgs.Ⴅ<string>(ref day, TpoProfile.ResolveString(775986050, typeof(FillStyle), 5, null), 'ͩ', 788);
                            }
                        }
                        if (barX > nextFree && VolumeByPriceOverlay.CompareValues<string, string>(lastLabel, label, 'ΰ', 937))
                        {
                            LineDrawer.Ⴈ<D2DGraphics>(g, barX, rectPanelFull.top, barX, rectPanelFull.bottom, c.ႣႳႠ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 895, 847);
                            labelRect.top = rectPanelFull.top + 3f;
                            labelRect.bottom = rectPanelFull.bottom - 3f;
                            labelRect.left = barX + 3;
                            // This branch allows one more pixel on the right than the other narrow
                            // branches.
                            labelRect.right = (int)(barX + labelWidth3 + 4d);
                            TironeLevelsDrawing.Ⴓ<string, D2DGraphics, System.Drawing.Font>(g, label, c.ႣႳႠ, RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 565, 566), labelRect,
                                DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
                                TradeRecord.Ⴐ<System.Drawing.Font>(RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 517, 518), 40, 4) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                                RenkoParameters.Ⴜ<System.Drawing.Font>(RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 249, 250), 325, 376) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                                DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 650, '˃');
                            nextFree = (int)AssemblyResolver.CeilingValue(labelRect.right, 224, 152);
                            labelIndex++;
                        }
                        lastLabel = label;
                        if (c.ႣႠႭ.Count > labelIndex)
                        {
                            c.ႣႠႭ[labelIndex] = (int)OnPaintEventArgs.Ⴐ(labelRect.left - 3f, 251, 210);
                        }
                    }
                }
                else if (labelWidth2 <= monthWidth)
                {
                    // Narrowest month scheme: two character widths must fit within twenty bars,
                    // while the label box still uses three.
                    int nextFree = 3;
                    lastLabel = VolumeOverlayParameters.Ⴗ(5, 1113829788, null);
                    for (int i = 0; i < visibleBars; i++)
                    {
                        int barX = (int)GetBarPixel(i, c);
                        double julian = GetJulianDateAt(i, barX, c, recordCount);
                        DateTimeParts parts = FromJulianDate(julian);
                        if (parts.IsValid())
                        {
                            DateTime day = parts.ToDateTime();
                            if (TironeLevelsDrawing.GetMonth(ref day, 911, 930) == 1)
                            {
                                label = OnOpenColoredAreasSettingsArgs.Ⴅ<string>(ref day, ChartDataLoader.LevelBucket.Decode(16901289, 1L, null, 6), 'ÿ', 130);
                            }
                            else
                            {
                                label = OnOpenColoredAreasSettingsArgs.Ⴅ<string>(ref day, TpoProfile.ResolveString(775986054, typeof(RealTimeVolumeParameters.DrawSideEnum), 1, null), 'Ũ', 277);
                            }
                        }
                        if (barX > nextFree && VolumeByPriceOverlay.CompareValues<string, string>(lastLabel, label, 'ͣ', 890))
                        {
                            LineDrawer.Ⴈ<D2DGraphics>(g, barX, rectPanelFull.top, barX, rectPanelFull.bottom, c.ႣႳႠ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 51, 3);
                            labelRect.top = rectPanelFull.top + 3f;
                            labelRect.bottom = rectPanelFull.bottom - 3f;
                            labelRect.left = barX + 3;
                            labelRect.right = (int)(barX + labelWidth3 + 3d);
                            TironeLevelsDrawing.Ⴓ<string, D2DGraphics, System.Drawing.Font>(g, label, c.ႣႳႠ, RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 949, 950), labelRect,
                                DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
                                TradeRecord.Ⴐ<System.Drawing.Font>(RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 963, 960), 480, 460) ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                                RenkoParameters.Ⴜ<System.Drawing.Font>(RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 530, 529), 109, 80) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                                DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 815, 'ͦ');
                            // Math.Ceiling here and Math.Round below take the place of the helper
                            // calls the other branches use.
                            nextFree = (int)Math.Ceiling((double)labelRect.right);
                            labelIndex++;
                        }
                        lastLabel = label;
                        if (c.ႣႠႭ.Count > labelIndex)
                        {
                            // Before the first label labelRect is all zero, so slot 0 receives -3
                            // here.
                            c.ႣႠႭ[labelIndex] = (int)Math.Round((double)(labelRect.left - 3f));
                        }
                    }
                }
                else if (labelWidth4 <= yearWidth)
                {
                    // Sparsest date scheme, chosen when four character widths fit within 253 bars;
                    // if this test also fails, only the background and top line are drawn.
                    int nextFree = 3;
                    lastLabel = VolumeOverlayParameters.Ⴗ(6, 1113829791, null);
                    for (int i = 0; i < visibleBars; i++)
                    {
                        int barX = (int)GetBarPixel(i, c);
                        // A pixel of -1 from XPixelFromPeriod ends the scan for all remaining
                        // bars.
                        if (barX == -1)
                        {
                            break;
                        }
                        double julian = GetJulianDateAt(i, barX, c, recordCount);
                        DateTimeParts parts = FromJulianDate(julian);
                        if (parts.IsValid())
                        {
                            DateTime day = parts.ToDateTime();
                            label = day.ToString(ChartDataLoader.LevelBucket.Decode(16901294, 12L, null, 1));
                            // Here the comparison is plain string inequality, and the draw test
                            // sits inside the validity check, so an invalid date never produces a
                            // separator or label.
                            if (barX > nextFree && lastLabel != label)
                            {
                                g.DrawLine(barX, rectPanelFull.top, barX, rectPanelFull.bottom, c.ႣႳႠ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                                labelRect.top = rectPanelFull.top + 3f;
                                labelRect.bottom = rectPanelFull.bottom - 3f;
                                labelRect.left = barX + 3;
                                labelRect.right = (int)(barX + labelWidth3 + 3d);
                                g.DrawText(label, c.ႣႳႠ, c.Font, labelRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
                                    c.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                                    c.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                                    DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
                                nextFree = (int)Math.Ceiling((double)labelRect.right);
                                labelIndex++;
                            }
                        }
                        lastLabel = label;
                        if (c.ႣႠႭ.Count > labelIndex)
                        {
                            c.ႣႠႭ[labelIndex] = (int)Math.Round((double)(labelRect.left - 3f));
                        }
                    }
                }
                // When ႣႰႳ is set, the list is padded with zeros to at least labelIndex plus 1
                // entries; since it already holds visibleBars entries, this adds entries only once
                // labelIndex reaches visibleBars.
                if (c.ႣႰႳ)
                {
                    while (c.ႣႠႭ.Count < labelIndex + 1)
                    {
                        c.ႣႠႭ.Add(0);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions during drawing go to the control's ႭႰႼ instead of propagating, so a
                // partly drawn strip can remain.
                if (c != null)
                    c.ႭႰႼ(ex);
            }
        }

        /// <summary>
        /// Handles the mouse-down event returning true when the axis drag starts.
        /// </summary>
        /// <param name="a">The mouse location.</param>
        /// <returns>True when the drag has started, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool TryBeginDrag(D2DPoint a)
        {
            // The out value is kept in showText so EndDrag can report it later.
            bool num = HitTestPoint(a, out showText);
            return num;
        }

        /// <summary>
        /// Checks whether the mouse location lies inside the axis area and starts the drag when it does.
        /// </summary>
        /// <param name="a">The mouse location.</param>
        /// <param name="c">When the method returns it is true to paint the text, false otherwise.</param>
        /// <returns>True when the drag has started, false otherwise.</returns>
        public bool HitTestPoint(D2DPoint a, out bool c)
        {
            c = false;
            // chart is set only by Draw, so no drag can start before the first Draw call.
            if (chart == null)
            {
                return false;
            }
            // Tests against the stored bounds field, which Draw sets to the axis strip.
            if (!SeriesBounds.ContainsPoint(ref bounds, a.x, a.y, 136, 229))
            {
                return false;
            }
            // A hit reports true through c and arms the drag with this point as the origin
            // DragPanel measures from.
            c = true;
            this.dragStart = a;
            isDragging = true;
            return true;
        }

        /// <summary>
        /// Handles the mouse-up event returning true to terminate the control's visualization.
        /// </summary>
        /// <param name="a">The mouse location.</param>
        /// <returns>True the control's visualization must be terminated, false otherwise.</returns>
        public bool EndDrag(D2DPoint a)
        {
            // Returns whether a hit test succeeded since the previous EndDrag, then clears all
            // drag state.
            bool result = showText;
            showText = false;
            isDragging = false;
            dragStart = D2DPoint.NaN;
            return result;
        }

        /// <summary>
        /// Handles the mouse move event by scrolling the visible bars.
        /// </summary>
        /// <param name="a">The location of the mouse.</param>
        public void DragPanel(D2DPoint a)
        {
            if (chart == null)
            {
                return;
            }
            // Moves are ignored unless HitTestPoint armed the drag.
            if (!isDragging)
            {
                return;
            }
            // Returns early when OnEndPanelResizeEventArgs.Ⴄ flags the stored start point.
            if (OnEndPanelResizeEventArgs.Ⴄ(ref dragStart, 'ʪ', 741))
            {
                return;
            }
            // The step is the start point's ႷႨႠ value minus the current point's, so the visible
            // range moves opposite to the change in that value.
            int delta = chart.ႷႨႠ(dragStart.x) - chart.ႷႨႠ(a.x);
            if (delta == 0)
            {
                return;
            }
            // Stops scrolling back past the first record and forward past the last; the step is
            // clamped so it cannot overshoot either end.
            if (delta < 0 && chart.ႣႰႰ <= 0)
            {
                return;
            }
            if (delta > 0 && chart.ႣႣႨ >= chart.RecordCount - 1)
            {
                return;
            }
            // Example: with ႣႰႰ at 2 a delta of -5 becomes -2, putting ႣႰႰ at 0; with RecordCount
            // 100 and ႣႣႨ at 97 a delta of 5 becomes 2, putting ႣႣႨ at 99.
            if (delta < 0) delta = Math.Max(delta, -chart.ႣႰႰ);
            else delta = Math.Min(delta, chart.RecordCount - 1 - chart.ႣႣႨ);
            // Both ends move by the same amount, so the number of visible periods stays the same.
            chart.ႣႰႰ += delta;
            chart.ႣႣႨ += delta;
            // The origin moves only after a step is applied, so small moves that give a zero delta
            // add up until they cross a period.
            dragStart = a;
        }

        /// <summary>
        /// Does nothing; drag state is cleared only by EndDrag.
        /// </summary>
        public void Reset()
        {
        }

        /// <summary>
        /// Draws the cross-hair text for the specified graphics object and stock chart control.
        /// </summary>
        /// <param name="g">The graphics object to draw on.</param>
        /// <param name="c">The stock chart control.</param>
        /// <param name="x">The julian date under the cross-hair.</param>
        /// <param name="y">The x-coordinate of the cross-hair.</param>
        public void DrawCrossHairLabel(D2DGraphics g, StockChartControl c, double x, float y)
        {
            if (g == null || c == null)
            {
                return;
            }
            // Returns without drawing when DateTimeParts.IsNaNValue flags the x-coordinate held in
            // y.
            if (DateTimeParts.IsNaNValue(y, 'ɾ', 'Ʌ'))
            {
                return;
            }

            // x carries the julian date and y the horizontal pixel position, as the parameter docs
            // state.
            DateTime dateTime = CJulian.ToDateTime(x);
            ChartDataLoader loader = ChartDataLoader.GetHost(c);
            // The loader's result is used as the date format string; when it is empty, one of two
            // stored formats is picked by RealTimeXLabels.
            string text2 = loader?.GetSeriesName();
            if (LineOnCloseRenderer.IsNullOrEmptyString<string>(text2, 114, 74))
            {
                if (c.RealTimeXLabels)
                {
                    text2 = AreaSeriesRenderer.DecodeText(null, typeof(DrawingObjectSerializationSupport), 1, 1562232933);
                }
                else
                {
                    text2 = ChartDataLoader.LevelBucket.Decode(16902055, 6L, null, 5);
                }
            }
            string value = OnOpenColoredAreasSettingsArgs.Ⴅ<string>(ref dateTime, text2, 'ϔ', 937);
            D2DSize d2DSize = c.ႷႤႨ(g, value, RectangleDrawing.GetControlFont<System.Windows.Forms.Control>(c, 712, 715));
            // The box is centred on y and uses the strip's top and height; example: text 60 pixels
            // wide at y 200 gives a box from 170 to 230.
            D2DRect cursor = new D2DRect(y - d2DSize.width * 0.5f, c.ႣႳႳ, d2DSize.width, c.ႣႳႥ);
            OnPanelAddedRemovedEventArgs.Ⴅ<D2DGraphics>(g, cursor, c.CrossHairTextBackgroundColor, 'm', 11);
            // The outline is drawn only when both SmoothedValueCache.CompareColors checks pass,
            // one against transparent and one against the background colour.
            if (SmoothedValueCache.CompareColors(c.CrossHairTextOutlineColor, D2DColor.Transparent, 252, '°')
                && SmoothedValueCache.CompareColors(c.CrossHairTextOutlineColor, c.CrossHairTextBackgroundColor, 478, 'ƒ'))
            {
                RectangleDrawing.DrawRectangle<D2DGraphics>(g, cursor, c.CrossHairTextOutlineColor, c.CrossHairLineWeight, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ǆ', 'ǈ');
            }
            // Text is drawn last, centred in the box, so it lies over the fill and outline.
            g.DrawText(value, c.CrossHairTextColor, c.Font, cursor, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
                c.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                c.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Converts a julian date to its date and time parts.
        /// </summary>
        /// <param name="a">The julian date to convert.</param>
        /// <returns>The date and time parts.</returns>
        public static DateTimeParts FromJulianDate(double a)
        {
            // The converted fields are cast to int and passed in month, day, year, hour, minute,
            // second order.
            CJulian.MMDDYYHHMMSS mMDDYYHHMMSS = CJulian.FromJDate(a);
            return new DateTimeParts((int)mMDDYYHHMMSS.Month, (int)mMDDYYHHMMSS.Day, (int)mMDDYYHHMMSS.Year, (int)mMDDYYHHMMSS.Hour, (int)mMDDYYHHMMSS.Minute, (int)mMDDYYHHMMSS.Second);
        }

        #endregion

        #region AssistantsMethods

        /// <summary>
        /// Returns the julian date of a visible bar.
        /// </summary>
        /// <param name="barIndex">Range 0 - number of visible bars.</param>
        /// <param name="pointX">The x-axis's point.</param>
        /// <param name="control">The stock chart control.</param>
        /// <param name="recordCount">The number of records.</param>
        /// <returns>The julian date of the bar.</returns>
        private static double GetJulianDateAt(int barIndex, int pointX, StockChartControl control, int recordCount = -1)
        {
            int count;
            int index;
            // barIndex counts from the first visible period, so adding ႣႰႰ gives an index into
            // ႣႠႷ.
            index = barIndex + control.ႣႰႰ;
            // With no list a date from SpeedLinesDrawing.ResolveDate is converted, and with an
            // empty list the current UTC time; Draw returns early for both cases before calling
            // here.
            if (control.ႣႠႷ == null)
                return CJulian.ToJulianDate(SpeedLinesDrawing.ResolveDate(402, 386));
            else if (control.ႣႠႷ.Count <= 0)
                return CJulian.ToJulianDate(DateTime.UtcNow);
            count = control.ႣႠႷ.Count;
            // Out-of-range indices are clamped to the first or last element; example: ႣႰႰ 50,
            // barIndex 10 and 55 elements give index 60, clamped to 54.
            if (index >= count)
                index = count - 1;
            if (index < 0)
                index = 0;
            return DoubleUtil.ႳႷ(control.ႣႠႷ[index]);
        }

        /// <summary>
        /// Takes an offset from the first visible period and converts ႣႰႰ plus that offset to a
        /// pixel x with XPixelFromPeriod; the yearly branch treats a result of -1 as the end.
        /// </summary>
        private static double GetBarPixel(int a, StockChartControl c)
        {
            return c.XPixelFromPeriod(a + c.ႣႰႰ, true);
        }
        #endregion

        public bool Disposed
        {
            get { return disposed; }
            private set { disposed = value; }
        }

        /// <summary>
        /// Only sets the Disposed flag on the first call; nothing else is released here.
        /// </summary>
        protected void DisposeCore(bool A_0)
        {
            if (!Disposed)
            {
                Disposed = true;
            }
        }

        /// <summary>
        /// Marks the instance disposed, then passes it to OnOpenColoredAreasSettingsArgs.Ⴃ;
        /// repeated calls leave the flag true and repeat that second call.
        /// </summary>
        public void Dispose()
        {
            DisposeCore(true);
            OnOpenColoredAreasSettingsArgs.Ⴃ<object>(this, 561, 'ȹ');
        }

        /// <summary>
        /// Mutable holder of styling values with no behaviour; every field starts at its default.
        /// </summary>
        internal sealed class DrawingStyleState
        {
            internal D2DColor FillColor;

            internal D2DColor OutlineColor;

            internal D2DColor LineColor;

            internal StockChartDX.PriceStyles.Settings.Interfaces.FootprintDrawingStyle Style;

            internal double Weight;

            internal bool IsVisible;

            internal SupportResistanceZonesLength ZonesLength;

            internal int Index;

            internal D2DColor TextColor;

            internal DrawingStyleState()
            {
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime reorder fields, so this struct cannot be marshalled to
        /// native code with a fixed layout.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct DashLineOptions
        {
            internal bool IsEnabled;

            internal bool IsSelected;

            internal float Thickness;

            internal D2DDashStyle DashStyle;
        }

        /// <summary>
        /// Groups an SQLite connection with an index and a name; with LayoutKind.Auto it also
        /// cannot be marshalled to native code.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct SqlConnectionInfo
        {
            internal System.Data.SQLite.SQLiteConnection Connection;

            internal int Index;

            internal string Name;
        }

        /// <summary>
        /// The runtime runs this once, before the first use of StockChartRenderer, so
        /// VolumeByPriceParameters.Ⴓ is called before any instance exists or static member runs.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static StockChartRenderer()
        {
            VolumeByPriceParameters.Ⴓ();
        }

        [System.Security.SecuritySafeCritical]
        internal static void WriteValues<T0>(T0 A_0, float A_1, int A_2, short A_3) where T0 : System.IO.BinaryWriter
        {
            // The float is written only when A_3 XOR A_2 equals 65; for example A_2 1 and A_3 64
            // write it, while any other combination writes nothing.
            if (((A_3 ^ A_2) - 65) == 0)
            {
                A_0.Write(A_1);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static ulong ReadVolatile(ref ulong A_0, short A_1, int A_2)
        {
            ulong value = default(ulong);
            // Returns 0 unless A_1 XOR A_2 equals 95, in which case the field is read with
            // Volatile.Read; for example A_1 0 and A_2 95 perform the read.
            if (((A_1 ^ A_2) - 95) == 0)
            {
                value = Volatile.Read(ref A_0);
            }
            return value;
        }
    }
}
