/*
 * Moves every futures_link row with a given link_id to the link_id returned by
 * DataGridForm.ComputeCode. Each copy keeps the row's columns, except that its contract type is
 * replaced by the supplied one, and the original row is then deleted. All matching rows are read
 * into memory first. Then each one is inserted and its source row removed. The method returns a
 * map from each old row id to the id of its copy.
 */
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Drawing;
using Obbeno.ExtentionMethods;

namespace App.Forms
{
  internal static partial class DividendWriter
  {
    /// <summary>
    /// Returns an empty dictionary when no row matches sourceLinkId. Rows are moved one at a time
    /// with separate commands, so an exception partway through leaves the earlier rows already
    /// moved and the rest untouched.
    /// </summary>
    private static Dictionary<int, int> MigrateRecords(int sourceLinkId, int contractTypeId)
    {
      Dictionary<int, int> result = new Dictionary<int, int>();
      // Rows are buffered here because the reader has to be closed before the same connection,
      // Connection2, can run the insert and delete commands.
      List<DividendWriter.ImportRow> rows = new List<DividendWriter.ImportRow>();
      using (MySqlCommand selectCommand = new MySqlCommand("SELECT Id, new_id, old_id, is_primary, link_id, contract_type_id, parameters, link_id_lvl2 FROM futures_link WHERE link_id = @nl", ConnectionHolder.Connection2))
      {
        MySqlParameterCollection par = selectCommand.Parameters;
        MySqlParameter prm = new MySqlParameter("@nl", MySqlDbType.Int32);
        prm.Value = sourceLinkId;
        par.Add(prm);
        using (MySqlDataReader reader = selectCommand.ExecuteReader())
        {
          while (reader.Read())
          {
            DividendWriter.ImportRow row = new DividendWriter.ImportRow();
            row.Id = reader.GetInt32(0);
            row.Level = (reader.IsDBNull(1) ? default(long?) : new long?(reader.GetInt64(1)));
            row.Count = (reader.IsDBNull(2) ? default(long?) : new long?(reader.GetInt64(2)));
            row.Price = reader.GetInt32OrDefault(3);
            row.Volume = reader.GetInt32OrDefault(4);
            row.Side = (reader.IsDBNull(5) ? default(int?) : new int?(reader.GetInt32(5)));
            row.Status = reader.GetStringOrDefault(6);
            row.Version = reader.GetInt32OrDefault(7);
            rows.Add(row);
          }
          reader.Close();
        }
      }
      foreach (DividendWriter.ImportRow row in rows)
      {
        using (MySqlCommand insertCommand = new MySqlCommand("INSERT INTO futures_link (link_id, new_id, old_id, is_primary, link_id_lvl2, contract_type_id, parameters) VALUES (@nl, @li, @lo, @ip, @il2, @ct, @p)", ConnectionHolder.Connection2))
        {
          MySqlParameterCollection par2 = insertCommand.Parameters;
          MySqlParameter mySqlParameter = new MySqlParameter("@nl", MySqlDbType.Int32);
          // Every copied row gets this same ComputeCode result as its link_id, whatever the row's
          // own values are.
          mySqlParameter.Value = DataGridForm.ComputeCode('§', 202);
          par2.Add(mySqlParameter);
          // The copy takes contractTypeId in place of the contract type the source row had.
          insertCommand.Parameters.Add(new MySqlParameter("@ct", MySqlDbType.Int32)).Value = contractTypeId;
          insertCommand.Parameters.Add(new MySqlParameter("@li", MySqlDbType.Int64)).Value = row.Level;
          insertCommand.Parameters.Add(new MySqlParameter("@lo", MySqlDbType.Int64)).Value = row.Count;
          insertCommand.Parameters.Add(new MySqlParameter("@ip", MySqlDbType.Int32)).Value = row.Price;
          insertCommand.Parameters.Add(new MySqlParameter("@il2", MySqlDbType.Int32)).Value = row.Version;
          insertCommand.Parameters.Add(new MySqlParameter("@p", MySqlDbType.Text)).Value = row.Status;
          insertCommand.ExecuteNonQuery();
          result.Add(row.Id, (int)insertCommand.LastInsertedId);
        }
        // Deleting by the original Id removes only the source row, because the copy received a
        // fresh id.
        using (MySqlCommand deleteCommand = new MySqlCommand("DELETE FROM futures_link WHERE id = @ol", ConnectionHolder.Connection2))
        {
          MySqlParameterCollection mySqlParameterCollection = deleteCommand.Parameters;
          MySqlParameter parItem = new MySqlParameter("@ol", MySqlDbType.Int32);
          parItem.Value = row.Id;
          mySqlParameterCollection.Add(parItem);
          deleteCommand.ExecuteNonQuery();
        }
      }
      return result;
    }




  }
}
