using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Controls;

namespace OptionChainGrid
{
	/// <summary>
	/// The bodies are not in the source; these follow their callers and the fields beside them: the
	/// columns the redraw lays out (the strike column, the separators between expiry groups, the groups),
	/// the virtual rows (one per strike, its cells tagged with the strike's chain row of their group's
	/// expiry) and the grid and menu handlers the constructor wires.
	/// </summary>
	internal sealed partial class ChainGridPanel
	{
		/// <summary>
		/// The strike column, at display index 0 (the redraw lays the rest out from index 1). Its id is
		/// none, which the saved column choice never hides.
		/// </summary>
		private void BuildColumns()
		{
			GridColumn column = ctlQuickComparison.GetGridColumn(new GenericColumnTag { columnID = ColumnId.none, HeaderText = string.Empty, ReadOnly = true }, 683, 664) as GridColumn;
			if (column == null)
			{
				return;
			}
			column.DisplayIndex = 0;
			grid.PrimaryGrid.Columns.Add(column);
		}

		/// <summary>
		/// The separator column that follows the strike column and each expiry group but the last: it
		/// takes the next display index and advances it. Its id is EndOfCustoms, which the saved column
		/// choice never hides.
		/// </summary>
		private void AddColumns(ref int columnIndex)
		{
			GridColumn column = ctlQuickComparison.GetGridColumn(new GenericColumnTag { columnID = ColumnId.EndOfCustoms, HeaderText = string.Empty, ReadOnly = true }, 683, 664) as GridColumn;
			if (column == null)
			{
				return;
			}
			column.DisplayIndex = columnIndex++;
			grid.PrimaryGrid.Columns.Add(column);
		}

		/// <summary>
		/// The header over one expiry's columns, named by the expiry's text; the decimals are those the
		/// header prints its price with. What the last argument selects is not pinned by any reader.
		/// </summary>
		private ColumnGroup CreateColumnGroup(OptionChainTradingClassExpirySelection expirySelection, SymbolSelection symbol, int decimals, List<GridColumn> columns, string name, Color color, int level)
		{
			return new ColumnGroup(name, expirySelection, symbol, decimals, columns, color);
		}

		/// <summary>
		/// Empties the view (columns, group headers, rows and the cell map); the cached chain rows stay,
		/// so a full redraw keeps them.
		/// </summary>
		private void ClearChainView()
		{
			grid.PrimaryGrid.VirtualRowCount = 0;
			grid.PrimaryGrid.ColumnHeader.GroupHeaders.Clear();
			grid.PrimaryGrid.Columns.Clear();
			columnGroups.Clear();
			CellsByItem.Clear();
			strikes = null;
		}

		/// <summary>
		/// Row i is strike i: the row carries the strike as its tag (the cell styles read it), the strike
		/// column shows it, and each cell of an expiry group carries that expiry's chain row for the
		/// strike (the cell style, text, edit and click handlers read it) and is recorded in CellsByItem
		/// so the redraw can repaint it.
		/// </summary>
		private void FillVirtualRow(object sender, GridVirtualRowEventArgs e)
		{
			if (e == null || strikes == null || e.Index < 0 || e.Index >= strikes.Count)
			{
				return;
			}
			GridRow row = e.GridRow as GridRow;
			if (row == null)
			{
				return;
			}
			double strike = strikes[e.Index];
			row.Tag = strike;
			foreach (GridCell cell in row.Cells)
			{
				GridColumn column = cell.GridColumn;
				GenericColumnTag tag = column == null ? null : column.Tag as GenericColumnTag;
				if (tag == null)
				{
					continue;
				}
				if (tag.columnID is ColumnId id && id == ColumnId.none)
				{
					cell.Value = strike;
					continue;
				}
				var filter = new ColumnMatchState();
				filter.TargetColumn = column;
				ColumnGroup group = columnGroups.FirstOrDefault(filter.ContainsTargetColumn);
				if (group == null || group.ExpirySelection == null)
				{
					continue;
				}
				ConcurrentDictionary<double, OptionChainRow> rows;
				OptionChainRow chainRow;
				if (!strikeCache.TryGetValue(group.ExpirySelection, out rows) || rows == null || !rows.TryGetValue(strike, out chainRow) || chainRow == null)
				{
					continue;
				}
				cell.Tag = chainRow;
				CellsByItem.AddOrUpdate(chainRow, new HashSet<GridCell>(), DelegateCache.CellSetSelector ?? (DelegateCache.CellSetSelector = DelegateCache.Instance.PassCellSet)).Add(cell);
			}
		}

		/// <summary>
		/// The value of a cell: the strike in the strike column, else what the cell's chain row holds
		/// for the column's id (the same values the cell text handler formats).
		/// </summary>
		private void ProvideCellValue(object sender, GridGetCellValueEventArgs e)
		{
			GridCell cell = e == null ? null : e.GridCell;
			GenericColumnTag tag = cell == null || cell.GridColumn == null ? null : cell.GridColumn.Tag as GenericColumnTag;
			if (tag == null || !(tag.columnID is ColumnId))
			{
				return;
			}
			ColumnId id = (ColumnId)tag.columnID;
			if (id == ColumnId.none)
			{
				if (cell.GridRow != null && cell.GridRow.Tag is double strike)
				{
					e.Value = strike;
				}
				return;
			}
			OptionChainRow row = cell.Tag as OptionChainRow;
			if (row == null)
			{
				return;
			}
			double? value;
			switch (id)
			{
				case ColumnId.Bid: value = row.GetLastPrice(); break;
				case ColumnId.Ask: value = row.GetAskLevel(); break;
				case ColumnId.ImpliedVolatility: value = row.GetImpliedVolatility(); break;
				case ColumnId.Delta: value = row.GetDelta(); break;
				case ColumnId.Gamma: value = row.GetGamma(); break;
				case ColumnId.Theta: value = row.GetTheta(); break;
				case ColumnId.Vega: value = row.GetVega(); break;
				case ColumnId.Rho: value = row.GetRho(); break;
				case ColumnId.Volume: value = row.GetVolume(); break;
				default: return;
			}
			e.Value = value.HasValue ? value.Value : null;
		}

		/// <summary>
		/// Scrolling changes the visible strikes: one refresh of the subscriptions 250 ms later, as
		/// SelectNearestStrike schedules it.
		/// </summary>
		private void OnGridScroll(object sender, GridScrollEventArgs e)
		{
			refreshTimer?.Change(250, Timeout.Infinite);
		}

		/// <summary>
		/// The grid's mouse-up: a right click opens the context menu (whose Opening handler sets its
		/// items).
		/// </summary>
		private void OnGridMouseDown(object sender, MouseEventArgs e)
		{
			if (e != null && e.Button == MouseButtons.Right)
			{
				contextMenu.Show(grid, e.Location);
			}
		}

		/// <summary>
		/// Wired to Resize: the visible strikes change, so the subscriptions are refreshed at once.
		/// </summary>
		private void OnRefreshTimerTick(object sender, EventArgs e)
		{
			RefreshRows();
		}

		// The three menu items' actions are not in the source and no field pins them: they do nothing.
		private void OnExpandedRowsChanged(object sender, EventArgs e)
		{
		}

		private void OnViewHidden(object sender, EventArgs e)
		{
		}

		private void OnViewShown(object sender, EventArgs e)
		{
		}
	}
}
