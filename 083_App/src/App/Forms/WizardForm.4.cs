/*
 * Builds a five-page wizard dialog with choices, a numeric input, a read-only grid, a text box and
 * a closing page; Cancel and Finish go to handlers.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace App.Forms
{
    internal sealed partial class WizardForm : MetroForm
    {
        /// <summary>
        /// Containers stay suspended until every child is added, then resume together, so layout
        /// runs once; BeginInit and EndInit bracket the numeric input's settings.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WizardForm));
            wizard = new Wizard();
            wizardPage = new WizardPage();
            checkOptions.introPanel = new PanelEx();
            buttonLayout = new beeTableLayoutPanel();
            SecondPage = new Label();
            headerLabel = new Label();
            checkOptions.updateSymbolsCheck = new CheckBoxX();
            ThirdPage = new Label();
            checkOptions.updateHistoryCheck = new CheckBoxX();
            checkOptions.feedPage = new WizardPage();
            topPanel = new PanelEx();
            checkOptions.feedLayout = new beeTableLayoutPanel();
            checkOptions.categoryLabel = new Label();
            checkOptions.errorPercentageInput = new beeDoubleInput();
            checkOptions.errorPercentageLabel = new Label();
            checkOptions.symbolsPage = new WizardPage();
            bottomPanel = new PanelEx();
            dataGrid = new beeSuperGrid();
            checkOptions.categoryColumn = new GridColumn();
            gridColumn = new GridColumn();
            checkOptions.enabledColumn = new GridColumn();
            checkOptions.symbolsLabel = new Label();
            checkOptions.symbolsNoteLabel = new Label();
            checkOptions.searchPage = new WizardPage();
            checkOptions.searchPanel = new PanelEx();
            footerLayout = new beeTableLayoutPanel();
            valueLabel = new Label();
            searchTextBox = new TextBoxX();
            checkOptions.searchLabel = new Label();
            checkOptions.finishPage = new WizardPage();
            checkOptions.finishPanel = new PanelEx();
            checkOptions.finishLabel = new Label();
            wizard.SuspendLayout();
            wizardPage.SuspendLayout();
            checkOptions.introPanel.SuspendLayout();
            buttonLayout.SuspendLayout();
            checkOptions.feedPage.SuspendLayout();
            topPanel.SuspendLayout();
            checkOptions.feedLayout.SuspendLayout();
            ((ISupportInitialize)(checkOptions.errorPercentageInput)).BeginInit();
            checkOptions.symbolsPage.SuspendLayout();
            bottomPanel.SuspendLayout();
            checkOptions.searchPage.SuspendLayout();
            checkOptions.searchPanel.SuspendLayout();
            footerLayout.SuspendLayout();
            checkOptions.finishPage.SuspendLayout();
            checkOptions.finishPanel.SuspendLayout();
            SuspendLayout();
            
            // 
            // wizard
            // 
            wizard.BackColor = ColumnGridPanel.ResolveColor('ɏ', 'Ȫ');
            resources.ApplyResources(wizard, StringLookup.GetText(961374065, null, 3, 10L));
            wizard.Cursor = ContractEditorForm.GetWaitCursor(417, 433);
            wizard.FinishButtonTabIndex = 3;
            wizard.FooterStyle.BackColor = ColumnGridPanel.ResolveColor('͈', '̮');
            wizard.FooterStyle.BackColorGradientAngle = 90;
            wizard.FooterStyle.BorderBottomWidth = 1;
            wizard.FooterStyle.BorderColor = ColumnGridPanel.ResolveColor('¥', 'Ã');
            wizard.FooterStyle.BorderLeftWidth = 1;
            wizard.FooterStyle.BorderRightWidth = 1;
            wizard.FooterStyle.BorderTop = eStyleBorderType.Etched;
            wizard.FooterStyle.BorderTopColor = ColumnGridPanel.ResolveColor('¶', 'Ð');
            wizard.FooterStyle.BorderTopWidth = 1;
            wizard.FooterStyle.CornerType = eCornerType.Square;
            wizard.FooterStyle.TextAlignment = eStyleTextAlignment.Center;
            wizard.FooterStyle.TextColorSchemePart = eColorSchemePart.PanelText;
            wizard.ForeColor = SymbolOptionsForm.PickColor(272, 283);
            wizard.HeaderCaptionFont = new Font(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(7L, 224313849, null, 2), 9F, FontStyle.Bold);
            wizard.HeaderDescriptionFont = new Font(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(7L, 224313851, null, 0), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            wizard.HeaderDescriptionIndent = 16;
            wizard.HeaderImage = (Image)resources.GetObject(StringDecoder.Decode('~', 9, 1455502173, 1));
            wizard.HeaderStyle.BackColorGradientAngle = 90;
            wizard.HeaderStyle.BorderBottom = eStyleBorderType.Etched;
            wizard.HeaderStyle.BorderBottomWidth = 1;
            wizard.HeaderStyle.BorderColor = ColumnGridPanel.ResolveColor('"', 'D');
            wizard.HeaderStyle.BorderLeftWidth = 1;
            wizard.HeaderStyle.BorderRightWidth = 1;
            wizard.HeaderStyle.BorderTopWidth = 1;
            wizard.HeaderStyle.CornerType = eCornerType.Square;
            wizard.HeaderStyle.TextAlignment = eStyleTextAlignment.Center;
            wizard.HeaderStyle.TextColorSchemePart = eColorSchemePart.PanelText;
            wizard.HelpButtonVisible = false;
            wizard.LicenseKey = DataFeedForm2.DecodeText(17, 1071697198, 8);
            wizard.Name = StringLookup.GetText(961374068, null, 6, 2L);
            wizard.WizardPages.AddRange(new[]
            {
                wizardPage,
                checkOptions.feedPage,
                checkOptions.symbolsPage,
                checkOptions.searchPage,
                checkOptions.finishPage
            });
            wizard.CancelButtonClick += UpdateWizardPages;
            wizard.FinishButtonClick += SaveDividends;
            
            // 
            // wizardPage
            // 
            resources.ApplyResources(wizardPage, DataFeedForm2.DecodeText(24, 1071697159, 6));
            wizardPage.AntiAlias = false;
            wizardPage.BackColor = Color.FromArgb(211, 211, 211);
            wizardPage.CanvasColor = Color.Empty;
            wizardPage.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            wizardPage.Controls.Add(checkOptions.introPanel);
            wizardPage.Name = DataFeedForm2.DecodeText(7, 1071697156, 5);
            wizardPage.Style.CornerType = eCornerType.Square;
            wizardPage.StyleMouseDown.CornerType = eCornerType.Square;
            wizardPage.StyleMouseOver.CornerType = eCornerType.Square;
            
            // 
            // introPanel
            // 
            checkOptions.introPanel.CanvasColor = ColumnGridPanel.ResolveColor('Ï', '©');
            checkOptions.introPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            checkOptions.introPanel.Controls.Add(buttonLayout);
            checkOptions.introPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(checkOptions.introPanel, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(11L, 224313645, null, 4));
            checkOptions.introPanel.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(15L, 224313640, null, 1);
            checkOptions.introPanel.Style.Alignment = StringAlignment.Center;
            checkOptions.introPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            checkOptions.introPanel.Style.Border = eBorderType.SingleLine;
            checkOptions.introPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            checkOptions.introPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            checkOptions.introPanel.Style.GradientAngle = 90;
            
            // 
            // buttonLayout
            // 
            resources.ApplyResources(buttonLayout, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(1L, 224317227, null, 2));
            buttonLayout.Controls.Add(SecondPage, 1, 1);
            buttonLayout.Controls.Add(headerLabel, 2, 7);
            buttonLayout.Controls.Add(checkOptions.updateSymbolsCheck, 1, 3);
            buttonLayout.Controls.Add(ThirdPage, 2, 4);
            buttonLayout.Controls.Add(checkOptions.updateHistoryCheck, 1, 6);
            buttonLayout.ForeColor = SymbolOptionsForm.PickColor(508, 503);
            buttonLayout.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(2L, 224317224, null, 1);
            
            // 
            // SecondPage
            // 
            buttonLayout.SetColumnSpan(SecondPage, 2);
            resources.ApplyResources(SecondPage, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(9L, 224313673, null, 2));
            SecondPage.ForeColor = SymbolOptionsForm.PickColor(872, 867);
            SecondPage.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(15L, 224313674, null, 1);
            
            // 
            // headerLabel
            // 
            resources.ApplyResources(headerLabel, DataFeedForm2.DecodeText(13, 1071695876, 3));
            headerLabel.ForeColor = SymbolOptionsForm.PickColor(30, 21);
            headerLabel.Name = DataFeedForm2.DecodeText(30, 1071695876, 3);
            
            // 
            // updateSymbolsCheck
            // 
            checkOptions.updateSymbolsCheck.BackgroundStyle.CornerType = eCornerType.Square;
            checkOptions.updateSymbolsCheck.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            checkOptions.updateSymbolsCheck.Checked = true;
            checkOptions.updateSymbolsCheck.CheckState = CheckState.Checked;
            checkOptions.updateSymbolsCheck.CheckValue = StringDecoder.Decode('s', 11, 1455501999, 3);
            buttonLayout.SetColumnSpan(checkOptions.updateSymbolsCheck, 2);
            resources.ApplyResources(checkOptions.updateSymbolsCheck, StringLookup.GetText(961373365, null, 0, 9L));
            checkOptions.updateSymbolsCheck.ForeColor = SymbolOptionsForm.PickColor(517, 526);
            checkOptions.updateSymbolsCheck.Name = StringLookup.GetText(961373360, null, 5, 8L);
            checkOptions.updateSymbolsCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            
            // 
            // ThirdPage
            // 
            resources.ApplyResources(ThirdPage, StringLookup.GetText(961374074, null, 4, 4L));
            ThirdPage.ForeColor = SymbolOptionsForm.PickColor(612, 623);
            ThirdPage.Name = StringLookup.GetText(961374077, null, 3, 3L);
            
            // 
            // updateHistoryCheck
            // 
            checkOptions.updateHistoryCheck.BackgroundStyle.CornerType = eCornerType.Square;
            checkOptions.updateHistoryCheck.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            buttonLayout.SetColumnSpan(checkOptions.updateHistoryCheck, 2);
            resources.ApplyResources(checkOptions.updateHistoryCheck, StringLookup.GetText(961374095, null, 4, 3L));
            checkOptions.updateHistoryCheck.ForeColor = SymbolOptionsForm.PickColor(47, 36);
            checkOptions.updateHistoryCheck.Name = StringLookup.GetText(961374089, null, 2, 1L);
            checkOptions.updateHistoryCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            
            // 
            // feedPage
            // 
            resources.ApplyResources(checkOptions.feedPage, DataFeedForm.LookupText(13L, 1, 851694390));
            checkOptions.feedPage.AntiAlias = false;
            checkOptions.feedPage.BackColor = Color.FromArgb(211, 211, 211);
            checkOptions.feedPage.CanvasColor = Color.Empty;
            checkOptions.feedPage.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            checkOptions.feedPage.Controls.Add(topPanel);
            checkOptions.feedPage.Name = DataFeedForm.LookupText(11L, 8, 851694399);
            checkOptions.feedPage.Style.CornerType = eCornerType.Square;
            checkOptions.feedPage.StyleMouseDown.CornerType = eCornerType.Square;
            checkOptions.feedPage.StyleMouseOver.CornerType = eCornerType.Square;
            
            // 
            // topPanel
            // 
            topPanel.CanvasColor = ColumnGridPanel.ResolveColor('̌', 'ͪ');
            topPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            topPanel.Controls.Add(checkOptions.feedLayout);
            topPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(topPanel, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(8L, 224314964, null, 3));
            topPanel.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(0L, 224314960, null, 7);
            topPanel.Style.Alignment = StringAlignment.Center;
            topPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            topPanel.Style.Border = eBorderType.SingleLine;
            topPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            topPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            topPanel.Style.GradientAngle = 90;
            
            // 
            // feedLayout
            // 
            resources.ApplyResources(checkOptions.feedLayout, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(1L, 224317698, null, 5));
            checkOptions.feedLayout.Controls.Add(checkOptions.categoryLabel, 1, 1);
            checkOptions.feedLayout.Controls.Add(checkOptions.errorPercentageInput, 3, 3);
            checkOptions.feedLayout.Controls.Add(checkOptions.errorPercentageLabel, 2, 3);
            checkOptions.feedLayout.ForeColor = SymbolOptionsForm.PickColor(777, 770);
            checkOptions.feedLayout.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(12L, 224317701, null, 2);
            
            // 
            // categoryLabel
            // 
            checkOptions.feedLayout.SetColumnSpan(checkOptions.categoryLabel, 4);
            resources.ApplyResources(checkOptions.categoryLabel, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(15L, 224315199, null, 8));
            checkOptions.categoryLabel.ForeColor = SymbolOptionsForm.PickColor(260, 271);
            checkOptions.categoryLabel.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(3L, 224315187, null, 4);
            
            // 
            // errorPercentageInput
            // 
            LayoutBinder.SetInputFlag(checkOptions.errorPercentageInput, true, 'g', '\'');
            LayoutBinder.SetInputFlag(checkOptions.errorPercentageInput, false, 'χ', 'Ά');
            checkOptions.errorPercentageInput.BackgroundStyle.Class = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(2L, 224313683, null, 4);
            checkOptions.errorPercentageInput.BackgroundStyle.CornerType = eCornerType.Square;
            checkOptions.errorPercentageInput.ButtonFreeText.Shortcut = eShortcut.F2;
            checkOptions.errorPercentageInput.DisplayFormat = SymbolComboHelper.DecryptString(1814567555, 6, 12L, 'B');
            resources.ApplyResources(checkOptions.errorPercentageInput, SymbolComboHelper.DecryptString(1814564115, 0, 8L, '£'));
            checkOptions.errorPercentageInput.ForeColor = SymbolOptionsForm.PickColor(489, 482);
            checkOptions.errorPercentageInput.Increment = 0.01D;
            checkOptions.errorPercentageInput.MinValue = 0D;
            checkOptions.errorPercentageInput.Name = SymbolComboHelper.DecryptString(1814564123, 8, 3L, '\u00AD');
            checkOptions.errorPercentageInput.ShowUpDown = true;
            checkOptions.errorPercentageInput.Value = 0.01D;
            
            // 
            // errorPercentageLabel
            // 
            resources.ApplyResources(checkOptions.errorPercentageLabel, StringLookup.GetText(961374142, null, 5, 14L));
            checkOptions.errorPercentageLabel.ForeColor = SymbolOptionsForm.PickColor(190, 181);
            checkOptions.errorPercentageLabel.Name = StringLookup.GetText(961374140, null, 7, 11L);
            
            // 
            // symbolsPage
            // 
            resources.ApplyResources(checkOptions.symbolsPage, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(15L, 224314379, null, 8));
            checkOptions.symbolsPage.AntiAlias = false;
            checkOptions.symbolsPage.BackColor = Color.FromArgb(211, 211, 211);
            checkOptions.symbolsPage.CanvasColor = Color.Empty;
            checkOptions.symbolsPage.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            checkOptions.symbolsPage.Controls.Add(bottomPanel);
            checkOptions.symbolsPage.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(0L, 224314375, null, 4);
            checkOptions.symbolsPage.Style.CornerType = eCornerType.Square;
            checkOptions.symbolsPage.StyleMouseDown.CornerType = eCornerType.Square;
            checkOptions.symbolsPage.StyleMouseOver.CornerType = eCornerType.Square;
            
            // 
            // bottomPanel
            // 
            bottomPanel.CanvasColor = ColumnGridPanel.ResolveColor('ċ', 'ŭ');
            bottomPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            bottomPanel.Controls.Add(dataGrid);
            bottomPanel.Controls.Add(checkOptions.symbolsLabel);
            bottomPanel.Controls.Add(checkOptions.symbolsNoteLabel);
            bottomPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(bottomPanel, DataFeedForm.LookupText(7L, 1, 851695057));
            bottomPanel.Name = DataFeedForm.LookupText(0L, 6, 851695062);
            bottomPanel.Style.Alignment = StringAlignment.Center;
            bottomPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            bottomPanel.Style.Border = eBorderType.SingleLine;
            bottomPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            bottomPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            bottomPanel.Style.GradientAngle = 90;
            
            // 
            // dataGrid
            // 
            dataGrid.BackColor = ColumnGridPanel.ResolveColor('ƒ', 'Ƿ');
            TransactionEditForm.SetHeaderLinePattern(dataGrid.DefaultVisualStyles.GridPanelStyle, LinePattern.None, '˰', 721);
            ColumnGridPanel.SetHorizontalLinePattern(dataGrid.DefaultVisualStyles.GridPanelStyle, LinePattern.None, 'ň', 'ū');
            SymbolManager2.Resources.Forms.BrokersPanel.SetLinePattern(dataGrid.DefaultVisualStyles.GridPanelStyle, LinePattern.Dash, '̧', 859);
            SymbolManager2.Resources.Forms.BrokersPanel.SetLinePattern(dataGrid.DefaultVisualStyles.GridPanelStyle, LinePattern.None, 'Ŧ', 283);
            resources.ApplyResources(dataGrid, DataFeedForm2.DecodeText(15, 1071697219, 3));
            CommissionGridPanel.SetExpandButtonType(dataGrid, ExpandButtonType.None, 'η', 975);
            dataGrid.ForeColor = SymbolOptionsForm.PickColor(180, 191);
            dataGrid.LicenseKey = DataFeedForm2.DecodeText(4, 1071697189, 3);
            dataGrid.Name = DataFeedForm2.DecodeText(8, 1071697224, 8);
            dataGrid.PrimaryGrid.AllowEdit = false;
            ControlStyler.SetGridFlag(dataGrid.PrimaryGrid, true, 'ȑ', 541);
            SymbolEditForm.SetGridOption(dataGrid.PrimaryGrid, true, 816, 874);
            ControlStyler.SetGridFlag(dataGrid.PrimaryGrid, true, 'Κ', 919);
            SymbolManager2.Resources.Forms.FormCurrencies.SetPanelFlag(dataGrid.PrimaryGrid, true, 'Ϳ', 805);
            dataGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            dataGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            dataGrid.PrimaryGrid.Columns.Add(checkOptions.categoryColumn);
            dataGrid.PrimaryGrid.Columns.Add(gridColumn);
            dataGrid.PrimaryGrid.Columns.Add(checkOptions.enabledColumn);
            dataGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            dataGrid.PrimaryGrid.FilterLevel = FilterLevel.None;
            dataGrid.PrimaryGrid.GroupByRow.WatermarkText = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(9L, 224313662, null, 6);
            dataGrid.PrimaryGrid.MultiSelect = false;
            dataGrid.PrimaryGrid.ReadOnly = true;
            dataGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            dataGrid.PrimaryGrid.RowHeaderWidth = 40;
            dataGrid.PrimaryGrid.ShowCheckBox = false;
            dataGrid.PrimaryGrid.ShowDropShadow = false;
            dataGrid.PrimaryGrid.ShowRowGridIndex = true;
            dataGrid.PrimaryGrid.ShowTreeButton = false;
            
            // 
            // categoryColumn
            // 
            checkOptions.categoryColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            checkOptions.categoryColumn.ColumnSortMode = ColumnSortMode.None;
            checkOptions.categoryColumn.EditorType = typeof(beeGridDoubleInputEditControl);
            resources.ApplyResources(checkOptions.categoryColumn, DataFeedForm2.DecodeText(24, 1071696012, 4));
            checkOptions.categoryColumn.MinimumWidth = 100;
            checkOptions.categoryColumn.Name = SymbolComboHelper.DecryptString(1814567607, 1, 10L, ']');
            checkOptions.categoryColumn.SortIndicator = SortIndicator.None;
            
            // 
            // gridColumn
            // 
            gridColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            gridColumn.ColumnSortMode = ColumnSortMode.None;
            gridColumn.EditorType = typeof(beeGridDoubleInputEditControl);
            resources.ApplyResources(gridColumn, SymbolComboHelper.DecryptString(1814564298, 4, 8L, 'Ø'));
            gridColumn.MinimumWidth = 100;
            gridColumn.Name = StringDecoder.Decode('B', 4, 1455501992, 0);
            gridColumn.SortIndicator = SortIndicator.None;
            
            // 
            // enabledColumn
            // 
            checkOptions.enabledColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            checkOptions.enabledColumn.ColumnSortMode = ColumnSortMode.None;
            checkOptions.enabledColumn.EditorType = typeof(beeGridDoubleInputEditControl);
            resources.ApplyResources(checkOptions.enabledColumn, StringDecoder.Decode('\u001F', 13, 1455498398, 7));
            checkOptions.enabledColumn.MinimumWidth = 100;
            checkOptions.enabledColumn.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(2L, 224317709, null, 1);
            checkOptions.enabledColumn.SortIndicator = SortIndicator.None;
            
            // 
            // symbolsLabel
            // 
            resources.ApplyResources(checkOptions.symbolsLabel, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(5L, 224317721, null, 6));
            checkOptions.symbolsLabel.ForeColor = Color.Black;
            checkOptions.symbolsLabel.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(12L, 224317724, null, 3);
            
            // 
            // symbolsNoteLabel
            // 
            resources.ApplyResources(checkOptions.symbolsNoteLabel, StringDecoder.Decode('û', 6, 1455501302, 3));
            checkOptions.symbolsNoteLabel.ForeColor = Color.Black;
            checkOptions.symbolsNoteLabel.Name = StringDecoder.Decode('Ú', 2, 1455501299, 6);
            
            // 
            // searchPage
            // 
            resources.ApplyResources(checkOptions.searchPage, DataFeedForm.LookupText(4L, 3, 851690864));
            checkOptions.searchPage.AntiAlias = false;
            checkOptions.searchPage.BackColor = Color.FromArgb(211, 211, 211);
            checkOptions.searchPage.CanvasColor = Color.Empty;
            checkOptions.searchPage.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            checkOptions.searchPage.Controls.Add(checkOptions.searchPanel);
            checkOptions.searchPage.Name = DataFeedForm.LookupText(14L, 7, 851690868);
            checkOptions.searchPage.Style.CornerType = eCornerType.Square;
            checkOptions.searchPage.StyleMouseDown.CornerType = eCornerType.Square;
            checkOptions.searchPage.StyleMouseOver.CornerType = eCornerType.Square;
            
            // 
            // searchPanel
            // 
            checkOptions.searchPanel.CanvasColor = SystemColors.Control;
            checkOptions.searchPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            checkOptions.searchPanel.Controls.Add(footerLayout);
            checkOptions.searchPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(checkOptions.searchPanel, SymbolComboHelper.DecryptString(1814563182, 5, 5L, '%'));
            checkOptions.searchPanel.Name = SymbolComboHelper.DecryptString(1814563182, 5, 2L, 'é');
            checkOptions.searchPanel.Style.Alignment = StringAlignment.Center;
            checkOptions.searchPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            checkOptions.searchPanel.Style.Border = eBorderType.SingleLine;
            checkOptions.searchPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            checkOptions.searchPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            checkOptions.searchPanel.Style.GradientAngle = 90;
            
            // 
            // footerLayout
            // 
            resources.ApplyResources(footerLayout, StringLookup.GetText(961372250, null, 6, 3L));
            footerLayout.Controls.Add(valueLabel, 1, 1);
            footerLayout.Controls.Add(searchTextBox, 2, 3);
            footerLayout.Controls.Add(checkOptions.searchLabel, 1, 3);
            footerLayout.ForeColor = Color.Black;
            footerLayout.Name = StringLookup.GetText(961372255, null, 3, 6L);
            
            // 
            // valueLabel
            // 
            footerLayout.SetColumnSpan(valueLabel, 3);
            resources.ApplyResources(valueLabel, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(10L, 224316725, null, 4));
            valueLabel.ForeColor = Color.Black;
            valueLabel.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(14L, 224316729, null, 8);
            
            // 
            // searchTextBox
            // 
            searchTextBox.BackColor = Color.White;
            searchTextBox.Border.Class = DataFeedForm2.DecodeText(28, 1071696308, 1);
            searchTextBox.Border.CornerType = eCornerType.Square;
            searchTextBox.DisabledBackColor = Color.White;
            resources.ApplyResources(searchTextBox, StringDecoder.Decode('\u0098', 4, 1455498539, 8));
            searchTextBox.ForeColor = Color.Black;
            searchTextBox.Name = StringDecoder.Decode('o', 9, 1455498529, 2);
            searchTextBox.PreventEnterBeep = true;
            
            // 
            // searchLabel
            // 
            resources.ApplyResources(checkOptions.searchLabel, DataFeedForm.LookupText(15L, 7, 851691288));
            checkOptions.searchLabel.ForeColor = Color.Black;
            checkOptions.searchLabel.Name = DataFeedForm.LookupText(8L, 1, 851691294);
            
            // 
            // finishPage
            // 
            resources.ApplyResources(checkOptions.finishPage, DataFeedForm.LookupText(7L, 3, 851693694));
            checkOptions.finishPage.AntiAlias = false;
            checkOptions.finishPage.BackColor = Color.FromArgb(211, 211, 211);
            checkOptions.finishPage.CanvasColor = Color.Empty;
            checkOptions.finishPage.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            checkOptions.finishPage.Controls.Add(checkOptions.finishPanel);
            checkOptions.finishPage.Name = DataFeedForm.LookupText(3L, 7, 851693690);
            checkOptions.finishPage.Style.CornerType = eCornerType.Square;
            checkOptions.finishPage.StyleMouseDown.CornerType = eCornerType.Square;
            checkOptions.finishPage.StyleMouseOver.CornerType = eCornerType.Square;
            
            // 
            // finishPanel
            // 
            checkOptions.finishPanel.CanvasColor = SystemColors.Control;
            checkOptions.finishPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            checkOptions.finishPanel.Controls.Add(checkOptions.finishLabel);
            checkOptions.finishPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(checkOptions.finishPanel, DataFeedForm.LookupText(4L, 1, 851695062));
            checkOptions.finishPanel.Name = DataFeedForm.LookupText(3L, 8, 851695071);
            checkOptions.finishPanel.Style.Alignment = StringAlignment.Center;
            checkOptions.finishPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            checkOptions.finishPanel.Style.Border = eBorderType.SingleLine;
            checkOptions.finishPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            checkOptions.finishPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            checkOptions.finishPanel.Style.GradientAngle = 90;
            
            // 
            // finishLabel
            // 
            resources.ApplyResources(checkOptions.finishLabel, SymbolComboHelper.DecryptString(1814563492, 5, 14L, '¦'));
            checkOptions.finishLabel.ForeColor = Color.Black;
            checkOptions.finishLabel.Name = SymbolComboHelper.DecryptString(1814563493, 4, 10L, 'O');
            
            // 
            // WizardForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, StringLookup.GetText(961374066, null, 4, 8L));
            Controls.Add(wizard);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringDecoder.Decode('ü', 5, 1455501958, 0);
            ShowInTaskbar = false;
            wizard.ResumeLayout(false);
            wizardPage.ResumeLayout(false);
            checkOptions.introPanel.ResumeLayout(false);
            buttonLayout.ResumeLayout(false);
            buttonLayout.PerformLayout();
            checkOptions.feedPage.ResumeLayout(false);
            topPanel.ResumeLayout(false);
            checkOptions.feedLayout.ResumeLayout(false);
            checkOptions.feedLayout.PerformLayout();
            ((ISupportInitialize)(checkOptions.errorPercentageInput)).EndInit();
            checkOptions.symbolsPage.ResumeLayout(false);
            bottomPanel.ResumeLayout(false);
            checkOptions.searchPage.ResumeLayout(false);
            checkOptions.searchPanel.ResumeLayout(false);
            footerLayout.ResumeLayout(false);
            footerLayout.PerformLayout();
            checkOptions.finishPage.ResumeLayout(false);
            checkOptions.finishPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
