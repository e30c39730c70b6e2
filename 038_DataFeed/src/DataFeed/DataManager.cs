/*
 * Keeps the registry of connected data feeds and routes feed-level calls to them: login and
 * logout, picking a feed, order placement, pending-quantity totals, and margin and option-chain
 * requests. Each DataManager instance wraps one IDataFeed; a successful Login adds it to
 * ConnectedDataFeeds and the first feed to connect becomes the default. Margin and option-chain
 * requests are queued and then drained by one background thread that the static constructor
 * starts. That thread hands each job to the thread pool, with at most eight of each kind in
 * flight, and calls back with the request id it returned. Terminate logs every instance out and
 * stops that thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using zalneBex;
using DataFeed.Resources;
using DevComponents.DotNetBar.Metro;
using calneVo;

namespace DataFeed
{
    public partial class DataManager
	{
		/// <summary>
		/// Keyed by DataFeedName and filled only by a successful Login; a feed whose name is
		/// already present is not added a second time.
		/// </summary>
		public static ConcurrentDictionary<string, IDataFeed> ConnectedDataFeeds;
		/// <summary>
		/// Every constructed instance, added by the constructor and removed again when its Login
		/// fails; Terminate and PreloadSymbolsList walk this list.
		/// </summary>
		public static List<DataManager> instances;
		/// <summary>
		/// Set to the first feed that connects; when that feed logs out it is replaced by any
		/// remaining connected feed, or set to null if none remain.
		/// </summary>
		private static IDataFeed default_df;
		/// <summary>
		/// Read by AsyncThread on every pass; setting it to true ends the loop.
		/// </summary>
		private static readonly ThreadSafeBool bTerminate;
		private static Thread Async_Runner;
		private static ConcurrentQueue<DataManager.AsyncOptionChainRequest> OptionChainQueue;
		private static ConcurrentQueue<DataManager.AsyncMarginsRequest> MarginsQueue;
		/// <summary>
		/// Counts option-chain jobs that have been dequeued but whose callback has not yet
		/// finished; AsyncThread starts no new chain job while it is at 8.
		/// </summary>
		private static ThreadSafeLong partOptionChainSemaphor;
		/// <summary>
		/// Counts margin jobs in flight in the same way as partOptionChainSemaphor, with the same
		/// cap of 8.
		/// </summary>
		private static ThreadSafeLong partMarginsSemaphor;
		/// <summary>
		/// Environment.TickCount of the last connections warning shown for each feed, used to
		/// throttle DisplayRealTimeConnectionsWarning.
		/// </summary>
		private static readonly ConcurrentDictionary<IDataFeed, long> last_warning_time;
		private readonly IDataFeed df;
		public static event DataManager.OnDataManagerEventDelegate OnError;
		public static event DataManager.OnDataManagerEventDelegate OnCheck;
		public static event EventHandler OnDataFeedLogin;
		/// <summary>
		/// Queued plus running async work of both kinds; for example 3 margin and 2 chain jobs
		/// queued, with 8 margin and 1 chain job running, gives 14.
		/// </summary>
		public static int AsyncOperationsQueueLength
		{
			get
			{
				return DataManager.MarginsQueue.Count + DataManager.OptionChainQueue.Count + (int)DataManager.partMarginsSemaphor.Value + (int)DataManager.partOptionChainSemaphor.Value;
			}
		}
		/// <summary>
		/// Runs once, when the type is first used, so the worker thread is already polling before
		/// any request can be queued. It runs at BelowNormal priority so polling does not compete
		/// with the UI.
		/// </summary>
		[SecuritySafeCritical]
		static DataManager()
		{
			DataManager.ConnectedDataFeeds = new ConcurrentDictionary<string, IDataFeed>();
			DataManager.instances = new List<DataManager>();
			DataManager.default_df = null;
			DataManager.bTerminate = new ThreadSafeBool(false);
			DataManager.Async_Runner = null;
			DataManager.OptionChainQueue = new ConcurrentQueue<DataManager.AsyncOptionChainRequest>();
			DataManager.MarginsQueue = new ConcurrentQueue<DataManager.AsyncMarginsRequest>();
			DataManager.partOptionChainSemaphor = new ThreadSafeLong(0L);
			DataManager.partMarginsSemaphor = new ThreadSafeLong(0L);
			DataManager.last_warning_time = new ConcurrentDictionary<IDataFeed, long>();
			DataManager.bTerminate.Value = false;
			Thread thread = new Thread(new ThreadStart(DataManager.AsyncThread));
			thread.Priority = ThreadPriority.BelowNormal;
			DataManager.Async_Runner = thread;
			DataManager.Async_Runner.Start();
		}
		/// <summary>
		/// Registers the feed by name in AvailableDataFeeds, which lets name lookups find it before
		/// it logs in, and routes its order status notifications to the order manager; a null feed
		/// is ignored.
		/// </summary>
		public static void AddDataFeed(IDataFeed df)
		{
			if (df == null)
			{
				return;
			}
			AvailableDataFeeds.DataFeeds.Add(df.DataFeedName, df);
			df.OnOrderStatusNotification += new OrderStatusNotificationHandler(ctlBaseOrderManager.OnOrderStatusNotification);
		}
		/// <summary>
		/// Logs out every instance before stopping the worker. Jobs still queued after that are
		/// never dequeued, so their callbacks do not run.
		/// </summary>
		public static void Terminate()
		{
			foreach (DataManager current in DataManager.instances)
			{
				current.LogoutDataFeed();
			}
			DataManager.bTerminate.Value = true;
			if (DataManager.Async_Runner != null)
			{
				DataManager.Async_Runner.Abort();
			}
			DataManager.Async_Runner = null;
		}
		/// <summary>
		/// Sorts the names so the text does not depend on dictionary order; for example feeds B and
		/// A give "A, B".
		/// </summary>
		public static string GetConnectedDataFeeds()
		{
			List<string> list = new List<string>();
			using (IEnumerator<KeyValuePair<string, IDataFeed>> enumerator = DataManager.ConnectedDataFeeds.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, IDataFeed> current = enumerator.Current;
					list.Add(current.Key);
				}
			}
			list.Sort();
			return list.StringListJoin(", ");
		}
		/// <summary>
		/// An empty or null name counts as connected. Otherwise the name is looked up as a key
		/// first, then matched against each connected feed's AllDataFeedNames, so an alias of a
		/// connected feed also counts.
		/// </summary>
		public static bool IsConnected(string datafeedName)
		{
			if (string.IsNullOrEmpty(datafeedName))
			{
				return true;
			}
			if (DataManager.ConnectedDataFeeds.ContainsKey(datafeedName))
			{
				return true;
			}
			foreach (KeyValuePair<string, IDataFeed> current in DataManager.ConnectedDataFeeds)
			{
				IDataFeed value = current.Value;
				IList<string> list = (value != null) ? value.AllDataFeedNames : null;
				if (list != null)
				{
					using (IEnumerator<string> enumerator2 = list.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							string item = enumerator2.Current;
							if (item == datafeedName)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// True for a null or empty list; otherwise it stops at the first name that IsConnected
		/// rejects.
		/// </summary>
		public static bool CheckAllDataFeedsConnected(IList<string> datafeedNames)
		{
			if (datafeedNames == null)
			{
				return true;
			}
			if (datafeedNames.Count < 1)
			{
				return true;
			}
			using (IEnumerator<string> enumerator = datafeedNames.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string current = enumerator.Current;
					if (!DataManager.IsConnected(current))
					{
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Same rule as the list overload, applied to a set.
		/// </summary>
		public static bool CheckAllDataFeedsConnected(HashSet<string> datafeedNames)
		{
			if (datafeedNames == null)
			{
				return true;
			}
			if (datafeedNames.Count < 1)
			{
				return true;
			}
			using (HashSet<string>.Enumerator enumerator = datafeedNames.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string current = enumerator.Current;
					if (!DataManager.IsConnected(current))
					{
						return false;
					}
				}
			}
			return true;
		}
		public static IDataFeed GetDefaultDataFeed()
		{
			return DataManager.default_df;
		}
		public static IDataFeed SelectDataFeed(ChartSelection cs)
		{
			if (cs == null)
			{
				return DataManager.SelectDataFeed("");
			}
			if (cs.SymbolSelection == null)
			{
				return DataManager.SelectDataFeed("");
			}
			return DataManager.SelectDataFeed(cs.SymbolSelection.DataFeed);
		}
		public static IDataFeed SelectDataFeed(SymbolSelection s)
		{
			if (s == null)
			{
				return DataManager.SelectDataFeed("");
			}
			return DataManager.SelectDataFeed(s.DataFeed);
		}
		/// <summary>
		/// With exactly one connected feed that feed is returned with no prompt. With none or
		/// several, a modal selection dialog is shown, and the result is null unless the user
		/// confirms with OK. The form is disposed in the finally block on both paths.
		/// </summary>
		public static IDataFeed SelectDataFeed(string defaultDataFeed = "")
		{
			if (DataManager.ConnectedDataFeeds.Count == 1)
			{
				IDataFeed[] array = DataManager.ConnectedDataFeeds.Values.ToArray<IDataFeed>();
				if (array == null)
				{
					return null;
				}
				if (array.Length < 1)
				{
					return null;
				}
				return array[0];
			}
			FrmSelectDataFeed frmSelectDataFeed = new FrmSelectDataFeed("");
			object result;
			try
			{
				if (frmSelectDataFeed.ShowDialog() != DialogResult.OK)
				{
					result = null;
					return (IDataFeed)result;
				}
				result = frmSelectDataFeed.SelectedDatafeed;
			}
			finally
			{
				frmSelectDataFeed.Dispose();
			}
			return (IDataFeed)result;
		}
		/// <summary>
		/// Adds up each connected feed's own subscribed count and skips null entries; returns 0
		/// when nothing is connected.
		/// </summary>
		public static int GetSubscribedCount()
		{
			int num = 0;
			using (IEnumerator<KeyValuePair<string, IDataFeed>> enumerator = DataManager.ConnectedDataFeeds.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, IDataFeed> current = enumerator.Current;
					if (current.Value == null)
					{
						continue;
					}
					num += current.Value.GetSubscribedCount();
				}
			}
			return num;
		}
		/// <summary>
		/// Returns the latest quote time across the connected feeds, or DateTime.MinValue when none
		/// are connected or none report a later time.
		/// </summary>
		public static DateTime GetLastQuoteDateTime()
		{
			DateTime minValue = DateTime.MinValue;
			using (IEnumerator<KeyValuePair<string, IDataFeed>> enumerator = DataManager.ConnectedDataFeeds.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, IDataFeed> current = enumerator.Current;
					if (current.Value == null)
					{
						continue;
					}
					DateTime lastQuoteDateTime = current.Value.GetLastQuoteDateTime();
					if (lastQuoteDateTime > minValue)
					{
						minValue = lastQuoteDateTime;
					}
				}
			}
			return minValue;
		}
		/// <summary>
		/// The feed is found by the symbol's DataFeed name in AvailableDataFeeds, not in
		/// ConnectedDataFeeds; if there is no match the call does nothing.
		/// </summary>
		public static void UnSubscribe(SymbolSelection symbol)
		{
			if (symbol == null)
			{
				return;
			}
			IDataFeed dataFeed = AvailableDataFeeds.GetByName(symbol.DataFeed);
			if (dataFeed == null)
			{
				return;
			}
			dataFeed.UnSubscribe(symbol);
		}
		public static bool IsInSession(SymbolSelection Selection, DateTime dt)
		{
			if (Selection == null)
			{
				return false;
			}
			return Selection.IsInSession(dt);
		}
		/// <summary>
		/// Returns false with an empty Error for a null request or symbol. It returns "Not
		/// Connected" when no feed is registered under the symbol's feed name. Otherwise the feed's
		/// own result and Error are passed through, and OnCheck or OnError is raised with the order
		/// id or the error text.
		/// </summary>
		public static bool PlaceOrder(OrderRequest Request, out Guid OrderID, out string Error)
		{
			IDataFeed dataFeed = null;
			OrderID = Guid.Empty;
			Error = string.Empty;
			if (Request == null)
			{
				return false;
			}
			if (Request.SymbolSelection == null)
			{
				return false;
			}
			dataFeed = AvailableDataFeeds.GetByName(Request.SymbolSelection.DataFeed);
			if (dataFeed == null)
			{
				Error = "Not Connected";
				return false;
			}
			bool flag = dataFeed.PlaceOrder(Request, out OrderID, out Error);
			if (flag)
			{
				// The event is copied to a local before the null check so that a handler removed
				// on another thread between the check and the call cannot cause a null invocation.
				DataManager.OnDataManagerEventDelegate OnCheck = DataManager.OnCheck;
				if (OnCheck == null)
				{
					return flag;
				}
				OnCheck(string.Concat(new string[]
				{
					Assembly.GetExecutingAssembly().GetName().Name,
					" : ",
					dataFeed.DataFeedName,
					" : Order submitted successfully : ",
					OrderID.ToString()
				}));
				return flag;
			}
			else
			{
				DataManager.OnDataManagerEventDelegate OnError = DataManager.OnError;
				if (OnError == null)
				{
					return flag;
				}
				OnError(Assembly.GetExecutingAssembly().GetName().Name + " : " + dataFeed.DataFeedName + " : Order submition failed :" + Error);
				return flag;
			}
		}
		/// <summary>
		/// Net pending quantity, where buy, intraday-buy and overnight-buy orders count as positive
		/// and every other side counts as negative. InBasket and InBook orders count their full
		/// request quantity, Partial orders count only the unfilled remainder, and other statuses
		/// count nothing. For example, buy 10 InBook plus sell 5 Partial with 2 filled gives 10 - 3
		/// = 7.
		/// </summary>
		public static double GetPendingQty(SymbolSelection symbol)
		{
			double num = 0.0;
			if (symbol == null)
			{
				return num;
			}
			// The returned list is used as given, with no further per-order symbol comparison
			// here.
			IList<SingleRealMarketOrder> pendingOrdersForSymbol = SingleRealMarketOrder.GetPendingOrdersForSymbol(symbol);
			if (pendingOrdersForSymbol == null)
			{
				return num;
			}
			if (pendingOrdersForSymbol.Count < 1)
			{
				return num;
			}
			foreach (SingleRealMarketOrder current in pendingOrdersForSymbol)
			{
				if (current != null)
				{
					int num2;
					if (current.RequestSide != Side.Buy && current.RequestSide != Side.BuyIntraday && current.RequestSide != Side.BuyOvernight)
					{
						num2 = -1;
					}
					else
					{
						num2 = 1;
					}
					switch (current.Status)
					{
					case OrderStatus.InBasket:
					case OrderStatus.InBook:
						num += num2 * current.RequestQuantity;
						break;
					case OrderStatus.Partial:
						num += num2 * (current.RequestQuantity - current.FilledQuantity);
						break;
					case OrderStatus.Filled:
					case OrderStatus.Cancelled:
					case OrderStatus.NoExec:
					case OrderStatus.Hidden:
						break;
					default:
						break;
					}
				}
			}
			return num;
		}
		/// <summary>
		/// Same netting rule as the single-symbol overload, but the orders come from the legs' data
		/// feed. A result from the feed that is not a List&lt;SingleRealMarketOrder&gt; yields 0.
		/// </summary>
		public static double GetPendingQty(MultiLegSymbol symbol)
		{
			double num = 0.0;
			if (symbol == null)
			{
				return num;
			}
			if (symbol.Count < 1)
			{
				return num;
			}
			IDataFeed dataFeed = symbol.DataFeed;
			if (dataFeed == null)
			{
				return num;
			}
			object pendingOrders = dataFeed.GetPendingOrders(symbol);
			if (!(pendingOrders is List<SingleRealMarketOrder>))
			{
				return num;
			}
			List<SingleRealMarketOrder> list = pendingOrders as List<SingleRealMarketOrder>;
			if (list == null)
			{
				return num;
			}
			if (list.Count < 1)
			{
				return num;
			}
			foreach (SingleRealMarketOrder current in list)
			{
				if (current != null)
				{
					int num2;
					if (current.RequestSide != Side.Buy && current.RequestSide != Side.BuyIntraday && current.RequestSide != Side.BuyOvernight)
					{
						num2 = -1;
					}
					else
					{
						num2 = 1;
					}
					switch (current.Status)
					{
					case OrderStatus.InBasket:
					case OrderStatus.InBook:
						num += num2 * current.RequestQuantity;
						break;
					case OrderStatus.Partial:
						num += num2 * (current.RequestQuantity - current.FilledQuantity);
						break;
					case OrderStatus.Filled:
					case OrderStatus.Cancelled:
					case OrderStatus.NoExec:
					case OrderStatus.Hidden:
						break;
					default:
						break;
					}
				}
			}
			return num;
		}
		/// <summary>
		/// Unlike GetPendingQty, Hidden orders are included here, and each order must also match
		/// the symbol through CompareForOrders. The result is always a new list, which is empty for
		/// null or missing input.
		/// </summary>
		public static List<Guid> GetPendingOrders(SymbolSelection symbol)
		{
			IList<Guid> list = new List<Guid>();
			if (symbol == null)
			{
				return (List<Guid>)list;
			}
			IList<SingleRealMarketOrder> pendingOrdersForSymbol = SingleRealMarketOrder.GetPendingOrdersForSymbol(symbol);
			if (pendingOrdersForSymbol == null)
			{
				return (List<Guid>)list;
			}
			if (pendingOrdersForSymbol.Count < 1)
			{
				return (List<Guid>)list;
			}
			foreach (SingleRealMarketOrder current in pendingOrdersForSymbol)
			{
				if (current != null)
				{
					if (current.Symbol != null)
					{
						if (current.Symbol.CompareForOrders(symbol) == 0)
						{
							switch (current.Status)
							{
							case OrderStatus.InBasket:
							case OrderStatus.InBook:
							case OrderStatus.Partial:
							case OrderStatus.Hidden:
								list.Add(current.ID);
								break;
							case OrderStatus.Filled:
							case OrderStatus.Cancelled:
							case OrderStatus.NoExec:
								break;
							default:
								break;
							}
						}
					}
				}
			}
			return (List<Guid>)list;
		}
		/// <summary>
		/// Keeps the orders whose IsPending is true rather than switching on Status, and applies no
		/// per-symbol comparison.
		/// </summary>
		public static List<Guid> GetPendingOrders(MultiLegSymbol symbol)
		{
			IList<Guid> result = new List<Guid>();
			if (symbol == null)
			{
				return (List<Guid>)result;
			}
			if (symbol.Count < 1)
			{
				return (List<Guid>)result;
			}
			IDataFeed dataFeed = symbol.DataFeed;
			if (dataFeed == null)
			{
				return (List<Guid>)result;
			}
			object pendingOrders = dataFeed.GetPendingOrders(symbol);
			if (!(pendingOrders is List<SingleRealMarketOrder>))
			{
				return (List<Guid>)result;
			}
			List<SingleRealMarketOrder> list = pendingOrders as List<SingleRealMarketOrder>;
			if (list == null)
			{
				return (List<Guid>)result;
			}
			if (list.Count < 1)
			{
				return (List<Guid>)result;
			}
			return list.Where(delegate(SingleRealMarketOrder o)
			{
				return o.IsPending;
			}).Select(delegate(SingleRealMarketOrder o)
			{
				return o.ID;
			}).ToList<Guid>();
		}
		/// <summary>
		/// Only a SingleRealMarketOrder that has a data feed gets text, which is the order type its
		/// feed reports; anything else, including an exception during lookup, gives an empty string
		/// and the exception is logged.
		/// </summary>
		public static string GetOrderHeaderText(Guid orderID)
		{
			RealMarketOrder result;
			IDataFeed dataFeed;
			string orderType;
			try
			{
				result = RealMarketOrder.GetByID(orderID);
				SingleRealMarketOrder singleRealMarketOrder = result as SingleRealMarketOrder;
				if (singleRealMarketOrder == null)
				{
					orderType = string.Empty;
				}
				else
				{
					dataFeed = singleRealMarketOrder.DataFeed;
					if (dataFeed == null)
					{
						orderType = string.Empty;
					}
					else
					{
						orderType = dataFeed.GetOrderType(orderID);
					}
				}
				return orderType;
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
			orderType = string.Empty;
			return orderType;
		}
		/// <summary>
		/// Shows nothing unless help warnings are enabled, a feed is given, maxConnections is at
		/// least 1 and numConnections has reached it. The first warning for a feed always shows,
		/// and after that at most one warning per feed appears every 30 minutes.
		/// </summary>
		public static void DisplayRealTimeConnectionsWarning(IDataFeed df, int numConnections, int maxConnections)
		{
			if (!QuantityAmountSelection.ShouldShowHelpWarning())
			{
				return;
			}
			if (df == null)
			{
				return;
			}
			if (numConnections < maxConnections)
			{
				return;
			}
			if (maxConnections < 1)
			{
				return;
			}
			int now = Environment.TickCount;
			long num;
			if (!DataManager.last_warning_time.TryGetValue(df, out num))
			{
				num = 0L;
			}
			else if (now - (int)num <= 1800000)
			{
				return;
			}
			// The time is stored before the notification is shown, so calls that arrive while the
			// notification task is still running are already throttled.
			DataManager.last_warning_time.AddOrUpdate(df, now, (IDataFeed a, long b) => now);
			// The notification is built on a pool thread; the warning image is optional and null
			// is passed when the file is absent.
			Task.Run(delegate
			{
				string imagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "Warning.png");
				Image image = null;
				if (File.Exists(imagePath))
				{
					image = Image.FromFile(imagePath);
				}
				beeUI.Globals.ShowDesktopNotification(string.Format("{0}: {1}", df.DataFeedName, DataFeed.Resources.DataFeed.LocalizedText071()), image);
			});
		}
		/// <summary>
		/// The instance is registered right away, so PreloadSymbolsList reaches it even before it
		/// logs in.
		/// </summary>
		public DataManager(IDataFeed df)
		{
			this.df = df;
			DataManager.instances.Add(this);
		}
		/// <summary>
		/// On success the feed joins ConnectedDataFeeds, becomes the default if it is the only one,
		/// and OnDataFeedLogin fires with the feed as sender. A system-check report then runs in
		/// the background unless IsAdministrator returns true. On failure OnError fires and the
		/// instance is removed from instances, so Terminate will not call its logout.
		/// </summary>
		public bool Login(LoginControl ctl)
		{
			if (this.df == null)
			{
				return false;
			}
			bool flag = this.df.Login(ctl);
			DataManager.OnDataManagerEventDelegate onCheck;
			if (flag)
			{
				onCheck = DataManager.OnCheck;
				if (onCheck != null)
				{
					onCheck(string.Concat(new string[]
					{
						Assembly.GetExecutingAssembly().GetName().Name,
						" : ",
						this.df.DataFeedName,
						" : Logon successful"
					}));
				}
				DataManager.ConnectedDataFeeds.TryAdd(this.df.DataFeedName, this.df);
				// The count is read after the add, so 1 means this feed is the first connected
				// one.
				if (DataManager.ConnectedDataFeeds.Count == 1)
				{
					DataManager.default_df = this.df;
				}
				EventHandler onDataFeedLogin = DataManager.OnDataFeedLogin;
				if (onDataFeedLogin != null)
				{
					onDataFeedLogin(this.df, EventArgs.Empty);
				}
				if (!MultipleAssetsChartSelection.IsAdministrator())
				{
					CustomThreadPool.RunAction(delegate
					{
						this.ReportSystemCheck();
					});
				}
			}
			else
			{
				onCheck = DataManager.OnError;
				if (onCheck != null)
				{
					onCheck(Assembly.GetExecutingAssembly().GetName().Name + " : " + this.df.DataFeedName);
				}
				DataManager.instances.Remove(this);
			}
			return flag;
		}
		public static void PreloadSymbolsList()
		{
			foreach (DataManager current in DataManager.instances)
			{
				if (current is DataManager)
				{
					if (current.df != null)
					{
						current.df.PreloadSymbolsList();
					}
				}
			}
		}
		/// <summary>
		/// Removes the feed from the connected set before calling LogOut, and moves the default to
		/// an arbitrary remaining feed, since dictionary order is not defined.
		/// </summary>
		private void LogoutDataFeed()
		{
			string dataFeedName = this.df.DataFeedName;
			DataManager.ConnectedDataFeeds.TryRemove(dataFeedName, out IDataFeed dataFeed);
			if (this.df == DataManager.default_df)
			{
				DataManager.default_df = null;
				if (DataManager.ConnectedDataFeeds.Count > 0)
				{
					IDataFeed[] array = DataManager.ConnectedDataFeeds.Values.ToArray<IDataFeed>();
					if (array != null)
					{
						if (array.Length != 0)
						{
							DataManager.default_df = array[0];
						}
					}
				}
			}
			this.df.LogOut();
		}
		/// <summary>
		/// On any failed precondition (null request or symbol, no feed, feed not connected, or no
		/// Margins feature) OnComplete is invoked synchronously with Guid.Empty and null, and
		/// Guid.Empty is returned. Otherwise the job is queued and its new id is returned, and the
		/// same id is passed to OnComplete later from a pool thread.
		/// </summary>
		public static Guid GetMarginsAsync(OrderRequest Request, Action<Guid, MarginsItem> OnComplete)
		{
			if (Request == null)
			{
				OnComplete?.Invoke(Guid.Empty, null);
				return Guid.Empty;
			}
			if (Request.SymbolSelection == null)
			{
				OnComplete?.Invoke(Guid.Empty, null);
				return Guid.Empty;
			}
			IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection(Request.SymbolSelection);
			if (dataFeed == null)
			{
				OnComplete?.Invoke(Guid.Empty, null);
				return Guid.Empty;
			}
			if (!dataFeed.IsConnected())
			{
				OnComplete?.Invoke(Guid.Empty, null);
				return Guid.Empty;
			}
			if (dataFeed.CONFIG.Features.HasFlag(DatafeedFeatures.Margins))
			{
				DataManager.AsyncMarginsRequest asyncMarginsRequest = new DataManager.AsyncMarginsRequest();
				asyncMarginsRequest.Feed = dataFeed;
				asyncMarginsRequest.RequestId = Guid.NewGuid();
				asyncMarginsRequest.OnComplete = OnComplete;
				asyncMarginsRequest.Request = Request;
				asyncMarginsRequest.Result = null;
				DataManager.MarginsQueue.Enqueue(asyncMarginsRequest);
				return asyncMarginsRequest.RequestId;
			}
			OnComplete?.Invoke(Guid.Empty, null);
			return Guid.Empty;
		}
		/// <summary>
		/// Same flow as the single-order overload, but the feed is taken from the multi-leg symbol
		/// instead of being looked up by symbol selection.
		/// </summary>
		public static Guid GetMarginsAsync(MultiLegOrderRequest Request, Action<Guid, MarginsItem> OnComplete)
		{
			if (Request == null)
			{
				OnComplete?.Invoke(Guid.Empty, null);
				return Guid.Empty;
			}
			if (Request.MultiLeg == null)
			{
				OnComplete?.Invoke(Guid.Empty, null);
				return Guid.Empty;
			}
			IDataFeed dataFeed = Request.MultiLeg.DataFeed;
			if (dataFeed == null)
			{
				OnComplete?.Invoke(Guid.Empty, null);
				return Guid.Empty;
			}
			if (!dataFeed.IsConnected())
			{
				OnComplete?.Invoke(Guid.Empty, null);
				return Guid.Empty;
			}
			if (dataFeed.CONFIG.Features.HasFlag(DatafeedFeatures.Margins))
			{
				DataManager.AsyncMarginsRequest asyncMarginsRequest = new DataManager.AsyncMarginsRequest();
				asyncMarginsRequest.Feed = dataFeed;
				asyncMarginsRequest.RequestId = Guid.NewGuid();
				asyncMarginsRequest.OnComplete = OnComplete;
				asyncMarginsRequest.Request = Request;
				asyncMarginsRequest.Result = null;
				DataManager.MarginsQueue.Enqueue(asyncMarginsRequest);
				return asyncMarginsRequest.RequestId;
			}
			OnComplete?.Invoke(Guid.Empty, null);
			return Guid.Empty;
		}
		/// <summary>
		/// Unlike GetMarginsAsync, the failure callback is posted through CustomThreadPool, so it
		/// never runs on the caller's thread. On success the job is queued and its id is returned;
		/// a null onDataAvailable is allowed.
		/// </summary>
		public static Guid GetOptionChainAsync(SymbolSelection selection, Action<Guid, OptionChain> onDataAvailable, OptionsChainDownloadFlags flags, ChainDownloadProgressDelegate OnProgress = null)
		{
			if (selection == null)
			{
				CustomThreadPool.RunAction(delegate
				{
					onDataAvailable?.Invoke(Guid.Empty, null);
				});
				return Guid.Empty;
			}
			IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection(selection);
			if (dataFeed == null)
			{
				CustomThreadPool.RunAction(delegate
				{
					onDataAvailable?.Invoke(Guid.Empty, null);
				});
				return Guid.Empty;
			}
			if (!dataFeed.IsConnected())
			{
				CustomThreadPool.RunAction(delegate
				{
					onDataAvailable?.Invoke(Guid.Empty, null);
				});
				return Guid.Empty;
			}
			DataManager.AsyncOptionChainRequest optionChainAsyncJob = new DataManager.AsyncOptionChainRequest();
			optionChainAsyncJob.Feed = dataFeed;
			optionChainAsyncJob.RequestId = Guid.NewGuid();
			optionChainAsyncJob.Flags = flags;
			optionChainAsyncJob.OnDataAvailable = onDataAvailable;
			optionChainAsyncJob.OnProgress = OnProgress;
			optionChainAsyncJob.Symbol = selection;
			DataManager.OptionChainQueue.Enqueue(optionChainAsyncJob);
			return optionChainAsyncJob.RequestId;
		}
		/// <summary>
		/// Single consumer loop. Each pass dequeues at most one margin job and one chain job while
		/// fewer than 8 of that kind are in flight. It starts the work on the pool and sleeps 50 ms
		/// only when neither queue gave a job, so a busy queue is drained without delay. The cap
		/// holds because only this thread increments the counters.
		/// </summary>
		private static void AsyncThread()
		{
			while (!DataManager.bTerminate.Value)
			{
				try
				{
					bool worked = false;
					if (DataManager.partMarginsSemaphor.Value < 8L)
					{
						DataManager.AsyncMarginsRequest value;
						if (!DataManager.MarginsQueue.TryDequeue(out value))
						{
							value = null;
						}
						if (value != null && value.Feed != null)
						{
							worked = true;
							// Incremented before the task starts and decremented in the
							// continuation's finally block, so the count covers both the fetch and
							// the callback, even when either one throws.
							DataManager.partMarginsSemaphor.Increment();
							Task.Run(delegate()
							{
								try
								{
									value.Result = value.Feed.GetMargins(value.Request);
								}
								catch (Exception ex)
								{
									Logger.Main.Error(ex);
									// A failed fetch is logged and reported to the caller as a
									// null result instead of as an exception.
									value.Result = null;
								}
							}).ContinueWith(delegate(Task a)
							{
								try
								{
									if (value.OnComplete != null)
									{
										value.OnComplete(value.RequestId, value.Result);
									}
								}
								catch (Exception ex)
								{
									Logger.Main.Error(ex);
								}
								finally
								{
									DataManager.partMarginsSemaphor.Decrement();
								}
							});
						}
					}
					if (DataManager.partOptionChainSemaphor.Value < 8L)
					{
						DataManager.AsyncOptionChainRequest value2;
						if (!DataManager.OptionChainQueue.TryDequeue(out value2))
						{
							value2 = null;
						}
						if (value2 != null && value2.Feed != null)
						{
							worked = true;
							DataManager.partOptionChainSemaphor.Increment();
							Task.Run(delegate()
							{
								try
								{
									// The same pattern as the margin job; the progress callback is
									// passed straight to the feed, so it runs on whichever thread
									// the feed calls it from.
									value2.Result = value2.Feed.GetOptionChain(value2.Symbol, value2.Flags, value2.OnProgress, null);
								}
								catch (Exception ex)
								{
									Logger.Main.Error(ex);
									value2.Result = null;
								}
							}).ContinueWith(delegate(Task a)
							{
								try
								{
									if (value2.OnDataAvailable != null)
									{
										value2.OnDataAvailable(value2.RequestId, value2.Result);
									}
								}
								catch (Exception ex)
								{
									Logger.Main.Error(ex);
								}
								finally
								{
									DataManager.partOptionChainSemaphor.Decrement();
								}
							});
						}
					}
					// The outer catch below logs and keeps the loop alive, so one bad pass does
					// not stop later requests.
					if (!worked)
					{
						Thread.Sleep(50);
					}
				}
				catch (Exception ex)
				{
					Logger.Main.Error(ex);
				}
			}
		}
		/// <summary>
		/// Sends the user's email and the feed's short name, both URL-escaped, in a single request.
		/// A failure is only logged, with the exception when one was returned and a fixed message
		/// otherwise.
		/// </summary>
		private void ReportSystemCheck()
		{
			string text4 = null;
			Exception ex = null;
			string url = string.Format("https://updates.example/systemcheck?email={0}&datafeed={1}", Uri.EscapeDataString(IChartSourceSerializationSupport.GetUserEmail()), Uri.EscapeDataString(this.df.ShortDataFeedName));
			if (!ExchangeSessionsCollection.FetchResponse(url, ref text4, ref ex, 2.0, 0.0, " : Check system time and make sure that NTP sync issue persists", " : Check system time and make sure that NTP sync issue persists"))
			{
				if (ex != null)
				{
					Logger.Main.Error(ex);
					return;
				}
				Logger.Main.Error("Failed to report SystemCheck result");
			}
		}
		/// <summary>
		/// One queued option-chain job. Result is written by the pool task and read by its
		/// continuation, and RequestId is the value returned to the caller so the callback can be
		/// matched to its request.
		/// </summary>
		internal sealed class AsyncOptionChainRequest
		{
			public IDataFeed Feed;
			public SymbolSelection Symbol;
			public Action<Guid, OptionChain> OnDataAvailable;
			public OptionsChainDownloadFlags Flags;
			public ChainDownloadProgressDelegate OnProgress;
			public OptionChain Result;
			public Guid RequestId = Guid.Empty;
		}
		/// <summary>
		/// One queued margin job, with the same flow as AsyncOptionChainRequest; Request also holds
		/// multi-leg requests from the second GetMarginsAsync overload.
		/// </summary>
		internal sealed class AsyncMarginsRequest
		{
			public IDataFeed Feed;
			public OrderRequest Request;
			public MarginsItem Result;
			public Action<Guid, MarginsItem> OnComplete;
			public Guid RequestId = Guid.Empty;
		}
	}
}
