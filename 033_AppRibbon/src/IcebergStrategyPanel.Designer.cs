using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class IcebergStrategyPanel : UserControl
    {
        private beeUI.beeTableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblFutureChainMode;
        private GroupPanel gpRestore;
        private beeUI.beeTableLayoutPanel tlpRestore;
        private System.Windows.Forms.Label lblRestoreHeader;
        private System.Windows.Forms.Label lblRestorePlanning;
        private CheckBoxX chkQuickPlanning;
        private System.Windows.Forms.Label lblShowMessages;
        private CheckBoxX chkGraphsOptions;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblSnapshots;
        private CheckBoxX chkSnapshotEnabled;
        private System.Windows.Forms.Label lblChainAutoStop;
        private CheckBoxX chkChainAutoStop;
        private System.Windows.Forms.Label lblStrikeOrder;
        private ComboBoxEx cmbStrikeOrder;
        private RibbonIcebergStrategyWhatIf.WhatIfControls panelControls = new RibbonIcebergStrategyWhatIf.WhatIfControls();

        #region Costruttore

        public IcebergStrategyPanel()
        {
            InitializeComponent();
            panelControls.mainPanel.CanvasColor = brameDor.Resources.UserControls.DataManager.ChooseColor(1020, 988);
            panelControls.mainPanel.BackColor = brameDor.Resources.UserControls.DataManager.ChooseColor(340, 372);
            gpRestore.CanvasColor = brameDor.Resources.UserControls.DataManager.ChooseColor(195, 227);
            gpRestore.BackColor = brameDor.Resources.UserControls.DataManager.ChooseColor(474, 506);
            panelControls.optionsPanel.CanvasColor = brameDor.Resources.UserControls.DataManager.ChooseColor(755, 723);
            panelControls.optionsPanel.BackColor = brameDor.Resources.UserControls.DataManager.ChooseColor(215, 247);
            panelControls.strategyComboBox.Items.Clear();
            panelControls.strategyComboBox.Items.Add(brameDor.Resources.Forms.Common.GetButtonText());
            panelControls.strategyComboBox.Items.Add(brameDor.Resources.Forms.Common.GetFooterText());
            panelControls.strategyComboBox.SelectedIndex = 1;
            cmbStrikeOrder.Items.Clear();
            cmbStrikeOrder.Items.Add(brameDor.Resources.Forms.Common.GetMenuText());
            cmbStrikeOrder.Items.Add(brameDor.Resources.Forms.Common.GetDescriptionText());
            cmbStrikeOrder.SelectedIndex = 0;
            panelControls.modeComboBox.Items.Clear();
            brameDor.Resources.UserControls.ctlWeb.AddComboBoxItem(panelControls.modeComboBox, brameDor.Resources.Forms.FrmSettings.GetStringResource18(), 0, 'Ɛ', 485);
            brameDor.Resources.UserControls.ctlWeb.AddComboBoxItem(panelControls.modeComboBox, brameDor.Resources.Forms.FrmSettings.GetStringResource19(), 1, 'ʟ', 746);
            brameDor.Resources.UserControls.ctlWeb.AddComboBoxItem(panelControls.modeComboBox, brameDor.Resources.Forms.FrmSettings.GetStringResource20(), 2, 'ǝ', 424);
            int i = RibbonHelp.ReadSettingValue('ǳ', 448);
            if (i < 0 || i >= panelControls.strategyComboBox.Items.Count)
                i = 1;
            panelControls.strategyComboBox.SelectedIndex = i;
            int selection = beeSettings.Iceberg.Chain.StrikeOrder;
            if (selection < 0 || selection >= cmbStrikeOrder.Items.Count)
                selection = 0;
            (cmbStrikeOrder as ComboBox).SelectedIndex = selection;
            panelControls.rangeCheckBox.Checked = beeSettings.Iceberg.Strategy.RestoreHedging;
            chkQuickPlanning.Checked = beeSettings.Iceberg.Strategy.RestorePlanning;
            panelControls.enableCheckBox.Checked = beeSettings.Iceberg.Strategy.ShowMessagesWindow;
            chkGraphsOptions.Checked = beeSettings.Chart.OptionsStrategyLinkEnabled;
            chkSnapshotEnabled.Checked = beeSettings.Iceberg.Strategy.SnapshotsEnabled;
            chkChainAutoStop.Checked = beeSettings.Iceberg.Chain.AutoStop;
            panelControls.showCheckBox.Checked = beeSettings.Iceberg.Strategy.AutoPaperTrading;

            int mode = beeSettings.Iceberg.Chain.Mode;
            if (mode < 0 || mode > 2)
                mode = 0;
            beeUI.ComboItem.SetComboItem(panelControls.modeComboBox, mode);
            panelControls.rangeCheckBox.CheckedChanged += chkSafeHedging_CheckedChanged;
            chkQuickPlanning.CheckedChanged += chkQuickPlanning_CheckedChanged;
        }

        #endregion

        #region Funzioni pubbliche

        public void SaveSettings()
        {
            brameDor.frmAccountsDetails.SetFutureChainMode(panelControls.strategyComboBox.SelectedIndex, 'ǫ', 'Ƨ');
            beeSettings.Iceberg.Strategy.RestoreHedging = panelControls.rangeCheckBox.Checked;
            beeSettings.Iceberg.Strategy.RestorePlanning = chkQuickPlanning.Checked;
            beeSettings.Iceberg.Strategy.ShowMessagesWindow = panelControls.enableCheckBox.Checked;

            RibbonOverSpreadScanner.ApplyStartupSettings(chkGraphsOptions.Checked, 871, '\u0308');

            beeSettings.Iceberg.Strategy.SnapshotsEnabled = chkSnapshotEnabled.Checked;
            beeSettings.Iceberg.Chain.Mode = beeUI.ComboItem.GetComboValue(panelControls.modeComboBox, 0);
            beeSettings.Iceberg.Chain.AutoStop = chkChainAutoStop.Checked;
            beeSettings.Iceberg.Chain.StrikeOrder = (cmbStrikeOrder as ComboBox).SelectedIndex;
            beeSettings.Iceberg.Strategy.AutoPaperTrading = panelControls.showCheckBox.Checked;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && panelControls.components != null)
                panelControls.components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            panelControls.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IcebergStrategyPanel));
            this.tlpMain = new beeUI.beeTableLayoutPanel();
            panelControls.mainPanel = new GroupPanel();
            panelControls.tableLayout = new beeUI.beeTableLayoutPanel();
            this.lblFutureChainMode = new System.Windows.Forms.Label();
            panelControls.strategyComboBox = new ComboBoxEx();
            this.gpRestore = new GroupPanel();
            this.tlpRestore = new beeUI.beeTableLayoutPanel();
            this.lblRestoreHeader = new System.Windows.Forms.Label();
            panelControls.strategyLabel = new System.Windows.Forms.Label();
            this.lblRestorePlanning = new System.Windows.Forms.Label();
            panelControls.rangeCheckBox = new CheckBoxX();
            this.chkQuickPlanning = new CheckBoxX();
            panelControls.optionsPanel = new GroupPanel();
            panelControls.optionsTable = new beeUI.beeTableLayoutPanel();
            this.lblShowMessages = new System.Windows.Forms.Label();
            panelControls.enableCheckBox = new CheckBoxX();
            panelControls.titleLabel = new System.Windows.Forms.Label();
            this.chkGraphsOptions = new CheckBoxX();
            this.lblSnapshots = new System.Windows.Forms.Label();
            this.chkSnapshotEnabled = new CheckBoxX();
            panelControls.descriptionLabel = new System.Windows.Forms.Label();
            panelControls.modeComboBox = new ComboBoxEx();
            this.lblChainAutoStop = new System.Windows.Forms.Label();
            this.chkChainAutoStop = new CheckBoxX();
            this.lblStrikeOrder = new System.Windows.Forms.Label();
            this.cmbStrikeOrder = new ComboBoxEx();
            panelControls.valueLabel = new System.Windows.Forms.Label();
            panelControls.showCheckBox = new CheckBoxX();
            this.toolTip = new System.Windows.Forms.ToolTip(panelControls.components);
            this.tlpMain.SuspendLayout();
            panelControls.mainPanel.SuspendLayout();
            panelControls.tableLayout.SuspendLayout();
            this.gpRestore.SuspendLayout();
            this.tlpRestore.SuspendLayout();
            panelControls.optionsPanel.SuspendLayout();
            panelControls.optionsTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, RibbonOverSpreadWatchlist.DecodeString(96013197, 8, null));
            this.tlpMain.Controls.Add(panelControls.mainPanel, 1, 3);
            this.tlpMain.Controls.Add(this.gpRestore, 1, 1);
            this.tlpMain.Controls.Add(panelControls.optionsPanel, 1, 5);
            this.tlpMain.Name = RibbonOverSpreadWatchlist.DecodeString(96013187, 6, null);
            // 
            // mainPanel
            // 
            panelControls.mainPanel.BackColor = brameDor.Resources.Forms.frmOldFileFormatNotification.ResolveStatusColor('C', 76);
            panelControls.mainPanel.CanvasColor = Color.Empty;
            panelControls.mainPanel.ColorSchemeStyle = eDotNetBarStyle.Metro;
            panelControls.mainPanel.Controls.Add(panelControls.tableLayout);
            panelControls.mainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelControls.mainPanel, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961337, null, '\u0019', 3));
            panelControls.mainPanel.Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961342, null, '_', 4);
            panelControls.mainPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            panelControls.mainPanel.Style.BackColorGradientAngle = 90;
            panelControls.mainPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            panelControls.mainPanel.Style.BorderBottom = eStyleBorderType.Solid;
            panelControls.mainPanel.Style.BorderBottomWidth = 1;
            panelControls.mainPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            panelControls.mainPanel.Style.BorderLeft = eStyleBorderType.Solid;
            panelControls.mainPanel.Style.BorderLeftWidth = 1;
            panelControls.mainPanel.Style.BorderRight = eStyleBorderType.Solid;
            panelControls.mainPanel.Style.BorderRightWidth = 1;
            panelControls.mainPanel.Style.BorderTop = eStyleBorderType.Solid;
            panelControls.mainPanel.Style.BorderTopWidth = 1;
            panelControls.mainPanel.Style.CornerDiameter = 4;
            panelControls.mainPanel.Style.CornerType = eCornerType.Rounded;
            panelControls.mainPanel.Style.TextAlignment = eStyleTextAlignment.Center;
            panelControls.mainPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            panelControls.mainPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
            panelControls.mainPanel.StyleMouseDown.CornerType = eCornerType.Square;
            panelControls.mainPanel.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // tableLayout
            // 
            panelControls.tableLayout.BackColor = brameDor.Resources.UserControls.DataManager.ChooseColor(931, 899);
            resources.ApplyResources(panelControls.tableLayout, ThemeSelectorControl.ResolveText('Ê', 31, 387665510, 8));
            panelControls.tableLayout.Controls.Add(this.lblFutureChainMode, 0, 1);
            panelControls.tableLayout.Controls.Add(panelControls.strategyComboBox, 2, 1);
            panelControls.tableLayout.Name = ThemeSelectorControl.ResolveText('\u0003', 5, 387665513, 7);
            // 
            // lblFutureChainMode
            // 
            resources.ApplyResources(this.lblFutureChainMode, RibbonIcebergStrategyHedgingSettings.DecodeString(1214040281, '+', typeof(MainRibbonForm.AlertSection), 5));
            panelControls.tableLayout.SetColumnSpan(this.lblFutureChainMode, 2);
            this.lblFutureChainMode.Name = RibbonIcebergStrategyHedgingSettings.DecodeString(1214040287, 'Í', typeof(ComponentHelpers), 3);
            // 
            // strategyComboBox
            // 
            panelControls.tableLayout.SetColumnSpan(panelControls.strategyComboBox, 2);
            panelControls.strategyComboBox.DisplayMember = RibbonIcebergStrategyHedgingSettings.DecodeString(1214040258, '-', typeof(MainRibbonForm.ChartFocusHandler), 8);
            resources.ApplyResources(panelControls.strategyComboBox, RibbonIcebergStrategyGeneral.DecodeResourceKey(30, 12, 1925660884, 0));
            panelControls.strategyComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            panelControls.strategyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            panelControls.strategyComboBox.FormattingEnabled = true;
            panelControls.strategyComboBox.Name = RibbonIcebergStrategyGeneral.DecodeResourceKey(2, 14, 1925660887, 3);
            panelControls.strategyComboBox.Style = eDotNetBarStyle.Metro;
            // 
            // gpRestore
            // 
            this.gpRestore.BackColor = brameDor.Resources.Forms.frmOldFileFormatNotification.ResolveStatusColor('Đ', 287);
            this.gpRestore.CanvasColor = Color.Empty;
            this.gpRestore.ColorSchemeStyle = eDotNetBarStyle.Metro;
            this.gpRestore.Controls.Add(this.tlpRestore);
            this.gpRestore.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.gpRestore, brameDor.Resources.Forms.frmUIPreview.DecodeString(8, 4, 8, 1081817738));
            this.gpRestore.Name = brameDor.Resources.Forms.frmUIPreview.DecodeString(17, 10, 2, 1081817728);
            this.gpRestore.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpRestore.Style.BackColorGradientAngle = 90;
            this.gpRestore.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpRestore.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpRestore.Style.BorderBottomWidth = 1;
            this.gpRestore.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpRestore.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpRestore.Style.BorderLeftWidth = 1;
            this.gpRestore.Style.BorderRight = eStyleBorderType.Solid;
            this.gpRestore.Style.BorderRightWidth = 1;
            this.gpRestore.Style.BorderTop = eStyleBorderType.Solid;
            this.gpRestore.Style.BorderTopWidth = 1;
            this.gpRestore.Style.CornerDiameter = 4;
            this.gpRestore.Style.CornerType = eCornerType.Rounded;
            this.gpRestore.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpRestore.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpRestore.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gpRestore.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpRestore.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // tlpRestore
            // 
            this.tlpRestore.BackColor = brameDor.Resources.UserControls.DataManager.ChooseColor(98, 66);
            resources.ApplyResources(this.tlpRestore, RibbonIcebergStrategyHedgingSettings.DecodeString(1214040280, '\u001C', typeof(ViewControlHelpers.ExplicitBuffer), 0));
            this.tlpRestore.Controls.Add(this.lblRestoreHeader, 0, 1);
            this.tlpRestore.Controls.Add(panelControls.strategyLabel, 0, 2);
            this.tlpRestore.Controls.Add(this.lblRestorePlanning, 0, 3);
            this.tlpRestore.Controls.Add(panelControls.rangeCheckBox, 2, 2);
            this.tlpRestore.Controls.Add(this.chkQuickPlanning, 2, 3);
            this.tlpRestore.Name = RibbonIcebergStrategyHedgingSettings.DecodeString(1214040285, 'X', typeof(MainRibbonForm.ChartBindingModel), 5);
            // 
            // lblRestoreHeader
            // 
            resources.ApplyResources(this.lblRestoreHeader, DataFeedGridForm.DecryptString(10, 470646604, 7, '+'));
            this.lblRestoreHeader.BackColor = brameDor.Resources.UserControls.DataManager.ChooseColor(26, 58);
            this.tlpRestore.SetColumnSpan(this.lblRestoreHeader, 4);
            this.lblRestoreHeader.Name = DataFeedGridForm.DecryptString(5, 470646604, 7, 'Ö');
            // 
            // strategyLabel
            // 
            resources.ApplyResources(panelControls.strategyLabel, SplashForm.DecodeString(9L, 'Ò', 0, 727892908));
            this.tlpRestore.SetColumnSpan(panelControls.strategyLabel, 2);
            panelControls.strategyLabel.Name = SplashForm.DecodeString(6L, 'ß', 5, 727892905);
            // 
            // lblRestorePlanning
            // 
            resources.ApplyResources(this.lblRestorePlanning, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961377, null, '\u0016', 6));
            this.tlpRestore.SetColumnSpan(this.lblRestorePlanning, 2);
            this.lblRestorePlanning.Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961378, null, 'Æ', 5);
            // 
            // rangeCheckBox
            // 
            panelControls.rangeCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(panelControls.rangeCheckBox, DataFeedGridForm.DecryptString(25, 470646596, 8, '\u000B'));
            panelControls.rangeCheckBox.Name = DataFeedGridForm.DecryptString(11, 470646601, 5, 'í');
            panelControls.rangeCheckBox.Style = eDotNetBarStyle.Metro;
            // 
            // chkQuickPlanning
            // 
            this.chkQuickPlanning.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.chkQuickPlanning, DataFeedGridForm.DecryptString(16, 470646654, 8, '±'));
            this.chkQuickPlanning.Name = DataFeedGridForm.DecryptString(14, 470646642, 4, '\u0082');
            this.chkQuickPlanning.Style = eDotNetBarStyle.Metro;
            // 
            // optionsPanel
            // 
            panelControls.optionsPanel.BackColor = brameDor.Resources.Forms.frmOldFileFormatNotification.ResolveStatusColor('Ȕ', 539);
            panelControls.optionsPanel.CanvasColor = brameDor.Resources.UserControls.DataManager.ChooseColor(759, 726);
            panelControls.optionsPanel.ColorSchemeStyle = eDotNetBarStyle.Metro;
            panelControls.optionsPanel.Controls.Add(panelControls.optionsTable);
            panelControls.optionsPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelControls.optionsPanel, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961388, null, '\u000F', 4));
            panelControls.optionsPanel.Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961385, null, 'È', 1);
            panelControls.optionsPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            panelControls.optionsPanel.Style.BackColorGradientAngle = 90;
            panelControls.optionsPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            panelControls.optionsPanel.Style.BorderBottom = eStyleBorderType.Solid;
            panelControls.optionsPanel.Style.BorderBottomWidth = 1;
            panelControls.optionsPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            panelControls.optionsPanel.Style.BorderLeft = eStyleBorderType.Solid;
            panelControls.optionsPanel.Style.BorderLeftWidth = 1;
            panelControls.optionsPanel.Style.BorderRight = eStyleBorderType.Solid;
            panelControls.optionsPanel.Style.BorderRightWidth = 1;
            panelControls.optionsPanel.Style.BorderTop = eStyleBorderType.Solid;
            panelControls.optionsPanel.Style.BorderTopWidth = 1;
            panelControls.optionsPanel.Style.CornerDiameter = 4;
            panelControls.optionsPanel.Style.CornerType = eCornerType.Rounded;
            panelControls.optionsPanel.Style.TextAlignment = eStyleTextAlignment.Center;
            panelControls.optionsPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            panelControls.optionsPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
            panelControls.optionsPanel.StyleMouseDown.CornerType = eCornerType.Square;
            panelControls.optionsPanel.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // optionsTable
            // 
            panelControls.optionsTable.BackColor = brameDor.Resources.UserControls.DataManager.ChooseColor(861, 893);
            resources.ApplyResources(panelControls.optionsTable, ThemeSelectorControl.ResolveText('h', 5, 387665501, 4));
            panelControls.optionsTable.Controls.Add(this.lblShowMessages, 0, 1);
            panelControls.optionsTable.Controls.Add(panelControls.enableCheckBox, 2, 1);
            panelControls.optionsTable.Controls.Add(panelControls.titleLabel, 0, 2);
            panelControls.optionsTable.Controls.Add(this.chkGraphsOptions, 2, 2);
            panelControls.optionsTable.Controls.Add(this.lblSnapshots, 0, 3);
            panelControls.optionsTable.Controls.Add(this.chkSnapshotEnabled, 2, 3);
            panelControls.optionsTable.Controls.Add(panelControls.descriptionLabel, 0, 6);
            panelControls.optionsTable.Controls.Add(panelControls.modeComboBox, 2, 6);
            panelControls.optionsTable.Controls.Add(this.lblChainAutoStop, 0, 4);
            panelControls.optionsTable.Controls.Add(this.chkChainAutoStop, 2, 4);
            panelControls.optionsTable.Controls.Add(this.lblStrikeOrder, 0, 7);
            panelControls.optionsTable.Controls.Add(this.cmbStrikeOrder, 2, 7);
            panelControls.optionsTable.Controls.Add(panelControls.valueLabel, 0, 5);
            panelControls.optionsTable.Controls.Add(panelControls.showCheckBox, 2, 5);
            panelControls.optionsTable.Name = ThemeSelectorControl.ResolveText('s', 6, 387665502, 7);
            // 
            // lblShowMessages
            // 
            resources.ApplyResources(this.lblShowMessages, ThemeSelectorControl.ResolveText('\u008E', 14, 387665493, 7));
            panelControls.optionsTable.SetColumnSpan(this.lblShowMessages, 2);
            this.lblShowMessages.Name = ThemeSelectorControl.ResolveText('\u009E', 10, 387665494, 4);
            // 
            // enableCheckBox
            // 
            panelControls.enableCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(panelControls.enableCheckBox, brameDor.frmCalcoliRapidi.DecodeString(7, 1569610276, 13));
            panelControls.enableCheckBox.Name = brameDor.frmCalcoliRapidi.DecodeString(5, 1569610278, 14);
            panelControls.enableCheckBox.Style = eDotNetBarStyle.Metro;
            // 
            // titleLabel
            // 
            resources.ApplyResources(panelControls.titleLabel, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961389, null, 'T', 0));
            panelControls.optionsTable.SetColumnSpan(panelControls.titleLabel, 2);
            panelControls.titleLabel.Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961388, null, '&', 1);
            this.toolTip.SetToolTip(panelControls.titleLabel, resources.GetString(DataFeedGridForm.DecryptString(21, 470646649, 4, 'ë')));
            // 
            // chkGraphsOptions
            // 
            this.chkGraphsOptions.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.chkGraphsOptions, RibbonOverSpreadWatchlist.DecodeString(96013285, 7, null));
            this.chkGraphsOptions.Name = RibbonOverSpreadWatchlist.DecodeString(96013281, 3, null);
            this.chkGraphsOptions.Style = eDotNetBarStyle.Metro;
            this.toolTip.SetToolTip(this.chkGraphsOptions, resources.GetString(RibbonOverSpreadWatchlist.DecodeString(96013292, 5, null)));
            // 
            // lblSnapshots
            // 
            resources.ApplyResources(this.lblSnapshots, DataFeedGridForm.DecryptString(21, 470646625, 1, '`'));
            panelControls.optionsTable.SetColumnSpan(this.lblSnapshots, 2);
            this.lblSnapshots.Name = DataFeedGridForm.DecryptString(2, 470646628, 4, 'Ã');
            this.toolTip.SetToolTip(this.lblSnapshots, resources.GetString(RibbonNew.DecodeString(10, null, 3, 1391151973)));
            // 
            // chkSnapshotEnabled
            // 
            this.chkSnapshotEnabled.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.chkSnapshotEnabled, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961397, null, 'N', 3));
            this.chkSnapshotEnabled.Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961406, null, '²', 8);
            this.chkSnapshotEnabled.Style = eDotNetBarStyle.Metro;
            this.toolTip.SetToolTip(this.chkSnapshotEnabled, resources.GetString(brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961401, null, '°', 2)));
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(panelControls.descriptionLabel, brameDor.Resources.Forms.frmUIPreview.DecodeString(15, 3, 0, 1081817794));
            panelControls.optionsTable.SetColumnSpan(panelControls.descriptionLabel, 2);
            panelControls.descriptionLabel.Name = brameDor.Resources.Forms.frmUIPreview.DecodeString(9, 9, 8, 1081817802);
            // 
            // modeComboBox
            // 
            panelControls.optionsTable.SetColumnSpan(panelControls.modeComboBox, 2);
            panelControls.modeComboBox.DisplayMember = RibbonIcebergStrategyHedgingSettings.DecodeString(1214040271, 'H', typeof(RibbonIcebergVolatilityFinder), 5);
            resources.ApplyResources(panelControls.modeComboBox, DataFeedGridForm.DecryptString(12, 470646631, 8, '4'));
            panelControls.modeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            panelControls.modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            panelControls.modeComboBox.FormattingEnabled = true;
            panelControls.modeComboBox.Name = DataFeedGridForm.DecryptString(1, 470646632, 7, '>');
            panelControls.modeComboBox.Style = eDotNetBarStyle.Metro;
            // 
            // lblChainAutoStop
            // 
            resources.ApplyResources(this.lblChainAutoStop, brameDor.frmCalcoliRapidi.DecodeString(6, 1569610282, 15));
            panelControls.optionsTable.SetColumnSpan(this.lblChainAutoStop, 2);
            this.lblChainAutoStop.Name = brameDor.frmCalcoliRapidi.DecodeString(2, 1569610286, 15);
            this.toolTip.SetToolTip(this.lblChainAutoStop, resources.GetString(RibbonIcebergStrategyHedgingSettings.DecodeString(1214040157, '\u0011', typeof(MainRibbonForm.ChartPanel7), 7)));
            // 
            // chkChainAutoStop
            // 
            this.chkChainAutoStop.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.chkChainAutoStop, RibbonNew.DecodeString(15, null, 1, 1391151892));
            this.chkChainAutoStop.Name = RibbonNew.DecodeString(13, null, 3, 1391151894);
            this.chkChainAutoStop.Style = eDotNetBarStyle.Metro;
            this.toolTip.SetToolTip(this.chkChainAutoStop, resources.GetString(RibbonNew.DecodeString(3, null, 7, 1391151887)));
            // 
            // lblStrikeOrder
            // 
            resources.ApplyResources(this.lblStrikeOrder, RibbonIcebergStrategyHedgingSettings.DecodeString(1214040143, 'J', typeof(MainRibbonForm.BarRemovalContext), 8));
            panelControls.optionsTable.SetColumnSpan(this.lblStrikeOrder, 2);
            this.lblStrikeOrder.Name = RibbonIcebergStrategyHedgingSettings.DecodeString(1214040132, '\0', typeof(MainRibbonForm.DockItemMatcher), 3);
            // 
            // cmbStrikeOrder
            // 
            panelControls.optionsTable.SetColumnSpan(this.cmbStrikeOrder, 2);
            this.cmbStrikeOrder.DisplayMember = RibbonIcebergStrategyHedgingSettings.DecodeString(1214040267, '\r', typeof(MainRibbonForm.ChartToolHandler), 1);
            resources.ApplyResources(this.cmbStrikeOrder, RibbonOverSpreadWatchlist.DecodeString(96013308, 0, null));
            this.cmbStrikeOrder.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbStrikeOrder.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStrikeOrder.FormattingEnabled = true;
            this.cmbStrikeOrder.Name = RibbonOverSpreadWatchlist.DecodeString(96013305, 5, null);
            this.cmbStrikeOrder.Style = eDotNetBarStyle.Metro;
            // 
            // valueLabel
            // 
            resources.ApplyResources(panelControls.valueLabel, SplashForm.DecodeString(15L, 'Û', 6, 727892919));
            panelControls.optionsTable.SetColumnSpan(panelControls.valueLabel, 2);
            panelControls.valueLabel.Name = SplashForm.DecodeString(6L, '\u0015', 7, 727892918);
            // 
            // showCheckBox
            // 
            panelControls.showCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(panelControls.showCheckBox, DataFeedGridForm.DecryptString(29, 470646550, 7, 'a'));
            panelControls.showCheckBox.Name = DataFeedGridForm.DecryptString(20, 470646546, 3, 'Ò');
            panelControls.showCheckBox.Style = eDotNetBarStyle.Metro;
            // 
            // IcebergStrategyPanel
            // 
            resources.ApplyResources(this, RibbonOverSpreadWatchlist.DecodeString(96013188, 5, null));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.DoubleBuffered = true;
            this.Name = RibbonIcebergStrategyHedgingSettings.DecodeString(1214040137, '\u0088', typeof(MainRibbonForm.DockPage), 1);
            this.tlpMain.ResumeLayout(false);
            panelControls.mainPanel.ResumeLayout(false);
            panelControls.tableLayout.ResumeLayout(false);
            panelControls.tableLayout.PerformLayout();
            this.gpRestore.ResumeLayout(false);
            this.tlpRestore.ResumeLayout(false);
            this.tlpRestore.PerformLayout();
            panelControls.optionsPanel.ResumeLayout(false);
            panelControls.optionsTable.ResumeLayout(false);
            panelControls.optionsTable.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
