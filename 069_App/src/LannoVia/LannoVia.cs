/*
 * Declares the shared state of a partial class that implements IDataFeed: its display names,
 * feature flags and configuration, the login control, a socket, two worker threads and an account
 * list, plus static market maps and an SQLite history cache. Eight public events are declared,
 * each backed by a private delegate field. Each event's add and remove accessors update that field
 * with a lock-free compare-and-swap loop, so subscribers can attach or detach from any thread
 * without taking a lock. The static fields are shared by every instance, and those without an
 * initializer stay null until assigned.
 */
#region "Imports"
using System;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Text.RegularExpressions;
using System.Data.SQLite;
using System.Net.NetworkInformation;
using MySql.Data.MySqlClient;
using BinaryReader = System.IO.BinaryReader;
using DataFeed;
using LannoVia.Properties;
using Message = System.Windows.Forms.Message;
#endregion

namespace LannoVia
{
	public partial class LannoVia : IDataFeed
	{
        /// <summary>
        /// DataFeedName returns this value. Because the constant is public, other code can compare
        /// against it.
        /// </summary>
        public const string DATAFEED_NAME = "Fideuram - Quick Trade & PEI";
        public const string SHORT_DATAFEED_NAME = "QT & PEI";
        /// <summary>
        /// The two older names write the ampersand doubled where the current names use a single
        /// one. Matching a name stored under either label therefore needs both spellings exactly as
        /// they appear here.
        /// </summary>
        public const string OLD_DATAFEED_NAME = "IW Bank - Quick Trade && PEI";
        public const string OLD_SHORT_DATAFEED_NAME = "IW - QT && PEI"; 
        
        /// <summary>
        /// Both properties report only the current names, never the older ones.
        /// </summary>
        public string DataFeedName { get { return DATAFEED_NAME; } }
        public string ShortDataFeedName { get { return SHORT_DATAFEED_NAME; } }
        /// <summary>
        /// The array order is current full name, old full name, current short name, old short name.
        /// AllDataFeedNames hands out this same static array typed as IList&lt;string&gt;. Since it
        /// is an array, Add and Remove throw NotSupportedException.
        /// </summary>
        private static readonly string[] ALL_DATAFEED_NAMES = new string[] { DATAFEED_NAME, OLD_DATAFEED_NAME, SHORT_DATAFEED_NAME, OLD_SHORT_DATAFEED_NAME };
        public IList<string> AllDataFeedNames { get { return ALL_DATAFEED_NAMES; } }
        /// <summary>
        /// Builds a regex character class from every character Path.GetInvalidFileNameChars
        /// returns. Regex.Escape makes characters such as the backslash count literally inside the
        /// brackets. One match is one forbidden character. The field is static but not readonly, so
        /// it can be reassigned.
        /// </summary>
        protected static string invalidFilenameRegex = "[" + Regex.Escape(new String(Path.GetInvalidFileNameChars())) + @"]";
        private const string NOT_ASSIGNED = "Not Assigned";
		private const Int32 MAX_NUM_ENQUED_MESSAGES = 256;
		private const Int32 PROCESS_MESSAGES_DELAY = 25;
        /// <summary>
        /// Internal, so other types in the same assembly can read this cap of 50.
        /// </summary>
        internal const int MAX_REALTIME_CONNECTIONS = 50;

		/// <summary>
		/// Seven DatafeedFeatures values are merged with bitwise OR into one value. A feature
		/// counts as supported when its bit is set, so a test looks like (m_features &amp; flag) !=
		/// 0.
		/// </summary>
		private static readonly DatafeedFeatures m_features = DatafeedFeatures.Login|DatafeedFeatures.SymbolLookup|DatafeedFeatures.DisplayControl|DatafeedFeatures.DOM |DatafeedFeatures.AccountRouting|DatafeedFeatures.CustomPortfolio|DatafeedFeatures.OneWindowForAllAccounts;

        /// <summary>
        /// Static field initializers run in textual order, so m_features is already set when this
        /// object is built. If this line moved above m_features, Features would hold the enum's
        /// default of zero.
        /// </summary>
        private static readonly DataFeedConfig M_CONFIG = new DataFeedConfig { Features = m_features };
        /// <summary>
        /// Every instance gets the same object. readonly only stops the field from being
        /// reassigned, so any change made to its properties is seen by all instances.
        /// </summary>
        public DataFeedConfig CONFIG { get { return M_CONFIG; } }

        // logon
        private ctlLogin m_LoginControl;
        private Socket m_Socket;
        // market data threads
		private Thread m_DataThread;
		private Thread m_MessagesThread;

        /// <summary>
        /// No initializer, so the list is null until something assigns it.
        /// </summary>
        private List<string> m_Accounts;   

        #region delegates

        /// <summary>
        /// The accessors replace the default event storage with a retry loop on the backing field.
        /// Delegates are immutable, so each attempt builds a new combined delegate from a snapshot.
        /// It publishes that delegate only if the field still holds the snapshot.
        /// </summary>
        public event NewQuoteHandler OnNewQuote
        {
            add
            {
                var oldHandler = newQuoteCallback;
                var assumedOldHandler = oldHandler;
                NewQuoteHandler newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    // With a null snapshot, Combine returns value itself. The snapshot is never
                    // modified, which lets a failed attempt simply start over.
                    newHandler = (NewQuoteHandler)Delegate.Combine(assumedOldHandler, value);
                    // CompareExchange stores newHandler only when the field still equals
                    // assumedOldHandler, and it always returns what the field held. If another
                    // thread swapped in a different list meanwhile, the loop retries with that
                    // fresher list, so neither thread's subscription is lost.
                    oldHandler = Interlocked.CompareExchange(ref newQuoteCallback, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
            remove
            {
                var oldHandler = newQuoteCallback;
                var assumedOldHandler = oldHandler;
                NewQuoteHandler newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    // Remove drops the last occurrence of value. Removing the only handler yields
                    // null. Removing a handler that was never added returns the same list, so the
                    // swap succeeds on the first pass.
                    newHandler = (NewQuoteHandler)Delegate.Remove(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref newQuoteCallback, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
        }
        /// <summary>
        /// Null while no handler is attached. Because a remove on another thread can null it at any
        /// moment, a raise must read it once into a local and test that local.
        /// </summary>
        private NewQuoteHandler newQuoteCallback;

        /// <summary>
        /// Same compare-and-swap subscription loop as OnNewQuote, applied to marketDepthDelegate.
        /// </summary>
        public event UpdateMarketDepthHandler OnUpdateMarketDepth
        {
            add
            {
                var oldHandler = marketDepthDelegate;
                var assumedOldHandler = oldHandler;
                UpdateMarketDepthHandler newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    newHandler = (UpdateMarketDepthHandler)Delegate.Combine(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref marketDepthDelegate, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
            remove
            {
                var oldHandler = marketDepthDelegate;
                var assumedOldHandler = oldHandler;
                UpdateMarketDepthHandler newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    newHandler = (UpdateMarketDepthHandler)Delegate.Remove(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref marketDepthDelegate, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
        }
        private UpdateMarketDepthHandler marketDepthDelegate;

        /// <summary>
        /// Same compare-and-swap loop, guarding orderStatusCallback.
        /// </summary>
        public event OrderStatusNotificationHandler OnOrderStatusNotification
        {
            add
            {
                var oldHandler = orderStatusCallback;
                var assumedOldHandler = oldHandler;
                OrderStatusNotificationHandler newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    newHandler = (OrderStatusNotificationHandler)Delegate.Combine(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref orderStatusCallback, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
            remove
            {
                var oldHandler = orderStatusCallback;
                var assumedOldHandler = oldHandler;
                OrderStatusNotificationHandler newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    newHandler = (OrderStatusNotificationHandler)Delegate.Remove(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref orderStatusCallback, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
        }
        private OrderStatusNotificationHandler orderStatusCallback;

        /// <summary>
        /// Same compare-and-swap loop, guarding portfolioChangedCallback.
        /// </summary>
        public event PortfolioChangedDelegate OnPortfolioChanged
        {
            add
            {
                var oldHandler = portfolioChangedCallback;
                var assumedOldHandler = oldHandler;
                PortfolioChangedDelegate newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    newHandler = (PortfolioChangedDelegate)Delegate.Combine(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref portfolioChangedCallback, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
            remove
            {
                var oldHandler = portfolioChangedCallback;
                var assumedOldHandler = oldHandler;
                PortfolioChangedDelegate newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    newHandler = (PortfolioChangedDelegate)Delegate.Remove(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref portfolioChangedCallback, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
        }
        private PortfolioChangedDelegate portfolioChangedCallback;

        /// <summary>
        /// Same compare-and-swap loop, guarding LoggedInHandler.
        /// </summary>
        public event EventHandler OnLogin
        {
            add
            {
                var oldHandler = LoggedInHandler;
                var assumedOldHandler = oldHandler;
                EventHandler newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    newHandler = (EventHandler)Delegate.Combine(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref LoggedInHandler, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
            remove
            {
                var oldHandler = LoggedInHandler;
                var assumedOldHandler = oldHandler;
                EventHandler newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    newHandler = (EventHandler)Delegate.Remove(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref LoggedInHandler, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
        }
        private EventHandler LoggedInHandler;

        /// <summary>
        /// Same compare-and-swap loop, guarding LoggedOutHandler.
        /// </summary>
        public event EventHandler OnLogOut
        {
            add
            {
                var oldHandler = LoggedOutHandler;
                var assumedOldHandler = oldHandler;
                EventHandler newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    newHandler = (EventHandler)Delegate.Combine(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref LoggedOutHandler, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
            remove
            {
                var oldHandler = LoggedOutHandler;
                var assumedOldHandler = oldHandler;
                EventHandler newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    newHandler = (EventHandler)Delegate.Remove(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref LoggedOutHandler, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
        }
        private EventHandler LoggedOutHandler;

        /// <summary>
        /// Same compare-and-swap loop, guarding historicalDataDelegate.
        /// </summary>
        public event OnUpdateHistoricalDataDelegate OnUpdateHistoricalData
        {
            add
            {
                var oldHandler = historicalDataDelegate;
                var assumedOldHandler = oldHandler;
                OnUpdateHistoricalDataDelegate newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    newHandler = (OnUpdateHistoricalDataDelegate)Delegate.Combine(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref historicalDataDelegate, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
            remove
            {
                var oldHandler = historicalDataDelegate;
                var assumedOldHandler = oldHandler;
                OnUpdateHistoricalDataDelegate newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    newHandler = (OnUpdateHistoricalDataDelegate)Delegate.Remove(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref historicalDataDelegate, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
        }
        private OnUpdateHistoricalDataDelegate historicalDataDelegate;

        /// <summary>
        /// Same compare-and-swap loop, guarding multiLegQuoteDelegate.
        /// </summary>
        public event NewMultiLegQuoteHandler OnMultiLegNewQuote
        {
            add
            {
                var oldHandler = multiLegQuoteDelegate;
                var assumedOldHandler = oldHandler;
                NewMultiLegQuoteHandler newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    newHandler = (NewMultiLegQuoteHandler)Delegate.Combine(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref multiLegQuoteDelegate, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
            remove
            {
                var oldHandler = multiLegQuoteDelegate;
                var assumedOldHandler = oldHandler;
                NewMultiLegQuoteHandler newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    newHandler = (NewMultiLegQuoteHandler)Delegate.Remove(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref multiLegQuoteDelegate, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
        }
        private NewMultiLegQuoteHandler multiLegQuoteDelegate;

        /// <summary>
        /// Same compare-and-swap loop, guarding multiLegMarketDepthDelegate.
        /// </summary>
        public event UpdateMultiLegMarketDepthHandler OnMultiLegUpdateMarketDepth
        {
            add
            {
                var oldHandler = multiLegMarketDepthDelegate;
                var assumedOldHandler = oldHandler;
                UpdateMultiLegMarketDepthHandler newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    newHandler = (UpdateMultiLegMarketDepthHandler)Delegate.Combine(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref multiLegMarketDepthDelegate, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
            remove
            {
                var oldHandler = multiLegMarketDepthDelegate;
                var assumedOldHandler = oldHandler;
                UpdateMultiLegMarketDepthHandler newHandler;
                do
                {
                    assumedOldHandler = oldHandler;
                    newHandler = (UpdateMultiLegMarketDepthHandler)Delegate.Remove(assumedOldHandler, value);
                    oldHandler = Interlocked.CompareExchange(ref multiLegMarketDepthDelegate, newHandler, assumedOldHandler);
                }
                while (oldHandler != assumedOldHandler);
            }
        }
        private UpdateMultiLegMarketDepthHandler multiLegMarketDepthDelegate;

        #endregion
        /// <summary>
        /// A single public static slot shared by every instance. It is null until assigned, and any
        /// code can overwrite it, in which case the last assignment wins.
        /// </summary>
        public static LannoVia instance;

        // mercato & symbol manager
        public static SortedDictionary<String, String> mercati; 
        /// <summary>
        /// mercati is a SortedDictionary, so enumerating it yields keys in the default string
        /// comparer's order. This Dictionary gives no defined order. Both are public static and
        /// null until assigned.
        /// </summary>
        public static Dictionary<string, string> tipiFutures;
        
        // cache
        internal static SQLiteConnection historyDB;
        /// <summary>
        /// As a check on the existing figure, 262144 rows times 40 bytes is 10,485,760 bytes. Being
        /// internal, the limit is visible across this assembly.
        /// </summary>
        internal const int MAX_ROWS_PER_TABLE = 262144; // 2^18 or 10 MB (average 40 Byte x row)
        /// <summary>
        /// Holds three hour values: 1, 10 and 23. readonly fixes only the array reference, so its
        /// elements can still be written.
        /// </summary>
        private static readonly int[] HistoryValidHours = new int[3] { 1, 10, 23 };
        /// <summary>
        /// Holds six minute values from 1 to 60. As with the hours array, the elements stay
        /// writable.
        /// </summary>
        private static readonly int[] HistoryValidMinutes = new int[6] {1,5,10,15,30,60};
        /// <summary>
        /// Private static readonly, so every instance locks on the same object, and a lock taken on
        /// it by one instance blocks all the others. readonly guarantees every caller keeps locking
        /// on that one object.
        /// </summary>
        private static readonly object m_historyLocker = new object();
    }
}
