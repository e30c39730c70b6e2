/*
 * Handles the editing actions of a grid that lists chart source assets, each row holding its
 * ChartSourceAssetElement in Tag. A right mouse click on a grid cell opens one of two context
 * menus, and other handlers add assets from a dialog or a data feed, remove or edit selected rows,
 * and save the whole selection to a file. Adding and editing go through SymbolSelectionForm or
 * IDataFeed.SelectSymbols, then write the asset and its display values into the grid. Saving reads
 * the grid back through GetChartSelection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace AssetChartSettings
{
    internal sealed partial class ChartAssetsSettingsControl : IChartSourceAssetsSettingsControl
    {
        private void OnGridCellMouseDown(object sender, GridCellMouseEventArgs e)
        {
            // Only right-button clicks open a menu; a null argument is treated like a left click
            // and ignored.
            if (e == null || e.Button != MouseButtons.Right)
            {
                return;
            }

            GridCell cell = e.GridCell;

            if (cell == null || cell.GridRow == null || cell.GridColumn == null)
            {
                return;
            }

            // A symbol-column click shows menu ႰႰ and then leaves at the price check below, unless
            // symbolColumn and priceColumn are the same column.
            if (cell.GridColumn == symbolColumn)
            {
                contextMenus.ႰႰ.Show(Cursor.Position);
            }

            if (cell.GridColumn != priceColumn)
            {
                return;
            }

            // The price is kept in clickedPrice before menu ႰႷ opens, so the field holds the value
            // of the cell that was right-clicked.
            clickedPrice = calneVo.Extensions.ConvertToDouble(cell.Value);

            contextMenus.ႰႷ.Show(Cursor.Position);
        }

        private void AddChartSource(object sender, EventArgs e)
        {
            using (SymbolSelectionForm form = new SymbolSelectionForm())
            {
                // Cancelling the dialog adds nothing.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                AddAssetRow((ChartSourceAssetElement)form.SelectedAsset());
            }
        }

        private void AddSelectedSymbols(object sender, EventArgs e)
        {
            IDataFeed dataFeed = DataManager.SelectDataFeed(DataFeedUtils.Ⴃ(typeof(ComboRealMarketOrder.ႤႤႷႭ), 0, 1195365479));

            if (dataFeed == null)
            {
                return;
            }

            List<SymbolSelection> symbols = dataFeed.SelectSymbols(SymbolSelectionFlags.MultiSelect, null, null) as List<SymbolSelection>;

            // A null result, a result that is not a List<SymbolSelection>, or an empty list adds
            // nothing.
            if (symbols == null || symbols.Count < 1)
            {
                return;
            }

            // Begin/EndDataUpdate wrap the loop so the grid takes all new rows in one update.
            superGrid.PrimaryGrid.BeginDataUpdate();

            foreach (SymbolSelection symbol in symbols)
            {
                if (symbol == null)
                {
                    continue;
                }

                // Feed-picked assets start with no orders symbol and zero from and to times;
                // EditSelectedRow can set these later.
                ChartSourceAssetElement asset = new ChartSourceAssetElement() { DataSymbol = symbol, OrdersSymbol = null, FromTime = TimeSpan.Zero, ToTime = TimeSpan.Zero };

                AddAssetRow(asset);
            }

            superGrid.PrimaryGrid.EndDataUpdate();
        }

        private void RemoveSelectedRows(object sender, EventArgs e)
        {
            // Rows are gathered before any removal, so reading the selection is kept apart from
            // changing Rows.
            List<GridRow> rows = new List<GridRow>();

            foreach (object element in superGrid.PrimaryGrid.GetSelectedRows())
            {
                GridRow row = element as GridRow;

                if (row != null)
                {
                    rows.Add(row);
                }
            }

            superGrid.PrimaryGrid.BeginDataUpdate();

            foreach (GridRow row in rows)
            {
                superGrid.PrimaryGrid.Rows.Remove(row);
            }

            superGrid.PrimaryGrid.EndDataUpdate();
        }

        private void EditSelectedRow(object sender, EventArgs e)
        {
            GridRow selectedRow = null;

            // Only the first selected GridRow is edited, even when several are selected.
            foreach (object element in superGrid.PrimaryGrid.GetSelectedRows())
            {
                GridRow row = element as GridRow;

                if (row != null)
                {
                    selectedRow = row;
                    break;
                }
            }

            if (selectedRow == null)
            {
                return;
            }

            ChartSourceAssetElement asset = selectedRow.Tag as ChartSourceAssetElement;

            if (asset == null)
            {
                return;
            }

            using (SymbolSelectionForm form = new SymbolSelectionForm())
            {
                // The dialog opens prefilled with the row's current asset, so OK without changes
                // keeps the same values.
                form.ApplySelection(asset.DataSymbol, asset.OrdersSymbol, asset.FromTime, asset.ToTime);

                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                ChartSourceAssetElement edited = (ChartSourceAssetElement)form.SelectedAsset();

                // An edit without a data symbol is dropped and the row stays as it was.
                if (edited == null || edited.DataSymbol == null)
                {
                    return;
                }

                selectedRow.Tag = edited;
                selectedRow.Cells[dataSymbolColumn].Value = edited.DataSymbol.Name;
                selectedRow.Cells[contextMenus.Ⴜ].Value = edited.DataSymbol.DataFeed;
                selectedRow.Cells[valueColumn].Value = edited.OrdersSymbol != null ? edited.OrdersSymbol.Symbol : string.Empty;
                // The orders feed is shown only when it differs from the data feed: orders feed
                // "A" with data feed "A" leaves the cell empty, orders feed "B" shows "B".
                selectedRow.Cells[contextMenus.ႰႣ].Value = edited.OrdersSymbol != null && edited.OrdersSymbol.DataFeed != edited.DataSymbol.DataFeed ? edited.OrdersSymbol.DataFeed : string.Empty;
                // Cell values were changed directly, so the row is redrawn.
                selectedRow.InvalidateRender();
            }
        }

        private void SaveChartSelection(object sender, EventArgs e)
        {
            MultipleAssetsChartSelection selection = GetChartSelection() as MultipleAssetsChartSelection;

            if (selection == null)
            {
                return;
            }

            string folder = Path.Combine(DataFeed.Selections.FrmSelectSingleAssetChart.Ⴈ(487, 'Ǚ'), SecurityTypeExtensions.Ⴗ(3, 1061766919, 15, 5));

            // CreateDirectory does nothing if the folder already exists, so the save dialog always
            // gets an existing start folder.
            Directory.CreateDirectory(folder);

            string fileName = string.Empty;

            // A suggested file name is built only when the selection has a name; otherwise the
            // dialog starts with an empty name.
            if (!string.IsNullOrEmpty(selectionNameControl.Text))
            {
                fileName = Path.Combine(folder, string.Format(ChartOrderParameters.Ⴗ(2, 759792898, null), selectionNameControl.Text));
            }

            string path = beeUI.Globals.SaveDialog(OpenInterestExport.ChartDataItem.Ⴈ(137133830, 'g', 3, 'y'), folder, fileName);

            // An empty or null path means the dialog was cancelled, and nothing is saved.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            selection.SaveToFile(path);

            // The name box is refreshed from the saved selection.
            selectionNameControl.Text = selection.Name;
        }
    }
}
