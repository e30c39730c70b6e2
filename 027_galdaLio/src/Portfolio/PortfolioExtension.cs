using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace galdaLio.Portfolio
{
    /// <summary>
    /// Base class for portfolio extensions.
    /// </summary>
    public class PortfolioExtension : IDisposable
    {
        /// <summary>
        /// Registered extension types.
        /// </summary>
        public static HashSet<Type> RegisteredExtensions = new HashSet<Type>();

        /// <summary>
        /// Active portfolio
        /// </summary>
        protected PortfolioData m_portfolio;

        /// <summary>
        /// Show Extension Form
        /// </summary>
        [NonSerialized]
        protected Form m_extensionForm;

        /// <summary>
        /// Set once the extension has been disposed
        /// </summary>
        private bool Zombified;

        /// <summary>
        /// Active Extension
        /// </summary>
        [NonSerialized] 
        protected bool m_active = true;

        /// <summary>
        /// Standard Constructor - assigns an owner.
        /// </summary>
        /// <param name="owner">unique porfolio settings of the current instance</param>
        public PortfolioExtension(ref PortfolioData owner)
        {
            // Only the reference is kept; changes made through it reach the owner's portfolio.
            m_portfolio = owner;
        }

        /// <summary>
        /// Owner of this extension
        /// </summary>
        public virtual PortfolioData Portfolio
        {
            get { return m_portfolio; }
            set { m_portfolio = value; }
        }

        /// <summary>
        /// Is an extension form implemented in this instance?
        /// </summary>
        public virtual bool HasExtensionForm
        {
            get { return false; }
        }
        
        /// <summary>
        /// Show an extension form
        /// </summary>
        public virtual Form ExtensionForm
        {
            get
            {
                // The form is created lazily on the first request and reused until it is disposed;
                // extensions that report no form always get null, even if CreateExtensionForm is
                // overridden.
                if (!HasExtensionForm)
                    return null;
                if (m_extensionForm == null || m_extensionForm.IsDisposed)
                    m_extensionForm = CreateExtensionForm();
                return m_extensionForm;
            }
        }

        /// <inheritdoc />
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call return at once, so the form is not closed twice
            // and the portfolio is released only once.
            if (Zombified)
                return;
            // The form is touched only when called from Dispose(); otherwise only the portfolio
            // reference is dropped.
            if (disposing)
                CloseAllExtensionForms();
            m_portfolio = null;
            Zombified = true;
        }
        /// <summary>
        /// Dispose the object | call <see cref="Dispose(bool)"/> without parameters
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Execute this extension instance
        /// </summary>
        /// <param name="analysisDate">Time to analyze the closing conditions</param>
        public virtual void Exec(DateTime analysisDate)
        {
        }

        /// <summary>
        /// Serialize all data to a chunk of bytes to be saved to the database.
        /// </summary>
        /// <returns>bytes</returns>
        public virtual List<byte> GetExtensionData()
        {
            // The base class has no data of its own, so callers must handle a null result.
            return null;
        }
        
        /// <summary>
        /// Set the extension data after deserializing it.
        /// </summary>
        /// <param name="data">byte from the database</param>
        public virtual void SetExtensionData(List<byte> data)
        {
        }

        /// <summary>
        /// is the converted data available in the right format and ready for serialization?
        /// </summary>
        /// <param name="data">raw bytes from the database</param>
        /// <returns>true if correct</returns>
        public virtual bool CheckData(List<byte> data)
        {
            // Without an override, every stored chunk is rejected.
            return false;
        }

        /// <summary>
        /// Create a designated extension form - override this method with a custom constructor.
        /// </summary>
        /// <returns>null</returns>
        protected virtual Form CreateExtensionForm()
        {
            return null;
        }

        /// <summary>
        /// Close the extension form, on its own thread if required.
        /// </summary>
        public virtual void CloseAllExtensionForms()
        {
            // A form that was never created, or is already disposed or being disposed, needs no
            // closing, and calling Close on it would fail.
            if (m_extensionForm == null)
                return;
            if (m_extensionForm.IsDisposed)
                return;
            if (m_extensionForm.Disposing)
                return;
            if (m_extensionForm.InvokeRequired)
            {
                // Invoke blocks until the UI thread has closed the form and cleared the field, so
                // the caller never returns while the form is still open.
                m_extensionForm.Invoke(new MethodInvoker(CloseExtensionForm));
                return;
            }
            // Clearing the field after closing lets the ExtensionForm getter build a fresh form on
            // the next request instead of returning the closed one.
            m_extensionForm.Close();
            m_extensionForm = null;
        }
        /// <summary>
        /// Close the extension form and release it
        /// </summary>
        private void CloseExtensionForm()
        {
            m_extensionForm.Close();
            m_extensionForm = null;
        }
        /// <summary>
        /// Active Extension
        /// </summary>
        public virtual bool Active
        {
            get { return m_active; }
            set { m_active = value; }
        }

        /// <summary>
        /// Display name of the extension
        /// </summary>
        public virtual string PrettyName
        {
            // Without an override, the display name is the runtime type name of the subclass.
            get { return GetType().Name; }
        }
    }
}
