/*
 * Fills in missing marketdata_id values in the ticks table from a map keyed by ib_id. Rows without
 * one are first read fully into memory; then each row's ib_id is looked up and any positive match
 * is written back, one UPDATE per row, on ConnectionHolder.Connection2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace App.Forms
{
    static partial class DividendWriter
    {

        private static void SyncRecords2(Dictionary<int, int> m)
        {
			// A null map means there is nothing to sync, so the query is never run.
			if (m == null)
			{
				return;
			}
			// Rows are buffered so the reader is closed before any UPDATE runs on the same
			// connection.
			List<DividendWriter.RecordRow> items = new List<DividendWriter.RecordRow>();
			using (MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT id, name, ib_id FROM ticks WHERE marketdata_id IS NULL", ConnectionHolder.Connection2))
			{
				MySql.Data.MySqlClient.MySqlDataReader rdr = cmd.ExecuteReader();
				try
				{
					while (rdr.Read())
					{
						DividendWriter.RecordRow i = new DividendWriter.RecordRow()
						{
							Code = rdr.GetInt32(0),
							Level = rdr.GetInt32(2),
							Name = rdr.IsDBNull(1) ? (string)null : rdr.GetString(1),
						};
						items.Add(i);
					}
					rdr.Close();
				}
				finally
				{
					if (rdr != null)
						rdr.Dispose();
				}
			}
			foreach (DividendWriter.RecordRow i in items)
			{
				int mid = i.Level;
				// A missing key becomes -1 and is skipped like a zero or negative value; with m =
				// {7: 42}, ib_id 7 gets 42 and ib_id 8 is left alone.
				if (m.TryGetValue(mid, out int bestmid) == false)
					bestmid = -1;
				if (bestmid <= 0)
					continue;
				// The WHERE clause updates every row that shares both the ib_id and the name.
				MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("UPDATE ticks SET marketdata_id = ?b WHERE ib_id = ?i AND name = ?s", ConnectionHolder.Connection2);
				try
				{
					cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("c", MySql.Data.MySqlClient.MySqlDbType.Int32)).Value = DataGridForm.ComputeCode('Ũ', 261);
					cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("b", MySql.Data.MySqlClient.MySqlDbType.Int32)).Value = bestmid;
					cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("s", MySql.Data.MySqlClient.MySqlDbType.String)).Value = i.Name;
					cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("i", MySql.Data.MySqlClient.MySqlDbType.Int32)).Value = i.Level;
					cmd.ExecuteNonQuery();
				}
				finally
				{
					if (cmd != null)
						cmd.Dispose();
				}
			}
		}

	}
    
}
