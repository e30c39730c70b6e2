using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using beeScriptEditor;
using beeScripts;
using beeUserFunctionManager;
using FastColoredTextBoxNS;
using Xunit;

namespace Tests.ScriptEditorTools
{
    public class ScriptEditorJobTests
    {
        private static string SchemaFile()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "045_beeScriptEditor", "beeDictionary.sql"))) dir = dir.Parent;
            return Path.Combine(dir.FullName, "045_beeScriptEditor", "beeDictionary.sql");
        }

        [Fact]
        public void CommentAndUncommentTheSelectedLines()
        {
            var editor = new torleDexScriptEditor();
            editor.fct.Text = "set a = 1\nset b = 2\nplot a";
            editor.fct.Selection.Start = new Place(0, 0);
            editor.fct.Selection.End = new Place(2, 1);

            editor.edit_CommentaSelezione_click(null, EventArgs.Empty);
            Assert.Equal(new[] { "#set a = 1", "#set b = 2", "plot a" }, editor.fct.Text.Split('\n'));

            editor.fct.Selection.Start = new Place(0, 0);
            editor.fct.Selection.End = new Place(2, 1);
            editor.edit_RimuoviComentoSelezione_click(null, EventArgs.Empty);
            Assert.Equal(new[] { "set a = 1", "set b = 2", "plot a" }, editor.fct.Text.Split('\n'));
        }

        [Fact]
        public void AutocompleteListsDictionaryWordsWithTooltipsAndUserFunctions()
        {
            var db = Path.Combine(Path.GetTempPath(), "script_dictionary_" + Guid.NewGuid().ToString("N") + ".sqlite");
            using (var cn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                cn.Open();
                new SQLiteCommand(File.ReadAllText(SchemaFile()), cn).ExecuteNonQuery();
                new SQLiteCommand("INSERT INTO tbl_dictionary VALUES (1, 'Price Vector', 'close', 3, 'close', 'close_tt', 'Close', 'close');" +
                                  "INSERT INTO tbl_tooltiptext VALUES ('close_tt', 'Closing price', 2);", cn).ExecuteNonQuery();
            }
            var folder = Path.Combine(Path.GetTempPath(), "user_functions_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var script = new UfnScript { O_LoadFrom = "a + b" };
            script.Params.Add(new Param("a", "a"));
            ScriptBase.SaveToFile(script, Path.Combine(folder, "sum.ufn"), "");

            var editor = new torleDexScriptEditor();
            editor.AutoCompleteList.Clear();
            editor.DBConnection = db;
            editor.GeneraMenuAutocompletamento(UserFunctionManager.GetInstance(folder, "ufn"));

            var word = editor.AutoCompleteList.Single(i => i.Text == "close");
            Assert.Equal("Closing price" + Environment.NewLine, word.ToolTipText);
            Assert.Contains(editor.AutoCompleteList, i => i.Text == "sum" && i.GetTextForReplace() == "sum(a)");
            Assert.Equal(editor.AutoCompleteList, editor.AutoMenu.Items.GetAutocompleteItems());
        }

    }
}
