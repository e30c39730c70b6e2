/*
 * These are the event handlers for a grid in virtual mode that lists the symbols in
 * filteredSymbols. A row-count refresh re-sorts the list and resets the grid's row count, and each
 * visible row is then filled on demand from the PreloadedSymbolData at its index. Vertical
 * scrolling re-arms a one-shot timer whose callback posts column auto-sizing to the UI thread, and
 * a repeated Enter key repaints the grid and raises changedHandler. A row's Tag, set during
 * filling, is later turned into a symbol selection, and the handlers share state through
 * filteredSymbols and controlSet.
 */
using static SymbolManagerConnector.UnderlyingGrid;
using beeUI;
using zalneBex;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using LannoVia;

namespace SecuritiesGrid
{
    internal sealed partial class SymbolGridPanel : System.Windows.Forms.UserControl
    {
#pragma warning disable IDE0051, IDE1006, IDE0060
        /// <summary>
        /// Sorting comes first so the indexes FillVirtualRow receives match the new order; the
        /// count drops to 0 before the real count so the grid sees a change even when the count is
        /// the same.
        /// </summary>
        void UpdateVirtualRowCount(object b, GridEventArgs f)
        {
            ApplyGridSort();
            controlSet.Grid.PrimaryGrid.VirtualRowCount = 0;
            controlSet.Grid.PrimaryGrid.VirtualRowCount = (filteredSymbols == null ? 0 : filteredSymbols.Count);
        }

        void FillVirtualRow(object b, GridVirtualRowEventArgs f)
        {
            // An out-of-range index or a missing list leaves the row unfilled rather than
            // throwing.
            if (object.ReferenceEquals(f, null) || f.Index < 0 || filteredSymbols == null || f.Index >= filteredSymbols.Count) return;

            object d = filteredSymbols[f.Index];
            // Entries that are not PreloadedSymbolData leave the row blank and untagged, so
            // GetSelectedSymbol later returns null for it.
            if (!(d is PreloadedSymbolData)) return;

            // GetSelectedSymbol reads this Tag back to build a selection for the row.
            f.GridRow.Tag = (PreloadedSymbolData)d;

            foreach (GridCell p in f.GridRow.Cells)
            {
                if (p is null)
                    continue;

                // Columns without a GenericColumnTag keep their cell value; the tag's columnID is
                // cast to SecuritiesColumns, and IDs with no case fall to default and stay
                // unchanged.
                var s = p.GridColumn?.Tag as GenericColumnTag;
                if (s == null)
                    continue;

                SecuritiesColumns t = (SecuritiesColumns)s.columnID;
                switch (t)
                {
                    case SecuritiesColumns.Name:
                        p.Value = ((PreloadedSymbolData)d).Name;
                        break;
                    case SecuritiesColumns.Symbol:
                        p.Value = ((PreloadedSymbolData)d).Symbol;
                        break;
                    case SecuritiesColumns.LotSize:
                        p.Value = ((PreloadedSymbolData)d).LotSize;
                        break;
                    case SecuritiesColumns.Owner:
                        p.Value = (d as PreloadedSymbolData).Owner;
                        break;
                    case SecuritiesColumns.MarketID:
                        p.Value = ((PreloadedSymbolData)d).MarketID;
                        break;
                    case SecuritiesColumns.MarketName:
                        p.Value = (d as PreloadedSymbolData).MarketName;
                        break;
                    case SecuritiesColumns.PointValue:
                        p.Value = (d as PreloadedSymbolData).PointValue;
                        break;
                    case SecuritiesColumns.SectorName:
                        p.Value = ((PreloadedSymbolData)d).SectorName;
                        break;
                    case SecuritiesColumns.SectorID:
                        p.Value = ((PreloadedSymbolData)d).SectorID;
                        break;
                    case SecuritiesColumns.CategoryID:
                        p.Value = ((PreloadedSymbolData)d).CategoryID;
                        break;
                    case SecuritiesColumns.CategoryName:
                        p.Value = ((PreloadedSymbolData)d).CategoryName;
                        break;
                    case SecuritiesColumns.CurrencyID:
                        p.Value = (d as PreloadedSymbolData).CurrencyID;
                        break;
                    case SecuritiesColumns.CurrencyName:
                        p.Value = ((PreloadedSymbolData)d).CurrencyName;
                        break;
                    case SecuritiesColumns.Expiry:
                        p.Value = (d as PreloadedSymbolData).Expiry;
                        break;
                    case SecuritiesColumns.UseBidAsk:
                        p.Value = (d as PreloadedSymbolData).UseBidAsk;
                        break;
                    case SecuritiesColumns.HasOptions:
                        p.Value = (d as PreloadedSymbolData).HasOptions;
                        break;
                    case SecuritiesColumns.TickID:
                        p.Value = (d as PreloadedSymbolData).TickID;
                        break;
                    case SecuritiesColumns.TickName:
                        p.Value = (d as PreloadedSymbolData).TickName;
                        break;
                    case SecuritiesColumns.Isin:
                        p.Value = (d as PreloadedSymbolData).Isin;
                        break;
                    default:
                        break;
                }

                // A negative SelectedId means no selection to restore; otherwise only the row
                // whose ID matches is selected and scrolled into view, and every other filled row
                // is deselected.
                if (controlSet.SelectedId >= 0)
                {
                    f.GridRow.IsSelected = ((PreloadedSymbolData)d).ID == controlSet.SelectedId;
                    if (f.GridRow.IsSelected)
                        ((DevComponents.DotNetBar.SuperGrid.GridElement)f.GridRow).EnsureVisible(true);
                }
            }
        }

        void HandleGridScroll(object b, GridScrollEventArgs f)
        {
            if (object.ReferenceEquals(f, null))
                return;

            if (f.ScrollEventArgs == null || f.ScrollEventArgs.ScrollOrientation != ScrollOrientation.VerticalScroll)
            {
                return;
            }

            // Each vertical scroll moves the single due time to 500 ms from now with no period, so
            // sizing waits for a pause: scrolls at 0, 200 and 400 ms give one callback near 900
            // ms.
            if (controlSet.ResizeTimer != null)
                controlSet.ResizeTimer.Change(500, Timeout.Infinite);
        }

        /// <summary>
        /// Enter acts only on a second press with no other key between: Enter, Enter refreshes and
        /// raises changedHandler, while Enter, A, Enter does not. The flag stays set afterwards, so
        /// each further Enter also fires.
        /// </summary>
        void HandleKeyDown(object b, KeyEventArgs f)
        {
            if (filteredSymbols == null)
                return;
            switch (f.KeyCode)
            {
                case Keys.Enter:
                    if (!controlSet.EnterPressed)
                        controlSet.EnterPressed = true;
                    else
                    {
                        ColorHelper.RefreshPanel(controlSet.Grid.PrimaryGrid);
                        if (changedHandler != null)
                            changedHandler(this, EventArgs.Empty);
                    }
                    break;
                default:
                    controlSet.EnterPressed = false;
                    break;
            }
        }

        void ResetColumnSizing(object b)
        {
            if (controlSet.ResizeTimer == null)
                return;
            // Disarming first means a callback that starts after the control is gone still leaves
            // the timer stopped.
            controlSet.ResizeTimer.Change(Timeout.Infinite, Timeout.Infinite);
            // The callback runs on a timer thread, so the resize is posted to the UI thread.
            if (IsDisposed || !IsHandleCreated)
                return;
            BeginInvoke(new MethodInvoker(() => GridStyle.AutoSizeColumns(controlSet.Grid.PrimaryGrid, Font)));
        }

        /// <summary>
        /// Returns null when the control is disposed or disposing, when the row's Tag is not
        /// PreloadedSymbolData, or when an exception is caught and logged.
        /// </summary>
        DataFeed.SymbolSelection GetSelectedSymbol(GridRow b)
        {
            try
            {
                if (IsDisposed || Disposing)
                    return null;
                // Off the UI thread the method calls itself through Invoke, blocking until the UI
                // thread has built the selection, and hands back what that call returned.
                if (InvokeRequired)
                {
                    DataFeed.SymbolSelection selection = null;
                    Invoke(new MethodInvoker(() => selection = GetSelectedSymbol(b)));
                    return selection;
                }
                var d = b.Tag as PreloadedSymbolData;
                if (d == null)
                    return null;
                // When OrderParametersProvider is null, null is passed as the order parameters.
                return SymbolCatalog.BuildSymbolSelection(d, OrderParametersProvider?.Invoke());
            }
            catch (Exception err)
            {
                Logger.DFIWBank.Error(err);
            }
            return null;
        }

#pragma warning restore IDE0051, IDE1006, IDE0060
    }
}
