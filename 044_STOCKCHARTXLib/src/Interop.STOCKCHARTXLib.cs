/*
 * Receives callbacks through the _DStockChartXEvents methods and hands each one to a matching
 * delegate held in a public field. Every callback method follows one path: it reads its own
 * delegate field, and if a delegate is there it calls it with the arguments exactly as received;
 * otherwise the call ends with no effect. The delegate fields are the only state the callbacks
 * use, and each method touches only its own field, so handlers for different callbacks do not
 * affect one another. The internal constructor starts every field empty and the integer cookie at
 * zero. A helper built this way forwards nothing until other code assigns delegates to its fields.
 */
namespace STOCKCHARTXLib {
    
    
    /// <summary>
    /// FHidden marks the type as hidden in the type library. ClassInterfaceType.None stops the
    /// runtime from generating a class interface, so COM clients reach this object only through the
    /// interfaces it implements, not through its public fields.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DStockChartXEvents_SinkHelper : _DStockChartXEvents {
        
        /// <summary>
        /// Each m_...Delegate field pairs with the callback method of the same stem. The field is
        /// public and starts null, so whether that callback does anything depends on what other
        /// code assigns here. Assigning with = replaces any handler already stored. Combining with
        /// += or Delegate.Combine builds a multicast delegate, so one callback reaches every
        /// handler in the list, in the order they were added.
        /// </summary>
        public _DStockChartXEvents_SelectSeriesEventHandler m_SelectSeriesDelegate;
        
        public _DStockChartXEvents_DeleteSeriesEventHandler m_DeleteSeriesDelegate;
        
        public _DStockChartXEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        
        public _DStockChartXEvents_PaintEventHandler m_PaintDelegate;
        
        public _DStockChartXEvents_ScrollEventHandler m_ScrollDelegate;
        
        public _DStockChartXEvents_ItemRightClickEventHandler m_ItemRightClickDelegate;
        
        public _DStockChartXEvents_ItemLeftClickEventHandler m_ItemLeftClickDelegate;
        
        public _DStockChartXEvents_ItemDoubleClickEventHandler m_ItemDoubleClickDelegate;
        
        public _DStockChartXEvents_ItemMouseMoveEventHandler m_ItemMouseMoveDelegate;
        
        /// <summary>
        /// Holds the handler for OnError. The string argument reaches it unchanged, null included,
        /// so any check for empty or missing text belongs in the handler.
        /// </summary>
        public _DStockChartXEvents_OnErrorEventHandler m_OnErrorDelegate;
        
        public _DStockChartXEvents_MouseEnterEventHandler m_MouseEnterDelegate;
        
        public _DStockChartXEvents_MouseExitEventHandler m_MouseExitDelegate;
        
        public _DStockChartXEvents_ShowInfoPanelEventHandler m_ShowInfoPanelDelegate;
        
        public _DStockChartXEvents_ZoomEventHandler m_ZoomDelegate;
        
        public _DStockChartXEvents_OnLButtonDownEventHandler m_OnLButtonDownDelegate;
        
        public _DStockChartXEvents_OnLButtonUpEventHandler m_OnLButtonUpDelegate;
        
        public _DStockChartXEvents_ShowDialogEventHandler m_ShowDialogDelegate;
        
        public _DStockChartXEvents_HideDialogEventHandler m_HideDialogDelegate;
        
        public _DStockChartXEvents_EnumIndicatorEventHandler m_EnumIndicatorDelegate;
        
        public _DStockChartXEvents_EnumPriceStyleEventHandler m_EnumPriceStyleDelegate;
        
        public _DStockChartXEvents_ClickEventHandler m_ClickDelegate;
        
        public _DStockChartXEvents_OnRButtonDownEventHandler m_OnRButtonDownDelegate;
        
        public _DStockChartXEvents_OnRButtonUpEventHandler m_OnRButtonUpDelegate;
        
        public _DStockChartXEvents_OnCharEventHandler m_OnCharDelegate;
        
        public _DStockChartXEvents_OnKeyUpEventHandler m_OnKeyUpDelegate;
        
        public _DStockChartXEvents_EnumSeriesEventHandler m_EnumSeriesDelegate;
        
        public _DStockChartXEvents_DialogCancelEventHandler m_DialogCancelDelegate;
        
        public _DStockChartXEvents_SeriesMovedEventHandler m_SeriesMovedDelegate;
        
        public _DStockChartXEvents_DoubleClickEventHandler m_DoubleClickDelegate;
        
        public _DStockChartXEvents_UserDrawingCompleteEventHandler m_UserDrawingCompleteDelegate;
        
        public _DStockChartXEvents_CustomIndicatorNeedDataEventHandler m_CustomIndicatorNeedDataDelegate;
        
        public _DStockChartXEvents_TrendLinePenetrationEventHandler m_TrendLinePenetrationDelegate;
        
        public _DStockChartXEvents_OrderCancelledEventHandler m_OrderCancelledDelegate;
        
        public _DStockChartXEvents_OrderPriceChangedEventHandler m_OrderPriceChangedDelegate;
        
        public _DStockChartXEvents_OrderQuntityChangeRequestedEventHandler m_OrderQuntityChangeRequestedDelegate;
        
        public _DStockChartXEvents_OnStrategyItemSelectedEventHandler m_OnStrategyItemSelectedDelegate;
        
        public _DStockChartXEvents_OnTradingButtonClickedEventHandler m_OnTradingButtonClickedDelegate;
        
        public _DStockChartXEvents_OnIndicatorPropertiesClickedEventHandler m_OnIndicatorPropertiesClickedDelegate;
        
        public _DStockChartXEvents_OnHideInfoPanelEventHandler m_OnHideInfoPanelDelegate;
        
        public _DStockChartXEvents_OnHLineMovedEventHandler m_OnHLineMovedDelegate;
        
        public _DStockChartXEvents_OnHLineDeletedEventHandler m_OnHLineDeletedDelegate;
        
        public _DStockChartXEvents_OnTextMessageEventHandler m_OnTextMessageDelegate;
        
        public _DStockChartXEvents_OnBeginPanelResizeEventHandler m_OnBeginPanelResizeDelegate;
        
        public _DStockChartXEvents_OnEndPanelResizeEventHandler m_OnEndPanelResizeDelegate;
        
        /// <summary>
        /// Holds the handler for OnException, which receives two strings and an int without any
        /// filtering or logging here.
        /// </summary>
        public _DStockChartXEvents_OnExceptionEventHandler m_OnExceptionDelegate;
        
        public _DStockChartXEvents_OnStatusChangedEventHandler m_OnStatusChangedDelegate;
        
        public _DStockChartXEvents_OnPanelAddedEventHandler m_OnPanelAddedDelegate;
        
        public _DStockChartXEvents_OnPanelRemovedEventHandler m_OnPanelRemovedDelegate;
        
        public _DStockChartXEvents_OnDrawingDeletingEventHandler m_OnDrawingDeletingDelegate;
        
        /// <summary>
        /// Set to zero by the constructor and neither read nor changed by any other member of this
        /// class. Because it is public, other code can store a value here, and this class gives
        /// that value no meaning of its own.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Every callback below repeats this pattern. Read the field, invoke it if it is non-null,
        /// then return. When the field is null the method returns silently and does not report that
        /// no handler ran. An exception thrown by a handler is not caught here, so it leaves this
        /// method and goes to whoever made the callback.
        /// </summary>
        public void SelectSeries(string a) {
            // Example: if m_SelectSeriesDelegate holds two combined handlers, SelectSeries("x")
            // calls the first with "x", then the second with "x". If the field is null, the same
            // call does nothing.
            if ((this.m_SelectSeriesDelegate != null)) {
                this.m_SelectSeriesDelegate(a);
                return;
            }
        }
        
        public void DeleteSeries(string a) {
            if ((this.m_DeleteSeriesDelegate != null)) {
                this.m_DeleteSeriesDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// The three ints reach the handler in the same order, with no range check or clamping. A
        /// handler that expects particular bounds has to enforce them itself.
        /// </summary>
        public void MouseMove(int a, int b, int c) {
            if ((this.m_MouseMoveDelegate != null)) {
                this.m_MouseMoveDelegate(a, b, c);
                return;
            }
        }
        
        public void Paint(int a) {
            if ((this.m_PaintDelegate != null)) {
                this.m_PaintDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// Parameterless callbacks such as this one carry no data, so the handler learns only that
        /// the callback happened.
        /// </summary>
        public void Scroll() {
            if ((this.m_ScrollDelegate != null)) {
                this.m_ScrollDelegate();
                return;
            }
        }
        
        /// <summary>
        /// The ObjectType value is passed on without checking that it is a defined member of the
        /// enum. The four item callbacks share this signature but each uses its own delegate field,
        /// so a handler on one of them never sees the others.
        /// </summary>
        public void ItemRightClick(ObjectType a, string b, int c, int d) {
            if ((this.m_ItemRightClickDelegate != null)) {
                this.m_ItemRightClickDelegate(a, b, c, d);
                return;
            }
        }
        
        public void ItemLeftClick(ObjectType a, string b, int c, int d) {
            if ((this.m_ItemLeftClickDelegate != null)) {
                this.m_ItemLeftClickDelegate(a, b, c, d);
                return;
            }
        }
        
        public void ItemDoubleClick(ObjectType a, string b, int c, int d) {
            if ((this.m_ItemDoubleClickDelegate != null)) {
                this.m_ItemDoubleClickDelegate(a, b, c, d);
                return;
            }
        }
        
        public void ItemMouseMove(ObjectType a, string b, int c, int d) {
            if ((this.m_ItemMouseMoveDelegate != null)) {
                this.m_ItemMouseMoveDelegate(a, b, c, d);
                return;
            }
        }
        
        /// <summary>
        /// A null or empty string still reaches the handler when one is assigned. With no handler,
        /// the error text is dropped without a trace.
        /// </summary>
        public void OnError(string a) {
            if ((this.m_OnErrorDelegate != null)) {
                this.m_OnErrorDelegate(a);
                return;
            }
        }
        
        public void MouseEnter() {
            if ((this.m_MouseEnterDelegate != null)) {
                this.m_MouseEnterDelegate();
                return;
            }
        }
        
        public void MouseExit() {
            if ((this.m_MouseExitDelegate != null)) {
                this.m_MouseExitDelegate();
                return;
            }
        }
        
        public void ShowInfoPanel() {
            if ((this.m_ShowInfoPanelDelegate != null)) {
                this.m_ShowInfoPanelDelegate();
                return;
            }
        }
        
        public void Zoom() {
            if ((this.m_ZoomDelegate != null)) {
                this.m_ZoomDelegate();
                return;
            }
        }
        
        public void OnLButtonDown() {
            if ((this.m_OnLButtonDownDelegate != null)) {
                this.m_OnLButtonDownDelegate();
                return;
            }
        }
        
        public void OnLButtonUp() {
            if ((this.m_OnLButtonUpDelegate != null)) {
                this.m_OnLButtonUpDelegate();
                return;
            }
        }
        
        public void ShowDialog() {
            if ((this.m_ShowDialogDelegate != null)) {
                this.m_ShowDialogDelegate();
                return;
            }
        }
        
        public void HideDialog() {
            if ((this.m_HideDialogDelegate != null)) {
                this.m_HideDialogDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Each call is forwarded separately and the helper keeps nothing between calls. Gathering
        /// values across repeated calls is therefore up to the handler.
        /// </summary>
        public void EnumIndicator(string a, int b) {
            if ((this.m_EnumIndicatorDelegate != null)) {
                this.m_EnumIndicatorDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        /// Same forwarding as EnumIndicator, but through its own field, so one handler does not
        /// receive the other's calls.
        /// </summary>
        public void EnumPriceStyle(string a, int b) {
            if ((this.m_EnumPriceStyleDelegate != null)) {
                this.m_EnumPriceStyleDelegate(a, b);
                return;
            }
        }
        
        public void Click() {
            if ((this.m_ClickDelegate != null)) {
                this.m_ClickDelegate();
                return;
            }
        }
        
        public void OnRButtonDown() {
            if ((this.m_OnRButtonDownDelegate != null)) {
                this.m_OnRButtonDownDelegate();
                return;
            }
        }
        
        public void OnRButtonUp() {
            if ((this.m_OnRButtonUpDelegate != null)) {
                this.m_OnRButtonUpDelegate();
                return;
            }
        }
        
        /// <summary>
        /// The three short values go to the handler as shorts, with no widening or conversion in
        /// between.
        /// </summary>
        public void OnChar(short a, short b, short c) {
            if ((this.m_OnCharDelegate != null)) {
                this.m_OnCharDelegate(a, b, c);
                return;
            }
        }
        
        /// <summary>
        /// Same signature as OnChar but stored in a separate field, so a handler for one does not
        /// run for the other.
        /// </summary>
        public void OnKeyUp(short a, short b, short c) {
            if ((this.m_OnKeyUpDelegate != null)) {
                this.m_OnKeyUpDelegate(a, b, c);
                return;
            }
        }
        
        /// <summary>
        /// The SeriesType value is passed as received, whether or not it is a defined member of the
        /// enum.
        /// </summary>
        public void EnumSeries(string a, int b, SeriesType c) {
            if ((this.m_EnumSeriesDelegate != null)) {
                this.m_EnumSeriesDelegate(a, b, c);
                return;
            }
        }
        
        public void DialogCancel() {
            if ((this.m_DialogCancelDelegate != null)) {
                this.m_DialogCancelDelegate();
                return;
            }
        }
        
        /// <summary>
        /// The string and both ints are forwarded unchanged; the helper keeps no record of earlier
        /// positions to compare them with.
        /// </summary>
        public void SeriesMoved(string a, int b, int c) {
            if ((this.m_SeriesMovedDelegate != null)) {
                this.m_SeriesMovedDelegate(a, b, c);
                return;
            }
        }
        
        public void DoubleClick() {
            if ((this.m_DoubleClickDelegate != null)) {
                this.m_DoubleClickDelegate();
                return;
            }
        }
        
        /// <summary>
        /// The StudyType value comes first and the string second, matching the delegate's parameter
        /// order.
        /// </summary>
        public void UserDrawingComplete(StudyType a, string b) {
            if ((this.m_UserDrawingCompleteDelegate != null)) {
                this.m_UserDrawingCompleteDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        /// The helper returns nothing to its caller. Any data a handler produces in response must
        /// be delivered by the handler through other means.
        /// </summary>
        public void CustomIndicatorNeedData(string a) {
            if ((this.m_CustomIndicatorNeedDataDelegate != null)) {
                this.m_CustomIndicatorNeedDataDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// The short third argument is forwarded as a short. The two strings arrive in the order
        /// the caller supplied them.
        /// </summary>
        public void TrendLinePenetration(string a, string b, short c) {
            if ((this.m_TrendLinePenetrationDelegate != null)) {
                this.m_TrendLinePenetrationDelegate(a, b, c);
                return;
            }
        }
        
        public void OrderCancelled(string a) {
            if ((this.m_OrderCancelledDelegate != null)) {
                this.m_OrderCancelledDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// The double passes through exactly as received, including NaN or infinity, with no
        /// rounding or validation.
        /// </summary>
        public void OrderPriceChanged(string a, double b) {
            if ((this.m_OrderPriceChangedDelegate != null)) {
                this.m_OrderPriceChangedDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        /// The method name must stay exactly as spelled because it is the _DStockChartXEvents
        /// member this class implements. The matching delegate type and field share that spelling.
        /// </summary>
        public void OrderQuntityChangeRequested(string a, int b, int c) {
            if ((this.m_OrderQuntityChangeRequestedDelegate != null)) {
                this.m_OrderQuntityChangeRequestedDelegate(a, b, c);
                return;
            }
        }
        
        public void OnStrategyItemSelected(string a) {
            if ((this.m_OnStrategyItemSelectedDelegate != null)) {
                this.m_OnStrategyItemSelectedDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// Parameterless like Scroll; the handler gets no detail about which button was involved.
        /// </summary>
        public void OnTradingButtonClicked() {
            if ((this.m_OnTradingButtonClickedDelegate != null)) {
                this.m_OnTradingButtonClickedDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Forwards a single string; a null string is passed on rather than replaced.
        /// </summary>
        public void OnIndicatorPropertiesClicked(string a) {
            if ((this.m_OnIndicatorPropertiesClickedDelegate != null)) {
                this.m_OnIndicatorPropertiesClickedDelegate(a);
                return;
            }
        }
        
        public void OnHideInfoPanel() {
            if ((this.m_OnHideInfoPanelDelegate != null)) {
                this.m_OnHideInfoPanelDelegate();
                return;
            }
        }
        
        /// <summary>
        /// The double is forwarded unchanged, alongside the string, in the delegate's parameter
        /// order.
        /// </summary>
        public void OnHLineMoved(string a, double b) {
            if ((this.m_OnHLineMovedDelegate != null)) {
                this.m_OnHLineMovedDelegate(a, b);
                return;
            }
        }
        
        /// <summary>
        /// Shares its signature with OnHLineMoved's string part but has its own field, so the two
        /// callbacks can be handled separately.
        /// </summary>
        public void OnHLineDeleted(string a) {
            if ((this.m_OnHLineDeletedDelegate != null)) {
                this.m_OnHLineDeletedDelegate(a);
                return;
            }
        }
        
        public void OnTextMessage(string a) {
            if ((this.m_OnTextMessageDelegate != null)) {
                this.m_OnTextMessageDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// Carries no arguments; only OnEndPanelResize below delivers values for a resize.
        /// </summary>
        public void OnBeginPanelResize() {
            if ((this.m_OnBeginPanelResizeDelegate != null)) {
                this.m_OnBeginPanelResizeDelegate();
                return;
            }
        }
        
        /// <summary>
        /// The int and the two doubles reach the handler unchanged. Nothing here ties this call to
        /// an earlier OnBeginPanelResize, so any pairing of the two is up to the handlers.
        /// </summary>
        public void OnEndPanelResize(int a, double b, double c) {
            if ((this.m_OnEndPanelResizeDelegate != null)) {
                this.m_OnEndPanelResizeDelegate(a, b, c);
                return;
            }
        }
        
        /// <summary>
        /// Both strings and the int are forwarded as received. This method neither logs nor
        /// rethrows on its own.
        /// </summary>
        public void OnException(string a, int b, string c) {
            if ((this.m_OnExceptionDelegate != null)) {
                this.m_OnExceptionDelegate(a, b, c);
                return;
            }
        }
        
        public void OnStatusChanged() {
            if ((this.m_OnStatusChangedDelegate != null)) {
                this.m_OnStatusChangedDelegate();
                return;
            }
        }
        
        /// <summary>
        /// The int is forwarded unchanged; OnPanelRemoved below follows the same pattern through
        /// its own field.
        /// </summary>
        public void OnPanelAdded(int a) {
            if ((this.m_OnPanelAddedDelegate != null)) {
                this.m_OnPanelAddedDelegate(a);
                return;
            }
        }
        
        public void OnPanelRemoved(int a) {
            if ((this.m_OnPanelRemovedDelegate != null)) {
                this.m_OnPanelRemovedDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// Like every callback here it returns void, so a handler cannot pass a result back to the
        /// caller through this method.
        /// </summary>
        public void OnDrawingDeleting(string a) {
            if ((this.m_OnDrawingDeletingDelegate != null)) {
                this.m_OnDrawingDeletingDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// Internal, so only code in the same assembly can create a helper. The explicit
        /// assignments equal the values the fields would hold by default. A new instance therefore
        /// forwards nothing until delegates are stored in its fields.
        /// </summary>
        internal _DStockChartXEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_SelectSeriesDelegate = null;
            this.m_DeleteSeriesDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_PaintDelegate = null;
            this.m_ScrollDelegate = null;
            this.m_ItemRightClickDelegate = null;
            this.m_ItemLeftClickDelegate = null;
            this.m_ItemDoubleClickDelegate = null;
            this.m_ItemMouseMoveDelegate = null;
            this.m_OnErrorDelegate = null;
            this.m_MouseEnterDelegate = null;
            this.m_MouseExitDelegate = null;
            this.m_ShowInfoPanelDelegate = null;
            this.m_ZoomDelegate = null;
            this.m_OnLButtonDownDelegate = null;
            this.m_OnLButtonUpDelegate = null;
            this.m_ShowDialogDelegate = null;
            this.m_HideDialogDelegate = null;
            this.m_EnumIndicatorDelegate = null;
            this.m_EnumPriceStyleDelegate = null;
            this.m_ClickDelegate = null;
            this.m_OnRButtonDownDelegate = null;
            this.m_OnRButtonUpDelegate = null;
            this.m_OnCharDelegate = null;
            this.m_OnKeyUpDelegate = null;
            this.m_EnumSeriesDelegate = null;
            this.m_DialogCancelDelegate = null;
            this.m_SeriesMovedDelegate = null;
            this.m_DoubleClickDelegate = null;
            this.m_UserDrawingCompleteDelegate = null;
            this.m_CustomIndicatorNeedDataDelegate = null;
            this.m_TrendLinePenetrationDelegate = null;
            this.m_OrderCancelledDelegate = null;
            this.m_OrderPriceChangedDelegate = null;
            this.m_OrderQuntityChangeRequestedDelegate = null;
            this.m_OnStrategyItemSelectedDelegate = null;
            this.m_OnTradingButtonClickedDelegate = null;
            this.m_OnIndicatorPropertiesClickedDelegate = null;
            this.m_OnHideInfoPanelDelegate = null;
            this.m_OnHLineMovedDelegate = null;
            this.m_OnHLineDeletedDelegate = null;
            this.m_OnTextMessageDelegate = null;
            this.m_OnBeginPanelResizeDelegate = null;
            this.m_OnEndPanelResizeDelegate = null;
            this.m_OnExceptionDelegate = null;
            this.m_OnStatusChangedDelegate = null;
            this.m_OnPanelAddedDelegate = null;
            this.m_OnPanelRemovedDelegate = null;
            this.m_OnDrawingDeletingDelegate = null;
        }
    }
}
