using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using calneVo;
using renlaVel;
using zalneBex;
using DataFeed;
using SymbolManagerConnector;

namespace LannoVia;

public partial class LannoVia : IDataFeed
{
    #region IDataFeed Interface methods

    #region General

    /// <summary>
    /// Get ActiveRealMarketOrder object from OrderID
    /// </summary>
    /// <param name="OrderID"></param>
    /// <returns></returns>
    public SingleRealMarketOrder GetSingleRealMarketOrderFromID(Guid OrderID)
    {
        // Iterates a snapshot of m_orderMap so a change to the map during the scan cannot break
        // the enumeration. The copy is keyed by string, so lookup by Guid has to be a linear
        // search over values.
        var OrderMapCopy = new Dictionary<string, SingleRealMarketOrder>(m_orderMap);

        // Null entries are skipped; if several records share the OrderId, the first in enumeration
        // order wins.
        foreach (var pair in OrderMapCopy.Where(pair => pair.Value != null && pair.Value.ID == OrderID))
            return pair.Value;

        // No record with this OrderId, including Guid.Empty when nothing matches.
        return null;
    }

    /// <summary>
    /// Return additional control that will be placed in DOM form
    /// </summary>
    /// <param name="symbol"></param>
    /// <returns></returns>
    public BookSettingsControl GetAdditionalDOMControl(SymbolSelection symbol) => null;

    /// <summary>
    /// The Dividends object associated with the requested symbol
    /// </summary>
    /// <param name="symbol"></param>
    public virtual Dividends GetDividends(SymbolSelection symbol)
    {
        if (symbol == null)
            return null;

        // The dividend source is looked up by SecurityID alone, independent of which data feed the
        // selection belongs to.
        return SymbolManagerConnector.Connection.GetDividendsObjectBySecurityID(symbol.SecurityID);
    }

    /// <summary>
    /// Margins information. Not so relevant, since most DataFeeds shows min/max more simply
    /// </summary>
    /// <param name="Request"></param>
    public MarginsItem GetMargins(OrderRequest Request) => null;

    /// <summary>
    /// Save reference to default data feed logger. This reference is not required,
    /// but can be needed when we want to update initialization Status or add some messages
    /// that this type of information will appear inside the standard initialization windows
    /// </summary>
    /// <returns></returns>
    public Logger GetLoggerInstance() => Logger.DFIWBank;

    /// <summary>
    /// KID are set between user and intermediary (not with OE/Exchange)
    /// </summary>
    /// <param name="Request"></param>
    public List<string> GetKIDs(OrderRequest Request) => null;

    /// <summary>
    /// Compare symbols
    /// </summary>
    /// <param name="s1"></param>
    /// <param name="s2"></param>
    public int CompareRealtimeSymbols(SymbolSelection s1, SymbolSelection s2)
    {
        // Ordering puts null first: null vs null is 0, null vs non-null is -1, non-null vs null is
        // 1.
        if (s1 == null && s2 == null)
            return 0;

        if (s1 == null)
            return -1;

        if (s2 == null)
            return 1;

        // A selection whose DataFeed is not in ALL_DATAFEED_NAMES sorts before one that is. If
        // both are foreign, s1 still returns -1, so two foreign selections never compare equal and
        // the result is not symmetric.
        if (!ALL_DATAFEED_NAMES.Contains(s1.DataFeed))
            return -1;

        if (!ALL_DATAFEED_NAMES.Contains(s2.DataFeed))
            return 1;

        // Symbol comparison uses string.Compare with the current culture and is case-sensitive, so
        // "abc" and "ABC" differ.
        return string.Compare(s1.Symbol, s2.Symbol);
    }

    /// <summary>
    /// Compare symbols with order parameters (account is the key)
    /// </summary>
    /// <param name="s1"></param>
    /// <param name="s2"></param>
    public int CompareOrderSymbols(SymbolSelection s1, SymbolSelection s2)
    {
        // Orders are first grouped exactly as realtime symbols; the account only breaks ties.
        var rValue = CompareRealtimeSymbols(s1, s2);
        // A zero result with s1 null means both were null, so there is nothing further to compare
        // and s2 is not touched.
        if (rValue != 0 || s1 == null)
            return rValue;

        // Missing order parameters sort before present ones, mirroring the null rule for the
        // selections themselves.
        if (s1.BrokerOrderParameters == null && s2.BrokerOrderParameters == null)
            return 0;

        if (s1.BrokerOrderParameters == null)
            return -1;

        if (s2.BrokerOrderParameters == null)
            return 1;

        // Ties on feed and symbol are broken by account, so the same instrument on two accounts
        // counts as two order symbols.
        return string.Compare(s1.BrokerOrderParameters.Account, s2.BrokerOrderParameters.Account);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void CreatePredefinedVolatilitySurfaces(SymbolSelection selection)
    {
    }

    #endregion

    #region Market Data

    /// <inheritdoc />
    public void Subscribe(MultiLegSymbol Selection, bool withPreciseVolume = true, bool withCache = true,
        OnMultiLegSubscriptionCompletedDelegate onComplete = null)
    {
        // The callback is still invoked with NotSupported so callers waiting on completion are
        // released; with no callback the call does nothing.
        onComplete?.Invoke(Selection, SubscriptionConnectionResult.NotSupported);
    }

    /// <inheritdoc />
    public void UnSubscribe(MultiLegSymbol Selection) { }

    /// <inheritdoc />
    public void SubscribeMarketDepth(MultiLegSymbol Selection, int numRows, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
    {
        // Market depth is refused the same way as quotes, ignoring numRows.
        onComplete?.Invoke(Selection, SubscriptionConnectionResult.NotSupported);
    }

    /// <inheritdoc />
    public void UnSubscribeMarketDepth(MultiLegSymbol Selection) { }

    /// <inheritdoc />
    public void RestartSubscription(MultiLegSymbol Selection) { }

    /// <inheritdoc />
    public void RestartMarketDepth(MultiLegSymbol Selection) { }

    /// <inheritdoc />
    public FrmBaseDOM CreateDOM(MultiLegSymbol symbol, double last) => null;

    #endregion

    #region Order Book

    /// <inheritdoc />
    public double GetNextTick(MultiLegSymbol selection, double price) => price;

    /// <inheritdoc />
    public double GetPrevTick(MultiLegSymbol selection, double price) => price;

    /// <inheritdoc />
    public void QuoteRequest(MultiLegSymbol Selection) { }

    #endregion

    #endregion

    #region Order Managment

    /// <summary>
    /// PlaceOrder
    /// </summary>
    /// <param name="Request"></param>
    /// <param name="OrderID"></param>
    /// <param name="Error"></param>
    public bool PlaceOrder(MultiLegOrderRequest Request, out Guid OrderID, out string Error)
    {
        // Every order path returns false with an empty Guid and a read-only message, so no order
        // is ever placed.
        OrderID = Guid.Empty;
        Error = "DataFeed is read only";
        return false;
    }

    /// <summary>
    /// PreviewOrder
    /// </summary>
    /// <param name="Request"></param>
    /// <param name="Error"></param>
    /// <param name="DisplayMessages">false when called from another method</param>
    /// <param name="Messages"></param>
    public bool PreviewOrder(MultiLegOrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages)
    {
        Error = "DataFeed is read only";
        return false;
    }

    /// <summary>
    /// PrepareOrder
    /// </summary>
    /// <param name="Request"></param>
    /// <param name="notification"></param>
    /// <param name="Error"></param>
    public bool PrepareOrder(MultiLegOrderRequest Request, out SingleRealMarketOrder notification, out string Error)
    {
        // No notification object is produced, so callers must not rely on it when the result is
        // false.
        notification = null;
        Error = "Data feed is Read Only";
        return false;
    }

    /// <summary>
    /// SendPreparedOrder
    /// </summary>
    /// <param name="Request"></param>
    /// <param name="OrderID"></param>
    /// <param name="Error"></param>
    public bool SendPreparedOrder(MultiLegOrderRequest Request, Guid OrderID, out string Error)
    {
        Error = "DataFeed is read only";
        return false;
    }

    /// <inheritdoc />
    public bool ModifyOrder(Guid PreviousOrderID, MultiLegOrderRequest Request, out Guid OrderID, out string Error)
    {
        OrderID = Guid.Empty;
        Error = "DataFeed is read only";
        return false;
    }

    public void SetOrderPrice(MultiLegOrderRequest Request, double Price, double OrderPrice, OrderType OrderType) { }

    public string GetOrderType(MultiLegOrderRequest Request) => string.Empty;

    /// <inheritdoc />
    public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete)
    {
        // The callback receives failure with a null request before the method returns false, so
        // callers see the refusal on either channel.
        OnComplete?.Invoke(false, null, Guid.Empty, "Edit Order is not supported.");
        return false;
    }

    /// <inheritdoc />
    public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition)
    {
        OnComplete?.Invoke(false, null, Guid.Empty, "Edit Order is not supported.");
        return false;
    }

    /// <inheritdoc />
    public bool PlaceTakeProfitStopLoss(MultiLegOrderRequest tpRequest, MultiLegOrderRequest slRequest,
                                        out Guid tpOrderID, out Guid slOrderID, out string Error)
    {
        // Both take-profit and stop-loss ids are cleared because neither leg is ever sent.
        slOrderID = tpOrderID = Guid.Empty;
        Error = "DataFeed is read only";
        return false;
    }

    /// <inheritdoc />
    public MarginsItem GetMargins(MultiLegOrderRequest Request) => null;

    /// <inheritdoc />
    public MultiLegOrderRequest GetDefaultMarketOrder(MultiLegSymbol Selection, double Quantity) => null;

    /// <inheritdoc />
    public MultiLegOrderRequest GetDefaultOrder(MultiLegSymbol Selection, double Quantity, double LimitPrice,
                                                double currentPrice, OrderType OrderType)
        => null;

    #endregion

    #region Symbol Management

    /// <summary>
    /// round the price to be tradable through the Data Feed
    /// </summary>
    /// <param name="Selection"></param>
    /// <param name="Price"></param>
    public double RoundTick(MultiLegSymbol Selection, double Price) => Price;

    /// <summary>
    /// minimum movement per tick
    /// </summary>
    /// <param name="Selection"></param>
    /// <param name="Price"></param>
    public double GetMinTick(MultiLegSymbol Selection, double Price) => 0.001;

    /// <summary>
    /// Return additional control that will be placed in DOM form
    /// </summary>
    /// <param name="symbol"></param>
    /// <returns></returns>
    public BookSettingsControl GetAdditionalDOMControl(MultiLegSymbol symbol) => null;

    /// <summary>
    /// KID are set between user and intermediary (not with OE/Exchange)
    /// </summary>
    /// <param name="Request"></param>
    public List<string> GetKIDs(MultiLegOrderRequest Request) => null;

    /// <summary>
    /// GetOpenPositionByMultiLegSymbol
    /// </summary>
    /// <param name="Selection"></param>
    public OpenPosition GetOpenPositionByMultiLegSymbol(MultiLegSymbol Selection) => OpenPosition.Empty;

    /// <summary>
    /// GetOpenPositionByMultiLegSymbolAsync
    /// </summary>
    /// <param name="Selection"></param>
    /// <param name="onCompleted"></param>
    /// <returns></returns>
    public Guid GetOpenPositionByMultiLegSymbolAsync(MultiLegSymbol Selection,
                                                     OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
    {
        // The callback runs synchronously before returning, and the returned request id is
        // Guid.Empty, so there is no pending request to match later.
        onCompleted?.Invoke(this, Guid.Empty, OpenPosition.Empty);
        return Guid.Empty;
    }

    /// <summary>
    /// Get All Pending orders over the given MultiLegSymbol
    /// </summary>
    /// <param name="Selection"></param>
    public List<SingleRealMarketOrder> GetPendingOrders(MultiLegSymbol Selection) => null;

    /// <summary>
    /// IsValidSymbol
    /// </summary>
    /// <param name="Selection"></param>
    public bool IsValidSymbol(MultiLegSymbol Selection) => false;

    /// <summary>
    /// Parses the given key and returns a SymbolSelection
    /// for matching Data Feed (BloombergAPI) or null
    /// </summary>
    /// <param name="sid"></param>
    /// <returns></returns>
    private SymbolSelection GetSymbolFromID(string sid)
    {
        // Null or empty keys are rejected before splitting.
        if (string.IsNullOrEmpty(sid))
            return null;

        // Expected layout is at least three fields split on DATA_SEPARATOR: parts[0] and parts[1]
        // go to CreateSymbolSelection and parts[2] names the data feed. Extra fields past the
        // third are ignored.
        var parts = sid.Split(DATA_SEPARATOR);
        if (parts.Length < 3)
            return null;

        // Keys from any other data feed, including the same fields with a different feed name,
        // yield null rather than a selection for this feed.
        return parts[2] != "BloombergAPI" ? null : CreateSymbolSelection(parts[0], parts[1]);
    }

    #endregion
}
