/*
 * A base login control that tells its host about cancel and continue through two events, which
 * derived code fires with the protected Raise methods. The layout and validation methods do
 * nothing here and can be overridden.
 */
using System;
using System.Windows.Forms;

namespace DataFeed
{
    public partial class LoginControl : UserControl
    {
        public event EventHandler OnCancel;

        /// <summary>
        /// Raises the OnCancel event.
        /// </summary>
        protected virtual void RaiseOnCancel()
        {
            // Copying to a local means a handler removed by another thread between the check and
            // the call cannot cause a null call.
            EventHandler handler = OnCancel;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public event EventHandler OnContinue;

        /// <summary>
        /// Raises the OnContinue event.
        /// </summary>
        protected virtual void RaiseOnContinue()
        {
            EventHandler handler = OnContinue;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public LoginControl()
        {
        }

        public virtual void SmallLayout()
        {
        }

        public virtual void LargeLayout()
        {
        }

        /// <summary>
        /// The base version accepts any input.
        /// </summary>
        public virtual bool ValidateLoginParameters()
        {
            return true;
        }
    }
}
