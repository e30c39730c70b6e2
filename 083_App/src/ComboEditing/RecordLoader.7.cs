/*
 * Loads every row returned by one query on the shared ConnectionHolder connection into RecordRow2
 * objects, then, for each row, looks up its Index in the supplied map. Rows whose mapped value is
 * positive trigger one update command carrying that value plus the row's Reference and Total;
 * other rows are left alone. All reading finishes before any update runs.
 */
using System.Collections.Generic;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace ComboEditing
{
    internal static partial class RecordLoader
    {
        private static void LoadRecords2(Dictionary<int, int> m)
        {
            // A null map ends the method before any query is sent.
            if (m is null)
            {
                return;
            }

            // Rows are buffered first because a MySQL connection cannot run another command while
            // a reader is still open on it.
            var records = new List<RecordRow2>();
            using (var command = new MySqlCommand(ParameterNames.Ⴗ(5, 376849828, null), ConnectionHolder.Connection))
            {
                using (var reader = SymbolManager2.Resources.Forms.FormWizardCommissioni.Ⴐ(command, 1019, 993))
                {
                    while (SymbolManager2.Resources.Forms.OptionsPanel.Ⴃ(reader, 68, 8))
                    {
                        // Columns are read by position 0 to 4, so the query must return them in
                        // this order.
                        RecordRow2 record = new RecordRow2
                        {
                            Sequence = BrokerCostsForm.ReadInt32(reader, 0, 704, '˙'),
                            Sector = BrokerCostsForm.ReadInt32(reader, 1, 393, 'Ɛ'),
                            Index = BrokerCostsForm.ReadInt32(reader, 2, 678, 'ʿ'),
                            Reference = ProgressForm.ReadColumnString(reader, 3, 232, 195),
                            Total = BrokerCostsForm.ReadInt32(reader, 4, 636, 'ɥ')
                        };
                        records.Add(record);
                    }

                    SecurityGridPanel2.CloseReader(reader, 95, 35);
                }
            }

            foreach (var record in records)
            {
                int value;
                int index = record.Index;
                // A missing index becomes -1 so it is skipped like zero: m lacking 7 gives -1 and
                // a skip, m[7] = 3 gives an update with 3.
                if (m.TryGetValue(index, out value) == false)
                {
                    value = -1;
                }

                if (value <= 0)
                {
                    continue;
                }

                using (var updateCommand =
                       new MySqlCommand(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857195390, 3, typeof(SymbolManager2.Forms.FrmConnectDataFeed), 6), ConnectionHolder.Connection))
                {
                    SymbolManager2.Resources.Forms.Common.Ⴃ(updateCommand, 232, 141).Add(new MySqlParameter(ParameterNames.Ⴗ(5, 376851572, null), MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(849, 786) });
                    SymbolManager2.Resources.Forms.Common.Ⴃ(updateCommand, 181, 208).Add(new MySqlParameter(ParameterNames.Ⴗ(2, 376851678, null), MySqlDbType.Int32) { Value = value });
                    SymbolManager2.Resources.Forms.Common.Ⴃ(updateCommand, 924, 1017).Add(new MySqlParameter(SymbolManager2.Properties.Resources.Ⴍ(2042845162, null, 6), MySqlDbType.String) { Value = record.Reference });
                    updateCommand.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(4, 13L, null, 539264534), MySqlDbType.Int32) { Value = record.Total });
                    // Each update runs on its own with no transaction here, so updates already
                    // made stay if a later one throws.
                    updateCommand.ExecuteNonQuery();
                }
            }
        }
    }
}
