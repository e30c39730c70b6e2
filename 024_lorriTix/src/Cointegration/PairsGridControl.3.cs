/*
 * Handles the events of a grid of pair settings. Checkbox edits are copied into the row's
 * PairSettings, and the total label is refreshed when they change which rows count. Right-clicks
 * open a context menu chosen by column, after the row and pair are stored on the host. Level
 * columns are formatted as numbers, and a helper recomputes a row's long and short values from its
 * next order amount.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Globalization;
using System.Windows.Forms;
using beeUI;
using zalneBex;
using lorriTix;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;

namespace Cointegration
{
	internal sealed partial class PairsGridControl : UserControl
	{
		/// <summary>
		/// Nothing happens unless the args, cell, column and row are present, the row tag is a
		/// PairSettings and the column tag is a GenericColumnTag. The do/while(false) lets each
		/// failed check break to the end.
		/// </summary>
		private void OnGridCellValueChanged(object c, GridCellValueChangedEventArgs e)
		{
			do
			{
				if (e == null)
				{
					break;
				}
				if (e.GridCell == null)
				{
					break;
				}
				if (e.GridCell.GridColumn == null)
				{
					break;
				}
				if (e.GridCell.GridRow == null)
				{
					break;
				}
				PairSettings p = e.GridCell.GridRow.Tag as PairSettings;
				if (p == null)
				{
					break;
				}
				GenericColumnTag t = e.GridCell.GridColumn.Tag as GenericColumnTag;
				if (t == null)
				{
					break;
				}
				// Only the Active, RealMarket and SendEmail columns are written back; edits in
				// other columns are ignored here.
				switch ((ColumnId)t.columnID)
				{
					case ColumnId.Active:
						try
						{
							// If the value is null or not a bool, the cast throws and the error is
							// logged. The setting then stays unchanged and the label is not
							// refreshed.
							p.IsActive = (bool)e.GridCell.Value;
							// Active and RealMarket both decide which rows UpdateTotalLabel
							// counts, so it must rerun after either one changes.
							UpdateTotalLabel();
						}
						catch (Exception y)
						{
							Logger.Overspread.Error(y);
						}
						break;
					case ColumnId.RealMarket:
						try
						{
							p.RealMarketEnabled = (bool)e.GridCell.Value;
							UpdateTotalLabel();
						}
						catch (Exception br)
						{
							Logger.Overspread.Error(br);
						}
						break;
					case ColumnId.SendEmail:
						try
						{
							// SendEmail does not affect the total, so no refresh is needed.
							p.SendEmail = (bool)e.GridCell.Value;
						}
						catch (Exception by)
						{
							Logger.Overspread.Error(by);
						}
						break;
				}
			}
			while (false);
		}

		private void OnCellMouseDown(object c, GridCellMouseEventArgs e)
		{
			object v = null;
			do
			{
				if (e == null)
				{
					break;
				}
				if (e.GridCell == null)
				{
					break;
				}
				if (e.GridCell.GridColumn == null)
				{
					break;
				}
				GridRow gridRow = e.GridCell.GridRow;
				if (gridRow == null)
				{
					break;
				}
				// The button is tested only after the null checks, so other buttons exit quietly.
				if (e.Button != MouseButtons.Right)
				{
					break;
				}
				PairSettings p = gridRow.Tag as PairSettings;
				if (p == null)
				{
					break;
				}
				GenericColumnTag t = e.GridCell.GridColumn.Tag as GenericColumnTag;
				if (t == null)
				{
					break;
				}
				switch ((ColumnId)t.columnID)
				{
					// Columns not listed return without showing a menu and without touching the
					// selection.
					default:
						return;
					case ColumnId.Active:
						v = gridHost.ActiveMenu;
						break;
					case ColumnId.RealMarket:
						v = gridHost.RealMarketMenu;
						break;
					case ColumnId.PairName:
					case ColumnId.Symbols:
					case ColumnId.Status:
						// These columns get no menu, so the type test below fails and nothing
						// opens.
						v = null;
						break;
					case ColumnId.BuyLevel:
					case ColumnId.FlatLevel:
					case ColumnId.StopLoss:
					case ColumnId.RebalancePercent:
						v = contextMenu;
						break;
					case ColumnId.NextOrderAmount:
					case ColumnId.LongValue:
					case ColumnId.ShortValue:
						v = contextMenu2;
						break;
					case ColumnId.Actions:
						v = gridHost.ActionMenu;
						break;
					case ColumnId.SendEmail:
						v = gridHost.EmailMenu;
						break;
				}
				// SelectedPair and SelectedRow are set only when a menu is about to open, so a
				// right-click on a column with no menu keeps the earlier selection.
				if (v is ContextMenuStrip)
				{
					gridHost.SelectedPair = p;
					gridHost.SelectedRow = e.GridCell.GridRow;
					ContextMenuStrip contextMenuStrip = v as ContextMenuStrip;
					// The menu opens at the screen position of the cursor, not at the cell.
					contextMenuStrip.Show(Cursor.Position);
				}
			}
			while (false);
		}

		private void FormatCellValue(object c, GridGetCellFormattedValueEventArgs e)
		{
			do
			{
				if (e == null)
				{
					break;
				}
				if (e.GridCell == null)
				{
					break;
				}
				if (e.GridCell.GridRow == null)
				{
					break;
				}
				if (e.GridCell.GridColumn == null)
				{
					break;
				}
				GenericColumnTag p = e.GridCell.GridColumn.Tag as GenericColumnTag;
				if (p == null)
				{
					break;
				}
				switch ((ColumnId)p.columnID)
				{
					case ColumnId.BuyLevel:
					case ColumnId.FlatLevel:
					case ColumnId.StopLoss:
					case ColumnId.RebalancePercent:
						// If the value converts to NaN, FormattedValue is left alone and the grid
						// shows its default text.
						double v = calneVo.Extensions.ConvertToDouble(e.GridCell.Value);
						if (!double.IsNaN(v))
						{
							e.FormattedValue = v.ToString(ctlSpreadViewStrategy_it.Decode(6, 17, 1861652226, typeof(CointegrationPair.PairFormatTable)), CultureInfo.InvariantCulture);
						}
						break;
				}
			}
			while (false);
		}

		/// <summary>
		/// The method returns without a change if the row, its PairSettings, its Pair or a
		/// beeSuperGrid owner is missing.
		/// </summary>
		private static void UpdateRowValues(GridRow c)
		{
			if (c == null)
			{
				return;
			}
			PairSettings e = c.Tag as PairSettings;
			if (e == null)
			{
				return;
			}
			if (e.Pair == null)
			{
				return;
			}
			beeSuperGrid p = c.SuperGrid as beeSuperGrid;
			if (p == null)
			{
				return;
			}
			double t;
			double v;
			// The first output is written to the LongValue cell and the second to the ShortValue
			// cell.
			e.Pair.CalculateOrderValues(e.NextOrderAmount, out t, out v);
			GridCell x = MarketOrderGridView.GetGridCell<beeSuperGrid, object, GridRow>(p, c, ColumnId.LongValue, 'n', 102) as GridCell;
			GridCell y = MarketOrderGridView.GetGridCell<beeSuperGrid, object, GridRow>(p, c, ColumnId.ShortValue, '\u0311', 793) as GridCell;
			// Each cell is checked on its own, so a missing cell does not stop the other from
			// updating.
			if (x != null)
			{
				x.Value = t;
			}
			if (y != null)
			{
				y.Value = v;
			}
		}

		/// <summary>
		/// Sums the next order amount of every tagged row whose pair is active or trades in the real
		/// market, the rows a split amount goes to; with no such rows the label shows zero.
		/// </summary>
		private void UpdateTotalLabel()
		{
			// For example, an active row of 100, a real-market-only row of 50 and a row with
			// neither flag at 30 give a total of 150.
			double p = 0.0;
			foreach (GridElement element in gridHost.Grid.PrimaryGrid.Rows)
			{
				GridRow row = element as GridRow;
				if (row == null)
				{
					continue;
				}
				PairSettings t = row.Tag as PairSettings;
				if (t == null || !(t.IsActive || t.RealMarketEnabled))
				{
					continue;
				}
				p += t.NextOrderAmount;
			}
			statusLabel.Text = string.Format(FrmRealMarketSettings.GetCurrencyFormat(), calneVo.Extensions.ToCurrencyString(p, DateMath.Decode(594285673, 11, null, 6)));
		}
	}
}
