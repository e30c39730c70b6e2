/*
 * Serves history requests by reading bars from file on a background task, reshaping them in
 * HistoryFinalization and handing them to the caller's completion delegate. HistoryFinalization
 * compresses the bars when the selection gives a nonzero interval. It then keeps either the newest
 * BarsCount bars or those from FirstBarDateTime onward, and returns their dates in local time.
 * Accounts, orders, chains, margins and similar members are fixed responses: empty lists, null,
 * false with a localized error, or a message box. RoundTick builds on GetMinTick.
 * GetSubscribedCount reads m_connectedSymbols under m_locker.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using DataFeed;
using renlaVel;
using zalneBex;

namespace BarChart
{
    using SymbolSelection = DataFeed.SymbolSelection;
	public partial class BarChart : IDataFeed
	{
		#region _HISTORY_
		/// <summary>
		/// Request history quotes. Please refer to  GetHistory method in IDataProvider interface provided for corresp. feed
		/// </summary>
		/// <param name="Selection">Request parameters</param>
		/// <param name="onCompleted">Callback method when request is complete</param>
		/// <param name="historyContextID">Context ID for log message creation. Quote message will be send to controls that contans seleted context ID. If null is provided, request with random historyContextID will be created automatically</param>
		public Guid GetHistoryAsync(ChartSelection Selection, Guid HistoryContextID, OnGetHistoryAsyncCompletedDelegate onCompleted)
		{
			// This id is returned but never reaches onCompleted, which gets HistoryContextID
			// instead, and StopHistory ignores it.
			Guid id = Guid.NewGuid();
			// The work runs as a task, so the method returns the id before the file is read and
			// the delegate runs later on the task's thread.
			Task.Factory.StartNew(() =>
			{
				try
				{
					// A null result ends the task silently, and onCompleted is then never called,
					// so callers cannot rely on a completion for every request.
					List<Bar> result = BarChartManager.GetHistoricalQuotesFromFile(Selection.SymbolSelection.Currency, Selection.SymbolSelection.Symbol, Selection.Interval, 3, Selection.DatafeedTradingHours);

					if (result == null)
						return;

					// With UTC as the source zone, the first conversion in HistoryFinalization
					// leaves clock values unchanged and only marks the dates as UTC.
					TimeZoneInfo tz = TimeZoneInfo.Utc;

					// HistoryFinalization may assign Selection.FirstBarDateTime, so the caller's
					// selection object is changed by this request.
					result = BarChart.HistoryFinalization(ref result, ref Selection, tz);

					onCompleted(this, HistoryContextID, result, null);
				}
				catch (Exception ex)
				{
					// Any exception from reading or finalizing reaches the caller as its message
					// with a null bar list; one thrown inside onCompleted at the success call also
					// lands here, so the delegate can then run twice.
					onCompleted(this, HistoryContextID, null, ex.Message);
				}
			});

			return id;
		}

		/// <summary>
		/// Stop history quote request
		/// </summary>
		/// <param name="id">Request id</param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void StopHistory(Guid id)
		{
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public string GetHistoricalDataFilteredWarningMessage()
		{
			return string.Empty;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public CtlHistoryParameters GetHistoryParametersControl()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public Guid GetImpliedVolatilityHistory(SymbolSelection underlyingSymbol, OnGetImpliedVolatilityHistoryDelegate onComplete)
		{
			// The request never does any work: the delegate gets this same id with false and two
			// nulls.
			Guid id = Guid.NewGuid();

			Task.Factory.StartNew(() =>
			{
				onComplete(this, id, false, null, null);
			});

			return id;
		}

		/// <summary>
		/// Returns null when either argument is null; otherwise it works on the list in place or
		/// replaces it, and the result is also written back through Result.
		/// </summary>
		private static List<Bar> HistoryFinalization(ref List<Bar> Result, ref ChartSelection Selection, TimeZoneInfo tz)
		{
			if (Result == null)
				return null;

			if (Selection == null)
				return null;

			int num = (Selection.Interval);
			// An interval of 0 leaves the bars as read; any other value goes to Bar.CompressBars.
			if (num != 0)
				Result = Bar.CompressBars(Result, (Selection.Interval));

			foreach (Bar result in Result)
			{
				// The Kind must be Unspecified so ConvertTime reads the value as time in tz; a
				// Local Kind with a non-local source zone would throw ArgumentException.
				DateTime dateTime = DateTime.SpecifyKind(result.Date, DateTimeKind.Unspecified);
				result.Date = TimeZoneInfo.ConvertTime(dateTime, tz, TimeZoneInfo.Utc);
			}

			// A FirstBarDateTime of MinValue means no start date, so the list is capped by count
			// instead.
			if (Selection.FirstBarDateTime == DateTime.MinValue)
			{
				if (Result.Count > Selection.BarsCount)
				{
					// Reverse then Take keeps the last BarsCount bars of the list. For example,
					// 500 bars with BarsCount 300 keep the final 300, and Sort puts them back in
					// Bar's own comparison order. Lists of BarsCount or fewer are left as they
					// are.
					Result.Reverse();
					Result = Result.Take(Selection.BarsCount).ToList();
					Result.Sort();
				}
			}
			else
			{
				// FirstBarDateTime is read as local time; resetting Kind avoids the exception
				// ConvertTime throws for a UTC-kind value with the Local source zone.
				Selection.FirstBarDateTime = DateTime.SpecifyKind(Selection.FirstBarDateTime, DateTimeKind.Unspecified);

				DateTime minIntradayTime = TimeZoneInfo.ConvertTime(Selection.FirstBarDateTime, TimeZoneInfo.Local, TimeZoneInfo.Utc);

				List<Bar> finalResult = new List<Bar>();

				// The bound is inclusive and both sides are UTC here. This branch has no count
				// cap, so every bar from the start time onward is kept.
				foreach (Bar bar in Result)
					if (bar.Date >= minIntradayTime)
						finalResult.Add(bar);

				Result = finalResult;
			}

			foreach (Bar bar in Result)
			{
				// Bars leave this method in local time, whatever the branch taken above.
				DateTime dateTime = DateTime.SpecifyKind(bar.Date, DateTimeKind.Unspecified);
				bar.Date = TimeZoneInfo.ConvertTime(dateTime, TimeZoneInfo.Utc, TimeZoneInfo.Local);
			}

			return Result;
		}

		#endregion

		#region _ACCOUNT CONTROL_
		/// <summary>
		/// Obtains trading account strings from server
		/// </summary>
		/// <param name="deposit"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public List<string> GetAccounts(string deposit)
		{
			// Each call returns a new empty list, never null, so callers can enumerate it
			// directly.
			return new List<string>();
		}

		/// <summary>
		/// Returns all account strings. Used in the case of authentication in the main authentication window
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public List<string> GetAllAccountStrings()
		{
			return new List<string>();
		}

		/// <summary>
		/// Returns all accounts. Used in the case of authentication in the main authentication window
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public List<BrokerOrderParameters> GetAllAccounts()
		{
			return new List<BrokerOrderParameters>();
		}
		#endregion

		#region _ORDER CONTROL_

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public OrderRequest GetDefaultMarketOrder(SymbolSelection Selection, double Quantity)
		{
			// Shows a modal message built from two localized resource texts, which blocks the
			// calling thread until it is dismissed, then returns null.
			MessageBox.Show(global::BarChart.Resources.BarChart.GetLocalizedText1(), global::BarChart.Resources.BarChart.GetLocalizedText8());
			return null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public OrderRequest GetDefaultOrder(SymbolSelection Selection, double Quantity, double LimitPrice,
			double currentPrice, OrderType PriceType)
		{
			MessageBox.Show(global::BarChart.Resources.BarChart.GetLocalizedText1(), global::BarChart.Resources.BarChart.GetLocalizedText8());
			return null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public CtlBaseBook CreateDOM(SymbolSelection symbol)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool PlaceOrder(OrderRequest Request, out Guid OrderID, out string Error)
		{
			// Every order method in this region fails in the same way, with the same localized
			// text as the error.
			OrderID = Guid.Empty;
			Error = global::BarChart.Resources.BarChart.GetLocalizedText8();
			return false;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool PreviewOrder(OrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages)
		{
			Error = global::BarChart.Resources.BarChart.GetLocalizedText8();
			return false;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool PrepareOrder(OrderRequest Request, out SingleRealMarketOrder notification, out string Error)
		{
			notification = null;
			Error = global::BarChart.Resources.BarChart.GetLocalizedText8();
			return false;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool SendPreparedOrder(OrderRequest Request, Guid OrderID, out string Error)
		{
			Error = global::BarChart.Resources.BarChart.GetLocalizedText8();
			return false;
		}

		/// <summary>
		/// Set prices to order object
		/// </summary>
		/// <param name="Request"></param>
		/// <param name="Price"></param>
		/// <param name="OrderPrice"></param>
		/// <param name="PriceType"></param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void SetOrderPrice(OrderRequest Request, double Price, double OrderPrice, OrderType PriceType)
		{
			;
		}
		/// <summary>
		/// Get order type based on the request.
		/// </summary>
		/// <param name="Request"></param>
		/// <returns>Order type string</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public string GetOrderType(OrderRequest Request)
		{
			return string.Empty;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public string GetOrderType(Guid OrderID)
		{
			return string.Empty;
		}

		/// <summary>
		/// Modify order. Not all brokerage providers supports this: use GetControlOrderParameters properly to validate if control supports order modification
		/// </summary>
		/// <param name="PreviousOrderID">Order ID that should be modified</param>
		/// <param name="Request">Order request (true order stored in DataProvider)</param>
		/// <param name="OrderID">Server - returned orded id</param>
		/// <param name="Error"></param>
		/// <returns>true if order placed successfully</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool ModifyOrder(Guid PreviousOrderID, OrderRequest Request, out Guid OrderID, out string Error)
		{
			Error = global::BarChart.Resources.BarChart.GetLocalizedText8();
			OrderID = Guid.Empty;
			return false;
		}

		public Guid ModifyOrderAsync(Guid PreviousOrderID, OrderRequest Request, OnModifyOrderCompleteDelegate OnComplete)
		{
			Guid asyncID = Guid.NewGuid();
			// The delegate receives PreviousOrderID rather than asyncID. Since ModifyOrder always
			// fails, it gets false, Guid.Empty and the localized error.
			Task.Factory.StartNew(() =>
			{
				bool res = this.ModifyOrder(PreviousOrderID, Request, out Guid OrdID, out string error);

				OnComplete(PreviousOrderID, res, OrdID, error);
			});

			return asyncID;
		}

		/// <summary>
		/// Cancel order: obtain order ID from GetOrders method
		/// </summary>
		/// <param name="OrderID">Order ID to delete</param>
		/// <param name="Error">Error string</param>
		/// <returns>true if order deleted succefully</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool CancelOrder(Guid OrderID, out string Error)
		{
			Error = global::BarChart.Resources.BarChart.GetLocalizedText8();
			return false;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete)
		{
			// The delegate runs synchronously before the method returns false, and a null delegate
			// is skipped.
			OnComplete?.Invoke(false, null, Guid.Empty, global::BarChart.Resources.BarChart.GetLocalizedText8());

			return false;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete,
			UserControl parentControl, Rectangle parentPosition)
		{
			OnComplete?.Invoke(false, null, Guid.Empty, global::BarChart.Resources.BarChart.GetLocalizedText8());

			return false;
		}

		/// <summary>
		/// Sends TP an SL bracket to server, without any link between orders
		/// </summary>
		/// <param name="tpRequest"></param>
		/// <param name="slRequest"></param>
		/// <param name="Error"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool PlaceTakeProfitStopLoss(OrderRequest tpRequest, OrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error)
		{
			// Both ids are Guid.Empty whenever the call fails, which here is every call.
			slOrderID = tpOrderID = Guid.Empty;
			Error = global::BarChart.Resources.BarChart.GetLocalizedText8();
			return false;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public List<SingleRealMarketOrder> GetPendingOrders(SymbolSelection symbol)
		{
			// A new empty list for any symbol, including null.
			return new List<SingleRealMarketOrder>();
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public ChartMarketOrderParameters GetChartMarketOrderParametersControl()
		{
			MessageBox.Show(global::BarChart.Resources.BarChart.GetLocalizedText1(), global::BarChart.Resources.BarChart.GetLocalizedText8());
			return null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public ChartOrderParameters GetChartOrderParametersControl()
		{
			MessageBox.Show(global::BarChart.Resources.BarChart.GetLocalizedText1(), global::BarChart.Resources.BarChart.GetLocalizedText8());
			return null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public StrategyOrderParameters GetStrategyOrderParametersControl()
		{
			return null;
		}

		#endregion

        public double RoundTick(SymbolSelection symbol, double price)
        {
            var mintick = GetMinTick(symbol, price);
            // The price is snapped to the nearest tick multiple. For example, 10.0037 with tick
            // 0.001 gives 10003.7, rounds to 10004 and returns about 10.004. Math.Round sends
            // exact midpoints to the even neighbour, and a tick of 0 or below returns the price
            // unchanged.
            return mintick > 0 ? Math.Round(price / mintick) * mintick : price;
        }

        public double GetMinTick(SymbolSelection symbol, double price)
        {
	        // A null symbol falls back to a tick of 0.001; otherwise the symbol's own GetMinTick
	        // result is used.
	        return symbol?.GetMinTick(price) ?? 0.001;
        }

		public string GetSymbolIdentification(SymbolSelection Selection)
		{
			// A null selection yields an empty string rather than a formatted one.
			if (Selection == null)
				return string.Empty;

			// The symbol and a resource suffix are placed into a format string that also comes
			// from resources.
			return string.Format(global::BarChart.Resources.BarChart.GetIdentificationFormat(), Selection.Symbol, global::BarChart.Resources.BarChart.GetIdentificationSuffix());
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public int GetSubscribedCount()
		{
			// The count is taken under m_locker, the lock that guards m_connectedSymbols.
			lock (m_locker)
			{
				return m_connectedSymbols.Count;
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public DateTime GetLastQuoteDateTime()
		{
			// Returned without taking m_locker.
			return m_lastQuoteDateTime;
		}

		#region _TASTY_

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public OptionChain GetOptionChain(SymbolSelection selection, OptionsChainDownloadFlags flags = 0, ChainDownloadProgressDelegate OnProgress = null, Guid? requestId = null)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public IList<SymbolSelection> GetFuturesChain(SymbolSelection selection, bool ignoreCache = false)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void CreatePredefinedVolatilitySurfaces(SymbolSelection selection)
		{
		}

		#endregion _TASTY_

		#region _FENDETIX_

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public SingleRealMarketOrder GetSingleRealMarketOrderFromID(Guid OrderID)
		{
			return null;
		}
		#endregion _FENDETIX_

		#region EXTENDED_DATAFEED_FUNCTIONALITY

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public BookSettingsControl GetAdditionalDOMControl(SymbolSelection symbol)
		{
			return null;
		}

		public virtual Dividends GetDividends(SymbolSelection symbol)
		{
			// A null symbol gives null; otherwise dividends are looked up by the symbol's
			// SecurityID through the shared SymbolManagerConnector connection.
			return symbol == null ? null : SymbolManagerConnector.Connection.GetDividendsObjectBySecurityID(symbol.SecurityID);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public MarginsItem GetMargins(OrderRequest Request)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public Logger GetLoggerInstance()
		{
			// Every call gets the same shared logger, not one per instance.
			return Logger.DFBarChart;
		}

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<string> GetKIDs(OrderRequest Request)
        {
            return null;
        }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void Subscribe(MultiLegSymbol Selection, bool withPreciseVolume = true, bool withCache = true, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
		{
			// Multi-leg symbols are not subscribed: the delegate, if given, is told NotSupported
			// synchronously.
			onComplete?.Invoke(Selection, SubscriptionConnectionResult.NotSupported);
		}

		#endregion EXTENDED_DATAFEED_FUNCTIONALITY
	}
}
