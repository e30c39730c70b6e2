/*
 * Handles clicks and focus events of a depth-of-market order panel, and fills its price and
 * quantity inputs from grid cells, the last tick, an open position or portfolio data. The price
 * paths end in SetPriceText, while quantity is written straight to txtQuantity. When the prices or
 * time-and-sales grid is entered, its handler clears the selection and hands focus back to the
 * price box. When a cell in either grid is activated, a window message is sent to HWND. Two
 * handlers reconfigure txtQuantity's limits and format, and both return early while isInitialized
 * is true.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar.SuperGrid;
using StringLocalization;

// ReSharper disable LocalVariableHidesMember
namespace Fendetix
{
    public partial class CtlFutureDOM : CtlBaseBook
    {
        #region Handlers

        private void OnDOMCellClick(object e, GridCellClickEventArgs m)
        {
            // The null-conditional chain also covers null event args, so a click with no tagged
            // column is ignored.
            if (m?.GridCell?.GridColumn?.Tag == null)
                return;
            DOMColumns type;
            try
            {
                // The column tag can be any object, so a failed cast ends the click quietly
                // instead of throwing.
                type = (DOMColumns)m.GridCell.GridColumn.Tag;
            }
            catch
            {
                return;
            }

            // Only the Price and Quantity columns hold a price worth copying; every other column
            // is ignored.
            switch (type)
            {
                case DOMColumns.Price:
                case DOMColumns.Quantity:
                    break;

                default:
                    return;
            }

            if (m.GridCell.Tag is not CellInfo row1)
                return;

            // A value that fails IsValidPrice is dropped, so an empty cell leaves the current
            // price text unchanged.
            var p = row1.CurrentValue;
            if (!p.IsValidPrice())
                return;

            SetPriceText(p);
        }

        private void RefreshLastTick(object e, EventArgs m)
        {
            double v;
            try
            {
                v = e is Control { Tag: { } tag } ? Convert.ToDouble(tag) : double.NaN;
            }
            catch
            {
                v = double.NaN;
            }

            // NaN from any path falls back to the last tick price.
            if (double.IsNaN(v))
                v = CurrentTickLast.Value;

            SetPriceText(v);
        }

        private void RefreshAveragePrice(object e, EventArgs m)
        {
            if (BaseBook == null || SymbolSelection == null)
                return;

            if (m_openPosition.Value is not OpenPosition v)
                return;

            // An average below double.Epsilon, meaning zero or negative, is treated as having no
            // position price to show.
            if (v.AveragePrice < double.Epsilon)
                return;

            SetPriceText(v.GetRealAveragePrice(SymbolSelection));
        }

        private void SyncQuantityFromPortfolio(object e, EventArgs m)
        {
            if (!txtQuantity.Enabled || lblPortfolioQty.Tag == null)
                return;

            // A tag that cannot be converted is swallowed, which leaves the quantity unchanged.
            try
            {
                var v = Convert.ToDouble(lblPortfolioQty.Tag);
                if (double.IsNaN(v))
                    return;

                Logger.Debug("Error while casting quantity control price:" + v);
                txtQuantity.Value = v;
            }
            catch
            {
            }
        }

        #endregion

        #region Functions

        protected virtual double GetEffectiveOrderPrice()
        {
            try
            {
                // A null selection and Market orders both use the price typed by the user.
                if (cmbOrderType.SelectedValue == null)
                    return GetOrderPrice();

                if ((OrderType)cmbOrderType.SelectedValue == OrderType.Market)
                    return GetOrderPrice();

                // Other order types use the mid price, for example ask 10.2 and bid 10.0 give
                // 10.1. If one side is NaN, the other side is returned on its own.
                var a = CurrentTickAsk.Value;
                var b = CurrentTickBid.Value;

                if (double.IsNaN(a))
                    return b;

                if (double.IsNaN(b))
                    return a;

                return (a + b) * 0.5;
            }
            catch
            {
            }

            // Reached only when the cast or a tick read throws; the typed price is then used.
            return GetOrderPrice();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected virtual double GetOrderPrice() => txtPrice.Value;


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected virtual double GetOrderQuantity() => txtQuantity.Value;

        protected void GrdPrices2_Enter(object sender, EventArgs e)
        {
            // Deselects every cell across all virtual rows and columns, so entering the grid
            // leaves no highlighted cell.
            grdPrices2.PrimaryGrid.SetSelectedCells(0, 0, grdPrices2.PrimaryGrid.VirtualRowCount, grdPrices2.PrimaryGrid.Columns.Count, false);
            grdPrices2.PrimaryGrid.SetActiveCell(null);
            if (grdPrices2.Focused)
                txtPrice.Focus();
        }

        private void OnTimeSalesCellActivated(object e, GridCellActivatedEventArgs m)
        {
            // SendMessage is synchronous, so the window procedure handles
            // WM_ENTER_PRICES_GRID-style notifications before this handler returns.
            WinApi.SendMessage(HWND, WM_ENTER_TIMEANDSALES_GRID, IntPtr.Zero, IntPtr.Zero);
        }

        private void TimeSalesGridEnter(object e, EventArgs m)
        {
            grdTimeSales.PrimaryGrid.SetSelectedCells(0, 0, grdTimeSales.PrimaryGrid.VirtualRowCount, grdTimeSales.PrimaryGrid.Columns.Count, false);
            grdTimeSales.PrimaryGrid.SetActiveCell(null);

            if (grdTimeSales.Focused)
                txtPrice.Focus();
        }

        private void OnOffersHeaderDoubleClick(object e, GridColumnHeaderDoubleClickEventArgs m)
        {
            // Flipping the flag and re-laying out the columns shows or hides the offers columns.
            m_showOffers = !m_showOffers;
            LayoutPriceColumns();
        }

        private void OnPricesGridCellActivated(object e, GridCellActivatedEventArgs m)
        {
            WinApi.SendMessage(HWND, WM_ENTER_PRICES_GRID, IntPtr.Zero, IntPtr.Zero);
        }

        protected virtual void BtnQuoteRequest_Click(object sender, EventArgs e)
        {
            BaseBook?.QuoteRequest(SymbolSelection);
        }

        private void UpdateQuantityInput(object e, EventArgs m)
        {
            if (isInitialized)
                return;

            // Keeps the two checkboxes in opposite states, the reverse of ResetQuantityInput.
            autoMoveCheckBox.Checked = !columnMap.amountCheckBox.Checked;

            bool flag = false;
            var selection = SymbolSelection;
            if (selection != null)
            {
                // With a known block size, quantity moves in whole blocks, for example 0.25 gives
                // a minimum of 0.25 and steps of 0.5, 0.75 and so on.
                var blockSize = selection.OrdersQuantityBlockSize;
                if (!double.IsNaN(blockSize))
                {
                    txtQuantity.MinValue = blockSize;
                    txtQuantity.Increment = blockSize;
                    txtQuantity.Value = blockSize;
                    txtQuantity.AutoSetIncrement = false;
                    txtQuantity.AutoSetDisplayFormat = false;
                    var places = blockSize.ReadDecimalPlaces();
                    // The number of decimals sets a format of that many zeros, for example 0.25
                    // has two places and gives "00".
                    txtQuantity.DisplayFormat = places > 0 ? "" + new string('0', places) : "";
                    flag = true;
                }

                if (!string.IsNullOrEmpty(selection.QuantityFieldHint))
                {
                    lblQuantity.Text = selection.QuantityFieldHint;
                }
                else if (selection.UseAmountAsQuantity)
                {
                    // Shows the block size with the currency, such as "0.25 (USD)", or the
                    // currency alone when the block size is not a valid price.
                    lblQuantity.Text = selection.OrdersQuantityBlockSize.IsValidPrice() ? string.Format(Localization.LocalizeValue("{0} ({1})"), selection.OrdersQuantityBlockSize.ToString("0.########", CultureInfo.InvariantCulture), selection.CurrencyCode) : string.Format(Localization.LocalizeValue("{0}"), selection.CurrencyCode);
                }
                else
                {
                    lblQuantity.Text = Localization.LocalizeValue("Quantity");
                }
            }

            // A configured block size skips the generic defaults below.
            if (flag)
                return;

            // Without a block size, quantity starts at 0 in steps of 1 and lets the control choose
            // its own format.
            txtQuantity.MinValue = 0.0;
            txtQuantity.Increment = 1;
            txtQuantity.Value = 0.0;

            txtQuantity.AutoSetIncrement = true;
            txtQuantity.AutoSetDisplayFormat = true;
            txtQuantity.SetDisplayFormat();
        }

        private void ResetQuantityInput(object e, EventArgs m)
        {
            if (isInitialized)
                return;

            columnMap.amountCheckBox.Checked = !autoMoveCheckBox.Checked;
            lblQuantity.Text = Localization.LocalizeValue("Quantity");
            // Unlike UpdateQuantityInput, these defaults allow fractional amounts down to 1e-8,
            // starting at and stepping by 0.1.
            txtQuantity.MinValue = 1.0E-8;
            txtQuantity.Increment = 0.1;
            txtQuantity.Value = 0.1;

            txtQuantity.AutoSetIncrement = true;
            txtQuantity.AutoSetDisplayFormat = true;
            txtQuantity.SetDisplayFormat();
        }

        #endregion
    }
}
