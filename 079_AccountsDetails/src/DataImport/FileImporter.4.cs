/*
 * Imports rows from a delimited text file into SQLite through the shared connection. Each line
 * with at least three fields runs one command, with its first three fields bound as string
 * parameters.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace DataImport
{
    internal sealed partial class FileImporter : IDisposable
    {
        private void ImportFile2(String path)
        {
            string[] fields;

            // A missing file is logged with its path, and the method returns without touching the
            // database.
            if (!File.Exists(path))
            {
                ProgressForm.LogError<object, zalneBex.Logger, string>(StrategyOrderEditor.GetLogger(214, 153), OblaRel.frmMIFID2.ႰႰ(1, 3, 375722039), path, 'L', 10);
                return;
            }

            // One command is built once and reused for every line.
            using (var command = new SQLiteCommand(OrderEntryPanel.DecodeString(679500170, 7, typeof(OblaRel.OblaRel)), connection))
            {
                OblaRel.Resources.Zenvirel.ႨႨ<System.Data.Common.DbCommand>(command, 814, 'ͼ');
                // File.ReadLines reads the file lazily, one line at a time. Disposing the
                // enumerator closes the file.
                using (var lines = File.ReadLines(path).GetEnumerator())
                    while (lines.MoveNext())
                    {
                        // Empty fields are kept, so the positions of the fields stay fixed.
                        fields = lines.Current.Split(Delimiters, StringSplitOptions.None);

                        if (fields == null) continue;
                        // An empty line splits into one field and is skipped. Fields beyond the
                        // third are ignored.
                        if (fields.Length < 3) continue;

                        OblaRel.Resources.Zenvirel.ႨႭ<SQLiteCommand>(command, 167, '\u0096');
                        // Clearing the parameters stops each row from stacking on top of the
                        // previous row's parameters.
                        command.Parameters.Clear();

                        var first = new SQLiteParameter(OrderEntryPanel.DecodeString(679499804, 2, typeof(ParameterTypeMarker)));
                        first.DbType = DbType.String;
                        first.Value = fields[0];
                        command.Parameters.Add(first);

                        var second = new SQLiteParameter(OrderEntryPanel.DecodeString(679500485, 0, typeof(SettingsHelper.MultiSelectSetter)));
                        second.DbType = DbType.String;
                        second.Value = fields[1];
                        command.Parameters.Add(second);

                        var third = new SQLiteParameter(OrderEntryPanel.DecodeString(679500506, 8, typeof(OblaRel.OblaRel.ColumnKey)));
                        third.DbType = DbType.String;
                        third.Value = fields[2];
                        command.Parameters.Add(third);

                        command.ExecuteNonQuery();
                    }
            }
        }
    }
}
