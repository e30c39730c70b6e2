/*
 * Backs a virtual-mode grid of preloaded symbols: on load the row count comes from
 * filteredSymbols, and each visible row is filled on demand from the list entry at its index by
 * switching on the column tag's ID. Vertical scrolling re-arms the one-shot refreshTimer, whose
 * callback stops it and posts a column auto-size to the UI thread. The Enter key uses
 * controlSet.IsBound as a two-step flag before it fires the click handler. GetSelectedSymbol moves
 * itself onto the UI thread and builds a selection from the symbol stored on a row. The methods
 * share filteredSymbols, selectedSymbolId, refreshTimer and controlSet.
 */
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Windows.Forms;
using static SymbolManagerConnector.UnderlyingGrid;

namespace SymbolGrid;

/// <summary>
///     User control for symbols browsing
/// </summary>
internal sealed partial class SymbolGridPanel : UserControl
{
    /// <summary>
    ///     event of list presentation
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnGridLoaded(object sender, GridEventArgs e)
    {
        PrepareGrid();
        GridHelper.SetVirtualRowCount(symbolGrid.PrimaryGrid, 0, 350, 276);

        // The final row count follows the filtered list: 120 filtered symbols give 120 virtual
        // rows, and a null list gives 0.
        symbolGrid.PrimaryGrid.VirtualRowCount = filteredSymbols != null ? filteredSymbols.Count : 0;
    }

    private void PopulateVirtualRow(object sender, GridVirtualRowEventArgs e)
    {
        // A missing list or an index outside 0..Count-1 leaves the row unfilled instead of
        // throwing.
        if (e == null || e.Index < 0 || filteredSymbols == null || e.Index >= filteredSymbols.Count)
        {
            return;
        }

        // Entries of any other type are skipped, so their rows stay blank and untagged.
        if (filteredSymbols[e.Index] is not PreloadedSymbolData symbol)
        {
            return;
        }

        // The symbol is stored on the row so that later code, such as GetSelectedSymbol, can read
        // the symbol back from the row.
        e.GridRow.Tag = symbol;

        foreach (GridCell cell in e.GridRow.Cells)
        {
            // Only cells that have a grid column whose tag is a GenericColumnTag get a value;
            // other cells are left as they are.
            if (cell != null &&
                ContractSerializer.GetGridColumn(cell, 922, 'Ϭ') != null &&
                GetElementTag(ContractSerializer.GetGridColumn(cell, 338, 'Ĥ'), 508, 394) is GenericColumnTag tag)
            {
                // Column IDs that match no case below leave the cell value unchanged.
                var column = (SecuritiesColumns)tag.columnID;
                switch (column)
                {
                    case SecuritiesColumns.CategoryColumn:
                        SetCellValue(cell, symbol.CategoryName, 304, 'ů');

                        break;
                    case SecuritiesColumns.CategoryIDColumn:
                        SetCellValue(cell, symbol.CategoryID, 763, 'ʤ');

                        break;
                    case SecuritiesColumns.CurrencyColumn:
                        SetCellValue(cell, symbol.CurrencyName, 425, 'Ƕ');

                        break;
                    case SecuritiesColumns.CurrencyIDColumn:
                        SetCellValue(cell, symbol.CurrencyID, 844, '̓');

                        break;
                    case SecuritiesColumns.ExpiryColumn:
                        SetCellValue(cell, symbol.Expiry, 949, 'Ϫ');

                        break;
                    case SecuritiesColumns.OptionsColumn:
                        SetCellValue(cell, symbol.HasOptions, 598, 'ȉ');

                        break;
                    case SecuritiesColumns.ISINColumn:
                        SetCellValue(cell, symbol.Isin, 633, 'Ȧ');

                        break;
                    case SecuritiesColumns.LotSizeColumn:
                        SetCellValue(cell, symbol.LotSize, 423, 'Ǹ');

                        break;
                    case SecuritiesColumns.MarketColumn:
                        SetCellValue(cell, symbol.MarketName, 357, 'ĺ');

                        break;
                    case SecuritiesColumns.MarketIDColumn:
                        SetCellValue(cell, symbol.MarketID, 603, 'Ȅ');

                        break;
                    case SecuritiesColumns.DescriptionColumn:
                        SetCellValue(cell, symbol.Name, 312, 'ŧ');

                        break;
                    case SecuritiesColumns.OwnerColumn:
                        SetCellValue(cell, symbol.Owner, 284, 'Ń');

                        break;
                    // These columns assign the value directly rather than through SetCellValue.
                    case SecuritiesColumns.PointValueColumn:
                        cell.Value = symbol.PointValue;

                        break;
                    case SecuritiesColumns.SectorColumn:
                        cell.Value = symbol.SectorName;

                        break;
                    case SecuritiesColumns.SectorIDColumn:
                        cell.Value = symbol.SectorID;

                        break;
                    case SecuritiesColumns.SymbolColumn:
                        cell.Value = symbol.Symbol;

                        break;
                    case SecuritiesColumns.TickColumn:
                        cell.Value = symbol.TickName;

                        break;
                    case SecuritiesColumns.TickIDColumn:
                        cell.Value = symbol.TickID;

                        break;
                    case SecuritiesColumns.UseBidAndAskColumn:
                        cell.Value = symbol.UseBidAsk;

                        break;
                }

                // A negative selectedSymbolId leaves row selection untouched. Otherwise, with
                // selectedSymbolId 42, only the row holding symbol 42 is selected and scrolled
                // into view, and other rows are deselected. The check sits inside the cell loop,
                // so it repeats for each matched cell.
                if (selectedSymbolId >= 0)
                {
                    e.GridRow.IsSelected = symbol.ID == selectedSymbolId;
                    if (e.GridRow.IsSelected)
                    {
                        e.GridRow.EnsureVisible(true);
                    }
                }
            }
        }
    }

    /// <summary>
    ///     event of virtual scrolling
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnGridScroll(object sender, GridScrollEventArgs e)
    {
        // Horizontal scrolling does not trigger a column resize.
        if (e != null && e.ScrollEventArgs != null &&
            e.ScrollEventArgs.ScrollOrientation == ScrollOrientation.VerticalScroll)
        {
            // The due time is 500 ms and the period is -1, so the timer fires once. Each further
            // vertical scroll event pushes that time back, so the resize runs 500 ms after the
            // last scroll.
            refreshTimer?.Change(500, -1);
        }
    }

    /// <summary>
    ///     direct way selection by keys
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnGridKeyDown(object sender, KeyEventArgs e)
    {
        // Without a list there is nothing to act on, and the binding flag keeps its state.
        if (filteredSymbols == null)
        {
            return;
        }

        // Enter works in two steps: the first Enter only sets IsBound, and a second consecutive
        // Enter selects the rows and fires ClickHandler. Any other key clears the flag, so Enter,
        // Down, Enter fires no click.
        if (e.KeyCode == Keys.Enter)
        {
            if (controlSet.IsBound)
            {
                RequestDispatcher.SelectAllRows(symbolGrid.PrimaryGrid, 'Ù', 218);
                controlSet.ClickHandler?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                controlSet.IsBound = true;
            }
        }
        else
        {
            controlSet.IsBound = false;
        }
    }

    /// <summary>
    ///     Stops the refresh timer and fits the column widths
    /// </summary>
    private void ResetColumnWidths(object state)
    {
        // A due time and period of -1 stop the timer until the next vertical scroll re-arms it.
        refreshTimer?.Change(-1, -1);

        // The callback runs on a timer thread, so the resize is posted to the UI thread.
        if (IsDisposed || !IsHandleCreated)
            return;
        // BeginInvoke on a disposed control or one without a handle throws, which is why the check
        // above returns early.
        BeginInvoke(new MethodInvoker(() => GridStyle.AutoSizeColumns(symbolGrid.PrimaryGrid, Font)));
    }

    /// <summary>
    ///     Create symbol selection based on data in current grid row
    /// </summary>
    /// <param name="gridRow">Row bringing the data</param>
    /// <param name="orderParameters">Standard buy/ sell order params for parent order</param>
    /// <returns>
    ///     Symbol selection or null when the control is not available or the row holds no symbol data.
    /// </returns>
    private SymbolSelection GetSelectedSymbol(
        GridRow gridRow,
        BrokerOrderParameters orderParameters)
    {
        // Any exception is logged and turned into a null result, so callers only need to handle
        // null.
        try
        {
            // When either check returns true, no selection is built.
            if (IB.ctlBookSettings.IsControlDisposed(this, 400, 467) ||
                LoadingForm.IsControlUsable(this, 1013, '΄'))
            {
                return null;
            }

            // When called off the UI thread, the method runs itself again through InvokeOnControl
            // and returns the result captured by the lambda.
            if (base.InvokeRequired)
            {
                SymbolSelection selection = null;
                InvokeOnControl(this, new MethodInvoker(() => selection = GetSelectedSymbol(gridRow, orderParameters)), 'ˍ', 647);

                return selection;
            }

            // A row whose tag is not a PreloadedSymbolData, such as a row that was never
            // populated, yields null.
            var symbolData = GetElementTag(gridRow, 1001, 927) as PreloadedSymbolData;
            if (symbolData == null)
            {
                return null;
            }

            // The order parameters are passed through unchanged and combined with the row's symbol
            // data.
            return SymbolCache.BuildSymbolSelection(symbolData, orderParameters);
        }
        catch (Exception e)
        {
            zalneBex.Logger.DFIB.Error(e);

            return null;
        }
    }
}
