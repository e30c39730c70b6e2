/*
 * Fills the caller's list with SymbolSelection entries built from the grid's selected rows while a
 * progress form is shown. It then passes the distinct positive security IDs to
 * UnderlyingGrid.UpdateLastUseDateForSymbols. The selected rows are walked twice: once for a total
 * and once to build the selections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;
using zalneBex;

namespace SymbolGrid
{
	internal sealed partial class SymbolGridControl : System.Windows.Forms.UserControl
	{
		public void ImportSymbols(Obbeno.Obbeno owner, List<SymbolSelection> selections)
		{
			// Null input returns before the list is touched. Otherwise the list is cleared, so any
			// entries the caller put in it are lost.
			if (selections == null || owner == null)
			{
				return;
			}
			OrderEntryPanel.SetControlState<Control>(this, false, 622, 586);
			SymbolSelectionHolder.PumpMessages('Ē', 'Ħ');
			FrmSymbolsCreation frmSymbolsCreation = new FrmSymbolsCreation();
			selections.Clear();
			Obbeno.Resources.Obbeno.ShowControl<Control>(frmSymbolsCreation, 196, 236);
			try
			{
				// The set keeps each security ID once, so two rows with ID 42 give a single 42 in
				// the update call.
				HashSet<int> hashSet = new HashSet<int>();
				int num = 0;
				int num2 = 0;
				// This pass only counts, giving the total that progress is reported against. Items
				// that are not GridRow count here but are skipped below, so three selected items
				// with one skipped end at progress 2 of 3.
				foreach (object item in QuoteSnapshot.GetSelectedRows<GridPanel>(SymbolSelectionForm.GetPrimaryGridPanel<SuperGridControl>(superGrid, 'Ų', 268), 'ũ', 287))
				{
					num++;
				}
				foreach (object item2 in QuoteSnapshot.GetSelectedRows<GridPanel>(SymbolSelectionForm.GetPrimaryGridPanel<SuperGridControl>(superGrid, '\u0090', 238), '̹', 847))
				{
					GridRow gridRow = item2 as GridRow;
					if (gridRow == null)
					{
						continue;
					}
					CellWriter.SetText<FrmSymbolsCreation, string>(frmSymbolsCreation, OrderRecord.GetGridCellText<beeUI.beeSuperGrid, GridRow, object>(superGrid, gridRow, UnderlyingGrid.SecuritiesColumns.Underlying, 622, 536), 214, 167);
					SymbolSelection selection = GetSelectionForRow(gridRow);
					if (!StringTable.IsDifferentSelection<SymbolSelection, SymbolSelection>(selection, null, 'Ī', 377))
					{
						continue;
					}
					selections.Add(selection);
					if (selection.SecurityID > 0)
					{
						hashSet.Add(selection.SecurityID);
					}
					num2++;
					Obbeno.Properties.Resources.UpdateProgress<FrmSymbolsCreation>(frmSymbolsCreation, num, num2, 876, 802);
				}
				UnderlyingGrid.UpdateLastUseDateForSymbols(hashSet.ToArray());
			}
			catch (Exception o)
			{
				// The failure is logged and swallowed. Selections added before it stay in the
				// list, and no last-use update is made.
				Logger.DFObbeno.Error(o);
				return;
			}
			finally
			{
				// This runs on the catch's return as well, so the form is closed and disposed and
				// Enabled is set to true on every path.
				frmSymbolsCreation.Close();
				frmSymbolsCreation.Dispose();
				Enabled = true;
			}
		}
	}
}
