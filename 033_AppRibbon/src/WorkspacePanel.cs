/*
 * Builds a settings page that places five settings sub-panels in a table, each inside its own
 * styled group panel, and tells them to apply or save their settings on request.
 * InitializeComponent creates the table and the five group panels and adds them to it. The
 * constructor then creates the sub-panels, docks each to fill its group, adds them, and sets the
 * group colors. RefreshPanels calls each sub-panel that is still present, and Dispose detaches and
 * disposes each one before disposing the designer container.
 */
namespace App.Ribbon
{
    /// <summary>
    /// Hosts the settings sub-panels, each inside its own group panel.
    /// </summary>
    internal sealed class WorkspacePanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The five sub-panel fields are created in the constructor and set to null in Dispose, and
        /// the null checks in RefreshPanels and Dispose depend on that.
        /// </summary>
        private TradingSettingsPanel tradingSettingsPanel;
        private brameDor.Forms.Subviews.CtlSettingsSpeech comboBoxHelper;
        private LanguageSettingsPanel languageSettingsPanel;
        private brameDor.Forms.Subviews.CtlSettingsMessages settingsMessages;
        private PowerSavingsPanel powerSavingsPanel;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.Controls.GroupPanel comboBoxGroup;
        private DevComponents.DotNetBar.Controls.GroupPanel languageGroup;
        private DevComponents.DotNetBar.Controls.GroupPanel powerSavingsGroup;
        /// <summary>
        /// The field initializer runs before the constructor body, so InitializeComponent can
        /// assign HeaderPanel and FooterPanel on this object. Those two group panels are reached
        /// only through it.
        /// </summary>
        private brameDor.Resources.Forms.Ribbon.RibbonFile.PanelGroup panelGroup = new brameDor.Resources.Forms.Ribbon.RibbonFile.PanelGroup();

        public WorkspacePanel()
        {
            // Must run first, because the group panels the sub-panels are added to below are
            // created here.
            InitializeComponent();

            tradingSettingsPanel = new TradingSettingsPanel();
            tradingSettingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            languageSettingsPanel = new LanguageSettingsPanel();
            languageSettingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            comboBoxHelper = new brameDor.Forms.Subviews.CtlSettingsSpeech();
            comboBoxHelper.Dock = System.Windows.Forms.DockStyle.Fill;
            settingsMessages = new brameDor.Forms.Subviews.CtlSettingsMessages();
            settingsMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            powerSavingsPanel = new PowerSavingsPanel();
            powerSavingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;

            // Each sub-panel goes into exactly one container, and Dispose removes it from that
            // same container, so a change here needs the matching change there.
            panelGroup.HeaderPanel.Controls.Add(tradingSettingsPanel);
            languageGroup.Controls.Add(languageSettingsPanel);
            comboBoxGroup.Controls.Add(comboBoxHelper);
            panelGroup.FooterPanel.Controls.Add(settingsMessages);
            powerSavingsGroup.Controls.Add(powerSavingsPanel);

            panelGroup.HeaderPanel.CanvasColor = brameDor.Resources.UserControls.DataManager.ChooseColor(728, 760);
            languageGroup.CanvasColor = brameDor.Resources.UserControls.DataManager.ChooseColor(874, 842);
            // These run after InitializeComponent and replace its values, so, for example, the
            // power-savings group's SystemColors.Control canvas ends up Transparent.
            comboBoxGroup.CanvasColor = System.Drawing.Color.Transparent;
            panelGroup.FooterPanel.CanvasColor = System.Drawing.Color.Transparent;
            powerSavingsGroup.CanvasColor = System.Drawing.Color.Transparent;
            // This also replaces the White back color the designer gave the footer and
            // power-savings groups.
            panelGroup.HeaderPanel.BackColor = System.Drawing.Color.Transparent;
            languageGroup.BackColor = System.Drawing.Color.Transparent;
            comboBoxGroup.BackColor = System.Drawing.Color.Transparent;
            panelGroup.FooterPanel.BackColor = System.Drawing.Color.Transparent;
            powerSavingsGroup.BackColor = System.Drawing.Color.Transparent;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, only base.Dispose runs, and the sub-panels are released
            // only on an explicit Dispose.
            if (disposing)
            {
                // The sub-panel is removed from its group before it is disposed. Setting the field
                // to null makes a repeated Dispose skip it and makes RefreshPanels ignore it.
                if (tradingSettingsPanel != null)
                {
                    panelGroup.HeaderPanel.Controls.Remove(tradingSettingsPanel);
                    tradingSettingsPanel.Dispose();
                    tradingSettingsPanel = null;
                }
                if (languageSettingsPanel != null)
                {
                    languageGroup.Controls.Remove(languageSettingsPanel);
                    languageSettingsPanel.Dispose();
                    languageSettingsPanel = null;
                }
                if (comboBoxHelper != null)
                {
                    comboBoxGroup.Controls.Remove(comboBoxHelper);
                    comboBoxHelper.Dispose();
                    comboBoxHelper = null;
                }
                if (settingsMessages != null)
                {
                    panelGroup.FooterPanel.Controls.Remove(settingsMessages);
                    settingsMessages.Dispose();
                    settingsMessages = null;
                }
                if (powerSavingsPanel != null)
                {
                    powerSavingsGroup.Controls.Remove(powerSavingsPanel);
                    powerSavingsPanel.Dispose();
                    powerSavingsPanel = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Calls the sub-panels in a fixed order, ending with power-savings SaveSettings. After
        /// Dispose every field is null, so the call then does nothing.
        /// </summary>
        public void RefreshPanels()
        {
            if (tradingSettingsPanel != null)
                tradingSettingsPanel.ApplyAutoSaveSettings();
            if (languageSettingsPanel != null)
                languageSettingsPanel.ApplyLanguageChange();
            if (comboBoxHelper != null)
                comboBoxHelper.ApplySettings();
            if (settingsMessages != null)
                settingsMessages.ApplySettings();
            if (powerSavingsPanel != null)
                powerSavingsPanel.SaveSettings();
        }

        #region Component Designer generated code

        /// <summary>
        /// Adds the five groups to the table with cell arguments (1,1), (1,3), (1,5), (1,7) and
        /// (1,9), in the order language, power savings, header, combo box, footer. Their layout
        /// comes from the resource manager.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkspacePanel));
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.panelGroup.HeaderPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.comboBoxGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.languageGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panelGroup.FooterPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.powerSavingsGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            brameDor.frmAbout.PrepareControl(this.tableLayoutPanel1, 35, 25);
            brameDor.MainWindowWorkspace.HideControl(this, 394, 'ǌ');
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = brameDor.Resources.UserControls.DataManager.ChooseColor(391, 423);
            resources.ApplyResources(this.tableLayoutPanel1, ThemeSelectorControl.ResolveText('6', 27, 387665518, 4));
            this.tableLayoutPanel1.Controls.Add(this.panelGroup.HeaderPanel, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxGroup, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.languageGroup, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelGroup.FooterPanel, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.powerSavingsGroup, 1, 3);
            this.tableLayoutPanel1.Name = ThemeSelectorControl.ResolveText('\u0090', 12, 387665516, 6);
            // 
            // HeaderPanel
            // 
            this.panelGroup.HeaderPanel.BackColor = brameDor.Resources.Forms.frmOldFileFormatNotification.ResolveStatusColor('¹', 182);
            this.panelGroup.HeaderPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelGroup.HeaderPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelGroup.HeaderPanel, brameDor.Resources.Forms.frmUIPreview.DecodeString(5, 14, 0, 1081817730));
            this.panelGroup.HeaderPanel.Name = brameDor.Resources.Forms.frmUIPreview.DecodeString(2, 8, 0, 1081817730);
            this.panelGroup.HeaderPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelGroup.HeaderPanel.Style.BackColorGradientAngle = 90;
            this.panelGroup.HeaderPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelGroup.HeaderPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelGroup.HeaderPanel.Style.BorderBottomWidth = 1;
            this.panelGroup.HeaderPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelGroup.HeaderPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelGroup.HeaderPanel.Style.BorderLeftWidth = 1;
            this.panelGroup.HeaderPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelGroup.HeaderPanel.Style.BorderRightWidth = 1;
            this.panelGroup.HeaderPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelGroup.HeaderPanel.Style.BorderTopWidth = 1;
            this.panelGroup.HeaderPanel.Style.CornerDiameter = 4;
            this.panelGroup.HeaderPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelGroup.HeaderPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.panelGroup.HeaderPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelGroup.HeaderPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.panelGroup.HeaderPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelGroup.HeaderPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // comboBoxGroup
            // 
            this.comboBoxGroup.BackColor = brameDor.Resources.Forms.frmOldFileFormatNotification.ResolveStatusColor('ȟ', 528);
            this.comboBoxGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.comboBoxGroup.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.comboBoxGroup, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040281, 'ª', typeof(brameDor.Resources.UserControls.Sidebar.chartSignal), 5));
            this.comboBoxGroup.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040280, '\u0089', typeof(MainRibbonForm.ChartEventHandlers), 4);
            this.comboBoxGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.comboBoxGroup.Style.BackColorGradientAngle = 90;
            this.comboBoxGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.comboBoxGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.comboBoxGroup.Style.BorderBottomWidth = 1;
            this.comboBoxGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.comboBoxGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.comboBoxGroup.Style.BorderLeftWidth = 1;
            this.comboBoxGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.comboBoxGroup.Style.BorderRightWidth = 1;
            this.comboBoxGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.comboBoxGroup.Style.BorderTopWidth = 1;
            this.comboBoxGroup.Style.CornerDiameter = 4;
            this.comboBoxGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.comboBoxGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.comboBoxGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.comboBoxGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.comboBoxGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.comboBoxGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // languageGroup
            // 
            this.languageGroup.BackColor = brameDor.Resources.Forms.frmOldFileFormatNotification.ResolveStatusColor('̵', 826);
            this.languageGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.languageGroup.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.languageGroup, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040272, 'Ê', typeof(MainRibbonForm.WatchlistHandler), 8));
            this.languageGroup.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040281, '¿', typeof(SplashForm), 1);
            this.languageGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.languageGroup.Style.BackColorGradientAngle = 90;
            this.languageGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.languageGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.languageGroup.Style.BorderBottomWidth = 1;
            this.languageGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.languageGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.languageGroup.Style.BorderLeftWidth = 1;
            this.languageGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.languageGroup.Style.BorderRightWidth = 1;
            this.languageGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.languageGroup.Style.BorderTopWidth = 1;
            this.languageGroup.Style.CornerDiameter = 4;
            this.languageGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.languageGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.languageGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.languageGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.languageGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.languageGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // FooterPanel
            // 
            this.panelGroup.FooterPanel.BackColor = System.Drawing.Color.White;
            this.panelGroup.FooterPanel.CanvasColor = System.Drawing.Color.Empty;
            this.panelGroup.FooterPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelGroup.FooterPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelGroup.FooterPanel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040295, 't', typeof(MainRibbonForm.BarRemovalContext), 6));
            this.panelGroup.FooterPanel.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040289, 'ü', typeof(MainRibbonForm.ControlContext), 0);
            this.panelGroup.FooterPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelGroup.FooterPanel.Style.BackColorGradientAngle = 90;
            this.panelGroup.FooterPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelGroup.FooterPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelGroup.FooterPanel.Style.BorderBottomWidth = 1;
            this.panelGroup.FooterPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelGroup.FooterPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelGroup.FooterPanel.Style.BorderLeftWidth = 1;
            this.panelGroup.FooterPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelGroup.FooterPanel.Style.BorderRightWidth = 1;
            this.panelGroup.FooterPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelGroup.FooterPanel.Style.BorderTopWidth = 1;
            this.panelGroup.FooterPanel.Style.CornerDiameter = 4;
            this.panelGroup.FooterPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelGroup.FooterPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.panelGroup.FooterPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelGroup.FooterPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.panelGroup.FooterPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelGroup.FooterPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // powerSavingsGroup
            // 
            this.powerSavingsGroup.BackColor = System.Drawing.Color.White;
            this.powerSavingsGroup.CanvasColor = System.Drawing.SystemColors.Control;
            this.powerSavingsGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.powerSavingsGroup.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.powerSavingsGroup, brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(11, null, 2, 1391152036));
            this.powerSavingsGroup.Name = brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(7, null, 5, 1391152035);
            this.powerSavingsGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.powerSavingsGroup.Style.BackColorGradientAngle = 90;
            this.powerSavingsGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.powerSavingsGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.powerSavingsGroup.Style.BorderBottomWidth = 1;
            this.powerSavingsGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.powerSavingsGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.powerSavingsGroup.Style.BorderLeftWidth = 1;
            this.powerSavingsGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.powerSavingsGroup.Style.BorderRightWidth = 1;
            this.powerSavingsGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.powerSavingsGroup.Style.BorderTopWidth = 1;
            this.powerSavingsGroup.Style.CornerDiameter = 4;
            this.powerSavingsGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.powerSavingsGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.powerSavingsGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.powerSavingsGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.powerSavingsGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.powerSavingsGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // WorkspacePanel
            // 
            resources.ApplyResources(this, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013185, 0, null));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = DataFeedGridForm.DecryptString(16, 470646596, 2, '¯');
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
