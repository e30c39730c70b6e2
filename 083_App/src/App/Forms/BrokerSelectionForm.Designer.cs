namespace App.Forms
{
  sealed partial class BrokerSelectionForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrokerSelectionForm));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tlpMain = new beeUI.beeTableLayoutPanel();
            this.lName = new System.Windows.Forms.Label();
            this.tbName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.lBrokers = new System.Windows.Forms.Label();
            this.lvBrokers = new beeUI.beeCheckBoxList();
            this.panelEx1.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tlpMain);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(11L, 224314374, null, 5));
            this.panelEx1.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(1L, 224314371, null, 0);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, DataFeedForm.LookupText(3L, 0, 851694391));
            this.tlpMain.Controls.Add(this.lName, 1, 1);
            this.tlpMain.Controls.Add(this.tbName, 2, 1);
            this.tlpMain.Controls.Add(this.btnOk, 3, 4);
            this.tlpMain.Controls.Add(this.btnCancel, 4, 4);
            this.tlpMain.Controls.Add(this.lBrokers, 1, 2);
            this.tlpMain.Controls.Add(this.lvBrokers, 2, 2);
            this.tlpMain.Name = DataFeedForm.LookupText(9L, 8, 851694399);
            // 
            // lName
            // 
            resources.ApplyResources(this.lName, StringLookup.GetText(961374073, null, 7, 14L));
            this.lName.Name = StringLookup.GetText(961374077, null, 3, 5L);
            // 
            // tbName
            // 
            this.tbName.Border.Class = DataFeedForm2.DecodeText(9, 1071696310, 3);
            this.tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tlpMain.SetColumnSpan(this.tbName, 3);
            resources.ApplyResources(this.tbName, DataFeedForm2.DecodeText(17, 1071697156, 5));
            this.tbName.Name = DataFeedForm2.DecodeText(29, 1071697158, 7);
            this.tbName.PreventEnterBeep = true;
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, DataFeedForm2.DecodeText(28, 1071695873, 6));
            this.btnOk.Name = DataFeedForm2.DecodeText(30, 1071695872, 7);
            this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, DataFeedForm.LookupText(7L, 5, 851694390));
            this.btnCancel.Name = DataFeedForm.LookupText(8L, 1, 851694386);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lBrokers
            // 
            resources.ApplyResources(this.lBrokers, SymbolComboHelper.DecryptString(1814564114, 1, 10L, '\u008D'));
            this.lBrokers.Name = SymbolComboHelper.DecryptString(1814564115, 0, 3L, '£');
            // 
            // lvBrokers
            // 
            this.lvBrokers.Border.Class = DataFeedForm2.DecodeText(2, 1071694150, 6);
            this.lvBrokers.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvBrokers.CheckBoxes = true;
            this.tlpMain.SetColumnSpan(this.lvBrokers, 3);
            this.lvBrokers.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lvBrokers, DataFeedForm.LookupText(14L, 4, 851693689));
            this.lvBrokers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvBrokers.MultiSelect = false;
            this.lvBrokers.Name = DataFeedForm.LookupText(0L, 0, 851693693);
            this.tlpMain.SetRowSpan(this.lvBrokers, 2);
            this.lvBrokers.UseCompatibleStateImageBehavior = false;
            this.lvBrokers.View = System.Windows.Forms.View.Details;
            // 
            // BrokerSelectionForm
            // 
            resources.ApplyResources(this, StringLookup.GetText(961374067, null, 5, 2L));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = DataFeedForm.LookupText(1L, 1, 851695804);
            this.panelEx1.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);
    }

    #endregion

    private DevComponents.DotNetBar.PanelEx panelEx1;
    private beeUI.beeTableLayoutPanel tlpMain;
    private System.Windows.Forms.Label lName;
    private DevComponents.DotNetBar.Controls.TextBoxX tbName;
    private DevComponents.DotNetBar.ButtonX btnOk;
    private DevComponents.DotNetBar.ButtonX btnCancel;
    private System.Windows.Forms.Label lBrokers;
    private beeUI.beeCheckBoxList lvBrokers;
  }
}
