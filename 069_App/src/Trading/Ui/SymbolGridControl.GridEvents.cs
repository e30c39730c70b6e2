/*
 * Serves a grid in virtual mode that lists preloaded symbols, filling rows on demand from
 * cachedSymbols rather than holding them as grid rows. on_showing sorts the cache and sets the
 * virtual row count, after which on_get_cell fills each requested row and stores its
 * PreloadedSymbolData in the row Tag. OnQueryOrderType later reads that Tag back to build a
 * SymbolSelection on the UI thread. Vertical scrolling restarts a one-shot refreshTimer whose
 * callback posts a column auto-size to the UI thread. A second consecutive Enter key-up selects
 * all rows and raises selectionChanged.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.SuperGrid;
using DefaultStyles;
using DevComponents.DotNetBar.SuperGrid.Style.New;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using static SymbolManagerConnector.UnderlyingGrid;
using DataFeed;
using beeUI;

namespace Trading.Ui
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        private void on_showing(object sender, GridEventArgs e)
        {
            SortPreloadedSymbols();
            // Setting the count to zero before the real count makes the grid re-request every row
            // through on_get_cell, even when the count is unchanged after sorting.
            activeGrid.SuperGrid.PrimaryGrid.VirtualRowCount = 0;
            activeGrid.SuperGrid.PrimaryGrid.VirtualRowCount = cachedSymbols != null ? cachedSymbols.Count : 0;
        }

        private void on_get_cell(object sender, GridVirtualRowEventArgs e)
        {
            // Rows outside the cache bounds are left empty, which also covers the cache shrinking
            // or becoming null after the row count was set.
            if (e == null || e.Index < 0 || cachedSymbols == null || e.Index >= cachedSymbols.Count)
                return;

            object data = cachedSymbols[e.Index];

            if (data == null)
                return;

            PreloadedSymbolData symData = data as PreloadedSymbolData;

            // The row keeps its source object so OnQueryOrderType can recover the symbol from the
            // row alone.
            e.GridRow.Tag = symData;

            foreach (object gridCell in e.GridRow.Cells)
            {
                if (!(gridCell is GridCell))
                    continue;

                if (((GridCell)gridCell).GridColumn == null)
                    continue;

                if (!(((GridCell)gridCell).GridColumn.Tag is GenericColumnTag))
                    continue;

                GenericColumnTag tag = (GenericColumnTag)((GridCell)gridCell).GridColumn.Tag;
                // Each column carries its field identity in its Tag, so column order does not
                // matter. A column whose ID has no case below keeps whatever value it had.
                switch ((SecuritiesColumns)tag.columnID)
                {
                    case SecuritiesColumns.SYMBOL:
                        (gridCell as GridCell).Value = symData.Symbol;
                        break;

                    case SecuritiesColumns.NAME:
                        (gridCell as GridCell).Value = symData.Name;
                        break;

                    case SecuritiesColumns.MARKET_ID:
                        (gridCell as GridCell).Value = symData.MarketID;
                        break;

                    case SecuritiesColumns.MARKET:
                        (gridCell as GridCell).Value = symData.MarketName;
                        break;

                    case SecuritiesColumns.SECTOR_ID:
                        (gridCell as GridCell).Value = symData.SectorID;
                        break;

                    case SecuritiesColumns.SECTOR:
                        (gridCell as GridCell).Value = (object)symData.SectorName;
                        break;

                    case SecuritiesColumns.CATEGORY_ID:
                        (gridCell as GridCell).Value = (object)symData.CategoryID;
                        break;

                    case SecuritiesColumns.CATEGORY:
                        (gridCell as GridCell).Value = symData.CategoryName;
                        break;

                    case SecuritiesColumns.LOT_SIZE:
                        (gridCell as GridCell).Value = (object)symData.LotSize;
                        break;

                    case SecuritiesColumns.POINT_VALUE:
                        (gridCell as GridCell).Value = (object)symData.PointValue;
                        break;

                    case SecuritiesColumns.USE_BIDASK:
                        (gridCell as GridCell).Value = (object)symData.UseBidAsk;
                        break;

                    case SecuritiesColumns.TICK_ID:
                        (gridCell as GridCell).Value = (object)symData.TickID;
                        break;

                    case SecuritiesColumns.TICK:
                        (gridCell as GridCell).Value = symData.TickName;
                        break;

                    case SecuritiesColumns.CURRENCY_ID:
                        (gridCell as GridCell).Value = (object)symData.CurrencyID;
                        break;

                    case SecuritiesColumns.CURRENCY:
                        (gridCell as GridCell).Value = (object)symData.CurrencyName;
                        break;

                    case SecuritiesColumns.ISIN:
                        (gridCell as GridCell).Value = (object)symData.Isin;
                        break;

                    case SecuritiesColumns.OWNER:
                        (gridCell as GridCell).Value = (object)symData.Owner;
                        break;

                    case SecuritiesColumns.TOTAL_RETURN:
                        (gridCell as GridCell).Value = symData.TotalReturn;
                        break;

                    case SecuritiesColumns.HAS_OPTIONS:
                        (gridCell as GridCell).Value = (object)symData.HasOptions;
                        break;

                    case SecuritiesColumns.EXPIRY:
                        (gridCell as GridCell).Value = (object)symData.Expiry;
                        break;
                }

                // A negative selectedSymbolId leaves selection alone. Otherwise each materialized
                // row is selected only if its ID matches, so other rows get deselected as they are
                // drawn. For example, with selectedSymbolId 42, only the row whose ID is 42 ends
                // up selected and is scrolled into view.
                if (selectedSymbolId >= 0)
                {
                    e.GridRow.IsSelected = symData.ID == selectedSymbolId;
                    if (e.GridRow.IsSelected)
                        e.GridRow.EnsureVisible(true);
                }
            }
        }


        private void on_got_focus_ex(object sender, GridScrollEventArgs e)
        {
            if (e == null || e.ScrollEventArgs == null)
                return;

            // Only vertical scrolling schedules a resize, since that is what brings new virtual
            // rows into view.
            if (e.ScrollEventArgs.ScrollOrientation != ScrollOrientation.VerticalScroll)
                return;

            if (refreshTimer == null)
                return;

            // A 500 ms due time with no period makes the timer fire once. Each further scroll
            // restarts the countdown, so scrolling at 0, 300 and 600 ms resizes once at 1100 ms.
            refreshTimer.Change(500, Timeout.Infinite);
        }

        private void on_key_up(object sender, KeyEventArgs e)
        {
            if (cachedSymbols == null)
                return;

            // Any other key breaks the sequence, so only two Enter releases in a row reach the
            // select-all below.
            if (e.KeyCode != Keys.Enter)
            {
                isEditing = false;
                return;
            }

            // The first Enter only arms the flag, so a single Enter does not trigger select-all.
            if (!isEditing)
            {
                isEditing = true;
                return;
            }

            activeGrid.SuperGrid.PrimaryGrid.SelectAll();

            EventHandler handler = selectionChanged;
            if (handler != null)
                handler.Invoke(this, EventArgs.Empty);
        }

        private void timer_Tick(object state)
        {
            // The timer is disarmed so it stays idle until the next vertical scroll restarts it.
            if (refreshTimer != null)
                refreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
            // The callback runs on a timer thread, so the resize is posted to the UI thread.
            if (IsDisposed || !IsHandleCreated)
                return;
            // BeginInvoke does not wait, so the timer thread returns at once while the UI thread
            // later sizes the columns to the current font.
            BeginInvoke(new MethodInvoker(() => beeUI.GridStyle.AutoSizeColumns(activeGrid.SuperGrid.PrimaryGrid, Font)));
        }

        /// <summary>
        /// Returns null when the control is disposed or disposing, when the row has no
        /// PreloadedSymbolData in its Tag, or when anything throws. orderParametersProvider is
        /// optional, and a null provider passes null order parameters.
        /// </summary>
        private SymbolSelection OnQueryOrderType(GridRow row)
        {
            try
            {
                if (IsDisposed || Disposing)
                    return null;

                // On the UI thread the selection is built directly. From any other thread the same
                // work goes through Invoke below.
                if (!InvokeRequired)
                {
                    PreloadedSymbolData ud = (row as DevComponents.DotNetBar.SuperGrid.GridElement).Tag as PreloadedSymbolData;

                    if (!(ud is null))
                    {
                        DataFeed.BrokerOrderParameters orderParams = orderParametersProvider == null ? null : orderParametersProvider();
                        return SymbolCache.BuildSymbolSelection(ud, orderParams);
                    }
                    else return null;
                }

                SymbolSelection rt = null;

                // Invoke blocks until the delegate has run on the UI thread, so rt is assigned
                // before it is returned.
                Invoke(new MethodInvoker(delegate ()
                {
                    PreloadedSymbolData ud = (row as DevComponents.DotNetBar.SuperGrid.GridElement).Tag as PreloadedSymbolData;
                    if (ud is null)
                        return;

                    DataFeed.BrokerOrderParameters orderParams = orderParametersProvider == null ? null : orderParametersProvider();
                    rt = SymbolCache.BuildSymbolSelection(ud, orderParams);
                }));

                return rt;
            }
            catch (Exception ex)
            {
                // Failures, including Invoke failing while the control is being torn down, are
                // logged and reported to the caller as no selection.
                zalneBex.Logger.DFIWBank.Error(ex);
                return null;
            }
        }
    }
}
