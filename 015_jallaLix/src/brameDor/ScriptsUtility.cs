// ScriptsUtility is not in the source: the SQL the indicator dialog runs on the help database (help\docHelp.db1),
// written from its calls in FrmIndicatorParameters2: the scripts table and its last-opened time, set by script id.
namespace brameDor
{
    internal static class ScriptsUtility
    {
        internal const string ScriptsTableSQLCommand =
            "CREATE TABLE IF NOT EXISTS scripts (script_id TEXT PRIMARY KEY, last_opened TEXT, last_compilation TEXT)";

        internal const string ServerLastCompilationTime =
            "CREATE TABLE IF NOT EXISTS server_last_compilation (id INTEGER PRIMARY KEY, compiled TEXT)";

        internal const string LastOpenedTimeSQLCommand =
            "INSERT OR REPLACE INTO scripts (script_id, last_opened, last_compilation) VALUES (@ScriptId, datetime('now'), " +
            "(SELECT last_compilation FROM scripts WHERE script_id = @ScriptId))";
    }
}
