/*
 * Defines a base for strategy add-ons that keep a reference to their owning StrategyContext and
 * expose overridable hooks for execution, security removal, persisted byte data and quick-alert
 * status. An add-on can also own one Windows Forms window, created on demand and closed on
 * disposal. DailyRealizedItem collects realized trades and dividends into sets and, on each merge,
 * recomputes its broker costs and realized amounts from the whole combined contents. Values that
 * are missing, non-numeric, infinite or NaN are skipped in those sums. A small extension method
 * reports which moneyness modes use the parity calculator.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using renlaVel;
using galdaLio.Trades;
using DataFeed;

namespace galdaLio.Strategies
{
	public partial class StrategyExtension:IDisposable
	{
        /// <summary>
        /// Shared by every instance; the set ignores a type that is already registered.
        /// </summary>
        public static HashSet<Type> RegisteredExtensions;
        public static TradeLimitPrice AutoStrategyManagementOrderPriceType;

        protected StrategyContext m_strategy;
        [NonSerialized]
        protected Form m_extensionForm;
        [NonSerialized]
        protected bool m_active = true;
        private bool m_disposed;

        static StrategyExtension()
        {
            RegisteredExtensions = new HashSet<Type>();
            // Runs once, before the type is first used; the settings value is cast straight to the
            // enum, so whatever number it holds becomes the value, even one with no named member.
            AutoStrategyManagementOrderPriceType = (TradeLimitPrice)beeSettings.Iceberg.Strategy.ExtensionsDefaultTradePrice;
        }

        /// <summary>
        /// The ref parameter only requires the caller to pass a variable; the constructor just
        /// stores the reference that variable holds.
        /// </summary>
        public StrategyExtension(ref StrategyContext owner)
        {
            m_strategy=owner;
        }

        #region Properties

        public virtual StrategyContext Strategy
        {
            get { return m_strategy; }
            set { m_strategy = value; }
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
                // Creates the form on first access and again whenever the previous one has been
                // disposed, for example after the user closed it; the method returns null while
                // HasExtensionForm is false, which is the base default.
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
            get { return GetType().Name; }
        }

        public virtual bool IsDisposed
        {
            get { return m_disposed; }
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Calls after the first do nothing. Forms are closed only when disposing is true, but in
        /// both cases the strategy reference is dropped and the object is marked disposed, so
        /// Strategy reads null afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_disposed)
                return;
            if (disposing)
                CloseAllExtensionForms();
            m_strategy = null;
            m_disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public virtual void Exec(DateTime analysisDate)
        {
        }

        public virtual bool CanRemoveSecurity(ref Security security)
        {
            return true;
        }

        public virtual void SecurityRemoved(ref Security security)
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
            return false;
        }

        protected virtual Form CreateExtensionForm()
        {
            return null;
        }

        public virtual void CloseAllExtensionForms()
        {
            // Does nothing if no form was ever created or the current one is already disposed or
            // being disposed.
            if (m_extensionForm == null)
                return;
            if (m_extensionForm.IsDisposed || m_extensionForm.Disposing)
                return;
            // On a thread other than the form's, Invoke runs CloseExtensionForm on the form's own
            // thread and waits for it, so the close and the field reset happen there instead of
            // below.
            if (m_extensionForm.InvokeRequired)
            {
                m_extensionForm.Invoke(new MethodInvoker(CloseExtensionForm));
                return;
            }
            m_extensionForm.Close();
            m_extensionForm = null;
        }

        public virtual bool GetQuickAlertsStatus(out bool hasQuickAlerts, out bool hasSignaledQuickAlerts)
        {
            // The base default reports that there are no quick alerts and none have signaled.
            hasQuickAlerts = hasSignaledQuickAlerts = false;
            return false;
        }

        private void CloseExtensionForm()
        {
            m_extensionForm.Close();
            m_extensionForm = null;
        }

        #endregion
	}

    public partial class DailyRealizedItem
    {
        private readonly HashSet<DailyRealizedTrade> m_trades;
        private readonly HashSet<DailyRealizedDividend> m_dividends;

        public DailyRealizedItem()
        {
            m_trades = new HashSet<DailyRealizedTrade>();
            m_dividends = new HashSet<DailyRealizedDividend>();
        }

        public double RealizedFromDividends { get; set; }
        public double RealizedFromTrades { get; set; }
        public double BrokerCosts { get; set; }
        /// <summary>
        /// Computed on every read, for example dividends 20 plus trades 15 minus costs 3 gives 32.
        /// </summary>
        public double Total { get { return RealizedFromDividends + RealizedFromTrades - BrokerCosts; } }
        public HashSet<DailyRealizedTrade> Trades { get { return m_trades; } }
        public HashSet<DailyRealizedDividend> Dividends { get { return m_dividends; } }

        /// <summary>
        /// Adds the non-null trades and dividends of rhs to this item's sets, then recomputes all
        /// three figures from the merged sets rather than adding rhs's figures. Values set directly
        /// before are therefore replaced, and an entry already present (equal under the set's
        /// comparer) counts once. For example, if this item holds trade A realizing 10 and rhs
        /// holds A and B realizing 5, RealizedFromTrades afterwards is 15, not 25. A null rhs
        /// leaves everything unchanged.
        /// </summary>
        public void SumWith(DailyRealizedItem rhs)
        {
            if (rhs == null)
                return;

            if (rhs.Trades != null)
            {
                foreach (DailyRealizedTrade trade in rhs.Trades)
                {
                    if (trade != null)
                        Trades.Add(trade);
                }
            }

            if (rhs.Dividends != null)
            {
                foreach (DailyRealizedDividend dividend in rhs.Dividends)
                {
                    if (dividend != null)
                        Dividends.Add(dividend);
                }
            }

            BrokerCosts = CalculateBrokerCosts();
            RealizedFromDividends = CalculateRealizedFromDividends();
            RealizedFromTrades = CalculateRealizedFromTrades();
        }

        private double CalculateBrokerCosts()
        {
            return SumTradeProperty(Trade.Properties.BrokerCosts);
        }

        private double CalculateRealizedFromTrades()
        {
            return SumTradeProperty(Trade.Properties.Realized);
        }

        private double CalculateRealizedFromDividends()
        {
            if (Dividends == null)
                return 0d;

            double total = 0d;
            // Null dividends are skipped and non-finite amounts dropped, so one bad entry cannot
            // turn the whole sum into NaN or infinity.
            foreach (DailyRealizedDividend dividend in Dividends)
            {
                if (dividend == null)
                    continue;
                double value = Loader.PaperTrade2.GetRealizedAmount(dividend, 490, 409);
                if (double.IsInfinity(value) || double.IsNaN(value))
                    continue;
                total += value;
            }
            return total;
        }

        /// <summary>
        /// Sums one property over all trades. A trade adds nothing if it lacks the property, if its
        /// value does not convert to a double, or if it converts to infinity or NaN. An empty set
        /// gives 0.
        /// </summary>
        private double SumTradeProperty(Trade.Properties property)
        {
            if (Trades == null)
                return 0d;

            double total = 0d;
            foreach (DailyRealizedTrade trade in Trades)
            {
                object raw;
                if (!trade.PropertiesMap.TryGetValue(property, out raw))
                    continue;
                double? value = calneVo.Extensions.ConvertToDoubleOrNull(raw);
                if (!value.HasValue)
                    continue;
                if (double.IsInfinity(value.Value) || double.IsNaN(value.Value))
                    continue;
                total += value.Value;
            }
            return total;
        }
    }

    public static partial class StrategyMoneynessModeExtensions
    {
        public static bool UseParityCalculator(this StrategyMoneynessMode mode)
        {
            // Only these two modes return true; every other mode returns false.
            return (mode==StrategyMoneynessMode.PUT_CALL_PARITY)||(mode==StrategyMoneynessMode.THEORETICAL_DIVIDENDS);
        }
    }
}
