namespace App.Charting
{
    partial class OrderEntryPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderEntryPanel));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tlSetting = new beeUI.beeTableLayoutPanel();
            this.labelX1 = new System.Windows.Forms.Label();
            this.btnReverseSide = new DevComponents.DotNetBar.ButtonX();
            this.btnSwitchAssetClass = new DevComponents.DotNetBar.ButtonX();
            this.nUpDnQty = new beeUI.beeDoubleInput();
            this.panelEx1.SuspendLayout();
            this.tlSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUpDnQty)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tlSetting);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "it");
            this.panelEx1.Name = "it";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // tlSetting
            // 
            resources.ApplyResources(this.tlSetting, "tlSetting");
            this.tlSetting.Controls.Add(this.labelX1, 0, 0);
            this.tlSetting.Controls.Add(this.btnReverseSide, 0, 2);
            this.tlSetting.Controls.Add(this.btnSwitchAssetClass, 1, 2);
            this.tlSetting.Controls.Add(this.nUpDnQty, 1, 0);
            this.tlSetting.Name = "tlSetting";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // btnReverseSide
            // 
            this.btnReverseSide.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnReverseSide.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnReverseSide, "btnReverseSide");
            this.btnReverseSide.Name = "btnReverseSide";
            this.btnReverseSide.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnReverseSide.Click += new System.EventHandler(this.cancel_EventHandler);
            // 
            // btnSwitchAssetClass
            // 
            this.btnSwitchAssetClass.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSwitchAssetClass, "btnSwitchAssetClass");
            this.btnSwitchAssetClass.Name = "btnSwitchAssetClass";
            this.btnSwitchAssetClass.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSwitchAssetClass.Click += new System.EventHandler(this.confirm_EventHandler);
            // 
            // nUpDnQty
            // 
            this.nUpDnQty.AllowEmptyState = false;
            this.nUpDnQty.AutoSetDisplayFormat = true;
            this.nUpDnQty.AutoSetIncrement = false;
            // 
            // 
            // 
            this.nUpDnQty.BackgroundStyle.Class = DataFeed.OpenInterestByExpiry.ChartDataItem.ResolveString(4, 1632378586, null, 4);
            this.nUpDnQty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.nUpDnQty.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.nUpDnQty.DisplayFormat = DataFeed.OpenInterestExport.ChartDataItem.LookupString(7, 241598081, 16);
            resources.ApplyResources(this.nUpDnQty, "nUpDnQty");
            this.nUpDnQty.Increment = 1D;
            this.nUpDnQty.MinValue = 0D;
            this.nUpDnQty.Name = "nUpDnQty";
            this.nUpDnQty.ShowUpDown = true;
            this.nUpDnQty.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // OrderEntryPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Name = "ctlSelectedChartSettings";
            this.panelEx1.ResumeLayout(false);
            this.tlSetting.ResumeLayout(false);
            this.tlSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUpDnQty)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private beeUI.beeTableLayoutPanel tlSetting;
        private DevComponents.DotNetBar.ButtonX btnReverseSide;
        private beeUI.beeDoubleInput nUpDnQty;
        private DevComponents.DotNetBar.ButtonX btnSwitchAssetClass;
        private System.Windows.Forms.Label labelX1;
    }
}
