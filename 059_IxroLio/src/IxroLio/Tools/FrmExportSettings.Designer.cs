namespace IxroLio.Tools
{
    partial class FrmExportSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExportSettings));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.TitleTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.SubTitleTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.chartsWidth = new DevComponents.Editors.IntegerInput();
            this.chartsHeight = new DevComponents.Editors.IntegerInput();
            this.okButton = new DevComponents.DotNetBar.ButtonX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartsWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartsHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label4, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.TitleTextBox, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.SubTitleTextBox, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.chartsWidth, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.chartsHeight, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.okButton, 5, 6);
            this.tableLayoutPanel1.Controls.Add(this.buttonX1, 6, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 3);
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.tableLayoutPanel1.SetColumnSpan(this.label2, 3);
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.tableLayoutPanel1.SetColumnSpan(this.label3, 3);
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.tableLayoutPanel1.SetColumnSpan(this.label4, 3);
            this.label4.Name = "label4";
            // 
            // TitleTextBox
            // 
            resources.ApplyResources(this.TitleTextBox, "TitleTextBox");
            // 
            // 
            // 
            this.TitleTextBox.Border.Class = "TextBoxBorder";
            this.TitleTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.TitleTextBox.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("resource.DisplayPosition12")));
            this.TitleTextBox.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image12")));
            this.TitleTextBox.ButtonCustom.Text = resources.GetString("resource.Text12");
            this.TitleTextBox.ButtonCustom.Tooltip = resources.GetString("resource.Tooltip12");
            // 
            // 
            // 
            this.TitleTextBox.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("resource.DisplayPosition13")));
            this.TitleTextBox.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image13")));
            this.TitleTextBox.ButtonCustom2.Text = resources.GetString("resource.Text13");
            this.TitleTextBox.ButtonCustom2.Tooltip = resources.GetString("resource.Tooltip13");
            this.tableLayoutPanel1.SetColumnSpan(this.TitleTextBox, 3);
            this.TitleTextBox.Name = "TitleTextBox";
            this.TitleTextBox.PreventEnterBeep = true;
            // 
            // SubTitleTextBox
            // 
            resources.ApplyResources(this.SubTitleTextBox, "SubTitleTextBox");
            // 
            // 
            // 
            this.SubTitleTextBox.Border.Class = "TextBoxBorder";
            this.SubTitleTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.SubTitleTextBox.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("resource.DisplayPosition14")));
            this.SubTitleTextBox.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image14")));
            this.SubTitleTextBox.ButtonCustom.Text = resources.GetString("resource.Text14");
            this.SubTitleTextBox.ButtonCustom.Tooltip = resources.GetString("resource.Tooltip14");
            // 
            // 
            // 
            this.SubTitleTextBox.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("resource.DisplayPosition15")));
            this.SubTitleTextBox.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image15")));
            this.SubTitleTextBox.ButtonCustom2.Text = resources.GetString("resource.Text15");
            this.SubTitleTextBox.ButtonCustom2.Tooltip = resources.GetString("resource.Tooltip15");
            this.tableLayoutPanel1.SetColumnSpan(this.SubTitleTextBox, 3);
            this.SubTitleTextBox.Name = "SubTitleTextBox";
            this.SubTitleTextBox.PreventEnterBeep = true;
            // 
            // chartsWidth
            // 
            resources.ApplyResources(this.chartsWidth, "chartsWidth");
            this.chartsWidth.AllowEmptyState = false;
            // 
            // 
            // 
            this.chartsWidth.BackgroundStyle.Class = "DateTimeInputBackground";
            this.chartsWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.chartsWidth.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("resource.DisplayPosition")));
            this.chartsWidth.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            this.chartsWidth.ButtonCalculator.Text = resources.GetString("resource.Text");
            this.chartsWidth.ButtonCalculator.Tooltip = resources.GetString("resource.Tooltip");
            // 
            // 
            // 
            this.chartsWidth.ButtonClear.DisplayPosition = ((int)(resources.GetObject("resource.DisplayPosition1")));
            this.chartsWidth.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            this.chartsWidth.ButtonClear.Text = resources.GetString("resource.Text1");
            this.chartsWidth.ButtonClear.Tooltip = resources.GetString("resource.Tooltip1");
            // 
            // 
            // 
            this.chartsWidth.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("resource.DisplayPosition2")));
            this.chartsWidth.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
            this.chartsWidth.ButtonCustom.Text = resources.GetString("resource.Text2");
            this.chartsWidth.ButtonCustom.Tooltip = resources.GetString("resource.Tooltip2");
            // 
            // 
            // 
            this.chartsWidth.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("resource.DisplayPosition3")));
            this.chartsWidth.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image3")));
            this.chartsWidth.ButtonCustom2.Text = resources.GetString("resource.Text3");
            this.chartsWidth.ButtonCustom2.Tooltip = resources.GetString("resource.Tooltip3");
            // 
            // 
            // 
            this.chartsWidth.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("resource.DisplayPosition4")));
            this.chartsWidth.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image4")));
            this.chartsWidth.ButtonDropDown.Text = resources.GetString("resource.Text4");
            this.chartsWidth.ButtonDropDown.Tooltip = resources.GetString("resource.Tooltip4");
            // 
            // 
            // 
            this.chartsWidth.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("resource.DisplayPosition5")));
            this.chartsWidth.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image5")));
            this.chartsWidth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.chartsWidth.ButtonFreeText.Text = resources.GetString("resource.Text5");
            this.chartsWidth.ButtonFreeText.Tooltip = resources.GetString("resource.Tooltip5");
            this.tableLayoutPanel1.SetColumnSpan(this.chartsWidth, 3);
            this.chartsWidth.MinValue = 1;
            this.chartsWidth.Name = "chartsWidth";
            this.chartsWidth.ShowUpDown = true;
            this.chartsWidth.Value = 1;
            // 
            // chartsHeight
            // 
            resources.ApplyResources(this.chartsHeight, "ChartsHeight");
            this.chartsHeight.AllowEmptyState = false;
            // 
            // 
            // 
            this.chartsHeight.BackgroundStyle.Class = "";
            this.chartsHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.chartsHeight.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("resource.DisplayPosition6")));
            this.chartsHeight.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image6")));
            this.chartsHeight.ButtonCalculator.Text = resources.GetString("resource.Text6");
            this.chartsHeight.ButtonCalculator.Tooltip = resources.GetString("resource.Tooltip6");
            // 
            // 
            // 
            this.chartsHeight.ButtonClear.DisplayPosition = ((int)(resources.GetObject("resource.DisplayPosition7")));
            this.chartsHeight.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image7")));
            this.chartsHeight.ButtonClear.Text = resources.GetString("resource.Text7");
            this.chartsHeight.ButtonClear.Tooltip = resources.GetString("resource.Tooltip7");
            // 
            // 
            // 
            this.chartsHeight.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("resource.DisplayPosition8")));
            this.chartsHeight.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image8")));
            this.chartsHeight.ButtonCustom.Text = resources.GetString("resource.Text8");
            this.chartsHeight.ButtonCustom.Tooltip = resources.GetString("resource.Tooltip8");
            // 
            // 
            // 
            this.chartsHeight.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("resource.DisplayPosition9")));
            this.chartsHeight.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image9")));
            this.chartsHeight.ButtonCustom2.Text = resources.GetString("resource.Text9");
            this.chartsHeight.ButtonCustom2.Tooltip = resources.GetString("resource.Tooltip9");
            // 
            // 
            // 
            this.chartsHeight.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("resource.DisplayPosition10")));
            this.chartsHeight.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image10")));
            this.chartsHeight.ButtonDropDown.Text = resources.GetString("resource.Text10");
            this.chartsHeight.ButtonDropDown.Tooltip = resources.GetString("resource.Tooltip10");
            // 
            // 
            // 
            this.chartsHeight.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("resource.DisplayPosition11")));
            this.chartsHeight.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image11")));
            this.chartsHeight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.chartsHeight.ButtonFreeText.Text = resources.GetString("resource.Text11");
            this.chartsHeight.ButtonFreeText.Tooltip = resources.GetString("resource.Tooltip11");
            this.tableLayoutPanel1.SetColumnSpan(this.chartsHeight, 3);
            this.chartsHeight.MinValue = 1;
            this.chartsHeight.Name = "ChartsHeight";
            this.chartsHeight.ShowUpDown = true;
            this.chartsHeight.Value = 1;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonX1
            // 
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // FrmExportSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExportSettings";
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartsWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartsHeight)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevComponents.DotNetBar.ButtonX okButton;
        private DevComponents.DotNetBar.Controls.TextBoxX TitleTextBox;
        private DevComponents.DotNetBar.Controls.TextBoxX SubTitleTextBox;
        private DevComponents.Editors.IntegerInput chartsWidth;
        private DevComponents.Editors.IntegerInput chartsHeight;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
    }
}
