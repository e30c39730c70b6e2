/*
 * Reads a delimited text file line by line and inserts each line that has enough fields into
 * SQLite through the class's shared connection field. ImportFile first checks the path with
 * LoginPanel.HasValueOrFile. It then builds the SQL text from a chain of resolved strings and
 * prepares one command. That command is reused for every row: it is reset and then rebound with a
 * fresh set of fifty-two parameters. Fields are split with the class's separators array and bound
 * by position, so the column order in the file must match the parameter order built here.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace AccountsDetails
{
    internal sealed partial class FileImporter : IDisposable
    {
        /// <summary>
        /// Returns without error when the check fails, so callers cannot tell a skipped file from
        /// an imported one except through the logged message.
        /// </summary>
        private void ImportFile(string path)
        {
            // The guard runs before any SQL is built, so nothing touches the connection when the
            // check fails.
            if (!LoginPanel.HasValueOrFile<string>(path, 'ͦ', '͔'))
            {
                ChartOrderPanel.LogError<object, string, zalneBex.Logger>(AccountTabsControl.GetDfZenvirelLogger(884, 846), "{0}: {1} not found", path, 'Ǭ', 461);
                return;
            }

            // The command text starts from a value looked up with the path. Each CombinePaths call
            // then takes the text built so far plus one more resolved string. The order of these
            // calls fixes the final SQL, including the parameter names that the per-row bindings
            // below must match.
            string commandText = AccountTabsControl.LookupString(path, 3, 1658866990, null);
            commandText = FeedHelpers.CombinePaths(commandText, BrokerOrderForm.DecodeString(4, typeof(OblaRel.OblaRel.d), 1185401969, 1), 576, 539);
            commandText = FeedHelpers.CombinePaths(commandText, ComponentHelpers.ResolveCachedString(1714039382, 6, null), 155, 192);
            commandText = FeedHelpers.CombinePaths(commandText, BrokerOrderForm.DecodeString(8, typeof(OcoOrderPair), 1185402048, 2), 903, 988);
            commandText = FeedHelpers.CombinePaths(commandText, ComponentHelpers.ResolveCachedString(1714040264, 8, null), 621, 566);
            commandText = FeedHelpers.CombinePaths(commandText, BrokerOrderForm.DecodeString(3, typeof(FileImporter.GreeksWriter), 1185401986, 24), 641, 730);
            commandText = FeedHelpers.CombinePaths(commandText, ComponentHelpers.ResolveCachedString(1714040093, 8, null), 446, 485);
            commandText = FeedHelpers.CombinePaths(commandText, BrokerOrderForm.DecodeString(0, typeof(SymbolCache.SymbolIdMatcher), 1185402665, 26), 754, 681);
            commandText = FeedHelpers.CombinePaths(commandText, ComponentHelpers.ResolveCachedString(1714039955, 5, null), 59, 96);
            commandText = FeedHelpers.CombinePaths(commandText, BrokerOrderForm.DecodeString(6, typeof(OblaRel.OblaRel.FieldKind), 1185402787, 8), 953, 994);
            commandText = FeedHelpers.CombinePaths(commandText, ComponentHelpers.ResolveCachedString(1714039922, 1, null), 810, 881);
            commandText = FeedHelpers.CombinePaths(commandText, BrokerOrderForm.DecodeString(3, typeof(BrokerOrderForm.CategoryFilter), 1185402419, 22), 779, 848);
            commandText = FeedHelpers.CombinePaths(commandText, ComponentHelpers.ResolveCachedString(1714040827, 2, null), 922, 961);
            commandText = FeedHelpers.CombinePaths(commandText, BrokerOrderForm.DecodeString(4, typeof(SymbolCache.FuturesRecord), 1185402566, 31), 116, 47);
            commandText = FeedHelpers.CombinePaths(commandText, ComponentHelpers.ResolveCachedString(1714040577, 0, null), 612, 575);
            commandText = FeedHelpers.CombinePaths(commandText, BrokerOrderForm.DecodeString(0, typeof(SymbolSelectionForm.MultiSelectClosure), 1185403239, 17), 641, 730);
            commandText = FeedHelpers.CombinePaths(commandText, ComponentHelpers.ResolveCachedString(1714040473, 4, null), 870, 829);

            // One command serves the whole file, and the using block disposes it even when a row
            // throws partway through. Any exception from ExecuteNonQuery leaves this method at
            // that row, and later lines are not read.
            using (SQLiteCommand command = new SQLiteCommand(commandText, connection))
            {
                // Preparing once lets each row reuse the compiled statement instead of parsing the
                // SQL again for every line.
                command.Prepare();
                // File.ReadLines streams the file lazily, so large files are not loaded into
                // memory at once. The file stays open until the loop ends or an exception leaves
                // it.
                foreach (string line in File.ReadLines(path))
                {
                    // StringSplitOptions.None keeps empty fields, so a blank column between two
                    // separators still takes its slot. Without it, later fields would shift left
                    // onto the wrong parameters.
                    string[] fields = line.Split(separators, StringSplitOptions.None);
                    // Lines with fewer than 52 fields, including blank lines, are skipped
                    // silently. Lines with more are accepted, and anything past index 51 is
                    // ignored. For example, a 51-field line is dropped, while a 60-field line
                    // binds only fields 0 to 51.
                    if (fields == null || fields.Length < 52)
                    {
                        continue;
                    }

                    // Reset returns the prepared statement to its start so it can run again for
                    // this row. Clear drops the previous row's parameters, so no stale values
                    // carry over.
                    command.Reset();
                    command.Parameters.Clear();

                    // The first two fields are bound inline as strings. Every later field goes
                    // through a helper chosen by column type.
                    SQLiteParameter firstParameter = new SQLiteParameter(ComponentHelpers.ResolveCachedString(1714039709, 8, null));
                    firstParameter.DbType = DbType.String;
                    firstParameter.Value = fields[0];
                    command.Parameters.Add(firstParameter);

                    SQLiteParameter secondParameter = new SQLiteParameter(ComponentHelpers.ResolveCachedString(1714039682, 0, null));
                    secondParameter.DbType = DbType.String;
                    secondParameter.Value = fields[1];
                    command.Parameters.Add(secondParameter);

                    // Text fields 2 to 5 are bound unchanged through CreateTextParameter.
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714039791, 1, null), fields[2]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714040423, 0, null), fields[3]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292039685, null, 3, 8), fields[4]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(8, typeof(OblaRel.OblaRel.OrderContext), 1185403378, 20), fields[5]));
                    // Fields 6, 7, 31, 37 and 44 pass through FormatDate before being bound as
                    // text. A change to the date layout in the file therefore affects only those
                    // five positions.
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(null, 6, 1658867138, null), FormatDate(fields[6])));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(path, 7, 1658867161, null), FormatDate(fields[7])));
                    // Field 8 is the only column bound through the integer helper. How a
                    // non-numeric value there is handled depends on CreateIntegerParameter.
                    command.Parameters.Add(CreateIntegerParameter(AccountTabsControl.LookupString(path, 6, 1658867184, null), fields[8]));
                    // Fields 9, 11, 12, 29, 30, 32, 34, 35, 36 and 39 go through
                    // CreateDoubleParameter. The remaining fields are bound as text.
                    command.Parameters.Add(CreateDoubleParameter(ComponentHelpers.ResolveCachedString(1714040445, 2, null), fields[9]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292039710, null, 2, 5), fields[10]));
                    command.Parameters.Add(CreateDoubleParameter(BrokerOrderForm.DecodeString(6, typeof(OblaRel.OblaRel.SubscriptionRequest), 1185403353, 2), fields[11]));
                    command.Parameters.Add(CreateDoubleParameter(AccountTabsControl.LookupString(null, 1, 1658867081, null), fields[12]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714040385, 6, null), fields[13]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292039796, null, 6, 12), fields[14]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(1, typeof(FileImporter), 1185403307, 23), fields[15]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(null, 0, 1658867098, null), fields[16]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714040411, 8, null), fields[17]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292039751, null, 5, 3), fields[18]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(8, typeof(ColumnMap), 1185403314, 22), fields[19]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(path, 6, 1658867116, null), fields[20]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714037154, 1, null), fields[21]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292039767, null, 5, 9), fields[22]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(5, typeof(OblaRel.OblaRel.MinTickQuery), 1185403277, 6), fields[23]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(null, 7, 1658866755, null), fields[24]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714037170, 7, null), fields[25]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292040098, null, 6, 10), fields[26]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(6, typeof(OcoOrderPair), 1185403280, 22), fields[27]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(path, 8, 1658866777, null), fields[28]));
                    command.Parameters.Add(CreateDoubleParameter(ComponentHelpers.ResolveCachedString(1714037121, 7, null), fields[29]));
                    command.Parameters.Add(CreateDoubleParameter(NamedEntry.DecodeString(1292040123, null, 2, 8), fields[30]));
                    // Field 31 is both date-formatted and bound as text, in the same way as fields
                    // 6 and 7.
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(3, typeof(OblaRel.OblaRel.ImpliedVolatilityCompletion), 1185402982, 12), FormatDate(fields[31])));
                    command.Parameters.Add(CreateDoubleParameter(BrokerOrderForm.DecodeString(8, typeof(ByteTable), 1185403000, 17), fields[32]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714039492, 7, null), fields[33]));
                    command.Parameters.Add(CreateDoubleParameter(AccountTabsControl.LookupString(path, 5, 1658868343, null), fields[34]));
                    command.Parameters.Add(CreateDoubleParameter(NamedEntry.DecodeString(1292040073, null, 1, 11), fields[35]));
                    command.Parameters.Add(CreateDoubleParameter(BrokerOrderForm.DecodeString(1, typeof(OblaRel.OblaRel.SingleInstrumentSubscription), 1185402972, 16), fields[36]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(path, 1, 1658866787, null), FormatDate(fields[37])));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(path, 8, 1658866806, null), fields[38]));
                    command.Parameters.Add(CreateDoubleParameter(ComponentHelpers.ResolveCachedString(1714037137, 5, null), fields[39]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292040081, null, 1, 7), fields[40]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(7, typeof(SymbolCache.OptionRecord), 1185402923, 8), fields[41]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(path, 2, 1658866707, null), fields[42]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292039283, null, 2, 2), fields[43]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292040171, null, 2, 10), FormatDate(fields[44])));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292040179, null, 6, 1), fields[45]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(5, typeof(AccountTabsControl.Ⴀ), 1185402941, 11), fields[46]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(null, 4, 1658866734, null), fields[47]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(6, typeof(OblaRel.OblaRel.MinTickQuery), 1185401956, 31), fields[48]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292040138, null, 6, 9), fields[49]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(5, typeof(SymbolGridPanel.IdFilter), 1185402882, 4), fields[50]));
                    // Field 51 is the last one read, which is why the guard above requires at
                    // least 52 fields.
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(path, 5, 1658868237, null), fields[51]));

                    // Each qualifying line runs as its own statement. This method opens no
                    // transaction of its own, so rows executed before a failure are not undone
                    // here.
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
