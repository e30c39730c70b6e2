/*
 * Runs a small modal dialog that collects one line of text and, optionally, a checked list of five
 * broker entries. The constructor fills the list with items tagged by BrokersColumns values, all
 * checked, and hides the list when asked. The key handlers send Enter and Escape either to the
 * next control, to okButton_Click or to cancel. okButton_Click keeps the dialog open until its
 * checks pass, then copies each item's checked state into loginData and closes with
 * DialogResult.OK. Callers read GetInputText and loginData after an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ComboEditing
{
    internal sealed class DataLoginForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Set once from the constructor argument. It decides whether Enter in the text box moves
        /// to the list or submits, and whether okButton_Click reads and validates the list.
        /// </summary>
        private bool showBrokers = true;

        /// <summary>
        /// okButton_Click writes its five flags only when the list is shown. When the list is
        /// hidden, the flags keep whatever values StyleApplier starts with.
        /// </summary>
        public StyleApplier loginData = new StyleApplier();

        private IContainer components;

        #region " ReadOnly Properties "

        [System.Runtime.CompilerServices.SpecialName()]
        public string GetInputText()
        {
            return inputTextBox.Text;
        }

        #endregion

        #region " Constructors "

        public DataLoginForm(bool m)
        {
            InitializeComponent();
            // The icon is optional: it is loaded only if a file exists at this path under the
            // application base directory, otherwise the form keeps its default icon.
            string iconPath = string.Concat(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Properties.Resources.Ⴍ(2042843744, null, 8), FormText.ႠႭ(7, 1083013945, 26));
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }
            inputTextBox.Text = string.Empty;
            inputTextBox.KeyUp += inputTextBox_KeyUp;

            showBrokers = m;
            // Each item's Tag holds its BrokersColumns value, and okButton_Click switches on that
            // Tag rather than on item text or position.
            brokerList.Items.Clear();

            ListViewItem barchartItem = new ListViewItem(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(3, 11L, null, 539267065));
            barchartItem.Checked = true;
            barchartItem.Tag = BrokerGridPanel.BrokersColumns.BARCHART;
            brokerList.Items.Add(barchartItem);

            ListViewItem iwItem = new ListViewItem(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(5, 6L, null, 539267044));
            iwItem.Checked = true;
            iwItem.Tag = BrokerGridPanel.BrokersColumns.IW;
            brokerList.Items.Add(iwItem);

            ListViewItem ibItem = new ListViewItem(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(1, 14L, null, 539267053));
            ibItem.Checked = true;
            ibItem.Tag = BrokerGridPanel.BrokersColumns.IB;
            brokerList.Items.Add(ibItem);

            ListViewItem zenvirelItem = new ListViewItem(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(4, 15L, null, 539266050));
            zenvirelItem.Checked = true;
            zenvirelItem.Tag = BrokerGridPanel.BrokersColumns.ZENVIREL;
            brokerList.Items.Add(zenvirelItem);

            brokerList.Items.Add(new ListViewItem(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(0, 2L, null, 539266062)) { Checked = true, Tag = BrokerGridPanel.BrokersColumns.T3 });
            brokerList.KeyUp += brokerList_KeyUp;

            // Hiding the broker row means more than hiding the controls. Row 2's height is set to
            // 0 so the layout collapses, and the form shrinks to 120 pixels tall.
            if (showBrokers == false)
            {
                brokersLabel.Visible = false;
                brokerList.Visible = false;
                layoutPanel.RowStyles[2].Height = 0;
                Height = 120;
            }
        }

        #endregion

        #region " Controlhandlers "

        /// <summary>
        /// Enter moves focus on to the broker list when it is shown, so the user checks brokers
        /// before submitting. With the list hidden, Enter submits straight away. Escape cancels
        /// from either state.
        /// </summary>
        private void inputTextBox_KeyUp(object m, KeyEventArgs @as)
        {
            if (@as.KeyCode == Keys.Return)
            {
                if (showBrokers)
                {
                    brokerList.Focus();
                }
                else
                {
                    okButton_Click(this, EventArgs.Empty);
                }
            }
            if (@as.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Enter here runs the same validation as the OK button, so an empty text box or a list
        /// with nothing checked keeps the dialog open.
        /// </summary>
        private void brokerList_KeyUp(object m, KeyEventArgs @as)
        {
            if (@as.KeyCode == Keys.Return)
            {
                okButton_Click(this, EventArgs.Empty);
            }
            if (@as.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
        }

        private void okButton_Click(object m, EventArgs @as)
        {
            // An empty text box is rejected without a message. Focus returns to it and the dialog
            // stays open.
            if (string.IsNullOrEmpty(inputTextBox.Text))
            {
                inputTextBox.Focus();
                return;
            }
            if (showBrokers == true)
            {
                bool anyChecked = false;
                // Items with a null Tag are skipped. For each tagged item, its checked state is
                // both OR-ed into anyChecked and copied into the loginData flag its tag maps to.
                // For example, with only IB checked: IsVisible becomes true, the other four flags
                // become false, and anyChecked becomes true.
                foreach (object entry in brokerList.Items)
                {
                    ListViewItem item = entry as ListViewItem;
                    if (item != null && item.Tag != null)
                    {
                        anyChecked |= item.Checked;
                        BrokerGridPanel.BrokersColumns broker = (BrokerGridPanel.BrokersColumns)item.Tag;
                        switch (broker)
                        {
                            case BrokerGridPanel.BrokersColumns.BARCHART:
                                {
                                    loginData.IsActive = item.Checked;
                                    break;
                                }

                            case BrokerGridPanel.BrokersColumns.IB:
                                {
                                    loginData.IsVisible = item.Checked;
                                    break;
                                }

                            case BrokerGridPanel.BrokersColumns.IW:
                                {
                                    loginData.IsReady = item.Checked;
                                    break;
                                }

                            case BrokerGridPanel.BrokersColumns.ZENVIREL:
                                {
                                    loginData.IsEnabled = item.Checked;
                                    break;
                                }

                            case BrokerGridPanel.BrokersColumns.T3:
                                {
                                    loginData.IsLoaded = item.Checked;
                                    break;
                                }
                        }
                    }
                }

                // If every item is unchecked, the flags have already been written, but the dialog
                // stays open with focus on the list.
                if (anyChecked == false)
                {
                    brokerList.Focus();
                    return;
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region " Constructhandlers "
        /// <summary>
        /// Releases the components container only when disposing from managed code, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool m)
        {
            if (m == true)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(m);
        }
        #endregion

        #region " InitializeComponent "

        private DevComponents.DotNetBar.PanelEx mainPanel;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private Label titleLabel;
        private DevComponents.DotNetBar.Controls.TextBoxX inputTextBox;
        private DevComponents.DotNetBar.ButtonX okButton;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private Label brokersLabel;
        private beeUI.beeCheckBoxList brokerList;

        /// <summary>
        /// Builds the control tree inside a suspended layout. The main panel hosts the table
        /// layout, which places the label and text box in row 1, the broker label and list in row
        /// 2, and the OK and Cancel buttons in row 4. The Cancel button closes through its
        /// DialogResult, with no handler. The OK button runs okButton_Click.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataLoginForm));
            mainPanel = new DevComponents.DotNetBar.PanelEx();
            layoutPanel = new beeUI.beeTableLayoutPanel();
            titleLabel = new Label();
            inputTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            okButton = new DevComponents.DotNetBar.ButtonX();
            cancelButton = new DevComponents.DotNetBar.ButtonX();
            brokersLabel = new Label();
            brokerList = new beeUI.beeCheckBoxList();
            mainPanel.SuspendLayout();
            layoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // mainPanel
            // 
            mainPanel.CanvasColor = Color.Empty;
            mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            mainPanel.Controls.Add(layoutPanel);
            mainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(mainPanel, SymbolManager2.Properties.Resources.Ⴍ(2042843655, null, 8));
            mainPanel.Name = SymbolManager2.Properties.Resources.Ⴍ(2042843657, null, 6);
            mainPanel.Style.Alignment = StringAlignment.Center;
            mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            mainPanel.Style.GradientAngle = 90;
            // 
            // layoutPanel
            // 
            resources.ApplyResources(layoutPanel, SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193366, 8, typeof(CommissionEntryForm), 2));
            layoutPanel.Controls.Add(titleLabel, 1, 1);
            layoutPanel.Controls.Add(inputTextBox, 2, 1);
            layoutPanel.Controls.Add(okButton, 3, 4);
            layoutPanel.Controls.Add(cancelButton, 4, 4);
            layoutPanel.Controls.Add(brokersLabel, 1, 2);
            layoutPanel.Controls.Add(brokerList, 2, 2);
            layoutPanel.Name = SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193364, 0, typeof(GridElementLookup), 0);
            // 
            // titleLabel
            // 
            resources.ApplyResources(titleLabel, SymbolManager2.Resources.Forms.FormLegend.Ⴃ(5, 6L, null, 539264718));
            titleLabel.Name = SymbolManager2.Resources.Forms.FormLegend.Ⴃ(5, 12L, null, 539264718);
            // 
            // inputTextBox
            // 
            inputTextBox.Border.Class = EditEventGetter.Ⴗ(7, 376851700, null);
            inputTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(inputTextBox, 3);
            resources.ApplyResources(inputTextBox, BrokerCostForm.DecodeString(0, 10L, 1351609314));
            inputTextBox.Name = BrokerCostForm.DecodeString(4, 15L, 1351609318);
            inputTextBox.PreventEnterBeep = true;
            // 
            // okButton
            // 
            okButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(okButton, SymbolManager2.Properties.Resources.Ⴍ(2042844134, null, 6));
            okButton.Name = SymbolManager2.Properties.Resources.Ⴍ(2042844136, null, 8);
            okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            okButton.Click += okButton_Click;
            // 
            // cancelButton
            // 
            cancelButton.AccessibleRole = AccessibleRole.PushButton;
            cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(cancelButton, BrokerCostForm.DecodeString(3, 12L, 1351608951));
            cancelButton.Name = BrokerCostForm.DecodeString(8, 11L, 1351608956);
            cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // brokersLabel
            // 
            resources.ApplyResources(brokersLabel, EditEventGetter.Ⴗ(4, 376851691, null));
            brokersLabel.Name = EditEventGetter.Ⴗ(1, 376851694, null);
            // 
            // brokerList
            // 
            brokerList.Border.Class = ColumnMappingWizard.DecodeString(5, null, 1188770324);
            brokerList.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            brokerList.CheckBoxes = true;
            layoutPanel.SetColumnSpan(brokerList, 3);
            brokerList.DisabledBackColor = Color.Empty;
            resources.ApplyResources(brokerList, FormText.ႠႭ(0, 1083014483, 13));
            brokerList.HeaderStyle = ColumnHeaderStyle.None;
            brokerList.MultiSelect = false;
            brokerList.Name = FormText.ႠႭ(5, 1083014486, 12);
            layoutPanel.SetRowSpan(brokerList, 2);
            brokerList.UseCompatibleStateImageBehavior = false;
            brokerList.View = System.Windows.Forms.View.Details;
            // 
            // DataLoginForm
            // 
            resources.ApplyResources(this, SymbolManager2.Resources.Forms.FormLegend.Ⴃ(3, 14L, null, 539264716));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainPanel);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857195411, 3, typeof(FormHelper.Ⴐ), 2);
            mainPanel.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
