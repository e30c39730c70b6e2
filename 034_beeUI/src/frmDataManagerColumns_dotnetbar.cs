/*
 * Shows a dialog in which the user moves grid columns between an "available" list and a "selected"
 * list and orders the selected ones; each list item carries its GridColumn in Tag, so moving an
 * item moves the column. Single moves post a private window message back to this form, and WndProc
 * then refocuses the source list and refreshes the buttons once the click handling has returned.
 * On Set, selected columns get consecutive DisplayIndex values after FrozenColumns and become
 * visible, and the rest are placed after them and hidden. The OnDialogSubmit event is then raised
 * and the form closes; the default button raises the same event with DialogResult.Retry instead of
 * OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;

namespace beeUI
{
    public partial class frmDataManagerColumns_dotnetbar : MetroForm
    {
        /// <summary>
        /// Both message ids sit just above WM_USER (1024), the range Windows leaves for a window's
        /// own private messages, so they cannot clash with system messages handled by base.WndProc.
        /// </summary>
        private const uint WM_ITEM_MOVED_RIGHT = 1025u;
        private const uint WM_ITEM_MOVED_LEFT = 1026u;

        /// <summary>
        /// Filled by the Set handler with the selected columns in their final display order.
        /// </summary>
        private List<GridColumn> visibleColumns = new List<GridColumn>();

        /// <summary>
        /// Offset added to every display index assigned on Set. The caller must set it before the
        /// user presses Set, or columns start at index 0.
        /// </summary>
        public int FrozenColumns;

        /// <summary>
        /// Captured once the handle exists and used as the target when posting the moved-item
        /// messages. HandleRef keeps the form from being collected while the native call runs.
        /// </summary>
        private HandleRef windowHandle;

        private IContainer components = null;

        private beeTableLayoutPanel tlpMain;
        private ButtonX btnSet;
        private ButtonX btnCancel;
        private Panel pnlMoveButtons;
        private beeTableLayoutPanel tlpButtons;
        private ButtonX btnMoveAllLeft;
        private ButtonX btnLeft;
        private ButtonX btnMoveAllRight;
        private ButtonX btnRight;
        private ButtonX btnUp;
        private ButtonX btnDown;
        private ButtonX button1;
        private GroupPanel groupPanel1;
        private ListViewEx lstAvailableColumns;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private GroupPanel metroTabPanel1;
        private ListViewEx lstSelectedColumns;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private PanelEx tabControl1;

        /// <summary>
        /// Shows or hides the button whose handler closes the dialog with DialogResult.Retry.
        /// </summary>
        public bool HasDefault
        {
            get
            {
                return button1.Visible;
            }
            set
            {
                button1.Visible = value;
            }
        }

        /// <summary>
        /// Raised by both the Set and the Retry button before the form closes. Handlers can read
        /// DialogResult to tell OK from Retry.
        /// </summary>
        public event EventHandler<EventArgs> OnDialogSubmit;

        public frmDataManagerColumns_dotnetbar(List<GridColumn> AvailableColumns, List<GridColumn> SelectedColumns)
        {
            InitializeComponent();
            // Any exception is logged and swallowed, so a failure part way leaves the form open
            // with whatever items and images were set up to that point.
            try
            {
                // The window handle has to exist before windowHandle is built, because messages
                // are later posted to it.
                CreateControl();
                if (!IsHandleCreated)
                {
                    CreateHandle();
                }
                windowHandle = new HandleRef(this, Handle);

                string iconPath = string.Concat(AppDomain.CurrentDomain.BaseDirectory, "Images\\", "app.ico");
                if (File.Exists(iconPath))
                {
                    Icon = new Icon(iconPath);
                }

                foreach (GridColumn column in AvailableColumns)
                {
                    // Header text is cleaned for one-line display, and the GridColumn travels with
                    // the item in Tag so later moves need no lookup.
                    lstAvailableColumns.Items.Add(new ListViewItem(GetDisplayText(column.HeaderText))
                    {
                        Tag = column
                    });
                }
                foreach (GridColumn column in SelectedColumns)
                {
                    lstSelectedColumns.Items.Add(new ListViewItem(GetDisplayText(column.HeaderText))
                    {
                        Tag = column
                    });
                }
                UpdateButtons();
                lstAvailableColumns.Visible = true;
                lstSelectedColumns.Visible = true;
                beeTableLayoutPanel.SetDoubleBuffered(lstAvailableColumns, true);
                beeTableLayoutPanel.SetDoubleBuffered(lstSelectedColumns, true);

                MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
                // Picks dark arrow images for a bright canvas and light ones for a dark canvas.
                // For example, a pure red canvas (255,0,0) gives brightness 76, which is below
                // 127, so the white images are used.
                if (GetBrightness(colorParameters.CanvasColor) > 127)
                {
                    btnRight.Image = Properties.Resources.torightblack;
                    btnMoveAllRight.Image = Properties.Resources.gorightblack___double;
                    btnLeft.Image = Properties.Resources.toleftblack;
                    btnMoveAllLeft.Image = Properties.Resources.goleftblack___double;
                    btnUp.Image = Properties.Resources.upblack;
                    btnDown.Image = Properties.Resources.downblack;
                }
                else
                {
                    btnRight.Image = Properties.Resources.torightwhite;
                    btnMoveAllRight.Image = Properties.Resources.gorightwhite___double;
                    btnLeft.Image = Properties.Resources.toleftwhite;
                    btnMoveAllLeft.Image = Properties.Resources.goleftwhite___double;
                    btnUp.Image = Properties.Resources.upwhite;
                    btnDown.Image = Properties.Resources.downwhite;
                }
                // Text is cleared so the buttons show only their arrow images.
                btnRight.Text = string.Empty;
                btnMoveAllRight.Text = string.Empty;
                btnLeft.Text = string.Empty;
                btnMoveAllLeft.Text = string.Empty;
                btnUp.Text = string.Empty;
                btnDown.Text = string.Empty;
                groupPanel1.BackColor = Color.Transparent;
                metroTabPanel1.BackColor = Color.Transparent;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Takes display texts from parallel lists: entry i of each text list labels column i. Each
        /// text list needs at least as many entries as its column list, or the indexer throws and
        /// the exception is logged. This overload leaves the button images and texts as the
        /// designer resources set them.
        /// </summary>
        public frmDataManagerColumns_dotnetbar(List<GridColumn> AvailableColumns, List<string> AvailableColumns_Text, List<GridColumn> SelectedColumns, List<string> SelectedColumns_Text)
        {
            InitializeComponent();
            try
            {
                CreateControl();
                if (!IsHandleCreated)
                {
                    CreateHandle();
                }
                windowHandle = new HandleRef(this, Handle);

                int count = AvailableColumns.Count;
                // Count comes from the column list, so extra text entries are ignored.
                for (int i = 0; i < count; i++)
                {
                    lstAvailableColumns.Items.Add(new ListViewItem(GetDisplayText(AvailableColumns_Text[i]))
                    {
                        Tag = AvailableColumns[i]
                    });
                }
                int count2 = SelectedColumns.Count;
                for (int j = 0; j < count2; j++)
                {
                    lstSelectedColumns.Items.Add(new ListViewItem(GetDisplayText(SelectedColumns_Text[j]))
                    {
                        Tag = SelectedColumns[j]
                    });
                }
                UpdateButtons();
                lstAvailableColumns.Visible = true;
                lstSelectedColumns.Visible = true;
                lstAvailableColumns.Scrollable = true;
                lstSelectedColumns.Scrollable = true;
                groupPanel1.BackColor = Color.Transparent;
                metroTabPanel1.BackColor = Color.Transparent;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Handles the messages posted after single moves. Because they are posted rather than
        /// sent, this runs after the click handler has returned. Both cases return without calling
        /// base.WndProc, since Windows has no meaning for these ids.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            uint msg = (uint)m.Msg;
            if (msg == WM_ITEM_MOVED_RIGHT)
            {
                lstAvailableColumns.Focus();
                UpdateButtons();
                return;
            }
            if (msg == WM_ITEM_MOVED_LEFT)
            {
                lstSelectedColumns.Focus();
                UpdateButtons();
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Makes header text fit on one line. For example, "Net&lt;br/&gt;Amount" becomes "Net
        /// Amount", and "Net\nAmount" also becomes "Net Amount". Replace runs only after Trim, so a
        /// "&lt;br/&gt;" at either end leaves a trailing or leading space.
        /// </summary>
        private static string GetDisplayText(string text)
        {
            text = text.Replace("<br/>", " ");
            text = text.Trim();
            text = text.Replace('\n', ' ');
            text = text.Replace("  ", " ");
            return text;
        }

        /// <summary>
        /// Weighted sum of the channels using the common luma weights for red, green and blue,
        /// truncated to an int in about 0 to 255.
        /// </summary>
        private static int GetBrightness(Color color)
        {
            return (int)(color.R * 0.299 + color.G * 0.587 + color.B * 0.114);
        }

        private void lstSelectedColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void lstAvailableColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// Single-move buttons appear only when their source list has a selection, and move-all
        /// buttons appear whenever their source list has items. Both lists have MultiSelect off, so
        /// SelectedIndices[0] is the only selected index. Up is enabled below the first row and
        /// Down above the last row.
        /// </summary>
        private void UpdateButtons()
        {
            try
            {
                btnLeft.Visible = lstSelectedColumns.Items.Count > 0 && lstSelectedColumns.SelectedItems.Count > 0;
                btnRight.Visible = lstAvailableColumns.Items.Count > 0 && lstAvailableColumns.SelectedItems.Count > 0;
                btnMoveAllLeft.Visible = lstSelectedColumns.Items.Count > 0;
                btnMoveAllRight.Visible = lstAvailableColumns.Items.Count > 0;
                // These Enabled checks keep the Insert positions in btnUp_Click and btnDown_Click
                // inside the list's range.
                btnUp.Enabled = lstSelectedColumns.SelectedIndices != null && lstSelectedColumns.SelectedIndices.Count > 0 && lstSelectedColumns.SelectedIndices[0] > 0;
                btnDown.Enabled = lstSelectedColumns.SelectedIndices != null && lstSelectedColumns.SelectedIndices.Count > 0 && lstSelectedColumns.SelectedIndices[0] < lstSelectedColumns.Items.Count - 1;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstAvailableColumns.SelectedItems.Count < 1)
                {
                    return;
                }
                // Only the first selected item moves, which is the only one since multi-select is
                // off.
                ListViewItem item = lstAvailableColumns.SelectedItems[0];
                // The item must leave its list before it is added to the other, because a
                // ListViewItem can belong to only one ListView at a time.
                lstAvailableColumns.Items.Remove(item);
                lstSelectedColumns.Items.Add(item);
                item.Selected = true;
                item.EnsureVisible();
                // Posted instead of refreshing here, so the focus and button update run after this
                // handler and the selection events it triggered have returned.
                UIExtensions.PostMessage(windowHandle, WM_ITEM_MOVED_RIGHT, IntPtr.Zero, IntPtr.Zero);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstSelectedColumns.SelectedItems.Count < 1)
                {
                    return;
                }
                // Mirror of btnRight_Click: the item returns to the end of the available list and
                // keeps its Tag.
                ListViewItem item = lstSelectedColumns.SelectedItems[0];
                lstSelectedColumns.Items.Remove(item);
                lstAvailableColumns.Items.Add(item);
                item.Selected = true;
                item.EnsureVisible();
                UIExtensions.PostMessage(windowHandle, WM_ITEM_MOVED_LEFT, IntPtr.Zero, IntPtr.Zero);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void btnMoveAllRight_Click(object sender, EventArgs e)
        {
            try
            {
                // Both lists are hidden while items move so they are not redrawn after every item.
                lstAvailableColumns.Visible = false;
                lstSelectedColumns.Visible = false;
                while (lstAvailableColumns.Items.Count > 0)
                {
                    // Always taking item 0 keeps the original order, and each moved item is
                    // appended to the end of the selected list.
                    ListViewItem item = lstAvailableColumns.Items[0];
                    lstAvailableColumns.Items.Remove(item);
                    lstSelectedColumns.Items.Add(item);
                }
                lstAvailableColumns.Visible = true;
                lstSelectedColumns.Visible = true;
                lstSelectedColumns.Focus();
                UpdateButtons();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void btnMoveAllLeft_Click(object sender, EventArgs e)
        {
            try
            {
                lstAvailableColumns.Visible = false;
                lstSelectedColumns.Visible = false;
                while (lstSelectedColumns.Items.Count > 0)
                {
                    ListViewItem item = lstSelectedColumns.Items[0];
                    lstSelectedColumns.Items.Remove(item);
                    lstAvailableColumns.Items.Add(item);
                }
                lstAvailableColumns.Visible = true;
                lstSelectedColumns.Visible = true;
                lstAvailableColumns.Focus();
                UpdateButtons();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstSelectedColumns.SelectedIndices == null || lstSelectedColumns.SelectedIndices.Count < 1)
                {
                    return;
                }
                ListViewItem item = lstSelectedColumns.SelectedItems[0];
                int index = lstSelectedColumns.SelectedIndices[0];
                lstSelectedColumns.Items.Remove(item);
                // Index was read before Remove, so index - 1 is the slot above. The method is
                // reached only through the Up button, which is enabled only when index > 0.
                lstSelectedColumns.Items.Insert(index - 1, item);
                item.Selected = true;
                item.EnsureVisible();
                lstSelectedColumns.Focus();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstSelectedColumns.SelectedIndices == null || lstSelectedColumns.SelectedIndices.Count < 1)
                {
                    return;
                }
                ListViewItem item = lstSelectedColumns.SelectedItems[0];
                int index = lstSelectedColumns.SelectedIndices[0];
                lstSelectedColumns.Items.Remove(item);
                // After Remove the list is one shorter, so index + 1 lands one below the old slot.
                // With three items and index 1 selected, the item is removed leaving two, then
                // inserted at 2, which puts it last.
                lstSelectedColumns.Items.Insert(index + 1, item);
                item.Selected = true;
                item.EnsureVisible();
                lstSelectedColumns.Focus();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty selection shows a message and leaves the dialog open, so at least one
                // column always stays visible.
                if (lstSelectedColumns.Items.Count <= 0)
                {
                    beeDialogs.ShowTaskMessage(Resources.beeUI.ColumnsSelectionTitle, Resources.beeUI.ColumnsSelectionEmpty, true, null);
                    return;
                }
                for (int i = 0; i < lstSelectedColumns.Items.Count; i++)
                {
                    GridColumn column = lstSelectedColumns.Items[i].Tag as GridColumn;
                    // For example, with FrozenColumns = 2 and three selected items, the selected
                    // columns get display indexes 2, 3 and 4.
                    column.DisplayIndex = FrozenColumns + i;
                    column.Visible = true;
                    visibleColumns.Add(column);
                }
                // Continuing that example, firstHidden is 3 + 2 = 5, so the remaining columns get
                // 5, 6, and so on after the visible ones.
                int firstHidden = visibleColumns.Count + FrozenColumns;
                for (int j = 0; j < lstAvailableColumns.Items.Count; j++)
                {
                    GridColumn column = lstAvailableColumns.Items[j].Tag as GridColumn;
                    column.DisplayIndex = firstHidden + j;
                    column.Visible = false;
                }
                // Set before raising the event so handlers see OK.
                DialogResult = DialogResult.OK;
                EventHandler<EventArgs> handler = OnDialogSubmit;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
                Close();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void lstSelectedColumns_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a selected column moves it back, as the left button does. The
            // handler ignores its arguments, so passing null is fine.
            btnLeft_Click(null, null);
        }

        private void lstAvailableColumns_Click(object sender, EventArgs e)
        {
            // A single click on an available column moves it at once, since the click has just
            // selected it.
            btnRight_Click(null, null);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer gives this button DialogResult.Cancel, and OnDialogSubmit is not raised
            // on this path.
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Retry tells OnDialogSubmit handlers that this button, not Set, closed the dialog. No
            // column is changed here.
            DialogResult = DialogResult.Retry;
            EventHandler<EventArgs> handler = OnDialogSubmit;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            Close();
        }

        private void lstAvailableColumns_Resize(object sender, EventArgs e)
        {
            System.Windows.Forms.ColumnHeader column = lstAvailableColumns.Columns[0];
            Size size = lstAvailableColumns.ClientSize;
            // Sizes the single header-less column to the list width, minus room for a vertical
            // scrollbar and a small margin, so no horizontal scrollbar appears. For example, a 200
            // px client area with a 17 px scrollbar gives a 179 px column.
            column.Width = size.Width - SystemInformation.VerticalScrollBarWidth - 4;
        }

        private void lstSelectedColumns_Resize(object sender, EventArgs e)
        {
            System.Windows.Forms.ColumnHeader column = lstSelectedColumns.Columns[0];
            Size size = lstSelectedColumns.ClientSize;
            column.Width = size.Width - SystemInformation.VerticalScrollBarWidth - 4;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created non-visual components. Controls are disposed
            // through the base form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, places them in the table-layout grids, applies localized resources
        /// and wires every event handler used above, including Click on the available list and
        /// DoubleClick on the selected list.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDataManagerColumns_dotnetbar));
            this.tlpMain = new beeTableLayoutPanel();
            this.btnSet = new ButtonX();
            this.btnCancel = new ButtonX();
            this.pnlMoveButtons = new Panel();
            this.tlpButtons = new beeTableLayoutPanel();
            this.btnMoveAllLeft = new ButtonX();
            this.btnLeft = new ButtonX();
            this.btnMoveAllRight = new ButtonX();
            this.btnRight = new ButtonX();
            this.btnUp = new ButtonX();
            this.btnDown = new ButtonX();
            this.button1 = new ButtonX();
            this.groupPanel1 = new GroupPanel();
            this.lstAvailableColumns = new ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.metroTabPanel1 = new GroupPanel();
            this.lstSelectedColumns = new ListViewEx();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.tabControl1 = new PanelEx();
            this.tlpMain.SuspendLayout();
            this.pnlMoveButtons.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.metroTabPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = Color.Transparent;
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.btnSet, 6, 2);
            this.tlpMain.Controls.Add(this.btnCancel, 7, 2);
            this.tlpMain.Controls.Add(this.pnlMoveButtons, 4, 1);
            this.tlpMain.Controls.Add(this.button1, 1, 2);
            this.tlpMain.Controls.Add(this.groupPanel1, 1, 1);
            this.tlpMain.Controls.Add(this.metroTabPanel1, 5, 1);
            this.tlpMain.Name = "tlpMain";
            // 
            // btnSet
            // 
            this.btnSet.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSet, "btnSet");
            this.btnSet.Name = "btnSet";
            this.btnSet.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // pnlMoveButtons
            // 
            this.pnlMoveButtons.Controls.Add(this.tlpButtons);
            resources.ApplyResources(this.pnlMoveButtons, "pnlMoveButtons");
            this.pnlMoveButtons.Name = "pnlMoveButtons";
            // 
            // tlpButtons
            // 
            resources.ApplyResources(this.tlpButtons, "tlpButtons");
            this.tlpButtons.Controls.Add(this.btnMoveAllLeft, 1, 4);
            this.tlpButtons.Controls.Add(this.btnLeft, 1, 3);
            this.tlpButtons.Controls.Add(this.btnMoveAllRight, 1, 2);
            this.tlpButtons.Controls.Add(this.btnRight, 1, 1);
            this.tlpButtons.Controls.Add(this.btnUp, 1, 5);
            this.tlpButtons.Controls.Add(this.btnDown, 1, 6);
            this.tlpButtons.Name = "tlpButtons";
            // 
            // btnMoveAllLeft
            // 
            this.btnMoveAllLeft.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnMoveAllLeft, "btnMoveAllLeft");
            this.btnMoveAllLeft.Name = "btnMoveAllLeft";
            this.btnMoveAllLeft.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnMoveAllLeft.Click += new EventHandler(this.btnMoveAllLeft_Click);
            // 
            // btnLeft
            // 
            this.btnLeft.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnLeft, "btnLeft");
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnLeft.Click += new EventHandler(this.btnLeft_Click);
            // 
            // btnMoveAllRight
            // 
            this.btnMoveAllRight.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnMoveAllRight, "btnMoveAllRight");
            this.btnMoveAllRight.Name = "btnMoveAllRight";
            this.btnMoveAllRight.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnMoveAllRight.Click += new EventHandler(this.btnMoveAllRight_Click);
            // 
            // btnRight
            // 
            this.btnRight.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnRight, "btnRight");
            this.btnRight.Name = "btnRight";
            this.btnRight.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnRight.Click += new EventHandler(this.btnRight_Click);
            // 
            // btnUp
            // 
            this.btnUp.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            // 
            // button1
            // 
            this.button1.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.button1, "btnMinMax");
            this.button1.Name = "btnMinMax";
            this.button1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.tlpMain.SetColumnSpan(this.groupPanel1, 3);
            this.groupPanel1.Controls.Add(this.lstAvailableColumns);
            this.groupPanel1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // lstAvailableColumns
            // 
            this.lstAvailableColumns.Border.Class = "ListViewBorder";
            this.lstAvailableColumns.Border.CornerType = eCornerType.Square;
            this.lstAvailableColumns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
            {
                this.columnHeader1
            });
            this.lstAvailableColumns.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.lstAvailableColumns, "lstAvailableColumns");
            this.lstAvailableColumns.HeaderStyle = ColumnHeaderStyle.None;
            this.lstAvailableColumns.MultiSelect = false;
            this.lstAvailableColumns.Name = "lstAvailableColumns";
            this.lstAvailableColumns.UseCompatibleStateImageBehavior = false;
            this.lstAvailableColumns.View = View.Details;
            this.lstAvailableColumns.SelectedIndexChanged += new EventHandler(this.lstAvailableColumns_SelectedIndexChanged);
            this.lstAvailableColumns.Click += new EventHandler(this.lstAvailableColumns_Click);
            this.lstAvailableColumns.Resize += new EventHandler(this.lstAvailableColumns_Resize);
            // 
            // metroTabPanel1
            // 
            this.metroTabPanel1.CanvasColor = SystemColors.Control;
            this.metroTabPanel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.tlpMain.SetColumnSpan(this.metroTabPanel1, 3);
            this.metroTabPanel1.Controls.Add(this.lstSelectedColumns);
            this.metroTabPanel1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.metroTabPanel1, "tabControl1Panel1");
            this.metroTabPanel1.Name = "metroTabPanel1";
            this.metroTabPanel1.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.metroTabPanel1.Style.BackColorGradientAngle = 90;
            this.metroTabPanel1.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.metroTabPanel1.Style.BorderBottom = eStyleBorderType.Solid;
            this.metroTabPanel1.Style.BorderBottomWidth = 1;
            this.metroTabPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.metroTabPanel1.Style.BorderLeft = eStyleBorderType.Solid;
            this.metroTabPanel1.Style.BorderLeftWidth = 1;
            this.metroTabPanel1.Style.BorderRight = eStyleBorderType.Solid;
            this.metroTabPanel1.Style.BorderRightWidth = 1;
            this.metroTabPanel1.Style.BorderTop = eStyleBorderType.Solid;
            this.metroTabPanel1.Style.BorderTopWidth = 1;
            this.metroTabPanel1.Style.CornerDiameter = 4;
            this.metroTabPanel1.Style.CornerType = eCornerType.Rounded;
            this.metroTabPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
            this.metroTabPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.metroTabPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.metroTabPanel1.StyleMouseDown.CornerType = eCornerType.Square;
            this.metroTabPanel1.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // lstSelectedColumns
            // 
            this.lstSelectedColumns.Border.Class = "ListViewBorder";
            this.lstSelectedColumns.Border.CornerType = eCornerType.Square;
            this.lstSelectedColumns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
            {
                this.columnHeader2
            });
            this.lstSelectedColumns.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.lstSelectedColumns, "lstSelectedColumns");
            this.lstSelectedColumns.HeaderStyle = ColumnHeaderStyle.None;
            this.lstSelectedColumns.MultiSelect = false;
            this.lstSelectedColumns.Name = "lstSelectedColumns";
            this.lstSelectedColumns.UseCompatibleStateImageBehavior = false;
            this.lstSelectedColumns.View = View.Details;
            this.lstSelectedColumns.SelectedIndexChanged += new EventHandler(this.lstSelectedColumns_SelectedIndexChanged);
            this.lstSelectedColumns.DoubleClick += new EventHandler(this.lstSelectedColumns_DoubleClick);
            this.lstSelectedColumns.Resize += new EventHandler(this.lstSelectedColumns_Resize);
            // 
            // tabControl1
            // 
            this.tabControl1.CanvasColor = SystemColors.Control;
            this.tabControl1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.tabControl1.Controls.Add(this.tlpMain);
            this.tabControl1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Style.Alignment = StringAlignment.Center;
            this.tabControl1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.tabControl1.Style.Border = eBorderType.SingleLine;
            this.tabControl1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.tabControl1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.tabControl1.Style.GradientAngle = 90;
            // 
            // frmDataManagerColumns_dotnetbar
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.Name = "frmDataManagerColumns_dotnetbar";
            this.tlpMain.ResumeLayout(false);
            this.pnlMoveButtons.ResumeLayout(false);
            this.tlpButtons.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.metroTabPanel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
