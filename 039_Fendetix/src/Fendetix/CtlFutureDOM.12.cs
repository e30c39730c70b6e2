/*
 * Drives the book control's order editing, quantity conversion, button colouring and column layout
 * for the selected symbol. Quantities are converted between units with the last traded price of
 * the active selection. The block-size rounding builds on that conversion. Buy and sell button
 * colours switch between default and mouse-over pairs, and the pairs are chosen from the current
 * Metro canvas brightness. Resizing is debounced: each resize event restarts a timer, and when it
 * fires it posts WM_RESIZE_COLUMNS to the window instead of laying out the grids directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using beeBook;
using beeUI;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Fendetix.Resources;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace Fendetix
{
    public partial class CtlFutureDOM: CtlBaseBook
    {
        #region Events

        /// <summary>
        /// Edits the most recent pending order for the selected symbol. The edit is handed to the
        /// symbol's data feed only when the selection implements IDataFeed; otherwise nothing
        /// happens after the checks.
        /// </summary>
        protected virtual void BtnEditOrder_Click(object sender, EventArgs e)
        {
            object sso = SingleRealMarketOrder.GetPendingOrdersForSymbol(this.SymbolSelection);
            // A result that is not a list, or an empty list, means there is nothing to edit, so
            // the user is told and the handler stops.
            if ((!(sso is List<SingleRealMarketOrder>)) || ((sso as List<SingleRealMarketOrder>).Count < 1))
            {
                beeBook.InteractionWithUsers.ShowElnetMessageBox(Strings.NoOrdersForSymbol, Strings.Orders, true, owner: null);
                return;
            }

            // The order with the latest EntryDateUTC is taken as the one to edit.
            SingleRealMarketOrder sro = (sso as List<SingleRealMarketOrder>).OrderBy(ro => ro.EntryDateUTC).LastOrDefault();
            if (sro == null)
            {
                beeBook.InteractionWithUsers.ShowElnetMessageBox(Strings.NoOrdersForSymbol, Strings.Orders, true);
                return;
            }

            // The layout panel's position within its parent and its size are passed to EditOrder,
            // together with SubmitOrder as the callback for the edited order.
            Rectangle span = new Rectangle(this.layoutPanel.Location.X, this.layoutPanel.Location.Y, this.layoutPanel.Width, this.layoutPanel.Height);

            object obj = this.SymbolSelection;
            if (obj is IDataFeed)
            {
                (obj as IDataFeed).EditOrder(sro.ID, SubmitOrder, this, span);
            }
        }

        /// <summary>
        /// Multiplies by the last price, then snaps the result to the symbol's quantity block size,
        /// never going below one block. With no symbol the value is returned unchanged. With an
        /// invalid block size it is returned only price-multiplied.
        /// </summary>
        private double AdjustToBlockSize(double value)
        {
            if (this.SymbolSelection == null)
                return value;

            double btc = MultiplyByPrice(value);
            if (!this.SymbolSelection.OrdersQuantityBlockSize.IsValidPrice())
                return btc;

            btc = btc.RoundTick(this.SymbolSelection.OrdersQuantityBlockSize);

            // This sets a floor of one block: a block size of 10 turns a result of 3 into 10.
            if (btc < SymbolSelection.OrdersQuantityBlockSize)
                btc = SymbolSelection.OrdersQuantityBlockSize;

            return btc;
        }

        /// <summary>
        /// Divides by the last price of ActiveSymbolSelection, so 200 at a price of 50 gives 4. If
        /// there is no SymbolSelection or the price is invalid, the value passes through unchanged.
        /// MultiplyByPrice is the inverse.
        /// </summary>
        private double DivideByPrice(double value)
        {
            double btc = value;

            if (this.SymbolSelection != null)
            {
                double price = this.Last(this.ActiveSymbolSelection);
                if (price.IsValidPrice())
                {
                    btc = value / price;
                }
            }

            return btc;
        }

        private double MultiplyByPrice(double value)
        {
            double usd = value;

            if (this.SymbolSelection != null)
            {
                double price = this.Last(this.ActiveSymbolSelection);
                if (price.IsValidPrice())
                {
                    usd = value * price;
                }
            }

            return usd;
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// Copies a style's background and text colours onto a button. An ARGB of 0 counts as "not
        /// set" and is skipped. A colour equal to the current one is also skipped, so the button is
        /// repainted only when something changed.
        /// </summary>
        internal static void ApplyButtonColors(ButtonX btn, ButtonColorsPair btnStyle)
        {
            if (btn == null || btnStyle == null)
                return;
            bool changed = false;
            int argb = btnStyle.BackGround.ToArgb();
            if (argb != 0 && argb != btn.BackColor.ToArgb())
            {
                btn.BackColor = btnStyle.BackGround;
                changed = true;
            }

            argb = btnStyle.ForeGround.ToArgb();
            if (argb != 0 && argb != btn.TextColor.ToArgb())
            {
                btn.TextColor = btnStyle.ForeGround;
                changed = true;
            }

            if (changed)
            {
                // Invalidate followed by Update forces the repaint to happen now rather than at
                // the next idle paint.
                btn.Invalidate();
                btn.Update();
            }
        }

        /// <summary>
        /// The four hover handlers swap each button between its MouseOver and Default colour pair.
        /// A null style reaches ApplyButtonColors as null, which makes it return without changes.
        /// </summary>
        private void OnBuyButtonMouseEnter(object sender, EventArgs e)
        {
            ApplyButtonColors(this.buyButton, BuyButtonStyle?.MouseOver);
        }

        private void OnBuyButtonMouseLeave(object sender, EventArgs e)
        {
            ApplyButtonColors(this.buyButton, BuyButtonStyle?.Default);
        }

        private void OnSellButtonMouseEnter(object sender, EventArgs e)
        {
            ApplyButtonColors(this.columnMap.btnSell, SellButtonStyle?.MouseOver);
        }

        private void OnSellButtonMouseLeave(object sender, EventArgs e)
        {
            ApplyButtonColors(this.columnMap.btnSell, SellButtonStyle?.Default);
        }

        private void UpdateButtonStyles()
        {
            MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
            int avgColor = colorParameters.CanvasColor.ToAvgColor();
            // An average canvas channel above 127 selects the light button styles, and 127 or
            // below selects the dark ones.
            bool isLightStyle = avgColor > 127;
            this.BuyButtonStyle = (isLightStyle ? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightNormal : beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkNormal);
            this.SellButtonStyle = (isLightStyle ? beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightNormal : beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkNormal);
            this.PostColumnResize();
        }

        /// <summary>
        /// For each button, posts one of two user-range messages (WM_USER plus an offset),
        /// depending on whether the cursor, converted to this control's client coordinates, lies
        /// inside that button's client rectangle.
        /// </summary>
        private void PostColumnResize()
        {
            Point p = PointToClient(Control.MousePosition);

            uint msg = this.buyButton.ClientRectangle.Contains(p) ? 0x0400u + 7 : 0x0400u + 8;
            UIExtensions.PostMessage(HWND, msg, IntPtr.Zero, IntPtr.Zero);

            msg = this.columnMap.btnSell.ClientRectangle.Contains(p) ? 0x0400u + 9 : 0x0400u + 10;
            UIExtensions.PostMessage(HWND, msg, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Splits the price grid width into tenths: offers take one tenth, quantity 1.5 and price
        /// 2.5 per side, or quantity 2 and price 3 per side when offers are hidden. The leftover
        /// goes to the separator. The time-and-sales grid splits its spare width evenly over three
        /// columns.
        /// </summary>
        private void LayoutPriceColumns()
        {
            int width = 0;
            int bid = 0;
            int ask = 0;

            if (this.m_showOffers)
            {
                Size size = this.grdPrices2.PrimaryGrid.Size;
                #region Prices columns

                // Worked example with offers shown and a width of 501: width is 50, bid is 75 and
                // ask is 125. Offers columns become 47, quantity 76 and price 124 on each side.
                width = (size.Width - 1) / 10;

                bid = (int)(width * 1.5);
                ask = (int)(width * 2.5);

                this.columnBidOffers2.Visible = true;
                this.columnBidOffers2.Width = width - 3;
                this.columnBidQty2.Width = bid + 1;
                this.columnBid2.Width = ask - 1;

                this.columnAsk2.Width = ask - 1;
                this.columnAskQty2.Width = bid + 1;
                this.columnAskOffers2.Width = width - 3;
                this.columnAskOffers2.Visible = true;

                #endregion Prices columns

                // Continuing the example, bidAsk is (50+75+125)*2 = 500, rem is 1 and the
                // separator gets 0. A negative rem is clamped to 0 first.
                int bidAsk = (width + bid + ask) * 2;
                size = this.grdPrices2.PrimaryGrid.Size;
                int rem = size.Width - bidAsk;
                if (rem < 0)
                    rem = 0;

                this.columnSeparator2.Width = rem - 1;
            }
            else
            {
                Size size = this.grdPrices2.PrimaryGrid.Size;
                #region Prices columns

                // With offers hidden and the same width of 501, quantity is 99 and price is 149
                // per side. bidAsk is 500, so the separator again gets 0.
                width = (size.Width - 1) / 10;

                bid = width * 2;
                ask = width * 3;

                this.columnBidOffers2.Visible = false;
                this.columnBidOffers2.Width = 0;
                this.columnBidQty2.Width = bid - 1;
                this.columnBid2.Width = ask - 1;

                this.columnAsk2.Width = ask - 1;
                this.columnAskQty2.Width = bid - 1;
                this.columnAskOffers2.Width = 0;
                this.columnAskOffers2.Visible = false;
                #endregion Prices columns

                int bidAsk = (bid + ask) * 2;
                size = this.grdPrices2.PrimaryGrid.Size;
                int rem = size.Width - bidAsk;
                if (rem < 0)
                    rem = 0;

                this.columnSeparator2.Width = rem - 1;
            }

            Size gridSize = this.grdTimeSales.PrimaryGrid.Size;
            // The time column keeps its width. The rest, minus the vertical scrollbar and one
            // pixel, is divided by three for the volume, price and direction columns.
            int columnWidthGrdTimeSales = (gridSize.Width - this.columnMap.columnTimeGrdTimeSales.Width - SystemInformation.VerticalScrollBarWidth - 1) / 3;
            this.columnMap.columnVolumeGrdTimeSales.Width = columnWidthGrdTimeSales - 1;
            this.columnMap.columnPriceGrdTimeSales.Width = columnWidthGrdTimeSales - 1;
            this.columnMap.columnDirectionGrdTimeSales.Width = columnWidthGrdTimeSales - 1;
        }

        /// <summary>
        /// Each resize restarts the timer at 250 ms, so the layout runs once resizing pauses.
        /// Without a timer, the columns are laid out immediately.
        /// </summary>
        protected void CtlBook_Resize(object sender, EventArgs e)
        {
            if (this.m_resizeTimer != null)
                this.m_resizeTimer.Change(250, 250);
            else LayoutPriceColumns();
        }

        /// <summary>
        /// Timer callback. It does nothing once disposal has begun.
        /// </summary>
        private void UpdateResizeTimer(object state)
        {
            if (this.m_disposing)
                return;
            if (this.Disposing || this.IsDisposed)
                return;

            if (this.m_resizeTimer != null)
            {
                // Passing -1 for both due time and period stops the timer, so it fires once per
                // pause. The layout itself is requested through a posted message rather than done
                // here.
                this.m_resizeTimer.Change(-1, -1);
                UIExtensions.PostMessage(HWND, WM_RESIZE_COLUMNS, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Ignored while no symbol is selected; otherwise the price input's value is set.
        /// </summary>
        private void SetPriceText(double newPrice)
        {
            if (this.SymbolSelection == null)
                return;
            this.txtPrice.CurrentValue = newPrice;
        }

        #endregion Methods
    }
}
