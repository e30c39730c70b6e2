/*
 * Adds three watchlist grid handlers to the partial class. The first opens or reuses a book window
 * for the current row tag's symbol. It attaches broker order parameters when the chosen account's
 * feed matches the selection's feed, and hands the window the symbol selections gathered from the
 * watchlist rows. The second flips the layout panel's visibility and relabels a menu item to
 * match. The third gathers the symbol selections of the selected grid rows into a concurrent
 * dictionary keyed by symbol name and loads them on a background task.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using lorreRia;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Support;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist
    {
        private void OpenBookWindows(object xObject, EventArgs xEventArgs)
        {
            var chartWindowState = new ChartWindowState();
            chartWindowState.Owner = this;
            // rowTag is read into a local before ClearSelection runs, so the rest of the handler
            // works on the tag as it stood before the selection was cleared.
            var selectedTag = rowTag;
            ClearSelection();

            if (!(selectedTag is RowTag tag) || tag.ChartSelection == null || tag.ChartSelection.SymbolSelection == null)
                return;

            double price = Properties.Resources.GetRowValue(tag, 501, 'ǖ');
            bool existing = false;
            var symbolSelection = tag.ChartSelection?.SymbolSelection?.CreateCopy();
            var dataFeed = ChartSelectionForm.GetDataFeedForSelection(symbolSelection, 76, '\u001E');

            // Broker parameters are attached only when the combo box holds an account whose feed
            // is the same object as the selection's feed; a null result from the lookup also
            // leaves the selection without them.
            if (watchlistComboBox.SelectedItem is AccountItem accountItem && accountItem.Feed != null && accountItem.Feed == dataFeed)
            {
                var brokerOrderParameters = accountItem.Feed.GetBrokerOrderParametersFromAccountString(accountItem.Name);
                if (brokerOrderParameters != null)
                {
                    symbolSelection.BrokerOrderParameters = brokerOrderParameters;
                }
            }

            List<SymbolSelection> symbolSelections = new List<SymbolSelection>();
            List<RowTag> watchlistRows = new List<RowTag>();

            // Starting from null, this fills watchlistRows; null rows are skipped and rows without
            // a symbol selection add nothing, so the list handed to the book may be empty.
            CollectNestedRowTags(null, ref watchlistRows);

            if (watchlistRows != null && watchlistRows.Count > 0)
            {
                foreach (var row in watchlistRows)
                {
                    if (row is null)
                    {
                        continue;
                    }

                    if (row.ChartSelection?.SymbolSelection != null)
                    {
                        symbolSelections.Add(row.ChartSelection.SymbolSelection);
                    }
                }
            }

            // CreateBook reports through existing whether it returned an already open form; a null
            // form ends the handler without showing anything.
            chartWindowState.Form = beeBookDX.frmBook.CreateBook(symbolSelection, price, out existing);
            if (chartWindowState.Form == null)
                return;

            // The closing handler and the domForms entry are added only for a new form, so
            // reopening the same book does not register it twice.
            if (!existing)
            {
                chartWindowState.Form.FormClosing += chartWindowState.OnFormClosing;
                domForms.Add(chartWindowState.Form);
            }

            // The selection list is replaced and the form shown for new and reused forms alike.
            chartWindowState.Form.SetSelectionList(symbolSelections);
            chartWindowState.Form.Show();
            chartWindowState.Form.BringToFront();
        }

        private void UpdateToggleText(object xObject, EventArgs xEventArgs)
        {
            dataManagerState.LayoutPanel.Visible = !dataManagerState.LayoutPanel.Visible;

            // The text is chosen after the toggle, so it follows the panel's new visibility.
            if (dataManagerState.LayoutPanel.Visible)
            {
                copyItem.Text = Resources.DataManagerUI2.LocalizedText11();
            }
            else
            {
                copyItem.Text = Resources.DataManagerUI2.LocalizedText79();
            }
        }

        private void LoadSymbolsAndRefresh(object xObject, EventArgs xEventArgs)
        {
            var symbolLoadState = new SymbolLoadState();
            symbolLoadState.Owner = this;
            ClearSelection();
            symbolLoadState.SymbolSelections = new ConcurrentDictionary<string, SymbolSelection>();

            List<GridRow> rows = null;
            // CollectGridRows assigns rows through ref, starting from null.
            CollectGridRows(null, ref rows);

            foreach (var row in rows)
            {
                if (row == null || !row.IsSelected)
                {
                    continue;
                }

                if (!(row.Tag is RowTag tag) || tag.ChartSelection == null || tag.ChartSelection.SymbolSelection == null)
                {
                    continue;
                }

                var symbolSelection = tag.ChartSelection.SymbolSelection;
                // When two selected rows yield the same symbol name, ApplySymbolSelection is
                // called with the key and the stored selection, and its result is what stays in
                // the dictionary.
                symbolLoadState.SymbolSelections.AddOrUpdate(
                    Resources.frmWatchlistMoneyManagement.GetSymbolName(symbolSelection, 939, 910),
                    symbolSelection,
                    Cache.Instance.ApplySymbolSelection);
            }

            // Loading starts only if at least one selected row carried a symbol selection.
            if (symbolLoadState.SymbolSelections.Count < 1)
                return;

            // LoadSymbols runs on a thread-pool task that is not awaited, so the handler returns
            // at once.
            Task.Run(() => symbolLoadState.LoadSymbols());
        }
    }
}
