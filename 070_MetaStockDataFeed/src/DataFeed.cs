/*
 * Implements the application's data-feed contract for locally stored MetaStock data. Only
 * historical bars are served; every trading, position, account and streaming member reports
 * failure, returns an empty or null result, or does nothing. Login stores the caller's
 * MetaStockLoginControl in m_DataFeedEvents, and GetHistory later reads its selected root folder
 * to build a MetastockImporter_ on first use. GetHistory then gathers every Metafile from the
 * importer's portfolios and returns bars for the one whose file matches the requested symbol.
 * GetHistoryAsync runs the same lookup on a thread-pool task and reports through a callback. Event
 * subscriptions live in delegate fields, some on this object and some inside m_DataFeedEvents, and
 * each is updated with a lock-free compare-and-swap loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Rendering;
using DataFeed;
using Cursors = System.Windows.Forms.Cursors;
using Logger = zalneBex.Logger;
using Metafile = torraNix.Metafile;
using OptionChain = DataFeed.OptionChain;
using Portfolio = torraNix.Portfolio;
using SoundPlayer = System.Media.SoundPlayer;
using System.IO;
using System.Collections.Concurrent;
using System.Linq;

namespace MetaStockDataFeed
{
    /// <summary>
    /// Offline history provider behind global::DataFeed.IDataFeed. Callers that check
    /// CONFIG.Features see only HistoricalData. The connection, subscription and order members
    /// answer with fixed values, so code built for live brokers can use this feed without special
    /// cases.
    /// </summary>
    public class DataFeed : global::DataFeed.IDataFeed
    {
        /// <summary>
        /// The only capability this feed advertises. It feeds s_Config, so every instance reports
        /// the same feature set.
        /// </summary>
        private static readonly DatafeedFeatures s_Features = DatafeedFeatures.HistoricalData;

        /// <summary>
        /// Shared, static configuration returned by CONFIG. HistoryDefaultBarsCount,
        /// HistoryParallelHistoryCount and HistoryTimeout are not read anywhere in this class, so
        /// how they are applied depends on the code that consumes CONFIG.
        /// </summary>
        private static readonly DataFeedConfig s_Config = new DataFeedConfig
        {
            Features = s_Features,
            HistoryDefaultBarsCount = 250,
            HistoryParallelHistoryCount = 16,
            HistoryTimeout = 60000
        };

        /// <summary>
        /// A one-entry list holding the same resource text as DataFeedName. The same static
        /// instance is handed to every caller of AllDataFeedNames, so a caller that changes it
        /// changes it for all instances.
        /// </summary>
        private static readonly List<string> s_AllDataFeedNames = new List<string>(new[] { My.Resources.MetaStockDataFeed.MetastockDataFeed });

        /// <summary>
        /// Built lazily by GetHistory once a login control with a selected root exists, then reused
        /// on every later history call.
        /// </summary>
        private MetastockImporter_ MetastockImporter;
        private UpdateMarketDepthHandler UpdateMarketDepthEvent;
        private OrderStatusNotificationHandler OrderStatusNotificationEvent;
        private EventHandler OnLoginEvent;
        private OnUpdateHistoricalDataDelegate UpdateHistoricalDataEvent;
        /// <summary>
        /// Holds several event delegate fields plus the LoginControl set by Login. GetHistory and
        /// SelectSymbols reach the MetaStock root folder through this field, so Login must run
        /// before either can find data.
        /// </summary>
        private MetastockDataPreview.TagPerPoints.EventHandlerSet m_DataFeedEvents;

        /// <summary>
        /// Raw event accessors replace the compiler-generated ones. Each accessor reads the current
        /// invocation list, builds a new combined list, and publishes it only if no other thread
        /// has swapped the field in between. This keeps concurrent subscribe and unsubscribe calls
        /// from losing a handler without taking a lock.
        /// </summary>
        public event NewQuoteHandler OnNewQuote
        {
            add
            {
                // Snapshot of the current list. It may be null when nobody has subscribed yet, and
                // Delegate.Combine accepts that.
                NewQuoteHandler Handler = m_DataFeedEvents.NewQuoteHandler;
                NewQuoteHandler PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    // Delegates are immutable, so Combine returns a new list. For example, with
                    // PrevHandler null and value h the result is just h, and with PrevHandler h1
                    // it is h1 followed by h.
                    NewQuoteHandler NewHandler = (NewQuoteHandler)Delegate.Combine(PrevHandler, value);
                    // CompareExchange stores NewHandler only if the field still equals
                    // PrevHandler. It returns whatever value it found, which becomes the snapshot
                    // for the next try when the loop repeats.
                    Handler = Interlocked.CompareExchange(ref m_DataFeedEvents.NewQuoteHandler, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
            remove
            {
                NewQuoteHandler Handler = m_DataFeedEvents.NewQuoteHandler;
                NewQuoteHandler PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    // Delegate.Remove drops the last occurrence of value. If value was never
                    // subscribed, the same list comes back and the swap stores an identical
                    // reference.
                    NewQuoteHandler NewHandler = (NewQuoteHandler)Delegate.Remove(PrevHandler, value);
                    // Same retry rule as the add accessor. A concurrent add that lands between the
                    // read and the swap forces another pass, so that add is not overwritten.
                    Handler = Interlocked.CompareExchange(ref m_DataFeedEvents.NewQuoteHandler, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern, but the backing field is UpdateMarketDepthEvent on this
        /// object rather than a member of m_DataFeedEvents.
        /// </summary>
        public event UpdateMarketDepthHandler OnUpdateMarketDepth
        {
            add
            {
                UpdateMarketDepthHandler Handler = UpdateMarketDepthEvent;
                UpdateMarketDepthHandler PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    UpdateMarketDepthHandler NewHandler = (UpdateMarketDepthHandler)Delegate.Combine(PrevHandler, value);
                    Handler = Interlocked.CompareExchange(ref UpdateMarketDepthEvent, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
            remove
            {
                UpdateMarketDepthHandler Handler = UpdateMarketDepthEvent;
                UpdateMarketDepthHandler PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    UpdateMarketDepthHandler NewHandler = (UpdateMarketDepthHandler)Delegate.Remove(PrevHandler, value);
                    Handler = Interlocked.CompareExchange(ref UpdateMarketDepthEvent, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
        }

        /// <summary>
        /// Backed by OrderStatusNotificationEvent on this object, updated with the same lock-free
        /// loop.
        /// </summary>
        public event OrderStatusNotificationHandler OnOrderStatusNotification
        {
            add
            {
                OrderStatusNotificationHandler Handler = OrderStatusNotificationEvent;
                OrderStatusNotificationHandler PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    OrderStatusNotificationHandler NewHandler = (OrderStatusNotificationHandler)Delegate.Combine(PrevHandler, value);
                    Handler = Interlocked.CompareExchange(ref OrderStatusNotificationEvent, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
            remove
            {
                OrderStatusNotificationHandler Handler = OrderStatusNotificationEvent;
                OrderStatusNotificationHandler PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    OrderStatusNotificationHandler NewHandler = (OrderStatusNotificationHandler)Delegate.Remove(PrevHandler, value);
                    Handler = Interlocked.CompareExchange(ref OrderStatusNotificationEvent, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
        }

        /// <summary>
        /// Backed by PortfolioChangedHandler inside m_DataFeedEvents, so it shares storage with
        /// that set rather than with this object's own fields.
        /// </summary>
        public event PortfolioChangedDelegate OnPortfolioChanged
        {
            add
            {
                PortfolioChangedDelegate Handler = m_DataFeedEvents.PortfolioChangedHandler;
                PortfolioChangedDelegate PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    PortfolioChangedDelegate NewHandler = (PortfolioChangedDelegate)Delegate.Combine(PrevHandler, value);
                    Handler = Interlocked.CompareExchange(ref m_DataFeedEvents.PortfolioChangedHandler, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
            remove
            {
                PortfolioChangedDelegate Handler = m_DataFeedEvents.PortfolioChangedHandler;
                PortfolioChangedDelegate PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    PortfolioChangedDelegate NewHandler = (PortfolioChangedDelegate)Delegate.Remove(PrevHandler, value);
                    Handler = Interlocked.CompareExchange(ref m_DataFeedEvents.PortfolioChangedHandler, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
        }

        /// <summary>
        /// Backed by OnLoginEvent. Login invokes this list after it accepts a
        /// MetaStockLoginControl.
        /// </summary>
        public event EventHandler OnLogin
        {
            add
            {
                EventHandler Handler = OnLoginEvent;
                EventHandler PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    EventHandler NewHandler = (EventHandler)Delegate.Combine(PrevHandler, value);
                    Handler = Interlocked.CompareExchange(ref OnLoginEvent, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
            remove
            {
                EventHandler Handler = OnLoginEvent;
                EventHandler PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    EventHandler NewHandler = (EventHandler)Delegate.Remove(PrevHandler, value);
                    Handler = Interlocked.CompareExchange(ref OnLoginEvent, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
        }

        /// <summary>
        /// Subscribers are stored in m_DataFeedEvents.GeneralHandler, the same field LogOut reads
        /// and invokes.
        /// </summary>
        public event EventHandler OnLogOut
        {
            add
            {
                EventHandler Handler = m_DataFeedEvents.GeneralHandler;
                EventHandler PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    EventHandler NewHandler = (EventHandler)Delegate.Combine(PrevHandler, value);
                    Handler = Interlocked.CompareExchange(ref m_DataFeedEvents.GeneralHandler, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
            remove
            {
                EventHandler Handler = m_DataFeedEvents.GeneralHandler;
                EventHandler PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    EventHandler NewHandler = (EventHandler)Delegate.Remove(PrevHandler, value);
                    Handler = Interlocked.CompareExchange(ref m_DataFeedEvents.GeneralHandler, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
        }

        /// <summary>
        /// Backed by UpdateHistoricalDataEvent on this object, updated with the same
        /// compare-and-swap retry.
        /// </summary>
        public event OnUpdateHistoricalDataDelegate OnUpdateHistoricalData
        {
            add
            {
                OnUpdateHistoricalDataDelegate Handler = UpdateHistoricalDataEvent;
                OnUpdateHistoricalDataDelegate PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    OnUpdateHistoricalDataDelegate NewHandler = (OnUpdateHistoricalDataDelegate)Delegate.Combine(PrevHandler, value);
                    Handler = Interlocked.CompareExchange(ref UpdateHistoricalDataEvent, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
            remove
            {
                OnUpdateHistoricalDataDelegate Handler = UpdateHistoricalDataEvent;
                OnUpdateHistoricalDataDelegate PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    OnUpdateHistoricalDataDelegate NewHandler = (OnUpdateHistoricalDataDelegate)Delegate.Remove(PrevHandler, value);
                    Handler = Interlocked.CompareExchange(ref UpdateHistoricalDataEvent, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
        }

        /// <summary>
        /// Backed by MultiLegQuoteHandler inside m_DataFeedEvents.
        /// </summary>
        public event NewMultiLegQuoteHandler OnMultiLegNewQuote
        {
            add
            {
                NewMultiLegQuoteHandler Handler = m_DataFeedEvents.MultiLegQuoteHandler;
                NewMultiLegQuoteHandler PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    NewMultiLegQuoteHandler NewHandler = (NewMultiLegQuoteHandler)Delegate.Combine(PrevHandler, value);
                    Handler = Interlocked.CompareExchange(ref m_DataFeedEvents.MultiLegQuoteHandler, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
            remove
            {
                NewMultiLegQuoteHandler Handler = m_DataFeedEvents.MultiLegQuoteHandler;
                NewMultiLegQuoteHandler PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    NewMultiLegQuoteHandler NewHandler = (NewMultiLegQuoteHandler)Delegate.Remove(PrevHandler, value);
                    Handler = Interlocked.CompareExchange(ref m_DataFeedEvents.MultiLegQuoteHandler, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
        }

        /// <summary>
        /// Backed by MultiLegDepthHandler inside m_DataFeedEvents.
        /// </summary>
        public event UpdateMultiLegMarketDepthHandler OnMultiLegUpdateMarketDepth
        {
            add
            {
                UpdateMultiLegMarketDepthHandler Handler = m_DataFeedEvents.MultiLegDepthHandler;
                UpdateMultiLegMarketDepthHandler PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    UpdateMultiLegMarketDepthHandler NewHandler = (UpdateMultiLegMarketDepthHandler)Delegate.Combine(PrevHandler, value);
                    Handler = Interlocked.CompareExchange(ref m_DataFeedEvents.MultiLegDepthHandler, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
            remove
            {
                UpdateMultiLegMarketDepthHandler Handler = m_DataFeedEvents.MultiLegDepthHandler;
                UpdateMultiLegMarketDepthHandler PrevHandler;
                do
                {
                    PrevHandler = Handler;
                    UpdateMultiLegMarketDepthHandler NewHandler = (UpdateMultiLegMarketDepthHandler)Delegate.Remove(PrevHandler, value);
                    Handler = Interlocked.CompareExchange(ref m_DataFeedEvents.MultiLegDepthHandler, NewHandler, PrevHandler);
                } while (Handler != PrevHandler);
            }
        }

        /// <summary>
        /// Returns the single static configuration object, so changes made through it are seen by
        /// every instance.
        /// </summary>
        public DataFeedConfig CONFIG
        {
            get { return s_Config; }
        }

        /// <summary>
        /// Reads the localized resource on each access, so the returned text follows the current UI
        /// culture if the resource is culture-aware.
        /// </summary>
        public string DataFeedName
        {
            get { return My.Resources.MetaStockDataFeed.MetastockDataFeed; }
        }

        public string ShortDataFeedName
        {
            get { return My.Resources.MetaStockDataFeed.Metastock; }
        }

        /// <summary>
        /// Returns the shared static list rather than a copy.
        /// </summary>
        public IList<string> AllDataFeedNames
        {
            get { return s_AllDataFeedNames; }
        }

        public void OrderConfirmationDisabled()
        {

        }

        public void ShowDisclaimers()
        {
        }

        /// <summary>
        /// No positions are ever tracked, so the synchronous variant hands back a fresh empty list
        /// on each call.
        /// </summary>
        public List<SymbolSelection> GetSymbolsWithOpenPosition()
        {
            return new List<SymbolSelection>();
        }

        /// <summary>
        /// The callback runs on a thread-pool thread, possibly before this method returns. It
        /// receives Guid.Empty, the same id returned here. If onCompleted is null, no task is
        /// started.
        /// </summary>
        public Guid GetSymbolsWithOpenPositionAsync(OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted)
        {
            if (onCompleted != null)
                Task.Run(() => { onCompleted(this, Guid.Empty, new List<SymbolSelection>()); });
            return Guid.Empty;
        }

        public OpenPosition GetOpenPositionBySymbol(SymbolSelection Selection)
        {
            return OpenPosition.Empty;
        }

        /// <summary>
        /// Reports OpenPosition.Empty asynchronously through the callback, while the synchronous
        /// GetOpenPositionBySymbol returns the same value directly.
        /// </summary>
        public Guid GetOpenPositionBySymbolAsync(SymbolSelection Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            if (onCompleted != null)
                Task.Run(() => { onCompleted(this, Guid.Empty, OpenPosition.Empty); });
            return Guid.Empty;
        }

        public Guid GetAllOpenPositionsAsync(OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted)
        {
            // Unlike the other position callbacks, this one passes null instead of an empty
            // collection, so handlers must check for null.
            if (onCompleted != null)
                Task.Run(() => { onCompleted(this, Guid.Empty, null); });
            return Guid.Empty;
        }

        public string GetAccountString(BrokerOrderParameters parameters)
        {
            return string.Empty;
        }

        /// <summary>
        /// A null result means no account string can be mapped back to broker parameters on this
        /// feed.
        /// </summary>
        public BrokerOrderParameters GetBrokerOrderParametersFromAccountString(string accountString)
        {
            return null;
        }

        public List<string> GetAllAccountStrings()
        {
            return new List<string>();
        }

        public List<BrokerOrderParameters> GetAllAccounts()
        {
            return new List<BrokerOrderParameters>();
        }

        public ctlBasePortfolio GetPortfolioControl()
        {
            return null;
        }

        public ctlBaseOrderManager GetOrderManagerControl()
        {
            return null;
        }

        /// <summary>
        /// Reports success without doing anything, because there is no remote connection to
        /// restore.
        /// </summary>
        public bool Reconnect()
        {
            return true;
        }

        /// <summary>
        /// Always true, so callers that wait for a connection before asking for history are never
        /// blocked by this feed.
        /// </summary>
        public bool IsConnected()
        {
            return true;
        }

        public void DisableRealTimeNotifications()
        {
        }

        public void EnableRealTimeNotifications()
        {
        }

        public override string ToString()
        {
            return My.Resources.MetaStockDataFeed.MetastockDataFeed;
        }

        /// <summary>
        /// Orders cannot exist on this feed, so cancellation always fails with the localized error
        /// text in Error.
        /// </summary>
        public bool CancelOrder(Guid OrderID, out string Error)
        {
            Error = My.Resources.MetaStockDataFeed.LocalizedString14();
            return false;
        }

        public List<string> GetAccounts(string deposit)
        {
            return new List<string>();
        }

        public ChartMarketOrderParameters GetChartMarketOrderParametersControl()
        {
            return null;
        }

        public ChartOrderParameters GetChartOrderParametersControl()
        {
            return null;
        }

        /// <summary>
        /// Shows a blocking error dialog on the calling thread and then returns null, so callers
        /// must handle a null order request.
        /// </summary>
        public OrderRequest GetDefaultMarketOrder(SymbolSelection Selection, double Quantity)
        {
            MetastockDataPreview.TagPerPoints.ShowTaskErrorDialog<IWin32Window, string, string>(My.Resources.MetaStockDataFeed.LocalizedString07(), My.Resources.MetaStockDataFeed.LocalizedString14(), false, null, 'ī', 366);
            return null;
        }

        /// <summary>
        /// Same dialog-then-null behaviour as GetDefaultMarketOrder. The limit price, current price
        /// and order type are ignored.
        /// </summary>
        public OrderRequest GetDefaultOrder(SymbolSelection Selection, double Quantity, double LimitPrice, double currentPrice, OrderType PriceType)
        {
            MetastockDataPreview.TagPerPoints.ShowTaskErrorDialog<IWin32Window, string, string>(My.Resources.MetaStockDataFeed.LocalizedString07(), My.Resources.MetaStockDataFeed.LocalizedString14(), false, null, 'ʶ', 755);
            return null;
        }

        /// <summary>
        /// Returns bars for one local MetaStock file. A null result with empty Error means no login
        /// folder is known yet, a null result with Error set means a rejected periodicity or a
        /// failure, and a list (possibly empty) is the data. HistoryContextID is not used.
        /// </summary>
        public List<Bar> GetHistory(ChartSelection Selection, out string Error, Guid HistoryContextID)
        {
            Error = string.Empty;
            List<Bar> result = new List<Bar>();

            List<Metafile> metafilesToConsider = new List<Metafile>();
            var symbol = Selection.SymbolSelection.Symbol;

            try
            {
                // The importer is built only once. Later calls reuse the first importer, including
                // its root folder.
                if (MetastockImporter == null)
                {
                    // Before Login has stored a control with a selected root, history cannot be
                    // located. The method returns null and leaves Error empty.
                    if (m_DataFeedEvents.LoginControl == null || m_DataFeedEvents.LoginControl._selectedRoot == null)
                        return null;

                    // Builds the importer from the full path of the root folder the user picked in
                    // the login control.
                    MetastockImporter = new MetastockImporter_(this, m_DataFeedEvents.LoginControl._selectedRoot.FullName, true);
                }

                // Tick periodicity is rejected with an error text and a
                // null result. This check runs after the importer exists, so the first call may
                // still build it.
                if (Selection.Periodicity == Periodicity.Ticks)
                {
                    Error = UiHelpers.DecryptString(1550767716, 3, null, null);
                    return null;
                }

                // Every Metafile from every portfolio of the importer's portfolio group is
                // collected into one list, so a symbol is searched across all portfolios at once.
                var portfolios = MetastockImporter.PortfolioGroup.Portfolios;

                foreach (Portfolio portfolio in portfolios)
                {
                    foreach (Metafile stock in portfolio.Stocks)
                    {
                        metafilesToConsider.Add(stock);
                    }
                }

                // Matches the selection's LocalSymbol against each Metafile's File after
                // upper-casing both. For example, "abc.dat" and "ABC.DAT" match. Failures raised
                // during the lookup are handled by the catch block below.
                Metafile metafile = metafilesToConsider.Where(file => file.File.ToUpper() == Selection.SymbolSelection.LocalSymbol.ToUpper()).First();

                if (metafile == null)
                    return result;

                // FirstBarDateTime equal to DateTime.MinValue selects the "last N bars" mode. Any
                // other value selects the "everything from this date on" mode.
                var firstBarDateTime = Selection.FirstBarDateTime;

                if (firstBarDateTime == DateTime.MinValue)
                {
                    // Number of most recent bars wanted. A count of zero or less yields an empty
                    // list, because Take returns nothing for such values.
                    var count = Selection.BarsCount;

                    // Sorts newest first so Take keeps the most recent bars. For example, bars
                    // dated 1 through 10 with count 3 become 10, 9, 8 at this point.
                    List<Bar> resultTemp = metafile.GetBarSerie(false).GetItems().ToBarList()
                    .OrderByDescending(bar => bar.Date)
                    .ToList()
                    .Take(count)
                    .ToList();

                    // Puts the kept bars back in ascending date order. In the example, 10, 9, 8
                    // becomes 8, 9, 10, which is the order chart consumers expect.
                    result = resultTemp.OrderBy(bar => bar.Date).ToList();
                }
                else
                {
                    // Keeps every bar dated on or after FirstBarDateTime, including that exact
                    // date. The bars keep the order returned by GetItems and are not re-sorted
                    // here, unlike the count-based branch.
                    result = metafile.GetBarSerie(false).GetItems().ToBarList().Where(bar => bar.Date >= firstBarDateTime).ToList();
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported through Error with a null result instead of propagating,
                // which lets GetHistoryAsync pass it straight to its callback.
                Error = ex.Message;
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Starts the history lookup on a thread-pool task and returns a request id at once. The
        /// callback then runs on that worker thread with the same id, so UI handlers must marshal
        /// back to their own thread. The callback may run before this method has returned.
        /// </summary>
        public Guid GetHistoryAsync(ChartSelection Selection, Guid HistoryContextID, OnGetHistoryAsyncCompletedDelegate onCompleted)
        {
            // This id is captured by the task and passed to the callback, so callers can match
            // each completion to the request that started it.
            var id = My.MyComputer.CreateGuid('\u009E', 'º');

            Task history = Task.Run(() =>
            {
                string error = string.Empty;
                IList<Bar> result = null;
                try
                {
                    // GetHistory already turns its own failures into Error plus null. This catch
                    // only guards against anything thrown outside that try, such as a failure
                    // while reading the selection's symbol.
                    result = GetHistory(Selection, out error, HistoryContextID);
                }
                catch (Exception ex)
                {
                    // Logs the failure before it is reported. The callback still receives the
                    // message through error in the finally block.
                    My.Resources.MetaStockDataFeed.LogError(images.GetLogger(370, 'Ŏ'), ex, 329, 327);
                    result = null;
                    error = ex.Message;
                }
                finally
                {
                    // Running in finally makes the callback fire exactly once per request, whether
                    // the lookup succeeded, returned null or threw.
                    OnGetHistoryAsyncCompletedDelegate onComplete = onCompleted;
                    if (onComplete != null)
                        onComplete(this, id, (List<Bar>)result, error);
                }
            });

            // Returned while the task may still be running. There is no way to cancel the request
            // here, because StopHistory does nothing.
            return id;
        }

        /// <summary>
        /// Requests started by GetHistoryAsync cannot be stopped. They run to completion and still
        /// invoke their callbacks.
        /// </summary>
        public void StopHistory(Guid id)
        {
        }

        public CtlHistoryParameters GetHistoryParametersControl()
        {
            return null;
        }

        /// <summary>
        /// Returns a new default Guid and does not invoke onComplete, so callers waiting on that
        /// callback receive nothing from this feed.
        /// </summary>
        public Guid GetImpliedVolatilityHistory(SymbolSelection underlyingSymbol, OnGetImpliedVolatilityHistoryDelegate onComplete)
        {
            return new Guid();
        }

        /// <summary>
        /// DateTime.MinValue tells callers that no live quote has ever been received.
        /// </summary>
        public DateTime GetLastQuoteDateTime()
        {
            return DateTime.MinValue;
        }

        /// <summary>
        /// Each call builds a fresh control preset with the MetaStock folder saved in the
        /// application settings. Login later casts the control it is given back to
        /// MetaStockLoginControl.
        /// </summary>
        public LoginControl GetLoginControl()
        {
            return new MetaStockLoginControl(UiHelpers.AppSettings.MetaStockFolder);
        }

        /// <summary>
        /// One fixed tick size for every symbol and price. GetNextTick and GetPrevTick step by this
        /// amount.
        /// </summary>
        public double GetMinTick(SymbolSelection Selection, double Price)
        {
            return 0.001;
        }

        public string GetOrderType(OrderRequest Request)
        {
            return string.Empty;
        }

        public string GetOrderType(Guid OrderID)
        {
            return string.Empty;
        }

        public int GetSubscribedCount()
        {
            return 0;
        }

        public List<ConnectedItemInfo> GetConnectedItems()
        {
            return null;
        }

        /// <summary>
        /// Null selections give an empty string rather than an exception.
        /// </summary>
        public string GetSymbolIdentification(SymbolSelection Selection)
        {
            if (Selection == null)
                return string.Empty;

            // The Metastock resource is used as the format string. LocalSymbol fills placeholder 0
            // and the Offline resource text fills placeholder 1.
            return string.Format(My.Resources.MetaStockDataFeed.Metastock, Selection.LocalSymbol, My.Resources.MetaStockDataFeed.Offline);
        }

        public bool EditSymbol(SymbolSelection Selection)
        {
            return false;
        }

        /// <summary>
        /// Opens the importer as a modal picker rooted at the login folder. The result holds the
        /// chosen symbols, or is empty if the dialog is cancelled or anything fails. previousSymbol
        /// and filterCategories are ignored.
        /// </summary>
        public List<SymbolSelection> SelectSymbols(SymbolSelectionFlags flags, SymbolSelection previousSymbol = null, List<int> filterCategories = null)
        {
            var result = new List<SymbolSelection>();

            try
            {
                // Reading _selectedRoot before Login has stored a control throws, and that is
                // caught below, so callers get an empty list rather than an exception. The using
                // block disposes the dialog after it closes. The MultiSelect flag decides whether
                // several symbols can be picked.
                using (var form = new MetastockImporter_(this, m_DataFeedEvents.LoginControl._selectedRoot.FullName, Periodicity.All, true, flags.HasFlag(SymbolSelectionFlags.MultiSelect)))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // Only an OK close copies the dialog's selection into the result.
                        result.AddRange(form.MultipleSelection);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so an empty result cannot by itself be told
                // apart from a cancelled dialog.
                Logger.Main.Error(ex);
            }

            return result;
        }

        public SymbolSelection GetSymbolSelectionFromSymbolManagerID(int symbolManagerID, BrokerOrderParameters bop)
        {
            return null;
        }

        public StrategyOrderParameters GetStrategyOrderParametersControl()
        {
            return null;
        }

        /// <summary>
        /// Fixed protocol level reported to the host. Changing it may change which calls the host
        /// makes.
        /// </summary>
        public int GetProtocolVersion()
        {
            return 1;
        }

        /// <summary>
        /// Returns false either when the permission check fails or when no MetaStockLoginControl is
        /// supplied. On success it stores the control and raises OnLogin. Passing a control of
        /// another type throws InvalidCastException at the cast instead of returning false.
        /// </summary>
        public bool Login(LoginControl ctl)
        {
            bool result = true;
            // The single & evaluates both checks every time, so CheckPermission runs even when the
            // admin test already settles the outcome.
            if (!MetastockDataPreview.TagPerPoints.IsAdminUser(215, '\u009A') & UiHelpers.CheckPermission(calneVo.UserPermissions.Metastock, '±', 210))
            {
                // The same localized message is logged and then shown in a modal error dialog on
                // the calling thread.
                var errors = My.Resources.MetaStockDataFeed.LocalizedString11();
                My.Resources.immaginiBottoni.LogError<object, Logger>(images.GetLogger(981, 'Ϩ'), errors, 'ý', 216);
                MetastockDataPreview.TagPerPoints.ShowTaskErrorDialog<IWin32Window, string, string>(My.Resources.MetaStockDataFeed.LocalizedString07(), errors, true, null, 'Ϭ', 937);
                result = false;
            }
            else
            {
                // Storing the control here is what later lets GetHistory and SelectSymbols find
                // the root folder. A null ctl stays null and makes the login fail.
                m_DataFeedEvents.LoginControl = (MetaStockLoginControl)ctl;
                if (m_DataFeedEvents.LoginControl == null)
                {
                    result = false;
                }
                else
                {
                    // Copying the field to a local first means a concurrent unsubscribe cannot
                    // turn it null between the check and the call.
                    EventHandler OnLogin = OnLoginEvent;
                    if (OnLogin != null)
                    {
                        OnLogin(this, EventArgs.Empty);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Only raises OnLogOut. The stored login control and any importer already built are left
        /// in place.
        /// </summary>
        public void LogOut()
        {
            // Reads GeneralHandler, which is where the OnLogOut accessors store their subscribers.
            EventHandler OnLogOut = m_DataFeedEvents.GeneralHandler;
            if (OnLogOut != null)
            {
                OnLogOut(this, EventArgs.Empty);
            }
        }

        public CtlBaseBook CreateDOM(SymbolSelection symbol)
        {
            return null;
        }

        /// <summary>
        /// The callback, if given, is invoked synchronously on the calling thread with a failure
        /// flag and the localized unsupported-order text.
        /// </summary>
        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete)
        {
            if (OnComplete != null)
                OnComplete(false, null, Guid.Empty, My.Resources.MetaStockDataFeed.LocalizedString14());
            return false;
        }

        public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition)
        {
            if (OnComplete != null)
                OnComplete(false, null, Guid.Empty, My.Resources.MetaStockDataFeed.LocalizedString14());
            return false;
        }

        public bool ModifyOrder(Guid PreviousOrderID, OrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            Error = My.Resources.MetaStockDataFeed.LocalizedString14();
            return false;
        }

        /// <summary>
        /// Unlike the position queries, this callback runs synchronously before the method returns,
        /// and it reports failure with Guid.Empty as both ids.
        /// </summary>
        public Guid ModifyOrderAsync(Guid PreviousOrderID, OrderRequest Request, OnModifyOrderCompleteDelegate OnComplete)
        {
            if (OnComplete != null)
                OnComplete(Guid.Empty, false, Guid.Empty, My.Resources.MetaStockDataFeed.LocalizedString14());
            return Guid.Empty;
        }

        public bool PlaceOrder(OrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            Error = My.Resources.MetaStockDataFeed.LocalizedString14();
            return false;
        }

        /// <summary>
        /// Messages is passed by ref but left untouched. Only Error is filled.
        /// </summary>
        public bool PreviewOrder(OrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages)
        {
            Error = My.Resources.MetaStockDataFeed.LocalizedString14();
            return false;
        }

        public bool PrepareOrder(OrderRequest Request, out SingleRealMarketOrder notification, out string Error)
        {
            notification = null;
            Error = My.Resources.MetaStockDataFeed.LocalizedString14();
            return false;
        }

        public bool SendPreparedOrder(OrderRequest Request, Guid OrderID, out string Error)
        {
            Error = My.Resources.MetaStockDataFeed.LocalizedString14();
            return false;
        }

        public bool PlaceTakeProfitStopLoss(OrderRequest tpRequest, OrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error)
        {
            tpOrderID = Guid.Empty;
            slOrderID = Guid.Empty;
            Error = My.Resources.MetaStockDataFeed.LocalizedString14();
            return false;
        }

        public List<SingleRealMarketOrder> GetPendingOrders(SymbolSelection symbol)
        {
            return new List<SingleRealMarketOrder>();
        }

        /// <summary>
        /// No rounding is applied, so prices keep whatever precision the caller supplies.
        /// </summary>
        public double RoundTick(SymbolSelection Selection, double Price)
        {
            return Price;
        }

        public void SetOrderPrice(OrderRequest Request, double Price, double OrderPrice, OrderType PriceType)
        {
        }

        /// <summary>
        /// Reports CONNECTED synchronously, on the calling thread, without starting any stream.
        /// Callers see a successful subscription, but no quotes follow through OnNewQuote from this
        /// class.
        /// </summary>
        public void Subscribe(SymbolSelection Selection, bool withPreciseVolume = true, bool withCache = true, OnSubscriptionCompletedDelegate onComplete = null)
        {
            if (onComplete != null)
                onComplete(Selection, SubscriptionConnectionResult.CONNECTED);
        }

        public void UnSubscribe(SymbolSelection Selection)
        {
        }

        /// <summary>
        /// The null check short-circuits, so images.ValidateLogin is only called with a non-null
        /// control.
        /// </summary>
        public bool ValidateLoginParameters(LoginControl ctl)
        {
            return ctl != null && images.ValidateLogin(ctl, 'f', 6);
        }

        /// <summary>
        /// Same immediate CONNECTED report as Subscribe. No depth updates are produced afterwards.
        /// </summary>
        public void SubscribeMarketDepth(SymbolSelection Selection, int numRows, OnSubscriptionCompletedDelegate onComplete = null)
        {
            if (onComplete != null)
                onComplete(Selection, SubscriptionConnectionResult.CONNECTED);
        }

        public void UnSubscribeMarketDepth(SymbolSelection Selection)
        {
        }

        public void QuoteRequest(SymbolSelection Selection)
        {
        }

        public OptionChain GetOptionChain(SymbolSelection selection, OptionsChainDownloadFlags flags = 0, ChainDownloadProgressDelegate OnProgress = null, Guid? requestId = null)
        {
            // sorry, this feature is not intended for use with this datafeed
            return null;
        }

        public IList<SymbolSelection> GetFuturesChain(SymbolSelection selection, bool ignoreCache = false)
        {
            return null;
        }

        public void CreatePredefinedVolatilitySurfaces(SymbolSelection selection)
        {
        }

        public SingleRealMarketOrder GetSingleRealMarketOrderFromID(Guid OrderID)
        {
            return null;
        }

        public BookSettingsControl GetAddtionalBookControl(SymbolSelection symbol)
        {
            return null;
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the public GetAddtionalBookControl,
        /// so calls through the interface and through the class give the same result.
        /// </summary>
        BookSettingsControl global::DataFeed.IDataFeed.GetAdditionalDOMControl(SymbolSelection symbol)
        {
            return GetAddtionalBookControl(symbol);
        }

        public renlaVel.Dividends GetDividends(SymbolSelection symbol)
        {
            return null;
        }

        /// <summary>
        /// Adds the fixed 0.001 tick and then applies RoundTick, which returns the price unchanged.
        /// For example, 10.000 gives 10.001, subject to normal double precision.
        /// </summary>
        public double GetNextTick(SymbolSelection selection, double price)
        {
            return RoundTick(selection, price + GetMinTick(selection, price));
        }

        /// <summary>
        /// Mirror of GetNextTick. For example, 10.000 minus 0.001 gives 9.999 before the no-op
        /// RoundTick.
        /// </summary>
        public double GetPrevTick(SymbolSelection selection, double price)
        {
            return RoundTick(selection, price - GetMinTick(selection, price));
        }

        public MarginsItem GetMargins(OrderRequest Request)
        {
            return null;
        }

        public AccountsDetailsControl GetAccountDetailsControl()
        {
            return null;
        }

        public void FillInfoFutureBlock(ctlInfoFutureBlock control)
        {
        }

        public UserControl GetOptionInfoControl(SymbolSelection symbol)
        {
            return null;
        }

        public Logger GetLoggerInstance()
        {
            return null;
        }

        public List<string> GetKIDs(OrderRequest Request)
        {
            return null;
        }

        /// <summary>
        /// Refreshes shared data through ResourceStrings. The symbol list itself is loaded by the
        /// importer when history or selection is requested.
        /// </summary>
        public void PreloadSymbolsList()
        {
            ResourceStrings.RefreshSharedData(136, 188);
        }

        /// <summary>
        /// Orders symbols for sorting and equality checks. Two nulls are equal, a null sorts before
        /// any non-null, and otherwise the comparison is by DataFeed name first and LocalSymbol
        /// second.
        /// </summary>
        public int CompareRealtimeSymbols(SymbolSelection s1, SymbolSelection s2)
        {
            if (s1 == null && s2 == null)
            {
                return 0;
            }
            else if (s1 == null && s2 != null)
            {
                return -1;
            }
            else if (s1 != null && s2 == null)
            {
                return 1;
            }
            else
            {
                // string.Compare without options is culture-sensitive and case-sensitive. For
                // example, "metastock" and "MetaStock" are not treated as equal feed names.
                var result = string.Compare(s1.DataFeed, s2.DataFeed);
                if (result == 0)
                {
                    // With equal feed names, s1's LocalSymbol is compared with s2's LocalSymbol.
                    return string.Compare(s1.LocalSymbol, s2.LocalSymbol);
                }
                else
                {
                    return result;
                }
            }
        }

        /// <summary>
        /// Order symbols use the same ordering as realtime symbols.
        /// </summary>
        public int CompareOrderSymbols(SymbolSelection s1, SymbolSelection s2)
        {
            return CompareRealtimeSymbols(s1, s2);
        }

        public void RestartSubscription(SymbolSelection Selection)
        {
        }

        public void RestartMarketDepth(SymbolSelection Selection)
        {
        }

        /**************************************************************************************************************************************/
        /**************************************************************************************************************************************/
        /*******************************************************MULTILEG***********************************************************************/
        /**************************************************************************************************************************************/
        /**************************************************************************************************************************************/

        public void RestartSubscription(MultiLegSymbol Selection)
        {
        }

        public void RestartMarketDepth(MultiLegSymbol Selection)
        {
        }

        /// <summary>
        /// Multi-leg subscriptions are also reported as CONNECTED at once, synchronously, with no
        /// data following.
        /// </summary>
        public void Subscribe(global::DataFeed.MultiLegSymbol Selection, bool withPreciseVolume = true, bool withCache = true, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
        {
            if (onComplete != null)
                onComplete(Selection, SubscriptionConnectionResult.CONNECTED);
        }

        public void UnSubscribe(global::DataFeed.MultiLegSymbol Selection)
        {
        }

        public void SubscribeMarketDepth(global::DataFeed.MultiLegSymbol Selection, int numRows, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
        {
            if (onComplete != null)
                onComplete(Selection, SubscriptionConnectionResult.CONNECTED);
        }

        public void UnSubscribeMarketDepth(global::DataFeed.MultiLegSymbol Selection)
        {
        }

        public FrmBaseDOM CreateDOM(global::DataFeed.MultiLegSymbol symbol, double last)
        {
            return null;
        }

        /// <summary>
        /// Unlike the single-symbol overload, multi-leg prices do not move. Both next and previous
        /// tick return the input price.
        /// </summary>
        public double GetNextTick(MultiLegSymbol selection, double price)
        {
            return price;
        }

        public double GetPrevTick(MultiLegSymbol selection, double price)
        {
            return price;
        }

        public void QuoteRequest(MultiLegSymbol Selection)
        {
        }

        /// <summary>
        /// Multi-leg order calls fail with the FunctionalityNotSupported text, whereas single-leg
        /// order calls use LocalizedString14.
        /// </summary>
        public bool PlaceOrder(MultiLegOrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            Error = My.Resources.MetaStockDataFeed.FunctionalityNotSupported;
            return false;
        }

        public bool PreviewOrder(MultiLegOrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages)
        {
            Error = My.Resources.MetaStockDataFeed.FunctionalityNotSupported;
            return false;
        }

        public bool PrepareOrder(MultiLegOrderRequest Request, out SingleRealMarketOrder notification, out string Error)
        {
            notification = null;
            Error = My.Resources.MetaStockDataFeed.FunctionalityNotSupported;
            return false;
        }

        public bool SendPreparedOrder(MultiLegOrderRequest Request, Guid OrderID, out string Error)
        {
            Error = My.Resources.MetaStockDataFeed.FunctionalityNotSupported;
            return false;
        }

        public bool ModifyOrder(Guid PreviousOrderID, MultiLegOrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            Error = My.Resources.MetaStockDataFeed.FunctionalityNotSupported;
            return false;
        }

        public void SetOrderPrice(MultiLegOrderRequest Request, double Price, double OrderPrice, OrderType OrderType)
        {
        }

        public string GetOrderType(MultiLegOrderRequest Request)
        {
            return string.Empty;
        }

        /// <summary>
        /// The callback, if supplied, runs synchronously with a failure flag and the
        /// FunctionalityNotSupported message.
        /// </summary>
        public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete)
        {
            if (OnComplete != null)
                OnComplete(false, null, Guid.Empty, My.Resources.MetaStockDataFeed.FunctionalityNotSupported);
            return false;
        }

        public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition)
        {
            if (OnComplete != null)
                OnComplete(false, null, Guid.Empty, My.Resources.MetaStockDataFeed.FunctionalityNotSupported);
            return false;
        }

        public bool PlaceTakeProfitStopLoss(MultiLegOrderRequest tpRequest, MultiLegOrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error)
        {
            tpOrderID = Guid.Empty;
            slOrderID = Guid.Empty;
            Error = My.Resources.MetaStockDataFeed.FunctionalityNotSupported;
            return false;
        }

        public MarginsItem GetMargins(MultiLegOrderRequest Request)
        {
            return null;
        }

        public MultiLegOrderRequest GetDefaultMarketOrder(MultiLegSymbol Selection, double Quantity)
        {
            return null;
        }

        public MultiLegOrderRequest GetDefaultOrder(MultiLegSymbol Selection, double Quantity, double LimitPrice, double currentPrice, OrderType PriceType)
        {
            return null;
        }

        public double RoundTick(MultiLegSymbol Selection, double Price)
        {
            return Price;
        }

        /// <summary>
        /// Matches the single-symbol GetMinTick value, even though the multi-leg next and previous
        /// tick methods do not use it.
        /// </summary>
        public double GetMinTick(MultiLegSymbol Selection, double Price)
        {
            return 0.001;
        }

        public BookSettingsControl GetAdditionalDOMControl(MultiLegSymbol symbol)
        {
            return null;
        }

        public List<string> GetKIDs(MultiLegOrderRequest Request)
        {
            return null;
        }

        /// <summary>
        /// Builds a zeroed position by hand rather than returning OpenPosition.Empty, which the
        /// async overload below uses.
        /// </summary>
        public OpenPosition GetOpenPositionByMultiLegSymbol(MultiLegSymbol Selection)
        {
            return new OpenPosition() { Quantity = 0d, AveragePrice = 0d, ProfitLoss = 0d };
        }

        /// <summary>
        /// Completes on a thread-pool thread with OpenPosition.Empty and Guid.Empty, mirroring
        /// GetOpenPositionBySymbolAsync.
        /// </summary>
        public Guid GetOpenPositionByMultiLegSymbolAsync(MultiLegSymbol Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            if (onCompleted != null)
                Task.Run(() => { onCompleted(this, Guid.Empty, OpenPosition.Empty); });
            return Guid.Empty;
        }

        /// <summary>
        /// Returns null rather than an empty list, unlike the single-symbol GetPendingOrders.
        /// </summary>
        public List<SingleRealMarketOrder> GetPendingOrders(MultiLegSymbol Selection)
        {
            return null;
        }

        /// <summary>
        /// Every multi-leg symbol is rejected as invalid on this feed.
        /// </summary>
        public bool IsValidSymbol(MultiLegSymbol Selection)
        {
            return false;
        }

        /// <summary>
        /// An empty string tells the host there is no filtering warning to display for this feed's
        /// history.
        /// </summary>
        public string GetHistoricalDataFilteredWarningMessage()
        {
            return string.Empty;
        }
    }
}
