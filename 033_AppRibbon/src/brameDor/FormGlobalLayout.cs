/*
 * Builds a layout dialog with one column for each MainRibbonForm key in
 * MainRibbonForm.InstanceCounts. Each column has a name text box and a list of that form's dock
 * items. The user can drag items between columns, double-click an item to attach its control, and
 * press OK to apply the changes. Text boxes and lists carry their column's MainRibbonForm in Tag,
 * and each list item carries a Tuple of its original owner and its control. buttonOK_Click
 * compares these to decide which controls move and which names change.
 */
using App.Ribbon;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace brameDor
{
    public partial class FormGlobalLayout : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region System Form Region

        public FormGlobalLayout()
        {
            this.lists = new List<ListViewEx>();

            InitializeComponent();

            this.textboxes = new List<TextBoxX>();
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "", "");
            if (File.Exists(iconPath))
                Icon = new Icon(iconPath);
            // The title color depends on the luminance of the style canvas color: above 127 one
            // resolved color is used, otherwise light yellow (255, 255, 192).
            lblTitle.ForeColor = Resources.Forms.Aphorisms.GetLuminanceIndex(StyleManager.MetroColorGeneratorParameters.CanvasColor, 145, 251) > 127
                ? frmConnectDataFeed.ResolveColor('˅', 'ʕ')
                : Color.FromArgb(255, 255, 192);
            {
                // Insertion order fixes each image's index, and sidebarItem.ImageIndex further
                // down picks icons by that index, so reordering these calls changes which icon
                // every item shows.
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource18());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource11());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource19());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource23());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource02());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource13());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource17());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource21());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource28());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource07());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource09());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource12());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource10());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource01());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource24());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource27());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource25());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource29());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource20());
                imageList.Images.Add(Resources.Forms.frmMainImages.LoadBitmapResource22());

                // Each column gets an equal percentage share, e.g. 4 instances give 25% each. With
                // zero instances the float division yields Infinity without throwing, and the loop
                // adds no styles or columns.
                float width = 100f / MainRibbonForm.InstanceCounts.Count;
                tableLayout.Controls.Clear();
                tableLayout.ColumnCount = MainRibbonForm.InstanceCounts.Count;
                tableLayout.ColumnStyles.Clear();
                for (int i = 0; i < MainRibbonForm.InstanceCounts.Count; i++)
                    tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, width));

                int column = 0;
                // Null keys are skipped without advancing column, so the built columns stay
                // contiguous from 0 and any slot left over by a skipped key stays empty at the
                // right.
                foreach (var column_data in MainRibbonForm.InstanceCounts.Keys)
                {
                    if (column_data == null)
                        continue;

                    // The watermark is formatted with the 1-based column number, so the first
                    // column shows 1.
                    TextBoxX tbname = new TextBoxX
                    {
                        Dock = DockStyle.Fill,
                        Text = column_data.SourceName,
                        WatermarkText = string.Format(Resources.Forms.Ribbon.RibbonWindow.GetSeptenaryText(), column + 1),
                        Tag = column_data,
                        PreventEnterBeep = true
                    };
                    tbname.Border.Class = "";
                    tbname.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                    // The text box goes in row 0 and the list in row 2 of the same column.
                    tableLayout.Controls.Add(tbname, column, 0);
                    this.textboxes.Add(tbname);

                    ListViewEx listview = new ListViewEx();
                    ColumnHeader header = new ColumnHeader();
                    listview.Columns.Add(header);
                    listview.Dock = DockStyle.Fill;
                    listview.CheckBoxes = false;
                    listview.DisabledBackColor = Color.Empty;
                    listview.Tag = column_data;
                    listview.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                    listview.Border.Class = "ListViewBorder";
                    listview.HeaderStyle = ColumnHeaderStyle.None;
                    listview.UseCompatibleStateImageBehavior = false;
                    listview.View = View.Details;
                    listview.MultiSelect = true;

                    // AllowDrop and the three drag handlers below let items move between any of
                    // the generated lists.
                    listview.AllowDrop = true;
                    listview.LargeImageList = this.imageList;
                    listview.SmallImageList = this.imageList;
                    listview.StateImageList = this.imageList;
                    listview.ItemDrag += ListView_ItemDrag;
                    listview.DragOver += ListView_DragOver;
                    listview.DragDrop += ListView_DragDrop;
                    listview.DoubleClick += ListView_DoubleClick;
                    listview.Resize += ListView_Resize;
                    tableLayout.Controls.Add(listview, column, 2);

                    // BeginUpdate/EndUpdate batch the item adds so the list repaints once.
                    listview.BeginUpdate();
                    foreach (beeDockContainerItem sidebarItem in column_data.GetDockItems())
                    {
                        if (sidebarItem == null)
                            continue;
                        // Only dock items that resolve to a container Control are listed. Items
                        // that resolve to nothing are left out of the dialog entirely.
                        if (MainRibbonForm.FindDockContainerControl(sidebarItem) is Control view)
                        {
                            // Tag records the owner the item came from. It is never changed when
                            // the item is dragged, which is how buttonOK_Click later detects a
                            // move.
                            ListViewItem item = new ListViewItem(sidebarItem.Text)
                            {
                                Tag = new Tuple<MainRibbonForm, Control>(column_data, view),
                                ImageIndex = sidebarItem.ImageIndex
                            };
                            listview.Items.Add(item);
                        }
                    }
                    listview.EndUpdate();

                    // Sizes the single header column right away to the list's current width,
                    // without waiting for a Resize event.
                    ListView_Resize(listview, EventArgs.Empty);

                    this.lists.Add(listview);
                    column++;
                };
            }

        }

        #endregion

        #region FormGlobalLayout Form Region


        private void ListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (!(sender is ListViewEx list))
                return;
            // The drag payload is the source list's SelectedListViewItemCollection, which is the
            // exact type DragOver and DragDrop look for.
            DataObject data = new DataObject(list.SelectedItems);
            list.DoDragDrop(data, DragDropEffects.Move);
        }

        private void ListView_DragOver(object sender, DragEventArgs e)
        {
            // The effect starts as None so any drag that doesn't carry list items is refused.
            e.Effect = DragDropEffects.None;
            if (e.Data.GetData(typeof(ListView.SelectedListViewItemCollection)) is ListView.SelectedListViewItemCollection)
                e.Effect = DragDropEffects.Move;
        }

        private void ListView_DragDrop(object sender, DragEventArgs e)
        {
            if (!(sender is ListView list))
                return;
            // Items are taken from their current list and appended to the target list. Dropping on
            // the same list therefore moves them to its end.
            if (e.Data.GetData(typeof(ListView.SelectedListViewItemCollection)) is ListView.SelectedListViewItemCollection collection)
            {
                foreach (ListViewItem item in collection)
                {
                    if (!(item is ListViewItem))
                        continue;
                    // item.ListView is the list currently holding the item, which may differ from
                    // the owner stored in its Tag.
                    var remove = item.ListView;
                    if (remove == null)
                        continue;
                    remove.Items.Remove(item);
                    list.Items.Add(item);
                }
            }
        }
        private void ListView_DoubleClick(object sender, EventArgs e)
        {
            if (!(sender is ListView list))
                return;
            // Cursor.Position is in screen coordinates, so it is converted to client coordinates
            // before hit-testing for the item under the pointer.
            Point position = list.PointToClient(Cursor.Position);
            var content = list.GetItemAt(position.X, position.Y);
            if (!(content is ListViewItem))
                return;
            var selectedItem = content.Tag as Tuple<MainRibbonForm, Control>;
            if (selectedItem == null)
                return;
            var column = selectedItem.Item1;
            var control = selectedItem.Item2;

            if (column == null)
                return;
            if (control == null)
                return;

            // Attaches using the owner from the Tag, i.e. the form the item came from, not the
            // column the item currently sits in.
            MainRibbonForm.AttachControl(column, control);
        }

        private void ListView_Resize(object sender, EventArgs e)
        {
            if (!(sender is ListView list))
                return;
            var header = list.Columns[0];
            var rect = list.ClientSize;
            // Keeps the single column just inside the client area, e.g. a 200-pixel-wide list gets
            // a 196-pixel header.
            header.Width = rect.Width - 4;
        }

        /// <summary>
        /// Applies the dialog in two passes: dock moves first, then names. Any exception is logged
        /// and the dialog still closes with OK.
        /// </summary>
        private void buttonOK_Click(object p, EventArgs e)
        {
            try
            {
                foreach (var column in this.lists)
                {
                    if (!(column is ListViewEx))
                        continue;
                    // A list's Tag is the form that should own its items after OK.
                    var manager = column.Tag as MainRibbonForm;
                    if (manager is null)
                        continue;
                    var sidebar_content = column.Items;
                    foreach (ListViewItem sidebar in sidebar_content)
                    {
                        if (sidebar is null)
                            continue;
                        var content = sidebar.Tag as Tuple<MainRibbonForm, Control>;
                        if (content is null)
                            continue;
                        var column_owner = content.Item1;
                        var container = content.Item2;
                        if (column_owner is null)
                            continue;
                        if (container is null)
                            continue;
                        // Only items whose recorded owner differs from the list's owner are
                        // synced. An item tagged with form A found in form B's list calls
                        // SyncDockContainers(control, A, B), while untouched items are skipped.
                        if (column_owner != manager)
                            MainRibbonForm.SyncDockContainers(container, column_owner, manager);
                    }
                }

                // Every text box's text is written back as its form's SourceName, even when
                // unchanged or empty.
                foreach (var text in this.textboxes)
                {
                    if (text is null)
                        continue;
                    var manager = text.Tag as MainRibbonForm;
                    if (!(manager is null))
                        manager.SourceName = text.Text;
                }
            }
            catch (Exception er)
            {
                zalneBex.Logger.Main.Error(er);
            }

            // OK is returned even if the try block failed partway, so callers can't tell from the
            // result whether every change was applied.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        #region Dispose Region

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the imageList and styleManager created in InitializeComponent, so
            // disposing it releases them with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGlobalLayout));
            this.panelMain = new DevComponents.DotNetBar.PanelEx();
            this.tableLayout = new beeUI.beeTableLayoutPanel();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.lblTitle = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.styleManager = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.panelMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.CanvasColor = System.Drawing.Color.Empty;
            this.panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelMain.Controls.Add(this.tableLayout);
            this.panelMain.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelMain.Name = "panelMain";
            this.panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelMain.Style.GradientAngle = 90;
            // 
            // tableLayout
            // 
            resources.ApplyResources(this.tableLayout, "tableLayout");
            this.tableLayout.Name = "tableLayout";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.buttonX1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonX2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblTitle, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // buttonX1
            // 
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.styleManager.SetEnableAmbientSettings(this.lblTitle, ((DevComponents.DotNetBar.eAmbientSettings)((DevComponents.DotNetBar.eAmbientSettings.BackColor | DevComponents.DotNetBar.eAmbientSettings.ForeColor))));
            this.lblTitle.Name = "lblTitle";
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageList, "imageList");
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FormGlobalLayout
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.DoubleBuffered = true;
            this.MinimizeBox = false;
            this.Name = "FormGlobalLayout";
            this.panelMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Events Handler Region
        /// <summary>
        /// Container that owns the non-visual components so Dispose can release them together.
        /// </summary>
        private IContainer components;
        private PanelEx panelMain;
        /// <summary>
        /// Hosts the generated columns; its columns and contents are rebuilt in the constructor.
        /// </summary>
        private beeUI.beeTableLayoutPanel tableLayout;
        /// <summary>
        /// One list per built column, added in column order; buttonOK_Click reads each one's Tag
        /// and items.
        /// </summary>
        private List<ListViewEx> lists;
        /// <summary>
        /// One name box per built column, in the same order as lists; each Tag is the form to
        /// rename.
        /// </summary>
        private List<TextBoxX> textboxes;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// OK button, wired to buttonOK_Click.
        /// </summary>
        private ButtonX buttonX1;
        /// <summary>
        /// Cancel button: it closes the dialog through its DialogResult without running any of the
        /// apply logic, so drags already made in the lists are not synced.
        /// </summary>
        private ButtonX buttonX2;
        /// <summary>
        /// Shared by every generated list for large, small and state images; indexes follow the Add
        /// order in the constructor.
        /// </summary>
        private ImageList imageList;
        private System.Windows.Forms.Label lblTitle;
        private StyleManagerAmbient styleManager;
        #endregion

    }
}
