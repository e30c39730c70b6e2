/*
 * Draws a navigator strip under the chart and turns mouse input on it into scrolling and changes
 * to the visible range. The strip holds a scroll button at each end, date tick labels, a handle at
 * the first visible index and another at the last, and a shaded band between the handles. Draw
 * stores the button, handle and track rectangles and the per-item step in `state` and in fields.
 * The mouse handlers hit-test those stored values, so they act on whatever the most recent Draw
 * left there. A drag runs through OnMouseDown, BeginDrag, repeated OnMouseMove calls and then
 * OnMouseUp, which ends it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;

namespace Charting
{
    internal sealed class ChartPainter
    {
        /// <summary>
        /// Records which part of the strip the current drag started on. None means no drag is
        /// active, and IsDragging is derived from that.
        /// </summary>
        internal enum DragHandle
        {
            None,
            StartHandle,
            EndHandle,
            Range
        }

        /// <summary>
        /// Set only by BeginDrag and cleared only by OnMouseUp.
        /// </summary>
        private DragHandle dragMode;
        /// <summary>
        /// Holds the strip area between the two buttons, captured by Draw. A press inside it that
        /// hits no button or handle starts a Range drag.
        /// </summary>
        private D2DRect trackRect;
        /// <summary>
        /// Holds the right scroll button. The left button is kept in `state.ClipRect`.
        /// </summary>
        private D2DRect rightButtonRect;
        /// <summary>
        /// Holds the x position that the next drag delta is measured from. It moves only when a
        /// move actually changes an index.
        /// </summary>
        private float dragStartX;
        /// <summary>
        /// Shared with the mouse handlers: Draw writes the rectangles and Scale here, and
        /// OnMouseDown and OnMouseMove read them.
        /// </summary>
        private CharReaderHelper.ChartRenderState state = new CharReaderHelper.ChartRenderState();

        public ChartPainter(StockChartControl chart)
        {
            state.Chart = chart;
        }

        public bool IsDragging
        {
            get
            {
                return dragMode != DragHandle.None;
            }
        }

        /// <summary>
        /// Returns without drawing anything if graphics, the chart or its timestamps are missing,
        /// if there are no timestamps or series items, or if FindIndicator finds no indicator.
        /// </summary>
        public void Draw(D2DGraphics graphics)
        {
            if (graphics == null)
            {
                return;
            }

            if (state.Chart == null)
            {
                return;
            }

            if (state.Chart.Timestamps == null)
            {
                return;
            }

            if (state.Chart.Timestamps.Count < 1)
            {
                return;
            }

            int count = state.Chart.CountSeriesItems();
            if (count < 1)
            {
                return;
            }

            AverageTrueRangeIndicator indicator = FindIndicator();
            if (indicator == null)
            {
                return;
            }

            // The strip starts at ChartWidth plus topMargin, spans plotWidth and is bottomMargin
            // tall.
            D2DRect rect = new D2DRect(0f, state.Chart.ChartWidth + state.Chart.topMargin, state.Chart.plotWidth, state.Chart.bottomMargin);

            VolumeByPriceParameters.BarColoringEnumExtensions.FillRect(graphics, rect, state.Chart.BackGradientTop, 'ƍ', 470);
            AreaOpacityEnumExtensions.DrawRectangleStyled(graphics, rect, state.Chart.ForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 180, 251);

            // The buttons are squares 5 px smaller than the ScaleHeight value for the strip. The
            // left button sits 2 px from the left edge and 3 px below the top.
            float buttonSize = PlotBox.ScaleHeight(ref rect, 612, 607) - 5f;
            state.ClipRect = new D2DRect(2f, rect.top + 3f, buttonSize, buttonSize);

            // Narrows the strip so the track begins 1 px right of the left button.
            rect.left = state.ClipRect.right + 1f;
            D2DPoint center = OnFlatOpenPositionArgs.GetRectCenter(ref state.ClipRect, 287, 'ŷ');

            // Keeps each arrow a third of the button size away from its sides, so a 15 px button
            // gets an inset of 4.95 px.
            float inset = buttonSize * 0.33f;
            // Builds a left-pointing triangle: the tip is at the left inset at mid-height and the
            // base is at the right inset. The fourth point repeats the first to close the outline.
            D2DPoint[] arrow = new D2DPoint[]
            {
                new D2DPoint(state.ClipRect.left + inset, center.y),
                new D2DPoint(state.ClipRect.right - inset, state.ClipRect.top + 2f),
                new D2DPoint(state.ClipRect.right - inset, state.ClipRect.bottom - 2f),
                new D2DPoint(state.ClipRect.left + inset, center.y)
            };
            PriceStyleEnumExtensions.DrawStyledLines(graphics, arrow, state.Chart.ForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ɗ', 'ȑ');

            // Places the right button 2 px in from the strip's right edge, on the same row as the
            // left button.
            rightButtonRect = new D2DRect(rect.right - 2f - buttonSize, rect.top + 3f, buttonSize, buttonSize);

            // Ends the track 1 px before the right button.
            rect.right = rightButtonRect.left - 1f;
            center = OnFlatOpenPositionArgs.GetRectCenter(ref rightButtonRect, 18, 'z');

            // Mirrors the first arrow to point right. The vertical extent is taken from the left
            // button, which shares this button's top and size.
            arrow = new D2DPoint[]
            {
                new D2DPoint(rightButtonRect.right - inset, center.y),
                new D2DPoint(rightButtonRect.left + inset, state.ClipRect.top + 2f),
                new D2DPoint(rightButtonRect.left + inset, state.ClipRect.bottom - 2f),
                new D2DPoint(rightButtonRect.right - inset, center.y)
            };
            PriceStyleEnumExtensions.DrawStyledLines(graphics, arrow, state.Chart.ForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'π', 'Ά');

            string dateFormat = indicator.GetDateFormat();
            // Reserves half again the measured width of the format string for each label, so text
            // measured at 40 px gets 60 px.
            float labelWidth = state.Chart.MeasureText(graphics, dateFormat, AlertLine.GetControlFont<Control>(state.Chart, 158, '\u0090')).width * 1.5f;

            // Captured only after both buttons are cut away, so a range drag can start only
            // between them.
            trackRect = rect;
            DateTime lastDate = DateTime.MinValue;
            // Marks the leftmost x where the next label may start. It advances past each drawn
            // label, which keeps labels from overlapping.
            float nextFreeX = state.ClipRect.right + 3f;

            float posX = rect.left;
            // Divides the MeasureRectFactor value for the track by the item count to get the
            // horizontal step per item, so 600 over 200 items gives 3 px.
            float barWidth = HeikinAshiParameters.MeasureRectFactor(ref rect, 84, '\u007F') / count;

            // A negative step stops drawing before Scale, the handles and the selection are
            // updated.
            if (barWidth < 0f)
            {
                return;
            }

            // OnMouseMove divides pixel movement by this value to turn it into a count of items.
            state.Scale = barWidth;

            // Checks one x position per item. A label is drawn only when the position is past
            // nextFreeX, the label fits before the track's right edge, and the indicator reports a
            // new period.
            for (int i = 0; i < count; i++, posX += barWidth)
            {
                if (!(posX > nextFreeX))
                {
                    continue;
                }

                D2DRect labelRect = new D2DRect(posX + 3f, rect.top, labelWidth, PlotBox.ScaleHeight(ref rect, 189, 134));
                if (!(labelRect.right < rect.right))
                {
                    continue;
                }

                DateTime date = CJulian.ToDateTime(state.Chart.GetJDate(i));
                // lastDate changes only when a label is drawn, so each date is compared with the
                // last labelled date, not with the previous item. The first comparison is against
                // DateTime.MinValue.
                if (!indicator.IsNewPeriod(lastDate, date))
                {
                    continue;
                }

                string label = OnPanelsIndexesChangedArgs.FormatDate(ref date, dateFormat, '͓', 785) as string;
                // Draws a full-height tick at the item's x. Its label starts 3 px to the right of
                // the tick.
                ChartUtilities.DrawStyledLine(graphics, posX, rect.top, posX, rect.bottom, state.Chart.ForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 34, 78);

                // Takes bold and italic from the chart font, with no wrapping, and clips the text
                // to labelRect.
                HeikinAshiSeriesRenderer.DrawText(graphics, label, state.Chart.ForeColor, AlertLine.GetControlFont<Control>(state.Chart, 331, 'Ņ'), labelRect,
                    DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
                    ChartPageState.IsBold(AlertLine.GetControlFont<Control>(state.Chart, 835, '͍'), 822, 'ͯ') ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    LocalizedStrings.IsItalic(AlertLine.GetControlFont<Control>(state.Chart, 695, 'ʹ'), 462, 465) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 357, 'ġ');
                // Keeps a 3 px gap after this label before the next one may start.
                nextFreeX = labelRect.right + 3f;

                lastDate = date;
            }

            // Uses the chart's foreground colour at 0.6 alpha for both handles.
            D2DColor handleColor = new D2DColor(0.6f, state.Chart.ForeColor);

            // Clamps the start index into 0..count-1. For example, -3 becomes 0, and 250 with 200
            // items becomes 199.
            int startIndex = state.Chart.FirstVisibleIndex;
            if (startIndex < 0)
            {
                startIndex = 0;
            }
            if (startIndex >= count)
            {
                startIndex = count - 1;
            }

            // Puts the handle 2 px right of index × step. It is 5 px wide and inset 1 px at the
            // top and bottom.
            float startX = rect.left + startIndex * barWidth;
            state.BoundsRect = new D2DRect(startX + 2f, rect.top + 1f, 5f, PlotBox.ScaleHeight(ref rect, 936, 915) - 2f);
            VolumeByPriceParameters.BarColoringEnumExtensions.FillRect(graphics, state.BoundsRect, handleColor, 'Ý', 134);

            // Clamps the last index the same way as the start index.
            int endIndex = state.Chart.LastIndex;
            if (endIndex < 0)
            {
                endIndex = 0;
            }
            if (endIndex >= count)
            {
                endIndex = count - 1;
            }

            float endX = rect.left + endIndex * barWidth;
            state.HitRect = new D2DRect(endX + 2f, rect.top + 1f, 5f, rect.Height - 2f);
            graphics.FillRectangle(state.HitRect, handleColor);

            D2DColor selectionColor = new D2DColor(0.6f, state.Chart.SelectionColor);
            // Fills from the start handle's right edge to the end handle's left edge. For example,
            // a start x of 100 and an end x of 400 give a fill from 107 to 402.
            graphics.FillRectangle(state.BoundsRect.right, rect.top + 1f, state.HitRect.left - state.BoundsRect.right, rect.Height - 2f, selectionColor);
        }

        /// <summary>
        /// Tests in priority order: left button, right button, start handle, end handle, then the
        /// track. The handles lie inside trackRect, so they must be tested first or every handle
        /// press would become a range drag. The buttons scroll by one and start no drag.
        /// </summary>
        public bool OnMouseDown(D2DPoint point)
        {
            if (state.Chart == null)
            {
                return false;
            }

            if (ITextEditorForm.HitTestRect(ref state.ClipRect, point, 8f, 'ŵ', 379))
            {
                state.Chart.ScrollLeft(1);
                return true;
            }

            if (ITextEditorForm.HitTestRect(ref rightButtonRect, point, 8f, 'Ĵ', 314))
            {
                state.Chart.ScrollRight(1);
                return true;
            }

            if (ITextEditorForm.HitTestRect(ref state.BoundsRect, point, 8f, 'ǀ', 462))
            {
                BeginDrag(DragHandle.StartHandle, point.x);
                return true;
            }

            if (ITextEditorForm.HitTestRect(ref state.HitRect, point, 8f, 'Ù', 215))
            {
                BeginDrag(DragHandle.EndHandle, point.x);
                return true;
            }

            if (trackRect.Contains(point))
            {
                BeginDrag(DragHandle.Range, point.x);
                return true;
            }

            return false;
        }

        /// <summary>
        /// IsDirty is set only by BeginDrag, so the result is true only when a drag was in
        /// progress. Only then is the cursor reset. The drag mode is cleared in every case.
        /// </summary>
        public bool OnMouseUp(D2DPoint point)
        {
            bool wasDragging = state.IsDirty;
            state.IsDirty = false;
            dragMode = DragHandle.None;

            if (wasDragging && state.Chart != null)
            {
                state.Chart.cursorManager.SetCursor(MouseCursorEnum.MOUSE_DEFAULT);
            }

            return wasDragging;
        }

        /// <summary>
        /// With no drag active, this only changes the cursor over a handle and returns true. During
        /// a drag it converts movement into whole-item index changes.
        /// </summary>
        public bool OnMouseMove(D2DPoint point)
        {
            if (state.Chart == null)
            {
                return false;
            }

            if (dragMode == DragHandle.None)
            {
                if (ITextEditorForm.HitTestRect(ref state.BoundsRect, point, 8f, '˒', 732) ||
                    ITextEditorForm.HitTestRect(ref state.HitRect, point, 8f, 'ĺ', 308))
                {
                    state.Chart.cursorManager.SetCursor(MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT);
                    return true;
                }

                return false;
            }

            // Skips the conversion when the step is effectively zero, so pixels are never divided
            // by a zero step.
            if (ChartStateRecord.ComputeMagnitude(state.Scale, 'ī', 'š') < float.Epsilon)
            {
                return false;
            }

            int count = state.Chart.CountSeriesItems();
            if (count < 1)
            {
                return false;
            }

            // Divides the pixel movement by the step and rounds it with RoundValue. For example, 7
            // px at a 3 px step gives 2.33 before rounding.
            int delta = (int)OhlcSeriesPainter.RoundValue((point.x - dragStartX) / state.Scale, 'Ξ', 969);
            // dragStartX is left unchanged here, so small movements add up until they reach a
            // whole item.
            if (delta == 0)
            {
                return false;
            }

            switch (dragMode)
            {
                case DragHandle.StartHandle:
                    state.Chart.cursorManager.SetCursor(MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT);
                    // Moves the start, then forces it below LastIndex so at least one item stays
                    // between the handles. If LastIndex is 50 and the start is dragged to 55, it
                    // becomes 49.
                    state.Chart.FirstVisibleIndex = DepthLevel.ClampValue(state.Chart.FirstVisibleIndex + delta, 0, 699, 676);
                    if (state.Chart.FirstVisibleIndex >= state.Chart.LastIndex)
                    {
                        state.Chart.FirstVisibleIndex = state.Chart.LastIndex - 1;
                    }
                    break;
                case DragHandle.EndHandle:
                    state.Chart.cursorManager.SetCursor(MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT);
                    // Mirrors the start-handle case: the last index is kept above
                    // FirstVisibleIndex.
                    state.Chart.LastIndex = DepthLevel.ClampValue(state.Chart.LastIndex + delta, count - 1, 7, 39);
                    if (state.Chart.LastIndex <= state.Chart.FirstVisibleIndex)
                    {
                        state.Chart.LastIndex = state.Chart.FirstVisibleIndex + 1;
                    }
                    break;
                case DragHandle.Range:
                    // Refuses to move the window past either end of the data.
                    if (delta < 0 && state.Chart.FirstVisibleIndex <= 0)
                    {
                        return false;
                    }
                    if (delta > 0 && state.Chart.LastIndex >= count - 1)
                    {
                        return false;
                    }
                    state.Chart.cursorManager.SetCursor(MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT);
                    // Trims delta so both ends move by the same amount and the window keeps its
                    // width. If FirstVisibleIndex is 3, a delta of -5 becomes -3. With 200 items
                    // and LastIndex 197, a delta of +5 becomes +2.
                    delta = delta < 0 ? Math.Max(delta, -state.Chart.FirstVisibleIndex) : Math.Min(delta, count - 1 - state.Chart.LastIndex);
                    state.Chart.FirstVisibleIndex = DepthLevel.ClampValue(state.Chart.FirstVisibleIndex + delta, 0, 768, 799);
                    state.Chart.LastIndex = DepthLevel.ClampValue(state.Chart.LastIndex + delta, count - 1, 569, 537);
                    break;
                default:
                    return false;
            }

            // Flags the same stores that FindIndicator scans, those that are non-null with
            // IsCrosshairVisible set.
            foreach (ChartObjectStore store in state.Chart.seriesList)
            {
                if (store != null && store.IsCrosshairVisible)
                {
                    store.IsDragging = true;
                }
            }

            // Measures the next delta from here, so any fraction dropped by rounding is not
            // carried over.
            dragStartX = point.x;
            state.Chart.RefreshSeries(true);
            state.Chart.RaiseLayoutChanged();
            return true;
        }

        /// <summary>
        /// Scans AverageTrueRangeIndicator entries in the stores that are non-null with
        /// IsCrosshairVisible set. It skips entries whose GetSecondaryColor compares equal to null
        /// through AreSelectionsEqual. It keeps the candidate whose periodicity-and-interval pair
        /// IsLessThan the current best, and on a tie the earlier one stays. It returns null when
        /// nothing qualifies, which stops Draw.
        /// </summary>
        private AverageTrueRangeIndicator FindIndicator()
        {
            AverageTrueRangeIndicator best = null;
            PeriodicityPair bestPeriodicity = null;

            foreach (ChartObjectStore store in state.Chart.seriesList)
            {
                if (store == null || !store.IsCrosshairVisible)
                {
                    continue;
                }

                foreach (KeyValuePair<string, ChartIndicator2> pair in store.Indicators2)
                {
                    AverageTrueRangeIndicator indicator = pair.Value as AverageTrueRangeIndicator;
                    ChartSelection selection = indicator == null ? null : indicator.GetSecondaryColor();
                    if (ChartFontSerializationSupport.AreSelectionsEqual<ChartSelection, ChartSelection>(selection, null, 819, 894))
                    {
                        continue;
                    }

                    PeriodicityPair periodicity = new PeriodicityPair(indicator.GetSecondaryColor().Periodicity, indicator.GetSecondaryColor().Interval);

                    ChartSelection bestSelection = best == null ? null : best.GetSecondaryColor();
                    // While no candidate has been kept, the first qualifying indicator is accepted
                    // without comparison.
                    if (ChartFontSerializationSupport.AreSelectionsEqual<ChartSelection, ChartSelection>(bestSelection, null, 552, 613))
                    {
                        best = indicator;
                        bestPeriodicity = periodicity;
                    }
                    else if (IFootprintParametersExtensions.IsLessThan(periodicity, bestPeriodicity, 352, 'Ŋ'))
                    {
                        best = indicator;
                        bestPeriodicity = periodicity;
                    }
                }
            }

            return best;
        }

        /// <summary>
        /// Records the handle and the starting x and stores the ComputeTickStamp value in
        /// state.Index. IsDirty then tells OnMouseUp that a drag was in progress.
        /// </summary>
        private void BeginDrag(DragHandle handle, float x)
        {
            dragMode = handle;
            dragStartX = x;
            state.Index = OnChangeBarsCountArgs.ComputeTickStamp('̱', '̐');
            state.IsDirty = true;
        }

        internal static int ScaleForDpi<T0>(T0 control, int keyA, short keyB) where T0 : Control
        {
            // Mono's Control has no DeviceDpi: the DPI is read from the control's graphics
            using (var g = control.CreateGraphics())
                return (int)Math.Round(g.DpiX);
        }

        internal static D2DPoint GetCenter(ref D2DRect rect, short keyA, char keyB)
        {
            return rect.Location;
        }

        internal sealed class RenderState
        {
            internal D2DSize Size;
            internal double LineWidth;
            internal D2DColor FillColor;
            internal ChartIndicator2 IndicatorValue;

            internal RenderState()
            {
            }
        }
    }
}
