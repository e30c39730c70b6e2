/*
 * Builds one ribbon tab made of three ribbon bars and adds it to ribbonControl. The first bar
 * holds the parameters: three drop-down lists, three pairs of numeric inputs with hidden date
 * inputs beside them, and refresh and reset buttons. The second bar starts hidden and has its own
 * numeric and date inputs and one action button. The third bar has rotate, zoom and pan buttons,
 * handled by a ButtonHost, and an open-file button. Each created combo, input, host item and view
 * button is also stored on AccountPanel, so code outside this method reaches these controls only
 * through those properties.
 */
using System;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using beeSettings;
using beeExpertGenerator;
using beeUI;
using System.Drawing;
using dalmeRel;
using zalneBex;
using lorreRia;
using IxroLio.Broker;
using galdaLio;
using galdaLio.Catalogs;
using System.IO;
using DevComponents.UI.ContentManager;
using DevComponents.DotNetBar.Controls;
using IxroLio;
using beeUserFunctionManager.PluginLogics;
using brameDor.Forms.Subviews;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Builds the whole tab in a fixed order: parameters bar, alternate bar, view bar, then
        /// registration with ribbonControl. The tab is registered only at the very end. If an
        /// earlier step throws, such as a missing image file, the half-built tab never reaches the
        /// ribbon.
        /// </summary>
        private void BuildRibbon7()
        {
            // Image paths are built from the application's base directory rather than the current
            // working directory. Icons therefore load the same way wherever the process was
            // started from.
            string imageFolder = AppDomain.CurrentDomain.BaseDirectory;

            RibbonTabItem evaluatorTab = new RibbonTabItem();
            evaluatorTab.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetTabText();
            evaluatorTab.Style = eDotNetBarStyle.StyleManagerControlled;
            // AccountPanel gets the tab before any content exists. Code holding
            // AccountPanel.ChartTab sees the same object that is filled in below.
            AccountPanel.ChartTab = evaluatorTab;
            RibbonPanel evaluatorPanel = new RibbonPanel();
            // Fill docking makes the panel take the whole content area of the ribbon when this tab
            // is selected.
            evaluatorPanel.Dock = DockStyle.Fill;
            evaluatorTab.Panel = evaluatorPanel;

            RibbonBar parametersBar = new RibbonBar();
            // The license key comes from a decoding helper call. Each of the three bars makes its
            // own call with different arguments.
            parametersBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.DecodeString(1162288599, 7, null);
            parametersBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetParametersBarText();
            parametersBar.ItemSpacing = 4;

            ItemContainer parametersContainer = new ItemContainer();
            parametersContainer.ItemSpacing = 4;
            // ComboBoxHolder keeps the first and second combo boxes and supplies their
            // selection-changed handlers. Owner points it back to this form.
            ComboBoxHolder comboHolder = new ComboBoxHolder();
            comboHolder.Owner = this;

            ItemContainer comboColumn = new ItemContainer();
            comboColumn.ItemSpacing = 4;
            comboColumn.LayoutOrientation = eOrientation.Vertical;
            // Each row is a horizontal container holding a label followed by a combo. The vertical
            // comboColumn stacks the three rows.
            ItemContainer firstComboRow = new ItemContainer();
            firstComboRow.ItemSpacing = 4;
            ItemContainer secondComboRow = new ItemContainer();
            secondComboRow.ItemSpacing = 4;
            ItemContainer modeComboRow = new ItemContainer();
            modeComboRow.ItemSpacing = 4;

            LabelItem firstComboLabel = new LabelItem();
            firstComboLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetFirstParameterLabel();
            // Every label in this method uses the same 80x28 size, far (right) horizontal
            // alignment and centred vertical alignment. As a result, the inputs beside the labels
            // start at the same x position in every row.
            firstComboLabel.Width = 80;
            firstComboLabel.Height = 28;
            firstComboLabel.TextAlignment = StringAlignment.Far;
            firstComboLabel.TextLineAlignment = StringAlignment.Center;

            LabelItem secondComboLabel = new LabelItem();
            secondComboLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetSecondParameterLabel();
            secondComboLabel.Width = 80;
            secondComboLabel.Height = 28;
            secondComboLabel.TextAlignment = StringAlignment.Far;
            secondComboLabel.TextLineAlignment = StringAlignment.Center;

            LabelItem modeComboLabel = new LabelItem();
            modeComboLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetChartModeLabel();
            modeComboLabel.Width = 80;
            modeComboLabel.Height = 28;
            modeComboLabel.TextAlignment = StringAlignment.Far;
            modeComboLabel.TextLineAlignment = StringAlignment.Center;

            ComboBoxItem firstCombo = new ComboBoxItem();
            firstCombo.ComboWidth = 150;
            firstCombo.DropDownWidth = 150;
            // DropDownList blocks typed text. A combo's value can only be one of its Items, and
            // the selected index is what identifies the choice.
            firstCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            // The combo is reached later through comboHolder.FirstCombo. Both names refer to this
            // single object, which is also what the holder's handler sees.
            comboHolder.FirstCombo = firstCombo;

            ComboBoxItem secondCombo = new ComboBoxItem();
            secondCombo.ComboWidth = 150;
            secondCombo.DropDownWidth = 150;
            secondCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            // The second combo is stored on the holder as RightItem and is always used through
            // that property afterwards.
            comboHolder.RightItem = secondCombo;

            ComboBoxItem modeCombo = new ComboBoxItem();
            modeCombo.ComboWidth = 150;
            modeCombo.DropDownWidth = 150;
            // The mode combo is not given to the holder, and no selection handler is attached to
            // it in this method.
            modeCombo.DropDownStyle = ComboBoxStyle.DropDownList;

            // Labels are added before their combos, so each label sits to the left of its combo in
            // the row.
            firstComboRow.SubItems.Add(firstComboLabel);
            secondComboRow.SubItems.Add(secondComboLabel);
            modeComboRow.SubItems.Add(modeComboLabel);
            firstComboRow.SubItems.Add(comboHolder.FirstCombo);
            secondComboRow.SubItems.Add(comboHolder.RightItem);
            modeComboRow.SubItems.Add(modeCombo);
            comboColumn.SubItems.Add(firstComboRow);
            comboColumn.SubItems.Add(secondComboRow);
            comboColumn.SubItems.Add(modeComboRow);
            parametersContainer.SubItems.Add(comboColumn);

            // The three combos are published on AccountPanel, the shared place where the rest of
            // the form reads the chosen parameters.
            AccountPanel.FirstParameterCombo = comboHolder.FirstCombo;
            AccountPanel.SecondParameterCombo = comboHolder.RightItem;
            AccountPanel.ChartModeItem = modeCombo;

            comboHolder.FirstCombo.Items.Clear();
            comboHolder.RightItem.Items.Clear();
            modeCombo.Items.Clear();

            // The first and second combos each get four entries from resource decoding helpers.
            // Selection is by index, so the order of these Add calls fixes what each index means.
            comboHolder.FirstCombo.Items.Add(brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(2, 2076730777, null));
            comboHolder.FirstCombo.Items.Add(brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(0, 2076730808, null));
            comboHolder.FirstCombo.Items.Add(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.DecodeString(6, 655006653, null, null));
            comboHolder.FirstCombo.Items.Add(brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(6, 2076730798, null));
            // The default selection is set before the handlers are attached at the end of this
            // block. The initial choice therefore does not run HandleSelectionChanged or
            // HandleRangeChanged.
            comboHolder.FirstCombo.SelectedIndex = 0;

            comboHolder.RightItem.Items.Add(brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(1, 2076730778, null));
            comboHolder.RightItem.Items.Add(brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(4, 2076730812, null));
            comboHolder.RightItem.Items.Add(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.DecodeString(7, 655006652, null, null));
            comboHolder.RightItem.Items.Add(brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(4, 2076730796, null));
            // The second combo starts on its third entry, index 2. This needs at least three
            // items: with fewer, setting SelectedIndex throws ArgumentOutOfRangeException.
            comboHolder.RightItem.SelectedIndex = 2;

            // The mode combo gets fifteen entries, each fetched by GetCachedString from a type and
            // a number. As with the other combos, the index is the meaning, so reordering shifts
            // every later index.
            modeCombo.Items.Add(WatchlistSettingsPanel.GetCachedString(7, null, typeof(ChartHoverPanel), 1626913493));
            modeCombo.Items.Add(WatchlistSettingsPanel.GetCachedString(4, null, typeof(brameDor.Resources.Forms.frmOldFileFormatNotification), 1626913511));
            modeCombo.Items.Add(WatchlistSettingsPanel.GetCachedString(5, null, typeof(brameDor.GlobalWorkspace), 1626913518));
            modeCombo.Items.Add(WatchlistSettingsPanel.GetCachedString(4, null, typeof(brameDor.Resources.Forms.Common), 1626913527));
            modeCombo.Items.Add(WatchlistSettingsPanel.GetCachedString(7, null, typeof(FormFactory.TypeKey), 1626913532));
            modeCombo.Items.Add(WatchlistSettingsPanel.GetCachedString(5, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison), 1626913409));
            modeCombo.Items.Add(WatchlistSettingsPanel.GetCachedString(7, null, typeof(ActColorHandler), 1626913417));
            modeCombo.Items.Add(WatchlistSettingsPanel.GetCachedString(7, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonTPOImages), 1626913425));
            modeCombo.Items.Add(WatchlistSettingsPanel.GetCachedString(5, null, typeof(SettingsPanel2.InputBinder), 1626913435));
            modeCombo.Items.Add(WatchlistSettingsPanel.GetCachedString(3, null, typeof(MultiComboPanelHandler), 1626913444));
            modeCombo.Items.Add(WatchlistSettingsPanel.GetCachedString(8, null, typeof(DockItemRemover), 1626913447));
            modeCombo.Items.Add(WatchlistSettingsPanel.GetCachedString(2, null, typeof(CommandState), 1626913461));
            modeCombo.Items.Add(WatchlistSettingsPanel.GetCachedString(7, null, typeof(brameDor.frmAccountsDetails), 1626913464));
            modeCombo.Items.Add(WatchlistSettingsPanel.GetCachedString(0, null, typeof(ByteTable.ExportImagesState), 1626913350));
            modeCombo.Items.Add(WatchlistSettingsPanel.GetCachedString(3, null, typeof(AnalyzerSettings), 1626913357));
            // The default mode is index 2, the third entry added above. Inserting or removing an
            // entry before it changes which mode starts selected.
            modeCombo.SelectedIndex = 2;

            // Handlers are attached only now, after the items and defaults are set. Only user
            // changes from here on reach comboHolder.
            comboHolder.FirstCombo.SelectedIndexChanged += new EventHandler(comboHolder.HandleSelectionChanged);
            comboHolder.RightItem.SelectedIndexChanged += new EventHandler(comboHolder.HandleRangeChanged);

            // The second column stacks two rows. Each row holds a label, a host for a numeric
            // input and a hidden host for a date input.
            ItemContainer boundsColumn = new ItemContainer();
            boundsColumn.ItemSpacing = 4;
            boundsColumn.LayoutOrientation = eOrientation.Vertical;
            ItemContainer lowerBoundRow = new ItemContainer();
            lowerBoundRow.ItemSpacing = 4;
            ItemContainer upperBoundRow = new ItemContainer();
            upperBoundRow.ItemSpacing = 4;

            LabelItem lowerBoundLabel = new LabelItem();
            // Both rows in this column use the same GetRangeLabel text.
            lowerBoundLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetRangeLabel();
            lowerBoundLabel.Width = 80;
            lowerBoundLabel.Height = 28;
            lowerBoundLabel.TextAlignment = StringAlignment.Far;
            lowerBoundLabel.TextLineAlignment = StringAlignment.Center;

            LabelItem upperBoundLabel = new LabelItem();
            upperBoundLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetRangeLabel();
            upperBoundLabel.Width = 80;
            upperBoundLabel.Height = 28;
            upperBoundLabel.TextAlignment = StringAlignment.Far;
            upperBoundLabel.TextLineAlignment = StringAlignment.Center;

            ControlContainerItem lowerBoundHost = new ControlContainerItem();
            ControlContainerItem upperBoundHost = new ControlContainerItem();
            ControlContainerItem startDateHost = new ControlContainerItem();
            // The date hosts start hidden, so each row first shows only its numeric input. Host
            // and input are both stored on AccountPanel below.
            startDateHost.Visible = false;
            ControlContainerItem endDateHost = new ControlContainerItem();
            endDateHost.Visible = false;

            beeDoubleInput lowerBoundInput = new beeDoubleInput();
            lowerBoundInput.Width = 120;
            // With the Immediate trigger, the value-changed notification fires while the user
            // edits. It does not wait for focus to leave the field.
            lowerBoundInput.ValueChangedTrigger = eTriggerType.Immediate;
            // A minimum of 0 keeps the bound from going negative. The same limit is set on the
            // step and target inputs.
            lowerBoundInput.MinValue = 0d;

            beeDoubleInput upperBoundInput = new beeDoubleInput();
            upperBoundInput.Width = 120;
            upperBoundInput.ValueChangedTrigger = eTriggerType.Immediate;
            upperBoundInput.MinValue = 0d;

            DateTimeInput startDateInput = new DateTimeInput();
            startDateInput.Width = 120;
            startDateInput.Format = eDateTimePickerFormat.Custom;
            // The display pattern comes from a decoding helper. Each of the six date inputs in
            // this method gets its own call with its own arguments.
            startDateInput.CustomFormat = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.DecodeString(4, 5L, 1538807703, 14);
            startDateInput.InputHorizontalAlignment = eHorizontalAlignment.Right;
            // Only the date selector is shown, so the picker offers no time-of-day part.
            startDateInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector;

            DateTimeInput endDateInput = new DateTimeInput();
            endDateInput.Width = 120;
            endDateInput.Format = eDateTimePickerFormat.Custom;
            endDateInput.CustomFormat = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.DecodeString(6, 7L, 1538807701, 25);
            endDateInput.InputHorizontalAlignment = eHorizontalAlignment.Right;
            endDateInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector;

            // ControlContainerItem lets a normal Windows Forms control live inside the DotNetBar
            // item layout. Each input is reachable both directly and through its host.
            lowerBoundHost.Control = lowerBoundInput;
            upperBoundHost.Control = upperBoundInput;
            startDateHost.Control = startDateInput;
            endDateHost.Control = endDateInput;

            // Each row gets its label, then the numeric host, then the hidden date host. The date
            // host therefore appears right after the numeric input whenever it is made visible.
            lowerBoundRow.SubItems.Add(lowerBoundLabel);
            upperBoundRow.SubItems.Add(upperBoundLabel);
            lowerBoundRow.SubItems.Add(lowerBoundHost);
            upperBoundRow.SubItems.Add(upperBoundHost);
            lowerBoundRow.SubItems.Add(startDateHost);
            upperBoundRow.SubItems.Add(endDateHost);
            boundsColumn.SubItems.Add(lowerBoundRow);
            boundsColumn.SubItems.Add(upperBoundRow);
            parametersContainer.SubItems.Add(boundsColumn);

            // Inputs and hosts are published on AccountPanel. The host property names do not
            // follow the local names. lowerBoundHost becomes PanelOne, upperBoundHost
            // SingleViewContainer, startDateHost PanelThree and endDateHost FirstOptionContainer.
            // Changes must follow this mapping, not the names.
            AccountPanel.LowerBoundInput = lowerBoundInput;
            AccountPanel.UpperBoundInput = upperBoundInput;
            AccountPanel.StartDateInput = startDateInput;
            AccountPanel.EndDateInput = endDateInput;
            AccountPanel.PanelOne = lowerBoundHost;
            AccountPanel.SingleViewContainer = upperBoundHost;
            AccountPanel.PanelThree = startDateHost;
            AccountPanel.FirstOptionContainer = endDateHost;

            // Both bounds start at 0, the same as their MinValue, so the starting value is inside
            // the allowed range.
            lowerBoundInput.Value = 0d;
            upperBoundInput.Value = 0d;

            // The third column repeats the bounds column's layout for the step and target inputs
            // and their hidden date hosts.
            ItemContainer stepColumn = new ItemContainer();
            stepColumn.ItemSpacing = 4;
            stepColumn.LayoutOrientation = eOrientation.Vertical;
            ItemContainer stepRow = new ItemContainer();
            stepRow.ItemSpacing = 4;
            ItemContainer targetRow = new ItemContainer();
            targetRow.ItemSpacing = 4;

            LabelItem stepLabel = new LabelItem();
            stepLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetStepLabel();
            stepLabel.Width = 80;
            stepLabel.Height = 28;
            stepLabel.TextAlignment = StringAlignment.Far;
            stepLabel.TextLineAlignment = StringAlignment.Center;

            LabelItem targetLabel = new LabelItem();
            // The target row reuses the step label text from GetStepLabel.
            targetLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetStepLabel();
            targetLabel.Width = 80;
            targetLabel.Height = 28;
            targetLabel.TextAlignment = StringAlignment.Far;
            targetLabel.TextLineAlignment = StringAlignment.Center;

            ControlContainerItem stepHost = new ControlContainerItem();
            ControlContainerItem targetHost = new ControlContainerItem();
            ControlContainerItem expiryDateHost = new ControlContainerItem();
            // As with the range column, the date hosts here start hidden, leaving only the numeric
            // inputs visible.
            expiryDateHost.Visible = false;
            ControlContainerItem maxDateHost = new ControlContainerItem();
            maxDateHost.Visible = false;

            beeDoubleInput stepInput = new beeDoubleInput();
            stepInput.Width = 120;
            stepInput.ValueChangedTrigger = eTriggerType.Immediate;
            stepInput.MinValue = 0d;

            beeDoubleInput targetInput = new beeDoubleInput();
            targetInput.Width = 120;
            targetInput.ValueChangedTrigger = eTriggerType.Immediate;
            // The target input also has a minimum of 0 and fires its value change immediately.
            targetInput.MinValue = 0d;

            DateTimeInput expiryDateInput = new DateTimeInput();
            expiryDateInput.Width = 120;
            expiryDateInput.Format = eDateTimePickerFormat.Custom;
            // This date input also takes its display pattern from a decoding helper call.
            expiryDateInput.CustomFormat = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.DecodeString(8, 1L, 1538807707, 22);
            expiryDateInput.InputHorizontalAlignment = eHorizontalAlignment.Right;
            expiryDateInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector;

            DateTimeInput maxDateInput = new DateTimeInput();
            maxDateInput.Width = 120;
            maxDateInput.Format = eDateTimePickerFormat.Custom;
            maxDateInput.CustomFormat = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.DecodeString(7, 10L, 1538807700, 31);
            maxDateInput.InputHorizontalAlignment = eHorizontalAlignment.Right;
            maxDateInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector;

            stepHost.Control = stepInput;
            targetHost.Control = targetInput;
            expiryDateHost.Control = expiryDateInput;
            maxDateHost.Control = maxDateInput;

            stepRow.SubItems.Add(stepLabel);
            targetRow.SubItems.Add(targetLabel);
            stepRow.SubItems.Add(stepHost);
            targetRow.SubItems.Add(targetHost);
            stepRow.SubItems.Add(expiryDateHost);
            targetRow.SubItems.Add(maxDateHost);
            stepColumn.SubItems.Add(stepRow);
            stepColumn.SubItems.Add(targetRow);
            parametersContainer.SubItems.Add(stepColumn);

            // More publishing on AccountPanel with non-matching names. stepHost becomes PanelTwo,
            // targetHost MultiViewContainer, expiryDateHost PanelFour and maxDateHost
            // SecondOptionContainer. maxDateInput is stored as MaxZDateInput.
            AccountPanel.StepInput = stepInput;
            AccountPanel.TargetInput = targetInput;
            AccountPanel.ExpiryDateInput = expiryDateInput;
            AccountPanel.MaxZDateInput = maxDateInput;
            AccountPanel.PanelTwo = stepHost;
            AccountPanel.MultiViewContainer = targetHost;
            AccountPanel.PanelFour = expiryDateHost;
            AccountPanel.SecondOptionContainer = maxDateHost;

            // Step and target also start at their minimum of 0.
            stepInput.Value = 0d;
            targetInput.Value = 0d;

            // parametersContainer holds the three columns side by side and is added to the bar as
            // a single item.
            parametersBar.Items.Add(parametersContainer);

            // The refresh and reset buttons sit in their own horizontal container, placed after
            // the parameter columns in the same bar.
            ItemContainer actionsContainer = new ItemContainer();
            actionsContainer.ItemSpacing = 4;
            ButtonItem refreshButton = new ButtonItem();
            refreshButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetRefreshButtonText();
            refreshButton.ImagePosition = eImagePosition.Top;
            ButtonItem resetButton = new ButtonItem();
            resetButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetResetButtonText();
            resetButton.ImagePosition = eImagePosition.Top;
            // Both buttons are handled by methods of this form. No handler is attached to them
            // through AccountPanel.
            refreshButton.Click += new EventHandler(RefreshStrategyView);
            resetButton.Click += new EventHandler(ResetOptimizerSelection);
            actionsContainer.SubItems.Add(refreshButton);
            actionsContainer.SubItems.Add(resetButton);
            parametersBar.Items.Add(actionsContainer);

            // Each icon path joins three parts: the base directory, a folder segment from
            // GetCachedString and a file name from a decoding helper. Image.FromFile throws if the
            // file is missing or is not a valid image. The true argument turns on the image's
            // embedded colour management.
            refreshButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(8, null, typeof(StrategyCheckContext), 1626914449), brameDor.Forms.FrmNotifyFeatureTriggerLevels.DecodeString(4, null, 352863468, null)), true);
            refreshButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(DataBundle), 1626914459), brameDor.Resources.Forms.Ribbon.RibbonChartImages.DecodeString(7, 'A', 306866667)), true);
            resetButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(DockItemState), 1626914462), brameDor.Resources.Forms.Ribbon.RibbonOpen.DecodeString(0, 1269779984, null)), true);
            // The reset button gets its hover image the same way as the others, from a joined path
            // under the base directory.
            resetButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(ChartHoverPanel), 1626914456), SoundSettingsPanel.DecodeString(5, 683075494, 5L, 'J')), true);

            // The parameters bar is the first control added to the tab panel. The other two bars
            // follow in the order they are built.
            evaluatorTab.Panel.Controls.Add(parametersBar);

            RibbonBar alternateBar = new RibbonBar();
            alternateBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.DecodeString(1162288594, 2, null);
            alternateBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetAlternateBarText();
            alternateBar.ItemSpacing = 4;
            // The alternate bar starts hidden, so the tab first shows only the parameters and view
            // bars.
            alternateBar.Visible = false;

            ItemContainer alternateContainer = new ItemContainer();
            alternateContainer.ItemSpacing = 4;
            ItemContainer alternateColumn = new ItemContainer();
            alternateColumn.ItemSpacing = 4;
            alternateColumn.LayoutOrientation = eOrientation.Vertical;
            // The alternate bar repeats the two-row layout: label, numeric host, then a hidden
            // date host.
            ItemContainer alternateFirstRow = new ItemContainer();
            alternateFirstRow.ItemSpacing = 4;
            ItemContainer alternateSecondRow = new ItemContainer();
            alternateSecondRow.ItemSpacing = 4;

            LabelItem alternateFirstLabel = new LabelItem();
            alternateFirstLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetFirstParameterLabel();
            alternateFirstLabel.Width = 80;
            alternateFirstLabel.Height = 28;
            alternateFirstLabel.TextAlignment = StringAlignment.Far;
            alternateFirstLabel.TextLineAlignment = StringAlignment.Center;

            LabelItem alternateSecondLabel = new LabelItem();
            alternateSecondLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetSecondParameterLabel();
            alternateSecondLabel.Width = 80;
            alternateSecondLabel.Height = 28;
            alternateSecondLabel.TextAlignment = StringAlignment.Far;
            alternateSecondLabel.TextLineAlignment = StringAlignment.Center;

            ControlContainerItem alternateLowerHost = new ControlContainerItem();
            ControlContainerItem toleranceHost = new ControlContainerItem();
            ControlContainerItem alternateStartHost = new ControlContainerItem();
            alternateStartHost.Visible = false;
            ControlContainerItem alternateEndHost = new ControlContainerItem();
            alternateEndHost.Visible = false;

            // Unlike the inputs in the parameters bar, these two numeric inputs get no MinValue
            // here and no starting Value.
            beeDoubleInput alternateLowerInput = new beeDoubleInput() { Width = 120 };
            alternateLowerInput.ValueChangedTrigger = eTriggerType.Immediate;
            beeDoubleInput toleranceInput = new beeDoubleInput() { Width = 120 };
            toleranceInput.ValueChangedTrigger = eTriggerType.Immediate;

            DateTimeInput alternateStartInput = new DateTimeInput() { Width = 120, Format = eDateTimePickerFormat.Custom, CustomFormat = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.DecodeString(8, 9L, 1538807707, 19) };
            alternateStartInput.InputHorizontalAlignment = eHorizontalAlignment.Right;
            alternateStartInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector;
            // Turning off the empty state and setting today's date means these two date inputs
            // always hold a date. The date inputs in the parameters bar get no Value in this
            // method.
            alternateStartInput.AllowEmptyState = false;
            // DateTime.Now.Date is local midnight of today, so the stored value has no time part.
            alternateStartInput.Value = DateTime.Now.Date;

            DateTimeInput alternateEndInput = new DateTimeInput() { Width = 120, Format = eDateTimePickerFormat.Custom, CustomFormat = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.DecodeString(7, 6L, 1538807700, 20) };
            alternateEndInput.InputHorizontalAlignment = eHorizontalAlignment.Right;
            alternateEndInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector;
            alternateEndInput.AllowEmptyState = false;
            // The end input gets the same non-empty setting and starts on the same date as the
            // start input.
            alternateEndInput.Value = DateTime.Now.Date;

            alternateLowerHost.Control = alternateLowerInput;
            toleranceHost.Control = toleranceInput;
            alternateStartHost.Control = alternateStartInput;
            alternateEndHost.Control = alternateEndInput;

            alternateFirstRow.SubItems.Add(alternateFirstLabel);
            alternateSecondRow.SubItems.Add(alternateSecondLabel);
            alternateFirstRow.SubItems.Add(alternateLowerHost);
            alternateSecondRow.SubItems.Add(toleranceHost);
            alternateFirstRow.SubItems.Add(alternateStartHost);
            alternateSecondRow.SubItems.Add(alternateEndHost);
            alternateColumn.SubItems.Add(alternateFirstRow);
            alternateColumn.SubItems.Add(alternateSecondRow);
            alternateContainer.SubItems.Add(alternateColumn);

            // Published names again differ from the local ones. alternateLowerHost becomes
            // PanelFive, toleranceHost ChartContainer, alternateStartHost PanelSeven and
            // alternateEndHost SummaryContainer.
            AccountPanel.AltLowerBoundInput = alternateLowerInput;
            AccountPanel.ToleranceInput = toleranceInput;
            AccountPanel.AltStartDateInput = alternateStartInput;
            AccountPanel.AltEndDateInput = alternateEndInput;
            AccountPanel.PanelFive = alternateLowerHost;
            AccountPanel.ChartContainer = toleranceHost;
            AccountPanel.PanelSeven = alternateStartHost;
            AccountPanel.SummaryContainer = alternateEndHost;
            alternateBar.Items.Add(alternateContainer);

            ItemContainer alternateActionsContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem alternateActionButton = new ButtonItem();
            alternateActionButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetAlternateActionButtonText();
            alternateActionButton.ImagePosition = eImagePosition.Top;
            // This button is handled by the shared ClickHandlers.Instance object, not by a method
            // of this form.
            alternateActionButton.Click += ClickHandlers.Instance.IgnoreThirdEvent;
            alternateActionsContainer.SubItems.Add(alternateActionButton);
            alternateBar.Items.Add(alternateActionsContainer);

            // The alternate button's icons use the same three-part path scheme. Like the rest,
            // they throw if a file cannot be loaded.
            alternateActionButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(5, null, typeof(AccessControlModel), 1626914460), WatchlistSettingsPanel.GetCachedString(3, null, typeof(ChartPanel5), 1626913473)), true);
            alternateActionButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(8, null, typeof(brameDor.frmAccountsDetails.ImageKey), 1626914449), brameDor.Resources.Forms.Ribbon.RibbonChartImages.DecodeString(0, '\u008C', 306866567)), true);

            // The hidden bar is added to the panel anyway, so making it visible later needs no
            // further layout work.
            evaluatorTab.Panel.Controls.Add(alternateBar);

            // The view bar sets its license key, caption and spacing in an object initializer and
            // is visible from the start.
            RibbonBar viewBar = new RibbonBar() { LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.DecodeString(1162288595, 3, null), Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetViewBarText(), ItemSpacing = 4 };

            // ButtonHost keeps the rotate, zoom and pan buttons and provides their click handlers.
            // OwnerForm points it at this form.
            ButtonHost buttonHost = new ButtonHost();
            buttonHost.OwnerForm = this;
            ItemContainer viewButtonsContainer = new ItemContainer() { ItemSpacing = 4 };

            ButtonItem rotateButton = new ButtonItem();
            rotateButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetRotateButtonText();
            rotateButton.ImagePosition = eImagePosition.Top;
            // The rotate button is stored on the holder as ToggleButton, and every later use goes
            // through that property.
            buttonHost.ToggleButton = rotateButton;

            ButtonItem zoomButton = new ButtonItem();
            zoomButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetZoomButtonText();
            zoomButton.ImagePosition = eImagePosition.Top;
            buttonHost.ZoomButton = zoomButton;

            ButtonItem panButton = new ButtonItem();
            panButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetPanButtonText();
            panButton.ImagePosition = eImagePosition.Top;
            buttonHost.PanButton = panButton;

            // Each view button is wired to its own Update method on the same ButtonHost. Any
            // shared state between rotate, zoom and pan lives in that one holder.
            buttonHost.ToggleButton.Click += new EventHandler(buttonHost.UpdateRotateState);
            buttonHost.ZoomButton.Click += new EventHandler(buttonHost.UpdateZoomState);
            buttonHost.PanButton.Click += new EventHandler(buttonHost.UpdatePanState);
            // The buttons are added through the holder's properties, so the items shown in the
            // ribbon are the same objects whose clicks are wired above.
            viewButtonsContainer.SubItems.Add(buttonHost.ToggleButton);
            viewButtonsContainer.SubItems.Add(buttonHost.ZoomButton);
            viewButtonsContainer.SubItems.Add(buttonHost.PanButton);
            viewBar.Items.Add(viewButtonsContainer);

            // The view-button icons follow the same base-directory path scheme as the other
            // buttons.
            buttonHost.ToggleButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(4, null, typeof(StrategyOpenHandler), 1626914461), brameDor.Resources.Forms.Ribbon.RibbonChartImages.DecodeString(8, '\u008F', 306866582)), true);
            buttonHost.ToggleButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(8, null, typeof(brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest), 1626914449), brameDor.Resources.Forms.Ribbon.RibbonWatchlist.DecodeString(1162287386, 4, null)), true);
            buttonHost.ZoomButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(0, null, typeof(AnalysisPanel), 1626914457), SoundSettingsPanel.DecodeString(3, 683075393, 8L, '\t')), true);
            buttonHost.ZoomButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(AlertsPanel), 1626914458), brameDor.Forms.Subviews.CtlSettingsSpeech.DecodeString(775825510, 2L, 7)), true);
            buttonHost.PanButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(ResourceTypeTwo), 1626914456), brameDor.Forms.FrmNotifyFeatureTriggerLevels.DecodeString(5, null, 352863478, null)), true);
            buttonHost.PanButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(SettingsPanel.ComparisonKey), 1626914456), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.DecodeString(1, 13L, 1538806634, 18)), true);

            // The three view buttons are published on AccountPanel as ButtonOne, ButtonTwo and
            // ButtonThree, in rotate, zoom and pan order.
            AccountPanel.ButtonOne = buttonHost.ToggleButton;
            AccountPanel.ButtonTwo = buttonHost.ZoomButton;
            AccountPanel.ButtonThree = buttonHost.PanButton;

            ItemContainer openContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem openFileButton = new ButtonItem();
            openFileButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetOpenFileButtonText();
            openFileButton.ImagePosition = eImagePosition.Top;
            // Opening a file is handled by the form's OpenOptionEvaluatorFile method.
            openFileButton.Click += new EventHandler(OpenOptionEvaluatorFile);
            openContainer.SubItems.Add(openFileButton);
            viewBar.Items.Add(openContainer);

            // The open-file icons are loaded last. A missing file here still stops the tab from
            // being registered.
            openFileButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(brameDor.Resources.Forms.frmOldFileFormatNotification), 1626914459), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.DecodeString(1, 655007492, null, null)), true);
            openFileButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner), 1626914462), brameDor.Forms.Subviews.CtlSettingsSpeech.DecodeString(775825502, 3L, 8)), true);

            evaluatorTab.Panel.Controls.Add(viewBar);
            // Both steps are needed. The panel must be a child control of ribbonControl to be
            // displayed, and the tab item must be in Items for its header to appear and select
            // that panel.
            ribbonControl.Controls.Add(evaluatorTab.Panel);
            ribbonControl.Items.Add(evaluatorTab);
        }
    }
}
