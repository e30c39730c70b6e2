/*
 * Finds cells in the symbol grid by column id, writes cell values, and walks the grid's row tree
 * to gather row tags or rows. Cell lookup tries the columnsByKey map first, then scans each
 * column's GenericColumnTag. The collectors take a list by ref, create it when it is null, and
 * append depth-first, each parent before its children. GetSymbolIdentifiers uses the nested
 * collector to list the symbol identifier of every tagged row that has a symbol selection.
 */
namespace dalmeRel
{
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.ComponentModel.Design;
	using System.Windows.Forms;

	using System.Timers;


	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.SuperGrid;
	using DevComponents.DotNetBar.SuperGrid.Style;

	using calneVo;
	using beeCorrelation;
	using lorreRia;
	using beeHistoricalData;
	using zalneBex;
	using beeSettings;
	using beeUI;

	using DataFeed;

	public partial class DataManagerUI2 : ctlWatchlist, IDisposable
	{
		private GridCell FindCell(GridRow row, ColumnId columnId)
		{
			GridColumn column;
			GenericColumnTag columnTag;

			if(row == null)
				return null;

			// A column missing from columnsByKey can still be found by the scan below, which casts
			// each tag's columnID to ColumnId; null is returned when no column matches.
			if(!columnsByKey.TryGetValue(columnId, out column))
				column = null;

			if(column != null)
				return row.Cells[column];

			foreach(GridColumn gridColumn in symbolGrid.PrimaryGrid.Columns)
			{
				if(gridColumn == null)
					continue;

				columnTag = gridColumn.Tag as GenericColumnTag;
				if(columnTag == null)
					continue;

				if((ColumnId)columnTag.columnID == columnId)
					return row.Cells[gridColumn];
			}
			return null;
		}

		private void SetCellValue(GridRow row, ColumnId columnId, object value, bool flag = false)
		{
			GridCell cell;

			cell = FindCell(row, columnId);
			// When no matching column exists the value is dropped without notice.
			if(cell == null)
				return;

			// A NaN double is shown as an empty cell; any other value, null included, is stored
			// unchanged.
			if(value != null && value.GetType() == typeof(double) && double.IsNaN((double)value))
				value = string.Empty;

			cell.Value = value;
		}

		private void CollectRowTags(GridRow parent, ref List<RowTag> tags)
		{
			GridItemsCollection rows;
			RowTag tag;

			if(tags == null)
				tags = new List<RowTag>();

			if(parent == null)
				rows = symbolGrid.PrimaryGrid.Rows;
			else
			{
				if(parent.IsSelected)
				{
					tag = parent.Tag as RowTag;
					if(tag != null)
						tags.Add(tag);
				}
				rows = parent.Rows;
			}

			foreach(GridRow child in rows)
			{
				if(child.IsSelected)
				{
					tag = child.Tag as RowTag;
					if(tag == null)
						continue;

					tags.Add(tag);
				}
				CollectRowTags(child, ref tags);
			}
		}

		private void CollectNestedRowTags(GridRow parent, ref List<RowTag> tags)
		{
			GridItemsCollection rows;
			RowTag tag;

			if(tags == null)
				tags = new List<RowTag>();

			if(parent == null)
				rows = symbolGrid.PrimaryGrid.Rows;
			else
				rows = parent.Rows;

			foreach(GridRow child in rows)
			{
				tag = child.Tag as RowTag;
				// An untagged row is skipped together with its whole subtree, because the continue
				// also bypasses the recursive call.
				if(tag == null)
					continue;

				tags.Add(tag);
				CollectNestedRowTags(child, ref tags);
			}
		}

		private void CollectGridRows(GridRow parent, ref List<GridRow> gridRows)
		{
			GridItemsCollection rows;

			if(gridRows == null)
				gridRows = new List<GridRow>();

			if(parent == null)
				rows = symbolGrid.PrimaryGrid.Rows;
			else
				rows = parent.Rows;

			foreach(GridRow child in rows)
			{
				if(child == null)
					continue;

				// Every non-null row at any depth is added, tagged or not.
				gridRows.Add(child);
				CollectGridRows(child, ref gridRows);
			}
		}

		private List<string> GetSymbolIdentifiers()
		{
			List<string> identifiers;
			List<RowTag> tags;

			identifiers = new List<string>();
			tags = new List<RowTag>();

			CollectNestedRowTags(null, ref tags);
			foreach(RowTag tag in tags)
			{
				if(tag == null)
					continue;

				// Rows lacking a chart selection or symbol selection add no identifier.
				if(tag.ChartSelection == null)
					continue;

				if(tag.ChartSelection.SymbolSelection == null)
					continue;

				identifiers.Add(tag.ChartSelection.SymbolSelection.Identifier);
			}
			return identifiers;
		}
	}
}
