/*
 * Fills a grid column's filter combo editor from a cached item list, and writes a combo pick back
 * to the database and the grid. ApplyFilterBeginEdit proceeds only with an open primary
 * connection, a column and a filter panel. It refills the combo from the ComboCache returned by
 * LoadComboCache, colours the editor from the filter header style, and sets the column and combo
 * widths to the cache's Position value. CommitCellEdit reads the selected ComboItem's integer
 * value and runs one MySQL non-query inside a transaction on the same connection. Only after a
 * commit does it update the id cell and the edited cell.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;

namespace App.GridEditing
{
	internal static partial class ComboEditHelper
	{
		/// <summary>
		/// Either branch of the early returns leaves the event's Cancel as the opening call set it.
		/// Only a run that reaches the end sets Cancel to false and lets the filter edit start.
		/// </summary>
		public static void ApplyFilterBeginEdit(GridFilterBeginEditEventArgs e, bool reload)
		{
			SymbolManager2.Resources.Forms.FuturesPanel.SetEditCancel<GridFilterBeginEditEventArgs>(e, true, 'ɒ', 584);
			// Both methods need AppSettings.ConnectionPrimary to exist and be Open; a closed or
			// missing connection ends the method before the grid is touched.
			if (AppSettings.ConnectionPrimary == null || UiHelpers.GetConnectionState<DbConnection>(AppSettings.ConnectionPrimary, 378, 357) != ConnectionState.Open)
			{
				return;
			}
			if (e == null || SymbolManager2.Resources.Forms.FormTicks.GetGridColumn<GridColumnEventArgs>(e, 632, 'Ɉ') == null || GetFilterPanel<GridFilterBeginEditEventArgs>(e, 807, 866) == null)
			{
				return;
			}
			if (FileBrowserForm.GetEditControl<GridColumn>(SymbolManager2.Resources.Forms.FormTicks.GetGridColumn<GridColumnEventArgs>(e, 123, 'K'), 881, 889) == null)
			{
				return;
			}
			// The column's editor must be a GridComboBoxExEditControl; any other editor type ends
			// the method.
			GridComboBoxExEditControl gridComboBoxExEditControl = FileBrowserForm.GetEditControl<GridColumn>(SymbolManager2.Resources.Forms.FormTicks.GetGridColumn<GridColumnEventArgs>(e, 171, '\u009B'), 94, 86) as GridComboBoxExEditControl;
			if (gridComboBoxExEditControl == null)
			{
				return;
			}
			object obj = OptionSettingsForm.GetFilterHeaderStyle<FilterPanel>(GetFilterPanel<GridFilterBeginEditEventArgs>(e, 861, 792), 'ɜ', 'ɬ');
			Font font = null;
			// The font is read only when the filter header style is a
			// FilterColumnHeaderVisualStyle; otherwise LoadComboCache receives a null font.
			if (obj is FilterColumnHeaderVisualStyle)
			{
				font = CommissionForm.GetFont<FilterColumnHeaderVisualStyle>((FilterColumnHeaderVisualStyle)obj, 'ê', 222);
			}
			// The reload flag is passed straight to LoadComboCache. A null cache or a cache with
			// null Items ends the method with the combo left unchanged.
			ComboEditHelper.ComboCache cache = LoadComboCache(font, reload);
			if (cache == null || cache.Items == null)
			{
				return;
			}
			// Clearing first keeps repeated begin-edits from adding the cached items twice.
			SymbolLegendForm.GetComboItems<DevComponents.DotNetBar.Controls.ComboBoxEx>(gridComboBoxExEditControl, 891, 880).Clear();
			RecordEditDialog.SetStretchBehavior<GridComboBoxExEditControl>(gridComboBoxExEditControl, StretchBehavior.Both, 787, 797);
			foreach (beeUI.ComboItem item in cache.Items)
			{
				SymbolLegendForm.GetComboItems<DevComponents.DotNetBar.Controls.ComboBoxEx>(gridComboBoxExEditControl, 308, 319).Add(item);
			}
			FilterColumnHeaderVisualStyle style = obj as FilterColumnHeaderVisualStyle;
			if (style != null)
			{
				// A null Background leaves the control's existing BackColor, but TextColor is
				// applied whenever the style is present.
				if (style.Background != null)
				{
					((System.Windows.Forms.Control)gridComboBoxExEditControl).BackColor = style.Background.Color1;
				}
				((System.Windows.Forms.Control)gridComboBoxExEditControl).ForeColor = style.TextColor;
			}
			((GridColumnEventArgs)e).GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
			((GridColumnEventArgs)e).GridColumn.Width = cache.Position;
			((GridColumnEventArgs)e).GridColumn.MinimumWidth = cache.Position;
			((GridElement)((GridColumnEventArgs)e).GridColumn).InvalidateLayout();
			((System.Windows.Forms.Control)gridComboBoxExEditControl).Width = cache.Position;
			((System.Windows.Forms.ComboBox)gridComboBoxExEditControl).DropDownWidth = cache.Position;
			e.Cancel = false;
		}

		/// <summary>
		/// The edit stays cancelled unless the database update commits. columnName, recordId and
		/// idCell are checked alongside the event's cell, row, column, panel and editor.
		/// </summary>
		public static void CommitCellEdit(GridEditEventArgs e, string columnName, int recordId, GridCell idCell)
		{
			DataFeedWizardForm2.SetCancel<CancelEventArgs>(e, true, 72, '\u001F');
			if (AppSettings.ConnectionPrimary == null || UiHelpers.GetConnectionState<DbConnection>(AppSettings.ConnectionPrimary, 287, 256) != ConnectionState.Open)
			{
				return;
			}
			if (e == null || GetGridCell<GridEditEventArgs>(e, 960, 957) == null || OptionSettingsForm.GetGridRow<GridCell>(GetGridCell<GridEditEventArgs>(e, 942, 979), 'ɡ', 579) == null || SymbolManager2.Resources.Forms.FormDividends.GetCellColumn<GridCell>(GetGridCell<GridEditEventArgs>(e, 645, 760), 'ƭ', 437) == null || UiHelpers.GetGridPanel<GridEditEventArgs>(e, '̆', 807) == null || SymbolGridForm.GetEditControl<GridEditEventArgs>(e, 556, 'ɼ') == null)
			{
				return;
			}
			if (OptionChainForm2.IsEmptyText<string>(columnName, 528, 'ɖ'))
			{
				return;
			}
			// Zero or negative record ids end the method without touching the database.
			if (recordId <= 0)
			{
				return;
			}
			if (idCell == null)
			{
				return;
			}
			GridComboBoxExEditControl gridComboBoxExEditControl = SymbolGridForm.GetEditControl<GridEditEventArgs>(e, 837, '̕') as GridComboBoxExEditControl;
			if (gridComboBoxExEditControl == null)
			{
				return;
			}
			beeUI.ComboItem comboItem = SplashForm.GetSelectedItem<System.Windows.Forms.ComboBox>(gridComboBoxExEditControl, 517, 593) as beeUI.ComboItem;
			if (comboItem == null)
			{
				return;
			}
			int num = -1;
			try
			{
				// The unboxing cast succeeds only for a boxed int; a boxed long 5, a string or
				// null throws, and the catch cancels the edit.
				num = (int)comboItem.Value;
			}
			catch
			{
				DataFeedWizardForm2.SetCancel<CancelEventArgs>(e, true, 25, 'N');
				return;
			}
			// The command runs inside this transaction, so a failure rolls back and leaves no
			// partial update.
			using (SymbolManagerConnector.POTransaction potransaction = new SymbolManagerConnector.POTransaction(AppSettings.ConnectionPrimary))
			{
				try
				{
					// The statement text is built by joining fixed fragments around columnName.
					// One extra fragment is added only when the access check succeeds.
					string text = ConvertHelpers.ConcatText<string, object>(BrokerCostsWizardForm.DecodeString(1329791260, '*', 0), columnName, 869, 769);
					if (BrokerAssignmentForm.IsAccessAllowed(568, 569))
					{
						text = BrokerCostsWizardForm.JoinText<string, string>(text, ComboBoxHelpers.GetCachedString('a', 3, 1185772358, columnName), 'Ɲ', 496);
					}
					text = BrokerCostsWizardForm.JoinText<string, string>(text, SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235223092, '§', 8), 'ȝ', 624);
					MySqlParameter userParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219367, 'P', 2), MySqlDbType.Int32);
					// The first Int32 parameter takes the value from ComputeChecksum; the second
					// takes the selected item's value; the third takes recordId.
					ItemGridForm.SetParameterValue<DbParameter, object>(userParameter, ComboBoxHelpers.ComputeChecksum(534, 566), 178, 193);
					using (MySqlCommand mySqlCommand = new MySqlCommand(text, AppSettings.ConnectionPrimary))
					{
						DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(mySqlCommand, 918, 958), userParameter, 'Š', 286);
						MySqlParameter valueParameter = new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(6, 6, null, 62025774), MySqlDbType.Int32);
						ItemGridForm.SetParameterValue<DbParameter, object>(valueParameter, num, 442, 457);
						DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(mySqlCommand, 394, 418), valueParameter, 'ɪ', 532);
						SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(mySqlCommand, 722, 762).Add(new MySqlParameter(DataFeedForm.DecodeString(2, 13L, 1083098742), MySqlDbType.Int32)
						{
							Value = recordId
						});
						mySqlCommand.ExecuteNonQuery();
					}
					potransaction.Commit();
				}
				catch (Exception ex)
				{
					// On any failure the transaction is rolled back, the exception is logged and
					// the edit is cancelled. The grid cells keep their old values.
					potransaction.Rollback();
					zalneBex.Logger.SymbolManager.Error(ex);
					((CancelEventArgs)e).Cancel = true;
					return;
				}
			}
			// The id cell receives the numeric key and the edited cell the display text, so the
			// grid shows the name while keeping the id.
			idCell.Value = num;
			e.GridCell.Value = comboItem.Text;
			((CancelEventArgs)e).Cancel = false;
			// Setting the mode to None and then back to its saved value leaves AutoSizeMode as it
			// was before.
			ColumnAutoSizeMode autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
			e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
			e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
			// Update redraws invalidated areas at once, but only when the cell belongs to a
			// SuperGrid.
			if (((GridElement)e.GridCell).SuperGrid != null)
			{
				((System.Windows.Forms.Control)((GridElement)e.GridCell).SuperGrid).Update();
			}
		}
	}
}
