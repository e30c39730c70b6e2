/*
 * Moves and widens the window of visible records bounded by FirstVisibleIndex and LastIndex, keeps
 * seriesList as a fixed pool of 25 panel stores, and adds, finds or removes chart objects by key.
 * Names and keys go through AreaSeriesRenderer.ToLowerText before lookup, so searches and removals
 * use that normalized form. The AddUser methods place nothing themselves: they set isDragging, a
 * cursor and pending fields (pendingKey, objectType, infoText or chartState members) for other
 * code to act on. Every method except GetJDate catches exceptions and passes them to
 * HandleException, so a failure there ends the call without rethrowing.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Windows.Forms;
using Charting;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using D2DPen = unvell.D2DLib.D2DPen;
using Debug = System.Diagnostics.Debug;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        /// <summary>
        /// Shifts the window right by records. When baseIndex is nonzero, any records still
        /// available past LastIndex are used first, and the rest shrink baseIndex before the window
        /// itself moves.
        /// </summary>
        public void ScrollRight(int records)
        {
            int num = 0;
            int num2;
            int num3;
            double num4;
            try
            {
                if (CustomCursors.ႷႨ(chartState.ႠႭ, 181, 214))
                {
                    return;
                }
                // Computed before baseIndex changes, so the divisor is GetVisibleCount() minus the
                // old baseIndex; it is used below only to rebuild CandleWidth.
                num4 = (double)(plotWidth - rightPadding - chartHeight) / (GetVisibleCount() - baseIndex);
                num = CountSeriesItems() - LastIndex;
                if (baseIndex != 0)
                {
                    // Taken only when fewer records remain past LastIndex than were asked for,
                    // e.g. 2 left with records 5: both indexes move by 2 and 3 records are left to
                    // apply.
                    if (num < records && num > 0)
                    {
                        FirstVisibleIndex += num;
                        LastIndex += num;
                        records -= num;
                    }
                    // num2 is the new baseIndex and num3 is the part of records it did not absorb.
                    // For example, with baseIndex 5 and records 8, a result of 0 gives num3 = 8 -
                    // 5 = 3, and FirstVisibleIndex moves by 5.
                    num2 = DepthLevel.ClampValue(0, baseIndex - records, 36, 59);
                    num3 = records - (baseIndex - num2);
                    FirstVisibleIndex += baseIndex - num2;
                    baseIndex = num2;
                    // CandleWidth is rebuilt only from a finite, valid num4, so a zero divisor
                    // above cannot reach it.
                    if (!OnExceptionEventArgs.IsInfiniteValue(num4, 34, 'i') && !VolumeOverlayParameters.IsInvalidValue(num4, 257, 350))
                    {
                        CandleWidth = (int)OhlcSeriesPainter.RoundValue(chartHeight - num4 * baseIndex, 'Ō', 283);
                    }
                    records = num3;
                }
                // Pins the window to RecordCount while keeping its width, e.g. indexes 90..100
                // with RecordCount 105 and records 10 become 95..105. FirstVisibleIndex is floored
                // at 0 when the width is larger than RecordCount.
                if (LastIndex + records > RecordCount)
                {
                    num3 = LastIndex - FirstVisibleIndex;
                    LastIndex = RecordCount;
                    FirstVisibleIndex = LastIndex - num3;
                    if (FirstVisibleIndex < 0)
                    {
                        FirstVisibleIndex = 0;
                    }
                }
                else
                {
                    FirstVisibleIndex += records;
                    LastIndex += records;
                }
                RefreshChartItems();
                Update();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Widens the window by up to one record on each side per step, repeated records times.
        /// Each side stops at its bound: FirstVisibleIndex at 0 and LastIndex at CountSeriesItems()
        /// - 1.
        /// </summary>
        public void ZoomOut(int records)
        {

            try
            {
                if (CustomCursors.ႷႨ(chartState.ႠႭ, 760, 667))
                {
                    return;
                }
                int max = CountSeriesItems() - 1;

                bool needUpdate = false;
                int num = 0;
                // For example, with FirstVisibleIndex 2, LastIndex already at max and records 5,
                // only the first two steps change anything, leaving FirstVisibleIndex at 0.
                while (num < records)
                {
                    bool ret = false;
                    if (FirstVisibleIndex > 0)
                    {
                        FirstVisibleIndex--;
                        ret = true;
                    }
                    if(LastIndex< max) 
                    {
                        LastIndex++;
                        ret = true;

                    }
                    if (!ret && !PriceStyleEnumExtensions.IsStandard(priceStyle) && LastIndex < max)
                    {
                        LastIndex++;
                        ret = true;
                    }
                    // needUpdate remembers whether any step moved an index, so Update and
                    // RaiseLayoutChanged are skipped when the window was already at both bounds.
                    needUpdate |= ret;
                    num++;
                }


                if (needUpdate)
                {
                    Update();
                    RaiseLayoutChanged();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

        }

        /// <summary>
        /// Converts the timestamp at record to a Julian date. Any index outside Timestamps returns
        /// NaN instead of throwing.
        /// </summary>
        public double GetJDate(int record)
        {
            if (record >= 0 && record < Timestamps.Count)
            {
                return DateTimeConversions.ToJulianDate(Timestamps[record]);

            }
            return double.NaN;
        }

        /// <summary>
        /// Enables the next panel and returns its index. It returns -1 when all 25 stores are
        /// already enabled or an exception occurs.
        /// </summary>
        public int AddChartPanel()
        {
            int num = -1;
            int num2;
            try
            {
                num = 0;
                // Tops seriesList up to 25 stores attached to this control, so indexes up to 24
                // are valid below.
                while (seriesList.Count < 25)
                {
                    ChartObjectStore store = new ChartObjectStore();
                    store.SetChart(this);
                    seriesList.Add(store);
                }
                num2 = seriesList.Count;
                // The number of enabled stores is used as the index of the next one to enable,
                // which treats enabled panels as filling the list from index 0.
                for (int i = 0; i < num2; i++)
                {
                    if (seriesList[i].IsCrosshairVisible)
                    {
                        num++;
                    }
                }
                if (num < 25)
                {
                    seriesList[num].IsCrosshairVisible = true;
                    // The new panel's LowerBound and Height both start as AvailablePanelsHeight,
                    // and then ResetSeriesIndexes runs before listeners are told through
                    // RaisePanelAdded.
                    seriesList[num].LowerBound = AvailablePanelsHeight;
                    seriesList[num].Height = seriesList[num].LowerBound;
                    ResetSeriesIndexes();
                    RaisePanelAdded(num);
                    return num;
                }
                return -1;
            }
            catch (Exception ex)
            {
                HandleException(ex);
                num2 = -1;
                return num2;
            }
        }

        /// <summary>
        /// Discards all panel stores and the color palette and rebuilds 25 empty stores bound to
        /// this control. Offset and FirstVisibleIndex are reset to 0 before RefreshSeries redraws.
        /// </summary>
        public void RemoveAllSeries()
        {
            int i;
            try
            {
                ResetPanels(true, false, false);
                Offset = 0;
                FirstVisibleIndex = 0;
                colorPalette.Clear();
                seriesList.Clear();
                for (i = 0; i < 25; i++)
                {
                    var store = new ChartObjectStore();
                    seriesList.Add(store);
                    store.SetChart(this);
                }
                RefreshSeries(true);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

        }

        /// <summary>
        /// Only switches the control into Zoom mode with the zoom-in cursor; no indexes change
        /// here.
        /// </summary>
        public void ZoomUserDefined()
        {
            try
            {
                ApplyToggle(ChartMode.Zoom, true);
                cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_ZOOMIN);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Calls ResetPanels with all flags false and refreshes. Unlike RemoveAllSeries, it keeps
        /// seriesList, Offset, FirstVisibleIndex and the palette.
        /// </summary>
        public void ClearDrawings()
        {
            try
            {
                ResetPanels(false, false, false);
                RefreshSeries(true);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the first panel, in list order, whose Indicators2 keys or objects contain the
        /// normalized name. It returns -1 when there is no match or an exception occurs, and skips
        /// null entries.
        /// </summary>
        public int GetPanelBySeriesName(string seriesName)
        {
            int id = 0;
            try
            {
                seriesName = AreaSeriesRenderer.ToLowerText(seriesName, 2, '\u0019');
                for (int i = 0; i < seriesList.Count; i++)
                {
                    var store = seriesList[i];
                    if (store != null)
                    {
                        if (store.Indicators2.ContainsKey(seriesName))
                        {
                            return i;
                        }
                        else if (store.ContainsObject(seriesName))
                        {
                            return i;
                        }
                    }
                }
                id = -1;
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return -1;
            }
            return id;
        }

        /// <summary>
        /// Adds the object only when panel is a valid index of an enabled store. Any other panel
        /// value is ignored without error, and nothing is redrawn.
        /// </summary>
        public void AddSymbolObject(int panel, double value, int record, ObjectType objectType, string key, string text)
        {
            try
            {
                if (panel > -1 && panel < seriesList.Count && seriesList[panel].IsCrosshairVisible)
                {
                    AddChartObject(panel, objectType, record, value, key, text);
                    needsRedraw = true;
                    VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '˦', '˓');
                    Update();
                }
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

        }

        /// <summary>
        /// Removes the first entry with the normalized key from the Lines of any enabled store,
        /// disposes it if it is non-null, and stops searching. A key that is not found changes
        /// nothing and triggers no refresh.
        /// </summary>
        public void RemoveSymbolObject(string key)
        {
            try
            {
                key = AreaSeriesRenderer.ToLowerText(key, 955, 'Π');
                foreach (var store in seriesList)
                {
                    if (store != null && store.IsCrosshairVisible)
                    {
                        if (store.Lines.TryRemove(key, out var value))
                        {
                            if (value != null)
                            {
                                value.Dispose();
                            }
                            RefreshSeries(true);
                            needsRedraw = true;
                            return;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                HandleException(exception);
                return;
            }
        }

        /// <summary>
        /// Arms placement of a symbol: sets isDragging, picks a cursor for the type and stores key,
        /// type and text in pendingKey, objectType and infoText.
        /// </summary>
        public void AddUserSymbolObject(ObjectType objectType, string key, string text)
        {
            try
            {
                if (objectType != ObjectType.otUndefined)
                {
                    isDragging = true;
                    switch (objectType)
                    {
                        case ObjectType.otBuySymbolObject:
                        case ObjectType.otCleanBuySymbolObject:
                            cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_SYMBOL_BUY);
                            break;
                        case ObjectType.otSellSymbolObject:
                        case ObjectType.otCleanSellSymbolObject:
                            cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_SYMBOL_SELL);
                            break;
                        // Returns before the pending fields are written, so any earlier
                        // pendingKey, objectType and infoText stay in place, although isDragging
                        // is already true.
                        case ObjectType.otLineStudyObject:
                            return;
                        case ObjectType.otExitSymbolObject:
                        case ObjectType.otExitLongSymbolObject:
                        case ObjectType.otExitShortSymbolObject:
                        case ObjectType.otCleanExitSymbolObject:
                            cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_SYMBOL_EXIT);
                            break;
                        case ObjectType.otSignalSymbolObject:
                            cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_SYMBOL);
                            break;
                        default:
                            // The unsigned subtraction is true only for enum values 35 and 36,
                            // which get the exit cursor. Any other unlisted type keeps the current
                            // cursor.
                            if (((uint)(objectType - 35) <= 1u))
                            {
                                cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_SYMBOL_EXIT);
                            }
                            break;
                    }
                }
                else
                {
                    // otUndefined gets the generic symbol cursor and leaves isDragging unchanged,
                    // but its key and text are still stored below.
                    cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_SYMBOL);
                }
                pendingKey = key;
                this.objectType = objectType;
                infoText = text;
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

        }

        /// <summary>
        /// Arms text placement only when the current cursor is the default value or already the
        /// text cursor. Otherwise the key is not stored, though needsRedraw is still set.
        /// </summary>
        public void AddUserDefinedText(string key)
        {
            try
            {
                MouseCursorEnum cursor = cursorManager.GetCurrentCursor();
                if (cursor == default(MouseCursorEnum) || cursor == MouseCursorEnum.MOUSE_TEXT)
                {
                    isDragging = true;
                    cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_TEXT);
                    chartState.ႥႤ = key;
                }
                needsRedraw = true;
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

        }

        /// <summary>
        /// Unconditionally arms trend-line drawing: pencil cursor, otTrendLine in chartState.ႥႠ and
        /// the key in chartState.ႥႤ, replacing any pending text key stored there.
        /// </summary>
        public void AddUserTrendLine(string key)
        {
            try
            {
                isDragging = true;
                cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_PENCIL);
                chartState.ႥႠ = ObjectType.otTrendLine;
                chartState.ႥႤ = key;
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }
    }
}
