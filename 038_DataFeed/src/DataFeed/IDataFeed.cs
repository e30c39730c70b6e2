/*
 * Declares the contract a data and brokerage feed implements: login and connection, account and
 * position queries, symbol selection and quote or market-depth subscription, price history, order
 * entry, option and futures chains, and the controls the feed supplies to the UI. Most order, tick
 * and subscription members come twice, once for a SymbolSelection and once for a MultiLegSymbol,
 * with separate events for multi-leg quotes and depth. Calls that can fail return a bool and give
 * the reason in an out string. Async members return a Guid at once and report later through the
 * delegate they are given, while streaming data and status changes arrive through events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using renlaVel;
using zalneBex;

namespace DataFeed {
	/// <summary>
	/// Implementers must supply every member, including all the multi-leg overloads, since an
	/// interface gives no default bodies here.
	/// </summary>
	public interface IDataFeed {
		//////////////////////////////////////////////////////////////////////////////
		DataFeedConfig CONFIG {
			get;
		}

		string DataFeedName {
			get;
		}

		string ShortDataFeedName {
			get;
		}

		/// <summary>
		/// Read-only list of names, next to the single DataFeedName and its short form.
		/// </summary>
		IList<string> AllDataFeedNames {
			get;
		}

		//////////////////////////////////////////////////////////////////////////////
		void OrderConfirmationDisabled();

		//////////////////////////////////////////////////////////////////////////////
		void ShowDisclaimers();

		//////////////////////////////////////////////////////////////////////////////
		LoginControl GetLoginControl();

		/// <summary>
		/// Takes the same LoginControl type that GetLoginControl returns, so a caller can check the
		/// control's inputs before passing it to Login.
		/// </summary>
		bool ValidateLoginParameters(LoginControl ctl);

		bool Login(LoginControl ctl);

		void LogOut();

		bool Reconnect();

		bool IsConnected();

		int GetProtocolVersion();

		AccountsDetailsControl GetAccountDetailsControl();
		void FillInfoFutureBlock(ctlInfoFutureBlock control);

		UserControl GetOptionInfoControl(SymbolSelection symbol);

		List<SymbolSelection> GetSymbolsWithOpenPosition();
		/// <summary>
		/// Async twin of GetSymbolsWithOpenPosition: the list goes to onCompleted, not to the
		/// caller. The Guid returned identifies the request.
		/// </summary>
		Guid GetSymbolsWithOpenPositionAsync(OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted);

		OpenPosition GetOpenPositionBySymbol(SymbolSelection Selection);
		Guid GetOpenPositionBySymbolAsync(SymbolSelection Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted);
		/// <summary>
		/// No synchronous counterpart is declared for fetching all open positions.
		/// </summary>
		Guid GetAllOpenPositionsAsync(OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted);

		//////////////////////////////////////////////////////////////////////////////
		string GetAccountString(BrokerOrderParameters parameters);

		/// <summary>
		/// Its parameter and result types are the reverse of GetAccountString's, so an account can
		/// be held as a string and turned back into BrokerOrderParameters.
		/// </summary>
		BrokerOrderParameters GetBrokerOrderParametersFromAccountString(string accountString);

		//////////////////////////////////////////////////////////////////////////////
		ctlBasePortfolio GetPortfolioControl();
		ctlBaseOrderManager GetOrderManagerControl();

		//////////////////////////////////////////////////////////////////////////////
		List<SymbolSelection> SelectSymbols(SymbolSelectionFlags flags, SymbolSelection previousSymbol = null, List<int> filterCategories = null);
		/// <summary>
		/// Resolves a symbol from an integer symbol-manager ID, with the account parameters passed
		/// alongside.
		/// </summary>
		SymbolSelection GetSymbolSelectionFromSymbolManagerID(int symbolManagerID, BrokerOrderParameters bop);
		void PreloadSymbolsList();
		bool EditSymbol(SymbolSelection Selection);

		//////////////////////////////////////////////////////////////////////////////
		void Subscribe(SymbolSelection Selection, bool withPreciseVolume = true, bool withCache = true, OnSubscriptionCompletedDelegate onComplete = null);
		void UnSubscribe(SymbolSelection Selection);
		/// <summary>
		/// numRows sets how many depth rows are requested. The completion callback is optional and
		/// defaults to null.
		/// </summary>
		void SubscribeMarketDepth(SymbolSelection Selection, int numRows, OnSubscriptionCompletedDelegate onComplete = null);
		void UnSubscribeMarketDepth(SymbolSelection Selection);
		void RestartSubscription(SymbolSelection Selection);
		void RestartMarketDepth(SymbolSelection Selection);
		/// <summary>
		/// Both tick-step methods take the current price, so the step size may depend on the price
		/// level.
		/// </summary>
		double GetNextTick(SymbolSelection selection, double price);
		double GetPrevTick(SymbolSelection selection, double price);
		void QuoteRequest(SymbolSelection Selection);

		//////////////////////////////////////////////////////////////////////////////
		List<Bar> GetHistory(ChartSelection Selection, out string Error, Guid HistoryContextID);
		/// <summary>
		/// Pushes history updates as they arrive, besides the results given by GetHistory and
		/// GetHistoryAsync.
		/// </summary>
		event OnUpdateHistoricalDataDelegate OnUpdateHistoricalData;
		/// <summary>
		/// HistoryContextID is the caller's own Guid for the request context. The returned Guid is
		/// of the type StopHistory takes.
		/// </summary>
		Guid GetHistoryAsync(ChartSelection Selection, Guid HistoryContextID, OnGetHistoryAsyncCompletedDelegate onCompleted);
		void StopHistory(Guid id);
		CtlHistoryParameters GetHistoryParametersControl();
		string GetHistoricalDataFilteredWarningMessage();

		Guid GetImpliedVolatilityHistory(SymbolSelection underlyingSymbol, OnGetImpliedVolatilityHistoryDelegate onComplete);

		//////////////////////////////////////////////////////////////////////////////
		CtlBaseBook CreateDOM(SymbolSelection symbol);

		//////////////////////////////////////////////////////////////////////////////
		bool PlaceOrder(OrderRequest Request, out Guid OrderID, out string Error);
		/// <summary>
		/// Messages is passed by ref, so the caller must assign the variable before the call, and
		/// the implementation may replace the list. DisplayMessages is a separate switch from
		/// collecting them.
		/// </summary>
		bool PreviewOrder(OrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages);
		/// <summary>
		/// Gives back a SingleRealMarketOrder through the out parameter rather than a Guid.
		/// SendPreparedOrder then takes the request with an order Guid.
		/// </summary>
		bool PrepareOrder(OrderRequest Request, out SingleRealMarketOrder notification, out string Error);
		bool SendPreparedOrder(OrderRequest Request, Guid OrderID, out string Error);
		/// <summary>
		/// The modified order gets its own out OrderID, apart from PreviousOrderID, so callers must
		/// track the new ID afterwards.
		/// </summary>
		bool ModifyOrder(Guid PreviousOrderID, OrderRequest Request, out Guid OrderID, out string Error);
		/// <summary>
		/// Async form of ModifyOrder: the Guid returned identifies the request, and OnComplete
		/// receives the outcome.
		/// </summary>
		Guid ModifyOrderAsync(Guid PreviousOrderID, OrderRequest Request, OnModifyOrderCompleteDelegate OnComplete);
		void SetOrderPrice(OrderRequest Request, double LastPrice, double OrderPrice, OrderType OrderType);
		string GetOrderType(OrderRequest Request);
		/// <summary>
		/// Overload that looks up the order type by order ID instead of by request.
		/// </summary>
		string GetOrderType(Guid OrderID);
		bool CancelOrder(Guid OrderID, out string Error);

		/// <summary>
		/// The callback's arguments have the types of ModifyOrder's results: success flag, request,
		/// order ID and error text.
		/// </summary>
		bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete);
		/// <summary>
		/// Same as the overload above, plus a parent control and rectangle to position the editor.
		/// </summary>
		bool EditOrder(Guid PreviousOrderID, Action<bool, OrderRequest, Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition);

		event NewQuoteHandler OnNewQuote;
		event UpdateMarketDepthHandler OnUpdateMarketDepth;
		/// <summary>
		/// Order status changes arrive through this event.
		/// </summary>
		event OrderStatusNotificationHandler OnOrderStatusNotification;
		event PortfolioChangedDelegate OnPortfolioChanged;

		/// <summary>
		/// Takes one request for the take-profit order and one for the stop-loss order. Returns one
		/// out ID for each, but shares a single error string.
		/// </summary>
		bool PlaceTakeProfitStopLoss(OrderRequest tpRequest, OrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error);

		List<SingleRealMarketOrder> GetPendingOrders(SymbolSelection symbol);
		MarginsItem GetMargins(OrderRequest Request);

		event EventHandler OnLogin;
		event EventHandler OnLogOut;

		/// <summary>
		/// Returns account strings for the given deposit, unlike GetAllAccountStrings, which takes
		/// no filter.
		/// </summary>
		List<string> GetAccounts(string deposit);
		List<string> GetAllAccountStrings();
		List<BrokerOrderParameters> GetAllAccounts();

		//////////////////////////////////////////////////////////////////////////////
		OrderRequest GetDefaultMarketOrder(SymbolSelection Selection, double Quantity);
		OrderRequest GetDefaultOrder(SymbolSelection Selection, double Quantity, double LimitOrStopPrice, double currentPrice, OrderType OrderType);

		//////////////////////////////////////////////////////////////////////////////
		ChartMarketOrderParameters GetChartMarketOrderParametersControl();
		ChartOrderParameters GetChartOrderParametersControl();
		StrategyOrderParameters GetStrategyOrderParametersControl();

		//////////////////////////////////////////////////////////////////////////////
		void DisableRealTimeNotifications();
		void EnableRealTimeNotifications();

		/// <summary>
		/// Both tick methods also take a price, like GetNextTick and GetPrevTick.
		/// </summary>
		double RoundTick(SymbolSelection Selection, double Price);
		double GetMinTick(SymbolSelection Selection, double Price);
		string GetSymbolIdentification(SymbolSelection Selection);

		int GetSubscribedCount();
		DateTime GetLastQuoteDateTime();

		List<ConnectedItemInfo> GetConnectedItems();

		SingleRealMarketOrder GetSingleRealMarketOrderFromID(Guid OrderID);

		BookSettingsControl GetAdditionalDOMControl(SymbolSelection symbol);

		/// <summary>
		/// flags defaults to 0, the Default member of OptionsChainDownloadFlags. requestId is
		/// nullable, so callers may pass no ID.
		/// </summary>
		OptionChain GetOptionChain(SymbolSelection selection, OptionsChainDownloadFlags flags = default(OptionsChainDownloadFlags), ChainDownloadProgressDelegate OnProgress = null, Guid? requestId = null);

		/// <summary>
		/// ignoreCache defaults to false.
		/// </summary>
		IList<SymbolSelection> GetFuturesChain(SymbolSelection selection, bool ignoreCache = false);

		Dividends GetDividends(SymbolSelection symbol);

		void CreatePredefinedVolatilitySurfaces(SymbolSelection selection);

		//////////////////////////////////////////////////////////////////////////////
		Logger GetLoggerInstance();

		//////////////////////////////////////////////////////////////////////////////
		List<string> GetKIDs(OrderRequest Request);

		int CompareRealtimeSymbols(SymbolSelection s1, SymbolSelection s2);
		int CompareOrderSymbols(SymbolSelection s1, SymbolSelection s2);

		//////////////////////////////////////////////////////////////////////////////
		//MultiLegSymbol functions
		void Subscribe(MultiLegSymbol Selection, bool withPreciseVolume = true, bool withCache = true, OnMultiLegSubscriptionCompletedDelegate onComplete = null);
		/// <summary>
		/// From here, multi-leg counterparts of the single-symbol members above, with their own
		/// completion delegates and events.
		/// </summary>
		void UnSubscribe(MultiLegSymbol Selection);
		void SubscribeMarketDepth(MultiLegSymbol Selection, int numRows, OnMultiLegSubscriptionCompletedDelegate onComplete = null);
		void UnSubscribeMarketDepth(MultiLegSymbol Selection);
		void RestartSubscription(MultiLegSymbol Selection);
		void RestartMarketDepth(MultiLegSymbol Selection);
		/// <summary>
		/// Unlike the single-symbol CreateDOM, which returns a CtlBaseBook, this returns a
		/// FrmBaseDOM and also takes a last price.
		/// </summary>
		FrmBaseDOM CreateDOM(MultiLegSymbol symbol, double last);
		double GetNextTick(MultiLegSymbol selection, double price);
		double GetPrevTick(MultiLegSymbol selection, double price);
		void QuoteRequest(MultiLegSymbol Selection);

		/// <summary>
		/// Multi-leg quotes and depth come through these events, not through OnNewQuote or
		/// OnUpdateMarketDepth.
		/// </summary>
		event NewMultiLegQuoteHandler OnMultiLegNewQuote;
		event UpdateMultiLegMarketDepthHandler OnMultiLegUpdateMarketDepth;
		//////////////////////////////////////////////////////////////////////////////
		bool PlaceOrder(MultiLegOrderRequest Request, out Guid OrderID, out string Error);
		bool PreviewOrder(MultiLegOrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages);
		bool PrepareOrder(MultiLegOrderRequest Request, out SingleRealMarketOrder notification, out string Error);
		bool SendPreparedOrder(MultiLegOrderRequest Request, Guid OrderID, out string Error);
		bool ModifyOrder(Guid PreviousOrderID, MultiLegOrderRequest Request, out Guid OrderID, out string Error);
		void SetOrderPrice(MultiLegOrderRequest Request, double Price, double OrderPrice, OrderType OrderType);
		string GetOrderType(MultiLegOrderRequest Request);

		bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete);
		bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition);

		bool PlaceTakeProfitStopLoss(MultiLegOrderRequest tpRequest, MultiLegOrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error);

		MarginsItem GetMargins(MultiLegOrderRequest Request);
		//////////////////////////////////////////////////////////////////////////////
		MultiLegOrderRequest GetDefaultMarketOrder(MultiLegSymbol Selection, double Quantity);
		/// <summary>
		/// Named LimitPrice here, where the single-symbol overload uses LimitOrStopPrice. The type
		/// is the same.
		/// </summary>
		MultiLegOrderRequest GetDefaultOrder(MultiLegSymbol Selection, double Quantity, double LimitPrice, double currentPrice, OrderType OrderType);
		double RoundTick(MultiLegSymbol Selection, double Price);
		double GetMinTick(MultiLegSymbol Selection, double Price);

		BookSettingsControl GetAdditionalDOMControl(MultiLegSymbol symbol);

		List<string> GetKIDs(MultiLegOrderRequest Request);

		OpenPosition GetOpenPositionByMultiLegSymbol(MultiLegSymbol Selection);
		/// <summary>
		/// Reuses the single-symbol position completion delegate type.
		/// </summary>
		Guid GetOpenPositionByMultiLegSymbolAsync(MultiLegSymbol Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted);

		List<SingleRealMarketOrder> GetPendingOrders(MultiLegSymbol Selection);

		/// <summary>
		/// A validity check that is declared only for multi-leg symbols.
		/// </summary>
		bool IsValidSymbol(MultiLegSymbol Selection);
	}
}
