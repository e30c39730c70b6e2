using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Portfolio;
using galdaLio;
using SMLocalProvider;
using zalneBex;

namespace galdaLio
{
    /// <summary>
    /// Base class for strategy extensions.
    /// </summary>
    public class StrategyExtension : IDisposable
    {
        /// <summary>
        /// A set of registered extension types.
        /// </summary>
        public static HashSet<Type> RegisteredExtensions = new HashSet<Type>();
        /// <summary>
        /// Default trade price mode.
        /// </summary>
        public static TradeLimitPrice AutoStrategyManagementOrderPriceType = TradeLimitPrice.BestSide;

        static StrategyExtension()
        {
            // Runs once before the type is first used and replaces the BestSide initializer with
            // the value from settings.
            AutoStrategyManagementOrderPriceType = (TradeLimitPrice)beeSettings.Iceberg.Strategy.ExtensionsDefaultTradePrice;
        }

        /// <summary>
        /// Reference to the owner strategy.
        /// </summary>
        protected StrategyContext m_strategy;
        /// <summary>
        /// The extension form. This is checked to be null whenever it's going to be needed and created with CreateExtensionForm if it's null.
        /// </summary>
        [NonSerialized]
        protected Form m_extensionForm = null;

        /// <summary>
        /// Reference to the owner strategy.
        /// </summary>
        public virtual StrategyContext Strategy
        {
            get { return m_strategy; }
            set { m_strategy = value; }
        }

        /// <summary>
        /// True if the extension has an extension form, false otherwise.
        /// </summary>
        public virtual bool HasExtensionForm { get { return false; } }

        /// <summary>
        /// The extension form. This is checked to be null whenever it's going to be needed and created with CreateExtensionForm if it's null.
        /// </summary>
        public virtual Form ExtensionForm 
        {
            get
            {
                // Without a form this returns null, even if CreateExtensionForm is overridden.
                if (!HasExtensionForm)
                    return null;
                // The form is built on first access and cached. After CloseAllExtensionForms
                // clears the field, or once the user has closed it, the next access builds a
                // new one.
                if (m_extensionForm == null || m_extensionForm.IsDisposed)
                    m_extensionForm = CreateExtensionForm();
                return m_extensionForm;
            }
        }

        /// <summary>
        /// Extensions can be disabled: in such case, they should not participate in operations like spawning, etc. For example, if a strategy has two automatic PoP extenxions, and one is disabled, the other will spawn new spreads when circumstances permit.
        /// </summary>
        [NonSerialized]
        protected bool m_active = true;
        /// <summary>
        /// Extensions can be disabled: in such case, they should not participate in operations like spawning, etc. For example, if a strategy has two automatic PoP extenxions, and one is disabled, the other will spawn new spreads when circumstances permit.
        /// </summary>
        public virtual bool Active 
        { 
            get { return m_active; }
            set { m_active = value; }
        }

        /// <summary>
        /// The "pretty" name of the extension type.
        /// </summary>
        public virtual string PrettyName
        {
            // Defaults to the runtime type name, so each subclass gets its own name without
            // overriding.
            get { return this.GetType().Name; }
        }

        /// <summary>
        /// True if disposed, false otherwise.
        /// </summary>
        public virtual bool IsDisposed { get { return m_isDisposed;  } }
        private bool m_isDisposed = false;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">The owner strategy.</param>
        public StrategyExtension(ref StrategyContext owner)
        {
            // The ref parameter is only read, and the caller's variable is never reassigned here.
            m_strategy = owner;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing. Forms are closed only when disposing is true, but the
            // strategy reference is cleared either way.
            if (m_isDisposed)
                return;
            if (disposing)
                CloseAllExtensionForms();
            m_strategy = null;
            m_isDisposed = true;
        }

        public void Dispose()
        {
            // Always passes true, so the extension form is closed.
            Dispose(true);
        }

        /// <summary>
        /// Executes the extension at the specified date.
        /// </summary>
        /// <param name="analysisDate">The analysis date.</param>
        public virtual void Exec(DateTime analysisDate)
        {
        }

        /// <summary>
        /// Allows the extension to handle the removal of the specified security.
        /// </summary>
        /// <param name="security">The security.</param>
        /// <returns>Returns a bool indicating if the security removal is permitted.</returns>
        public virtual bool CanRemoveSecurity(ref Security security)
        {
            return true;
        }

        /// <summary>
        /// Allows the extension to handle (optional) post-removal events for the specified security.
        /// </summary>
        /// <param name="security">The security.</param>
        public virtual void SecurityRemoved(ref Security security)
        {
        }

        /// <summary>
        /// Allows the extension to provide a list of bytes to be saved in the strategy, allowing us to keep information between sessions.
        /// </summary>
        /// <returns>A list of bytes.</returns>
        public virtual List<byte> GetExtensionData()
        {
            // Null, not an empty list, means the base extension has nothing to save.
            return null;
        }

        /// <summary>
        /// Sets the data for this extension from a byte  list.
        /// </summary>
        /// <param name="data">The list of bytes.</param>
        public virtual void SetExtensionData(List<byte> data)
        {
            return;
        }

        /// <summary>
        /// Called to check if the data is valid and, if not, to return true to let the caller know such data is invalid.
        /// </summary>
        /// <param name="data">List of bytes to retrieve the state.</param>
        /// <returns>Returns true if the data is invalid and must be discarded, false otherwise.</returns>
        public virtual bool CheckData(List<byte> data)
        {
            // The sense is inverted: true means the data must be discarded. The base accepts any
            // data, including null.
            return false;
        }

        /// <summary>
        /// Creates a new form specific for this extension.
        /// </summary>
        protected virtual Form CreateExtensionForm()
        {
            return null;
        }

        public virtual void CloseAllExtensionForms()
        {
            if (m_extensionForm == null)
                return;
            // A form that is already disposed or being disposed is left alone, since Close on a
            // disposed form throws ObjectDisposedException. The field keeps its reference in that
            // case.
            if (m_extensionForm.IsDisposed || m_extensionForm.Disposing)
                return;
            if (m_extensionForm.InvokeRequired)
            {
                // Close must run on the form's UI thread, so it is queued there and this method
                // returns before the form closes. m_extensionForm stays set until the queued
                // delegate runs.
                m_extensionForm.BeginInvoke(new MethodInvoker(delegate
                {
                    m_extensionForm.Close();
                    m_extensionForm = null;
                }));
                return;
            }
            m_extensionForm.Close();
            m_extensionForm = null;
        }

        /// <summary>
        /// Returns the extension's QuickAlerts status (for strategies' iceberg symbols).
        /// </summary>
        /// <param name="hasQuickAlerts">Do we have one or more QuickAlerts from this extension?</param>
        /// <param name="hasSignaledQuickAlerts">Do we have one or more *signaled* QuickAlerts from this extensions?</param>
        /// <returns>True if supported, false otherwise</returns>
        public virtual bool GetQuickAlertsStatus(out bool hasQuickAlerts, out bool hasSignaledQuickAlerts)
        {
            // Both out values must be assigned before returning. The base reports no alerts and
            // returns false to mean unsupported.
            hasSignaledQuickAlerts = hasQuickAlerts = false;
            return false;
        }
    }
}
