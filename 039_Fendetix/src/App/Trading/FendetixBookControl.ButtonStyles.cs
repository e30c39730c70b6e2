/*
 * Manages the book control's buy and sell button colors, its two grid layouts and the values
 * written into its input fields. Hover and default handlers pass a ButtonColorsPair to
 * ApplyButtonColors, and UpdateButtonStyles2 picks the dark or light style set from the canvas
 * luminance. After that switch, PostCursorMessage posts one message per button, chosen by whether
 * the cursor is over it. ResizeGridColumns splits the order grid into ten-unit layouts that depend
 * on IsActive, and splits the main grid into three equal columns. The cell-click, editor and
 * open-position handlers all send a price through SetInputValue, which drops it when GetDataFeed
 * returns null.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using calneVo;
using beeBook;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Metro.ColorTables;
using static DataFeed.CtlBaseBook;

namespace App.Trading
{
    internal sealed partial class FendetixBookControl : CtlBaseBook
    {
        /// <summary>
        /// A color whose ARGB value is zero counts as unset and is skipped, and so is a color equal
        /// to the button's current one. The button is repainted only when at least one color
        /// actually changed. A null pair also reaches this method when the style property is null,
        /// because the handlers use ?. to read it.
        /// </summary>
        internal static void ApplyButtonColors(ButtonX button, ButtonColorsPair cp)
        {
            if ((null == button) || (null == cp))
                return;

            bool isSet = false;

            int argb = cp.BackGround.ToArgb();
            if (argb != 0 && argb != button.BackColor.ToArgb())
            {
                button.BackColor = cp.BackGround;
                isSet = true;
            }

            argb = cp.ForeGround.ToArgb();
            if (argb != 0 && argb != button.TextColor.ToArgb())
            {
                button.TextColor = cp.ForeGround;
                isSet = true;
            }

            if (!isSet)
                return;

            // Invalidate followed by Update repaints the button at once instead of waiting for the
            // next paint cycle.
            button.Invalidate();
            button.Update();
        }

        /// <summary>
        /// Buy styles go to orderButton. A null BuyButtonStyle gives a null pair, which
        /// ApplyButtonColors ignores.
        /// </summary>
        private void BuyButtonMouseOver(object sender, EventArgs e)
        {
            ApplyButtonColors(orderButton, BuyButtonStyle?.MouseOver);
        }

        private void BuyButtonDefault(object sender, EventArgs e)
        {
            ApplyButtonColors(orderButton, BuyButtonStyle?.Default);
        }

        /// <summary>
        /// Sell styles go to ResetButton.
        /// </summary>
        private void SellButtonMouseOver(object sender, EventArgs e)
        {
            ApplyButtonColors(ResetButton, SellButtonStyle?.MouseOver);
        }

        private void SellButtonDefault(object sender, EventArgs e)
        {
            ApplyButtonColors(ResetButton, SellButtonStyle?.Default);
        }

        private void UpdateButtonStyles2()
        {
            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            int h = global::Fendetix.Resources.Fendetix.GetLuminance(parameters.CanvasColor, 182, 216);

            // A luminance of 127 or below selects the dark style set, and anything above selects
            // the light set.
            this.BuyButtonStyle = h <= 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.BuyDarkNormal : beeBook.ButtonsStyles.BUTTONS_STYLES.BuyLightNormal;
            this.SellButtonStyle = h <= 127 ? beeBook.ButtonsStyles.BUTTONS_STYLES.SellDarkNormal : beeBook.ButtonsStyles.BUTTONS_STYLES.SellLightNormal;
            PostCursorMessage();
        }

        private void PostCursorMessage()
        {
            // The screen cursor position is converted to client coordinates so it can be compared
            // with each button's Bounds.
            Point pt = PointToClient(Cursor.Position);

            Rectangle rr = orderButton.Bounds;
            // Each button gets one of two message codes, depending on whether the cursor is inside
            // it. PostMessage is asynchronous, so the messages are handled after this method
            // returns.
            uint wParamm = rr.Contains(pt) ? 1031u : 1032u;
            UIExtensions.PostMessage(WindowHandle, wParamm, IntPtr.Zero, IntPtr.Zero);

            rr = ResetButton.Bounds;
            wParamm = rr.Contains(pt) ? 1033u : 1034u;
            UIExtensions.PostMessage(WindowHandle, wParamm, IntPtr.Zero, IntPtr.Zero);
        }

        private void ResizeGridColumns()
        {
            Size size;

            if (IsActive)
            {
                size = OrderGrid.PrimaryGrid.Size;
                // The active layout uses ten units: the id and type columns take one unit each,
                // side and time take 1.5, and price and status take 2.5. Quantity gets the
                // remainder. For width 1050, unit = 104, side = 156, price = 260, used = 1040, and
                // quantity = 10 - 1 = 9.
                int idWidth = (size.Width - 1) / 10;
                int sideWidth = (int)(idWidth * 1.5);
                int priceWidth = (int)(idWidth * 2.5);

                OrderIdColumn.Visible = true;
                OrderIdColumn.Width = idWidth - 3;
                OrderSideColumn.Width = sideWidth + 1;
                OrderPriceColumn.Width = priceWidth - 1;
                OrderStatusColumn.Width = priceWidth - 1;
                OrderTimeColumn.Width = sideWidth + 1;
                OrderTypeColumn.Width = idWidth - 3;
                OrderTypeColumn.Visible = true;

                int usedWidth = (idWidth + sideWidth + priceWidth) * 2;
                size = OrderGrid.PrimaryGrid.Size;
                int quantityWidth = size.Width - usedWidth;
                // The remainder is clamped at zero before the one-pixel reduction is applied.
                if (quantityWidth < 0)
                    quantityWidth = 0;

                OrderQuantityColumn.Width = quantityWidth - 1;
            }
            else
            {
                size = OrderGrid.PrimaryGrid.Size;
                // The inactive layout hides the id and type columns at width 0. Side and time get
                // two units each, and price and status get three, which again fills ten units. For
                // width 501, unit = 50, used = 500, and quantity = 1 - 1 = 0.
                int unit = (size.Width - 1) / 10;
                int sideWidth = unit * 2;
                int priceWidth = unit * 3;

                OrderIdColumn.Visible = false;
                OrderIdColumn.Width = 0;
                OrderSideColumn.Width = sideWidth - 1;
                OrderPriceColumn.Width = priceWidth - 1;
                OrderStatusColumn.Width = priceWidth - 1;
                OrderTimeColumn.Width = sideWidth - 1;
                OrderTypeColumn.Width = 0;
                OrderTypeColumn.Visible = false;

                int usedWidth = (sideWidth + priceWidth) * 2;
                size = OrderGrid.PrimaryGrid.Size;
                int quantityWidth = size.Width - usedWidth;
                if (quantityWidth < 0)
                    quantityWidth = 0;

                OrderQuantityColumn.Width = quantityWidth - 1;
            }

            size = MainGrid.PrimaryGrid.Size;
            // The size column, the vertical scrollbar and one pixel are removed first, and the
            // rest is split three ways. For width 400, a size column of 80 and a scrollbar of 17,
            // the share is 302 / 3 = 100, so each column gets 99.
            int size_of_price_column = (size.Width - sizeColumn.Width - SystemInformation.VerticalScrollBarWidth - 1) / 3;

            PriceColumn.Width = size_of_price_column - 1;
            gridColumn2.Width = size_of_price_column - 1;
            gridColumn3.Width = size_of_price_column - 1;
        }

        /// <summary>
        /// The object parameter matches the TimerCallback signature. Stopping is skipped when the
        /// control is read-only, disposed, or CheckControlState returns true.
        /// </summary>
        private void StopRefreshTimer(object o)
        {
            if (IsReadOnly)
                return;

            if (IsDisposed)
                return;

            if (ControlHelper.CheckControlState(this, 263, 'ŵ'))
                return;

            if (null != RefreshTimer)
                RefreshTimer.Change(Timeout.Infinite, Timeout.Infinite);

            // This message is posted even when RefreshTimer is null.
            UIExtensions.PostMessage(WindowHandle, 1027u, IntPtr.Zero, IntPtr.Zero);
        }

        protected void StartRefreshTimer(object o, EventArgs e)
        {
            // When a timer exists, it is restarted with a 250 ms due time and period, and no
            // resize happens here. Columns are resized directly only when there is no timer.
            if (null != RefreshTimer)
            {
                RefreshTimer.Change(250, 250);
                return;
            }

            ResizeGridColumns();
        }

        private void SetInputValue(double entryValue)
        {
            if (null == ControlHelper.GetDataFeed(this, '\u0083', 210))
                return;

            PriceInput.CurrentValue = entryValue;
        }

        private void OnGridCellClick(object sender, GridCellClickEventArgs e)
        {
            if (null == e)
                return;

            if (null == e.GridCell)
                return;

            if (null == e.GridCell.GridColumn)
                return;

            if (null == e.GridCell.GridColumn.Tag)
                return;

            // c is assigned before the try block. A Tag that can't be unboxed to DOMColumns
            // throws, and the click is then ignored.
            DOMColumns c = DOMColumns._DateTimeOfQuote;
            try
            {
                c = (DOMColumns)e.GridCell.GridColumn.Tag;
            }
            catch
            {
                return;
            }

            // Only bid and ask cells feed the price input.
            if (c != DOMColumns.BID && c != DOMColumns.ASK)
                return;

            CellInfo ci = e.GridCell.Tag as CellInfo;
            if (null == ci)
                return;

            if (ci.CurrentValue.IsValidPrice())
                SetInputValue(ci.CurrentValue);
        }

        private void LoadValueFromEditor(object sender, EventArgs e)
        {
            // NaN is the starting value and is also the result of any failed conversion. A missing
            // sender or Tag leaves it unchanged.
            double v = double.NaN;

            try
            {
                Control c = sender as Control;
                if (null != c && null != c.Tag)
                    v = c.Tag.ConvertToDouble();
            }
            catch
            {
                v = double.NaN;
            }

            // Any value that fails IsValidPrice is replaced by the last trade price.
            if (!v.IsValidPrice())
                v = LastTradePrice.Value;

            SetInputValue(v);
        }

        private void ShowAveragePrice(object sender, EventArgs e)
        {
            if (null == ControlHelper.GetDataFeed(this, 'ʱ', 736))
                return;

            if (null == SymbolSelection)
                return;

            object os = OpenPosition.Value;

            if (!(os is global::DataFeed.OpenPosition))
                return;

            // An average price below double.Epsilon means zero or negative, and in that case the
            // input is left unchanged.
            if (((global::DataFeed.OpenPosition)os).AveragePrice < double.Epsilon)
                return;

            SetInputValue(((global::DataFeed.OpenPosition)os).GetRealAveragePrice(SymbolSelection));
        }

        private void SyncPriceInput(object sender, EventArgs e)
        {
            // BidLabel2's Tag is converted to a double and written to OrderQuantityInput. This is
            // skipped when the input is disabled, the Tag is null, or the value is NaN. Conversion
            // exceptions are swallowed, so the input keeps its previous value.
            if (!OrderQuantityInput.Enabled)
                return;

            if (null == this.BidLabel2.Tag)
                return;

            try
            {
                double v = this.BidLabel2.Tag.ConvertToDouble();
                if (double.IsNaN(v))
                    return;

                OptionChainForm.GetMainLogger('ɓ', 620).Debug("Selected value: " + v.ToString());
                OrderQuantityInput.Value = v;
            }
            catch
            {
            }
        }
    }
}
