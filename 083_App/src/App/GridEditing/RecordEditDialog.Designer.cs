namespace App.GridEditing
{
  partial class RecordEditDialog
  {
    /// <summary>
    /// Variabile di progettazione necessaria.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Pulire le risorse in uso.
    /// </summary>
    /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Codice generato da Progettazione componenti

    /// <summary>
    /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
    /// il contenuto del metodo con l'editor di codice.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordEditDialog));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.beeTableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.label23 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.txtName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cmbInstrument = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1.SuspendLayout();
            this.beeTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.beeTableLayoutPanel1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // beeTableLayoutPanel1
            // 
            resources.ApplyResources(this.beeTableLayoutPanel1, "beeTableLayoutPanel1");
            this.beeTableLayoutPanel1.Controls.Add(this.label23, 1, 1);
            this.beeTableLayoutPanel1.Controls.Add(this.label26, 1, 2);
            this.beeTableLayoutPanel1.Controls.Add(this.label24, 1, 3);
            this.beeTableLayoutPanel1.Controls.Add(this.txtName, 2, 2);
            this.beeTableLayoutPanel1.Controls.Add(this.cmbInstrument, 2, 3);
            this.beeTableLayoutPanel1.Controls.Add(this.btnOk, 2, 5);
            this.beeTableLayoutPanel1.Controls.Add(this.btnCancel, 3, 5);
            this.beeTableLayoutPanel1.Name = "beeTableLayoutPanel1";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.beeTableLayoutPanel1.SetColumnSpan(this.label23, 3);
            this.label23.Name = "label23";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // txtName
            // 
            // 
            // 
            // 
            this.txtName.Border.Class = "TextBoxBorder";
            this.txtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.beeTableLayoutPanel1.SetColumnSpan(this.txtName, 2);
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.PreventEnterBeep = true;
            // 
            // cmbInstrument
            // 
            this.beeTableLayoutPanel1.SetColumnSpan(this.cmbInstrument, 2);
            this.cmbInstrument.DisplayMember = "Text";
            resources.ApplyResources(this.cmbInstrument, "cmbInstrument");
            this.cmbInstrument.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbInstrument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInstrument.FormattingEnabled = true;
            this.cmbInstrument.Name = "cmbInstrument";
            this.cmbInstrument.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // RecordEditDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRetentionNew";
            this.panelEx1.ResumeLayout(false);
            this.beeTableLayoutPanel1.ResumeLayout(false);
            this.beeTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion

    private DevComponents.DotNetBar.PanelEx panelEx1;
    private beeUI.beeTableLayoutPanel beeTableLayoutPanel1;
    private DevComponents.DotNetBar.ButtonX btnOk;
    private DevComponents.DotNetBar.ButtonX btnCancel;
    private System.Windows.Forms.Label label23;
    private System.Windows.Forms.Label label26;
    private System.Windows.Forms.Label label24;
    private DevComponents.DotNetBar.Controls.TextBoxX txtName;
    private DevComponents.DotNetBar.Controls.ComboBoxEx cmbInstrument;
  }
}
