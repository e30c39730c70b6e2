/*
 * Keeps scanner grid rows in step with chart selections: each row is filled from a ChartSelection,
 * read back into one, reloaded in bulk, or removed when selected. A row's Tag holds its
 * SymbolSelection, and only rows with that Tag can be read back. Bulk grid changes are wrapped in
 * BeginDataUpdate and EndDataUpdate.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace garraTra
{
	public partial class ctlScanner : UserControl
	{
		public void RemoveSelectedSymbol()
		{
			GridRow gridRow = null;
			// Selected rows are collected first and removed afterwards, so the Rows collection is
			// not changed while it is being enumerated.
			List<GridRow> selectedRows = new List<GridRow>();
			foreach (GridElement row in superGrid.PrimaryGrid.Rows)
			{
				gridRow = row as GridRow;
				if (gridRow == null)
				{
					continue;
				}
				if (gridRow.IsSelected)
				{
					selectedRows.Add(gridRow);
				}
			}
			superGrid.PrimaryGrid.BeginDataUpdate();
			foreach (GridContainer item in selectedRows)
			{
				superGrid.PrimaryGrid.Rows.Remove(item as GridRow);
			}
			superGrid.PrimaryGrid.EndDataUpdate();
		}

		private void ApplySelectionToRow(ChartSelection selection, GridRow row)
		{
			if (row == null)
			{
				return;
			}
			object feed = AvailableDataFeeds.GetBySymbolSelection(selection.SymbolSelection);
			// If no available feed matches the symbol, the row is left exactly as it was.
			if (feed == null)
			{
				return;
			}
			// A bars count below 1, for example 0, becomes the feed's default history count, and
			// this also changes the caller's selection object.
			if (selection.BarsCount < 1)
			{
				selection.BarsCount = (feed as IDataFeed).CONFIG.HistoryDefaultBarsCount;
			}
			row.Tag = selection.SymbolSelection;
			row.Cells[Columns.ColumnFirst].Value = selection.SymbolSelection.Symbol;
			row.Cells[SymbolColumn].Value = selection.SymbolSelection.ToString();
			row.Cells[Columns.ColumnSecond].Value = new PeriodicityPair(selection.Periodicity, selection.Interval);
			row.Cells[barsColumn].Value = selection.BarsCount;
			row.Cells[Columns.ColumnThird].Value = string.Empty;
		}

		private ChartSelection ReadSelectionFromRow(GridRow row)
		{
			if (row == null)
			{
				return null;
			}
			SymbolSelection symbolSelection = row.Tag as SymbolSelection;
			if (symbolSelection == null)
			{
				return null;
			}
			// The bars cell must hold an int, as ApplySelectionToRow stores it, for this cast to
			// succeed.
			ChartSelection chartSelection = new ChartSelection
			{
				SymbolSelection = symbolSelection,
				UseVolume = true,
				BarsCount = (int)row.Cells[barsColumn].Value
			};
			PeriodicityPair periodicityPair = row.Cells[Columns.ColumnSecond].Value as PeriodicityPair;
			// A row without a periodicity pair is read as 1-minute bars.
			if (periodicityPair == null)
			{
				periodicityPair = new PeriodicityPair(Periodicity.Minutely, 1);
			}
			chartSelection.Periodicity = periodicityPair.Periodicity;
			chartSelection.Interval = periodicityPair.Interval;
			return chartSelection;
		}

		private void ResetRowStates()
		{
			superGrid.PrimaryGrid.BeginDataUpdate();
			GridRow gridRow;
			foreach (GridElement row in superGrid.PrimaryGrid.Rows)
			{
				gridRow = row as GridRow;
				// Elements that are not GridRow fail the cast and are skipped, while each real row
				// is reloaded through LoadRowData.
				if (gridRow is GridRow)
				{
					LoadRowData(gridRow);
				}
			}
			superGrid.PrimaryGrid.EndDataUpdate();
		}
	}
}
