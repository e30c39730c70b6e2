/*
 * Loads one security record by its integer key from MySQL, first building a cache entry from three
 * queries that share the same key parameter, then reading the record itself from a fourth. The
 * entry is stored in RowStyleCache and handed to BrokerGridPanel before the record query runs, so
 * the record's Filter lookup can find entries cached here, including the one just added.
 */
using System.Collections.Concurrent;
using System.Data;
using calneVo;
using MySql.Data.MySqlClient;

namespace App.GridEditing
{
  internal static partial class RecordCopier
  {

    public static SecurityRecord LoadRecord(int m)
    {
      SecurityRecord record = null;
      // Without an open primary connection nothing is queried and null is returned; the queries
      // themselves run through a separate connection string rather than this connection.
      if (AppSettings.ConnectionPrimary?.State != ConnectionState.Open)
        return null;

      string connectionString = BrokerSelectionForm.GetConnectionString(default(SymbolManagerConnector.Connection.ForcedDBPermissions), 237, 229);
      MySqlParameter parameter = new MySqlParameter(DataFeedForm.DecodeString(2, 7L, 1083098742), MySqlDbType.Int32);
      parameter.Value = m;

      CacheEntry entry = new CacheEntry();
      string query = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681799, 24, 3, 8);
      using (MySqlDataReader reader = MySqlHelper.ExecuteReader(connectionString, query, parameter))
      {
        // Only whether any row exists matters here; if none does, IsActive keeps its default.
        if (reader.Read())
          entry.IsActive = true;
        reader.Close();
      }

      query = ComboBoxHelpers.GetCachedString('b', 6, 1185772772, null);
      using (MySqlDataReader reader = MySqlHelper.ExecuteReader(connectionString, query, parameter))
      {
        while (reader.Read())
          entry.AddIncluded(reader.GetInt32(0));
        reader.Close();
      }

      query = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069680456, 28, 18, 0);
      using (MySqlDataReader reader = MySqlHelper.ExecuteReader(connectionString, query, parameter))
      {
        while (reader.Read())
          entry.AddExcluded(reader.GetInt32(0));
        reader.Close();
      }

      // Any earlier entry for m is replaced, so a reload always overwrites what was cached.
      RowStyleCache.AddOrUpdate(m, entry, (key, existing) => entry);
      BrokerGridPanel.LoadContracts(m, entry);

      if (BrokerAssignmentForm.IsAccessAllowed(357, 356))
        query = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217994, '\u00B8', 6);
      else
        query = string.Format(DataFeedForm.DecodeString(7, 6L, 1083100299), ComboBoxHelpers.ComputeChecksum(296, 264));

      using (MySqlDataReader reader = MySqlHelper.ExecuteReader(connectionString, query, parameter))
      {
        if (reader.Read())
        {
          record = new SecurityRecord();
          record.Id = reader.GetInt32(13);
          record.Title = reader.GetString(6);
          record.Width = reader.GetInt32(16);
          record.Description = reader.GetString(9);
          record.Order = reader.GetInt32(0);
          record.MinWidth = reader.GetDouble(5);
          record.Precision = reader.GetInt32(14);
          record.Format = reader.GetString(7);
          record.Label = reader.GetString(1);
          record.Depth = reader.GetInt32(12);
          record.MaxWidth = reader.GetDouble(4);
          record.Offset = reader.GetInt32(15);
          record.Tag = reader.GetString(8);
          record.Limit = reader.GetInt32(17);
          record.Owner = reader.GetString(10);
          record.IsLocked = reader.GetInt32(11) != 0;
          record.IsReadOnly = reader.GetInt32(18) != 0;

          // Columns 2 and 3 may be NULL, in which case Prefix and LastUpdated keep their defaults;
          // the other columns are read without such checks.
          if (!reader.IsDBNull(2))
            record.Prefix = reader.GetString(2);
          if (!reader.IsDBNull(3))
            record.LastUpdated = reader.GetDateTime(3);

          record.IsVisible = !UserInfo.Admin && record.Depth != UserInfo.SymbolManagerID;
          // The cache is keyed by record.Order here, not by m, so Filter is the entry built above
          // only when Order equals m.
          if (!RowStyleCache.TryGetValue(record.Order, out record.Filter))
            record.Filter = null;
        }
        reader.Close();
      }

      // Null when the record query returns no row.
      return record;
    }
  }
}
