/*
 * Handles the order book panel's input events and keeps the price and quantity inputs in step with
 * the chosen order type and the selected symbol. Most value changes call UpdateAveragePrice, and
 * the quantity is snapped to the symbol's block size when the field loses focus. The buy, sell and
 * command buttons only post numeric messages to the panel's window handle. HandleOrder copies a
 * quote's price into PriceInput on the UI thread, and BookState carries a copyable snapshot of the
 * book's selection and price.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Trading
{
    internal sealed partial class OrderBookPanel : CtlBaseBook
    {
        private void OrderTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The as-cast yields null when the selected item is not an OrderType, including when
            // nothing is selected.
            OrderType? orderType = OrderTypeCombo.SelectedItem as OrderType?;
            if (orderType == null)
            {
                m_logger.Log(LoggerLevel.Error, Resources.TicketMultiLeg___error_ordertype_is_not_of_type_);
                // The average price is still recomputed so the display does not keep a stale
                // value.
                UpdateAveragePrice();
                return;
            }

            m_logger.Log(LoggerLevel.Info, Resources.TicketMultiLeg___cbOrderType_SelectedIndexChanged___changed_to_, orderType.ToString());

            // A MARKET order takes no price, so the price input and its toolbar label are disabled
            // only for that type.
            PriceInput.Enabled = (orderType != OrderType.MARKET);
            toolbar.PriceLabel.Enabled = PriceInput.Enabled;
            UpdateAveragePrice();
        }

        private void AmountInput_ValueChanged(object sender, EventArgs e)
        {
            AmountInput.ResetForegroundColor();
            UpdateAveragePrice();
        }

        private void OnInputValueChanged(object sender, EventArgs e)
        {
            UpdateAveragePrice();
        }

        private void LowerBoundInput_Changed(object sender, EventArgs e)
        {
            LowerBoundInput.ResetForegroundColor();
        }

        private void MaxQuantityInput_Changed(object sender, EventArgs e)
        {
            MaxQuantityInput.ResetForegroundColor();
        }

        private void AmountInput_Leave(object sender, CancelEventArgs e)
        {
            // No rounding happens while the confirm box is checked or no symbol is selected.
            if (toolbar.ConfirmCheckBox.Checked)
                return;

            if (SymbolSelection == null)
                return;

            // IsPriceValid is used here as a positive, finite check on the block size, so rounding
            // is skipped when the size is zero, negative, NaN or infinite.
            if (!IsPriceValid(SymbolSelection.OrdersQuantityBlockSize))
                return;

            double newQuantity = AmountInput.Value.RoundTick(SymbolSelection.OrdersQuantityBlockSize);

            // Prevent conversion of tiny quantities to 0.
            newQuantity = Math.Max(newQuantity, SymbolSelection.OrdersQuantityBlockSize);

            // Set the correct value to the textbox, because the RoundTick method return rounded value of type double
            // witch sometimes differs absolutely from the original value showed in the textbox.
            if (Math.Abs(newQuantity - AmountInput.Value) > double.Epsilon)
            {
                AmountInput.Value = newQuantity;
            }
        }

        private void btnSell_CtlBaseBook_Click(object sender, EventArgs e)
        {
            // PostMessage queues the code and returns without waiting for it to be handled; the
            // button handlers differ only in the code they send.
            BookNativeMethods.PostMessage(WindowHandle, 1031u, IntPtr.Zero, IntPtr.Zero);
        }

        private void btnBuy_CtlBaseBook_Click(object sender, EventArgs e)
        {
            BookNativeMethods.PostMessage(WindowHandle, 1032u, IntPtr.Zero, IntPtr.Zero);
        }

        private void btnCommand1033_Click(object sender, EventArgs e)
        {
            BookNativeMethods.PostMessage(WindowHandle, 1033u, IntPtr.Zero, IntPtr.Zero);
        }

        private void btnCommand1034_Click(object sender, EventArgs e)
        {
            BookNativeMethods.PostMessage(WindowHandle, 1034u, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Only a buy is stopped by a symbol error, which is shown in a message box; a sell goes on
        /// to the price checks.
        /// </summary>
        private void HandleOrder(bool doSell, OrderRequest quote, Guid referenceUuid, string strSymbolError)
        {
            if (!doSell)
            {
                if (!string.IsNullOrEmpty(strSymbolError))
                {
                    MessageBoxEx.Show(Resources.QuoteManTicket___missing_price, strSymbolError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            if (quote == null)
                return;

            // The limit price is used when positive and finite, otherwise the stop price; if
            // neither is valid, nothing changes.
            double price = quote.LimitPrice;
            if (!IsPriceValid(price))
                price = quote.StopPrice;

            if (!IsPriceValid(price))
                return;

            if (this.Disposing || this.IsDisposed)
                return;

            // Invoke runs the update on the UI thread and blocks the caller until it finishes.
            this.Invoke(new MethodInvoker(() =>
            {
                PriceInput.Value = price;
                m_lastOrderDateTime = DateTime.Now;
            }));
        }

        private static bool IsPriceValid(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value) && value > 0;
        }

        protected sealed class BookState
        {
            public double Price;
            public SymbolSelection Selection;
            public MultiLegSymbol MultiLeg;

            public bool IsActive = true;
            public List<SymbolSelection> Selections;
            public SymbolSelection PrimarySelection;

            public BookState() { }

            /// <summary>
            /// Makes a shallow copy: the Selections list and the selection objects are shared with
            /// the source. A null source leaves the defaults, with IsActive true.
            /// </summary>
            public BookState(BookState source)
            {
                if (source != null)
                {
                    this.PrimarySelection = source.PrimarySelection;
                    this.MultiLeg = source.MultiLeg;
                    this.Price = source.Price;
                    this.IsActive = source.IsActive;
                    this.Selections = source.Selections;
                    this.Selection = source.Selection;
                }
            }
        }
    }
}
