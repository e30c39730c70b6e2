namespace App.Selection
{
    sealed partial class BrokerSelectionForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblBond;
        private System.Windows.Forms.Label lblMifidServices;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbBond;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbOrderRoute;
        private DevComponents.DotNetBar.SuperTabControl sctc;
        private DevComponents.DotNetBar.SuperTabControlPanel sctPredefined;
        private DevComponents.DotNetBar.SuperTabItem tbPredefined;
        private DevComponents.DotNetBar.SuperTabItem tbMenu;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrokerSelectionForm));
            barMain = new beeUI.beeTableLayoutPanel();
            this.gbTransactionMemo = new DevComponents.DotNetBar.Controls.GroupPanel();
            panOptions = new DevComponents.DotNetBar.PanelEx();
            tabMIFID = new beeUI.beeTableLayoutPanel();
            lblBond = new System.Windows.Forms.Label();
            lblDossier = new System.Windows.Forms.Label();
            lblCashAccount = new System.Windows.Forms.Label();
            lblOrderRoute = new System.Windows.Forms.Label();
            lblMifidServices = new System.Windows.Forms.Label();
            cbBond = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            cbDossier = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            cbCashAccount = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            cbOrderRoute = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            cbMifidService = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            sctc = new DevComponents.DotNetBar.SuperTabControl();
            sctPredefined = new DevComponents.DotNetBar.SuperTabControlPanel();
            tbPredefined = new DevComponents.DotNetBar.SuperTabItem();
            sctMenu = new DevComponents.DotNetBar.SuperTabControlPanel();
            tbMenu = new DevComponents.DotNetBar.SuperTabItem();
            tabSetPanel = new DevComponents.DotNetBar.PanelEx();
            barMain.SuspendLayout();
            this.gbTransactionMemo.SuspendLayout();
            panOptions.SuspendLayout();
            tabMIFID.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)sctc).BeginInit();
            sctc.SuspendLayout();
            tabSetPanel.SuspendLayout();
            SuspendLayout();
            // 
            // barMain
            // 
            resources.ApplyResources(barMain, "barMain");
            barMain.Controls.Add(this.gbTransactionMemo, 0, 0);
            barMain.Controls.Add(sctc, 0, 1);
            barMain.Name = "barMain";
            // 
            // gbTransactionMemo
            // 
            this.gbTransactionMemo.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbTransactionMemo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gbTransactionMemo.Controls.Add(panOptions);
            this.gbTransactionMemo.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.gbTransactionMemo, "gbTransactionMemo");
            this.gbTransactionMemo.Name = "gbTransactionMemo";
            // 
            // 
            // 
            this.gbTransactionMemo.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbTransactionMemo.Style.BackColorGradientAngle = 90;
            this.gbTransactionMemo.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbTransactionMemo.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbTransactionMemo.Style.BorderBottomWidth = 1;
            this.gbTransactionMemo.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbTransactionMemo.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbTransactionMemo.Style.BorderLeftWidth = 1;
            this.gbTransactionMemo.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbTransactionMemo.Style.BorderRightWidth = 1;
            this.gbTransactionMemo.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbTransactionMemo.Style.BorderTopWidth = 1;
            this.gbTransactionMemo.Style.CornerDiameter = 4;
            this.gbTransactionMemo.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbTransactionMemo.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbTransactionMemo.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbTransactionMemo.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbTransactionMemo.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbTransactionMemo.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // panOptions
            // 
            panOptions.CanvasColor = System.Drawing.SystemColors.Control;
            panOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panOptions.Controls.Add(tabMIFID);
            panOptions.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(panOptions, "panOptions");
            panOptions.Name = "panOptions";
            // 
            // tabMIFID
            // 
            tabMIFID.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(tabMIFID, "tabMIFID");
            tabMIFID.Controls.Add(lblBond, 0, 1);
            tabMIFID.Controls.Add(lblDossier, 2, 1);
            tabMIFID.Controls.Add(lblCashAccount, 4, 1);
            tabMIFID.Controls.Add(lblOrderRoute, 0, 2);
            tabMIFID.Controls.Add(lblMifidServices, 2, 2);
            tabMIFID.Controls.Add(cbBond, 1, 1);
            tabMIFID.Controls.Add(cbDossier, 3, 1);
            tabMIFID.Controls.Add(cbCashAccount, 5, 1);
            tabMIFID.Controls.Add(cbOrderRoute, 1, 2);
            tabMIFID.Controls.Add(cbMifidService, 3, 2);
            tabMIFID.Name = "tabMIFID";
            // 
            // lblBond
            // 
            resources.ApplyResources(lblBond, "lblBond");
            lblBond.Name = "lblBond";
            // 
            // lblDossier
            // 
            resources.ApplyResources(lblDossier, "lblDossier");
            lblDossier.Name = "lblDossier";
            // 
            // lblCashAccount
            // 
            resources.ApplyResources(lblCashAccount, "lblCashAccount");
            lblCashAccount.Name = "lblCashAccount";
            // 
            // lblOrderRoute
            // 
            resources.ApplyResources(lblOrderRoute, "lblOrderRoute");
            lblOrderRoute.Name = "lblOrderRoute";
            // 
            // lblMifidServices
            // 
            resources.ApplyResources(lblMifidServices, "lblMifidServices");
            lblMifidServices.Name = "lblMifidServices";
            // 
            // cbBond
            // 
            cbBond.DisplayMember = "Text";
            resources.ApplyResources(cbBond, "cbBond");
            cbBond.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbBond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbBond.FormattingEnabled = true;
            cbBond.Name = "cbBond";
            cbBond.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbDossier
            // 
            cbDossier.DisplayMember = "Text";
            resources.ApplyResources(cbDossier, "cbDossier");
            cbDossier.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbDossier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbDossier.FormattingEnabled = true;
            cbDossier.Name = "cbDossier";
            cbDossier.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbCashAccount
            // 
            cbCashAccount.DisplayMember = "Text";
            resources.ApplyResources(cbCashAccount, "cbCashAccount");
            cbCashAccount.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbCashAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbCashAccount.FormattingEnabled = true;
            cbCashAccount.Name = "cbCashAccount";
            cbCashAccount.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbOrderRoute
            // 
            cbOrderRoute.DisplayMember = "Text";
            resources.ApplyResources(cbOrderRoute, "cbOrderRoute");
            cbOrderRoute.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbOrderRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbOrderRoute.FormattingEnabled = true;
            cbOrderRoute.Name = "cbOrderRoute";
            cbOrderRoute.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbMifidService
            // 
            cbMifidService.DisplayMember = "Text";
            resources.ApplyResources(cbMifidService, "cbMifidService");
            cbMifidService.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbMifidService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbMifidService.FormattingEnabled = true;
            cbMifidService.Name = "cbMifidService";
            cbMifidService.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // sctc
            // 
            // 
            // 
            // 
            // 
            // 
            // 
            sctc.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            sctc.ControlBox.MenuBox.Name = "";
            sctc.ControlBox.Name = "";
            sctc.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { sctc.ControlBox.MenuBox, sctc.ControlBox.CloseBox });
            sctc.Controls.Add(sctPredefined);
            sctc.Controls.Add(sctMenu);
            resources.ApplyResources(sctc, "sctc");
            sctc.Name = "sctc";
            sctc.ReorderTabsEnabled = true;
            sctc.SelectedTabIndex = 0;
            sctc.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] { tbPredefined, tbMenu });
            sctc.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // sctPredefined
            // 
            resources.ApplyResources(sctPredefined, "sctPredefined");
            sctPredefined.Name = "sctPredefined";
            sctPredefined.TabItem = tbPredefined;
            // 
            // tbPredefined
            // 
            tbPredefined.AttachedControl = sctPredefined;
            tbPredefined.GlobalItem = false;
            tbPredefined.Name = "tbPredefined";
            tbPredefined.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Green;
            resources.ApplyResources(tbPredefined, "tbPredefined");
            // 
            // sctMenu
            // 
            resources.ApplyResources(sctMenu, "sctMenu");
            sctMenu.Name = "sctMenu";
            sctMenu.TabItem = tbMenu;
            // 
            // tbMenu
            // 
            tbMenu.AttachedControl = sctMenu;
            tbMenu.GlobalItem = false;
            tbMenu.Name = "tbMenu";
            tbMenu.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Yellow;
            resources.ApplyResources(tbMenu, "tbMenu");
            // 
            // tabSetPanel
            // 
            tabSetPanel.CanvasColor = System.Drawing.Color.Empty;
            tabSetPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            tabSetPanel.Controls.Add(barMain);
            tabSetPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(tabSetPanel, "tabSetPanel");
            tabSetPanel.Name = "tabSetPanel";
            tabSetPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            tabSetPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            tabSetPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            tabSetPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            tabSetPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            tabSetPanel.Style.GradientAngle = 90;
            // 
            // BrokerSelectionForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tabSetPanel);
            MinimizeBox = false;
            Name = "BrokerSelectionForm";
            barMain.ResumeLayout(false);
            this.gbTransactionMemo.ResumeLayout(false);
            panOptions.ResumeLayout(false);
            tabMIFID.ResumeLayout(false);
            tabMIFID.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)sctc).EndInit();
            sctc.ResumeLayout(false);
            tabSetPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblDossier;
        private System.Windows.Forms.Label lblCashAccount;
        private System.Windows.Forms.Label lblOrderRoute;
        private beeUI.beeTableLayoutPanel barMain;
        private DevComponents.DotNetBar.Controls.GroupPanel gbTransactionMemo;
        private beeUI.beeTableLayoutPanel tabMIFID;
        private DevComponents.DotNetBar.PanelEx panOptions;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbDossier;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbCashAccount;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbMifidService;
        private DevComponents.DotNetBar.SuperTabControlPanel sctMenu;
        private DevComponents.DotNetBar.PanelEx tabSetPanel;
    }
}
