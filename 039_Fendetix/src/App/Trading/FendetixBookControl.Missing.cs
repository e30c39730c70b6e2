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

        // The handlers and refresh steps the constructor wires and the window messages call. Their bodies are the
        // futures book's (CtlFutureDOM.10-.15, the same book under other names, left out), read through this book's
        // controls: the row menu picks the price the profit and loss is valued at (bid, current, ask, deal, previous
        // day: BID, Current, ASK, LAST, PREV_SETTLE) or opens the order manager; the header label shows that menu; the
        // symbol combo raises the book's symbol change; the copy button asks the feed for a quote; the two check boxes
        // switch the quantity between amount and lots; the order grid is the depth grid (OrderIdColumn/OrderTypeColumn
        // the bid and ask offers, OrderSideColumn/OrderTimeColumn the bid and ask sizes, OrderPriceColumn/
        // OrderStatusColumn the bid and ask prices, as ResizeGridColumns lays them out) and its header's double click
        // shows or hides the offers columns.
        private void OnRowMenuOpening(object sender, CancelEventArgs e)
        {
            // One item at most is checked: the one of the current profit and loss price.
            ProfitLossPrice current = ProfitLossPriceType;
            copyMenuItem.Checked = current == ProfitLossPrice.BID;
            cancelMenuItem.Checked = current == ProfitLossPrice.Current;
            menuItem3.Checked = current == ProfitLossPrice.ASK;
            modifyMenuItem.Checked = current == ProfitLossPrice.LAST;
            menuItem5.Checked = current == ProfitLossPrice.PREV_SETTLE;
        }

        private void OnCopyMenuItemClick(object sender, EventArgs e) => SetProfitLossPrice(ProfitLossPrice.BID);
        private void OnCancelMenuItemClick(object sender, EventArgs e) => SetProfitLossPrice(ProfitLossPrice.Current);
        private void OnPasteMenuItemClick(object sender, EventArgs e) => SetProfitLossPrice(ProfitLossPrice.ASK);
        private void OnModifyMenuItemClick(object sender, EventArgs e) => SetProfitLossPrice(ProfitLossPrice.LAST);
        private void OnClearMenuItemClick(object sender, EventArgs e) => SetProfitLossPrice(ProfitLossPrice.PREV_SETTLE);

        /// <summary>Values the position at another price; the same price again changes nothing.</summary>
        private void SetProfitLossPrice(ProfitLossPrice price)
        {
            if (ProfitLossPriceType == price)
                return;
            ProfitLossPriceType = price;
            RefreshPositionView();
        }

        private void OnRemoveMenuItemClick(object sender, EventArgs e) => FireOpenOrderManager();

        /// <summary>The smart-move button: its two inputs are editable only while it is checked; its colours follow.</summary>
        private void OnActionButtonClick(object sender, EventArgs e)
        {
            QuantityInput2.Enabled = ActionButton.Checked;
            QuantityInput.Enabled = ActionButton.Checked;
            ActionButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            var colors = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            ActionButton.BackColor = ActionButton.Checked ? calneVo.Extensions.Inverse(colors.BaseColor) : colors.CanvasColor;
            ActionButton.ForeColor = calneVo.Extensions.Luminance(ActionButton.BackColor) > 127 ? System.Drawing.Color.Black : System.Drawing.Color.White;
            ActionButton.TextColor = ActionButton.ForeColor;
            ActionButton.Invalidate();
        }

        private void OnStrikeLabelClick(object sender, EventArgs e) => rowMenu.Show(System.Windows.Forms.Control.MousePosition);

        /// <summary>Raises the book's symbol change for a picked symbol other than the current one.</summary>
        private void OnSymbolComboChanged(object sender, EventArgs e)
        {
            beeUI.ComboItem item = SymbolCombo.SelectedItem as beeUI.ComboItem;
            if (item == null || Datafeed == null)
                return;
            SymbolSelection picked = item.Value as SymbolSelection;
            if (Datafeed.CompareRealtimeSymbols(SelectedSymbol.Value, picked) == 0)
                return;
            FireComboSelectionChanged(picked);
        }

        private void OnCopyButtonClick(object sender, EventArgs e) => Datafeed?.QuoteRequest(SymbolSelection);

        /// <summary>The amount check: the other check box is its opposite, and the quantity goes back to amounts from 1e-8 by 0.1.</summary>
        private void OnShowOptionsCheckChanged(object sender, EventArgs e)
        {
            if (isInitialized)
                return;
            AutoScrollCheck.Checked = !optionCheck.Checked;
            OrderQuantityInput.MinValue = 1.0E-8;
            OrderQuantityInput.Increment = 0.1;
            OrderQuantityInput.Value = 0.1;
            OrderQuantityInput.AutoSetIncrement = true;
            OrderQuantityInput.AutoSetDisplayFormat = true;
        }

        /// <summary>The lots check: the other check box is its opposite, and the quantity steps by the symbol's block size
        /// (from 0 by 1 without one); the caption is the symbol's quantity hint where it has one.</summary>
        private void OnAutoScrollCheckChanged(object sender, EventArgs e)
        {
            if (isInitialized)
                return;
            optionCheck.Checked = !AutoScrollCheck.Checked;
            SymbolSelection selection = SymbolSelection;
            if (selection != null && !string.IsNullOrEmpty(selection.QuantityFieldHint))
                TitleLabel.Text = selection.QuantityFieldHint;
            double blockSize = selection == null ? double.NaN : selection.OrdersQuantityBlockSize;
            bool withBlock = !double.IsNaN(blockSize);
            OrderQuantityInput.MinValue = withBlock ? blockSize : 0d;
            OrderQuantityInput.Increment = withBlock ? blockSize : 1d;
            OrderQuantityInput.Value = withBlock ? blockSize : 0d;
            OrderQuantityInput.AutoSetIncrement = !withBlock;
            OrderQuantityInput.AutoSetDisplayFormat = !withBlock;
        }

        /// <summary>The depth grid on entering: no cell stays selected and the focus goes back to the price box.</summary>
        private void RefreshOrders(object sender, EventArgs e) => LeaveGrid(OrderGrid);

        private void OnMainGridEnter(object sender, EventArgs e) => LeaveGrid(MainGrid);

        private void LeaveGrid(beeUI.beeSuperGrid grid)
        {
            grid.PrimaryGrid.SetSelectedCells(0, 0, grid.PrimaryGrid.VirtualRowCount, grid.PrimaryGrid.Columns.Count, false);
            grid.PrimaryGrid.SetActiveCell(null);
            if (grid.Focused)
                PriceInput.Focus();
        }

        private void OnOrderColumnHeaderDoubleClick(object sender, GridColumnHeaderDoubleClickEventArgs e)
        {
            IsActive = !IsActive;
            ResizeGridColumns();
        }

        // An activated cell leaves its grid at once (the futures book sends itself messages 1028 and 1029 for it); the
        // activation cleared by leaving does nothing more.
        private void OnOrderCellActivated(object sender, GridCellActivatedEventArgs e)
        {
            if (e?.NewActiveCell != null)
                RefreshOrders(this, EventArgs.Empty);
        }

        private void OnMainGridCellActivated(object sender, GridCellActivatedEventArgs e)
        {
            if (e?.NewActiveCell != null)
                OnMainGridEnter(this, EventArgs.Empty);
        }

        /// <summary>A depth cell's value: row 0's prices and sizes from the symbol's tick, the other rows' (and row 0's
        /// offers) from the depth; sizes are shown as amounts while the amount check is on. The cell keeps the value and
        /// whether it rose or fell (held for 100 ms) for its style.</summary>
        private void OnGetCellValue(object sender, GridGetCellValueEventArgs e)
        {
            if (e == null)
                return;
            e.Value = null;
            if (e.GridCell == null || e.GridCell.GridRow == null || !(e.GridCell.GridRow.Tag is int))
                return;
            try
            {
                int row = (int)e.GridCell.GridRow.Tag;
                GridColumn column = e.GridCell.GridColumn;
                bool ask = column == OrderStatusColumn || column == OrderTimeColumn || column == OrderTypeColumn;
                bool price = column == OrderPriceColumn || column == OrderStatusColumn;
                bool size = column == OrderSideColumn || column == OrderTimeColumn;
                bool offers = column == OrderIdColumn || column == OrderTypeColumn;
                if (row < 0 || row > Precision || !(price || size || offers))
                    return;
                CellInfo previous = e.GridCell.Tag as CellInfo;
                double value = double.NaN;
                Tick tick = row == 0 && SymbolSelection != null ? TickCache.GetCurrentSnapshot(SymbolSelection) : null;
                if (tick != null && (price || size))
                    value = price ? (ask ? tick.AskPrice : tick.BidPrice) : (ask ? tick.AskSize : tick.BidSize);
                MarketDepthItem item = null;
                if (Depth != null)
                    (ask ? Depth.AskOrders : Depth.BidOrders).TryGetValue(row, out item);
                if (item != null && (offers || row != 0))
                    value = offers ? item.Offers : price ? item.Price : item.Size;
                if (size && optionCheck.Checked)
                    value = Math.Round(DivideBySymbolFactor(value), 4);
                if (!calneVo.Extensions.IsValidPrice(value))
                {
                    if (row != 0 || offers)
                        e.GridCell.Tag = null;
                    return;
                }
                int now = Environment.TickCount;
                BookHighlightStatus status = BookHighlightStatus.Neutral;
                if (previous != null)
                {
                    if (calneVo.Extensions.IsValidPrice(previous.CurrentValue) && value != previous.CurrentValue)
                        status = value > previous.CurrentValue ? BookHighlightStatus.Positive : BookHighlightStatus.Negative;
                    else if (now - previous.TickTime < 100)
                    {
                        status = previous.Highlight;
                        now = previous.TickTime;
                    }
                }
                e.Value = value;
                e.GridCell.Tag = new CellInfo { CurrentValue = value, Highlight = status, TickTime = now };
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        /// <summary>The quantity of the symbol's working orders, coloured by its sign.</summary>
        private void RefreshSymbolLabel()
        {
            double pending = DataManager.GetPendingQty(SymbolSelection);
            ApplyLabelStyle(AskLabel, pending, false, (BookHighlightStatus)Math.Sign(pending), false, false);
        }

        /// <summary>The order's amount: the quantity at the effective price (the typed one for market orders, else the
        /// bid/ask mid or the one side quoted), converted while the amount check is on.</summary>
        private void RefreshTotalValue()
        {
            double orderPrice = PriceInput.CurrentValue;
            if (SymbolComboBox.SelectedItem is OrderType && (OrderType)SymbolComboBox.SelectedItem != OrderType.MARKET)
            {
                double askPrice = AskPrice.Value, bidPrice = BidPrice.Value;
                orderPrice = double.IsNaN(askPrice) ? bidPrice : double.IsNaN(bidPrice) ? askPrice : (askPrice + bidPrice) * 0.5;
            }
            double quantity = OrderQuantityInput.Value;
            double amount = quantity * orderPrice;
            if (optionCheck.Checked)
                amount = MultiplyBySymbolFactor(amount);
            ApplyLabelStyle(InfoLabel, amount, true, BookHighlightStatus.Neutral, false, false);
        }

        /// <summary>The position's quantity, average price and profit and loss at the chosen price (bid, ask, mid, or the
        /// side it closes against), falling back to the last trade.</summary>
        private void RefreshPositionView()
        {
            RefreshSymbolLabel();
            SymbolSelection selection = SymbolSelection;
            if (selection == null)
                return;
            double price = LastTradePrice.Value;
            double profitLoss = double.NaN;
            DataFeed.OpenPosition position = OpenPosition.Value;
            if (position != null)
            {
                double quantity = position.Quantity;
                BookHighlightStatus quantityStatus = (BookHighlightStatus)Math.Sign(quantity);
                if (selection.UseAmountAsQuantity)
                    quantity *= position.AveragePrice;
                ApplyLabelStyle(BidLabel2, quantity, false, quantityStatus, false, false);
                FormatHeader(TitleLabel2, position.AveragePrice, false, BookHighlightStatus.Neutral, false, true);
                BidLabel2.Tag = quantity;
            }
            else
            {
                ApplyLabelStyle(BidLabel2, 0d, false, BookHighlightStatus.Neutral, false, false);
                FormatHeader(TitleLabel2, 0d, false, BookHighlightStatus.Neutral, false, true);
                profitLoss = 0d;
                BidLabel2.Tag = null;
            }
            double bid = BidPrice.Value, ask = AskPrice.Value;
            switch (ProfitLossPriceType)
            {
                case ProfitLossPrice.BID:
                    if (bid > double.Epsilon) price = bid;
                    break;
                case ProfitLossPrice.ASK:
                    if (ask > double.Epsilon) price = ask;
                    break;
                case ProfitLossPrice.Mid:
                    if (ask > double.Epsilon && bid > double.Epsilon) price = (ask + bid) / 2;
                    else if (ask > double.Epsilon) price = ask;
                    else if (bid > double.Epsilon) price = bid;
                    break;
                case ProfitLossPrice.Close:
                    if (position != null && position.Quantity > 0 && bid > double.Epsilon) price = bid;
                    if (position != null && position.Quantity < 0 && ask > double.Epsilon) price = ask;
                    break;
            }
            if (double.IsNaN(price) || price < double.Epsilon)
            {
                double last = LastTradePrice.Value;
                price = last > double.Epsilon ? last : 0d;
            }
            if (position != null)
                profitLoss = position.GetProfitLoss(selection.PointValue * selection.LotSize, price);
            BookHighlightStatus profitStatus = (BookHighlightStatus)Math.Sign(profitLoss);
            if (optionCheck.Checked)
                FormatLabel(BidLabel, DivideBySymbolFactor(profitLoss), profitStatus, true);
            else
                ApplyLabelStyle(BidLabel, profitLoss, true, profitStatus, true, false);
        }

        /// <summary>Adds the latest tick's trade price to the price chart, keeping one point per two pixels (at most 200).</summary>
        private void UpdatePriceChart()
        {
            bool changed = false;
            Tick tick = LatestTick.Value;
            if (tick != null && !double.IsNaN(tick.Price))
            {
                PriceHistory.Add(tick.Price);
                changed = true;
            }
            int points = Math.Min((DepthChart.Size.Width - 16) / 2, 200);
            while (PriceHistory.Count > points && PriceHistory.Count > 0)
            {
                PriceHistory.RemoveAt(0);
                changed = true;
            }
            if (changed)
            {
                DepthChart.DataPoints = PriceHistory;
                DepthChart.InvalidateChart(false);
            }
        }
    }
}
