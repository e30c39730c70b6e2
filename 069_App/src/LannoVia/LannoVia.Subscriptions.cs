/*
 * Implements the data feed members for choosing, editing and subscribing to symbols, stepping
 * prices by ticks, listing connected items and preparing orders. Symbols chosen or edited in modal
 * dialogs are recorded in the shared concurrent dictionaries m_createdSymbolsCache and
 * m_editedSymbols. Subscribe, unsubscribe and restart requests are not carried out inline but
 * queued on SubscriptionHub with a TradingEventKind. Market depth, quotes and DOM creation do
 * nothing or report not available. An order goes through PlaceOrder in a fixed order: the
 * paper-trading check, then PrepareOrder builds and announces a new order record, then
 * SendPreparedOrder sends it under that record's ID.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using zalneBex;
using DataFeed;
using SymbolManagerConnector;
using Trading.Ui;

namespace LannoVia
{
    public partial class LannoVia : IDataFeed
    {
        /// <summary>
        /// Shows the symbol dialog configured from the flag bits and returns the chosen symbols;
        /// cancelling the dialog or any exception yields an empty list, and an exception is logged
        /// rather than rethrown.
        /// </summary>
        public List<SymbolSelection> SelectSymbols(
          SymbolSelectionFlags flags,
          SymbolSelection previousSymbol = null,
          List<int> filterCategories = null)
        {
            // The list starts empty and is returned on every path, so callers never receive null.
            List<SymbolSelection> symbolSelectionList1 = new List<SymbolSelection>();
            try
            {
                // The using block disposes the form after the dialog closes, so MultipleSelection
                // must be read inside it.
                using (SymbolAccountForm selectionWindow = new SymbolAccountForm(this))
                {
                    // Each flag test masks one bit and compares it with that bit, so a setting is
                    // on only when its own bit is set; for MultiSelect | OnlyOptions the first two
                    // calls get true and the last two get false.
                    PropertyGridControl.ConfigureSymbolWindow<SymbolSelectionWindow>(selectionWindow, (flags & SymbolSelectionFlags.MultiSelect) == SymbolSelectionFlags.MultiSelect, '\u02B8', 723);
                    AccountSelectorPanel.SetShowOnlyOptions<SymbolSelectionWindow>(selectionWindow, (flags & SymbolSelectionFlags.OnlyOptions) == SymbolSelectionFlags.OnlyOptions, 609, '\u0203');
                    SymbolGridControl.SetShowOnlyPredefined<SymbolSelectionWindow>(selectionWindow, (flags & SymbolSelectionFlags.OnlyPredefined) == SymbolSelectionFlags.OnlyPredefined, 609, 568);
                    PropertyGridControl.ConfigureSymbolWindow<SymbolSelectionWindow>(selectionWindow, (flags & SymbolSelectionFlags.OnlyCustom) == SymbolSelectionFlags.OnlyCustom, '\u035F', 819);
                    // A null filterCategories is assigned as is.
                    selectionWindow.FilterCategories = filterCategories;
                    // Without a previous symbol the dialog opens with no preselection.
                    if (previousSymbol != null)
                        selectionWindow.Initialize(previousSymbol);
                    if (selectionWindow.ShowDialog() == DialogResult.OK)
                    {
                        // Each non-null selection is cached under its identification key before
                        // the list is returned.
                        using (List<SymbolSelection>.Enumerator enumerator = selectionWindow.MultipleSelection.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                SymbolSelection selectedSymbol = enumerator.Current;
                                // Both the add value and the update delegate are the new
                                // selection, so a repeated key is overwritten by the latest
                                // choice.
                                if (selectedSymbol != null)
                                    this.m_createdSymbolsCache.AddOrUpdate(INT_GetSymbolIdentificationNoDatafeed(selectedSymbol), selectedSymbol, (symbol, oldSelection) => selectedSymbol);
                            }
                        }
                        // The returned list copies the dialog's selection as is, including any
                        // null entries the cache loop skipped.
                        symbolSelectionList1.AddRange(selectionWindow.MultipleSelection);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFIWBank.Error(ex);
            }
            return symbolSelectionList1;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SymbolSelection GetSymbolSelectionFromSymbolManagerID(
          int symbolManagerID,
          BrokerOrderParameters bop)
        {
            // The lookup takes the broker order parameters as well as the symbol manager ID.
            return SymbolCache.FindSymbolSelection(symbolManagerID, bop);
        }

        public void PreloadSymbolsList()
        {
            // Only triggers a reload of SymbolCache and returns nothing.
            SymbolCache.Reload(false);
        }

        public bool EditSymbol(SymbolSelection Selection)
        {
            // The edited Selection instance itself is stored only when the dialog ends with OK,
            // and the dictionary is saved right away; on cancel nothing is stored and the method
            // returns false.
            using (SymbolEditForm ctlEditSymbol = new SymbolEditForm(this, Selection))
            {
                if (ctlEditSymbol.ShowDialog() == DialogResult.OK)
                {
                    string identificationNoDatafeed = PropertyGridControl.GetIdentifier<SymbolSelection>(Selection, 156, '\u00C8');
                    // A later edit of a symbol with the same identifier replaces the earlier
                    // entry.
                    this.m_editedSymbols.AddOrUpdate(identificationNoDatafeed, Selection, (key, oldSelection) => Selection);
                    this.SaveEditedSymbols();
                    return true;
                }
            }
            return false;
        }

        public void Subscribe(
          SymbolSelection Selection,
          bool withPreciseVolume = true,
          bool withCache = true,
          OnSubscriptionCompletedDelegate onComplete = null)
        {
            // A null selection is never queued; the callback, if given, is told NotAvailable at
            // once on the calling thread.
            if (Selection == null)
            {
                if (onComplete == null)
                    return;
                onComplete(Selection, SubscriptionConnectionResult.NotAvailable);
            }
            else
                SubscriptionHub.QueueSubscription(TradingEventKind.Subscribe, Selection.Symbol, SymbolSelectionForm.GetSymbolName<SymbolSelection>(Selection, 874, 846), Selection.Identifier, Selection, onComplete);
        }

        public void UnSubscribe(SymbolSelection Selection)
        {
            // A null selection is ignored and no callback is involved.
            if (Selection == null)
                return;
            SubscriptionHub.QueueSubscription(TradingEventKind.Unsubscribe, Selection.Symbol, string.Empty, string.Empty, Selection, null);
        }

        public void SubscribeMarketDepth(
          SymbolSelection Selection,
          int numRows,
          OnSubscriptionCompletedDelegate onComplete = null)
        {
            // Market depth is never subscribed; the callback, if given, gets NotAvailable
            // synchronously.
            if (onComplete == null)
                return;
            onComplete(Selection, SubscriptionConnectionResult.NotAvailable);
        }

        /// <summary>
        /// SubscribeMarketDepth never opens a depth subscription, so there is nothing to remove.
        /// </summary>
        public void UnSubscribeMarketDepth(SymbolSelection Selection)
        {
        }

        private void ReconnectSocket()
        {
            // The context carries this instance and a reconnect action bound to TryReconnect, and
            // ReconnectOnUiThread is scheduled through DelayedActions instead of reconnecting on
            // the calling thread.
            ReconnectContext reconnect = new ReconnectContext();
            reconnect.Bank = this;
            reconnect.actReconnect = new Action(reconnect.TryReconnect);
            calneVo.DelayedActions.AddAction(1, new Action(reconnect.ReconnectOnUiThread));
        }

        public void RestartSubscription(SymbolSelection Selection)
        {
            // Only a non-null selection that SubscriptionHub reports as active is resubscribed;
            // other selections return with nothing queued or logged.
            RestartContext restart = new RestartContext();
            restart.Selection = Selection;
            if (restart.Selection == null)
                return;
            if (!SubscriptionHub.IsSymbolActive(restart.Selection))
                return;
            SubscriptionHub.QueueSubscription(TradingEventKind.Resubscribe, restart.Selection.Symbol, string.Empty, string.Empty, restart.Selection, null);
            // The log step runs later through DelayedActions, after the resubscribe request has
            // been queued.
            calneVo.DelayedActions.AddAction(250, new Action(restart.LogSelection));
        }

        public void RestartMarketDepth(SymbolSelection Selection)
        {
        }

        public double GetNextTick(SymbolSelection selection, double price)
        {
            MinTickLookup lookup = new MinTickLookup();
            lookup.Bank = this;
            lookup.selection = selection;
            // A price of zero or less, or a null selection, comes back unchanged; for example
            // price 0 returns 0 with no lookup.
            if (price <= 0.0 || lookup.selection == null)
                return price;
            // The next tick is computed by Connection through a callback bound to this instance
            // and selection.
            return SymbolManagerConnector.Connection.GetNextTick(new Func<double, double>(lookup.ResolveMinTick), price);
        }

        public double GetPrevTick(SymbolSelection selection, double price)
        {
            MinTickCalculator calculator = new MinTickCalculator();
            calculator.Bank = this;
            calculator.selection = selection;
            // Mirrors GetNextTick but uses a different context type and its ResolveMinTickChecked
            // callback.
            if (price <= 0.0 || calculator.selection == null)
                return price;
            return SymbolManagerConnector.Connection.GetPrevTick(new Func<double, double>(calculator.ResolveMinTickChecked), price);
        }

        public List<ConnectedItemInfo> GetConnectedItems()
        {
            List<ConnectedItemInfo> connectedItemInfoList = new List<ConnectedItemInfo>();
            // The hub maps each active symbol to its subscription count; an empty map returns an
            // empty list.
            ConcurrentDictionary<string, int> numSubscriptions = SubscriptionHub.GetActiveSymbols();
            if (numSubscriptions.Count >= 1)
            {
                using (IEnumerator<KeyValuePair<string, int>> enumerator = numSubscriptions.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<string, int> current = enumerator.Current;
                        // Each non-null symbol gets one item; null keys are skipped.
                        if (current.Key != null)
                        {
                            ConnectedItemInfo connectedItemInfo = new ConnectedItemInfo();
                            // The item key is a fixed prefix followed by the symbol, while Symbol
                            // holds the bare symbol.
                            connectedItemInfo.Key = Properties.Resources.DecryptString(864817670, 14L, null, 5) + current.Key;
                            connectedItemInfo.Function = default(ConnectedItemFunction);
                            connectedItemInfo.NumSubscriptions = current.Value;
                            // The display name comes from the hub's cache for that symbol.
                            connectedItemInfo.Name = SubscriptionHub.FindCachedValue(current.Key);
                            connectedItemInfo.Symbol = current.Key;
                            connectedItemInfo.DataFeed = this;
                            // A fresh SymbolSelection is built from the symbol rather than reusing
                            // a stored one.
                            connectedItemInfo.SymbolSelection = this.CreateSymbolSelection(current.Key, SymbolDetailsPanel.DecodeString(1063057489, 2, 16));
                            connectedItemInfoList.Add(connectedItemInfo);
                        }
                    }
                }
            }
            return connectedItemInfoList;
        }

        public void QuoteRequest(SymbolSelection Selection)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public CtlBaseBook CreateDOM(SymbolSelection symbol)
        {
            // Always returns null, so callers get no order book from this feed.
            return null;
        }

        public bool PlaceOrder(OrderRequest Request, out Guid OrderID, out string Error)
        {
            // OrderID stays Guid.Empty on every failure path, and Error is filled by the
            // paper-trading message or by PrepareOrder and SendPreparedOrder.
            OrderID = Guid.Empty;
            if (Properties.Resources.IsPaperTradingOnly(922, 924))
            {
                Error = OrderEntryForm.GetPaperTradingMessage(656, 745);
                Logger.DFIWBank.Error(Error);
                return false;
            }
            SingleRealMarketOrder notification;
            // PrepareOrder already announces the order as New, so if sending fails afterwards,
            // listeners have seen an order that was never sent.
            if (!this.PrepareOrder(Request, out notification, out Error))
                return false;
            if (!this.SendPreparedOrder(Request, notification.ID, out Error))
                return false;
            OrderID = notification.ID;
            return true;
        }

        public bool PreviewOrder(
          OrderRequest Request,
          out string Error,
          bool DisplayMessages,
          ref List<string> Messages)
        {
            // Every preview passes with an empty error and leaves Messages untouched.
            Error = string.Empty;
            return true;
        }

        public bool PrepareOrder(
          OrderRequest Request,
          out SingleRealMarketOrder notification,
          out string Error)
        {
            // A missing login control, request or symbol returns false with Error left empty; only
            // the security type check sets a message.
            notification = null;
            Error = string.Empty;
            if (this.m_LoginControl == null)
                return false;
            if (Request == null)
                return false;
            if (Request.SymbolSelection == null)
                return false;
            // Only the "FXCFD" security type is accepted; any other is rejected before an order
            // object is built.
            if (Request.SymbolSelection.SecurityType != "FXCFD")
            {
                Logger.DFIWBank.Error(string.Format("Security type {0} is not supported!", Request.SymbolSelection.ToString()));
                Error = "Security type is not supported!";
                return false;
            }
            // Rounds the request's own quantity in place to the symbol's decimal digits, for
            // example 1.23456 with 2 digits becomes 1.23.
            Request.Quantity = Math.Round(Request.Quantity, (Request.SymbolSelection == null ? 0 : Request.SymbolSelection.OrdersQuantityDecimalDigits));
            // The new order starts unfilled, with an empty broker order ID, status New and the
            // local request time.
            SingleRealMarketOrder realMarketOrder = new SingleRealMarketOrder();
            realMarketOrder.Tag = Request.Tag;
            PropertyGridControl.SetFilledPrice<RealMarketOrder>(realMarketOrder, 0.0, 687, '\u02B5');
            realMarketOrder.FilledQuantity = 0.0;
            realMarketOrder.OrderID = string.Empty;
            realMarketOrder.RequestSide = Request.Side;
            realMarketOrder.RequestQuantity = Request.Quantity;
            realMarketOrder.RequestDateTime = DateTime.Now;
            realMarketOrder.RequestPrice = Request.LimitPrice;
            realMarketOrder.RequestTrigger = Request.StopPrice;
            realMarketOrder.Request = Request;
            realMarketOrder.Status = OrderStatus.New;
            realMarketOrder.Symbol = Request.SymbolSelection;
            notification = realMarketOrder;
            // The notification fires before returning, so listeners see the order before
            // SendPreparedOrder runs.
            FireOrderStatusNotification(this, notification);
            return true;
        }
    }
}
