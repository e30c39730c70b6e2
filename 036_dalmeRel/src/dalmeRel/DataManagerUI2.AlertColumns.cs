/*
 * Adds and removes per-alert columns on the symbol grid. CreateAlertColumn builds a read-only,
 * centred column tagged with its alert and adds it to the panel. BindAlertToRows then gives every
 * row at every depth a cell for that column, with value 0 and the alert as its tag.
 * ResetAlertColumns reverses this: it finds the columns tagged with the alert, strips their cells
 * from the rows gathered by CollectGridRows, then drops the columns from the panel and from
 * gridColumns.
 */
using System;
using System.Collections.Generic;
using lorreRia;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace dalmeRel
{
	public partial class DataManagerUI2 : ctlWatchlist, IDisposable
	{
		#region Private Methods
		/// <summary>
		/// A null row starts at the top-level rows of symbolGrid.PrimaryGrid, and each row's nested
		/// rows are visited next, so every depth is covered.
		/// </summary>
		private void BindAlertToRows(GridRow row,
									 GridColumn baseSymbolColumn,
									 DataManagerAlert violatorAlert)
		{
			if (baseSymbolColumn == null)
				return;

			var rows = row == null
				? symbolGrid.PrimaryGrid.Rows
				: row.Rows;

			foreach (var containerEntity in rows)
			{
				if (!(containerEntity is GridRow container))
					continue;

				GridCell cell;
				// Any exception from the column lookup is treated as a missing cell, so a new cell
				// is appended instead.
				try
				{
					cell = container.Cells[baseSymbolColumn];
				}
				catch
				{
					cell = null;
				}

				if (cell == null)
				{
					cell = new GridCell
					{
						Value = 0
					};
					container.Cells.Add(cell);
				}
				else
					cell.Value = 0;

				cell.Tag = violatorAlert;

				BindAlertToRows(container, baseSymbolColumn, violatorAlert);
			}
		}

		private GridColumn CreateAlertColumn(string alertName,
											 GridPanel panel,
											 DataManagerAlert alert,
											 int index)
		{
			if (panel == null)
				return null;

			if (alert == null)
				return null;

			var cleanAlertName = alertName;

			// With "RSI(14)" and ShowParametersInTitle false, the header becomes "RSI"; when true,
			// concatenating string.Empty leaves the name unchanged. A name starting with "(" gives
			// index 0 and is kept whole.
			var parenthesisIndex = cleanAlertName.IndexOf('(');

			if (parenthesisIndex > 0)
			{
				if (alert.ShowParametersInTitle)
					cleanAlertName = cleanAlertName.Substring(0, parenthesisIndex) + string.Empty + cleanAlertName.Substring(parenthesisIndex);
				else
					cleanAlertName = cleanAlertName.Substring(0, parenthesisIndex);
			}

			var columnAlerts = new GridColumn
			{
				Name = alertName,
				HeaderText = cleanAlertName,
				Visible = true,
				DisplayIndex = index,
				ReadOnly = true,
				AutoSizeMode = ColumnAutoSizeMode.None,
				MinimumWidth = 20,
				Tag = alert
			};

			// This overrides the 20 set above, so the minimum width is 50.
			columnAlerts.MinimumWidth = 50;

			var cellStyle = columnAlerts.CellStyles.Default;
			cellStyle.Alignment = Alignment.MiddleCenter;

			cellStyle = columnAlerts.CellStyles.Empty;
			cellStyle.Alignment = Alignment.MiddleCenter;

			columnAlerts.CellStyles.MouseOver.Alignment = Alignment.MiddleCenter;
			columnAlerts.CellStyles.NotSelectable.Alignment = Alignment.MiddleCenter;
			columnAlerts.CellStyles.ReadOnly.Alignment = Alignment.MiddleCenter;
			columnAlerts.CellStyles.ReadOnlyMouseOver.Alignment = Alignment.MiddleCenter;
			columnAlerts.CellStyles.ReadOnlySelected.Alignment = Alignment.MiddleCenter;
			columnAlerts.CellStyles.ReadOnlySelectedMouseOver.Alignment = Alignment.MiddleCenter;
			columnAlerts.CellStyles.Selected.Alignment = Alignment.MiddleCenter;
			columnAlerts.CellStyles.SelectedMouseOver.Alignment = Alignment.MiddleCenter;

			panel.Columns.Add(columnAlerts);

			// Binding starts from the primary grid's rows, whichever panel received the column.
			BindAlertToRows(null, columnAlerts, alert);

			return columnAlerts;
		}

		private void ResetAlertColumns(GridPanel panel, DataManagerAlert alert)
		{
			if (panel == null)
				return;

			if (alert == null)
				return;

			var alerts = new List<GridColumn>();

			foreach (var columnEntity in panel.Columns)
			{
				if (!(columnEntity is GridColumn column))
					continue;

				// Columns match by reference; a tag that is not an alert becomes null and is
				// skipped.
				if (column.Tag as DataManagerAlert != alert)
					continue;

				alerts.Add(column);
			}

			var validRows = new List<GridRow>();

			CollectGridRows(null, ref validRows);

			foreach (var rowEntity in validRows)
			{
				if (rowEntity is null)
					continue;

				// Matching cells are gathered first and removed afterwards, so Cells is not
				// changed while it is being enumerated.
				var containedCells = new List<GridCell>();
				var cellEntities = rowEntity.Cells;

				foreach (var r in cellEntities)
				{
					if (!(r is GridCell cell))
						continue;

					if (!alerts.Contains(cell.GridColumn))
						continue;

					containedCells.Add(cell);
				}

				foreach (GridCell item in containedCells)
					rowEntity.Cells.Remove(item);
			}

			// The enumerator runs over the separate alerts list, so removing columns from
			// panel.Columns does not disturb it.
			var columns = alerts.GetEnumerator();
			try
			{
				while (columns.MoveNext())
				{
					var current = columns.Current;
					panel.Columns.Remove(current);
					if (gridColumns.Contains(current))
						gridColumns.Remove(current);
				}
			}
			finally
			{
				columns.Dispose();
			}
		}
		#endregion
	}
}
