/*
 * Fills the indicator parameter form from stored script data, once the shared SQLite connection on
 * context is open. LoadIndicatorParameters returns early unless the built indicator is a
 * ScriptedIndicator with a file name. It then runs the last-opened-time command in its own
 * transaction and reads the declared IndicatorScript. From that script it fills the parameter
 * grid, output controls, overlay check and Y-scale check. InitializeDatabase opens the connection
 * and runs two setup commands, so it must run before loading.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using beeScripts;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using jallaLix;

namespace brameDor
{
    public partial class FrmIndicatorParameters2: MetroForm
    {
        private void LoadIndicatorParameters(object sender, EventArgs e)
        {
            // Without an open connection nothing is loaded, and the form keeps whatever values it
            // already shows.
            if (context.connection == null) return;
            if (context.connection.State != ConnectionState.Open) return;
            object data = BuildIndicator();

            bool isScriptedIndicator = data is ScriptedIndicator;
            if (isScriptedIndicator == false) return;
            if (string.IsNullOrEmpty((data as ScriptedIndicator).fileName)) return;
            SQLiteTransactionBase sqlTransaction = context.connection.BeginTransaction();
            try
            {
                // The file name is bound as the ScriptId parameter, so the update applies to this
                // script only.
                using (var command = new SQLiteCommand(ScriptsUtility.LastOpenedTimeSQLCommand, context.connection))
                {
                    command.Parameters.Add(new SQLiteParameter(@"ScriptId", System.Data.DbType.String) { Value = (data as ScriptedIndicator).fileName });
                    command.ExecuteNonQuery();
                }
                ((SQLiteTransaction)sqlTransaction).Commit();
            }
            catch (Exception ex)
            {
                ((SQLiteTransaction)sqlTransaction)?.Rollback();
                // A failed update is rolled back and logged, and loading still goes on to fill the
                // grid.
                log(@"FrmActivateIndicatorParameters.Indicator_Shown", ex);
            }

            ScriptBase declaredIndicatorScript = EditorFileList.GetIndicator(context.connectionString, out _);
            if (!(declaredIndicatorScript is IndicatorScript)) return;

            if (((IndicatorScript)declaredIndicatorScript).Params != null)
            {
                // Grid rows are matched to script parameters by the description text in column 0;
                // the first matching parameter wins, and rows with an empty description are
                // skipped.
                foreach (GridElement element in parameterGrid.PrimaryGrid.Rows)
                {
                    GridRow row = (GridRow)element;
                    GridCell descriptionCell = row?.Cells[0];
                    GridCell valueCell = row?.Cells[1];
                    string description = descriptionCell?.Value as string;
                    if (string.IsNullOrEmpty(description)) continue;
                    if (!(valueCell is GridCell)) continue;

                    foreach (var param in ((IndicatorScript)declaredIndicatorScript).Params)
                    {
                        if (param == null) continue;
                        if (param.Description != description) continue;
                        valueCell.Value = param.Value;
                        break;
                    }
                }
            }

            // Outputs are paired with outputControls by position; with three outputs and two
            // controls, the third output is ignored.
            int index = -1;
            foreach (TIndicatorOutput output in ((IndicatorScript)declaredIndicatorScript).Outputs)
            {
                index++;
                if (index >= outputControls.Length) break;
                outputControls[index].Initialize(output);
            }
            chkOverlap.Checked = ((IndicatorScript)declaredIndicatorScript).Overlay;
            context.enableCheck.Checked = ((IndicatorScript) declaredIndicatorScript).HumanReadableYScale;

        }

        private void InitializeDatabase()
        {
            // The database file is docHelp.db1 in the help folder under the application data
            // folder.
            string helpDbPath = Path.Combine(ctlDebugEasyScriptWindows.GetAppDataFolder(), @"help\docHelp.db1");
            string connString = (string)jallaLix.Resources.Editors.Common.ConnectionParameter(helpDbPath);
            // The connection is stored on context, so LoadIndicatorParameters uses this same
            // connection.
            context.connection = new SQLiteConnection(connString);
            if (context.connection == null) return;
            context.connection.Open();
            if (context.connection.State != ConnectionState.Open) return;
            using (var command = new SQLiteCommand(ScriptsUtility.ScriptsTableSQLCommand, context.connection))
            {
                command.ExecuteNonQuery();
            }
            using (var command = new SQLiteCommand(ScriptsUtility.ServerLastCompilationTime, context.connection))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
