/*
 * Saves a combo-box choice made in a grid cell to the database and keeps one shared, lazily built
 * list of combo items. CommitComboSelection takes the selected item's integer value, runs a
 * non-query command built from the caller's SQL text inside a transaction, and updates the record
 * and cell only after the commit. LoadComboSource fills a cache of value/text items from a
 * read-only query and measures the texts to get a dropdown width. The result stays in
 * cachedSource, so later calls skip the query until ClearCache3 resets it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using static SymbolManagerConnector.Connection;

namespace App.GridEditing
{
	internal static partial class ComboEditHelper
	{
		/// <summary>
		/// e.Cancel stays true on every early exit, so the edit is cancelled unless the database
		/// write succeeds. It is set to false only after the commit.
		/// </summary>
		public static void CommitComboSelection(DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e, string sql, int id, RecordCopier.SecurityRecord record)
		{
			e.Cancel = true;
			if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != System.Data.ConnectionState.Open)
			{
				return;
			}
			if (e == null)
			{
				return;
			}
			if (e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridPanel == null || e.EditControl == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(sql) || id <= 0 || record == null)
			{
				return;
			}
			DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx = e.EditControl as DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl;
			if (comboBoxEx == null)
			{
				return;
			}
			beeUI.ComboItem selectedItem = comboBoxEx.SelectedItem as beeUI.ComboItem;
			if (selectedItem is beeUI.ComboItem)
			{
				int value = -1;
				try
				{
					// The unboxing cast throws unless Value holds a boxed int. The edit is then
					// cancelled before any database work.
					value = (int)selectedItem.Value;
				}
				catch
				{
					e.Cancel = true;
					return;
				}
				using (SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(AppSettings.ConnectionPrimary))
				{
					try
					{
						MySqlParameter mySqlParameter = null;
						// The caller's sql text is placed into a format string. Extra text is
						// appended when the access check passes, then a fixed tail follows.
						string sql2 = string.Format(DataFeedForm.DecodeString(5, 1L, 1083102314), sql);
						if (BrokerAssignmentForm.IsAccessAllowed(174, 175))
						{
							sql2 = sql2 + ComboBoxHelpers.GetCachedString('P', 5, 1185772352, null);
						}
						sql2 = sql2 + SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235223099, '{', 7);
						mySqlParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219366, '\u0084', 3), MySqlDbType.Int32);
						mySqlParameter.Value = ComboBoxHelpers.ComputeChecksum(108, 76);
						using (MySqlCommand mySqlCommand = new MySqlCommand(sql2, AppSettings.ConnectionPrimary))
						{
							if (mySqlParameter != null)
							{
								mySqlCommand.Parameters.Add(mySqlParameter);
							}
							// The command takes up to three Int32 parameters: the optional one
							// built above, the selected value and the record id.
							MySqlParameter valueParameter = new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(0, id, null, 62025768), MySqlDbType.Int32);
							valueParameter.Value = value;
							mySqlCommand.Parameters.Add(valueParameter);
							MySqlParameter idParameter = new MySqlParameter(DataFeedForm.DecodeString(8, 15L, 1083098748), MySqlDbType.Int32);
							idParameter.Value = id;
							mySqlCommand.Parameters.Add(idParameter);
							mySqlCommand.ExecuteNonQuery();
						}
						transaction.Commit();
					}
					catch (Exception ex)
					{
						// On any failure the transaction is rolled back, the error is logged and
						// the edit stays cancelled. The record and cell keep their old values.
						transaction.Rollback();
						zalneBex.Logger.SymbolManager.Error(ex);
						e.Cancel = true;
						return;
					}
				}
				// The record and cell change only after a successful commit, so they match what
				// was stored.
				record.Limit = value;
				record.Owner = selectedItem.Text;
				e.GridCell.Value = selectedItem.Text;
				e.GridCell.InvalidateRender();
				e.Cancel = false;
				// Setting AutoSizeMode to None and then back to its saved value re-applies the
				// column's sizing after the cell text changes.
				DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
				e.GridCell.GridColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
				e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
				if (e.GridCell.SuperGrid != null)
				{
					e.GridCell.SuperGrid.Update();
				}
			}
		}

		/// <summary>
		/// Returns the cached list when there is one. Otherwise it queries, builds and caches a new
		/// list. On an error it logs, returns null and caches nothing, so the next call tries
		/// again.
		/// </summary>
		private static ComboCache LoadComboSource(Font font)
		{
			if (cachedSource != null)
			{
				return cachedSource;
			}
			ComboCache comboCache = new ComboCache();
			try
			{
				MySqlParameter mySqlParameter = null;
				string query;
				// The access check decides which query runs, and only the second branch binds a
				// parameter.
				if (BrokerAssignmentForm.IsAccessAllowed(834, 835))
				{
					query = MainForm2.DecodeString(null, 15, 1025423175, 0);
				}
				else
				{
					query = BrokerCostsWizardForm.DecodeString(1329792997, '-', 8);
					mySqlParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219364, '\u00A0', 1), MySqlDbType.Int32);
					mySqlParameter.Value = ComboBoxHelpers.ComputeChecksum(274, 306);
				}
				int num = 0;
				StringBuilder stringBuilder = new StringBuilder();
				MySqlParameter[] array = (mySqlParameter == null) ? Array.Empty<MySqlParameter>() : new MySqlParameter[]
				{
					mySqlParameter
				};
				using (MySqlDataReader mySqlDataReader = MySqlHelper.ExecuteReader(BrokerSelectionForm.GetConnectionString(ForcedDBPermissions.READ_ONLY, 897, 905), query, array))
				{
					while (mySqlDataReader.Read())
					{
						// Column 0 must be an int value and column 1 a string. Each row becomes
						// one ComboItem, and its text is also added as a line for measuring.
						int value = mySqlDataReader.GetInt32(0);
						string text = mySqlDataReader.GetString(1);
						beeUI.ComboItem item = new beeUI.ComboItem(text, value);
						comboCache.Items.Add(item);
						stringBuilder.AppendLine(text);
					}
					mySqlDataReader.Close();
				}
				Size size;
				if (font != null)
				{
					// All item texts, joined by line breaks, are measured within a 2000×2000
					// bound, so the width is that of the widest line.
					size = TextRenderer.MeasureText(stringBuilder.ToString(), font, new Size(2000, 2000), TextFormatFlags.TextBoxControl);
					num = size.Width;
				}
				else
				{
					using (Font defaultFont = new Font(ComboBoxHelpers.GetCachedString('=', 5, 1185774676, null), 9f, FontStyle.Regular))
					{
						size = TextRenderer.MeasureText(stringBuilder.ToString(), defaultFont, new Size(2000, 2000), TextFormatFlags.TextBoxControl);
						num = size.Width;
					}
				}
				// If there are no rows, the width is 0 and becomes 100. With a 17-pixel scroll
				// bar, Position is then 100 + 17 + 8 = 125.
				if (num < 1)
				{
					num = 100;
				}
				num += SystemInformation.VerticalScrollBarWidth + 8;
				comboCache.Position = num;
			}
			catch (Exception ex)
			{
				zalneBex.Logger.SymbolManager.Error(ex);
				return null;
			}
			cachedSource = comboCache;
			return comboCache;
		}

		public static void ClearCache3()
		{
			// The next LoadComboSource call queries and measures again.
			cachedSource = null;
		}
	}
}
