using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace beeDictionary
{
    /// <summary>
    /// Finds the dictionary words, user functions and code snippets whose name holds a searched
    /// text. The results become the "last search" category of the dictionary panel.
    /// </summary>
    public class SearchEngine
    {
        private readonly beeDictionaryUI _BeeDUI;

        public ListViewGroup group_obj = new ListViewGroup("obj", "Dictionary");
        public ListViewGroup group_ufn_BuiltIn = new ListViewGroup("ufn", "User functions");
        public ListViewGroup group_beeSnippet = new ListViewGroup("snippet", "beeSnippets");

        public SearchEngine(beeDictionaryUI BeeDUI)
        {
            _BeeDUI = BeeDUI;
        }

        /// <summary>
        /// Lists the matches in primaryList, grouped by kind, and selects in secondaryList (the
        /// category list) the "last search" category that holds them.
        /// </summary>
        public void Search(string searchText, Lingua language, ref ListViewEx primaryList, ref ListViewEx secondaryList)
        {
            var items = new List<ListViewItem>();
            var dbConnection = _BeeDUI.DBConnection;
            if (!string.IsNullOrEmpty(searchText) && File.Exists(dbConnection))
            {
                using (var cn = new SQLiteConnection("Data Source=" + dbConnection + ";Read Only=True;"))
                {
                    cn.Open();
                    using (var cmd = new SQLiteCommand("SELECT omID, omIdioma, omCategoryName, omCategoryImageIndex, omSnippet FROM Objs WHERE omID LIKE @text ORDER BY omIdioma;", cn))
                    {
                        cmd.Parameters.AddWithValue("@text", "%" + searchText + "%");
                        using (var r = cmd.ExecuteReader())
                            while (r.Read())
                            {
                                var obj = new Obj(r.GetString(0), r.GetString(1), _BeeDUI, TextViewer.textbox) { _category_id = r[2] as string, _imageindex = r.GetInt32(3), _idioma_withparameters = r[4] as string };
                                items.Add(new ListViewItem(obj._objname) { Tag = obj, ImageIndex = obj._imageindex });
                            }
                    }
                    using (var cmd = new SQLiteCommand("SELECT id_codesnippet, name, codesnippettext, description, objname_for_tooltip FROM tbl_beeFS_Object_codesnippet WHERE name LIKE @text ORDER BY name;", cn))
                    {
                        cmd.Parameters.AddWithValue("@text", "%" + searchText + "%");
                        using (var r = cmd.ExecuteReader())
                            while (r.Read())
                            {
                                var snippet = new beeSnippet { id_codesnippet = r.GetInt32(0), name = r.GetString(1), codesnippettext = r.GetString(2), description = r.GetString(3), objname_for_tooltip = r.GetString(4) };
                                items.Add(new ListViewItem(snippet.name) { Tag = new Obj_beeSnippet(snippet.name, snippet.objname_for_tooltip, _BeeDUI, snippet) });
                            }
                    }
                }
            }
            if (!string.IsNullOrEmpty(searchText) && _BeeDUI.myUfm != null)
            {
                foreach (var ufn in _BeeDUI.myUfm.Functions.Values.Where(f => f.FunctionName.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0).OrderBy(f => f.FunctionName))
                    items.Add(new ListViewItem(ufn.FunctionName) { Tag = new Obj_ufn(ufn.FunctionName, ufn.Description, _BeeDUI, ufn) });
            }

            var lastItem = secondaryList.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Tag is Category_lastsearch);
            if (lastItem == null)
            {
                lastItem = new ListViewItem { Tag = new Category_lastsearch("Last search", _BeeDUI) { baselabel = "Search: ", _tag = "search" } };
                secondaryList.Items.Add(lastItem);
            }
            var last = (Category_lastsearch)lastItem.Tag;
            last.last_searchstring = searchText;
            last.mylvc = items;
            last.mygrs = new List<ListViewGroup> { group_obj, group_ufn_BuiltIn, group_beeSnippet };
            lastItem.Text = last.baselabel + searchText;
            primaryList.ShowGroups = true;
            last.Do_LoadObjs(ref primaryList);
            lastItem.Selected = true;
        }

        // Decodes the obfuscated build's texts; its table is not in the source.
        internal static class ႰႠႥႣ
        {
            internal static string Ⴐ(long key1, int key2, int key3)
            {
                return "";
            }
        }
    }
}
