/*
 * Cursor shapes the chart can show for its tools and modes; MOUSE_DEFAULT is zero.
 */
namespace StockChartDX
{
    public enum MouseCursorEnum
    {
        MOUSE_DEFAULT,
        MOUSE_CLOSED_HAND,
        MOUSE_CLOSED_HAND_ADD,
        MOUSE_CLOSED_HAND_NEW,
        MOUSE_OPEN_HAND,
        MOUSE_OPEN_HAND_MOVE,
        MOUSE_PENCIL,
        MOUSE_SPLIT,
        MOUSE_HORIZONTAL_SPLIT,
        MOUSE_SYMBOL,
        MOUSE_SYMBOL_BUY,
        MOUSE_SYMBOL_EXIT,
        MOUSE_SYMBOL_SELL,
        MOUSE_TEXT,
        MOUSE_ZOOMIN,
        MOUSE_CONTEXTMENU,
        MOUSE_CROSSHAIR,
        /// <summary>
        /// MOUSE_HAND shares MOUSE_OPEN_HAND's value, so turning that value back into a name may
        /// give either one.
        /// </summary>
        MOUSE_HAND = MOUSE_OPEN_HAND
    }
}
