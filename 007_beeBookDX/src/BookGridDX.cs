/*
 * Draws a two-sided market depth ladder into an offscreen Direct2D bitmap and copies that bitmap
 * onto the control. Bid levels are laid out from the left edge and ask levels from the right edge.
 * OnSizeChanged keeps the bitmap matched to the client area in DPI-scaled units. OnRender calls
 * DrawBook, which computes column widths, draws the headers, rebuilds the cell rectangles and
 * fills the rows from the current depth, or from a single tick when no depth is set. Each row
 * keeps one LevelAggregator per column so changed values can be tinted up or down, and clicks on
 * price cells raise OnPriceClicked. InvalidateAndUpdate can be called from any thread because it
 * posts RefreshMessage to the control's own handle when called off the owner thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using BitmapRendering;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace beeBookDX
{
    public class BookGridDX : D2DControl
    {
        /// <summary>
        /// Signature of OnPriceClicked; price is the bid or ask level price stored in the clicked
        /// cell during the last DrawRows pass.
        /// </summary>
        public delegate void OnPriceClickedDelegate(object sender, double price);

        /// <summary>
        /// Window message in the WM_USER range. InvalidateAndUpdate posts it from foreign threads,
        /// and WndProc turns it into a repaint on the thread that owns the handle.
        /// </summary>
        private const uint RefreshMessage = 0x401;

        /// <summary>
        /// Holds everything rendering and sizing share: the depth wrapper, the symbol, the row
        /// count, the logical size, the DPI scale and the offscreen surface.
        /// </summary>
        private BookTimeSalesGridDX.CachedState state;

        private IContainer components;

        /// <summary>
        /// Per-row change trackers that must survive between frames so each Record can compare
        /// against the previous frame; LayoutCells recreates them only when NumRows changes.
        /// </summary>
        private readonly List<BookRow> rows;

        /// <summary>
        /// Rebuilt on every frame by LayoutCells and filled with prices by DrawRows; OnMouseClick
        /// hit-tests against whatever layout was drawn last.
        /// </summary>
        private readonly List<BookCell> cells;

        /// <summary>
        /// Managed id of the constructing thread; InvalidateAndUpdate compares the caller's thread
        /// against it to decide between painting directly and posting a message.
        /// </summary>
        private readonly int ownerThreadId;

        /// <summary>
        /// Captured once in the constructor so PostMessage from other threads uses a stored handle
        /// instead of reading the Handle property there.
        /// </summary>
        private readonly HandleRef handleRef;

        /// <summary>
        /// Header row height in logical units; zero means DrawHeaders must measure the captions
        /// again before drawing.
        /// </summary>
        private float headerHeight;

        public event OnPriceClickedDelegate OnPriceClicked;

        /// <summary>
        /// When true, both outer edges gain a count column, and ComputeColumnWidths splits the
        /// width differently.
        /// </summary>
        public bool ShowOffers { get; set; }

        /// <summary>
        /// Number of price levels laid out per side, kept in the state field named threadId; the
        /// constructor starts it at 5, and a value below 1 makes LayoutCells and DrawRows draw no
        /// rows.
        /// </summary>
        public int NumRows
        {
            get
            {
                return state.threadId;
            }
            set
            {
                state.threadId = value;
            }
        }

        /// <summary>
        /// Depth snapshot read through the ThreadSafeObject wrapper; DrawRows reads Value once per
        /// frame into a local, and null makes it fall back to the symbol's tick.
        /// </summary>
        public MarketDepth DOMData
        {
            get
            {
                return state.depth.Value;
            }
            set
            {
                state.depth.Value = value;
            }
        }

        /// <summary>
        /// Symbol used to look up pending orders, to build the tick fallback and to format prices;
        /// while it is null, DrawRows draws nothing.
        /// </summary>
        public SymbolSelection Symbol
        {
            get
            {
                return state.symbol;
            }
            set
            {
                state.symbol = value;
            }
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                // Zeroing the cached header height makes the next DrawHeaders call re-measure the
                // captions with the new font.
                headerHeight = 0f;
                base.Font = value;
            }
        }

        /// <summary>
        /// Runs once per process before the first BookGridDX is used and calls
        /// ButtonColorsPair.InitializeResourceResolver.
        /// </summary>
        [SecuritySafeCritical]
        static BookGridDX()
        {
            ButtonColorsPair.InitializeResourceResolver();
        }

        /// <summary>
        /// Starts with a scale of 1, five rows, an empty size and no surface; the surface first
        /// appears when OnSizeChanged sees a positive size.
        /// </summary>
        public BookGridDX()
        {
            state = new BookTimeSalesGridDX.CachedState();
            rows = new List<BookRow>();
            cells = new List<BookCell>();
            // Depth begins as null, so rows come from the tick fallback until DOMData is assigned.
            state.depth = new ThreadSafeObject<MarketDepth>(null);
            state.size = D2DSize.Empty;
            state.scale = 1f;
            state.threadId = 5;
            InitializeComponent();
            CreateControl();
            if (!ButtonStyle.IsControlActive<Control>(this, 540, 'Ȑ'))
            {
                CreateHandle();
            }
            handleRef = new HandleRef(this, Handle);
            ownerThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// Releases the offscreen surface and the components, clears the depth value through its
        /// wrapper and sets Symbol to null before the base class disposes the Direct2D resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (state.surface != null)
                {
                    state.surface.Dispose();
                    state.surface = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                state.depth.Value = null;
                Symbol = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A message whose id matches RefreshMessage is consumed here and never reaches
        /// base.WndProc; all other messages pass through.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (BookMarketPressure.GetMessageId(ref m, 'Ŏ', 271) == RefreshMessage)
            {
                InvalidateAndUpdate();
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Renders into the offscreen surface and then copies it onto g at scale 1. Design mode
        /// draws a placeholder instead. Exceptions are logged and not rethrown, so a failed frame
        /// leaves the control running.
        /// </summary>
        protected override void OnRender(D2DGraphics g)
        {
            if (g == null)
            {
                return;
            }
            try
            {
                g.Antialias = true;
                BookMarketPressure.SetTextAntialias<D2DGraphics>(g, D2DTextAntialiasMode.Grayscale, 'M', 88);
                if (DesignMode)
                {
                    // In the designer no depth or surface exists, so the whole logical area is
                    // filled gray with centered text.
                    D2DRect rect = new D2DRect(0f, 0f, state.size.width, state.size.height);
                    BookMarketPressure.FillRect<D2DGraphics>(g, rect, D2DColor.DarkGray, 146, 154);
                    D2DWinFormExtensions.DrawText(g, BookTimeSalesGridDX.LookupText(948535279, 5, null, null), D2DColor.White, Font, rect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, DWriteFontWeight.Normal, DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.None);
                    return;
                }
                BitmapCanvas surface = state.surface;
                // The surface is null before the first positive size and after a resize to zero
                // width or height, so nothing is drawn in those states.
                if (surface == null || surface.GetGraphics() == null)
                {
                    return;
                }
                if (!(surface.GetSize().width > 0f) || !(surface.GetSize().height > 0f))
                {
                    return;
                }
                // BeginRender and EndRender must bracket DrawBook on the bitmap graphics; the
                // bitmap is copied only after EndRender has finished it.
                surface.GetGraphics().BeginRender();
                DrawBook(surface.GetGraphics());
                surface.GetGraphics().EndRender();
                // The surface is sized in logical units; for example, at 144 DPI the scale is
                // 96/144 ≈ 0.667, so a 600-pixel-wide client gives a 400-unit-wide bitmap.
                ButtonColorsPair.RenderBitmap<D2DBitmapGraphics, D2DGraphics>(g, surface.GetGraphics(), new D2DRect(0f, 0f, surface.GetSize().width, surface.GetSize().height), 1f, D2DBitmapInterpolationMode.Linear, 429, 503);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// The steps run in a fixed order: resize the device, recompute the scale, let the base
        /// class react, compute the logical size, then replace the surface only if its size no
        /// longer matches.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            BookMicroChart.ResizeDevice<D2DDevice>(BookMarketPressure.GetDevice<D2DControl>(this, 807, 863), 'ȅ', 566);
            // Scale is 96 divided by the control's DPI: 1 at 96 DPI and 0.8 at 120 DPI. Logical
            // size, mouse points and measured text are all multiplied by it.
            state.scale = 96f / ButtonStyle.GetControlHeightDpi<Control>(this, 304, 286);
            base.OnSizeChanged(e);
            Rectangle bounds = BookMarketPressure.GetClientBounds<Control>(this, 'ŭ', 332);
            float width = bounds.Width * state.scale;
            bounds = BookMarketPressure.GetClientBounds<Control>(this, 'Ϭ', 973);
            state.size = new D2DSize(width, BookTimeSalesGridDX.GetRectangleHeight(ref bounds, 848, 838) * state.scale);
            // Any width or height difference larger than float.Epsilon discards the old surface,
            // because a bitmap cannot be resized in place.
            if (state.surface != null
                && (BookMarketPressure.AbsoluteValue(state.surface.GetSize().width - state.size.width, 936, 935) > float.Epsilon
                    || BookMarketPressure.AbsoluteValue(state.surface.GetSize().height - state.size.height, 806, 809) > float.Epsilon))
            {
                state.surface.Dispose();
                state.surface = null;
            }
            // A new surface is made only for a positive size, so a minimized or zero-height
            // control keeps a null surface and OnRender returns early.
            if (state.surface == null && state.size.width > 0f && state.size.height > 0f)
            {
                state.surface = new BitmapCanvas(Device.CreateBitmapGraphics(state.size), state.size);
            }
        }

        /// <summary>
        /// Re-runs the sizing logic only when the DPI-derived scale actually differs from the
        /// stored one, which avoids rebuilding the surface for no reason.
        /// </summary>
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            if (BookMarketPressure.AbsoluteValue(96f / ButtonStyle.GetControlHeightDpi<Control>(this, 567, 537) - state.scale, 537, 534) > float.Epsilon)
            {
                OnSizeChanged(e);
            }
            base.OnDpiChangedAfterParent(e);
        }

        /// <summary>
        /// Same check as OnDpiChangedAfterParent, applied before the parent handles the DPI change.
        /// </summary>
        protected override void OnDpiChangedBeforeParent(EventArgs e)
        {
            if (BookMarketPressure.AbsoluteValue(96f / ButtonStyle.GetControlHeightDpi<Control>(this, 602, 628) - state.scale, 513, 526) > float.Epsilon)
            {
                OnSizeChanged(e);
            }
            base.OnDpiChangedBeforeParent(e);
        }

        /// <summary>
        /// Sets the default font, which also zeroes headerHeight through the Font override, then
        /// sets the text and name, a default size of 446 by 245 pixels, and resumes layout without
        /// forcing it.
        /// </summary>
        private void InitializeComponent()
        {
            BookMarketPressure.ShowAndRefresh<Control>(this, 65, 75);
            Font = new Font(BookMicroChart.LookupString(12L, 1393220985, 1), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ButtonStyle.SetControlTextAndName<Control, string>(this, BookMicroChart.LookupString(6L, 1393219729, 0), 79, 'Z');
            Size = new Size(446, 245);
            ResumeLayout(false);
        }

        /// <summary>
        /// Handlers run synchronously on the calling thread, which is the UI thread when called
        /// from OnMouseClick; with no subscribers the call does nothing.
        /// </summary>
        internal void RaisePriceClicked(double price)
        {
            OnPriceClicked?.Invoke(this, price);
        }

        /// <summary>
        /// The click point is scaled into the same logical units as the cell rectangles, and the
        /// first cell whose inner bid price or inner ask price rectangle contains it wins. A raised
        /// click returns without calling base.OnMouseClick.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (cells != null && cells.Count > 0)
            {
                // Example: at scale 0.667, a click at pixel (300, 60) is tested as logical point
                // (200, 40).
                D2DPoint point = new D2DPoint(ButtonStyle.GetMouseCoordinate<MouseEventArgs>(e, 'ķ', 'ĥ') * state.scale, ButtonStyle.GetMouseCoordinate<MouseEventArgs>(e, '˅', '˖') * state.scale);
                foreach (BookCell cell in cells)
                {
                    if (cell == null)
                    {
                        continue;
                    }
                    // The bid price is raised only when a price has been stored for this cell and
                    // it passes both helper checks on its value.
                    if (ButtonColorsPair.RectContainsPoint(ref cell.priceRect, point.x, point.y, 329, 372)
                        && cell.price.HasValue
                        && !BookTimeSalesGridDX.IsValidNumber(cell.price.Value, 795, 862)
                        && !ButtonColorsPair.IsPriceValid(cell.price.Value, 708, 766))
                    {
                        RaisePriceClicked(cell.price.Value);
                        return;
                    }
                    // The ask price lives in volumeRect; an infinite offer price is never raised.
                    if (ButtonColorsPair.RectContainsPoint(ref cell.volumeRect, point.x, point.y, 959, 898)
                        && cell.offerPrice.HasValue
                        && !BookTimeSalesGridDX.IsValidNumber(cell.offerPrice.Value, 190, 251)
                        && !double.IsInfinity(cell.offerPrice.Value))
                    {
                        RaisePriceClicked(cell.offerPrice.Value);
                        return;
                    }
                }
            }
            base.OnMouseClick(e);
        }

        /// <summary>
        /// Returns early when either control-state helper reports true. Off the owner thread it
        /// posts RefreshMessage without waiting; on the owner thread it invalidates and then paints
        /// synchronously through Update.
        /// </summary>
        public void InvalidateAndUpdate()
        {
            if (ButtonStyle.IsControlActive<Control>(this, 992, 'ϫ'))
            {
                return;
            }
            if (BookMicroChart.IsControlAlive<Control>(this, 512, 'ȑ'))
            {
                return;
            }
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                UIExtensions.PostMessage(handleRef, RefreshMessage, IntPtr.Zero, IntPtr.Zero);
                return;
            }
            Invalidate();
            Update();
        }

        /// <summary>
        /// Colors derive from the Metro base color: text is its inverse, and lines use the text
        /// color at 25% alpha. The order matters: DrawHeaders sets headerHeight, LayoutCells needs
        /// it to place rows, and DrawRows needs the fresh cells.
        /// </summary>
        private void DrawBook(D2DGraphics g)
        {
            if (g == null)
            {
                return;
            }
            MetroColorGeneratorParameters parameters = ButtonColorsPair.GetMetroColorParameters('ų', 'Ť');
            D2DColor backColor = D2DColor.FromGDIColor(parameters.BaseColor);
            D2DColor textColor = BookTimeSalesGridDX.InvertColor(ref backColor, 581, 'Ȼ');
            D2DColor lineColor = new D2DColor(0.25f, textColor);
            BookMicroChart.FillRect<D2DGraphics>(g, 0f, 0f, state.size.width, state.size.height, backColor, 892, '̎');
            float countWidth;
            float sizeWidth;
            float priceWidth;
            ComputeColumnWidths(out countWidth, out sizeWidth, out priceWidth);
            DrawHeaders(g, backColor, textColor, lineColor, countWidth, sizeWidth, priceWidth);
            LayoutCells(countWidth, sizeWidth, priceWidth);
            DrawRows(g, backColor, textColor, lineColor);
            g.DrawRectangle(0f, 0f, state.size.width, state.size.height, textColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        }

        /// <summary>
        /// Centers text horizontally and vertically without wrapping, clipped to rect, with bold
        /// and italic following the control font.
        /// </summary>
        private void DrawCenteredText(D2DGraphics g, string text, D2DColor color, D2DRect rect)
        {
            D2DWinFormExtensions.DrawText(g, text, color, Font, rect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
        }

        /// <summary>
        /// Draws a one-unit divider over the full logical height, through the header and every row.
        /// </summary>
        private void DrawVerticalLine(D2DGraphics g, float x, D2DColor color)
        {
            g.DrawLine(x, 0f, x, state.size.height, color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        }

        /// <summary>
        /// Fills the header band and draws column captions with dividers that run the full height,
        /// so the same lines also separate the row cells drawn later.
        /// </summary>
        private void DrawHeaders(D2DGraphics g, D2DColor backColor, D2DColor textColor, D2DColor lineColor, float countWidth, float sizeWidth, float priceWidth)
        {
            if (g == null)
            {
                return;
            }
            D2DColor headerColor = BookMarketPressure.ReadColorLuminance(ref textColor, 782, 815) > 127
                ? ButtonStyle.ShadeColor(ref backColor, 0.15f, 'Ǩ', 445)
                : ButtonStyle.ShadeColor(ref backColor, 0.15f, 'ΐ', 964);
            // Measured only when the cached height is zero. The height is the tallest of the four
            // captions times 1.5; for example, a tallest caption of 16 units gives a 24-unit
            // header.
            if (BookMarketPressure.AbsoluteValue(headerHeight, 86, 89) < float.Epsilon)
            {
                string[] captions = new string[]
                {
                    BookTimeSalesGridDX.LookupText(948535268, 3, null, null),
                    BookTimeSalesGridDX.LookupText(948535289, 2, null, null),
                    BookTimeSalesGridDX.LookupText(948535290, 6, null, null),
                    BookTimeSalesGridDX.LookupText(948535284, 2, null, null)
                };
                D2DSize[] sizes = new D2DSize[captions.Length];
                for (int i = 0; i < captions.Length; i++)
                {
                    sizes[i] = MeasureText(g, captions[i], Font);
                }
                headerHeight = sizes.Max(size => size.height) * 1.5f;
            }
            BookMicroChart.FillRect<D2DGraphics>(g, 0f, 0f, state.size.width, headerHeight, headerColor, 118, '\u0004');
            // With offers shown, the left side runs count, size, price from the edge inward, and
            // the right side mirrors it, starting from width minus countWidth.
            if (ShowOffers)
            {
                D2DRect rect = new D2DRect(0f, 0f, countWidth, headerHeight);
                DrawCenteredText(g, BookTimeSalesGridDX.LookupText(948535271, 0, null, null), textColor, rect);
                BookTimeSalesGridDX.DrawLineSegment<D2DGraphics>(g, rect.right, 0f, rect.right, state.size.height, lineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 252, 199);
                // Moving left to the old right edge and then setting the width slides the
                // rectangle to the next column; the divider at the old right edge was drawn first.
                rect.left = rect.right;
                ButtonStyle.SetRectWidth(ref rect, sizeWidth, 142, 205);
                DrawCenteredText(g, BookTimeSalesGridDX.LookupText(948535293, 6, null, null), textColor, rect);
                BookTimeSalesGridDX.DrawLineSegment<D2DGraphics>(g, rect.right, 0f, rect.right, state.size.height, lineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 395, 432);
                rect.left = rect.right;
                ButtonStyle.SetRectWidth(ref rect, priceWidth, 12, 79);
                DrawCenteredText(g, BookTimeSalesGridDX.LookupText(948535292, 0, null, null), textColor, rect);
                BookTimeSalesGridDX.DrawLineSegment<D2DGraphics>(g, rect.right, 0f, rect.right, state.size.height, lineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 287, 292);
                // The right-side columns are placed from the right edge inward, so their dividers
                // sit at each rectangle's left edge.
                rect = new D2DRect(state.size.width - countWidth, 0f, countWidth, headerHeight);
                DrawCenteredText(g, BookTimeSalesGridDX.LookupText(948535271, 0, null, null), textColor, rect);
                BookTimeSalesGridDX.DrawLineSegment<D2DGraphics>(g, rect.left, 0f, rect.left, state.size.height, lineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 333, 374);
                rect = new D2DRect(rect.left - sizeWidth, 0f, sizeWidth, headerHeight);
                DrawCenteredText(g, BookTimeSalesGridDX.LookupText(948535293, 6, null, null), textColor, rect);
                BookTimeSalesGridDX.DrawLineSegment<D2DGraphics>(g, rect.left, 0f, rect.left, state.size.height, lineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 345, 354);
                rect = new D2DRect(rect.left - priceWidth, 0f, priceWidth, headerHeight);
                DrawCenteredText(g, BookTimeSalesGridDX.LookupText(948535286, 0, null, null), textColor, rect);
                BookTimeSalesGridDX.DrawLineSegment<D2DGraphics>(g, rect.left, 0f, rect.left, state.size.height, lineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 92, 103);
                return;
            }
            // Without offers, each side shows only size and price, and countWidth is zero.
            D2DRect column = new D2DRect(0f, 0f, sizeWidth, headerHeight);
            DrawCenteredText(g, BookTimeSalesGridDX.LookupText(948535295, 4, null, null), textColor, column);
            BookTimeSalesGridDX.DrawLineSegment<D2DGraphics>(g, column.right, 0f, column.right, state.size.height, lineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 131, 184);
            column.left = column.right;
            ButtonStyle.SetRectWidth(ref column, priceWidth, 383, 316);
            DrawCenteredText(g, BookTimeSalesGridDX.LookupText(948535292, 0, null, null), textColor, column);
            DrawVerticalLine(g, column.right, lineColor);
            column = new D2DRect(state.size.width - sizeWidth, 0f, sizeWidth, headerHeight);
            DrawCenteredText(g, BookTimeSalesGridDX.LookupText(948535295, 4, null, null), textColor, column);
            DrawVerticalLine(g, column.left, lineColor);
            column = new D2DRect(column.left - priceWidth, 0f, priceWidth, headerHeight);
            DrawCenteredText(g, BookTimeSalesGridDX.LookupText(948535286, 0, null, null), textColor, column);
            DrawVerticalLine(g, column.left, lineColor);
        }

        /// <summary>
        /// Fills each laid-out row with bid values on the left and ask values on the right, tints
        /// changed values, and stores the prices that OnMouseClick later hit-tests.
        /// </summary>
        private void DrawRows(D2DGraphics g, D2DColor backColor, D2DColor textColor, D2DColor lineColor)
        {
            if (g == null || Symbol == null)
            {
                return;
            }
            List<SingleRealMarketOrder> orders = SingleRealMarketOrder.GetPendingOrdersForSymbol(Symbol);
            HashSet<double> pendingPrices = null;
            if (orders != null && orders.Count > 0)
            {
                // Prices of pending orders that have a request price go into a set; a level is
                // marked only when its price equals one of them exactly as a double.
                pendingPrices = orders.Where(order => order.RequestPrice.HasValue).Select(order => order.RequestPrice.GetValueOrDefault(double.NaN)).ToHashSet();
            }
            MarketDepth depth = state.depth.Value;
            // With no depth assigned, a one-level book is built from the symbol's latest tick,
            // with a bid item and an ask item both at key 0; if no tick is available, no rows are
            // drawn.
            if (depth == null)
            {
                Tick tick = ButtonColorsPair.GetTickSnapshot<SymbolSelection>(Symbol, 996, 945) as Tick;
                if (tick == null)
                {
                    return;
                }
                depth = new MarketDepth();
                ButtonStyle.SetDepthSelection<SymbolSelection, MarketDepth>(depth, Symbol, 493, 'Ɵ');
                BookMicroChart.SetMarketDepthRows<MarketDepth>(depth, 1, 858, 798);
                depth.BidOrders.Clear();
                depth.AskOrders.Clear();
                MarketDepthItem bidItem = new MarketDepthItem(depth, BookMicroChart.GetTickValue<Tick>(tick, 'Ϣ', 977), ButtonColorsPair.GetQuoteValue<Tick>(tick, '1', 91));
                MarketDepthItem askItem = new MarketDepthItem(depth, ButtonColorsPair.GetQuoteValue<Tick>(tick, 'ʉ', 738), BookMicroChart.GetTickValue<Tick>(tick, '\u000B', 57));
                depth.BidOrders.AddOrUpdate(0, bidItem, (key, old) => bidItem);
                depth.AskOrders.AddOrUpdate(0, askItem, (key, old) => askItem);
            }
            // The drawn row count is the smallest of the depth's row count, NumRows, the cell
            // count and the tracker count; for example, 10 depth rows with NumRows 5 draw 5 rows.
            int rowCount = BookMicroChart.GetMinimum(BookMicroChart.GetMinimum(BookMicroChart.GetMinimum(ButtonColorsPair.GetRowCount<MarketDepth>(depth, 'Ĩ', 280), NumRows, '̦', '͆'), cells.Count, 'ī', 'ŋ'), rows.Count, '˨', 'ʈ');
            if (rowCount < 1)
            {
                return;
            }
            // A background luminance above 127 counts as light and gets the stronger red and
            // green; dark backgrounds get coral and pale green for contrast.
            bool lightBackground = BookMarketPressure.ReadColorLuminance(ref backColor, 408, 441) > 127;
            D2DColor downColor = lightBackground ? D2DColor.Red : D2DColor.Coral;
            D2DColor upColor = lightBackground ? D2DColor.Green : D2DColor.PaleGreen;
            for (int i = 0; i < rowCount; i++)
            {
                BookCell cell = cells[i];
                BookRow row = rows[i];
                MarketDepthItem bid;
                // Levels are looked up by row index; a missing level leaves the item null, and
                // that side of the row stays blank.
                depth.BidOrders.TryGetValue(i, out bid);
                MarketDepthItem ask;
                depth.AskOrders.TryGetValue(i, out ask);
                if (bid != null)
                {
                    int bidCount = 0;
                    double bidSize = 0d;
                    double bidPrice = 0d;
                    // The count, size and price read from the bid item are recorded into askDepth,
                    // askPrice and bidPrice respectively, and each tracker is evaluated right
                    // after its Record.
                    BookMarketPressure.ReadDepthValues<MarketDepthItem>(bid, ref bidCount, ref bidSize, ref bidPrice, 820, '͠');
                    row.askDepth.Record(bidCount);
                    row.askPrice.Record(bidSize);
                    row.bidPrice.Record(bidPrice);
                    // A change tint on the price is replaced by the Order highlight when a pending
                    // order sits at exactly this price.
                    CellHighlight priceHighlight = row.bidPrice.Evaluate();
                    if (pendingPrices != null && pendingPrices.Contains(bidPrice))
                    {
                        priceHighlight = CellHighlight.Order;
                    }
                    // Stored for OnMouseClick; only cells filled during the latest frame carry a
                    // bid price.
                    cell.price = bidPrice;
                    // The count column is drawn only with offers shown and a positive count;
                    // DrawCell would also leave a non-positive count blank.
                    if (ShowOffers && bidCount > 0)
                    {
                        DrawCell(g, cell.askRect, bidCount, row.askDepth.Evaluate(), textColor, downColor, upColor);
                    }
                    // Symbol is passed only for price cells, so prices use the symbol's formatting
                    // while sizes use the fixed format string.
                    DrawCell(g, cell.sizeRect, bidSize, row.askPrice.Evaluate(), textColor, downColor, upColor);
                    DrawCell(g, cell.priceRect, bidPrice, priceHighlight, textColor, downColor, upColor, Symbol);
                }
                if (ask != null)
                {
                    int askCount = 0;
                    double askSize = 0d;
                    double askPrice = 0d;
                    BookMarketPressure.ReadDepthValues<MarketDepthItem>(ask, ref askCount, ref askSize, ref askPrice, 301, 'Ź');
                    // Ask count, size and price are recorded into bidVolume, bidDepth and
                    // askVolume respectively.
                    row.bidVolume.Record(askCount);
                    row.bidDepth.Record(askSize);
                    row.askVolume.Record(askPrice);
                    CellHighlight priceHighlight = row.askVolume.Evaluate();
                    if (pendingPrices != null && pendingPrices.Contains(askPrice))
                    {
                        priceHighlight = CellHighlight.Order;
                    }
                    cell.offerPrice = askPrice;
                    // On the right side, the ask price goes to the inner volumeRect, the size to
                    // bidRect and the count to the outer timeRect.
                    DrawCell(g, cell.volumeRect, askPrice, priceHighlight, textColor, downColor, upColor, Symbol);
                    DrawCell(g, cell.bidRect, askSize, row.bidDepth.Evaluate(), textColor, downColor, upColor);
                    if (ShowOffers && askCount > 0)
                    {
                        DrawCell(g, cell.timeRect, askCount, row.bidVolume.Evaluate(), textColor, downColor, upColor);
                    }
                }
                // Row separator drawn at the cell bottom across the full logical width.
                g.DrawLine(0f, cell.bottom, state.size.width, cell.bottom, lineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
        }

        /// <summary>
        /// Paints the highlight background, then the value text. An Int32 is shown only when above
        /// zero, and a double only when its absolute value exceeds double.Epsilon, so zero cells
        /// stay blank. Other types and formatting failures draw no text.
        /// </summary>
        private void DrawCell(D2DGraphics g, D2DRect rect, object value, CellHighlight highlight, D2DColor textColor, D2DColor downColor, D2DColor upColor, SymbolSelection symbol = null)
        {
            if (g == null || value == null)
            {
                return;
            }
            D2DColor foreColor = textColor;
            switch (highlight)
            {
                case CellHighlight.Order:
                    {
                        // The order mark color depends on the base color's luminance; the fill is
                        // the inverse of the mark and the text the inverse of the fill, so the
                        // text contrasts with the fill.
                        MetroColorGeneratorParameters parameters = ButtonColorsPair.GetMetroColorParameters('˖', 'ˁ');
                        D2DColor markColor = BookMarketPressure.GetLuminance(parameters.BaseColor, 567, 522) > 127 ? D2DColor.RoyalBlue : D2DColor.Yellow;
                        D2DColor fillColor = BookTimeSalesGridDX.InvertColor(ref markColor, 175, 'Ð');
                        BookMarketPressure.FillRect<D2DGraphics>(g, rect, fillColor, 163, 171);
                        foreColor = BookTimeSalesGridDX.InvertColor(ref fillColor, 1004, 'Β');
                        break;
                    }
                // Up and Down fill the cell with the direction color and draw the text in its
                // inverse.
                case CellHighlight.Up:
                    BookMarketPressure.FillRect<D2DGraphics>(g, rect, upColor, 482, 490);
                    foreColor = BookTimeSalesGridDX.InvertColor(ref upColor, 732, 'ʢ');
                    break;
                case CellHighlight.Down:
                    BookMarketPressure.FillRect<D2DGraphics>(g, rect, downColor, 623, 615);
                    foreColor = BookTimeSalesGridDX.InvertColor(ref downColor, 323, 'Ľ');
                    break;
            }
            string text = string.Empty;
            try
            {
                // The value arrives boxed; counts are boxed Int32 and sizes and prices boxed
                // double, which selects the branch.
                switch (BookTimeSalesGridDX.GetTypeCodeOf<Type>(value.GetType(), 997, 973))
                {
                    case TypeCode.Int32:
                        {
                            int count = (int)value;
                            if (count > 0)
                            {
                                text = count.ToString();
                            }
                            break;
                        }
                    case TypeCode.Double:
                        {
                            double number = (double)value;
                            if (BookTimeSalesGridDX.AbsoluteValue(number, 772, 798) > double.Epsilon)
                            {
                                // With a symbol, the symbol's price formatting is used; otherwise
                                // the number is formatted with the fixed format string and the
                                // invariant culture.
                                text = symbol != null
                                    ? symbol.GetPriceString(number)
                                    : number.ToString(BookMicroChart.LookupString(0L, 1393219656, 2), ButtonColorsPair.GetInvariantCulture(881, 883));
                            }
                            break;
                        }
                }
            }
            catch
            {
                text = string.Empty;
            }
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            DrawCenteredText(g, text, foreColor, rect);
        }

        /// <summary>
        /// Rebuilds all cell rectangles from the current size and header height. Example: height
        /// 200, header 24 and 5 rows give a row height of (200 − 24 − 1) / 5 = 35, with rows
        /// starting at 25 and bottoms at 60, 95, 130, 165 and 200.
        /// </summary>
        private void LayoutCells(float countWidth, float sizeWidth, float priceWidth)
        {
            if (NumRows < 1)
            {
                return;
            }
            float rowHeight = (state.size.height - headerHeight - 1f) / NumRows;
            cells.Clear();
            float top = headerHeight + 1f;
            for (int i = 0; i < NumRows; i++)
            {
                BookCell cell = new BookCell();
                float left = 0f;
                // Left side: the outer count cell at x = 0, then size and price, each shifted one
                // unit right of the previous column's end to clear the divider.
                cell.askRect = new D2DRect(0f, top, countWidth, rowHeight);
                left += countWidth;
                cell.sizeRect = new D2DRect(left + 1f, top, sizeWidth, rowHeight);
                left += sizeWidth;
                cell.priceRect = new D2DRect(left + 1f, top, priceWidth, rowHeight);
                // Right side mirrors the left, starting at width minus countWidth, with the inner
                // cells shifted one unit left of their column boundary.
                float right = state.size.width - countWidth;
                cell.timeRect = new D2DRect(right, top, countWidth, rowHeight);
                right -= sizeWidth;
                cell.bidRect = new D2DRect(right - 1f, top, sizeWidth, rowHeight);
                right -= priceWidth;
                cell.volumeRect = new D2DRect(right - 1f, top, priceWidth, rowHeight);
                top += rowHeight;
                cell.bottom = top;
                cells.Add(cell);
            }
            // Trackers are rebuilt only when the row count changes, which drops all change
            // history; otherwise they are kept so the next Record compares with the last frame.
            if (NumRows != rows.Count)
            {
                rows.Clear();
                for (int i = 0; i < NumRows; i++)
                {
                    rows.Add(new BookRow());
                }
            }
        }

        /// <summary>
        /// Splits the width minus one into tenths. With offers, each side gets 1 + 1.5 + 2.5
        /// tenths; for width 401 that gives 37, 61 and 99. Without offers, each side gets size 79
        /// and price 119 with no count column.
        /// </summary>
        internal void ComputeColumnWidths(out float countWidth, out float sizeWidth, out float priceWidth)
        {
            if (ShowOffers)
            {
                float unit = (state.size.width - 1f) * 0.1f;
                countWidth = unit - 3f;
                sizeWidth = unit * 1.5f + 1f;
                priceWidth = unit * 2.5f - 1f;
                return;
            }
            float column = (state.size.width - 1f) * 0.1f;
            countWidth = 0f;
            sizeWidth = column * 2f - 1f;
            priceWidth = column * 3f - 1f;
        }

        /// <summary>
        /// Measures in pixels with GDI TextRenderer and multiplies by the DPI scale so the result
        /// is in the logical units used for drawing; null graphics, a null font or empty text give
        /// a zero size.
        /// </summary>
        internal D2DSize MeasureText(D2DGraphics g, string text, Font font)
        {
            if (g == null || font == null || string.IsNullOrEmpty(text))
            {
                return new D2DSize(0f, 0f);
            }
            Size size = TextRenderer.MeasureText(text, font);
            return new D2DSize(size.Width * state.scale, size.Height * state.scale);
        }

        /// <summary>
        /// Like every wrapper below that has no switch on its key arguments, this ignores keyA and
        /// keyB and only forwards the call; the day is in the range 1 to 31.
        /// </summary>
        internal static int GetDayOfMonth(ref DateTime value, int keyA, short keyB)
        {
            return value.Day;
        }

        /// <summary>
        /// Returns the stream's new position after the seek.
        /// </summary>
        internal static long SeekStream<T0>(T0 stream, long offset, SeekOrigin origin, short keyA, int keyB) where T0 : Stream
        {
            return stream.Seek(offset, origin);
        }

        /// <summary>
        /// The key pair selects the action: (keyA XOR keyB) − 89 equal to 0 suppresses
        /// finalization, 1 exits the monitor on target, and any other result does nothing. For
        /// example, keyA 90 and keyB 3 give 89 − 89 = 0.
        /// </summary>
        internal static void ReleaseObject<T0>(T0 target, short keyA, char keyB)
        {
            switch ((keyA ^ keyB) - 89)
            {
                case 0:
                    GC.SuppressFinalize(target);
                    break;
                case 1:
                    Monitor.Exit(target);
                    break;
            }
        }

        /// <summary>
        /// (keyB XOR keyA) − 123 picks the comparison: 0 returns first == second, 1 returns first
        /// != second, and anything else returns false.
        /// </summary>
        internal static bool IsSameSymbol<T0, T1>(T1 first, T0 second, char keyA, int keyB) where T0 : SymbolSelection where T1 : SymbolSelection
        {
            switch ((keyB ^ keyA) - 123)
            {
                case 0:
                    return first == second;
                case 1:
                    return first != second;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A result of 0 checks that the file exists, which is false for a non-string or null path;
        /// 1 reports whether the path is null or empty, which is true for a non-string; any other
        /// result returns true.
        /// </summary>
        internal static bool IsPathUsable<T0>(T0 path, char keyA, short keyB) where T0 : class
        {
            switch ((keyB ^ keyA) - 46)
            {
                case 0:
                    return File.Exists(path as string);
                case 1:
                    return string.IsNullOrEmpty(path as string);
                default:
                    return true;
            }
        }

        internal static void SetWarningState<T0>(T0 book, bool visible, short keyA, int keyB) where T0 : CtlBaseBook
        {
            book.SetWarningVisibility(visible);
        }

        internal static void SetControlLocation<T0>(T0 control, Point location, short keyA, int keyB) where T0 : Control
        {
            control.Location = location;
        }

        internal static RibbonLocalization GetRibbonLocalization<T0>(T0 ribbon, int keyA, int keyB) where T0 : RibbonControl
        {
            return ribbon.SystemText;
        }

        internal static void SetSymbolColor<T0>(T0 button, Color color, short keyA, int keyB) where T0 : ButtonItem
        {
            button.SymbolColor = color;
        }

        internal static Color GetBackColor<T0>(T0 control, int keyA, int keyB) where T0 : Control
        {
            return control.BackColor;
        }

        /// <summary>
        /// Selects between creating the control (0) and suspending its layout (1); other results do
        /// nothing, and a suspended layout needs a matching ResumeLayout call.
        /// </summary>
        internal static void SuspendControl<T0>(T0 control, char keyA, int keyB) where T0 : Control
        {
            switch ((keyB ^ keyA) - 66)
            {
                case 0:
                    control.CreateControl();
                    break;
                case 1:
                    control.SuspendLayout();
                    break;
            }
        }

        internal static Array GetEnumValues<T0>(T0 enumType, short keyA, short keyB) where T0 : Type
        {
            return Enum.GetValues(enumType);
        }

        internal static void SetProfitLossPriceType<T0>(T0 book, ProfitLossPrice priceType, int keyA, int keyB) where T0 : CtlBaseBook
        {
            book.ProfitLossPriceType = priceType;
        }

        internal static void SetCellColumnSpan<T0, T1>(T1 panel, T0 control, int span, short keyA, int keyB) where T0 : Control where T1 : TableLayoutPanel
        {
            panel.SetColumnSpan(control, span);
        }

        internal static bool IsConnected<T0>(T0 book, int keyA, int keyB) where T0 : CtlBaseBook
        {
            return book.Connected;
        }

        internal static Type GetRuntimeType<T0>(T0 value, char keyA, int keyB)
        {
            return value.GetType();
        }

        internal static string GetTypeFullName<T0>(T0 type, short keyA, int keyB) where T0 : Type
        {
            return type.FullName;
        }

        internal static SymbolSelection GetOrderSymbol<T0>(T0 order, int keyA, int keyB) where T0 : SingleRealMarketOrder
        {
            return order.Symbol;
        }

        internal static Control GetParentControl<T0>(T0 control, short keyA, char keyB) where T0 : Control
        {
            return control.Parent;
        }

        /// <summary>
        /// Returns the base color for 0, the canvas color for 1, and the empty default Color for
        /// anything else.
        /// </summary>
        internal static Color GetMetroColor(ref MetroColorGeneratorParameters parameters, char keyA, short keyB)
        {
            switch ((keyA ^ keyB) - 88)
            {
                case 0:
                    return parameters.BaseColor;
                case 1:
                    return parameters.CanvasColor;
                default:
                    return default(Color);
            }
        }

        internal static double GetOrderAmount<T0>(T0 symbol, double quantity, double price, int keyA, char keyB) where T0 : SymbolSelection
        {
            return symbol.GetOrderAmount(quantity, price);
        }

        internal static void RestartStopwatch<T0>(T0 stopwatch, short keyA, char keyB) where T0 : Stopwatch
        {
            stopwatch.Restart();
        }

        /// <summary>
        /// Forwards to the order confirmation dialog; confirmed is passed by reference so that call
        /// can update it.
        /// </summary>
        internal static bool ConfirmOrderRequest<T0>(T0 request, double price, ref bool confirmed, char keyA, int keyB) where T0 : OrderRequest
        {
            return FrmOrderConfirmation.AskOrderConfirm(request, price, ref confirmed);
        }

        internal static double GetInputValue<T0>(T0 input, char keyA, short keyB) where T0 : DoubleInput
        {
            return input.Value;
        }

        /// <summary>
        /// Returns whatever TickCache.TryGetLast reports for the symbol.
        /// </summary>
        internal static double GetLastPrice<T0>(T0 symbol, char keyA, int keyB) where T0 : SymbolSelection
        {
            return TickCache.TryGetLast(symbol);
        }

        internal static object GetControlTag<T0>(T0 control, int keyA, short keyB) where T0 : Control
        {
            return control.Tag;
        }

        internal static void SetChecked<T0>(T0 item, bool isChecked, int keyA, char keyB) where T0 : ToolStripMenuItem
        {
            item.Checked = isChecked;
        }

        internal static SuperTabControlBox GetControlBox<T0>(T0 tabControl, char keyA, int keyB) where T0 : SuperTabControl
        {
            return tabControl.ControlBox;
        }

        internal static SuperTabCloseBox GetCloseBox<T0>(T0 controlBox, short keyA, int keyB) where T0 : SuperTabControlBox
        {
            return controlBox.CloseBox;
        }

        internal static SubItemsCollection GetSubItems<T0>(T0 item, short keyA, short keyB) where T0 : BaseItem
        {
            return item.SubItems;
        }

        internal static void SetTabAlignment<T0>(T0 tabControl, eTabStripAlignment alignment, char keyA, char keyB) where T0 : SuperTabControl
        {
            tabControl.TabAlignment = alignment;
        }

        internal static void SetPredefinedColor<T0>(T0 tabItem, eTabItemColor color, char keyA, short keyB) where T0 : SuperTabItem
        {
            tabItem.PredefinedColor = color;
        }

        internal static ColorEx GetBorderColor<T0>(T0 style, char keyA, char keyB) where T0 : ItemStyle
        {
            return style.BorderColor;
        }

        internal static ElementStyle GetBackgroundStyle<T0>(T0 control, int keyA, short keyB) where T0 : VisualControlBase
        {
            return control.BackgroundStyle;
        }

        /// <summary>
        /// A className that is not a string is stored as null because of the as cast.
        /// </summary>
        internal static void SetElementClass<T0, T1>(T1 style, T0 className, int keyA, int keyB) where T0 : class where T1 : ElementStyle
        {
            style.Class = className as string;
        }

        internal static InputButtonSettings GetButtonSettings<T0>(T0 input, int keyA, short keyB) where T0 : NumericInputBase
        {
            return input.ButtonFreeText;
        }

        internal static void SetValueChangedTrigger<T0>(T0 input, eTriggerType trigger, short keyA, char keyB) where T0 : NumericInputBase
        {
            input.ValueChangedTrigger = trigger;
        }

        /// <summary>
        /// A format that is not a string reaches DebugFormat as null because of the as cast.
        /// </summary>
        internal static void LogDebug<T0, T1, T2>(T1 logger, T0 format, T2 argument, char keyA, int keyB) where T0 : class where T1 : Logger
        {
            logger.DebugFormat(format as string, argument);
        }

        internal static void SetAntialias<T0>(T0 graphics, bool antialias, int keyA, short keyB) where T0 : D2DGraphics
        {
            graphics.Antialias = antialias;
        }

        /// <summary>
        /// 0 begins and 1 ends rendering on the graphics; callers must pair the two calls around
        /// their drawing.
        /// </summary>
        internal static void RenderFrame<T0>(T0 graphics, char keyA, int keyB) where T0 : D2DGraphics
        {
            switch ((keyB ^ keyA) - 63)
            {
                case 0:
                    graphics.BeginRender();
                    break;
                case 1:
                    graphics.EndRender();
                    break;
            }
        }

        internal static int GetRectangleWidth(ref Rectangle rectangle, char keyA, char keyB)
        {
            return rectangle.Width;
        }

        internal static D2DColor ToD2DColor(Color color, int keyA, int keyB)
        {
            return D2DColor.FromGDIColor(color);
        }

        internal static Font GetControlFont<T0>(T0 control, char keyA, char keyB) where T0 : Control
        {
            return control.Font;
        }

        internal static int GetSizeWidth(ref Size size, char keyA, short keyB)
        {
            return size.Width;
        }

        internal static void DrawRectangleOutline<T0>(T0 graphics, D2DRect rect, D2DColor color, float weight, D2DDashStyle dashStyle, D2DCapStyle startCap, D2DCapStyle endCap, D2DCapStyle dashCap, D2DLineJoinStyle lineJoin, float[] dashPattern, short keyA, short keyB) where T0 : D2DGraphics
        {
            graphics.DrawRectangle(rect, color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, dashPattern);
        }

        /// <summary>
        /// None leaves the background untouched, Order marks a level with a pending order at that
        /// price, and Up and Down come from LevelAggregator when a value rises or falls.
        /// </summary>
        private enum CellHighlight
        {
            None = 0,
            Order = 1,
            Up = 2,
            Down = 3
        }

        /// <summary>
        /// Rectangles start as NaN and stay so until LayoutCells fills them; price and offerPrice
        /// remain null until DrawRows stores a bid or ask price.
        /// </summary>
        private sealed class BookCell
        {
            public double? price;
            public double? offerPrice;
            public D2DRect timeRect = D2DRect.NaN;
            public D2DRect volumeRect = D2DRect.NaN;
            public D2DRect bidRect = D2DRect.NaN;
            public D2DRect askRect = D2DRect.NaN;
            public D2DRect priceRect = D2DRect.NaN;
            public D2DRect sizeRect = D2DRect.NaN;
            public float bottom = float.NaN;
        }

        /// <summary>
        /// Tracks one column of one row: tracker.ratio holds the last recorded value and
        /// tracker.offset the timestamp of the last detected change; ratio starts as NaN.
        /// </summary>
        private sealed class LevelAggregator
        {
            private CellHighlight highlight;
            private BookTimeSalesGridDX.ScrollState tracker;

            public LevelAggregator()
            {
                tracker = new BookTimeSalesGridDX.ScrollState();
                tracker.ratio = double.NaN;
            }

            /// <summary>
            /// Compares value with the previous one; a difference above double.Epsilon sets Up or
            /// Down and stamps the time, otherwise None. For example, 100.25 followed by 100.5
            /// gives Up. The highlight is overwritten on every call.
            /// </summary>
            public void Record(double value)
            {
                CellHighlight change = CellHighlight.None;
                if (!BookTimeSalesGridDX.IsValidNumber(tracker.ratio, 210, 151)
                    && BookTimeSalesGridDX.AbsoluteValue(value - tracker.ratio, 984, 962) > double.Epsilon)
                {
                    change = value > tracker.ratio ? CellHighlight.Up : CellHighlight.Down;
                    tracker.offset = ButtonStyle.GetTickTimestamp(807, 805);
                }
                highlight = change;
                tracker.ratio = value;
            }

            /// <summary>
            /// Returns the result of the latest Record, or None once more than 100 timestamp units
            /// have passed since the last detected change.
            /// </summary>
            public CellHighlight Evaluate()
            {
                if (ButtonStyle.GetTickTimestamp(356, 358) - tracker.offset > 100)
                {
                    return CellHighlight.None;
                }
                return highlight;
            }
        }

        /// <summary>
        /// Holds one tracker per drawn column; DrawRows writes bid values into askDepth, askPrice
        /// and bidPrice, and ask values into bidVolume, bidDepth and askVolume.
        /// </summary>
        private sealed class BookRow
        {
            public readonly LevelAggregator bidVolume = new LevelAggregator();
            public readonly LevelAggregator askVolume = new LevelAggregator();
            public readonly LevelAggregator bidDepth = new LevelAggregator();
            public readonly LevelAggregator askDepth = new LevelAggregator();
            public readonly LevelAggregator bidPrice = new LevelAggregator();
            public readonly LevelAggregator askPrice = new LevelAggregator();
        }

        internal sealed class PriceList
        {
            internal List<double> values;
        }

        internal sealed class GridState
        {
            internal ThreadSafeObject<MarketDepth> depthHolder;
            internal int threadId;
            internal HandleRef handle;
            internal float dpiScale;
            internal BitmapCanvas resources;
            internal IContainer container;
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct RibbonParts
        {
            internal QatCustomizeItem customizeItem;
            internal ImageList imageList;
            internal PanelEx panel;
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct CachedSize
        {
            internal D2DSize size;
        }
    }
}
