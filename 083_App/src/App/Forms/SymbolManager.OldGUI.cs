/*
 * Commits a combo box choice from a SuperGrid cell edit to a MySQL row and loads the combo items
 * for such columns. ApplyComboSelection3 checks the connection, the event and its arguments, and
 * returns early if any check fails. It then reads the selected item's integer value and runs one
 * parameterized statement for the given id inside a transaction. Only after a successful commit
 * does it copy the choice into the record and the cell. LoadComboItems keeps two static caches,
 * one for the settings variant and one for the other, and ClearCaches empties both so the next
 * load queries again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace App.Forms
{
	internal static partial class GridComboEditor
	{
		public static void ApplyComboSelection3(GridEditEventArgs e, string fieldName, int id, DividendWriter.SecurityRecord record)
		{
			global::SymbolManager2.Forms.FormLegend.SetCancel<CancelEventArgs>(e, true, 'Ý', 184);
			if (ConnectionHolder.Connection2 == null)
			{
				return;
			}
			if (global::SymbolManager2.Forms.FormLegend.GetConnectionState<DbConnection>(ConnectionHolder.Connection2, 'À', 'é') != ConnectionState.Open)
			{
				return;
			}
			if (e == null)
			{
				return;
			}
			if (BrokersPanel.GetGridCell<GridEditEventArgs>(e, 156, 177) == null)
			{
				return;
			}
			if (OrderEntryForm.GetRowOfCell<GridCell>(BrokersPanel.GetGridCell<GridEditEventArgs>(e, 321, 364), 'ɾ', 541) == null)
			{
				return;
			}
			if (Common.GetGridColumn<GridCell>(BrokersPanel.GetGridCell<GridEditEventArgs>(e, 749, 704), 'Ɵ', 410) == null)
			{
				return;
			}
			if (FuturesPanel.GetGridPanel<GridEditEventArgs>(e, 225, 'µ') == null)
			{
				return;
			}
			if (FormLegend.GetEditControl<GridEditEventArgs>(e, 627, 'ɾ') == null)
			{
				return;
			}
			if (StringDecoder.IsEmpty<string>(fieldName, 700, 'ʔ'))
			{
				return;
			}
			if (id <= 0)
			{
				return;
			}
			if (record == null)
			{
				return;
			}
			// fieldName is placed in the SQL text as an identifier rather than passed as a
			// parameter, so it must be word characters only: "lot_size" passes, while "a b" or
			// "x;y" returns here.
			if (!Regex.IsMatch(fieldName, @"^\w+$"))
			{
				return;
			}

			GridComboBoxExEditControl combo = FormLegend.GetEditControl<GridEditEventArgs>(e, 396, 'Ɓ') as GridComboBoxExEditControl;
			if (combo == null)
			{
				return;
			}
			ComboItem item = SymbolMappingForm.GetSelectedItem<ComboBox>(combo, 'Ũ', 338) as ComboItem;
			if (item == null)
			{
				return;
			}

			// The unboxing cast throws unless item.Value holds an int, for example a long or a
			// string. The catch then ends the edit before any database work starts.
			int selectedId = -1;
			try
			{
				selectedId = (int)item.Value;
			}
			catch
			{
				global::SymbolManager2.Forms.FormLegend.SetCancel<CancelEventArgs>(e, true, 'ȕ', 624);
				return;
			}

			using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
			{
				try
				{
					MySqlParameter extraParameter = null;
					// The field name is escaped and each backtick doubled before it goes into the
					// statement text, on top of the regex check above.
					string sql = (string)BrokerSelectionForm.FormatText<object, string>(StringDecoder.Decode('õ', id, 1455502979, 4), MySqlHelper.EscapeString(fieldName).Replace("`", "``"), 729, 698);
					// The two branches append different SQL suffixes. Only the else branch creates
					// an extra Int32 parameter, which is added to the command below.
					if (FormLegend.IsFlagSet('ă', 280))
					{
						sql = DataFeedForm2.ConcatToString<string, string>(sql, OptionsPanel.LookupText(10L, 224319315, fieldName, 7), '˾', 668);
					}
					else
					{
						sql = DataFeedForm2.ConcatToString<string, string>(sql, SymbolComboHelper.DecryptString(1814567234, 6, 9L, '¥'), 'ă', 353);
						extraParameter = new MySqlParameter(StringLookup.GetText(961373807, null, 6, 3L), MySqlDbType.Int32);
						BrokersPanel.SetParameterValue<DbParameter, object>(extraParameter, DataGridForm.ComputeCode('Ɵ', 498), 'Ǎ', 464);
					}

					using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.Connection2))
					{
						if (extraParameter != null)
						{
							FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(CommandParameters.GetParameters<MySqlCommand>(command, 80, 'X'), extraParameter, 720, 756);
						}

						// The selected value and the row id are bound as Int32 parameters, so
						// neither reaches the SQL text.
						MySqlParameter valueParameter = new MySqlParameter(StringDecoder.Decode('h', id, 1455502745, 6), MySqlDbType.Int32);
						BrokersPanel.SetParameterValue<DbParameter, object>(valueParameter, selectedId, 'Ǜ', 454);
						FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(CommandParameters.GetParameters<MySqlCommand>(command, 55, '?'), valueParameter, 147, 183);

						MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564179, 8, 11L, 'i'), MySqlDbType.Int32);
						idParameter.Value = id;
						CommandParameters.GetParameters<MySqlCommand>(command, 123, 's').Add(idParameter);

						command.ExecuteNonQuery();
					}
					// The commit is reached only after ExecuteNonQuery returns. An exception from
					// building, executing or committing lands in the catch, which rolls back,
					// logs, cancels the edit and returns.
					transaction.Commit();
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					Logger.SymbolManager.Error(ex);
					e.Cancel = true;
					return;
				}
			}

			// These assignments run only after a commit, so a failed save leaves record and cell
			// as they were.
			record.LotSize = selectedId;
			record.Isin = item.Text;
			e.GridCell.Value = item.Text;
			e.GridCell.InvalidateRender();
			e.Cancel = false;
			// The saved mode is restored right away, so the column ends with its original
			// auto-size setting; the switch to None and back only makes it apply that setting
			// again.
			ColumnAutoSizeMode autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
			e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
			e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
			// When the cell is not attached to a SuperGrid, the refresh is skipped.
			if (e.GridCell.SuperGrid != null)
			{
				e.GridCell.SuperGrid.Update();
			}
		}

		/// <summary>
		/// Returns the cache for the requested mode if it is filled. Otherwise it reads rows of an
		/// int value and a string text, builds ComboItems and computes a dropdown width. On any
		/// exception it logs and returns null without caching, so the next call tries again.
		/// </summary>
		private static ComboColumnState LoadComboItems(Font font, bool forSettings)
		{
			if (forSettings)
			{
				if (pendingState != null)
				{
					return pendingState;
				}
			}
			else if (activeSource != null)
			{
				return activeSource;
			}

			ComboColumnState state = new ComboColumnState();
			try
			{
				MySqlParameter parameter = null;
				string sql;
				if (FormLegend.IsFlagSet('Ǆ', 479))
				{
					sql = StringLookup.GetText(961374702, null, 0, 1L);
				}
				else
				{
					sql = DataFeedForm.LookupText(10L, 1, 851689990);
					parameter = new MySqlParameter(StringLookup.GetText(961373804, null, 5, 3L), MySqlDbType.Int32);
					BrokersPanel.SetParameterValue<DbParameter, object>(parameter, DataGridForm.ComputeCode('Μ', 1009), 'ȧ', 570);
				}

				int width = 0;
				StringBuilder builder = new StringBuilder();
				MySqlParameter[] parameters = parameter != null
					? new MySqlParameter[] { parameter }
					: Array.Empty<MySqlParameter>();

				MySqlDataReader reader = SymbolGridForm.RunReader<string, string>(
					SymbolSelectionForm.ResolveConnectionString(default(SymbolManagerConnector.Connection.ForcedDBPermissions), 866, 'ͯ'),
					sql, parameters, 'F', 'W') as MySqlDataReader;
				using (reader)
				{
					while (FormTicks.ReadNext<DbDataReader>(reader, 111, 44))
					{
						int value = DataFeedForm2.ReadColumnInt<DbDataReader>(reader, 0, 464, 'ǫ');
						// In settings mode, a row whose value, cast to FixedCategories, is not in
						// ConnectionHolder.FixedCategoryValues is skipped. It is neither added as
						// an item nor included in the measured text.
						if (forSettings)
						{
							global::App.GridEditing.AppSettings.FixedCategories category = (global::App.GridEditing.AppSettings.FixedCategories)value;
							if (!((IEnumerable<global::App.GridEditing.AppSettings.FixedCategories>)ConnectionHolder.FixedCategoryValues).Contains(category))
							{
								continue;
							}
						}
						string text = StringDecoder.ReadString<DbDataReader>(reader, 1, 867, 892);
						// Each text goes on its own line, so the measured block is as wide as the
						// longest item.
						DataFeedForm2.AppendLine<StringBuilder, string>(builder, text, 'ǰ', 'ǈ');
						state.ComboItems.Add(new ComboItem(text, value));
					}
					OptionChainForm2.CloseReader<DbDataReader>(reader, '.', 107);
				}

				// If no font is passed, a 9-point font is created for measuring and disposed
				// afterwards. The 2000 by 2000 bound limits the measured size.
				if (font != null)
				{
					Size size = ContractEditorForm.MeasureText<Font, string>(FormCurrencies.BuildText<object>(builder, 'ǁ', 497), font, new Size(2000, 2000), TextFormatFlags.TextBoxControl, '\u009D', 177);
					width = FormMarkets.GetWidth(ref size, 803, 841);
				}
				else
				{
					using (Font defaultFont = new Font(OptionsPanel.LookupText(13L, 224313848, null, 3), 9f, FontStyle.Regular))
					{
						Size size = ContractEditorForm.MeasureText<Font, string>(FormCurrencies.BuildText<object>(builder, '.', 30), defaultFont, new Size(2000, 2000), TextFormatFlags.TextBoxControl, 'ø', 212);
						width = size.Width;
					}
				}

				// An empty list measures 0 wide and falls back to 100. Scrollbar width plus 8 is
				// then added, so 100 + 17 + 8 = 125 with a 17-pixel scrollbar. The result is
				// stored in ItemIndex.
				if (width < 1)
				{
					width = 100;
				}
				width += SystemInformation.VerticalScrollBarWidth + 8;
				state.ItemIndex = width;
			}
			catch (Exception ex)
			{
				Logger.SymbolManager.Error(ex);
				return null;
			}

			// Only a load that finished without an exception is cached, in the slot matching
			// forSettings.
			if (forSettings)
			{
				pendingState = state;
			}
			else
			{
				activeSource = state;
			}
			return state;
		}

		/// <summary>
		/// Empties both caches, so the next LoadComboItems call in either mode queries the database
		/// again.
		/// </summary>
		public static void ClearCaches()
		{
			pendingState = null;
			activeSource = null;
		}
	}
}
