/*
 * Copies rows from one query into a second command, renumbering them through a slot-to-id map.
 * SyncRecords reads every row of a select on ConnectionHolder.Connection2 into RecordEntry
 * objects. It then runs one parameterised update per entry whose Slot maps to a positive id, on
 * the same connection. All rows are buffered and the reader closed before any update starts, since
 * a MySql connection cannot run another command while a reader is open.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using MySql.Data.MySqlClient;

namespace App.Forms
{
    internal static partial class DividendWriter
    {




        /// <summary>
        /// The map m goes from an entry's Slot to the new id written with it; entries whose slot
        /// has no positive id are left out.
        /// </summary>
        private static void SyncRecords(Dictionary<int, int> m)
        {
            // A null map ends the call before any query runs, so nothing is read or written.
            if (m == null)
            {
                return;
            }
            List<RecordEntry> entries = new List<RecordEntry>();
            using (MySqlCommand selectCommand = new MySqlCommand(StringDecoder.ႣႣ('Ì', 3, 1455500269, 4), ConnectionHolder.Connection2))
            {
                using (IDataReader dataReader = selectCommand.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        // Columns 0 to 3, 6 and 8 are read without a DBNull check, so the query
                        // must never return nulls there.
                        RecordEntry entry = new RecordEntry
                        {
                            Kind = dataReader.GetInt32(0),
                            Length = dataReader.GetInt32(1),
                            Slot = dataReader.GetInt32(2),
                            Label = dataReader.GetString(3),
                            Ratio = dataReader.GetDouble(6),
                            Rounding = dataReader.GetInt32(8)
                        };
                        // Columns 4, 5 and 7 may be DBNull; the matching properties then keep
                        // their default value rather than throwing.
                        if (!dataReader.IsDBNull(4))
                        {
                            entry.Symbol = dataReader.GetString(4);
                        }
                        if (!dataReader.IsDBNull(5))
                        {
                            entry.Description = dataReader.GetString(5);
                        }
                        if (!dataReader.IsDBNull(7))
                        {
                            entry.Notes = dataReader.GetString(7);
                        }
                        entries.Add(entry);
                    }
                    // Closing here frees the connection for the update commands that follow in the
                    // next loop.
                    dataReader.Close();
                }
            }
            foreach (RecordEntry entry in entries)
            {
                int newId;
                // A slot absent from the map gets -1, so it falls into the same skip as a mapped
                // 0; for example slot 7 mapped to 0 and an unmapped slot 9 are both skipped.
                if (!m.TryGetValue(entry.Slot, out newId))
                {
                    newId = -1;
                }
                if (newId <= 0)
                {
                    continue;
                }
                // A fresh command is built per entry, so parameters never carry over between rows.
                using (MySqlCommand updateCommand = new MySqlCommand(DataFeedForm2.DecodeText(18, 1071694551, 8), ConnectionHolder.Connection2))
                {
                    MySqlParameter codeParameter = new MySqlParameter(ParameterFactory.ႭႠ(961373800, null, 1, 13L), MySqlDbType.Int32);
                    codeParameter.Value = DataGridForm.ComputeCode('Ȍ', 609);
                    updateCommand.Parameters.Add(codeParameter);

                    MySqlParameter newIdParameter = new MySqlParameter(ParameterFactory.ႭႠ(961373792, null, 0, 15L), MySqlDbType.Int32);
                    newIdParameter.Value = newId;
                    updateCommand.Parameters.Add(newIdParameter);

                    MySqlParameter labelParameter = new MySqlParameter(DataFeedForm.LookupText(8L, 2, 851693950), MySqlDbType.String);
                    labelParameter.Value = entry.Label;
                    updateCommand.Parameters.Add(labelParameter);

                    MySqlParameter symbolParameter = new MySqlParameter(DataFeedForm2.DecodeText(27, 1071696586, 1), MySqlDbType.String);
                    // Symbol, Description and Notes are passed as they stand, including when they
                    // kept their default for a null column.
                    symbolParameter.Value = entry.Symbol;
                    updateCommand.Parameters.Add(symbolParameter);

                    MySqlParameter descriptionParameter = new MySqlParameter(DataFeedForm.LookupText(8L, 5, 851694405), MySqlDbType.String);
                    descriptionParameter.Value = entry.Description;
                    updateCommand.Parameters.Add(descriptionParameter);

                    MySqlParameter ratioParameter = new MySqlParameter(DataFeedForm2.DecodeText(3, 1071696604, 3), MySqlDbType.Double);
                    ratioParameter.Value = entry.Ratio;
                    updateCommand.Parameters.Add(ratioParameter);

                    MySqlParameter notesParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564015, 6, 8L, 'v'), MySqlDbType.String);
                    notesParameter.Value = entry.Notes;
                    updateCommand.Parameters.Add(notesParameter);

                    MySqlParameter roundingParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564191, 2, 12L, '\u008A'), MySqlDbType.Int32);
                    roundingParameter.Value = entry.Rounding;
                    updateCommand.Parameters.Add(roundingParameter);

                    // The affected-row count is discarded, so an update that matches no row passes
                    // silently.
                    updateCommand.ExecuteNonQuery();
                }
            }
        }
    }
}
