using System.Drawing;

namespace ComboEditing
{
    internal sealed partial class ColumnMappingWizard : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region Windows Form Designer generated code

        private void BuildLayout()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnMappingWizard));

            this.setupWizard = new DevComponents.DotNetBar.Wizard();
            this.wizardPage = new DevComponents.DotNetBar.WizardPage();
            this.gridPanelHost = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.optionsPanel.modeComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.filterTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.headerLabel = new System.Windows.Forms.Label();
            this.optionsPanel.modeLabel = new System.Windows.Forms.Label();
            this.optionsPanel.mappingPage = new DevComponents.DotNetBar.WizardPage();
            this.dataGrid = new beeUI.beeSuperGrid();
            this.optionsPanel.sourceColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.nameColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.optionsPanel.targetColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.optionsPanel.dateColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridPage = new DevComponents.DotNetBar.WizardPage();
            this.footerPanel = new DevComponents.DotNetBar.PanelEx();
            this.optionsPanel.footerLayout = new beeUI.beeTableLayoutPanel();
            this.gridCaptionLabel = new System.Windows.Forms.Label();

            this.setupWizard.SuspendLayout();
            this.wizardPage.SuspendLayout();
            this.gridPanelHost.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.optionsPanel.mappingPage.SuspendLayout();
            this.gridPage.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.optionsPanel.footerLayout.SuspendLayout();
            this.SuspendLayout();

            // 
            // setupWizard
            // 
            this.setupWizard.BackColor = ContractEditForm.MakeColor('Ϟ', 990);
            resources.ApplyResources(this.setupWizard, SymbolManager2.Properties.Resources.DecodeString(2042844129, null, 1));
            this.setupWizard.Cursor = System.Windows.Forms.Cursors.Default;
            this.setupWizard.FinishButtonTabIndex = 3;
            this.setupWizard.FooterStyle.BackColor = ControlKeyBinder.ResolveAccentColor(231, '\u0099');
            this.setupWizard.FooterStyle.BackColorGradientAngle = 90;
            this.setupWizard.FooterStyle.BorderBottomWidth = 1;
            this.setupWizard.FooterStyle.BorderColor = ControlKeyBinder.ResolveAccentColor(440, 'ǆ');
            this.setupWizard.FooterStyle.BorderLeftWidth = 1;
            this.setupWizard.FooterStyle.BorderRightWidth = 1;
            this.setupWizard.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.setupWizard.FooterStyle.BorderTopColor = ControlKeyBinder.ResolveAccentColor(733, 'ʣ');
            this.setupWizard.FooterStyle.BorderTopWidth = 1;
            this.setupWizard.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.setupWizard.FooterStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.setupWizard.FooterStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.setupWizard.HeaderCaptionFont = new System.Drawing.Font(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193546, 15, typeof(ColumnTypeMap), 1), 9F, System.Drawing.FontStyle.Bold);
            this.setupWizard.HeaderDescriptionFont = new System.Drawing.Font(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193545, 10, typeof(SymbolManager2.Editors.FormIBContractID.ContractEntry), 2), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.setupWizard.HeaderDescriptionIndent = 16;
            this.setupWizard.HeaderImage = ((System.Drawing.Image)(resources.GetObject(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857197996, 12, typeof(BrokerAccountForm), 3))));
            this.setupWizard.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.setupWizard.HeaderStyle.BackColorGradientAngle = 90;
            this.setupWizard.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.setupWizard.HeaderStyle.BorderBottomWidth = 1;
            this.setupWizard.HeaderStyle.BorderColor = ControlKeyBinder.ResolveAccentColor(131, 'ý');
            this.setupWizard.HeaderStyle.BorderLeftWidth = 1;
            this.setupWizard.HeaderStyle.BorderRightWidth = 1;
            this.setupWizard.HeaderStyle.BorderTopWidth = 1;
            this.setupWizard.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.setupWizard.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.setupWizard.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.setupWizard.HelpButtonVisible = false;
            this.setupWizard.LicenseKey = SymbolManager2.Resources.Forms.FormLegend.DecodeString(3, 1L, null, 539264462);
            this.setupWizard.Name = SymbolManager2.Properties.Resources.DecodeString(2042844132, null, 4);
            this.setupWizard.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.wizardPage,
            this.optionsPanel.mappingPage,
            this.gridPage});
            this.setupWizard.FinishButtonClick += new System.ComponentModel.CancelEventHandler(this.HandleFinishClick);
            // 
            // wizardPage
            // 
            resources.ApplyResources(this.wizardPage, SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193361, 10, typeof(PanelHelper), 5));
            this.wizardPage.AntiAlias = false;
            this.wizardPage.CanvasColor = System.Drawing.Color.Empty;
            this.wizardPage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.wizardPage.Controls.Add(this.gridPanelHost);
            this.wizardPage.Name = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193372, 9, typeof(CommissionGridForm), 8);
            this.wizardPage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gridPanelHost
            // 
            this.gridPanelHost.CanvasColor = System.Drawing.Color.Empty;
            this.gridPanelHost.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gridPanelHost.Controls.Add(this.layoutPanel);
            this.gridPanelHost.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.gridPanelHost, SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193293, 13, typeof(BrokerAccountForm), 1));
            this.gridPanelHost.Name = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193294, 4, typeof(ControlKeyBinder.ComboBoxHandler), 2);
            this.gridPanelHost.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.gridPanelHost.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gridPanelHost.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.gridPanelHost.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gridPanelHost.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gridPanelHost.Style.GradientAngle = 90;
            // 
            // layoutPanel
            // 
            resources.ApplyResources(this.layoutPanel, BrokerCostForm.DecodeString(5, 15L, 1351612693));
            this.layoutPanel.Controls.Add(this.optionsPanel.modeComboBox, 2, 3);
            this.layoutPanel.Controls.Add(this.filterTextBox, 2, 1);
            this.layoutPanel.Controls.Add(this.headerLabel, 1, 1);
            this.layoutPanel.Controls.Add(this.optionsPanel.modeLabel, 1, 3);
            this.layoutPanel.Name = BrokerCostForm.DecodeString(1, 3L, 1351612689);
            // 
            // modeComboBox
            // 
            this.optionsPanel.modeComboBox.DisplayMember = this.DecodeString(2, null, 1188771438);
            resources.ApplyResources(this.optionsPanel.modeComboBox, ComboItemLookup.DecodeString(5, 1083013666, 13));
            this.optionsPanel.modeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.optionsPanel.modeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.optionsPanel.modeComboBox.FormattingEnabled = true;
            this.optionsPanel.modeComboBox.Name = ComboItemLookup.DecodeString(0, 1083013671, 24);
            this.optionsPanel.modeComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // filterTextBox
            // 
            this.filterTextBox.Border.Class = ParameterNames.DecodeString(7, 376851700, null);
            this.filterTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.filterTextBox, SymbolManager2.Resources.Forms.FormLegend.DecodeString(2, 7L, null, 539264713));
            this.filterTextBox.Name = SymbolManager2.Resources.Forms.FormLegend.DecodeString(2, 2L, null, 539264713);
            this.filterTextBox.PreventEnterBeep = true;
            // 
            // headerLabel
            // 
            resources.ApplyResources(this.headerLabel, ParameterNames.DecodeString(3, 376851692, null));
            this.headerLabel.Name = ParameterNames.DecodeString(0, 376851695, null);
            // 
            // modeLabel
            // 
            resources.ApplyResources(this.optionsPanel.modeLabel, SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193160, 8, typeof(BrokerEntryForm.OptionChainCompletion), 5));
            this.optionsPanel.modeLabel.Name = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193162, 13, typeof(DataFeedForm.Selectors), 7);
            // 
            // mappingPage
            // 
            resources.ApplyResources(this.optionsPanel.mappingPage, SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193288, 5, typeof(BrokerGridPanel.BrokerQueryContext), 1));
            this.optionsPanel.mappingPage.AntiAlias = false;
            this.optionsPanel.mappingPage.CanvasColor = System.Drawing.Color.Empty;
            this.optionsPanel.mappingPage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.optionsPanel.mappingPage.Controls.Add(this.dataGrid);
            this.optionsPanel.mappingPage.Name = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193294, 4, typeof(MeasureHelper), 7);
            this.optionsPanel.mappingPage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.optionsPanel.mappingPage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.optionsPanel.mappingPage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dataGrid
            // 
            this.dataGrid.DefaultVisualStyles.GridPanelStyle.HeaderHLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            this.dataGrid.DefaultVisualStyles.GridPanelStyle.HeaderVLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            this.dataGrid.DefaultVisualStyles.GridPanelStyle.TreeLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Dash;
            this.dataGrid.DefaultVisualStyles.GridPanelStyle.VerticalLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            resources.ApplyResources(this.dataGrid, SymbolManager2.Properties.Resources.DecodeString(2042840216, null, 1));
            this.dataGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            this.dataGrid.LicenseKey = SymbolManager2.Resources.Forms.FormLegend.DecodeString(2, 3L, null, 539264463);
            this.dataGrid.Name = SymbolManager2.Properties.Resources.DecodeString(2042840209, null, 8);
            this.dataGrid.PrimaryGrid.AllowEdit = false;
            this.dataGrid.PrimaryGrid.AllowRowHeaderResize = true;
            this.dataGrid.PrimaryGrid.AllowRowResize = true;
            this.dataGrid.PrimaryGrid.AutoExpandSetGroup = true;
            this.dataGrid.PrimaryGrid.AutoHideDeletedRows = true;
            this.dataGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.dataGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.dataGrid.PrimaryGrid.Columns.Add(this.optionsPanel.sourceColumn);
            this.dataGrid.PrimaryGrid.Columns.Add(this.nameColumn);
            this.dataGrid.PrimaryGrid.Columns.Add(this.optionsPanel.targetColumn);
            this.dataGrid.PrimaryGrid.Columns.Add(this.optionsPanel.dateColumn);
            this.dataGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.dataGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.dataGrid.PrimaryGrid.GroupByRow.WatermarkText = BrokerCostForm.DecodeString(6, 7L, 1351609336);
            this.dataGrid.PrimaryGrid.MultiSelect = false;
            this.dataGrid.PrimaryGrid.ReadOnly = true;
            this.dataGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.dataGrid.PrimaryGrid.RowHeaderWidth = 40;
            this.dataGrid.PrimaryGrid.ShowCheckBox = false;
            this.dataGrid.PrimaryGrid.ShowDropShadow = false;
            this.dataGrid.PrimaryGrid.ShowRowGridIndex = true;
            this.dataGrid.PrimaryGrid.ShowTreeButton = false;
            // 
            // sourceColumn
            // 
            this.optionsPanel.sourceColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.optionsPanel.sourceColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.optionsPanel.sourceColumn.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl);
            resources.ApplyResources(this.optionsPanel.sourceColumn, ParameterNames.DecodeString(5, 376855689, null));
            this.optionsPanel.sourceColumn.MinimumWidth = 100;
            this.optionsPanel.sourceColumn.Name = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857197977, 11, typeof(SymbolManager2.Resources.Forms.BrokersPanel), 6);
            this.optionsPanel.sourceColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // nameColumn
            // 
            this.nameColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.nameColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.nameColumn.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDateTimeInputEditControl);
            resources.ApplyResources(this.nameColumn, SymbolManager2.Properties.Resources.DecodeString(2042843992, null, 4));
            this.nameColumn.MinimumWidth = 100;
            this.nameColumn.Name = ParameterNames.DecodeString(2, 376855963, null);
            this.nameColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // targetColumn
            // 
            this.optionsPanel.targetColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.optionsPanel.targetColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.optionsPanel.targetColumn.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl);
            resources.ApplyResources(this.optionsPanel.targetColumn, ParameterNames.DecodeString(0, 376855706, null));
            this.optionsPanel.targetColumn.MinimumWidth = 100;
            this.optionsPanel.targetColumn.Name = SymbolManager2.Properties.Resources.DecodeString(2042841834, null, 0);
            this.optionsPanel.targetColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // dateColumn
            // 
            this.optionsPanel.dateColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.optionsPanel.dateColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.optionsPanel.dateColumn.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDateTimeInputEditControl);
            resources.ApplyResources(this.optionsPanel.dateColumn, SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857197776, 13, typeof(BrokerGridPanel.BrokerEntry), 6));
            this.optionsPanel.dateColumn.MinimumWidth = 100;
            this.optionsPanel.dateColumn.Name = this.DecodeString(5, null, 1188766987);
            this.optionsPanel.dateColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // gridPage
            // 
            resources.ApplyResources(this.gridPage, ParameterNames.DecodeString(6, 376851589, null));
            this.gridPage.AntiAlias = false;
            this.gridPage.CanvasColor = System.Drawing.Color.Empty;
            this.gridPage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gridPage.Controls.Add(this.footerPanel);
            this.gridPage.Name = ParameterNames.DecodeString(3, 376851584, null);
            this.gridPage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gridPage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gridPage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // footerPanel
            // 
            this.footerPanel.CanvasColor = System.Drawing.Color.Empty;
            this.footerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.footerPanel.Controls.Add(this.optionsPanel.footerLayout);
            this.footerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.footerPanel, BrokerCostForm.DecodeString(8, 1L, 1351607544));
            this.footerPanel.Name = BrokerCostForm.DecodeString(2, 6L, 1351607538);
            this.footerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.footerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.footerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.footerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.footerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.footerPanel.Style.GradientAngle = 90;
            // 
            // footerLayout
            // 
            resources.ApplyResources(this.optionsPanel.footerLayout, ComboItemLookup.DecodeString(3, 1083011750, 15));
            this.optionsPanel.footerLayout.Controls.Add(this.gridCaptionLabel, 0, 1);
            this.optionsPanel.footerLayout.Name = ComboItemLookup.DecodeString(5, 1083011744, 26);
            this.optionsPanel.footerLayout.SetColumnSpan(this.gridCaptionLabel, 2);
            // 
            // gridCaptionLabel
            // 
            resources.ApplyResources(this.gridCaptionLabel, this.DecodeString(6, null, 1188766965));
            this.gridCaptionLabel.Name = this.DecodeString(7, null, 1188766964);
            // 
            // ColumnMappingWizard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, SymbolManager2.Resources.Forms.FormLegend.DecodeString(7, 8L, null, 539264712));
            this.Controls.Add(this.setupWizard);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ComboItemLookup.DecodeString(3, 1083010632, 20);
            this.ShowInTaskbar = false;
            this.setupWizard.ResumeLayout(false);
            this.wizardPage.ResumeLayout(false);
            this.gridPanelHost.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.optionsPanel.mappingPage.ResumeLayout(false);
            this.gridPage.ResumeLayout(false);
            this.footerPanel.ResumeLayout(false);
            this.optionsPanel.footerLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
