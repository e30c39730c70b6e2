/*
 * Handles grid events for rows whose Tag holds a PairSettingsSnapshot. Edits to the three checkbox
 * columns are written back to the snapshot, and the status-bar total is refreshed when needed. A
 * right click chooses a context menu by column and records the clicked snapshot and row before
 * showing it. Amount columns are formatted with two decimals. ApplyRowValues fills the two leg
 * quantity cells from the snapshot's next order amount.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;

namespace App.Grids
{
	internal sealed partial class AssetActionsGridView : UserControl
	{
		/// <summary>
		/// The edit is ignored unless the row Tag is a PairSettingsSnapshot and the column Tag is a
		/// GenericColumnTag. Active and RealMarket both feed the total, so changing either calls
		/// RecalculateTotal. Email does not feed the total, so for it only the flag is stored.
		/// </summary>
		private void OnCellValueChanged(object c, GridCellValueChangedEventArgs e)
		{
			if (e != null && e.GridCell != null && e.GridCell.GridColumn != null && e.GridCell.GridRow != null)
			{
				PairSettingsSnapshot monitor = e.GridCell.GridRow.Tag as PairSettingsSnapshot;
				if (monitor == null)
				{
					return;
				}
				GenericColumnTag genericColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
				if (genericColumnTag == null)
				{
					return;
				}
				ColumnId columnId = (ColumnId)genericColumnTag.columnID;
				if (columnId == ColumnId.Active)
				{
					try
					{
						// The cast throws if Value is null or not a bool. The catch logs the error
						// and leaves the snapshot unchanged.
						bool flag = (bool)e.GridCell.Value;
						monitor.IsActive = flag;
						this.RecalculateTotal();
						return;
					}
					catch (Exception e2)
					{
						Logger.Overspread.Error(e2);
						return;
					}
				}
				if (columnId == ColumnId.RealMarket)
				{
					try
					{
						bool flag2 = (bool)e.GridCell.Value;
						monitor.RealMarketEnabled = flag2;
						this.RecalculateTotal();
						return;
					}
					catch (Exception e3)
					{
						Logger.Overspread.Error(e3);
						return;
					}
				}
				// Any column other than the three checkbox columns is ignored here.
				if (columnId != ColumnId.Email)
				{
					return;
				}
				try
				{
					bool flag3 = (bool)e.GridCell.Value;
					monitor.EmailEnabled = flag3;
					return;
				}
				catch (Exception e4)
				{
					Logger.Overspread.Error(e4);
					return;
				}
			}
		}

		/// <summary>
		/// A menu opens only on a right click over a row with a snapshot and a tagged column.
		/// </summary>
		private void OnCellMouseDown(object c, GridCellMouseEventArgs e)
		{
			if (e != null && e.GridCell != null && e.GridCell.GridColumn != null && e.GridCell.GridRow != null && e.Button == MouseButtons.Right)
			{
				PairSettingsSnapshot monitor = e.GridCell.GridRow.Tag as PairSettingsSnapshot;
				if (monitor is PairSettingsSnapshot)
				{
					GenericColumnTag genericColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
					if (genericColumnTag != null)
					{
						ToolStripDropDownMenu toolStripDropDownMenu = null;
						ColumnId columnId = (ColumnId)genericColumnTag.columnID;
						// A column with no case here leaves the menu null, so the check below
						// shows nothing.
						switch (columnId)
						{
						case ColumnId.Active:
						case ColumnId.RealMarket:
						case ColumnId.Email:
							toolStripDropDownMenu = this.gridContextMenu;
							break;
						case ColumnId.PairName:
							toolStripDropDownMenu = this.rowState.contextMenu;
							break;
						case ColumnId.NextOrderAmount:
						case ColumnId.InvestedAmount:
						case ColumnId.MarketValue:
						case ColumnId.ProfitAmount:
							toolStripDropDownMenu = this.rowState.grid;
							break;
						case ColumnId.Note:
							toolStripDropDownMenu = this.cellMenu;
							break;
						case ColumnId.FirstLegQuantity:
						case ColumnId.SecondLegQuantity:
							toolStripDropDownMenu = this.rowState.selectedPair;
							break;
						case ColumnId.Actions:
							toolStripDropDownMenu = this.cellContextMenu;
							break;
						}
						// The snapshot and row are stored only when a menu will open. A right
						// click on an unmapped column therefore keeps the earlier selection.
						if (toolStripDropDownMenu is ContextMenuStrip)
						{
							this.rowState.monitor = monitor;
							this.selectedRow = e.GridCell.GridRow;
							((ContextMenuStrip)toolStripDropDownMenu).Show(Cursor.Position);
							return;
						}
						return;
					}
				}
			}
		}

		private void OnGetCellFormattedValue(object c, GridGetCellFormattedValueEventArgs e)
		{
			if (e != null && e.GridCell != null && e.GridCell.GridRow != null && e.GridCell.GridColumn != null)
			{
				GenericColumnTag genericColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
				if (genericColumnTag == null)
				{
					return;
				}
				ColumnId columnId = (ColumnId)genericColumnTag.columnID;
				// This covers every ColumnId value from NextOrderAmount through ProfitAmount
				// inclusive. It relies on the order of the enum values.
				if (columnId >= ColumnId.NextOrderAmount && columnId <= ColumnId.ProfitAmount)
				{
					double num = e.GridCell.Value.ConvertToDouble();
					// On NaN the handler returns without setting FormattedValue, so the cell keeps
					// its unformatted display.
					if (double.IsNaN(num))
					{
						return;
					}
					// The invariant culture fixes the separators for every user locale, so
					// 1234567.891 shows as "1,234,567.89".
					e.FormattedValue = num.ToString("#,##0.00", CultureInfo.InvariantCulture);
				}
			}
		}

		/// <summary>
		/// The method does nothing for a null row, a row with no snapshot or SourcePair, or a row
		/// whose grid is not a beeSuperGrid. Otherwise SplitOrderAmount divides
		/// RealMarketNextOrderAmount into d and d2, which are written to the FirstLegQuantity and
		/// SecondLegQuantity cells.
		/// </summary>
		private static void ApplyRowValues(GridRow c)
		{
			if (c == null)
			{
				return;
			}
			PairSettingsSnapshot monitor = c.Tag as PairSettingsSnapshot;
			if (monitor is PairSettingsSnapshot && monitor.SourcePair != null)
			{
				beeUI.beeSuperGrid beeSuperGrid = c.SuperGrid as beeUI.beeSuperGrid;
				if (beeSuperGrid != null)
				{
					double d;
					double d2;
					monitor.SourcePair.SplitOrderAmount(monitor.RealMarketNextOrderAmount, out d, out d2);
					GridElement gridElement = frmInvalidData_it.FindCell<object, GridRow, beeUI.beeSuperGrid>(beeSuperGrid, c, ColumnId.FirstLegQuantity, 277, 294);
					GridElement gridElement2 = frmInvalidData_it.FindCell<object, GridRow, beeUI.beeSuperGrid>(beeSuperGrid, c, ColumnId.SecondLegQuantity, 9, 58);
					// Each leg is written on its own, so a missing cell leaves only that quantity
					// unset.
					if (gridElement is GridCell)
					{
						(gridElement as GridCell).Value = d;
					}
					if (gridElement2 is GridCell)
					{
						(gridElement2 as GridCell).Value = d2;
					}
				}
			}
		}

		private void RecalculateTotal()
		{
			double num = 0.0;
			// The total sums RealMarketNextOrderAmount over every row with a snapshot that is
			// active or trades in the real market, so toggling either flag can change the label.
			foreach (GridRow gridRow in this.grid.PrimaryGrid.Rows)
			{
				// Null entries in the row collection are skipped and do not stop the sum.
				if (gridRow == null)
				{
					continue;
				}
				PairSettingsSnapshot monitor = gridRow.Tag as PairSettingsSnapshot;
				if (monitor is PairSettingsSnapshot && (monitor.IsActive || monitor.RealMarketEnabled))
				{
					num += monitor.RealMarketNextOrderAmount;
				}
			}
			// The summed amount is formatted as currency and put into the TotalAmountText format
			// string.
			this.statusLabel.Text = string.Format(FrmRealMarketSettings.TotalAmountText(), num.ToCurrencyString(ctlCointegrationResult_it.GetEnumValue(null, 8, typeof(CurrencyFormatTarget), 1981062128)));
		}
	}
}
