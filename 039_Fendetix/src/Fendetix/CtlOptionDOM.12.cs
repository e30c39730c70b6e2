/*
 * Handles the sell button, editing the most recent pending order, index-based price scaling, hover
 * and theme colouring of the buy and sell buttons, and column sizing for the price and
 * time-and-sales grids. A sell click passes a one-second throttle and checks on order type,
 * quantity and limit price. It then builds a request through the data feed, goes through
 * ConfirmOrder and ApplySmartMove, and is raised with FireOnPlaceOrder. ApplyMetroColors picks
 * light or dark button styles from the canvas luminance, then PostRedrawMessage posts
 * WM_USER-based messages chosen by whether the cursor is over each button. LayoutColumns divides
 * the grid width into tenths, using different ratios depending on m_showOffers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;
using System.Runtime.InteropServices;
using Timer = System.Windows.Forms.Timer;
using DataFeed;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using beeBook;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
using System.Threading;

using calneVo;
using static beeUI.beeSuperGrid;

namespace Fendetix
{
    public partial class CtlOptionDOM : CtlBaseBook
    {
        /// <summary>
        /// Base for the private window message codes; PostRedrawMessage posts offsets 7 to 10 from
        /// it.
        /// </summary>
        const uint WM_USER = 0x0400;

        protected virtual void BtnSell_Click(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;

            // Drops a click less than 1000 ms after the last accepted one; MinValue means no click
            // has been accepted yet. Clicks at 0 ms and 400 ms: the second is ignored and does not
            // reset the timestamp, so a click at 1100 ms is accepted.
            if (DateTime.MinValue != m_lastOrderDateTime && (now - m_lastOrderDateTime).TotalMilliseconds < 1000)
                return;

            // The timestamp is stored before validation, so a click that later fails a check still
            // starts the one-second window.
            m_lastOrderDateTime = now;

            var dataFeed = (this as CtlBaseBook).DataFeed as IDataFeed;
            if (dataFeed == null)
                return;

            // With no OrderType selected, focus moves to the combo and nothing is sent.
            if (!(cmbOrderType.SelectedItem is OrderType))
            {
                cmbOrderType.Focus();
                return;
            }

            OrderType orderType = (OrderType)cmbOrderType.SelectedItem;
            double qty = txtQuantity.Value;
            if (Math.Abs(qty) < double.Epsilon)
            {
                MessageBox.Show("Quantity can not be zero", "Placing Order: Invalid Entry");
                return;
            }

            double lastPrice = SymbolSelection.LastPrice;

            double limitPrice = 0;
            OrderRequest request = null;

            if (orderType == OrderType.Market)
            {
                // Quantity is passed negated for the sell side, and limitPrice stays 0 for market
                // orders.
                request = dataFeed.GetDefaultMarketOrder(SymbolSelection, -qty);
            }
            else
            {
                // The absolute order price is used, so non-market orders need a nonzero price.
                limitPrice = Math.Abs(GetOrderPrice());
                if (limitPrice < double.Epsilon)
                {
                    MessageBox.Show("Limit Price Can Not Be 0", "Ordering Error");
                    return;
                }

                request = dataFeed.GetDefaultOrder(SymbolSelection, -qty, limitPrice, lastPrice, orderType);
            }

            if (request == null)
                return;

            // ConfirmOrder may replace the request through ref. Its reference price is the limit
            // price when valid, otherwise the last price, as for market orders.
            if (!ConfirmOrder(ref request, limitPrice.IsValidPrice() ? limitPrice : lastPrice))
                return;

            ApplySmartMove(ref request);
            FireOnPlaceOrder(request, limitPrice);
            // Smart move is cleared after each placed order, so it applies to one order only.
            chkSmartMove.Checked = false;
        }



        protected virtual void BtnEditOrder_Click(object sender, EventArgs e)
        {
            // The result is typed as object; anything other than a non-empty list of orders counts
            // as no pending orders.
            object pendingOrders = SingleRealMarketOrder.GetPendingOrdersForSymbol(SymbolSelection);

            if (!(pendingOrders is List<SingleRealMarketOrder>) || (pendingOrders as List<SingleRealMarketOrder>).Count < 1)
            {
                MessageBox.Show("No Pending Order(s) For This Symbol", "Editing An Order");
                return;
            }

            var dataFeed = SymbolSelection.DataFeed as IDataFeed;
            if (dataFeed == null)
                return;

            // Sorting by PlacedTime and taking the last picks the most recently placed pending
            // order.
            SingleRealMarketOrder order = (pendingOrders as List<SingleRealMarketOrder>).OrderBy((x) => { return x.PlacedTime; }).LastOrDefault();

            if (order == null)
            {
                MessageBox.Show("No Pending Order(s) For This Symbol", "Editing An Order");
                return;
            }

            var bounds = new Rectangle(layoutPanel.Left, layoutPanel.Top, layoutPanel.Width, layoutPanel.Height);

            // The edit goes through the data feed with SubmitOrder as the completion callback and
            // the layout panel's bounds for placement.
            dataFeed.EditOrder(order.ID, new Action<bool, OrderRequest, Guid, string>(SubmitOrder), this, bounds);
        }


        


        /// <summary>
        /// Multiplies by the symbol's index price, for example 2 with index price 1.5 gives 3. The
        /// value is returned unchanged when there is no symbol or the index price is invalid.
        /// </summary>
        double ScaleBidPrice(double e)
        {
            if (SymbolSelection == null)
                return e;

            var mD = Fendetix.GetIndexPrice(Fendetix.GetIndex(SymbolSelection));

            if (!mD.IsValidPrice())
                return e;

            return e * mD;
        }

        /// <summary>
        /// Inverse of ScaleBidPrice: divides by the index price, so 3 with index price 1.5 gives 2,
        /// with the same fallbacks.
        /// </summary>
        double ScaleAskPrice(double e)
        {
            if (SymbolSelection == null)
                return e;

            var mD = Fendetix.GetIndexPrice(Fendetix.GetIndex(SymbolSelection));

            if (!mD.IsValidPrice())
                return e;

            return e / mD;
        }

        #region mouse over events on buttons (to get them change their colors)

        /// <summary>
        /// A colour whose ARGB is 0 is treated as unset and skipped. The button is invalidated and
        /// updated at once only when a colour actually changed.
        /// </summary>
        internal static void ApplyButtonColors(DevComponents.DotNetBar.ButtonX button, ButtonColorsPair colorsPair)
        {
            if (button == null || colorsPair == null) return;
            {
                var changeColor = false;

                var colorARGB = colorsPair.BackGround.ToArgb();
                if (colorARGB != 0 && colorARGB != button.BackColor.ToArgb())
                {
                    button.BackColor = colorsPair.BackGround;
                    changeColor = true;
                }

                var foreColorARGB = colorsPair.ForeGround.ToArgb();
                if (foreColorARGB != 0 && foreColorARGB != button.TextColor.ToArgb())
                {
                    button.TextColor = colorsPair.ForeGround;
                    changeColor = true;
                }

                if (changeColor)
                {
                    button.Invalidate();
                    button.Update();
                }
            }

        }

        void OnBuyButtonMouseEnter2(object sender, EventArgs e)
        {
            // A null style gives a null colorsPair, which ApplyButtonColors ignores.
            ApplyButtonColors(OrderControls.BuyButton, BuyButtonStyle?.MouseOver);
        }
        void OnBuyButtonMouseLeave(object sender, EventArgs e)
        {
            ApplyButtonColors(OrderControls.BuyButton, BuyButtonStyle?.Default);
        }

        void OnSellButtonMouseEnter(object sender, EventArgs e)
        {
            ApplyButtonColors(OrderControls.SellButton, SellButtonStyle?.MouseOver);
        }
        void OnSellButtonMouseLeave(object sender, EventArgs e)
        {
            ApplyButtonColors(OrderControls.SellButton, SellButtonStyle?.Default);
        }
        #endregion



        #region ApplyMetroColors

        void ApplyMetroColors()
        {
            var skin = StyleManager.MetroColorGeneratorParameters;
            var lum = skin.CanvasColor.GetLuminance();

            // Luminance above 127 counts as a light canvas.
            if (lum > 127)
            {
                BuyButtonStyle = ButtonsStyles.BUTTONS_STYLES.BuyLightNormal;
                SellButtonStyle = ButtonsStyles.BUTTONS_STYLES.SellLightNormal;
            }
            else
            {
                BuyButtonStyle = ButtonsStyles.BUTTONS_STYLES.BuyDarkNormal;
                SellButtonStyle = ButtonsStyles.BUTTONS_STYLES.SellDarkNormal;
            }

            PostRedrawMessage();
        }
        #endregion


        void PostRedrawMessage()
        {
            var cursorPosition = PointToClient(Control.MousePosition);

            // Offset 7 or 8 signals the buy button's hover or default state; 9 or 10 does the same
            // for the sell button.
            var buyButtonMessage = OrderControls.BuyButton.Bounds.Contains(cursorPosition) ? WM_USER + 7 : WM_USER + 8;
            beeUI.UIExtensions.PostMessage(WindowHandle, buyButtonMessage, IntPtr.Zero, IntPtr.Zero);

            if (OrderControls.SellButton.Bounds.Contains(cursorPosition))
                beeUI.UIExtensions.PostMessage(WindowHandle, WM_USER + 9, IntPtr.Zero, IntPtr.Zero);
            else
                beeUI.UIExtensions.PostMessage(WindowHandle, WM_USER + 10, IntPtr.Zero, IntPtr.Zero);
        }

        private void LayoutColumns()
        {
            if (m_showOffers)
            {
                // With offers shown, each side is 1, 1.5 and 2.5 tenths. At width 401: colWidth
                // 40, quantity 60, price 100, and the columns sum to 400.
                int colWidth = (grdPrices2.PrimaryGrid.Size.Width - 1) / 10;
                int colBidQty = (int)(colWidth * 1.5);
                int colBid = (int)(colWidth * 2.5);

                columnBidOffers2.Visible = true;
                columnBidOffers2.Width = colWidth - 3;
                columnBidQty2.Width = colBidQty + 1;
                columnBid2.Width = colBid - 1;

                columnAsk2.Width = colBid - 1;
                columnAskQty2.Width = colBidQty + 1;
                columnAskOffers2.Width = colWidth - 3;
                columnAskOffers2.Visible = true;

                // The separator takes whatever width the two sides leave, clamped at zero.
                int colSeperatorScale = (colWidth + colBidQty + colBid) * 2;
                var size = grdPrices2.PrimaryGrid.Size;
                int columnSeparatorWidth = size.Width - colSeperatorScale;
                if (columnSeparatorWidth < 0) columnSeparatorWidth = 0;
                columnSeparator2.Width = columnSeparatorWidth - 1;
            }
            else
            {
                // Without offers, the offer columns are hidden and each side is 2 and 3 tenths. At
                // width 401: colWidth 40, quantity 80, price 120.
                int colWidth = (grdPrices2.PrimaryGrid.Size.Width - 1) / 10;
                int colBidQty = colWidth * 2;
                int colBid = colWidth * 3;

                columnBidOffers2.Visible = false;
                columnBidOffers2.Width = 0;
                columnBidQty2.Width = colBidQty - 1;
                columnBid2.Width = colBid - 1;

                columnAsk2.Width = colBid - 1;
                columnAskQty2.Width = colBidQty - 1;
                columnAskOffers2.Width = 0;
                columnAskOffers2.Visible = false;

                int colSeperatorScale = (colBidQty + colBid) * 2;
                var size = grdPrices2.PrimaryGrid.Size;
                int columnSeparatorWidth = size.Width - colSeperatorScale;
                if (columnSeparatorWidth < 0) columnSeparatorWidth = 0;
                columnSeparator2.Width = columnSeparatorWidth - 1;
            }

            var timeSalesSize = grdTimeSales.PrimaryGrid.Size;
            // The width left after the account panel and a vertical scrollbar is split into thirds
            // for the sell, buy and connected labels.
            int colTimeSalesWidth = (timeSalesSize.Width - OrderControls.AccountPanel.Width - SystemInformation.VerticalScrollBarWidth - 1) / 3;
            OrderControls.SellLabel.Width = colTimeSalesWidth - 1;
            OrderControls.BuyLabel.Width = colTimeSalesWidth - 1;
            OrderControls.ConnectedLabel.Width = colTimeSalesWidth - 1;
        }
    }
}
