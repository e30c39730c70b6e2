// Stand-in for the event classes and delegates that aximp makes for the StockChartX control's
// events (AxSTOCKCHARTXLib._DStockChartXEvents_*Event): each holds the event's arguments.
using STOCKCHARTXLib;

namespace AxSTOCKCHARTXLib
{
    public delegate void _DStockChartXEvents_DeleteSeriesEventHandler(object sender, _DStockChartXEvents_DeleteSeriesEvent e);
    public class _DStockChartXEvents_DeleteSeriesEvent { public string name; public _DStockChartXEvents_DeleteSeriesEvent(string name) { this.name = name; } }

    public delegate void _DStockChartXEvents_ItemRightClickEventHandler(object sender, _DStockChartXEvents_ItemRightClickEvent e);
    public class _DStockChartXEvents_ItemRightClickEvent
    {
        public ObjectType objectType; public string name; public int x, y;
        public _DStockChartXEvents_ItemRightClickEvent(ObjectType objectType, string name, int x, int y) { this.objectType = objectType; this.name = name; this.x = x; this.y = y; }
    }

    public delegate void _DStockChartXEvents_MouseMoveEventHandler(object sender, _DStockChartXEvents_MouseMoveEvent e);
    public class _DStockChartXEvents_MouseMoveEvent { public int x, y, record; public _DStockChartXEvents_MouseMoveEvent(int x, int y, int record) { this.x = x; this.y = y; this.record = record; } }

    public delegate void _DStockChartXEvents_OnEndPanelResizeEventHandler(object sender, _DStockChartXEvents_OnEndPanelResizeEvent e);
    public class _DStockChartXEvents_OnEndPanelResizeEvent
    {
        public int panelIndex; public double panelY1, panelY2;
        public _DStockChartXEvents_OnEndPanelResizeEvent(int panelIndex, double panelY1, double panelY2) { this.panelIndex = panelIndex; this.panelY1 = panelY1; this.panelY2 = panelY2; }
    }

    public delegate void _DStockChartXEvents_OnHLineDeletedEventHandler(object sender, _DStockChartXEvents_OnHLineDeletedEvent e);
    public class _DStockChartXEvents_OnHLineDeletedEvent { public string hLineName; public _DStockChartXEvents_OnHLineDeletedEvent(string hLineName) { this.hLineName = hLineName; } }

    public delegate void _DStockChartXEvents_OnHLineMovedEventHandler(object sender, _DStockChartXEvents_OnHLineMovedEvent e);
    public class _DStockChartXEvents_OnHLineMovedEvent { public string hLineName; public double value; public _DStockChartXEvents_OnHLineMovedEvent(string hLineName, double value) { this.hLineName = hLineName; this.value = value; } }

    public delegate void _DStockChartXEvents_OnIndicatorPropertiesClickedEventHandler(object sender, _DStockChartXEvents_OnIndicatorPropertiesClickedEvent e);
    public class _DStockChartXEvents_OnIndicatorPropertiesClickedEvent { public string key; public _DStockChartXEvents_OnIndicatorPropertiesClickedEvent(string key) { this.key = key; } }

    public delegate void _DStockChartXEvents_OnStrategyItemSelectedEventHandler(object sender, _DStockChartXEvents_OnStrategyItemSelectedEvent e);
    public class _DStockChartXEvents_OnStrategyItemSelectedEvent { public string item; public _DStockChartXEvents_OnStrategyItemSelectedEvent(string item) { this.item = item; } }

    public delegate void _DStockChartXEvents_OnTextMessageEventHandler(object sender, _DStockChartXEvents_OnTextMessageEvent e);
    public class _DStockChartXEvents_OnTextMessageEvent { public string textMessage; public _DStockChartXEvents_OnTextMessageEvent(string textMessage) { this.textMessage = textMessage; } }

    public delegate void _DStockChartXEvents_OrderCancelledEventHandler(object sender, _DStockChartXEvents_OrderCancelledEvent e);
    public class _DStockChartXEvents_OrderCancelledEvent { public string key; public _DStockChartXEvents_OrderCancelledEvent(string key) { this.key = key; } }

    public delegate void _DStockChartXEvents_OrderPriceChangedEventHandler(object sender, _DStockChartXEvents_OrderPriceChangedEvent e);
    public class _DStockChartXEvents_OrderPriceChangedEvent { public string key; public double price; public _DStockChartXEvents_OrderPriceChangedEvent(string key, double price) { this.key = key; this.price = price; } }

    public delegate void _DStockChartXEvents_OrderQuntityChangeRequestedEventHandler(object sender, _DStockChartXEvents_OrderQuntityChangeRequestedEvent e);
    public class _DStockChartXEvents_OrderQuntityChangeRequestedEvent { public string key; public int x, y; public _DStockChartXEvents_OrderQuntityChangeRequestedEvent(string key, int x, int y) { this.key = key; this.x = x; this.y = y; } }

    public delegate void _DStockChartXEvents_PaintEventHandler(object sender, _DStockChartXEvents_PaintEvent e);
    public class _DStockChartXEvents_PaintEvent { public int panel; public _DStockChartXEvents_PaintEvent(int panel) { this.panel = panel; } }

    public delegate void _DStockChartXEvents_SeriesMovedEventHandler(object sender, _DStockChartXEvents_SeriesMovedEvent e);
    public class _DStockChartXEvents_SeriesMovedEvent { public string name; public int fromPanel, toPanel; public _DStockChartXEvents_SeriesMovedEvent(string name, int fromPanel, int toPanel) { this.name = name; this.fromPanel = fromPanel; this.toPanel = toPanel; } }

    public delegate void _DStockChartXEvents_UserDrawingCompleteEventHandler(object sender, _DStockChartXEvents_UserDrawingCompleteEvent e);
    public class _DStockChartXEvents_UserDrawingCompleteEvent { public StudyType studyType; public string name; public _DStockChartXEvents_UserDrawingCompleteEvent(StudyType studyType, string name) { this.studyType = studyType; this.name = name; } }
}
