using App.OptionStrategyEditors;
using galdaLio.Strategies;
using IxroLio.UI.Controls;
using IxroLio.UI.Controls.Parts;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace IxroLio.UI
{
    /// <summary>
    /// Provides a base class for implementing custom UserControls that supports the following:
    /// -	"Programmatic" sizing that instructs the control to set its size to the most optimal
    /// one for its current state.
    /// -   Redrawing requests made from other threads are posted to the owner thread.
    /// 
    /// The subclasses leverage the mentioned features by overriding a number of methods as 
    /// specified below.
    /// 
    /// For custom size adjustments:
    /// - Override INT_AutoSize() and perform custom operations.
    /// 
    /// For custom redrawing logic:
    /// - Override INT_FullRedraw() and INT_Redraw()
    /// 
    /// Subclasses can also access the current Strategy context, and you can also
    /// hook the AfterFastRedraw and AfterFullRedraw event.
    /// </summary>
    public partial class AbstractPartControl :
        UserControl
    {
        #region Public interface

        /// <summary>
        /// Gets/Sets the strategy that the derived control shows.
        /// When set, the derived control should in turn render itself accordingly.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual StrategyContext Strategy
        {
            get
            {
                return
                    strategy;
            }
            set
            {
                strategy =
                    value;

                // A null strategy leaves the pending-redraw flag as it is; a non-null one makes
                // the next FastRedraw run a full redraw instead. The setter itself draws nothing.
                if (strategy != null)
                {
                    m_fullRedrawRequired =
                        true;
                }
            }
        }

        /// <summary>
        /// Gets/Sets an internal indicator to state that control should perform auto size. Derived
        /// classes should reset this flag, after they have started to render the
        /// control
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool AutoSizeRequired
        {
            get
            {
                return
                    m_autoSize;
            }
            set
            {
                m_autoSize =
                    value;
            }
        }

        /// <summary>
        /// Gets/Sets an internal indicator to state that control should perform full redraw as 
        /// soon as possible. Derived classes should reset this flag, after they have started 
        /// to render the control
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool FullRedrawRequired
        {
            get
            {
                return
                    m_fullRedrawRequired;
            }
            set
            {
                m_fullRedrawRequired =
                    value;
            }
        }

        /// <summary>
        /// If set to true, INT_AutoSize() of my control will be called after I've
        /// performed a full redraw
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool AutoSizeAfterFullRedraw
        {
            get
            {
                return
                    m_autoSizeAfterFullRedraw;
            }
            set
            {
                m_autoSizeAfterFullRedraw =
                    value;
            }
        }

        /// <summary>
        /// Fired when the control have been completely redrawn
        /// </summary>
        public event EventHandler<EventArgs> AfterFullRedraw;

        /// <summary>
        /// Fired when the control have been "fastly redrawn"
        /// </summary>
        public event EventHandler<EventArgs> AfterFastRedraw;
        #endregion
     
        #region Overridables
        /// <summary>
        /// Raises AfterFullRedraw
        /// </summary>
        protected virtual void FireAfterFullRedraw()
        {
            // Subscribers are notified only when both checks return false; otherwise the event is
            // silently skipped.
            if (OptionEditorForm.IsControlDisposed<Control>(this, 'ʶ', 'ʣ') ||
                CtlFuturesTermStructure.EvaluateControlState<Control>(this, 729, 757))
            {
                return;
            }
            // The null-conditional invoke reads the delegate once, so an empty invocation list
            // raises nothing and throws nothing.
            AfterFullRedraw?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises AfterFastRedraw
        /// </summary>
        protected virtual void FireAfterFastRedraw()
        {
            if (OptionEditorForm.IsControlDisposed<Control>(this, '5', ' ') ||
                CtlFuturesTermStructure.EvaluateControlState<Control>(this, 20, 56))
            {
                return;
            }
            AfterFastRedraw?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Private stuff

        /// <summary>
        /// Determines if the control requires a full redraw, which is used by fast
        /// redraw to determine to perform incremental- or full redraw
        /// </summary>
        protected bool m_fullRedrawRequired = true;

        /// <summary>
        /// Construction must happen on the UI thread that will pump this control's messages,
        /// because that thread's id is recorded below as the owner.
        /// </summary>
        public AbstractPartControl() : base()
        {
            InitializeComponent();

            PortfolioHistoryDialog.ShowControl<Control>(this, 693, 752);

            // The window handle has to exist before HWND is cached; requests forwarded from other
            // threads are addressed to it.
            if (!CtlStrategyPropertiesHorizontalSnapshot.IsHandleReady<Control>(this, 212, 'ò'))
            {
                CreateHandle();
            }

            HWND =
                new HandleRef(this, Handle);

            // Every public render method compares the calling thread against this id to decide
            // between running directly and forwarding to the window.
            m_guiThreadID =
                Thread.CurrentThread.ManagedThreadId;

            InitializeChildControls();
        }

        /// <summary>
        /// Initializes my child controls
        /// </summary>
        private static void InitializeChildControls()
        {
        }

        private void InitializeComponent()
        {
            UnderlyingEditorControl.RefreshControlLayout<Control>(this, 362, 'œ');
            this.DoubleBuffered = true;
            DividendsEditor.SetControlName<string, Control>(this, CtlPortfolioHistoryDataChart.DecodeString(30, 9, 1119915288, 4), 883, 863);
            base.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            // Drops the strategy reference before the base class releases the window and child
            // controls.
            strategy = null;
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // Cast to uint so the id compares directly with the WM_ constants.
            uint message =
                (uint) CtlPortfolioHistoryDataChart.GetMessageId(ref m, 280, 'Ċ');

            switch (message)
            {
                // The three private messages are consumed here and never reach base.WndProc; each
                // re-enters the public method, which now passes the owner-thread check and
                // renders.
                case WM_FULL_REDRAW:
                    FullRedraw();
                    return;
                case WM_FAST_REDRAW:
                    FastRedraw();
                    return;
                case WM_AUTO_SIZE:
                    ImmediateAutoSize();
                    return;
            }

            // Every other message keeps the normal UserControl handling.
            base.WndProc(ref m);
        }
        #endregion
    }
}
