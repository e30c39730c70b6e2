/*
 * Copies one pair's stop-loss value onto every other pair row in the grid, setting both each row's
 * settings object and its stop-loss cell, with the loop wrapped in a data update that is closed in
 * a finally block.
 */
using System;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;
using lorriTix.Resources.Classes;

namespace Cointegration
{
	internal sealed partial class PairsGridControl : UserControl
	{
		private void BindGridValues(object c, EventArgs e)
		{
			// The pending source is read and then cleared, together with Ⴃ, before any check, so
			// an early return still consumes it.
			PairSettings source = this.gridHost.Ⴅ;
			this.gridHost.Ⴅ = null;
			this.gridHost.Ⴃ = null;
			GridColumn column = AssetInternalPosition.Ⴀ<beeSuperGrid, GridPanel, object>(this.gridHost.dn, PairsGridControl.ColumnId.StopLoss, ctlSpreadViewStrategy_it.ႠႠ<SuperGridControl>(this.gridHost.dn, 661, 654), 139, 'ì') as GridColumn;
			if (column == null)
			{
				return;
			}
			if (source == null)
			{
				return;
			}
			double value = source.StopLoss;
			if (!PairOrder.IsValidPriceCheck(value, 952, 976))
			{
				return;
			}
			// Zero or negative stop-loss values are not copied.
			if (value <= double.Epsilon)
			{
				return;
			}
			PairOrder.BeginGridUpdate<GridPanel>(ctlSpreadViewStrategy_it.ႠႠ<SuperGridControl>(this.gridHost.dn, 695, 684), 633, 'Ȋ');
			try
			{
				foreach (GridElement element in GridAccessor.ႥႥ<GridContainer>(ctlSpreadViewStrategy_it.ႠႠ<SuperGridControl>(this.gridHost.dn, 599, 588), 'ɧ', 579))
				{
					GridRow row = element as GridRow;
					if (row == null)
					{
						continue;
					}
					PairSettings rowTag = BinarySerializers.GetElementTag<GridElement>(row, 212, '³') as PairSettings;
					// Rows without pair settings, and the source row itself, are skipped.
					if (rowTag == null || rowTag == source)
					{
						continue;
					}
					rowTag.StopLoss = value;
					frmSpreadGridView_it.ႣႣ<GridRow>(row, 'Ȟ', 566)[column].Value = value;
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Overspread.Error(ex);
			}
			finally
			{
				// Runs even after a logged exception, so the update opened before the loop is
				// closed.
				this.gridHost.dn.PrimaryGrid.EndDataUpdate();
			}
		}

		protected override void Dispose(bool c)
		{
			if (c)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(c);
		}
	}
}
