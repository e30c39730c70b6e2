/*
 * Turns the book control's order buttons into order requests and repaints the Buy and Sell
 * buttons. Buy, Sell and Flat All take the selected symbol and its data feed, build a request with
 * the feed's defaults and pass it through the same steps: additional settings, user confirmation
 * and then FireOnPlaceOrder. Cancel raises a clear-pending event after a dialog, and Edit hands
 * the newest pending order to the feed's editor. The button colour helpers share the ButtonTheme
 * and SecondaryButtonStyle fields, which UpdateButtonStyles sets from the canvas luminance.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.Editors.IntegerAdv;
using beeBookDX.Resources;
using beeUI;
using Matrix = System.Drawing.Drawing2D.Matrix;

#endregion

namespace beeBookDX
{
    public partial class ctlBook : CtlBaseBook
    {
        /// <summary>
        /// Closes the whole open position with one market order in the opposite direction. The
        /// order is sent only if a symbol, a data feed, a non-zero position and the user's
        /// confirmation are all in place, and the additional settings, if any, accept it.
        /// </summary>
        protected virtual void BtnFlatAll_Click(object sender, EventArgs e)
        {
            var openPosition = m_openPosition.Value;

            if (SymbolSelection == null)
                return;

            var dataFeed = FindDataFeed();

            if (dataFeed == null)
                return;

            double amountQuantity;

            // The is-check also rejects a null position, so a missing position ends the method
            // here.
            if (openPosition is OpenPosition)
            {
                // The sign is flipped so the order opposes the position; for example, 3 held at an
                // average of 100 gives -300 as an amount or -3 as a quantity.
                if (SymbolSelection.UseAmountAsQuantity)
                    amountQuantity = -openPosition.Quantity * openPosition.AveragePrice;
                else
                    amountQuantity = -openPosition.Quantity;
            }
            else
                return;

            // A flat position gives zero and sends no order.
            if (Math.Abs(amountQuantity) < double.Epsilon)
                return;

            var orderRequest = dataFeed.GetDefaultMarketOrder(SymbolSelection, amountQuantity);

            if (orderRequest == null)
                return;

            if (m_additionalSettings != null && !m_additionalSettings.ApplySettingsToOrderRequest(ref orderRequest))
                return;

            // The last tick price is shown in the confirmation because a market order has no price
            // of its own.
            if (!ConfirmOrderRequest(ref orderRequest, CurrentTickLast.Value))
                return;

            FireOnPlaceOrder(orderRequest, 0);
        }

        protected virtual void BtnCancelOrders_Click(object sender, EventArgs e)
        {
            var symbol = SymbolSelection != null ? SymbolSelection.Symbol : null;

            if (beeDialogs.ShowTaskDialog(beeBook.ResourceText08(), string.Format(beeBook.ResourceText06(), symbol), new[] { string.Format(beeBook.ResourceText09(), symbol), string.Format(beeBook.ResourceText07(), symbol) }, null, "", "", false, "") != 100)
                return;

            FireOnClearPendingOrders(false);
        }

        protected virtual void BtnBuy_Click(object sender, EventArgs e)
        {
            var dataFeed = SymbolSelection != null ? FindDataFeed() : null;

            if (dataFeed == null)
                return;

            // Without a selected order type the combo gets focus, so the user sees what to fill
            // in, and nothing is built.
            if (!(cmbOrderType.SelectedItem is OrderType))
            {
                cmbOrderType.Focus();
                return;
            }

            var orderType = (OrderType) cmbOrderType.SelectedItem;
            var amountQuantity = (double) txtQuantity.Value;

            // A zero quantity is rejected with a short message rather than sent.
            if (Math.Abs(amountQuantity) < double.Epsilon)
            {
                BookMicroChart.ShowTempMessage(beeBook.ResourceText15(), beeBook.ResourceText14(), true, null);
                return;
            }

            // The cached last price is read before the branch, so it can go to GetDefaultOrder and
            // can be shown in the confirmation.
            var symbolLast = TickCache.TryGetLast(SymbolSelection);

            OrderRequest orderRequest = null;

            double orderPrice = 0;

            if (orderType == OrderType.MARKET)
                orderRequest = dataFeed.GetDefaultMarketOrder(SymbolSelection, amountQuantity);
            else
            {
                // A negative entered price is taken as its absolute value; only zero is rejected,
                // with a message.
                orderPrice = Math.Abs(GetOrderPrice());

                if (orderPrice < double.Epsilon)
                {
                    BookMicroChart.ShowTempMessage(beeBook.ResourceText13(), beeBook.ResourceText12(), true, null);
                    return;
                }

                orderRequest = dataFeed.GetDefaultOrder(SymbolSelection, amountQuantity, orderPrice, symbolLast, orderType);
            }

            if (orderRequest == null)
                return;

            // Without additional settings the order is sent as it is, as for a sell.
            if (m_additionalSettings != null && !m_additionalSettings.ApplySettingsToOrderRequest(ref orderRequest))
                return;

            // On the market path orderPrice stays 0, and IsValidPrice decides whether it or the
            // cached last price is used in the confirmation.
            if (!ConfirmOrderRequest(ref orderRequest, orderPrice.IsValidPrice() ? orderPrice : symbolLast))
                return;

            // Smart move is applied only after confirmation, to the request that will be sent.
            ApplySmartMove(ref orderRequest);

            FireOnPlaceOrder(orderRequest, orderPrice);
            // The smart-move box is cleared after each order, so it applies to one order only.
            chkSmartMove.Checked = false;
        }

        protected virtual void BtnSell_Click(object sender, EventArgs e)
        {
            var dataFeed = SymbolSelection != null ? FindDataFeed() : null;

            if (dataFeed == null)
                return;

            if (!(cmbOrderType.SelectedItem is OrderType))
            {
                cmbOrderType.Focus();
                return;
            }

            var orderType = (OrderType) cmbOrderType.SelectedItem;
            var amountQuantity = (double) txtQuantity.Value;

            if (Math.Abs(amountQuantity) < double.Epsilon)
            {
                BookMicroChart.ShowTempMessage(beeBook.ResourceText15(), beeBook.ResourceText14(), true, null);
                return;
            }

            var symbolLast = TickCache.TryGetLast(SymbolSelection);

            OrderRequest orderRequest = null;

            var orderPrice = 0.0;

            // Sell mirrors Buy but negates the quantity; an entered 5 becomes -5 in the request.
            if (orderType == OrderType.MARKET)
                orderRequest = dataFeed.GetDefaultMarketOrder(SymbolSelection, -amountQuantity);
            else
            {
                orderPrice = Math.Abs(GetOrderPrice());

                if (orderPrice < double.Epsilon)
                {
                    BookMicroChart.ShowTempMessage(beeBook.ResourceText13(), beeBook.ResourceText12(), true, null);
                    return;
                }

                orderRequest = dataFeed.GetDefaultOrder(SymbolSelection, -amountQuantity, orderPrice, symbolLast, orderType);
            }

            if (orderRequest == null)
                return;

            if (m_additionalSettings != null && !m_additionalSettings.ApplySettingsToOrderRequest(ref orderRequest))
                return;

            if (!ConfirmOrderRequest(ref orderRequest, orderPrice.IsValidPrice() ? orderPrice : symbolLast))
                return;

            ApplySmartMove(ref orderRequest);

            FireOnPlaceOrder(orderRequest, orderPrice);
            // As for Buy, smart move is cleared once the order is fired.
            chkSmartMove.Checked = false;
        }

        protected virtual void BtnEditOrder_Click(object sender, EventArgs e)
        {
            // The is-check covers a null result as well as any other type, so both fall through to
            // the no-orders message.
            var pendingOrders = SingleRealMarketOrder.GetPendingOrdersForSymbol(SymbolSelection);

            if (!(pendingOrders is List<SingleRealMarketOrder>) || pendingOrders.Count < 1)
            {
                BookMicroChart.ShowTempMessage(beeBook.ResourceText11(), beeBook.ResourceText10(), true, null);
                return;
            }

            var dataFeed = FindDataFeed();
            if (dataFeed == null)
                return;

            // Only the most recently requested pending order is edited; OrderBy is stable, so
            // among equal times the one later in the list wins.
            var lastOrder = pendingOrders.OrderBy(c => c.RequestDateTime).LastOrDefault();

            if (lastOrder == null)
            {
                BookMicroChart.ShowTempMessage(beeBook.ResourceText11(), beeBook.ResourceText10(), true, null);
                return;
            }

            // The editor is given the layout panel's rectangle in the coordinates of its parent.
            var location = new Rectangle(layoutPanel.Left, layoutPanel.Top, layoutPanel.Width, layoutPanel.Height);
            // SubmitOrder receives the result of the edit through this callback.
            Action<bool, OrderRequest, Guid, string> callback = SubmitOrder;
            dataFeed.EditOrder(lastOrder.ID, callback, this, location);
        }

        #region ButtonMouseOverHelper

        /// <summary>
        /// Sets a button's background and text colour from a pair and repaints only when one of
        /// them actually changes.
        /// </summary>
        internal static void ApplyButtonColors(ButtonX b, ButtonColorsPair cols)
        {
            if (b == null || cols == null)
                return;

            var changed = false;

            // An ARGB value of 0 (fully transparent black) counts as "not set", so that channel
            // keeps its current colour.
            if (cols.BackGround.ToArgb() != 0 && cols.BackGround.ToArgb() != b.BackColor.ToArgb())
            {
                b.BackColor = cols.BackGround;
                changed = true;
            }

            if (cols.ForeGround.ToArgb() != 0 && cols.ForeGround.ToArgb() != b.TextColor.ToArgb())
            {
                b.TextColor = cols.ForeGround;
                changed = true;
            }

            if (changed)
            {
                // Invalidate followed by Update forces the repaint now instead of waiting for the
                // next paint message.
                b.Invalidate();
                b.Update();
            }
        }

        private void OnBuyMouseOver(object sender, EventArgs e)
        {
            // ButtonTheme may be null; the null-conditional then passes null and the helper
            // changes nothing.
            ApplyButtonColors(BuyButton, ButtonTheme?.MouseOver);
        }

        private void OnBuyMouseLeave(object sender, EventArgs e)
        {
            ApplyButtonColors(BuyButton, ButtonTheme?.Default);
        }

        private void OnSellMouseOver(object sender, EventArgs e)
        {
            // The Sell button takes its colours from the secondary style, not from ButtonTheme.
            ApplyButtonColors(SellButton, SecondaryButtonStyle?.MouseOver);
        }

        private void OnSellMouseLeave(object sender, EventArgs e)
        {
            ApplyButtonColors(SellButton, SecondaryButtonStyle?.Default);
        }

        private void UpdateButtonStyles()
        {
            var colorParameters = StyleManager.MetroColorGeneratorParameters;
            // A canvas luminance above 127 counts as light and selects the light Buy and Sell
            // styles; any other value selects the dark ones.
            var luminance = colorParameters.CanvasColor.Luminance();

            ButtonTheme = luminance > 127 ? ButtonsStyles.BUTTONS_STYLES.BuyLightNormal : ButtonsStyles.BUTTONS_STYLES.BuyDarkNormal;
            SecondaryButtonStyle = luminance > 127 ? ButtonsStyles.BUTTONS_STYLES.SellLightNormal : ButtonsStyles.BUTTONS_STYLES.SellDarkNormal;

            // Messages go out right after the switch, so the buttons follow the new theme for
            // where the cursor is now.
            PostButtonMessages();
        }

        private void PostButtonMessages()
        {
            // The cursor is mapped to this control's client coordinates before it is tested
            // against each button's Bounds.
            var point = PointToClient(Cursor.Position);

            var buyMessage = BuyButton.Bounds.Contains(point) ? 1031u : 1032u;

            // The Buy message goes out through SendMessage, while the Sell message goes out
            // through PostMessage.
            UIExtensions.SendMessage(HWND, buyMessage, IntPtr.Zero, IntPtr.Zero);

            var sellMessage = SellButton.Bounds.Contains(point) ? 1033u : 1034u;

            UIExtensions.PostMessage(HWND, sellMessage, IntPtr.Zero, IntPtr.Zero);
        }

        #endregion

        #region Price Updates

        /// <summary>
        /// Does nothing while no symbol with a data feed is selected, so the price box keeps its
        /// old value.
        /// </summary>
        private void SetPriceValue(double price)
        {
            var dataFeed = SymbolSelection != null ? SymbolSelection.DataFeed : null;

            if (dataFeed == null)
                return;

            txtPrice.CurrentValue = price;
            // The order amount is recomputed at once, so it matches the new price.
            UpdateOrderAmount();
        }

        /// <summary>
        /// The incoming last traded price goes straight into the price box through SetPriceValue.
        /// </summary>
        private void OnPriceValueChanged(object sender, double ltp)
        {
            SetPriceValue(ltp);
        }

        #endregion
    }
}
