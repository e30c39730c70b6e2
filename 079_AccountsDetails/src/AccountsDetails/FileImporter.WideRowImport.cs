/*
 * Reads a delimited text file line by line and writes each line that has at least 43 fields by
 * executing one SQLite command on the class's connection. The command text is built once from
 * decoded string pieces and the path, then reused for every accepted row. Before each row the
 * command is reset and its parameter list emptied, and 43 parameters are added in field order.
 * Most fields bind as text, some pass through FormatDate first, and a few bind through the integer
 * or double helpers. Shorter lines are skipped without notice, and a failed check on the path logs
 * an error and ends the import.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using zalneBex;

namespace AccountsDetails
{

    internal sealed partial class FileImporter : IDisposable
    {
        /// <summary>
        /// Imports the file at path str and returns nothing. An exception from reading, splitting
        /// or executing propagates out of the loop, and rows executed before it are not undone by
        /// this method.
        /// </summary>
        private void ImportFile2(string str)
        {
            // Checks the path using two char arguments. When the check returns false, the error is
            // logged together with the path and the method returns before any SQL is built or run.
            if (!LoginPanel.HasValueOrFile<string>(str, '\u019D', '\u01AF'))
            {
                ChartOrderPanel.LogError<object, string, Logger>(AccountTabsControl.GetDfZenvirelLogger(340, 366), NamedEntry.DecodeString(1292038986, null, 2, 8), str, '\u032E', 783);
                return;
            }
            // The statement text joins decoded constants with lookups, and the path str is passed
            // into three of those lookups.
            string sql = BrokerOrderForm.DecodeString(2, typeof(ResourceAnchor), 1185403114, 30)
                + NamedEntry.DecodeString(1292039977, null, 2, 3)
                + AccountTabsControl.LookupString(str, 0, 1658866884, null)
                + NamedEntry.DecodeString(1292036265, null, 7, 2)
                + AccountTabsControl.LookupString(null, 5, 1658867532, null)
                + NamedEntry.DecodeString(1292036099, null, 2, 12)
                + AccountTabsControl.LookupString(null, 3, 1658867678, null)
                + NamedEntry.DecodeString(1292036488, null, 3, 10)
                + AccountTabsControl.LookupString(str, 4, 1658867600, null)
                + NamedEntry.DecodeString(1292036376, null, 1, 11)
                + AccountTabsControl.LookupString(str, 6, 1658867239, null)
                + NamedEntry.DecodeString(1292036855, null, 7, 9)
                + AccountTabsControl.LookupString(null, 3, 1658867390, null);
            // One command serves the whole file, and the using block disposes it whether the loop
            // finishes or throws.
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                // The command is prepared once before the loop, so the work done per row is only
                // rebinding parameters and executing.
                ChartOrderPanel.PrepareCommand<DbCommand>(command, 143, '\u00A6');
                // File.ReadLines streams lines lazily, so the whole file is not loaded into
                // memory, and the file stays open until enumeration ends.
                foreach (string line in File.ReadLines(str))
                {
                    // StringSplitOptions.None keeps empty fields, so positions stay aligned with
                    // columns. For example, two adjacent separators still yield an empty string at
                    // that index instead of shifting later values left.
                    string[] fields = line.Split(separators, StringSplitOptions.None);
                    // Indexes up to 42 are read below, so 43 fields is the minimum. A line with 42
                    // fields is skipped, and a line with 50 fields is accepted with fields 43 to
                    // 49 ignored.
                    if (fields == null || fields.Length < 43)
                    {
                        continue;
                    }
                    // Reset clears state left by the previous execution. Clearing the parameters
                    // keeps the previous row's values from piling up: without Clear, the second
                    // row would carry 86 parameters.
                    command.Reset();
                    command.Parameters.Clear();

                    // Fields 0 and 2 are built inline as string parameters and bound unchanged,
                    // while the other fields go through the helper methods.
                    SQLiteParameter firstParameter = new SQLiteParameter(ComponentHelpers.ResolveCachedString(1714039680, 2, null));
                    firstParameter.DbType = DbType.String;
                    firstParameter.Value = fields[0];
                    command.Parameters.Add(firstParameter);

                    // Fields 1, 6, 7, 14 and 29 pass through FormatDate before binding, and the
                    // remaining text fields are bound exactly as they were split from the line.
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292040169, null, 0, 2), FormatDate(fields[1])));

                    SQLiteParameter thirdParameter = new SQLiteParameter(ComponentHelpers.ResolveCachedString(1714039699, 6, null));
                    thirdParameter.DbType = DbType.String;
                    thirdParameter.Value = fields[2];
                    command.Parameters.Add(thirdParameter);

                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714039782, 8, null), fields[3]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(0, typeof(OblaRel.OblaRel.SingleInstrumentSubscription), 1185401954, 0), fields[4]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714040417, 6, null), fields[5]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(null, 7, 1658867139, null), FormatDate(fields[6])));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(str, 3, 1658867165, null), FormatDate(fields[7])));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292036682, null, 8, 10), fields[8]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292039284, null, 5, 1), fields[9]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(null, 6, 1658866024, null), fields[10]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(8, typeof(AccountTabsControl.TabAnchor), 1185402928, 2), fields[11]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292036693, null, 3, 8), fields[12]));
                    // Fields 13 and 19 go through the integer helper, and fields 20, 21, 34 and 39
                    // go through the double helper. How text that is not numeric is handled
                    // depends on those helpers.
                    command.Parameters.Add(CreateIntegerParameter(BrokerOrderForm.DecodeString(0, typeof(OblaRel.OblaRel.MinTickQuery), 1185403102, 3), fields[13]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(null, 6, 1658866788, null), FormatDate(fields[14])));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(str, 6, 1658866044, null), fields[15]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714039493, 6, null), fields[16]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292037033, null, 7, 1), fields[17]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(1, typeof(SymbolSelectionControl.SelectionApplier), 1185403055, 0), fields[18]));
                    command.Parameters.Add(CreateIntegerParameter(AccountTabsControl.LookupString(null, 7, 1658865940, null), fields[19]));
                    command.Parameters.Add(CreateDoubleParameter(AccountTabsControl.LookupString(str, 2, 1658868336, null), fields[20]));
                    command.Parameters.Add(CreateDoubleParameter(NamedEntry.DecodeString(1292036997, null, 3, 14), fields[21]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(5, typeof(SymbolGridPanel.RowSelector), 1185403056, 2), fields[22]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(str, 2, 1658865952, null), fields[23]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714037220, 0, null), fields[24]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292037018, null, 0, 1), fields[25]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(1, typeof(SymbolCache.OptionRecord), 1185403015, 12), fields[26]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(str, 6, 1658865974, null), fields[27]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714037197, 6, null), fields[28]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292037109, null, 5, 10), FormatDate(fields[29])));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292037060, null, 2, 14), fields[30]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(7, typeof(OblaRel.OblaRel.OpenPositionCallbackClosure), 1185402880, 30), fields[31]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292040086, null, 6, 2), fields[32]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714037215, 5, null), fields[33]));
                    command.Parameters.Add(CreateDoubleParameter(ComponentHelpers.ResolveCachedString(1714037140, 0, null), fields[34]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(6, typeof(OblaRel.Resources.Zenvirel), 1185403038, 20), fields[35]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(null, 2, 1658866114, null), fields[36]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714039747, 4, null), fields[37]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(null, 7, 1658866733, null), fields[38]));
                    command.Parameters.Add(CreateDoubleParameter(NamedEntry.DecodeString(1292040073, null, 1, 12), fields[39]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(null, 6, 1658866135, null), fields[40]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(null, 3, 1658866706, null), fields[41]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(null, 6, 1658868238, null), fields[42]));
                    // Runs once for each accepted line and discards the count of affected rows. An
                    // exception here stops the import for all remaining lines.
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
