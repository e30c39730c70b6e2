/*
 * Partial class code for a trading book control that edits the newest pending order through the
 * symbol's data feed, converts prices to and from an index price, recolours two option buttons on
 * hover and theme change, and sizes grid columns. Grid resizing is debounced through RefreshTimer,
 * whose callback posts a window message instead of resizing directly. Theme changes pick new
 * button styles and then post messages based on where the cursor is, so that hover colours get
 * reapplied.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Trading
{
    internal sealed partial class BookFeedControl : CtlBaseBook
    {
        #region Order editing

        /// <summary>
        /// Edits only the pending order for Selection with the latest OrderTime, and passes
        /// SubmitOrderRequest as the callback for the edited request.
        /// </summary>
        protected void OnEditOrderClick(object sender, EventArgs e)
        {
            var orders = SingleRealMarketOrder.GetPendingOrdersForSymbol(Selection);
            if (orders == null || orders.Count < 1)
            {
                Converter.ShowMessage(Fendetix.Resources.beeBook.NoPendingOrderMessage, Fendetix.Resources.beeBook.EditOrderCaption, true, null);
                return;
            }

            // A Selection whose Datafeed is not an IDataFeed is ignored without any message.
            var datafeed = Selection.Datafeed as IDataFeed;
            if (datafeed == null)
                return;

            var lastOrder = orders.OrderBy(order => order.OrderTime).LastOrDefault();
            if (lastOrder == null)
            {
                Converter.ShowMessage(Fendetix.Resources.beeBook.NoPendingOrderMessage, Fendetix.Resources.beeBook.EditOrderCaption, true, null);
                return;
            }

            // Open the edit dialog over the order layout.
            //
            var bounds = new Rectangle(OrderLayout.Left, OrderLayout.Top, OrderLayout.Width, OrderLayout.Height);
            var callback = new Action<bool, OrderRequest, Guid, string>(SubmitOrderRequest);
            datafeed.EditOrder(lastOrder.ID, callback, this, bounds);
        }

        #endregion

        #region Index price conversion

        /// <summary>
        /// Multiplies by the current index price, e.g. 2 with an index of 1.5 gives 3;
        /// ConvertFromIndexPrice divides and undoes it.
        /// </summary>
        private double ConvertToIndexPrice(double price)
        {
            if (Selection == null)
                return price;

            var indexPrice = GetCurrentIndexPrice();
            // NaN fails the greater-than test, so a missing, zero, negative or infinite index
            // price leaves the price unchanged.
            if (!(indexPrice > 0 && !double.IsInfinity(indexPrice)))
                return price;

            return price * indexPrice;
        }

        private double ConvertFromIndexPrice(double price)
        {
            if (Selection == null)
                return price;

            var indexPrice = GetCurrentIndexPrice();
            if (!(indexPrice > 0 && !double.IsInfinity(indexPrice)))
                return price;

            return price / indexPrice;
        }

        /// <summary>
        /// Returns 1 without a Selection, and NaN when the symbol resolves to no index name;
        /// otherwise it returns whatever controlSettings holds for that name.
        /// </summary>
        private double GetCurrentIndexPrice()
        {
            if (Selection == null)
                return 1d;

            var indexName = InstrumentSymbol.ResolveSymbol(Selection.Symbol) as string;
            var indexPrice = double.NaN;

            if (!string.IsNullOrEmpty(indexName))
                indexPrice = controlSettings.GetIndexPrice(indexName);

            return indexPrice;
        }

        #endregion

        #region Buttons styling

        /// <summary>
        /// A colour whose ARGB value is zero counts as not set and is skipped.
        /// </summary>
        internal static void ApplyButtonColors(ButtonX button, beeBook.ButtonColorsPair colors)
        {
            if (button == null || colors == null)
                return;

            var changed = false;

            var backColor = colors.BackGround.ToArgb();
            if (backColor != 0 && backColor != button.BackColor.ToArgb())
            {
                button.BackColor = colors.BackGround;
                changed = true;
            }

            var foreColor = colors.ForeGround.ToArgb();
            if (foreColor != 0 && foreColor != button.TextColor.ToArgb())
            {
                button.TextColor = colors.ForeGround;
                changed = true;
            }

            // Repaints only when a colour changed; Invalidate followed by Update forces the
            // repaint now rather than on the next paint cycle.
            if (!changed)
                return;

            button.Invalidate();
            button.Update();
        }

        /// <summary>
        /// The buy hover handlers recolour OptionsPanel.cancelButton with BuyButtonStyle, and the
        /// sell handlers recolour closeButton with SellButtonStyle.
        /// </summary>
        private void OnBuyButtonMouseEnter(object sender, EventArgs e)
        {
            ApplyButtonColors(OptionsPanel.cancelButton, BuyButtonStyle?.MouseOver);
        }

        private void OnBuyButtonMouseLeave(object sender, EventArgs e)
        {
            ApplyButtonColors(OptionsPanel.cancelButton, BuyButtonStyle?.Default);
        }

        private void OnSellButtonMouseEnter(object sender, EventArgs e)
        {
            ApplyButtonColors(OptionsPanel.closeButton, SellButtonStyle?.MouseOver);
        }

        private void OnSellButtonMouseLeave(object sender, EventArgs e)
        {
            ApplyButtonColors(OptionsPanel.closeButton, SellButtonStyle?.Default);
        }

        private void UpdateButtonStyles()
        {
            // Pick light or dark button styles depending on the current theme.
            //
            var parameters = StyleManager.MetroColorGeneratorParameters;
            // GetBrightness returns 0 to 1, scaled here to 0 to 255; e.g. 0.6 gives 153, above
            // 127, so the light styles are chosen.
            var luminance = (int)(parameters.BaseColor.GetBrightness() * 255);

            BuyButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightNormal : beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkNormal;
            SellButtonStyle = luminance > 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightNormal : beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkNormal;

            // The new styles are in place before the hover messages go out, so the state those
            // messages trigger can use them.
            PostMouseHoverMessages();
        }

        private void PostMouseHoverMessages()
        {
            // Cursor.Position is in screen coordinates and must be mapped to client coordinates
            // before it is tested against the button bounds.
            var cursor = PointToClient(Cursor.Position);

            // Each button gets one of two message codes, depending on whether the cursor is inside
            // its bounds.
            var buyMessage = OptionsPanel.cancelButton.Bounds.Contains(cursor) ? 1031u : 1032u;
            beeUI.UIExtensions.PostMessage(WindowHandle, buyMessage, IntPtr.Zero, IntPtr.Zero);

            var sellMessage = OptionsPanel.closeButton.Bounds.Contains(cursor) ? 1033u : 1034u;
            beeUI.UIExtensions.PostMessage(WindowHandle, sellMessage, IntPtr.Zero, IntPtr.Zero);
        }

        #endregion

        #region Columns

        private void ResizeGridColumns()
        {
            if (IsConnected)
            {
                // The width is split into tenths. For a width of 1001, unit is 100, narrow 150 and
                // wide 250, so used is 1000 and quantityColumn gets 1 minus 1, which is 0.
                var unit = (OrderGrid.PrimaryGrid.Size.Width - 1) / 10;
                var narrow = (int)(unit * 1.5);
                var wide = (int)(unit * 2.5);

                HistoryTimeColumn.Visible = true;
                HistoryTimeColumn.Width = unit - 3;
                QuantityColumn.Width = narrow + 1;
                BidColumn.Width = wide - 1;
                HistoryQuantityColumn.Width = wide - 1;
                AskColumn.Width = narrow + 1;
                TotalColumn.Width = unit - 3;
                TotalColumn.Visible = true;

                var used = (unit + narrow + wide) * 2;
                var remaining = OrderGrid.PrimaryGrid.Size.Width - used;
                if (remaining < 0)
                    remaining = 0;

                quantityColumn.Width = remaining - 1;
            }
            else
            {
                // When not connected, the time and total columns are hidden, and narrow and wide
                // grow to 2 and 3 units to take their space.
                var unit = (OrderGrid.PrimaryGrid.Size.Width - 1) / 10;
                var narrow = unit * 2;
                var wide = unit * 3;

                HistoryTimeColumn.Visible = false;
                HistoryTimeColumn.Width = 0;
                QuantityColumn.Width = narrow - 1;
                BidColumn.Width = wide - 1;
                HistoryQuantityColumn.Width = wide - 1;
                AskColumn.Width = narrow - 1;
                TotalColumn.Width = 0;
                TotalColumn.Visible = false;

                var used = (narrow + wide) * 2;
                var remaining = OrderGrid.PrimaryGrid.Size.Width - used;
                if (remaining < 0)
                    remaining = 0;

                quantityColumn.Width = remaining - 1;
            }

            // Share the orders grid width between its three columns.
            //
            var ordersWidth = OrdersGrid.PrimaryGrid.Size.Width;
            // Three equal shares remain after the fixed third column, a vertical scrollbar's width
            // and one pixel are taken out.
            var columnWidth = (ordersWidth - OptionsPanel.thirdColumn.Width - SystemInformation.VerticalScrollBarWidth - 1) / 3;

            OptionsPanel.firstColumn.Width = columnWidth - 1;
            OptionsPanel.secondColumn.Width = columnWidth - 1;
            priceColumn.Width = columnWidth - 1;
        }

        #endregion

        #region Refresh

        /// <summary>
        /// Runs on a thread-pool thread, so it stops the timer and queues a message to the
        /// control's window instead of touching controls itself.
        /// </summary>
        private void OnRefreshTimer(object state)
        {
            if (IsInitialized || IsDisposed || Disposing)
                return;

            // Stopping the timer makes it fire once per burst of resizes.
            RefreshTimer?.Change(Timeout.Infinite, Timeout.Infinite);
            beeUI.UIExtensions.PostMessage(WindowHandle, 1027u, IntPtr.Zero, IntPtr.Zero);
        }

        protected void OnGridSizeChanged(object sender, EventArgs e)
        {
            // With a timer present, each size change pushes the next tick 250 ms out, so a drag
            // ends in a single refresh instead of one per event.
            if (RefreshTimer != null)
            {
                RefreshTimer.Change(250, 250);
                return;
            }

            ResizeGridColumns();
        }

        private void SetPriceBoxValue(double value)
        {
            // Without a Datafeed, PriceBox keeps its current value.
            if (Datafeed == null)
                return;

            PriceBox.CurrentValue = value;
        }

        #endregion
    }
}
