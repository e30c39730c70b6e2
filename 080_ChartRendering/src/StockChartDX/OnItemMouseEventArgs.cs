using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using Charting;
using unvell.D2DLib;

namespace StockChartDX
{
    public class OnItemMouseEventArgs : System.EventArgs
    {
        public string Name;
        public ObjectType ObjectType;

        /// <summary>
        /// rect is passed by ref because D2DRect is a struct; without ref the new height would be
        /// lost.
        /// </summary>
        internal static void SetRectHeight(ref D2DRect rect, float height, char key1, char key2)
        {
            rect.Height = height;
        }

        /// <summary>
        /// Returns the new stream position. Streams that cannot seek throw NotSupportedException.
        /// </summary>
        internal static long SeekStream<T0>(T0 stream, long offset, SeekOrigin origin, char key1, short key2)
            where T0 : Stream
        {
            return stream.Seek(offset, origin);
        }

        /// <summary>
        /// The comparison is chosen by (key1 ^ key2) - 15. For example key1 = 0 and key2 = 15 give
        /// 0, so the result is first &lt; second. A result of 1, such as key1 = 0 and key2 = 16,
        /// gives first != second. Any other result always returns true, whatever the dates are.
        /// </summary>
        internal static bool CompareDates(DateTime first, DateTime second, int key1, char key2)
        {
            switch ((key1 ^ key2) - 15)
            {
                case 0:
                    return first < second;
                case 1:
                    return first != second;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Atomically stores value in location and returns the previous value, so threads that read
        /// location see either the old or the new value, never a torn one.
        /// </summary>
        internal static long ExchangeValue(ref long location, long value, int key1, short key2)
        {
            return Interlocked.Exchange(ref location, value);
        }

        /// <summary>
        /// Holds the context menus, event handlers and drawing settings for the chart. Fields that
        /// other threads touch use ThreadSafeObject, ThreadSafeBool or syncRoot.
        /// </summary>
        internal sealed class ChartMenuState
        {
            internal ChartObjectStore activeObject;
            internal ToolStripMenuItem menuItem1;
            internal ToolStripMenuItem menuItem2;
            internal ToolStripSeparator separator1;
            internal ToolStripSeparator separator2;
            internal ToolStripMenuItem menuItem3;
            internal ToolStripSeparator separator3;
            internal ToolStripSeparator separator4;
            internal ToolStripSeparator separator5;
            internal ToolStripMenuItem menuItem4;
            internal ToolStripMenuItem menuItem5;
            internal ToolStripMenuItem menuItem6;
            internal ToolStripMenuItem menuItem7;
            internal ToolStripMenuItem menuItem8;
            internal ToolStripMenuItem menuItem9;
            internal ToolStripMenuItem menuItem10;
            internal ToolStripMenuItem menuItem11;
            internal ContextMenuStrip chartContextMenu;
            internal ContextMenuStrip objectContextMenu;
            /// <summary>
            /// Wrapped in ThreadSafeObject because a pending drawing may be read and set from more
            /// than one thread.
            /// </summary>
            internal ThreadSafeObject<Tuple<int, int, EmbeddedAssemblyLoader, bool>> pendingDrawing;
            internal ThreadSafeObject<MouseEventArgs> lastMouseEventArgs;
            internal EventHandler<OnDeleteSeriesEventArgs> deleteSeriesHandler;
            internal EventHandler<OnMouseMoveEventArgs> mouseMoveHandler;
            internal EventHandler<OnItemMouseEventArgs> itemMouseHandler;
            internal EventHandler chartHandler;
            internal EventHandler<OnMouseButtonEventArgs> mouseButtonHandler1;
            internal EventHandler<OnMouseButtonEventArgs> mouseButtonHandler2;
            internal EventHandler<OnMouseButtonEventArgs> mouseButtonHandler3;
            internal EventHandler<OnMouseButtonEventArgs> mouseButtonHandler4;
            internal EventHandler<OnUserDrawingCompleteEventArgs> userDrawingCompleteHandler;
            internal EventHandler<OnOrderPriceChangedEventArgs> orderPriceChangedHandler;
            internal EventHandler<OnIndicatorPropertiesClickedEventArgs> indicatorPropertiesClickedHandler;
            internal EventHandler<OnHLineMovedEventArgs> hLineMovedHandler;
            internal EventHandler<OnTextMessageEventArgs> textMessageHandler;
            internal EventHandler<OnExceptionEventArgs> exceptionHandler;
            internal EventHandler<OnChangeChartStyleEventArgs> changeChartStyleHandler;
            internal EventHandler<OnChangeBarsCountArgs> changeBarsCountHandler;
            internal EventHandler<OnChangeTimeframeArgs> changeTimeframeHandler;
            internal EventHandler volumeOverlayHandler;
            internal EventHandler<OnRequestAddIndicatorArgs> requestAddIndicatorHandler;
            internal EventHandler openChartSettingsHandler;
            internal EventHandler<OnFlatOpenPositionArgs> flatOpenPositionHandler;
            internal ThreadSafeBool threadSafeFlag1;
            internal ThreadSafeBool threadSafeFlag2;
            internal object syncRoot;
            internal ChartObjectStore selectedObject;
            internal bool boolValue1;
            internal double doubleValue1;
            internal D2DColor color1;
            internal D2DColor color2;
            internal int intValue1;
            internal string text1;
            internal bool boolValue2;
            internal bool boolValue3;
            internal ObjectType objectType;
            internal string text2;
            internal bool boolValue4;
            internal int intValue2;
            internal string text3;
            internal int intValue3;
            internal bool boolValue5;
            internal BitmapRenderer bitmapRenderer;
            internal D2DRect rect1;
            internal D2DRect rect2;
            internal D2DColor color3;
            internal D2DPoint point;
            internal bool boolValue6;
            internal bool boolValue7;
            internal int intValue4;
            internal int intValue5;
            internal string text4;
            internal string text5;
            internal double doubleValue2;
            internal bool boolValue8;
            internal D2DColor color4;
            internal LineStyle lineStyle;
            internal bool boolValue9;
            internal OpenPositionSettings openPositionSettings;
        }
    }
}
