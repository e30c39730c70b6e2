/*
 * Carries the name and object type of a chart item for mouse events on it, and hosts static
 * helpers that pass their arguments on to a Direct2D rect, a Stream, a date comparison and
 * Interlocked. Apart from CompareDates, whose result is picked by two extra arguments, each helper
 * just forwards its leading arguments to one call or assignment. The nested ChartMenuState
 * gathers, as plain fields, a chart's menu items, context menus, event handler delegates,
 * thread-safe flags, colors and interaction state. It runs no logic, and the properties at its end
 * read or write those same fields under other names, so a field and its alias never disagree.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using Charting;
using unvell.D2DLib;

namespace StockChartDX
{
    /// <summary>
    /// Both fields are public and mutable, so handlers that share one instance see each other's
    /// changes.
    /// </summary>
    public class OnItemMouseEventArgs : System.EventArgs
    {
        public string Name;
        public ObjectType ObjectType;

        /// <summary>
        /// Only Height is assigned, so the rect keeps its position and width; because rect is
        /// passed by ref, the change lands in the caller's variable rather than in a copy.
        /// </summary>
        internal static void SetRectHeight(ref D2DRect rect, float height, char key1, char key2)
        {
            rect.Height = height;
        }

        /// <summary>
        /// Accepts any Stream subclass and returns the position Stream.Seek reports, e.g. offset 10
        /// from SeekOrigin.Begin gives 10 on a seekable stream; a stream that cannot seek throws
        /// NotSupportedException to the caller.
        /// </summary>
        internal static long SeekStream<T0>(T0 stream, long offset, SeekOrigin origin, char key1, short key2)
            where T0 : Stream
        {
            return stream.Seek(offset, origin);
        }

        /// <summary>
        /// The comparison is chosen by (key1 ^ key2) - 15: key1 = 15 with key2 = (char)0 gives 0
        /// and tests first &lt; second, key1 = 16 with (char)0 gives 1 and tests inequality, and
        /// anything else, such as key1 = 14 giving -1, returns true without looking at the dates.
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
        /// Swaps value into location atomically and returns the value it replaced, so when threads
        /// race on one field each caller receives the value stored just before its own write and
        /// none is lost between the read and the store.
        /// </summary>
        internal static long ExchangeValue(ref long location, long value, int key1, short key2)
        {
            return Interlocked.Exchange(ref location, value);
        }

        /// <summary>
        /// Holds per-chart menus, handlers and drawing state as mutable internal fields; the class
        /// itself takes no lock and checks no value, so whatever is assigned is exactly what
        /// readers see.
        /// </summary>
        internal sealed class ChartMenuState
        {
            /// <summary>
            /// ActivePanel is a separate field from SelectedPanel, so assigning one does not change
            /// the other or its SelectedSeries alias.
            /// </summary>
            internal ChartObjectStore ActivePanel;
            internal ToolStripMenuItem menuItem1;
            internal ToolStripMenuItem menuItem2;
            internal ToolStripSeparator separator1;
            internal ToolStripSeparator separator2;
            internal ToolStripMenuItem menuItem3;
            internal ToolStripSeparator contextMenu2Separator;
            internal ToolStripSeparator contextMenu3Separator1;
            internal ToolStripSeparator contextMenu3Separator2;
            internal ToolStripMenuItem chartMenuItem;
            internal ToolStripMenuItem chartSubMenuItem;
            internal ToolStripMenuItem optionsMenuItem;
            internal ToolStripMenuItem contextMenu2Item1;
            internal ToolStripMenuItem contextMenu2Item2;
            internal ToolStripMenuItem contextMenu2Item3;
            internal ToolStripMenuItem contextMenu3Item1;
            internal ToolStripMenuItem contextMenu3Item2;
            internal ContextMenuStrip contextMenu2;
            internal ContextMenuStrip contextMenu3;
            internal ThreadSafeObject<Tuple<int, int, EmbeddedAssemblyLoader, bool>> PendingTextEdit;
            internal ThreadSafeObject<MouseEventArgs> PendingMouseMove;
            /// <summary>
            /// Handler fields hold delegate values rather than events, so any code with access can
            /// replace or invoke them directly; a field that was never assigned is null.
            /// </summary>
            internal EventHandler<OnDeleteSeriesEventArgs> DeleteSeriesHandler;
            internal EventHandler<OnMouseMoveEventArgs> MouseOverHandler;
            internal EventHandler<OnItemMouseEventArgs> ItemRightClickHandler;
            internal EventHandler DataRequestedHandler;
            internal EventHandler<OnMouseButtonEventArgs> MouseClickHandler;
            internal EventHandler<OnMouseButtonEventArgs> MouseDownHandler;
            internal EventHandler<OnMouseButtonEventArgs> MouseMoveHandler;
            internal EventHandler<OnMouseButtonEventArgs> MouseUpHandler;
            internal EventHandler<OnUserDrawingCompleteEventArgs> userDrawingCompleteHandler;
            internal EventHandler<OnOrderPriceChangedEventArgs> orderPriceChangedHandler;
            internal EventHandler<OnIndicatorPropertiesClickedEventArgs> indicatorPropertiesClickedHandler;
            internal EventHandler<OnHLineMovedEventArgs> hLineMovedHandler;
            internal EventHandler<OnTextMessageEventArgs> textMessageHandler;
            internal EventHandler<OnExceptionEventArgs> exceptionHandler;
            internal EventHandler<OnChangeChartStyleEventArgs> chartStyleHandler;
            internal EventHandler<OnChangeBarsCountArgs> barsCountHandler;
            internal EventHandler<OnChangeTimeframeArgs> timeframeHandler;
            internal EventHandler VolumeOverlaySettingsChanged;
            internal EventHandler<OnRequestAddIndicatorArgs> AddIndicatorRequested;
            internal EventHandler OpenChartSettingsRequested;
            internal EventHandler<OnFlatOpenPositionArgs> FlatOpenPositionRequested;
            internal ThreadSafeBool IsRendering;
            internal ThreadSafeBool IsUpdating;
            internal object SyncRoot;
            internal ChartObjectStore SelectedPanel;
            internal bool Antialias;
            internal double PriceOffset;
            internal D2DColor BackgroundColor;
            internal D2DColor ForegroundColor;
            internal int HoverBar;
            internal string LabelFormat;
            internal bool DisplayTitleBorder;
            internal bool DisplayTitles;
            internal ObjectType ObjectType;
            internal string SelectedKey;
            internal bool GridVisible;
            internal int LastFirstVisibleIndex;
            internal string TextKey;
            internal int MovingPanel;
            internal bool Highlighted;
            internal BitmapRenderer OffscreenRenderer;
            internal D2DRect SelectionRect;
            internal D2DRect DragRect;
            internal D2DColor CandleDownOutlineColor;
            internal D2DPoint PreviousPoint;
            internal bool IgnoreSeriesLengthErrors;
            internal bool IsEnabled;
            internal int PanelIndex;
            internal int PreviousTool;
            internal string TooltipText;
            internal string Trademark;
            internal double ZoomStep;
            internal bool IsFrozen;
            internal D2DColor CrossHairLineColor;
            internal LineStyle DefaultLineStyle;
            internal bool IsMoving;
            internal OpenPositionSettings PositionSettings;
            internal EventHandler<OnItemMouseEventArgs> ItemSelected;
            internal EventHandler<OnMouseButtonEventArgs> lButtonDownHandler;
            internal EventHandler<OnMouseButtonEventArgs> lButtonUpHandler;
            internal EventHandler<OnMouseButtonEventArgs> rButtonDownHandler;
            internal EventHandler<OnMouseButtonEventArgs> rButtonUpHandler;
            internal EventHandler ShowInfoPanelHandler;
            internal ThreadSafeBool IsLoading;
            internal ThreadSafeBool RecalculatePending;
            internal ThreadSafeBool RedrawPending;
            internal ThreadSafeObject<MouseEventArgs> MouseEventParams;
            internal BitmapRenderer Renderer;
            internal D2DRect LastSelectionRect;
            internal D2DColor UpOutlineColor;
            internal LineStyle CrossHairLineStyle;
            /// <summary>
            /// DrawingType is distinct from ObjectType; the ႥႠ alias below reaches ObjectType, not
            /// this field.
            /// </summary>
            internal ObjectType DrawingType;
            internal string DrawingKey;
            internal string Version;
            internal string WatermarkText;
            internal double BarStartTime;
            internal double YScaleMinTick;
            internal bool IsPanning;
            internal bool IsResizing;
            internal bool IsSelecting;
            internal bool IsSuspended;
            internal bool ShowIndicatorsLongNames;
            internal bool SuspendRefresh;
            internal bool UpdatesSuspended;
            internal int SelectedBar;
            internal int SelectedIndex;
            internal int SelectionStart;
            internal int SelectionStartX;
            internal int SplitterIndex;
            internal int ResizingPanelIndex;

            // Menu entries and values that other pieces name differently.
            internal ToolStripMenuItem MoveUpItem => menuItem1;
            /// <summary>
            /// Each alias below reads or sets its field at the moment of access, so replacing a
            /// field later also changes what its alias returns.
            /// </summary>
            internal ToolStripMenuItem MoveDownItem => menuItem2;
            internal ToolStripMenuItem ActivateItem => menuItem3;
            internal ToolStripSeparator ReorderGroup => separator2;
            internal ToolStripMenuItem PanelsItem => chartMenuItem;
            internal ToolStripMenuItem PanelSelectionsItem => chartSubMenuItem;
            internal ToolStripMenuItem SelectSeriesItem => optionsMenuItem;
            internal ContextMenuStrip PanelMenu => contextMenu2;
            internal ToolStripMenuItem PanelOrderItem => contextMenu2Item1;
            internal ToolStripMenuItem PanelLayoutItem => contextMenu2Item2;
            internal ToolStripMenuItem RedrawItem => contextMenu2Item3;
            internal ContextMenuStrip SeriesMenu => contextMenu3;
            /// <summary>
            /// MoveDownItem2 and MoveDownMenuItem both return contextMenu3Item1, so they are one
            /// menu item under two names.
            /// </summary>
            internal ToolStripMenuItem MoveDownItem2 => contextMenu3Item1;
            internal ToolStripMenuItem MoveDownMenuItem => contextMenu3Item1;
            /// <summary>
            /// EnableItem and RemoveMenuItem likewise both return contextMenu3Item2.
            /// </summary>
            internal ToolStripMenuItem EnableItem => contextMenu3Item2;
            internal ToolStripMenuItem RemoveMenuItem => contextMenu3Item2;
            /// <summary>
            /// Reads and writes SelectedPanel itself, so setting SelectedSeries changes
            /// SelectedPanel and the reverse.
            /// </summary>
            internal ChartObjectStore SelectedSeries { get => SelectedPanel; set => SelectedPanel = value; }
            /// <summary>
            /// Same pattern for PositionSettings: both names share one storage field.
            /// </summary>
            internal OpenPositionSettings OpenPositionSettings { get => PositionSettings; set => PositionSettings = value; }
            /// <summary>
            /// These getters return the delegate as it is now; since delegates are immutable, a
            /// handler added to the field afterwards is not part of a value returned earlier.
            /// </summary>
            internal EventHandler<OnRequestAddIndicatorArgs> AddIndicatorRequestedHandler => AddIndicatorRequested;
            internal EventHandler<OnFlatOpenPositionArgs> FlatOpenPositionHandler => FlatOpenPositionRequested;
            internal EventHandler<OnChangeTimeframeArgs> TimeframeChangedHandler => timeframeHandler;
            /// <summary>
            /// ႥႠ reads and writes the ObjectType field, not DrawingType.
            /// </summary>
            internal ObjectType ႥႠ { get => ObjectType; set => ObjectType = value; }
            /// <summary>
            /// ႥႤ reads and writes DrawingKey, not SelectedKey or TextKey.
            /// </summary>
            internal string ႥႤ { get => DrawingKey; set => DrawingKey = value; }
            /// <summary>
            /// ႠႭ is read-only and returns RedrawPending.
            /// </summary>
            internal ThreadSafeBool ႠႭ => RedrawPending;
            internal EventHandler<OnMouseMoveEventArgs> MouseMoved => MouseOverHandler;
            internal EventHandler<OnChangeChartStyleEventArgs> PriceStyleChangedHandler => chartStyleHandler;
            internal EventHandler<OnUserDrawingCompleteEventArgs> UserDrawingCompleteHandler => userDrawingCompleteHandler;
            internal EventHandler<OnOrderPriceChangedEventArgs> OrderPriceChangedHandler => orderPriceChangedHandler;
            internal EventHandler<OnIndicatorPropertiesClickedEventArgs> IndicatorPropertiesClickedHandler => indicatorPropertiesClickedHandler;
            internal EventHandler<OnHLineMovedEventArgs> HLineMovedHandler => hLineMovedHandler;
            internal EventHandler<OnExceptionEventArgs> ExceptionHandler => exceptionHandler;
        }
    }
}
