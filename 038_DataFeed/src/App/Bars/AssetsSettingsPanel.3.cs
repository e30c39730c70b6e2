/*
 * Handles the menu and grid events of a panel that lists chart source assets: right-click menus,
 * adding assets one by one or by multi-select from a data feed, removing selected rows, editing a
 * row through a dialog, and exporting the built selection to a file. Each grid row keeps its
 * ChartSourceAssetElement in Tag, which UpdateRows reads and replaces. Bulk row changes are
 * wrapped in BeginDataUpdate and EndDataUpdate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Bars
{
    internal sealed partial class AssetsSettingsPanel : IChartSourceAssetsSettingsControl
    {
        private void GridCellMouseDown(object sender, GridCellMouseEventArgs e)
        {
			// Only right-clicks on an actual cell open a menu; other buttons and clicks outside
			// cells do nothing.
			if (e?.GridCell == null || e.Button != MouseButtons.Right)
				return;

			if (e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
				return;

			if (e.GridCell.GridColumn == gridColumn)
				cmSymbol.Show(Cursor.Position);

			// For the margins column, the cell value is converted to a double and stored in
			// MarginsItem before contextMenu opens.
			if (e.GridCell.GridColumn != MarginsColumn)
				return;

			MarginsItem = e.GridCell.Value.ConvertToDouble();
			contextMenu.Show(Cursor.Position);
		}

		private void AddAsset(object sender, EventArgs e)
		{
			using (var frm = new SingleAssetChartForm())
			{
				if (frm.ShowDialog() != DialogResult.OK)
					return;

				// A dialog result that isn't a ChartSourceAssetElement is passed on as null.
				AddAssetRow(frm.SelectedAsset() as ChartSourceAssetElement);
			}
		}

		private void SelectSymbols2(object sender, EventArgs e)
		{
			var dataFeed = DataManager.SelectDataFeed(ChartSourceAssetElement.DecodeText(1216058647, 8, null));
			if (dataFeed == null)
				return;

			var selection = dataFeed.SelectSymbols(SymbolSelectionFlags.MultiSelect, null, null);
			// Only a non-empty List<SymbolSelection> is used; any other result ends the handler
			// with no change.
			if (!(selection is List<SymbolSelection> symbols) || symbols.Count == 0)
				return;

			superGrid.PrimaryGrid.BeginDataUpdate();

			foreach (var item in symbols)
			{
				if (item == null)
					continue;

				// Rows added this way get no orders symbol and zero FromTime and ToTime.
				var element = new ChartSourceAssetElement()
				{
					DataSymbol = item,
					OrdersSymbol = null,
					FromTime = TimeSpan.Zero,
					ToTime = TimeSpan.Zero
				};

				AddAssetRow(element);
			}

			superGrid.PrimaryGrid.EndDataUpdate();
		}

		private void RemoveSelectedRows(object sender, EventArgs e)
        {
			// Selected rows are copied to a list first, so removal doesn't run while the selection
			// is being enumerated.
			List<GridRow> toremove = new List<GridRow>();

			foreach (var item in superGrid.PrimaryGrid.GetSelectedRows())
			{
				if (!(item is GridRow row))
					continue;

				toremove.Add(row);
			}

			superGrid.PrimaryGrid.BeginDataUpdate();

			foreach (var item in toremove)
			{
				superGrid.PrimaryGrid.Rows.Remove(item);
			}

			superGrid.PrimaryGrid.EndDataUpdate();
		}

		private void UpdateRows(object sender, EventArgs e)
		{
			// Only the first selected GridRow is edited, even when several rows are selected.
			GridRow selectedRow = null;

			foreach (var item in superGrid.PrimaryGrid.GetSelectedRows())
			{
				if (!(item is GridRow row))
					continue;

				selectedRow = row;
				break;
			}

			if (selectedRow == null)
				return;

			var element = selectedRow.Tag as ChartSourceAssetElement;

			if (element == null)
				return;

			using (var frm = new SingleAssetChartForm())
			{
				// The dialog opens filled with the row's current symbols and times.
				frm.ApplySelection(element.DataSymbol, element.OrdersSymbol, element.FromTime, element.ToTime);

				if (frm.ShowDialog() != DialogResult.OK)
					return;

				var result = frm.SelectedAsset();
				if (!(result is ChartSourceAssetElement))
					return;
				// A result without a DataSymbol is ignored and leaves the row unchanged.
				if ((result as ChartSourceAssetElement).DataSymbol == null)
					return;

				selectedRow.Tag = result;
				selectedRow.Cells[DataSourceColumn].Value = (result as ChartSourceAssetElement).DataSymbol.Name;
				selectedRow.Cells[assetSelector.DataFeedColumn].Value = (result as ChartSourceAssetElement).DataSymbol.DataFeed;
				selectedRow.Cells[assetSelector.OrdersColumn].Value = ((result as ChartSourceAssetElement).OrdersSymbol != null ? (result as ChartSourceAssetElement).OrdersSymbol.Symbol : String.Empty);

				// The name column shows the orders feed only when it differs from the data feed;
				// otherwise it is cleared.
				if ((result as ChartSourceAssetElement).OrdersSymbol != null && (result as ChartSourceAssetElement).OrdersSymbol.DataFeed != (result as ChartSourceAssetElement).DataSymbol.DataFeed)
					selectedRow.Cells[nameColumn].Value = (result as ChartSourceAssetElement).OrdersSymbol.DataFeed;
				else
					selectedRow.Cells[nameColumn].Value = String.Empty;

				// The cells were changed outside a data update, so the row is redrawn here.
				selectedRow.InvalidateRender();
			}
		}

		private void ExportChart(object sender, EventArgs e)
		{
			var value = BuildSelection();

			// Export stops unless BuildSelection returns a MultipleAssetsChartSelection.
			if (!(value is MultipleAssetsChartSelection selection))
				return;

			var folder = ComboOrderDialog.BuildMessageText(901, 917) + QuantityAmountSelection.DecodeText(null, 13, 286964786, 8);
			Directory.CreateDirectory(folder);

			var fileName = string.Empty;
			// A suggested file name is built only when the selection label has text.
			if (!string.IsNullOrEmpty(lbSelectionName.Text))
				fileName = folder + string.Format(OrderBookForm.DecodeText(1059254268, 30, 12L, 4), lbSelectionName.Text);

			var saveFileName = beeUI.Globals.SaveDialog("Save chart", folder, fileName);
			// An empty or null path from the save dialog ends the export without saving.
			if (string.IsNullOrEmpty(saveFileName))
				return;

			selection.SaveToFile(saveFileName);
			lbSelectionName.Text = selection.Name;
		}
	}
}
