/*
 * Links workspace rows to feed ids. It reads workspaces whose logo is set and not yet used as a
 * FEEDSINFO workspace, then writes a mapped feed_id back to each one. All rows are buffered and
 * the reader closed before any update runs, because the shared ConnectionHolder connection is used
 * for both steps.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace ComboEditing
{
    internal static partial class RecordLoader
    {
        private static void FillRecords(Dictionary<int, int> map)
        {
            // A null map means there is nothing to assign, so no query is made.
            if (map == null) return;

            // Rows are buffered here so the reader can be closed before the updates reuse the same
            // connection, since MySQL allows only one open reader per connection.
            var rows = new List<RecordRow>();
            using (var q = new MySqlCommand(
                "SELECT id, logo FROM ISTWORKSPACES " +
                "WHERE logo IS NOT NULL AND TRIM(logo) <> '' " +
                "AND logo NOT IN (SELECT workspace FROM FEEDSINFO);",
                ConnectionHolder.Connection))
            using (var r = (MySqlDataReader)q.ExecuteReader())
            {
                while (r.Read())
                {
                    var row = new RecordRow
                    {
                        Weekday = r.GetInt32(0),
                        StartHour = r.GetInt32(1),
                        EndHour = r.GetInt32(2),
                        Title = r.GetString(3),
                        Priority = r.GetInt32(6),
                        Retries = r.GetInt32(7),
                        Mode = r.GetInt32(8)
                    };
                    if (!r.IsDBNull(4)) row.Summary = r.GetString(4);
                    if (!r.IsDBNull(5)) row.Caption = r.GetString(5);
                    rows.Add(row);
                }
                r.Close();
            }

            foreach (var row in rows)
            {
                int ver;
                // The lookup is keyed by EndHour. For example, map {7: 12} with EndHour 7 gives
                // 12, and a missing key gives -1.
                if (!map.TryGetValue(row.EndHour, out ver)) ver = -1;
                // Zero and negative values, including the -1 fallback, leave the row unchanged.
                if (ver <= 0) continue;

                using (var up = new MySqlCommand(
                    "UPDATE ISTWORKSPACES SET feed_id=@ver WHERE id=@ist", ConnectionHolder.Connection))
                {
                    up.Parameters.Add("@ist", MySqlDbType.Int32).Value = row.Weekday;
                    up.Parameters.Add("@ver", MySqlDbType.Int32).Value = ver;
                    up.Parameters.Add("@logo", MySqlDbType.String).Value = row.Title;
                    up.Parameters.Add("@summary", MySqlDbType.String).Value = row.Summary;
                    up.Parameters.Add("@caption", MySqlDbType.String).Value = row.Caption;
                    up.Parameters.Add("@priority", MySqlDbType.Int32).Value = row.Priority;
                    up.Parameters.Add("@retries", MySqlDbType.Int32).Value = row.Retries;
                    up.Parameters.Add("@mode", MySqlDbType.Int32).Value = row.Mode;
                    up.ExecuteNonQuery();
                }
            }
        }
    }
}
