/*
 * Implements a chart drawing object that the user places between two points and then edits with
 * the mouse; it keeps pixel positions (StartPoint, EndPoint) and data values (StartValue,
 * EndValue) in step. OnMouseMove decides whether the start handle, the end handle or the whole
 * line is grabbed and enters editing mode. OnMouseDown applies the drag, OnMouseUp snaps the
 * result to data and leaves editing mode, and Refresh puts the tool straight into an end-handle
 * drag. OnDraw draws a styled line across the tool's rectangle, point markers while selected, and
 * a boxed label with bar count, time span, percent change and price difference. The label options
 * are read back by position from Items.
 */
namespace Charting
{
    using System;
    using System.Drawing;
    using System.Text;
    using DataFeed;
    using StockChartDX;
    using StockChartDX.PriceStyles.Settings;
    using unvell.D2DLib;
    using unvell.D2DLib.WinForm;

    /// <summary>
    /// Defines a PercentLine based on a Trendline
    /// </summary>
    internal sealed class PercentLineTool : DrawingObjectBase
    {
        #region Private members

        /// <summary>
        /// At most one of the three move flags is set by OnMouseMove, and every handler that clears
        /// them clears all three together.
        /// </summary>
        private bool _moveWhole;
        private bool _moveStart;
        private bool _moveEnd;
        /// <summary>
        /// Pointer position that whole-line moves measure from; OnMouseDown moves it to each
        /// applied pointer position, so every offset is the step since the previous event.
        /// </summary>
        private D2DPoint _dragOrigin;
        /// <summary>
        /// OnMouseDown ignores input unless this is Active, and OnMouseMove keeps the drag origin
        /// while it is Active.
        /// </summary>
        private SelectionState _selectionState = SelectionState.Released;

        #endregion Private members

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="PercentLineTool"/> class.
        /// <param name="drawingColour">Drawing tool color.</param>
        /// <param name="key">Key of the drawing object.</param>
        /// <param name="store">Object store of the chart on which this tool will be drawn.</param>
        /// </summary>
        public PercentLineTool(D2DColor drawingColour, string key, ChartObjectStore store)
            : base(drawingColour, store)
        {
            // Chart is null when no store is given; OnMouseDown and DrawInfoLabel check for that,
            // while OnMouseMove, OnMouseUp, Refresh and OnDraw use Chart directly and so expect a
            // store.
            ObjectKind = ObjectType.otPercentLine;
            Scale = store;
            Chart = store != null ? store.Chart : null;

            Color = drawingColour;
            IsHidden = false;

            _moveWhole = false;
            _moveStart = false;
            _moveEnd = false;
            _selectionState = SelectionState.None;

            _dragOrigin.x = 0;
            _dragOrigin.y = 0;

            Key = key;
            LineWidth = 2;

            TextFont = new Font(FontFamily.GenericSansSerif, 10.0f);

            // The order is fixed: index 0 label alignment, 1 show duration, 2 show bar count, 3
            // show percent change, 4 show price difference. The Settings getters read these exact
            // indices.
            Items.Add(ContentAlignment.TopCenter);
            Items.Add(true);
            Items.Add(true);
            Items.Add(true);
            Items.Add(false);
        }

        #endregion Construction

        #region Overrides

        protected override void ClearState(bool value)
        {
            base.ClearState(value);
        }

        /// <summary>
        /// The pointer counts as on the tool when IsNearLine accepts it for the segment between the
        /// two pixel endpoints.
        /// </summary>
        public override bool HitTest(D2DPoint point)
        {
            return IsNearLine(ref StartPoint, ref EndPoint, point);
        }

        /// <summary>
        /// Clears the drag origin and the chart's drag flag, asks for a redraw, then derives
        /// StartValue and EndValue from the current pixel points.
        /// </summary>
        public override void OnLoad()
        {
            _dragOrigin.x = 0;
            _dragOrigin.y = 0;

            if (Chart != null)
            {
                Chart.isDragging = false;
                Chart.InvalidateIfSet();
                Chart.needsRedraw = true;
            }

            HasChanged = false;
            ConvertPixelsToValues();
            IsHidden = false;
        }

        /// <summary>
        /// Selection is reported to the chart only while the tool is selected (HasChanged).
        /// </summary>
        public override void OnStart(D2DPoint point)
        {
            if (!HasChanged)
                return;

            if (Chart != null)
                Chart.RaiseItemSelected(ObjectKind, Key);
        }

        public override void OnMouseMove(D2DPoint point)
        {
            if (IsHidden)
                return;

            // Editing only begins when the pointer is on the line and the tool is selectable;
            // otherwise control falls through to deselection.
            if (HitTest(point) && Selectable)
            {
                Chart.ResetDirtyFlags();

                // A tool that is already selected can always be grabbed; an unselected one only
                // when the chart has no indicator entries.
                if (Chart.CountIndicatorEntries() == 0 || HasChanged)
                {
                    Chart.isDragging = true;

                    // During an active drag the origin is kept, so a whole-line move keeps
                    // measuring from the last applied position.
                    if (_selectionState != SelectionState.Active)
                    {
                        _dragOrigin.x = point.x;
                        _dragOrigin.y = point.y;
                    }

                    _moveWhole = false;
                    _moveEnd = false;
                    _moveStart = false;

                    // The start handle is tested first, so when the pointer is near both endpoints
                    // the start wins; anywhere else on the line grabs the whole line.
                    if (PointAndFigureParameters.IsNearPoint(ref StartPoint, point.x, point.y, 5, 604, 'ɿ'))
                    {
                        _moveStart = true;
                    }
                    else if (PointAndFigureParameters.IsNearPoint(ref EndPoint, point.x, point.y, 5, 826, '\u0319'))
                    {
                        _moveEnd = true;
                    }
                    else
                    {
                        _moveWhole = true;
                    }

                    Chart.ResetDirtyFlags();
                    HasChanged = true;
                    _selectionState = SelectionState.Active;
                    Chart.ApplyToggle(ChartMode.Editing, true);
                    return;
                }
            }

            // Pointer is off the line or may not grab it: a selected tool is deselected, redrawn,
            // and the chart leaves editing mode.
            bool wasChanged = HasChanged;
            HasChanged = false;

            if (wasChanged)
            {
                Chart.InvalidateIfSet();
                _selectionState = SelectionState.Released;
                Chart.ApplyToggle(ChartMode.Editing, false);
            }
        }

        public override void OnMouseUp(D2DPoint point)
        {
            if (IsHidden)
                return;

            // Computed before the drag state is cleared, because the chart's drag flag is reset a
            // few lines below.
            bool keepSelected = HitTest(point) || Chart.isDragging;

            if (HasChanged)
            {
                // The drawing-complete event is raised only when a handle or the body was actually
                // grabbed.
                if (_moveWhole || _moveStart || _moveEnd)
                    Chart.RaiseUserDrawingComplete(Key, ObjectKind);

                Chart.cursorManager.SetMouseCursor(MouseCursorEnum.MOUSE_DEFAULT);
                Chart.isDragging = false;
                _moveStart = false;
                _moveEnd = false;
                _moveWhole = false;

                // Values are rebuilt from pixels and snapped; only when SnapToData reports a
                // change are the pixels recomputed, so the drawing matches the snapped values.
                ConvertPixelsToValues();
                if (SnapToData(ref StartValue, ref EndValue))
                    ConvertValuesToPixels();

                if (keepSelected)
                {
                    Chart.ResetDirtyFlags();
                    Chart.needsRedraw = true;
                    HasChanged = true;
                }
                else
                {
                    HasChanged = false;
                }

                Chart.InvalidateIfSet();
            }

            // Every mouse-up ends the selection state and editing mode, whether or not the tool
            // stays selected.
            _selectionState = SelectionState.Released;
            Chart.ApplyToggle(ChartMode.Editing, false);
        }

        /// <summary>
        /// Applies the current drag. It needs a chart, a scale, a selected tool and an Active
        /// selection state, and then acts on whichever move flag is set.
        /// </summary>
        public override void OnMouseDown(D2DPoint point)
        {
            if (Chart == null)
                return;

            if (Scale == null)
                return;

            if (!HasChanged)
                return;

            if (_selectionState != SelectionState.Active)
                return;

            if (_moveStart)
            {
                // Nothing happens unless the pointer differs from the handle by more than
                // float.Epsilon on either axis, which avoids snapping and updating for no
                // movement.
                if (Math.Abs(StartPoint.x - point.x) > float.Epsilon || Math.Abs(StartPoint.y - point.y) > float.Epsilon)
                {
                    StartPoint = point;
                    // The handle's data value is rebuilt from its new pixel point: the period from
                    // x and the price from y.
                    StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                    StartValue.Y = Scale.YToPrice(StartPoint.y);

                    SnapToData(ref StartValue, ref EndValue);
                    Chart.Update();
                }
                return;
            }

            if (_moveEnd)
            {
                if (Math.Abs(EndPoint.x - point.x) > float.Epsilon || Math.Abs(EndPoint.y - point.y) > float.Epsilon)
                {
                    EndPoint = point;
                    EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
                    EndValue.Y = Scale.YToPrice(EndPoint.y);

                    SnapToData(ref StartValue, ref EndValue);
                    Chart.Update();
                }
                return;
            }

            if (!_moveWhole)
                return;

            // Move
            float dx = point.x - _dragOrigin.x;
            // Example: origin (100, 50) and pointer (110, 45) give dx = 10 and dy = -5. Both
            // endpoints shift by that amount and the origin becomes (110, 45).
            float dy = point.y - _dragOrigin.y;

            // With no offset, the conversions, snapping and chart update are skipped.
            if (dx == 0f && dy == 0f)
                return;

            StartPoint = new D2DPoint(StartPoint.x + dx, StartPoint.y + dy);
            EndPoint = new D2DPoint(EndPoint.x + dx, EndPoint.y + dy);

            // Both endpoints get fresh period and price values from their shifted pixels before
            // snapping.
            StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
            StartValue.Y = Scale.YToPrice(StartPoint.y);
            EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
            EndValue.Y = Scale.YToPrice(EndPoint.y);

            _dragOrigin.x = point.x;
            _dragOrigin.y = point.y;

            SnapToData(ref StartValue, ref EndValue);
            Chart.Update();
        }

        public override void Refresh()
        {
            // Puts the tool into an active end-handle drag: the next OnMouseDown calls move
            // EndPoint. This only works when Selectable is true, because OnMouseDown requires
            // HasChanged.
            HasChanged = Selectable;

            _moveStart = false;
            _moveEnd = true;
            _moveWhole = false;

            _selectionState = SelectionState.Active;

            // The drag origin is the chart's fetched pointer position rounded to whole pixels.
            _dragOrigin.x = (int)Math.Round(Chart.FetchPointX());
            _dragOrigin.y = (int)Math.Round(Chart.FetchPointY());
        }

        protected override void OnDraw(D2DGraphics g)
        {
            // Pixels are recomputed from the stored values on every draw, before the hidden check
            // and the position tests use them.
            ConvertValuesToPixels();

            if (IsHidden)
                return;

            // Nothing is drawn when the start point lies right of the plot area less its right
            // padding.
            if (!(StartPoint.x <= Chart.plotWidth - Chart.rightPadding))
                return;

            float width = GetWidth();
            float height = GetHeight();

            // ClipRect starts at the start point and has the size from GetWidth and GetHeight;
            // Bounds is that rectangle inset by 5 pixels on each side.
            ClipRect = new D2DRect(StartPoint.x, StartPoint.y, width, height);
            Bounds = new D2DRect(StartPoint.x + 5f, StartPoint.y + 5f, width - 10f, height - 10f);

            // The label is drawn whether or not the tool is selected; the point markers below
            // appear only while it is selected.
            DrawInfoLabel(g, ClipRect);

            if (!HasChanged)
                return;

            float dx = StartPoint.x - EndPoint.x;
            float dy = StartPoint.y - EndPoint.y;

            // A near-vertical line gets slope 0 to avoid dividing by zero, which puts every marker
            // at the start point's height.
            float slope = Math.Abs(dx) > float.Epsilon ? dy / dx : 0f;
            float intercept = StartPoint.y - slope * StartPoint.x;

            D2DPoint[] markers;
            // One marker interval is used for roughly every 180 pixels of horizontal span.
            // Example: start x 100 and end x 560 give 460 / 180 = 2.56, which rounds to 3. The
            // step is 153.3, giving 4 markers at x 100, 253.3, 406.7 and 560.
            int count = (int)Math.Round((EndPoint.x - StartPoint.x) / 180f);

            // Spans under 270 pixels, and spans where the end lies left of the start, give fewer
            // than 2 intervals and draw just the two endpoints.
            if (count < 2)
            {
                markers = new D2DPoint[] { StartPoint, EndPoint };
            }
            else
            {
                float step = (EndPoint.x - StartPoint.x) / count;
                markers = new D2DPoint[count + 1];

                for (int i = 0; i <= count; i++)
                {
                    float x = StartPoint.x + i * step;
                    markers[i] = new D2DPoint(x, slope * x + intercept);
                }
            }

            Chart.DrawPointMarkers(g, markers, Color, LineWidth);
        }

        #endregion Overrides

        #region Label

        /// <summary>
        /// Builds the label text in this order: bar count, time span, percent change, price
        /// difference. It returns early without a box while any part is being dragged; otherwise it
        /// places and draws the connector, box and text.
        /// </summary>
        private void DrawInfoLabel(D2DGraphics g, D2DRect rect)
        {
            if (g == null)
                return;

            if (Scale == null)
                return;

            if (Chart == null)
                return;

            // The line runs along the diagonal of the given rectangle, from its top-left corner to
            // its bottom-right corner.
            ChartUtilities.DrawStyledLine(g, rect.left, rect.top, rect.right, rect.bottom, Color, LineWidth, DateTimeConversions.ToDashStyle(Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 625, 541);

            StringBuilder sb = new StringBuilder();

            // Number of bars
            if (ShowBarCount())
            {
                // The count includes both ends. Example: x values 10 at the left edge and 14 at
                // the right edge give 14 - 10 + 1 = 5 bars. The singular or plural word is chosen
                // by whether the count is 1.
                int bars = (int)Math.Round(Chart.XValueFromPixel(rect.right) - Chart.XValueFromPixel(rect.left) + 1d);
                sb.AppendFormat(OnChangeTimeframeArgs.GetCachedString(6, null, null, 2146730774), bars, bars == 1 ? PriceStyleParameters.LookupString(251988857, 'Õ', 8L, 2) : RealTimeVolumeParameters.DecodeString('\u001C', 1536572894, 8)).AppendLine();
            }

            // Time span
            if (ShowDuration())
            {
                BarSerie series = AverageTrueRangeIndicator.GetBarSeriesForControl(Chart);
                DateTime[] dates = series == null ? null : LocalizedStrings.GetBarDates<BarSerieInterface>(series, -1, 295, 'Ÿ');

                double startJulian = double.NaN;
                double endJulian = double.NaN;

                if (dates != null)
                {
                    // XValueFromPixel gives a position relative to the visible bars; adding
                    // FirstVisibleIndex turns it into an index into the full date array.
                    int firstIndex = (int)Chart.XValueFromPixel(rect.left) + Chart.FirstVisibleIndex;
                    int lastIndex = (int)Chart.XValueFromPixel(rect.right) + Chart.FirstVisibleIndex;

                    // An index outside the data yields NaN, which leaves the time span out of the
                    // label.
                    startJulian = firstIndex >= 0 && dates.Length > firstIndex ? DateTimeConversions.ToJulianDate(dates[firstIndex]) : double.NaN;
                    endJulian = lastIndex >= 0 && dates.Length > lastIndex ? DateTimeConversions.ToJulianDate(dates[lastIndex]) : double.NaN;
                }

                if (!DateTimeConversions.IsNearZero(startJulian) && !DateTimeConversions.IsNearZero(endJulian))
                {
                    DateTime startDate = CJulian.ToDateTime(startJulian);
                    TimeSpan span = CJulian.ToDateTime(endJulian) - startDate;

                    string text = string.Empty;

                    // Whole days are written for spans of one day or longer, so a span of exactly
                    // one day shows as one day.
                    if (span.TotalDays >= 1d)
                    {
                        // Days are floored, so 1.9 days gives 1. The singular or plural word
                        // follows the day count.
                        int days = (int)Math.Floor(span.TotalDays);
                        text = string.Format(ChartStateRecord.DecodeString(0, 1046789323, 3), days, days == 1 ? PriceStyleParameters.LookupString(251988862, '1', 6L, 5) : RealTimeVolumeParameters.DecodeString('Â', 1536572882, 4));
                    }

                    // Seconds left over after whole days. Example: a span of 1 day, 3 h, 25 min
                    // and 10 s is 98710 seconds; 98710 % 86400 = 12310, which gives 3 h, 25 min
                    // and 10 s.
                    int daySeconds = (int)span.TotalSeconds % 86400;
                    int hours = daySeconds / 3600;
                    int minutes = daySeconds % 3600 / 60;
                    int seconds = daySeconds % 3600 % 60;

                    // The time-of-day part is appended only when some hours, minutes or seconds
                    // remain, so a span of exactly 2 days shows only the day text.
                    if (hours > 0 || minutes > 0 || seconds > 0)
                        text = string.Concat(text, span.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(8, null, 1181158520)));

                    text = text.Trim();

                    // When bar-count text already exists, the span goes through a format string;
                    // otherwise it is appended as is.
                    if (sb.Length >= 1)
                        sb.AppendFormat(OnChangeTimeframeArgs.GetCachedString(6, null, null, 2146730789), text);
                    else
                        sb.Append(text);

                    sb.AppendLine();
                }
            }

            // Price change
            double priceTop = Scale.YToPrice(rect.top);
            // Prices are read at the rectangle's top and bottom edges, so the change is measured
            // from the top edge's price to the bottom edge's price.
            double priceBottom = Scale.YToPrice(rect.bottom);

            if (!DateTimeConversions.IsNearZero(priceTop) && !DateTimeConversions.IsNearZero(priceBottom))
            {
                if (ShowPercentChange())
                {
                    // The change is relative to the top price. Example: top 100 and bottom 110
                    // give (110 - 100) / 100 = 0.10, which is shown as 10 after multiplying by
                    // 100.
                    double change = Math.Abs(priceTop) < double.Epsilon ? priceBottom : (priceBottom - priceTop) / priceTop;
                    string percentText = string.Format(OnChangeTooltipArgs.DecodeString(8, null, 234846032, null), (change * 100d).ToString(AverageTrueRangeIndicator.DisplayItemState.LookupString(7, null, 371910491), DrawingTool.GetCulture(29, 102)));
                    sb.AppendLine(percentText);
                }

                // The raw price difference, bottom minus top, is formatted by the scale.
                if (ShowPriceDifference())
                    sb.AppendLine(Scale.FormatLabel(priceBottom - priceTop));
            }

            // No label while the line is being moved
            if (_moveWhole || _moveStart || _moveEnd)
                return;

            string label = sb.ToString();
            if (label.EndsWith(KagiChartRenderer.GetLicenseText(512, 'ȓ')))
                label = label.Substring(0, label.Length - KagiChartRenderer.GetLicenseText(545, 'Ȳ').Length);

            ContentAlignment alignment = GetLabelAlignment();
            D2DPoint labelAnchor = D2DPoint.NaN;
            D2DPoint lineAnchor = D2DPoint.NaN;
            D2DSize labelSize = Chart.MeasureText(g, label, TextFont);
            D2DRect labelRect;

            // For left and right alignments the label sits 32 pixels away from the start or end
            // point; centre alignments use the midpoint of the two points. The connector runs from
            // that anchor to the nearest edge or corner of the label.
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    {
                        labelRect = new D2DRect(StartPoint.x - 32f - labelSize.width, StartPoint.y - 32f - labelSize.height, labelSize.width, labelSize.height);
                        labelAnchor = StartPoint;
                        lineAnchor = new D2DPoint(labelRect.right, labelRect.bottom);
                        break;
                    }
                case ContentAlignment.TopCenter:
                    {
                        labelRect = new D2DRect((StartPoint.x + EndPoint.x) * 0.5f - labelSize.width * 0.5f, (StartPoint.y + EndPoint.y) * 0.5f - 32f - labelSize.height, labelSize.width, labelSize.height);
                        labelAnchor = new D2DPoint((StartPoint.x + EndPoint.x) * 0.5f, (StartPoint.y + EndPoint.y) * 0.5f);
                        lineAnchor = new D2DPoint((labelRect.left + labelRect.right) * 0.5f, labelRect.bottom);
                        break;
                    }
                case ContentAlignment.TopRight:
                    {
                        labelRect = new D2DRect(EndPoint.x + 32f, EndPoint.y - 32f - labelSize.height, labelSize.width, labelSize.height);
                        labelAnchor = EndPoint;
                        lineAnchor = new D2DPoint(labelRect.left, labelRect.bottom);
                        break;
                    }
                case ContentAlignment.MiddleLeft:
                    {
                        labelRect = new D2DRect(StartPoint.x - 32f - labelSize.width, StartPoint.y - labelSize.height * 0.5f, labelSize.width, labelSize.height);
                        labelAnchor = StartPoint;
                        lineAnchor = new D2DPoint(labelRect.right, (labelRect.top + labelRect.bottom) * 0.5f);
                        break;
                    }
                case ContentAlignment.MiddleRight:
                    {
                        labelRect = new D2DRect(EndPoint.x + 32f, EndPoint.y - labelSize.height * 0.5f, labelSize.width, labelSize.height);
                        labelAnchor = EndPoint;
                        lineAnchor = new D2DPoint(labelRect.left, (labelRect.top + labelRect.bottom) * 0.5f);
                        break;
                    }
                case ContentAlignment.BottomLeft:
                    {
                        labelRect = new D2DRect(StartPoint.x - 32f - labelSize.width, StartPoint.y + 32f, labelSize.width, labelSize.height);
                        labelAnchor = StartPoint;
                        lineAnchor = new D2DPoint(labelRect.right, labelRect.top);
                        break;
                    }
                case ContentAlignment.BottomCenter:
                    {
                        // BottomCenter sits only 8 pixels below the midpoint, while TopCenter sits
                        // 32 pixels above it.
                        labelRect = new D2DRect((StartPoint.x + EndPoint.x) * 0.5f - labelSize.width * 0.5f, (StartPoint.y + EndPoint.y) * 0.5f + 8f, labelSize.width, labelSize.height);
                        labelAnchor = new D2DPoint((StartPoint.x + EndPoint.x) * 0.5f, (StartPoint.y + EndPoint.y) * 0.5f);
                        lineAnchor = new D2DPoint((labelRect.left + labelRect.right) * 0.5f, labelRect.top);
                        break;
                    }
                case ContentAlignment.BottomRight:
                    {
                        labelRect = new D2DRect(EndPoint.x + 32f, EndPoint.y + 32f, labelSize.width, labelSize.height);
                        labelAnchor = EndPoint;
                        lineAnchor = ChartPainter.GetCenter(ref labelRect, 392, 'Ǝ');
                        break;
                    }
                case ContentAlignment.MiddleCenter:
                // Centred labels leave both anchors as NaN, so no connector is drawn for them.
                default:
                    {
                        labelRect = new D2DRect((StartPoint.x + EndPoint.x) * 0.5f - labelSize.width * 0.5f, (StartPoint.y + EndPoint.y) * 0.5f - labelSize.height * 0.5f, labelSize.width, labelSize.height);
                        break;
                    }
            }

            bool antialias = g.Antialias;
            // The connector and box use half the line width, but never less than 1 pixel: a
            // LineWidth of 2 gives 1.
            float borderWidth = Math.Max(LineWidth * 0.5f, 1f);

            // Draw the connector line
            if (!VerticalLineIndicator.IsNaNPoint(ref labelAnchor, 916, 942) && !VerticalLineIndicator.IsNaNPoint(ref lineAnchor, 573, 519))
            {
                // A horizontal connector is drawn as a straight line with antialiasing off, and
                // the previous setting is restored; any other connector is drawn as Bezier
                // segments.
                if (Math.Abs(labelAnchor.y - lineAnchor.y) < float.Epsilon)
                {
                    g.Antialias = false;
                    EquiVolumeParameters.DrawStyledLine(g, labelAnchor, lineAnchor, Color, borderWidth, DateTimeConversions.ToDashStyle(Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 191, 252);
                    g.Antialias = antialias;
                }
                else
                {
                    D2DBezierSegment[] segments = D2DBezierSegment.CreateSegments(labelAnchor, lineAnchor);
                    if (segments != null)
                        g.DrawBeziers(segments, Color, borderWidth, DateTimeConversions.ToDashStyle(Stroke));
                }
            }

            // Draw the box
            D2DRect box = new D2DRect(labelRect.left - 2f - borderWidth, labelRect.top - 2f - borderWidth, labelRect.Width + 4f + 2f * borderWidth, labelRect.Height + 4f + 2f * borderWidth);
            // The fill colour is halfway between the chart's two background gradient colours, so
            // the box covers whatever lies behind the label.
            D2DColor transparent = new D2DColor(0.9f, Chart.BackGradientTop * 0.5f + Chart.BackGradientBottom * 0.5f);

            g.FillRectangle(box, transparent);
            // The outline is drawn without antialiasing, and the saved setting is restored before
            // the text is drawn.
            g.Antialias = false;
            g.DrawRectangle(box, Color, borderWidth, DateTimeConversions.ToDashStyle(Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

            // Draw the text
            g.Antialias = antialias;
            // The text is centred in the label rectangle without wrapping and is clipped to it;
            // its weight and style follow TextFont.
            g.DrawText(label, Color, TextFont, labelRect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, TextFont.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, TextFont.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
        }

        #endregion Label

        #region Settings

        /// <summary>
        /// Each getter casts its Items entry by index. A missing entry or one of the wrong type
        /// falls back to the same default that the constructor stores: TopCenter here.
        /// </summary>
        private ContentAlignment GetLabelAlignment()
        {
            ContentAlignment alignment = ContentAlignment.TopCenter;
            try
            {
                alignment = (ContentAlignment)Items[0];
            }
            catch
            {
                alignment = ContentAlignment.TopCenter;
            }
            return alignment;
        }

        /// <summary>
        /// Reads Items[1]; a missing or invalid entry means the duration is shown.
        /// </summary>
        private bool ShowDuration()
        {
            bool show = true;
            try
            {
                show = (bool)Items[1];
            }
            catch
            {
                show = true;
            }
            return show;
        }

        /// <summary>
        /// Reads Items[2]; a missing or invalid entry means the bar count is shown.
        /// </summary>
        private bool ShowBarCount()
        {
            bool show = true;
            try
            {
                show = (bool)Items[2];
            }
            catch
            {
                show = true;
            }
            return show;
        }

        /// <summary>
        /// Reads Items[3]; a missing or invalid entry means the percent change is shown.
        /// </summary>
        private bool ShowPercentChange()
        {
            bool show = true;
            try
            {
                show = (bool)Items[3];
            }
            catch
            {
                show = true;
            }
            return show;
        }

        /// <summary>
        /// Reads Items[4]; unlike the other flags, a missing or invalid entry means the price
        /// difference is hidden.
        /// </summary>
        private bool ShowPriceDifference()
        {
            bool show = false;
            try
            {
                show = (bool)Items[4];
            }
            catch
            {
                show = false;
            }
            return show;
        }

        #endregion Settings

        #region DATAS

        /// <summary>
        /// A plain holder for three points and two float values, with no behaviour of its own.
        /// </summary>
        internal sealed class PercentLineAnchors
        {
            internal D2DPoint StartPoint;
            internal D2DPoint EndPoint;
            internal D2DPoint ControlPoint;
            internal float Spacing;
            internal float Offset;

            internal PercentLineAnchors()
            {
            }
        }

        #endregion DATAS
    }
}
