/*
 * Builds one ribbon tab in a single pass and attaches it to the form's ribbon. The tab has three
 * bars. The axes bar holds three selection combos, two "from" rows and two "to" rows, and Evaluate
 * and Reset buttons. The fixed-values bar has two value rows and a Settings button, and starts
 * hidden. The view bar has three mode buttons and a Save button. Each row can show a numeric input
 * or a date input; only the numeric one is visible after construction. Every input control is
 * stored on ChartControls. Click and selection events go to ComboBoxHandlers and ButtonGroup
 * helper instances or to form methods.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;


namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Creates every item, wires handlers, loads icons, and only then adds the panel and tab to
        /// ribbonControl. If anything throws part-way, for example a missing icon file, nothing is
        /// added to the ribbon. Controls already stored on ChartControls may by then refer to a tab
        /// that was never shown.
        /// </summary>
        private void BuildRibbon14()
        {
            // Every icon path starts from the application base directory rather than the current
            // working directory. Icons therefore resolve the same way however the process was
            // started.
            string basePath = AppDomain.CurrentDomain.BaseDirectory;

            // The caption comes from RibbonIcebergOptionsEvaluator3D.TabText(). The
            // OfficeMobile2014 style is set only on the tab item.
            RibbonTabItem tab = new RibbonTabItem { Text = RibbonIcebergOptionsEvaluator3D.TabText(), Style = eDotNetBarStyle.OfficeMobile2014 };
            // The tab is stored on ChartControls before its panel or contents exist, so it can be
            // reached after this method returns.
            ChartControls.RibbonTab = tab;
            // Dock Fill makes the panel take the whole content area under the tab. All three
            // RibbonBars are added to this panel's Controls.
            tab.Panel = new RibbonPanel { Dock = DockStyle.Fill };

            #region axes
            // Each of the three RibbonBars gets its LicenseKey from a DecodeString call with
            // different arguments. ItemSpacing 4 matches every container in this method.
            RibbonBar axesBar = new RibbonBar { LicenseKey = frmStrategySettings.DecodeString(24, 1, 182111303, null), Text = RibbonIcebergOptionsEvaluator3D.AxesBarText(), ItemSpacing = 4 };

            // This container uses the default layout and receives three columns in order: the
            // combo rows, the "from" rows, then the "to" rows.
            ItemContainer grAxes = new ItemContainer { ItemSpacing = 4 };
            // One ComboBoxHandlers instance holds the first two combos and handles their selection
            // changes. Owner gives it a reference back to this form.
            ComboBoxHandlers comboHandlers = new ComboBoxHandlers();
            comboHandlers.Owner = this;
            // A vertical container stacks the three label-plus-combo rows top to bottom.
            ItemContainer grAxisRows = new ItemContainer { ItemSpacing = 4, LayoutOrientation = eOrientation.Vertical };
            ItemContainer grFirstAxis = new ItemContainer { ItemSpacing = 4 };
            ItemContainer grSecondAxis = new ItemContainer { ItemSpacing = 4 };
            ItemContainer grMeasure = new ItemContainer { ItemSpacing = 4 };

            // All nine labels in this method are 80 by 28 with Far horizontal and Center vertical
            // alignment. Captions therefore line up in a fixed-width column beside their controls.
            LabelItem lFirstAxis = new LabelItem();
            lFirstAxis.Text = RibbonIcebergOptionsEvaluator3D.FirstAxisCaption();
            lFirstAxis.Width = 80;
            lFirstAxis.Height = 28;
            lFirstAxis.TextAlignment = StringAlignment.Far;
            lFirstAxis.TextLineAlignment = StringAlignment.Center;

            LabelItem lSecondAxis = new LabelItem();
            lSecondAxis.Text = RibbonIcebergOptionsEvaluator3D.SecondAxisCaption();
            lSecondAxis.Width = 80;
            lSecondAxis.Height = 28;
            lSecondAxis.TextAlignment = StringAlignment.Far;
            lSecondAxis.TextLineAlignment = StringAlignment.Center;

            LabelItem lMeasure = new LabelItem();
            lMeasure.Text = RibbonIcebergOptionsEvaluator3D.MeasureCaption();
            lMeasure.Width = 80;
            lMeasure.Height = 28;
            lMeasure.TextAlignment = StringAlignment.Far;
            lMeasure.TextLineAlignment = StringAlignment.Center;

            // The first two combos are created directly on comboHandlers rather than as locals, so
            // its handler methods can reach them through its own fields.
            comboHandlers.FirstCombo = new ComboBoxItem();
            comboHandlers.FirstCombo.ComboWidth = 150;
            comboHandlers.FirstCombo.DropDownWidth = 150;
            // DropDownList lets the user pick only from the listed entries; nothing can be typed.
            // The same style, and widths of 150, apply to all three combos.
            comboHandlers.FirstCombo.DropDownStyle = ComboBoxStyle.DropDownList;

            comboHandlers.SecondCombo = new ComboBoxItem();
            comboHandlers.SecondCombo.ComboWidth = 150;
            comboHandlers.SecondCombo.DropDownWidth = 150;
            comboHandlers.SecondCombo.DropDownStyle = ComboBoxStyle.DropDownList;

            // The third combo is a local and, unlike the other two, gets no SelectedIndexChanged
            // handler in this method.
            ComboBoxItem cboMeasure = new ComboBoxItem();
            cboMeasure.ComboWidth = 150;
            cboMeasure.DropDownWidth = 150;
            cboMeasure.DropDownStyle = ComboBoxStyle.DropDownList;

            // Items are added label first, then combo. The order of SubItems.Add sets the
            // left-to-right order inside each row.
            grFirstAxis.SubItems.Add(lFirstAxis);
            grSecondAxis.SubItems.Add(lSecondAxis);
            grMeasure.SubItems.Add(lMeasure);
            grFirstAxis.SubItems.Add(comboHandlers.FirstCombo);
            grSecondAxis.SubItems.Add(comboHandlers.SecondCombo);
            grMeasure.SubItems.Add(cboMeasure);
            // Rows are added in the order first, second, third, which is their top-to-bottom order
            // on screen.
            grAxisRows.SubItems.Add(grFirstAxis);
            grAxisRows.SubItems.Add(grSecondAxis);
            grAxisRows.SubItems.Add(grMeasure);
            grAxes.SubItems.Add(grAxisRows);

            // Storing the combos on ChartControls is the only way, outside this method and
            // comboHandlers, to reach the third combo.
            ChartControls.ChartTypeItem = comboHandlers.FirstCombo;
            ChartControls.ChartStyleItem = comboHandlers.SecondCombo;
            ChartControls.ChartMeasureItem = cboMeasure;

            // Each list is emptied before being filled, so its entries are exactly the ones added
            // below.
            comboHandlers.FirstCombo.Items.Clear();
            comboHandlers.SecondCombo.Items.Clear();
            cboMeasure.Items.Clear();

            // Each of the four entries comes from a DecodeString call. The entries' order is the
            // index order that SelectedIndex refers to.
            comboHandlers.FirstCombo.Items.Add(ResourceLookup.DecodeString('ô', 144712997, null, 0));
            comboHandlers.FirstCombo.Items.Add(frmStrategySettings.DecodeString(14, 7, 182110545, null));
            comboHandlers.FirstCombo.Items.Add(ResourceLookup.DecodeString('\u0004', 144711762, null, 5));
            comboHandlers.FirstCombo.Items.Add(frmStrategySettings.DecodeString(20, 1, 182110567, null));
            // The default selection is set here, before the handler is attached further down.
            // Setting it therefore does not run OnFirstComboChanged.
            comboHandlers.FirstCombo.SelectedIndex = 0;

            comboHandlers.SecondCombo.Items.Add(ResourceLookup.DecodeString('\r', 144712998, null, 3));
            comboHandlers.SecondCombo.Items.Add(frmStrategySettings.DecodeString(0, 1, 182110551, null));
            comboHandlers.SecondCombo.Items.Add(ResourceLookup.DecodeString('K', 144711775, null, 8));
            comboHandlers.SecondCombo.Items.Add(frmStrategySettings.DecodeString(3, 7, 182110561, null));
            // Index 2 selects the third of the four entries added just above. As with the first
            // combo, this happens before OnSecondComboChanged is attached.
            comboHandlers.SecondCombo.SelectedIndex = 2;

            // Fifteen entries are added, each from a DecodeString call with its own arguments.
            cboMeasure.Items.Add(OrderConfirmationPanel.DecodeString(1955390055, 6, 5L, 2));
            cboMeasure.Items.Add(OrderConfirmationPanel.DecodeString(1955390036, 4, 7L, 20));
            cboMeasure.Items.Add(OrderConfirmationPanel.DecodeString(1955390029, 5, 6L, 5));
            cboMeasure.Items.Add(OrderConfirmationPanel.DecodeString(1955390018, 2, 10L, 1));
            cboMeasure.Items.Add(OrderConfirmationPanel.DecodeString(1955390008, 0, 9L, 27));
            cboMeasure.Items.Add(OrderConfirmationPanel.DecodeString(1955390003, 4, 14L, 29));
            cboMeasure.Items.Add(OrderConfirmationPanel.DecodeString(1955389999, 2, 13L, 12));
            cboMeasure.Items.Add(OrderConfirmationPanel.DecodeString(1955389991, 2, 9L, 31));
            cboMeasure.Items.Add(OrderConfirmationPanel.DecodeString(1955389982, 3, 10L, 13));
            cboMeasure.Items.Add(OrderConfirmationPanel.DecodeString(1955389970, 6, 15L, 15));
            cboMeasure.Items.Add(OrderConfirmationPanel.DecodeString(1955389961, 5, 1L, 3));
            cboMeasure.Items.Add(OrderConfirmationPanel.DecodeString(1955389954, 6, 2L, 30));
            cboMeasure.Items.Add(OrderConfirmationPanel.DecodeString(1955390456, 4, 9L, 8));
            cboMeasure.Items.Add(OrderConfirmationPanel.DecodeString(1955390454, 3, 6L, 13));
            cboMeasure.Items.Add(OrderConfirmationPanel.DecodeString(1955390447, 2, 5L, 11));
            // Index 2 selects the third of the fifteen entries. No handler is attached to this
            // combo here.
            cboMeasure.SelectedIndex = 2;

            // The handlers are attached only after both combos are filled and given default
            // selections. Only user changes, or later code setting SelectedIndex, reach
            // OnFirstComboChanged and OnSecondComboChanged.
            comboHandlers.FirstCombo.SelectedIndexChanged += new EventHandler(comboHandlers.OnFirstComboChanged);
            comboHandlers.SecondCombo.SelectedIndexChanged += new EventHandler(comboHandlers.OnSecondComboChanged);
            #endregion

            #region range from
            // The "from" column stacks two rows. Each row holds a label, a numeric input and a
            // date input that share the same slot.
            ItemContainer grFrom = new ItemContainer { ItemSpacing = 4, LayoutOrientation = eOrientation.Vertical };
            ItemContainer grFirstFrom = new ItemContainer { ItemSpacing = 4 };
            ItemContainer grSecondFrom = new ItemContainer { ItemSpacing = 4 };

            // Both "from" labels use the same FromCaption() text, so on screen the two rows differ
            // only by position.
            LabelItem lFirstFrom = new LabelItem();
            lFirstFrom.Text = RibbonIcebergOptionsEvaluator3D.FromCaption();
            lFirstFrom.Width = 80;
            lFirstFrom.Height = 28;
            lFirstFrom.TextAlignment = StringAlignment.Far;
            lFirstFrom.TextLineAlignment = StringAlignment.Center;

            LabelItem lSecondFrom = new LabelItem();
            lSecondFrom.Text = RibbonIcebergOptionsEvaluator3D.FromCaption();
            lSecondFrom.Width = 80;
            lSecondFrom.Height = 28;
            lSecondFrom.TextAlignment = StringAlignment.Far;
            lSecondFrom.TextLineAlignment = StringAlignment.Center;

            // Each row has two containers: one for the numeric input, shown, and one for the date
            // input, created with Visible false. After this method the numeric inputs are the only
            // ones visible.
            ControlContainerItem cntFirstFromValue = new ControlContainerItem();
            ControlContainerItem cntSecondFromValue = new ControlContainerItem();
            ControlContainerItem cntFirstFromDate = new ControlContainerItem { Visible = false };
            ControlContainerItem cntSecondFromDate = new ControlContainerItem { Visible = false };

            // Both "from" numeric inputs are 120 wide, have a lower bound of 0, and use the Leave
            // value-changed trigger, like the other numeric inputs here.
            beeDoubleInput dblFirstFrom = new beeDoubleInput();
            dblFirstFrom.Width = 120;
            dblFirstFrom.ValueChangedTrigger = eTriggerType.Leave;
            dblFirstFrom.MinValue = 0;

            beeDoubleInput dblSecondFrom = new beeDoubleInput();
            dblSecondFrom.Width = 120;
            dblSecondFrom.ValueChangedTrigger = eTriggerType.Leave;
            dblSecondFrom.MinValue = 0;

            // The custom display format comes from DecodeString, and the selector is hidden. No
            // initial value or AllowEmptyState is set, unlike the fixed-value date inputs below.
            DateTimeInput dtFirstFrom = new DateTimeInput();
            dtFirstFrom.Width = 120;
            dtFirstFrom.Format = eDateTimePickerFormat.Custom;
            dtFirstFrom.CustomFormat = ResourceLookup.DecodeString('\u0099', 144711691, null, 1);
            dtFirstFrom.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            dtFirstFrom.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Hidden;

            DateTimeInput dtSecondFrom = new DateTimeInput();
            dtSecondFrom.Width = 120;
            dtSecondFrom.Format = eDateTimePickerFormat.Custom;
            dtSecondFrom.CustomFormat = ResourceLookup.DecodeString('-', 144711693, null, 7);
            dtSecondFrom.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            dtSecondFrom.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Hidden;

            // Wrapping each WinForms control in a ControlContainerItem lets it sit inside an
            // ItemContainer among the ribbon items.
            cntFirstFromValue.Control = dblFirstFrom;
            cntSecondFromValue.Control = dblSecondFrom;
            cntFirstFromDate.Control = dtFirstFrom;
            cntSecondFromDate.Control = dtSecondFrom;

            // Each row is filled label, numeric container, date container. The hidden date
            // container still keeps its place in the row's item order.
            grFirstFrom.SubItems.Add(lFirstFrom);
            grSecondFrom.SubItems.Add(lSecondFrom);
            grFirstFrom.SubItems.Add(cntFirstFromValue);
            grSecondFrom.SubItems.Add(cntSecondFromValue);
            grFirstFrom.SubItems.Add(cntFirstFromDate);
            grSecondFrom.SubItems.Add(cntSecondFromDate);
            grFrom.SubItems.Add(grFirstFrom);
            grFrom.SubItems.Add(grSecondFrom);
            // The finished "from" column becomes the second column of the axes group.
            grAxes.SubItems.Add(grFrom);

            // The two numeric inputs, two date inputs and four containers are stored on
            // ChartControls under these property names. The pairing goes by position: the first
            // row's controls take the first name of each pair.
            ChartControls.StrikeInput = dblFirstFrom;
            ChartControls.VolatilityInput = dblSecondFrom;
            ChartControls.StartDateInput = dtFirstFrom;
            ChartControls.EndDateInput = dtSecondFrom;
            ChartControls.BuyLegItem = cntFirstFromValue;
            ChartControls.CallItem = cntSecondFromValue;
            ChartControls.RangeItem = cntFirstFromDate;
            ChartControls.DatePanel = cntSecondFromDate;

            // Both values start at 0, which equals the MinValue set above, so each input opens at
            // its lower bound.
            dblFirstFrom.Value = 0;
            dblSecondFrom.Value = 0;
            #endregion

            #region range to
            // The "to" column mirrors the "from" column item for item: two rows, each with a
            // label, a numeric container and a hidden date container.
            ItemContainer grTo = new ItemContainer { ItemSpacing = 4, LayoutOrientation = eOrientation.Vertical };
            ItemContainer grFirstTo = new ItemContainer { ItemSpacing = 4 };
            ItemContainer grSecondTo = new ItemContainer { ItemSpacing = 4 };

            LabelItem lFirstTo = new LabelItem();
            lFirstTo.Text = RibbonIcebergOptionsEvaluator3D.ToCaption();
            lFirstTo.Width = 80;
            lFirstTo.Height = 28;
            lFirstTo.TextAlignment = StringAlignment.Far;
            lFirstTo.TextLineAlignment = StringAlignment.Center;

            LabelItem lSecondTo = new LabelItem();
            lSecondTo.Text = RibbonIcebergOptionsEvaluator3D.ToCaption();
            lSecondTo.Width = 80;
            lSecondTo.Height = 28;
            lSecondTo.TextAlignment = StringAlignment.Far;
            lSecondTo.TextLineAlignment = StringAlignment.Center;

            ControlContainerItem cntFirstToValue = new ControlContainerItem();
            ControlContainerItem cntSecondToValue = new ControlContainerItem();
            ControlContainerItem cntFirstToDate = new ControlContainerItem { Visible = false };
            ControlContainerItem cntSecondToDate = new ControlContainerItem { Visible = false };

            // As in the "from" rows, these numeric inputs are 120 wide, bounded below by 0, and
            // use the Leave trigger.
            beeDoubleInput dblFirstTo = new beeDoubleInput();
            dblFirstTo.Width = 120;
            dblFirstTo.ValueChangedTrigger = eTriggerType.Leave;
            dblFirstTo.MinValue = 0;

            beeDoubleInput dblSecondTo = new beeDoubleInput();
            dblSecondTo.Width = 120;
            dblSecondTo.ValueChangedTrigger = eTriggerType.Leave;
            dblSecondTo.MinValue = 0;

            // The date inputs get their custom formats from DecodeString calls with different
            // arguments than the "from" ones. Their selectors are hidden.
            DateTimeInput dtFirstTo = new DateTimeInput();
            dtFirstTo.Width = 120;
            dtFirstTo.Format = eDateTimePickerFormat.Custom;
            dtFirstTo.CustomFormat = ResourceLookup.DecodeString('\u001F', 144711692, null, 6);
            dtFirstTo.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            dtFirstTo.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Hidden;

            DateTimeInput dtSecondTo = new DateTimeInput();
            dtSecondTo.Width = 120;
            dtSecondTo.Format = eDateTimePickerFormat.Custom;
            dtSecondTo.CustomFormat = ResourceLookup.DecodeString('ø', 144711690, null, 0);
            dtSecondTo.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            dtSecondTo.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Hidden;

            cntFirstToValue.Control = dblFirstTo;
            cntSecondToValue.Control = dblSecondTo;
            cntFirstToDate.Control = dtFirstTo;
            cntSecondToDate.Control = dtSecondTo;

            grFirstTo.SubItems.Add(lFirstTo);
            grSecondTo.SubItems.Add(lSecondTo);
            grFirstTo.SubItems.Add(cntFirstToValue);
            grSecondTo.SubItems.Add(cntSecondToValue);
            grFirstTo.SubItems.Add(cntFirstToDate);
            grSecondTo.SubItems.Add(cntSecondToDate);
            grTo.SubItems.Add(grFirstTo);
            grTo.SubItems.Add(grSecondTo);
            grAxes.SubItems.Add(grTo);

            // These are stored on ChartControls in the same first-row, second-row pattern as the
            // "from" controls.
            ChartControls.RateInput = dblFirstTo;
            ChartControls.DividendInput = dblSecondTo;
            ChartControls.ExpiryDateInput = dtFirstTo;
            ChartControls.ValuationDateInput = dtSecondTo;
            ChartControls.SellLegItem = cntFirstToValue;
            ChartControls.DividendPanel = cntSecondToValue;
            ChartControls.DetailItem = cntFirstToDate;
            ChartControls.ExpiryPanel = cntSecondToDate;

            // Both "to" values start at 0, their lower bound.
            dblFirstTo.Value = 0;
            dblSecondTo.Value = 0;

            // The axes group is added to the bar only after all three of its columns are complete.
            axesBar.Items.Add(grAxes);
            #endregion

            #region commands
            // The command buttons go in their own container, placed in the axes bar after the axes
            // group.
            ItemContainer grCommands = new ItemContainer { ItemSpacing = 4 };
            ButtonItem bEvaluate = new ButtonItem { Text = RibbonIcebergOptionsEvaluator3D.EvaluateText(), ImagePosition = eImagePosition.Top };
            ButtonItem bReset = new ButtonItem { Text = RibbonIcebergOptionsEvaluator3D.ResetText(), ImagePosition = eImagePosition.Top };
            // Evaluate calls the form's ShowOptionEvaluator, and Reset calls the form's
            // InitializeSearchComboBoxes. Both are wired before their images are loaded.
            bEvaluate.Click += new EventHandler(ShowOptionEvaluator);
            bReset.Click += new EventHandler(InitializeSearchComboBoxes);
            grCommands.SubItems.Add(bEvaluate);
            grCommands.SubItems.Add(bReset);
            axesBar.Items.Add(grCommands);

            // Each path is base directory, then a folder, then a file name, with the last two from
            // DecodeString calls. Image.FromFile throws if the file is missing or is not a valid
            // image, which ends the method before the tab is added. The true argument applies the
            // file's embedded color management.
            bEvaluate.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(0, null, 826341459, 11L), RibbonIcebergPortfolio.DecodeString(45596794, null, 3)), true);
            bEvaluate.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(6, null, 826341461, 1L), RibbonChart.DecodeString(1, 1596270499, 13)), true);
            bReset.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 13L), OrderConfirmationPanel.DecodeString(1955390156, 4, 11L, 22)), true);
            bReset.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(5, null, 826341462, 15L), FeedConnection.DecodeString(307718309, null, 2)), true);

            // The axes bar is the first of the three bars added to the tab panel.
            tab.Panel.Controls.Add(axesBar);
            #endregion

            #region fixed values
            // The whole fixed-values bar is created with Visible false, so it is not shown after
            // this method even though it is added to the panel.
            RibbonBar fixedBar = new RibbonBar { LicenseKey = frmStrategySettings.DecodeString(29, 4, 182111298, null), Text = RibbonIcebergOptionsEvaluator3D.ValuesBarText(), ItemSpacing = 4, Visible = false };

            ItemContainer grFixed = new ItemContainer { ItemSpacing = 4 };
            ItemContainer grFixedRows = new ItemContainer { ItemSpacing = 4, LayoutOrientation = eOrientation.Vertical };
            ItemContainer grFixedFirst = new ItemContainer { ItemSpacing = 4 };
            ItemContainer grFixedSecond = new ItemContainer { ItemSpacing = 4 };

            // These labels reuse the first- and second-axis captions from the combo rows.
            LabelItem lFixedFirst = new LabelItem();
            lFixedFirst.Text = RibbonIcebergOptionsEvaluator3D.FirstAxisCaption();
            lFixedFirst.Width = 80;
            lFixedFirst.Height = 28;
            lFixedFirst.TextAlignment = StringAlignment.Far;
            lFixedFirst.TextLineAlignment = StringAlignment.Center;

            LabelItem lFixedSecond = new LabelItem();
            lFixedSecond.Text = RibbonIcebergOptionsEvaluator3D.SecondAxisCaption();
            lFixedSecond.Width = 80;
            lFixedSecond.Height = 28;
            lFixedSecond.TextAlignment = StringAlignment.Far;
            lFixedSecond.TextLineAlignment = StringAlignment.Center;

            ControlContainerItem cntFixedFirstValue = new ControlContainerItem();
            ControlContainerItem cntFixedSecondValue = new ControlContainerItem();
            ControlContainerItem cntFixedFirstDate = new ControlContainerItem { Visible = false };
            ControlContainerItem cntFixedSecondDate = new ControlContainerItem { Visible = false };

            // Unlike the range inputs, these two numeric inputs set no MinValue and no initial
            // Value here.
            beeDoubleInput dblFixedFirst = new beeDoubleInput { Width = 120 };
            dblFixedFirst.ValueChangedTrigger = eTriggerType.Leave;
            beeDoubleInput dblFixedSecond = new beeDoubleInput { Width = 120 };
            dblFixedSecond.ValueChangedTrigger = eTriggerType.Leave;

            // AllowEmptyState false together with DateTime.Now.Date gives this input a value from
            // the start. The value is today at midnight local time; for example, a build at 15:40
            // stores 00:00 of the same day.
            DateTimeInput dtFixedFirst = new DateTimeInput { Width = 120, Format = eDateTimePickerFormat.Custom, CustomFormat = ResourceLookup.DecodeString('I', 144711690, null, 0) };
            dtFixedFirst.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            dtFixedFirst.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Hidden;
            dtFixedFirst.AllowEmptyState = false;
            dtFixedFirst.Value = DateTime.Now.Date;

            // The second fixed date input is set up the same way, with its own DecodeString
            // format.
            DateTimeInput dtFixedSecond = new DateTimeInput { Width = 120, Format = eDateTimePickerFormat.Custom, CustomFormat = ResourceLookup.DecodeString('è', 144711695, null, 5) };
            dtFixedSecond.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            dtFixedSecond.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Hidden;
            dtFixedSecond.AllowEmptyState = false;
            dtFixedSecond.Value = DateTime.Now.Date;

            // Controls are wrapped and placed in the same label, numeric, date order as the range
            // rows.
            cntFixedFirstValue.Control = dblFixedFirst;
            cntFixedSecondValue.Control = dblFixedSecond;
            cntFixedFirstDate.Control = dtFixedFirst;
            cntFixedSecondDate.Control = dtFixedSecond;

            grFixedFirst.SubItems.Add(lFixedFirst);
            grFixedSecond.SubItems.Add(lFixedSecond);
            grFixedFirst.SubItems.Add(cntFixedFirstValue);
            grFixedSecond.SubItems.Add(cntFixedSecondValue);
            grFixedFirst.SubItems.Add(cntFixedFirstDate);
            grFixedSecond.SubItems.Add(cntFixedSecondDate);
            grFixedRows.SubItems.Add(grFixedFirst);
            grFixedRows.SubItems.Add(grFixedSecond);
            grFixed.SubItems.Add(grFixedRows);

            // The fixed-value inputs and containers are stored on ChartControls in the same
            // first-row, second-row pairing.
            ChartControls.TimeToExpiryInput = dblFixedFirst;
            ChartControls.SpotInput = dblFixedSecond;
            ChartControls.SettlementDateInput = dtFixedFirst;
            ChartControls.OptionDateInput = dtFixedSecond;
            ChartControls.ScenarioPanel = cntFixedFirstValue;
            ChartControls.ExpiryItem = cntFixedSecondValue;
            ChartControls.ChartPanel = cntFixedFirstDate;
            ChartControls.ApplyItem = cntFixedSecondDate;

            // The value rows go into the bar before the Settings button, so they appear to its
            // left.
            fixedBar.Items.Add(grFixed);

            ItemContainer grSettings = new ItemContainer { ItemSpacing = 4 };
            ButtonItem bSettings = new ButtonItem { Text = RibbonIcebergOptionsEvaluator3D.SettingsText(), ImagePosition = eImagePosition.Top };
            // The click is wired to a delegate taken from DelegateCache.Instance instead of a
            // method on this form.
            bSettings.Click += new EventHandler(DelegateCache.Instance.NoOpHandlerC);
            grSettings.SubItems.Add(bSettings);
            fixedBar.Items.Add(grSettings);

            // The Settings button's icons are loaded the same way as the other icons and can throw
            // the same exceptions.
            bSettings.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(4, null, 826341463, 15L), OrderConfirmationPanel.DecodeString(1955390065, 0, 4L, 19)), true);
            bSettings.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(2, null, 826341457, 1L), frmMain_it.DecodeString(1083113043, 9, 5)), true);

            // The hidden fixed-values bar is added between the axes bar and the view bar.
            tab.Panel.Controls.Add(fixedBar);
            #endregion

            #region view
            // Unlike the fixed-values bar, the view bar is visible after construction.
            RibbonBar viewBar = new RibbonBar { LicenseKey = frmStrategySettings.DecodeString(11, 2, 182111300, null), Text = RibbonIcebergOptionsEvaluator3D.ViewBarText(), ItemSpacing = 4 };

            // One ButtonGroup instance holds the three mode buttons and their click handlers.
            // Owner gives it a reference back to this form.
            ButtonGroup viewButtons = new ButtonGroup();
            viewButtons.Owner = this;
            ItemContainer grView = new ItemContainer { ItemSpacing = 4 };

            viewButtons.RotateButton = new ButtonItem { Text = RibbonIcebergOptionsEvaluator3D.RotateText(), ImagePosition = eImagePosition.Top };
            viewButtons.ZoomButton = new ButtonItem { Text = RibbonIcebergOptionsEvaluator3D.ZoomText(), ImagePosition = eImagePosition.Top };
            viewButtons.PanButton = new ButtonItem { Text = RibbonIcebergOptionsEvaluator3D.PanText(), ImagePosition = eImagePosition.Top };

            // Each button is wired to its own handler method on the same ButtonGroup instance, so
            // shared state between the modes can live there.
            viewButtons.RotateButton.Click += new EventHandler(viewButtons.OnRotateClicked);
            viewButtons.ZoomButton.Click += new EventHandler(viewButtons.OnZoomClicked);
            viewButtons.PanButton.Click += new EventHandler(viewButtons.OnPanClicked);

            // The buttons are added in the order Rotate, Zoom, Pan, which sets their left-to-right
            // order.
            grView.SubItems.Add(viewButtons.RotateButton);
            grView.SubItems.Add(viewButtons.ZoomButton);
            grView.SubItems.Add(viewButtons.PanButton);
            viewBar.Items.Add(grView);

            // Icons are loaded after the buttons are placed and wired. A failing load still aborts
            // the whole tab.
            viewButtons.RotateButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(5, null, 826341462, 2L), RibbonChart.DecodeString(0, 1596270516, 0)), true);
            viewButtons.RotateButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(7, null, 826341460, 4L), RibbonIcebergIVCompare.DecodeString(3, 7, 2046529232, 7)), true);
            viewButtons.ZoomButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 8L), FeedConnection.DecodeString(307718284, null, 8)), true);
            viewButtons.ZoomButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(5, null, 826341462, 10L), frmUIPreview.DecodeString(7, null, 1354105889)), true);
            viewButtons.PanButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 4L), RibbonIcebergPortfolio.DecodeString(45596751, null, 3)), true);
            viewButtons.PanButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(2, null, 826341457, 10L), ResourceLookup.DecodeString('\\', 144713198, null, 7)), true);

            // The three mode buttons are stored on ChartControls under these property names.
            ChartControls.SurfaceButton = viewButtons.RotateButton;
            ChartControls.WireframeButton = viewButtons.ZoomButton;
            ChartControls.ContourButton = viewButtons.PanButton;

            // Save gets its own container, so it sits after the three mode buttons in the view
            // bar.
            ItemContainer grSave = new ItemContainer { ItemSpacing = 4 };
            ButtonItem bSave = new ButtonItem { Text = RibbonIcebergOptionsEvaluator3D.SaveText(), ImagePosition = eImagePosition.Top };
            // Clicking Save calls the form's SaveOptionEvaluation.
            bSave.Click += new EventHandler(SaveOptionEvaluation);
            grSave.SubItems.Add(bSave);
            viewBar.Items.Add(grSave);

            // Both Save icons follow the same base-directory, folder, file pattern as the others.
            bSave.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(0, null, 826341459, 8L), frmMain_it.DecodeString(1083113366, 4, 6)), true);
            bSave.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(4, null, 826341463, 8L), frmUIPreview.DecodeString(8, null, 1354105889)), true);

            // The view bar is the last of the three bars added to the panel.
            tab.Panel.Controls.Add(viewBar);
            #endregion

            // The panel goes into the ribbon's controls, and the tab into its items, only after
            // every bar is complete. The tab therefore appears fully assembled.
            ribbonControl.Ribbon.Controls.Add(tab.Panel);
            ribbonControl.Ribbon.Items.Add(tab);
        }
    }
}
