namespace SymbolSearch
{
    partial class LoginPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginPanel));
            this.tblLayout = new beeUI.beeTableLayoutPanel();
            this.lblEnvironment = new System.Windows.Forms.Label();
            this.cboEnvironment = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.envTestEnvironment = new DevComponents.Editors.ComboItem();
            this.envGlobalProduction = new DevComponents.Editors.ComboItem();
            this.chkUseSessionAccessToken = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tblLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblLayout
            // 
            resources.ApplyResources(this.tblLayout, "tblLayout");
            this.tblLayout.Controls.Add(this.lblEnvironment, 0, 0);
            this.tblLayout.Controls.Add(this.cboEnvironment, 1, 0);
            this.tblLayout.Controls.Add(this.chkUseSessionAccessToken, 1, 1);
            this.tblLayout.Name = "tblLayout";
            // 
            // lblEnvironment
            // 
            resources.ApplyResources(this.lblEnvironment, "lblEnvironment");
            this.lblEnvironment.Name = "lblEnvironment";
            // 
            // cboEnvironment
            // 
            this.tblLayout.SetColumnSpan(this.cboEnvironment, 4);
            this.cboEnvironment.DisplayMember = "Text";
            resources.ApplyResources(this.cboEnvironment, "cboEnvironment");
            this.cboEnvironment.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboEnvironment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEnvironment.FormattingEnabled = true;
            this.cboEnvironment.Items.AddRange(new object[] {
            this.envTestEnvironment,
            this.envGlobalProduction});
            this.cboEnvironment.Name = "cboEnvironment";
            this.cboEnvironment.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // envTestEnvironment
            // 
            resources.ApplyResources(this.envTestEnvironment, "envTestEnvironment");
            // 
            // envGlobalProduction
            // 
            resources.ApplyResources(this.envGlobalProduction, "envGlobalProduction");
            // 
            // chkUseSessionAccessToken
            // 
            this.chkUseSessionAccessToken.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tblLayout.SetColumnSpan(this.chkUseSessionAccessToken, 4);
            resources.ApplyResources(this.chkUseSessionAccessToken, "chkUseSessionAccessToken");
            this.chkUseSessionAccessToken.Name = "chkUseSessionAccessToken";
            this.chkUseSessionAccessToken.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // LoginPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tblLayout);
            this.Name = "FrmLogin";
            this.tblLayout.ResumeLayout(false);
            this.tblLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private beeUI.beeTableLayoutPanel tblLayout;
        private System.Windows.Forms.Label lblEnvironment;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboEnvironment;
        private DevComponents.Editors.ComboItem envTestEnvironment;
        private DevComponents.Editors.ComboItem envGlobalProduction;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkUseSessionAccessToken;
    }
}
