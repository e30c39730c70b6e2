/*
 * Stores a market choice picked in a grid combo cell and supplies the cached list of choices for
 * that combo. ApplyComboEdit runs a parameterized update inside a transaction on the shared
 * ConnectionHolder.Connection2. Only after the commit does it copy the chosen item's value and
 * text into the page record and the cell. LoadComboItems reads value and description pairs once
 * and measures their combined text to derive a width. It keeps the result in itemCache until
 * ClearCache sets it to null, so the next call reads the database again.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using SymbolManagerConnector;
using MySql.Data.MySqlClient;
using System.Text;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManager2.Resources.Forms;

namespace SecurityGrid
{
	internal static partial class ComboCellEditor
	{
		public static void ApplyComboEdit(GridEditEventArgs e, string columnName, int createdBy, LegendLoader.PageRecord record)
		{
			// The edit stays cancelled on every early return; only the successful path at the end
			// sets Cancel back to false.
			e.Cancel = true;
			if (ConnectionHolder.Connection2 == null)
				return;
			if (ConnectionHolder.Connection2.State != ConnectionState.Open)
				return;
			if (e == null)
				return;
			if (e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
				return;
			if (e.GridPanel == null || e.EditControl == null)
				return;
			if (string.IsNullOrEmpty(columnName) || createdBy <= 0 || record == null)
				return;
			// The column name is appended to the SQL text rather than bound as a parameter, so any
			// character other than a letter, digit or underscore aborts the edit.
			foreach (char c in columnName)
			{
				if (!char.IsLetterOrDigit(c) && c != '_')
					return;
			}
			GridComboBoxExEditControl combo = e.EditControl as GridComboBoxExEditControl;
			if (combo == null)
				return;
			beeUI.ComboItem item = combo.SelectedItem as beeUI.ComboItem;
			if (item == null)
				return;
			int marketID;
			try
			{
				// A selected item whose Value is not a boxed int throws here, and the edit is
				// cancelled.
				marketID = (int)item.Value;
			}
			catch
			{
				e.Cancel = true;
				return;
			}

			using (SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
			{
				try
				{
					MySqlParameter param = null;

					string cmdString = BrokersForm.DecodeLookupString(2, 509997929, null) + columnName;

					// When manager scoping applies, an extra manager id parameter is bound and a
					// different command tail is appended.
					if (FlagHelper.IsManagerScoped(371, 331))
					{
						param = new MySqlParameter(LegendForm.DecodeString(174625490, 6, null), MySqlDbType.Int32);
						param.Value = CommissionEditor.GetManagerId(820, 862);
						cmdString += FormSectors.GetString(8, null, typeof(LegendLoader.LoadContext), 1750124423);
					}
					else
					{
						cmdString += CommissionForm.GetString(17, 'x', 659074167, 7);
					}

					using (var cmd = new MySqlCommand(cmdString, ConnectionHolder.Connection2))
					{
						if (param != null)
							cmd.Parameters.Add(param);
						cmd.Parameters.Add(new MySqlParameter(BrokersForm.DecodeLookupString(5, 510000206, null), MySqlDbType.Int32) { Value = marketID });
						cmd.Parameters.Add(new MySqlParameter(FormSectors.GetString(2, null, typeof(FuturesSymbolForm.FuturesChainState), 1750130642), MySqlDbType.Int32) { Value = createdBy });
						cmd.ExecuteNonQuery();
					}
					transaction.Commit();
				}
				catch (Exception ex)
				{
					// On any failure the update is rolled back and logged, and the record and cell
					// keep their old values.
					transaction.Rollback();
					zalneBex.Logger.SymbolManager.Error(ex);
					e.Cancel = true;
					return;
				}
			}
			// The record and cell are updated only after the commit succeeds.
			record.Owner = marketID;
			record.Market = item.Text;
			e.GridCell.Value = item.Text;
			((GridElement)e.GridCell).InvalidateRender();
			e.Cancel = false;

			var width = e.GridCell.GridColumn.AutoSizeMode;
			// Switching auto size to None and back to the saved mode makes the column apply its
			// sizing again for the new text.
			e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
			e.GridCell.GridColumn.AutoSizeMode = width;
			if (e.GridCell.SuperGrid != null)
				e.GridCell.SuperGrid.Update();
		}

		static ComboItemCache LoadComboItems(Font font)
		{
			// Returns the cached list when present; a failed load returns null and leaves the
			// cache empty, so the next call tries again.
			if (itemCache != null)
				return itemCache;
			ComboItemCache res = new ComboItemCache();
			try
			{
				string cmd;
				MySqlParameter param = null;
				if (FlagHelper.IsManagerScoped(235, 211))
				{
					cmd = LegendForm.DecodeString(174628612, 5, null);
					param = new MySqlParameter(LegendForm.DecodeString(174625489, 5, null), MySqlDbType.Int32) { Value = CommissionEditor.GetManagerId(555, 577) };
				}
				else
				{
					cmd = PurchaseOrderPanel.ReadTableString(0, 0, typeof(SymbolEditorForm), 1009693261);
				}

				int columnWidth = 0;
				StringBuilder sb = new StringBuilder();
				MySqlParameter[] parameters = param != null ? new MySqlParameter[] { param } : Array.Empty<MySqlParameter>();
				using (var rd = SymbolManagerForm.ExecuteReader(AccountSetupForm.GetConnectionString(SymbolManagerConnector.Connection.ForcedDBPermissions.Security, 347, 376), cmd, parameters, 408, 511))
				{
					while (rd.Read())
					{
						var marketType = rd.GetInt32(0);
						var typeDescription = rd.GetString(1);
						res.Items.Add(new beeUI.ComboItem(typeDescription, marketType));
						sb.Append(typeDescription);
					}
					rd.Close();
				}
				if (font != null)
				{
					// The width is measured for all descriptions joined without separators, so
					// descriptions of 40 and 60 pixels give about 100.
					var textsize = beeUI.Common.MeasureText(sb.ToString(), font, new Size(2000, 2000),
									   TextFormatFlags.TextBoxControl);
					columnWidth = textsize.Width;
				}
				else
				{
					using (var fnt = new Font(FormSectors.GetString(6, null, typeof(ColumnWidthHelper), 1750129643), 9.0f, FontStyle.Regular))
					{
						var size = TextRenderer.MeasureText(sb.ToString(), fnt, new Size(2000, 2000), TextFormatFlags.TextBoxControl);
						columnWidth = size.Width;
					}
				}
				// An empty result or a zero width falls back to 100, then the scroll bar width
				// plus 8 is added, so 100 + 17 + 8 = 125 with a 17-pixel scroll bar.
				if (columnWidth < 1)
					columnWidth = 100;
				columnWidth += SystemInformation.VerticalScrollBarWidth + 8;
				// ItemIndex carries the computed column width, not an item position.
				res.ItemIndex = columnWidth;
				return itemCache = res;

			}
			catch (Exception ex)
			{
				zalneBex.Logger.SymbolManager.Error(ex);
				return null;
			}
		}
		public static void ClearCache() { itemCache = null; }
	}
}
