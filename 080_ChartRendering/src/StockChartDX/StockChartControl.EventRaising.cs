/*
 * Helpers that raise the control's events: each builds an event-args object from its parameters
 * and calls a handler delegate with the null-conditional operator, so nothing happens when no
 * handler is attached. Some handlers are fields on the control and others live on chartState, so a
 * subscriber has to be wired to the matching store. The two price-style methods compare the
 * calling thread with ownerThreadId: ApplyPriceStyle stores the style and sends a window message
 * when called from another thread, while ChangePriceStyle re-runs itself on the owner thread
 * through Invoke and returns the handler's Result. The color, scale and title accessors at the end
 * store a value, refresh series unless chartState.IsUpdating is set, mark needsRedraw, call
 * Invalidate and route any exception to HandleException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using Charting;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        /// <summary>
        /// Converts the float pixel position to whole pixels with Math.Round, whose default
        /// midpoint rule rounds to even: 2.5 becomes 2, 3.5 becomes 4 and 2.6 becomes 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseOrderQuantityChangeRequested(string key, float px, float py)
        {
            OnOrderQuantityChangeRequestedEventArgs eventArgs = null;
            eventArgs = new OnOrderQuantityChangeRequestedEventArgs
            {
                Key = key,
                X = (int)Math.Round(px),
                Y = (int)Math.Round(py)
            };
            orderQuantityHandler?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Forwards the exception to chartState.ExceptionHandler. When no handler is attached the
        /// exception is dropped with no rethrow, so the setters below that catch into this method
        /// fail silently in that case.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void HandleException(Exception ex)
        {
            OnExceptionEventArgs eventArgs = new OnExceptionEventArgs
            {
                Exception = ex
            };
            chartState.ExceptionHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseIndicatorPropertiesClicked(string key)
        {
            object eventArgs = null;
            eventArgs = new OnIndicatorPropertiesClickedEventArgs { Key = key };
            // The as cast always succeeds because the object was just created as
            // OnIndicatorPropertiesClickedEventArgs; the object-typed local only changes the
            // static type.
            chartState.IndicatorPropertiesClickedHandler?.Invoke(this, eventArgs as OnIndicatorPropertiesClickedEventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseDeleteSeries(string seriesName)
        {
            OnDeleteSeriesEventArgs eventArgs = null;
            eventArgs = new OnDeleteSeriesEventArgs
            {
                SeriesName = seriesName
            };
            chartState.DeleteSeriesHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseOrderCancelled(string key)
        {
            OnOrderCancelledEventArgs eventArgs = null;
            eventArgs = new OnOrderCancelledEventArgs
            {
                Key = key
            };
            // Uses the control's own orderCancelledHandler field, not a handler stored on
            // chartState.
            orderCancelledHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseOrderPriceChanged(string key, double price)
        {
            OnOrderPriceChangedEventArgs eventArgs = null;
            eventArgs = new OnOrderPriceChangedEventArgs
            {
                Key = key,
                Price = price
            };
            // Passes the new price through unchanged; no rounding or range check is made here.
            chartState.OrderPriceChangedHandler?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Sets IsDragging to true on each series that is non-null, has ReadLinkedFlag returning
        /// false and has IsCrosshairVisible set, then raises refreshHandler. The flags are set
        /// before the event so handlers see the updated series.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RefreshChartItems()
        {
            foreach (var study in seriesList)
            {
                if (study == null)
                    continue;
                if (study.ReadLinkedFlag())
                    continue;
                if (!study.IsCrosshairVisible)
                    continue;

                study.IsDragging = true;
            }

            // Copying the delegate to a local means a handler removed on another thread between
            // the null check and the call cannot cause a NullReferenceException.
            var handler = refreshHandler;
            handler?.Invoke(this, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseHLineMoved(string hlineName, double newValue)
        {
            OnHLineMovedEventArgs eventArgs = null;
            eventArgs = new OnHLineMovedEventArgs
            {
                HLineName = hlineName,
                Value = newValue
            };
            chartState.HLineMovedHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseUserDrawingComplete(string hlineName, ObjectType obj)
        {
            OnUserDrawingCompleteEventArgs eventArgs = null;
            eventArgs = new OnUserDrawingCompleteEventArgs
            {
                Name = hlineName,
                StudyType = obj
            };
            chartState.UserDrawingCompleteHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseHLineDeleted(string hlineName)
        {
            OnHLineDeletedEventArgs eventArgs = null;
            eventArgs = new OnHLineDeletedEventArgs
            {
                HLineName = hlineName
            };
            // Unlike HLineMoved, the delete notification goes through the hLineDeletedHandler
            // field on the control.
            hLineDeletedHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseDrawingDeleting(string key)
        {
            OnDrawingDeletingEventArgs eventArgs = null;
            eventArgs = new OnDrawingDeletingEventArgs
            {
                Key = key
            };
            drawingDeletingHandler?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Removal is reported through panelRemovedHandler, while RaisePanelAdded below uses
        /// panelAddedRemovedHandler; both share the OnPanelAddedRemovedEventArgs type with only the
        /// index set.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaisePanelRemoved(int panelIndx)
        {
            OnPanelAddedRemovedEventArgs eventArgs = null;
            eventArgs = new OnPanelAddedRemovedEventArgs
            {
                PanelIndex = panelIndx
            };
            panelRemovedHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaisePanelAdded(int panelIndx)
        {
            OnPanelAddedRemovedEventArgs eventArgs = null;
            eventArgs = new OnPanelAddedRemovedEventArgs
            {
                PanelIndex = panelIndx
            };
            panelAddedRemovedHandler?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// The four mouse raisers below all build an OnMouseButtonEventArgs with unrounded float
        /// coordinates and differ only in which chartState handler they call.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseMouseDown(float px, float py)
        {
            OnMouseButtonEventArgs eventArgs = null;
            eventArgs = new OnMouseButtonEventArgs
            {
                X = px,
                Y = py
            };
            chartState.MouseDownHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseMouseUp(float px, float py)
        {
            OnMouseButtonEventArgs eventArgs = null;
            eventArgs = new OnMouseButtonEventArgs
            {
                X = px,
                Y = py
            };
            chartState.MouseUpHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseMouseMove(float px, float py)
        {
            OnMouseButtonEventArgs eventArgs = null;
            eventArgs = new OnMouseButtonEventArgs
            {
                X = px,
                Y = py
            };
            chartState.MouseMoveHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseMouseClick(float px, float py)
        {
            OnMouseButtonEventArgs eventArgs = null;
            eventArgs = new OnMouseButtonEventArgs
            {
                X = px,
                Y = py
            };
            chartState.MouseClickHandler?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Reports the panel index with the two vertical bounds as doubles; the values are passed
        /// through with no ordering check, so y1 is not guaranteed to be below y2.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseEndPanelResize(int panelIndx, double y1, double y2)
        {
            OnEndPanelResizeEventArgs eventArgs = null;
            eventArgs = new OnEndPanelResizeEventArgs
            {
                PanelIndex = panelIndx,
                Y1 = y1,
                Y2 = y2
            };
            endPanelResizeHandler?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// On a thread other than ownerThreadId the handler is not called here: the style is stored
        /// in priceStyle2.Value, message 1029 is sent to windowHandle and the method returns. Only
        /// on the owner thread is PriceStyleChangedHandler invoked directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void ApplyPriceStyle(PriceStyleEnum style)
        {
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                priceStyle2.Value = style;
                _ = MathHelpers.SendMessage(windowHandle, 1029u, IntPtr.Zero, IntPtr.Zero);
                return;
            }
            var eventArgs = new OnChangeChartStyleEventArgs
            {
                Style = style
            };
            chartState.PriceStyleChangedHandler?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Returns whatever Result the handler leaves in the args. Result starts false, so with no
        /// handler attached, or a handler that leaves it alone, the method returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal bool ChangePriceStyle(PriceStyleEnum style, bool changingStyle)
        {
            object eventArgs = null;
            if (Thread.CurrentThread.ManagedThreadId == ownerThreadId)
            {
                eventArgs = new OnChangeChartStyleParametersEventArgs
                {
                    Style = style,
                    ChangingStyle = changingStyle,
                    Result = false
                };
            }
            else
            {
                // Control.Invoke blocks until the recursive call finishes on the owner thread, so
                // the captured applied variable holds that call's return value when it is read.
                // Invoke needs the control's window handle to exist.
                bool applied = false;
                Invoke(new MethodInvoker(() => applied = ChangePriceStyle(style, changingStyle)));
                return applied;
            }
            var handler = chartStyleChangedHandler;
            handler?.Invoke(this, eventArgs as OnChangeChartStyleParametersEventArgs);
            // The cast cannot yield null here because reaching this line means the owner-thread
            // branch assigned the args object.
            return (eventArgs as OnChangeChartStyleParametersEventArgs).Result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseTimeframeChanged(Periodicity periodicity, int interval)
        {
            OnChangeTimeframeArgs eventArgs = null;
            eventArgs = new OnChangeTimeframeArgs
            {
                Periodicity = periodicity,
                Interval = interval
            };
            chartState.TimeframeChangedHandler?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// A null selection returns before any args are built, so handlers never receive a null
        /// Selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseChartSelectionChanged(ChartSelection selection)
        {
            OnChangeChartSelectionArgs eventArgs = null;
            if (selection == null)
                return;
            eventArgs = new OnChangeChartSelectionArgs
            {
                Selection = selection
            };
            chartSelectionHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseLayoutChanged()
        {
            // barsCountChangeHandler is raised only when ActiveIndicator.CanRemove() returns
            // false; when it returns true the notification is skipped.
            if (ActiveIndicator.CanRemove())
                return;
            var handler = barsCountChangeHandler;
            handler?.Invoke(this, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseTooltipChanged(string tooltip)
        {
            OnChangeTooltipArgs eventArgs = null;
            eventArgs = new OnChangeTooltipArgs
            {
                Tooltip = tooltip
            };
            changeTooltipHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseAddIndicatorRequested(int panelIndex)
        {
            OnRequestAddIndicatorArgs eventArgs = null;
            eventArgs = new OnRequestAddIndicatorArgs
            {
                PanelIndex = panelIndex
            };
            chartState.AddIndicatorRequestedHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseColoredAreasSettingsOpen(int panelIndex)
        {
            OnOpenColoredAreasSettingsArgs eventArgs = null;
            eventArgs = new OnOpenColoredAreasSettingsArgs
            {
                PanelIndex = panelIndex
            };
            coloredAreasHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseEditIndicatorScript(string indicatorName)
        {
            OnEditIndicatorScriptArgs eventArgs = null;
            eventArgs = new OnEditIndicatorScriptArgs
            {
                IndicatorName = indicatorName
            };
            editIndicatorScriptHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaisePanelsIndexesChanged(Dictionary<int, int> changedIndexes)
        {
            OnPanelsIndexesChangedArgs eventArgs = null;
            eventArgs = new OnPanelsIndexesChangedArgs
            {
                ChangedIndexes = changedIndexes
            };
            panelsIndexHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseDataRequested()
        {
            var handler = chartState.DataRequestedHandler;
            handler?.Invoke(this, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseFlatOpenPosition(double quantity, SymbolSelection symbol)
        {
            OnFlatOpenPositionArgs eventArgs = null;
            eventArgs = new OnFlatOpenPositionArgs
            {
                Quantity = quantity,
                Symbol = symbol
            };
            chartState.FlatOpenPositionHandler?.Invoke(this, eventArgs);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseSettingsChanged()
        {
            // Raises chartRefreshHandler, a different delegate from the refreshHandler used by
            // RefreshChartItems.
            var handler = chartRefreshHandler;
            handler?.Invoke(this, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void NotifyTitleChanged(string symbol)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private D2DColor GetBackgroundColor()
        {
            return backgroundColor;
        }

        /// <summary>
        /// Unlike the line, fill and scale setters, this one does not call RefreshSeries; it only
        /// stores the color and requests a repaint.
        /// </summary>
        private void SetBackgroundColor(D2DColor value)
        {
            try
            {
                backgroundColor = value;

                // needsRedraw is set before Invalidate so the paint pass that Invalidate queues
                // finds the flag already raised.
                needsRedraw = true;
                Invalidate();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private D2DColor GetLineColor()
        {
            return ForeColor;
        }

        /// <summary>
        /// The line color is kept in the control's ForeColor property rather than a private field,
        /// so GetLineColor and this setter read and write the same value.
        /// </summary>
        private void SetLineColor(D2DColor value)
        {
            try
            {
                ForeColor = value;

                // While chartState.IsUpdating.Value is true the series refresh is skipped so a
                // batch of property changes does not rebuild series each time; the repaint is
                // still requested.
                if (!chartState.IsUpdating.Value)
                    RefreshSeries(true);

                needsRedraw = true;
                Invalidate();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private D2DColor GetFillColor()
        {
            return fillColor;
        }

        /// <summary>
        /// Follows the same order as SetLineColor: store, refresh series unless updating, mark for
        /// redraw, invalidate.
        /// </summary>
        private void SetFillColor(D2DColor value)
        {
            try
            {
                fillColor = value;

                if (!chartState.IsUpdating.Value)
                    RefreshSeries(true);

                needsRedraw = true;
                Invalidate();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private YAxisScaleType GetYAxisScale()
        {
            return yAxisScale;
        }

        /// <summary>
        /// A scale change goes through the same series refresh because the stored yAxisScale value
        /// feeds that refresh.
        /// </summary>
        private void SetYAxisScale(YAxisScaleType value)
        {
            try
            {
                yAxisScale = value;

                if (!chartState.IsUpdating.Value)
                    RefreshSeries(true);

                needsRedraw = true;
                Invalidate();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private string GetChartTitle()
        {
            return SelectedLabel;
        }

        /// <summary>
        /// String inequality compares contents, so assigning the same title text is a no-op with no
        /// repaint; a different value, including null, replaces SelectedLabel and triggers a
        /// redraw.
        /// </summary>
        private void SetChartTitle(string value)
        {
            try
            {
                if (SelectedLabel != value)
                {
                    SelectedLabel = value;
                    needsRedraw = true;
                    Invalidate();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the stored gridColor field as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private D2DColor GetGridColor()
        {
            return gridColor;
        }
    }
}
