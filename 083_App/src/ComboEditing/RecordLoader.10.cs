/*
 * Copies two kinds of child rows so that each copy points at a new parent id, using a map from old
 * ids to new ids. Each method runs a select on the shared connection and buffers every row into a
 * list of plain records. It then closes the reader and only after that issues one parameterized
 * insert per record, with the mapped id in place of the old one. Rows whose old id is missing from
 * the map, or maps to zero or less, are not copied, and a null map makes either method do nothing.
 */
namespace ComboEditing
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data;
  using System.Windows.Forms;
  using MySql.Data.MySqlClient;
  using System.Data.SqlTypes;
  using System.Data.Common;

  internal static partial class RecordLoader
  {
    /// <summary>
    /// Reads all derived-instrument rows and re-inserts each one whose symbol id has an entry in
    /// idMap. The inserted row carries the new symbol id plus the row's name, description,
    /// expression and sort order.
    /// </summary>
    private static void CopyDerivedInstruments(Dictionary<int, int> idMap)
    {
      // A null map means there is nothing to remap, so no query is run at all.
      if (idMap == null)
        return;
      // Rows are buffered here rather than inserted while reading, because the inserts below use
      // the same connection as the open reader.
      List<DerivedInstrumentRecord> records = new List<DerivedInstrumentRecord>();
      using (MySqlCommand selectCommand = new MySqlCommand(SymbolManager2.Properties.Resources.DecodeString(2042845672, (string) null, 6), ConnectionHolder.Connection))
      {
        using (IDataReader dataReader = SymbolManager2.Resources.Forms.FormWizardCommissioni.ExecuteReader<MySqlCommand>(selectCommand, 322, 344))
        {
          while (SymbolManager2.Resources.Forms.OptionsPanel.ReadNext<DbDataReader>((MySqlDataReader) dataReader, 561, 637))
          {
            // Columns 0 to 3 and 6 are read without a null check, so a NULL in any of them would
            // fail here. Columns 4 and 5 are checked first.
            DerivedInstrumentRecord record = new DerivedInstrumentRecord() { RecordId = BrokerCostsForm.ReadInt32<DbDataReader>((MySqlDataReader) dataReader, 0, 842, '͓'), ParentId = BrokerCostsForm.ReadInt32<DbDataReader>((MySqlDataReader) dataReader, 1, 483, 'Ǻ'), SymbolId = BrokerCostsForm.ReadInt32<DbDataReader>((MySqlDataReader) dataReader, 2, 253, 'ä'), Name = ProgressForm.ReadColumnString<DbDataReader>((MySqlDataReader) dataReader, 3, 427, 384), SortOrder = BrokerCostsForm.ReadInt32<DbDataReader>((MySqlDataReader) dataReader, 6, 922, '\u0383') };
            // When a nullable column is NULL, the matching field is simply left as the record
            // holds it.
            if (!SecurityDetailsForm.IsColumnNull<DbDataReader>((MySqlDataReader) dataReader, 4, 486, 453))
              record.Description = ProgressForm.ReadColumnString<DbDataReader>((MySqlDataReader) dataReader, 4, 773, 814);
            if (!SecurityDetailsForm.IsColumnNull<DbDataReader>(dataReader as MySqlDataReader, 5, 580, 615))
              record.Expression = ProgressForm.ReadColumnString<DbDataReader>((MySqlDataReader) dataReader, 5, 23, 60);
            records.Add(record);
          }
          // The reader is closed before any insert runs, since a MySQL connection allows only one
          // open data reader at a time.
          SecurityGridPanel2.CloseReader<DbDataReader>((MySqlDataReader) dataReader, 295, 347);
        }
      }
      foreach (DerivedInstrumentRecord record in records)
      {
        int newId;
        // For example, with idMap {5 → 12}, a record with SymbolId 5 is inserted with 12, while
        // SymbolId 7 gets -1 and is skipped.
        if (!idMap.TryGetValue(record.SymbolId, out newId))
          newId = -1;
        // This test also drops entries that map to zero or a negative id, not just ids that are
        // absent from the map.
        if (newId <= 0)
          continue;
        // Each record gets its own command, so parameters never carry over between rows.
        using (MySqlCommand insertCommand = new MySqlCommand(ColumnMappingWizard.DecodeString(3, (string) null, 1188773158), ConnectionHolder.Connection))
        {
          MySqlParameterCollection keyParameters = SymbolManager2.Resources.Forms.Common.GetParameters<MySqlCommand>(insertCommand, 762, 671);
          MySqlParameter keyParameter = new MySqlParameter(ParameterNames.DecodeString(3, 376851570, (string) null), MySqlDbType.Int32);
          // The first parameter is bound to the value from ComputeKey, which is taken again for
          // every inserted row.
          CommissionGridForm.SetParameterValue<object, DbParameter>(keyParameter, (object) BrokerEditForm.ComputeKey(214, 149), 'ʷ', 'ʶ');
          SymbolManager2.Forms.FormLegend.AddParameter<MySqlParameter, MySqlParameterCollection>(keyParameters, keyParameter, 'Z', 81);

          MySqlParameterCollection idParameters = SymbolManager2.Resources.Forms.Common.GetParameters<MySqlCommand>(insertCommand, 835, 806);
          MySqlParameter idParameter = new MySqlParameter(ParameterNames.DecodeString(7, 376851675, (string) null), MySqlDbType.Int32);
          // The remapped id takes the place of the record's original SymbolId.
          CommissionGridForm.SetParameterValue<object, DbParameter>(idParameter, (object) newId, '\u0010', '\u0011');
          SymbolManager2.Forms.FormLegend.AddParameter<MySqlParameter, MySqlParameterCollection>(idParameters, idParameter, 'Ǌ', 449);

          MySqlParameterCollection nameParameters = SymbolManager2.Resources.Forms.Common.GetParameters<MySqlCommand>(insertCommand, 902, 995);
          MySqlParameter nameParameter = new MySqlParameter(SymbolManager2.Properties.Resources.DecodeString(2042844886, (string) null, 5), MySqlDbType.String);
          CommissionGridForm.SetParameterValue<object, DbParameter>(nameParameter, record.Name, 'Ȼ', 'Ⱥ');
          SymbolManager2.Forms.FormLegend.AddParameter<MySqlParameter, MySqlParameterCollection>(nameParameters, nameParameter, 'ˍ', 710);

          // Description and expression are bound even when the source column was NULL, passing
          // whatever value the record holds.
          MySqlParameter descriptionParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857191946, 13, typeof(PanelHelper), 8), MySqlDbType.String);
          descriptionParameter.Value = (object) record.Description;
          insertCommand.Parameters.Add(descriptionParameter);

          MySqlParameter expressionParameter = new MySqlParameter(BrokerCostForm.DecodeString(5, 12L, 1351610305), MySqlDbType.String);
          expressionParameter.Value = (object) record.Expression;
          insertCommand.Parameters.Add(expressionParameter);

          MySqlParameter orderParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.DecodeString(2, 1L, (string) null, 539264528), MySqlDbType.Int32);
          orderParameter.Value = (object) record.SortOrder;
          insertCommand.Parameters.Add(orderParameter);

          // Each call inserts one row. If it throws, the loop stops, but this method does not undo
          // rows already inserted for earlier records.
          insertCommand.ExecuteNonQuery();
        }
      }
    }

    /// <summary>
    /// Follows the same read-then-insert pattern, but remaps on the Layer column (ordinal 2). It
    /// inserts only the label and weight alongside the key and the new id.
    /// </summary>
    private static void CopyArchivedRecords(Dictionary<int, int> idMap)
    {
      if (idMap == null)
        return;
      // As above, all rows are buffered first so that the reader is closed before the shared
      // connection runs any insert.
      List<ArchivedRecord> records = new List<ArchivedRecord>();
      using (MySqlCommand selectCommand = new MySqlCommand(BrokerCostForm.DecodeString(6, 10L, 1351606479), ConnectionHolder.Connection))
      {
        using (IDataReader dataReader = SymbolManager2.Resources.Forms.FormWizardCommissioni.ExecuteReader<MySqlCommand>(selectCommand, 384, 410))
        {
          while (SymbolManager2.Resources.Forms.OptionsPanel.ReadNext<DbDataReader>((MySqlDataReader) dataReader, 795, 855))
          {
            ArchivedRecord record = new ArchivedRecord();
            // All five columns are read without null checks, so a NULL in any of them would fail
            // the read.
            record.Position = BrokerCostsForm.ReadInt32<DbDataReader>(dataReader as MySqlDataReader, 0, 589, 'ɔ');
            record.Depth = BrokerCostsForm.ReadInt32<DbDataReader>((MySqlDataReader) dataReader, 1, 41, '0');
            record.Layer = BrokerCostsForm.ReadInt32<DbDataReader>(dataReader as MySqlDataReader, 2, 986, 'σ');
            record.Label = ProgressForm.ReadColumnString<DbDataReader>((MySqlDataReader) dataReader, 3, 5, 46);
            record.Weight = BrokerCostsForm.ReadInt32<DbDataReader>((MySqlDataReader) dataReader, 4, 389, 'Ɯ');
            records.Add(record);
          }
          // The reader must be closed here, before the insert loop reuses the same connection.
          SecurityGridPanel2.CloseReader<DbDataReader>((MySqlDataReader) dataReader, 836, 824);
        }
      }
      foreach (ArchivedRecord record in records)
      {
        int newId;
        // For example, with idMap {3 → 40}, a record with Layer 3 is copied with id 40, while
        // Layer 9 is absent, becomes -1 and is skipped.
        if (!idMap.TryGetValue(record.Layer, out newId))
          newId = -1;
        if (newId <= 0)
          continue;
        using (MySqlCommand insertCommand = new MySqlCommand(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857192469, 5, typeof(ControlKeyBinder.CheckBoxHandler), 4), ConnectionHolder.Connection))
        {
          MySqlParameterCollection keyParameters = SymbolManager2.Resources.Forms.Common.GetParameters<MySqlCommand>(insertCommand, 783, 874);
          MySqlParameter keyParameter = new MySqlParameter(ParameterNames.DecodeString(8, 376851577, (string) null), MySqlDbType.Int32);
          CommissionGridForm.SetParameterValue<object, DbParameter>(keyParameter, (object) BrokerEditForm.ComputeKey(608, 547), 'Đ', 'đ');
          SymbolManager2.Forms.FormLegend.AddParameter<MySqlParameter, MySqlParameterCollection>(keyParameters, keyParameter, '͌', 839);

          MySqlParameterCollection idParameters = SymbolManager2.Resources.Forms.Common.GetParameters<MySqlCommand>(insertCommand, 455, 418);
          MySqlParameter idParameter = new MySqlParameter(ParameterNames.DecodeString(2, 376851678, (string) null), MySqlDbType.Int32);
          CommissionGridForm.SetParameterValue<object, DbParameter>(idParameter, (object) newId, 'ʯ', 'ʮ');
          SymbolManager2.Forms.FormLegend.AddParameter<MySqlParameter, MySqlParameterCollection>(idParameters, idParameter, 'ϭ', 998);

          MySqlParameterCollection labelParameters = SymbolManager2.Resources.Forms.Common.GetParameters<MySqlCommand>(insertCommand, 662, 755);
          // The label is sent as MediumText rather than String, unlike the text fields in the
          // derived-instrument insert.
          MySqlParameter labelParameter = new MySqlParameter(SymbolManager2.Properties.Resources.DecodeString(2042844943, (string) null, 1), MySqlDbType.MediumText);
          labelParameter.Value = (object) record.Label;
          labelParameters.Add(labelParameter);

          MySqlParameter weightParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.DecodeString(8, 0L, (string) null, 539264538), MySqlDbType.Int32);
          weightParameter.Value = (object) record.Weight;
          insertCommand.Parameters.Add(weightParameter);

          // Executes one insert per mapped record. An exception here ends the loop, and rows
          // inserted before it stay in place.
          insertCommand.ExecuteNonQuery();
        }
      }
    }
  }
}
