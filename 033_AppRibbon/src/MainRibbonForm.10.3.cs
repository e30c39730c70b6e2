/*
 * Builds one ribbon tab holding three ribbon bars. The first bar has three drop-down selectors,
 * two columns of rows that pair a number input with a date input, and two image buttons. The
 * second bar has two more such rows and one button. The third bar has six image buttons. Each
 * control is registered on AccountsPanel as soon as it is placed in the layout; the method then
 * asks AccountsPanel to update visibility and only at the end attaches the tab to
 * ribbonControl.RibbonControl2.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// The tab reaches the ribbon only in the last two lines, so nothing is visible until every
        /// step above them has succeeded. Image.FromFile throws if an image file is missing or is
        /// not a valid image. In that case the exception leaves the method partway through, and the
        /// tab is never added.
        /// </summary>
        private void BuildRibbonLayout()
        {
            // Image paths are combined with the AppDomain base directory rather than the current
            // working directory, so they resolve against the application's own folder no matter
            // where the process was started from.
            string basePath = AppDomain.CurrentDomain.BaseDirectory;
            // Registration begins with the owning form. Every later block follows the same
            // pattern: build a control, put it into the layout, then assign it to a property of
            // AccountsPanel.
            AccountsPanel.OwnerForm = this;

            RibbonTabItem analysisTab = new RibbonTabItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႨႥႥ(),
                Style = eDotNetBarStyle.OfficeMobile2014
            };
            AccountsPanel.StrategyTab = analysisTab;
            RibbonPanel analysisPanel = new RibbonPanel()
            {
                Dock = DockStyle.Fill
            };
            analysisTab.Panel = analysisPanel;
            // BuildRibbonTab is called only after analysisTab.Panel has been set. It receives the
            // form, the tab, the base path and three false flags.
            BuildRibbonTab(this, analysisTab, basePath, false, false, false);

            // The three RibbonBar instances are added to analysisTab.Panel.Controls in the order
            // analysisBar, toleranceBar, toolsBar. Each bar is added only after its own content is
            // complete.
            RibbonBar analysisBar = new RibbonBar()
            {
                LicenseKey = ResourceLookup.Ⴐ(12, typeof(SnapshotCache), 7, 1178898571),
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႼႤ(),
                ItemSpacing = 4
            };

            // analysisContainer receives three vertical columns in this order: the combo column,
            // the parameter column and the range column. Its two-button container is added to the
            // bar separately afterwards.
            ItemContainer analysisContainer = new ItemContainer() { ItemSpacing = 4 };
            // RibbonState keeps the form in Host and the first two combos in FirstItem and
            // SecondItem. Its methods ApplyInputValuesAsync and ApplyInputRangesSync are wired
            // below as the change handlers of those combos. The event subscriptions therefore keep
            // this object reachable for as long as the combos exist.
            RibbonState ribbonState = new RibbonState();
            ribbonState.Host = this;
            ItemContainer comboColumn = new ItemContainer()
            {
                ItemSpacing = 4,
                LayoutOrientation = eOrientation.Vertical
            };
            ItemContainer analysisTypeRow = new ItemContainer() { ItemSpacing = 4 };
            ItemContainer zInputTypeRow = new ItemContainer() { ItemSpacing = 4 };
            ItemContainer outputMeasureRow = new ItemContainer() { ItemSpacing = 4 };

            // Each label is 80 by 28, with text aligned to the far side and centred vertically.
            // This makes the label sit against the 150-wide combo that follows it in the same row.
            LabelItem analysisTypeLabel = new LabelItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႨႥႨ(),
                Width = 80,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };
            LabelItem zInputTypeLabel = new LabelItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႷႨ(),
                Width = 80,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };
            LabelItem outputMeasureLabel = new LabelItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႨႥႤ(),
                Width = 80,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };

            // All three combos are 150 wide and use DropDownList style, so the user can only pick
            // one of the listed entries and cannot type free text.
            ribbonState.FirstItem = new ComboBoxItem()
            {
                ComboWidth = 150,
                DropDownWidth = 150,
                DropDownStyle = ComboBoxStyle.DropDownList
            };
            ribbonState.SecondItem = new ComboBoxItem()
            {
                ComboWidth = 150,
                DropDownWidth = 150,
                DropDownStyle = ComboBoxStyle.DropDownList
            };
            ComboBoxItem outputMeasureCombo = new ComboBoxItem()
            {
                ComboWidth = 150,
                DropDownWidth = 150,
                DropDownStyle = ComboBoxStyle.DropDownList
            };

            // Each row holds a label followed by its combo. The vertical column stacks the three
            // rows top to bottom in the order they were created.
            analysisTypeRow.SubItems.Add(analysisTypeLabel);
            zInputTypeRow.SubItems.Add(zInputTypeLabel);
            outputMeasureRow.SubItems.Add(outputMeasureLabel);
            analysisTypeRow.SubItems.Add(ribbonState.FirstItem);
            zInputTypeRow.SubItems.Add(ribbonState.SecondItem);
            outputMeasureRow.SubItems.Add(outputMeasureCombo);
            comboColumn.SubItems.Add(analysisTypeRow);
            comboColumn.SubItems.Add(zInputTypeRow);
            comboColumn.SubItems.Add(outputMeasureRow);
            analysisContainer.SubItems.Add(comboColumn);

            // The combos are handed to AccountsPanel before they are filled. AccountsPanel
            // receives the same instances that ribbonState holds, so a change made through either
            // one affects the same control.
            AccountsPanel.AnalysisTypeCombo = ribbonState.FirstItem;
            AccountsPanel.ZInputTypeCombo = ribbonState.SecondItem;
            AccountsPanel.OutputMeasureCombo = outputMeasureCombo;

            // Clearing first guarantees that each list contains exactly the entries added below.
            ribbonState.FirstItem.Items.Clear();
            ribbonState.SecondItem.Items.Clear();
            outputMeasureCombo.Items.Clear();
            // The first combo receives four entries and starts on index 0, its first entry. The
            // second combo also receives four entries but starts on index 1, its second entry.
            ribbonState.FirstItem.Items.Add(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560647, null, 5));
            ribbonState.FirstItem.Items.Add(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(11, 0, 1871524095));
            ribbonState.FirstItem.Items.Add(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265561609, null, 0));
            ribbonState.FirstItem.Items.Add(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(27, 7, 1871524040));
            ribbonState.FirstItem.SelectedIndex = 0;
            ribbonState.SecondItem.Items.Add(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560641, null, 3));
            ribbonState.SecondItem.Items.Add(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(24, 4, 1871524091));
            ribbonState.SecondItem.Items.Add(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265561613, null, 4));
            ribbonState.SecondItem.Items.Add(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(2, 5, 1871524042));
            ribbonState.SecondItem.SelectedIndex = 1;

            // Takes every AnalysisMeasureType value and sorts the values by the key the cached
            // selector returns. The delegate is created once from
            // ClickHandlers.Instance.PassThroughMeasureB and stored in
            // ClickHandlers.AnalysisMeasureChooser; any later call reuses the stored delegate.
            // OrderBy is stable, so values with equal keys stay in the order Enum.GetValues
            // returned them.
            IEnumerable<AnalysisMeasureType> measures = Enum.GetValues(typeof(AnalysisMeasureType)).Cast<AnalysisMeasureType>()
                .OrderBy(ClickHandlers.AnalysisMeasureChooser ?? (ClickHandlers.AnalysisMeasureChooser = new Func<AnalysisMeasureType, AnalysisMeasureType>(ClickHandlers.Instance.PassThroughMeasureB)));
            // The query is lazy, so the enumeration and sort happen when this loop starts. For
            // each value, the call receives the combo, a value from CharResourceSource for that
            // measure, the measure cast to int, and two fixed numbers.
            foreach (AnalysisMeasureType measure in measures)
                brameDor.Resources.Forms.frmMainImages.ႤႨ(outputMeasureCombo, CharResourceSource.ႤႰ(measure, 1, 57), (int)measure, 1014, 943);

            // Index 1 is the second entry, which requires the loop to have left at least two items
            // in the combo.
            outputMeasureCombo.SelectedIndex = 1;
            // The handlers are attached only after the initial SelectedIndex values above have
            // been set. Those setup selections therefore cannot reach ApplyInputValuesAsync or
            // ApplyInputRangesSync. From this point on, every selection change in the first combo
            // runs the first handler, and every change in the second combo runs the second.
            ribbonState.FirstItem.SelectedIndexChanged += new EventHandler(ribbonState.ApplyInputValuesAsync);
            ribbonState.SecondItem.SelectedIndexChanged += new EventHandler(ribbonState.ApplyInputRangesSync);

            // The parameter column has two rows. Each row holds a label, a visible panel wrapping
            // a number input and a hidden panel wrapping a date input, so only the number input
            // appears at first. The range column and the second bar repeat this shape.
            ItemContainer parameterColumn = new ItemContainer()
            {
                ItemSpacing = 4,
                LayoutOrientation = eOrientation.Vertical
            };
            ItemContainer parameterRow = new ItemContainer() { ItemSpacing = 4 };
            ItemContainer minimumRow = new ItemContainer() { ItemSpacing = 4 };
            LabelItem parameterLabel = new LabelItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႷႰ(),
                Width = 80,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };
            LabelItem minimumLabel = new LabelItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႷႰ(),
                Width = 80,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };
            // The wrapping is: parameterPanel hosts parameterInput, stepPanel hosts minimumInput,
            // precisionPanel hosts startDateInput and comboPanel hosts minimumDateInput. The
            // hidden state is set on the last two panels, not on the date inputs.
            ControlContainerItem parameterPanel = new ControlContainerItem();
            ControlContainerItem stepPanel = new ControlContainerItem();
            ControlContainerItem precisionPanel = new ControlContainerItem() { Visible = false };
            ControlContainerItem comboPanel = new ControlContainerItem() { Visible = false };
            // The number inputs are 120 wide, the same as the date inputs in the same rows. Each
            // one sets the Tab value-changed trigger.
            beeDoubleInput parameterInput = new beeDoubleInput();
            parameterInput.Width = 120;
            parameterInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Tab;
            beeDoubleInput minimumInput = new beeDoubleInput();
            minimumInput.Width = 120;
            minimumInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Tab;
            // These date inputs use a custom format string and show only the date selector. They
            // are given no Value here, so they start at the control's default.
            DateTimeInput startDateInput = new DateTimeInput();
            startDateInput.Width = 120;
            startDateInput.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            startDateInput.CustomFormat = brameDor.Resources.Forms.frmMainImages.ႰႰ(5, 1137877989, null);
            startDateInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            startDateInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector;
            DateTimeInput minimumDateInput = new DateTimeInput();
            minimumDateInput.Width = 120;
            minimumDateInput.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            minimumDateInput.CustomFormat = brameDor.Resources.Forms.frmMainImages.ႰႰ(1, 1137877985, null);
            minimumDateInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            minimumDateInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector;

            parameterPanel.Control = parameterInput;
            stepPanel.Control = minimumInput;
            precisionPanel.Control = startDateInput;
            comboPanel.Control = minimumDateInput;
            parameterRow.SubItems.Add(parameterLabel);
            minimumRow.SubItems.Add(minimumLabel);
            parameterRow.SubItems.Add(parameterPanel);
            minimumRow.SubItems.Add(stepPanel);
            parameterRow.SubItems.Add(precisionPanel);
            minimumRow.SubItems.Add(comboPanel);
            parameterColumn.SubItems.Add(parameterRow);
            parameterColumn.SubItems.Add(minimumRow);
            analysisContainer.SubItems.Add(parameterColumn);

            // Both the inputs and the panels that wrap them go to AccountsPanel. Because Visible
            // was set on the panels, switching a row between its number and date input means
            // changing the panels rather than the inputs.
            AccountsPanel.ParameterInput = parameterInput;
            AccountsPanel.MinimumInput = minimumInput;
            AccountsPanel.StartDateInput = startDateInput;
            AccountsPanel.MinimumDateInput = minimumDateInput;
            AccountsPanel.ParameterPanel = parameterPanel;
            AccountsPanel.StepPanel = stepPanel;
            AccountsPanel.PrecisionPanel = precisionPanel;
            AccountsPanel.ComboPanel = comboPanel;
            // Both number inputs start at zero. This happens after they have been registered on
            // AccountsPanel.
            parameterInput.Value = 0d;
            minimumInput.Value = 0d;

            // The range column has the same shape as the parameter column. stepRow shows stepInput
            // with endDateInput hidden beside it, and maximumRow shows maximumInput with
            // maximumDateInput hidden beside it.
            ItemContainer rangeColumn = new ItemContainer()
            {
                ItemSpacing = 4,
                LayoutOrientation = eOrientation.Vertical
            };
            ItemContainer stepRow = new ItemContainer() { ItemSpacing = 4 };
            ItemContainer maximumRow = new ItemContainer() { ItemSpacing = 4 };
            LabelItem stepLabel = new LabelItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႷႣ(),
                Width = 80,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };
            LabelItem maximumLabel = new LabelItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႷႣ(),
                Width = 80,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };
            // minimumPanel hosts stepInput and toleranceRow hosts maximumInput. datePanel and
            // zInputPanel host the two end-date inputs and start hidden.
            ControlContainerItem minimumPanel = new ControlContainerItem();
            ControlContainerItem toleranceRow = new ControlContainerItem();
            ControlContainerItem datePanel = new ControlContainerItem() { Visible = false };
            ControlContainerItem zInputPanel = new ControlContainerItem() { Visible = false };
            beeDoubleInput stepInput = new beeDoubleInput();
            stepInput.Width = 120;
            stepInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Tab;
            beeDoubleInput maximumInput = new beeDoubleInput();
            maximumInput.Width = 120;
            maximumInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Tab;
            DateTimeInput endDateInput = new DateTimeInput();
            endDateInput.Width = 120;
            endDateInput.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            endDateInput.CustomFormat = brameDor.Resources.Forms.frmMainImages.ႰႰ(3, 1137877987, null);
            endDateInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            endDateInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector;
            DateTimeInput maximumDateInput = new DateTimeInput();
            maximumDateInput.Width = 120;
            maximumDateInput.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            // maximumDateInput receives its format from the same call, with the same arguments,
            // that endDateInput used.
            maximumDateInput.CustomFormat = brameDor.Resources.Forms.frmMainImages.ႰႰ(3, 1137877987, null);
            maximumDateInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            maximumDateInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector;

            minimumPanel.Control = stepInput;
            toleranceRow.Control = maximumInput;
            datePanel.Control = endDateInput;
            zInputPanel.Control = maximumDateInput;
            stepRow.SubItems.Add(stepLabel);
            maximumRow.SubItems.Add(maximumLabel);
            stepRow.SubItems.Add(minimumPanel);
            maximumRow.SubItems.Add(toleranceRow);
            stepRow.SubItems.Add(datePanel);
            maximumRow.SubItems.Add(zInputPanel);
            rangeColumn.SubItems.Add(stepRow);
            rangeColumn.SubItems.Add(maximumRow);
            analysisContainer.SubItems.Add(rangeColumn);

            AccountsPanel.StepInput = stepInput;
            AccountsPanel.MaximumInput = maximumInput;
            AccountsPanel.EndDateInput = endDateInput;
            AccountsPanel.MaximumDateInput = maximumDateInput;
            AccountsPanel.MinimumPanel = minimumPanel;
            AccountsPanel.ToleranceRow = toleranceRow;
            AccountsPanel.DatePanel = datePanel;
            AccountsPanel.ZInputPanel = zInputPanel;
            stepInput.Value = 0d;
            maximumInput.Value = 0d;

            // analysisBar receives the three-column container first and the button container
            // second, so the two buttons appear to the right of the inputs.
            analysisBar.Items.Add(analysisContainer);

            ItemContainer buttonContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem strategyMenuButton = new ButtonItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႨႼ(),
                ImagePosition = eImagePosition.Top
            };
            ButtonItem strategyComboButton = new ButtonItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႰႼ(),
                ImagePosition = eImagePosition.Top
            };
            buttonContainer.SubItems.Add(strategyMenuButton);
            buttonContainer.SubItems.Add(strategyComboButton);
            analysisBar.Items.Add(buttonContainer);
            // Each image path is basePath plus a folder name plus a file name. Passing true turns
            // on embedded colour management. Image.FromFile keeps the file open for as long as the
            // image is alive, so the file cannot be replaced while the application runs.
            strategyMenuButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ(':', 869900180, 4), PowerSavingsPanel.DecodeString(25442736, 0, 6, 7)), true);
            strategyMenuButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u001E', 869900179, 3), brameDor.Resources.Forms.frmMainImages.Ⴍ(7, 2, 323202541, 29)), true);
            strategyComboButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('h', 869900182, 6), brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(ClickHandlers), 2043846393, 5)), true);
            strategyComboButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u001D', 869900183, 7), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964990, 0, 'ÿ')), true);
            // Both buttons send their clicks to methods on this form, OnStrategyMenuClick and
            // OnStrategyComboInit.
            strategyMenuButton.Click += new EventHandler(OnStrategyMenuClick);
            strategyComboButton.Click += new EventHandler(OnStrategyComboInit);
            analysisTab.Panel.Controls.Add(analysisBar);

            // The second bar has one vertical column of two rows, using labels 120 wide instead of
            // 80, followed by a single button.
            RibbonBar toleranceBar = new RibbonBar()
            {
                LicenseKey = ResourceLookup.Ⴐ(3, typeof(AlertSettingsPanel), 8, 1178898564),
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႷႭ(),
                ItemSpacing = 4
            };
            ItemContainer toleranceContainer = new ItemContainer() { ItemSpacing = 4 };
            ItemContainer toleranceColumn = new ItemContainer()
            {
                ItemSpacing = 4,
                LayoutOrientation = eOrientation.Vertical
            };
            ItemContainer toleranceRowContainer = new ItemContainer() { ItemSpacing = 4 };
            ItemContainer precisionRow = new ItemContainer() { ItemSpacing = 4 };
            LabelItem toleranceLabel = new LabelItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႨႥႨ(),
                Width = 120,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };
            LabelItem zValueLabel = new LabelItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႷႨ(),
                Width = 120,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };
            ControlContainerItem outputPanel = new ControlContainerItem();
            ControlContainerItem analysisPanelItem = new ControlContainerItem();
            ControlContainerItem actionPanel = new ControlContainerItem() { Visible = false };
            ControlContainerItem footerPanel = new ControlContainerItem() { Visible = false };
            beeDoubleInput toleranceInput = new beeDoubleInput() { Width = 120 };
            toleranceInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Tab;
            beeDoubleInput precisionInput = new beeDoubleInput() { Width = 120 };
            precisionInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Tab;
            // Unlike the other date inputs, expiryDateInput and referenceDateInput cannot be left
            // empty. They start at today's date at midnight, taken from the local clock when the
            // tab is built. If the application stays open past midnight, the value stays at the
            // old date until someone changes it.
            DateTimeInput expiryDateInput = new DateTimeInput()
            {
                Width = 120,
                Format = DevComponents.Editors.eDateTimePickerFormat.Custom,
                CustomFormat = brameDor.Resources.Forms.frmMainImages.ႰႰ(5, 1137877989, null)
            };
            expiryDateInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            expiryDateInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector;
            expiryDateInput.AllowEmptyState = false;
            expiryDateInput.Value = DateTime.Now.Date;
            DateTimeInput referenceDateInput = new DateTimeInput()
            {
                Width = 120,
                Format = DevComponents.Editors.eDateTimePickerFormat.Custom,
                CustomFormat = brameDor.Resources.Forms.frmMainImages.ႰႰ(0, 1137877984, null)
            };
            referenceDateInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            referenceDateInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector;
            referenceDateInput.AllowEmptyState = false;
            referenceDateInput.Value = DateTime.Now.Date;

            // outputPanel hosts toleranceInput and analysisPanelItem hosts precisionInput.
            // actionPanel and footerPanel host the two date inputs and start hidden.
            outputPanel.Control = toleranceInput;
            analysisPanelItem.Control = precisionInput;
            actionPanel.Control = expiryDateInput;
            footerPanel.Control = referenceDateInput;
            toleranceRowContainer.SubItems.Add(toleranceLabel);
            precisionRow.SubItems.Add(zValueLabel);
            toleranceRowContainer.SubItems.Add(outputPanel);
            precisionRow.SubItems.Add(analysisPanelItem);
            toleranceRowContainer.SubItems.Add(actionPanel);
            precisionRow.SubItems.Add(footerPanel);
            toleranceColumn.SubItems.Add(toleranceRowContainer);
            toleranceColumn.SubItems.Add(precisionRow);
            toleranceContainer.SubItems.Add(toleranceColumn);

            // Besides the inputs and panels, the two row labels are also registered, as
            // ZInputLabel and ZValueLabel.
            AccountsPanel.ToleranceInput = toleranceInput;
            AccountsPanel.PrecisionInput = precisionInput;
            AccountsPanel.ExpiryDateInput = expiryDateInput;
            AccountsPanel.ReferenceDateInput = referenceDateInput;
            AccountsPanel.ZInputLabel = toleranceLabel;
            AccountsPanel.ZValueLabel = zValueLabel;
            AccountsPanel.OutputPanel = outputPanel;
            AccountsPanel.AnalysisPanel = analysisPanelItem;
            AccountsPanel.ActionPanel = actionPanel;
            AccountsPanel.FooterPanel = footerPanel;
            toleranceBar.Items.Add(toleranceContainer);

            // ButtonItemHost pairs this form with a single button. Its ApplyStrategyAnalysis
            // method becomes that button's Click handler, so the subscription keeps the host
            // reachable for as long as the button exists.
            ButtonItemHost optionButtonHost = new ButtonItemHost();
            optionButtonHost.Form = this;
            ItemContainer optionContainer = new ItemContainer() { ItemSpacing = 4 };
            optionButtonHost.ButtonItem = new ButtonItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႷႤ(),
                ImagePosition = eImagePosition.Top
            };
            optionContainer.SubItems.Add(optionButtonHost.ButtonItem);
            toleranceBar.Items.Add(optionContainer);
            optionButtonHost.ButtonItem.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('V', 869900183, 7), brameDor.Resources.Forms.frmMain.Ⴍ('=', 869898888, 3)), true);
            optionButtonHost.ButtonItem.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u001E', 869900177, 1), brameDor.Resources.Forms.frmMainImages.Ⴍ(5, 9, 323202496, 11)), true);
            // The button is registered on AccountsPanel after its images have loaded and before
            // its click handler is attached.
            AccountsPanel.OptionButton = optionButtonHost.ButtonItem;
            optionButtonHost.ButtonItem.Click += new EventHandler(optionButtonHost.ApplyStrategyAnalysis);
            analysisTab.Panel.Controls.Add(toleranceBar);

            // The third bar holds two groups of three image buttons. The first group lives on
            // ButtonGroupHolder; the second group is local to this method.
            RibbonBar toolsBar = new RibbonBar()
            {
                LicenseKey = ResourceLookup.Ⴐ(0, typeof(EvaluatorRef), 0, 1178898572),
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႼႼ(),
                ItemSpacing = 4
            };
            // ButtonGroupHolder keeps the form in MainForm and holds the first three buttons,
            // whose handlers are its own methods. Like the other holders, it stays reachable
            // through those event subscriptions.
            ButtonGroupHolder buttonGroup = new ButtonGroupHolder();
            buttonGroup.MainForm = this;
            ItemContainer toolsContainer = new ItemContainer() { ItemSpacing = 4 };
            buttonGroup.RotateButton = new ButtonItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႼႰ(),
                ImagePosition = eImagePosition.Top
            };
            buttonGroup.ZoomButton = new ButtonItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႨႥႭ(),
                ImagePosition = eImagePosition.Top
            };
            buttonGroup.ClearButton = new ButtonItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႷႷ(),
                ImagePosition = eImagePosition.Top
            };
            // The bindings are RotateButton to OnRotateClick, ZoomButton to OnZoomClick, and
            // ClearButton to OnPanClick.
            buttonGroup.RotateButton.Click += new EventHandler(buttonGroup.OnRotateClick);
            buttonGroup.ZoomButton.Click += new EventHandler(buttonGroup.OnZoomClick);
            buttonGroup.ClearButton.Click += new EventHandler(buttonGroup.OnPanClick);
            toolsContainer.SubItems.Add(buttonGroup.RotateButton);
            toolsContainer.SubItems.Add(buttonGroup.ZoomButton);
            toolsContainer.SubItems.Add(buttonGroup.ClearButton);
            toolsBar.Items.Add(toolsContainer);
            buttonGroup.RotateButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u0002', 869900177, 1), brameDor.Resources.Forms.frmMainImages.Ⴍ(6, 10, 323202522, 6)), true);
            buttonGroup.RotateButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u0092', 869900184, 8), ResourceLookup.Ⴐ(15, typeof(StatusPanel.ChartImage), 7, 1178900129)), true);
            buttonGroup.ZoomButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('í', 869900176, 0), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493965019, 4, '«')), true);
            buttonGroup.ZoomButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u000E', 869900180, 4), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560618, null, 5)), true);
            buttonGroup.ClearButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('0', 869900178, 2), PowerSavingsPanel.DecodeString(25442764, 13, 2, 4)), true);
            buttonGroup.ClearButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u00AD', 869900176, 0), brameDor.Resources.Forms.frmMainImages.ႰႰ(0, 1137878641, null)), true);
            // The three group buttons are registered as AnalysisOneButton, AnalysisTwoButton and
            // AnalysisThreeButton, matching the order Rotate, Zoom, Clear.
            AccountsPanel.AnalysisOneButton = buttonGroup.RotateButton;
            AccountsPanel.AnalysisTwoButton = buttonGroup.ZoomButton;
            AccountsPanel.AnalysisThreeButton = buttonGroup.ClearButton;

            ItemContainer strategyContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem finderButton = new ButtonItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႼႣ(),
                ImagePosition = eImagePosition.Top
            };
            ButtonItem statsButton = new ButtonItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႼႷ(),
                ImagePosition = eImagePosition.Top
            };
            ButtonItem feedButton = new ButtonItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႰႣ(),
                ImagePosition = eImagePosition.Top
            };
            // On screen the buttons appear in the order of the Add calls, finder then feed then
            // stats, which differs from the order in which they were declared.
            strategyContainer.SubItems.Add(finderButton);
            strategyContainer.SubItems.Add(feedButton);
            strategyContainer.SubItems.Add(statsButton);
            toolsBar.Items.Add(strategyContainer);
            finderButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('õ', 869900177, 1), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844015558, null, 6, 9)), true);
            finderButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('e', 869900179, 3), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560609, null, 3)), true);
            statsButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u009A', 869900181, 5), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964847, 6, '\u001B')), true);
            statsButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('Y', 869900178, 2), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(8, 6, 1871524131)), true);
            feedButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('Á', 869900179, 3), brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(brameDor.MainWindowWorkspace), 2043846240, 1)), true);
            feedButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('y', 869900179, 3), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964800, 6, '~')), true);
            // These three buttons send their clicks to methods on this form.
            finderButton.Click += new EventHandler(OnStrategyFinderClick);
            statsButton.Click += new EventHandler(OnStrategyStatsClick);
            feedButton.Click += new EventHandler(OnStrategyFeedClick);
            analysisTab.Panel.Controls.Add(toolsBar);

            // The two visibility updates run only after every input, panel, label and button above
            // has been registered on AccountsPanel, and before the tab is attached to the ribbon.
            AccountsPanel.UpdateContainerVisibility();
            AccountsPanel.UpdateSecondaryVisibility();
            // The panel is added to RibbonControl2 as a child control and the tab is added as an
            // item; analysisTab.Panel is the link between the two.
            ribbonControl.RibbonControl2.Controls.Add(analysisTab.Panel);
            ribbonControl.RibbonControl2.Items.Add(analysisTab);
        }
    }
}
