using System;
using beeUI;
using DataFeed;
using SaxoBank;

namespace SymbolSearch
{
    using SymbolSelection = DataFeed.SymbolSelection;
    internal sealed class AccountSettingsControl : BookSettingsControl
    {
        private SaxoBank.SaxoBank m_broker;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx m_pnl_settingsPanel;
        private beeTableLayoutPanel m_tlp_AccountSelection;
        private System.Windows.Forms.Label m_lbl_AccountSelection;
        private DevComponents.DotNetBar.Controls.ComboBoxEx m_cmb_accountSelection;

        public AccountSettingsControl(SaxoBank.SaxoBank broker, SymbolSelection symbolSelection)
            : base(symbolSelection)
        {
            InitializeComponent();

            this.m_broker = broker;

            this.m_cmb_accountSelection.BeginUpdate();

            try
            {
                this.m_cmb_accountSelection.Items.Clear();

                if (broker != null && broker.m_accountDetails != null)
                {
                    string selectedAccountKey = string.Empty;

                    if (symbolSelection != null && symbolSelection.BrokerOrderParameters != null)
                    {
                        selectedAccountKey = symbolSelection.BrokerOrderParameters.AccountKey;
                    }

                    AccountDetails selectedAccount = null;

                    foreach (AccountDetails details in broker.m_accountDetails)
                    {
                        if (details != null)
                        {
                            this.m_cmb_accountSelection.Items.Add(details as AccountDetails);

                            if (details.AccountKey == selectedAccountKey)
                            {
                                selectedAccount = details as AccountDetails;
                            }
                        }
                    }

                    this.m_cmb_accountSelection.SelectedIndex = -1;

                    if (selectedAccount != null)
                    {
                        int selectedIndex = this.m_cmb_accountSelection.Items.IndexOf(selectedAccount as AccountDetails);

                        if (selectedIndex >= 0)
                        {
                            this.m_cmb_accountSelection.SelectedIndex = selectedIndex;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                zalneBex.Logger.DFSaxo.Error(e);
            }
            finally
            {
                this.m_cmb_accountSelection.EndUpdate();
            }

            this.m_cmb_accountSelection.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
        }

        void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_symbol == null)
            {
                return;
            }

            AccountDetails selectedAccount = this.m_cmb_accountSelection.SelectedItem as AccountDetails;

            if (selectedAccount == null)
            {
                return;
            }

            m_symbol.BrokerOrderParameters = selectedAccount.GetBrokerOrderParameters();

            FireSettingsChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_pnl_settingsPanel = new DevComponents.DotNetBar.PanelEx();
            this.m_tlp_AccountSelection = new beeTableLayoutPanel();
            this.m_lbl_AccountSelection = new System.Windows.Forms.Label();
            this.m_cmb_accountSelection = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.m_pnl_settingsPanel.SuspendLayout();
            this.m_tlp_AccountSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pnl_settingsPanel
            // 
            this.m_pnl_settingsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.m_pnl_settingsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_pnl_settingsPanel.Controls.Add(this.m_tlp_AccountSelection);
            this.m_pnl_settingsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.m_pnl_settingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnl_settingsPanel.Location = new System.Drawing.Point(0, 0);
            this.m_pnl_settingsPanel.Name = "m_pnl_settingsPanel";
            this.m_pnl_settingsPanel.Size = new System.Drawing.Size(250, 28);
            this.m_pnl_settingsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_pnl_settingsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.m_pnl_settingsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.m_pnl_settingsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.m_pnl_settingsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.m_pnl_settingsPanel.Style.GradientAngle = 90;
            this.m_pnl_settingsPanel.TabIndex = 9;
            // 
            // m_tlp_AccountSelection
            // 
            this.m_tlp_AccountSelection.ColumnCount = 2;
            this.m_tlp_AccountSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.m_tlp_AccountSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlp_AccountSelection.Controls.Add(this.m_lbl_AccountSelection, 0, 0);
            this.m_tlp_AccountSelection.Controls.Add(this.m_cmb_accountSelection, 1, 0);
            this.m_tlp_AccountSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlp_AccountSelection.Location = new System.Drawing.Point(0, 0);
            this.m_tlp_AccountSelection.Name = "m_tlp_AccountSelection";
            this.m_tlp_AccountSelection.RowCount = 1;
            this.m_tlp_AccountSelection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlp_AccountSelection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlp_AccountSelection.Size = new System.Drawing.Size(250, 28);
            this.m_tlp_AccountSelection.TabIndex = 0;
            // 
            // m_lbl_AccountSelection
            // 
            this.m_lbl_AccountSelection.AutoSize = true;
            this.m_lbl_AccountSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbl_AccountSelection.Location = new System.Drawing.Point(3, 0);
            this.m_lbl_AccountSelection.Name = "m_lbl_AccountSelection";
            this.m_lbl_AccountSelection.Size = new System.Drawing.Size(74, 28);
            this.m_lbl_AccountSelection.TabIndex = 0;
            this.m_lbl_AccountSelection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_cmb_accountSelection
            // 
            this.m_cmb_accountSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cmb_accountSelection.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_cmb_accountSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmb_accountSelection.FormattingEnabled = true;
            this.m_cmb_accountSelection.ItemHeight = 17;
            this.m_cmb_accountSelection.Location = new System.Drawing.Point(83, 3);
            this.m_cmb_accountSelection.Name = "m_cmb_accountSelection";
            this.m_cmb_accountSelection.Size = new System.Drawing.Size(164, 23);
            this.m_cmb_accountSelection.Sorted = true;
            this.m_cmb_accountSelection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_cmb_accountSelection.TabIndex = 1;
            // 
            // AccountSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_pnl_settingsPanel);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AccountSelectionControl";
            this.Size = new System.Drawing.Size(250, 28);
            this.m_pnl_settingsPanel.ResumeLayout(false);
            this.m_tlp_AccountSelection.ResumeLayout(false);
            this.m_tlp_AccountSelection.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }


}
