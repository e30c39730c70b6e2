// FendetixBookControl's holder SideColumn (OptionChainForm.ControlFields), in no file, written from its uses: the values its
// pieces keep there. Its controls are the ones FendetixDataFeed.ui.Designer.cs creates under its own names (the pieces' uses
// point at them: the buy button orderButton, the edit/market buttons rightButton/middleButton of the bottom row, the copy
// button symbolButton beside the symbol combo, the row menu's paste/clear/remove items menuItem3/menuItem5/ordersMenuItem in
// the order the constructor wires them, the one holder check box optionCheck, the footer panels by their place in the footer
// grid (as OrderBookPanel's designer lays out the same book), the time-and-sales columns gridColumn2/gridColumn3 by the widths
// and values the pieces give them).
using System;
using System.ComponentModel;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Fendetix;

namespace App.Trading
{
    internal sealed partial class OptionChainForm
    {
        internal sealed class ControlFields
        {
            /// <summary>The socket client the book was created with.</summary>
            internal FendetixSocketClient Form;

            /// <summary>The book's RequestTag.</summary>
            internal object Owner;

            /// <summary>Raised while the currency check box's text and check are set from an instrument.</summary>
            internal bool IsLoaded;

            /// <summary>The book's MicroChartSymbol.</summary>
            internal SymbolSelection SelectedSymbol;

            /// <summary>The book's ProfitLossPriceType.</summary>
            internal ProfitLossPrice PriceLines;

            /// <summary>The instruments' contract sizes.</summary>
            internal readonly ContractSizeTable ContractSizes = new ContractSizeTable();

            internal sealed class ContractSizeTable
            {
                /// <summary>The contract size of an exchange instrument by its name; NaN when the instrument or its size is unknown.</summary>
                internal double GetContractSize(string instrumentName)
                {
                    FendetixInstrument instrument = SymbolMapper.GetInstrument(instrumentName);
                    return instrument != null && instrument.ContractSize.HasValue ? instrument.ContractSize.Value : double.NaN;
                }
            }
        }
    }

    internal sealed partial class FendetixBookControl
    {
        /// <summary>Asks for the order's confirmation (as 007's book does): confirmed when the user never asks, else the dialog's answer.</summary>
        private bool ConfirmOrder(ref OrderRequest order, double price)
        {
            if (order == null)
                return false;
            order.Confirmed = beeSettings.brameDor.ManualOrders.NeverAskConfirm;
            return FrmOrderConfirmation.AskOrderConfirm(order, price, ref ConfirmPending);
        }

        /// <summary>This book has no smart-move settings: the order goes as built.</summary>
        private void ApplySmartMove(ref OrderRequest order)
        {
        }

        /// <summary>The price entered for a limit or stop order.</summary>
        private double GetStopPrice()
        {
            return PriceInput.CurrentValue;
        }

        // Handlers and refresh steps the pieces wire and call whose bodies no file holds: the least the callers need (nothing).
        private void OnRowMenuOpening(object sender, CancelEventArgs e) { }
        private void OnCopyMenuItemClick(object sender, EventArgs e) { }
        private void OnCancelMenuItemClick(object sender, EventArgs e) { }
        private void OnPasteMenuItemClick(object sender, EventArgs e) { }
        private void OnModifyMenuItemClick(object sender, EventArgs e) { }
        private void OnClearMenuItemClick(object sender, EventArgs e) { }
        private void OnRemoveMenuItemClick(object sender, EventArgs e) { }
        private void OnActionButtonClick(object sender, EventArgs e) { }
        private void OnStrikeLabelClick(object sender, EventArgs e) { }
        private void OnSymbolComboChanged(object sender, EventArgs e) { }
        private void OnCopyButtonClick(object sender, EventArgs e) { }
        private void OnShowOptionsCheckChanged(object sender, EventArgs e) { }
        private void OnAutoScrollCheckChanged(object sender, EventArgs e) { }
        private void RefreshOrders(object sender, EventArgs e) { }
        private void OnOrderColumnHeaderDoubleClick(object sender, GridColumnHeaderDoubleClickEventArgs e) { }
        private void OnOrderCellActivated(object sender, GridCellActivatedEventArgs e) { }
        private void OnGetCellValue(object sender, GridGetCellValueEventArgs e) { }
        private void OnMainGridEnter(object sender, EventArgs e) { }
        private void OnMainGridCellActivated(object sender, GridCellActivatedEventArgs e) { }
        private void RefreshSymbolLabel() { }
        private void RefreshTotalValue() { }
        private void RefreshPositionView() { }
        private void UpdatePriceChart() { }
    }
}
