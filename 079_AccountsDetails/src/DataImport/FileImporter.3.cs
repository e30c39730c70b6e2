/*
 * Reads a delimited text file line by line and inserts each usable line as one row through a
 * single prepared SQLite command on the class's shared connection. Both methods log and return
 * early when the file is missing. Each line is split on Delimiters, and lines with fewer than
 * eleven fields are skipped. Before each insert, the command's parameters are rebuilt from the
 * fields through the class's parameter helpers. The second method also keeps only lines that
 * contain a marker substring.
 */
using zalneBex;
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace DataImport
{
    internal sealed partial class FileImporter : IDisposable
    {
        /// <summary>
        /// Import trades from a delimited file into the SQLite database
        /// </summary>
        /// <param name="file">path and file name</param>
        private void ImportFile3(string file)
        {
            // A missing file is logged as a minor error and the method returns without throwing,
            // so the caller can go on with other work.
            if (!File.Exists(file))
            {
                Logger.Append("Impossible to import trades: file not found " + file, Logger.Verbosity.Error, Logger.Severity.Minor, error: true);
                return;
            }

            // add each well-formed line to the SQLite table
            using (var cmd = new SQLiteCommand(string.Concat("INSERT_STATEMENT_HEAD", "INSERT_STATEMENT_TAIL"), connection))
            {
                // The statement is prepared once and reused for every line, so only the parameter
                // values change from row to row.
                cmd.Prepare();
                // File.ReadLines streams the file lazily rather than loading it whole. A failing
                // ExecuteNonQuery throws out of this loop, so the remaining lines are not read.
                foreach (var line in File.ReadLines(file))
                {
                    // StringSplitOptions.None keeps empty fields, so two adjacent delimiters yield
                    // an empty part and every value stays at its column index.
                    var parts = line.Split(Delimiters, StringSplitOptions.None);

                    // Lines with fewer than eleven fields are skipped silently. Fields after the
                    // eleventh are ignored.
                    if (parts == null || parts.Length < 11) continue;

                    // Reset clears the previous execution and Clear drops the previous line's
                    // parameters, so the Add calls below do not duplicate names.
                    cmd.Reset();
                    cmd.Parameters.Clear();

                    cmd.Parameters.Add(new SQLiteParameter("@date", DbType.String) { Value = parts[0] });
                    cmd.Parameters.Add(new SQLiteParameter("@trader", DbType.String) { Value = parts[1] });
                    cmd.Parameters.Add(CreateStringParameter("@client", parts[2]));
                    cmd.Parameters.Add(CreateNumericParameter("@instrument", parts[3]));
                    cmd.Parameters.Add(CreateNumericParameter("@lastquantity", parts[4]));
                    cmd.Parameters.Add(CreateNumericParameter("@lastprice", parts[5]));
                    cmd.Parameters.Add(CreateStringParameter("@side", FormatTimestamp(parts[6])));
                    cmd.Parameters.Add(CreateStringParameter("@underlying", parts[7]));
                    cmd.Parameters.Add(CreateStringParameter("@identcode", parts[8]));
                    cmd.Parameters.Add(CreateStringParameter("@identpart", parts[9]));
                    cmd.Parameters.Add(CreateStringParameter("@counterpartycode", parts[10]));

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Import derivatives product attributes from a delimited file into the SQLite database
        /// </summary>
        /// <param name="file">path and file name</param>
        private void ImportMatchingLines(string file)
        {
            if (!File.Exists(file))
            {
                Logger.Append("Impossible to import maturities: file not found " + file, Logger.Verbosity.Error, Logger.Severity.Minor, error: true);
                return;
            }

            // add each matching, well-formed line to the SQLite table
            using (var cmd = new SQLiteCommand(string.Concat("INSERT_STATEMENT_HEAD", "INSERT_STATEMENT_TAIL"), connection))
            {
                cmd.Prepare();
                foreach (var line in File.ReadLines(file))
                {
                    // The line is filtered on the marker text before splitting, so non-matching
                    // lines cost no split.
                    if (!line.Contains("LINE_MARKER")) continue;

                    var parts = line.Split(Delimiters, StringSplitOptions.None);

                    // The same eleven-field minimum applies as in ImportFile3.
                    if (parts == null || parts.Length < 11) continue;

                    cmd.Reset();
                    cmd.Parameters.Clear();

                    cmd.Parameters.Add(new SQLiteParameter("@maturityId", DbType.String) { Value = parts[0] });
                    cmd.Parameters.Add(new SQLiteParameter("@productID", DbType.String) { Value = parts[1] });
                    cmd.Parameters.Add(CreateStringParameter("@maturityCode", parts[2]));
                    cmd.Parameters.Add(CreateIntegerParameter("@contractSize", parts[3], 0));
                    cmd.Parameters.Add(CreateIntegerParameter("@tradingCurrency", parts[4], 0));
                    cmd.Parameters.Add(CreateIntegerParameter("@exchange", parts[5], 0));
                    cmd.Parameters.Add(CreateIntegerParameter("@symbol", parts[6], 0));
                    cmd.Parameters.Add(CreateDoubleParameter("@description", parts[7], 1d));
                    cmd.Parameters.Add(CreateDoubleParameter("@instrumentID", parts[8], 1d));
                    cmd.Parameters.Add(CreateDoubleParameter("@isEnabled", parts[9], 1d));
                    cmd.Parameters.Add(CreateDoubleParameter("@contractType", parts[10], 1d));

                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
