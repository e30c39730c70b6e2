namespace App.Ribbon
{
    partial class ThemePickerControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThemePickerControl));
            this.panelMain = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.combobox_UIThemes = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.panelClient = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.vEMKitUserControl1 = new beeUI.AppControl();
            this.panelMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.CanvasColor = System.Drawing.Color.Empty;
            this.panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelMain.Controls.Add(this.tableLayoutPanel1);
            this.panelMain.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            this.panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelMain.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.combobox_UIThemes, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelClient, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // combobox_UIThemes
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.combobox_UIThemes, 3);
            this.combobox_UIThemes.DisplayMember = "Text";
            this.combobox_UIThemes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combobox_UIThemes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.combobox_UIThemes, "combobox_UIThemes");
            this.combobox_UIThemes.FormattingEnabled = true;
            this.combobox_UIThemes.Name = "combobox_UIThemes";
            this.combobox_UIThemes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.combobox_UIThemes.SelectionChangeCommitted += new System.EventHandler(this.StyleChanged);
            // 
            // panelClient
            // 
            this.panelClient.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tableLayoutPanel1.SetColumnSpan(this.panelClient, 4);
            this.panelClient.Controls.Add(this.vEMKitUserControl1);
            resources.ApplyResources(this.panelClient, "panelClient");
            this.panelClient.Name = "panelClient";
            this.panelClient.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelClient.Style.BackColorGradientAngle = 90;
            this.panelClient.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelClient.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelClient.Style.BorderBottomWidth = 1;
            this.panelClient.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelClient.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelClient.Style.BorderLeftWidth = 1;
            this.panelClient.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelClient.Style.BorderRightWidth = 1;
            this.panelClient.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelClient.Style.BorderTopWidth = 1;
            this.panelClient.Style.CornerDiameter = 4;
            this.panelClient.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelClient.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.panelClient.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelClient.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.panelClient.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelClient.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // vEMKitUserControl1
            // 
            resources.ApplyResources(this.vEMKitUserControl1, "vEMKitUserControl1");
            this.vEMKitUserControl1.ExeArguments = "";
            this.vEMKitUserControl1.ExeName = "vem.dll";
            this.vEMKitUserControl1.Name = "vEMKitUserControl1";
            // 
            // ThemePickerControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.DoubleBuffered = true;
            this.Name = "RibbonIcebergPortfolio";
            this.panelMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelClient.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        private DevComponents.DotNetBar.PanelEx panelMain;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx combobox_UIThemes;
        private DevComponents.DotNetBar.Controls.GroupPanel panelClient;
        private beeUI.AppControl vEMKitUserControl1;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
    }
}
