/*
 * Loads layout rows from the database through the shared second connection and, for each layout
 * whose Cells value maps to a positive quantity in the given dictionary, runs a second
 * parameterised command carrying that quantity and the layout's fields. All rows are buffered in a
 * list before any second command is sent, so reading and executing never overlap on the one
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SymbolManager2.Resources.Forms;
using SymbolManager2.Forms;
using MySql.Data.MySqlClient;
using SymbolManagerConnector2;
namespace App.Forms
{
    internal static partial class DividendWriter
    {
        private static void RefreshQuantities(Dictionary<int, int> m)
		{
			// A null map returns before any query is sent, so nothing is read or written.
			if (m == null)
			{
				return;
			}
			// Rows are buffered here because the reader must be closed before other commands can
			// run on the same connection.
			List<DividendWriter.SecurityLayout> list = new List<DividendWriter.SecurityLayout>();
			using (MySqlCommand mySqlCommand = new MySqlCommand(StringLookup.ႭႠ(961375586, null, 8, 14L), ConnectionHolder.Connection2))
			{
				using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
				{
					while (mySqlDataReader.Read())
					{
						// Columns 0 to 3 and 6 to 8 are read without NULL checks, so a NULL in any
						// of them throws and stops the whole refresh.
						DividendWriter.SecurityLayout layout = new DividendWriter.SecurityLayout
						{
							Rows = mySqlDataReader.GetInt32(0),
							Columns = mySqlDataReader.GetInt32(1),
							Cells = mySqlDataReader.GetInt32(2),
							Prefix = mySqlDataReader.GetString(3),
							Padding = mySqlDataReader.GetInt32(6),
							Start = mySqlDataReader.GetInt32(7),
							End = mySqlDataReader.GetInt32(8)
						};
						// Suffix and Format are read from columns 4 and 5; on NULL they stay unset
						// and are written back as null.
						if (!mySqlDataReader.IsDBNull(4))
						{
							layout.Suffix = mySqlDataReader.GetString(4);
						}
						if (!mySqlDataReader.IsDBNull(5))
						{
							layout.Format = mySqlDataReader.GetString(5);
						}
						list.Add(layout);
					}
					mySqlDataReader.Close();
				}
			}
			foreach (DividendWriter.SecurityLayout current in list)
			{
				int num8;
				// The map is keyed by each layout's Cells value; a missing key becomes -1 so it
				// falls into the skip below.
				if (!m.TryGetValue(current.Cells, out num8))
				{
					num8 = -1;
				}
				// Only positive quantities are sent: with m = {5: 3}, a layout with Cells 5 runs
				// with quantity 3, while Cells 7 (missing) or a mapped 0 is skipped.
				if (num8 <= 0)
				{
					continue;
				}
				// Each qualifying layout gets its own command and execution, so three matches mean
				// three round trips.
				using (MySqlCommand cmd = new MySqlCommand(OptionsPanel.LookupText(11L, 224314253, null, 7), ConnectionHolder.Connection2))
				{
					MySqlParameter mySqlParameter = new MySqlParameter(StringLookup.ႭႠ(961373807, null, 6, 6L), MySqlDbType.Int32);
					mySqlParameter.Value = DataGridForm.ComputeCode('\u0089', 228);
					cmd.Parameters.Add(mySqlParameter);

					MySqlParameter quantityParameter = new MySqlParameter(StringLookup.ႭႠ(961373797, null, 5, 0L), MySqlDbType.Int32);
					quantityParameter.Value = num8;
					cmd.Parameters.Add(quantityParameter);

					MySqlParameter prefixParameter = new MySqlParameter(DataFeedForm.LookupText(2L, 2, 851693950), MySqlDbType.String);
					prefixParameter.Value = current.Prefix;
					cmd.Parameters.Add(prefixParameter);

					MySqlParameter suffixParameter = new MySqlParameter(OptionsPanel.LookupText(2L, 224313992, null, 1), MySqlDbType.String);
					suffixParameter.Value = current.Suffix;
					cmd.Parameters.Add(suffixParameter);

					MySqlParameter formatParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564858, 6, 15L, '\u0089'), MySqlDbType.String);
					formatParameter.Value = current.Format;
					cmd.Parameters.Add(formatParameter);

					MySqlParameter paddingParameter = new MySqlParameter(StringDecoder.ႣႣ('\t', 9, 1455497521, 3), MySqlDbType.Int32);
					paddingParameter.Value = current.Padding;
					cmd.Parameters.Add(paddingParameter);

					MySqlParameter startParameter = new MySqlParameter(OptionsPanel.LookupText(14L, 224314012, null, 3), MySqlDbType.Int32);
					startParameter.Value = current.Start;
					cmd.Parameters.Add(startParameter);

					MySqlParameter endParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564189, 0, 5L, 'Ø'), MySqlDbType.Int32);
					endParameter.Value = current.End;
					cmd.Parameters.Add(endParameter);

					cmd.ExecuteNonQuery();
				}
			}
		}
    }
}
