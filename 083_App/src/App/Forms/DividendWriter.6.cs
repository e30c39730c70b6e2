/*
 * Copies rows from two tables on ConnectionHolder.Connection2 into per-row write commands,
 * replacing a stored id with its new value from a caller-supplied map. RemapLinkedIdsFirst keys
 * the map by each row's Sequence, and RemapLinkedIdsSecond keys it by each row's Batch; both
 * methods follow the same two phases. First they read every row of a query into an in-memory list
 * and close the reader. Then they run one parameterized non-query per row whose key maps to a
 * positive id. A null map makes either method return without touching the database.
 */
using System.Collections.Generic;
using System.Data.Common;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;

namespace App.Forms
{
    internal static partial class DividendWriter
    {

        /// <summary>
        /// The map m goes from an existing id, matched against each row's Sequence, to the id the
        /// row should carry instead.
        /// </summary>
        private static void RemapLinkedIdsFirst(Dictionary<int, int> m)
        {
            // A null map means there is nothing to remap, so neither the read nor any write runs.
            if (m == null)
            {
                return;
            }

            // All rows are buffered into this list before any write starts. A MySQL connection
            // allows only one open data reader, so running the per-row commands on Connection2
            // while the reader was still open would fail.
            var list = new List<DividendWriter.ExchangeInfo>();
            using (var cmd = new MySqlCommand(DataFeedForm.LookupText(14L, 5, 851697089), ConnectionHolder.Connection2))
            {
                using (var dataReader = FuturesSymbolForm.OpenMySqlReader<MySqlCommand>(cmd, 'Ž', 'ĩ') as MySqlDataReader)
                {
                    // Each row fills seven fields of one ExchangeInfo, read by column position 0
                    // to 6. The query must therefore return its columns in this order.
                    while (FormTicks.ReadRow<DbDataReader>(dataReader, 486, 421))
                    {
                        var info = new DividendWriter.ExchangeInfo
                        {
                            Position = DataFeedForm2.ReadColumnInt<DbDataReader>(dataReader, 0, 295, 'Ĝ'),
                            Offset = DataFeedForm2.ReadColumnInt<DbDataReader>(dataReader, 1, 760, '˃'),
                            Sequence = DataFeedForm2.ReadColumnInt<DbDataReader>(dataReader, 2, 522, 'ȱ'),
                            Exchange = StringDecoder.ReadString<DbDataReader>(dataReader, 3, 839, 856),
                            Currency = StringDecoder.ReadString<DbDataReader>(dataReader, 4, 793, 774),
                            Ticker = StringDecoder.ReadString<DbDataReader>(dataReader, 5, 654, 657),
                            Precision = DataFeedForm2.ReadColumnInt<DbDataReader>(dataReader, 6, 330, 'ű')
                        };
                        list.Add(info);
                    }
                    // The reader is closed here, inside the using block. The connection is free
                    // again before the write loop below reuses it.
                    OptionChainForm2.CloseReader<DbDataReader>(dataReader, '\u008E', 203);
                }
            }

            foreach (var info in list)
            {
                // A key that is missing from the map is given -1 so that it falls into the same
                // skip test as a non-positive mapping.
                if (!m.TryGetValue(info.Sequence, out int item))
                {
                    item = -1;
                }
                // Only a positive mapped id leads to a write. For example, with m = {5: 12}, a row
                // with Sequence 5 is written with 12. A row with Sequence 7 gets -1 and is
                // skipped. If m were {5: 0}, the row with Sequence 5 would also be skipped.
                if (item <= 0)
                {
                    continue;
                }

                // Each kept row gets its own command and parameters, disposed at the end of the
                // block. No parameter values carry over from one row to the next.
                using (var cmd = new MySqlCommand(DataFeedForm2.DecodeText(16, 1071694224, 7), ConnectionHolder.Connection2))
                {
                    MySqlParameterCollection mySqlParameterCollection = CommandParameters.GetParameters<MySqlCommand>(cmd, 11, '\u0003');
                    var mySqlParameter = new MySqlParameter(StringLookup.GetText(961373807, null, 6, 10L), MySqlDbType.Int32);
                    // The first parameter's value comes from DataGridForm.ComputeCode, called with
                    // fixed arguments. It is the same for every row in this loop.
                    BrokersPanel.SetParameterValue<DbParameter, object>(mySqlParameter, DataGridForm.ComputeCode('ŧ', 266), 'Ƴ', 430);
                    FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(mySqlParameterCollection, mySqlParameter, 365, 329);

                    MySqlParameterCollection mySqlParameterCollection2 = CommandParameters.GetParameters<MySqlCommand>(cmd, 293, 'ĭ');
                    var mySqlParameter2 = new MySqlParameter(StringLookup.GetText(961373799, null, 7, 2L), MySqlDbType.Int32);
                    // The second parameter carries the remapped id taken from the map, not the
                    // row's original Sequence.
                    BrokersPanel.SetParameterValue<DbParameter, object>(mySqlParameter2, item, 'Y', 68);
                    FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(mySqlParameterCollection2, mySqlParameter2, 114, 86);

                    MySqlParameterCollection mySqlParameterCollection3 = CommandParameters.GetParameters<MySqlCommand>(cmd, 86, '^');
                    var mySqlParameter3 = new MySqlParameter(OptionsPanel.LookupText(7L, 224316827, null, 7), MySqlDbType.String);
                    // The string and integer parameters from here on copy Exchange, Currency,
                    // Ticker and Precision from the buffered row unchanged.
                    BrokersPanel.SetParameterValue<DbParameter, object>(mySqlParameter3, info.Exchange, '͠', 893);
                    FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(mySqlParameterCollection3, mySqlParameter3, 750, 714);

                    MySqlParameterCollection mySqlParameterCollection4 = CommandParameters.GetParameters<MySqlCommand>(cmd, 275, 'ě');
                    var mySqlParameter4 = new MySqlParameter(SymbolComboHelper.DecryptString(1814563067, 2, 13L, '0'), MySqlDbType.String);
                    // The last three parameters are added straight to cmd.Parameters rather than
                    // through the helper wrappers used for the first three.
                    mySqlParameter4.Value = info.Currency;
                    mySqlParameterCollection4.Add(mySqlParameter4);

                    MySqlParameterCollection mySqlParameterCollection5 = cmd.Parameters;
                    var mySqlParameter5 = new MySqlParameter(DataFeedForm.LookupText(9L, 0, 851695579), MySqlDbType.String);
                    mySqlParameter5.Value = info.Ticker;
                    mySqlParameterCollection5.Add(mySqlParameter5);

                    MySqlParameterCollection mySqlParameterCollection6 = cmd.Parameters;
                    var mySqlParameter6 = new MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 4, 9L, ','), MySqlDbType.Int32);
                    mySqlParameter6.Value = info.Precision;
                    mySqlParameterCollection6.Add(mySqlParameter6);

                    // The command runs once per kept row. Its returned row count is ignored, so a
                    // row that affects nothing is not reported.
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Works like RemapLinkedIdsFirst, but it reads LinkedEntry rows and looks up each row's
        /// Batch in m to find the new id.
        /// </summary>
        private static void RemapLinkedIdsSecond(Dictionary<int, int> m)
        {
            // A null map returns at once, before the query is read.
            if (m == null)
            {
                return;
            }

            // The rows are buffered into this list for the same reason as in RemapLinkedIdsFirst:
            // the write commands below need Connection2 free of any open reader.
            var list = new List<DividendWriter.LinkedEntry>();
            using (var cmd = new MySqlCommand(SymbolComboHelper.DecryptString(1814562515, 2, 13L, '¶'), ConnectionHolder.Connection2))
            {
                using (var dataReader = FuturesSymbolForm.OpenMySqlReader<MySqlCommand>(cmd, '\u009A', 'Î') as MySqlDataReader)
                {
                    while (FormTicks.ReadRow<DbDataReader>(dataReader, 719, 652))
                    {
                        var entry = new DividendWriter.LinkedEntry
                        {
                            Type = DataFeedForm2.ReadColumnInt<DbDataReader>(dataReader, 0, 142, 'µ'),
                            Index = DataFeedForm2.ReadColumnInt<DbDataReader>(dataReader, 1, 745, '˒'),
                            Batch = DataFeedForm2.ReadColumnInt<DbDataReader>(dataReader, 2, 452, 'ǿ'),
                            Title = StringDecoder.ReadString<DbDataReader>(dataReader, 3, 768, 799),
                            Tag = StringDecoder.ReadString<DbDataReader>(dataReader, 4, 409, 390),
                            Comment = StringDecoder.ReadString<DbDataReader>(dataReader, 5, 220, 195),
                            Rate = DataFeedForm2.ReadColumnInt<DbDataReader>(dataReader, 6, 452, 'ǿ')
                        };
                        list.Add(entry);
                    }
                    // The reader is closed before the loop, so each per-row command can use the
                    // connection.
                    OptionChainForm2.CloseReader<DbDataReader>(dataReader, 'Ļ', 382);
                }
            }

            foreach (var entry in list)
            {
                // As in the first method, a Batch with no entry in the map is set to -1.
                if (!m.TryGetValue(entry.Batch, out int item))
                {
                    item = -1;
                }
                // Values of zero or below are skipped. For example, m = {3: 40} rewrites a row
                // with Batch 3 using 40 and leaves every other Batch alone.
                if (item <= 0)
                {
                    continue;
                }

                // The six parameters are the computed code, the mapped id, then Title, Tag,
                // Comment and Rate from the buffered entry.
                using (var cmd = new MySqlCommand(StringDecoder.Decode('Ñ', 4, 1455497809, 5), ConnectionHolder.Connection2))
                {
                    MySqlParameterCollection mySqlParameterCollection = CommandParameters.GetParameters<MySqlCommand>(cmd, 523, 'ȃ');
                    var mySqlParameter = new MySqlParameter(StringLookup.GetText(961373801, null, 0, 13L), MySqlDbType.Int32);
                    // This is the same ComputeCode helper as in the first method, but called with
                    // different fixed arguments. The value is constant across this loop.
                    BrokersPanel.SetParameterValue<DbParameter, object>(mySqlParameter, DataGridForm.ComputeCode('ř', 308), 'Ϻ', 999);
                    FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(mySqlParameterCollection, mySqlParameter, 903, 931);

                    MySqlParameterCollection mySqlParameterCollection2 = CommandParameters.GetParameters<MySqlCommand>(cmd, 538, 'Ȓ');
                    var mySqlParameter2 = new MySqlParameter(StringLookup.GetText(961373796, null, 4, 5L), MySqlDbType.Int32);
                    BrokersPanel.SetParameterValue<DbParameter, object>(mySqlParameter2, item, 'œ', 334);
                    FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(mySqlParameterCollection2, mySqlParameter2, 528, 564);

                    MySqlParameterCollection mySqlParameterCollection3 = CommandParameters.GetParameters<MySqlCommand>(cmd, 323, 'ŋ');
                    var mySqlParameter3 = new MySqlParameter(SymbolComboHelper.DecryptString(1814564546, 0, 12L, ','), MySqlDbType.String);
                    BrokersPanel.SetParameterValue<DbParameter, object>(mySqlParameter3, entry.Title, 'ǈ', 469);
                    FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(mySqlParameterCollection3, mySqlParameter3, 434, 406);

                    MySqlParameterCollection mySqlParameterCollection4 = CommandParameters.GetParameters<MySqlCommand>(cmd, 855, '͟');
                    var mySqlParameter4 = new MySqlParameter(StringLookup.GetText(961372271, null, 6, 10L), MySqlDbType.String);
                    // Tag, Comment and Rate are assigned and added directly, mirroring the last
                    // three parameters of the first method.
                    mySqlParameter4.Value = entry.Tag;
                    mySqlParameterCollection4.Add(mySqlParameter4);

                    MySqlParameterCollection mySqlParameterCollection5 = cmd.Parameters;
                    var mySqlParameter5 = new MySqlParameter(DataFeedForm2.DecodeText(20, 1071697617, 2), MySqlDbType.String);
                    mySqlParameter5.Value = entry.Comment;
                    mySqlParameterCollection5.Add(mySqlParameter5);

                    MySqlParameterCollection mySqlParameterCollection6 = cmd.Parameters;
                    var mySqlParameter6 = new MySqlParameter(SymbolComboHelper.DecryptString(1814564189, 0, 12L, '\u0098'), MySqlDbType.Int32);
                    mySqlParameter6.Value = entry.Rate;
                    mySqlParameterCollection6.Add(mySqlParameter6);

                    // The command runs once for each entry whose Batch maps to a positive id. Rows
                    // whose Batch is skipped are never written.
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
