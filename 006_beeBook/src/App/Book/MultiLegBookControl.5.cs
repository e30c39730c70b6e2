/*
 * Implements the multi-leg book control's refresh cycle and its order buttons. OnUpdate runs the
 * periodic refresh: it loads pending orders, may request the open position asynchronously, and
 * refreshes the value label, position values, button styles and controls. The buy, sell and
 * flatten handlers share m_lastOrderDateTime as a one-second click throttle. Each handler builds a
 * MultiLegOrderRequest from the data feed, optionally adds a smart-move timer, and passes it
 * through ValidateOrderRequest before FireOnPlaceOrder. The flatten handler sizes its order from
 * the position that OnUpdate stores in state.SafePosition, so it returns early until that position
 * has arrived.
 */
using calneVo;
using beeBook;
using DataFeed;
using DataFeedUI;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Timers.Timer;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace App.Book
{
    internal sealed partial class MultiLegBookControl : CtlBaseBook
    {
        /// <summary>
        /// Shows the order value for the current quantity and price in valueLabel.
        /// </summary>
        private void RefreshPriceLabel()
        {
            double price = this.GetPriceValue();
            // Quantity comes from IncrementInput, the same input the buy and sell handlers use as
            // order size.
            double quantity = ButtonStyle.AssemblyResolver.ReadNumericValue<DoubleInput>(this.IncrementInput, '#', 65);
            var symbol = ButtonStyle.AssemblyResolver.GetMultiLegSymbol<CtlBaseBook>(this, '͆', '̄');
            // A multi-leg symbol delegates the amount to CalculateOrderAmount. Any other value
            // falls back to quantity times price, for example 2 × 10.5 = 21.
            double amount = ((symbol is MultiLegSymbol) ? beeBook.Resources.beeBook.ControlAccessors.CalculateOrderAmount<MultiLegSymbol>(symbol as MultiLegSymbol, quantity, price, 'ʾ', 674) : (quantity * price));
            this.FormatPriceLabel(this.valueLabel, amount, true, default(BookHighlightStatus), false, false);
        }

        /// <summary>
        /// Returns false only when the connection check fails. Every other path returns true,
        /// including after a logged exception, so callers cannot tell a failed refresh from a
        /// successful one.
        /// </summary>
        public override bool OnUpdate()
        {
            try
            {
                this.LoadPendingOrders();
                // The open-position request is issued only when this flag test on hasPendingOrders
                // succeeds, not on every update.
                if (beeBook.Resources.beeBook.TestAndSetFlag<ThreadSafeBool>(this.hasPendingOrders, true, false, 948, 948))
                {
                    IDataFeed dataFeed = ButtonStyle.AssemblyResolver.GetDataFeed<CtlBaseBook>(this, 815, 883) as IDataFeed;
                    if (dataFeed != null)
                    {
                        IDataFeed iDataFeed = dataFeed;
                        Guid requestId = Guid.Empty;
                        // The lambda captures the requestId variable, not its value. It therefore
                        // compares against the id assigned from the async call below and ignores
                        // completions for other requests and null positions.
                        OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleteDelegate = (IDataFeed feed, Guid id, OpenPosition position) =>
                        {
                            if (id.Equals(requestId) && position != null)
                            {
                                this.state.SafePosition.Value = position;
                            }
                        };
                        // The returned id is stored so the callback can match its own completion.
                        // The position is written into state.SafePosition, which
                        // HandlePlaceOrderClick reads later.
                        requestId = iDataFeed.GetOpenPositionByMultiLegSymbolAsync(ButtonStyle.AssemblyResolver.GetMultiLegSymbol<CtlBaseBook>(this, 'Ǆ', 'Ɔ'), onCompleteDelegate);
                    }
                }
                try
                {
                    // When the connection check fails, no label, position or control refresh
                    // happens on this pass.
                    if (!ButtonStyle.IsConnected<CtlBaseBook>(this, 201, 216))
                    {
                        return false;
                    }
                    this.RefreshPriceLabel();
                    // When the isBusy test succeeds, state.SafeFlag is set so position values and
                    // button styles refresh together. Otherwise the else branch refreshes position
                    // values only, and only if its SafeFlag test succeeds.
                    if (beeBook.Resources.beeBook.TestAndSetFlag<ThreadSafeBool>(this.isBusy, false, true, 935, 935))
                    {
                        beeBook.Resources.beeBook.ControlAccessors.AssignBoolValue<ThreadSafeBool>(this.state.SafeFlag, true, 648, '˵');
                        this.RefreshPositionValues();
                        this.UpdateButtonStyles();
                    }
                    else if (beeBook.Resources.beeBook.TestAndSetFlag<ThreadSafeBool>(this.state.SafeFlag, false, true, 787, 787))
                    {
                        this.RefreshPositionValues();
                    }
                    // Runs on every connected pass, whichever flag branch was taken.
                    this.UpdateControls();
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Main.Error(ex);
                }
                return true;
            }
            catch (Exception ex2)
            {
                zalneBex.Logger.Main.Error(ex2);
            }
            return true;
        }

        /// <summary>
        /// Takes the request by ref and returns false for a null request. Otherwise the result is
        /// the one AskOrderConfirmation returns, and every order handler stops when it is false.
        /// </summary>
        private bool ValidateOrderRequest(ref MultiLegOrderRequest request, double price)
        {
            if (request == null)
            {
                return false;
            }
            // Confirmed is preset from the NeverAskConfirm setting before the confirmation helper
            // sees the request.
            request.Confirmed = beeSettings.brameDor.ManualOrders.NeverAskConfirm;
            return ButtonStyle.ControlHelpers.AskOrderConfirmation<OrderRequest>(request, price, ref isSubscribed, 735, 697);
        }

        /// <summary>
        /// Attaches a smart-move setting to the request. It is enabled with a tick count and move
        /// time when SubmitButton is checked; otherwise a disabled instance is attached.
        /// </summary>
        private void ApplySmartMove(ref MultiLegOrderRequest request)
        {
            if (request == null)
            {
                return;
            }
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            // DisplayQuantityInput is read as a total number of seconds, which the loops below
            // split into days, hours, minutes and seconds.
            int num4 = beeBook.Resources.beeBook.GetIntegerValue<IntegerInput>(this.DisplayQuantityInput, 427, 391);
            if (ButtonStyle.IsButtonChecked<ButtonX>(this.SubmitButton, 433, 443))
            {
                OrderSmartMove orderSmartMove = new OrderSmartMove();
                ButtonStyle.SetEnabledState<OrderSmartMove>(orderSmartMove, true, 830, '͗');
                // Smart-move ticks are read from QuantityInput.
                ButtonStyle.ControlHelpers.SetSmartMoveTicks<OrderSmartMove>(orderSmartMove, beeBook.Resources.beeBook.GetIntegerValue<IntegerInput>(this.QuantityInput, 779, 807), 'ˢ', '˛');
                // The loops use strict >, so exactly 60 stays 60 seconds, which the TimeSpan
                // constructor carries into the next unit. For example, 3725 gives 62 minutes and 5
                // seconds, then 1 hour, 2 minutes and 5 seconds.
                while (num4 > 60)
                {
                    num3++;
                    num4 -= 60;
                }
                while (num3 > 60)
                {
                    num2++;
                    num3 -= 60;
                }
                while (num2 > 24)
                {
                    num++;
                    num2 -= 24;
                }
                orderSmartMove.MoveTime = new TimeSpan(num, num2, num3, num4);
                request.SmartMove = orderSmartMove;
            }
            else
            {
                // An explicit disabled instance is assigned rather than leaving SmartMove unset.
                request.SmartMove = new OrderSmartMove
                {
                    Enabled = false
                };
            }
        }

        /// <summary>
        /// Flattens the open position with a market order for the negated position quantity.
        /// </summary>
        private void HandlePlaceOrderClick(object sender, EventArgs args)
        {
            DateTime dateTime = ButtonStyle.AssemblyResolver.GetTimestamp('ͥ', '͢');
            // When this check on m_lastOrderDateTime passes, a click within 1000 ms of the
            // previous order click is dropped. The buy and sell handlers use the same check.
            if (ButtonStyle.AssemblyResolver.AreDatesEqual(m_lastOrderDateTime, DateTime.MinValue, 120, 38))
            {
                TimeSpan elapsed = ButtonStyle.ControlHelpers.GetTimeSpanBetween(dateTime, m_lastOrderDateTime, '̻', 855);
                if (ButtonStyle.GetTotalMilliseconds(ref elapsed, 'ť', 309) < 1000.0)
                {
                    return;
                }
            }
            // The timestamp is recorded before any validation, so a click that later aborts still
            // starts a new throttle window.
            m_lastOrderDateTime = dateTime;
            MultiLegSymbol multiLegSymbol = ButtonStyle.AssemblyResolver.GetMultiLegSymbol<CtlBaseBook>(this, 'ɼ', 'Ⱦ');

            if (multiLegSymbol == null)
            {
                return;
            }
            IDataFeed dataFeed = ButtonStyle.AssemblyResolver.GetDataFeed<CtlBaseBook>(this, 920, 964) as IDataFeed;
            if (dataFeed == null)
            {
                return;
            }
            OpenPosition openPosition = this.state.SafePosition.Value as OpenPosition;
            if (openPosition == null)
            {
                return;
            }

            // Negating the quantity turns a position of 5 into an order of -5 and a position of -3
            // into +3.
            double num = -openPosition.Quantity;
            // A zero position leaves nothing to close, so no order is sent.
            if (ButtonStyle.AssemblyResolver.GetAbsoluteValue(num, 870, '̬') < double.Epsilon)
            {
                return;
            }
            MultiLegOrderRequest orderRequest = dataFeed.GetDefaultMarketOrder(multiLegSymbol, num);
            if (orderRequest == null)
            {
                return;
            }
            // The settings control, when present, can amend the request through its ref parameter
            // or veto the order by returning false.
            if (settingsControl != null && !settingsControl.ApplySettingsToOrderRequest(ref orderRequest))
            {
                return;
            }
            // The confirmation price is MidPrice, because a market order carries no entered price.
            if (!ValidateOrderRequest(ref orderRequest, MidPrice))
            {
                return;
            }
            // The flatten order is passed on with a price of 0.0.
            FireOnPlaceOrder(orderRequest, 0.0);
        }

        /// <summary>
        /// Asks for confirmation with dialog texts formatted around the symbol's display string.
        /// Pending orders are cleared only when the dialog returns 100.
        /// </summary>
        private void HandleClearPendingClick(object sender, EventArgs args)
        {
            object obj = beeBook.Resources.beeBook.ControlAccessors.ToDisplayString<object>(ButtonStyle.AssemblyResolver.GetMultiLegSymbol<CtlBaseBook>(this, 'Ď', 'Ō'), 968, 1011);
            if (beeUI.beeDialogs.ShowTaskDialog(beeBook.Resources.beeBook.ႣႤ(), beeBook.Resources.beeBook.ControlAccessors.FormatText<object, string>(beeBook.Resources.beeBook.ႤႼ(), (string)obj, 352, 311), new string[2]
            {
                beeBook.Resources.beeBook.ControlAccessors.FormatText<object, string>(beeBook.Resources.beeBook.ႣႣ(), (string)obj, 252, 171),
                beeBook.Resources.beeBook.ControlAccessors.FormatText<object, string>(beeBook.Resources.beeBook.ႣႰ(), (string)obj, 832, 791)
            }, null, beeBook.Resources.beeBook.ControlAccessors.DecodeStringResource(null, 709095554, 8, 'P'), beeBook.Resources.beeBook.ControlAccessors.DecodeStringResource(null, 709095561, 3, '±'), false, beeBook.Resources.beeBook.ControlAccessors.DecodeStringResource(null, 709095567, 5, '=')) != 100)
            {
                return;
            }
            // The false argument is passed on unchanged to the clear event.
            FireOnClearPendingOrders(false);
        }

        /// <summary>
        /// Places a buy order sized by IncrementInput, using the type selected in orderTypeCombo.
        /// </summary>
        private void HandleSubmitOrderClick(object sender, EventArgs args)
        {
            DateTime dateTime = ButtonStyle.AssemblyResolver.GetTimestamp('Ð', '×');
            if (ButtonStyle.AssemblyResolver.AreDatesEqual(m_lastOrderDateTime, DateTime.MinValue, 1012, 938))
            {
                TimeSpan elapsed = ButtonStyle.ControlHelpers.GetTimeSpanBetween(dateTime, m_lastOrderDateTime, 'ƨ', 452);
                if (ButtonStyle.GetTotalMilliseconds(ref elapsed, '\u000F', 95) < 1000.0)
                {
                    return;
                }
            }
            m_lastOrderDateTime = dateTime;
            IDataFeed dataFeed = ButtonStyle.AssemblyResolver.GetDataFeed<CtlBaseBook>(this, 505, 421) as IDataFeed;
            if (dataFeed == null)
            {
                return;
            }
            MultiLegSymbol multiLegSymbol = ButtonStyle.AssemblyResolver.GetMultiLegSymbol<CtlBaseBook>(this, '\r', 'O') as MultiLegSymbol;
            if (multiLegSymbol == null)
            {
                return;
            }
            // A selection that is not an OrderType stops the order after calling IsControlReady on
            // the combo.
            if (!(ButtonStyle.GetSelectedItem<ComboBox>(this.orderTypeCombo, 'ϩ', 944) is OrderType))
            {
                beeBook.Resources.beeBook.ControlAccessors.IsControlReady<Control>(this.orderTypeCombo, 411, 486);
                return;
            }
            OrderType orderType = (OrderType)ButtonStyle.GetSelectedItem<ComboBox>(this.orderTypeCombo, 'ǜ', 389);
            double num = ButtonStyle.AssemblyResolver.ReadNumericValue<DoubleInput>(this.IncrementInput, 'ǋ', 425);
            // A zero size shows a resource-text dialog and sends nothing. The double.Epsilon test
            // is effectively an exact-zero check.
            if (ButtonStyle.AssemblyResolver.GetAbsoluteValue(num, 72, '\u0002') < double.Epsilon)
            {
                beeBook.Resources.beeBook.ControlAccessors.ShowTaskDialog<string, IWin32Window, string>(beeBook.Resources.beeBook.ႭႣ(), beeBook.Resources.beeBook.ႭႤ(), true, null, 'Ý', 154);
                return;
            }
            double lastPrice = beeBook.Resources.beeBook.GetMultiLegLastPrice<MultiLegSymbol>(multiLegSymbol, 677, 700);
            double num2 = 0.0;
            MultiLegOrderRequest orderRequest;
            // Market orders leave num2 at 0.0. Other types read the limit price from priceBox and
            // also pass the last price to GetDefaultOrder.
            if (orderType == OrderType.Market)
            {
                orderRequest = dataFeed.GetDefaultMarketOrder(multiLegSymbol, num);
            }
            else
            {
                num2 = ButtonStyle.GetCurrentPrice<TextBoxPriceControl>(this.priceBox, 'ϫ', 980);
                orderRequest = dataFeed.GetDefaultOrder(multiLegSymbol, num, num2, lastPrice, orderType);
            }

            if (orderRequest == null)
            {
                return;
            }
            // The smart move is applied before confirmation, so the confirmed request already
            // includes it.
            ApplySmartMove(ref orderRequest);

            // The confirmation uses num2 when IsValidPrice accepts it and falls back to the last
            // price otherwise.
            if (!ValidateOrderRequest(ref orderRequest, calneVo.Extensions.IsValidPrice(num2) ? num2 : lastPrice))
            {
                return;
            }
            FireOnPlaceOrder(orderRequest, num2);
            // Unchecking SubmitButton turns the smart move off for the next order.
            this.SubmitButton.Checked = false;
        }

        /// <summary>
        /// Mirrors HandleSubmitOrderClick for the sell side. It shares the same throttle,
        /// validation and smart-move steps but negates the quantity.
        /// </summary>
        private void HandleSellOrderClick(object sender, EventArgs args)
        {
            DateTime dt_ = ButtonStyle.AssemblyResolver.GetTimestamp('ȥ', 'Ȣ');
            if (ButtonStyle.AssemblyResolver.AreDatesEqual(m_lastOrderDateTime, DateTime.MinValue, 675, 765))
            {
                TimeSpan elapsed = ButtonStyle.ControlHelpers.GetTimeSpanBetween(dt_, m_lastOrderDateTime, 'ɔ', 568);
                if (ButtonStyle.GetTotalMilliseconds(ref elapsed, 'ϧ', 951) < 1000.0)
                {
                    return;
                }
            }
            m_lastOrderDateTime = dt_;
            var dataFeed = ButtonStyle.AssemblyResolver.GetDataFeed<CtlBaseBook>(this, 634, 550);
            if (!(dataFeed is IDataFeed))
            {
                return;
            }
            var multiLegSymbol = ButtonStyle.AssemblyResolver.GetMultiLegSymbol<CtlBaseBook>(this, 'ı', 'ų');
            if (!(multiLegSymbol is MultiLegSymbol))
            {
                return;
            }
            if (!(ButtonStyle.GetSelectedItem<ComboBox>(this.orderTypeCombo, 'ǫ', 434) is OrderType))
            {
                beeBook.Resources.beeBook.ControlAccessors.IsControlReady<Control>(this.orderTypeCombo, 950, 971);
                return;
            }
            OrderType orderType = (OrderType)ButtonStyle.GetSelectedItem<ComboBox>(this.orderTypeCombo, 'ú', 163);
            double num = ButtonStyle.AssemblyResolver.ReadNumericValue<DoubleInput>(this.IncrementInput, '˄', 678);
            if (ButtonStyle.AssemblyResolver.GetAbsoluteValue(num, 713, 'ʃ') < double.Epsilon)
            {
                beeBook.Resources.beeBook.ControlAccessors.ShowTaskDialog<string, IWin32Window, string>(beeBook.Resources.beeBook.ႭႣ(), beeBook.Resources.beeBook.ႭႤ(), true, null, 'ɮ', 553);
                return;
            }
            double lastPrice = beeBook.Resources.beeBook.GetMultiLegLastPrice<MultiLegSymbol>(
                (MultiLegSymbol)multiLegSymbol, 225, 248);
            double num2 = 0.0;
            MultiLegOrderRequest orderRequest = null;
            if (orderType == OrderType.Market)
            {
                // The negated size (-num) makes this the sell counterpart of the buy market order.
                orderRequest = ((IDataFeed)dataFeed).GetDefaultMarketOrder(multiLegSymbol as MultiLegSymbol, -num);
            }
            else
            {
                num2 = ButtonStyle.GetCurrentPrice<TextBoxPriceControl>(this.priceBox, 'Ŵ', 331);
                // Non-market sells also use -num, with the entered price and last price as in the
                // buy path.
                orderRequest = ((IDataFeed)dataFeed).GetDefaultOrder((MultiLegSymbol)multiLegSymbol, -num, num2, lastPrice, orderType);
            }
            if (orderRequest == null)
            {
                return;
            }
            ApplySmartMove(ref orderRequest);
            if (!ValidateOrderRequest(ref orderRequest, calneVo.Extensions.IsValidPrice(num2) ? num2 : lastPrice))
            {
                return;
            }
            FireOnPlaceOrder(orderRequest, num2);
            this.SubmitButton.Checked = false;
        }
    }
}
