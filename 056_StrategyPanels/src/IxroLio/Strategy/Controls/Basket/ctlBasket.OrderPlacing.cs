/*
 * Fills basket grid rows from Trade objects and exposes sizing and order actions for the grid.
 * FillTradeRow stores the trade in the row's Tag, works out one mark price, then writes each
 * visible tagged column by its ColumnId and repaints the row. GetIdealHeight and GetIdealWidth add
 * up PrimaryGrid row heights and column widths. The four public actions each pass the result of
 * GetSelectedTrades to a single helper.
 */
using galdaLio;
using galdaLio.Analysis;
using galdaLio.Trades;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TWS = DataFeed.IB.Interaction;
using galdaLio.Strategies;
using IxroLio.Strategy.Forms;
using IxroLio.Strategy.Controls.Views;

namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket : AbstractPartControl
    {
        #region Module - Instance/Local procedures and function

        /// <summary>
        /// Returns without changes if the row or trade is null; otherwise the mark price is
        /// computed once before the column loop so the UserPrice and MarkPrice cells share it.
        /// </summary>
        private void FillTradeRow(GridRow row, Trade pTrade)
        {
            if (row == null || pTrade == null) return;
            row.Tag = pTrade;
            double quantity = pTrade.GetQuantity();
            // Stays 0 when the trade has no security, so the UserPrice fallback is 0 and the
            // MarkPrice cell is blanked.
            double markPrice = 0;
            if (pTrade.Security != null)
            {
                // A positive quantity reads the ask price from SharedWrapper, anything else uses
                // Last; an ask below Epsilon also falls back to Last, e.g. quantity 10 with ask 0
                // shows Last.
                markPrice = quantity > 0 ? TWS.SharedWrapper.GetAskPrice(pTrade.Security) : pTrade.Security.Last;
                if (markPrice < double.Epsilon)
                    markPrice = pTrade.Security.Last;
            }
            foreach (GridColumn column in row.GridPanel.Columns)
            {
                // Hidden columns are skipped, so their cells keep whatever value they held before.
                if (!column.Visible) continue;

                GenericColumnTag tButtonTag = column.Tag as GenericColumnTag;
                if (tButtonTag == null) continue;
                ColumnId tColumnID = (ColumnId) tButtonTag.columnID;

                switch (tColumnID)
                {
                    case ColumnId.Security:
                        row.Cells[column].Value = pTrade.Security == null ? string.Empty : pTrade.Security.Name;
                        break;
                    case ColumnId.Color:
                        row.Cells[column].Value = pTrade.Security == null ? Color.Empty : pTrade.Security.LegColor;
                        break;
                    case ColumnId.Quantity:
                        // The row held in strategyState.GridRow keeps its current Quantity and
                        // UserPrice cells instead of taking the trade's values.
                        if (row != strategyState.GridRow)
                            row.Cells[column].Value = quantity;
                        break;
                    case ColumnId.LimitPrice:
                        row.Cells[column].Value = galdaLio.Trades.Trade.TradeLimitPriceString(pTrade.RequestPriceType);
                        break;
                    case ColumnId.UserPrice:
                        {
                            if (row != strategyState.GridRow)
                            {
                                Double userPrice = pTrade.RequestUserPrice;
                                // A user price of zero is replaced by the mark price, e.g.
                                // RequestUserPrice 0 and mark 101.5 gives the text "101.5",
                                // formatted with the invariant culture so the decimal separator is
                                // a dot.
                                if (userPrice < double.Epsilon)
                                    userPrice = markPrice;
                                row.Cells[column].Value = userPrice.ToString(CultureInfo.InvariantCulture);
                            }
                        }
                        break;
                    case ColumnId.MarkPrice:
                        {
                            PriceGridCell cell = row.Cells[column] as PriceGridCell;
                            // When the cell is not a PriceGridCell, continue moves to the next
                            // column and the cell is left unchanged.
                            if (!(cell is PriceGridCell)) continue;
                            // Only a positive mark price is shown; otherwise the cell is emptied
                            // and TestResetHighligh is called on it.
                            if (markPrice > double.Epsilon)
                            {
                                cell.Value = markPrice;
                            }
                            else
                            {
                                cell.Value = string.Empty;
                                cell.TestResetHighligh();
                            }
                        }
                        break;
                    case ColumnId.OrderStatus:
                        row.Cells[column].Value = galdaLio.Trades.Trade.OrderStatusString(pTrade.OrderStatus);

                        break;
                }
            }

            row.InvalidateRender();
        }
        #endregion
        #region Module - Public
        /// <summary>
        /// Uses DefaultRowHeight for every row rather than each row's own height, e.g. hidden
        /// title, header 24, default 20 and 3 rows gives 84.
        /// </summary>
        public int GetIdealHeight()
        {
            int rc = 0;

            if (Grid.PrimaryGrid.Title.Visible)
                rc += Grid.PrimaryGrid.Title.RowHeight;
            rc += Grid.PrimaryGrid.ColumnHeader.RowHeight;
            rc += Grid.PrimaryGrid.DefaultRowHeight * Grid.PrimaryGrid.Rows.Count;

            return rc;
        }

        /// <summary>
        /// Adds the widths of all columns, including hidden ones, since Visible is not checked.
        /// </summary>
        public int GetIdealWidth()
        {
            int rc = 0;
            foreach (GridColumn column in Grid.PrimaryGrid.Columns)
            {
                rc += column.Width;
            }

            return rc;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void CancelAll() => LogTrades(GetSelectedTrades());

        /// <summary>
        /// Returns the helper's bool result and passes its error flag back through the out
        /// parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public bool PlacePaperTradingAll(out bool error) => CheckTrades(GetSelectedTrades(), out error);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void PlaceRealMarketAll() => NotifyFlattened(GetSelectedTrades());

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void PlaceRealMarketCombo() => CheckTradeBrokerAccounts(GetSelectedTrades());
        #endregion
    }
}
