using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using beeUI;
using FormWizardCommissioni = SymbolManager2.Resources.Forms.FormWizardCommissioni;
using DataManagerExt = SymbolManager2.DataManagerExt;

namespace App.GridEditing
{
    partial class SymbolSettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private PanelEx panelEx1;
        private beeTableLayoutPanel beeTableLayoutPanel1;
        private Label labelName;
        private Label label1;
        private DevComponents.DotNetBar.Controls.TextBoxX ctlNameTextBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx ctlBarChartComboBox;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        private SymbolManager2.Resources.Forms.FormMarkets.ComboRow _markets;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolSettingsForm));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.beeTableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.labelName = new System.Windows.Forms.Label();
            this._markets.TitleLabel = new System.Windows.Forms.Label();
            this._markets.DescriptionLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ctlNameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this._markets.ComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ctlBarChartComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this._markets.ActionButton = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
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
            resources.ApplyResources(this.panelEx1, MainForm2.DecodeString(null, 18, 1025423871, 1));
            this.panelEx1.Name = MainForm2.DecodeString(null, 7, 1025423867, 5);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // beeTableLayoutPanel1
            // 
            resources.ApplyResources(this.beeTableLayoutPanel1, DataManagerExt.ResolveText(0, 14, null, 62028845));
            this.beeTableLayoutPanel1.Controls.Add(this.labelName, 1, 2);
            this.beeTableLayoutPanel1.Controls.Add(this._markets.TitleLabel, 1, 1);
            this.beeTableLayoutPanel1.Controls.Add(this._markets.DescriptionLabel, 1, 3);
            this.beeTableLayoutPanel1.Controls.Add(this.label1, 1, 4);
            this.beeTableLayoutPanel1.Controls.Add(this.ctlNameTextBox, 2, 2);
            this.beeTableLayoutPanel1.Controls.Add(this._markets.ComboBox, 2, 3);
            this.beeTableLayoutPanel1.Controls.Add(this.ctlBarChartComboBox, 2, 4);
            this.beeTableLayoutPanel1.Controls.Add(this._markets.ActionButton, 2, 6);
            this.beeTableLayoutPanel1.Controls.Add(this.buttonCancel, 3, 6);
            this.beeTableLayoutPanel1.Name = DataManagerExt.ResolveText(3, 15, null, 62028846);
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, ComboBoxHelpers.GetCachedString('\u0004', 3, 1185775371, null));
            this.labelName.Name = ComboBoxHelpers.GetCachedString('\u0088', 6, 1185775374, null);
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this._markets.TitleLabel, DataFeedForm.DecodeString(5, 15L, 1083098447));
            this.beeTableLayoutPanel1.SetColumnSpan(this._markets.TitleLabel, 3);
            this._markets.TitleLabel.Name = DataFeedForm.DecodeString(1, 2L, 1083098443);
            // 
            // DescriptionLabel
            // 
            resources.ApplyResources(this._markets.DescriptionLabel, BrokerCostsWizardForm.DecodeString(1329795980, 'v', 1));
            this._markets.DescriptionLabel.Name = BrokerCostsWizardForm.DecodeString(1329795973, '\u000F', 8);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, BrokerCostsWizardForm.DecodeString(1329795161, '\u0098', 5));
            this.label1.Name = BrokerCostsWizardForm.DecodeString(1329795163, '\u0080', 7);
            // 
            // ctlNameTextBox
            // 
            // 
            // 
            // 
            this.ctlNameTextBox.Border.Class = BrokerCostsWizardForm.DecodeString(1329795993, 'q', 8);
            this.ctlNameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.beeTableLayoutPanel1.SetColumnSpan(this.ctlNameTextBox, 2);
            resources.ApplyResources(this.ctlNameTextBox, DataManagerExt.ResolveText(1, 10, null, 62028943));
            this.ctlNameTextBox.Name = DataManagerExt.ResolveText(3, 8, null, 62028941);
            this.ctlNameTextBox.PreventEnterBeep = true;
            // 
            // ComboBox
            // 
            this.beeTableLayoutPanel1.SetColumnSpan(this._markets.ComboBox, 2);
            this._markets.ComboBox.DisplayMember = FormWizardCommissioni.DecodeString(235219240, 'Æ', 2);
            resources.ApplyResources(this._markets.ComboBox, DataManagerExt.ResolveText(3, 10, null, 62029174));
            this._markets.ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._markets.ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._markets.ComboBox.FormattingEnabled = true;
            this._markets.ComboBox.Name = DataManagerExt.ResolveText(4, 0, null, 62029169);
            this._markets.ComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ctlBarChartComboBox
            // 
            this.beeTableLayoutPanel1.SetColumnSpan(this.ctlBarChartComboBox, 2);
            this.ctlBarChartComboBox.DisplayMember = FormWizardCommissioni.DecodeString(235219247, '¶', 5);
            resources.ApplyResources(this.ctlBarChartComboBox, ComboBoxHelpers.GetCachedString('Á', 6, 1185775540, null));
            this.ctlBarChartComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ctlBarChartComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlBarChartComboBox.FormattingEnabled = true;
            this.ctlBarChartComboBox.Name = ComboBoxHelpers.GetCachedString('þ', 7, 1185775541, null);
            this.ctlBarChartComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ActionButton
            // 
            this._markets.ActionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this._markets.ActionButton, BrokerCostsWizardForm.DecodeString(1329795153, 'Ð', 6));
            this._markets.ActionButton.Name = BrokerCostsWizardForm.DecodeString(1329795158, '\u008A', 1);
            this._markets.ActionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._markets.ActionButton.Click += new System.EventHandler(this.ctlCommitButton_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, MainForm2.DecodeString(null, 24, 1025424279, 2));
            this.buttonCancel.Name = MainForm2.DecodeString(null, 6, 1025424277, 0);
            this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SymbolSettingsForm
            // 
            resources.ApplyResources(this, DataFeedForm.DecodeString(4, 4L, 1083098746));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = DataFeedForm.DecodeString(6, 11L, 1083098448);
            this.panelEx1.ResumeLayout(false);
            this.beeTableLayoutPanel1.ResumeLayout(false);
            this.beeTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
