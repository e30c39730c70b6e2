/*
 * Exposes the chart control's public events and the internal methods that raise them. Each event
 * has explicit add/remove accessors that merge a handler into a backing delegate with
 * Delegate.Combine, or strip it out with Delegate.Remove. Some backing delegates are held on
 * chartState and others in fields of this control. The Raise methods copy coordinates or item
 * details into an args object and invoke the matching delegate with the control as sender, doing
 * nothing when no handler is attached.
 */
using StockChartDX.PriceStyles.Settings;
using System;
using System.Runtime.CompilerServices;
using unvell.D2DLib.WinForm;


namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        #region === EVENTS ===
        #region OnRequestAddIndicator
        /// <summary>
        /// Handlers are kept on chartState rather than on the control, so any code holding that
        /// state object can invoke this event's subscribers.
        /// </summary>
        public event EventHandler<OnRequestAddIndicatorArgs> OnRequestAddIndicator
        {
            // Combine on a null backing delegate yields just the new handler. Subscribing the same
            // handler twice makes it run twice per raise.
            add => chartState.AddIndicatorRequested = (EventHandler<OnRequestAddIndicatorArgs>) Delegate.Combine(chartState.AddIndicatorRequested, value);
            // Remove drops only the last matching occurrence and returns null once the list is
            // empty, which is what lets the null-conditional invokes skip the call.
            remove => chartState.AddIndicatorRequested = (EventHandler<OnRequestAddIndicatorArgs>) Delegate.Remove(chartState.AddIndicatorRequested, value);
        }

        #endregion OnRequestAddIndicator

        public event EventHandler<OnChangeTooltipArgs> OnChangeTooltip
        {
            // This backing delegate lives in a field of the control itself, unlike the
            // chartState-held events around it.
            add => changeTooltipHandler = (EventHandler<OnChangeTooltipArgs>)Delegate.Combine(changeTooltipHandler, value);
            remove => changeTooltipHandler = (EventHandler<OnChangeTooltipArgs>)Delegate.Remove(changeTooltipHandler, value);
        }

        public event EventHandler<OnOpenColoredAreasSettingsArgs> OnOpenColoredAreasSettings
        {
            add => coloredAreasHandler = (EventHandler<OnOpenColoredAreasSettingsArgs>)Delegate.Combine(coloredAreasHandler, value);
            remove => coloredAreasHandler = (EventHandler<OnOpenColoredAreasSettingsArgs>)Delegate.Remove(coloredAreasHandler, value);
        }

        public event EventHandler<OnEditIndicatorScriptArgs> OnEditIndicatorScript
        {
            add => editIndicatorScriptHandler = (EventHandler<OnEditIndicatorScriptArgs>)Delegate.Combine(editIndicatorScriptHandler, value);
            remove => editIndicatorScriptHandler = (EventHandler<OnEditIndicatorScriptArgs>)Delegate.Remove(editIndicatorScriptHandler, value);
        }
        public event EventHandler<OnPanelsIndexesChangedArgs> OnPanelsIndexesChanged
        {
            add => panelsIndexHandler = (EventHandler<OnPanelsIndexesChangedArgs>)Delegate.Combine(panelsIndexHandler, value);
            remove => panelsIndexHandler = (EventHandler<OnPanelsIndexesChangedArgs>)Delegate.Remove(panelsIndexHandler, value);
        }

        public event EventHandler OnOpenChartSettings
        {
            add => chartState.OpenChartSettingsRequested = (EventHandler)Delegate.Combine(chartState.OpenChartSettingsRequested, value);
            remove => chartState.OpenChartSettingsRequested = (EventHandler)Delegate.Remove(chartState.OpenChartSettingsRequested, value);
        }
        #region OpenPosition
        public event EventHandler<OnFlatOpenPositionArgs> OnFlatOpenPosition
        {
            add => chartState.FlatOpenPositionRequested = (EventHandler<OnFlatOpenPositionArgs>)Delegate.Combine(chartState.FlatOpenPositionRequested, value);
            remove => chartState.FlatOpenPositionRequested = (EventHandler<OnFlatOpenPositionArgs>)Delegate.Remove(chartState.FlatOpenPositionRequested, value);
        }
        public event EventHandler OnOpenOpenPositionSettings
        {
            // Subscribers to this event are stored in chartRefreshHandler, so any code that
            // invokes that field reaches them.
            add => chartRefreshHandler = (EventHandler)Delegate.Combine(chartRefreshHandler, value);
            remove => chartRefreshHandler = (EventHandler)Delegate.Remove(chartRefreshHandler, value);
        }
        #endregion OpenPosition

        public event EventHandler OnChangeVolumeOverlaySettings
        {
            add => chartState.VolumeOverlaySettingsChanged = (EventHandler)Delegate.Combine(chartState.VolumeOverlaySettingsChanged, value);
            remove => chartState.VolumeOverlaySettingsChanged = (EventHandler)Delegate.Remove(chartState.VolumeOverlaySettingsChanged, value);
        }
        #endregion === EVENTS ===
        #region === Mouse Position ===
        /// <summary>
        /// The inlining hint is a request to the JIT, not a guarantee. The values x, y and Record
        /// are copied unchanged into the args.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseMouseMoved(float x, float y, int Record)
        {
            var onMouseMoveArg = new OnMouseMoveEventArgs
            {
                X = x,
                Y = y,
                Record = Record
            };

            // The args object is allocated even when MouseMoved has no subscribers, and the
            // null-conditional then skips the call.
            chartState.MouseMoved?.Invoke(this, onMouseMoveArg);
        }
        #endregion === Mouse Position ===
        #region === Mouse Events ===
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseItemSelected(ObjectType Object, string Name)
        {
            var onMouseItemArgs = new OnItemMouseEventArgs
            {
                ObjectType = Object,
                Name = Name
            };
            // Selection is published through the chartState-held ItemSelected delegate.
            chartState.ItemSelected?.Invoke(this, onMouseItemArgs);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void RaiseItemHovered(ObjectType Object, string Name)
        {
            var onMouseItemArgs = new OnItemMouseEventArgs
            {
                ObjectType = Object,
                Name = Name
            };
            // Hover uses the control's own itemMouseHandler, not chartState.ItemSelected.
            // Selection and hover subscribers are therefore separate lists, even though both
            // receive the same OnItemMouseEventArgs shape.
            itemMouseHandler?.Invoke(this, onMouseItemArgs);
        }
        #endregion === Mouse Events ===
    }
}
