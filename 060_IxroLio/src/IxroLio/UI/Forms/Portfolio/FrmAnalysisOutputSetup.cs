/*
 * Dialog for choosing which analysis measures to output, and in what order, by moving entries
 * between an available list and a selected list. The constructor builds one list item per enum
 * value and splits them between the two lists using the passed outputs, the stored default, or an
 * empty selection. The add, remove and reorder handlers move those same item objects between or
 * within the lists. UpdateButtons recomputes which buttons are enabled after each change or focus
 * move. OK turns the selected list's tags, in display order, into Result, optionally saves them as
 * the default, and closes with DialogResult.OK.
 */
namespace IxroLio.UI.Forms.Portfolio
{
    using galdaLio.Analysis;
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public partial class FrmAnalysisOutputSetup : MetroForm
    {
        /// <summary>
        /// Stays null unless OK succeeds, so a caller can treat null as cancelled or nothing
        /// chosen.
        /// </summary>
        private List<AnalysisMeasureType> _Result = null;
        private IContainer components;
        private PanelEx panelMain;
        private beeTableLayoutPanel tableLayoutMain;
        private beeTableLayoutPanel tableLayoutButtons;
        private ListViewEx listAvailable;
        private ListViewEx listSelected;
        private Label lblAvailable;
        private Label lblSelected;
        private CheckBoxX chkSaveAsDefault;
        private ButtonX btnAdd;
        private ButtonX btnAddAll;
        private ButtonX btnRemove;
        private ButtonX btnRemoveAll;
        private ButtonX btnMoveUp;
        private ButtonX btnMoveDown;
        private ButtonX btnOk;
        private ButtonX btnCancel;

        /// <summary>
        /// A null outputs argument means the stored default is used instead. Measures already in
        /// outputs are shown in the selected list in the caller's order, and all other measures go
        /// to the available list.
        /// </summary>
        public FrmAnalysisOutputSetup(List<AnalysisMeasureType> outputs)
        {
            InitializeComponent();
            // Cleared explicitly, so closing through Cancel or the window frame leaves Result
            // null.
            Result = null;
            global::App.OptionStrategyEditors.PortfolioHistoryDialog.ShowControl<Control>(this, 313, 380);
            // Together with the Handle read below, this makes sure a native window handle exists
            // before icons and list items are set up.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            _ = Handle;

            // The icon path is relative to the application's base directory. If no file exists
            // there, the form keeps its default icon and no exception is raised.
            string iconPath = Path.Combine(
                AppDomain.CurrentDomain.BaseDirectory,
                global::IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685227, 5),
                global::IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031247023, 10L, 14, 5));
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }

            // When the value computed from the style manager's base colour is above 127, the first
            // image set is used, otherwise the second. This picks button images that suit the
            // current colour scheme.
            if (global::IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.GetColorLuminance(StyleManager.MetroColorGeneratorParameters.BaseColor, 981, 947) > 127)
            {
                btnAdd.Image = global::IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetBitmap10();
                btnAddAll.Image = global::IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetBitmap08();
                btnRemove.Image = global::IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetBitmap06();
                btnRemoveAll.Image = global::IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetBitmap04();
                btnMoveUp.Image = global::IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetBitmap12();
                btnMoveDown.Image = global::IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetBitmap02();
            }
            else
            {
                btnAdd.Image = global::IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetBitmap09();
                btnAddAll.Image = global::IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetBitmap07();
                btnRemove.Image = global::IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetBitmap05();
                btnRemoveAll.Image = global::IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetBitmap03();
                btnMoveUp.Image = global::IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetBitmap11();
                btnMoveDown.Image = global::IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetBitmap01();
            }

            // The sorted dictionary keys items by display name, so the available list comes out
            // alphabetical. A second measure with the same display name would make Add throw and
            // abort the constructor.
            SortedDictionary<string, ListViewItem> allItems = new SortedDictionary<string, ListViewItem>();
            foreach (AnalysisMeasureType measure in Enum.GetValues(typeof(AnalysisMeasureType)))
            {
                string name = global::IxroLio.UI.Resources.ctlEditOptionGeneral.GetMeasureName(measure, 771, 834);
                ListViewItem item = new ListViewItem(name);
                item.Tag = measure;
                allItems.Add(name, item);
            }

            // Fallback chain: the caller's list, then the saved default, then an empty list. With
            // an empty selection every measure starts in the available list.
            List<AnalysisMeasureType> selected = outputs;
            if (selected == null)
            {
                selected = AnalysisPointData.LoadOutputsDefaultConfiguration();
            }
            if (selected == null)
            {
                selected = new List<AnalysisMeasureType>();
            }

            // Redraw is suspended on both lists while they are filled and resumed together after
            // both loops.
            listAvailable.BeginUpdate();
            listSelected.BeginUpdate();
            foreach (KeyValuePair<string, ListViewItem> pair in allItems)
            {
                // An item whose tag cannot be cast is silently skipped by the empty catch rather
                // than failing the dialog.
                if (pair.Value != null && pair.Value.Tag != null)
                {
                    try
                    {
                        AnalysisMeasureType measure = (AnalysisMeasureType)pair.Value.Tag;
                        if (selected.Contains(measure))
                        {
                            continue;
                        }
                        listAvailable.Items.Add(pair.Value);
                    }
                    catch
                    {
                    }
                }
            }
            // Iterating the selection rather than the dictionary preserves the caller's order. A
            // measure with no matching item is skipped.
            foreach (AnalysisMeasureType measure in selected)
            {
                ListViewItem item = allItems
                    .Select(pair => pair.Value)
                    .FirstOrDefault(i => i.Tag != null && measure == (AnalysisMeasureType)i.Tag);
                if (item != null)
                {
                    listSelected.Items.Add(item);
                }
            }
            listAvailable.EndUpdate();
            listSelected.EndUpdate();
        }

        public List<AnalysisMeasureType> Result
        {
            get { return _Result; }
            private set { _Result = value; }
        }

        /// <summary>
        /// Runs once when the form loads and sets the initial button states.
        /// </summary>
        private void FrmAnalysisOutputSetup_Load(object sender, EventArgs e)
        {
            global::IxroLio.UI.Controls.CtlFuturesTermStructure.EvaluateControlState<Control>(listAvailable, 939, 902);
            UpdateButtons();
        }

        /// <summary>
        /// Wired to both SelectedIndexChanged and Enter on each list, so the button states follow
        /// selection and focus changes.
        /// </summary>
        private void List_SelectionChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// The move buttons need the selected list to have focus, more than one entry, and at least
        /// one highlighted entry. Because the move buttons reuse btnRemove.Enabled, the remove line
        /// must run before them. Move Down always mirrors Move Up.
        /// </summary>
        private void UpdateButtons()
        {
            try
            {
                btnAdd.Enabled = listAvailable.SelectedItems != null && listAvailable.SelectedItems.Count > 0;
                btnAddAll.Enabled = listAvailable.Items.Count > 0;
                btnRemove.Enabled = listSelected.SelectedItems != null && listSelected.SelectedItems.Count > 0;
                btnRemoveAll.Enabled = listSelected.Items.Count > 0;
                btnMoveUp.Enabled = listSelected.Focused && listSelected.Items.Count > 1 && btnRemove.Enabled;
                btnMoveDown.Enabled = btnMoveUp.Enabled;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Highlighted entries are moved from available to selected. Focus then goes to the
        /// selected list so the move buttons can become enabled.
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (listAvailable.SelectedItems != null && listAvailable.SelectedItems.Count > 0)
                {
                    // The highlighted items are copied first because removing items while
                    // enumerating SelectedItems would change that collection mid-loop.
                    List<ListViewItem> items = new List<ListViewItem>();
                    foreach (ListViewItem item in listAvailable.SelectedItems)
                    {
                        items.Add(item);
                    }
                    listAvailable.BeginUpdate();
                    listSelected.BeginUpdate();
                    foreach (ListViewItem item in items)
                    {
                        // An item must leave its current list before it can be added to another
                        // ListView, so Remove comes before Add.
                        listAvailable.Items.Remove(item);
                        if (!listSelected.Items.Contains(item))
                        {
                            listSelected.Items.Add(item);
                        }
                    }
                    listAvailable.EndUpdate();
                    listSelected.EndUpdate();
                }
                listSelected.Focus();
                UpdateButtons();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Every available item is appended to the end of the selected list, in the available
        /// list's current order.
        /// </summary>
        private void BtnAddAll_Click(object sender, EventArgs e)
        {
            try
            {
                listAvailable.BeginUpdate();
                listSelected.BeginUpdate();
                List<ListViewItem> items = new List<ListViewItem>();
                foreach (ListViewItem item in listAvailable.Items)
                {
                    items.Add(item);
                }
                // The available list is cleared before the re-add for the same reason: an item
                // cannot belong to two ListViews at once.
                listAvailable.Items.Clear();
                foreach (ListViewItem item in items)
                {
                    if (!listSelected.Items.Contains(item))
                    {
                        listSelected.Items.Add(item);
                    }
                }
                listAvailable.EndUpdate();
                listSelected.EndUpdate();
                listSelected.Focus();
                UpdateButtons();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Mirror of BtnAdd_Click. Removed items are appended to the end of the available list, so
        /// the alphabetical order there is not restored.
        /// </summary>
        private void BtnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (listSelected.SelectedItems != null && listSelected.SelectedItems.Count > 0)
                {
                    List<ListViewItem> items = new List<ListViewItem>();
                    foreach (ListViewItem item in listSelected.SelectedItems)
                    {
                        items.Add(item);
                    }
                    listAvailable.BeginUpdate();
                    listSelected.BeginUpdate();
                    foreach (ListViewItem item in items)
                    {
                        listSelected.Items.Remove(item);
                        if (!listAvailable.Items.Contains(item))
                        {
                            listAvailable.Items.Add(item);
                        }
                    }
                    listAvailable.EndUpdate();
                    listSelected.EndUpdate();
                }
                listAvailable.Focus();
                UpdateButtons();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Every selected item returns to the available list, and focus moves there.
        /// </summary>
        private void BtnRemoveAll_Click(object sender, EventArgs e)
        {
            try
            {
                listAvailable.BeginUpdate();
                listSelected.BeginUpdate();
                List<ListViewItem> items = new List<ListViewItem>();
                foreach (ListViewItem item in listSelected.Items)
                {
                    items.Add(item);
                }
                listSelected.Items.Clear();
                foreach (ListViewItem item in items)
                {
                    if (!listAvailable.Items.Contains(item))
                    {
                        listAvailable.Items.Add(item);
                    }
                }
                listAvailable.EndUpdate();
                listSelected.EndUpdate();
                listAvailable.Focus();
                UpdateButtons();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Highlighted items are processed top-down. limit marks the first index that can still
        /// move up. Example with highlights at 0, 1 and 3: index 0 is below limit 1, so limit
        /// becomes 2. Index 1 is below 2, so limit becomes 3. Index 3 moves to 2. A block pinned at
        /// the top therefore stays together instead of reordering itself.
        /// </summary>
        private void BtnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (listSelected.SelectedItems != null && listSelected.SelectedItems.Count > 0)
                {
                    listSelected.BeginUpdate();
                    List<ListViewItem> items = new List<ListViewItem>();
                    foreach (ListViewItem item in listSelected.SelectedItems)
                    {
                        items.Add(item);
                    }
                    int limit = 1;
                    // Ascending index order matters. Moving an upper item never changes the index
                    // of a lower highlighted item, so each item is read at its current position.
                    foreach (ListViewItem item in items.OrderBy(i => i.Index))
                    {
                        int index = item.Index;
                        if (index >= limit)
                        {
                            listSelected.Items.Remove(item);
                            index--;
                            listSelected.Items.Insert(index, item);
                        }
                        else
                        {
                            limit++;
                        }
                    }
                    listSelected.EndUpdate();
                }
                listSelected.Focus();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Bottom-up mirror of BtnMoveUp_Click, starting from the last index. Example in a
        /// five-item list with highlights at 4, 3 and 1: index 4 is not below 4, so limit becomes
        /// 3. Index 3 is not below 3, so limit becomes 2. Index 1 moves to 2.
        /// </summary>
        private void BtnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (listSelected.SelectedItems != null && listSelected.SelectedItems.Count > 0)
                {
                    listSelected.BeginUpdate();
                    List<ListViewItem> items = new List<ListViewItem>();
                    foreach (ListViewItem item in listSelected.SelectedItems)
                    {
                        items.Add(item);
                    }
                    int limit = listSelected.Items.Count - 1;
                    foreach (ListViewItem item in items.OrderByDescending(i => i.Index))
                    {
                        int index = item.Index;
                        if (index < limit)
                        {
                            listSelected.Items.Remove(item);
                            index++;
                            listSelected.Items.Insert(index, item);
                        }
                        else
                        {
                            limit--;
                        }
                    }
                    listSelected.EndUpdate();
                }
                listSelected.Focus();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// The dialog stays open with Result unchanged if the selected list is empty or none of its
        /// tags cast. Otherwise Result keeps the on-screen order.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (listSelected.Items.Count < 1)
                {
                    return;
                }
                List<AnalysisMeasureType> result = new List<AnalysisMeasureType>();
                foreach (ListViewItem item in listSelected.Items)
                {
                    try
                    {
                        result.Add((AnalysisMeasureType)item.Tag);
                    }
                    catch
                    {
                    }
                }
                if (result.Count < 1)
                {
                    return;
                }
                Result = result;
                // The default is saved only after a non-empty result is assembled and only when
                // the box is ticked.
                if (chkSaveAsDefault.Checked)
                {
                    AnalysisPointData.SaveOutputsConfigurationAsDefault(result);
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Double-clicking reuses the Add handler and moves every highlighted entry, not only the
        /// clicked one.
        /// </summary>
        private void ListAvailable_DoubleClick(object sender, EventArgs e)
        {
            BtnAdd_Click(sender, e);
        }

        /// <summary>
        /// Same shortcut for the selected list, reusing the Remove handler.
        /// </summary>
        private void ListSelected_DoubleClick(object sender, EventArgs e)
        {
            BtnRemove_Click(sender, e);
        }

        /// <summary>
        /// Disposes the designer component container, if any, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The main table puts the available list in a 50% column, the button
        /// strip in a fixed 38-pixel column, and the selected list across two 25% columns that OK
        /// and Cancel share on the bottom row. The button strip has 50% spacer rows above and below
        /// six 38-pixel rows, which keeps the buttons vertically centred. Cancel closes through its
        /// DialogResult without any handler.
        /// </summary>
        private void InitializeComponent()
        {
            panelMain = new PanelEx();
            tableLayoutMain = new beeTableLayoutPanel();
            tableLayoutButtons = new beeTableLayoutPanel();
            btnAdd = new ButtonX();
            btnAddAll = new ButtonX();
            btnRemove = new ButtonX();
            btnRemoveAll = new ButtonX();
            btnMoveUp = new ButtonX();
            btnMoveDown = new ButtonX();
            listAvailable = new ListViewEx();
            listSelected = new ListViewEx();
            lblAvailable = new Label();
            lblSelected = new Label();
            chkSaveAsDefault = new CheckBoxX();
            btnOk = new ButtonX();
            btnCancel = new ButtonX();
            panelMain.SuspendLayout();
            tableLayoutMain.SuspendLayout();
            tableLayoutButtons.SuspendLayout();
            SuspendLayout();

            panelMain.CanvasColor = Color.Empty;
            panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelMain.Controls.Add(tableLayoutMain);
            panelMain.DisabledBackColor = Color.Empty;
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 0);
            panelMain.Name = global::IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246541, 0L, 1, 2);
            panelMain.Size = new Size(484, 362);
            panelMain.Style.Alignment = StringAlignment.Center;
            panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelMain.Style.Border = eBorderType.SingleLine;
            panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelMain.Style.GradientAngle = 90;
            panelMain.TabIndex = 0;

            tableLayoutMain.ColumnCount = 6;
            tableLayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8F));
            tableLayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
            tableLayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            tableLayoutMain.Controls.Add(tableLayoutButtons, 2, 1);
            tableLayoutMain.Controls.Add(listAvailable, 1, 1);
            tableLayoutMain.Controls.Add(listSelected, 3, 1);
            tableLayoutMain.Controls.Add(lblAvailable, 1, 0);
            tableLayoutMain.Controls.Add(lblSelected, 3, 0);
            tableLayoutMain.Controls.Add(chkSaveAsDefault, 1, 2);
            tableLayoutMain.Controls.Add(btnOk, 3, 2);
            tableLayoutMain.Controls.Add(btnCancel, 4, 2);
            tableLayoutMain.Dock = DockStyle.Fill;
            tableLayoutMain.Location = new Point(0, 0);
            tableLayoutMain.Name = global::App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351886682, 4, null);
            tableLayoutMain.RowCount = 3;
            tableLayoutMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutMain.Size = new Size(484, 362);
            tableLayoutMain.TabIndex = 0;

            tableLayoutButtons.ColumnCount = 1;
            tableLayoutButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutButtons.Controls.Add(btnAdd, 0, 1);
            tableLayoutButtons.Controls.Add(btnAddAll, 0, 2);
            tableLayoutButtons.Controls.Add(btnRemove, 0, 3);
            tableLayoutButtons.Controls.Add(btnRemoveAll, 0, 4);
            tableLayoutButtons.Controls.Add(btnMoveUp, 0, 5);
            tableLayoutButtons.Controls.Add(btnMoveDown, 0, 6);
            tableLayoutButtons.Dock = DockStyle.Fill;
            tableLayoutButtons.Location = new Point(222, 26);
            tableLayoutButtons.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutButtons.Name = global::IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(3, null, null, 823595658);
            tableLayoutButtons.RowCount = 8;
            tableLayoutButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            tableLayoutButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            tableLayoutButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            tableLayoutButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            tableLayoutButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            tableLayoutButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            tableLayoutButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutButtons.Size = new Size(38, 308);
            tableLayoutButtons.TabIndex = 0;

            btnAdd.AccessibleRole = AccessibleRole.PushButton;
            btnAdd.Dock = DockStyle.Fill;
            btnAdd.Location = new Point(3, 43);
            btnAdd.Name = global::IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031245549, 1L, 6, 3);
            btnAdd.Size = new Size(32, 32);
            btnAdd.Style = eDotNetBarStyle.StyleManagerControlled;
            btnAdd.TabIndex = 0;
            btnAdd.Click += new EventHandler(BtnAdd_Click);

            btnAddAll.AccessibleRole = AccessibleRole.PushButton;
            btnAddAll.Dock = DockStyle.Fill;
            btnAddAll.Location = new Point(3, 81);
            btnAddAll.Name = global::IxroLio.UI.Forms.Securities.frmUnderlyingInfo.DecryptString(1690284961, typeof(global::IxroLio.UI.Forms.Security_Editors.frmEditUnderlying), null, 3);
            btnAddAll.Size = new Size(32, 32);
            btnAddAll.Style = eDotNetBarStyle.StyleManagerControlled;
            btnAddAll.TabIndex = 1;
            btnAddAll.Click += new EventHandler(BtnAddAll_Click);

            btnRemove.AccessibleRole = AccessibleRole.PushButton;
            btnRemove.Dock = DockStyle.Fill;
            btnRemove.Location = new Point(3, 119);
            btnRemove.Name = global::IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(18, 20, 1119914071, 2);
            btnRemove.Size = new Size(32, 32);
            btnRemove.Style = eDotNetBarStyle.StyleManagerControlled;
            btnRemove.TabIndex = 2;
            btnRemove.Click += new EventHandler(BtnRemove_Click);

            btnRemoveAll.AccessibleRole = AccessibleRole.PushButton;
            btnRemoveAll.Dock = DockStyle.Fill;
            btnRemoveAll.Location = new Point(3, 157);
            btnRemoveAll.Name = global::App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351885614, 4, null);
            btnRemoveAll.Size = new Size(32, 32);
            btnRemoveAll.Style = eDotNetBarStyle.StyleManagerControlled;
            btnRemoveAll.TabIndex = 3;
            btnRemoveAll.Click += new EventHandler(BtnRemoveAll_Click);

            btnMoveUp.AccessibleRole = AccessibleRole.PushButton;
            btnMoveUp.Dock = DockStyle.Fill;
            btnMoveUp.Location = new Point(3, 195);
            btnMoveUp.Name = global::IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685522, 7);
            btnMoveUp.Size = new Size(32, 32);
            btnMoveUp.Style = eDotNetBarStyle.StyleManagerControlled;
            btnMoveUp.TabIndex = 4;
            btnMoveUp.Click += new EventHandler(BtnMoveUp_Click);

            btnMoveDown.AccessibleRole = AccessibleRole.PushButton;
            btnMoveDown.Dock = DockStyle.Fill;
            btnMoveDown.Location = new Point(3, 233);
            btnMoveDown.Name = global::IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(5, null, null, 823596177);
            btnMoveDown.Size = new Size(32, 32);
            btnMoveDown.Style = eDotNetBarStyle.StyleManagerControlled;
            btnMoveDown.TabIndex = 5;
            btnMoveDown.Click += new EventHandler(BtnMoveDown_Click);

            listAvailable.Border.Class = global::IxroLio.UI.Forms.Securities.frmUnderlyingInfo.DecryptString(1690284640, typeof(global::App.OptionStrategyEditors.ResourceMarker), null, 5);
            listAvailable.Border.CornerType = eCornerType.Square;
            listAvailable.DisabledBackColor = Color.Empty;
            listAvailable.Dock = DockStyle.Fill;
            listAvailable.HideSelection = false;
            listAvailable.Location = new Point(11, 29);
            listAvailable.Name = global::IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(18, 13, 1119915246, 4);
            listAvailable.Size = new Size(208, 302);
            listAvailable.TabIndex = 1;
            listAvailable.UseCompatibleStateImageBehavior = false;
            listAvailable.View = View.List;
            listAvailable.SelectedIndexChanged += new EventHandler(List_SelectionChanged);
            listAvailable.DoubleClick += new EventHandler(ListAvailable_DoubleClick);
            listAvailable.Enter += new EventHandler(List_SelectionChanged);

            listSelected.Border.Class = global::IxroLio.UI.Forms.Securities.frmUnderlyingInfo.DecryptString(1690284645, typeof(WorkflowSerializable.ReadBinaryReaderDelegate), null, 0);
            listSelected.Border.CornerType = eCornerType.Square;
            tableLayoutMain.SetColumnSpan(listSelected, 2);
            listSelected.DisabledBackColor = Color.Empty;
            listSelected.Dock = DockStyle.Fill;
            listSelected.HideSelection = false;
            listSelected.Location = new Point(263, 29);
            listSelected.Name = global::IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(2, 15, 1119915233, 7);
            listSelected.Size = new Size(208, 302);
            listSelected.TabIndex = 2;
            listSelected.UseCompatibleStateImageBehavior = false;
            listSelected.View = View.List;
            listSelected.SelectedIndexChanged += new EventHandler(List_SelectionChanged);
            listSelected.DoubleClick += new EventHandler(ListSelected_DoubleClick);
            listSelected.Enter += new EventHandler(List_SelectionChanged);

            lblAvailable.AutoSize = true;
            lblAvailable.Dock = DockStyle.Fill;
            lblAvailable.Location = new Point(11, 0);
            lblAvailable.Name = global::IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246485, 1L, 2, 4);
            lblAvailable.Size = new Size(208, 26);
            lblAvailable.TabIndex = 3;
            lblAvailable.Text = global::IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(7, null, null, 823596212);
            lblAvailable.TextAlign = ContentAlignment.MiddleLeft;

            lblSelected.AutoSize = true;
            tableLayoutMain.SetColumnSpan(lblSelected, 2);
            lblSelected.Dock = DockStyle.Fill;
            lblSelected.Location = new Point(263, 0);
            lblSelected.Name = global::IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(3, null, null, 823595654);
            lblSelected.Size = new Size(208, 26);
            lblSelected.TabIndex = 4;
            lblSelected.Text = global::IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031245530, 0L, 6, 0);
            lblSelected.TextAlign = ContentAlignment.MiddleLeft;

            chkSaveAsDefault.BackgroundStyle.CornerType = eCornerType.Square;
            chkSaveAsDefault.Dock = DockStyle.Fill;
            chkSaveAsDefault.Location = new Point(11, 337);
            chkSaveAsDefault.Name = global::IxroLio.UI.Forms.Securities.frmUnderlyingInfo.DecryptString(1690285894, typeof(global::IxroLio.UI.Controls.Parts.CtlStrategyMixedLegsSnapshot), null, 1);
            chkSaveAsDefault.Size = new Size(208, 22);
            chkSaveAsDefault.Style = eDotNetBarStyle.StyleManagerControlled;
            chkSaveAsDefault.TabIndex = 5;
            chkSaveAsDefault.Text = global::IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(6, null, null, 823596193);

            btnOk.AccessibleRole = AccessibleRole.PushButton;
            btnOk.Dock = DockStyle.Fill;
            btnOk.Location = new Point(263, 337);
            btnOk.Name = global::IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685528, 8);
            btnOk.Size = new Size(101, 22);
            btnOk.Style = eDotNetBarStyle.StyleManagerControlled;
            btnOk.TabIndex = 6;
            btnOk.Text = global::App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351885571, 8, null);
            btnOk.Click += new EventHandler(BtnOk_Click);

            btnCancel.AccessibleRole = AccessibleRole.PushButton;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Dock = DockStyle.Fill;
            btnCancel.Location = new Point(370, 337);
            btnCancel.Name = global::IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(4, null, null, 823596187);
            btnCancel.Size = new Size(101, 22);
            btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            btnCancel.TabIndex = 7;
            btnCancel.Text = global::IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031245474, 15L, 3, 5);

            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(484, 362);
            Controls.Add(panelMain);
            DoubleBuffered = true;
            Font = new Font(global::IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(25, 10, 1119915464, 6), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = global::App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351885583, 3, null);
            StartPosition = FormStartPosition.CenterScreen;
            Text = global::IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031245501, 12L, 8, 3);
            Load += new EventHandler(FrmAnalysisOutputSetup_Load);
            panelMain.ResumeLayout(false);
            tableLayoutMain.ResumeLayout(false);
            tableLayoutMain.PerformLayout();
            tableLayoutButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
