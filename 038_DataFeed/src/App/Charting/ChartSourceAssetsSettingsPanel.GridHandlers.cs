/*
 * Handles the user actions of the chart-source assets panel: a right click on the grid opens a
 * context menu for the asset or quantity column, and other handlers add, edit and remove asset
 * rows or save the set to a file. New rows come from the selection dialog or the symbol picker and
 * go through AddAssetRow, while edits rewrite an existing row's Tag and visible cells in place.
 * Each row's Tag holds the ChartSourceAssetElement that the edit handler reads back. Batch changes
 * to the primary grid are bracketed by BeginDataUpdate and EndDataUpdate, and saving depends on
 * BuildSelection turning the grid into a MultipleAssetsChartSelection.
 */
using calneVo;
using beeUI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;


namespace App.Charting
{
    using DataFeed;
    using DataFeed.ChartSources;

    internal sealed partial class ChartSourceAssetsSettingsPanel : IChartSourceAssetsSettingsControl
    {
        /// <summary>
        /// Reacts only to right clicks on a cell that has both a row and a column; the checks run
        /// in this order so each later one can safely dereference the part tested before it.
        /// </summary>
        private void OnGridCellMouseDown(object a, GridCellMouseEventArgs b)
        {
            if (b == null)
            {
                return;
            }
            if (b.Button != MouseButtons.Right)
            {
                return;
            }
            if (b.GridCell == null)
            {
                return;
            }
            if (b.GridCell.GridRow == null)
            {
                return;
            }
            if (b.GridCell.GridColumn == null)
            {
                return;
            }
            // No return follows this branch, so the method goes on to test the quantity column as
            // well.
            if (b.GridCell.GridColumn == assetColumn)
            {
                assetMenu.Show(Cursor.Position);
            }
            if (b.GridCell.GridColumn != quantityAmountColumn)
            {
                return;
            }
            // CellValue is set before the menu opens, so it already holds the clicked cell's
            // quantity, converted to a double, while the menu is shown.
            CellValue = b.GridCell.Value.ConvertToDouble();
            quantityAmountMenu.Show(Cursor.Position);
        }
        private void OnAddAssetClicked(object a, EventArgs b)
        {
            // The dialog is disposed in the finally block whether the user confirms or cancels.
            var metroForm = new ChartSelectionForm2();
            try
            {
                if (metroForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                var obj = metroForm.SelectedAsset();
                AddAssetRow(obj);
            }
            finally
            {
                if (metroForm is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }
        }
        private void OnSelectSymbolsClicked(object a, EventArgs b)
        {
            // Returns without change when no data feed is chosen, when the picker returns
            // something other than a list, or when the list is empty.
            var obj = DataManager.SelectDataFeed(OpenInterestOptionPain.Ⴐ(8, 1488752766, 7, typeof(MultiLegTickCache)));
            if (obj == null)
            {
                return;
            }
            var obj2 = obj.SelectSymbols(SymbolSelectionFlags.MultiSelect, null, null);
            if (!(obj2 is List<SymbolSelection> list))
            {
                return;
            }
            if (list.Count < 1)
            {
                return;
            }
            // Grid updates are suspended for the whole batch and resumed after the loop, so all
            // picked rows are added in one update; null entries in the selection are skipped.
            GetPrimaryGridPanel(gridHost.grid, 963, 1010).BeginDataUpdate();
            foreach (var symbolSelection in list)
            {
                if (symbolSelection == null)
                {
                    continue;
                }
                // Symbols added this way get no orders symbol and zero time bounds; the edit
                // dialog can set those later.
                var obj3 = new ChartSourceAssetElement
                {
                    DataSymbol = symbolSelection,
                    OrdersSymbol = null,
                    FromTime = TimeSpan.Zero,
                    ToTime = TimeSpan.Zero
                };
                AddAssetRow(obj3);
            }
            gridHost.grid.PrimaryGrid.EndDataUpdate();
        }
        private void OnRebuildGridRows(object a, EventArgs b)
        {
            // The selected rows are first copied into a list, so removing rows cannot change the
            // selection while it is being enumerated; selected elements that are not GridRow are
            // ignored.
            var list = new List<GridRow>();
            foreach (var gridElement in GetPrimaryGridPanel(gridHost.grid, 766, 719).GetSelectedRows())
            {
                if (gridElement is GridRow)
                {
                    list.Add((GridRow)gridElement);
                }
            }
            GetPrimaryGridPanel(gridHost.grid, 1003, 986).BeginDataUpdate();
            foreach (var gridRow in list)
            {
                GetPrimaryGridPanel(gridHost.grid, 321, 368).Rows.Remove(gridRow);
            }
            gridHost.grid.PrimaryGrid.EndDataUpdate();
        }
        private void OnEditAssetClicked(object a, EventArgs b)
        {
            // Only the first selected GridRow is edited; nothing happens if none is selected or if
            // its Tag holds no ChartSourceAssetElement.
            GridRow gridRow = null;
            foreach (var gridElement in GetPrimaryGridPanel(gridHost.grid, 495, 478).GetSelectedRows())
            {
                if (gridElement is GridRow gridRow2)
                {
                    gridRow = gridRow2;
                    break;
                }
            }
            if (gridRow == null)
            {
                return;
            }
            if (!(gridRow.Tag is ChartSourceAssetElement chartSourceAssetElement))
            {
                return;
            }
            var chartSourceAssetSelectionWindow = new ChartSelectionForm2();
            try
            {
                // Prefills the dialog with the row's current data symbol, orders symbol and time
                // range.
                chartSourceAssetSelectionWindow.ApplySelection(chartSourceAssetElement.DataSymbol, chartSourceAssetElement.OrdersSymbol, chartSourceAssetElement.FromTime, chartSourceAssetElement.ToTime);
                if (chartSourceAssetSelectionWindow.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                var obj = chartSourceAssetSelectionWindow.SelectedAsset();
                if (!(obj is ChartSourceAssetElement chartSourceAssetElement2))
                {
                    return;
                }
                // A result without a data symbol leaves the row untouched.
                if (chartSourceAssetElement2.DataSymbol == null)
                {
                    return;
                }
                gridRow.Tag = chartSourceAssetElement2;
                gridRow.Cells[symbolNameColumn].Value = chartSourceAssetElement2.DataSymbol.Name;
                gridRow.Cells[dataFeedColumn].Value = chartSourceAssetElement2.DataSymbol.DataFeed;
                gridRow.Cells[ordersSymbolColumn].Value = ((chartSourceAssetElement2.OrdersSymbol != null) ? chartSourceAssetElement2.OrdersSymbol.Symbol : string.Empty);
                // The quantity column shows the orders symbol's data feed only when it differs
                // from the data symbol's feed: data on feed A with orders on feed B shows B, while
                // both on A, or no orders symbol, shows an empty string.
                gridRow.Cells[gridHost.quantityColumn].Value = ((chartSourceAssetElement2.OrdersSymbol != null && chartSourceAssetElement2.OrdersSymbol.DataFeed != chartSourceAssetElement2.DataSymbol.DataFeed) ? chartSourceAssetElement2.OrdersSymbol.DataFeed : string.Empty);
                gridRow.InvalidateRender();
            }
            finally
            {
                if (chartSourceAssetSelectionWindow is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }
        }
        private void OnSaveChartClicked(object a, EventArgs b)
        {
            // Nothing is saved unless BuildSelection yields a MultipleAssetsChartSelection.
            if (!(BuildSelection() is MultipleAssetsChartSelection multipleAssetsChartSelection))
            {
                return;
            }
            var folder = FrmChartOrderQuantity.Combine<string, string>(FrmCancelOrderConfirmation.ႳႰ(945, 942), FrmChartOrderQuantity.GetString(377482120, 0, 7, 'ë'), '¿', 213);
            // The target folder is created before the save dialog opens in it.
            FrmGenericEditOrder.CreateDirectory<string>(folder, 241, 200);
            var fileName = string.Empty;
            // A suggested file name is built from the text box only when it is not empty;
            // otherwise the dialog starts with no name.
            if (!string.IsNullOrEmpty(gridHost.textBox.Text))
            {
                fileName = FrmChartOrderQuantity.Combine<string, string>(folder, ChartOrderParameters.Format<object, string>(OptionChainFilters.Ⴄ(null, 2029674983, 5, null), gridHost.textBox.Text, 737, '˕'), 'Ž', 279);
            }
            var text = Globals.SaveDialog(IChartSourceAssetsSettingsControl.Ⴐ(1533701788, 8, 'P'), folder, fileName);
            // An empty path from the dialog ends the method without writing a file.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            multipleAssetsChartSelection.SaveToFile(text);
            // After saving, the text box is set to the selection's Name.
            gridHost.textBox.Text = multipleAssetsChartSelection.Name;
        }
    }
}
