/*
 * Declares the dispatch-only event interface that a COM chart component raises, plus one .NET
 * delegate type for each of its events, with matching parameters. Each interface method is an
 * event reached by DispId through IDispatch::Invoke, so the numbers, not the method names or their
 * order, decide which method receives a call. Arguments arrive as BSTR strings, 32-bit ints,
 * 16-bit shorts, doubles and the ObjectType, SeriesType and StudyType types. The delegates repeat
 * the same marshaling attributes, so a handler sees values exactly as the sink method does, and
 * they are hidden from COM and used only on the managed side.
 */
namespace STOCKCHARTXLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid binds the interface to an existing COM type. InterfaceIsIDispatch
    /// means there is no vtable layout to match, only late-bound Invoke calls, so changing the Guid
    /// breaks the link to the COM type while reordering members leaves dispatch unchanged.
    /// </summary>
    [ComImport, Guid("6005828E-C667-45E2-B533-71090FEA9B7A"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DStockChartXEvents
    {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime gives every member no managed body; an
        /// implementing sink class supplies the code that runs when the event fires. DispIds 1 to
        /// 20 are written in decimal and later ones in hex, but together they form one unbroken run
        /// from 1 to 48, plus Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void SelectSeries([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void DeleteSeries([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void MouseMove([In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y, [In] int Record);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void Paint([In] int Panel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void Scroll();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void ItemRightClick([In] ObjectType ObjectType, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void ItemLeftClick([In] ObjectType ObjectType, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        void ItemDoubleClick([In] ObjectType ObjectType, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        void ItemMouseMove([In] ObjectType ObjectType, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        void OnError([In, MarshalAs(UnmanagedType.BStr)] string Description);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        void MouseEnter();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        void MouseExit();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        void ShowInfoPanel();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        void Zoom();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        void OnLButtonDown();
        /// <summary>
        /// 0x10 is 16, which continues directly after DispId 15; decimal and hex literals mix in
        /// this list but name one sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        void OnLButtonUp();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)]
        void ShowDialog();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        void HideDialog();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        void EnumIndicator([In, MarshalAs(UnmanagedType.BStr)] string IndicatorName, [In] int IndicatorID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        void EnumPriceStyle([In, MarshalAs(UnmanagedType.BStr)] string PriceStyleName, [In] int PriceStyleID);
        /// <summary>
        /// DispId -600 is the standard stock Click id, so this event sits outside the 1-to-48 run;
        /// the next member, 0x15 (21), resumes right after EnumPriceStyle's 20.
        /// </summary>
        [DispId(-600), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Click();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        void OnRButtonDown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        void OnRButtonUp();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        void OnChar([In] short nChar, [In] short nRepCnt, [In] short nFlags);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        void OnKeyUp([In] short nChar, [In] short nRepCnt, [In] short nFlags);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        void EnumSeries([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] int Panel, [In] SeriesType TypeOfSeries);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
        void DialogCancel();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        void SeriesMoved([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] int FromPanel, [In] int ToPanel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
        void DoubleClick();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)]
        void UserDrawingComplete([In] StudyType StudyType, [In, MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        void CustomIndicatorNeedData([In, MarshalAs(UnmanagedType.BStr)] string IndicatorName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f)]
        void TrendLinePenetration([In, MarshalAs(UnmanagedType.BStr)] string TrendLineName, [In, MarshalAs(UnmanagedType.BStr)] string SeriesName, [In] short Direction);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x20)]
        void OrderCancelled([In, MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)]
        void OrderPriceChanged([In, MarshalAs(UnmanagedType.BStr)] string Key, [In] double Price);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        void OrderQuntityChangeRequested([In, MarshalAs(UnmanagedType.BStr)] string Key, [In] int X, [In] int Y);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)]
        void OnStrategyItemSelected([In, MarshalAs(UnmanagedType.BStr)] string Item);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x24)]
        void OnTradingButtonClicked();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x25)]
        void OnIndicatorPropertiesClicked([In, MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x26)]
        void OnHideInfoPanel();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x27)]
        void OnHLineMoved([In, MarshalAs(UnmanagedType.BStr)] string HLineName, [In] double Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
        void OnHLineDeleted([In, MarshalAs(UnmanagedType.BStr)] string HLineName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x29)]
        void OnTextMessage([In, MarshalAs(UnmanagedType.BStr)] string textMessage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2a)]
        void OnBeginPanelResize();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2b)]
        void OnEndPanelResize([In] int PanelIndex, [In] double PanelY1, [In] double PanelY2);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2c)]
        void OnException([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] int lineNumber, [In, MarshalAs(UnmanagedType.BStr)] string exceptionMessage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2d)]
        void OnStatusChanged();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2e)]
        void OnPanelAdded([In] int PanelIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2f)]
        void OnPanelRemoved([In] int PanelIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x30)]
        void OnDrawingDeleting([In, MarshalAs(UnmanagedType.BStr)] string Key);
    }

    /// <summary>
    /// ComVisible(false) keeps each delegate out of COM's view. The delegates follow alphabetical
    /// order, not DispId order, and each one copies its interface method's parameters and
    /// marshaling attributes, so a handler matches the sink signature exactly.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DStockChartXEvents_ClickEventHandler();

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_CustomIndicatorNeedDataEventHandler([In, MarshalAs(UnmanagedType.BStr)] string IndicatorName);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_DeleteSeriesEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Name);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_DialogCancelEventHandler();

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_DoubleClickEventHandler();

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_EnumIndicatorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string IndicatorName, [In] int IndicatorID);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_EnumPriceStyleEventHandler([In, MarshalAs(UnmanagedType.BStr)] string PriceStyleName, [In] int PriceStyleID);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_EnumSeriesEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] int Panel, [In] SeriesType TypeOfSeries);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_HideDialogEventHandler();

    /// <summary>
    /// Same four parameters as the ItemDoubleClick interface method; the three Item delegates that
    /// follow repeat this shape.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DStockChartXEvents_ItemDoubleClickEventHandler([In] ObjectType ObjectType, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_ItemLeftClickEventHandler([In] ObjectType ObjectType, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_ItemMouseMoveEventHandler([In] ObjectType ObjectType, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_ItemRightClickEventHandler([In] ObjectType ObjectType, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_MouseEnterEventHandler();

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_MouseExitEventHandler();

    /// <summary>
    /// Keeps the pixel aliases on X and Y so that the delegate matches MouseMove; Record remains a
    /// plain int.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DStockChartXEvents_MouseMoveEventHandler([In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y, [In] int Record);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnBeginPanelResizeEventHandler();

    /// <summary>
    /// The OnChar and OnKeyUp delegates have the same shape, three shorts, matching their interface
    /// methods.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnCharEventHandler([In] short nChar, [In] short nRepCnt, [In] short nFlags);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnDrawingDeletingEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Key);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnEndPanelResizeEventHandler([In] int PanelIndex, [In] double PanelY1, [In] double PanelY2);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Description);

    /// <summary>
    /// Three arguments in interface order: a BSTR file name, an int line number and a BSTR message.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnExceptionEventHandler([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] int lineNumber, [In, MarshalAs(UnmanagedType.BStr)] string exceptionMessage);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnHLineDeletedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string HLineName);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnHLineMovedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string HLineName, [In] double Value);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnHideInfoPanelEventHandler();

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnIndicatorPropertiesClickedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Key);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnKeyUpEventHandler([In] short nChar, [In] short nRepCnt, [In] short nFlags);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnLButtonDownEventHandler();

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnLButtonUpEventHandler();

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnPanelAddedEventHandler([In] int PanelIndex);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnPanelRemovedEventHandler([In] int PanelIndex);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnRButtonDownEventHandler();

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnRButtonUpEventHandler();

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnStatusChangedEventHandler();

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnStrategyItemSelectedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Item);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnTextMessageEventHandler([In, MarshalAs(UnmanagedType.BStr)] string textMessage);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OnTradingButtonClickedEventHandler();

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OrderCancelledEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Key);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OrderPriceChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Key, [In] double Price);

    /// <summary>
    /// Key as a BSTR plus X and Y as plain ints without pixel aliases, copying
    /// OrderQuntityChangeRequested.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DStockChartXEvents_OrderQuntityChangeRequestedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Key, [In] int X, [In] int Y);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_PaintEventHandler([In] int Panel);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_ScrollEventHandler();

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_SelectSeriesEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Name);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_SeriesMovedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] int FromPanel, [In] int ToPanel);

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_ShowDialogEventHandler();

    [ComVisible(false)]
    public delegate void _DStockChartXEvents_ShowInfoPanelEventHandler();

    /// <summary>
    /// Direction stays a 16-bit short, as in the interface, so a handler method must take short,
    /// not int.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DStockChartXEvents_TrendLinePenetrationEventHandler([In, MarshalAs(UnmanagedType.BStr)] string TrendLineName, [In, MarshalAs(UnmanagedType.BStr)] string SeriesName, [In] short Direction);

    /// <summary>
    /// StudyType comes before Name, the same order as UserDrawingComplete in the interface.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DStockChartXEvents_UserDrawingCompleteEventHandler([In] StudyType StudyType, [In, MarshalAs(UnmanagedType.BStr)] string Name);

    /// <summary>
    /// Zoom is last alphabetically and, like its interface method, takes no arguments.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DStockChartXEvents_ZoomEventHandler();
}
