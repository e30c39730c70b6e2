/*
 * Public members of the chart control that remove drawn objects and indicator series, convert
 * between record indices, values and pixels, fix a panel's Y range and force a repaint. Several of
 * them index or walk seriesList, the per-panel ChartObjectStore entries, and consider only entries
 * whose IsCrosshairVisible flag is set. After a change they call RefreshSeries(true). Every method
 * except XValueFromPixel catches exceptions and passes them to HandleException instead of
 * rethrowing. RemoveSeries acts only on the owner thread; a call from another thread stores the
 * name and posts a window message instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using unvell.D2DLib;
using Charting;

namespace StockChartDX
{
    public partial class StockChartControl
    {
        public void RemoveObject(ObjectType objectType, string key)
        {

            try
            {
                // Keys are lowercased before lookup, so a caller's casing does not matter as long
                // as stored keys are lowercase. A null key throws here and ends up in
                // HandleException.
                key = key.ToLower();
                // Stops at the first store holding the key, so only one object is removed even if
                // several panels share the key.
                foreach (ChartObjectStore store in this.seriesList)
                {
                    if (store != null)
                    {
                        if (store.IsCrosshairVisible)
                        {
                            // Text areas are looked up only in Annotations2. Every other object
                            // type is tried in Lines first, then in Annotations.
                            if (objectType == ObjectType.otTextArea)
                            {
                                if (store.Annotations2.TryRemove(key, out EmbeddedAssemblyLoader area))
                                {
                                    if (area != null)
                                    {
                                        area.Dispose();
                                    }
                                    // Each successful branch disposes the removed object before
                                    // repainting, so the object's resources are released as it
                                    // leaves the store.
                                    this.RefreshSeries(true);
                                    return;
                                }
                            }
                            else
                            {
                                if (store.Lines.TryRemove(key, out DrawingTool line))
                                {
                                    if (line != null)
                                    {
                                        line.Dispose();
                                    }
                                    this.RefreshSeries(true);
                                    return;
                                }
                                if (store.Annotations.TryRemove(key, out DrawingObjectBase drawing))
                                {
                                    if (drawing != null)
                                    {
                                        drawing.Dispose();
                                    }
                                    this.RefreshSeries(true);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        public void ForcePaint()
        {
            try
            {
                this.RefreshSeries(true);
                // The interaction state is reset only when no mouse button is held, so a drag or
                // drawing gesture still in progress keeps its mode, tool index and cursor.
                if (this.cursorManager.GetButtons() == MouseButtons.None)
                {
                    this.ApplyToggle(ChartMode.Drawing, false);
                    // -1 is the value written here for "no previous tool" and "no drag end";
                    // dragEndIndex gets the same reset.
                    this.chartState.PreviousTool = -1;
                    this.dragEndIndex = -1;
                    this.ApplyToggle(ChartMode.Select, false);
                    this.isDragging = false;
                    this.cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_DEFAULT);
                }
            }
            catch (Exception ex2)
            {
                this.HandleException(ex2);
            }
        }

        /// <summary>
        /// Gets the X position in pixels on the chart at the specified record location
        /// </summary>
        /// <param name="record">The record to determine the X position from</param>
        /// <returns>An integer representing the number of pixels across the chart to get to the specifed period (from -1 on error)</returns>
        public int GetXPixel(int record)
        {
            int result;
            try
            {
                // Rounds to the nearest pixel, so a fractional position such as 120.5 becomes a
                // whole pixel.
                result = (int)Math.Round(this.XPixelFromPeriod(record, false));
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// Gets the Y pixel position for the supplied panel and value
        /// </summary>
        /// <param name="Panel">The panel you want to get the pixel position on</param>
        /// <param name="Value">The value to convert to pixels</param>
        /// <returns>The number of pixels along the panel y axis the value supplied has</returns>
        public int GetYPixel(int Panel, double Value)
        {
            int num = -1;
            int result;
            try
            {
                // -1 means the index is out of range, the panel is null, or the panel is
                // released (its flag set by Release) or not visible; the same value is returned on error.
                if (Panel > -1 && Panel < this.seriesList.Count)
                {
                    ChartObjectStore ind = this.seriesList[Panel];
                    if (ind != null && !ind.ReadLinkedFlag() && ind.IsCrosshairVisible)
                    {
                        // The converted value is rounded to the nearest whole pixel before it is
                        // returned.
                        num = (int)Math.Round(ind.PriceToY(Value));
                    }
                }
                result = num;
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
                result = -1;
            }
            return result;
        }

        public double XValueFromPixel(float pixelPosition)
        {
            double num = 0.0;
            double num3 = 0.0;
            int num2 = this.GetVisibleCount2();
            // For price styles that are not standard, priceLevels maps record keys to pixel
            // positions. The pixel is matched against those levels first. The uniform spacing
            // formula below is used only if no level matches.
            if (!this.priceStyle.IsStandard())
            {
                int key = int.MinValue;
                double num4 = double.NegativeInfinity;
                foreach (KeyValuePair<int, double> current in this.priceLevels)
                {
                    double value = current.Value;
                    // When the previous and current levels both pass IsSignificant and the pixel
                    // lies between them, the previous key wins. Otherwise the first level at or
                    // beyond the pixel decides.
                    if (DateTimeConversions.IsSignificant(num4) && DateTimeConversions.IsSignificant(value) && pixelPosition >= num4)
                    {
                        if (pixelPosition <= value)
                        {
                            return key;
                        }
                    }
                    else if (pixelPosition <= value)
                    {
                        return current.Key;
                    }
                    key = current.Key;
                    num4 = value;
                }
            }
            // The usable width excludes the right padding and one candle. Example: plotWidth 820,
            // rightPadding 10, CandleWidth 10 gives 800; with 100 visible records each record
            // spans 8 pixels.
            num = this.plotWidth - this.rightPadding - this.CandleWidth;
            if (num2 > 0)
            {
                num3 = num / num2;
            }
            // Adding 0.5 before Floor rounds to the nearest record. Continuing the example, pixel
            // 43 gives 43/8 + 0.5 = 5.875, so record 5 is returned as a double.
            return (int)Math.Floor(pixelPosition / num3 + 0.5);
        }

        public void RemoveSeries(string name)
        {
            int num = -1;

            try
            {
                // The two checks below each end the call early when they fail, before any thread
                // handling or series lookup.
                if (!EllipseTool.IsControlUsable(this, '\u010C', 358))
                {
                    return;
                }
                if (ChartPainter2.IsControlDisposing(this, 243, 191))
                {
                    return;
                }
                // seriesList is changed only on the owner thread. From another thread, the name is
                // stored in activeScriptName and a message is posted to the control's window
                // handle, and the call returns without removing anything.
                if (Thread.CurrentThread.ManagedThreadId != this.ownerThreadId)
                {
                    this.activeScriptName.Value = name;
                    MathHelpers.PostMessage(this.windowHandle, 1031u, IntPtr.Zero, IntPtr.Zero);
                    return;
                }
                name = name.ToLower();
                foreach (ChartObjectStore current in this.seriesList)
                {
                    // The index is incremented before the null check, so num stays equal to the
                    // entry's position in seriesList even when null entries are skipped.
                    num++;
                    if (current != null)
                    {
                        if (current.IsCrosshairVisible)
                        {
                            ChartIndicator2 indicator;
                            if (current.Indicators2.TryGetValue(name, out indicator))
                            {
                                // Subscriptions whose Series1 or Series2 is the indicator being
                                // removed are gathered first and then removed in a second pass, so
                                // the collection is not changed while it is being enumerated.
                                List<Guid> list = new List<Guid>();
                                foreach (KeyValuePair<Guid, ColoredAreaRenderer> current2 in current.Subscriptions)
                                {
                                    ColoredAreaRenderer value = current2.Value;
                                    if (value?.Series1 == indicator || value?.Series2 == indicator)
                                    {
                                        list.Add(current2.Key);
                                    }
                                }
                                foreach (Guid current3 in list)
                                {
                                    ColoredAreaRenderer areaRenderer;
                                    current.Subscriptions.TryRemove(current3, out areaRenderer);
                                }
                                // The follow-up steps run only when RemoveChartIndicator returns
                                // 0. When more than one series is visible, this panel's LowerBound
                                // is copied to the series found nearest its rounded value, and
                                // ApplySeriesAt is given this panel's index.
                                if (current.RemoveChartIndicator(name) == 0)
                                {
                                    if (this.CountVisibleSeries() > 1)
                                    {
                                        int num2 = this.FindNearestSeriesIndex((int)Math.Round(current.LowerBound));
                                        if (num2 != -1)
                                        {
                                            this.seriesList[num2].LowerBound = current.LowerBound;
                                        }
                                        this.ApplySeriesAt(num);
                                    }
                                    Update();
                                }
                                // Only the first panel holding the indicator is handled. The
                                // delete event is raised for it and the loop stops.
                                current.IsDragging = true;
                                this.RaiseDeleteSeries(name);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex5)
            {
                this.HandleException(ex5);
            }
        }

        public void SetYScale(int panelIndex, double Max, double Min)
        {
            try
            {
                // Max must be strictly greater than Min. Example: SetYScale(1, 100, 50) applies
                // the range, while SetYScale(1, 50, 50) or an inverted pair is ignored without any
                // error.
                if (Max > Min)
                {
                    if (panelIndex > -1 && panelIndex < this.seriesList.Count)
                    {
                        object obj = this.seriesList[panelIndex];
                        // A null entry at a valid index makes this cast and property access throw,
                        // and the exception goes to HandleException.
                        if ((obj as ChartObjectStore).IsCrosshairVisible)
                        {
                            (obj as ChartObjectStore).BaseValue = Max;
                            ((ChartObjectStore)obj).LinearMin = Min;
                            (obj as ChartObjectStore).IsSuspended = true;
                            // The values are stored as BaseValue for the top, LinearMin for the
                            // bottom and IsSuspended set to true, then the chart is repainted.
                            this.RefreshSeries(true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }
    }
}
