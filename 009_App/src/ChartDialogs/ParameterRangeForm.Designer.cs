namespace ChartDialogs
{
    sealed partial class ParameterRangeForm
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private DevComponents.DotNetBar.ButtonX btnOk;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.QatCustomizeItem qatCustomizeItem1;
        private DevComponents.DotNetBar.Controls.TextBoxX txtStartValue;
        private DevComponents.DotNetBar.Controls.TextBoxX txtStepValue;
        SidebarPanel.SidebarControls mainPanel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterRangeForm"/> class.
        /// </summary>
        public ParameterRangeForm()
        {
            mainPanel = new SidebarPanel.SidebarControls();

            InitializeComponent();

            // Initialize icon for dialog
            object resObj = miraFenLocalization.DataManager.IconOptimize;
            string iconPathName = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, resObj as string);

            if (System.IO.File.Exists(iconPathName))
            {
                this.Icon = new System.Drawing.Icon(iconPathName);
            }

            // Clear all fields
            txtStartValue.Text = string.Empty;
            mainPanel.textBox.Text = string.Empty;
            txtStepValue.Text = string.Empty;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterRangeForm));
            this.label1 = new System.Windows.Forms.Label();
            this.mainPanel.titleLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.mainPanel.captionLabel = new System.Windows.Forms.Label();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.mainPanel.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.txtStartValue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.mainPanel.textBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtStepValue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.mainPanel.ribbon = new DevComponents.DotNetBar.RibbonControl();
            this.qatCustomizeItem1 = new DevComponents.DotNetBar.QatCustomizeItem();
            this.mainPanel.panel = new DevComponents.DotNetBar.PanelEx();
            this.mainPanel.layoutPanel.SuspendLayout();
            this.mainPanel.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.mainPanel.layoutPanel.SetColumnSpan(this.label1, 5);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.mainPanel.titleLabel, "titleLabel");
            this.mainPanel.layoutPanel.SetColumnSpan(this.mainPanel.titleLabel, 2);
            this.mainPanel.titleLabel.Name = "titleLabel";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.mainPanel.layoutPanel.SetColumnSpan(this.label3, 2);
            this.label3.Name = "label3";
            // 
            // captionLabel
            // 
            resources.ApplyResources(this.mainPanel.captionLabel, "captionLabel");
            this.mainPanel.layoutPanel.SetColumnSpan(this.mainPanel.captionLabel, 2);
            this.mainPanel.captionLabel.Name = "captionLabel";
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
            // layoutPanel
            // 
            this.mainPanel.layoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mainPanel.layoutPanel, "layoutPanel");
            this.mainPanel.layoutPanel.Controls.Add(this.btnCancel, 4, 6);
            this.mainPanel.layoutPanel.Controls.Add(this.btnOk, 2, 6);
            this.mainPanel.layoutPanel.Controls.Add(this.mainPanel.captionLabel, 1, 4);
            this.mainPanel.layoutPanel.Controls.Add(this.label3, 1, 3);
            this.mainPanel.layoutPanel.Controls.Add(this.mainPanel.titleLabel, 1, 2);
            this.mainPanel.layoutPanel.Controls.Add(this.label1, 1, 0);
            this.mainPanel.layoutPanel.Controls.Add(this.txtStartValue, 4, 2);
            this.mainPanel.layoutPanel.Controls.Add(this.mainPanel.textBox, 4, 3);
            this.mainPanel.layoutPanel.Controls.Add(this.txtStepValue, 4, 4);
            this.mainPanel.layoutPanel.Name = "layoutPanel";
            // 
            // txtStartValue
            // 
            this.txtStartValue.Border.Class = "TextBoxBorder";
            this.txtStartValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mainPanel.layoutPanel.SetColumnSpan(this.txtStartValue, 2);
            resources.ApplyResources(this.txtStartValue, "txtStartValue");
            this.txtStartValue.Name = "txtStartValue";
            this.txtStartValue.PreventEnterBeep = true;
            // 
            // textBox
            // 
            this.mainPanel.textBox.Border.Class = "TextBoxBorder";
            this.mainPanel.textBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mainPanel.layoutPanel.SetColumnSpan(this.mainPanel.textBox, 2);
            resources.ApplyResources(this.mainPanel.textBox, "textBox");
            this.mainPanel.textBox.Name = "textBox";
            this.mainPanel.textBox.PreventEnterBeep = true;
            // 
            // txtStepValue
            // 
            this.txtStepValue.Border.Class = "TextBoxBorder";
            this.txtStepValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mainPanel.layoutPanel.SetColumnSpan(this.txtStepValue, 2);
            resources.ApplyResources(this.txtStepValue, "txtStepValue");
            this.txtStepValue.Name = "txtStepValue";
            this.txtStepValue.PreventEnterBeep = true;
            // 
            // ribbon
            // 
            this.mainPanel.ribbon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mainPanel.ribbon.CaptionVisible = true;
            resources.ApplyResources(this.mainPanel.ribbon, "ribbon");
            this.mainPanel.ribbon.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.mainPanel.ribbon.Name = "ribbon";
            this.mainPanel.ribbon.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.qatCustomizeItem1});
            this.mainPanel.ribbon.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.ribbon.SystemText.MaximizeRibbonText = resources.GetString("ribbon.SystemText.MaximizeRibbonText");
            this.mainPanel.ribbon.SystemText.MinimizeRibbonText = resources.GetString("ribbon.SystemText.MinimizeRibbonText");
            this.mainPanel.ribbon.SystemText.QatAddItemText = resources.GetString("ribbon.SystemText.QatAddItemText");
            this.mainPanel.ribbon.SystemText.QatCustomizeMenuLabel = resources.GetString("ribbon.SystemText.QatCustomizeMenuLabel");
            this.mainPanel.ribbon.SystemText.QatCustomizeText = resources.GetString("ribbon.SystemText.QatCustomizeText");
            this.mainPanel.ribbon.SystemText.QatDialogAddButton = resources.GetString("ribbon.SystemText.QatDialogAddButton");
            this.mainPanel.ribbon.SystemText.QatDialogCancelButton = resources.GetString("ribbon.SystemText.QatDialogCancelButton");
            this.mainPanel.ribbon.SystemText.QatDialogCaption = resources.GetString("ribbon.SystemText.QatDialogCaption");
            this.mainPanel.ribbon.SystemText.QatDialogCategoriesLabel = resources.GetString("ribbon.SystemText.QatDialogCategoriesLabel");
            this.mainPanel.ribbon.SystemText.QatDialogOkButton = resources.GetString("ribbon.SystemText.QatDialogOkButton");
            this.mainPanel.ribbon.SystemText.QatDialogPlacementCheckbox = resources.GetString("ribbon.SystemText.QatDialogPlacementCheckbox");
            this.mainPanel.ribbon.SystemText.QatDialogRemoveButton = resources.GetString("ribbon.SystemText.QatDialogRemoveButton");
            this.mainPanel.ribbon.SystemText.QatPlaceAboveRibbonText = resources.GetString("ribbon.SystemText.QatPlaceAboveRibbonText");
            this.mainPanel.ribbon.SystemText.QatPlaceBelowRibbonText = resources.GetString("ribbon.SystemText.QatPlaceBelowRibbonText");
            this.mainPanel.ribbon.SystemText.QatRemoveItemText = resources.GetString("ribbon.SystemText.QatRemoveItemText");
            this.mainPanel.ribbon.TabGroupHeight = 14;
            // 
            // qatCustomizeItem1
            // 
            this.qatCustomizeItem1.Name = "qatCustomizeItem1";
            // 
            // panel
            // 
            this.mainPanel.panel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mainPanel.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.panel.Controls.Add(this.mainPanel.layoutPanel);
            this.mainPanel.panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.mainPanel.panel, "panel");
            this.mainPanel.panel.Name = "panel";
            this.mainPanel.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.mainPanel.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.panel.Style.GradientAngle = 90;
            // 
            // ParameterRangeForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mainPanel.panel);
            this.Controls.Add(this.mainPanel.ribbon);
            this.EnableGlass = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterRangeForm";
            this.Shown += new System.EventHandler(this.ParameterRangeForm_Shown);
            this.mainPanel.layoutPanel.ResumeLayout(false);
            this.mainPanel.layoutPanel.PerformLayout();
            this.mainPanel.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
