/*
 * Draws a horizontal bar that compares bid volume with ask volume from a market depth snapshot, as
 * a Direct2D control. Each frame is drawn into an offscreen bitmap canvas, which OnSizeChanged
 * sizes to the client area times the DPI factor and rebuilds when that size changes. OnRender
 * draws the depth into that bitmap and then copies it to the screen. Depth data comes in through
 * DOMData and sits in a thread-safe holder; when none is set, a one-level depth is built from the
 * latest tick of Symbol. InvalidateAndUpdate may be called from any thread, because off the
 * creating thread it posts a private message that WndProc turns into a repaint on that thread.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using Message = System.Windows.Forms.Message;
using DataFeed;
using calneVo;
using beeUI;
using BitmapRendering;

namespace beeBookDX
{
    public partial class BookMarketPressure : D2DControl
    {
        /// <summary>
        /// Private message id, one above WM_USER (0x0400), used only to move repaint requests onto
        /// the creating thread.
        /// </summary>
        private const int WM_USER_REFRESH = 0x0401;

        private DataFeed.SymbolSelection symbolSelection;
        private D2DSize viewSize;
        /// <summary>
        /// Shared render state: depth holder, bitmap canvas, DPI factor, and the window handle and
        /// thread id captured in the constructor.
        /// </summary>
        private BookGridDX.GridState gridState;

        [System.Security.SecuritySafeCritical]
        static BookMarketPressure()
        {
            ButtonColorsPair.InitializeResourceResolver();
        }

        internal static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            return (Assembly)ResolveEmbeddedAssembly("e248a93b-9150-4af6-96ff-6f8ee4376227", typeof(BookMarketPressure), 194, 22, 16103, args, null);
        }

        public BookMarketPressure()
        {
            gridState = new BookGridDX.GridState();
            gridState.depthHolder = new ThreadSafeObject<MarketDepth>(null);
            viewSize = D2DSize.Empty;
            gridState.dpiScale = 1f;

            InitializeLayout();

            BookGridDX.SuspendControl<Control>(this, '\u0305', 839);

            // The handle is created here so that the HandleRef and thread id recorded below exist
            // before any cross-thread InvalidateAndUpdate call needs them.
            if (!IsHandleCreated)
                this.CreateHandle();

            gridState.handle = new HandleRef(this, Handle);
            // The constructing thread is taken as the control's UI thread; InvalidateAndUpdate
            // compares the calling thread against this id.
            gridState.threadId = Thread.CurrentThread.ManagedThreadId;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The canvas and container are nulled after disposal so later size or render code
                // sees them as absent; the depth holder itself is kept and only emptied.
                gridState.resources?.Dispose();
                gridState.resources = null;

                gridState.container?.Dispose();
                gridState.container = null;

                gridState.depthHolder.Value = null;
            };

            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_USER_REFRESH:
                    // Returns without calling base.WndProc, so default processing never receives
                    // this message.
                    InvalidateAndUpdate(); return;
            }
            base.WndProc(ref m);
        }

        #region D2DControl

        protected override void OnRender(D2DGraphics g)
        {
            if (g is null) return;

            try
            {
                g.Antialias = true;
                SetTextAntialias<D2DGraphics>(g, D2DTextAntialiasMode.Grayscale, '\u0222', 567);

                // At design time a grey placeholder with centred text is shown instead of live
                // data.
                if (DesignMode)
                {
                    var rect = new D2DRect(0f, 0f, viewSize.width, viewSize.height);
                    g.FillRectangle(rect, D2DColor.DarkGray);

                    g.DrawText(BookMicroChart.LookupString(15L, 1393219767, 8), D2DColor.White, this.Font, rect,
                        DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
                        DWriteFontWeight.Normal,
                        DWriteFontStyle.Normal,
                        DWriteFontStretch.Normal,
                        DWriteWordWrapping.NoWrap,
                        DWriteTextOptions.None);
                }
                else if (
                    gridState.resources?.GetGraphics() is D2DBitmapGraphics bg &&
                    gridState.resources.GetSize().width > 0f &&
                    gridState.resources.GetSize().height > 0f)
                {
                    // Reached only when the canvas exists with a positive size; the depth is drawn
                    // between two frame calls on the bitmap graphics, then the bitmap is drawn at
                    // its own size.
                    BookGridDX.RenderFrame<D2DGraphics>(bg, '\u0108', 311);
                    DrawDepth(bg);
                    BookGridDX.RenderFrame<D2DGraphics>(bg, '\u0209', 585);

                    g.DrawBitmap(
                        bg,
                        new unvell.D2DLib.D2DRect(0.0f, 0.0f, gridState.resources.GetSize().width, gridState.resources.GetSize().height),
                        opacity: 1.0f,
                        interpolationMode: D2DBitmapInterpolationMode.Linear);
                }
            } catch (System.Exception ex) 
            { 
                // An exception in a frame is logged and not rethrown out of the paint handler.
                zalneBex.Logger.Main.Error(ex); 
            };
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            Device.Resize();
            // The factor is 96 divided by the returned value, so a return of 144 gives about 0.667
            // and a 300×30 client yields a 200×20 view.
            gridState.dpiScale = 96f / ButtonStyle.GetControlHeightDpi<Control>(this, 0, 0);

            base.OnSizeChanged(e);

            viewSize = new D2DSize(ClientRectangle.Width * gridState.dpiScale, ClientRectangle.Height * gridState.dpiScale);

            // The canvas is discarded only when its size differs from the new view size; an
            // unchanged size keeps the existing bitmap.
            if (gridState.resources != null &&
                (Math.Abs(gridState.resources.GetSize().width - viewSize.width) > float.Epsilon ||
                 Math.Abs(gridState.resources.GetSize().height - viewSize.height) > float.Epsilon))
            {
                gridState.resources.Dispose();
                gridState.resources = null;
            }

            // A zero-width or zero-height view leaves resources null, which makes OnRender skip
            // drawing.
            if (gridState.resources == null && viewSize.width > 0f && viewSize.height > 0f)
                gridState.resources = new BitmapCanvas(Device.CreateBitmapGraphics(viewSize), viewSize);
        }

        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            // Reruns the size logic only when the derived scale actually changed.
            if (Math.Abs(96f / ButtonStyle.GetControlHeightDpi<Control>(this, 0, 0) - gridState.dpiScale) > float.Epsilon)
                OnSizeChanged(e);

            base.OnDpiChangedAfterParent(e);
        }

        protected override void OnDpiChangedBeforeParent(EventArgs e)
        {
            if (Math.Abs(96f / ButtonStyle.GetControlHeightDpi<Control>(this, 0, 0) - gridState.dpiScale) > float.Epsilon)
                OnSizeChanged(e);

            base.OnDpiChangedBeforeParent(e);
        }

        private void DrawDepth(D2DGraphics D)
        {
            if (D is null) return;

            MarketDepth depth = gridState.depthHolder.Value;
            // With no depth supplied, both Symbol and a tick snapshot are required or nothing is
            // drawn; the built depth is local and never stored, so it is rebuilt every frame.
            if (depth is null)
            {
                var pair = new DepthItemPair();

                if (Symbol == null) return;
                if (!(ButtonColorsPair.GetTickSnapshot<SymbolSelection>(Symbol, 878, 827) is Tick last)) return;

                depth = new MarketDepth();
                BookMicroChart.SetMarketDepthRows<MarketDepth>(depth, 1, 532, 592);
                depth.BidOrders.Clear();
                depth.AskOrders.Clear();

                pair.First = new MarketDepthItem(
                    depth,
                    BookMicroChart.GetTickValue<Tick>(last, '\u00AC', 159),
                    ButtonColorsPair.GetQuoteValue<Tick>(last, '\u037B', 785));
                pair.Second = new MarketDepthItem(
                    depth,
                    ButtonColorsPair.GetQuoteValue<Tick>(last, '\u0198', 499),
                    BookMicroChart.GetTickValue<Tick>(last, '\u02AE', 668));

                // Each side gets a single entry under key 0.
                depth.BidOrders.AddOrUpdate(0, pair.First, pair.GetFirst);
                depth.AskOrders.AddOrUpdate(0, pair.Second, pair.GetSecond);
            }

            var colorParameters = ButtonColorsPair.GetMetroColorParameters('\u03E3', '\u03F4');
            int luminance = GetLuminance(BookGridDX.GetMetroColor(ref colorParameters, '\u02E3', 699), 476, 481);
            // A luminance above 127 picks the darker green and red, otherwise the paler green and
            // coral.
            var bidColor = luminance > 127 ? D2DColor.Green : D2DColor.PaleGreen;
            var askColor = luminance > 127 ? D2DColor.Red : D2DColor.Coral;

            var mixedColor = BookTimeSalesGridDX.AddColors(
                ButtonColorsPair.ScaleColor(bidColor, 0.5f, 189, 195),
                ButtonColorsPair.ScaleColor(askColor, 0.5f, 489, 407), 440, 468);
            // The text colour is the inverse of a half-and-half mix of the bid and ask colours, so
            // one colour serves over both halves of the bar.
            var textColor = BookTimeSalesGridDX.InvertColor(ref mixedColor, 736, '\u029E');

            var R = new D2DRect(0, 0, viewSize.width, viewSize.height);

            // Only entries with keys up to 5 are summed; a null order collection yields a null
            // sum, which counts as 0 below.
            var bidVolume = depth.BidOrders?.Where(_ => _.Key <= 5)?.Sum(_ => _.Value.Size);
            var askVolume = depth.AskOrders?.Where(_ => _.Key <= 5)?.Sum(_ => _.Value.Size);

            var total = (bidVolume.GetValueOrDefault() + askVolume.GetValueOrDefault());
            // With no volume on either side the whole area is filled with a theme colour, which
            // also avoids dividing by zero.
            if (Math.Abs(total) < double.Epsilon)
            {
                var emptyParameters = ButtonColorsPair.GetMetroColorParameters('\u030F', '\u0318');
                D.FillRectangle(R, BookGridDX.ToD2DColor(BookGridDX.GetMetroColor(ref emptyParameters, '\u00B2', 234), 419, 481));
            }
            else
            {
                // Example: bid 300, ask 100, width 200 gives split = 0.75 × 200 = 150; the ask
                // colour fills the whole area, then the bid colour covers the left 150.
                var split = (float)(bidVolume.GetValueOrDefault() / total) * viewSize.width;

                D.FillRectangle(R, askColor);
                D.FillRectangle(0f, 0f, split, viewSize.height, bidColor);
            };
            
            // The label is centred over the bar, follows the control font's bold and italic, and
            // is clipped to the area.
            D.DrawText(BookMicroChart.LookupString(3L, 1393219747, 5), textColor, Font, R,
                DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
                this.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                this.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                DWriteFontStretch.Normal,
                DWriteWordWrapping.NoWrap,
                DWriteTextOptions.Clip);
        }

        public void InvalidateAndUpdate()
        {
            // Returns quietly with no handle or while disposing, so feed threads can call this
            // without checks.
            if (!IsHandleCreated)
                return;

            if (IsDisposed || Disposing)
                return;

            // From another thread it posts WM_USER_REFRESH to the stored handle and returns at
            // once; on the UI thread it invalidates and forces a synchronous paint with Update.
            if (Thread.CurrentThread.ManagedThreadId != gridState.threadId)
                UIExtensions.PostMessage(gridState.handle, WM_USER_REFRESH, IntPtr.Zero, IntPtr.Zero);
            else
            {
                base.Invalidate();
                base.Update();
            };
        }

        #endregion

        #region Properties

        /// <summary>
        /// Setting only stores into the thread-safe holder and does not repaint; callers follow
        /// with InvalidateAndUpdate.
        /// </summary>
        public DataFeed.MarketDepth DOMData
        {
            get
            {
                return gridState.depthHolder.Value;
            }
            set
            {
                gridState.depthHolder.Value = value;
            }
        }

        /// <summary>
        /// Read by DrawDepth only when DOMData is null; setting it does not trigger a repaint.
        /// </summary>
        public DataFeed.SymbolSelection Symbol
        {
            get
            {
                return symbolSelection;
            }
            set
            {
                symbolSelection = value;
            }
        }

        #endregion

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeLayout()
        {
            this.SuspendLayout();
            // 
            // BookMarketPressure
            // 
            this.Font = new System.Drawing.Font(BookMicroChart.LookupString(3L, 1393220985, 1), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResumeLayout(false);

        }

        #endregion
    }
}
