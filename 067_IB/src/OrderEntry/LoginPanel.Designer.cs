namespace OrderEntry
{
    partial class LoginPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label userNameLabel;
        private System.Windows.Forms.Label otpSecretLabel;
        private beeUI.beeTableLayoutPanel smallLayoutPanel;
        private System.Windows.Forms.Label passwordLabel;
        private DevComponents.DotNetBar.Controls.TextBoxX passwordTextBox;
        private DevComponents.DotNetBar.Controls.TextBoxX otpSecretTextBox;
        private SymbolDetailsPanel.ControlGroup controlGroup = new SymbolDetailsPanel.ControlGroup();

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginPanel));
            this.userNameLabel = new System.Windows.Forms.Label();
            this.otpSecretLabel = new System.Windows.Forms.Label();
            this.smallLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.controlGroup.LotSizeBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.passwordTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.otpSecretTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.controlGroup.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.smallLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.userNameLabel, "label1");
            this.userNameLabel.Cursor = IBAccountParametersPanel.GetCursor('\u00A0', 172);
            this.userNameLabel.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.otpSecretLabel, "label2");
            this.otpSecretLabel.Cursor = IBAccountParametersPanel.GetCursor('2', 62);
            this.otpSecretLabel.Name = "label2";
            // 
            // tlpCredentialsPanelSmall
            // 
            resources.ApplyResources(this.smallLayoutPanel, "tlpCredentialsPanelSmall");
            this.smallLayoutPanel.Controls.Add(this.otpSecretLabel, 0, 1);
            this.smallLayoutPanel.Controls.Add(this.userNameLabel, 0, 0);
            this.smallLayoutPanel.Controls.Add(this.passwordLabel, 3, 0);
            this.smallLayoutPanel.Controls.Add(this.controlGroup.LotSizeBox, 1, 0);
            this.smallLayoutPanel.Controls.Add(this.passwordTextBox, 4, 0);
            this.smallLayoutPanel.Controls.Add(this.otpSecretTextBox, 1, 1);
            this.smallLayoutPanel.Name = "tlpCredentialsPanelSmall";
            // 
            // label3
            // 
            resources.ApplyResources(this.passwordLabel, "label3");
            this.passwordLabel.Name = "label3";
            // 
            // txtUsername
            // 
            // 
            // 
            // 
            this.controlGroup.LotSizeBox.Border.Class = "TextBoxBorder";
            this.controlGroup.LotSizeBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.smallLayoutPanel.SetColumnSpan(this.controlGroup.LotSizeBox, 2);
            resources.ApplyResources(this.controlGroup.LotSizeBox, "txtUsername");
            this.controlGroup.LotSizeBox.Name = "txtUsername";
            this.controlGroup.LotSizeBox.PreventEnterBeep = true;
            this.controlGroup.LotSizeBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UserNameTextBox_KeyUp);
            // 
            // txtPassword
            // 
            // 
            // 
            // 
            this.passwordTextBox.Border.Class = "TextBoxBorder";
            this.passwordTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.smallLayoutPanel.SetColumnSpan(this.passwordTextBox, 2);
            resources.ApplyResources(this.passwordTextBox, "txtPassword");
            this.passwordTextBox.Name = "txtPassword";
            this.passwordTextBox.PreventEnterBeep = true;
            this.passwordTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PasswordTextBox_KeyUp);
            // 
            // txtOtpSecret
            // 
            // 
            // 
            // 
            this.otpSecretTextBox.Border.Class = "TextBoxBorder";
            this.otpSecretTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.smallLayoutPanel.SetColumnSpan(this.otpSecretTextBox, 2);
            resources.ApplyResources(this.otpSecretTextBox, "txtOtpSecret");
            this.otpSecretTextBox.Name = "txtOtpSecret";
            this.otpSecretTextBox.PreventEnterBeep = true;
            this.otpSecretTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OtpSecretTextBox_KeyUp);
            // 
            // tlpCredentialsPanelLarge
            // 
            resources.ApplyResources(this.controlGroup.LayoutPanel, "tlpCredentialsPanelLarge");
            this.controlGroup.LayoutPanel.Name = "tlpCredentialsPanelLarge";
            // 
            // frmCredentials
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.smallLayoutPanel);
            this.Controls.Add(this.controlGroup.LayoutPanel);
            this.Name = "frmCredentials";
            this.smallLayoutPanel.ResumeLayout(false);
            this.smallLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
