/*
 * Base Windows Forms control for book settings that keeps the symbol given at construction and
 * raises a settings-changed event that subscribers can join from any thread. The two order-request
 * hooks are virtual, and by default they leave the request untouched and return true. Derived
 * controls call FireSettingsChanged to notify subscribers.
 */
using DevComponents.DotNetBar;
using calneVo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DataFeed
{
    public partial class BookSettingsControl : System.Windows.Forms.UserControl
    {
        protected SymbolSelection m_symbol;

        /// <summary>
        /// Backing delegate for OnSettingsChanged; it is null while nobody is subscribed.
        /// </summary>
        private EventHandler OnSettingsChangedDelegate;

        public event EventHandler OnSettingsChanged
        {
            add
            {
                EventHandler original_handler, current_handler, new_handler;
                // If another thread replaced the delegate between the read and the swap,
                // CompareExchange returns that newer value, so the loop recombines from it and no
                // subscription is lost.
                do
                {
                    original_handler = this.OnSettingsChangedDelegate;
                    current_handler = original_handler;
                    new_handler = (EventHandler) Delegate.Combine(current_handler, value);
                }
                while (Interlocked.CompareExchange<EventHandler>(ref this.OnSettingsChangedDelegate, new_handler, current_handler) != (object) original_handler);
            }
            remove
            {
                EventHandler original_handler, current_handler, new_handler;
                // Same retry pattern as add; Delegate.Remove yields null once the last handler is
                // removed.
                do
                {
                    original_handler = this.OnSettingsChangedDelegate;
                    current_handler = original_handler;
                    new_handler = (EventHandler) Delegate.Remove(current_handler, value);
                }
                while (Interlocked.CompareExchange<EventHandler>(ref this.OnSettingsChangedDelegate, new_handler, current_handler) != (object) original_handler);
            }
        }

        protected virtual void FireSettingsChanged()
        {
            // Copying to a local means an unsubscribe on another thread after this read cannot
            // turn the invoke into a null call.
            EventHandler changed = OnSettingsChangedDelegate;
            changed?.Invoke(this, EventArgs.Empty);
        }

#region implement order request common
        /// <summary>
        /// Default returns true without touching the request; overrides receive it by ref and can
        /// modify it.
        /// </summary>
        public virtual bool ApplySettingsToOrderRequest(ref OrderRequest request)
        {
            return true;
        }

        public virtual bool ApplySettingsToOrderRequest(ref MultiLegOrderRequest request)
        {
            return true;
        }

#endregion

#region CompilerGenerated

        private System.ComponentModel.IContainer components;

#endregion CompilerGenerated

        public BookSettingsControl()
        {
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();
            // Stays null here, so derived code must allow for a missing symbol.
            m_symbol = null;
        }

        public BookSettingsControl(SymbolSelection symbol)
        {
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();
            m_symbol = symbol;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not from finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

#region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Size = new System.Drawing.Size(306, 28);
        }
#endregion
    }
}
