/*
 * Loads one delimited text file into the database through a single prepared insert, one row per
 * line. ImportFile4 checks that the file exists, streams its lines and splits each with the
 * class's shared Delimiters. It then binds fields 0 through 42 by position to named parameters,
 * converting some through FormatTimestamp or the typed parameter helpers. It relies on the class's
 * connection field being usable when called. The SQL text comes from the resource SQLMIFIDInsert,
 * whose parameter names must match the ones bound here.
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
        /// A missing file is logged and ends the method without an exception, so callers get no
        /// signal of it beyond the log.
        /// </summary>
        private void ImportFile4(string letture)
        {
            if (!File.Exists(letture))
            {
                Logger.Instance.Error("File not found: {0}", letture);
                return;
            }

            string[] line;
            // The command is created and prepared once and reused for every line. The using block
            // disposes it even if an insert throws, and such an exception leaves the loop, so
            // later lines are not imported.
            using (SQLiteCommand insert = new SQLiteCommand(OblaRel.Properties.Resources.SQLMIFIDInsert, connection))
            {
                insert.Prepare();
                // ReadLines reads the file lazily, line by line, instead of loading it whole.
                foreach (var row in File.ReadLines(letture))
                {
                    // StringSplitOptions.None keeps empty fields, so each value stays at its fixed
                    // index; dropping empties would shift every later column.
                    line = row.Split(Delimiters, StringSplitOptions.None);
                    if (line == null)
                        continue;
                    // Only lines with at least 43 fields are imported: a line with 42 fields
                    // (indexes 0 to 41) is skipped silently, while one with 50 fields binds 0 to
                    // 42 and ignores 43 to 49.
                    if (line.Length < 43)
                        continue;
                    // Resetting and clearing before each line stops bindings from the previous
                    // line from being reused or added twice.
                    insert.Reset();
                    insert.Parameters.Clear();

                    SQLiteParameter identifier = new SQLiteParameter("@Identificativo_RM");
                    identifier.DbType = DbType.String;
                    identifier.Value = line[0];
                    insert.Parameters.Add(identifier);

                    // Fields 1, 6, 7, 14 and 29 pass through FormatTimestamp before being bound as
                    // strings; fields 13 and 19 go through CreateDateTimeParameter and fields 20,
                    // 21, 34 and 39 through CreateNumericParameter.
                    insert.Parameters.Add(CreateStringParameter("@Isin", FormatTimestamp(line[1])));

                    SQLiteParameter ticker = new SQLiteParameter("@Ticker");
                    ticker.DbType = DbType.String;
                    ticker.Value = line[2];
                    insert.Parameters.Add(ticker);

                    insert.Parameters.Add(CreateStringParameter("@IdIns", line[3]));
                    insert.Parameters.Add(CreateStringParameter("@Field4", line[4]));
                    insert.Parameters.Add(CreateStringParameter("@Field5", line[5]));
                    insert.Parameters.Add(CreateStringParameter("@Field6", FormatTimestamp(line[6])));
                    insert.Parameters.Add(CreateStringParameter("@Field7", FormatTimestamp(line[7])));
                    insert.Parameters.Add(CreateStringParameter("@Field8", line[8]));
                    insert.Parameters.Add(CreateStringParameter("@Field9", line[9]));
                    insert.Parameters.Add(CreateStringParameter("@Field10", line[10]));
                    insert.Parameters.Add(CreateStringParameter("@Field11", line[11]));
                    insert.Parameters.Add(CreateStringParameter("@Field12", line[12]));
                    insert.Parameters.Add(CreateDateTimeParameter("@Field13", line[13]));
                    insert.Parameters.Add(CreateStringParameter("@Field14", FormatTimestamp(line[14])));
                    insert.Parameters.Add(CreateStringParameter("@Field15", line[15]));
                    insert.Parameters.Add(CreateStringParameter("@Field16", line[16]));
                    insert.Parameters.Add(CreateStringParameter("@Field17", line[17]));
                    insert.Parameters.Add(CreateStringParameter("@Field18", line[18]));
                    insert.Parameters.Add(CreateDateTimeParameter("@Field19", line[19]));
                    insert.Parameters.Add(CreateNumericParameter("@Field20", line[20]));
                    insert.Parameters.Add(CreateNumericParameter("@Field21", line[21]));
                    insert.Parameters.Add(CreateStringParameter("@Field22", line[22]));
                    insert.Parameters.Add(CreateStringParameter("@Field23", line[23]));
                    insert.Parameters.Add(CreateStringParameter("@Paese_Em", line[24]));
                    insert.Parameters.Add(CreateStringParameter("@Tip_Imstr", line[25]));
                    insert.Parameters.Add(CreateStringParameter("@Sottogruppo", line[26]));
                    insert.Parameters.Add(CreateStringParameter("@Tip_Ins", line[27]));
                    insert.Parameters.Add(CreateStringParameter("@Mrc_Negz", line[28]));
                    insert.Parameters.Add(CreateStringParameter("@CCY", FormatTimestamp(line[29])));
                    insert.Parameters.Add(CreateStringParameter("@Rag_Soc", line[30]));
                    insert.Parameters.Add(CreateStringParameter("@Id_Operativo", line[31]));
                    insert.Parameters.Add(CreateStringParameter("@Operatore", line[32]));
                    insert.Parameters.Add(CreateStringParameter("@Id_Sistema", line[33]));
                    insert.Parameters.Add(CreateNumericParameter("@Id_ISM", line[34]));
                    insert.Parameters.Add(CreateStringParameter("@Tip_Mrc", line[35]));
                    insert.Parameters.Add(CreateStringParameter("@Note", line[36]));
                    insert.Parameters.Add(CreateStringParameter("@Field37", line[37]));
                    insert.Parameters.Add(CreateStringParameter("@Field38", line[38]));
                    insert.Parameters.Add(CreateNumericParameter("@Field39", line[39]));
                    insert.Parameters.Add(CreateStringParameter("@Field40", line[40]));
                    insert.Parameters.Add(CreateStringParameter("@Field41", line[41]));
                    insert.Parameters.Add(CreateStringParameter("@Field42", line[42]));
                    // Each line is a separate execution, and this method opens no transaction, so
                    // each insert stands on its own.
                    insert.ExecuteNonQuery();
                }
            }
        }
    }
}
