using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beeScriptEditor;
using beeUserFunctionManager;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace beeDictionary
{
    // The constructor, layout and state of beeDictionaryUI are not in the source; written from
    // what its pieces and callers use: a category list on the left, the entries of the chosen
    // category on the right with the description viewer under them, and a search box on top.
    public partial class beeDictionaryUI
    {
        public bool AscendingOrder = true;

        public string DBConnection { get; set; }

        public Lingua myLingua
        {
            get { return lastSearchCategory.language; }
            set { lastSearchCategory.language = value; }
        }

        public UserFunctionManager myUfm
        {
            get { return lastSearchCategory.userFunctionManager; }
            set { lastSearchCategory.userFunctionManager = value; }
        }

        public ObjDoubleClickMODE DoubleClickMode
        {
            get { return lastSearchCategory.doubleClickMode; }
            set { lastSearchCategory.doubleClickMode = value; }
        }

        public RichTextBoxEx RichTextBox_Description_UI => lastSearchCategory.richTextBox;

        public ImageList ObjSyntaxImageList_Ufn => imageList;

        public ImageList GetImageList() => imageList;

        public ImageList Fx_ImageList_comps() => imageList;

        // Names the pieces use for the same controls.
        private ListViewEx View => listViewEx;
        private ColumnHeader Page => columnHeader;
        private ListViewEx CategoryView => lastSearchCategory.listView;
        private ColumnHeader CategoryColumnHeader => lastSearchCategory.columnHeader;
        private ButtonItem mnuContext => buttonItemListMenu;
        private TextBoxItem ႨႨႼ() => lastSearchCategory.textBoxItem;
        private ContextMenuBar ႨႨႣ() => contextMenuBarMain;
        private ButtonItem ႨႨႷ() => buttonItemMenu;
        private ListViewEx ႨႥႷ() => listViewEx;
        private ListViewEx ႨႥႥ() => lastSearchCategory.listView;
        private void ႨႥႠ(ListViewEx list) => lastSearchCategory.listView = list;
        private void ႨႥႳ(ListViewEx list) => listViewEx = list;
        private ImageList ႨႰႨ() => imageList;

        public beeDictionaryUI()
        {
            components = new System.ComponentModel.Container();
            DBConnection = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PrinoTec.it", "brameDor", "beeDictionary.sqlite");
            imageList = new ImageList(components) { ImageSize = new Size(16, 16) };
            for (var i = 0; i < 10; i++)
                imageList.Images.Add(new Bitmap(16, 16));
            lastSearchCategory = new Category_lastsearch.CategoryControls
            {
                listView = new ListViewEx { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, SmallImageList = imageList },
                columnHeader = new ColumnHeader { Width = 180 },
                textBoxItem = new TextBoxItem("search"),
                panel = new PanelEx { Dock = DockStyle.Bottom, Height = 150 },
                richTextBox = new RichTextBoxEx { Dock = DockStyle.Fill, ReadOnly = true },
                splitter = new ExpandableSplitter { Dock = DockStyle.Bottom },
                doubleClickMode = ObjDoubleClickMODE.Get_ObjName,
                language = Lingua.EN
            };
            CategoryView.Columns.Add(CategoryColumnHeader);
            listViewEx = new ListViewEx { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, SmallImageList = imageList, ShowGroups = true };
            columnHeader = new ColumnHeader { Width = 300 };
            listViewEx.Columns.Add(columnHeader);
            _mybeeScriptEditor_ForTextViewer = new torleDexScriptEditor { Dock = DockStyle.Fill, TootlsTreepBarVisible = false };
            _mybeeScriptEditor_ForSnippetScreenShot = new torleDexScriptEditor { Size = new Size(500, 500) };
            _mySearchEngine = new SearchEngine(this);

            panelExLeft = new PanelEx { Dock = DockStyle.Left, Width = 200 };
            panelExLeft.Controls.Add(CategoryView);
            expandableSplitter = new ExpandableSplitter { Dock = DockStyle.Left };
            panelExRight = new PanelEx { Dock = DockStyle.Fill };
            lastSearchCategory.panel.Controls.Add(_mybeeScriptEditor_ForTextViewer);
            lastSearchCategory.panel.Controls.Add(RichTextBox_Description_UI);
            panelExRight.Controls.Add(listViewEx);
            panelExRight.Controls.Add(lastSearchCategory.splitter);
            panelExRight.Controls.Add(lastSearchCategory.panel);

            labelItemMenu = new LabelItem("labelItemMenu", "Cerca");
            buttonItemMenu = new ButtonItem("buttonItemMenu", "Dizionario") { AutoExpandOnClick = true };
            buttonItemMenu.SubItems.AddRange(new BaseItem[] { labelItemMenu, ႨႨႼ() });
            contextMenuBarMain = new ContextMenuBar { Dock = DockStyle.Top };
            contextMenuBarMain.Items.Add(buttonItemMenu);
            buttonItemListMenu = new ButtonItem("mnuContext") { AutoExpandOnClick = true };
            contextMenuBarList = new ContextMenuBar();
            contextMenuBarList.Items.Add(buttonItemListMenu);

            Controls.Add(panelExRight);
            Controls.Add(expandableSplitter);
            Controls.Add(panelExLeft);
            Controls.Add(contextMenuBarMain);
            Controls.Add(contextMenuBarList);
            Size = new Size(875, 498);

            listViewEx.MouseDown += View_MouseDown;
            listViewEx.MouseUp += View_MouseUp;
            listViewEx.SelectedIndexChanged += View_SelectedIndexChanged;
            listViewEx.ItemDrag += Page_ItemDrag;
            listViewEx.KeyDown += View_KeyDown;
            listViewEx.HandleDestroyed += View_HandleDestroyed_1;
            CategoryView.MouseUp += CategoryView_MouseUp;
            CategoryView.SelectedIndexChanged += CategoryView_SelectedIndexChanged;
            CategoryView.HandleDestroyed += View_HandleDestroyed;
            contextMenuBarList.SetContextMenuEx(listViewEx, buttonItemListMenu);
            contextMenuBarList.SetContextMenuEx(CategoryView, buttonItemListMenu);
            ႨႨႼ().KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) OnSearchRequested(s, e); };
            LoadCategories();
        }

        /// <summary>Lists every category: all entries, the user functions, then each category of the dictionary.</summary>
        public void LoadCategories()
        {
            CategoryView.Items.Clear();
            CategoryView.Items.Add(new ListViewItem("All") { Tag = new Category_All("All", this) });
            CategoryView.Items.Add(new ListViewItem("Ufn") { Tag = new category_Ufn("Ufn", this) });
            try
            {
                if (File.Exists(DBConnection))
                {
                    using (var cn = new System.Data.SQLite.SQLiteConnection("Data Source=" + DBConnection + ";Read Only=True;"))
                    {
                        cn.Open();
                        using (var cmd = new System.Data.SQLite.SQLiteCommand("SELECT DISTINCT categoria FROM idiomas ORDER BY categoria", cn))
                        using (var r = cmd.ExecuteReader())
                            while (r.Read())
                                CategoryView.Items.Add(new ListViewItem(r.GetString(0)) { Tag = new Category(r.GetString(0), this) });
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
            AssignColumnText(true, false);
        }

        private void CategoryView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CategoryView.SelectedItems.Count > 0 && CategoryView.SelectedItems[0].Tag is Category category)
            {
                View.ShowGroups = category is Category_lastsearch;
                var objView = View;
                category.Do_LoadObjs(ref objView);
                ReloadFilters(objView);
            }
        }

        /// <summary>Puts the entries of the list in name order when AscendingOrder is set.</summary>
        private void ReloadFilters(ListViewEx list)
        {
            list.Sorting = AscendingOrder ? SortOrder.Ascending : SortOrder.None;
            if (AscendingOrder)
                list.Sort();
        }
    }
}
