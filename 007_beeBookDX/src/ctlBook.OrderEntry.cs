/*
 * Handles the order-entry controls of the book. Changes to order type, quantity and price all end
 * in UpdateOrderAmount, so the order amount is recomputed on every edit. Quantity validation
 * rounds the entered value to the symbol's block size instead of cancelling the edit. Buy and sell
 * hover events are passed on as window messages to HWND. SubmitOrder either shows an error or
 * copies the request's price into the price box, and NewSelectionData carries one symbol-selection
 * snapshot.
 */
using DataFeed;
using DataFeedUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeSettings;
using beeUI;
using DevComponents.DotNetBar.Data;
using DevComponents.DotNetBar.Main;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SymbolManagerConnector;

namespace beeBookDX
{
    public partial class ctlBook : CtlBaseBook
    {
        private void OnOrderTypeChanged(object sender, EventArgs eventArgs)
        {
            // A selected item that is not an order type leaves the price box and title label
            // unchanged and only logs.
            if (cmbOrderType.SelectedItem is DataFeed.OrderType)
            {
                var orderType = (DataFeed.OrderType)cmbOrderType.SelectedItem;
                zalneBex.Logger.Main.Debug($"{GetType().Name}.m_OrderTypeComboBox_SelectedIndexChanged SelectedIndex={orderType}.");

                // Every type except MARKET takes a typed price, so only MARKET disables the price
                // box.
                if (orderType != DataFeed.OrderType.MARKET)
                    this.txtPrice.Enabled = true;
                else
                    this.txtPrice.Enabled = false;
                // The title label copies the price box's enabled state, so the two always agree
                // after this branch.
                ButtonStyleToken.TitleLabel.Enabled = this.txtPrice.Enabled;
            }
            else
            {
                zalneBex.Logger.Main.Debug($"{GetType().Name}.OnOrderTypeChanged selected item is not an order type.");
            }

            // Runs on both branches, so the amount is refreshed even when the selection is not an
            // order type.
            this.UpdateOrderAmount();
        }

        /// <summary>
        /// Never sets Cancel; a bad quantity is rewritten, not rejected. It is skipped with no
        /// symbol or a step that fails IsPriceValid.
        /// </summary>
        private void ValidateQuantity(object sender, CancelEventArgs e)
        {
            if (SymbolSelection == null)
                return;

            var step = SymbolSelection.OrdersQuantityBlockSize;
            if (!ButtonColorsPair.IsPriceValid(step))
                return;

            var quantity = txtQuantity.Value;
            quantity = ButtonColorsPair.RoundToTick(quantity, step);
            // Rounding can reach zero, so the result is lifted to at least one block; with a block
            // size of 100, a rounded 0 becomes 100.
            quantity = Math.Max(quantity, SymbolSelection.OrdersQuantityBlockSize);
            // Writes back only when the value really changed, so a valid quantity is left as
            // typed.
            if (Math.Abs(quantity - txtQuantity.Value) > double.Epsilon)
                txtQuantity.Value = quantity;
        }

        private void QuantityChanged(object sender, EventArgs e)
        {
            txtQuantity.FillRedBackground();
            UpdateOrderAmount();
        }

        private void PriceChanged(object sender, EventArgs e)
        {
            UpdateOrderAmount();
        }

        private void SmartMoveTicksChanged(object sender, EventArgs e)
        {
            txtSmartMoveTicks.FillRedBackground();
        }

        private void SmartMoveSecondsChanged(object sender, EventArgs e)
        {
            txtSmartMoveSeconds.FillRedBackground();
        }

        private void BuyButtonMouseEnter(object sender, EventArgs e)
        {
            ButtonStyle.SendWindowMessage(HWND, WM_BUTTON_BUY_MOUSE_ENTER, IntPtr.Zero, IntPtr.Zero);
        }

        private void BuyButtonMouseLeave(object sender, EventArgs e)
        {
            ButtonStyle.SendWindowMessage(HWND, WM_BUTTON_BUY_MOUSE_LEAVE, IntPtr.Zero, IntPtr.Zero);
        }

        private void SellButtonMouseEnter(object sender, EventArgs e)
        {
            ButtonStyle.SendWindowMessage(HWND, WM_BUTTON_SELL_MOUSE_ENTER, IntPtr.Zero, IntPtr.Zero);
        }

        private void SellButtonMouseLeave(object sender, EventArgs e)
        {
            ButtonStyle.SendWindowMessage(HWND, WM_BUTTON_SELL_MOUSE_LEAVE, IntPtr.Zero, IntPtr.Zero);
        }

        private void SubmitOrder(bool AutoConnect, OrderRequest OrderRequest, Guid MasterReferencePoint, string errorMessage)
        {
            // With AutoConnect set, a non-empty error message is ignored and the request is still
            // processed.
            if (!AutoConnect && !string.IsNullOrEmpty(errorMessage))
            {
                BookMicroChart.ShowErrorDialog(beeBookDX.Resources.beeBook.ResourceText16(), errorMessage, true, null);
                return;
            }

            if (OrderRequest != null)
            {
                // Prefers LimitPrice, then StopPrice, then NaN; a request with no limit and a stop
                // of 12.5 gives 12.5.
                double price = (OrderRequest.LimitPrice ?? OrderRequest.StopPrice) ?? double.NaN;
                // Leaves the price alone while this control is being disposed and skips it after disposal,
                // since Invoke would fail on a disposed control. (The first commit's unkeyed ButtonStyle.IsControlActive
                // in this "X, then IsDisposed" form is read as Disposing, as 061's IsControlReady key 4 is.)
                if (!double.IsNaN(price) && !Disposing && !IsDisposed)
                {
                    // Invoke runs the assignment on the control's UI thread and waits for it to
                    // finish.
                    Invoke(new MethodInvoker(delegate { txtPrice.CurrentValue = price; }));
                }
            }
        }

        /// <summary>
        /// Snapshot of a symbol choice; defaults are no symbol, Last 0 and AutoConnect true.
        /// </summary>
        protected class NewSelectionData
        {
            public SymbolSelection Symbol = null;
            public MultiLegSymbol MLSymbol = null;
            public double Last = 0;
            public bool AutoConnect = true;
            public List<SymbolSelection> SelectionList = null;
            public SymbolSelection MicroChartSelection = null;

            public NewSelectionData()
            {
            }

            /// <summary>
            /// A null source gives the defaults. Copying is shallow: SelectionList and the symbol
            /// objects are shared with the source, not cloned.
            /// </summary>
            public NewSelectionData(NewSelectionData rhs)
            {
                if (rhs != null)
                {
                    Symbol = rhs.Symbol;
                    MLSymbol = rhs.MLSymbol;
                    Last = rhs.Last;
                    AutoConnect = rhs.AutoConnect;
                    SelectionList = rhs.SelectionList;
                    MicroChartSelection = rhs.MicroChartSelection;                    
                }
            }
            
        }
    }
}
