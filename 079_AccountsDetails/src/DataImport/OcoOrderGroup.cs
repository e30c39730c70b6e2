/*
 * Manages a pair of linked one-cancels-other orders, a stop-loss and a take-profit, for one
 * symbol, and watches incoming quotes to fire whichever leg's price is reached first. The
 * constructor prepares both legs through the feed and links each leg's ID to the other. It
 * registers the group in the static ActiveGroups list and the GroupsById index, then subscribes to
 * the symbol's quotes. On each quote the handler compares the price with the two trigger prices.
 * The triggered leg is resent with its prices cleared, the other leg is cancelled, and Dispose
 * unsubscribes and removes the group. ReplaceOrder and HandleOrderClosed let outside code swap a
 * leg for a new order or report that a leg has closed.
 */
#region Using Directives


#region Microsoft
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data.Common;
using System.Runtime;
using System.Runtime.InteropServices;
#endregion

using DataFeed;

using zalneBex;

#region beeUI
using beeUI;
#endregion
#endregion

namespace DataImport
{
   internal sealed class OcoOrderGroup : IDisposable
   {
      /// <summary>
      /// Holds every group from construction until Dispose removes it. Dispose checks membership
      /// here first, so a second Dispose call does nothing.
      /// </summary>
      public static List<OcoOrderGroup>                  ActiveGroups = new List<OcoOrderGroup>();
      /// <summary>
      /// Maps each leg's order ID to its group so callers can route by order ID. A group normally
      /// has two entries; during ReplacePreparedOrder the new ID is added before the old one is
      /// removed.
      /// </summary>
      public static ConcurrentDictionary<Guid, OcoOrderGroup> GroupsById  = new ConcurrentDictionary<Guid, OcoOrderGroup>();

      /// <summary>
      /// Holds the two legs and the stop-loss trigger price. The take-profit trigger price is kept
      /// separately in _spreadTP.
      /// </summary>
      private sealed class OcoOrders
      {
         public SingleRealMarketOrder TP;
         public SingleRealMarketOrder SL;
         public double SLPrice;
      }

      /// <summary>
      /// Returns the take-profit leg's ID, or Guid.Empty once that leg has been cleared.
      /// </summary>
      public Guid SecondOrderId()
      {
         return this._orders.TP != null ? this._orders.TP.ID : Guid.Empty;
      }

      /// <summary>
      /// Returns the stop-loss leg's ID, or Guid.Empty once that leg has been cleared.
      /// </summary>
      public Guid FirstOrderId()
      {
         return this._orders.SL != null ? this._orders.SL.ID : Guid.Empty;
      }

      private IDataFeed _ZenvirelProvider;
      private readonly SymbolSelection _selMarket;
      private OcoOrders _orders = new OcoOrders();
      private double _spreadTP;
      /// <summary>
      /// Signed size of the stop-loss leg: positive for buy, cover and buy-minus sides, negative
      /// for all others. The quote handler uses its sign to pick the trigger direction. It stays 0
      /// if construction stops early.
      /// </summary>
      private readonly double _quantity;

      /// <summary>
      /// On any null argument the constructor only sets retMsg and returns without registering
      /// anything. Otherwise the group joins ActiveGroups before either leg is prepared, so a later
      /// Dispose still finds it even if preparation fails.
      /// </summary>
      public OcoOrderGroup(IDataFeed feed, SymbolSelection selMarket, OrderRequest orderTP, OrderRequest orderSL, out string retMsg)
      {
         retMsg = string.Empty;

         if ((object)feed == null || selMarket == null || orderTP == null || orderSL == null)
         {
            retMsg = OblaRel.Properties.Resources.Ⴅ(null, 'U', 0, 211911588);
         }
         else
         {
            ActiveGroups.Add(this);
            this._ZenvirelProvider = feed;
            this._selMarket = selMarket;
            // Each trigger price uses the limit price when it is positive and falls back to the
            // stop price otherwise. For example, LimitPrice 0 and StopPrice 98.5 gives 98.5.
            this._spreadTP = orderTP.LimitPrice > 0.0 ? orderTP.LimitPrice : orderTP.StopPrice;
            this._orders.SLPrice = orderSL.LimitPrice > 0.0 ? orderSL.LimitPrice : orderSL.StopPrice;
      
            // The stop-loss leg is prepared first. If it fails, the take-profit leg is never
            // prepared, and a stop-loss order returned despite the failure is marked rejected.
            if (!this._ZenvirelProvider.PrepareOrder(orderSL, out this._orders.SL, out retMsg))
            {
               if (this._orders.SL != null)
               {
                  SymbolDetailsPanel.SetOrderStatus(this._orders.SL, OrderStatus.ORDSTATUS_REJECTED, 22, 110);
               }
            }
            else
            {
               // When the take-profit leg fails to prepare, the already prepared stop-loss leg is
               // marked rejected as well, so neither leg of the pair stays live.
               if (!this._ZenvirelProvider.PrepareOrder(orderTP, out this._orders.TP, out retMsg))
               {
                  SymbolDetailsPanel.SetOrderStatus(this._orders.SL, OrderStatus.ORDSTATUS_REJECTED, 305, 329);

                  if (this._orders.TP != null)
                  {
                     SymbolDetailsPanel.SetOrderStatus(this._orders.TP, OrderStatus.ORDSTATUS_REJECTED, 24, 96);
                  }
               }
               else
               {
                  // Each leg records the other's ID with this feed, linking the pair in both
                  // directions.
                  this._orders.SL.OcoIDs.AddOrUpdate(this._orders.TP.ID, this._ZenvirelProvider, (_, dfSLId) => this._ZenvirelProvider);
                  this._orders.TP.OcoIDs.AddOrUpdate(this._orders.SL.ID, this._ZenvirelProvider, (_, dfTPId) => this._ZenvirelProvider);
                  this._quantity = Math.Abs(orderSL.Quantity);

                  if (orderSL.Side != Side.SIDE_BUY && orderSL.Side != Side.SIDE_COVER && orderSL.Side != Side.SIDE_BUY_MINUS)
                  {
                     this._quantity = -this._quantity;
                  }

                  GroupsById.AddOrUpdate(this._orders.SL.ID, this, (_, group) => this);
                  GroupsById.AddOrUpdate(this._orders.TP.ID, this, (_, group) => this);
                  // The quote handler is attached only after both legs are prepared and indexed,
                  // so it never runs against a half-built group.
                  this._ZenvirelProvider.OnNewQuote += new NewQuoteHandler(this.dataSending_OnNewQuote);
                  this._ZenvirelProvider.Subscribe(this._selMarket, true, true, (OnSubscriptionCompletedDelegate)null);
               }
            }
         }
      }

      /// <summary>
      /// Unhooks the quote handler and unsubscribes the symbol. It drops both leg IDs from
      /// GroupsById and cancels any leg still pending. A failed cancel is only logged.
      /// </summary>
      public void Dispose()
      {
         if (ActiveGroups.Contains(this))
         {
            ActiveGroups.Remove(this);

            if (this._ZenvirelProvider != null)
            {
               string DeleteMsg = string.Empty;
               this._ZenvirelProvider.OnNewQuote -= new NewQuoteHandler(this.dataSending_OnNewQuote);

               if (this._selMarket != null)
               {
                  this._ZenvirelProvider.UnSubscribe(this._selMarket);
               }

               if (this._orders.SL != null)
               {
                  GroupsById.TryRemove(this._orders.SL.ID, out _);

                  if (this._orders.SL.IsPending)
                  {
                     if (!this._ZenvirelProvider.CancelOrder(this._orders.SL.ID, out DeleteMsg))
                     {
                        Logger.DFZenvirel.Error((object)DeleteMsg);
                     }
                  }
               }

               if (this._orders.TP != null)
               {
                  GroupsById.TryRemove(this._orders.TP.ID, out _);

                  if (this._orders.TP.IsPending)
                  {
                     if (!this._ZenvirelProvider.CancelOrder(this._orders.TP.ID, out DeleteMsg))
                     {
                        Logger.DFZenvirel.Error((object)DeleteMsg);
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Triggering is skipped while either trigger price is below double.Epsilon, so a zero price
      /// disables the group. The quote must also have a positive price. The value
      /// ProgressForm.GetSymbolSelection returns for it must be non-null and compare equal (result
      /// 0) to this group's symbol.
      /// </summary>
      private void dataSending_OnNewQuote(Tick newTick)
      {
         if (this._spreadTP >= double.Epsilon)
         {
            if (!(this._orders.SLPrice < double.Epsilon))
            {
               if (newTick != null)
               {
                  if (ProgressForm.GetSymbolSelection(newTick, 479, 'ǃ') != null)
                  {
                     if (this._selMarket != null)
                     {
                        double price = newTick.Price;

                        if (price >= double.Epsilon)
                        {
                           if (OblaRel.Properties.Resources.ႠႳ<SymbolSelection, SymbolSelection>(this._selMarket, ProgressForm.GetSymbolSelection(newTick, 1008, 'Ϭ'), 'ƒ', 398) == 0)
                           {
                              // With a positive quantity the stop-loss fires at or above SLPrice
                              // and the take-profit at or below _spreadTP. For example, with
                              // SLPrice 105 and _spreadTP 95, a price of 106 runs ExecuteStopLoss
                              // and a price of 94 runs ExecuteTakeProfit. Both checks are
                              // evaluated on the same quote.
                              if (this._quantity > 0.0)
                              {
                                 if (price >= this._orders.SLPrice)
                                 {
                                    this.ExecuteStopLoss();
                                 }

                                 if (price <= this._spreadTP)
                                 {
                                    this.ExecuteTakeProfit();
                                 }
                              }
                              else
                              {
                                 // With a zero or negative quantity the directions flip: the
                                 // take-profit fires at or above _spreadTP and the stop-loss at or
                                 // below SLPrice.
                                 if (price >= this._spreadTP)
                                 {
                                    this.ExecuteTakeProfit();
                                 }

                                 if (price <= this._orders.SLPrice)
                                 {
                                    this.ExecuteStopLoss();
                                 }
                              }
                           }
                        }
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Requires a feed, a take-profit leg and a non-null request for that leg; otherwise it logs
      /// and shows an error without disposing.
      /// </summary>
      private void ExecuteTakeProfit()
      {
         string retMsg = string.Empty;

         if (this._ZenvirelProvider != null && this._orders.TP != null && SymbolGridControl.GetOrderRequest(this._orders.TP, 435, 'ư') != null)
         {
            // A pending take-profit is resent under its own ID with both prices zeroed and a new
            // limit-price type. Only after the send succeeds is the leg dropped and the stop-loss
            // cancelled.
            if (this._orders.TP.IsPending)
            {
               var request = SymbolGridControl.GetOrderRequest(this._orders.TP, 84, 'W');
               request.LimitPriceType = AccountTabsControl.DecodeString(18, null, 1774448119, 7);
               request.LimitPrice = 0.0;
               request.StopPrice = 0.0;

               if (!this._ZenvirelProvider.SendPreparedOrder(request as OrderRequest, this._orders.TP.ID, out retMsg))
               {
                  Logger.DFZenvirel.Error((object)retMsg);
                  beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႠႥ(), retMsg, false, (IWin32Window)null);
               }
               else
               {
                  this.RemoveFromIndex(this._orders.TP);
                  this._orders.TP = null;

                  if (this._orders.SL != null)
                  {
                     if (!this._ZenvirelProvider.CancelOrder(this._orders.SL.ID, out retMsg))
                     {
                        Logger.DFZenvirel.Error((object)retMsg);
                        beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႠႥ(), retMsg, false, (IWin32Window)null);
                     }

                     // The stop-loss leg is dropped from the index and cleared even when its
                     // cancel fails; the failure is only logged and shown.
                     this.RemoveFromIndex(this._orders.SL);
                     this._orders.SL = null;
                  }
               }
            }
            else if (this._orders.SL != null)
            {
               if (!this._ZenvirelProvider.CancelOrder(this._orders.SL.ID, out retMsg))
               {
                  Logger.DFZenvirel.Error((object)retMsg);
                  beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႠႥ(), retMsg, false, (IWin32Window)null);
               }
            }

            // Runs whether or not the send succeeded. A take-profit still pending after a failed
            // send is therefore cancelled by Dispose.
            this.Dispose();
         }
         else
         {
            Logger.DFZenvirel.Error((object)OblaRel.frmMIFID2.ႰႰ(1, 2, 375725237));
            beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႠႥ(), OblaRel.Resources.Zenvirel.ႤႠႠ(), false, (IWin32Window)null);
         }
      }

      /// <summary>
      /// Mirrors ExecuteTakeProfit with the roles swapped: the stop-loss is resent with its prices
      /// cleared and the take-profit is cancelled.
      /// </summary>
      private void ExecuteStopLoss()
      {
         string retMsg = string.Empty;

         if (this._ZenvirelProvider != null && this._orders.SL != null && SymbolGridControl.GetOrderRequest(this._orders.SL, 1006, 'ϭ') != null)
         {
            if (this._orders.SL.IsPending)
            {
               var request = SymbolGridControl.GetOrderRequest(this._orders.SL, 886, '͵');
               request.LimitPriceType = AccountTabsControl.DecodeString(14, null, 1774448113, 1);
               request.LimitPrice = 0.0;
               request.StopPrice = 0.0;

               if (!this._ZenvirelProvider.SendPreparedOrder(request as OrderRequest, this._orders.SL.ID, out retMsg))
               {
                  Logger.DFZenvirel.Error((object)retMsg);
                  beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႠႥ(), retMsg, false, (IWin32Window)null);
               }
               else
               {
                  this.RemoveFromIndex(this._orders.SL);
                  this._orders.SL = null;

                  if (this._orders.TP != null)
                  {
                     if (!this._ZenvirelProvider.CancelOrder(this._orders.TP.ID, out retMsg))
                     {
                        Logger.DFZenvirel.Error((object)retMsg);
                        beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႠႥ(), retMsg, false, (IWin32Window)null);
                     }

                     this.RemoveFromIndex(this._orders.TP);
                     this._orders.TP = null;
                  }
               }
            }
            else if (this._orders.TP != null)
            {
               if (!this._ZenvirelProvider.CancelOrder(this._orders.TP.ID, out retMsg))
               {
                  Logger.DFZenvirel.Error((object)retMsg);
                  beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႠႥ(), retMsg, false, (IWin32Window)null);
               }
            }

            // As in ExecuteTakeProfit, disposal follows every path through the valid-leg branch,
            // which unsubscribes the group from further quotes.
            this.Dispose();
         }
         else
         {
            Logger.DFZenvirel.Error((object)OrderEntryPanel.DecodeString(679496155, 0, typeof(SymbolCache.OptionRecord)));
            beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႠႥ(), OblaRel.Resources.Zenvirel.ႼႼ(), false, (IWin32Window)null);
         }
      }

      /// <summary>
      /// Updates the trigger price of whichever leg has ID x, then replaces that leg through
      /// ReplacePreparedOrder, which writes the new order straight into the leg field. The price is
      /// set before the replacement is attempted, so it stays changed if the replacement returns
      /// false. An ID matching neither leg returns true with outId left empty.
      /// </summary>
      public bool ReplaceOrder(Guid x, OrderRequest y, out Guid outId, out string retMsg)
      {
         outId = Guid.Empty;
         retMsg = string.Empty;

         if (this._orders.SL != null && x == this._orders.SL.ID)
         {
            this._orders.SLPrice = y.LimitPrice > 0.0 ? y.LimitPrice : y.StopPrice;
            return this.ReplacePreparedOrder(x, y, out outId, out retMsg, ref this._orders.SL);
         }

         if (this._orders.TP != null && x == this._orders.TP.ID)
         {
            this._spreadTP = y.LimitPrice > 0.0 ? y.LimitPrice : y.StopPrice;
            return this.ReplacePreparedOrder(x, y, out outId, out retMsg, ref this._orders.TP);
         }

         return true;
      }

      /// <summary>
      /// Swaps an existing order for a new one built from y. The steps are: look up the existing
      /// order and its request, prepare the new order, and index its ID under this group. Then the
      /// edit is done through AccountTabsControl.TryEditOrder and the old order is cancelled. outId
      /// is never set here and stays Guid.Empty.
      /// </summary>
      private bool ReplacePreparedOrder(Guid x, OrderRequest y, out Guid outId, out string retMsg, ref SingleRealMarketOrder _order)
      {
         outId = Guid.Empty;
         retMsg = string.Empty;

         if (this._ZenvirelProvider == null || y == null)
         {
            retMsg = OblaRel.Properties.Resources.Ⴅ(null, 'Ý', 7, 211911587);
            return false;
         }

         SingleRealMarketOrder existingOrder = SymbolSelectionForm.FindRealMarketOrder(x, 571, 'ȸ') as SingleRealMarketOrder;

         if (existingOrder == null)
         {
            retMsg = AccountTabsControl.DecodeString(29, null, 1774448123, 1);
            return false;
         }

         OrderRequest existingRequest = SymbolGridControl.GetOrderRequest(existingOrder, 419, 'Ơ') as OrderRequest;

         if (existingRequest == null)
         {
            retMsg = OblaRel.frmMIFID2.ႰႰ(15, 1, 375725280);
            return false;
         }

         SingleRealMarketOrder preparedOrder = null;

         if (!this._ZenvirelProvider.PrepareOrder(y, out preparedOrder, out retMsg))
         {
            Logger.DFZenvirel.Error((object)retMsg);
            return false;
         }

         // The new ID is indexed before the edit and cancel steps, so lookups by that ID reach
         // this group as soon as the order exists.
         GroupsById.AddOrUpdate(preparedOrder.ID, this, (_, _zenvirelOrder) => this);

         if (!AccountTabsControl.TryEditOrder(this._ZenvirelProvider, existingOrder, preparedOrder, 856, 806))
         {
            retMsg = OblaRel.Properties.Resources.Ⴅ(null, 'Ñ', 5, 211911498);
            Logger.DFZenvirel.Error((object)retMsg);
            return false;
         }

         // The old request's tag is kept only when y brings none. Broker parameters are always
         // copied from the old request, replacing any on y.
         if (y.Tag == null)
         {
            y.Tag = existingRequest.Tag;
         }

         y.BrokerParameters = SymbolGridControl.CopyBrokerOrderParameters(existingRequest.BrokerParameters, 166, 187);

         // If the old order cannot be cancelled, its ID stays in the index and the leg field keeps
         // the old order.
         if (!this._ZenvirelProvider.CancelOrder(x, out retMsg))
         {
            Logger.DFZenvirel.Error((object)retMsg);
            return false;
         }

         GroupsById.TryRemove(x, out _);
         _order = preparedOrder;
         return true;
      }

      /// <summary>
      /// Clears whichever leg has ID x and disposes the group once both legs are gone. It returns
      /// true in every case, including an ID matching neither leg.
      /// </summary>
      public bool HandleOrderClosed(Guid x)
      {
         if (this._orders.SL != null && x == this._orders.SL.ID)
         {
            GroupsById.TryRemove(x, out _);
            this._orders.SL = null;

            if (this._orders.TP == null)
            {
               Dispose();
            }

            return true;
         }

         if (this._orders.TP != null && x == this._orders.TP.ID)
         {
            GroupsById.TryRemove(x, out _);
            this._orders.TP = null;

            if (this._orders.SL == null)
            {
               Dispose();
            }

            return true;
         }

         return true;
      }

      /// <summary>
      /// Null-safe removal of one leg's ID from GroupsById. The caller clears the field itself.
      /// </summary>
      private void RemoveFromIndex(SingleRealMarketOrder tobecanceledorder)
      {
         if (tobecanceledorder != null)
         {
            GroupsById.TryRemove(tobecanceledorder.ID, out _);
         }
      }
   }
}
