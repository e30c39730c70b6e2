/*
 * Builds floating order-entry controls over a chart or button and fires combined multi-leg orders
 * once the computed asset price reaches each leg's trigger. AddOrderControl and
 * AddOrderControlWithPrice each store their arguments in a context object, marshal to the UI
 * thread when needed, and size the new control from the open position. They then clamp the control
 * inside its parent and wire its events to a cleanup or state object that removes it and places
 * the order. PlaceComboOrders uses orderParameters.IsDisposed as a single-entry flag and consumes
 * legs from OrderLegCounts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Charting;
using zalneBex;
using beeNetwork;
using beeUI;

namespace DataFeed.ChartSources
{
    public partial class CompositeAsset
    {
        /// <summary>
        /// Shows an OrderEntryPanel for one side at the given point; the panel's quantity defaults
        /// to the open position's absolute size, or 1 when there is no position or it is flat.
        /// </summary>
        private void AddOrderControl(Side tag, Control quantityControlParent, Point location, Action<RealMarketOrder> panelOnClickHandler)
        {
            var context = new ChartContext();
            context.Owner = this;
            context.OrderSide = tag;
            context.TargetControl = quantityControlParent;
            context.Location = location;
            context.OnComplete = panelOnClickHandler;
            try
            {
                var cleanup = new ControlCleanupClosure();
                cleanup.Parent = context;
                // A null parent ends the call without a panel, and the catch below only logs, so
                // callers get no signal either way.
                if (quantityControlParent == null)
                {
                    return;
                }
                // Off the UI thread, the stored context's Execute is run through Invoke on the
                // parent's thread and this call returns without building anything itself.
                if (quantityControlParent.InvokeRequired)
                {
                    quantityControlParent.Invoke(new MethodInvoker(context.Execute));
                    return;
                }

                double positionQuantity = 1;
                var position = GetOpenPosition();
                var posMatch = position;
                if (posMatch != null)
                {
                    positionQuantity = Math.Abs(posMatch.Quantity);
                    // A zero-size position would give a zero default quantity, so 1 is used
                    // instead.
                    if (positionQuantity < double.Epsilon)
                        positionQuantity = 1;
                }

                // The panel is kept on the cleanup object so its RemoveAndDispose and PlaceOrder
                // handlers can reach the same instance later.
                cleanup.CurrentComponent = new OrderEntryPanel();

                var quantityControl = cleanup.CurrentComponent;
                quantityControl.Side = tag;
                quantityControl.Quantity = positionQuantity;

                //
                // Set up the panel containing the quantity buttons so it is
                // correctly placed in the owning button or on the chart
                //
                var mouseX = location.X;
                var mouseY = location.Y;
                // Only right and bottom overflow is corrected, with a 4 pixel margin: with a
                // parent width of 500, a panel width of 120 and a click at X 450, 570 exceeds 500,
                // so Left becomes 500 - 120 - 4 = 376.
                if (mouseX + quantityControl.Width > quantityControlParent.Width)
                {
                    mouseX = quantityControlParent.Width - quantityControl.Width - 4;
                }

                if (mouseY + quantityControl.Height > quantityControlParent.Height)
                {
                    mouseY = quantityControlParent.Height - quantityControl.Height - 4;
                }

                quantityControl.Left = mouseX;
                quantityControl.Top = mouseY;

                // The panel must be in the parent's Controls before BringToFront can place it
                // above its siblings.
                quantityControlParent.Controls.Add(quantityControl);
                quantityControl.Visible = true;

                quantityControl.BringToFront();
                // A quantity change removes and disposes the panel, while the attached quantity
                // handler routes the chosen quantity to the cleanup object's PlaceOrder.
                quantityControl.QuantityChanged += cleanup.RemoveAndDispose;
                quantityControl.AttachQuantityHandler(cleanup.PlaceOrder);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Like AddOrderControl but shows a ChartPriceEditor preset with side, price and the
        /// position-based quantity; the quantity and isLimit arguments are only stored on the
        /// context.
        /// </summary>
        private void AddOrderControlWithPrice(Side tag, double price, bool isLimit, double quantity, Control quantityControlParent, Point location, Action<RealMarketOrder> panelOnClickHandler)
        {
            var context = new ComboOrderContext();
            context.Owner = this;
            context.OrderSide = tag;
            context.Price = price;
            context.IsLimit = isLimit;
            context.Quantity = quantity;
            context.TargetControl = quantityControlParent;
            context.Location = location;
            context.OnComplete = panelOnClickHandler;
            try
            {
                var state = new ComboOrderState();
                state.Closure = context;
                if (quantityControlParent == null)
                {
                    return;
                }
                // No editor is shown until bar data has been loaded.
                if (barSeries.Value == null)
                {
                    return;
                }
                if (quantityControlParent.InvokeRequired)
                {
                    quantityControlParent.Invoke(new MethodInvoker(context.Execute));
                    return;
                }

                double rawPositionQuantity = 1;
                var position = GetOpenPosition();
                // The type test is false for null, so with no open position the quantity stays 1.
                if (position is OpenPosition)
                {
                    rawPositionQuantity = Math.Abs(position.Quantity);
                    if (rawPositionQuantity < double.Epsilon)
                        rawPositionQuantity = 1;
                }

                state.CurrentComponent = new ChartPriceEditor(this);

                var priceEditor = state.CurrentComponent;
                priceEditor.ActiveSide = tag;
                priceEditor.QuantityValue = rawPositionQuantity;
                priceEditor.PriceValue = price;

                //
                // Set up the panel containing the quantity buttons so it is
                // correctly placed in the owning button or on the chart
                //
                var mouseX = location.X;
                var mouseY = location.Y;
                if (mouseX + priceEditor.Width > quantityControlParent.Width)
                {
                    mouseX = quantityControlParent.Width - priceEditor.Width - 4;
                }

                if (mouseY + priceEditor.Height > quantityControlParent.Height)
                {
                    mouseY = quantityControlParent.Height - priceEditor.Height - 4;
                }

                priceEditor.Left = mouseX;
                priceEditor.Top = mouseY;

                quantityControlParent.Controls.Add(priceEditor);
                priceEditor.Visible = true;

                priceEditor.BringToFront();
                // Editing the price tears the editor down; committing it calls the state's
                // PlaceOrder.
                priceEditor.AddPriceChanged(state.RemoveAndDispose);
                priceEditor.AddCommitted(state.PlaceOrder);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Checks every pending combo leg against the current computed price, places the legs whose
        /// condition is met, and reports failures in one error dialog.
        /// </summary>
        private void PlaceComboOrders()
        {
            // The flag acts as a lock: only the caller that switches it from false to true
            // proceeds, and because this return sits outside the try, the finally never clears a
            // flag held by another call.
            if (!orderParameters.IsDisposed.CompareAndSet(false, true))
            {
                return;
            }

            try
            {
                // Without a computed asset price no leg can be evaluated, so nothing is placed.
                if (!TryCalculateValue(out var price))
                {
                    return;
                }

                // Iterating a copy lets legs be removed from OrderLegCounts after the loop without
                // disturbing the enumeration.
                var orders = new Dictionary<ComboRealMarketOrder, int>(OrderLegCounts);
                if (orders == null || orders.Count < 1)
                {
                    return;
                }

                var placed = new List<ComboRealMarketOrder>();
                var errors = new List<string>();
                var hasError = false;

                foreach (var real in orders)
                {
                    var r = real.Key;
                    if (r == null)
                        continue;
                    // Legs with zero requested quantity or no request price are skipped and stay
                    // pending.
                    if (0 == r.RequestQuantity)
                        continue;

                    var single = r.GetRequestPrice();
                    if (!single.HasValue)
                        continue;

                    // Market legs always fire; any side value not listed leaves trigger false, so
                    // such legs stay pending.
                    var trigger = false;
                    switch (r.GetPriceSide())
                    {
                        case OrderPriceSide.OrderPriceMarket:
                            trigger = true;
                            break;
                        // Fires once the computed price has fallen to or below the leg's price: a
                        // leg at 100 fires when the price is 99 or 100, not at 101.
                        case OrderPriceSide.OrderPriceLowerThanAssetPrice:
                            if (single.Value >= price)
                                trigger = true;
                            break;
                        // Mirror case: a leg at 100 fires when the computed price is 100 or
                        // higher.
                        case OrderPriceSide.OrderPriceHigherThanAssetPrice:
                            if (single.Value <= price)
                                trigger = true;
                            break;
                    }

                    if (!trigger)
                        continue;

                    // The leg is recorded before placing, so it is removed from pending even when
                    // PlaceRealMarket fails.
                    placed.Add(r);
                    if (!r.PlaceRealMarket(ref errors, ref isActive))
                    {
                        hasError = true;
                    }
                }

                // Triggered legs leave the pending set, so a later call does not place them again.
                foreach (var q in placed)
                {
                    OrderLegCounts.TryRemove(q, out _);
                }

                if (hasError)
                {
                    // A failure that produced no message gets one default message, so the report
                    // is never empty.
                    if (errors.Count < 1)
                    {
                        errors.Add(ctlInfoFutureBlock.DecryptString(null, 3, 6L, 594685793));
                    }

                    // The messages are joined with a separator, logged, then prefixed with a
                    // heading for the dialog text.
                    var errorDescription = string.Join(DataFeed.Resources.ctlOrderManager.BuildLineBreakText(778, 831), errors);
                    Logger.Main.ErrorFormat(OrderSideStringConverter.LookupString(12, 1357625446, 1, typeof(FrmOrderConfirmation.ConfirmationLoader)), errorDescription);
                    errorDescription = ChartPriceEditor.ResolveAssemblyString(2, null, null, 1947107682) + DataFeed.Resources.ctlOrderManager.BuildLineBreakText(538, 559) + errorDescription;
                    beeDialogs.ShowTaskError(OpenInterestExport.ChartDataItem.LookupString(2, 241598139, 8), errorDescription, false, null);
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
            finally
            {
                // Clearing the flag here reopens the method after success, early return or
                // exception alike.
                orderParameters.IsDisposed.Value = false;
            }
        }
    }
}
