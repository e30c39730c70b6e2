/*
 * Tracks the entry a user right-clicks in the grid, acts on it from a menu command, reorders
 * columns, and hands a snapshot of filter and sort settings to a background task.
 * GridCellMouseDown stores the clicked row and entry in calculatorState, and RefreshSelectedEntry
 * later consumes and clears that entry, so a right-click must come first. The row recorded at that
 * point also supplies the index used when a strategy file is saved.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace PremiumIntelligenceUi
{
	internal sealed partial class PremiumIntelligenceGrid : UserControl
	{
		/// <summary>
		/// Only a right-click on a cell whose row Tag is a PIEntry changes any state; every other
		/// click returns early.
		/// </summary>
		private void GridCellMouseDown(object d, GridCellMouseEventArgs e)
		{
			if (e == null)
			{
				return;
			}

			if (e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
			{
				return;
			}

			PIEntry entry = e.GridCell.GridRow.Tag as PIEntry;
			if (entry == null)
			{
				return;
			}

			if (e.Button != MouseButtons.Right)
			{
				return;
			}

			this.selectedRow = e.GridCell.GridRow;
			this.calculatorState.piEntry = entry;
			bool hasGroups = false;

			PIEntry current = this.calculatorState.piEntry;
			string key = null;
			if (current != null && current.Underlying != null)
			{
				key = frmVolatilityCalculator.GetSymbolName(current.Underlying, 174, 'Æ');
			}

			HashSet<string> groups;
			if (!string.IsNullOrEmpty(key) && this.SymbolGroups.TryGetValue(key, out groups) && groups != null)
			{
				hasGroups = groups.Count > 0;
			}

			// The menu item and separator are shown only when the symbol maps to a non-empty group
			// set; a missing key, null set or empty set hides both.
			this.calculatorState.SecondMenuItem.Visible = hasGroups;
			this.calculatorState.MenuSeparator.Visible = hasGroups;
		}

		private void RefreshSelectedEntry(object d, EventArgs e)
		{
			PIEntry pientry = this.calculatorState.piEntry;
			// Cleared before the checks, so each stored entry is acted on at most once.
			this.calculatorState.piEntry = null;

			if (pientry == null || pientry.Underlying == null)
			{
				return;
			}

			string fileName = this.FindStrategyFileName(SymbolDefinitionList.GetIdentifier(pientry.Underlying, 'ϯ', 'ϻ'));
			if (ProbabilityMapCalculator.IsEmptyValue(fileName, 'Ŭ', 295))
			{
				// With no recorded row, the index falls back to 1.
				this.SaveStrategyFile(pientry, this.selectedRow?.Index ?? 1);
				return;
			}

			this.RaiseAddOptionRequest(fileName, pientry);
		}

		/// <summary>
		/// Works in three passes: the first FrozenColumnCount columns stay visible in front, listed
		/// columns follow in list order, then hidden ones. Example: with two frozen columns and
		/// list [A, B], the frozen columns get 0 and 1, A gets 2, B gets 3, and the rest get 4
		/// onward.
		/// </summary>
		private void ApplyColumnOrder(IList<ColumnId> d)
		{
			if (d == null)
			{
				return;
			}

			int index = 0;
			int position = 0;

			foreach (GridColumn gridColumn in this.superGrid.PrimaryGrid.Columns)
			{
				position++;
				if (position > this.superGrid.PrimaryGrid.FrozenColumnCount)
				{
					gridColumn.Visible = false;
				}
				else
				{
					gridColumn.Visible = true;
					gridColumn.DisplayIndex = index++;
				}
			}

			foreach (ColumnId columnId in d)
			{
				if (RootCategory.Childs.Contains(columnId))
				{
					continue;
				}

				GridColumn column = CtlPremiumIntelligence.FindGridColumn(this.superGrid, (object)columnId, this.superGrid.PrimaryGrid, '\u009D', 167) as GridColumn;
				// Skipping already visible columns means a duplicate id is placed only once.
				if (column == null || column.Visible)
				{
					continue;
				}

				column.Visible = true;
				column.DisplayIndex = index++;
			}

			foreach (GridColumn gridColumn2 in this.superGrid.PrimaryGrid.Columns)
			{
				if (!gridColumn2.Visible)
				{
					gridColumn2.DisplayIndex = index++;
				}
			}
		}

		private void SaveSortStateAsync()
		{
			FilterSortClosure sorter = new FilterSortClosure();
			sorter.Owner = this;
			sorter.Entries = null;

			lock (this)
			{
				// The copy is taken under the lock so the background task works on its own list.
				sorter.Entries = new List<PIEntry>(this.entries);
			}

			sorter.SortValues = new Dictionary<ColumnId, object>();
			foreach (GridColumn gridColumn in this.superGrid.PrimaryGrid.Columns)
			{
				if (gridColumn.FilterValue == null)
				{
					continue;
				}

				GenericColumnTag columnTag = gridColumn.Tag as GenericColumnTag;
				if (columnTag != null)
				{
					ColumnId key = (ColumnId)columnTag.columnID;
					object value = gridColumn.FilterValue;
					// Dictionary.Add throws if two filtered columns carry the same columnID.
					sorter.SortValues.Add(key, value);
				}
			}

			sorter.SortSpecs = new List<Tuple<ColumnId, bool>>();
			List<GridColumn> sortColumns = this.superGrid.PrimaryGrid.SortColumns;

			for (int i = 0; i < sortColumns.Count; i++)
			{
				GridColumn gcol = sortColumns[i];
				GenericColumnTag tag = gcol.Tag as GenericColumnTag;
				if (tag != null)
				{
					ColumnId colID = (ColumnId)tag.columnID;
					bool descending = gcol.SortDirection == SortDirection.Descending;
					// Specs keep SortColumns order; true means descending.
					sorter.SortSpecs.Add(new Tuple<ColumnId, bool>(colID, descending));
				}
			}

			// Not awaited, so this method returns before filtering and sorting run.
			Task.Run(new Action(sorter.ApplyFilterSort));
		}
	}
}
