/*
 * Copies a set of rows from one parent id to another and reports how each old row id maps to its
 * new one. The rows read for sourceId are first buffered in memory. Each buffered row is then
 * inserted under targetId, and its generated id is recorded. A second command then runs for the
 * same row, keyed by its old Side value. The SQL text and parameter names come from decoding
 * helpers on other classes. All commands share the one connection held by ConnectionHolder.
 */
namespace ComboEditing
{
    #region using directives

    using System.Collections.Generic;

    using MySql.Data.MySqlClient;

    #endregion

    internal static partial class RecordLoader
    {
        #region Methods

        /// <summary>
        /// Returns a map from each source row's column-0 value to the auto-increment id that its
        /// copy received. If the query for sourceId returns no rows, nothing is inserted and the
        /// map is empty.
        /// </summary>
        private static Dictionary<int, int> InsertRowsMappingIds(int sourceId, int targetId)
        {
            Dictionary<int, int> idMap = new Dictionary<int, int>();
            // Rows are collected here so the reader can be closed before any insert runs, since
            // MySQL Connector/NET allows only one open data reader per connection.
            List<ImportRow> rows = new List<ImportRow>();

            using (MySqlCommand command = new MySqlCommand(ColumnMappingWizard.DecodeString(8, null, 1188773359), ConnectionHolder.Connection))
            {
                MySqlParameter parameter = new MySqlParameter(ParameterNames.Ⴗ(2, 376849571, null), MySqlDbType.Int32);
                parameter.Value = sourceId;
                command.Parameters.Add(parameter);

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ImportRow row = new ImportRow();
                        // Columns are read by ordinal, so the SELECT must return them in this
                        // order: 0–3 and 6–10 as integers, 4–5 as doubles. A NULL in any of them
                        // makes the Get call throw.
                        row.Side = reader.GetInt32(0);
                        row.Quantity = reader.GetInt32(1);
                        row.Status = reader.GetInt32(2);
                        row.Slot = reader.GetInt32(3);
                        row.Amount = reader.GetDouble(4);
                        row.Fee = reader.GetDouble(5);
                        row.Flags = reader.GetInt32(6);
                        row.Sequence = reader.GetInt32(7);
                        row.Level = reader.GetInt32(8);
                        row.Count = reader.GetInt32(9);
                        row.Offset = reader.GetInt32(10);
                        rows.Add(row);
                    }
                    reader.Close();
                }
            }

            // Each row is inserted and then followed up before the next row starts, so a failure
            // partway through leaves the earlier rows already processed.
            foreach (ImportRow row in rows)
            {
                using (MySqlCommand insertCommand = new MySqlCommand(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(7, 7L, null, 539266530), ConnectionHolder.Connection))
                {
                    MySqlParameter keyParameter = new MySqlParameter(ParameterNames.Ⴗ(4, 376851573, null), MySqlDbType.Int32);
                    // ComputeKey is called with the same two constants for every row.
                    keyParameter.Value = BrokerEditForm.ComputeKey(675, 736);
                    insertCommand.Parameters.Add(keyParameter);

                    // Side is not passed to the insert; the copy takes targetId in its place, and
                    // the remaining fields are copied unchanged.
                    MySqlParameter targetParameter = new MySqlParameter(ComboItemLookup.ႠႭ(1, 1083011161, 28), MySqlDbType.Int32);
                    targetParameter.Value = targetId;
                    insertCommand.Parameters.Add(targetParameter);

                    MySqlParameter slotParameter = new MySqlParameter(BrokerCostForm.DecodeString(8, 12L, 1351607127), MySqlDbType.Int32);
                    slotParameter.Value = row.Slot;
                    insertCommand.Parameters.Add(slotParameter);

                    MySqlParameter amountParameter = new MySqlParameter(ColumnMappingWizard.DecodeString(3, null, 1188772906), MySqlDbType.Double);
                    amountParameter.Value = row.Amount;
                    insertCommand.Parameters.Add(amountParameter);

                    MySqlParameter feeParameter = new MySqlParameter(ColumnMappingWizard.DecodeString(4, null, 1188772926), MySqlDbType.Double);
                    feeParameter.Value = row.Fee;
                    insertCommand.Parameters.Add(feeParameter);

                    MySqlParameter flagsParameter = new MySqlParameter(BrokerCostForm.DecodeString(5, 1L, 1351607125), MySqlDbType.Int32);
                    flagsParameter.Value = row.Flags;
                    insertCommand.Parameters.Add(flagsParameter);

                    MySqlParameter sequenceParameter = new MySqlParameter(BrokerCostForm.DecodeString(5, 13L, 1351606434), MySqlDbType.Int32);
                    sequenceParameter.Value = row.Sequence;
                    insertCommand.Parameters.Add(sequenceParameter);

                    MySqlParameter levelParameter = new MySqlParameter(ColumnMappingWizard.DecodeString(2, null, 1188772876), MySqlDbType.Int32);
                    levelParameter.Value = row.Level;
                    insertCommand.Parameters.Add(levelParameter);

                    MySqlParameter countParameter = new MySqlParameter(ColumnMappingWizard.DecodeString(4, null, 1188772869), MySqlDbType.Int32);
                    countParameter.Value = row.Count;
                    insertCommand.Parameters.Add(countParameter);

                    MySqlParameter offsetParameter = new MySqlParameter(ColumnMappingWizard.DecodeString(2, null, 1188772880), MySqlDbType.Int32);
                    offsetParameter.Value = row.Offset;
                    insertCommand.Parameters.Add(offsetParameter);

                    insertCommand.ExecuteNonQuery();
                    // LastInsertedId is a long and is narrowed to int here. Dictionary.Add throws
                    // ArgumentException if two source rows share the same column-0 value.
                    idMap.Add(row.Side, (int)insertCommand.LastInsertedId);
                }

                // Runs once per row after its insert, with the row's old Side value as its only
                // parameter.
                using (MySqlCommand followUpCommand = new MySqlCommand(ColumnMappingWizard.DecodeString(3, null, 1188773284), ConnectionHolder.Connection))
                {
                    MySqlParameter sideParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193030, sourceId, typeof(SymbolManager2.Resources.Forms.Common), 7), MySqlDbType.Int32);
                    sideParameter.Value = row.Side;
                    followUpCommand.Parameters.Add(sideParameter);
                    followUpCommand.ExecuteNonQuery();
                }
            }

            // Callers can look up a new id by passing the old one, e.g. map[oldSide].
            return idMap;
        }
        #endregion
    }
}
