/*
 * Event handlers that overwrite the buy, sell, flat and rebalance settings held in grid rows and
 * show the new values in cells 5 to 8. PopulateInvalidData handles one pending pair and row kept
 * in rowState.monitor and selectedRow. RefreshGridRows sets every tagged row to fixed defaults.
 * RebuildGridValues applies the optimised levels to every tagged row where the check allows it.
 * All three clear the pending selection first.
 */
using System;
using System.Windows.Forms;
using calneVo;
using beeHistoricalData;
using zalneBex;
using lorriTix;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Grids
{
	/// <summary>
	/// 表示用于显示过滤无效数据。
	/// </summary>
	internal sealed partial class AssetActionsGridView : UserControl
	{
		private void PopulateInvalidData(object sender, EventArgs e)
		{
			// Both pending values are read before they are cleared, so each selection is handled
			// once; a second call finds null and returns.
			PairSettingsSnapshot pair = ((PairSettingsSnapshot)rowState.monitor);
			GridRow row = this.selectedRow;

			this.rowState.monitor = (PairSettingsSnapshot)(null);
			this.selectedRow = null;
			if (pair == null)
				return;

			if (row == null)
				return;

			// The optimised level is applied only when TALNOTIXResult.Ⴈ returns false; otherwise the
			// existing BuyLevel is kept unchanged.
			if (!TALNOTIXResult.Ⴈ(pair.OptimizedDownLevel, 334, 256))
				pair.BuyLevel = pair.OptimizedDownLevel;

			if (!TALNOTIXResult.Ⴈ(pair.OptimizedUpLevel, 1016, 950))
				pair.SellLevel = pair.OptimizedUpLevel;

			// These two fields are reset to 0 and 20 whatever the level checks decide.
			pair.FlatLevel = 0;
			pair.RebalancePercent = 20;

			// Cells 5 to 8 mirror BuyLevel, SellLevel, FlatLevel and RebalancePercent, and
			// InvalidateRender repaints the row after they change.
			GridCell buyCell = (GridCell)row[5];
			GridCell sellCell = (GridCell)row[6];
			GridCell flatCell = (GridCell)row[7];
			GridCell rebalanceCell = (GridCell)row[8];

			buyCell.Value = pair.BuyLevel;
			sellCell.Value = pair.SellLevel;
			flatCell.Value = pair.FlatLevel;
			rebalanceCell.Value = pair.RebalancePercent;

			row.InvalidateRender();
		}

		private void RefreshGridRows(object sender, EventArgs e)
		{
			this.rowState.monitor = (PairSettingsSnapshot)(null);
			this.selectedRow = null;

			// EndDataUpdate sits in finally, so the grid leaves update mode even when a row
			// throws.
			grid.PrimaryGrid.BeginDataUpdate();
			try
			{
				foreach (GridRow row in grid.PrimaryGrid.Rows)
				{
					if (row == null)
						continue;

					PairSettingsSnapshot pair = row.Tag as PairSettingsSnapshot;
					if (pair == null)
						continue;

					// Fixed defaults: a row whose BuyLevel was -1.5 and SellLevel 3 ends as -2 and
					// 2.
					pair.BuyLevel = -2;
					pair.SellLevel = 2;
					pair.FlatLevel = 0;
					pair.RebalancePercent = 20;

					GridCell buyCell = (GridCell)row[5];
					GridCell sellCell = (GridCell)row[6];
					GridCell flatCell = (GridCell)row[7];
					GridCell rebalanceCell = (GridCell)row[8];

					buyCell.Value = pair.BuyLevel;
					sellCell.Value = pair.SellLevel;
					flatCell.Value = pair.FlatLevel;
					rebalanceCell.Value = pair.RebalancePercent;
					
					row.InvalidateRender();
				}
			}
			catch (Exception exp)
			{
				// The exception is logged and not rethrown, so rows handled before the failing one
				// keep their new values.
				Logger.Overspread.Error(exp);
			}
			finally
			{
				grid.PrimaryGrid.EndDataUpdate();
			}
		}

		private void RebuildGridValues(object sender, EventArgs e)
		{
			this.rowState.monitor = (PairSettingsSnapshot)(null);
			this.selectedRow = null;

			grid.PrimaryGrid.BeginDataUpdate();
			try
			{
				// Rows are taken as GridElement and filtered with as, so elements that are not
				// GridRow are skipped instead of failing the cast.
				foreach (GridElement element in grid.PrimaryGrid.Rows)
				{
					GridRow row = element as GridRow;
					if (row == null)
						continue;

					PairSettingsSnapshot pair = row.Tag as PairSettingsSnapshot;
					if (pair == null)
						continue;

					if (!TALNOTIXResult.Ⴈ(pair.OptimizedDownLevel, 155, 213))
						pair.BuyLevel = pair.OptimizedDownLevel;

					if (!TALNOTIXResult.Ⴈ(pair.OptimizedUpLevel, 915, 989))
						pair.SellLevel = pair.OptimizedUpLevel;

					pair.FlatLevel = 0;
					pair.RebalancePercent = 20;

					GridCell buyCell = (GridCell)row[5];
					GridCell sellCell = (GridCell)row[6];
					GridCell flatCell = (GridCell)row[7];
					GridCell rebalanceCell = (GridCell)row[8];

					buyCell.Value = pair.BuyLevel;
					sellCell.Value = pair.SellLevel;
					flatCell.Value = pair.FlatLevel;
					rebalanceCell.Value = pair.RebalancePercent;
					
					row.InvalidateRender();
				}
			}
			catch (Exception exp)
			{
				Logger.Overspread.Error(exp);
			}
			finally
			{
				grid.PrimaryGrid.EndDataUpdate();
			}
		}

		/// <summary>
		/// The two click handlers pair up: one checks all row cells and the other unchecks them.
		/// </summary>
		private void OnLoadDataClicked(object sender, EventArgs e)
		{
			CheckAllRowCells();
		}

		private void OnRefreshClicked(object sender, EventArgs e)
		{
			UncheckAllRowCells();
		}
	}
}
