namespace ChartDialogs
{
    partial class StrategySettingsForm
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategySettingsForm));
            DevComponents.DotNetBar.Rendering.SuperTabColorTable superTabColorTable = new DevComponents.DotNetBar.Rendering.SuperTabColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            this.beeMainContainer = new beeUI.beeTableLayoutPanel();
            this.beeSuperTabMain = new DevComponents.DotNetBar.SuperTabControl();
            this.beeSuperTabSettings = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.beeSuperTabItemSettings = new DevComponents.DotNetBar.SuperTabItem();
            this.beeSuperTabCosts = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.beeSuperTabItemCosts = new DevComponents.DotNetBar.SuperTabItem();
            this.beeSuperTabReplay = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.superTabItem3 = new DevComponents.DotNetBar.SuperTabItem();
            this.beeButtonOK = new DevComponents.DotNetBar.ButtonX();
            this.beeButtonCancel = new DevComponents.DotNetBar.ButtonX();
            this.ribbonStrategySettings = new DevComponents.DotNetBar.RibbonControl();
            this.Exit = new DevComponents.DotNetBar.QatCustomizeItem();
            this.beeResizablePanelMain = new DevComponents.DotNetBar.PanelEx();
            this.beeMainContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beeSuperTabMain)).BeginInit();
            this.beeSuperTabMain.SuspendLayout();
            this.beeResizablePanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // beeMainContainer
            // 
            this.beeMainContainer.BackColor = miraFen.Resources.ctlSidebarStrategy.Ⴄ(360, 277);
            resources.ApplyResources(this.beeMainContainer, miraFen.frmSelectChartGroup.ႭႥ(838267279, null, 2));
            this.beeMainContainer.Controls.Add(this.beeSuperTabMain, 0, 0);
            this.beeMainContainer.Controls.Add(this.beeButtonOK, 1, 2);
            this.beeMainContainer.Controls.Add(this.beeButtonCancel, 3, 2);
            this.beeMainContainer.Name = miraFen.frmSelectChartGroup.ႭႥ(838267278, null, 3);
            // 
            // beeSuperTabMain
            // 
            this.beeSuperTabMain.BackColor = ChartStyleData.BuildColor('Ϛ', 955);
            miraFen.beeOptimizationDialogManager.ႠႰ(this.beeSuperTabMain, false, 804, 811);
            this.beeMainContainer.SetColumnSpan(this.beeSuperTabMain, 5);
            // 
            // 
            // 
            this.beeSuperTabMain.ControlBox.CloseBox.Name = miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(0, typeof(ImbalanceSettingsPanel), 152428104);
            // 
            // 
            // 
            this.beeSuperTabMain.ControlBox.MenuBox.Name = miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(4, typeof(miraFen.Resources.frmObjectProperties), 152428108);
            this.beeSuperTabMain.ControlBox.Name = miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(3, typeof(miraFen.ctlChart.ႰႠႼ), 152428107);
            this.beeSuperTabMain.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.beeSuperTabMain.ControlBox.MenuBox,
            this.beeSuperTabMain.ControlBox.CloseBox});
            this.beeSuperTabMain.Controls.Add(this.beeSuperTabSettings);
            this.beeSuperTabMain.Controls.Add(this.beeSuperTabReplay);
            this.beeSuperTabMain.Controls.Add(this.beeSuperTabCosts);
            resources.ApplyResources(this.beeSuperTabMain, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632155, 2, null));
            this.beeSuperTabMain.ForeColor = MainForm.PickStatusColor('ς', 915);
            this.beeSuperTabMain.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632157, 4, null);
            this.beeSuperTabMain.ReorderTabsEnabled = true;
            this.beeSuperTabMain.SelectedTabIndex = 0;
            this.beeSuperTabMain.TabLayoutType = (DevComponents.DotNetBar.eSuperTabLayoutType)2;
            this.beeSuperTabMain.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.beeSuperTabItemSettings,
            this.beeSuperTabItemCosts,
            this.superTabItem3});
            superTabLinearGradientColorTable.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(90, 90, 90)};
            superTabColorTable.Background = superTabLinearGradientColorTable;
            this.beeSuperTabMain.TabStripColor = superTabColorTable;
            this.beeSuperTabMain.TabStyle = (DevComponents.DotNetBar.eSuperTabStyle)3;
            // 
            // beeSuperTabSettings
            // 
            resources.ApplyResources(this.beeSuperTabSettings, ConstantFactory.Ⴀ('5', 7, 'í', 813750116));
            this.beeSuperTabSettings.Name = ConstantFactory.Ⴀ('\u0008', 5, '\u0094', 813750118);
            this.beeSuperTabSettings.TabItem = this.beeSuperTabItemSettings;
            // 
            // beeSuperTabItemSettings
            // 
            this.beeSuperTabItemSettings.AttachedControl = this.beeSuperTabSettings;
            this.beeSuperTabItemSettings.GlobalItem = false;
            this.beeSuperTabItemSettings.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074764014, 't', null, 0);
            this.beeSuperTabItemSettings.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.beeSuperTabItemSettings, miraFen.Resources.frmStrategySettings.Ⴗ('°', 16, 2014818335, 8));
            // 
            // beeSuperTabCosts
            // 
            resources.ApplyResources(this.beeSuperTabCosts, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632066, 1, null));
            this.beeSuperTabCosts.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632064, 3, null);
            this.beeSuperTabCosts.TabItem = this.beeSuperTabItemCosts;
            // 
            // beeSuperTabItemCosts
            // 
            this.beeSuperTabItemCosts.AttachedControl = this.beeSuperTabCosts;
            this.beeSuperTabItemCosts.GlobalItem = false;
            this.beeSuperTabItemCosts.Name = MainForm.DecodeString(null, 4, 900949155, typeof(ColorPickerPanel));
            this.beeSuperTabItemCosts.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.beeSuperTabItemCosts, miraFen.Resources.frmStrategySettings.Ⴗ('\u009A', 7, 2014818402, 8));
            // 
            // beeSuperTabReplay
            // 
            resources.ApplyResources(this.beeSuperTabReplay, VolumeOverlayForm.ResolveResourceString(16, null, 2, 914841670));
            this.beeSuperTabReplay.Name = VolumeOverlayForm.ResolveResourceString(6, null, 2, 914841670);
            this.beeSuperTabReplay.TabItem = this.superTabItem3;
            // 
            // superTabItem3
            // 
            this.superTabItem3.AttachedControl = this.beeSuperTabReplay;
            this.superTabItem3.GlobalItem = false;
            this.superTabItem3.Name = VolumeOverlayForm.ResolveResourceString(21, null, 5, 914842350);
            this.superTabItem3.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
            resources.ApplyResources(this.superTabItem3, miraFen.Resources.frmStrategySettings.Ⴗ('&', 2, 2014818411, 6));
            // 
            // beeButtonOK
            // 
            this.beeButtonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.beeButtonOK, miraFen.frmSelectChartGroup.ႭႥ(838267346, null, 1));
            this.beeButtonOK.Name = miraFen.frmSelectChartGroup.ႭႥ(838267344, null, 3);
            this.beeButtonOK.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.beeButtonOK.Click += new System.EventHandler(this.beeButtonOK_Click);
            // 
            // beeButtonCancel
            // 
            this.beeButtonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.beeButtonCancel, VolumeOverlaySettingsPanel.DecodeString(typeof(PriceStyleSettingsPanel2.LinkClickHandlers), 1083452246, 4));
            this.beeButtonCancel.Name = VolumeOverlaySettingsPanel.DecodeString(typeof(BacktestController.ႰႰႨ), 1083452244, 6);
            this.beeButtonCancel.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.beeButtonCancel.Click += new System.EventHandler(this.beeButtonCancel_Click);
            // 
            // ribbonStrategySettings
            // 
            this.ribbonStrategySettings.BackColor = ChartStyleData.BuildColor('ι', 984);
            // 
            // 
            // 
            this.ribbonStrategySettings.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
            this.ribbonStrategySettings.CaptionVisible = true;
            resources.ApplyResources(this.ribbonStrategySettings, miraFen.frmSelectChartGroup.ႭႥ(838267270, null, 7));
            this.ribbonStrategySettings.ForeColor = MainForm.PickStatusColor('ά', 1021);
            this.ribbonStrategySettings.KeyTipsFont = new System.Drawing.Font(miraFen.Resources.frmStrategySettings.Ⴗ('7', 6, 2014818348, 7), 7F);
            this.ribbonStrategySettings.Name = miraFen.frmSelectChartGroup.ႭႥ(838267269, null, 4);
            this.ribbonStrategySettings.QatCustomizeItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.Exit});
            this.ribbonStrategySettings.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.ribbonStrategySettings.SystemText.MaximizeRibbonText = resources.GetString(MainForm.DecodeString(null, 4, 900949172, typeof(ႠႤႠ)));
            this.ribbonStrategySettings.SystemText.MinimizeRibbonText = resources.GetString(VolumeOverlaySettingsPanel.DecodeString(typeof(miraFen.Resources.ctlSidebarStrategy), 1083451408, 6));
            this.ribbonStrategySettings.SystemText.QatAddItemText = resources.GetString(miraFen.Resources.frmStrategySettings.Ⴗ('\u001D', 25, 2014818968, 3));
            this.ribbonStrategySettings.SystemText.QatCustomizeMenuLabel = resources.GetString(miraFen.frmSelectChartGroup.ႭႥ(838267599, null, 1));
            this.ribbonStrategySettings.SystemText.QatCustomizeText = resources.GetString(miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(8, typeof(ChartSettingsPanel.DateRangeClosure), 152427922));
            this.ribbonStrategySettings.SystemText.QatDialogAddButton = resources.GetString(ConstantFactory.Ⴀ('©', 1, '!', 813749349));
            this.ribbonStrategySettings.SystemText.QatDialogCancelButton = resources.GetString(PriceStyleSettingsPanel2.ResolveCachedString(2074763989, 'Ù', null, 1));
            this.ribbonStrategySettings.SystemText.QatDialogCaption = resources.GetString(miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632578, 6, null));
            this.ribbonStrategySettings.SystemText.QatDialogCategoriesLabel = resources.GetString(VolumeOverlayForm.ResolveResourceString(19, null, 2, 914842362));
            this.ribbonStrategySettings.SystemText.QatDialogOkButton = resources.GetString(ChartGroupForm.DecodeString(typeof(CharTableA.ႰႰႳ), 5, 1120991006));
            this.ribbonStrategySettings.SystemText.QatDialogPlacementCheckbox = resources.GetString(MainForm.DecodeString(null, 8, 900949146, typeof(ChartStyleForm)));
            this.ribbonStrategySettings.SystemText.QatDialogRemoveButton = resources.GetString(VolumeOverlaySettingsPanel.DecodeString(typeof(PriceStyleSettingsForm), 1083451504, 4));
            this.ribbonStrategySettings.SystemText.QatPlaceAboveRibbonText = resources.GetString(miraFen.Resources.frmStrategySettings.Ⴗ('\u0083', 26, 2014819045, 0));
            this.ribbonStrategySettings.SystemText.QatPlaceBelowRibbonText = resources.GetString(miraFen.frmSelectChartGroup.ႭႥ(838267621, null, 6));
            this.ribbonStrategySettings.SystemText.QatRemoveItemText = resources.GetString(miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(7, typeof(BarDataGridForm.ColumnId), 152427965));
            this.ribbonStrategySettings.TabGroupHeight = 14;
            // 
            // Exit
            // 
            this.Exit.Name = VolumeOverlayForm.ResolveResourceString(12, null, 5, 914842308);
            // 
            // beeResizablePanelMain
            // 
            this.beeResizablePanelMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.beeResizablePanelMain.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.beeResizablePanelMain.Controls.Add(this.beeMainContainer);
            this.beeResizablePanelMain.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.beeResizablePanelMain, ChartGroupForm.DecodeString(typeof(miraFen.ctlChart.ႰႤႤ), 6, 1120990567));
            this.beeResizablePanelMain.Name = ChartGroupForm.DecodeString(typeof(ႼႷ), 6, 1120990567);
            this.beeResizablePanelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.beeResizablePanelMain.Style.BackColor1.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)51;
            this.beeResizablePanelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.beeResizablePanelMain.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
            this.beeResizablePanelMain.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            this.beeResizablePanelMain.Style.GradientAngle = 90;
            // 
            // StrategySettingsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, MainForm.DecodeString(null, 6, 900949999, typeof(ChartSettings)));
            this.Controls.Add(this.beeResizablePanelMain);
            this.Controls.Add(this.ribbonStrategySettings);
            this.EnableGlass = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = miraFen.frmSelectChartGroup.ႭႥ(838267421, null, 7);
            this.beeMainContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.beeSuperTabMain)).EndInit();
            this.beeSuperTabMain.ResumeLayout(false);
            this.beeResizablePanelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.RibbonControl ribbonStrategySettings;
        private DevComponents.DotNetBar.QatCustomizeItem Exit;
        private beeUI.beeTableLayoutPanel beeMainContainer;
        private DevComponents.DotNetBar.PanelEx beeResizablePanelMain;
        private DevComponents.DotNetBar.SuperTabControl beeSuperTabMain;
        private DevComponents.DotNetBar.SuperTabControlPanel beeSuperTabSettings;
        private DevComponents.DotNetBar.SuperTabItem beeSuperTabItemSettings;
        private DevComponents.DotNetBar.SuperTabControlPanel beeSuperTabCosts;
        private DevComponents.DotNetBar.SuperTabItem beeSuperTabItemCosts;
        private DevComponents.DotNetBar.SuperTabControlPanel beeSuperTabReplay;
        private DevComponents.DotNetBar.SuperTabItem superTabItem3;
        private DevComponents.DotNetBar.ButtonX beeButtonOK;
        private DevComponents.DotNetBar.ButtonX beeButtonCancel;
    }
}
