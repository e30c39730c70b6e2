/*
 * Builds one ribbon tab: a mode drop-down, a minimum and a maximum column, and three image
 * buttons, then attaches the tab and its panel to ribbonControl. Each minimum and maximum slot
 * holds a numeric input and a hidden date input side by side in one row. References to the inputs,
 * their containers, the mode combo and the crosshair button are stored on AlertView. Two holder
 * objects, given this form as Owner, carry the mode combo and the crosshair button and supply
 * their event handlers, while the other handlers are methods of this form. The combo and numeric
 * inputs get their handlers only after their starting values are set, so building the tab raises
 * none of them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using beeUI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Builds the ribbon tab with the mode selection, the minimum and maximum inputs and the action buttons.
        /// </summary>
        private void BuildRibbon9()
        {
            // Read once and used at the end to build every button image path, so the images are
            // looked up under the application's base directory rather than the current working
            // directory.
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            RibbonTabItem optionsTab = new RibbonTabItem();
            optionsTab.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.TextSeven();
            optionsTab.Style = eDotNetBarStyle.StyleManagerControlled;
            // The tab object is published on AlertView while still empty; its panel and bars are
            // filled in by the steps below.
            AlertView.OptionsTab = optionsTab;

            RibbonPanel tabPanel = new RibbonPanel();
            tabPanel.Dock = DockStyle.Fill;
            // Later steps add both bars through optionsTab.Panel.Controls, so the panel has to be
            // assigned here first.
            optionsTab.Panel = tabPanel;

            RibbonBar inputBar = new RibbonBar();
            inputBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(5, null, 3, 1391152090);
            inputBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.TextNine();
            inputBar.ItemSpacing = 4;

            ItemContainer inputContainer = new ItemContainer();
            inputContainer.ItemSpacing = 4;

            ComboItemHolder modeHolder = new ComboItemHolder();
            // modeHolder gets this form as Owner and later provides the SelectedIndexChanged
            // handler for the combo it carries.
            modeHolder.Owner = this;

            // Mode column
            ItemContainer modeColumn = new ItemContainer();
            modeColumn.ItemSpacing = 4;
            // Vertical layout stacks the empty spacer above the label-and-combo row.
            modeColumn.LayoutOrientation = eOrientation.Vertical;

            ItemContainer modeSpacer = new ItemContainer();
            modeSpacer.ItemSpacing = 4;
            // This empty spacer is 28 pixels high, like the 28-pixel headers of the minimum and
            // maximum columns, so the mode row lines up with the input rows under those headers.
            modeSpacer.MinimumSize = new Size(0, 28);

            ItemContainer modeRow = new ItemContainer();
            modeRow.ItemSpacing = 4;

            LabelItem modeLabel = new LabelItem();
            modeLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.TextFour();
            // Far alignment with a fixed width of 80 puts the label text flush against the combo
            // to its right.
            modeLabel.TextAlignment = StringAlignment.Far;
            modeLabel.TextLineAlignment = StringAlignment.Center;
            modeLabel.Height = 28;
            modeLabel.Width = 80;

            DevComponents.DotNetBar.ComboBoxItem modeCombo = new DevComponents.DotNetBar.ComboBoxItem();
            modeCombo.ComboWidth = 150;
            modeCombo.DropDownWidth = 150;
            // DropDownList lets the user pick only one of the listed entries, with no free text.
            modeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            // From here on the combo is reached as modeHolder.ModeItem, which is the same instance
            // as modeCombo.
            modeHolder.ModeItem = modeCombo;

            modeRow.SubItems.Add(modeLabel);
            modeRow.SubItems.Add(modeHolder.ModeItem);
            modeColumn.SubItems.Add(modeSpacer);
            modeColumn.SubItems.Add(modeRow);
            inputContainer.SubItems.Add(modeColumn);

            AlertView.StyleCombo = modeHolder.ModeItem;
            // Clearing first leaves exactly the four entries added below, at indices 0 to 3.
            modeHolder.ModeItem.Items.Clear();
            modeHolder.ModeItem.Items.Add(DataFeedGridForm.DecryptString(14, 470645300, 5, 'u'));
            modeHolder.ModeItem.Items.Add(SplashForm.DecodeString(6L, 'm', 2, 727892147));
            modeHolder.ModeItem.Items.Add(brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(1, null, 0, 1391151729));
            modeHolder.ModeItem.Items.Add(SplashForm.DecodeString(13L, ';', 2, 727892131));
            // Index 0 is selected before the handler is attached, so OnModeChanged does not run
            // during construction; only later selection changes invoke it.
            modeHolder.ModeItem.SelectedIndex = 0;
            modeHolder.ModeItem.SelectedIndexChanged += new EventHandler(modeHolder.OnModeChanged);

            // Minimum column
            ItemContainer minimumColumn = new ItemContainer();
            minimumColumn.ItemSpacing = 4;
            minimumColumn.LayoutOrientation = eOrientation.Vertical;

            ItemContainer minimumHeader = new ItemContainer();
            minimumHeader.ItemSpacing = 4;
            minimumHeader.MinimumSize = new Size(0, 28);

            LabelItem minimumLabel = new LabelItem();
            minimumLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.TextThree();
            minimumLabel.TextAlignment = StringAlignment.Center;
            minimumLabel.TextLineAlignment = StringAlignment.Center;
            minimumLabel.Height = 28;
            minimumLabel.Width = 100;
            minimumHeader.SubItems.Add(minimumLabel);

            ItemContainer minimumRow = new ItemContainer();
            minimumRow.ItemSpacing = 4;
            ControlContainerItem minimumValueContainer = new ControlContainerItem();

            ControlContainerItem minimumDateContainer = new ControlContainerItem();
            // The date container starts hidden, so at first only the numeric input shows; both
            // stay in minimumRow and are placed side by side.
            minimumDateContainer.Visible = false;

            beeDoubleInput minimumValueInput = new beeDoubleInput();
            brameDor.MethodExtensions.SetValueChangedTrigger<NumericInputBase>(minimumValueInput, (eTriggerType)2, 453, 409);
            minimumValueInput.Width = 100;
            // A lower bound of 0 is set before the starting Value of 0, so that starting value
            // sits exactly at the bound.
            minimumValueInput.MinValue = 0d;

            DateTimeInput minimumDateInput = new DateTimeInput();
            minimumDateInput.Width = 100;
            minimumDateInput.Format = eDateTimePickerFormat.Custom;
            minimumDateInput.CustomFormat = DataFeedGridForm.DecryptString(30, 470646732, 0, '\u0014');
            minimumDateInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            minimumDateInput.DateTimeSelectorVisibility = (eDateTimeSelectorVisibility)1;

            // Each control is wrapped in a ControlContainerItem because ribbon item containers
            // hold items, not bare controls.
            minimumValueContainer.Control = minimumValueInput;
            minimumDateContainer.Control = minimumDateInput;
            minimumRow.SubItems.Add(minimumValueContainer);
            minimumRow.SubItems.Add(minimumDateContainer);
            minimumColumn.SubItems.Add(minimumHeader);
            minimumColumn.SubItems.Add(minimumRow);
            inputContainer.SubItems.Add(minimumColumn);

            // Both the inputs and their containers are published, since visibility in this method
            // is set on the container, not on the hosted control.
            AlertView.ValueInput = minimumValueInput;
            AlertView.MinimumDateInput = minimumDateInput;
            // ContainerOne and ContainerThree belong to the minimum column; the maximum column
            // below uses ContainerTwo and ContainerFour.
            AlertView.ContainerOne = minimumValueContainer;
            AlertView.ContainerThree = minimumDateContainer;
            // Setting Value before subscribing keeps RefreshOptionEvaluatorA from running during
            // construction; the date input is given no starting value here, and its handler is
            // attached right away.
            minimumValueInput.Value = 0d;
            minimumValueInput.ValueChanged += new EventHandler(RefreshOptionEvaluatorA);
            minimumDateInput.ValueChanged += new EventHandler(RefreshOptionEvaluatorB);

            // Maximum column
            ItemContainer maximumColumn = new ItemContainer();
            maximumColumn.ItemSpacing = 4;
            maximumColumn.LayoutOrientation = eOrientation.Vertical;

            ItemContainer maximumHeader = new ItemContainer();
            maximumHeader.ItemSpacing = 4;
            maximumHeader.MinimumSize = new Size(0, 28);

            LabelItem maximumLabel = new LabelItem();
            maximumLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.TextTwo();
            maximumLabel.TextAlignment = StringAlignment.Center;
            maximumLabel.TextLineAlignment = StringAlignment.Center;
            maximumLabel.Height = 28;
            maximumLabel.Width = 100;
            maximumHeader.SubItems.Add(maximumLabel);

            ItemContainer maximumRow = new ItemContainer();
            maximumRow.ItemSpacing = 4;
            ControlContainerItem maximumValueContainer = new ControlContainerItem();

            ControlContainerItem maximumDateContainer = new ControlContainerItem();
            // Same scheme as the minimum column: the maximum date container starts hidden beside
            // the numeric one.
            maximumDateContainer.Visible = false;

            beeDoubleInput maximumValueInput = new beeDoubleInput();
            brameDor.MethodExtensions.SetValueChangedTrigger<NumericInputBase>(maximumValueInput, (eTriggerType)2, 282, 326);
            maximumValueInput.Width = 100;
            // As for the minimum, the bound of 0 is set before the starting Value of 0.
            maximumValueInput.MinValue = 0d;

            DateTimeInput maximumDateInput = new DateTimeInput();
            maximumDateInput.Width = 100;
            maximumDateInput.Format = eDateTimePickerFormat.Custom;
            maximumDateInput.CustomFormat = DataFeedGridForm.DecryptString(20, 470646730, 6, 'Î');
            maximumDateInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            maximumDateInput.DateTimeSelectorVisibility = (eDateTimeSelectorVisibility)1;

            maximumValueContainer.Control = maximumValueInput;
            maximumDateContainer.Control = maximumDateInput;
            maximumRow.SubItems.Add(maximumValueContainer);
            maximumRow.SubItems.Add(maximumDateContainer);
            maximumColumn.SubItems.Add(maximumHeader);
            maximumColumn.SubItems.Add(maximumRow);
            inputContainer.SubItems.Add(maximumColumn);

            // The maximum numeric input is published as MaximumInput, while its minimum
            // counterpart above is published as ValueInput.
            AlertView.MaximumInput = maximumValueInput;
            AlertView.MaximumDateInput = maximumDateInput;
            AlertView.ContainerTwo = maximumValueContainer;
            AlertView.ContainerFour = maximumDateContainer;
            // Value is again set before subscribing, so RefreshOptionEvaluatorC does not run while
            // the tab is built.
            maximumValueInput.Value = 0d;
            maximumValueInput.ValueChanged += new EventHandler(RefreshOptionEvaluatorC);
            maximumDateInput.ValueChanged += new EventHandler(RefreshOptionEvaluatorD);

            // The three columns go into inputContainer in the order mode, minimum, maximum, which
            // is their left-to-right order in the bar.
            inputBar.Items.Add(inputContainer);
            optionsTab.Panel.Controls.Add(inputBar);

            // Action buttons
            RibbonBar actionBar = new RibbonBar();
            actionBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(0, null, 3, 1391152090);
            actionBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.TextEight();
            actionBar.ItemSpacing = 4;

            ButtonItemHolder buttonHolder = new ButtonItemHolder();
            // buttonHolder gets this form as Owner and provides the click handler for the
            // crosshair button.
            buttonHolder.Owner = this;

            ItemContainer buttonContainer = new ItemContainer();
            buttonContainer.ItemSpacing = 4;

            ButtonItem crosshairButton = new ButtonItem();
            crosshairButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.TextOne();
            crosshairButton.ImagePosition = eImagePosition.Top;
            // The crosshair button is reached through buttonHolder.CrosshairButton from here on.
            buttonHolder.CrosshairButton = crosshairButton;

            ButtonItem showButton = new ButtonItem();
            showButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.TextSix();
            showButton.ImagePosition = eImagePosition.Top;

            ButtonItem layoutButton = new ButtonItem();
            layoutButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.TextFive();
            layoutButton.ImagePosition = eImagePosition.Top;

            // The crosshair click goes to the holder's ToggleCrosshair, while the show and layout
            // clicks go to methods of this form.
            buttonHolder.CrosshairButton.Click += new EventHandler(buttonHolder.ToggleCrosshair);
            showButton.Click += new EventHandler(ShowOptionEvaluatorB);
            layoutButton.Click += new EventHandler(LayoutOptionEvaluator);

            buttonContainer.SubItems.Add(buttonHolder.CrosshairButton);
            buttonContainer.SubItems.Add(showButton);
            buttonContainer.SubItems.Add(layoutButton);
            actionBar.Items.Add(buttonContainer);

            // Each image path joins baseDirectory, a folder part and a file name, both returned by
            // helper calls; the normal images of the crosshair and show buttons use the same
            // folder call. The images are assigned after the buttons are added to their container.
            buttonHolder.CrosshairButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961059, null, '\r', 1)), true, 'g', 0);
            buttonHolder.CrosshairButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), DataFeedGridForm.DecryptString(11, 470645700, 3, 'Ë')), true, 'g', 0);
            showButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(15, 12, 2, 1081818794)), true, 'g', 0);
            showButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), SplashForm.DecodeString(4L, 'Ø', 5, 727892306)), true, 'g', 0);
            // The layout button's normal and hover images use different folder calls, unlike the
            // crosshair and show buttons above.
            layoutButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), DataFeedGridForm.DecryptString(13, 470645280, 2, '0')), true, 'g', 0);
            layoutButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), brameDor.frmCalcoliRapidi.DecodeString(5, 1569611474, 31)), true, 'g', 0);

            // The crosshair button is also published as AlertView.ApplyButton, so one button
            // object fills both roles.
            AlertView.ApplyButton = buttonHolder.CrosshairButton;
            optionsTab.Panel.Controls.Add(actionBar);

            // The panel goes into ribbonControl.Controls for its content and the tab into
            // ribbonControl.Items for its header; the tab needs both to appear with its bars.
            ribbonControl.Controls.Add(optionsTab.Panel);
            ribbonControl.Items.Add(optionsTab);
        }
    }
}
