/*
 * Reads every row of the categories table into ItemRecord objects, then runs one parameterized
 * command for each record whose MarketId maps to a positive value in the given dictionary. That
 * command carries the mapped value and the record's fields as parameters. All rows are read and
 * the reader is closed before any second command runs, because both commands share
 * ConnectionHolder.Connection and a MySQL connection cannot run a command while a reader is still
 * open on it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;

using SymbolManager2.Forms;
using SymbolManager2.Resources.Forms;

namespace ComboEditing
{
	internal static partial class RecordLoader
	{
		private static void LoadRecords(Dictionary<int, int> m)
		{
			// A null map means nothing can qualify, so the method returns before querying.
			if (m == null)
				return;

			var list = new List<ItemRecord>();
			using (MySqlCommand cmd = new MySqlCommand("SELECT c_id, c_name, c_visible, pc_id FROM categories", ConnectionHolder.Connection))
			using (var reader = cmd.ExecuteReader() as MySqlDataReader)
			{
				while (reader.Read())
				{
					object v = new ItemRecord
					{
						Code = reader.GetInt32(0),
						Group = reader.GetInt32(1),
						MarketId = reader.GetInt32(2),
						Symbol = reader.GetString(3),
						Multiplier = reader.GetDouble(6),
						Decimals = reader.GetInt32(8)
					};

					// Columns 4, 5 and 7 may be NULL; the matching property then keeps its default
					// value.
					if (!reader.IsDBNull(4))
					{
						(v as ItemRecord).Description = reader.GetString(4);
					}

					if (!reader.IsDBNull(5))
					{
						(v as ItemRecord).Isin = reader.GetString(5);
					}

					if (!reader.IsDBNull(7))
					{
						(v as ItemRecord).Exchange = reader.GetString(7);
					}

					list.Add(v as ItemRecord);
				}

				reader.Close();
			}

			foreach (object c in list)
			{
				// A MarketId missing from the map becomes -1, so the check below skips it along
				// with zero and negative mapped values. For example, with m = {3: 7}, MarketId 3
				// gives 7 and runs the command, while MarketId 4 gives -1 and is skipped.
				if (m.TryGetValue((c as ItemRecord).MarketId, out int num))
				{
				}
				else
				{
					num = -1;
				}

				if (num <= 0)
					continue;

				// A new command is created for each qualifying record and disposed once it has
				// executed.
				using (MySqlCommand mySqlCommand = new MySqlCommand("SELECT s.s_id, s.c_id, s.s_code FROM symbols s WHERE s.c_id = @c_id", ConnectionHolder.Connection))
				{
					mySqlCommand.Parameters.Add(new MySqlParameter("@c_id", MySqlDbType.Int32)
					{
						Value = (object)BrokerEditForm.ComputeKey(627, 560)
					});

					mySqlCommand.Parameters.Add(new MySqlParameter("@c_name", MySqlDbType.Int32)
					{
						Value = num
					});

					mySqlCommand.Parameters.Add(new MySqlParameter("@c_visible", MySqlDbType.String)
					{
						Value = (object)(c as ItemRecord).Symbol
					});

					mySqlCommand.Parameters.Add(new MySqlParameter("@c_color", MySqlDbType.String)
					{
						Value = (object)(c as ItemRecord).Description
					});

					mySqlCommand.Parameters.Add(new MySqlParameter("@c_notes", MySqlDbType.String)
					{
						Value = (object)(c as ItemRecord).Isin
					});

					mySqlCommand.Parameters.Add(new MySqlParameter("@c_name_par", MySqlDbType.Double)
					{
						Value = (object)(c as ItemRecord).Multiplier
					});

					mySqlCommand.Parameters.Add(new MySqlParameter("@rdf_img", MySqlDbType.String)
					{
						Value = (object)(c as ItemRecord).Exchange
					});

					mySqlCommand.Parameters.Add(new MySqlParameter("@r_id", MySqlDbType.Int32)
					{
						Value = (object)(c as ItemRecord).Decimals
					});

					mySqlCommand.ExecuteNonQuery();
				}
			}
		}
	}
}
