using beeUI;
using DevComponents.DotNetBar;

namespace veltaNix
{
	partial class FrmAlertEditor
	{
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAlertEditor));
            this.Table1 = new beeTableLayoutPanel();
            this.lblExplicacao = new System.Windows.Forms.Label();
            this.lbExempleSound = new System.Windows.Forms.Label();
            this.btOk = new DevComponents.DotNetBar.ButtonX();
            this.btCancel = new DevComponents.DotNetBar.ButtonX();
            this.lblNome = new System.Windows.Forms.Label();
            this.ckbSpeech = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.Label19 = new System.Windows.Forms.Label();
            this.lbType = new System.Windows.Forms.Label();
            this.btSound_Play = new DevComponents.DotNetBar.ButtonX();
            this.ButtonX4 = new DevComponents.DotNetBar.ButtonX();
            this.cmbType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.txtNota = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbxSound = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btBuscaAlarme = new DevComponents.DotNetBar.ButtonX();
            this.PanelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.Table1.SuspendLayout();
            this.PanelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Table1
            // 
            this.Table1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.Table1, "Table1");
            this.Table1.Controls.Add(this.lblExplicacao, 0, 1);
            this.Table1.Controls.Add(this.lbExempleSound, 0, 2);
            this.Table1.Controls.Add(this.btOk, 3, 7);
            this.Table1.Controls.Add(this.btCancel, 4, 7);
            this.Table1.Controls.Add(this.lblNome, 0, 0);
            this.Table1.Controls.Add(this.ckbSpeech, 2, 5);
            this.Table1.Controls.Add(this.Label19, 0, 4);
            this.Table1.Controls.Add(this.lbType, 1, 3);
            this.Table1.Controls.Add(this.btSound_Play, 6, 4);
            this.Table1.Controls.Add(this.ButtonX4, 5, 4);
            this.Table1.Controls.Add(this.cmbType, 2, 1);
            this.Table1.Controls.Add(this.txtNota, 2, 3);
            this.Table1.Controls.Add(this.tbxSound, 2, 4);
            this.Table1.Controls.Add(this.btBuscaAlarme, 4, 4);
            this.Table1.Name = "Table1";
            // 
            // lblExplicacao
            // 
            resources.ApplyResources(this.lblExplicacao, "lblExplicacao");
            this.Table1.SetColumnSpan(this.lblExplicacao, 2);
            this.lblExplicacao.Name = "lblExplicacao";
            // 
            // lbExempleSound
            // 
            resources.ApplyResources(this.lbExempleSound, "lbExempleSound");
            this.Table1.SetColumnSpan(this.lbExempleSound, 2);
            this.lbExempleSound.Name = "lbExempleSound";
            // 
            // btBuscaAlarme
            // 
            this.btBuscaAlarme.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btBuscaAlarme, "btBuscaAlarme");
            this.btBuscaAlarme.Name = "btBuscaAlarme";
            this.btBuscaAlarme.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btBuscaAlarme.Click += new System.EventHandler(this.btFolderAlert_Click);
            // 
            // lblNome
            // 
            resources.ApplyResources(this.lblNome, "lblNome");
            this.Table1.SetColumnSpan(this.lblNome, 5);
            this.lblNome.Name = "lblNome";
            // 
            // ckbSpeech
            // 
            // 
            // 
            // 
            this.ckbSpeech.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Table1.SetColumnSpan(this.ckbSpeech, 5);
            resources.ApplyResources(this.ckbSpeech, "ckbSpeech");
            this.ckbSpeech.Name = "ckbSpeech";
            // 
            // ButtonX4
            // 
            this.ButtonX4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ButtonX4, "ButtonX4");
            this.ButtonX4.Image = ((System.Drawing.Image)(resources.GetObject("ButtonX4.Image")));
            this.ButtonX4.Name = "ButtonX4";
            this.ButtonX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ButtonX4.Click += new System.EventHandler(this.btSound_Reset_Click);
            // 
            // Label19
            // 
            resources.ApplyResources(this.Label19, "Label19");
            this.Table1.SetColumnSpan(this.Label19, 2);
            this.Label19.Name = "Label19";
            // 
            // lbType
            // 
            resources.ApplyResources(this.lbType, "lbType");
            this.lbType.Name = "lbType";
            // 
            // btCancel
            // 
            this.btCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Table1.SetColumnSpan(this.btCancel, 3);
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btOk
            // 
            this.btOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btOk, "btOk");
            this.btOk.Name = "btOk";
            this.btOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btOk.Click += new System.EventHandler(this.DoAccept);
            // 
            // cmbType
            // 
            this.Table1.SetColumnSpan(this.cmbType, 5);
            this.cmbType.DisplayMember = "Text";
            resources.ApplyResources(this.cmbType, "cmbType");
            this.cmbType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Name = "cmbType";
            this.cmbType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.ChangeAlert);
            // 
            // txtNota
            // 
            // 
            // 
            // 
            this.txtNota.Border.Class = "TextBoxBorder";
            this.txtNota.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Table1.SetColumnSpan(this.txtNota, 5);
            resources.ApplyResources(this.txtNota, "txtNota");
            this.txtNota.Name = "txtNota";
            this.txtNota.PreventEnterBeep = true;
            // 
            // tbxSound
            // 
            // 
            // 
            // 
            this.tbxSound.Border.Class = "TextBoxBorder";
            this.tbxSound.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Table1.SetColumnSpan(this.tbxSound, 2);
            resources.ApplyResources(this.tbxSound, "tbxSound");
            this.tbxSound.Name = "tbxSound";
            this.tbxSound.PreventEnterBeep = true;
            // 
            // btSound_Play
            // 
            this.btSound_Play.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btSound_Play, "btSound_Play");
            this.btSound_Play.Image = ((System.Drawing.Image)(resources.GetObject("btSound_Play.Image")));
            this.btSound_Play.Name = "btSound_Play";
            this.btSound_Play.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btSound_Play.Click += new System.EventHandler(this.PlaySound);
            // 
            // PanelEx1
            // 
            this.PanelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PanelEx1.Controls.Add(this.Table1);
            this.PanelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.PanelEx1, "PanelEx1");
            this.PanelEx1.Name = "PanelEx1";
            this.PanelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PanelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PanelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelEx1.Style.GradientAngle = 90;
            // 
            // FrmAlertEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.PanelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAlertEditor";
            this.Shown += new System.EventHandler(this.FrmAlertEditor_Shown);
            this.Table1.ResumeLayout(false);
            this.Table1.PerformLayout();
            this.PanelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private beeTableLayoutPanel Table1;
        private System.Windows.Forms.Label lblExplicacao;
		private System.Windows.Forms.Label lbExempleSound;
		private ButtonX btBuscaAlarme;
		private DevComponents.DotNetBar.Controls.CheckBoxX ckbSpeech;
		private ButtonX ButtonX4;
		private System.Windows.Forms.Label Label19;
		private System.Windows.Forms.Label lbType;
		private ButtonX btCancel;
		private ButtonX btOk;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbType;
		private DevComponents.DotNetBar.Controls.TextBoxX txtNota;
		private DevComponents.DotNetBar.Controls.TextBoxX tbxSound;
		private ButtonX btSound_Play;
		private DevComponents.DotNetBar.PanelEx PanelEx1;
	}
}
