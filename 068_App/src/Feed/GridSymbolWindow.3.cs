/*
 * Fills the rows of a virtual grid with symbol details on demand. Each row's descriptor comes from
 * columnCache or, on a miss, from the Metadata table through config.Connection. The row's symbol
 * is read from the shared symbols list under syncRoot. loadedSymbols records insertion order so
 * the cache can be trimmed to 2000 entries. Row loads and scrolls both restart refreshTimer at 250
 * ms, and StopPolling halts it before autosizing the columns on the UI thread.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Feed
{
    internal sealed partial class GridSymbolWindow : SymbolSelectionWindow
    {
        /// <summary>
        /// Runs once per virtual row; a null row or an index outside symbols leaves the row
        /// unfilled.
        /// </summary>
        private void LoadQuotes(object sender, GridVirtualRowEventArgs args)
        {
            ColumnDescriptor quote = null;
            if (args == null)
            {
                return;
            }
            if (args.GridRow == null)
            {
                return;
            }
            string symbol = string.Empty;
            // The count and the entry are read under the same lock so the bounds check and the
            // lookup see one list; for example, Index 5 with 5 symbols returns here.
            lock (syncRoot)
            {
                int count;
                if (symbols != null) count = symbols.Count;
                else count = 0;
                if (args.Index < 0)
                {
                    return;
                }
                if (args.Index >= count)
                {
                    return;
                }
                symbol = symbols[args.Index];
            }
            if (!string.IsNullOrEmpty(symbol))
            {
                columnCache.TryGetValue(symbol, out quote);
            }
            // On a miss, a descriptor holding only the symbol is built, so a symbol with no
            // metadata row still fills its Symbol column but is never cached.
            if (quote == null)
            {
                quote = new ColumnDescriptor { Symbol = symbol };
                // The symbol is matched case-insensitively and bound as a parameter.
                using (SQLiteCommand command = new SQLiteCommand(("SELECT Description, " + "Details, last, YTD, bid, ask, " + "Oi, closeDate, openDate, " + "sign, precision FROM Metadata WHERE " + "symbol = @Symbol COLLATE NOCASE"), config.Connection))
                {
                    command.Parameters.Add(new SQLiteParameter("@Symbol", System.Data.DbType.String) { Value = symbol });
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        // When several rows match, each one overwrites the fields and is added to
                        // loadedSymbols again, so the last row's values win.
                        while (reader.Read())
                        {
                            // Column 0 falls back to the symbol itself when it is null or empty.
                            quote.Exchange = reader.IsDBNull(0) ? string.Empty : reader.GetString(0);
                            if (string.IsNullOrEmpty(quote.Exchange))
                            {
                                quote.Exchange = symbol;
                            }
                            quote.Market = reader.GetString(1);
                            // Convert.ToString turns DBNull into an empty string, so columns 2 and
                            // 3 tolerate nulls.
                            quote.Currency = Convert.ToString(reader.GetValue(2));
                            quote.Sector = Convert.ToString(reader.GetValue(3));
                            // For columns 4 to 6, a null leaves the field at its previous value,
                            // which is null on a new descriptor.
                            if (!reader.IsDBNull(4))
                            {
                                quote.Industry = reader.GetString(4);
                            }
                            if (!reader.IsDBNull(5))
                            {
                                quote.Category = reader.GetString(5);
                            }
                            if (!reader.IsDBNull(6))
                            {
                                quote.Description = reader.GetString(6);
                            }
                            columnCache.AddOrUpdate(symbol, quote, (key, existing) => quote);
                            loadedSymbols.Add(symbol);
                            // The oldest entries are evicted from both the order list and the
                            // cache; for example, the 2001st addition removes the entry at index
                            // 0.
                            while (loadedSymbols.Count > 2000)
                            {
                                string oldest = loadedSymbols[0];
                                loadedSymbols.RemoveAt(0);
                                ColumnDescriptor removed;
                                columnCache.TryRemove(oldest, out removed);
                            }
                        }
                        reader.Close();
                    }
                }
            }
            if (quote == null)
            {
                return;
            }
            // Only columns with a GenericColumnTag and a cell in this row are written; an id with
            // no matching case leaves its cell as it is.
            IEnumerator enumerator = args.GridPanel.Columns.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    GridColumn column = enumerator.Current as GridColumn;
                    if (column == null)
                    {
                        continue;
                    }
                    GridCell cell = args.GridRow.Cells[column] as GridCell;
                    if (cell == null)
                    {
                        continue;
                    }
                    GenericColumnTag tag = column.Tag as GenericColumnTag;
                    if (tag == null)
                    {
                        continue;
                    }
                    switch ((ColumnKind)(int)tag.columnID)
                    {
                        case ColumnKind.Symbol: cell.Value = quote.Symbol; break;
                        case ColumnKind.Exchange: cell.Value = quote.Exchange; break;
                        case ColumnKind.Market: cell.Value = quote.Market; break;
                        case ColumnKind.Currency: cell.Value = quote.Currency; break;
                        case ColumnKind.Sector: cell.Value = quote.Sector; break;
                        case ColumnKind.Industry: cell.Value = quote.Industry; break;
                        case ColumnKind.Category: cell.Value = quote.Category; break;
                        case ColumnKind.Description: cell.Value = quote.Description; break;
                    }
                }
            }
            finally
            {
                (enumerator as IDisposable)?.Dispose();
            }
            // Each row load pushes the timer's due time back to 250 ms, so it fires only after
            // loading pauses.
            if (refreshTimer != null)
            {
                refreshTimer.Change(250, 250);
            }
        }

        /// <summary>
        /// When raised off the UI thread, the method calls itself again through Invoke, so
        /// RunSearch runs on the UI thread. The disposal checks come first so that a closing form
        /// is not invoked.
        /// </summary>
        private void RefreshOnUiThread(object sender, GridEventArgs args)
        {
            if (Disposing)
            {
                return;
            }
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { RefreshOnUiThread(sender, args); });
                return;
            }
            RunSearch();
        }

        /// <summary>
        /// Scrolling restarts the same 250 ms delay that row loading uses.
        /// </summary>
        private void OnGridScrolled(object sender, GridScrollEventArgs args)
        {
            if (refreshTimer == null)
                return;
            refreshTimer.Change(250, 250);
        }

        /// <summary>
        /// Double clicking any cell confirms the selection, with this window as the sender.
        /// </summary>
        private void OnCellDoubleClick(object sender, GridCellDoubleClickEventArgs args)
        {
            OnConfirm(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// The timer is halted first. Then, unless the form is going away, the columns are
        /// autosized synchronously on the UI thread and a garbage collection is forced.
        /// </summary>
        private void StopPolling(object state)
        {
            if (refreshTimer != null)
            {
                refreshTimer.Change(-1, -1);
            }
            if (Disposing)
            {
                return;
            }
            if (IsDisposed)
            {
                return;
            }
            Invoke((MethodInvoker)AutoSizeGridColumns);
            GC.Collect();
        }

        /// <summary>
        /// Sets Enabled to the given flag on every non-null control in the layout panel.
        /// </summary>
        private void DisposeControls(bool enabled)
        {
            foreach (Control control in controls.LayoutPanel.Controls)
            {
                if (control == null)
                {
                    continue;
                }
                control.Enabled = enabled;
            }
        }
    }
}
