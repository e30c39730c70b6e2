/*
 * Copies a set of instrument rows read from the second connection and, for each row whose Slot has
 * a positive count in the given map, runs a second parameterized command. That command carries the
 * count and the row's fields. All rows are read into memory first, then the commands run one by
 * one on the same connection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;

namespace App.Forms
{
	internal static partial class DividendWriter
	{

		private static void SyncPositionCounts(Dictionary<int, int> m)
		{
			// A null map means there are no counts, so nothing runs.
			if (m == null) return;

			// ── Читаем строки инструментов ───────────────────────────────────
			var items = new List<ExtendedSecurityInfo>();
			// The whole result set is buffered into a list and the reader closed before any
			// per-row command runs, because a MySQL connection accepts no new command while a
			// reader is still open on it.
			using (var cmd = new MySqlCommand(OptionsPanel.LookupText(0L, 224315784, null, 2), ConnectionHolder.Connection2))
			using (var rdr = cmd.ExecuteReader())
			{
				while (rdr.Read())
				{
					var item = new ExtendedSecurityInfo();
					item.Kind = rdr.GetInt32(0);
					item.Length = rdr.GetInt32(1);
					item.Slot = rdr.GetInt32(2);
					item.Label = rdr.GetString(3);
					item.Ratio = rdr.GetDouble(6);
					item.Rounding = rdr.GetInt32(8);
					item.Weight = rdr.GetDouble(9);
					item.Bucket = rdr.GetInt32(11);
					item.Enabled = rdr.GetInt32(12) != 0;
					// Columns 4, 5, 7 and 10 may be NULL and are read only when present; otherwise
					// those properties keep their defaults.
					if (!rdr.IsDBNull(4))
						item.Symbol = rdr.GetString(4);
					if (!rdr.IsDBNull(5))
						item.Description = rdr.GetString(5);
					if (!rdr.IsDBNull(7))
						item.Notes = rdr.GetString(7);
					if (!rdr.IsDBNull(10))
						item.Limit = new int?(rdr.GetInt32(10));
					items.Add(item);
				}
				rdr.Close();
			}

			// ── Выполняем команду для каждой строки ──────────────────────────
			foreach (var row in items)
			{
				int count;
				// A Slot missing from the map gets -1, so rows with no entry or a zero count are
				// skipped. For example, with map {5: 3}, a row with Slot 5 runs with count 3 and a
				// row with Slot 7 is skipped.
				if (!m.TryGetValue(row.Slot, out count))
					count = -1;
				if (count <= 0) continue;

				string sql = SymbolComboHelper.DecryptString(1814562482, 8, 13L, '\u00FE');
				// A missing Limit is sent as DBNull.Value rather than as a number.
				object limit = DBNull.Value;
				if (row.Limit.HasValue)
					limit = row.Limit.Value;

				using (var cmdUpd = new MySqlCommand(sql, ConnectionHolder.Connection2))
				{
					cmdUpd.Parameters.Add(new MySqlParameter(StringLookup.GetText(961373801, null, 0, 8L), MySqlDbType.Int32)).Value = DataGridForm.ComputeCode('\u0321', 844);
					cmdUpd.Parameters.Add(new MySqlParameter(StringLookup.GetText(961373795, null, 3, 14L), MySqlDbType.Int32)).Value = count;
					cmdUpd.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(7L, 1, 851693949), MySqlDbType.String)).Value = row.Label;
					cmdUpd.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(3, 1071696587, 0), MySqlDbType.String)).Value = row.Symbol;
					cmdUpd.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(8L, 2, 851694402), MySqlDbType.String)).Value = row.Description;
					cmdUpd.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(29, 1071696606, 1), MySqlDbType.Double)).Value = row.Ratio;
					cmdUpd.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564010, 3, 8L, '\u00CC'), MySqlDbType.String)).Value = row.Notes;
					cmdUpd.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564189, 0, 0L, '\u00E5'), MySqlDbType.Int32)).Value = row.Rounding;
					cmdUpd.Parameters.Add(new MySqlParameter(ColumnReader.GetText('\u00A5', 15, 1455498879, 6), MySqlDbType.Double)).Value = row.Weight;
					cmdUpd.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(11L, 1, 851696689), MySqlDbType.Int32)).Value = limit;
					cmdUpd.Parameters.Add(new MySqlParameter(OptionsPanel.LookupText(7L, 224313385, null, 2), MySqlDbType.Int32)).Value = row.Bucket;
					// Enabled goes back out as 1 or 0, matching how it was read from column 12.
					cmdUpd.Parameters.Add(new MySqlParameter(StringLookup.GetText(961372846, null, 0, 12L), MySqlDbType.Int32)).Value = row.Enabled ? 1 : 0;
					cmdUpd.ExecuteNonQuery();
				}
			}
		}
	}
}
