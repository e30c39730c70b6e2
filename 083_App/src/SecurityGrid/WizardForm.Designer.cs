#pragma warning disable CS0675, CS0162, CS1690, CS8981, CS8632, CS8618, CS0118, CS0219, CS9042, CS0105, CS0472, CS8600, CS8603, CS8625, CS8604, CS8629, CS8509, CS1061, CS8773, CS8602, CS9107, CS0414, CS0260, CS0169, CS8622, CS8602, CS8767, CS8600, CS1066, CS0693, CS1591, CS8625, CS0114, CS0108, CS8714, CS8634, CS8619, CS8613, CS8633, CS8604, CS8614, CS8765
using System.ComponentModel;
namespace SecurityGrid
{
    internal sealed partial class WizardForm : global::DevComponents.DotNetBar.Metro.MetroForm
    {
        private DevComponents.DotNetBar.WizardPage welcomePage;
        private DevComponents.DotNetBar.PanelEx welcomePanel;
        private beeUI.beeTableLayoutPanel welcomeTable;
        private System.Windows.Forms.Label welcomeLabel;
        private DevComponents.DotNetBar.WizardPage amountPage;
        private beeUI.beeTableLayoutPanel amountTable;
        private System.Windows.Forms.Label amountHeaderLabel;
        private DevComponents.DotNetBar.PanelEx dataPanel;
        private System.Windows.Forms.Label dataHeaderLabel;
        private System.Windows.Forms.Label dataFooterLabel;
        private DevComponents.DotNetBar.WizardPage namePage;
        private DevComponents.DotNetBar.PanelEx namePanel;
        private beeUI.beeTableLayoutPanel nameTable;
        private System.Windows.Forms.Label nameHeaderLabel;
        private DevComponents.DotNetBar.Controls.TextBoxX nameTextBox;
        private System.Windows.Forms.Label nameLabel;
        private DevComponents.DotNetBar.WizardPage finishPage;
        private DevComponents.DotNetBar.PanelEx finishPanel;

        #region Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardForm));
            wizard = new DevComponents.DotNetBar.Wizard();
            welcomePage = new DevComponents.DotNetBar.WizardPage();
            welcomePanel = new DevComponents.DotNetBar.PanelEx();
            welcomeTable = new beeUI.beeTableLayoutPanel();
            welcomeLabel = new System.Windows.Forms.Label();
            captionLabel = new System.Windows.Forms.Label();
            checkBoxSecondary = new DevComponents.DotNetBar.Controls.CheckBoxX();
            infoLabel = new System.Windows.Forms.Label();
            activeCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            amountPage = new DevComponents.DotNetBar.WizardPage();
            backgroundPanel = new DevComponents.DotNetBar.PanelEx();
            amountTable = new beeUI.beeTableLayoutPanel();
            amountHeaderLabel = new System.Windows.Forms.Label();
            amountInput = new beeUI.beeDoubleInput();
            amountLabel = new System.Windows.Forms.Label();
            dataPage = new DevComponents.DotNetBar.WizardPage();
            dataPanel = new DevComponents.DotNetBar.PanelEx();
            costGrid = new beeUI.beeSuperGrid();
            firstColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            secondColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            thirdColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            dataHeaderLabel = new System.Windows.Forms.Label();
            dataFooterLabel = new System.Windows.Forms.Label();
            namePage = new DevComponents.DotNetBar.WizardPage();
            namePanel = new DevComponents.DotNetBar.PanelEx();
            nameTable = new beeUI.beeTableLayoutPanel();
            nameHeaderLabel = new System.Windows.Forms.Label();
            nameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            nameLabel = new System.Windows.Forms.Label();
            finishPage = new DevComponents.DotNetBar.WizardPage();
            finishPanel = new DevComponents.DotNetBar.PanelEx();
            noteLabel = new System.Windows.Forms.Label();
            wizard.SuspendLayout();
            welcomePage.SuspendLayout();
            welcomePanel.SuspendLayout();
            welcomeTable.SuspendLayout();
            amountPage.SuspendLayout();
            backgroundPanel.SuspendLayout();
            amountTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)amountInput).BeginInit();
            dataPage.SuspendLayout();
            dataPanel.SuspendLayout();
            namePage.SuspendLayout();
            namePanel.SuspendLayout();
            nameTable.SuspendLayout();
            finishPage.SuspendLayout();
            finishPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard
            // 
            wizard.BackColor = ResolveColor(591, 'ȹ');
            resources.ApplyResources(wizard, SymbolManager2.Resources.Forms.FormSectors.DecodeText(0, null, typeof(SymbolManager2.Properties.Resources), 1750130411));
            wizard.Cursor = System.Windows.Forms.Cursors.Default;
            wizard.FinishButtonTabIndex = 3;
            wizard.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
            wizard.FooterStyle.BackColorGradientAngle = 90;
            wizard.FooterStyle.BorderBottomWidth = 1;
            wizard.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
            wizard.FooterStyle.BorderLeftWidth = 1;
            wizard.FooterStyle.BorderRightWidth = 1;
            wizard.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            wizard.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
            wizard.FooterStyle.BorderTopWidth = 1;
            wizard.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            wizard.FooterStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            wizard.FooterStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            wizard.ForeColor = System.Drawing.Color.Black;
            wizard.HeaderCaptionFont = new System.Drawing.Font(SymbolManager2.Resources.Forms.FormSectors.DecodeText(0, null, typeof(DataGridPanel), 1750129645), 9f, System.Drawing.FontStyle.Bold);
            wizard.HeaderDescriptionFont = new System.Drawing.Font(SymbolManager2.Resources.Forms.FormSectors.DecodeText(3, null, typeof(OptionChainForm.CaptionType), 1750129646), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            wizard.HeaderDescriptionIndent = 16;
            wizard.HeaderImage = (System.Drawing.Image)resources.GetObject(SymbolManager2.Resources.Forms.FormSectors.DecodeText(4, null, typeof(SymbolSelectionForm.Entry), 1750124570));
            wizard.HeaderStyle.BackColorGradientAngle = 90;
            wizard.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            wizard.HeaderStyle.BorderBottomWidth = 1;
            wizard.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            wizard.HeaderStyle.BorderLeftWidth = 1;
            wizard.HeaderStyle.BorderRightWidth = 1;
            wizard.HeaderStyle.BorderTopWidth = 1;
            wizard.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            wizard.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            wizard.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            wizard.HelpButtonVisible = false;
            wizard.LicenseKey = PurchaseOrderPanel.ReadTableString(7, 6, typeof(CommissionEditorForm), 1009690128);
            wizard.Name = SymbolManager2.Resources.Forms.FormSectors.DecodeText(5, null, typeof(StringHelpers.Entry), 1750130414);
            wizard.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            welcomePage,
            amountPage,
            dataPage,
            namePage,
            finishPage});
            wizard.CancelButtonClick += new System.ComponentModel.CancelEventHandler(UpdateWizardPages);
            wizard.FinishButtonClick += new System.ComponentModel.CancelEventHandler(SaveFeed);
            // 
            // welcomePage
            // 
            resources.ApplyResources(welcomePage, SymbolManager2.Resources.Forms.FormSectors.DecodeText(0, null, typeof(ConnectionHolder), 1750129936));
            welcomePage.AntiAlias = false;
            welcomePage.BackColor = System.Drawing.Color.FromArgb(211, 211, 211);
            welcomePage.CanvasColor = System.Drawing.Color.Empty;
            welcomePage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            welcomePage.Controls.Add(welcomePanel);
            welcomePage.Name = SymbolManager2.Resources.Forms.FormSectors.DecodeText(5, null, typeof(IntTable), 1750129941);
            welcomePage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            welcomePage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            welcomePage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // welcomePanel
            // 
            welcomePanel.CanvasColor = System.Drawing.SystemColors.Control;
            welcomePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            welcomePanel.Controls.Add(welcomeTable);
            welcomePanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(welcomePanel, CommissionForm.DecodeText(13, '¨', 659076840, 8));
            welcomePanel.Name = CommissionForm.DecodeText(4, '\u00A0', 659076837, 5);
            welcomePanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            welcomePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            welcomePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            welcomePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            welcomePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            welcomePanel.Style.GradientAngle = 90;
            // 
            // welcomeTable
            // 
            resources.ApplyResources(welcomeTable, LegendForm.DecodeString(174625200, 2, null));
            welcomeTable.Controls.Add(welcomeLabel, 1, 1);
            welcomeTable.Controls.Add(captionLabel, 2, 7);
            welcomeTable.Controls.Add(checkBoxSecondary, 1, 3);
            welcomeTable.Controls.Add(infoLabel, 2, 4);
            welcomeTable.Controls.Add(activeCheckBox, 1, 6);
            welcomeTable.ForeColor = System.Drawing.Color.Black;
            welcomeTable.Name = LegendForm.DecodeString(174625204, 6, null);
            welcomeTable.SetColumnSpan(welcomeLabel, 2);
            // 
            // welcomeLabel
            // 
            resources.ApplyResources(welcomeLabel, PurchaseOrderPanel.ReadTableString(8, 0, typeof(CommissionForm.DialogState), 1009689401));
            welcomeLabel.ForeColor = System.Drawing.Color.Black;
            welcomeLabel.Name = PurchaseOrderPanel.ReadTableString(4, 2, typeof(OptionChainForm), 1009689403);
            // 
            // captionLabel
            // 
            resources.ApplyResources(captionLabel, LegendForm.DecodeString(174625562, 0, null));
            captionLabel.ForeColor = System.Drawing.Color.Black;
            captionLabel.Name = LegendForm.DecodeString(174625563, 1, null);
            // 
            // checkBoxSecondary
            // 
            checkBoxSecondary.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxSecondary.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            checkBoxSecondary.Checked = true;
            checkBoxSecondary.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxSecondary.CheckValue = CommissionForm.DecodeText(10, '¹', 659075226, 6);
            welcomeTable.SetColumnSpan(checkBoxSecondary, 2);
            resources.ApplyResources(checkBoxSecondary, BrokersForm.DecodeLookupString(7, 509995033, null));
            checkBoxSecondary.ForeColor = System.Drawing.Color.Black;
            checkBoxSecondary.Name = BrokersForm.DecodeLookupString(4, 509995034, null);
            checkBoxSecondary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // infoLabel
            // 
            resources.ApplyResources(infoLabel, LegendForm.DecodeString(174625194, 7, null));
            infoLabel.ForeColor = System.Drawing.Color.Black;
            infoLabel.Name = LegendForm.DecodeString(174625194, 7, null);
            // 
            // activeCheckBox
            // 
            activeCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            activeCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            welcomeTable.SetColumnSpan(activeCheckBox, 2);
            resources.ApplyResources(activeCheckBox, CommissionForm.DecodeText(2, 'J', 659076839, 2));
            activeCheckBox.ForeColor = System.Drawing.Color.Black;
            activeCheckBox.Name = CommissionForm.DecodeText(25, '\u009F', 659076832, 5);
            activeCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // amountPage
            // 
            resources.ApplyResources(amountPage, LegendForm.DecodeString(174625558, 8, null));
            amountPage.AntiAlias = false;
            amountPage.BackColor = System.Drawing.Color.FromArgb(211, 211, 211);
            amountPage.CanvasColor = System.Drawing.Color.Empty;
            amountPage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            amountPage.Controls.Add(backgroundPanel);
            amountPage.Name = LegendForm.DecodeString(174625566, 0, null);
            amountPage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            amountPage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            amountPage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // backgroundPanel
            // 
            backgroundPanel.CanvasColor = System.Drawing.SystemColors.Control;
            backgroundPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            backgroundPanel.Controls.Add(amountTable);
            backgroundPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(backgroundPanel, BrokersForm.DecodeLookupString(0, 509995048, null));
            backgroundPanel.Name = BrokersForm.DecodeLookupString(6, 509995054, null);
            backgroundPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            backgroundPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            backgroundPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            backgroundPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            backgroundPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            backgroundPanel.Style.GradientAngle = 90;
            // 
            // amountTable
            // 
            resources.ApplyResources(amountTable, LegendForm.DecodeString(174625213, 5, null));
            amountTable.Controls.Add(amountHeaderLabel, 1, 1);
            amountTable.Controls.Add(amountInput, 3, 3);
            amountTable.Controls.Add(amountLabel, 2, 3);
            amountTable.ForeColor = System.Drawing.Color.Black;
            amountTable.Name = LegendForm.DecodeString(174625209, 1, null);
            amountTable.SetColumnSpan(amountHeaderLabel, 4);
            // 
            // amountHeaderLabel
            // 
            resources.ApplyResources(amountHeaderLabel, BrokersForm.DecodeLookupString(0, 509995515, null));
            amountHeaderLabel.ForeColor = System.Drawing.Color.Black;
            amountHeaderLabel.Name = BrokersForm.DecodeLookupString(0, 509995515, null);
            // 
            // amountInput
            // 
            amountInput.AutoOffFreeTextEntry = true;
            amountInput.AutoResolveFreeTextEntries = false;
            amountInput.BackgroundStyle.Class = SymbolManager2.Resources.Forms.FormSectors.DecodeText(8, null, typeof(CommissionEditor), 1750129689);
            amountInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            amountInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            amountInput.DisplayFormat = BrokersForm.DecodeLookupString(4, 509997160, null);
            resources.ApplyResources(amountInput, CommissionForm.DecodeText(25, 'F', 659077092, 6));
            amountInput.ForeColor = System.Drawing.Color.Black;
            amountInput.Increment = 0.01;
            amountInput.MinValue = 0d;
            amountInput.Name = CommissionForm.DecodeText(23, 'g', 659077091, 1);
            amountInput.ShowUpDown = true;
            amountInput.Value = 0.01;
            // 
            // amountLabel
            // 
            resources.ApplyResources(amountLabel, LegendForm.DecodeStringAlt(12L, 23, 4, 1476781042));
            amountLabel.ForeColor = System.Drawing.Color.Black;
            amountLabel.Name = LegendForm.DecodeStringAlt(5L, 24, 3, 1476781045);
            // 
            // dataPage
            // 
            resources.ApplyResources(dataPage, LegendForm.DecodeString(174625553, 3, null));
            dataPage.AntiAlias = false;
            dataPage.BackColor = System.Drawing.Color.FromArgb(211, 211, 211);
            dataPage.CanvasColor = System.Drawing.Color.Empty;
            dataPage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            dataPage.Controls.Add(dataPanel);
            dataPage.Name = LegendForm.DecodeString(174625556, 6, null);
            dataPage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dataPage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dataPage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dataPanel
            // 
            dataPanel.CanvasColor = System.Drawing.SystemColors.Control;
            dataPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            dataPanel.Controls.Add(costGrid);
            dataPanel.Controls.Add(dataHeaderLabel);
            dataPanel.Controls.Add(dataFooterLabel);
            dataPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(dataPanel, LegendForm.DecodeStringAlt(0L, 17, 6, 1476781351));
            dataPanel.Name = LegendForm.DecodeStringAlt(7L, 27, 3, 1476781346);
            dataPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            dataPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            dataPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            dataPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            dataPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            dataPanel.Style.GradientAngle = 90;
            // 
            // costGrid
            // 
            costGrid.BackColor = ResolveColor(236, '\u009A');
            costGrid.DefaultVisualStyles.GridPanelStyle.HeaderHLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            costGrid.DefaultVisualStyles.GridPanelStyle.HeaderVLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            costGrid.DefaultVisualStyles.GridPanelStyle.HorizontalLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Dash;
            costGrid.DefaultVisualStyles.GridPanelStyle.VerticalLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            resources.ApplyResources(costGrid, LegendForm.DecodeString(174625193, 0, null));
            costGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            costGrid.ForeColor = System.Drawing.Color.Black;
            costGrid.LicenseKey = PurchaseOrderPanel.ReadTableString(1, 4, typeof(SymbolManager2.Properties.Settings), 1009690130);
            costGrid.Name = LegendForm.DecodeString(174625197, 4, null);
            costGrid.PrimaryGrid.AllowEdit = false;
            costGrid.PrimaryGrid.AllowRowHeaderResize = true;
            costGrid.PrimaryGrid.AllowRowResize = true;
            costGrid.PrimaryGrid.AutoExpandSetGroup = true;
            costGrid.PrimaryGrid.AutoHideDeletedRows = true;
            costGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            costGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            costGrid.PrimaryGrid.Columns.Add(firstColumn);
            costGrid.PrimaryGrid.Columns.Add(secondColumn);
            costGrid.PrimaryGrid.Columns.Add(thirdColumn);
            costGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            costGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            costGrid.PrimaryGrid.GroupByRow.WatermarkText = SymbolManager2.Resources.Forms.FormSectors.DecodeText(6, null, typeof(LegendLoader.ItemRow), 1750129708);
            costGrid.PrimaryGrid.MultiSelect = false;
            costGrid.PrimaryGrid.ReadOnly = true;
            costGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            costGrid.PrimaryGrid.RowHeaderWidth = 40;
            costGrid.PrimaryGrid.ShowCheckBox = false;
            costGrid.PrimaryGrid.ShowDropShadow = false;
            costGrid.PrimaryGrid.ShowRowGridIndex = true;
            costGrid.PrimaryGrid.ShowTreeButton = false;
            // 
            // firstColumn
            // 
            firstColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            firstColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            firstColumn.EditorType = typeof(beeUI.beeGridDoubleInputEditControl);
            resources.ApplyResources(firstColumn, LegendForm.DecodeString(174625209, 6, null));
            firstColumn.MinimumWidth = 100;
            firstColumn.Name = BrokersForm.DecodeLookupString(5, 509997146, null);
            firstColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // secondColumn
            // 
            secondColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            secondColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            secondColumn.EditorType = typeof(beeUI.beeGridDoubleInputEditControl);
            resources.ApplyResources(secondColumn, CommissionForm.DecodeText(5, '½', 659076763, 0));
            secondColumn.MinimumWidth = 100;
            secondColumn.Name = SymbolManager2.Resources.Forms.FormSectors.DecodeText(3, null, typeof(SymbolManager2.Resources.Forms.FormSectors), 1750124557);
            secondColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // thirdColumn
            // 
            thirdColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            thirdColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            thirdColumn.EditorType = typeof(beeUI.beeGridDoubleInputEditControl);
            resources.ApplyResources(thirdColumn, BrokersForm.DecodeLookupString(0, 509995045, null));
            thirdColumn.MinimumWidth = 100;
            thirdColumn.Name = CommissionForm.DecodeText(18, '°', 659074096, 6);
            thirdColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // dataHeaderLabel
            // 
            resources.ApplyResources(dataHeaderLabel, LegendForm.DecodeStringAlt(11L, 25, 4, 1476780323));
            dataHeaderLabel.ForeColor = System.Drawing.Color.Black;
            dataHeaderLabel.Name = LegendForm.DecodeStringAlt(1L, 7, 6, 1476780321);
            // 
            // dataFooterLabel
            // 
            resources.ApplyResources(dataFooterLabel, LegendForm.DecodeStringAlt(5L, 23, 5, 1476780765));
            dataFooterLabel.ForeColor = System.Drawing.Color.Black;
            dataFooterLabel.Name = LegendForm.DecodeStringAlt(12L, 2, 8, 1476780752);
            // 
            // namePage
            // 
            resources.ApplyResources(namePage, SymbolManager2.Resources.Forms.FormSectors.DecodeText(4, null, typeof(LegendLoader.ItemRow), 1750130115));
            namePage.AntiAlias = false;
            namePage.BackColor = System.Drawing.Color.FromArgb(211, 211, 211);
            namePage.CanvasColor = System.Drawing.Color.Empty;
            namePage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            namePage.Controls.Add(namePanel);
            namePage.Name = SymbolManager2.Resources.Forms.FormSectors.DecodeText(4, null, typeof(ConnectionHandler), 1750130115);
            namePage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            namePage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            namePage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // namePanel
            // 
            namePanel.CanvasColor = System.Drawing.SystemColors.Control;
            namePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            namePanel.Controls.Add(nameTable);
            namePanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(namePanel, PurchaseOrderPanel.ReadTableString(4, 3, typeof(DataEntryForm), 1009689994));
            namePanel.Name = PurchaseOrderPanel.ReadTableString(11, 1, typeof(StringHelpers.Entry), 1009689992);
            namePanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            namePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            namePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            namePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            namePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            namePanel.Style.GradientAngle = 90;
            // 
            // nameTable
            // 
            resources.ApplyResources(nameTable, BrokersForm.DecodeLookupString(7, 509993130, null));
            nameTable.Controls.Add(nameHeaderLabel, 1, 1);
            nameTable.Controls.Add(nameTextBox, 2, 3);
            nameTable.Controls.Add(nameLabel, 1, 3);
            nameTable.ForeColor = System.Drawing.Color.Black;
            nameTable.Name = BrokersForm.DecodeLookupString(7, 509993130, null);
            nameTable.SetColumnSpan(nameHeaderLabel, 3);
            // 
            // nameHeaderLabel
            // 
            resources.ApplyResources(nameHeaderLabel, CommissionForm.DecodeText(22, '6', 659077095, 1));
            nameHeaderLabel.ForeColor = System.Drawing.Color.Black;
            nameHeaderLabel.Name = CommissionForm.DecodeText(11, '%', 659077091, 5);
            // 
            // nameTextBox
            // 
            nameTextBox.BackColor = System.Drawing.Color.White;
            nameTextBox.Border.Class = PurchaseOrderPanel.ReadTableString(0, 5, typeof(BrokerGridPanel.IdFilter), 1009689262);
            nameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            nameTextBox.DisabledBackColor = System.Drawing.Color.White;
            resources.ApplyResources(nameTextBox, PurchaseOrderPanel.ReadTableString(14, 7, typeof(CommissionForm.DialogState), 1009689276));
            nameTextBox.ForeColor = System.Drawing.Color.Black;
            nameTextBox.Name = PurchaseOrderPanel.ReadTableString(4, 0, typeof(BrokerGridPanel.DbEntryLoader), 1009689275);
            nameTextBox.PreventEnterBeep = true;
            // 
            // nameLabel
            // 
            resources.ApplyResources(nameLabel, LegendForm.DecodeString(174625618, 7, null));
            nameLabel.ForeColor = System.Drawing.Color.Black;
            nameLabel.Name = LegendForm.DecodeString(174625617, 4, null);
            // 
            // finishPage
            // 
            resources.ApplyResources(finishPage, CommissionForm.DecodeText(30, '£', 659076910, 1));
            finishPage.AntiAlias = false;
            finishPage.BackColor = System.Drawing.Color.FromArgb(211, 211, 211);
            finishPage.CanvasColor = System.Drawing.Color.Empty;
            finishPage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            finishPage.Controls.Add(finishPanel);
            finishPage.Name = CommissionForm.DecodeText(16, 'z', 659076903, 8);
            finishPage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            finishPage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            finishPage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // finishPanel
            // 
            finishPanel.CanvasColor = System.Drawing.SystemColors.Control;
            finishPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            finishPanel.Controls.Add(noteLabel);
            finishPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(finishPanel, BrokersForm.DecodeLookupString(5, 509996386, null));
            finishPanel.Name = BrokersForm.DecodeLookupString(2, 509996389, null);
            finishPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            finishPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            finishPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            finishPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            finishPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            finishPanel.Style.GradientAngle = 90;
            // 
            // noteLabel
            // 
            resources.ApplyResources(noteLabel, LegendForm.DecodeStringAlt(12L, 24, 2, 1476780723));
            noteLabel.ForeColor = System.Drawing.Color.Black;
            noteLabel.Name = LegendForm.DecodeStringAlt(7L, 31, 0, 1476780721);
            // 
            // WizardForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, LegendForm.DecodeString(174625570, 4, null));
            this.Controls.Add(wizard);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = SymbolManager2.Resources.Forms.FormSectors.DecodeText(7, null, typeof(FormRegistry), 1750124599);
            this.ShowInTaskbar = false;
            wizard.ResumeLayout(false);
            welcomePage.ResumeLayout(false);
            welcomePanel.ResumeLayout(false);
            welcomeTable.ResumeLayout(false);
            welcomeTable.PerformLayout();
            amountPage.ResumeLayout(false);
            backgroundPanel.ResumeLayout(false);
            amountTable.ResumeLayout(false);
            amountTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)amountInput).EndInit();
            dataPage.ResumeLayout(false);
            dataPanel.ResumeLayout(false);
            namePage.ResumeLayout(false);
            namePanel.ResumeLayout(false);
            nameTable.ResumeLayout(false);
            nameTable.PerformLayout();
            finishPage.ResumeLayout(false);
            finishPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
