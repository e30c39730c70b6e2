/*
 * Loads rows from delimited text files into the SQLite database reached through the shared
 * connection field, with one method per record layout. Each method first checks the path through
 * LoginPanel.HasValueOrFile and logs and returns if that check fails. Otherwise it builds a single
 * command, streams the file line by line, and splits each line with the shared separators field.
 * Each row that splits successfully and has enough fields gets fresh parameters and one execution.
 * Rows that fail these checks are skipped without any log entry.
 */
using System;
using System.Data.SQLite;
using System.IO;

namespace AccountsDetails
{
    #region     FileImporter

    /// <summary>
    /// Imports delimited data files into the local database.
    /// </summary>
    internal sealed partial class FileImporter : IDisposable
    {
        #region Private functions
        /// <summary>
        /// Imports the eleven-column layout, binding columns 0–2 and 6–10 as text and columns 3–5
        /// through CreateDoubleParameter.
        /// </summary>
        private void ImportFullRecords(string path)
        {
            string[] fields;
            // A failed path check is logged with the path and ends the import before any command
            // is created, so nothing is written.
            if (!LoginPanel.HasValueOrFile(path, 'φ', 'ϴ'))
            {
                ChartOrderPanel.LogError(AccountTabsControl.GetDfZenvirelLogger(626, 584), NamedEntry.DecodeString(1292038988, null, 4, 15), path, 'ȉ', 552);
                return;
            }

            // The command is created once and disposed when the loop ends, so every row of the
            // file reuses this same command object.
            using (SQLiteCommand command = new SQLiteCommand(FeedHelpers.CombinePaths(BrokerOrderForm.DecodeString(3, typeof(global::OblaRel.OblaRel.HistoryFetcher), 1185402201, 0), NamedEntry.DecodeString(1292039342, null, 2, 2), 11, 80), connection))
            {
                ChartOrderPanel.PrepareCommand(command, 157, '´');
                // File.ReadLines yields lines lazily, so a large file is never held in memory all
                // at once.
                foreach (string line in File.ReadLines(path))
                {
                    // A null split result means the line is skipped rather than treated as a row
                    // with no fields.
                    if ((fields = SymbolGridPanel.SplitText(line, separators, StringSplitOptions.None, 'ƹ', 511)) == null)
                    {
                        continue;
                    }

                    // Only the first eleven fields are used. A line with twelve fields imports
                    // fields 0–10 and ignores the last one, while a line with ten fields is
                    // dropped.
                    if (fields.Length < 11)
                    {
                        continue;
                    }

                    // The reused command is reset and its parameter collection cleared before each
                    // row, because Add appends and would otherwise keep the previous row's
                    // parameters beside the new ones.
                    BalanceGridControl.ResetCommand(command, 'ʝ', 660);
                    BrokerOrderForm.ClearParameters(ChartOrderPanel.GetCommandParameters(command, 471, 'ƫ'), 847, '̆');
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714039680, 2, null), fields[0]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714039701, 0, null), fields[1]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714039786, 4, null), fields[2]));
                    command.Parameters.Add(CreateDoubleParameter(NamedEntry.DecodeString(1292039266, null, 7, 0), fields[3]));
                    command.Parameters.Add(CreateDoubleParameter(BrokerOrderForm.DecodeString(8, typeof(AccountTabsControl), 1185401956, 27), fields[4]));
                    command.Parameters.Add(CreateDoubleParameter(AccountTabsControl.LookupString(null, 1, 1658868339, null), fields[5]));
                    // Column 6 is the only value passed through FormatDate before it is bound.
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714039801, 6, null), FormatDate(fields[6])));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714039749, 2, null), fields[7]));
                    command.Parameters.Add(CreateTextParameter(NamedEntry.DecodeString(1292039283, null, 2, 10), fields[8]));
                    command.Parameters.Add(CreateTextParameter(BrokerOrderForm.DecodeString(3, typeof(FileImporter.ParseOptions), 1185401953, 30), fields[9]));
                    command.Parameters.Add(CreateTextParameter(AccountTabsControl.LookupString(null, 4, 1658868236, null), fields[10]));
                    // Each accepted line runs as its own statement, so rows executed before a
                    // failing line have already been written when the exception leaves the method.
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Imports another eleven-column layout. Unlike the other two methods, it also drops lines
        /// that match a looked-up text before splitting them.
        /// </summary>
        private void ImportPricedRecords(string path)
        {
            string[] fields;
            if (!LoginPanel.HasValueOrFile(path, '̀', '̲'))
            {
                ChartOrderPanel.LogError(AccountTabsControl.GetDfZenvirelLogger(861, 871), NamedEntry.DecodeString(1292038976, null, 8, 0), path, '͎', 879);
                return;
            }

            using (SQLiteCommand command = new SQLiteCommand(FeedHelpers.CombinePaths(NamedEntry.DecodeString(1292039235, null, 6, 10), ComponentHelpers.ResolveCachedString(1714039598, 3, null), 842, 785), connection))
            {
                ChartOrderPanel.PrepareCommand(command, 596, 'ɽ');
                foreach (string line in File.ReadLines(path))
                {
                    // MatchText is tested against the raw line, so a matching line is skipped
                    // before any splitting or parameter work.
                    if (global::OblaRel.Properties.Resources.MatchText(line, AccountTabsControl.LookupString(path, 1, 1658868256, null), 778, 850))
                    {
                        continue;
                    }

                    if ((fields = SymbolGridPanel.SplitText(line, separators, StringSplitOptions.None, '̳', 885)) == null)
                    {
                        continue;
                    }

                    // The row needs at least eleven fields because indexes 0 through 10 are bound
                    // below.
                    if (fields.Length < 11)
                    {
                        continue;
                    }

                    BalanceGridControl.ResetCommand(command, '͔', 861);
                    BrokerOrderForm.ClearParameters(ChartOrderPanel.GetCommandParameters(command, 389, 'ǹ'), 476, 'ƕ');
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714039700, 1, null), fields[0]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714039682, 0, null), fields[1]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714039499, 8, null), fields[2]));
                    // Columns 3–6 go through CreateIntParameter with a third argument of 0, and
                    // columns 7–10 go through CreateNumericParameter with 1d.
                    command.Parameters.Add(CreateIntParameter(NamedEntry.DecodeString(1292039545, null, 7, 11), fields[3], 0));
                    command.Parameters.Add(CreateIntParameter(NamedEntry.DecodeString(1292039512, null, 8, 5), fields[4], 0));
                    command.Parameters.Add(CreateIntParameter(NamedEntry.DecodeString(1292039840, null, 2, 11), fields[5], 0));
                    command.Parameters.Add(CreateIntParameter(NamedEntry.DecodeString(1292039856, null, 5, 7), fields[6], 0));
                    command.Parameters.Add(CreateNumericParameter(NamedEntry.DecodeString(1292039813, null, 1, 13), fields[7], 1d));
                    command.Parameters.Add(CreateNumericParameter(NamedEntry.DecodeString(1292039911, null, 3, 11), fields[8], 1d));
                    command.Parameters.Add(CreateNumericParameter(NamedEntry.DecodeString(1292039873, null, 5, 15), fields[9], 1d));
                    command.Parameters.Add(CreateNumericParameter(NamedEntry.DecodeString(1292039727, null, 8, 1), fields[10], 1d));
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Imports the three-column layout, binding every field as text.
        /// </summary>
        private void ImportBasicRecords(string path)
        {
            string[] fields;
            if (!LoginPanel.HasValueOrFile(path, 'ƣ', 'Ƒ'))
            {
                ChartOrderPanel.LogError(AccountTabsControl.GetDfZenvirelLogger(463, 501), NamedEntry.DecodeString(1292038989, null, 5, 3), path, 'ơ', 384);
                return;
            }

            using (SQLiteCommand command = new SQLiteCommand(ComponentHelpers.ResolveCachedString(1714039516, 1, null), connection))
            {
                ChartOrderPanel.PrepareCommand(command, 780, '̥');
                foreach (string line in File.ReadLines(path))
                {
                    if ((fields = SymbolGridPanel.SplitText(line, separators, StringSplitOptions.None, 'Ʋ', 500)) == null)
                    {
                        continue;
                    }

                    // Three fields are enough because only indexes 0–2 are read, so any extra
                    // fields on the line are ignored.
                    if (fields.Length < 3)
                    {
                        continue;
                    }

                    // The reset and clear follow the same per-row pattern as the other imports,
                    // since this command is also reused across lines.
                    BalanceGridControl.ResetCommand(command, 'ư', 441);
                    BrokerOrderForm.ClearParameters(ChartOrderPanel.GetCommandParameters(command, 828, '̀'), 381, 'Ĵ');
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714039374, 0, null), fields[0]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714039709, 8, null), fields[1]));
                    command.Parameters.Add(CreateTextParameter(ComponentHelpers.ResolveCachedString(1714039681, 3, null), fields[2]));
                    command.ExecuteNonQuery();
                }
            }
        }
        #endregion
    }
    #endregion
}
