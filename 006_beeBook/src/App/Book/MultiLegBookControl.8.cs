/*
 * Event handlers for the multi-leg book control, plus small helper classes that carry state into
 * callbacks. UI handlers react to order-type and price changes, copy tagged label values into the
 * order quantity, switch the profit/loss price type, and post native window messages to the
 * control's handle. The order-submission callback takes a limit or stop price from the request and
 * marshals it onto priceBox through a PriceSetter on the UI thread. PositionUpdater and
 * GuidPositionUpdater apply position updates only for their captured order id, and TickLadderState
 * steps prices through the data feed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using beeBook;
using DataFeed;

namespace App.Book
{
    internal sealed partial class MultiLegBookControl : CtlBaseBook
    {
        #region Private UI Events

        /// <summary>
        /// Shows or hides priceBox according to whether the selected order type differs from
        /// (OrderType)2, then keeps the header label's enabled state in step with priceBox.
        /// </summary>
        private void OnOrderTypeChanged(object sender, EventArgs e)
        {
            // When nothing is selected, or the item is not an OrderType, the visibility step is
            // skipped, but the price label below is still refreshed.
            if (ButtonStyle.GetSelectedItem(orderTypeCombo, 'Ł', 280) is OrderType orderType)
            {
                beeBook.Resources.beeBook.ApplyVisibility(priceBox, orderType != (OrderType)2, 487, 'Ƣ');
                // This runs after ApplyVisibility, so it copies priceBox's updated Enabled value
                // rather than the old one.
                state.HeaderLabel.Enabled = priceBox.Enabled;
            }

            RefreshPriceLabel();
        }

        private void OnLimitPriceChanged(object sender, EventArgs e)
        {
            // The value comes from state.SafeAverage through a thread-safe read. Prices that
            // IsInvalidPrice rejects leave priceBox unchanged.
            var price = ButtonStyle.ControlHelpers.GetThreadSafeValue(state.SafeAverage, 49, 'N');

            if (ButtonStyle.ControlHelpers.IsInvalidPrice(price, 'Ț', 'ɖ'))
            {
                return;
            }

            priceBox.CurrentValue = price;
        }

        private void OnStopPriceChanged(object sender, EventArgs e)
        {
            // Same flow as OnLimitPriceChanged, except that the source is state.SafeTotal.
            var price = ButtonStyle.ControlHelpers.GetThreadSafeValue(state.SafeTotal, 619, 'Ȕ');

            if (ButtonStyle.ControlHelpers.IsInvalidPrice(price, 'ɛ', 'ȗ'))
            {
                return;
            }

            priceBox.CurrentValue = price;
        }

        private void OnStopPriceInputChanged(object sender, EventArgs e)
        {
            // The refresh must follow the reset, so that the label reflects the increment input
            // after it has been repositioned.
            ButtonStyle.ControlHelpers.ResetVisualInputPosition(IncrementInput, 'ý', 'Ã');
            RefreshPriceLabel();
        }

        private void OnRefreshRequested(object sender, EventArgs e)
        {
            RefreshPriceLabel();
        }

        private void OnQuantityInputChanged(object sender, EventArgs e)
        {
            ButtonStyle.ControlHelpers.ResetVisualInputPosition(QuantityInput, 'ȧ', 'ș');
        }

        private void OnDisplayQuantityChanged(object sender, EventArgs e)
        {
            ButtonStyle.ControlHelpers.ResetVisualInputPosition(DisplayQuantityInput, 'Ư', 'Ƒ');
        }

        private void OnLoaded(object sender, EventArgs e)
        {
            // Loads that happen before initialization are ignored. After that, each load only
            // marks the control dirty and does no work here.
            if (isInitialized)
            {
                isDirty = true;
            }
        }

        private void ApplyLimitPrice(object sender, EventArgs e)
        {
            // If the tag is null the handler returns early. Any exception from reading or
            // converting the tag, or from SetOrderQuantity, ends the handler and leaves the
            // quantity unchanged.
            try
            {
                if (ButtonStyle.GetControlTag(LimitPriceLabel, 379, 313) == null)
                {
                    return;
                }

                // The tag is read a second time here, and that value is converted to double and
                // used as the order quantity.
                var quantity = beeBook.Resources.beeBook.ControlAccessors.ConvertValueToDouble(ButtonStyle.GetControlTag(LimitPriceLabel, 253, 191), 206, 167);

                SetOrderQuantity(quantity);
            }
            catch
            {
            }
        }

        private void ApplyStopPrice(object sender, EventArgs e)
        {
            try
            {
                // Same pattern as ApplyLimitPrice, but it reads QuantityLabel's tag.
                if (ButtonStyle.GetControlTag(QuantityLabel, 914, 976) == null)
                {
                    return;
                }

                var quantity = beeBook.Resources.beeBook.ControlAccessors.ConvertValueToDouble(ButtonStyle.GetControlTag(QuantityLabel, 98, 32), 716, 677);

                SetOrderQuantity(quantity);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each SetHighlight handler changes the profit/loss price type only when it differs from
        /// its own value. Picking the option that is already active skips RefreshPositionValues.
        /// </summary>
        private void SetHighlightTwo(object sender, EventArgs e)
        {
            if (beeBook.Resources.beeBook.GetProfitLossPriceType(this, 'ǲ', 'ǟ') != (ProfitLossPrice)2)
            {
                ButtonStyle.SetProfitLossPriceType(this, (ProfitLossPrice)2, 'Ǒ', 'ǭ');
                RefreshPositionValues();
            }
        }

        private void SetHighlightNone(object sender, EventArgs e)
        {
            if (beeBook.Resources.beeBook.GetProfitLossPriceType(this, 'ø', 'Õ') != (ProfitLossPrice)0)
            {
                ButtonStyle.SetProfitLossPriceType(this, (ProfitLossPrice)0, 'Ĳ', 'Ď');

                RefreshPositionValues();
            }
        }

        private void SetHighlightOne(object sender, EventArgs e)
        {
            if (beeBook.Resources.beeBook.GetProfitLossPriceType(this, 'ǯ', 'ǂ') != (ProfitLossPrice)1)
            {
                ButtonStyle.SetProfitLossPriceType(this, (ProfitLossPrice)1, 'ν', '\u0381');
                RefreshPositionValues();
            }
        }

        private void SetHighlightThree(object sender, EventArgs e)
        {
            if (beeBook.Resources.beeBook.GetProfitLossPriceType(this, 'ð', 'Ý') != (ProfitLossPrice)3)
            {
                ButtonStyle.SetProfitLossPriceType(this, (ProfitLossPrice)3, 'ƨ', 'Ɣ');

                RefreshPositionValues();
            }
        }

        private void SetHighlightSix(object sender, EventArgs e)
        {
            if (beeBook.Resources.beeBook.GetProfitLossPriceType(this, 'ƥ', 'ƈ') != (ProfitLossPrice)6)
            {
                ButtonStyle.SetProfitLossPriceType(this, (ProfitLossPrice)6, 'ŋ', 'ŷ');
                RefreshPositionValues();
            }
        }

        private void OnShowContextMenu(object sender, EventArgs e)
        {
            // The menu opens at the current cursor position, not at a fixed place on the control.
            state.ContextMenu.Show(ButtonStyle.GetCursorPosition(353, 'į'));
        }

        private void OnOpenOrderManager(object sender, EventArgs e)
        {
            FireOpenOrderManager();
        }

        private void OnNativeCommand1032(object sender, EventArgs e)
        {
            // The four OnNativeCommand handlers differ only in the message number they post to
            // HWND, each with zero wParam and lParam.
            ButtonStyle.ControlHelpers.PostWindowMessage(HWND, 1032u, IntPtr.Zero, IntPtr.Zero, 685, 707);
        }

        private void OnNativeCommand1033(object sender, EventArgs e)
        {
            ButtonStyle.ControlHelpers.PostWindowMessage(HWND, 1033u, IntPtr.Zero, IntPtr.Zero, 996, 906);
        }

        private void OnNativeCommand1034(object sender, EventArgs e)
        {
            ButtonStyle.ControlHelpers.PostWindowMessage(HWND, 1034u, IntPtr.Zero, IntPtr.Zero, 689, 735);
        }

        private void OnNativeCommand1035(object sender, EventArgs e)
        {
            ButtonStyle.ControlHelpers.PostWindowMessage(HWND, 1035u, IntPtr.Zero, IntPtr.Zero, 904, 998);
        }

        #endregion

        #region Private non-UI events

        /// <summary>
        /// If the call failed and has a non-empty message, a dialog shows the message and handling
        /// stops. A failure with an empty message goes on to the request checks below.
        /// </summary>
        private void SubmitMultiLegOrder(bool succeeded, MultiLegOrderRequest request, Guid orderId, string message)
        {
            if (!succeeded && !ButtonStyle.ControlHelpers.IsEmptyString(message, 674, 'ˀ'))
            {
                beeBook.Resources.beeBook.ControlAccessors.ShowTaskDialog<string, IWin32Window, string>(beeBook.Resources.beeBook.GetDialogTitle(), message, true, null, 'º', 253);
                return;
            }

            if (request == null)
            {
                return;
            }

            var setter = new PriceSetter();
            setter.Owner = this;
            // Prefers LimitPrice, then StopPrice, then NaN. Example: LimitPrice null and StopPrice
            // 101.5 gives 101.5. If both are null the result is NaN, and the finite check below
            // rejects it.
            setter.Price = request.LimitPrice ?? request.StopPrice.GetValueOrDefault(double.NaN);

            if (!ButtonStyle.IsFiniteValue(setter.Price, 222, 130))
            {
                return;
            }

            // Invoking on a disposed control would fail, so the price is dropped when the control
            // flag is set or the control is disposed.
            if (ButtonStyle.ControlHelpers.ReadControlFlag(this, 291, 'ĳ') || IsDisposed)
            {
                return;
            }

            // Invoke runs SetPrice on the UI thread and blocks this callback until it finishes.
            Invoke(new MethodInvoker(setter.SetPrice));
        }

        #endregion

        /// <summary>
        /// Holds a single instance created in the static constructor. GetOrderTime passes each
        /// order to GetRequestDateTime.
        /// </summary>
        [Serializable]
        private sealed class OrderTimeCache
        {
            public static readonly OrderTimeCache Instance;
            public static Func<SingleRealMarketOrder, DateTime> OrderTimeSelector;

            static OrderTimeCache()
            {
                Instance = new OrderTimeCache();
            }

            internal DateTime GetOrderTime(SingleRealMarketOrder order)
            {
                return ButtonStyle.AssemblyResolver.GetRequestDateTime(order, 536, 'ȓ');
            }
        }

        private sealed class PositionUpdater
        {
            public MultiLegBookControl Owner;

            public Guid OrderId;

            internal void UpdatePosition(IDataFeed feed, Guid orderId, OpenPosition position)
            {
                // Updates for other orders are ignored. A match stores the position and then
                // clears the owner's busy flag.
                if (orderId != OrderId)
                {
                    return;
                }

                Owner.state.SafePosition.Value = position;
                Owner.isBusy.Value = false;
            }
        }

        private sealed class TickLadderState
        {
            public MultiLegBookControl Owner;

            public MultiLegSymbol Leg;

            public IDataFeed Feed;

            internal void ProcessLeg()
            {
                Owner.BindSymbol(Leg);
            }

            /// <summary>
            /// With no feed the price steps up by a fixed 0.001, so 10.000 becomes 10.001. With a
            /// feed, the next tick comes from the owner's multi-leg symbol.
            /// </summary>
            internal double GetNextPrice(double price)
            {
                if (Feed == null)
                {
                    return price + 0.001;
                }

                var symbol = ButtonStyle.AssemblyResolver.GetMultiLegSymbol(Owner, 'Ȼ', 'ɹ');
                var next = Feed.GetNextTick(symbol, price);

                return next;
            }

            internal double GetPrevPrice(double price)
            {
                // Mirrors GetNextPrice. With no feed the price steps down by 0.001, so 10.000
                // becomes 9.999.
                return Feed?.GetPrevTick(ButtonStyle.AssemblyResolver.GetMultiLegSymbol(Owner, 'ʅ', 'ˇ'), price) ?? price - 0.001;
            }
        }

        /// <summary>
        /// Same filtering and update logic as PositionUpdater.UpdatePosition, under a different
        /// method name.
        /// </summary>
        private sealed class GuidPositionUpdater
        {
            public MultiLegBookControl Owner;

            public Guid OrderId;

            internal void ApplyPosition(IDataFeed feed, Guid orderId, OpenPosition position)
            {
                if (orderId != OrderId)
                {
                    return;
                }

                Owner.state.SafePosition.Value = position;
                Owner.isBusy.Value = false;
            }
        }

        private sealed class PriceSetter
        {
            public double Price;

            public MultiLegBookControl Owner;

            /// <summary>
            /// Writes Price into the owner's priceBox. SubmitMultiLegOrder runs this through Invoke
            /// so that it executes on the UI thread.
            /// </summary>
            internal void SetPrice()
            {
                beeBook.Resources.beeBook.ControlAccessors.SetCurrentValue(Owner.priceBox, Price, 989, 968);
            }
        }
    }
}
