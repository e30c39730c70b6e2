/*
 * Fills a virtual-mode grid from the preloaded symbol list, writing each row's cells by the column
 * ID kept in the column tag and selecting the row whose record ID equals
 * `gridAccessor.PollInterval`. Grid initialization applies the sort order and sets the virtual row
 * count from the list size. Vertical scrolling rearms a one-shot timer whose callback stops it and
 * posts column auto-sizing to the UI thread. Enter refreshes only once the filter flag is already
 * set. `GetSymbolSelection` turns a row's stored record into a `SymbolSelection` on the UI thread.
 */
using System;
using System.Windows.Forms;

using Logger = zalneBex.Logger;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;
using SmData = SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData;

namespace App.Trading
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        private void OnGridInitialized(object sender, GridEventArgs e)
        {
            ApplySortOrder();
            // Dropping the count to zero first makes the next assignment a real change even when
            // the list size equals the old count.
            gridAccessor.ResultGrid.PrimaryGrid.VirtualRowCount = 0;
            gridAccessor.ResultGrid.PrimaryGrid.VirtualRowCount = PreloadedSymbols == null ? 0 : PreloadedSymbols.Count;
        }

        /// <summary>
        /// Runs per visible row and leaves the row untouched when the index is out of range or the
        /// list entry is not an `SmData`.
        /// </summary>
        private void FillVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            if (e == null) return;
            if (e.Index < 0) return;
            if (PreloadedSymbols == null) return;
            if (e.Index >= PreloadedSymbols.Count) return;

            object v = PreloadedSymbols[e.Index];
            if (!(v is SmData)) return;

            SmData s = v as SmData;
            // The record kept in the row tag is what `GetSymbolSelection` reads later.
            e.GridRow.Tag = s;

            foreach (GridCell cel in e.GridRow.Cells)
            {
                if (cel == null) continue;
                if (cel.GridColumn == null) continue;
                // Cells whose column has no `GenericColumnTag`, or whose ID has no case below,
                // keep their current value.
                beeUI.GenericColumnTag cel_tag = cel.GridColumn.Tag as beeUI.GenericColumnTag;
                if (cel_tag == null) continue;
                SecuritiesColumns columnID = (SecuritiesColumns)cel_tag.columnID;
                switch (columnID)
                {
                    case SecuritiesColumns.Symbol:
                        cel.Value = s.Symbol;
                        break;
                    case SecuritiesColumns.CategoryName:
                        cel.Value = s.CategoryName;
                        break;
                    case SecuritiesColumns.CategoryID:
                        cel.Value = s.CategoryID;
                        break;
                    case SecuritiesColumns.CurrencyName:
                        cel.Value = s.CurrencyName;
                        break;
                    case SecuritiesColumns.CurrencyID:
                        cel.Value = s.CurrencyID;
                        break;
                    case SecuritiesColumns.Expiry:
                        cel.Value = s.Expiry;
                        break;
                    case SecuritiesColumns.HasOptions:
                        cel.Value = s.HasOptions;
                        break;
                    case SecuritiesColumns.ISIN:
                        cel.Value = s.Isin;
                        break;
                    case SecuritiesColumns.LotSize:
                        cel.Value = s.LotSize;
                        break;
                    case SecuritiesColumns.MarketName:
                        cel.Value = s.MarketName;
                        break;
                    case SecuritiesColumns.MarketID:
                        cel.Value = s.MarketID;
                        break;
                    case SecuritiesColumns.Name:
                        cel.Value = s.Name;
                        break;
                    case SecuritiesColumns.Owner:
                        cel.Value = s.Owner;
                        break;
                    case SecuritiesColumns.PointValue:
                        cel.Value = s.PointValue;
                        break;
                    case SecuritiesColumns.SectorName:
                        cel.Value = s.SectorName;
                        break;
                    case SecuritiesColumns.SectorID:
                        cel.Value = s.SectorID;
                        break;
                    case SecuritiesColumns.TickName:
                        cel.Value = s.TickName;
                        break;
                    case SecuritiesColumns.TickID:
                        cel.Value = s.TickID;
                        break;
                    case SecuritiesColumns.UseBidAsk:
                        cel.Value = s.UseBidAsk;
                        break;
                }

                // A negative `PollInterval` means no row should be selected. For example, with
                // `PollInterval` 42 a row whose record ID is 42 is selected and scrolled into
                // view, and any other row is deselected. This runs for every tagged cell, not once
                // per row.
                if (gridAccessor.PollInterval < 0) continue;
                e.GridRow.IsSelected = s.ID == gridAccessor.PollInterval;
                if (e.GridRow.IsSelected) e.GridRow.EnsureVisible(true);
            }
        }

        private void OnGridScrolled(object sender, GridScrollEventArgs e)
        {
            if (e == null) return;
            ScrollEventArgs scrl = e.ScrollEventArgs;
            if (scrl == null) return;
            if (scrl.ScrollOrientation != ScrollOrientation.VerticalScroll) return;
            if (gridAccessor.RefreshTimer == null) return;
            // Fires once after 500 ms. Each further vertical scroll restarts the delay, so column
            // sizing waits until scrolling pauses for 500 ms.
            gridAccessor.RefreshTimer.Change(500, -1);
        }

        private void RefreshLayout(object w)
        {
            if (gridAccessor.RefreshTimer == null) return;
            // Disables the timer so it stays idle until the next scroll rearms it.
            gridAccessor.RefreshTimer.Change(-1, -1);
            // The callback runs on a timer thread, so the resize is posted to the UI thread.
            if (IsDisposed || !IsHandleCreated) return;
            BeginInvoke(new MethodInvoker(() => beeUI.GridStyle.AutoSizeColumns(gridAccessor.ResultGrid.PrimaryGrid, this.Font)));
        }

        private void OnKeyPressed(object sender, KeyEventArgs e)
        {
            if (PreloadedSymbols == null) return;
            if (e.KeyCode == Keys.Enter)
            {
                // An Enter press while the flag is clear only sets it. Later Enter presses select
                // all rows and raise the refresh event until another key clears the flag.
                if (!isFilterActive)
                {
                    isFilterActive = true;
                    return;
                }
                gridAccessor.ResultGrid.PrimaryGrid.SelectAll();
                // Copying the handler to a local keeps the null check and the call on the same
                // delegate.
                EventHandler handler = gridAccessor.RefreshRequested;
                if (handler != null) handler(this, EventArgs.Empty);
            }
            else
            {
                isFilterActive = false;
            }
        }

        private SymbolSelection GetSymbolSelection(GridRow g, BrokerOrderParameters p)
        {
            try
            {
                if (IsDisposed) return null;
                if (Disposing) return null;

                // `Invoke` blocks until the recursive call on the UI thread returns, so `result`
                // is set before it is returned.
                if (InvokeRequired)
                {
                    SymbolSelection result = null;
                    Invoke(new MethodInvoker(delegate
                    {
                        result = GetSymbolSelection(g, p);
                    }));
                    return result;
                }

                SmData u = g.Tag as SmData;
                // Rows never filled by `FillVirtualRow` have no `SmData` tag and yield null.
                if (u == null) return null;

                SymbolSelection s = SymbolCache.BuildSymbolSelection(u, p);

                return s;
            }
            catch (Exception ex)
            {
                // Any failure, including one from `Invoke` or the cache builder, is logged, and
                // the method falls through to return null.
                Logger.DFIB.Error(ex);
            }
            return null;
        }
    }
}
