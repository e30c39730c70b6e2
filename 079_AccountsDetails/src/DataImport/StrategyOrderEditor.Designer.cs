namespace DataImport
{
    partial class StrategyOrderEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Designer generated code

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyOrderEditor));
            this.tlpOrderDetails = new beeUI.beeTableLayoutPanel();
            this.lblBondAccount = new System.Windows.Forms.Label();
            this.lblDossier = new System.Windows.Forms.Label();
            this.lblDerivativeAccount = new System.Windows.Forms.Label();
            this.lblCashAccount = new System.Windows.Forms.Label();
            this.lblAccountTrader = new System.Windows.Forms.Label();
            this.cmbBAccounts = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbCashAccounts = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbDossiers = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbDerivativeAccounts = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbAccountTraders = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tlpOrderDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpOrderDetails
            // 
            resources.ApplyResources(this.tlpOrderDetails, "tlpOrderDetails");
            this.tlpOrderDetails.Controls.Add(this.lblBondAccount, 0, 1);
            this.tlpOrderDetails.Controls.Add(this.lblDossier, 0, 2);
            this.tlpOrderDetails.Controls.Add(this.lblDerivativeAccount, 0, 4);
            this.tlpOrderDetails.Controls.Add(this.lblCashAccount, 0, 3);
            this.tlpOrderDetails.Controls.Add(this.lblAccountTrader, 0, 5);
            this.tlpOrderDetails.Controls.Add(this.cmbBAccounts, 1, 1);
            this.tlpOrderDetails.Controls.Add(this.cmbCashAccounts, 1, 3);
            this.tlpOrderDetails.Controls.Add(this.cmbDossiers, 1, 2);
            this.tlpOrderDetails.Controls.Add(this.cmbDerivativeAccounts, 1, 4);
            this.tlpOrderDetails.Controls.Add(this.cmbAccountTraders, 1, 5);
            this.tlpOrderDetails.Name = "tlpOrderDetails";
            // 
            // lblBondAccount
            // 
            resources.ApplyResources(this.lblBondAccount, "lblBondAccount");
            this.lblBondAccount.Name = "lblBondAccount";
            // 
            // lblDossier
            // 
            resources.ApplyResources(this.lblDossier, "lblDossier");
            this.lblDossier.Name = "lblDossier";
            // 
            // lblDerivativeAccount
            // 
            resources.ApplyResources(this.lblDerivativeAccount, "lblDerivativeAccount");
            this.lblDerivativeAccount.Name = "lblDerivativeAccount";
            // 
            // lblCashAccount
            // 
            resources.ApplyResources(this.lblCashAccount, "lblCashAccount");
            this.lblCashAccount.Name = "lblCashAccount";
            // 
            // lblAccountTrader
            // 
            resources.ApplyResources(this.lblAccountTrader, "lblAccountTrader");
            this.lblAccountTrader.Name = "lblAccountTrader";
            // 
            // cmbBAccounts
            // 
            this.cmbBAccounts.DisplayMember = "Text";
            resources.ApplyResources(this.cmbBAccounts, "cmbBAccounts");
            this.cmbBAccounts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBAccounts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBAccounts.FormattingEnabled = true;
            this.cmbBAccounts.Name = "cmbBAccounts";
            this.cmbBAccounts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbBAccounts.SelectedIndexChanged += new System.EventHandler(this.cmbBAccounts_SelectedIndexChanged);
            // 
            // cmbCashAccounts
            // 
            this.cmbCashAccounts.DisplayMember = "Text";
            resources.ApplyResources(this.cmbCashAccounts, "cmbCashAccounts");
            this.cmbCashAccounts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCashAccounts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCashAccounts.FormattingEnabled = true;
            this.cmbCashAccounts.Name = "cmbCashAccounts";
            this.cmbCashAccounts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbDossiers
            // 
            this.cmbDossiers.DisplayMember = "Text";
            resources.ApplyResources(this.cmbDossiers, "cmbDossiers");
            this.cmbDossiers.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDossiers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDossiers.FormattingEnabled = true;
            this.cmbDossiers.Name = "cmbDossiers";
            this.cmbDossiers.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbDossiers.SelectedIndexChanged += new System.EventHandler(this.cmbDossiers_SelectedIndexChanged);
            // 
            // cmbDerivativeAccounts
            // 
            this.cmbDerivativeAccounts.DisplayMember = "Text";
            resources.ApplyResources(this.cmbDerivativeAccounts, "cmbDerivativeAccounts");
            this.cmbDerivativeAccounts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDerivativeAccounts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDerivativeAccounts.FormattingEnabled = true;
            this.cmbDerivativeAccounts.Name = "cmbDerivativeAccounts";
            this.cmbDerivativeAccounts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbAccountTraders
            // 
            this.cmbAccountTraders.DisplayMember = "Text";
            resources.ApplyResources(this.cmbAccountTraders, "cmbAccountTraders");
            this.cmbAccountTraders.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbAccountTraders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccountTraders.FormattingEnabled = true;
            this.cmbAccountTraders.Name = "cmbAccountTraders";
            this.cmbAccountTraders.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // StrategyOrderEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tlpOrderDetails);
            this.DoubleBuffered = true;
            this.Name = "frmClassicOrder_OrderParameters";
            this.tlpOrderDetails.ResumeLayout(false);
            this.tlpOrderDetails.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private beeUI.beeTableLayoutPanel tlpOrderDetails;
        private System.Windows.Forms.Label lblBondAccount;
        private System.Windows.Forms.Label lblDossier;
        private System.Windows.Forms.Label lblDerivativeAccount;
        private System.Windows.Forms.Label lblCashAccount;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbBAccounts;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbCashAccounts;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbDossiers;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbDerivativeAccounts;
        private System.Windows.Forms.Label lblAccountTrader;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbAccountTraders;
    }
}
