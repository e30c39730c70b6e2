/*
 * Answers the data-feed queries for single symbols and supplies every multi-leg member of the
 * IDataFeed contract. Single-symbol tick sizes, option chains and futures chains come from the
 * importer field when it is set, with the selection's own data or null as the fallback; dividends
 * come from SymbolManagerConnector.Connection. CompareOrderSymbols first calls
 * CompareRealtimeSymbols and only then compares broker account fields. The multi-leg members reach
 * no backend: subscriptions report CONNECTED at once, bool order calls return false with an error
 * text, and queries return null, empty values, the input price or a fixed tick.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Windows.Forms;
using AccountsDetails;
using DataFeed;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using OblaRel.Resources;
using SymbolManagerConnector;
using calneVo;
using renlaVel;
using zalneBex;
using elbeRen;
using beeSettings;
using Color = System.Drawing.Color;
using Control = System.Windows.Forms.Control;
using MessageBox = System.Windows.Forms.MessageBox;
using Size = System.Drawing.Size;

namespace OblaRel;

public partial class OblaRel : IDataFeed
{
    /// <summary>
    /// A price rejected by LoginPanel.IsValidPriceValue, or a null selection, gets a fixed 0.001
    /// tick. Otherwise the importer's tick is used, and the selection's own GetMinTick is the last
    /// fallback.
    /// </summary>
    public double GetMinTick(SymbolSelection Selection, double Price)
    {
        string symbol;
        string expirationMonth;
        double optionTick;
        if (!LoginPanel.IsValidPriceValue(Price, 588, '\u0271'))
        {
            return 0.001;
        }

        if (Selection == null)
        {
            return 0.001;
        }

        // The importer is asked only when ExtractSymbol splits the symbol into a root and an
        // expiration month; if it cannot, the importer is skipped entirely.
        if (importer != null && ExtractSymbol(Selection.Symbol, out symbol, out expirationMonth))
        {
            optionTick = importer.QueryDoubleValue(symbol, expirationMonth, Price);
            // NaN means the importer has no tick for this symbol, month and price, so control
            // falls through to the selection's own rule.
            if (!double.IsNaN(optionTick))
            {
                return optionTick;
            }
        }

        return Selection.GetMinTick(Price);
    }

    /// <summary>
    /// A null selection or null symbol yields an empty string rather than a formatted identifier
    /// with a blank symbol.
    /// </summary>
    public string GetSymbolIdentification(SymbolSelection Selection)
    {
        if (Selection == null)
        {
            return string.Empty;
        }

        if (Selection.Symbol == null)
        {
            return string.Empty;
        }

        return string.Format(ComponentHelpers.ResolveCachedString(1714041262, 0, null), Selection.Symbol, DataFeedName);
    }

    public int GetSubscribedCount()
    {
        // Counts both collections together, so one symbol in each is counted twice.
        return subscriptions.Count + Sessions.Count;
    }

    public DateTime GetLastQuoteDateTime()
    {
        return lastUpdate.Value;
    }

    public SingleRealMarketOrder GetSingleRealMarketOrderFromID(Guid OrderID)
    {
        return ProgressForm.GetRealMarketOrder(OrderID, 876, '\u0301') as SingleRealMarketOrder;
    }

    public BookSettingsControl GetAdditionalDOMControl(SymbolSelection symbol)
    {
        return null;
    }

    /// <summary>
    /// A null selection returns null silently, but a selection without OptionsData is logged as an
    /// error before returning null. A null importer also gives null through the null-conditional
    /// call.
    /// </summary>
    public OptionChain GetOptionChain(SymbolSelection selection, OptionsChainDownloadFlags flags = 0, ChainDownloadProgressDelegate OnProgress = null, Guid? requestId = null)
    {
        if (selection == null)
        {
            return null;
        }

        if (selection.OptionsData == null)
        {
            SymbolGridPanel.LogError<object, zalneBex.Logger>(AccountTabsControl.GetDfZenvirelLogger(189, 135), ComponentHelpers.ResolveCachedString(1714041273, 1, null), 6, 46);
            return null;
        }

        return importer?.GetOptionChain(selection);
    }

    public IList<SymbolSelection> GetFuturesChain(SymbolSelection selection, bool ignoreCache = false)
    {
        if (selection == null)
        {
            return null;
        }

        if (selection.FuturesData == null)
        {
            return null;
        }

        // Copying the field into a local means the null check and the call below use the same
        // reference even if the field is replaced in between.
        FileImporter importer = this.importer;
        if (importer == null)
        {
            return null;
        }

        return importer.GetFuturesSymbols(selection);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void CreatePredefinedVolatilitySurfaces(SymbolSelection selection)
    {
        // Does nothing when no importer is set.
        importer?.SaveOptionChain(selection);
    }

    public Dividends GetDividends(SymbolSelection symbol)
    {
        if (symbol == null)
        {
            return null;
        }

        // Dividends are looked up by SecurityID only, not by symbol text or feed.
        return SymbolManagerConnector.Connection.GetDividendsObjectBySecurityID(symbol.SecurityID);
    }

    public MarginsItem GetMargins(OrderRequest Request)
    {
        return null;
    }

    public zalneBex.Logger GetLoggerInstance()
    {
        return AccountTabsControl.GetDfZenvirelLogger(957, 903);
    }

    public List<string> GetKIDs(OrderRequest Request)
    {
        return null;
    }

    /// <summary>
    /// Null symbols sort after non-null ones: (null, X) returns 1 and (X, null) returns -1.
    /// Non-null symbols are ordered by DataFeed, and then by Identifier when the feeds are equal.
    /// For example, feeds "A" and "A" with identifiers "X" and "Y" compare as X against Y.
    /// </summary>
    public int CompareRealtimeSymbols(SymbolSelection s1, SymbolSelection s2)
    {
        int num;
        if (s1 == null)
        {
            if (s2 == null)
            {
                return 0;
            }

            return 1;
        }

        if (s2 == null)
        {
            return -1;
        }

        num = string.Compare(s1.DataFeed, s2.DataFeed);
        if (num == 0)
        {
            return string.Compare(s1.Identifier, s2.Identifier);
        }

        return num;
    }

    public int CompareOrderSymbols(SymbolSelection s1, SymbolSelection s2)
    {
        int num = CompareRealtimeSymbols(s1, s2);
        // If the realtime comparison returned 0 with s1 null, then s2 is null too. Past this check
        // both symbols are therefore non-null and share the same feed and identifier.
        if (num != 0 || s1 == null)
        {
            return num;
        }

        // The null rule here is the reverse of the one in CompareRealtimeSymbols: a symbol without
        // BrokerOrderParameters sorts before one that has them.
        if (s1.BrokerOrderParameters == null)
        {
            if (s2.BrokerOrderParameters == null)
            {
                return 0;
            }

            return -1;
        }

        if (s2.BrokerOrderParameters == null)
        {
            return 1;
        }

        // The five account fields of each side are merged into one formatted string. The order
        // therefore follows a string comparison of the combined text, not a comparison of each
        // field on its own.
        string first = string.Format(NamedEntry.DecodeString(1292040854, null, 6, 1), s1.BrokerOrderParameters.ZenvirelBondAccountID, s1.BrokerOrderParameters.ZenvirelCashAccountID, s1.BrokerOrderParameters.ZenvirelDossierID, s1.BrokerOrderParameters.ZenvirelDerivateAccountID, s1.BrokerOrderParameters.ZenvirelMifidServiceID);
        string second = string.Format(NamedEntry.DecodeString(1292040855, null, 7, 10), s2.BrokerOrderParameters.ZenvirelBondAccountID, s2.BrokerOrderParameters.ZenvirelCashAccountID, s2.BrokerOrderParameters.ZenvirelDossierID, s2.BrokerOrderParameters.ZenvirelDerivateAccountID, s2.BrokerOrderParameters.ZenvirelMifidServiceID);
        return string.Compare(first, second);
    }

    /// <summary>
    /// The callback runs synchronously with CONNECTED, and no subscription state is recorded.
    /// </summary>
    public void Subscribe(MultiLegSymbol Selection, bool withPreciseVolume = true, bool withCache = true, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
    {
        onComplete?.Invoke(Selection, SubscriptionConnectionResult.CONNECTED);
    }

    /// <summary>
    /// Subscribe records nothing, so there is nothing here to release.
    /// </summary>
    public void UnSubscribe(MultiLegSymbol Selection)
    {
    }

    /// <summary>
    /// numRows is ignored, and the callback reports CONNECTED right away, as in Subscribe.
    /// </summary>
    public void SubscribeMarketDepth(MultiLegSymbol Selection, int numRows, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
    {
        onComplete?.Invoke(Selection, SubscriptionConnectionResult.CONNECTED);
    }

    public void UnSubscribeMarketDepth(MultiLegSymbol Selection)
    {
    }

    public void RestartSubscription(MultiLegSymbol Selection)
    {
    }

    public void RestartMarketDepth(MultiLegSymbol Selection)
    {
    }

    public FrmBaseDOM CreateDOM(MultiLegSymbol symbol, double last)
    {
        return null;
    }

    /// <summary>
    /// The price is returned unchanged, so stepping up or down never moves a multi-leg price.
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
    /// Every bool-returning multi-leg order call fails like this one: empty IDs, an error text and
    /// false.
    /// </summary>
    public bool PlaceOrder(MultiLegOrderRequest Request, out Guid OrderID, out string Error)
    {
        OrderID = Guid.Empty;
        Error = ComponentHelpers.ResolveCachedString(1714043702, 1, null);
        return false;
    }

    public bool PreviewOrder(MultiLegOrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages)
    {
        Error = ComponentHelpers.ResolveCachedString(1714043701, 2, null);
        return false;
    }

    public bool PrepareOrder(MultiLegOrderRequest Request, out SingleRealMarketOrder notification, out string Error)
    {
        notification = null;
        Error = ComponentHelpers.ResolveCachedString(1714043698, 5, null);
        return false;
    }

    public bool SendPreparedOrder(MultiLegOrderRequest Request, Guid OrderID, out string Error)
    {
        Error = ComponentHelpers.ResolveCachedString(1714043699, 4, null);
        return false;
    }

    public bool ModifyOrder(Guid PreviousOrderID, MultiLegOrderRequest Request, out Guid OrderID, out string Error)
    {
        OrderID = Guid.Empty;
        Error = ComponentHelpers.ResolveCachedString(1714043699, 4, null);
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
    /// The callback gets false, a null request, Guid.Empty and an error text before the method
    /// itself returns false. Callers waiting on the callback are therefore never left hanging.
    /// </summary>
    public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete)
    {
        Action<bool, MultiLegOrderRequest, Guid, string> action = OnComplete;
        if (action != null)
        {
            action(arg1: false, null, Guid.Empty, ComponentHelpers.ResolveCachedString(1714043698, 5, null));
        }

        return false;
    }

    /// <summary>
    /// Same outcome as the other overload; the parent control and position are not used.
    /// </summary>
    public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition)
    {
        Action<bool, MultiLegOrderRequest, Guid, string> action = OnComplete;
        if (action != null)
        {
            action(arg1: false, null, Guid.Empty, ComponentHelpers.ResolveCachedString(1714043698, 5, null));
        }

        return false;
    }

    public bool PlaceTakeProfitStopLoss(MultiLegOrderRequest tpRequest, MultiLegOrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error)
    {
        // Both order IDs are set to Guid.Empty in one chained assignment.
        slOrderID = (tpOrderID = Guid.Empty);
        Error = ComponentHelpers.ResolveCachedString(1714043701, 2, null);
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

    public MultiLegOrderRequest GetDefaultOrder(MultiLegSymbol Selection, double Quantity, double LimitPrice, double currentPrice, OrderType OrderType)
    {
        return null;
    }

    public double RoundTick(MultiLegSymbol Selection, double Price)
    {
        return Price;
    }

    /// <summary>
    /// A fixed 0.001 whatever the price, the same value the single-symbol overload uses for invalid
    /// input.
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

    public OpenPosition GetOpenPositionByMultiLegSymbol(MultiLegSymbol Selection)
    {
        // Returns OpenPosition.Empty instead of null when asked for a multi-leg position.
        return OpenPosition.Empty;
    }
}
