/*
 * Represents one dictionary entry for the script editor UI. It reads the entry's description and
 * code snippets from a SQLite database whose file path comes from the owning beeDictionaryUI, and
 * it builds DotNetBar context-menu items for the entry. Both queries key on
 * _objname_for_tooltiptext rather than _objname, and each call opens its own connection.
 * Create_GetContexMenuBaseItems calls Get_ObjCodeSnippets, renders each snippet into a preview
 * bitmap through the UI's screenshot editor, and wires the buttons to the two click handlers.
 * Those handlers read back the Tag set on each button and raise insertion or snippet events on the
 * owning UI.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using DevComponents.DotNetBar;
using beeScriptEditor;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using beeDictionary.My;

namespace beeDictionary
{
    public class Obj
    {
        /// <summary>
        /// Shown in the menu header and inserted by the "objn" button; it is lowercased into that
        /// button's name, so it must not be null when the menu is built.
        /// </summary>
        public string _objname;
        /// <summary>
        /// Lookup key for both database queries (description and snippets).
        /// </summary>
        public string _objname_for_tooltiptext;
        public string _category_id;
        /// <summary>
        /// Index into the UI's image list for the header icon; it must be within that list's range
        /// when the menu is built.
        /// </summary>
        public int _imageindex;
        /// <summary>
        /// Text inserted by the "objp" button and used as its caption; Get_ObjNameWithParameters
        /// returns it too.
        /// </summary>
        public string _idioma_withparameters;
        public beeDictionaryUI _BeeDUI;
        public TextViewer _PreferredTextViewer;

        /// <summary>
        /// The final assignment stores preferredTextbox, so the caller's viewer choice is kept.
        /// _imageindex, _category_id and _idioma_withparameters are not set here.
        /// </summary>
        public Obj(string Obj_name, string objname_for_tooltiptext, beeDictionaryUI BeeDUI, TextViewer preferredTextbox)
        {
            _PreferredTextViewer = TextViewer.textbox;
            _objname = Obj_name;
            _objname_for_tooltiptext = objname_for_tooltiptext;
            _BeeDUI = BeeDUI;
            _PreferredTextViewer = preferredTextbox;
        }

        /// <summary>
        /// Reads the description for the UI's current language and hands it to ShowDescription.
        /// Each matching row is shown in turn, so with several rows the last one stays visible.
        /// With no rows, or when an exception is caught, the viewer is left as it was. An empty
        /// connection path shows the fallback text instead.
        /// </summary>
        public virtual void Do_LoadDescription()
        {
            try
            {
                string DBConnection = _BeeDUI.DBConnection;
                string SQL = "SELECT description FROM tbl_beeFS_Object_description_link WHERE Obj_name_link = @objname AND lingua = @lingua;";
                if (!string.IsNullOrEmpty(DBConnection))
                {
                    using (SQLiteConnection conDatabase = new SQLiteConnection($"Data Source={DBConnection}; Version=3; New=True; Compress=True"))
                    {
                        conDatabase.Open();

                        using (SQLiteCommand cmdDatabase = new SQLiteCommand(SQL, conDatabase))
                        {
                            cmdDatabase.Parameters.AddWithValue("@objname", _objname_for_tooltiptext);
                            // The language column is compared as an integer, so the enum value is
                            // cast.
                            cmdDatabase.Parameters.AddWithValue("@lingua", (int)_BeeDUI.myLingua);
                            using (SQLiteDataReader rs = cmdDatabase.ExecuteReader())
                            {
                                while (rs.Read())
                                {
                                    var description = rs.GetString(0);
                                    ShowDescription(description);
                                }
                            }
                        }

                        conDatabase.Close();
                    }
                }
                else
                {
                    // DBConnection is empty, show fallback message
                    ShowDescription("No description (text) available for this object.");
                }
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Loads text into the shared text-viewer editor. Language.Custom stops FastColoredTextBox
        /// from applying a built-in highlighter. IsChanged is reset so the programmatic load does
        /// not count as an edit. BringToFront puts the viewer on top of its sibling controls.
        /// </summary>
        private void ShowDescription(string e)
        {
            _BeeDUI._mybeeScriptEditor_ForTextViewer.fct.Language = FastColoredTextBoxNS.Language.Custom;
            _BeeDUI._mybeeScriptEditor_ForTextViewer.fct.LeftBracket = '0';
            _BeeDUI._mybeeScriptEditor_ForTextViewer.fct.RightBracket = '0';
            _BeeDUI._mybeeScriptEditor_ForTextViewer.fct.Text = e;
            _BeeDUI._mybeeScriptEditor_ForTextViewer.fct.IsChanged = false;
            _BeeDUI._mybeeScriptEditor_ForTextViewer.BackColor = Color.FromArgb(255, 90, 90, 90);
            _BeeDUI._mybeeScriptEditor_ForTextViewer.BringToFront();
        }
        
        public void DoDoubleClick()
        {
        }


        public virtual string Get_ObjName()
        {
            return _objname;
        }

        public virtual string Get_ObjNameWithParameters()
        {
            return _idioma_withparameters;
        }

        /// <summary>
        /// Returns the entry's snippets, or an empty list when the path is empty or a query fails.
        /// Because the catch is outside the read loop, an exception partway through keeps the
        /// snippets already read. Rows with a null or empty objname_for_tooltip are excluded.
        /// </summary>
        public virtual List<beeSnippet> Get_ObjCodeSnippets()
        {
            List<beeSnippet> snippets = new List<beeSnippet>();
            try
            {
                string DBConnection = _BeeDUI.DBConnection;
                // GROUP BY name collapses snippets that share a name. With min() as the only
                // aggregate, SQLite takes the other columns from the row holding the minimum id.
                // For example, two rows named "Loop" with ids 7 and 3 yield one snippet with id 3
                // and that row's text.
                string SQL = "SELECT min(id_codesnippet), name, codesnippettext, description, objname_for_tooltip FROM tbl_beeFS_Object_codesnippet WHERE (coalesce(objname_for_tooltip, '') <> '' AND objname_for_tooltip = @objname) GROUP BY name;";
                if (!string.IsNullOrEmpty(DBConnection))
                {
                    using (SQLiteConnection conDatabase = new SQLiteConnection($"Data Source={DBConnection}; Version=3; New=True; Compress=True"))
                    {
                        conDatabase.Open();

                        using (SQLiteCommand cmdDatabase = new SQLiteCommand(SQL, conDatabase))
                        {
                            cmdDatabase.Parameters.AddWithValue("@objname", _objname_for_tooltiptext);
                            using (SQLiteDataReader rs = cmdDatabase.ExecuteReader())
                            {
                                while (rs.Read())
                                {
                                    // The aggregate value is turned into a string and parsed, so
                                    // the result is an int whatever numeric type the reader
                                    // reports.
                                    var id_codesnippet = int.Parse(rs[0].ToString());
                                    var snippetName = rs.GetString(1);
                                    var codesnippettext = rs.GetString(2);
                                    var description = rs.GetString(3);
                                    var objname_for_tooltip = rs.GetString(4);

                                    var snippet = new beeSnippet();
                                    snippet.id_codesnippet = id_codesnippet;
                                    snippet.name = snippetName;
                                    snippet.codesnippettext = codesnippettext;
                                    snippet.description = description;
                                    snippet.objname_for_tooltip = objname_for_tooltip;
                                    snippets.Add(snippet);
                                }
                            }
                        }

                        conDatabase.Close();
                    }
                }
            }
            catch (Exception)
            {
            }

            return snippets;
        }


        /// <summary>
        /// Builds the menu items in this order: a header with icon, a label with the name button, a
        /// label with the name-with-parameters button, a snippet-count label, then one button per
        /// snippet with a preview submenu. Button names carry four-letter prefixes that
        /// insertTextbutton_click dispatches on. For example, _objname "Print" becomes button
        /// "objn_print".
        /// </summary>
        public virtual BaseItem[] Create_GetContexMenuBaseItems()
        {
            List<BaseItem> _BaseItems = new List<BaseItem>();
            LabelItem item;
            item = Create_LabelItem_perContextMenu("activeobj_name", _objname);
            item.Image = _BeeDUI.GetImageList().Images[_imageindex];
            _BaseItems.Add(item);
            item.Tag = this;
            ButtonItem button;

            item = Create_LabelItem_perContextMenu("CD_header", "Code examples");
            _BaseItems.Add(item);
            item.Tag = this;
            button = Create_ButtonItem_perContextMenu("objn_" + _objname.ToLower(), _objname);
            _BaseItems.Add(button);
            button.Tag = this;
            button.Click += insertTextbutton_click;

            LabelItem item2 = Create_LabelItem_perContextMenu("2_", "Code examples");
            _BaseItems.Add(item2);
            item2.Tag = this;
            ButtonItem button1 = Create_ButtonItem_perContextMenu("objp_" + _objname.ToLower(), _idioma_withparameters);
            _BaseItems.Add(button1);
            button1.Tag = this;
            button1.Click += insertTextbutton_click;

            List<beeSnippet> codesnippets;
            // The database is queried again every time the menu is built.
            codesnippets = Get_ObjCodeSnippets();
            item = Create_LabelItem_perContextMenu("BDH_codesnippets_available", "Use these code exemples: " + codesnippets.Count.ToString());
            _BaseItems.Add(item);
            item.Tag = this;

            foreach (var codesnippet in codesnippets)
            {
                ButtonItem buttonSnippet = Create_ButtonItem_perContextMenu("snip_" + codesnippet.name.ToLower(), codesnippet.name);
                buttonSnippet.Tooltip = codesnippet.description;

                // Hosts the preview PictureBox as a submenu entry under the snippet button.
                ControlContainerItem cci = new ControlContainerItem("previewImage_containerItem", "Preview");
                buttonSnippet.SubItems.Add(cci);
                cci.Tooltip = codesnippet.description;

                PictureBox Img = new PictureBox();

                // The screenshot editor is shared, so each snippet's text replaces the previous
                // one before drawing. After the loop it holds the last snippet's text. The bitmap
                // takes the editor's current size.
                _BeeDUI._mybeeScriptEditor_ForSnippetScreenShot.fct.Text = codesnippet.codesnippettext;
                System.Drawing.Bitmap BM = new System.Drawing.Bitmap(_BeeDUI._mybeeScriptEditor_ForSnippetScreenShot.fct.Width, _BeeDUI._mybeeScriptEditor_ForSnippetScreenShot.fct.Height);
                _BeeDUI._mybeeScriptEditor_ForSnippetScreenShot.fct.DrawToBitmap(BM, new System.Drawing.Rectangle(0, 0, _BeeDUI._mybeeScriptEditor_ForSnippetScreenShot.fct.Width, _BeeDUI._mybeeScriptEditor_ForSnippetScreenShot.fct.Height));

                // The box is fixed at 400x200. With the default SizeMode the bitmap is drawn from
                // the top-left corner and clipped rather than scaled.
                Img.Height = 200;
                Img.Width = 400;
                Img.Image = BM;
                cci.Control = Img;

                _BaseItems.Add(buttonSnippet);

                // The tag is the snippet rather than this Obj, which is what routes the click to
                // snippetbutton_click.
                buttonSnippet.Tag = codesnippet;
                buttonSnippet.Click += snippetbutton_click;
            }

            return _BaseItems.ToArray();
        }


        /// <summary>
        /// Acts only on a ButtonItem whose Tag is an Obj, and uses the tagged Obj's values, not
        /// this instance's. The first four characters of the button name pick the text: "objn"
        /// sends _objname and "objp" sends _idioma_withparameters. Any other prefix does nothing.
        /// </summary>
        public virtual void insertTextbutton_click(object sender, EventArgs e)
        {
            if ((sender as ButtonItem) != null)
            {
                if ((sender as ButtonItem).Tag != null)
                {
                    if ((sender as ButtonItem).Tag is Obj)
                    {
                        Obj Obj_ = (Obj)(sender as ButtonItem).Tag;
                        string buttonPrefix = (sender as ButtonItem).Name.Substring(0, 4);

                        switch (buttonPrefix ?? "")
                        {
                            case "objn":
                                {
                                    var e1 = new beeDictionaryUI.ObjTextInsertionRequestedEventArg(Obj_._objname, Obj_);
                                    _BeeDUI.OnObjTextInsertionRequestedEventArg(_BeeDUI, e1);
                                    break;
                                }

                            case "objp":
                                {
                                    var e1 = new beeDictionaryUI.ObjTextInsertionRequestedEventArg(Obj_._idioma_withparameters, Obj_);
                                    _BeeDUI.OnObjTextInsertionRequestedEventArg(_BeeDUI, e1);
                                    break;
                                }
                        }

                    }


                }
            }
        }



        /// <summary>
        /// Forwards the snippet stored in the button's Tag to the UI through OnbeeSnippetRequested.
        /// A sender without a snippet tag is ignored.
        /// </summary>
        public virtual void snippetbutton_click(object sender, EventArgs e)
        {
            if ((sender as ButtonItem) != null)
            {
                if ((sender as ButtonItem).Tag != null)
                {
                    if ((sender as ButtonItem).Tag is beeSnippet)
                    {
                        var e1 = new beeDictionaryUI.beeSnippetRequestedEventArg((beeSnippet)(sender as ButtonItem).Tag);
                        _BeeDUI.OnbeeSnippetRequested(_BeeDUI, e1);
                    }
                }
            }
        }


        /// <summary>
        /// Shared label style: dark gray background, white text, a light bottom separator line and
        /// left padding of 10.
        /// </summary>
        public LabelItem Create_LabelItem_perContextMenu(string name, string text)
        {
            LabelItem item = new LabelItem();
            item.BackColor = Color.FromArgb(90, 90, 90);
            item.BorderSide = eBorderSide.Bottom;
            item.BorderType = eBorderType.SingleLine;
            item.ForeColor = Color.White;
            item.Name = name;
            item.PaddingBottom = 1;
            item.PaddingLeft = 10;
            item.PaddingTop = 1;
            item.SingleLineColor = Color.FromArgb(197, 197, 197);
            item.Text = text;
            return item;
        }

        /// <summary>
        /// Same style as the overload above, but with caller-supplied background and text colours.
        /// </summary>
        public LabelItem Create_LabelItem_perContextMenu(string name, string text, System.Drawing.Color backColor, System.Drawing.Color ForeColore)
        {
            LabelItem item = new LabelItem();
            item.BackColor = backColor;
            item.BorderSide = eBorderSide.Bottom;
            item.BorderType = eBorderType.SingleLine;
            item.ForeColor = ForeColore;
            item.Name = name;
            item.PaddingBottom = 1;
            item.PaddingLeft = 10;
            item.PaddingTop = 1;
            item.SingleLineColor = Color.FromArgb(197, 197, 197);
            item.Text = text;
            return item;
        }

        /// <summary>
        /// Creates a flat-styled button with no handler or Tag; callers attach both.
        /// </summary>
        public ButtonItem Create_ButtonItem_perContextMenu(string name, string text)
        {
            ButtonItem item = new ButtonItem();
            item.Name = name;
            item.Text = text;
            item.ColorTable = eButtonColor.Flat;
            return item;
        }
    }
}
