using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using IxroLio.Search.Engine;

namespace Ui.Helpers
{
    /// <summary>
    /// Panel that edits the admin parameters for the best search results, optionally inheriting
    /// them from a master strategy. It also shows the expected result count.
    /// </summary>
    internal sealed class PayoffSettingsPanel : UserControl
    {
        private IContainer components;

        private SearchParameters parameters;

        private SearchStrategyAdminParameters adminParameters;

        private SearchMasterStrategy masterStrategy;

        private int resultCount;

        private TransparentPanel overlayPanel;

        private beeTableLayoutPanel tableLayoutPanelInputs;

        private Label labelGroupByUnderlying;

        private Label labelAutoOpen;

        private Label labelNumBestResults;

        private Label labelAutoSave;

        private Label labelManualOrders;

        private Label labelIgnoreSessions;

        private Label labelAutoAddToPortfolio;

        private Label labelPortfolioName;

        private Label labelProfitLossPrice;

        private Label labelResultCountCaption;

        private Label labelResultCount;

        private CheckBoxX checkBoxUseMasterSettings;

        private CheckBoxX checkBoxAutoOpen;

        private CheckBoxX checkBoxAutoSave;

        private IntegerInput integerInputNumBestResults;

        private CheckBoxX checkBoxGroupByUnderlying;

        private CheckBoxX checkBoxManualOrders;

        private CheckBoxX checkBoxIgnoreSessions;

        private CheckBoxX checkBoxAutoAddToPortfolio;

        private TextBoxX textBoxPortfolioName;

        private ComboBoxEx comboBoxProfitLossPrice;

        private PanelEx panelMain;

        public PayoffSettingsPanel()
        {
            InitializeComponent();
            // The items are added in the order 0, 1, 2, 3, 6, 4, so an item's list index differs
            // from its enum value for the last two entries. Select and read entries by value
            // through ComboItem, never by index.
            comboBoxProfitLossPrice.BeginUpdate();
            comboBoxProfitLossPrice.Items.Clear();
            beeUI.ComboItem.AddComboItem(comboBoxProfitLossPrice, ((ProfitLossPrice)0).ToString(), 0);
            beeUI.ComboItem.AddComboItem(comboBoxProfitLossPrice, ((ProfitLossPrice)1).ToString(), 1);
            beeUI.ComboItem.AddComboItem(comboBoxProfitLossPrice, ((ProfitLossPrice)2).ToString(), 2);
            beeUI.ComboItem.AddComboItem(comboBoxProfitLossPrice, ((ProfitLossPrice)3).ToString(), 3);
            beeUI.ComboItem.AddComboItem(comboBoxProfitLossPrice, ((ProfitLossPrice)6).ToString(), 6);
            beeUI.ComboItem.AddComboItem(comboBoxProfitLossPrice, ((ProfitLossPrice)4).ToString(), 4);
            // Index 3 holds the item with value 3. That is the default selection before any admin
            // parameters are loaded.
            if (comboBoxProfitLossPrice.Items.Count > 3)
            {
                comboBoxProfitLossPrice.SelectedIndex = 3;
            }

            comboBoxProfitLossPrice.EndUpdate();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchParameters Parameters
        {
            get
            {
                return parameters;
            }
            // Assigning parameters refreshes the controls, because the result count depends on the
            // underlyings list.
            set
            {
                parameters = value;
                UpdateControls();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchStrategyAdminParameters AdminParameters
        {
            get
            {
                return adminParameters;
            }
            private set
            {
                adminParameters = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SearchMasterStrategy MasterStrategy
        {
            get
            {
                return masterStrategy;
            }
            set
            {
                masterStrategy = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasOverlay
        {
            get
            {
                return overlayPanel != null;
            }
            set
            {
                SetOverlay(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ResultCount
        {
            get
            {
                return resultCount;
            }
            private set
            {
                resultCount = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ShowSizeRow
        {
            get
            {
                return labelResultCount.Visible;
            }
            set
            {
                ApplyShowSizeRow(value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ShowFilterRow
        {
            get
            {
                return checkBoxUseMasterSettings.Visible;
            }
            set
            {
                ApplyShowFilterRow(value);
            }
        }

        /// <summary>
        /// Writes the panel state into AdminParameters. It does nothing when no parameters are
        /// loaded. With master settings checked, it copies the master's values instead of the
        /// controls' values. If the master or its parameters are null, it does nothing at all and
        /// the current values stay.
        /// </summary>
        public void SaveSettings()
        {
            if (AdminParameters == null)
            {
                return;
            }

            if (checkBoxUseMasterSettings.Checked)
            {
                if (MasterStrategy == null || MasterStrategy.AdminParameters == null)
                {
                    return;
                }

                SearchStrategyAdminParameters master = MasterStrategy.AdminParameters;
                AdminParameters.GroupByUnderlying = master.GroupByUnderlying;
                AdminParameters.AutoOpenBestResults = master.AutoOpenBestResults;
                AdminParameters.NumBestResults = master.NumBestResults;
                AdminParameters.AutoSaveBestResults = master.AutoSaveBestResults;
                AdminParameters.CanExecuteManualOrders = master.CanExecuteManualOrders;
                AdminParameters.IgnoreSessions = master.IgnoreSessions;
                AdminParameters.AutoAddToPortfolio = master.AutoAddToPortfolio;
                AdminParameters.PortfolioName = master.PortfolioName;
                AdminParameters.PLPrice = master.PLPrice;
                return;
            }

            AdminParameters.GroupByUnderlying = checkBoxGroupByUnderlying.Checked;
            AdminParameters.AutoOpenBestResults = checkBoxAutoOpen.Checked;
            AdminParameters.NumBestResults = integerInputNumBestResults.Value;
            AdminParameters.AutoSaveBestResults = checkBoxAutoSave.Checked;
            // ActivePlugins is cleared only when the panel's own settings are saved. The master
            // branch above leaves it untouched.
            AdminParameters.ActivePlugins.Clear();
            AdminParameters.CanExecuteManualOrders = checkBoxManualOrders.Checked;
            AdminParameters.IgnoreSessions = checkBoxIgnoreSessions.Checked;
            // A portfolio name is kept only when both auto-save and auto-add are on. Otherwise
            // both fields are reset, so a stale name never survives with auto-add off.
            if (checkBoxAutoSave.Checked)
            {
                AdminParameters.AutoAddToPortfolio = checkBoxAutoAddToPortfolio.Checked;
                if (checkBoxAutoAddToPortfolio.Checked)
                {
                    AdminParameters.PortfolioName = textBoxPortfolioName.Text.Trim();
                }
                else
                {
                    AdminParameters.PortfolioName = string.Empty;
                }
            }
            else
            {
                AdminParameters.AutoAddToPortfolio = false;
                AdminParameters.PortfolioName = string.Empty;
            }

            // The second argument is 3, the same value the constructor selects by default.
            AdminParameters.PLPrice = (ProfitLossPrice)beeUI.ComboItem.GetComboValue(comboBoxProfitLossPrice, 3);
        }

        /// <summary>
        /// The same object is kept, not a copy, so SaveSettings later writes straight into the
        /// caller's instance.
        /// </summary>
        public void LoadAdminParameters(ref SearchStrategyAdminParameters value)
        {
            AdminParameters = value;
            UpdateControls();
        }

        private void UpdateControls()
        {
            if (AdminParameters == null)
            {
                return;
            }

            // Load order matters. AutoOpenChanged below sets the manual-orders box to the opposite
            // of auto-open, so manual orders must be assigned after it or the stored value is
            // overwritten.
            checkBoxGroupByUnderlying.Checked = AdminParameters.GroupByUnderlying;
            checkBoxAutoOpen.Checked = AdminParameters.AutoOpenBestResults;
            integerInputNumBestResults.Value = AdminParameters.NumBestResults;
            checkBoxAutoSave.Checked = AdminParameters.AutoSaveBestResults;
            AutoOpenChanged(checkBoxAutoOpen, EventArgs.Empty);
            checkBoxManualOrders.Checked = AdminParameters.CanExecuteManualOrders;
            checkBoxIgnoreSessions.Checked = AdminParameters.IgnoreSessions;
            if (AdminParameters.AutoSaveBestResults)
            {
                checkBoxAutoAddToPortfolio.Checked = AdminParameters.AutoAddToPortfolio;
                AutoAddToPortfolioChanged(null, EventArgs.Empty);
                if (AdminParameters.AutoAddToPortfolio)
                {
                    textBoxPortfolioName.Text = AdminParameters.PortfolioName;
                }
                else
                {
                    textBoxPortfolioName.Text = string.Empty;
                }
            }
            else
            {
                checkBoxAutoAddToPortfolio.Checked = false;
                AutoAddToPortfolioChanged(null, EventArgs.Empty);
                textBoxPortfolioName.Text = string.Empty;
            }

            beeUI.ComboItem.SetComboItem(comboBoxProfitLossPrice, (int)AdminParameters.PLPrice);
            UpdateSizeLabel();
            // This runs last so that, with master settings in use, it disables the inputs the
            // earlier handlers may have re-enabled.
            UseMasterSettingsChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// The overlay fills panelMain and is added on top of its existing controls. Hiding removes
        /// and disposes it, and HasOverlay then reports false.
        /// </summary>
        private void SetOverlay(bool show)
        {
            if (show)
            {
                TransparentPanel transparentPanel = new TransparentPanel();
                transparentPanel.Dock = DockStyle.Fill;
                overlayPanel = transparentPanel;
                panelMain.Controls.Add(overlayPanel);
                overlayPanel.Refresh();
                return;
            }

            if (overlayPanel != null)
            {
                panelMain.Controls.Remove(overlayPanel);
                overlayPanel.Dispose();
                overlayPanel = null;
            }
        }

        /// <summary>
        /// The height of 22 matches the designer's style for the count row. Zero collapses the row
        /// while keeping the table's row indices unchanged.
        /// </summary>
        private void ApplyShowSizeRow(bool show)
        {
            labelResultCountCaption.Visible = show;
            labelResultCount.Visible = show;
            int row = tableLayoutPanelInputs.GetRow(labelResultCount);
            float height = show ? 22f : 0f;
            tableLayoutPanelInputs.RowStyles[row].Height = height;
        }

        /// <summary>
        /// Showing the row also checks the master-settings box, and hiding it unchecks the box.
        /// Toggling visibility therefore switches between inherited and own settings. Row height 28
        /// is used when shown and 0 collapses it.
        /// </summary>
        private void ApplyShowFilterRow(bool show)
        {
            checkBoxUseMasterSettings.Visible = show;
            int row = tableLayoutPanelInputs.GetRow(checkBoxUseMasterSettings);
            float height = show ? 28f : 0f;
            tableLayoutPanelInputs.RowStyles[row].Height = height;
            checkBoxUseMasterSettings.Checked = show;
            UseMasterSettingsChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// The count uses the stored GroupByUnderlying, not the checkbox. Toggling the box shows
        /// the new grouping only after the parameters are saved and reloaded. For example, grouped
        /// with 5 best results and 3 underlyings gives 15. Grouped with auto-open off, or with no
        /// underlyings list, gives 0. Ungrouped, it is just the number of best results.
        /// </summary>
        public void UpdateSizeLabel()
        {
            if (AdminParameters == null)
            {
                return;
            }

            if (!AdminParameters.GroupByUnderlying)
            {
                ResultCount = integerInputNumBestResults.Value;
            }
            else if (Parameters == null || Parameters.Underlyings == null || !checkBoxAutoOpen.Checked)
            {
                ResultCount = 0;
            }
            else
            {
                ResultCount = integerInputNumBestResults.Value * Parameters.Underlyings.Count;
            }

            labelResultCount.Text = ResultCount.ToString();
        }

        /// <summary>
        /// Auto-open drives the count, auto-save and the whole portfolio chain. AutoSaveChanged
        /// cascades into AutoAddToPortfolioChanged, so one call refreshes every dependent control.
        /// Turning auto-open on also clears manual orders, and turning it off checks them.
        /// </summary>
        private void AutoOpenChanged(object sender, EventArgs e)
        {
            integerInputNumBestResults.Enabled = checkBoxAutoOpen.Checked;
            checkBoxAutoSave.Enabled = checkBoxAutoOpen.Checked;
            AutoSaveChanged(this, EventArgs.Empty);
            labelNumBestResults.Enabled = checkBoxAutoOpen.Checked;
            labelAutoSave.Enabled = checkBoxAutoOpen.Checked;
            checkBoxManualOrders.Checked = !checkBoxAutoOpen.Checked;
            UpdateSizeLabel();
        }

        private void AutoAddToPortfolioChanged(object sender, EventArgs e)
        {
            labelPortfolioName.Enabled = checkBoxAutoAddToPortfolio.Checked;
            textBoxPortfolioName.Enabled = checkBoxAutoAddToPortfolio.Checked;
        }

        private void AutoSaveChanged(object sender, EventArgs e)
        {
            labelAutoAddToPortfolio.Enabled = checkBoxAutoSave.Checked;
            checkBoxAutoAddToPortfolio.Enabled = checkBoxAutoSave.Checked;
            AutoAddToPortfolioChanged(null, EventArgs.Empty);
        }

        private void GroupByUnderlyingChanged(object sender, EventArgs e)
        {
            UpdateSizeLabel();
        }

        private void NumBestResultsChanged(object sender, EventArgs e)
        {
            UpdateSizeLabel();
        }

        /// <summary>
        /// When checked, every input is disabled except this checkbox and the result count row.
        /// When unchecked, all inputs are first enabled, then the dependent handlers run again to
        /// disable whatever an unchecked parent still governs. Dropping those calls would leave the
        /// dependent inputs enabled.
        /// </summary>
        private void UseMasterSettingsChanged(object sender, EventArgs e)
        {
            if (checkBoxUseMasterSettings.Checked)
            {
                foreach (Control control in tableLayoutPanelInputs.Controls)
                {
                    control.Enabled = control == checkBoxUseMasterSettings || control == labelResultCount || control == labelResultCountCaption;
                }

                return;
            }

            foreach (Control control in tableLayoutPanelInputs.Controls)
            {
                control.Enabled = true;
            }

            // This call also resets the manual-orders box from auto-open, so unchecking master
            // settings can change that value.
            AutoOpenChanged(null, EventArgs.Empty);
            AutoSaveChanged(null, EventArgs.Empty);
            AutoAddToPortfolioChanged(null, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tableLayoutPanelInputs = new beeTableLayoutPanel();
            labelGroupByUnderlying = new Label();
            labelAutoOpen = new Label();
            labelNumBestResults = new Label();
            labelAutoSave = new Label();
            labelManualOrders = new Label();
            labelIgnoreSessions = new Label();
            labelAutoAddToPortfolio = new Label();
            labelPortfolioName = new Label();
            labelResultCountCaption = new Label();
            labelResultCount = new Label();
            labelProfitLossPrice = new Label();
            checkBoxUseMasterSettings = new CheckBoxX();
            checkBoxAutoOpen = new CheckBoxX();
            checkBoxAutoSave = new CheckBoxX();
            integerInputNumBestResults = new IntegerInput();
            checkBoxGroupByUnderlying = new CheckBoxX();
            checkBoxManualOrders = new CheckBoxX();
            checkBoxIgnoreSessions = new CheckBoxX();
            checkBoxAutoAddToPortfolio = new CheckBoxX();
            textBoxPortfolioName = new TextBoxX();
            comboBoxProfitLossPrice = new ComboBoxEx();
            panelMain = new PanelEx();
            tableLayoutPanelInputs.SuspendLayout();
            ((ISupportInitialize)integerInputNumBestResults).BeginInit();
            panelMain.SuspendLayout();
            SuspendLayout();
            tableLayoutPanelInputs.BackColor = SearchSettingsControl.ComputeStateColor(408, 481);
            tableLayoutPanelInputs.ColumnCount = 4;
            tableLayoutPanelInputs.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayoutPanelInputs.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 75f));
            tableLayoutPanelInputs.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 75f));
            tableLayoutPanelInputs.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayoutPanelInputs.Controls.Add(labelGroupByUnderlying, 0, 5);
            tableLayoutPanelInputs.Controls.Add(labelAutoOpen, 0, 2);
            tableLayoutPanelInputs.Controls.Add(labelNumBestResults, 0, 4);
            tableLayoutPanelInputs.Controls.Add(labelAutoSave, 0, 3);
            tableLayoutPanelInputs.Controls.Add(labelManualOrders, 0, 6);
            tableLayoutPanelInputs.Controls.Add(labelIgnoreSessions, 0, 7);
            tableLayoutPanelInputs.Controls.Add(labelAutoAddToPortfolio, 0, 8);
            tableLayoutPanelInputs.Controls.Add(labelPortfolioName, 0, 9);
            tableLayoutPanelInputs.Controls.Add(labelResultCountCaption, 0, 12);
            tableLayoutPanelInputs.Controls.Add(labelResultCount, 2, 12);
            tableLayoutPanelInputs.Controls.Add(labelProfitLossPrice, 0, 10);
            tableLayoutPanelInputs.Controls.Add(checkBoxUseMasterSettings, 1, 0);
            tableLayoutPanelInputs.Controls.Add(checkBoxAutoOpen, 2, 2);
            tableLayoutPanelInputs.Controls.Add(checkBoxAutoSave, 2, 3);
            tableLayoutPanelInputs.Controls.Add(integerInputNumBestResults, 2, 4);
            tableLayoutPanelInputs.Controls.Add(checkBoxGroupByUnderlying, 2, 5);
            tableLayoutPanelInputs.Controls.Add(checkBoxManualOrders, 2, 6);
            tableLayoutPanelInputs.Controls.Add(checkBoxIgnoreSessions, 2, 7);
            tableLayoutPanelInputs.Controls.Add(checkBoxAutoAddToPortfolio, 2, 8);
            tableLayoutPanelInputs.Controls.Add(textBoxPortfolioName, 2, 9);
            tableLayoutPanelInputs.Controls.Add(comboBoxProfitLossPrice, 2, 10);
            tableLayoutPanelInputs.Dock = DockStyle.Fill;
            tableLayoutPanelInputs.Location = new Point(0, 0);
            tableLayoutPanelInputs.Name = "tableLayoutPanelInputs";
            tableLayoutPanelInputs.RowCount = 13;
            tableLayoutPanelInputs.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            tableLayoutPanelInputs.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanelInputs.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            tableLayoutPanelInputs.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            tableLayoutPanelInputs.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            tableLayoutPanelInputs.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            tableLayoutPanelInputs.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            tableLayoutPanelInputs.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            tableLayoutPanelInputs.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            tableLayoutPanelInputs.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            tableLayoutPanelInputs.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            tableLayoutPanelInputs.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanelInputs.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
            tableLayoutPanelInputs.Size = new Size(509, 351);
            tableLayoutPanelInputs.TabIndex = 0;
            labelGroupByUnderlying.AutoSize = true;
            tableLayoutPanelInputs.SetColumnSpan(labelGroupByUnderlying, 2);
            labelGroupByUnderlying.Dock = DockStyle.Fill;
            labelGroupByUnderlying.Location = new Point(3, 124);
            labelGroupByUnderlying.Name = "label_boxLayout";
            labelGroupByUnderlying.Size = new Size(248, 26);
            labelGroupByUnderlying.TabIndex = 0;
            labelGroupByUnderlying.Text = "oboxLayout";
            labelGroupByUnderlying.TextAlign = ContentAlignment.MiddleRight;
            labelAutoOpen.AutoSize = true;
            tableLayoutPanelInputs.SetColumnSpan(labelAutoOpen, 2);
            labelAutoOpen.Dock = DockStyle.Fill;
            labelAutoOpen.Location = new Point(3, 46);
            labelAutoOpen.Name = "label_underlying";
            labelAutoOpen.Size = new Size(248, 26);
            labelAutoOpen.TabIndex = 1;
            labelAutoOpen.Text = "urderlying";
            labelAutoOpen.TextAlign = ContentAlignment.MiddleRight;
            labelNumBestResults.AutoSize = true;
            tableLayoutPanelInputs.SetColumnSpan(labelNumBestResults, 2);
            labelNumBestResults.Dock = DockStyle.Fill;
            labelNumBestResults.Location = new Point(3, 98);
            labelNumBestResults.Name = "label_DTEMin";
            labelNumBestResults.Size = new Size(248, 26);
            labelNumBestResults.TabIndex = 2;
            labelNumBestResults.Text = "dteMinmax";
            labelNumBestResults.TextAlign = ContentAlignment.MiddleRight;
            labelAutoSave.AutoSize = true;
            tableLayoutPanelInputs.SetColumnSpan(labelAutoSave, 2);
            labelAutoSave.Dock = DockStyle.Fill;
            labelAutoSave.Location = new Point(3, 72);
            labelAutoSave.Name = "label_DTEMax";
            labelAutoSave.Size = new Size(248, 26);
            labelAutoSave.TabIndex = 3;
            labelAutoSave.Text = "label4";
            labelAutoSave.TextAlign = ContentAlignment.MiddleRight;
            labelManualOrders.AutoSize = true;
            tableLayoutPanelInputs.SetColumnSpan(labelManualOrders, 2);
            labelManualOrders.Dock = DockStyle.Fill;
            labelManualOrders.Location = new Point(3, 150);
            labelManualOrders.Name = "label_boxExpiration";
            labelManualOrders.Size = new Size(248, 26);
            labelManualOrders.TabIndex = 11;
            labelManualOrders.Text = "label5";
            labelManualOrders.TextAlign = ContentAlignment.MiddleRight;
            labelIgnoreSessions.AutoSize = true;
            tableLayoutPanelInputs.SetColumnSpan(labelIgnoreSessions, 2);
            labelIgnoreSessions.Dock = DockStyle.Fill;
            labelIgnoreSessions.Location = new Point(3, 176);
            labelIgnoreSessions.Name = "label_boxProfitLoss";
            labelIgnoreSessions.Size = new Size(248, 26);
            labelIgnoreSessions.TabIndex = 63;
            labelIgnoreSessions.Text = "label6";
            labelIgnoreSessions.TextAlign = ContentAlignment.MiddleRight;
            labelAutoAddToPortfolio.AutoSize = true;
            tableLayoutPanelInputs.SetColumnSpan(labelAutoAddToPortfolio, 2);
            labelAutoAddToPortfolio.Dock = DockStyle.Fill;
            labelAutoAddToPortfolio.Location = new Point(3, 202);
            labelAutoAddToPortfolio.Name = "label_boxStrikes";
            labelAutoAddToPortfolio.Size = new Size(248, 26);
            labelAutoAddToPortfolio.TabIndex = 66;
            labelAutoAddToPortfolio.Text = "label7";
            labelAutoAddToPortfolio.TextAlign = ContentAlignment.MiddleRight;
            labelPortfolioName.AutoSize = true;
            tableLayoutPanelInputs.SetColumnSpan(labelPortfolioName, 2);
            labelPortfolioName.Dock = DockStyle.Fill;
            labelPortfolioName.Location = new Point(3, 228);
            labelPortfolioName.Name = "label_boxUnderlyings";
            labelPortfolioName.Size = new Size(248, 26);
            labelPortfolioName.TabIndex = 67;
            labelPortfolioName.Text = "label8";
            labelPortfolioName.TextAlign = ContentAlignment.MiddleRight;
            labelResultCountCaption.AutoSize = true;
            tableLayoutPanelInputs.SetColumnSpan(labelResultCountCaption, 2);
            labelResultCountCaption.Dock = DockStyle.Fill;
            labelResultCountCaption.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelResultCountCaption.Location = new Point(3, 329);
            labelResultCountCaption.Name = "label_max";
            labelResultCountCaption.Size = new Size(248, 22);
            labelResultCountCaption.TabIndex = 68;
            labelResultCountCaption.Text = "max";
            labelResultCountCaption.TextAlign = ContentAlignment.MiddleRight;
            labelResultCount.AutoSize = true;
            tableLayoutPanelInputs.SetColumnSpan(labelResultCount, 2);
            labelResultCount.Dock = DockStyle.Fill;
            labelResultCount.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelResultCount.Location = new Point(257, 329);
            labelResultCount.Name = "label_strategyAmount";
            labelResultCount.Size = new Size(249, 22);
            labelResultCount.TabIndex = 69;
            labelResultCount.Text = "label6";
            labelResultCount.TextAlign = ContentAlignment.MiddleLeft;
            labelProfitLossPrice.AutoSize = true;
            tableLayoutPanelInputs.SetColumnSpan(labelProfitLossPrice, 2);
            labelProfitLossPrice.Dock = DockStyle.Fill;
            labelProfitLossPrice.Location = new Point(3, 254);
            labelProfitLossPrice.Name = "label_boxLegFilter";
            labelProfitLossPrice.Size = new Size(248, 26);
            labelProfitLossPrice.TabIndex = 72;
            labelProfitLossPrice.Text = "label9";
            labelProfitLossPrice.TextAlign = ContentAlignment.MiddleRight;
            checkBoxUseMasterSettings.BackgroundStyle.CornerType = eCornerType.Square;
            tableLayoutPanelInputs.SetColumnSpan(checkBoxUseMasterSettings, 2);
            checkBoxUseMasterSettings.Dock = DockStyle.Fill;
            checkBoxUseMasterSettings.Location = new Point(182, 3);
            checkBoxUseMasterSettings.Name = "checkBoxX_groupUnderlying";
            checkBoxUseMasterSettings.Size = new Size(144, 20);
            checkBoxUseMasterSettings.Style = eDotNetBarStyle.StyleManagerControlled;
            checkBoxUseMasterSettings.TabIndex = 101;
            checkBoxUseMasterSettings.Text = "ngrouplbox";
            checkBoxUseMasterSettings.CheckedChanged += UseMasterSettingsChanged;
            checkBoxAutoOpen.BackgroundStyle.CornerType = eCornerType.Square;
            checkBoxAutoOpen.Dock = DockStyle.Fill;
            checkBoxAutoOpen.Location = new Point(257, 49);
            checkBoxAutoOpen.Name = "checkBoxX_autoOpenBanner";
            checkBoxAutoOpen.Size = new Size(69, 20);
            checkBoxAutoOpen.Style = eDotNetBarStyle.StyleManagerControlled;
            checkBoxAutoOpen.TabIndex = 102;
            checkBoxAutoOpen.CheckedChanged += AutoOpenChanged;
            checkBoxAutoSave.BackgroundStyle.CornerType = eCornerType.Square;
            checkBoxAutoSave.Dock = DockStyle.Fill;
            checkBoxAutoSave.Location = new Point(257, 75);
            checkBoxAutoSave.Name = "checkBoxX_autoSaveBanner";
            checkBoxAutoSave.Size = new Size(69, 20);
            checkBoxAutoSave.Style = eDotNetBarStyle.StyleManagerControlled;
            checkBoxAutoSave.TabIndex = 103;
            checkBoxAutoSave.CheckedChanged += AutoSaveChanged;
            integerInputNumBestResults.BackgroundStyle.Class = "TableLayout-NewBoardDark";
            integerInputNumBestResults.BackgroundStyle.CornerType = eCornerType.Square;
            integerInputNumBestResults.ButtonFreeText.Shortcut = eShortcut.F2;
            tableLayoutPanelInputs.SetColumnSpan(integerInputNumBestResults, 2);
            integerInputNumBestResults.Dock = DockStyle.Fill;
            integerInputNumBestResults.Location = new Point(257, 101);
            integerInputNumBestResults.MinValue = 1;
            integerInputNumBestResults.Name = "numeric_numBestResults";
            integerInputNumBestResults.ShowUpDown = true;
            integerInputNumBestResults.Size = new Size(249, 22);
            integerInputNumBestResults.TabIndex = 104;
            integerInputNumBestResults.Value = 1;
            integerInputNumBestResults.ValueChanged += NumBestResultsChanged;
            checkBoxGroupByUnderlying.BackgroundStyle.CornerType = eCornerType.Square;
            checkBoxGroupByUnderlying.Dock = DockStyle.Fill;
            checkBoxGroupByUnderlying.Location = new Point(257, 127);
            checkBoxGroupByUnderlying.Name = "checkBoxX_autoShowForm";
            checkBoxGroupByUnderlying.Size = new Size(69, 20);
            checkBoxGroupByUnderlying.Style = eDotNetBarStyle.StyleManagerControlled;
            checkBoxGroupByUnderlying.TabIndex = 105;
            checkBoxGroupByUnderlying.CheckedChanged += GroupByUnderlyingChanged;
            checkBoxManualOrders.BackgroundStyle.CornerType = eCornerType.Square;
            checkBoxManualOrders.Dock = DockStyle.Fill;
            checkBoxManualOrders.Location = new Point(257, 153);
            checkBoxManualOrders.Name = "checkBoxXAutoTryMapUserOrders";
            checkBoxManualOrders.Size = new Size(69, 20);
            checkBoxManualOrders.Style = eDotNetBarStyle.StyleManagerControlled;
            checkBoxManualOrders.TabIndex = 106;
            checkBoxIgnoreSessions.BackgroundStyle.CornerType = eCornerType.Square;
            checkBoxIgnoreSessions.Dock = DockStyle.Fill;
            checkBoxIgnoreSessions.Location = new Point(257, 179);
            checkBoxIgnoreSessions.Name = "checkBoxXIgnoreSessions";
            checkBoxIgnoreSessions.Size = new Size(69, 20);
            checkBoxIgnoreSessions.Style = eDotNetBarStyle.StyleManagerControlled;
            checkBoxIgnoreSessions.TabIndex = 107;
            checkBoxAutoAddToPortfolio.BackgroundStyle.CornerType = eCornerType.Square;
            checkBoxAutoAddToPortfolio.Dock = DockStyle.Fill;
            checkBoxAutoAddToPortfolio.Location = new Point(257, 205);
            checkBoxAutoAddToPortfolio.Name = "checkBoxX_activatePortfolio";
            checkBoxAutoAddToPortfolio.Size = new Size(69, 20);
            checkBoxAutoAddToPortfolio.Style = eDotNetBarStyle.StyleManagerControlled;
            checkBoxAutoAddToPortfolio.TabIndex = 108;
            checkBoxAutoAddToPortfolio.CheckedChanged += AutoAddToPortfolioChanged;
            textBoxPortfolioName.Border.Class = "Dark-RoundBorders";
            textBoxPortfolioName.Border.CornerType = eCornerType.Square;
            tableLayoutPanelInputs.SetColumnSpan(textBoxPortfolioName, 2);
            textBoxPortfolioName.Dock = DockStyle.Fill;
            textBoxPortfolioName.Location = new Point(257, 231);
            textBoxPortfolioName.Name = "textBoxX_portFolioName";
            textBoxPortfolioName.PreventEnterBeep = true;
            textBoxPortfolioName.Size = new Size(249, 22);
            textBoxPortfolioName.TabIndex = 109;
            tableLayoutPanelInputs.SetColumnSpan(comboBoxProfitLossPrice, 2);
            comboBoxProfitLossPrice.DisplayMember = "text";
            comboBoxProfitLossPrice.Dock = DockStyle.Fill;
            comboBoxProfitLossPrice.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxProfitLossPrice.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxProfitLossPrice.FormattingEnabled = true;
            comboBoxProfitLossPrice.ItemHeight = 17;
            comboBoxProfitLossPrice.Location = new Point(257, 257);
            comboBoxProfitLossPrice.Name = "comboBoxEx_dtePayoffType";
            comboBoxProfitLossPrice.Size = new Size(249, 23);
            comboBoxProfitLossPrice.Style = eDotNetBarStyle.StyleManagerControlled;
            comboBoxProfitLossPrice.TabIndex = 110;
            panelMain.CanvasColor = Color.Empty;
            panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelMain.Controls.Add(tableLayoutPanelInputs);
            panelMain.DisabledBackColor = Color.Empty;
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 0);
            panelMain.Name = "panelEx1";
            panelMain.Size = new Size(509, 351);
            panelMain.Style.Alignment = StringAlignment.Center;
            panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelMain.Style.Border = eBorderType.SingleLine;
            panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelMain.Style.GradientAngle = 90;
            panelMain.TabIndex = 101;
            AutoScaleDimensions = new SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelMain);
            DoubleBuffered = true;
            Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "DataSplitEditorHost";
            Size = new Size(509, 351);
            tableLayoutPanelInputs.ResumeLayout(false);
            tableLayoutPanelInputs.PerformLayout();
            ((ISupportInitialize)integerInputNumBestResults).EndInit();
            panelMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct ControlGroup
        {
            internal ObservableCollection<SymbolSelection> SymbolSelections;

            internal List<SymbolSelection> SymbolList;

            internal Dictionary<string, renlaVel.Dividends> DividendsBySymbol;

            internal Dictionary<string, TradingClassFilter> ClassFilters;

            internal beeSuperGrid Grid;

            internal ContextMenuStrip ContextMenu;

            internal ToolStripSeparator MenuSeparator;

            internal ToolStripMenuItem MenuItem;
        }
    }
}
