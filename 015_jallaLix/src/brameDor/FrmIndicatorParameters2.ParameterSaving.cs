/*
 * Saves the form's current indicator settings to the open SQLite connection. A snapshot is filled
 * from the form's check boxes, the output controls and the parameter grid. It is then written with
 * a BinaryWriter into memory and stored as one row of TradingScripts inside a transaction. The
 * handler returns without writing when the connection is null or not open, when BuildIndicator
 * yields null, or when the indicator has no file name.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using zalneBex;
using beeScripts;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using IndicatorSerialization;

namespace brameDor
{
    public partial class FrmIndicatorParameters2 : MetroForm
    {
        #region Private events
        private void SaveIndicatorParameters(object sender, EventArgs e)
        {
            if (context.connection == null)
                return;
            if (context.connection.State != ConnectionState.Open)
                return;
            var indicator = BuildIndicator();
            if (indicator == null)
                return;
            // The file name becomes the row's @guid value, so without it there would be no key to
            // store the record under.
            if (string.IsNullOrEmpty(indicator.fileName))
                return;
            var optimizedSettings = new IndicatorSnapshot
            {
                IsVisible = chkOverlap.Checked,
                IsReversed = chkAlternate.Checked,
                IsEnabled = context.enableCheck.Checked
            };

            // Output settings are read by index, so outputControls must hold at least as many
            // entries as the script has outputs.
            for (var i = 0; i < indicator.script.Outputs.Count; i++)
                optimizedSettings.Outputs.Add(outputControls[i].GetSettings());

            foreach (GridRow row in parameterGrid.PrimaryGrid.Rows)
            {
                var name = row?.Cells[0]?.Value as string;
                var range = row?.Cells[1]?.Value as string;

                if (string.IsNullOrEmpty(name))
                    continue;
                if (string.IsNullOrEmpty(range))
                    continue;

                // Removing an existing entry first means a later grid row with the same name
                // replaces an earlier one. Rows whose name or range is empty or not a string are
                // skipped.
                if (optimizedSettings.Parameters.ContainsKey(name))
                    optimizedSettings.Parameters.Remove(name);

                optimizedSettings.Parameters.Add(name, range);
            }

            using (var data = new MemoryStream())
            using (var writer = new BinaryWriter(data))
            {
                optimizedSettings.Save(writer);
                data.Seek(0, SeekOrigin.Begin);

                var transaction = context.connection.BeginTransaction();
                try
                {
                    // INSERT OR REPLACE replaces an existing row with the same key, so
                    // repeat saves overwrite the stored record.
                    using (var insertCommand = new SQLiteCommand(@"
        INSERT OR REPLACE INTO TradingScripts (Guid, Type, Data, File, LastUpdate, Active)
        VALUES (@guid, @type, @data, @file, strftime('%Y-%m-%d %H:%M:%f','now','utc'), 1);", context.connection))
                    {
                        insertCommand.Parameters.Add(
                            new SQLiteParameter("@guid", DbType.String) { Value = indicator.fileName });

                        insertCommand.Parameters.Add(
                            new SQLiteParameter("@data", DbType.Binary) { Value = data.ToArray() });
                        insertCommand.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
                catch (Exception x)
                {
                    // On any failure the transaction is rolled back and the exception is only
                    // logged, so the caller is not told that the save failed.
                    transaction.Rollback();

                    Logger.Main.Error(x);
                }
            }
        }
        #endregion
    }
}
