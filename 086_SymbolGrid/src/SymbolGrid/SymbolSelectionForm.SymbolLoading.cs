/*
 * Loads the symbol list into the form's grid and puts the form back into its normal state
 * afterwards. LoadSymbols refreshes the symbol cache, reads the preloaded securities into the
 * grid, and marshals row filtering and editability to the UI thread. Even after a logged exception
 * it clears the loading flag, runs the post-load actions and refreshes the view. ShowSecurityRow
 * focuses the filter box and moves the selection to the stored group row.
 */
using System;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Obbeno.Properties;

namespace SymbolGrid
{
	internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
	{
		private void LoadSymbols()
		{
			try
			{
				SymbolCache.RefreshSymbolCache(true);
				RefreshComboItems();
				Resources.InvokeOnControl(this, new MethodInvoker(ApplyPreloadedSecurities), 608, 'ɖ');
				// Row visibility and editability change grid controls, so they run through Invoke
				// on the UI thread.
				Invoke(new MethodInvoker(() =>
				{
					ApplyRowVisibility(grid.PrimaryGrid.Rows, showOnlyOptions);
					OrderEntryPanel.SetGridEditable(GetPrimaryGridPanel(grid, 'Ƃ', 508), StringTable.GetCheckedValue(controls.ActiveCheckBox, 872, 806), 140, 160);
				}));
			}
			catch (Exception ex)
			{
				OrderRecord.GetObbenoLogger(337, 382).Error(ex);
			}
			// This runs after the try block, so a failed load still clears the loading state.
			loading.Value = false;
			RunPostLoadingActions();
			Invoke(new MethodInvoker(RefreshView));
		}

		private void ApplyPreloadedSecurities()
		{
			SymbolManagerConnector.UnderlyingGrid.ReadSecuritiesFromPreloadedSecurities(GetPrimaryGridPanel(grid, '\0', 126), StringTable.DecodeString(null, typeof(SymbolSelectionHolder), 466516823, 7));
		}

		private void RefreshView()
		{
			OrderEntryPanel.SetControlState(closeButton, true, 287, 314);
			Cursor = OrderRecord.GetDefaultCursor('ĝ', 261);
			Invalidate();
			Update();
		}

		private void ShowSecurityRow()
		{
			QuoteSnapshot.TryFocusControl(filterBox, '\u001f', 36);
			GridContainer row = groupRow;
			// With no stored group row, only the filter box gets focus.
			if (row != null)
			{
				LineSplitter.SetIsSelected(row, true, 236, '©');
				// The active cell is the group row's symbol column. The row is then made active
				// and scrolled into view.
				StringTable.TrySetActiveCell(GetPrimaryGridPanel(grid, 'ƙ', 487), OrderEntryPanel.GetGridCell(grid, groupRow, (object)SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SYMBOL, 729, 'ʾ'), 740, 662);
				((SuperGridControl)grid).PrimaryGrid.SetActiveRow((GridContainer)groupRow);
				((GridElement)groupRow).EnsureVisible();
			}
		}
	}
}
