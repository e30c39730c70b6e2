/*
 * Converts prices to text, builds tick cache keys, recognises local host addresses, and replaces a
 * live order with an edited one. The edit starts from the stored previous order and refuses one
 * that is fully filled. A plain order is replaced in this order: prepare the new order, link it to
 * the old one, cancel the old one and wait, shrink the quantity on a partial fill, then send. An
 * order with a pending sibling has both legs cancelled, both quantities trimmed to the smaller
 * remainder, and the pair placed again. If the sibling is missing or no longer pending, the
 * siblings are cleared and the simple path runs.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using IB.Resources;
using IBApi;
using MySql.Data.MySqlClient;
using Cursor = System.Windows.Forms.Cursor;

namespace IB
{
    public partial class IBDataFeed :
        IDataFeed
        , EWrapper
    {

        #region - PRIVATE STATIC FUNCTIONS -
        /// <summary>
        /// Constant patterns on double match NaN by value, so NaN reaches its own case. The two
        /// infinities print with the current culture. Every other ordinary value prints with the
        /// invariant culture, so it always uses a dot as the decimal separator.
        /// </summary>
        private static string PrettyDoubleToString(double v)
        {
            // Returned for double.MaxValue and double.MinValue, so those extreme values print as
            // blank text.
            string res = string.Empty;
            switch (v)
            {
                case double.NaN:
                    return double.NaN.ToString();
                case double.PositiveInfinity:
                    return double.PositiveInfinity.ToString();
                case double.MaxValue:
                    return res;
                case double.NegativeInfinity:
                    return double.NegativeInfinity.ToString();
                case double.MinValue:
                    return res;
            }
            return v.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A null symbol gives an empty key. Stock-like types use symbol, exchange and trading
        /// class, so symbol "ABC", exchange "X" and class "ABC" give "ABCXABC". Commodities drop
        /// the trading class. Every other type joins all contract fields, and the strike is added
        /// only when it is a valid price.
        /// </summary>
        private static string GetTickCacheKey(SymbolSelection symbol)
        {
            if (symbol == null)
                return string.Empty;

            switch (symbol.SecurityType)
            {
                case "STK":
                case "IND":
                case "CFD":
                case "CASH":
                case "BAG":
                    return $"{symbol.Symbol}{symbol.Exchange}{symbol.TradingClass}";
                case "CMDTY":
                    return $"{symbol.Symbol}{symbol.Exchange}";
                default:
                    return
                        $"{symbol.Symbol}{symbol.Exchange}{symbol.PrimaryExchange}{symbol.SecurityType}{symbol.Currency}{symbol.TradingClass}{symbol.strExpiry}{symbol.Right}{(symbol.Strike.IsValidPrice() ? symbol.Strike.ToString(CultureInfo.InvariantCulture) : string.Empty)}{symbol.Multiplier}";
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool IsLocalHost(string ip)
        {
            if (string.IsNullOrEmpty(ip)) return false;
            if (ip == "127.0.0.1" || ip == "::1" || ip == "localhost") return true;
            return false;
        }
        #endregion - PRIVATE STATIC FUNCTIONS -!

        #region - PRIVATE METHODS -

        /// <summary>Edit order internal implementation</summary>
        private bool INT_EditOrder(Guid PreviousOrderID, OrderRequest Request, out Guid OrderID, out string Error)
        {
            // Both out values are set first, so early returns hand back an empty ID and a defined
            // error text.
            OrderID = Guid.Empty;
            Error = string.Empty;
            if (Request == null)
            {
                Error = "Order request isn't valid (isn't set)";
                return false;
            }

            try
            {
                // INFO: get main order
                SingleRealMarketOrder origin_decidable_order = RealMarketOrder.GetByID(PreviousOrderID) as SingleRealMarketOrder;
                // The "as" cast also gives null for an order that is not a SingleRealMarketOrder,
                // so that case gets the same error.
                if (origin_decidable_order == null)
                {
                    Error = "Unknown internal error (original decidable order isn't found and is null)";
                    return false;
                }
                // INFO: if the whole quantity is fill, do nothing and return from the function
                if (origin_decidable_order.Status == OrderStatus.Filled)
                {
                    Error = "Order editing isn't possible because it's been already executed as whole quantity";
                    return false;
                }

                // With no siblings, the original is treated as a standalone order.
                if (origin_decidable_order.Siblings.Count == 0)
                {
                    // INFO: Prepare order placing
                    SingleRealMarketOrder decidable;
                    if (!PrepareOrder(Request, out decidable, out Error))
                    {
                        zalneBex.Logger.DFIB.Error(Error);
                        return false;
                    }
                    if (decidable == null)
                    {
                        Error = "Unknown internal error (prepared order isn't found and is null)";
                        zalneBex.Logger.DFIB.Error(Error);
                        return false;
                    }
                    // OrderID is set before linking and cancelling, so a later failure returns
                    // false while OrderID still holds the prepared ID.
                    OrderID = decidable.ID;
                    // The replacement is linked to the original before the original is cancelled.
                    if (!SingleRealMarketOrder.EditOrder(this, origin_decidable_order, decidable))
                    {
                        Error = "Order editing isn't possible for this order";
                        zalneBex.Logger.DFIB.Error(Error);
                        return false;
                    }

                    // INFO: Cancel and wait
                    double qtyToReplace;
                    // The replacement is sent only after this cancel has completed; a failed
                    // cancel returns its own Error without sending.
                    if (!INT_CancelAndWait(PreviousOrderID, out qtyToReplace, out Error))
                    {
                        return false;
                    }

                    // Status is read after the cancel wait, so fills that arrived during the wait
                    // are counted.
                    if (origin_decidable_order.Status == OrderStatus.Partial)
                    {
                        // The absolute reported quantity is subtracted from the request. For
                        // example, a request of 100 with 40 reported gives 60 to send, while 100
                        // reported gives 0, so no order is sent and the call succeeds.
                        double diff = Request.Quantity - Math.Abs(qtyToReplace);
                        if (diff <= 0.0)
                        {
                            // INFO: All requested shares are filled so we don't need to place any new order
                            zalneBex.Logger.DFIB.Debug("Edited order quantity is already filled, no new order is placed");
                            beeDialogs.ShowTaskMessage(ResourceBatch.LocalizedText10, string.Format(ResourceBatch.LocalizedText08, origin_decidable_order.Symbol, diff), true, null);
                            Error = string.Empty;
                            return true;
                        }
                        // This changes the caller's Request object in place.
                        Request.Quantity = diff;
                    }
                    return SendPreparedOrder(Request, decidable.ID, out Error);
                }

                // Only the first sibling is treated as the bracket leg.
                SingleRealMarketOrder bracketStopLoss = origin_decidable_order.Siblings.FirstOrDefault() as SingleRealMarketOrder;
                if (bracketStopLoss == null)
                {
                    // Clearing the siblings makes the recursive call take the standalone path, so
                    // the recursion goes only one level deep.
                    origin_decidable_order.Siblings.Clear();
                    return INT_EditOrder(PreviousOrderID, Request, out OrderID, out Error);
                }
                if (!bracketStopLoss.IsPending)
                {
                    origin_decidable_order.Siblings.Clear();
                    return INT_EditOrder(PreviousOrderID, Request, out OrderID, out Error);
                }

                OrderRequest bracketRequest = bracketStopLoss.Request;
                if (bracketRequest == null)
                {
                    Error = "Unknown internal error (original decidable bracket isn't found and is null)";
                    return false;
                }

                double canceledQty;
                // The main order is cancelled before the bracket leg; a failure on either returns
                // without placing anything.
                if (!INT_CancelAndWait(PreviousOrderID, out canceledQty, out Error))
                {
                    return false;
                }
                if (origin_decidable_order.Status == OrderStatus.Partial)
                {
                    // A negative remainder is clamped to zero, so the zero check below can catch
                    // it.
                    double mainQty = Request.Quantity - Math.Abs(canceledQty);
                    if (mainQty <= 0.0)
                        Request.Quantity = 0.0;
                    else
                        Request.Quantity = mainQty;
                }

                if (!INT_CancelAndWait(bracketStopLoss.ID, out canceledQty, out Error))
                {
                    return false;
                }
                if (bracketStopLoss.Status == OrderStatus.Partial)
                {
                    double bracketQty = bracketRequest.Quantity - Math.Abs(canceledQty);
                    if (bracketQty <= 0.0)
                        bracketRequest.Quantity = 0.0;
                    else
                        bracketRequest.Quantity = bracketQty;
                }

                // Both legs get the smaller absolute remainder, and any sign is dropped. For
                // example, main 60 and bracket 100 both become 60.
                double quantity = Math.Min(Math.Abs(Request.Quantity), Math.Abs(bracketRequest.Quantity));
                // If either leg has nothing left, no pair is placed, and OrderID is empty even
                // though the call succeeds.
                if (Math.Abs(quantity) < double.Epsilon)
                {
                    zalneBex.Logger.DFIB.Debug("Edited bracket quantity is zero, no new orders are placed");
                    beeDialogs.ShowTaskMessage(ResourceBatch.LocalizedText10, ResourceBatch.LocalizedText09, true, null);
                    OrderID = Guid.Empty;
                    Error = string.Empty;
                    return true;
                }

                Request.Quantity = quantity;
                bracketRequest.Quantity = quantity;

                // The argument order flips with the bracket type. In each branch, the ID kept as
                // OrderID belongs to the order built from Request.
                if (origin_decidable_order.BracketOrderType == BracketOrderType.TakeProfit)
                {
                    bool tpstatus = PlaceTakeProfitStopLoss(bracketRequest, Request, out Guid _, out Guid slOrderId, out Error);
                    if (tpstatus)
                    {
                        OrderID = slOrderId;
                    }

                    return tpstatus;
                }
                else
                {
                    bool tsstatus = PlaceTakeProfitStopLoss(Request, bracketRequest, out Guid tpOrderId, out Guid _, out Error);
                    if (tsstatus)
                    {
                        OrderID = tpOrderId;
                    }

                    return tsstatus;
                }
            }
            catch (Exception exception)
            {
                // Any exception is logged, its message becomes Error, and OrderID is reset to
                // empty.
                zalneBex.Logger.DFIB.Error(exception);
                Error = exception.Message;
                OrderID = Guid.Empty;
                return false;
            }

        }
        #endregion
    }
}
