/*
 * Keeps lists of result items and groups and refills a ListViewEx from them, placing each item in
 * a search-engine group chosen by the type of its Tag. It also builds a two-item context menu, a
 * header label followed by a button, whose click goes back through the button's Tag to this
 * category and passes the request to the UI's GestisciRichiestaDiRicerca. Two static helpers read
 * an image's width or height by a key pair, and one pixel of a bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace beeDictionary
{
    public class Category_lastsearch : Category
    {
        /// <summary>
        /// Items copied into the list view by Do_LoadObjs; their groups are reassigned there on
        /// each load.
        /// </summary>
        public List<ListViewItem> mylvc;
        /// <summary>
        /// Groups added to the list view before the items on each load.
        /// </summary>
        public List<ListViewGroup> mygrs;
        public string baselabel;
        public string last_searchstring;


        public Category_lastsearch(string CategoryName, beeDictionaryUI BeeDUI) : base(CategoryName, BeeDUI)
        {
            mylvc = new System.Collections.Generic.List<ListViewItem>();
            mygrs = new System.Collections.Generic.List<ListViewGroup>();

        }
        /// <summary>
        /// A null list view is left alone. Otherwise the view is emptied and rebuilt from mygrs and
        /// mylvc, with every item's group set by AssignGroup just before the items are added, so a
        /// reload replaces rather than appends.
        /// </summary>
        public override void Do_LoadObjs(ref DevComponents.DotNetBar.Controls.ListViewEx lst)
        {
            if (lst != null)
            {
                lst.Items.Clear();
                lst.Groups.Clear();
                lst.ShowItemToolTips = true;
                lst.Groups.AddRange(mygrs.ToArray());
                mylvc.ForEach(AssignGroup);
                lst.Items.AddRange(mylvc.ToArray());

                // Column headers are refreshed only after the new items are in place.
                _BeeDUI.AssignColumnText(false, true);
            }
        }
        /// <summary>
        /// Returns a dark gray label with white text and the given name and text, used as the
        /// header row of the context menu.
        /// </summary>
        public DevComponents.DotNetBar.LabelItem Create_LabelItem_perContextMenu(string name, string text)
        {

            LabelItem search_perContextLabel = new DevComponents.DotNetBar.LabelItem();

            search_perContextLabel.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
            search_perContextLabel.BorderSide = (DevComponents.DotNetBar.eBorderSide)(8);
            search_perContextLabel.BorderType = (DevComponents.DotNetBar.eBorderType)(1);
            search_perContextLabel.ForeColor = System.Drawing.Color.White;
            search_perContextLabel.Name = name; 
            search_perContextLabel.PaddingBottom = 1;
            search_perContextLabel.PaddingLeft = 10;
            search_perContextLabel.PaddingTop = 1;
            search_perContextLabel.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
            search_perContextLabel.Text = text;

            return search_perContextLabel;
        }
        /// <summary>
        /// Returns a button with the given name and text; no click handler is attached here.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem Create_ButtonItem_perContextMenu(string name, string text)
        {
            DevComponents.DotNetBar.ButtonItem search_perContextButton = new DevComponents.DotNetBar.ButtonItem();
            

            search_perContextButton.Name = name;
            search_perContextButton.Text = text;
            search_perContextButton.ColorTable = (DevComponents.DotNetBar.eButtonColor)(8);
            return search_perContextButton;
        }
        /// <summary>
        /// Returns the label first and the button second. Both carry this category in Tag, but only
        /// the button gets a Click handler, so the label does nothing when clicked.
        /// </summary>
        public DevComponents.DotNetBar.BaseItem[] Create_GetContexMenuBaseItems()
        {

            List<DevComponents.DotNetBar.BaseItem> tmp = new List<BaseItem>();

            BaseItem list_pre = Create_LabelItem_perContextMenu("list_pre", "Incolla");
            tmp.Add(list_pre as LabelItem);
            (list_pre as LabelItem).Tag = this;
            
            BaseItem sendtoList1 = Create_ButtonItem_perContextMenu("insertTextbutton", "Incolla nel testo");
            tmp.Add(sendtoList1 as ButtonItem);
            (sendtoList1 as ButtonItem).Tag = this;
            (sendtoList1 as ButtonItem).Click += insertTextbutton_click;

            return tmp.ToArray();
        }
        /// <summary>
        /// Exits early when the sender is not a ButtonItem or when its parent is a ContextMenuBar;
        /// in other cases it goes through the Tag, not this instance, so it calls the UI of
        /// whichever category built the button.
        /// </summary>
        public void insertTextbutton_click(System.Object sender, System.EventArgs e)
        {
            if (!(sender is ButtonItem))
            {
                return;
            }
            else if ((((object)(sender as ButtonItem).Parent as ContextMenuBar) != null))
            {
                return;
            }
            else if (((sender as ButtonItem).Tag is Category_lastsearch))
            {
                ((sender as ButtonItem).Tag as Category_lastsearch)._BeeDUI.GestisciRichiestaDiRicerca();
            }
        }
        /// <summary>
        /// The three checks are not exclusive, so a tag matching more than one type keeps the group
        /// of the last matching check; a tag matching none leaves the item's group as it was.
        /// </summary>
        private void AssignGroup(ListViewItem e)
        {
            if(e.Tag is Obj)
            {
                e.Group = _BeeDUI._mySearchEngine.group_obj;
            }
            if(e.Tag is Obj_ufn)
            {
                e.Group = _BeeDUI._mySearchEngine.group_ufn_BuiltIn;
            }
            if(e.Tag is Obj_beeSnippet)
            {
                e.Group = _BeeDUI._mySearchEngine.group_beeSnippet;
            }
        }
        /// <summary>
        /// Holds control references only; the empty constructor leaves every field at its default
        /// until assigned.
        /// </summary>
        internal sealed class CategoryControls
        {
            internal DevComponents.DotNetBar.ButtonItem button;
            internal DevComponents.DotNetBar.LabelItem titleLabel;
            internal DevComponents.DotNetBar.LabelItem infoLabel;
            internal System.Windows.Forms.ImageList smallImages;
            internal DevComponents.DotNetBar.ControlContainerItem containerItem;
            internal DevComponents.DotNetBar.TextBoxItem textBoxItem;
            internal System.Windows.Forms.ImageList largeImages;
            internal DevComponents.DotNetBar.PanelEx panel;
            internal DevComponents.DotNetBar.Controls.RichTextBoxEx richTextBox;
            internal DevComponents.DotNetBar.Controls.ListViewEx listView;
            internal DevComponents.DotNetBar.ExpandableSplitter splitter;
            internal System.Windows.Forms.ColumnHeader columnHeader;
            internal string categoryName;
            internal Lingua language;
            internal ObjDoubleClickMODE doubleClickMode;
            internal beeUserFunctionManager.UserFunctionManager userFunctionManager;

            internal CategoryControls()
            {
            }
        }

        // Proxies of the obfuscated build. ႳႣ stands for two reads told apart by its keys, as the
        // part's other proxies are.
        internal static int ႳႣ<T0>(T0 image, char key1, int key2) where T0 : Image
        {
            // When key1 XOR key2 is 93 the width is returned, when it is 94 the height, and for
            // any other value 0.
            switch ((key1 ^ key2) - 93)
            {
                case 0:
                    return image.Width;
                case 1:
                    return image.Height;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The keys are not read. The image must be a Bitmap, since the cast throws
        /// InvalidCastException otherwise, and x and y must lie inside its bounds.
        /// </summary>
        internal static Color GetPixel<T0>(T0 bitmap, int x, int y, int key1, int key2) where T0 : Image
        {
            return ((Bitmap)(Image)bitmap).GetPixel(x, y);
        }
    }
}
