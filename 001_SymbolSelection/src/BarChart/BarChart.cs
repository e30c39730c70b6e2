/*
 * Implements the IDataFeed interface for the BarChart feed. A static DataFeedConfig describes what
 * the feed supports. Every public event keeps its handlers in a private delegate field, and the
 * add and remove accessors update that field with a lock-free compare-exchange loop. Per-instance
 * state, such as the subscription map, the connected symbols, the edited-symbol caches and the
 * connection status, is held in fields. Some of these fields are concurrent dictionaries, some are
 * guarded by m_locker, and one is guarded by a Monitor on the instance. The constructor calls
 * LoadEditedSymbols before anything else, and login UI creation and validation are handed to
 * LoginSettingsPanel and SymbolSettingsControl.
 */
using System;
using System.Threading;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DataFeed;
using ddfplus;
using SymbolSelection;

namespace BarChart
{
    /// <summary>
    /// BarChart DataFeed implementation class. Provides generic api for user interface.
    /// </summary>
    public partial class BarChart : IDataFeed
    {
        /// <summary>
        /// Each single add, lookup or remove on this dictionary is thread-safe without m_locker,
        /// but an update that also touches m_connectedSymbols is not atomic across the two maps.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> m_subscriptionSymbolMap = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Holds one int per symbol selection, and lookups depend on how DataFeed.SymbolSelection
        /// defines Equals and GetHashCode.
        /// </summary>
        private readonly ConcurrentDictionary<DataFeed.SymbolSelection, int> m_connectedSymbols = new ConcurrentDictionary<DataFeed.SymbolSelection, int>();
        /// <summary>
        /// Starts at DateTime.MinValue, so the first real timestamp assigned here always compares
        /// as later.
        /// </summary>
        private DateTime m_lastQuoteDateTime = DateTime.MinValue;
        /// <summary>
        /// Unlike m_symbolsCache, this field is not readonly, so the whole cache instance can be
        /// swapped out rather than only edited.
        /// </summary>
        private SymbolSelectionCache m_editedSymbols = new SymbolSelectionCache();
        private readonly SymbolSelectionCache m_symbolsCache = new SymbolSelectionCache();
        /// <summary>
        /// Defaults to true and should be accessed through RealTimeNotifications, which guards it
        /// with a Monitor on this instance.
        /// </summary>
        bool m_realTimeNotifications = true;
        /// <summary>
        /// This lock object guards EXIT_SYMBOLS and CURRENT_STATUS; it does not guard
        /// RealTimeNotifications, which locks on this, so holding one lock never blocks the other.
        /// </summary>
        private readonly object m_locker = new object();
        private LoginSettingsPanel m_LoginControl;

        public const string DATAFEED_NAME = "BarChart";

        // *************************************
        #region Helper properties and fields

        private static readonly string[] ALL_DATAFEED_NAMES = new[] { DATAFEED_NAME };

        /// <summary>
        /// Reads and writes go under Monitor on this, so any outside code that locks the same
        /// BarChart instance contends with these accessors.
        /// </summary>
        bool RealTimeNotifications
        {
            get
            {
                bool lockTaken = false;
                try
                {
                    // The ref overload sets lockTaken to true only once the lock is actually held,
                    // so the finally block exits only a lock that was acquired, even if Enter is
                    // interrupted.
                    Monitor.Enter(this, ref lockTaken);
                    // The value is read inside the try block, and the finally block still runs
                    // after the return to release the monitor.
                    return m_realTimeNotifications;
                }
                finally
                {
                    // If Exit were called without owning the monitor, it would throw
                    // SynchronizationLockException, and that is why the flag is checked first.
                    if (lockTaken) Monitor.Exit(this);
                }
            }
            set
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    m_realTimeNotifications = value;
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(this);
                }
            }
        }

        private const int MAX_REALTIME_CONNECTIONS = 150;
        /// <summary>
        /// Because this field is static readonly, it can only be assigned by a static field
        /// initializer or a static constructor, and this declaration has no initializer.
        /// </summary>
        private static readonly DataFeed.DatafeedFeatures m_features;
        

        // *************************************
        #region CONFIG

        private static readonly DataFeedConfig M_CONFIG = new DataFeedConfig
        {
            AddSymbols = true,
            RemoveSymbols = true,
            AddPortfolios = false,
            RemoveOrders = false,
            UseOrderParameters = false,
            ModifyOrders = false,
            Spreads = false,
            TradeHistory = false,
            HistoricalData_Maximum = DataFeedConfig.Unlimited,
            HistoricalData_MaxPeriodCountLimit = DataFeedConfig.Unlimited,
            HistoricalData_PeriodType = DataFeedConfig.HistoricalDataConfig.PeriodType.Ticks,
            HistoricalData_PeriodicityList = new[] { DataFeedConfig.HistoricalDataConfig.Periodicity.Minute, DataFeedConfig.HistoricalDataConfig.Periodicity.Day, DataFeedConfig.HistoricalDataConfig.Periodicity.Week, DataFeedConfig.HistoricalDataConfig.Periodicity.Month },
            MarketDepth_Maximum = 25,
            NewsHistoryWindow = TimeSpan.FromDays(30),
            AllowPlacingTrailingStop = false,
            AllowChangingStopPriceForPendingOrders = false,
            AllowChangingStopPriceForFilledOrders = false,
            AllowChangingLimitPriceForPendingOrders = false,
            AllowChangingLimitPriceForFilledOrders = false,
            AllowsPlacingStopAndLimitOrders = false,
            AllowsUpdateHistoricalDataMaximum = true
        };

        #endregion
        #region EVENTS

        #region OnNewQuote

        /// <summary>
        /// Backing field for OnNewQuote; it is null while no handler is attached, so code that
        /// raises the event should copy it to a local and check that local for null before
        /// invoking.
        /// </summary>
        private NewQuoteHandler newQuoteHandler;
        public event NewQuoteHandler OnNewQuote
        {
            // Delegates are immutable, so Combine builds a new multicast delegate, and
            // CompareExchange publishes it only if the field still holds the snapshot nqh. For
            // example, if another thread adds handler B after nqh was read, the exchange returns
            // the newer value, the comparison fails, and the loop retries with B included, so no
            // subscription is lost.
            add
            {
                NewQuoteHandler nqh;
                NewQuoteHandler nqh2;
                do
                {
                    nqh = newQuoteHandler;
                    nqh2 = (NewQuoteHandler)Delegate.Combine(nqh, value);
                } while (Interlocked.CompareExchange(ref newQuoteHandler, nqh2, nqh) != nqh);
            }
            // Delegate.Remove drops the last matching occurrence of value and returns null when
            // nothing remains, which resets the field to null. If value was never attached, Remove
            // returns the same delegate and the exchange succeeds with no change.
            remove
            {
                NewQuoteHandler nqh;
                NewQuoteHandler nqh2;
                do
                {
                    nqh = newQuoteHandler;
                    nqh2 = (NewQuoteHandler)Delegate.Remove(nqh, value);
                } while (Interlocked.CompareExchange(ref newQuoteHandler, nqh2, nqh) != nqh);
            }
        }

        #endregion

        #region OnUpdateMarketDepth

        /// <summary>
        /// Backing field for OnUpdateMarketDepth, updated with the same compare-exchange retry
        /// pattern as the quote handler field.
        /// </summary>
        private UpdateMarketDepthHandler updateMarketDepthHandler;
        public event UpdateMarketDepthHandler OnUpdateMarketDepth
        {
            add
            {
                UpdateMarketDepthHandler umdh;
                UpdateMarketDepthHandler umdh2;
                do
                {
                    umdh = updateMarketDepthHandler;
                    umdh2 = (UpdateMarketDepthHandler)Delegate.Combine(umdh, value);
                } while (Interlocked.CompareExchange(ref updateMarketDepthHandler, umdh2, umdh) != umdh);
            }
            remove
            {
                UpdateMarketDepthHandler umdh;
                UpdateMarketDepthHandler umdh2;
                do
                {
                    umdh = updateMarketDepthHandler;
                    umdh2 = (UpdateMarketDepthHandler)Delegate.Remove(umdh, value);
                } while (Interlocked.CompareExchange(ref updateMarketDepthHandler, umdh2, umdh) != umdh);
            }
        }

        #endregion

        #region OnOrderStatusNotification

        /// <summary>
        /// Order status handlers are stored and swapped atomically in the same way, so subscribing
        /// from several threads at once never overwrites another subscription.
        /// </summary>
        private OrderStatusNotificationHandler orderStatusNotificationHandler;
        public event OrderStatusNotificationHandler OnOrderStatusNotification
        {
            add
            {
                OrderStatusNotificationHandler osnh;
                OrderStatusNotificationHandler osnh2;
                do
                {
                    osnh = orderStatusNotificationHandler;
                    osnh2 = (OrderStatusNotificationHandler)Delegate.Combine(osnh, value);
                } while (Interlocked.CompareExchange(ref orderStatusNotificationHandler, osnh2, osnh) != osnh);
            }
            remove
            {
                OrderStatusNotificationHandler osnh;
                OrderStatusNotificationHandler osnh2;
                do
                {
                    osnh = orderStatusNotificationHandler;
                    osnh2 = (OrderStatusNotificationHandler)Delegate.Remove(osnh, value);
                } while (Interlocked.CompareExchange(ref orderStatusNotificationHandler, osnh2, osnh) != osnh);
            }
        }

        #endregion

        #region OnPortfolioChanged

        /// <summary>
        /// Backing field for OnPortfolioChanged, with the same null-when-empty rule as the other
        /// handler fields.
        /// </summary>
        private PortfolioChangedDelegate portfolioChangedHandler;
        public event PortfolioChangedDelegate OnPortfolioChanged
        {
            add
            {
                PortfolioChangedDelegate pcd;
                PortfolioChangedDelegate pcd2;
                do
                {
                    pcd = portfolioChangedHandler;
                    pcd2 = (PortfolioChangedDelegate)Delegate.Combine(pcd, value);
                } while (Interlocked.CompareExchange(ref portfolioChangedHandler, pcd2, pcd) != pcd);
            }
            remove
            {
                PortfolioChangedDelegate pcd;
                PortfolioChangedDelegate pcd2;
                do
                {
                    pcd = portfolioChangedHandler;
                    pcd2 = (PortfolioChangedDelegate)Delegate.Remove(pcd, value);
                } while (Interlocked.CompareExchange(ref portfolioChangedHandler, pcd2, pcd) != pcd);
            }
        }

        #endregion

        #region OnLogin

        /// <summary>
        /// The field name differs from the event it backs, so code raising OnLogin must invoke
        /// loginCompleted.
        /// </summary>
        private EventHandler loginCompleted;
        public event EventHandler OnLogin
        {
            add
            {
                EventHandler eh;
                EventHandler eh2;
                do
                {
                    eh = loginCompleted;
                    eh2 = (EventHandler)Delegate.Combine(eh, value);
                } while (Interlocked.CompareExchange(ref loginCompleted, eh2, eh) != eh);
            }
            remove
            {
                EventHandler eh;
                EventHandler eh2;
                do
                {
                    eh = loginCompleted;
                    eh2 = (EventHandler)Delegate.Remove(eh, value);
                } while (Interlocked.CompareExchange(ref loginCompleted, eh2, eh) != eh);
            }
        }

        #endregion

        #region OnLogOut

        /// <summary>
        /// Handlers for OnLogOut; a thread that raises the event sees only the handlers present
        /// when it read the field.
        /// </summary>
        private EventHandler logOutHandler;
        public event EventHandler OnLogOut
        {
            add
            {
                EventHandler eh;
                EventHandler eh2;
                do
                {
                    eh = logOutHandler;
                    eh2 = (EventHandler)Delegate.Combine(eh, value);
                } while (Interlocked.CompareExchange(ref logOutHandler, eh2, eh) != eh);
            }
            remove
            {
                EventHandler eh;
                EventHandler eh2;
                do
                {
                    eh = logOutHandler;
                    eh2 = (EventHandler)Delegate.Remove(eh, value);
                } while (Interlocked.CompareExchange(ref logOutHandler, eh2, eh) != eh);
            }
        }

        #endregion

        #region OnUpdateHistoricalData

        /// <summary>
        /// Stores the historical-data handlers with the same lock-free add and remove loops.
        /// </summary>
        private OnUpdateHistoricalDataDelegate updateHistoricalDataHandler;
        public event OnUpdateHistoricalDataDelegate OnUpdateHistoricalData
        {
            add
            {
                OnUpdateHistoricalDataDelegate ouhdd;
                OnUpdateHistoricalDataDelegate ouhdd2;
                do
                {
                    ouhdd = updateHistoricalDataHandler;
                    ouhdd2 = (OnUpdateHistoricalDataDelegate)Delegate.Combine(ouhdd, value);
                } while (Interlocked.CompareExchange(ref updateHistoricalDataHandler, ouhdd2, ouhdd) != ouhdd);
            }
            remove
            {
                OnUpdateHistoricalDataDelegate ouhdd;
                OnUpdateHistoricalDataDelegate ouhdd2;
                do
                {
                    ouhdd = updateHistoricalDataHandler;
                    ouhdd2 = (OnUpdateHistoricalDataDelegate)Delegate.Remove(ouhdd, value);
                } while (Interlocked.CompareExchange(ref updateHistoricalDataHandler, ouhdd2, ouhdd) != ouhdd);
            }
        }

        #endregion

        #region OnMultiLegNewQuote

        /// <summary>
        /// Backing field for OnMultiLegNewQuote, separate from newQuoteHandler, so single-leg and
        /// multi-leg subscribers are notified independently.
        /// </summary>
        private NewMultiLegQuoteHandler multiLegNewQuoteHandler;
        public event NewMultiLegQuoteHandler OnMultiLegNewQuote
        {
            add
            {
                NewMultiLegQuoteHandler nmlqh;
                NewMultiLegQuoteHandler nmlqh2;
                do
                {
                    nmlqh = multiLegNewQuoteHandler;
                    nmlqh2 = (NewMultiLegQuoteHandler)Delegate.Combine(nmlqh, value);
                } while (Interlocked.CompareExchange(ref multiLegNewQuoteHandler, nmlqh2, nmlqh) != nmlqh);
            }
            remove
            {
                NewMultiLegQuoteHandler nmlqh;
                NewMultiLegQuoteHandler nmlqh2;
                do
                {
                    nmlqh = multiLegNewQuoteHandler;
                    nmlqh2 = (NewMultiLegQuoteHandler)Delegate.Remove(nmlqh, value);
                } while (Interlocked.CompareExchange(ref multiLegNewQuoteHandler, nmlqh2, nmlqh) != nmlqh);
            }
        }

        #endregion

        #region OnMultiLegUpdateMarketDepth

        /// <summary>
        /// Holds multi-leg market depth handlers, kept apart from updateMarketDepthHandler.
        /// </summary>
        private UpdateMultiLegMarketDepthHandler multiLegUpdateMarketDepthHandler;
        public event UpdateMultiLegMarketDepthHandler OnMultiLegUpdateMarketDepth
        {
            add
            {
                UpdateMultiLegMarketDepthHandler uhdh;
                UpdateMultiLegMarketDepthHandler uhdh2;
                do
                {
                    uhdh = multiLegUpdateMarketDepthHandler;
                    uhdh2 = (UpdateMultiLegMarketDepthHandler)Delegate.Combine(uhdh, value);
                } while (Interlocked.CompareExchange(ref multiLegUpdateMarketDepthHandler, uhdh2, uhdh) != uhdh);
            }
            remove
            {
                UpdateMultiLegMarketDepthHandler uhdh;
                UpdateMultiLegMarketDepthHandler uhdh2;
                do
                {
                    uhdh = multiLegUpdateMarketDepthHandler;
                    uhdh2 = (UpdateMultiLegMarketDepthHandler)Delegate.Remove(uhdh, value);
                } while (Interlocked.CompareExchange(ref multiLegUpdateMarketDepthHandler, uhdh2, uhdh) != uhdh);
            }
        }

        #endregion
        #endregion
        #endregion
        // *************************************
        #region IDataFeed Members
        #region Common interface members

        private static System.Globalization.CultureInfo Culture = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// Because this client field is static, it is shared by every BarChart instance in the
        /// process rather than owned by one of them.
        /// </summary>
        private static Client m_Client;
        private AutoResetEvent m_changeSymbols;
        private Thread m_symbolsThread;
        /// <summary>
        /// Read and written only through EXIT_SYMBOLS, so the flag is always accessed under
        /// m_locker.
        /// </summary>
        private bool m_exitSymbolsThread = false;
        /// <summary>
        /// The lock around a single bool read or write also works as a memory barrier, so a value
        /// set on one thread is seen by a thread polling it.
        /// </summary>
        private bool EXIT_SYMBOLS
        {
            get
            {
                lock (m_locker)
                {
                    return m_exitSymbolsThread;
                }
            }
            set
            {
                lock (m_locker)
                {
                    m_exitSymbolsThread = value;
                }
            }
        }

        /// <summary>
        /// Access goes through CURRENT_STATUS, which takes m_locker for each get and set; a read
        /// followed by a write is still two separate lock sections, not one atomic step.
        /// </summary>
        private ddfplus.Net.Status m_currentStatus;
        private ddfplus.Net.Status CURRENT_STATUS
        {
            get
            {
                lock (m_locker)
                {
                    return m_currentStatus;
                }
            }
            set
            {
                lock (m_locker)
                {
                    m_currentStatus = value;
                }
            }
        }

        private readonly bool m_connected = false;

        /// <summary>
        /// Returns the one static config object, so every BarChart instance shares it, and changing
        /// a property through one instance changes it for all.
        /// </summary>
        public DataFeedConfig CONFIG => M_CONFIG;
        /// <summary>
        /// This literal matches the value of DATAFEED_NAME.
        /// </summary>
        public string DataFeedName => "BarChart";

        public string ShortDataFeedName => "BarChart";

        /// <summary>
        /// Exposes the static array as an IList; because arrays are fixed size, Add and Remove
        /// throw NotSupportedException, but setting an element through the indexer would change the
        /// shared array.
        /// </summary>
        public IList<string> AllDataFeedNames => ALL_DATAFEED_NAMES;

        /// <summary>
        /// Server names start empty rather than null, so string operations on them don't need null
        /// checks before they are set.
        /// </summary>
        private string m_serverStream = string.Empty;
        private string m_serverHistory = string.Empty;
        private string m_serverExtra = string.Empty;

        /// <summary>
        /// Edited symbols are loaded at construction time, so m_editedSymbols is filled before any
        /// caller can use the instance.
        /// </summary>
        public BarChart()
        {
            LoadEditedSymbols();
        }

        /// <summary>
        /// AggressiveInlining is only a hint to the JIT; the method body is empty, so calling it
        /// has no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void OrderConfirmationDisabled() { }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void ShowDisclaimers()
        {
        }

        /// <summary>
        /// Each call creates a new panel; the result is not stored in m_LoginControl.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public LoginControl GetLoginControl()
        {
            return new LoginSettingsPanel();
        }

        /// <summary>
        /// A null control returns false before reaching SymbolSettingsControl.ValidateLogin; any
        /// other control is validated entirely by that call.
        /// </summary>
        public bool ValidateLoginParameters(LoginControl ctl)
        {
            if (ctl == null) return false;
            return SymbolSettingsControl.ValidateLogin(ctl);
        }
        #endregion
        // *************************************
        #endregion
        #region IExternalProtocol Members

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int GetProtocolVersion()
        {
            // Always reports the constant protocol version 1, whatever the instance state.
            return 1;
        }
        #endregion
        // *************************************
    }
}
