/*
 * Handles the symbol grid's virtual-mode events. When the data changes, the sort is applied and
 * the virtual row count is reset. Each row the grid then asks for is filled from filteredSymbols
 * by mapping each column's tag ID to a PreloadedSymbolData property. Vertical scrolling re-arms a
 * one-shot 500 ms timer, and RefreshColumnSizes, which has the TimerCallback shape, stops that
 * timer and auto-sizes the columns on the UI thread. Ctrl+A selects all rows, and
 * BuildSymbolSelection turns a row's stored record into a SymbolSelection, moving to the UI thread
 * when called from another thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;
using DataFeed;
using calneVo;
using zalneBex;
using beeUI;
using Obbeno.Resources;
using Obbeno.Properties;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridPanel : UserControl
    {

        #region Private methods

        void OnGridDataChanged(object sender, GridEventArgs e)
        {
            ApplySortOrder();
            // Setting the count to zero before the real value makes the grid see a change even
            // when the count stays the same, for example 40 rows re-sorted into 40 rows; a null
            // filteredSymbols leaves the grid empty.
            controlSet.Grid.PrimaryGrid.VirtualRowCount = 0;
            controlSet.Grid.PrimaryGrid.VirtualRowCount = (filteredSymbols != null) ? filteredSymbols.Count : 0;
        }

        void PopulateVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            // Fills one row on demand; a null argument, an index outside 0..Count-1, a null list
            // or a record that is not PreloadedSymbolData leaves the row untouched.
            if (e == null) return;

            if (e.RowIndex < 0)
                return;

            if (filteredSymbols == null)
                return;

            if (e.RowIndex >= filteredSymbols.Count)
                return;
            object record = filteredSymbols[e.RowIndex];
            if (!(record is PreloadedSymbolData))
                return;

            // The record is kept on the row so BuildSymbolSelection can get it back later from
            // gridRow.Tag.
            e.GridRow.Tag = record as PreloadedSymbolData;

            foreach (GridCell cell in ((IEnumerable<GridCell>)e.GridRow.Cells))
            {
                if (cell as GridCell == null)
                    continue;

                if ((cell as GridCell).GridColumn == null)
                    continue;

                // Only columns tagged with a GenericColumnTag are filled; its columnID picks the
                // property, and an ID with no case below leaves the cell's value as it was.
                GenericColumnTag columnTag = (cell as GridCell).GridColumn.Tag as GenericColumnTag;
                if (columnTag == null)
                    continue;

                SecuritiesColumns columnID = (SecuritiesColumns)columnTag.columnID;
                switch (columnID)
                {
                    case SecuritiesColumns.CATEGORY_ID:
                        (cell as GridCell).Value = (record as PreloadedSymbolData).CategoryID;
                        break;
                    case SecuritiesColumns.CATEGORY:
                        (cell as GridCell).Value = (record as PreloadedSymbolData).CategoryName;
                        break;
                    case SecuritiesColumns.CURRENCY_ID:
                        (cell as GridCell).Value = (record as PreloadedSymbolData).CurrencyID;
                        break;
                    case SecuritiesColumns.CURRENCY:
                        (cell as GridCell).Value = ((PreloadedSymbolData)record).CurrencyName;
                        break;
                    case SecuritiesColumns.MARKET:
                        (cell as GridCell).Value = ((PreloadedSymbolData)record).MarketName;
                        break;
                    case SecuritiesColumns.MARKET_ID:
                        (cell as GridCell).Value = ((PreloadedSymbolData)record).MarketID;
                        break;
                    case SecuritiesColumns.EXPIRY:
                        (cell as GridCell).Value = (record as PreloadedSymbolData).Expiry;
                        break;
                    case SecuritiesColumns.HAS_OPTIONS:
                        (cell as GridCell).Value = (record as PreloadedSymbolData).HasOptions;
                        break;
                    case SecuritiesColumns.ISIN:
                        (cell as GridCell).Value = (record as PreloadedSymbolData).Isin;
                        break;
                    case SecuritiesColumns.LOT_SIZE:
                        (cell as GridCell).Value = (record as PreloadedSymbolData).LotSize;
                        break;
                    case SecuritiesColumns.NAME:
                        (cell as GridCell).Value = ((PreloadedSymbolData)record).Name;
                        break;
                    case SecuritiesColumns.OWNER:
                        (cell as GridCell).Value = (record as PreloadedSymbolData).Owner;
                        break;
                    case SecuritiesColumns.POINT_VALUE:
                        (cell as GridCell).Value = ((PreloadedSymbolData)record).PointValue;
                        break;
                    case SecuritiesColumns.SECTOR_ID:
                        (cell as GridCell).Value = (record as PreloadedSymbolData).SectorID;
                        break;
                    case SecuritiesColumns.SECTOR:
                        (cell as GridCell).Value = ((PreloadedSymbolData)record).SectorName;
                        break;
                    case SecuritiesColumns.SYMBOL:
                        (cell as GridCell).Value = (record as PreloadedSymbolData).Symbol;
                        break;
                    case SecuritiesColumns.TICK:
                        (cell as GridCell).Value = ((PreloadedSymbolData)record).TickName;
                        break;
                    case SecuritiesColumns.TICK_ID:
                        (cell as GridCell).Value = (record as PreloadedSymbolData).TickID;
                        break;
                    case SecuritiesColumns.USE_BIDASK:
                        (cell as GridCell).Value = (record as PreloadedSymbolData).UseBidAsk;
                        break;

                }

                // A non-negative rowCount is compared with the record's ID rather than with the
                // row index; the matching row is selected and scrolled into view, and every other
                // populated row is deselected.
                if (rowCount >= 0)
                {
                    e.GridRow.IsSelected = (record as PreloadedSymbolData).ID == rowCount;
                    if (e.GridRow.IsSelected)
                        ((GridElement)e.GridRow).EnsureVisible(true);
                }
            }
        }

        void OnGridScrolled(object sender, GridScrollEventArgs e)
        {
            if (e == null)
                return;
            if (e.ScrollEventArgs == null)
                return;
            // Only vertical scrolling is handled; horizontal scroll events return without touching
            // the timer.
            if (e.ScrollEventArgs.ScrollOrientation != ScrollOrientation.VerticalScroll)
                return;


            System.Threading.Timer timer = controlSet.RefreshTimer;
            // Change(500, -1) schedules a single firing 500 ms later with no repeat; each further
            // scroll pushes it back, so the resize waits until scrolling pauses.
            if (timer != null)
                timer.Change(500, -1);
        }

        void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (filteredSymbols == null)
                return;

            switch (e.KeyCode)
            {
                case Keys.Enter:
                    break;
                case Keys.A:
                    // Ctrl+A selects every row; plain A and Enter do nothing here, and no key is
                    // handled while filteredSymbols is null.
                    if (e.Control)
                    {
                        controlSet.Grid.PrimaryGrid.SelectAll();
                    }
                    break;

            }

        }

        void RefreshColumnSizes(object state)
        {
            // A System.Threading.Timer fires on a pool thread, so this method first disables the
            // timer, returns if the control is disposed or has no handle (BeginInvoke needs one),
            // and queues the auto-size onto the UI thread without waiting for it.
            controlSet.RefreshTimer?.Change(-1, -1);
            if (IsDisposed || !IsHandleCreated)
                return;
            BeginInvoke(new MethodInvoker(() => beeUI.GridStyle.AutoSizeColumns(controlSet.Grid.PrimaryGrid, this.Font)));
        }

        SymbolSelection BuildSymbolSelection(GridRow gridRow)
        {
            object info = null, orderType, symbolSelection = null;
            RowSelectionHandler handler = new RowSelectionHandler();
            handler.Panel = this;
            handler.Row = gridRow;

            try
            {
                // A disposed control or one without a handle yields null, because Invoke needs a
                // live handle.
                if (IsDisposed)
                    return null;
                if (!IsHandleCreated)
                    return null;

                // Off the UI thread, the work goes to a RowSelectionHandler holding this panel and
                // the row; its Selection is cleared first, Invoke blocks until the handler
                // finishes on the UI thread, and whatever Selection then holds is returned.
                if (InvokeRequired)
                {
                    handler.Selection = null;
                    Invoke(new MethodInvoker(handler.UpdateSelection));
                    return handler.Selection;
                }
                else
                    info = gridRow.Tag as PreloadedSymbolData;


                if (info == null)
                    return null;
                // ModelFactory is optional. When it returns a SymbolStore.SymbolContext, its
                // Parameters feed the build and its Index becomes the OrderType; otherwise null
                // parameters are passed and OrderType keeps its built value.
                orderType = this.ModelFactory?.Invoke();
                symbolSelection = SymbolStore.BuildSymbolSelection(info as PreloadedSymbolData, orderType is SymbolStore.SymbolContext ? ((SymbolStore.SymbolContext)orderType).Parameters : null);
                if (orderType is SymbolStore.SymbolContext)
                    (symbolSelection as SymbolSelection).OrderType = ((SymbolStore.SymbolContext)orderType).Index;
                return (symbolSelection as SymbolSelection);

            }
            catch (Exception ex)
            {
                // Any failure, including one passed back through Invoke, is logged and returned as
                // null, so callers must read null as no selection.
                Logger.DFObbeno.Error(ex);
                return null;
            }
        }

        #endregion

    }
}
