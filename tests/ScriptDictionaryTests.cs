using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using beeDictionary;
using beeScripts;
using beeUserFunctionManager;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Xunit;

namespace Tests.ScriptEditorTools
{
    public class DictionaryTests
    {
        private static string NewDictionary()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "045_beeScriptEditor", "beeDictionary.sql"))) dir = dir.Parent;
            var db = Path.Combine(Path.GetTempPath(), "script_dictionary_" + Guid.NewGuid().ToString("N") + ".sqlite");
            using (var cn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                cn.Open();
                new SQLiteCommand(File.ReadAllText(Path.Combine(dir.FullName, "045_beeScriptEditor", "beeDictionary.sql")), cn).ExecuteNonQuery();
                new SQLiteCommand(@"INSERT INTO Objs VALUES ('mov', 'mov_tt', 'Moving Average Constant', 1, 'mov(series, n)');
                    INSERT INTO Objs VALUES ('close', 'close_tt', 'Price Vector', 3, 'close');
                    INSERT INTO idiomas VALUES ('mov', 'mov_tt', '', 1, 'mov(series, n)', 'Moving averages', '2024-01-01');
                    INSERT INTO tbl_beeFS_Object_description_link VALUES ('mov_tt', 1, 'Media mobile semplice.');
                    INSERT INTO tbl_beeFS_Object_description_link VALUES ('mov_tt', 0, 'Simple moving average.');
                    INSERT INTO tbl_beeFS_Object_codesnippet VALUES (1, 'mov cross', 'if mov(close,10) > mov(close,30) then buy', 'crossover', 'mov_tt');", cn).ExecuteNonQuery();
            }
            return db;
        }

        private static UserFunctionManager NewFunctions(params string[] names)
        {
            var folder = Path.Combine(Path.GetTempPath(), "user_functions_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (var name in names)
            {
                var script = new UfnScript { O_LoadFrom = "a * 2" };
                script.Params.Add(new Param("a", "a"));
                ScriptBase.SaveToFile(script, Path.Combine(folder, name + ".ufn"), "");
            }
            return UserFunctionManager.GetInstance(folder, "ufn");
        }

        private static ListViewEx Entries(beeDictionaryUI ui) =>
            (ListViewEx)typeof(beeDictionaryUI).GetField("listViewEx", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ui);

        [Fact]
        public void ChosenEntryShowsItsDescriptionInTheDictionaryLanguage()
        {
            var ui = new beeDictionaryUI { DBConnection = NewDictionary(), myLingua = Lingua.IT };
            var list = Entries(ui);
            new Category_All("All", ui).Do_LoadObjs(ref list);

            Assert.Equal(new[] { "close", "mov" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
            var mov = list.Items.Cast<ListViewItem>().Select(i => (Obj)i.Tag).Single(o => o._objname == "mov");
            mov.Do_LoadDescription();
            Assert.Equal("Media mobile semplice.", ui._mybeeScriptEditor_ForTextViewer.fct.Text);
            Assert.Equal("if mov(close,10) > mov(close,30) then buy", mov.Get_ObjCodeSnippets().Single().codesnippettext);
        }

        [Fact]
        public void CategoryListsItsOwnEntriesOnly()
        {
            var ui = new beeDictionaryUI { DBConnection = NewDictionary() };
            ui.LoadCategories();
            var list = Entries(ui);

            new Category("Moving averages", ui).Do_LoadObjs(ref list);

            Assert.Equal(new[] { "mov" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
        }

        [Fact]
        public void SearchGroupsWordsUserFunctionsAndSnippets()
        {
            var ui = new beeDictionaryUI { DBConnection = NewDictionary(), myUfm = NewFunctions("movspread", "other") };
            var list = Entries(ui);
            var categories = new ListViewEx();

            ui._mySearchEngine.Search("mov", Lingua.EN, ref list, ref categories);

            var found = list.Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.Group.Name);
            Assert.Equal(new Dictionary<string, string> { { "mov", "obj" }, { "movspread", "ufn" }, { "mov cross", "snippet" } }, found);
            Assert.Equal("Search: mov", categories.Items.Cast<ListViewItem>().Single().Text);
        }

        [Fact]
        public void InsertButtonsHandTheNameOrTheNameWithParametersToTheEditor()
        {
            var ui = new beeDictionaryUI { DBConnection = NewDictionary() };
            var requested = new List<string>();
            ui.TextInsertionRequested += (s, e) => requested.Add(e.TextRequested);
            var obj = new Obj("mov", "mov_tt", ui, TextViewer.textbox) { _idioma_withparameters = "mov(series, n)" };

            foreach (var button in obj.Create_GetContexMenuBaseItems().OfType<ButtonItem>().Where(b => b.Name.StartsWith("obj")))
                obj.insertTextbutton_click(button, EventArgs.Empty);

            Assert.Equal(new[] { "mov", "mov(series, n)" }, requested);
        }
    }
}
