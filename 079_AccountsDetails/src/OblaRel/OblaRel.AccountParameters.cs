/*
 * Builds broker account parameters and default order requests for the OblaRel data feed.
 * GetAllAccountStrings and GetAllAccounts read the user state manager's bond accounts and pass
 * every combination of dossier, cash account, derivate account and MiFID service to
 * BuildAccountParameters, which fills one parameter set and computes its account string last.
 * GetDefaultMarketOrder and GetDefaultOrder turn a symbol selection and a signed quantity into an
 * OrderRequest, with the sign choosing the side. GetDefaultOrder passes its limit price through
 * RoundTick first. The remaining members create order-parameter panels bound to this feed and
 * switch the order cache's running flag.
 */
namespace OblaRel {
public partial class OblaRel : DataFeed.IDataFeed {
  	/// <summary>
  	/// The nested loops form a cross product: derivate accounts and MiFID services come from the
  	/// bond account, not from the dossier. For example, one bond account with 2 dossiers of 1 cash
  	/// account each, 2 derivate accounts and 1 service yields 4 combinations. The HashSet collapses
  	/// combinations that produce the same string, and the result is sorted by the string itself.
  	/// </summary>
  	public System.Collections.Generic.List<string> GetAllAccountStrings() {
		System.Collections.Generic.HashSet<string> accountStrings = new System.Collections.Generic.HashSet<string>();
		foreach (XRemoting.Data.BondAccount bondAccount in AccountsDetails.SymbolSelectionControl.GetUserStateManager('ͽ', 893).BondAccounts) foreach (XRemoting.Data.Dossier dossier in bondAccount.Dossiers) foreach (XRemoting.Data.CashAccount cashAccount in dossier.CashAccounts) foreach (XRemoting.Data.DerivateAccount derivateAccount in bondAccount.DerivateAccounts) foreach (XRemoting.Data.MifidService mifidService in bondAccount.Mifids) {
			DataFeed.BrokerOrderParameters parameters = BuildAccountParameters(bondAccount, cashAccount, derivateAccount, dossier, mifidService);
			string accountString = GetAccountString(parameters);
			accountStrings.Add(accountString);
		}
		return System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(accountStrings, name => name));
	}
 	/// <summary>
 	/// Walks the same combinations as GetAllAccountStrings but keeps every parameter set,
 	/// duplicates included, ordered by ResolveAccountString.
 	/// </summary>
 	public System.Collections.Generic.List<DataFeed.BrokerOrderParameters> GetAllAccounts() {
		System.Collections.Generic.List<DataFeed.BrokerOrderParameters> accounts = new System.Collections.Generic.List<DataFeed.BrokerOrderParameters>();
		foreach (XRemoting.Data.BondAccount bondAccount in AccountsDetails.SymbolSelectionControl.GetUserStateManager('ͨ', 872).BondAccounts) foreach (XRemoting.Data.Dossier dossier in bondAccount.Dossiers) foreach (XRemoting.Data.CashAccount cashAccount in dossier.CashAccounts) foreach (XRemoting.Data.DerivateAccount derivateAccount in bondAccount.DerivateAccounts) foreach (XRemoting.Data.MifidService mifidService in bondAccount.Mifids) {
			DataFeed.BrokerOrderParameters parameters = BuildAccountParameters(bondAccount, cashAccount, derivateAccount, dossier, mifidService);
			accounts.Add(parameters);
		}
		return System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(accounts, ResolveAccountString));
	}

	/// <summary>
	/// Returns null as soon as any of the five inputs is null, so callers get either a fully
	/// populated set or nothing.
	/// </summary>
	internal static DataFeed.BrokerOrderParameters BuildAccountParameters(XRemoting.Data.BondAccount bondAccount, XRemoting.Data.CashAccount cashAccount, XRemoting.Data.DerivateAccount derivateAccount, XRemoting.Data.Dossier dossier, XRemoting.Data.MifidService mifidService) {
		if (bondAccount == null || cashAccount == null || mifidService == null || dossier == null || derivateAccount == null) return null;
			DataFeed.BrokerOrderParameters parameters = new DataFeed.BrokerOrderParameters();
			AccountsDetails.FeedHelpers.SetBondAccount(parameters, AccountsDetails.SymbolSelectionForm.GetBondAccountId(bondAccount, 324, 258), global::OblaRel.Properties.Resources.GetAccountAlias(bondAccount, '̝', 894), 997, 923);
			AccountsDetails.SymbolSelectionForm.SetCashAccount(parameters, AccountsDetails.FeedHelpers.ReadCashAccountId(cashAccount, 778, 826), AccountsDetails.SymbolSelectionControl.GetCashAccountAlias(cashAccount, 555, 557), 'ų', 292);
			// The same derivate-account key feeds both arguments. When the LoginPanel check on
			// that key holds, the second value is IdDerivateAccount; otherwise it is CustomerCode.
			parameters.SetZenvirelDerivateAccount(AccountsDetails.BrokerOrderForm.GetAccountKey(derivateAccount, '͈', 768), AccountsDetails.LoginPanel.HasValueOrFile(AccountsDetails.BrokerOrderForm.GetAccountKey(derivateAccount, 'ʼ', 763), 'ɋ', 'ɺ') ? derivateAccount.IdDerivateAccount : derivateAccount.CustomerCode);
			// The dossier id is passed for both values of the dossier pair.
			parameters.SetZenvirelDossier(dossier.IdDossier, dossier.IdDossier);
			parameters.SetZenvirelMifidService(mifidService.ServiceId, mifidService.Description);
			// Set after all the account setters because BuildAccountString reads the populated
			// parameters.
			parameters.AccountString = BuildAccountString(parameters);
			return parameters;
		}
 	public DataFeed.OrderRequest GetDefaultMarketOrder(DataFeed.SymbolSelection Selection, double Quantity) {
		// Both null-comparison checks must pass before Selection.BrokerOrderParameters is
		// dereferenced; otherwise no order is built.
		if (AccountsDetails.BalanceGridControl.AreSymbolSelectionsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(Selection, null, '͵', 828)) return null;
		if (AccountsDetails.ProgressForm.AreOrdersEqual<DataFeed.BrokerOrderParameters, DataFeed.BrokerOrderParameters>(Selection.BrokerOrderParameters, null, 131, 138)) return null;
		// A zero quantity has no side, so it yields null rather than an order.
		if (Quantity == 0d) return null;
		DataFeed.OrderRequest order = new DataFeed.OrderRequest();
		AccountsDetails.SymbolSelectionControl.SetOrderSymbolSelection(order, Selection, 90, 84);
		order.Quantity = global::OblaRel.Properties.Resources.GetAbsoluteValue(Quantity, 493, 'ƙ');
		order.TypeOfQuantity = string.Empty;
		order.LimitPriceType = AccountsDetails.AccountTabsControl.LookupString(null, 5, 1658871173, null);
		// A default market order carries no stop-loss or take-profit; both are zero.
		order.StopLossPrice = 0d;
		order.TakeProfitPrice = 0d;
		order.NotifyChannel = AccountsDetails.ComponentHelpers.ResolveCachedString(1714041261, 7, null);
		order.ValidityType = AccountsDetails.ComponentHelpers.ResolveCachedString(1714041257, 3, null);
		order.Phase = AccountsDetails.BrokerOrderForm.DecodeString(5, typeof(AccountsDetails.SymbolGridPanel.FilterDelegateCache), 1185399482, 8);
		order.GenericOrderType = new DataFeed.OrderType?(DataFeed.OrderType.MARKET);
		order.BrokerParameters = AccountsDetails.AccountTabsControl.CreateBrokerParametersCopy(Selection.BrokerOrderParameters, 930, 969);
		// Side comes from the sign of the caller's quantity, e.g. -5 gives Sell and 5 gives Buy.
		if (Quantity > 0d) order.Side = DataFeed.Side.Buy;
		else order.Side = DataFeed.Side.Sell;
		return order;
	}
 	/// <summary>
 	/// Mirrors GetDefaultMarketOrder's checks, then adds a tick-rounded limit price and hands the
 	/// final pricing to SetOrderPrice.
 	/// </summary>
 	public DataFeed.OrderRequest GetDefaultOrder(DataFeed.SymbolSelection Selection, double Quantity, double LimitPrice, double currentPrice, DataFeed.OrderType OrderType) {
		if (AccountsDetails.BalanceGridControl.AreSymbolSelectionsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(Selection, null, 'Ķ', 383)) return null;
		if (AccountsDetails.ProgressForm.AreOrdersEqual<DataFeed.BrokerOrderParameters, DataFeed.BrokerOrderParameters>(Selection.BrokerOrderParameters, null, 543, 534)) return null;
		if (Quantity == 0d) return null;
		DataFeed.Side side;
		if (Quantity > 0d) side = DataFeed.Side.Buy;
		else side = DataFeed.Side.Sell;
		// Rounded once here, so the same value is stored in LimitPrice and passed to
		// SetOrderPrice.
		double limitPrice = RoundTick(Selection, LimitPrice);
		DataFeed.OrderRequest order = new DataFeed.OrderRequest();
		AccountsDetails.SymbolSelectionControl.SetOrderSymbolSelection(order, Selection, 400, 414);
		order.Side = side;
		order.Quantity = global::OblaRel.Properties.Resources.GetAbsoluteValue(Quantity, 255, '\u008B');
		order.TypeOfQuantity = AccountsDetails.NamedEntry.DecodeString(1292040327, null, 6, 1);
		order.LimitPrice = new double?(limitPrice);
		order.LimitPriceType = AccountsDetails.ComponentHelpers.ResolveCachedString(1714044427, 5, null);
		order.StopLossPrice = 0d;
		order.TakeProfitPrice = 0d;
		order.NotifyChannel = AccountsDetails.ComponentHelpers.ResolveCachedString(1714041261, 7, null);
		order.ValidityType = AccountsDetails.ComponentHelpers.ResolveCachedString(1714041257, 3, null);
		order.Phase = AccountsDetails.BrokerOrderForm.DecodeString(8, typeof(OblaRel.ModifyOrderContinuation), 1185399479, 11);
		order.BrokerParameters = DataFeed.BrokerOrderParameters.CreateCopyOrEmpty(Selection.BrokerOrderParameters);
		// Runs last, after every other field is set, with the current price, the rounded limit and
		// the requested order type.
		SetOrderPrice(order, currentPrice, limitPrice, OrderType);
		return order;
	}
 	/// <summary>
 	/// Each call constructs a new panel bound to this feed instance, as do the two factories below.
 	/// </summary>
 	public DataFeed.ChartMarketOrderParameters GetChartMarketOrderParametersControl() {
		return new AccountsDetails.ChartMarketOrderPanel(this);
	}
 	public DataFeed.ChartOrderParameters GetChartOrderParametersControl() {
		return new DataImport.ChartOrderPanel(this);
	}
 	public DataFeed.StrategyOrderParameters GetStrategyOrderParametersControl() {
		return new AccountsDetails.StrategyParametersForm(this);
	}
 	/// <summary>
 	/// Clears the order cache's IsRunning flag; EnableRealTimeNotifications sets it again.
 	/// </summary>
 	public void DisableRealTimeNotifications() {
		AccountsDetails.AccountTabsControl.SetThreadSafeValue(orderCache.IsRunning, false, 314, 367);
	}
 	public void EnableRealTimeNotifications() {
		AccountsDetails.AccountTabsControl.SetThreadSafeValue(orderCache.IsRunning, true, 373, 288);
	}
 	public double RoundTick(DataFeed.SymbolSelection Selection, double Price) {
		// Zero or negative prices, e.g. 0 or -1.5, are returned unchanged without a tick lookup.
		if (( Price <= 0d)) return Price;
		if (AccountsDetails.BalanceGridControl.AreSymbolSelectionsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(Selection, null, 'ͫ', 802)) return Price;
		// The tick size can depend on the price as well as the selection, so the price is passed
		// to the lookup.
		double minTick = GetMinTick(Selection, Price);
		return calneVo.Extensions.RoundTick(Price, minTick);
	}
}
}
