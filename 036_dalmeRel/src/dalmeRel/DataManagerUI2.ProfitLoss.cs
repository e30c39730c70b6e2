/*
 * Builds the watchlist grid's columns and keeps the profit/loss column of nested rows current.
 * SubscribeProfitLoss asks a row's tag for its profit/loss through a callback. UpdateRowCells
 * writes one row's price, change and profit/loss cells. ApplyRowValues then climbs through the
 * parent rows, overwriting each ancestor's profit/loss cell with SumProfitLoss's recursive total
 * of its descendants.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using lorreRia;
using beeUI;
using Support;
using System;
using System.Drawing;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist
    {
        private void BuildColumns(GridPanel e)
        {
            if (e == null) return;

            // Both the panel's columns and columnsByKey are cleared so a rebuild starts empty and
            // keys are not carried over from an earlier build.
            e.Columns.Clear();
            columnsByKey.Clear();

            var frozenCount = 0;
            var i = 0;

            foreach (var columnTag in columnTags)
            {
                var columnID = (ColumnId)columnTag.columnID;
                var col = ProgressForm.GetGridColumn(columnTag, 595, 525) as GridColumn;

                // Skipped tags get no display index, so the indices of the columns that are added
                // stay contiguous from 0.
                if (col == null) continue;

                columnsByKey.Add(columnID, col);
                col.DisplayIndex = i++;
                e.Columns.Add(col);

                // The profit/loss column is still created and registered, only hidden, when
                // mainTableLayout is not visible.
                if (!mainTableLayout.Visible && columnID == ColumnId.ProfitLoss)
                {
                    col.Visible = false;
                }

                // Frozen is counted across all added columns and applied once after the loop as
                // FrozenColumnCount.
                frozenCount += columnTag.Frozen ? 1 : 0;

                var editor = col.EditControl as GridMicroChartEditControl;

                if (editor != null && columnID == ColumnId.MicroChart)
                {
                    editor.ChartType = eMicroChartType.LineChart;
                    dalmeRel.Properties.Resources.SetLineChartOptions(editor.LineChartStyle, false, 520, 561);
                    editor.LineChartStyle.DrawControlLine1 = false;
                    SettingsForm.SetDrawControlLine(editor.LineChartStyle, false, 655, 'ʁ');
                    dalmeRel.Properties.Resources.SetLineChartOptions(editor.LineChartStyle, false, 827, 769);

                    editor.LineChartStyle.HighPointColor = SettingsForm.PickColor(119, '\r');
                    editor.LineChartStyle.LastPointColor = System.Drawing.Color.White;
                    editor.LineChartStyle.LineColor = System.Drawing.Color.White;
                    editor.LineChartStyle.LowPointColor = System.Drawing.Color.Red;

                    // The chart is fitted inside the row, e.g. a default row height of 30 gives an
                    // editor height of 19; a height of zero or less leaves the editor height
                    // unchanged.
                    if (symbolGrid.PrimaryGrid.DefaultRowHeight > 0)
                    {
                        var height = symbolGrid.PrimaryGrid.DefaultRowHeight - 11;
                        editor.Height = height;
                    }
                }
                if (columnID == ColumnId.Notes)
                {
                    // Auto-sizing is switched off here before the width is fixed at 80, ahead of
                    // the AutoSizeColumns pass at the end.
                    col.AutoSizeMode = ColumnAutoSizeMode.None;
                    col.Width = 80;
                }
            }

            e.EnableRowFiltering = true;
            e.FrozenColumnCount = frozenCount;
            GridStyle.AutoSizeColumns(e, this.Font);
        }

        /// <summary>
        /// Recursively totals the tag values of every descendant row, not of e itself. For children
        /// A (5) and B (-2), where B has a child C (1), the result is 5 - 2 + 1 = 4. A null row
        /// gives 0.
        /// </summary>
        private double SumProfitLoss(GridRow e)
        {
            if (e == null)
            {
                return 0.0;
            }

            double sum = 0;

            foreach (GridRow row in e.Rows)
            {
                var tag = row.Tag as lorreRia.RowTag;

                if (tag != null)
                {
                    sum += dalmeRel.Properties.Resources.GetRowValue(tag, 330, 'Ũ');
                }

                // Child rows without a RowTag add nothing themselves but are still descended into.
                sum += SumProfitLoss(row);
            }

            return sum;
        }

        private void ApplyRowValues(DevComponents.DotNetBar.SuperGrid.GridRow e, bool update)
        {
            if (e == null)
            {
                return;
            }

            // Recursion ends when the parent is not a GridRow, such as at the top level, or when
            // the parent has no profit/loss cell.
            var rows = e.Parent as DevComponents.DotNetBar.SuperGrid.GridRow;
            if (rows == null)
                return;

            double sum = SumProfitLoss(rows);

            var c_cell = FindCell(rows, ColumnId.ProfitLoss);

            if (c_cell == null)
                return;

            // Aggregated parent rows are given an empty currency symbol.
            SetCellValue(c_cell, sum, update, string.Empty);
            ApplyRowValues(rows, update);
        }
        private static void SetCellValue(DevComponents.DotNetBar.SuperGrid.GridCell e, double sum, bool update, string currencyFromString)
        {
            var c_cell = e as beeUI.CurrencyGridCell;

            if (c_cell != null)
            {
                // The symbol is assigned only when it differs from the current one.
                if (string.Compare(c_cell.CurrencySymbol, currencyFromString) != 0)
                {
                    c_cell.CurrencySymbol = currencyFromString;
                }
            }

            e.Value = sum;
        }
        private void SubscribeProfitLoss(DevComponents.DotNetBar.SuperGrid.GridRow rows, bool update)
        {
            // The row and flag reach the callback through this state object, which exposes
            // EnqueueRowUpdate as the Action passed to the tag.
            var state = new ProfitLossCallbackState();
            state.Owner = this;
            state.Row = rows;
            state.Selected = update;

            if (state.Row == null)
            {
                return;
            }

            var tag = state.Row.Tag as lorreRia.RowTag;

            if (tag == null)
            {
                return;
            }

            tag.GetProfitLoss(new Action<double>(state.EnqueueRowUpdate));
        }


        #region indicating the switching in currencies and calculating the new overall in each row of rows

        private void UpdateRowCells(DevComponents.DotNetBar.SuperGrid.GridRow e, bool update, double profitForItemInUS)
        {
            if (e == null)
            {
                return;
            }

            var tag = e.Tag as RowTag;

            if (tag == null)
            {
                return;
            }

            SetCellValue(e, ColumnId.Last,
                dalmeRel.Resources.DataManager.RoundValue(dalmeRel.Properties.Resources.GetRowPrice(tag, 289, 'Ě'), frmDataManagerIndicatorParameters2.GetBarCount(tag, 177, 130) + 1, 773, 768), true);
            SetCellValue(e, ColumnId.Change,
                dalmeRel.Resources.DataManager.RoundValue(dalmeRel.Resources.DataManagerUI2.GetRowPriceValue(tag, 390, 'ǜ'), 4, 617, 620), true);
            var currency_CELL = FindCell(e, ColumnId.ProfitLoss);
            // The symbol name from the chart selection is the default. A currency found under
            // OrdersQuantityCurrencyID replaces it with that currency's Symbol.
            string cs = dalmeRel.Resources.frmWatchlistMoneyManagement.GetSymbolName(frmDataManagerIndicatorParameters2.GetChartSelection(tag, 692, 767).SymbolSelection, 447, 409);
            SymbolManagerConnector.CurrencyDescription ff;
            if (!SymbolManagerConnector.Connection.currencies.TryGetValue(frmDataManagerIndicatorParameters2.GetChartSelection(tag, 905, 962).SymbolSelection.OrdersQuantityCurrencyID, out ff))
            {
                ff = null;
            }
            if (ff != null)
            {
                cs = ff.Symbol;
            }

            SetCellValue(currency_CELL, profitForItemInUS, update, cs);
            // Parent totals are recomputed after this row's own cell is written, so the sums
            // include the new value.
            ApplyRowValues(e, update);
            dataManagerState.IsRefreshing.Value = true;
        }
        #endregion
    }
}
