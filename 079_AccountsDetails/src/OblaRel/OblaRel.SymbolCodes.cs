/*
 * Implements the symbol and order-replacement members of this data feed. BuildSymbol and
 * ExtractSymbol convert between a combined symbol string and its market and stock codes.
 * GetSymbolSelection returns the cached SymbolSelection for a portfolio, creating and caching one
 * if none exists. PlaceOrder2 replaces an existing order and calls AwaitOrderStatus to run a
 * cancel on a background task and read the old order's fill. It then trims quantities by what
 * already filled and sends either one prepared order or a take-profit/stop-loss pair, depending on
 * whether the existing order has a pending sibling.
 */
using AccountsDetails;
using zalneBex;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace OblaRel
{
    public partial class OblaRel : IDataFeed
    {
        public Guid GetOpenPositionByMultiLegSymbolAsync(MultiLegSymbol Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            // The closure carries the handler and this feed so the completion can be raised later,
            // outside this call.
            OpenPositionCallbackClosure closure = new OpenPositionCallbackClosure();
            closure.Handler = onCompleted;
            closure.Owner = this;
            // Nothing is scheduled without a handler; the returned id is empty either way, so
            // callers cannot match the completion to a request id.
            if (closure.Handler != null)
            {
                AccountsDetails.FeedHelpers.InvokeDelayed(1, new Action(closure.RaiseOpenPositionCompleted), 572, 'ȇ');
            }
            return Guid.Empty;
        }

        public List<SingleRealMarketOrder> GetPendingOrders(MultiLegSymbol Selection)
        {
            return null;
        }

        public bool IsValidSymbol(MultiLegSymbol Selection)
        {
            return false;
        }

        public static string BuildSymbol(string marketCode, string stockCode)
        {
            return string.Format(BrokerOrderForm.DecodeString(0, typeof(SymbolSelectionForm.MultiSelectClosure), 1185399480, 30), marketCode, stockCode);
        }

        public static bool ExtractSymbol(string symbol, out string marketCode, out string stockCode)
        {
            marketCode = string.Empty;
            stockCode = string.Empty;
            // Empty pieces are dropped, so "A..B" still yields A and B. Only the first two pieces
            // are used, so "A.B.C" gives market A and stock B.
            string[] parts = symbol.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            // Both outputs stay empty on failure, so callers never see a partial result.
            if (parts == null || parts.Length < 2)
            {
                return false;
            }
            marketCode = parts[0];
            stockCode = parts[1];
            return true;
        }

        private SymbolSelection GetSymbolSelection(string portfolio)
        {
            SymbolSelectionClosure closure = new SymbolSelectionClosure();
            // A failed lookup can leave the out value at its default, so it is reset to null
            // before the null test below.
            if (!orderCache.SymbolCache.TryGetValue(portfolio, out closure.Selection))
            {
                closure.Selection = null;
            }
            if (closure.Selection == null)
            {
                closure.Selection = new SymbolSelection { DataFeed = DataFeedName, Symbol = portfolio };
                // The update delegate decides what is stored if another entry for the same
                // portfolio is already present when the add runs.
                orderCache.SymbolCache.AddOrUpdate(portfolio, closure.Selection, new Func<string, SymbolSelection, SymbolSelection>(closure.GetSelection));
            }
            return closure.Selection;
        }

        private bool PlaceOrder2(Guid orderId, OrderRequest request, out Guid newOrderId, out string reject)
        {
            newOrderId = Guid.Empty;
            reject = string.Empty;
            // With no request there is nothing to place; reject carries the reason and newOrderId
            // stays empty.
            if (request == null)
            {
                reject = BrokerOrderForm.DecodeString(6, typeof(AccountTabsControl), 1185399432, 2);
                return false;
            }
            try
            {
                SingleRealMarketOrder existing = ProgressForm.GetRealMarketOrder(orderId, 403, 'Ǿ') as SingleRealMarketOrder;
                if (existing == null)
                {
                    reject = BrokerOrderForm.DecodeString(5, typeof(PriceClosure), 1185399448, 14);
                    return false;
                }
                // No siblings means a plain single order: prepare the replacement, edit the
                // existing order into it, wait for the old order's status, then send.
                if (existing.Siblings.Count == 0)
                {
                    SingleRealMarketOrder prepared;
                    if (!PrepareOrder(request, out prepared, out reject))
                    {
                        ComponentHelpers.GetLogger('̆', 769).Error(reject);
                        return false;
                    }
                    if (prepared == null)
                    {
                        reject = AccountTabsControl.LookupString(null, 8, 1658871388, null);
                        Logger.DFZenvirel.Error(reject);
                        return false;
                    }
                    // newOrderId is set before the edit and send steps, so a caller can see the
                    // prepared id even when a later step fails.
                    newOrderId = prepared.ID;
                    if (!ProgressForm.EditSingleOrder<SingleRealMarketOrder, IDataFeed, SingleRealMarketOrder>(this, existing, prepared, 'ϭ', '\u0380'))
                    {
                        reject = BrokerOrderForm.DecodeString(4, typeof(CancelOrderClosure), 1185398997, 21);
                        Logger.DFZenvirel.Error(reject);
                        return false;
                    }
                    double filled;
                    // The old order must reach Cancelled or Partial before the replacement goes
                    // out; filled receives its executed quantity.
                    if (!AwaitOrderStatus(orderId, out filled, out reject))
                    {
                        return false;
                    }
                    if (StrategyParametersForm.GetOrderStatus(existing, 'Ɂ', 617) == OrderStatus.Partial)
                    {
                        // The fill may be signed, so its absolute value is subtracted. Example:
                        // request 100, filled -40 gives remaining 60. If the fill is 100,
                        // remaining is 0, so the user is told and nothing is sent.
                        double remaining = request.Quantity - Math.Abs(filled);
                        if (remaining <= 0d)
                        {
                            Logger.DFZenvirel.Debug(ComponentHelpers.ResolveCachedString(1714041322, 5, null));
                            beeUI.beeDialogs.ShowTaskMessage(global::OblaRel.Resources.Zenvirel.LocalizedStringFourteen(), string.Format(global::OblaRel.Resources.Zenvirel.LocalizedStringTwelve(), SymbolSelectionForm.GetFilledQuantity(existing, 374, 322), remaining), true, null);
                            reject = string.Empty;
                            // This counts as success even though no new order was sent, because
                            // the whole quantity already filled.
                            return true;
                        }
                        // The request is changed in place, so the caller's object ends up holding
                        // the reduced quantity.
                        request.Quantity = remaining;
                    }
                    return SendPreparedOrder(request, prepared.ID, out reject);
                }

                // Only the first sibling is considered. If it is missing or no longer pending, the
                // order is handled as a single order.
                SingleRealMarketOrder sibling = existing.Siblings.FirstOrDefault() as SingleRealMarketOrder;
                if (sibling == null || !frmMIFID2.IsOrderPending(sibling, 186, 195))
                {
                    // Clearing the siblings lets the recursive call take the single-order branch
                    // when the lookup returns this same order object.
                    existing.Siblings.Clear();
                    return PlaceOrder2(orderId, request, out newOrderId, out reject);
                }
                OrderRequest siblingRequest = AccountTabsControl.GetRequest(sibling, 'f', 48);
                if (siblingRequest == null)
                {
                    reject = ComponentHelpers.ResolveCachedString(1714041109, 1, null);
                    return false;
                }
                double filledQuantity;
                // Both legs of the bracket are waited on in turn. Each leg's quantity is reduced
                // by its own fill and clamped at zero.
                if (!AwaitOrderStatus(orderId, out filledQuantity, out reject))
                {
                    return false;
                }
                if (StrategyParametersForm.GetOrderStatus(existing, '\u001C', 52) == OrderStatus.Partial)
                {
                    double remaining = request.Quantity - Math.Abs(filledQuantity);
                    request.Quantity = remaining <= 0d ? 0d : remaining;
                }
                if (!AwaitOrderStatus(sibling.ID, out filledQuantity, out reject))
                {
                    return false;
                }
                if (StrategyParametersForm.GetOrderStatus(sibling, '¦', 142) == OrderStatus.Partial)
                {
                    double siblingRemaining = siblingRequest.Quantity - Math.Abs(filledQuantity);
                    siblingRequest.Quantity = siblingRemaining <= 0d ? 0d : siblingRemaining;
                }
                // Both legs are resized to the smaller remaining size so the pair stays balanced.
                // Example: request 60 and sibling 80 both become 60.
                double quantity = Math.Min(Math.Abs(request.Quantity), Math.Abs(siblingRequest.Quantity));
                // Both legs being fully filled leaves nothing to protect, so the method reports
                // success with an empty id and shows a message.
                if (Math.Abs(quantity) < double.Epsilon)
                {
                    Logger.DFZenvirel.Debug(ComponentHelpers.ResolveCachedString(1714041322, 5, null));
                    beeUI.beeDialogs.ShowTaskMessage(global::OblaRel.Resources.Zenvirel.LocalizedStringFourteen(), global::OblaRel.Resources.Zenvirel.LocalizedStringThirteen(), true, null);
                    newOrderId = Guid.Empty;
                    reject = string.Empty;
                    return true;
                }
                request.Quantity = quantity;
                siblingRequest.Quantity = quantity;
                Guid takeProfitId = Guid.Empty;
                Guid stopLossId = Guid.Empty;
                // The request belonging to the take-profit leg always goes first. newOrderId then
                // becomes the id of the leg that plays the existing order's role.
                if (existing.BracketOrderType == BracketOrderType.StopLoss)
                {
                    bool placed = PlaceTakeProfitStopLoss(siblingRequest, request, out takeProfitId, out stopLossId, out reject);
                    if (placed)
                    {
                        newOrderId = stopLossId;
                    }
                    return placed;
                }
                bool result = PlaceTakeProfitStopLoss(request, siblingRequest, out takeProfitId, out stopLossId, out reject);
                if (result)
                {
                    newOrderId = takeProfitId;
                }
                return result;
            }
            catch (Exception ex)
            {
                Logger.DFZenvirel.Error(ex);
                reject = ex.Message;
                newOrderId = Guid.Empty;
                return false;
            }
        }

        private bool AwaitOrderStatus(Guid orderId, out double filled, out string reject)
        {
            // The closure is shared between this thread and the background task. Its Succeeded,
            // ErrorMessage and MarketOrder fields carry the outcome back.
            CancelOrderClosure closure = new CancelOrderClosure();
            closure.OrderId = orderId;
            closure.Owner = this;
            filled = 0d;
            reject = string.Empty;
            try
            {
                // The fields are reset before the task starts, so leftover values cannot be read
                // as a result.
                closure.Succeeded = false;
                closure.ErrorMessage = string.Empty;
                closure.MarketOrder = null;
                // The wait below covers the continuation too, so the closure's result fields are
                // read only after OnCancelCompleted has run.
                Task task = Task.Run(new Action(closure.CancelOrderAsync)).ContinueWith(new Action<Task>(closure.OnCancelCompleted));
                if (task == null)
                {
                    reject = ComponentHelpers.ResolveCachedString(1714041203, 6, null);
                    Logger.DFZenvirel.Error(AccountsDetails.FeedHelpers.CombinePaths(BrokerOrderForm.DecodeString(0, typeof(FieldKind), 1185398926, 31), reject, 345, 258));
                    return false;
                }
                // The wait lasts at most 30 seconds; on timeout the method fails, but the
                // background task is not stopped.
                if (!task.Wait(30000))
                {
                    reject = ComponentHelpers.ResolveCachedString(1714041156, 6, null);
                    Logger.DFZenvirel.Error(AccountsDetails.FeedHelpers.CombinePaths(BrokerOrderForm.DecodeString(1, typeof(OcoOrderPair), 1185398927, 24), reject, 566, 621));
                    return false;
                }
                if (!closure.Succeeded)
                {
                    reject = closure.ErrorMessage;
                    Logger.DFZenvirel.Error(AccountsDetails.FeedHelpers.CombinePaths(BrokerOrderForm.DecodeString(5, typeof(SymbolGridPanel.IdFilter), 1185398923, 10), reject, 714, 657));
                    return false;
                }
                if (closure.MarketOrder == null)
                {
                    reject = NamedEntry.DecodeString(1292040244, null, 3, 4);
                    Logger.DFZenvirel.Error(AccountsDetails.FeedHelpers.CombinePaths(BrokerOrderForm.DecodeString(7, typeof(FileImporter.ActionBatch), 1185398921, 5), reject, 348, 263));
                    return false;
                }
                // The fill is read before the status check, so filled is set even when the status
                // check below rejects the order.
                filled = SymbolSelectionForm.GetFilledQuantity(closure.MarketOrder, 166, 146);
                // Only Cancelled or Partial counts as settled, so that PlaceOrder2 can go on to
                // replace the order; any other status fails.
                if (StrategyParametersForm.GetOrderStatus(closure.MarketOrder, 'ŝ', 373) != OrderStatus.Cancelled
                    && StrategyParametersForm.GetOrderStatus(closure.MarketOrder, 'Ǯ', 454) != OrderStatus.Partial)
                {
                    reject = BrokerOrderForm.DecodeString(6, typeof(SymbolSelectionForm.MultiSelectClosure), 1185400156, 31);
                    Logger.DFZenvirel.Error(string.Concat(BrokerOrderForm.DecodeString(1, typeof(SymbolCache.OptionRecord), 1185398927, 21), reject));
                    return false;
                }
                // On success the order id is logged, and filled holds the quantity that
                // PlaceOrder2 subtracts.
                Logger.DFZenvirel.Debug(string.Concat(ComponentHelpers.ResolveCachedString(1714041172, 7, null), closure.MarketOrder.ID.ToString()));
                return true;
            }
            catch (Exception ex)
            {
                Logger.DFZenvirel.Error(ex);
                reject = ex.Message;
                return false;
            }
        }
    }
}
