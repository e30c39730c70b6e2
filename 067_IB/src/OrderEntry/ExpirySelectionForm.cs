/*
 * Shows a topmost dialog that lists option-chain snapshots, one per row, with a checkbox each, and
 * lets the user pick which ones to keep. The constructor builds the controls, sets up the grid and
 * fills it through LoadOptions. When there is more than one trading class, a combo box filters
 * which rows are visible. Select-all and unselect-all act only on visible rows, while OK collects
 * every checked row, hidden or not, into the list returned by GetSelectedOptions. OK then raises
 * the confirmed event before closing. A 250 ms timer keeps pulling the dialog back to the front
 * while it is not the active form.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace OrderEntry
{
    sealed partial class ExpirySelectionForm : MetroForm
    {
        /// <summary>
        /// Source snapshots passed to the constructor; read by LoadOptions and released in Dispose.
        /// </summary>
        IList<OptionChainSelectionSnapshot> availableOptions;

        private int threadId;

        private System.ComponentModel.IContainer components;

        private ButtonX selectAllButton;

        private ButtonX okButton;

        private System.Windows.Forms.ToolTip toolTip;

        private ComboBoxEx tradingClassComboBox;

        private GridColumn checkColumn;

        private GridColumn descriptionColumn;

        /// <summary>
        /// Holds the shared controls, the selected-options list and the confirmed event delegate
        /// that the accessors below work on.
        /// </summary>
        private MarketOrderForm.FormControls controls;

        public ExpirySelectionForm(string caption, IList<OptionChainSelectionSnapshot> options)
        {
            // The container and its empty selection list must exist before InitializeComponent,
            // which assigns controls into it.
            controls = new MarketOrderForm.FormControls();
            controls.accountItems = new List<OptionChainSelectionSnapshot>();
            InitializeComponent();
            // Forces the control and its window handle to be created during construction rather
            // than on first show; reading Handle below also creates the handle if it is still
            // missing.
            CreateControl();
            if (!IsHandleCreated)
                CreateHandle();
            var handle = Handle;
            threadId = Thread.CurrentThread.ManagedThreadId;
            var iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943184, 2),
                IB.SerializationSupport.DecodeString(6, caption, 1076820677));
            // The icon is optional; when the file is absent the default form icon stays.
            if (File.Exists(iconPath))
                Icon = new Icon(iconPath);
            if (!string.IsNullOrEmpty(caption))
                Text = string.Format(IB.SerializationSupport.DecodeString(7, null, 1076821563), Text, caption);
            controls.mainPanel.Font = Font;
            SymbolSelectionPanel.ApplyGridPanelOptions(controls.mainPanel.PrimaryGrid, false, 836, '͚');
            controls.mainPanel.PrimaryGrid.ShowRowHeaders = false;
            SymbolSelectionPanel.ApplyGridPanelOptions(controls.mainPanel.PrimaryGrid, true, 554, 'Ȱ');
            // Editing must be allowed for the checkbox column to toggle; the description column is
            // made read-only separately in InitializeComponent.
            controls.mainPanel.PrimaryGrid.ReadOnly = false;
            AccountDetailsView.ApplyGridOptions(controls.mainPanel.PrimaryGrid, false, 'Ξ', 994);
            controls.mainPanel.PrimaryGrid.GridLines = GridLines.None;
            controls.mainPanel.AllowDrop = false;
            controls.mainPanel.PrimaryGrid.GroupByRow.Visible = false;
            controls.mainPanel.PrimaryGrid.NoRowsText = ProgressForm.DecodeString(3L, 3, 1883871154);
            controls.mainPanel.CellClick += OnGridCellClick;
            controls.mainPanel.CellMouseEnter += OnGridCellMouseEnter;
            controls.mainPanel.CellMouseLeave += OnGridCellMouseLeave;
            // With null options the grid stays empty and shows its no-rows text, and the timer
            // tick is never hooked, so the dialog is not pulled back to the front.
            if (options == null)
                return;
            availableOptions = options;
            LoadOptions();
            controls.refreshTimer.Tick += OnRefreshTimerTick;
        }

        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            // Runs every timer tick, but does nothing while this form is already active.
            if (object.ReferenceEquals(ActiveForm, this))
                return;
            BringToFront();
            Focus();
            Activate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is stopped first so a pending tick cannot activate a form that is
                // being disposed.
                controls.refreshTimer.Enabled = false;
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                availableOptions = null;
            }

            base.Dispose(disposing);
        }

        private void LoadOptions()
        {
            if (availableOptions == null)
                return;
            IList<OptionChainSelectionSnapshot> options = availableOptions;
            if (options == null || options.Count < 1)
                return;

            // Sorted distinct trading classes decide the layout: more than one shows the filter
            // combo, otherwise the filter row is collapsed.
            var tradingClasses = options.Select(option => option.TradingClass).Distinct().ToList();
            tradingClasses.Sort();
            if (tradingClasses.Count > 1)
            {
                tradingClassComboBox.BeginUpdate();
                tradingClassComboBox.Items.Clear();
                // The first item has a null value and stands for showing every row, which
                // OnTradingClassChanged checks for.
                tradingClassComboBox.Items.Add(new beeUI.ComboItem(ItemGridControl.ReadResourceName(7, '¸', 2125341164, 0L), null));

                foreach (var tradingClass in tradingClasses)
                {
                    var text = tradingClass;
                    if (string.IsNullOrEmpty(text))
                        text = string.Empty;
                    tradingClassComboBox.Items.Add(new beeUI.ComboItem(text, text));
                }

                if (tradingClassComboBox.Items.Count > 0)
                    tradingClassComboBox.SelectedIndex = 0;

                tradingClassComboBox.EndUpdate();
                // The handler is attached only after the initial selection, so setting index 0
                // does not run a filter pass.
                tradingClassComboBox.SelectedIndexChanged += OnTradingClassChanged;
            }
            else
            {
                var position = controls.layoutPanel.GetCellPosition(controls.hoverLabel);

                controls.hoverLabel.Visible = false;
                tradingClassComboBox.Visible = false;

                // Setting the row height to zero removes the empty space left by the hidden label
                // and combo.
                controls.layoutPanel.RowStyles[position.Row].Height = 0F;
            }

            controls.mainPanel.PrimaryGrid.BeginDataUpdate();
            controls.mainPanel.PrimaryGrid.Rows.Clear();
            // Rows are ordered by expiry, with trading class breaking ties.
            var ordered = options.OrderBy(option => option.Expiry).ThenBy(option => option.TradingClass);
            {
                var index = 0;

                foreach (var option in ordered)
                {
                    if (option == null)
                        continue;

                    option.ShowTradingClass = true;
                    // Only the first four rows start out checked; with six options, the four
                    // earliest expiries are checked and the last two are not.
                    var isChecked = index < 4;

                    index++;

                    // The first cell holds the checkbox state and the snapshot is kept in Tag, so
                    // later handlers can map a row back to its option.
                    var row = new GridRow(isChecked, option) { Tag = option };

                    controls.mainPanel.PrimaryGrid.Rows.Add(row);
                }
            }

            controls.mainPanel.PrimaryGrid.EndDataUpdate();
        }

        private void OnTradingClassChanged(object sender, EventArgs e)
        {
            var item = tradingClassComboBox.SelectedItem as beeUI.ComboItem;
            if (item == null)
                return;

            if (item.Value == null)
            {
                foreach (GridRow row in controls.mainPanel.PrimaryGrid.Rows)
                    row.Visible = true;
                return;
            }

            var tradingClass = Convert.ToString(item.Value);

            foreach (GridRow row in controls.mainPanel.PrimaryGrid.Rows)
            {
                var option = row.Tag as OptionChainSelectionSnapshot;
                if (option == null)
                    continue;
                // An exact string match on trading class decides visibility; rows without a
                // snapshot tag keep their current visibility.
                row.Visible = option.TradingClass == tradingClass;
            }
        }

        private void OnSelectAllClick(object sender, EventArgs e)
        {
            foreach (GridRow row in controls.mainPanel.PrimaryGrid.Rows)
            {
                if (!row.Visible)
                    continue;

                // Column 0 is the checkbox column, added first in InitializeComponent.
                row.Cells[0].Value = true;
            }
        }

        private void OnUnselectAllClick(object sender, EventArgs e)
        {
            foreach (GridRow row in controls.mainPanel.PrimaryGrid.Rows)
            {
                if (!row.Visible)
                    continue;

                row.Cells[0].Value = false;
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // Each OK click replaces the list with a new one, so a list obtained earlier from
            // GetSelectedOptions keeps its old contents.
            SetSelectedOptions(new List<OptionChainSelectionSnapshot>());

            foreach (GridRow row in controls.mainPanel.PrimaryGrid.Rows)
            {
                var isChecked = false;

                try
                {
                    // A cell value that is not a bool, including null, counts as unchecked instead
                    // of throwing.
                    isChecked = (bool)row.Cells[0].Value;
                }
                catch
                {
                    isChecked = false;
                }

                if (!isChecked)
                    continue;

                var option = row.Tag as OptionChainSelectionSnapshot;

                if (option != null)
                    GetSelectedOptions().Add(option);
            }

            // With nothing checked, a task dialog is shown and the form stays open with no result
            // set.
            if (GetSelectedOptions().Count < 1)
            {
                DisclaimerForm.ShowTaskDialog<IWin32Window, string, string>(IB.Resources.frmCustomFilterExpiries.LookupCultureName(),
                    IB.Resources.frmCustomFilterExpiries.LookupResourceName(), true, null, 974, 989);
                return;
            }

            DialogResult = DialogResult.OK;
            // The form is hidden before confirmed handlers run and is closed only after they
            // return.
            Hide();
            var handler = controls.settingsChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
            Close();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OnGridCellClick(object sender, GridCellClickEventArgs e)
        {
            var option = e?.GridCell?.GridRow?.Tag as OptionChainSelectionSnapshot;
            if (option == null)
                return;
            var column = e.GridCell?.GridColumn;
            // Clicks on the checkbox column itself are left to the checkbox editor; toggling here
            // as well would cancel them out.
            if (column == checkColumn)
                return;
            var cell = e.GridCell.GridRow.GetCell(checkColumn.ColumnIndex);
            bool currentValue = false;
            try
            {
                // A value that is not a bool is read as false, so the first click sets it to true.
                currentValue = (bool)cell.Value;
            }
            catch
            {
            }
            currentValue = !currentValue;
            cell.Value = currentValue;
        }

        private void OnGridCellMouseEnter(object sender, GridCellEventArgs e)
        {
            var column = e?.GridCell?.GridColumn;
            // The hand cursor over the description column shows that clicking there toggles the
            // row's checkbox.
            controls.mainPanel.Cursor = column == descriptionColumn ? Cursors.Hand : Cursors.Default;
        }

        private void OnGridCellMouseLeave(object sender, GridCellEventArgs e) => controls.mainPanel.Cursor = Cursors.Default;

        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources;
            components = new System.ComponentModel.Container();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpirySelectionForm));
            controls.layoutPanel = new beeUI.beeTableLayoutPanel();
            controls.sideLabel = new System.Windows.Forms.Label();
            selectAllButton = new DevComponents.DotNetBar.ButtonX();
            controls.cancelButton = new DevComponents.DotNetBar.ButtonX();
            okButton = new DevComponents.DotNetBar.ButtonX();
            controls.submitButton = new DevComponents.DotNetBar.ButtonX();
            controls.hoverLabel = new System.Windows.Forms.Label();
            tradingClassComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();

            controls.mainPanel = new beeUI.beeSuperGrid();
            checkColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            descriptionColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            controls.settingsPanel = new DevComponents.DotNetBar.PanelEx();
            toolTip = new System.Windows.Forms.ToolTip(components);
            controls.refreshTimer = new System.Windows.Forms.Timer(components);
            controls.layoutPanel.SuspendLayout();
            controls.settingsPanel.SuspendLayout();
            SuspendLayout();
            controls.layoutPanel.BackColor = SymbolSelectionPanel.PickStateColor(536, 629);
            resources.ApplyResources(controls.layoutPanel, ContractQuote.DecodeCachedString(869978891, 6, 12));
            controls.layoutPanel.Controls.Add(controls.sideLabel, 1, 1);
            controls.layoutPanel.Controls.Add(selectAllButton, 1, 4);
            controls.layoutPanel.Controls.Add(controls.cancelButton, 2, 4);
            controls.layoutPanel.Controls.Add(okButton, 1, 6);
            controls.layoutPanel.Controls.Add(controls.submitButton, 2, 6);
            controls.layoutPanel.Controls.Add(controls.hoverLabel, 1, 2);
            controls.layoutPanel.Controls.Add(tradingClassComboBox, 2, 2);
            controls.layoutPanel.Controls.Add(controls.mainPanel, 1, 3);
            controls.layoutPanel.Name = ContractQuote.DecodeCachedString(869978895, 2, 14);
            resources.ApplyResources(controls.sideLabel, IB.SerializationSupport.DecodeString(6, null, 1076821418));
            controls.layoutPanel.SetColumnSpan(controls.sideLabel, 2);
            controls.sideLabel.Name = IB.SerializationSupport.DecodeString(5, null, 1076821417);
            selectAllButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(selectAllButton, ContractQuote.DecodeCachedString(869979141, 5, 17));
            selectAllButton.Name = ContractQuote.DecodeCachedString(869979142, 6, 9);
            selectAllButton.Style = eDotNetBarStyle.StyleManagerControlled;
            selectAllButton.Click += OnSelectAllClick;
            controls.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(controls.cancelButton, IBAccountParametersPanel.DecodeString(417367605, '6', 1));
            controls.cancelButton.Name = IBAccountParametersPanel.DecodeString(417367600, '~', 4);
            controls.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            controls.cancelButton.Click += OnUnselectAllClick;
            okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(okButton, OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943451, 5));
            okButton.Name = OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943446, 8);
            okButton.Style = eDotNetBarStyle.StyleManagerControlled;
            okButton.Click += OnOkClick;
            controls.submitButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            controls.submitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(controls.submitButton, ProgressForm.DecodeString(2L, 0, 1883870937));
            controls.submitButton.Name = ProgressForm.DecodeString(9L, 2, 1883870939);
            controls.submitButton.Style = eDotNetBarStyle.StyleManagerControlled;
            controls.submitButton.Click += OnCancelClick;
            resources.ApplyResources(controls.hoverLabel, IBAccountParametersPanel.DecodeString(417366436, '#', 3));
            controls.hoverLabel.Name = IBAccountParametersPanel.DecodeString(417366436, '½', 3);
            tradingClassComboBox.DisplayMember = ProgressForm.DecodeString(15L, 2, 1883872958);
            resources.ApplyResources(tradingClassComboBox, ProgressForm.DecodeString(9L, 7, 1883870939));
            tradingClassComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            tradingClassComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            tradingClassComboBox.FormattingEnabled = true;
            tradingClassComboBox.Name = ProgressForm.DecodeString(13L, 5, 1883870937);
            tradingClassComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            controls.mainPanel.BackColor = SymbolSelectionPanel.PickStateColor(169, 196);
            controls.layoutPanel.SetColumnSpan(controls.mainPanel, 2);
            resources.ApplyResources(controls.mainPanel, IB.ctlBookSettings.DecodeString(7, 1650086523, null));
            controls.mainPanel.ExpandButtonType = ExpandButtonType.None;
            controls.mainPanel.ForeColor = System.Drawing.Color.Black;
            controls.mainPanel.LicenseKey = ContractQuote.DecodeCachedString(869979358, 7, 15);
            controls.mainPanel.Name = IB.ctlBookSettings.DecodeString(7, 1650086523, null);
            controls.mainPanel.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.AllCells;
            controls.mainPanel.PrimaryGrid.ColumnHeader.RowHeight = 40;
            controls.mainPanel.PrimaryGrid.ColumnHeader.Visible = false;
            controls.mainPanel.PrimaryGrid.Columns.Add(checkColumn);
            controls.mainPanel.PrimaryGrid.Columns.Add(descriptionColumn);
            controls.mainPanel.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            controls.mainPanel.PrimaryGrid.FilterLevel = FilterLevel.None;
            controls.mainPanel.PrimaryGrid.Footer.AllowSelection = false;
            controls.mainPanel.PrimaryGrid.Footer.RowHeight = 40;
            controls.mainPanel.PrimaryGrid.Footer.Visible = false;
            controls.mainPanel.PrimaryGrid.GroupByRow.WatermarkText = ProgressForm.DecodeString(11L, 3, 1883870771);
            AccountDetailsView.ApplyGridOptions(controls.mainPanel.PrimaryGrid, false, 'Ī', 342);
            controls.mainPanel.PrimaryGrid.RowHeaderIndexOffset = 1;
            controls.mainPanel.PrimaryGrid.RowHeaderWidth = 40;
            controls.mainPanel.PrimaryGrid.ShowCheckBox = false;
            controls.mainPanel.PrimaryGrid.ShowColumnHeader = false;
            controls.mainPanel.PrimaryGrid.ShowDropShadow = false;
            controls.mainPanel.PrimaryGrid.ShowRowGridIndex = true;
            controls.mainPanel.PrimaryGrid.ShowRowHeaders = false;
            controls.mainPanel.PrimaryGrid.ShowTreeButton = false;
            checkColumn.AutoSizeMode = ColumnAutoSizeMode.AllCellsExceptHeader;
            checkColumn.ColumnSortMode = ColumnSortMode.None;
            checkColumn.EditorType = typeof(GridCheckBoxXEditControl);
            resources.ApplyResources(checkColumn, OptionChainSelectionSnapshot.DecodeTypeString(typeof(RequestDispatcher.ServerLogRequest), 838805432, '*', 3));
            checkColumn.Name = ContractQuote.DecodeCachedString(869981229, 3, 1);
            checkColumn.SortIndicator = SortIndicator.None;
            descriptionColumn.AllowEdit = false;
            descriptionColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            descriptionColumn.ColumnSortMode = ColumnSortMode.None;
            resources.ApplyResources(descriptionColumn, ItemGridControl.ReadResourceName(3, '\u009D', 2125340983, 13L));
            descriptionColumn.Name = IBAccountParametersPanel.DecodeString(417368443, '\u001D', 7);
            descriptionColumn.ReadOnly = true;
            descriptionColumn.SortIndicator = SortIndicator.None;
            controls.settingsPanel.CanvasColor = System.Drawing.Color.Empty;
            controls.settingsPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            controls.settingsPanel.Controls.Add(controls.layoutPanel);
            controls.settingsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(controls.settingsPanel, OptionChainSelectionSnapshot.DecodeTypeString(typeof(ContractCache.ExpiryResolver), 838803649, '=', 1));
            controls.settingsPanel.Name = OptionChainSelectionSnapshot.DecodeTypeString(typeof(IB.IBDataFeed.BarFunctions), 838803656, '\u0011', 8);
            controls.settingsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            controls.settingsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            controls.settingsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            controls.settingsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            controls.settingsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            controls.settingsPanel.Style.GradientAngle = 90;
            controls.refreshTimer.Enabled = true;
            controls.refreshTimer.Interval = 250;
            resources.ApplyResources(this, OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943445, 5));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(controls.settingsPanel);
            DoubleBuffered = true;
            ForeColor = System.Drawing.Color.Black;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ItemGridControl.ReadResourceName(1, '¨', 2125341168, 9L);
            TopMost = true;
            controls.layoutPanel.ResumeLayout(false);
            controls.layoutPanel.PerformLayout();
            controls.settingsPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        static ExpirySelectionForm()
        {
            // Runs once, before the first instance is created or any static member is used.
            SymbolDetailsPanel.RegisterResourceResolver();
        }

        public List<OptionChainSelectionSnapshot> GetSelectedOptions() => controls.accountItems;

        private void SetSelectedOptions(List<OptionChainSelectionSnapshot> value) => controls.accountItems = value;

        /// <summary>
        /// Adds a handler without a lock: it combines the handlers it read and swaps them in only
        /// if the field still holds that value, retrying when another thread changed it in between.
        /// </summary>
        public void AddConfirmedHandler(EventHandler<EventArgs> handler)
        {
            EventHandler<EventArgs> current = controls.settingsChanged, previous;
            do
            {
                previous = current;
                var combined = (EventHandler<EventArgs>)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref controls.settingsChanged, combined, previous);
            } while (current != previous);
        }

        /// <summary>
        /// Lock-free removal in the same way as AddConfirmedHandler; removing a handler that was
        /// never added leaves the delegate unchanged.
        /// </summary>
        public void RemoveConfirmedHandler(EventHandler<EventArgs> handler)
        {
            EventHandler<EventArgs> current = controls.settingsChanged, previous;
            do
            {
                previous = current;
                var remaining = (EventHandler<EventArgs>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref controls.settingsChanged, remaining, previous);
            } while (current != previous);
        }
    }
}
