/*
 * Base class for extensions attached to a PortfolioData, holding the owning portfolio, an active
 * flag and an optional Windows Forms window that is built lazily. Subclasses opt in by overriding
 * HasExtensionForm and CreateExtensionForm, run work through Exec for an analysis date, and
 * exchange byte lists through the data methods. Disposing closes the window, on its own UI thread
 * if needed, and then drops the portfolio reference.
 */
using galdaLio;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace galdaLio
{
    public class PortfolioExtension : IDisposable
    {
        /// <summary>
        /// Static, so one set is shared by every instance and subclass, and a Type added twice is
        /// kept once.
        /// </summary>
        public static HashSet<Type> RegisteredExtensions = new HashSet<Type>();

        protected PortfolioData m_portfolio;
        [NonSerialized]
        protected Form m_extensionForm = null;
        [NonSerialized]
        protected bool m_active = true;

        public virtual PortfolioData Portfolio
        {
            get { return m_portfolio; }
            set { m_portfolio = value; }
        }
        public virtual bool HasExtensionForm
        {
            get { return false; }
        }
        public virtual Form ExtensionForm
        {
            get
            {
                if (!HasExtensionForm)
                    return null;

                // Created on first read and again once the form is disposed. If
                // CreateExtensionForm returns null, each read tries again.
                if (m_extensionForm == null || m_extensionForm.IsDisposed)
                    m_extensionForm = CreateExtensionForm();

                return m_extensionForm;
            }
        }
        public virtual bool Active
        {
            get { return m_active; }
            set { m_active = value; }
        }
        public virtual string PrettyName
        {
            get { return this.GetType().Name; }
        }

        /// <summary>
        /// owner is only read, so reassigning the caller's variable later does not change
        /// m_portfolio.
        /// </summary>
        public PortfolioExtension(ref PortfolioData owner)
        {
            m_portfolio = owner;
        }

        private bool disposed = false;
        /// <summary>
        /// The disposed flag turns a second call into a no-op. The form is closed only when
        /// disposing is true, but the portfolio reference is cleared either way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    CloseAllExtensionForms();
                }
                m_portfolio = null;
                disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public virtual void Exec(DateTime analysisDate)
        {
        }
        public virtual List<byte> GetExtensionData()
        {
            return null;
        }
        public virtual void SetExtensionData(List<byte> data)
        {
        }
        public virtual bool CheckData(List<byte> data)
        {
            // The base accepts no data, null included.
            return false;
        }

        protected virtual Form CreateExtensionForm()
        {
            return null;
        }
        public virtual void CloseAllExtensionForms()
        {
            if (m_extensionForm != null && !m_extensionForm.IsDisposed)
            {
                // Form calls must run on the thread that owns the handle, and Invoke waits until
                // ExtensionForm_Close has finished there.
                if (m_extensionForm.InvokeRequired)
                    m_extensionForm.Invoke(new MethodInvoker(ExtensionForm_Close));
                else
                    ExtensionForm_Close();
            }
        }

        private void ExtensionForm_Close()
        {
            m_extensionForm.Close();
            // With the field null, the next ExtensionForm read builds a new form.
            m_extensionForm = null;
        }
    }
}
