/*
 * Builds the complete control tree of a five-page broker-costs wizard and attaches it to the form.
 * Every control is created first, then layout is suspended on each container, then each control is
 * configured in parent-before-child blocks, and finally layout is resumed in one pass. Some
 * controls are stored on the brokerCosts object and others on the form itself, so code on either
 * side reaches the same instances. Text, sizes and positions come from the form's resource file
 * through ApplyResources, with keys and control names supplied by DecodeString calls. The wizard's
 * cancel and finish clicks are wired to UpdateWizardPages and OnFinishButtonClick.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SymbolManager2;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.SuperGrid;


namespace ComboEditing
{
    internal sealed partial class BrokerCostsWizardForm : global::DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Replaces every wizard-related field with a new control each time it runs, so calling it
        /// twice would build a second, separate control tree.
        /// </summary>
        private void BuildWizardLayout()
        {
            // Resource lookups go through this manager, which reads entries for the form's type;
            // each ApplyResources call below only finds values if its decoded key matches a prefix
            // in that resource file.
            var resources = new ComponentResourceManager(typeof(BrokerCostsWizardForm));
            // All controls are instantiated before any property is set, because the configuration
            // blocks below add children to parents in both directions (for example costsPanel into
            // costsPage) and each reference must already exist.
            wizard = new Wizard();
            costsPage = new WizardPage();
            // These controls live on the brokerCosts object rather than on the form, so the form
            // and that object share the same instances.
            brokerCosts.costsPanel = new PanelEx();
            brokerCosts.costsLayoutPanel = new beeUI.beeTableLayoutPanel();
            descriptionLabel = new System.Windows.Forms.Label();
            brokerCosts.secondLabel = new System.Windows.Forms.Label();
            activeCheckBox = new CheckBoxX();
            labelFirst = new System.Windows.Forms.Label();
            brokerCosts.secondCheckBox = new CheckBoxX();
            anchorPage = new WizardPage();
            brokerCosts.ratePanel = new PanelEx();
            mainLayoutPanel = new beeUI.beeTableLayoutPanel();
            nameLabel = new System.Windows.Forms.Label();
            rateInput = new beeUI.beeDoubleInput();
            brokerCosts.rateLabel = new System.Windows.Forms.Label();
            brokerCosts.gridPage = new WizardPage();
            contentPanel = new PanelEx();
            dataGrid = new beeUI.beeSuperGrid();
            dataColumn = new GridColumn();
            brokerCosts.secondColumn = new GridColumn();
            brokerCosts.thirdColumn = new GridColumn();
            brokerCosts.gridTitleLabel = new System.Windows.Forms.Label();
            brokerCosts.gridNoteLabel = new System.Windows.Forms.Label();
            brokerCosts.namePage = new WizardPage();
            footerPanel = new PanelEx();
            pageLayoutPanel = new beeUI.beeTableLayoutPanel();
            codeLabel = new System.Windows.Forms.Label();
            nameTextBox = new TextBoxX();
            brokerCosts.nameNoteLabel = new System.Windows.Forms.Label();
            summaryPage = new WizardPage();
            bottomPanel = new PanelEx();
            gridLabel = new System.Windows.Forms.Label();
            // Each container's SuspendLayout here is matched by a ResumeLayout at the end of the
            // method; this stops panels from re-arranging children on every Add or property change
            // while the tree is built. If one pair is left unmatched, that container stays
            // suspended.
            wizard.SuspendLayout();
            costsPage.SuspendLayout();
            brokerCosts.costsPanel.SuspendLayout();
            brokerCosts.costsLayoutPanel.SuspendLayout();
            anchorPage.SuspendLayout();
            brokerCosts.ratePanel.SuspendLayout();
            // The rateInput BeginInit that follows, paired with EndInit near the end, defers its
            // initialization, so MinValue, Increment and Value are applied together.
            mainLayoutPanel.SuspendLayout();
            ((ISupportInitialize)rateInput).BeginInit();
            brokerCosts.gridPage.SuspendLayout();
            contentPanel.SuspendLayout();
            brokerCosts.namePage.SuspendLayout();
            footerPanel.SuspendLayout();
            pageLayoutPanel.SuspendLayout();
            summaryPage.SuspendLayout();
            bottomPanel.SuspendLayout();
            // The form itself is suspended last, after all its descendants.
            SuspendLayout();

            // wizard
            wizard.BackColor = ContractEditForm.MakeColor('ύ', 973);
            // ApplyResources runs before the explicit assignments, so any property set below
            // overrides the value from the resource file.
            resources.ApplyResources(wizard, SymbolManager2.Resources.Forms.FormLegend.DecodeString(5, 8L, null, 539264718));
            wizard.Cursor = Cursors.Default;
            // Sets the tab-order position of the finish button within the wizard.
            wizard.FinishButtonTabIndex = 3;
            wizard.FooterStyle.BackColor = SystemColors.Control;
            wizard.FooterStyle.BackColorGradientAngle = 90;
            wizard.FooterStyle.BorderBottomWidth = 1;
            wizard.FooterStyle.BorderColor = SystemColors.Control;
            wizard.FooterStyle.BorderLeftWidth = 1;
            wizard.FooterStyle.BorderRightWidth = 1;
            // Only the footer's top border is etched; the header's bottom border is etched further
            // down. Together these lines separate the page area from the header and the footer.
            wizard.FooterStyle.BorderTop = eStyleBorderType.Etched;
            wizard.FooterStyle.BorderTopColor = SystemColors.Control;
            wizard.FooterStyle.BorderTopWidth = 1;
            wizard.FooterStyle.CornerType = eCornerType.Square;
            wizard.FooterStyle.TextAlignment = eStyleTextAlignment.Center;
            wizard.FooterStyle.TextColorSchemePart = eColorSchemePart.PanelText;
            wizard.ForeColor = Color.Black;
            // The header caption uses a decoded font family at 9 points, bold.
            wizard.HeaderCaptionFont = new Font(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193544, 13, typeof(OptionChainForm), 3), 9f, FontStyle.Bold);
            // The description font is the same size but regular, measured in points with character
            // set 0.
            wizard.HeaderDescriptionFont = new Font(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193545, 7, typeof(ProgressForm), 2), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            // Indents the header description by 16 pixels relative to the caption.
            wizard.HeaderDescriptionIndent = 16;
            // The header image is read from the resource file; ComponentResourceManager.GetObject
            // returns null for a missing key, and the cast then yields a null image.
            wizard.HeaderImage = (Image)resources.GetObject(SymbolManager2.Properties.Resources.DecodeString(2042841649, null, 6));
            wizard.HeaderStyle.BackColorGradientAngle = 90;
            wizard.HeaderStyle.BorderBottom = eStyleBorderType.Etched;
            wizard.HeaderStyle.BorderBottomWidth = 1;
            wizard.HeaderStyle.BorderColor = SystemColors.Control;
            wizard.HeaderStyle.BorderLeftWidth = 1;
            wizard.HeaderStyle.BorderRightWidth = 1;
            wizard.HeaderStyle.BorderTopWidth = 1;
            wizard.HeaderStyle.CornerType = eCornerType.Square;
            wizard.HeaderStyle.TextAlignment = eStyleTextAlignment.Center;
            wizard.HeaderStyle.TextColorSchemePart = eColorSchemePart.PanelText;
            // The help button is hidden.
            wizard.HelpButtonVisible = false;
            wizard.LicenseKey = SymbolManager2.Resources.Forms.FormLegend.DecodeString(4, 8L, null, 539264457);
            wizard.Name = SymbolManager2.Resources.Forms.FormLegend.DecodeString(3, 11L, null, 539264712);
            // AddRange keeps the array order, which is the order the wizard steps through:
            // costsPage, anchorPage, gridPage, namePage, summaryPage. Reordering this array
            // reorders the wizard.
            wizard.WizardPages.AddRange(new WizardPage[] { costsPage, anchorPage, brokerCosts.gridPage, brokerCosts.namePage, summaryPage });
            // Both handlers receive CancelEventArgs, so they can set Cancel to stop the cancel or
            // finish action from going ahead.
            wizard.CancelButtonClick += new CancelEventHandler(UpdateWizardPages);
            wizard.FinishButtonClick += new CancelEventHandler(OnFinishButtonClick);

            // costsPage
            resources.ApplyResources(costsPage, BrokerCostForm.DecodeString(8, 1L, 1351608956));
            costsPage.AntiAlias = false;
            // All five pages use the same light gray, RGB 211,211,211, so changing one without the
            // others makes the pages differ.
            costsPage.BackColor = Color.FromArgb(211, 211, 211);
            costsPage.CanvasColor = Color.Empty;
            costsPage.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            // Each page holds exactly one bordered PanelEx, and that panel holds the page's actual
            // content.
            costsPage.Controls.Add(brokerCosts.costsPanel);
            costsPage.Name = BrokerCostForm.DecodeString(0, 1L, 1351608948);
            costsPage.Style.CornerType = eCornerType.Square;
            costsPage.StyleMouseDown.CornerType = eCornerType.Square;
            costsPage.StyleMouseOver.CornerType = eCornerType.Square;

            // costsPanel
            brokerCosts.costsPanel.CanvasColor = SystemColors.Control;
            brokerCosts.costsPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            // The panel's only child is the table layout that positions this page's labels and
            // radio-style boxes.
            brokerCosts.costsPanel.Controls.Add(brokerCosts.costsLayoutPanel);
            brokerCosts.costsPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(brokerCosts.costsPanel, EditEventGetter.DecodeString(5, 376850520, null));
            brokerCosts.costsPanel.Name = EditEventGetter.DecodeString(0, 376850525, null);
            brokerCosts.costsPanel.Style.Alignment = StringAlignment.Center;
            // Panel colors are taken from color-scheme parts rather than fixed colors, so they
            // follow the StyleManager theme, as ColorSchemeStyle above requests.
            brokerCosts.costsPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            brokerCosts.costsPanel.Style.Border = eBorderType.SingleLine;
            brokerCosts.costsPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            brokerCosts.costsPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            brokerCosts.costsPanel.Style.GradientAngle = 90;

            // costsLayoutPanel
            resources.ApplyResources(brokerCosts.costsLayoutPanel, FormText.DecodeString(7, 1083014657, 27));
            // Controls.Add(control, column, row) places children in cells. descriptionLabel sits
            // at column 1, row 1 and spans two columns; activeCheckBox is at row 3 and labelFirst
            // at column 2, row 4, one column to its right. secondCheckBox is at row 6, with
            // secondLabel at column 2, row 7. In this method, no control is placed in column 0 or
            // in rows 0, 2 and 5.
            brokerCosts.costsLayoutPanel.Controls.Add(descriptionLabel, 1, 1);
            brokerCosts.costsLayoutPanel.Controls.Add(brokerCosts.secondLabel, 2, 7);
            brokerCosts.costsLayoutPanel.Controls.Add(activeCheckBox, 1, 3);
            brokerCosts.costsLayoutPanel.Controls.Add(labelFirst, 2, 4);
            brokerCosts.costsLayoutPanel.Controls.Add(brokerCosts.secondCheckBox, 1, 6);
            brokerCosts.costsLayoutPanel.ForeColor = Color.Black;
            brokerCosts.costsLayoutPanel.Name = FormText.DecodeString(5, 1083014659, 7);
            brokerCosts.costsLayoutPanel.SetColumnSpan(descriptionLabel, 2);

            // descriptionLabel
            resources.ApplyResources(descriptionLabel, ColumnMappingWizard.DecodeString(1, null, 1188771428));
            descriptionLabel.ForeColor = Color.Black;
            descriptionLabel.Name = ColumnMappingWizard.DecodeString(4, null, 1188771425);

            // secondLabel
            resources.ApplyResources(brokerCosts.secondLabel, SymbolManager2.Properties.Resources.DecodeString(2042844133, null, 5));
            brokerCosts.secondLabel.ForeColor = Color.Black;
            brokerCosts.secondLabel.Name = SymbolManager2.Properties.Resources.DecodeString(2042844132, null, 4);

            // activeCheckBox
            activeCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            // Both option boxes on this page use the radio-button look.
            activeCheckBox.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            // activeCheckBox starts selected. Checked and CheckState are both set so that the two
            // agree. secondCheckBox below is left unchecked, so the first option is the default.
            activeCheckBox.Checked = true;
            activeCheckBox.CheckState = CheckState.Checked;
            // A CheckValue is assigned only to activeCheckBox; secondCheckBox gets none in this
            // method.
            activeCheckBox.CheckValue = ColumnMappingWizard.DecodeString(2, null, 1188772691);
            brokerCosts.costsLayoutPanel.SetColumnSpan(activeCheckBox, 2);
            resources.ApplyResources(activeCheckBox, SymbolManager2.Properties.Resources.DecodeString(2042843475, null, 4));
            activeCheckBox.ForeColor = Color.Black;
            activeCheckBox.Name = SymbolManager2.Properties.Resources.DecodeString(2042843472, null, 7);
            activeCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;

            // labelFirst
            resources.ApplyResources(labelFirst, BrokerCostForm.DecodeString(2, 1L, 1351609312));
            labelFirst.ForeColor = Color.Black;
            labelFirst.Name = BrokerCostForm.DecodeString(8, 6L, 1351609322);

            // secondCheckBox
            brokerCosts.secondCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            brokerCosts.secondCheckBox.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            // Like activeCheckBox, this box spans two columns from column 1, so its text is not
            // clipped to a single cell.
            brokerCosts.costsLayoutPanel.SetColumnSpan(brokerCosts.secondCheckBox, 2);
            resources.ApplyResources(brokerCosts.secondCheckBox, FormText.DecodeString(7, 1083014660, 8));
            brokerCosts.secondCheckBox.ForeColor = Color.Black;
            brokerCosts.secondCheckBox.Name = FormText.DecodeString(2, 1083014657, 12);
            brokerCosts.secondCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;

            // anchorPage
            resources.ApplyResources(anchorPage, FormText.DecodeString(0, 1083013671, 7));
            anchorPage.AntiAlias = false;
            anchorPage.BackColor = Color.FromArgb(211, 211, 211);
            anchorPage.CanvasColor = Color.Empty;
            anchorPage.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            // Second wizard page: a single panel that holds the rate entry table.
            anchorPage.Controls.Add(brokerCosts.ratePanel);
            anchorPage.Name = FormText.DecodeString(6, 1083013665, 22);
            anchorPage.Style.CornerType = eCornerType.Square;
            anchorPage.StyleMouseDown.CornerType = eCornerType.Square;
            anchorPage.StyleMouseOver.CornerType = eCornerType.Square;

            // ratePanel
            brokerCosts.ratePanel.CanvasColor = SystemColors.Control;
            brokerCosts.ratePanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            brokerCosts.ratePanel.Controls.Add(mainLayoutPanel);
            brokerCosts.ratePanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(brokerCosts.ratePanel, ColumnMappingWizard.DecodeString(4, null, 1188771324));
            brokerCosts.ratePanel.Name = ColumnMappingWizard.DecodeString(0, null, 1188771320);
            brokerCosts.ratePanel.Style.Alignment = StringAlignment.Center;
            brokerCosts.ratePanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            brokerCosts.ratePanel.Style.Border = eBorderType.SingleLine;
            brokerCosts.ratePanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            brokerCosts.ratePanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            brokerCosts.ratePanel.Style.GradientAngle = 90;

            // mainLayoutPanel
            resources.ApplyResources(mainLayoutPanel, SymbolManager2.Properties.Resources.DecodeString(2042839318, null, 2));
            mainLayoutPanel.Controls.Add(nameLabel, 1, 1);
            // rateInput goes at column 3, row 3, with rateLabel in column 2 of the same row to its
            // left. nameLabel, at column 1, row 1, spans four columns across the top.
            mainLayoutPanel.Controls.Add(rateInput, 3, 3);
            mainLayoutPanel.Controls.Add(brokerCosts.rateLabel, 2, 3);
            mainLayoutPanel.ForeColor = Color.Black;
            mainLayoutPanel.Name = SymbolManager2.Properties.Resources.DecodeString(2042839314, null, 6);
            mainLayoutPanel.SetColumnSpan(nameLabel, 4);

            // nameLabel
            resources.ApplyResources(nameLabel, SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857192566, 3, typeof(OptionChainForm.ColumnKey), 3));
            nameLabel.ForeColor = Color.Black;
            nameLabel.Name = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857192566, 14, typeof(SymbolManager2.Editors.FormIBContractID), 3);

            // rateInput
            rateInput.AutoDisplayFormat = true;
            // With AllowEmptyState false, the input cannot be left blank and always holds a
            // number.
            rateInput.AllowEmptyState = false;
            rateInput.BackgroundStyle.Class = FormText.DecodeString(0, 1083013223, 1);
            rateInput.BackgroundStyle.CornerType = eCornerType.Square;
            // F2 triggers the input's free-text button.
            rateInput.ButtonFreeText.Shortcut = eShortcut.F2;
            rateInput.DisplayFormat = SymbolManager2.Resources.Forms.FormLegend.DecodeString(1, 0L, null, 539267388);
            resources.ApplyResources(rateInput, EditEventGetter.DecodeString(2, 376851693, null));
            rateInput.ForeColor = Color.Black;
            // Each up/down step changes the value by 0.01. Starting from 0.01, one step up gives
            // 0.02, and one step down gives 0. Since MinValue is 0 and no MaxValue is set here,
            // the lower bound is 0 and there is no upper bound.
            rateInput.Increment = 0.01;
            rateInput.MinValue = 0d;
            // The control name uses the same DecodeString arguments as the resource key on the
            // previous line.
            rateInput.Name = EditEventGetter.DecodeString(2, 376851693, null);
            rateInput.ShowUpDown = true;
            // The initial rate is 0.01, one increment above the minimum.
            rateInput.Value = 0.01;

            // rateLabel
            resources.ApplyResources(brokerCosts.rateLabel, BrokerCostForm.DecodeString(2, 1L, 1351610322));
            brokerCosts.rateLabel.ForeColor = Color.Black;
            brokerCosts.rateLabel.Name = BrokerCostForm.DecodeString(6, 3L, 1351610326);

            // gridPage
            resources.ApplyResources(brokerCosts.gridPage, SymbolManager2.Properties.Resources.DecodeString(2042843662, null, 1));
            // Third page: a panel that holds the data grid with a title label and a note label.
            brokerCosts.gridPage.AntiAlias = false;
            brokerCosts.gridPage.BackColor = Color.FromArgb(211, 211, 211);
            brokerCosts.gridPage.CanvasColor = Color.Empty;
            brokerCosts.gridPage.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            brokerCosts.gridPage.Controls.Add(contentPanel);
            brokerCosts.gridPage.Name = SymbolManager2.Properties.Resources.DecodeString(2042843655, null, 8);
            brokerCosts.gridPage.Style.CornerType = eCornerType.Square;
            brokerCosts.gridPage.StyleMouseDown.CornerType = eCornerType.Square;
            brokerCosts.gridPage.StyleMouseOver.CornerType = eCornerType.Square;

            // contentPanel
            contentPanel.CanvasColor = SystemColors.Control;
            contentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            // The grid and both labels are direct children of contentPanel with no table layout,
            // so their positions and sizes come entirely from the resource file.
            contentPanel.Controls.Add(dataGrid);
            contentPanel.Controls.Add(brokerCosts.gridTitleLabel);
            contentPanel.Controls.Add(brokerCosts.gridNoteLabel);
            contentPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(contentPanel, FormText.DecodeString(1, 1083014487, 13));
            contentPanel.Name = FormText.DecodeString(3, 1083014485, 9);
            contentPanel.Style.Alignment = StringAlignment.Center;
            contentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            contentPanel.Style.Border = eBorderType.SingleLine;
            contentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            contentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            contentPanel.Style.GradientAngle = 90;

            // dataGrid
            dataGrid.BackColor = ContractEditForm.MakeColor('̆', 774);
            // Header, horizontal and vertical grid lines are hidden, and only tree lines are
            // drawn, dashed.
            dataGrid.DefaultVisualStyles.GridPanelStyle.HeaderLinePattern = LinePattern.None;
            dataGrid.DefaultVisualStyles.GridPanelStyle.HorizontalLinePattern = LinePattern.None;
            dataGrid.DefaultVisualStyles.GridPanelStyle.TreeLinePattern = LinePattern.Dash;
            dataGrid.DefaultVisualStyles.GridPanelStyle.VerticalLinePattern = LinePattern.None;
            resources.ApplyResources(dataGrid, SymbolManager2.Resources.Forms.FormLegend.DecodeString(0, 12L, null, 539263898));
            dataGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            dataGrid.ForeColor = Color.Black;
            dataGrid.LicenseKey = SymbolManager2.Resources.Forms.FormLegend.DecodeString(6, 11L, null, 539264459);
            dataGrid.Name = SymbolManager2.Resources.Forms.FormLegend.DecodeString(5, 13L, null, 539263903);
            // AllowEdit false and ReadOnly true keep cells from being edited through the grid,
            // even though each column below names a double-input editor type.
            dataGrid.PrimaryGrid.AllowEdit = false;
            dataGrid.PrimaryGrid.AllowRowDelete = true;
            dataGrid.PrimaryGrid.AllowRowHeaderResize = true;
            dataGrid.PrimaryGrid.AllowRowInsert = true;
            dataGrid.PrimaryGrid.AllowRowResize = true;
            // Fill spreads the grid width across the three columns. None shrinks below its
            // 100-pixel minimum, so the columns plus the 40-pixel row header need at least 340
            // pixels.
            dataGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            dataGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            dataGrid.PrimaryGrid.Columns.Add(dataColumn);
            dataGrid.PrimaryGrid.Columns.Add(brokerCosts.secondColumn);
            dataGrid.PrimaryGrid.Columns.Add(brokerCosts.thirdColumn);
            dataGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            // Filtering is off, and MultiSelect false limits selection to one row at a time.
            dataGrid.PrimaryGrid.FilterLevel = FilterLevel.None;
            // Watermark text shown in the group-by row, decoded like the other strings.
            dataGrid.PrimaryGrid.GroupByRow.WatermarkText = BrokerCostForm.DecodeString(1, 2L, 1351609343);
            dataGrid.PrimaryGrid.MultiSelect = false;
            dataGrid.PrimaryGrid.ReadOnly = true;
            // ShowRowGridIndex puts row numbers in the 40-pixel row header. With an offset of 1
            // the numbering is 1-based: the first row shows 1 and the third shows 3.
            dataGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            dataGrid.PrimaryGrid.RowHeaderWidth = 40;
            dataGrid.PrimaryGrid.ShowCheckBox = false;
            dataGrid.PrimaryGrid.ShowDropShadow = false;
            dataGrid.PrimaryGrid.ShowRowGridIndex = true;
            // The tree button is hidden and ExpandButtonType is None on the control itself,
            // although the primary grid sets Square above.
            dataGrid.PrimaryGrid.ShowTreeButton = false;

            // dataColumn
            dataColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            // Sorting is off for every column, so rows keep the order in which they were inserted.
            dataColumn.ColumnSortMode = ColumnSortMode.None;
            // Values in this column use a double-input editor, the same as the other two columns.
            dataColumn.EditorType = typeof(beeUI.beeGridDoubleInputEditControl);
            resources.ApplyResources(dataColumn, BrokerCostForm.DecodeString(0, 2L, 1351608593));
            // Each of the three columns has the same fill mode, editor, minimum width and lack of
            // sorting; changing one alone makes them behave differently.
            dataColumn.MinimumWidth = 100;
            dataColumn.Name = ColumnMappingWizard.DecodeString(8, null, 1188766759);
            dataColumn.SortIndicator = SortIndicator.None;

            // secondColumn
            brokerCosts.secondColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            brokerCosts.secondColumn.ColumnSortMode = ColumnSortMode.None;
            brokerCosts.secondColumn.EditorType = typeof(beeUI.beeGridDoubleInputEditControl);
            resources.ApplyResources(brokerCosts.secondColumn, ColumnMappingWizard.DecodeString(6, null, 1188771323));
            brokerCosts.secondColumn.MinimumWidth = 100;
            brokerCosts.secondColumn.Name = FormText.DecodeString(1, 1083010909, 7);
            brokerCosts.secondColumn.SortIndicator = SortIndicator.None;

            // thirdColumn
            brokerCosts.thirdColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            brokerCosts.thirdColumn.ColumnSortMode = ColumnSortMode.None;
            brokerCosts.thirdColumn.EditorType = typeof(beeUI.beeGridDoubleInputEditControl);
            resources.ApplyResources(brokerCosts.thirdColumn, SymbolManager2.Resources.Forms.FormLegend.DecodeString(4, 2L, null, 539263899));
            brokerCosts.thirdColumn.MinimumWidth = 100;
            brokerCosts.thirdColumn.Name = SymbolManager2.Properties.Resources.DecodeString(2042841615, null, 8);
            brokerCosts.thirdColumn.SortIndicator = SortIndicator.None;

            // gridTitleLabel
            resources.ApplyResources(brokerCosts.gridTitleLabel, SymbolManager2.Resources.Forms.FormLegend.DecodeString(3, 0L, null, 539263117));
            brokerCosts.gridTitleLabel.ForeColor = Color.Black;
            brokerCosts.gridTitleLabel.Name = SymbolManager2.Resources.Forms.FormLegend.DecodeString(8, 3L, null, 539263110);

            // gridNoteLabel
            resources.ApplyResources(brokerCosts.gridNoteLabel, SymbolManager2.Properties.Resources.DecodeString(2042844992, null, 7));
            brokerCosts.gridNoteLabel.ForeColor = Color.Black;
            brokerCosts.gridNoteLabel.Name = SymbolManager2.Properties.Resources.DecodeString(2042845007, null, 8);

            // namePage
            resources.ApplyResources(brokerCosts.namePage, ColumnMappingWizard.DecodeString(0, null, 1188770376));
            // Fourth page: a single panel containing a table with a label, a text box and a note.
            brokerCosts.namePage.AntiAlias = false;
            brokerCosts.namePage.BackColor = Color.FromArgb(211, 211, 211);
            brokerCosts.namePage.CanvasColor = Color.Empty;
            brokerCosts.namePage.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            brokerCosts.namePage.Controls.Add(footerPanel);
            // The page name comes from the same DecodeString call as the page's resource key
            // above.
            brokerCosts.namePage.Name = ColumnMappingWizard.DecodeString(0, null, 1188770376);
            brokerCosts.namePage.Style.CornerType = eCornerType.Square;
            brokerCosts.namePage.StyleMouseDown.CornerType = eCornerType.Square;
            brokerCosts.namePage.StyleMouseOver.CornerType = eCornerType.Square;

            // footerPanel
            footerPanel.CanvasColor = SystemColors.Control;
            footerPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            footerPanel.Controls.Add(pageLayoutPanel);
            footerPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(footerPanel, FormText.DecodeString(8, 1083014491, 14));
            footerPanel.Name = FormText.DecodeString(4, 1083014487, 16);
            footerPanel.Style.Alignment = StringAlignment.Center;
            footerPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            footerPanel.Style.Border = eBorderType.SingleLine;
            footerPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            footerPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            footerPanel.Style.GradientAngle = 90;

            // pageLayoutPanel
            resources.ApplyResources(pageLayoutPanel, SymbolManager2.Resources.Forms.FormLegend.DecodeString(5, 14L, null, 539263978));
            // codeLabel sits at column 1, row 1 and spans three columns. nameNoteLabel is at
            // column 1, row 3, with nameTextBox beside it in column 2.
            pageLayoutPanel.Controls.Add(codeLabel, 1, 1);
            pageLayoutPanel.Controls.Add(nameTextBox, 2, 3);
            pageLayoutPanel.Controls.Add(brokerCosts.nameNoteLabel, 1, 3);
            pageLayoutPanel.ForeColor = Color.Black;
            pageLayoutPanel.Name = SymbolManager2.Resources.Forms.FormLegend.DecodeString(7, 5L, null, 539263976);
            pageLayoutPanel.SetColumnSpan(codeLabel, 3);

            // codeLabel
            resources.ApplyResources(codeLabel, SymbolManager2.Properties.Resources.DecodeString(2042845021, null, 1));
            codeLabel.ForeColor = Color.Black;
            codeLabel.Name = SymbolManager2.Properties.Resources.DecodeString(2042845021, null, 1);

            // nameTextBox
            nameTextBox.BackColor = Color.White;
            nameTextBox.Border.Class = EditEventGetter.DecodeString(8, 376851707, null);
            nameTextBox.Border.CornerType = eCornerType.Square;
            nameTextBox.DisabledBackColor = Color.White;
            resources.ApplyResources(nameTextBox, ColumnMappingWizard.DecodeString(5, null, 1188770376));
            nameTextBox.ForeColor = Color.Black;
            nameTextBox.Name = ColumnMappingWizard.DecodeString(1, null, 1188770380);
            // Suppresses the system beep when Enter is pressed in this text box.
            nameTextBox.PreventEnterBeep = true;

            // nameNoteLabel
            resources.ApplyResources(brokerCosts.nameNoteLabel, EditEventGetter.DecodeString(3, 376855688, null));
            brokerCosts.nameNoteLabel.ForeColor = Color.Black;
            brokerCosts.nameNoteLabel.Name = EditEventGetter.DecodeString(1, 376855690, null);

            // summaryPage
            resources.ApplyResources(summaryPage, SymbolManager2.Properties.Resources.DecodeString(2042845017, null, 8));
            summaryPage.AntiAlias = false;
            summaryPage.BackColor = Color.FromArgb(211, 211, 211);
            summaryPage.CanvasColor = Color.Empty;
            summaryPage.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            summaryPage.Controls.Add(bottomPanel);
            summaryPage.Name = SymbolManager2.Properties.Resources.DecodeString(2042845009, null, 0);
            summaryPage.Style.CornerType = eCornerType.Square;
            summaryPage.StyleMouseDown.CornerType = eCornerType.Square;
            summaryPage.StyleMouseOver.CornerType = eCornerType.Square;

            // bottomPanel
            bottomPanel.CanvasColor = SystemColors.Control;
            bottomPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            // gridLabel is the panel's only child, and its placement comes from the resource file.
            bottomPanel.Controls.Add(gridLabel);
            bottomPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(bottomPanel, ColumnMappingWizard.DecodeString(8, null, 1188771286));
            bottomPanel.Name = ColumnMappingWizard.DecodeString(1, null, 1188771295);
            bottomPanel.Style.Alignment = StringAlignment.Center;
            bottomPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            bottomPanel.Style.Border = eBorderType.SingleLine;
            bottomPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            bottomPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            bottomPanel.Style.GradientAngle = 90;

            // gridLabel
            resources.ApplyResources(gridLabel, BrokerCostForm.DecodeString(3, 9L, 1351610152));
            gridLabel.ForeColor = Color.Black;
            gridLabel.Name = BrokerCostForm.DecodeString(7, 8L, 1351610156);

            // form
            AutoScaleMode = AutoScaleMode.None;
            // The form's own resources are applied before the wizard is added as its child.
            resources.ApplyResources(this, SymbolManager2.Resources.Forms.FormLegend.DecodeString(6, 0L, null, 539264713));
            // The wizard is the only control this method adds directly to the form.
            Controls.Add(wizard);
            DoubleBuffered = true;
            // Fixed border, no maximize or minimize box and no taskbar entry give the form a
            // fixed-size dialog behavior.
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = BrokerCostForm.DecodeString(8, 11L, 1351614128);
            ShowInTaskbar = false;
            // ResumeLayout(false) lifts each suspension without forcing an immediate layout pass.
            wizard.ResumeLayout(false);
            costsPage.ResumeLayout(false);
            brokerCosts.costsPanel.ResumeLayout(false);
            brokerCosts.costsLayoutPanel.ResumeLayout(false);
            // PerformLayout runs only on the three table panels, so their cell placement is worked
            // out now. The other containers are laid out on the next layout pass.
            brokerCosts.costsLayoutPanel.PerformLayout();
            anchorPage.ResumeLayout(false);
            brokerCosts.ratePanel.ResumeLayout(false);
            mainLayoutPanel.ResumeLayout(false);
            mainLayoutPanel.PerformLayout();
            ((ISupportInitialize)rateInput).EndInit();
            brokerCosts.gridPage.ResumeLayout(false);
            contentPanel.ResumeLayout(false);
            brokerCosts.namePage.ResumeLayout(false);
            footerPanel.ResumeLayout(false);
            pageLayoutPanel.ResumeLayout(false);
            pageLayoutPanel.PerformLayout();
            summaryPage.ResumeLayout(false);
            bottomPanel.ResumeLayout(false);
            // The form is resumed last, matching its SuspendLayout, which was called after all its
            // descendants; the final layout happens when the form is next laid out, such as when
            // it is shown.
            ResumeLayout(false);
        }
    }
}
