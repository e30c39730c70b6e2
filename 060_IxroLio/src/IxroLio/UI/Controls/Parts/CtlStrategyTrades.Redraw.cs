/*
 * Shows a strategy's completed trades in a grid, where each row's Tag holds its Trade. A full
 * redraw gets the trades, reconciles rows with them and refreshes every row. A light redraw only
 * refreshes the rows already there. Both redraws stop early while their edit checks report an
 * active edit.
 */
using App.OptionStrategyEditors;
using zalneBex;
using galdaLio.Trades;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxroLio.UI.Controls.Parts
{
	public partial class CtlStrategyTrades : AbstractPartControl
	{
		protected override void INT_FullRedraw()
		{
			List<Trade> trade = null;

			if (strategy == null)
			{
				return;
			}

			if (UnderlyingDetailsPanel.IsEditing(gridHolder.SuperGrid, 477, '\u01FD'))
			{
				return;
			}

			try
			{
				gridHolder.SuperGrid.BeginUpdate();

				trade = strategy.GetAllTrades();

				if (trade != null && trade.Count > 0)
				{
					// Existing rows keep their place, so this newest-filled-first order only sets
					// the order of newly added rows.
					trade = trade.Where(x => x.IsComplete()).OrderByDescending(x => x.FilledDateTime).Cast<Trade>().ToList();
				}

				SyncTradeRows(trade);

				gridHolder.ExpandPanel.Expanded = TradeListWriter.IsPanelExpanded();
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(string.Empty, ex);
			}
			finally
			{
				// Runs even after a logged exception, so BeginUpdate is always paired with
				// EndUpdate.
				gridHolder.SuperGrid.EndUpdate();
				INT_AutoSize();
			}
		}

		protected override void INT_Redraw()
		{
			GridRow row_element = null;

			if (CtlPortfolioHistoryDataInfoPanel.GetEditorRow(gridHolder.SuperGrid, 403, 475) != null)
			{
				return;
			}

			try
			{
				gridHolder.SuperGrid.PrimaryGrid.BeginDataUpdate();

				foreach (GridElement row_Element in gridHolder.SuperGrid.PrimaryGrid.Rows)
				{
					row_element = row_Element as GridRow;

					if (row_element == null)
					{
						continue;
					}

					RefreshTradeRow(row_element);
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				gridHolder.SuperGrid.PrimaryGrid.EndDataUpdate();
			}
		}

		protected override void INT_AutoSize()
		{
			GridStyle.AutoSizeColumns(gridHolder.SuperGrid.PrimaryGrid, Font);
		}

		private void SyncTradeRows(List<Trade> trades)
		{

			if (trades == null || trades.Count < 1)
			{
				// This branch returns before the context menu item's enabled state is set.
				gridHolder.SuperGrid.PrimaryGrid.Rows.Clear();
				return;
			}

			// Each matched row's trade is dropped from the copy, leaving only trades that still
			// need a row. With trades A, B, C and rows for B and D, the D row is removed and rows
			// for A and C are appended.
			List<Trade> clone_trade = new List<Trade>(trades);
			List<GridRow> exclude_rows = new List<GridRow>();

			foreach (object element in gridHolder.SuperGrid.PrimaryGrid.Rows)
			{
				GridRow row = element as GridRow;

				if (!(row is GridRow))
				{
					continue;
				}

				Trade boundItem = row.Tag as Trade;

				// Rows are collected and removed after the loop, so Rows is not changed while it
				// is being enumerated.
				if (boundItem == null || !trades.Contains(boundItem))
				{
					exclude_rows.Add(row);
				}

				clone_trade.Remove(boundItem);
			}

			foreach (GridRow row in exclude_rows)
			{
				gridHolder.SuperGrid.PrimaryGrid.Rows.Remove(row);
			}

			foreach (object element in clone_trade)
			{
				if (!(element is Trade trade))
				{
					continue;
				}

				GridRow grid_row = new GridRow();
				App.MarketSessions.BrokerAccountsPanel.CreateGridRowCells(grid_row, gridHolder.SuperGrid.PrimaryGrid, 309, 354);
				grid_row.Tag = trade;
				gridHolder.SuperGrid.PrimaryGrid.Rows.Add(grid_row);
			}

			// Refreshes both the kept rows and the new ones.
			foreach (object row_Element in gridHolder.SuperGrid.PrimaryGrid.Rows)
			{
				GridRow row_element = row_Element as GridRow;

				if (!(row_element is GridRow))
				{
					continue;
				}

				RefreshTradeRow(row_element);
			}

			if (hostContext == null)
			{
				gridHolder.ContextMenuItem.Enabled = false;
			}
			else
			{
				gridHolder.ContextMenuItem.Enabled = true;
			}
		}
	}
}
