using App.OptionStrategyEditors;
using beeUI;
using IxroLio.UI.Controls;
using System;
using System.Threading;
using System.Windows.Forms;

namespace IxroLio.UI
{
    public partial class AbstractPartControl : UserControl
    {
        #region Public interface

        /// <summary>
        /// Contains the actual rendering of a complete redraw
        /// </summary>
        protected virtual void INT_FullRedraw()
        {
        }

        /// <summary>
        /// Contains the actual rendering of a fast redraw
        /// </summary>
        protected virtual void INT_Redraw()
        {
        }

        /// <summary>
        /// Contains the actual size adjustment
        /// </summary>
        protected virtual void INT_AutoSize()
        {
        }

        /// <summary>
        /// FIRST: Performs a complete redraw of the entire control. Typically invoked when a new
        /// object is set to the control.
        /// 
        /// Override this method for custom full drawing functions
        /// Fires AfterFullRedraw when done.
        /// 
        /// Following methods are invoked in order by this method:
        /// 
        /// 1. INT_FullRedraw()
        ///     Do actual rendering here
        /// 2. INT_AutoSize()
        ///     Do AutoSizing, if AutoSizeAfterFullRedraw is set
        /// 3. FireAfterFullRedraw()
        ///     Do notification after work has been completed
        /// 
        /// Note: When called from another thread, the request is posted to the owner thread.
        /// </summary>
        public virtual void FullRedraw()
        {
            // Exceptions from the checks, from overrides and from AfterFullRedraw handlers are all
            // caught, so a failed redraw gives the caller no signal.
            try
            {
                if (OptionEditorForm.IsControlDisposed<Control>(this, 'i', '|') ||
                    CtlFuturesTermStructure.EvaluateControlState<Control>(this, 141, 161))
                {
                    return;
                }

                // Off the owner thread nothing is rendered here; the request goes to the window
                // and WndProc calls FullRedraw again on the owner thread.
                if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
                {
                    UnderlyingDetailsPanel.SendWindowMessage
                    (
                        HWND,
                        WM_FULL_REDRAW,
                        IntPtr.Zero,
                        IntPtr.Zero,
                        ' ',
                        67
                    );
                    return;
                }

                // Cleared before rendering: if INT_FullRedraw throws, the flag stays false and the
                // next FastRedraw runs only INT_Redraw.
                m_fullRedrawRequired =
                    false;

                INT_FullRedraw();

                // Unlike FastRedraw, this path does not clear m_autoSize, so a pending auto size
                // is still run by a later fast redraw.
                if (m_autoSizeAfterFullRedraw)
                {
                    INT_AutoSize();
                }

                // Raised only when rendering and sizing completed without an exception.
                FireAfterFullRedraw();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Let me first mention the following methods that provide the building blocks of
        /// the rendering methods below:
        /// 
        /// - INT_FullRedraw()
        /// - INT_AutoSize()
        /// - INT_Redraw()
        /// - FireAfterFastRedraw()
        /// 
        /// FIRST: Performs a "fast redraw" of the entire control. This method tries to perform
        /// the redraw by executing only the redrawing logic necesarry, causing faster redrawing.
        /// If a full redraw is required, FullRedraw() is performed instead.
        /// 
        /// Override this method, and for example implement customized incremental redrawing.
        /// 
        /// Following methods are invoked in order by this method:
        /// 
        /// 1. INT_Redraw()
        ///     Do the actual redrawing here using your custom logic
        /// 2. INT_AutoSize()
        ///     Do AutoSizing, if AutoSizeRequired is set
        /// 3. FireAfterFastRedraw()
        ///     Do notification after work has been completed
        /// 
        /// Note: When called from another thread, the request is posted to the owner thread.
        /// </summary>
        public virtual void FastRedraw()
        {
            try
            {
                if (OptionEditorForm.IsControlDisposed<Control>(this, 'ì', 'ù') ||
                    CtlFuturesTermStructure.EvaluateControlState<Control>(this, 445, 401))
                {
                    return;
                }

                // Same forwarding as FullRedraw, using WM_FAST_REDRAW.
                if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
                {
                    UnderlyingDetailsPanel.SendWindowMessage
                    (
                        HWND,
                        WM_FAST_REDRAW,
                        IntPtr.Zero,
                        IntPtr.Zero,
                        'x',
                        27
                    );
                    return;
                }

                // A pending full redraw takes precedence; it raises AfterFullRedraw rather than
                // AfterFastRedraw and leaves m_autoSize set.
                if (m_fullRedrawRequired)
                {
                    FullRedraw();
                    return;
                }

                INT_Redraw();

                if (m_autoSize)
                {
                    // Cleared before sizing, so an INT_AutoSize override may request another auto
                    // size for the next redraw.
                    m_autoSize =
                        false;

                    INT_AutoSize();
                }

                FireAfterFastRedraw();
            }
            catch
            {
            }
        }

        /// <summary>
        /// THIRD: Performs an immediate adjustment of my size according to visible displayable
        /// contents. When called from another thread, the request is posted to the owner thread.
        /// </summary>
        public virtual void ImmediateAutoSize()
        {
            try
            {
                if (OptionEditorForm.IsControlDisposed<Control>(this, 'ϟ', 'ϊ') ||
                    CtlFuturesTermStructure.EvaluateControlState<Control>(this, 281, 309))
                {
                    return;
                }

                if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
                {
                    // Auto-size requests use UIExtensions.PostMessage, not the helper the redraw
                    // methods use.
                    UIExtensions.PostMessage
                    (
                        HWND,
                        WM_AUTO_SIZE,
                        IntPtr.Zero,
                        IntPtr.Zero
                    );
                    return;
                }

                // Clears the pending request so the next FastRedraw does not size a second time.
                m_autoSize =
                    false;

                this.INT_AutoSize();
            }
            catch
            {
            }
        }
        #endregion
    }
}
