/*
 * Fills a virtual grid's rows and its filter choices. When the grid asks for a row,
 * HandleVirtualRow takes the matching entry from filteredEntries under a lock on the control, then
 * sets each tagged cell's value with GetCellValue and turns cells of columns in VisibleColumns
 * into currency cells. Grid and filter refreshes both call SaveSortStateAsync. Starting a filter
 * edit on the Signal or Series column fills its combo box from that enum.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace PremiumIntelligenceUi
{
	internal sealed partial class PremiumIntelligenceGrid : UserControl
	{
		private void HandleVirtualRow(object d, GridVirtualRowEventArgs e)
		{
			int count;
			object entryObject;
			// Only the lookup is locked: the count and the entry are read together so the bounds
			// check matches the item fetched, and the cells are filled after the lock is released.
			lock (this)
			{
				if (filteredEntries == null)
				{
					return;
				}
				count = filteredEntries.Count;
				// A null row, an index out of range or an item that is not a PIEntry leaves the
				// row unchanged.
				if (e == null || e.GridRow == null || e.Index < 0 || e.Index >= count)
				{
					return;
				}
				entryObject = filteredEntries[e.Index];
			}
			if (!(entryObject is PIEntry pi))
			{
				return;
			}
			GridRow gridRow = e.GridRow;
			gridRow.Tag = pi;
			gridRow.ReadOnly = true;
			gridRow.RowDirty = false;
			int num = 0;
			GridCellCollection cells = gridRow.Cells;
			while (num < cells.Count)
			{
				GridCell gridCell = cells[num];
				CurrencyGridCell currencyGridCell = gridCell as CurrencyGridCell;
				GenericColumnTag columnTag = gridCell?.GridColumn?.Tag as GenericColumnTag;
				if (columnTag != null)
				{
					ColumnId columnId = (ColumnId)columnTag.columnID;
					// A cell is replaced only once, and the old cell is disposed after the swap;
					// later calls find a CurrencyGridCell and skip this.
					if (VisibleColumns.Contains(columnId) && currencyGridCell == null)
					{
						currencyGridCell = new CurrencyGridCell();
						gridRow.Cells[num] = currencyGridCell;
						gridCell.Dispose();
						gridCell = currencyGridCell;
					}
					if (currencyGridCell != null)
					{
						// An entry with no underlying, or one with a null symbol, shows "$".
						currencyGridCell.CurrencySymbol = pi.Underlying?.CurrencySymbol ?? "$";
					}
					gridCell.Value = GetCellValue(pi, columnId);
				}
				num++;
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private void HandleGridRefresh(object d, GridEventArgs e)
		{
			SaveSortStateAsync();
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private void HandleRefreshFilter(object d, GridRefreshFilterEventArgs e)
		{
			SaveSortStateAsync();
		}

		private void HandleFilterBeginEdit(object d, GridFilterBeginEditEventArgs e)
		{
			if (e?.GridColumn == null)
			{
				return;
			}
			if (!(e.GridColumn.EditControl is GridComboBoxExEditControl comboBox))
			{
				return;
			}
			if (!(e.GridColumn.Tag is GenericColumnTag columnTag))
			{
				return;
			}
			ColumnId columnId = (ColumnId)columnTag.columnID;
			if (columnId == ColumnId.Signal)
			{
				comboBox.Items.Clear();
				// The empty first item lets the user clear the filter, and the list is rebuilt
				// each time editing starts.
				comboBox.Items.Add(string.Empty);
				foreach (PremiumIntelligenceSignal premiumIntelligenceSignal in Enum.GetValues(typeof(PremiumIntelligenceSignal)))
				{
					comboBox.Items.Add(premiumIntelligenceSignal);
				}
			}
			else if (columnId == ColumnId.Series)
			{
				comboBox.Items.Clear();
				comboBox.Items.Add(string.Empty);
				foreach (OptionSeries optionSeries in Enum.GetValues(typeof(OptionSeries)))
				{
					comboBox.Items.Add(optionSeries);
				}
			}
		}
	}
}
