/*
 * Builds one ribbon tab for the main form and hands its editors and container items to ChartPanel,
 * which keeps them for later use. A base directory is read once and reused for every button image.
 * The tab gets three ribbon bars in order: a tools bar with a drop-down of three menu commands, a
 * parameters bar with a combo column and three columns of numeric and date inputs, and an actions
 * bar with outputs, filter, save and run buttons. Each editor is registered on ChartPanel before
 * its default value is set. ChartPanel's two visibility updates run only after every registration,
 * and the tab is attached to the ribbon last.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using beeUI;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Creates the controls, registers them on ChartPanel and attaches the finished tab to
        /// ribbonControl, so the method is meant to run once per form; a second call would register
        /// fresh controls and add a second tab.
        /// </summary>
        private void BuildRibbonLayout3()
        {
            // Because of the `as string` cast, basePath is null whenever the stored domain value
            // is not a string. Path.Combine then throws ArgumentNullException on the first image
            // load below, which aborts the rest of the build.
            string basePath = WatchlistSettingsPanel.ReadDomainValue<AppDomain>(TextBuilder.DecodeText('˸', 756), 'ɦ', 524) as string;
            // Assigned before any control is created, so ChartPanel already refers to this form
            // when the later registrations and visibility updates happen.
            ChartPanel.OwnerForm = this;

            RibbonTabItem tab = new RibbonTabItem();
            tab.Text = RibbonIcebergPortfolio.TabTitle();
            tab.Style = (eDotNetBarStyle)9;
            // The same tab object is kept on ChartPanel, so code holding ChartPanel can reach this
            // tab after the method returns.
            ChartPanel.AnalysisTab = tab;
            RibbonPanel panel = new RibbonPanel();
            panel.Dock = DockStyle.Fill;
            // The panel is linked to the tab here, but it is only added to the ribbon's controls
            // at the very end, after all bars are placed on it.
            tab.Panel = panel;

            // The first of three bars added to tab.Panel. Their order of addition (tools,
            // parameters, actions) is the order in which they are added to the panel's control
            // collection.
            RibbonBar toolsBar = new RibbonBar();
            toolsBar.LicenseKey = frmStrategySettings.DecodeText(27, 1, 182111303, null);
            toolsBar.Text = RibbonIcebergPortfolio.ToolsTitle();
            toolsBar.ItemSpacing = 4;
            ItemContainer toolsContainer = new ItemContainer();
            toolsContainer.ItemSpacing = 4;
            ButtonItem toolsButton = new ButtonItem();
            toolsButton.Text = RibbonIcebergPortfolio.ToolsTitle();
            toolsButton.ImagePosition = eImagePosition.Top;
            // With AutoExpandOnClick set, clicking the button opens its sub-item list, which holds
            // the three menu items added below.
            toolsButton.AutoExpandOnClick = true;
            ButtonItem calculatorItem = new ButtonItem();
            calculatorItem.Text = RibbonIcebergPortfolio.CalculatorItemText();
            ButtonItem noticeItem = new ButtonItem();
            noticeItem.Text = RibbonIcebergPortfolio.NoticeItemText();
            ButtonItem hidePanelItem = new ButtonItem();
            hidePanelItem.Text = RibbonIcebergPortfolio.HidePanelItemText();
            // Each menu item gets its own handler; the button itself has no Click handler and
            // serves only as the drop-down.
            calculatorItem.Click += ShowCalculatorDropDown;
            noticeItem.Click += ShowNotice;
            hidePanelItem.Click += HidePortfolioPanel;
            toolsButton.SubItems.Add(calculatorItem);
            toolsButton.SubItems.Add(noticeItem);
            toolsButton.SubItems.Add(hidePanelItem);
            toolsContainer.SubItems.Add(toolsButton);
            toolsBar.Items.Add(toolsContainer);
            // Image.FromFile throws if the combined path does not exist, and the loaded Image
            // keeps its file open for as long as the image lives. The Image and HoverImage for
            // each button come from two separately combined paths.
            toolsButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeText(3, null, 826341456, 1L), RibbonChart.DecodeText(0, 1596270481, 2)), true);
            toolsButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeText(8, null, 826341467, 13L), OrderConfirmationPanel.DecodeString(1955390173, 5, 5L, 12)), true);
            tab.Panel.Controls.Add(toolsBar);

            // The parameters bar holds one container with four columns, added left to right: the
            // combo column, the first range column, the date column and the value column.
            RibbonBar parametersBar = new RibbonBar();
            parametersBar.LicenseKey = frmStrategySettings.DecodeText(25, 7, 182111297, null);
            parametersBar.Text = RibbonIcebergStrategySimpleGridAnalysis.ParametersBarText();
            parametersBar.ItemSpacing = 4;
            ItemContainer parametersContainer = new ItemContainer();
            parametersContainer.ItemSpacing = 4;
            // The two combo items are reached through comboHandler rather than through the local
            // variables from here on. The handler also owns both selection-change handlers
            // attached below.
            ComboBoxHandler comboHandler = new ComboBoxHandler();
            comboHandler.Owner = this;

            ItemContainer comboColumn = new ItemContainer();
            comboColumn.ItemSpacing = 4;
            comboColumn.LayoutOrientation = eOrientation.Vertical;
            ItemContainer expiryRow = new ItemContainer();
            expiryRow.ItemSpacing = 4;
            ItemContainer styleRow = new ItemContainer();
            styleRow.ItemSpacing = 4;
            // emptyRow never receives sub-items; it only gives the combo column a third row slot.
            ItemContainer emptyRow = new ItemContainer();
            emptyRow.ItemSpacing = 4;
            LabelItem expiryLabel = new LabelItem();
            expiryLabel.Text = RibbonIcebergStrategySimpleGridAnalysis.ExpiryLabelText();
            expiryLabel.Width = 80;
            expiryLabel.Height = 28;
            expiryLabel.TextAlignment = StringAlignment.Far;
            expiryLabel.TextLineAlignment = StringAlignment.Center;
            LabelItem styleLabel = new LabelItem();
            styleLabel.Text = RibbonIcebergStrategySimpleGridAnalysis.StyleLabelText();
            styleLabel.Width = 80;
            styleLabel.Height = 28;
            styleLabel.TextAlignment = StringAlignment.Far;
            styleLabel.TextLineAlignment = StringAlignment.Center;
            // Both combos use DropDownList, so the user can only choose one of the listed entries
            // and cannot type free text.
            ComboBoxItem expiryCombo = new ComboBoxItem();
            expiryCombo.ComboWidth = 150;
            expiryCombo.DropDownWidth = 150;
            expiryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            comboHandler.FirstComboItem = expiryCombo;
            ComboBoxItem styleCombo = new ComboBoxItem();
            styleCombo.ComboWidth = 150;
            styleCombo.DropDownWidth = 150;
            styleCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            comboHandler.SecondComboItem = styleCombo;
            expiryRow.SubItems.Add(expiryLabel);
            styleRow.SubItems.Add(styleLabel);
            expiryRow.SubItems.Add(comboHandler.FirstComboItem);
            styleRow.SubItems.Add(comboHandler.SecondComboItem);
            comboColumn.SubItems.Add(expiryRow);
            comboColumn.SubItems.Add(styleRow);
            comboColumn.SubItems.Add(emptyRow);
            parametersContainer.SubItems.Add(comboColumn);
            // ChartPanel receives the same ComboBoxItem instances that comboHandler holds, so a
            // selection change is visible through both.
            ChartPanel.ExpiryComboBox = comboHandler.FirstComboItem;
            ChartPanel.StyleComboBox = comboHandler.SecondComboItem;
            // The lists are cleared before the fixed entries are added, so each combo ends up with
            // exactly four items.
            comboHandler.FirstComboItem.Items.Clear();
            comboHandler.SecondComboItem.Items.Clear();
            comboHandler.FirstComboItem.Items.Add(frmUIPreview.DecodeText(8, null, 1354105857));
            comboHandler.FirstComboItem.Items.Add(frmStrategySettings.DecodeText(30, 6, 182110544, null));
            comboHandler.FirstComboItem.Items.Add(ResourceLookup.DecodeText('ö', 144711762, null, 5));
            comboHandler.FirstComboItem.Items.Add(frmStrategySettings.DecodeText(10, 1, 182110567, null));
            // An index of 1 selects the second of the four entries and needs at least two items to
            // be present. The second combo defaults to index 0.
            comboHandler.FirstComboItem.SelectedIndex = 1;
            comboHandler.SecondComboItem.Items.Add(frmUIPreview.DecodeText(2, null, 1354105867));
            comboHandler.SecondComboItem.Items.Add(frmStrategySettings.DecodeText(19, 7, 182110545, null));
            comboHandler.SecondComboItem.Items.Add(ResourceLookup.DecodeText('À', 144711765, null, 2));
            comboHandler.SecondComboItem.Items.Add(frmStrategySettings.DecodeText(22, 1, 182110567, null));
            comboHandler.SecondComboItem.SelectedIndex = 0;
            // The handlers are attached only after both default SelectedIndex values are set, so
            // setting those defaults does not fire them. Moving the subscriptions above the
            // defaults would run both handlers during construction.
            comboHandler.FirstComboItem.SelectedIndexChanged += comboHandler.OnComboSelectionChanged;
            comboHandler.SecondComboItem.SelectedIndexChanged += comboHandler.OnComboInvoke;

            // The first range column has two rows. Each row holds a label, a numeric input and a
            // date input that starts hidden, so at first each row shows only its label and numeric
            // input.
            ItemContainer rangeColumn = new ItemContainer();
            rangeColumn.ItemSpacing = 4;
            rangeColumn.LayoutOrientation = eOrientation.Vertical;
            ItemContainer rangeFirstRow = new ItemContainer();
            rangeFirstRow.ItemSpacing = 4;
            ItemContainer rangeSecondRow = new ItemContainer();
            rangeSecondRow.ItemSpacing = 4;
            LabelItem rangeFirstLabel = new LabelItem();
            rangeFirstLabel.Text = RibbonIcebergStrategySimpleGridAnalysis.RangeLabelText();
            rangeFirstLabel.Width = 80;
            rangeFirstLabel.Height = 28;
            rangeFirstLabel.TextAlignment = StringAlignment.Far;
            rangeFirstLabel.TextLineAlignment = StringAlignment.Center;
            LabelItem rangeSecondLabel = new LabelItem();
            // Both rows of this column use the same label text, as do the rows of the date and
            // value columns.
            rangeSecondLabel.Text = RibbonIcebergStrategySimpleGridAnalysis.RangeLabelText();
            rangeSecondLabel.Width = 80;
            rangeSecondLabel.Height = 28;
            rangeSecondLabel.TextAlignment = StringAlignment.Far;
            rangeSecondLabel.TextLineAlignment = StringAlignment.Center;
            ControlContainerItem firstValueItem = new ControlContainerItem();
            ControlContainerItem secondValueItem = new ControlContainerItem();
            ControlContainerItem firstDateItem = new ControlContainerItem();
            // The date item starts hidden while its numeric sibling stays visible. Both are
            // registered on ChartPanel below.
            firstDateItem.Visible = false;
            ControlContainerItem secondDateItem = new ControlContainerItem();
            secondDateItem.Visible = false;
            beeDoubleInput firstValueInput = new beeDoubleInput();
            firstValueInput.Width = 120;
            firstValueInput.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            beeDoubleInput secondValueInput = new beeDoubleInput();
            secondValueInput.Width = 120;
            secondValueInput.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            DateTimeInput firstDateInput = new DateTimeInput();
            firstDateInput.Width = 120;
            firstDateInput.Format = (DevComponents.Editors.eDateTimePickerFormat)0;
            // The two date inputs in this column get their custom format strings from separate
            // ResourceLookup calls. Format is cast from 0 rather than named.
            firstDateInput.CustomFormat = ResourceLookup.DecodeText('x', 144711690, null, 0);
            firstDateInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            firstDateInput.DateTimeSelectorVisibility = (eDateTimeSelectorVisibility)1;
            DateTimeInput secondDateInput = new DateTimeInput();
            secondDateInput.Width = 120;
            secondDateInput.Format = (DevComponents.Editors.eDateTimePickerFormat)0;
            secondDateInput.CustomFormat = ResourceLookup.DecodeText('\u0089', 144711691, null, 1);
            secondDateInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            secondDateInput.DateTimeSelectorVisibility = (eDateTimeSelectorVisibility)1;
            // A ControlContainerItem lets an ordinary control such as beeDoubleInput or
            // DateTimeInput sit inside a ribbon ItemContainer. Each editor is wrapped in its own
            // item.
            firstValueItem.Control = firstValueInput;
            secondValueItem.Control = secondValueInput;
            firstDateItem.Control = firstDateInput;
            secondDateItem.Control = secondDateInput;
            // Each row receives its items in the order label, numeric item, date item. That sets
            // their order inside the row, with the hidden date item last.
            rangeFirstRow.SubItems.Add(rangeFirstLabel);
            rangeSecondRow.SubItems.Add(rangeSecondLabel);
            rangeFirstRow.SubItems.Add(firstValueItem);
            rangeSecondRow.SubItems.Add(secondValueItem);
            rangeFirstRow.SubItems.Add(firstDateItem);
            rangeSecondRow.SubItems.Add(secondDateItem);
            rangeColumn.SubItems.Add(rangeFirstRow);
            rangeColumn.SubItems.Add(rangeSecondRow);
            parametersContainer.SubItems.Add(rangeColumn);
            // Both the editors and their container items are registered, so ChartPanel can read
            // values from the editors and change the containers.
            ChartPanel.StrikeInput = firstValueInput;
            ChartPanel.MinimumInput = secondValueInput;
            ChartPanel.FirstDateInput = firstDateInput;
            ChartPanel.EndDateInput = secondDateInput;
            ChartPanel.InputsPanelItem = firstValueItem;
            ChartPanel.ModeCPanel = secondValueItem;
            ChartPanel.GreeksPanelItem = firstDateItem;
            ChartPanel.ModeGPanel = secondDateItem;
            // Defaults are set after registration. Both numeric inputs in this column start at
            // zero.
            firstValueInput.Value = 0d;
            secondValueInput.Value = 0d;
            firstDateInput.Value = RibbonBroker.CurrentDate(137, 190);
            // The second date copies the first rather than calling RibbonBroker.CurrentDate again,
            // so both fields start with an identical value.
            secondDateInput.Value = firstDateInput.Value;

            // The date column repeats the two-row layout of the range column: two numeric inputs
            // that start visible and two date inputs that start hidden.
            ItemContainer dateColumn = new ItemContainer();
            dateColumn.ItemSpacing = 4;
            dateColumn.LayoutOrientation = eOrientation.Vertical;
            ItemContainer dateFirstRow = new ItemContainer();
            dateFirstRow.ItemSpacing = 4;
            ItemContainer dateSecondRow = new ItemContainer();
            dateSecondRow.ItemSpacing = 4;
            LabelItem dateFirstLabel = new LabelItem();
            dateFirstLabel.Text = RibbonIcebergStrategySimpleGridAnalysis.DateLabelText();
            dateFirstLabel.Width = 80;
            dateFirstLabel.Height = 28;
            dateFirstLabel.TextAlignment = StringAlignment.Far;
            dateFirstLabel.TextLineAlignment = StringAlignment.Center;
            LabelItem dateSecondLabel = new LabelItem();
            dateSecondLabel.Text = RibbonIcebergStrategySimpleGridAnalysis.DateLabelText();
            dateSecondLabel.Width = 80;
            dateSecondLabel.Height = 28;
            dateSecondLabel.TextAlignment = StringAlignment.Far;
            dateSecondLabel.TextLineAlignment = StringAlignment.Center;
            ControlContainerItem priceItem = new ControlContainerItem();
            ControlContainerItem maximumItem = new ControlContainerItem();
            ControlContainerItem lastDateItem = new ControlContainerItem();
            // As in the range column, the two date items begin hidden, and the numeric items next
            // to them start visible.
            lastDateItem.Visible = false;
            ControlContainerItem expiryDateItem = new ControlContainerItem();
            expiryDateItem.Visible = false;
            beeDoubleInput priceInput = new beeDoubleInput();
            priceInput.Width = 120;
            priceInput.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            beeDoubleInput maximumInput = new beeDoubleInput();
            maximumInput.Width = 120;
            maximumInput.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            DateTimeInput lastDateInput = new DateTimeInput();
            lastDateInput.Width = 120;
            lastDateInput.Format = (DevComponents.Editors.eDateTimePickerFormat)0;
            lastDateInput.CustomFormat = ResourceLookup.DecodeText('Y', 144711695, null, 5);
            lastDateInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            lastDateInput.DateTimeSelectorVisibility = (eDateTimeSelectorVisibility)1;
            DateTimeInput expiryDateInput = new DateTimeInput();
            expiryDateInput.Width = 120;
            expiryDateInput.Format = (DevComponents.Editors.eDateTimePickerFormat)0;
            expiryDateInput.CustomFormat = ResourceLookup.DecodeText('\u0097', 144711692, null, 6);
            expiryDateInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            expiryDateInput.DateTimeSelectorVisibility = (eDateTimeSelectorVisibility)1;
            priceItem.Control = priceInput;
            maximumItem.Control = maximumInput;
            lastDateItem.Control = lastDateInput;
            expiryDateItem.Control = expiryDateInput;
            dateFirstRow.SubItems.Add(dateFirstLabel);
            dateSecondRow.SubItems.Add(dateSecondLabel);
            dateFirstRow.SubItems.Add(priceItem);
            dateSecondRow.SubItems.Add(maximumItem);
            dateFirstRow.SubItems.Add(lastDateItem);
            dateSecondRow.SubItems.Add(expiryDateItem);
            dateColumn.SubItems.Add(dateFirstRow);
            dateColumn.SubItems.Add(dateSecondRow);
            parametersContainer.SubItems.Add(dateColumn);
            // This column's four editors and four container items are handed to ChartPanel in the
            // same pattern as the range column.
            ChartPanel.PriceInput = priceInput;
            ChartPanel.MaximumInput = maximumInput;
            ChartPanel.LastDateInput = lastDateInput;
            ChartPanel.ExpiryDateInput = expiryDateInput;
            ChartPanel.DatesPanelItem = priceItem;
            ChartPanel.ModeDPanel = maximumItem;
            ChartPanel.ModeFPanel = lastDateItem;
            ChartPanel.ActionsPanelItem = expiryDateItem;
            priceInput.Value = 0d;
            maximumInput.Value = 0d;
            // DateTime.Now.AddDays(14d) keeps the local time of day, so the default is exactly
            // fourteen days after the moment this line runs, not midnight. The expiry input then
            // copies that same value.
            lastDateInput.Value = DateTime.Now.AddDays(14d);
            expiryDateInput.Value = lastDateInput.Value;

            // The value column has only numeric inputs and no hidden date items. Its labels are 60
            // wide and its inputs 80 wide, against 80 and 120 in the other columns.
            ItemContainer valueColumn = new ItemContainer();
            valueColumn.ItemSpacing = 4;
            valueColumn.LayoutOrientation = eOrientation.Vertical;
            ItemContainer valueFirstRow = new ItemContainer();
            valueFirstRow.ItemSpacing = 4;
            ItemContainer valueSecondRow = new ItemContainer();
            valueSecondRow.ItemSpacing = 4;
            LabelItem valueFirstLabel = new LabelItem();
            valueFirstLabel.Text = RibbonIcebergStrategySimpleGridAnalysis.ValueLabelText();
            valueFirstLabel.Width = 60;
            valueFirstLabel.Height = 28;
            valueFirstLabel.TextAlignment = StringAlignment.Far;
            valueFirstLabel.TextLineAlignment = StringAlignment.Center;
            LabelItem valueSecondLabel = new LabelItem();
            valueSecondLabel.Text = RibbonIcebergStrategySimpleGridAnalysis.ValueLabelText();
            valueSecondLabel.Width = 60;
            valueSecondLabel.Height = 28;
            valueSecondLabel.TextAlignment = StringAlignment.Far;
            valueSecondLabel.TextLineAlignment = StringAlignment.Center;
            ControlContainerItem volatilityItem = new ControlContainerItem();
            ControlContainerItem dividendItem = new ControlContainerItem();
            beeDoubleInput volatilityInput = new beeDoubleInput();
            volatilityInput.Width = 80;
            volatilityInput.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            beeDoubleInput dividendInput = new beeDoubleInput();
            dividendInput.Width = 80;
            dividendInput.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            volatilityItem.Control = volatilityInput;
            dividendItem.Control = dividendInput;
            valueFirstRow.SubItems.Add(valueFirstLabel);
            valueSecondRow.SubItems.Add(valueSecondLabel);
            valueFirstRow.SubItems.Add(volatilityItem);
            valueSecondRow.SubItems.Add(dividendItem);
            valueColumn.SubItems.Add(valueFirstRow);
            valueColumn.SubItems.Add(valueSecondRow);
            parametersContainer.SubItems.Add(valueColumn);
            // Only the two editors are registered here; this column's container items are not
            // passed to ChartPanel.
            ChartPanel.VolatilityInput = volatilityInput;
            ChartPanel.DividendInput = dividendInput;
            volatilityInput.Value = 0d;
            dividendInput.Value = 0d;
            // The parameters container is added to its bar only after all four columns are filled,
            // and the bar is then placed on the tab panel second.
            parametersBar.Items.Add(parametersContainer);
            tab.Panel.Controls.Add(parametersBar);

            // The actions bar's Text and the filter button's Text both come from the same
            // FilterText call.
            RibbonBar actionsBar = new RibbonBar();
            actionsBar.LicenseKey = frmStrategySettings.DecodeText(15, 5, 182111299, null);
            actionsBar.Text = RibbonIcebergStrategySimpleGridAnalysis.FilterText();
            actionsBar.ItemSpacing = 4;
            ItemContainer outputsContainer = new ItemContainer();
            outputsContainer.ItemSpacing = 4;
            ButtonItem outputsButton = new ButtonItem();
            outputsButton.Text = RibbonIcebergStrategySimpleGridAnalysis.OutputsButtonText();
            outputsButton.ImagePosition = eImagePosition.Top;
            // AutoExpandOnClick is set on outputsButton, but no sub-items are added to it here.
            // Its Click is routed to EditAnalysisOutputs further down.
            outputsButton.AutoExpandOnClick = true;
            ButtonItem filterButton = new ButtonItem();
            filterButton.Text = RibbonIcebergStrategySimpleGridAnalysis.FilterText();
            filterButton.ImagePosition = eImagePosition.Top;
            outputsContainer.SubItems.Add(outputsButton);
            outputsContainer.SubItems.Add(filterButton);
            actionsBar.Items.Add(outputsContainer);
            // These four image loads combine basePath with a folder part and a file name, like the
            // tools button. A missing file throws and stops the build before any later bar is
            // added.
            outputsButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeText(3, null, 826341456, 1L), frmUIPreview.DecodeText(8, null, 1354106065)), true);
            outputsButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeText(3, null, 826341456, 3L), frmOptimizeParameter.DecodeText(4, null, 826342390, 9L)), true);
            filterButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeText(6, null, 826341461, 13L), RibbonIcebergPortfolio.DecodeText(45596794, null, 3)), true);
            filterButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeText(3, null, 826341456, 9L), RibbonChart.DecodeText(7, 1596270501, 11)), true);
            // The Click handlers are attached after the images are loaded, so a failed image load
            // leaves these buttons without handlers.
            filterButton.Click += ApplyPortfolioFilter;
            outputsButton.Click += EditAnalysisOutputs;

            // The second container of the actions bar holds the save and run buttons.
            ItemContainer runContainer = new ItemContainer();
            runContainer.ItemSpacing = 4;
            ButtonItem runButton = new ButtonItem();
            runButton.Text = RibbonIcebergStrategySimpleGridAnalysis.RunButtonText();
            runButton.ImagePosition = eImagePosition.Top;
            ButtonItem saveButton = new ButtonItem();
            saveButton.Text = RibbonIcebergStrategy3DAnalysis.SaveButtonText();
            saveButton.ImagePosition = eImagePosition.Top;
            // saveButton is added before runButton, so save comes first in the container's item
            // order even though run is created first.
            runContainer.SubItems.Add(saveButton);
            runContainer.SubItems.Add(runButton);
            actionsBar.Items.Add(runContainer);
            runButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeText(3, null, 826341456, 0L), OrderConfirmationPanel.DecodeString(1955390117, 1, 3L, 10)), true);
            runButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeText(2, null, 826341457, 1L), FeedConnection.DecodeString(307718293, null, 3)), true);
            saveButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeText(8, null, 826341467, 7L), OrderConfirmationPanel.DecodeString(1955390827, 8, 5L, 15)), true);
            saveButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeText(7, null, 826341460, 13L), FeedConnection.DecodeString(307720011, null, 4)), true);
            // Run and save each have a single Click handler on the form: RunPortfolioAnalysis and
            // SavePortfolioState.
            runButton.Click += RunPortfolioAnalysis;
            saveButton.Click += SavePortfolioState;
            tab.Panel.Controls.Add(actionsBar);

            // The two visibility updates run after every editor and container item has been
            // registered and every default has been set. This way they work with the controls and
            // values built above.
            ChartPanel.UpdatePrimaryModeVisibility();
            ChartPanel.UpdateSecondaryModeVisibility();
            // The tab panel is added to the ribbon's controls first, and the tab item second.
            // After this point the tab and all its bars belong to ribbonControl.
            ribbonControl.Ribbon.Controls.Add(tab.Panel);
            ribbonControl.Ribbon.Items.Add(tab);
        }
    }
}
