/*
 * Copies rows from one query into a second command on the same connection, replacing an id with
 * the value a caller-supplied map gives for it. Each method first reads every row of its source
 * query into a list. It then looks up each buffered row's key in the map and runs a parameterized
 * command once per row. That command gets the mapped value, a value from DataGridForm.ComputeCode
 * and the row's other columns. Rows whose key is missing or maps to zero or less are skipped, and
 * a null map makes a method return without touching the database.
 */
using System.Collections.Generic;
using System.Drawing;
using MySql.Data.MySqlClient;

namespace App.Forms
{
	internal static partial class DividendWriter
	{




		private static void LoadPositions(Dictionary<int, int> m)
		{
			if (m == null)
			{
				return;
			}
			// Rows are buffered because the per-row commands use the same connection, which cannot
			// run them while this reader is still open.
			List<PositionRecord> list = new List<PositionRecord>();
			using (MySqlCommand command = new MySqlCommand(StringDecoder.Decode('\u001B', 4, 1455500039, 2), ConnectionHolder.Connection2))
			{
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						PositionRecord record = new PositionRecord
						{
							Kind = reader.GetInt32(0),
							GroupId = reader.GetInt32(1),
							SecurityId = reader.GetInt32(2),
							Name = reader.GetString(3),
							Quantity = reader.GetInt32(6)
						};
						// Columns 4 and 5 may be NULL, and then Note or Comment is left unset
						// rather than read.
						if (!reader.IsDBNull(4))
						{
							record.Note = reader.GetString(4);
						}
						if (!reader.IsDBNull(5))
						{
							record.Comment = reader.GetString(5);
						}
						list.Add(record);
					}
					reader.Close();
				}
			}
			foreach (PositionRecord record in list)
			{
				int value;
				// Example: with m = {5 → 12}, a row with SecurityId 5 is written with 12, while
				// SecurityId 7 falls back to -1 and is skipped below, as is any mapped 0.
				if (!m.TryGetValue(record.SecurityId, out value))
				{
					value = -1;
				}
				if (value <= 0)
				{
					continue;
				}
				using (MySqlCommand command = new MySqlCommand(StringDecoder.Decode('\u0007', 15, 1455500125, 1), ConnectionHolder.Connection2))
				{
					// The first parameter is computed the same way for every row, so only the
					// mapped value and the row's own fields change between executions.
					command.Parameters.Add(new MySqlParameter(StringLookup.Lookup(961373806, null, 7, 2L), MySqlDbType.Int32)
					{
						Value = DataGridForm.ComputeCode('\u0307', 874)
					});
					command.Parameters.Add(new MySqlParameter(StringLookup.Lookup(961373795, null, 3, 1L), MySqlDbType.Int32)
					{
						Value = value
					});
					command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564548, 6, 2L, '3'), MySqlDbType.String)
					{
						Value = record.Name
					});
					command.Parameters.Add(new MySqlParameter(StringLookup.Lookup(961372266, null, 3, 13L), MySqlDbType.String)
					{
						Value = record.Note
					});
					command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(16, 1071697623, 4), MySqlDbType.String)
					{
						Value = record.Comment
					});
					command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 6, 7L, '\u0090'), MySqlDbType.Int32)
					{
						Value = record.Quantity
					});
					command.ExecuteNonQuery();
				}
			}
		}

		private static void LoadOrders(Dictionary<int, int> m)
		{
			if (m == null)
			{
				return;
			}
			List<OrderRecord> list = new List<OrderRecord>();
			// Same buffering as LoadPositions, here for five-column rows where no column is
			// checked for NULL.
			using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(13L, 7, 851696728), ConnectionHolder.Connection2))
			{
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						OrderRecord record = new OrderRecord
						{
							Kind = reader.GetInt32(0),
							Depth = reader.GetInt32(1),
							Step = reader.GetInt32(2),
							Caption = reader.GetString(3),
							Limit = reader.GetInt32(4)
						};
						list.Add(record);
					}
					reader.Close();
				}
			}
			foreach (OrderRecord record in list)
			{
				int value;
				// Step, not Kind or Depth, is the lookup key, and a missing or non-positive
				// mapping skips the row.
				if (!m.TryGetValue(record.Step, out value))
				{
					value = -1;
				}
				if (value <= 0)
				{
					continue;
				}
				using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(0L, 6, 851695045), ConnectionHolder.Connection2))
				{
					command.Parameters.Add(new MySqlParameter(StringLookup.Lookup(961373804, null, 5, 6L), MySqlDbType.Int32)
					{
						Value = DataGridForm.ComputeCode('\u0317', 890)
					});
					command.Parameters.Add(new MySqlParameter(StringLookup.Lookup(961373798, null, 6, 10L), MySqlDbType.Int32)
					{
						Value = value
					});
					// Caption is sent as MediumText, whereas Name in LoadPositions uses the String
					// type.
					command.Parameters.Add(new MySqlParameter(StringLookup.Lookup(961372439, null, 6, 1L), MySqlDbType.MediumText)
					{
						Value = record.Caption
					});
					command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 1, 12L, '\u0091'), MySqlDbType.Int32)
					{
						Value = record.Limit
					});
					command.ExecuteNonQuery();
				}
			}
		}
	}
}
