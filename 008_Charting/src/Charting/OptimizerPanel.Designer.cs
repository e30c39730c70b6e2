namespace Charting
{
    partial class OptimizerSettingsPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptimizerSettingsPanel));
            this.layout = new beeUI.beeTableLayoutPanel();
            this.StartAveraging = new System.Windows.Forms.Label();
            this.showAdjusted = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.MessageBox_ctlStrategySettingsBrokerCosts = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.onlyclosed = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.useLargeLot = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.cbx_OrderColumnWidthMethod = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbItem21 = new DevComponents.Editors.ComboItem();
            this.cmbItem22 = new DevComponents.Editors.ComboItem();
            this.cmbItem23 = new DevComponents.Editors.ComboItem();
            this.cmbItem24 = new DevComponents.Editors.ComboItem();
            this.cmbItem25 = new DevComponents.Editors.ComboItem();
            this.cmbItem26 = new DevComponents.Editors.ComboItem();
            this.layout.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // layout
            // 
            this.layout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.layout, "layout");
            this.layout.Controls.Add(this.StartAveraging, 1, 5);
            this.layout.Controls.Add(this.showAdjusted, 1, 4);
            this.layout.Controls.Add(this.MessageBox_ctlStrategySettingsBrokerCosts, 1, 3);
            this.layout.Controls.Add(this.onlyclosed, 1, 2);
            this.layout.Controls.Add(this.useLargeLot, 1, 1);
            this.layout.Controls.Add(this.cbx_OrderColumnWidthMethod, 3, 5);
            this.layout.Name = "layout";
            // 
            // StartAveraging
            // 
            resources.ApplyResources(this.StartAveraging, "StartAveraging");
            this.StartAveraging.Name = "StartAveraging";
            // 
            // showAdjusted
            // 
            resources.ApplyResources(this.showAdjusted, "showAdjusted");
            this.showAdjusted.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showAdjusted.Name = "showAdjusted";
            // 
            // MessageBox_ctlStrategySettingsBrokerCosts
            // 
            resources.ApplyResources(this.MessageBox_ctlStrategySettingsBrokerCosts, "MessageBox_ctlStrategySettingsBrokerCosts");
            this.MessageBox_ctlStrategySettingsBrokerCosts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.MessageBox_ctlStrategySettingsBrokerCosts.Name = "MessageBox_ctlStrategySettingsBrokerCosts";
            // 
            // onlyclosed
            // 
            resources.ApplyResources(this.onlyclosed, "onlyclosed");
            this.onlyclosed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.onlyclosed.Name = "onlyclosed";
            // 
            // useLargeLot
            // 
            resources.ApplyResources(this.useLargeLot, "useLargeLot");
            this.useLargeLot.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.useLargeLot.Name = "useLargeLot";
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.layout);
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            // 
            // cbx_OrderColumnWidthMethod
            // 
            this.cbx_OrderColumnWidthMethod.DisplayMember = "Text";
            resources.ApplyResources(this.cbx_OrderColumnWidthMethod, "cbx_OrderColumnWidthMethod");
            this.cbx_OrderColumnWidthMethod.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbx_OrderColumnWidthMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_OrderColumnWidthMethod.FormattingEnabled = true;
            this.cbx_OrderColumnWidthMethod.Items.AddRange(new object[] {
            this.cmbItem21,
            this.cmbItem22,
            this.cmbItem23,
            this.cmbItem24,
            this.cmbItem25,
            this.cmbItem26});
            this.cbx_OrderColumnWidthMethod.Name = "cbx_OrderColumnWidthMethod";
            this.cbx_OrderColumnWidthMethod.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbItem21
            // 
            resources.ApplyResources(this.cmbItem21, "cmbItem21");
            // 
            // cmbItem22
            // 
            resources.ApplyResources(this.cmbItem22, "cmbItem22");
            // 
            // cmbItem23
            // 
            resources.ApplyResources(this.cmbItem23, "cmbItem23");
            // 
            // cmbItem24
            // 
            resources.ApplyResources(this.cmbItem24, "cmbItem24");
            // 
            // cmbItem25
            // 
            resources.ApplyResources(this.cmbItem25, "cmbItem25");
            // 
            // cmbItem26
            // 
            resources.ApplyResources(this.cmbItem26, "cmbItem26");
            // 
            // OptimizerSettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx2);
            this.DoubleBuffered = true;
            this.Name = "ctlStrategySettingsBrokerCosts";
            this.layout.ResumeLayout(false);
            this.layout.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.CheckBoxX MessageBox_ctlStrategySettingsBrokerCosts;
        private DevComponents.DotNetBar.Controls.CheckBoxX onlyclosed;
        private DevComponents.DotNetBar.Controls.CheckBoxX useLargeLot;
        private beeUI.beeTableLayoutPanel layout;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbx_OrderColumnWidthMethod;
        private DevComponents.Editors.ComboItem cmbItem21;
        private DevComponents.Editors.ComboItem cmbItem22;
        private DevComponents.Editors.ComboItem cmbItem23;
        private DevComponents.DotNetBar.Controls.CheckBoxX showAdjusted;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.Editors.ComboItem cmbItem24;
        private DevComponents.Editors.ComboItem cmbItem25;
        private DevComponents.Editors.ComboItem cmbItem26;
        private System.Windows.Forms.Label StartAveraging;
    }
}
