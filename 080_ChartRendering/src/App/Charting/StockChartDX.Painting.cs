/*
 * Paints the horizontal date axis panel of a stock chart with Direct2D, and lets the user drag
 * inside that panel to scroll the visible bar range. Draw picks one labelling scheme: real-time
 * minute labels, bar numbers, or one of several calendar scales chosen by how many characters fit
 * into a run of bars. For each label it draws, it writes the label's bar x into the control's
 * VerticalGridLines list, and most schemes also draw a separator line. Draw also stores the
 * control and the panel rectangle, which TestHit, MoveSelection and EndHover read later, so mouse
 * handling only responds after Draw has supplied a control. DrawCrossHair paints the date tag
 * under the cursor on its own.
 */
using System;
using System.Runtime.CompilerServices;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.Charting
{
    /// <summary>
    /// Holds drag state between mouse events; the control reference lives in _state and is replaced
    /// on every Draw call, even with null.
    /// </summary>
    internal sealed class ChartPainter : IDisposable
    {
        /// <summary>
        /// Panel rectangle from the most recent Draw that found data; an early return on empty data
        /// leaves the previous value, and TestHit hit-tests against it.
        /// </summary>
        private D2DRect _bounds;
        /// <summary>
        /// True between a successful TestHit and EndHover; MoveSelection does nothing while it is
        /// false.
        /// </summary>
        private bool _dragging;
        /// <summary>
        /// Result of the last HandleMouseDown, which EndHover hands back and clears.
        /// </summary>
        private bool _captured;
        private RenkoPainter.ChartControlState _state;
        /// <summary>
        /// Drag anchor in pixels; NaN means there is no anchor, and MoveSelection returns while
        /// either coordinate is NaN.
        /// </summary>
        private D2DPoint _lastPoint = D2DPoint.NaN;

        /// <summary>
        /// Reads and writes go through _state; ReleaseResources uses the value as a once-only flag.
        /// </summary>
        public bool IsActive
        {
            get { return _state.IsActive; }
            private set { _state.IsActive = value; }
        }

        /// <summary>
        /// Paints the axis panel for the control's visible bars and refreshes
        /// control.VerticalGridLines; any exception thrown while painting is passed to
        /// control.RaiseException instead of leaving the method.
        /// </summary>
        public void Draw(D2DGraphics graphics, StockChartControl control)
        {
            // Stored before the data check so that mouse handling sees the latest control even
            // when nothing is painted.
            _state.Control = control;
            if (control == null || control.DataList == null || control.DataList.Count < 1)
                return;

            // The panel spans the full chart width starting at HorzPanelTop; it is kept in _bounds
            // for hit tests.
            var area = new D2DRect(0f, control.HorzPanelTop, control.ChartWidth, control.HorzPanelHeight);
            _bounds = area;

            try
            {
                // A panel layer that reports it drew takes over completely; with no layer the null
                // comparison is false and default painting goes on.
                if (control.HorzPanelLayer?.TryDraw(graphics, area) == true)
                    return;

                var sampleSize = control.MeasureString(graphics,
                    FootprintDrawingStyleExtensions.DecodeString(15L, 4, 1347870520), control.Font);
                // charWidth is half the measured sample width, rounded, plus 2; a sample 14 px
                // wide gives 2 + 7 = 9, and every label width below is a multiple of it.
                var charWidth = 2 + (int)Math.Round(sampleSize.width * 0.5f);

                graphics.FillRectangle(area, control.BackGradientTop);
                graphics.DrawLine(area.left, area.top, area.right, area.top, control.AxisForeColor, 1f,
                    D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

                var recordCount = control.RecordCount;
                var barCount = control.GetVisibleBarCount();
                if (barCount < 1)
                    return;

                // Pixel width per visible bar, clamped to at least 1; for example, 750 px of
                // usable width over 150 bars gives 5.
                double barWidth = (control.ChartWidth - control.HorzOffset) / barCount;
                if (barWidth < 1d)
                    barWidth = 1d;

                // Reset to barCount zeros so StoreGridLine can assign by index, since it only
                // writes inside this range; lineIndex is incremented before each store, so the
                // first label lands in slot 1.
                control.VerticalGridLines.Clear();
                control.VerticalGridLines.AddRange(new int[barCount]);

                // These widths decide the scale. With barWidth 5 and charWidth 9, sixChars (54)
                // exceeds fiveBarsWidth (25), so per-bar labels are rejected, while tenChars (90)
                // fits twentyBarsWidth (100) and the second calendar branch is used.
                var fiveBarsWidth = barWidth * 5d;
                var twentyBarsWidth = barWidth * 20d;
                var yearBarsWidth = barWidth * 253d;
                double fourChars = charWidth * 4;
                double twoChars = charWidth * 2;
                double threeChars = charWidth * 3;
                double tenChars = charWidth * 10;
                double sixChars = charWidth * 6;
                double fiveChars = charWidth * 5;

                var lineIndex = 0;
                var label = string.Empty;
                var previousLabel = string.Empty;
                var labelRect = new D2DRect(0f, 0f, 0f, 0f);

                if (control.RealTimeXLabels)
                {
                    var timeText = string.Empty;
                    var extraText = string.Empty;
                    var dateText = string.Empty;
                    var previousDate = string.Empty;
                    var intervals = new[] { 30, 15, 5, 1 };
                    var interval = intervals[0];
                    // Every real-time label box is this wide: charWidth 9 gives round(64.8) = 65,
                    // plus 3 when the box is placed.
                    var labelWidth = (int)Math.Round(12 * charWidth * 0.6);

                    // find the coarsest minute interval that still yields more than three labels
                    for (var i = 0; i < intervals.Length; i++)
                    {
                        // If no interval yields more than three labels, the loop ends on the last
                        // and finest entry, 1.
                        interval = intervals[i];
                        var fitting = 0;
                        // usedWidth tracks the right edge reached by the labels counted so far,
                        // starting 3 px in; a bar left of it is skipped, just as an overlapping
                        // label would be.
                        var usedWidth = 3;
                        for (var period = 0; period < barCount; period++)
                        {
                            var x = (int)GetPeriodX(period, control);
                            if (x < usedWidth)
                                continue;
                            var jDate = GetPeriodJDate(period, x, control, recordCount);
                            var stamp = ToCalendarTime(jDate);
                            // Only bars whose minute is a multiple of the interval can carry a
                            // label.
                            if (stamp.Minute % interval != 0)
                                continue;
                            var date = stamp.ToDateTime();
                            timeText = control.ExtraTimePrecision
                                ? CJulian.FormatTime(jDate)
                                : date.ToString(SeriesStatistics.ReadString(null, 1993655783, 1));
                            dateText = date.ToString(StringDecoder.DecodeString(309607329, 6, null, 14));
                            extraText = date.ToString(PriceAggregator.ResolveEncodedString(1481494164, null, 4));
                            // A label carries the extra and date parts only when the date text
                            // differs from the last labelled bar; otherwise it shows the time
                            // alone. previousDate is not reset between the search and the drawing
                            // pass.
                            if (previousDate != dateText)
                            {
                                previousDate = dateText;
                                label = string.Format(PriceAggregator.ResolveEncodedString(1481494157, null, 7),
                                    extraText, dateText, timeText);
                            }
                            else
                                label = timeText;
                            // Adds the estimated width of this label plus a 3 px gap; a
                            // five-character label at charWidth 9 advances usedWidth by 48 px.
                            usedWidth += charWidth * label.Length + 3;
                            fitting++;
                        }
                        if (fitting > 3)
                            break;
                    }

                    // Drawing pass with the chosen interval; unlike the search, it places
                    // fixed-width boxes instead of estimating each label's length.
                    var nextX = 3;
                    for (var period = 0; period < barCount; period++)
                    {
                        var x = (int)GetPeriodX(period, control);
                        if (x < nextX)
                            continue;
                        var jDate = GetPeriodJDate(period, x, control, recordCount);
                        var stamp = ToCalendarTime(jDate);
                        if (stamp.Minute % interval != 0)
                            continue;
                        var date = stamp.ToDateTime();
                        timeText = control.ExtraTimePrecision
                            ? CJulian.FormatTime(jDate)
                            : date.ToString(SeriesStatistics.ReadString(null, 1993655778, 4));
                        dateText = date.ToString(StringDecoder.DecodeString(309607334, 1, null, 10));
                        extraText = date.ToString(PriceAggregator.ResolveEncodedString(1481494167, null, 7));
                        if (previousDate != dateText)
                        {
                            previousDate = dateText;
                            label = string.Format(PriceAggregator.ResolveEncodedString(1481494152, null, 2),
                                extraText, dateText, timeText);
                        }
                        else
                            label = timeText;

                        labelRect.top = area.top + 3f;
                        labelRect.bottom = area.bottom - 3f;
                        // The box starts 3 px right of the bar and is labelWidth + 3 wide; a bar
                        // at x 10 gives left 13 and right 81, so the next label needs an x of at
                        // least 81.
                        labelRect.left = x + 3;
                        labelRect.Width = labelWidth + 3;
                        nextX = (int)Math.Ceiling(labelRect.right);
                        DrawLabel(graphics, control, label, labelRect);
                        lineIndex++;
                        // Stored after the increment; the grid entry for this label is its bar x,
                        // which is left minus 3.
                        StoreGridLine(control, lineIndex, labelRect);
                    }

                    PadGridLines(control, lineIndex);
                    return;
                }

                if (control.ShowBarNumbers)
                {
                    var nextX = 3;
                    var counter = 0;
                    // Walks absolute record indexes from the first visible one up to, but not
                    // including, indexLastInBound, labelling each with its 1-based number.
                    for (var index = control.indexFirstInBound; index != control.indexLastInBound; index++)
                    {
                        counter++;
                        // The helper adds indexFirstInBound back, so the pixel looked up is for
                        // the loop's own index.
                        var x = (int)GetPeriodX(index - control.indexFirstInBound, control);
                        // A number is drawn only once the bar lies right of the previous box's
                        // edge, so dense bars are thinned out instead of overlapping.
                        if (x > nextX)
                        {
                            DrawSeparator(graphics, control, x, area);
                            var numberText = (index + 1).ToString();
                            labelRect.top = area.top + 3f;
                            labelRect.bottom = area.bottom - 3f;
                            labelRect.left = x + 3;
                            labelRect.right = (int)(x + fiveChars + 3d);
                            DrawLabel(graphics, control, numberText, labelRect);
                            nextX = (int)Math.Ceiling(labelRect.right);
                            lineIndex++;
                        }
                        // Called on every bar, so the current slot is rewritten with the most
                        // recent box's position; before the first box, slot 0 receives a value
                        // taken from the initial empty rectangle.
                        StoreGridLine(control, lineIndex, labelRect);
                    }

                    PadGridLines(control, lineIndex);
                    return;
                }

                // Branches run from the finest scale to the coarsest; the first whose label width
                // fits its bar span wins. If none fits, no labels are drawn and only the padding
                // step runs.
                if (sixChars <= fiveBarsWidth)
                {
                    var nextX = 3;
                    for (var period = 0; period < barCount; period++)
                    {
                        var x = (int)GetPeriodX(period, control);
                        if (x > nextX)
                        {
                            DrawSeparator(graphics, control, x, area);
                            // When the stamp is invalid, label keeps the text from the previous
                            // labelled bar.
                            var stamp = ToCalendarTime(GetPeriodJDate(period, x, control, recordCount));
                            if (stamp.IsValid())
                                label = stamp.ToDateTime().ToString(
                                    StockChartDX.Resources.Images.DecodeString(typeof(BitOps.StringKey), 3, 1336555858, 'Ä'));
                            labelRect.top = area.top + 3f;
                            labelRect.bottom = area.bottom - 3f;
                            labelRect.left = x + 3;
                            labelRect.right = (int)(x + sixChars + 3d);
                            DrawLabel(graphics, control, label, labelRect);
                            nextX = (int)Math.Ceiling(labelRect.right);
                            lineIndex++;
                        }
                        StoreGridLine(control, lineIndex, labelRect);
                    }
                }
                else if (tenChars <= twentyBarsWidth)
                {
                    var nextX = 3;
                    // Seeds previousLabel so that the first bar's label is compared against a
                    // fixed value before any real label exists.
                    previousLabel = SeriesStatistics.ReadString(null, 1993655625, 8);
                    for (var period = 0; period < barCount; period++)
                    {
                        var x = (int)GetPeriodX(period, control);
                        var stamp = ToCalendarTime(GetPeriodJDate(period, x, control, recordCount));
                        if (stamp.IsValid())
                        {
                            var date = stamp.ToDateTime();
                            // January bars get a different format from the other months.
                            label = date.Month == 1
                                ? date.ToString(IntrabarsVolumeParameters.DecodeString(1846968434, 8L, null, 3))
                                : date.ToString(SeriesStatistics.ReadString(null, 1993655617, 4));
                        }
                        // A label appears only where its text differs from the previous bar's and
                        // the bar clears the previous box, so each change of period gets at most
                        // one marker.
                        if (x > nextX && previousLabel != label)
                        {
                            DrawSeparator(graphics, control, x, area);
                            labelRect.top = area.top + 3f;
                            labelRect.bottom = area.bottom - 3f;
                            labelRect.left = x + 3;
                            labelRect.right = (int)(x + tenChars + 3d);
                            DrawLabel(graphics, control, label, labelRect);
                            nextX = (int)Math.Ceiling(labelRect.right);
                            lineIndex++;
                        }
                        // Updated on every bar, so a change that was hidden by overlap is not
                        // drawn later on a bar with the same text.
                        previousLabel = label;
                        StoreGridLine(control, lineIndex, labelRect);
                    }
                }
                else if (threeChars + 2d < twentyBarsWidth)
                {
                    var nextX = 3;
                    previousLabel = SeriesStatistics.ReadString(null, 1993655622, 7);
                    for (var period = 0; period < barCount; period++)
                    {
                        var x = (int)GetPeriodX(period, control);
                        var stamp = ToCalendarTime(GetPeriodJDate(period, x, control, recordCount));
                        if (stamp.IsValid())
                        {
                            var date = stamp.ToDateTime();
                            label = date.Month == 1
                                ? date.ToString(IntrabarsVolumeParameters.DecodeString(1846968441, 13L, null, 5))
                                : date.ToString(PriceAggregator.ResolveEncodedString(1481494166, null, 6));
                        }
                        if (x > nextX && previousLabel != label)
                        {
                            DrawSeparator(graphics, control, x, area);
                            labelRect.top = area.top + 3f;
                            labelRect.bottom = area.bottom - 3f;
                            labelRect.left = x + 3;
                            // The box in this scale is one pixel wider than in the next branch:
                            // threeChars + 4.
                            labelRect.right = (int)(x + threeChars + 4d);
                            DrawLabel(graphics, control, label, labelRect);
                            nextX = (int)Math.Ceiling(labelRect.right);
                            lineIndex++;
                        }
                        previousLabel = label;
                        StoreGridLine(control, lineIndex, labelRect);
                    }
                }
                else if (twoChars <= twentyBarsWidth)
                {
                    var nextX = 3;
                    previousLabel = SeriesStatistics.ReadString(null, 1993655616, 1);
                    for (var period = 0; period < barCount; period++)
                    {
                        var x = (int)GetPeriodX(period, control);
                        var stamp = ToCalendarTime(GetPeriodJDate(period, x, control, recordCount));
                        if (stamp.IsValid())
                        {
                            var date = stamp.ToDateTime();
                            label = date.Month == 1
                                ? date.ToString(IntrabarsVolumeParameters.DecodeString(1846968442, 9L, null, 6))
                                : date.ToString(PriceAggregator.ResolveEncodedString(1481494165, null, 5));
                        }
                        if (x > nextX && previousLabel != label)
                        {
                            DrawSeparator(graphics, control, x, area);
                            labelRect.top = area.top + 3f;
                            labelRect.bottom = area.bottom - 3f;
                            labelRect.left = x + 3;
                            labelRect.right = (int)(x + threeChars + 3d);
                            DrawLabel(graphics, control, label, labelRect);
                            nextX = (int)Math.Ceiling(labelRect.right);
                            lineIndex++;
                        }
                        previousLabel = label;
                        StoreGridLine(control, lineIndex, labelRect);
                    }
                }
                else if (fourChars <= yearBarsWidth)
                {
                    var nextX = 3;
                    previousLabel = SeriesStatistics.ReadString(null, 1993655621, 4);
                    for (var period = 0; period < barCount; period++)
                    {
                        var x = (int)GetPeriodX(period, control);
                        // Bars whose pixel comes back as -1 are skipped entirely, without updating
                        // previousLabel or the grid line.
                        if (x == -1)
                            continue;
                        var stamp = ToCalendarTime(GetPeriodJDate(period, x, control, recordCount));
                        if (stamp.IsValid())
                        {
                            // In this branch only valid stamps produce or compare a label.
                            label = stamp.ToDateTime().ToString(IntrabarsVolumeParameters.DecodeString(1846968447, 4L, null, 3));
                            if (x > nextX && previousLabel != label)
                            {
                                DrawSeparator(graphics, control, x, area);
                                labelRect.top = area.top + 3f;
                                labelRect.bottom = area.bottom - 3f;
                                labelRect.left = x + 3;
                                labelRect.right = (int)(x + threeChars + 3d);
                                DrawLabel(graphics, control, label, labelRect);
                                nextX = (int)Math.Ceiling(labelRect.right);
                                lineIndex++;
                            }
                        }
                        previousLabel = label;
                        StoreGridLine(control, lineIndex, labelRect);
                    }
                }

                PadGridLines(control, lineIndex);
            }
            catch (Exception ex)
            {
                // Exceptions from painting are routed to the control instead of escaping Draw.
                if (control != null)
                    control.RaiseException(ex);
            }
        }

        /// <summary>
        /// Draws a one-pixel vertical line in the axis colour across the panel height at a label's
        /// bar.
        /// </summary>
        private static void DrawSeparator(D2DGraphics graphics, StockChartControl control, int x, D2DRect area)
        {
            graphics.DrawLine(x, area.top, x, area.bottom, control.AxisForeColor, 1f,
                D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        }

        /// <summary>
        /// Draws left-aligned, vertically centred, single-line text clipped to rect, using the
        /// control font's bold and italic settings.
        /// </summary>
        private static void DrawLabel(D2DGraphics graphics, StockChartControl control, string text, D2DRect rect)
        {
            graphics.DrawText(text, control.AxisForeColor, control.Font, rect,
                DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
                control.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                control.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
        }

        /// <summary>
        /// Records a label's position as its bar x by undoing the 3 px offset; indexes outside the
        /// list are ignored.
        /// </summary>
        private static void StoreGridLine(StockChartControl control, int lineIndex, D2DRect labelRect)
        {
            if (control.VerticalGridLines.Count > lineIndex)
                control.VerticalGridLines[lineIndex] = (int)Math.Round(labelRect.left - 3f);
        }

        /// <summary>
        /// Appends zeros until the list has lineIndex + 1 entries, but only when the control asks
        /// for padding; because Draw already filled barCount entries, it adds some only when
        /// lineIndex reaches barCount.
        /// </summary>
        private static void PadGridLines(StockChartControl control, int lineIndex)
        {
            if (!control.PadVerticalGridLines)
                return;
            while (control.VerticalGridLines.Count < lineIndex + 1)
                control.VerticalGridLines.Add(0);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool HandleMouseDown(D2DPoint point)
        {
            return TestHit(point, out _captured);
        }

        /// <summary>
        /// A hit succeeds only after Draw has stored a control and the point lies inside _bounds; a
        /// hit also sets the drag anchor.
        /// </summary>
        public bool TestHit(D2DPoint point, out bool captured)
        {
            captured = false;
            if (_state.Control == null)
                return false;
            if (!_bounds.Contains(point.x, point.y))
                return false;
            captured = true;
            _lastPoint = point;
            _dragging = true;
            return true;
        }

        /// <summary>
        /// Ends any drag and returns whether the last press was captured, resetting all drag state
        /// in either case.
        /// </summary>
        public bool EndHover(D2DPoint point)
        {
            var captured = _captured;
            _captured = false;
            _dragging = false;
            _lastPoint = D2DPoint.NaN;
            return captured;
        }

        /// <summary>
        /// Scrolls the visible range by the number of periods between the anchor and the new point,
        /// clamped to the data.
        /// </summary>
        public void MoveSelection(D2DPoint point)
        {
            var control = _state.Control;
            if (control == null || !_dragging)
                return;
            if (float.IsNaN(_lastPoint.x) || float.IsNaN(_lastPoint.y))
                return;

            // delta is the period under the anchor minus the period under the pointer, so its sign
            // follows the drag direction.
            var delta = control.GetPeriodFromX(_lastPoint.x) - control.GetPeriodFromX(point.x);
            if (delta == 0)
                return;
            // No scrolling past either end: a negative delta needs room before the first visible
            // bar, and a positive one needs room after the last.
            if (delta < 0 && control.indexFirstInBound <= 0)
                return;
            if (delta > 0 && control.indexLastInBound >= control.RecordCount - 1)
                return;
            // Clamps delta so the window keeps its size. With first index 3 and delta -5, delta
            // becomes -3 and first becomes 0. With last index 95 of 100 and delta 10, delta
            // becomes 4 and last becomes 99.
            if (delta < 0) delta = Math.Max(delta, -control.indexFirstInBound);
            else delta = Math.Min(delta, control.RecordCount - 1 - control.indexLastInBound);

            control.indexFirstInBound += delta;
            control.indexLastInBound += delta;
            // The anchor moves only when a shift happened, so movement under one period
            // accumulates until it crosses a period boundary.
            _lastPoint = point;
        }

        public void ClearState()
        {
        }

        /// <summary>
        /// Paints the cursor date tag in the axis panel, centred on x and as wide as its text.
        /// </summary>
        public void DrawCrossHair(D2DGraphics graphics, StockChartControl control, double dateValue, float x)
        {
            if (graphics == null || control == null || float.IsNaN(x))
                return;

            var date = CJulian.ToDateTime(dateValue);
            // The format comes from the selected cursor handler's period text, with a fallback
            // that depends on RealTimeXLabels.
            var format = CandleCursorHandler.FindSelected(control)?.GetPeriodText();
            if (string.IsNullOrEmpty(format))
                format = control.RealTimeXLabels
                    ? FootprintDrawingStyleExtensions.DecodeString(15L, 0, 1347869981)
                    : RaffRegressionDrawing.DecodeString(1, 2, 1142944128, 0);

            var text = date.ToString(format);
            var size = control.MeasureString(graphics, text, control.Font);
            // Centred on x: text 60 px wide at x 200 spans 170 to 230, and the tag uses the full
            // panel height.
            var rect = new D2DRect(x - size.width * 0.5f, control.HorzPanelTop, size.width, control.HorzPanelHeight);

            graphics.FillRectangle(rect, control.CrossHairTextBackgroundColor);
            // The outline is drawn only when it would be visible, that is, when it is neither
            // transparent nor the same colour as the fill.
            if (control.CrossHairTextOutlineColor != D2DColor.Transparent &&
                control.CrossHairTextOutlineColor != control.CrossHairTextBackgroundColor)
                graphics.DrawRectangle(rect, control.CrossHairTextOutlineColor, control.CrossHairLineWeight,
                    D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

            graphics.DrawText(text, control.CrossHairTextColor, control.Font, rect,
                DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
                control.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                control.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
        }

        /// <summary>
        /// Splits a Julian date into its parts and builds a DateStamp in month, day, year, hour,
        /// minute, second order, truncating each part to int.
        /// </summary>
        public static DateStamp ToCalendarTime(double jDate)
        {
            var parts = CJulian.FromJDate(jDate);
            return new DateStamp((int)parts.Month, (int)parts.Day, (int)parts.Year,
                (int)parts.Hour, (int)parts.Minute, (int)parts.Second);
        }

        /// <summary>
        /// Maps a visible period to its record's Julian date, clamping the absolute index to the
        /// data; period 10 with first index 95 over 100 records reads record 99. With no data it
        /// uses the current UTC time.
        /// </summary>
        private static double GetPeriodJDate(int period, int x, StockChartControl control, int recordCount = -1)
        {
            var index = period + control.indexFirstInBound;
            if (control.DataList == null || control.DataList.Count <= 0)
                return CJulian.ToJulianDate(DateTime.UtcNow);

            var count = control.DataList.Count;
            if (index >= count)
                index = count - 1;
            if (index < 0)
                index = 0;
            return NumberChecks.GetJDate(control.DataList[index]);
        }

        /// <summary>
        /// period is relative to the first visible bar; the control is given the absolute index.
        /// </summary>
        private static double GetPeriodX(int period, StockChartControl control)
        {
            return control.XPixelFromPeriod(period + control.indexFirstInBound, true);
        }

        /// <summary>
        /// IsActive acts as a once-only guard: the first call sets it, and later calls return at
        /// once.
        /// </summary>
        private void ReleaseResources(bool disposing)
        {
            if (IsActive)
                return;
            IsActive = true;
        }

        /// <summary>
        /// Runs the release step and tells the garbage collector not to finalize this object.
        /// </summary>
        public void Dispose()
        {
            ReleaseResources(true);
            GC.SuppressFinalize(this);
        }
    }
}
