/*
 * Builds the TPO ribbon tab of the main form in a single method: it creates the tab and its
 * fill-docked panel, then six ribbon bars (open, profile, colors, templates, actions, export) that
 * are added to the panel in that order. Small local helpers give bars, titled groups, image
 * buttons and color pickers a shared look. Click and change events go either to handlers on this
 * form or to small holder objects that keep a back reference to the form. Most items are also
 * stored on ActiveTabs so other code can reach them later. The panel and tab are attached to
 * RibbonHost.RibbonControl2 only at the end.
 */
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void InitializeRibbon8()
        {
            // Captured by loadImage below, so every file-based icon resolves against the
            // application's base directory rather than the process working directory.
            string basePath = AppDomain.CurrentDomain.BaseDirectory;

            // Builds base/folder/file and loads it with embedded color management on; a missing
            // file throws FileNotFoundException and an unreadable one throws OutOfMemoryException,
            // and either exception escapes the whole method. GDI+ keeps the file open for as long
            // as the Image lives.
            Image loadImage(string folder, string file)
            {
                return Image.FromFile(Path.Combine(basePath, folder, file), true);
            }

            // Every bar gets the same license key and 4-pixel item spacing, so changing the
            // spacing here changes all six bars at once.
            RibbonBar createBar(string text)
            {
                return new RibbonBar
                {
                    LicenseKey = "<DOTNETBAR-LICENSE-KEY>",
                    Text = text,
                    ItemSpacing = 4
                };
            }

            // Produces a group with a dim gray, black-bordered, square-cornered title strip drawn
            // above its contents with centered white text. The vertical flag stacks the children;
            // when it is false the container keeps its default horizontal layout.
            ItemContainer createTitledContainer(string title, bool vertical)
            {
                var container = new ItemContainer
                {
                    ItemSpacing = 4,
                    TitlePosition = eTitlePosition.Top,
                    TitleVisible = true,
                    TitleText = title
                };
                // Only the vertical case changes the layout; the areas group passes false so its
                // three vertical columns sit side by side.
                if (vertical)
                    container.LayoutOrientation = eOrientation.Vertical;

                // All four border sides are set one by one, because the title style has no single
                // all-sides setting.
                container.TitleStyle.BackColor = Color.DimGray;
                container.TitleStyle.BorderBottom = eStyleBorderType.Solid;
                container.TitleStyle.BorderColor = Color.Black;
                container.TitleStyle.BorderLeft = eStyleBorderType.Solid;
                container.TitleStyle.BorderRight = eStyleBorderType.Solid;
                container.TitleStyle.BorderTop = eStyleBorderType.Solid;
                container.TitleStyle.CornerType = eCornerType.Square;
                container.TitleStyle.TextAlignment = eStyleTextAlignment.Center;
                container.TitleStyle.TextColor = Color.White;
                return container;
            }

            // Shared by the grouped option buttons: the image sits left of the text, and the hover
            // image replaces it while the pointer is over the button.
            ButtonItem createImageButton(string text, Image image, Image hoverImage)
            {
                return new ButtonItem
                {
                    Text = text,
                    ButtonStyle = eButtonStyle.ImageAndText,
                    ImagePosition = eImagePosition.Left,
                    Image = image,
                    HoverImage = hoverImage
                };
            }

            // Each call returns a new 37x23 picker that takes its look from the style manager.
            // SelectedColorImageRectangle marks the 12x12 square at offset 2,2 of the icon where
            // the chosen color is drawn.
            ColorPickerButton createColorPicker()
            {
                return new ColorPickerButton
                {
                    Style = eDotNetBarStyle.StyleManagerControlled,
                    Visible = true,
                    Size = new Size(37, 23),
                    AccessibleRole = AccessibleRole.PushButton,
                    SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12),
                    Image = RibbonTPOImages.ColorPickerImage()
                };
            }

            #region Tab

            // Style is StyleManagerControlled, so the tab follows the application-wide style
            // manager like the color pickers do.
            var tpoTab = new RibbonTabItem
            {
                Text = RibbonTPO.TabText(),
                Style = eDotNetBarStyle.StyleManagerControlled
            };
            // Stored on ActiveTabs before anything else so other code can find the tab; the
            // remaining stores below follow the same pattern for individual items.
            ActiveTabs.TpoTab = tpoTab;
            // Every bar below goes into this one panel, which fills the ribbon area whenever this
            // tab is shown.
            tpoTab.Panel = new RibbonPanel { Dock = DockStyle.Fill };

            #endregion

            #region Open bar

            // The bar and the second button both use OpenText as their caption.
            var openBar = createBar(RibbonTPO.OpenText());
            var openContainer = new ItemContainer { ItemSpacing = 4 };
            var portfolioButton = new ButtonItem
            {
                Text = RibbonTPO.PortfolioText(),
                ImagePosition = eImagePosition.Top
            };
            var openButton = new ButtonItem
            {
                Text = RibbonTPO.OpenText(),
                ImagePosition = eImagePosition.Top
            };
            // Both buttons call handlers on this form directly, without a holder object.
            portfolioButton.Click += new EventHandler(TpoPortfolioAction);
            openButton.Click += new EventHandler(TpoPortfolioOpen);
            openContainer.SubItems.Add(portfolioButton);
            openContainer.SubItems.Add(openButton);
            // The images are assigned after the buttons are placed in the bar; each assignment
            // goes through loadImage and so reads a file from disk.
            openBar.Items.Add(openContainer);

            // The folder and file names come from the GetString lookups and are used exactly as
            // those calls return them; if the file they name is missing, loadImage throws here.
            portfolioButton.Image = loadImage(frmMain.GetString('ë', 869900176, 0), frmMain.GetString('ú', 869898820, 6));
            portfolioButton.HoverImage = loadImage(frmMain.GetString('Ï', 869900178, 2), frmMainImages.GetString(2, 1137878637, null));
            openButton.Image = loadImage(frmMain.GetString('\u009B', 869900177, 1), ResourceLookup.GetString(10, typeof(AboutGroup), 1, 1178899744));
            openButton.HoverImage = loadImage(frmMain.GetString('\u0081', 869900184, 8), ctlWelcome.GetString(844013611, null, 6, 1));
            // Panel controls are added in bar order, so open is added first and export last.
            tpoTab.Panel.Controls.Add(openBar);

            #endregion

            #region Profile bar

            // This bar holds three groups: a single toggle button, a titled group with two
            // grouping buttons, and a titled price-step group of three rows.
            var profileBar = createBar(RibbonTPO.ProfileBarText());

            // The holder stores the button and handles its click itself; it stays alive because
            // the Click delegate refers to it, even though it is only a local here.
            var splitHolder = new ChartButtonsHolder { Owner = this };
            var splitContainer = new ItemContainer { ItemSpacing = 4 };
            splitHolder.SplitLettersButton = new ButtonItem
            {
                Text = RibbonTPO.SplitLettersText(),
                ImagePosition = eImagePosition.Top
            };
            // The handler is attached before the images are loaded, so a missing image file throws
            // after the event is already wired.
            splitHolder.SplitLettersButton.Click += new EventHandler(splitHolder.OnSplitLettersToggled);
            splitContainer.SubItems.Add(splitHolder.SplitLettersButton);
            splitHolder.SplitLettersButton.Image = loadImage(frmMain.GetString('5', 869900183, 7), frmOptimizeParameter.GetString(265563817, null, 4));
            splitHolder.SplitLettersButton.HoverImage = loadImage(frmMain.GetString('4', 869900183, 7), PowerSavingsPanel.DecodeString(25443596, 14, 0, 2));
            profileBar.Items.Add(splitContainer);
            // The same button object is also reachable as ActiveTabs.ProfileButton, so state
            // changed through either reference shows on the one ribbon item.
            ActiveTabs.ProfileButton = splitHolder.SplitLettersButton;

            // Both grouping buttons belong to one holder, so handler logic for the pair can read
            // or change either button through the holder.
            var groupHolder = new BacktestItemsHolder { Owner = this };
            // The group title is RibbonTPO.GroupTitleText with the result of the frmMainImages
            // lookup appended to it, and the items are stacked vertically.
            var groupContainer = createTitledContainer(RibbonTPO.GroupTitleText() + frmMainImages.GetString(7, 1137877896, null), true);
            groupHolder.WeekGroupButton = createImageButton(RibbonTPO.WeekText(), RibbonTPOImages.GroupImage(), RibbonTPOImages.GroupHoverImage());
            groupHolder.DailyGroupButton = createImageButton(RibbonTPO.DailyText(), RibbonTPOImages.GroupImage(), RibbonTPOImages.GroupHoverImage());
            // The week button is wired to OnGroupByWeekOff and the daily button to
            // OnGroupByWeekOn; those holder methods decide what each click does.
            groupHolder.WeekGroupButton.Click += new EventHandler(groupHolder.OnGroupByWeekOff);
            groupHolder.DailyGroupButton.Click += new EventHandler(groupHolder.OnGroupByWeekOn);
            groupContainer.SubItems.Add(groupHolder.WeekGroupButton);
            groupContainer.SubItems.Add(groupHolder.DailyGroupButton);
            profileBar.Items.Add(groupContainer);
            // The two grouping buttons are published under these ActiveTabs names, which is how
            // code outside this method reaches them.
            ActiveTabs.RangeButton = groupHolder.WeekGroupButton;
            ActiveTabs.ValueAreaButton = groupHolder.DailyGroupButton;

            // One holder owns the combo, both step buttons and the numeric input, but only the
            // combo and the input route their events to it.
            var optionsHolder = new OptionsItemsHolder { Owner = this };
            var priceStepContainer = createTitledContainer(RibbonTPO.PriceStepTitleText(), true);
            var priceStepRow = new ItemContainer { ItemSpacing = 4 };
            var stepButtonsRow = new ItemContainer { ItemSpacing = 4 };
            var priceInputRow = new ItemContainer { ItemSpacing = 4 };
            // Each of the three rows begins with a 70-pixel-wide label, so the combo, the step
            // buttons and the input all start at the same horizontal offset; only this first label
            // has text, drawn right-aligned and vertically centered.
            var priceStepLabel = new LabelItem
            {
                Text = RibbonTPO.PriceStepLabelText(),
                Width = 70,
                Height = 26,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };

            // DropDownList only allows choosing from the list, so the selected index is always 0
            // or 1 once set; the combo is 88 pixels wide to match the input below it.
            optionsHolder.PriceStepBox = new ComboBoxItem
            {
                ComboWidth = 88,
                DropDownWidth = 88,
                DropDownStyle = ComboBoxStyle.DropDownList
            };
            optionsHolder.PriceStepBox.Items.Add(RibbonTPO.PriceStepAutoText());
            optionsHolder.PriceStepBox.Items.Add(RibbonTPO.PriceStepManualText());
            // The default selection is set before SelectedIndexChanged is wired further down, so
            // choosing the first entry here does not run OnPriceStepApplied.
            optionsHolder.PriceStepBox.SelectedIndex = 0;

            // This empty label exists only to keep the step buttons lined up under the combo.
            var stepButtonsLabel = new LabelItem
            {
                Text = string.Empty,
                Width = 70
            };
            optionsHolder.StepUpButton = createImageButton(RibbonTPO.StepUpText(), RibbonTPOImages.StepUpImage(), RibbonTPOImages.StepUpHoverImage());
            optionsHolder.StepDownButton = createImageButton(RibbonTPO.StepDownText(), RibbonTPOImages.StepDownImage(), RibbonTPOImages.StepDownHoverImage());

            var priceInputLabel = new LabelItem
            {
                Text = string.Empty,
                Width = 70
            };
            // The numeric input is an ordinary control, so it has to sit inside a
            // ControlContainerItem to be placed among ribbon items.
            var priceInputItem = new ControlContainerItem();
            optionsHolder.PriceStepInput = new beeDoubleInput
            {
                MinValue = 0d,
                Size = new Size(88, 22),
                TriggerType = eTriggerType.Enter
            };
            // Linking the control to its container here is what puts the input on screen once the
            // row is added to the group.
            priceInputItem.Control = optionsHolder.PriceStepInput;

            // All handlers are attached only after the initial values are set, so none of the
            // setup above raises them. The step buttons call form methods, while the combo and the
            // input call holder methods.
            optionsHolder.PriceStepBox.SelectedIndexChanged += new EventHandler(optionsHolder.OnPriceStepApplied);
            optionsHolder.StepUpButton.Click += new EventHandler(TpoGlobalLayout);
            optionsHolder.StepDownButton.Click += new EventHandler(TpoDataLoginAction);
            optionsHolder.PriceStepInput.ValueChanged += new EventHandler(optionsHolder.OnPriceStepChanged);

            // The rows are filled first and then stacked in the vertical titled group, giving
            // three lines: label and combo, step buttons, then input.
            priceStepRow.SubItems.Add(priceStepLabel);
            priceStepRow.SubItems.Add(optionsHolder.PriceStepBox);
            stepButtonsRow.SubItems.Add(stepButtonsLabel);
            stepButtonsRow.SubItems.Add(optionsHolder.StepUpButton);
            stepButtonsRow.SubItems.Add(optionsHolder.StepDownButton);
            priceInputRow.SubItems.Add(priceInputLabel);
            priceInputRow.SubItems.Add(priceInputItem);
            priceStepContainer.SubItems.Add(priceStepRow);
            priceStepContainer.SubItems.Add(stepButtonsRow);
            priceStepContainer.SubItems.Add(priceInputRow);
            profileBar.Items.Add(priceStepContainer);

            // The combo, input and step buttons are published under these ActiveTabs names, which
            // is how code outside this method refers to them.
            ActiveTabs.TemplateCombo = optionsHolder.PriceStepBox;
            ActiveTabs.PriceStepInput = optionsHolder.PriceStepInput;
            ActiveTabs.OverlayButton = optionsHolder.StepUpButton;
            ActiveTabs.ModeButton = optionsHolder.StepDownButton;
            // The profile bar is added after the open bar, so it follows it in the panel.
            tpoTab.Panel.Controls.Add(profileBar);

            #endregion

            #region Colors bar

            // The colors bar holds three titled groups; each color picker is paired with a check
            // box, and each pair sits on its own row.
            var colorsBar = createBar(RibbonTPO.ColorsBarText());

            // The holder keeps both pickers and both check boxes, and handles their color and
            // checked events itself.
            var actHolder = new ActColorHandler { Owner = this };
            var actContainer = createTitledContainer(RibbonTPO.ActText(), true);
            var actRow = new ItemContainer { ItemSpacing = 4 };
            var actVolumeRow = new ItemContainer { ItemSpacing = 4 };
            var actColorItem = new ControlContainerItem { Visible = true };
            var actVolumeColorItem = new ControlContainerItem { Visible = true };

            // A picker is a control rather than a ribbon item, so each one is wrapped in a
            // ControlContainerItem before it can go into a row.
            actHolder.ActColorPicker = createColorPicker();
            actColorItem.Control = actHolder.ActColorPicker;
            actHolder.ActCheckBox = new CheckBoxItem { Text = RibbonTPO.ActText() };
            actHolder.ActVolumeColorPicker = createColorPicker();
            actVolumeColorItem.Control = actHolder.ActVolumeColorPicker;
            actHolder.ActVolumeCheckBox = new CheckBoxItem { Text = RibbonTPO.ActVolumeText() };

            // Each picker and each check box gets its own handler, so a color change and a
            // visibility toggle on the same row are handled separately.
            actHolder.ActColorPicker.SelectedColorChanged += new EventHandler(actHolder.OnActColorChanged);
            actHolder.ActVolumeColorPicker.SelectedColorChanged += new EventHandler(actHolder.OnActVolumeColorChanged);
            actHolder.ActCheckBox.CheckedChanged += new CheckBoxChangeEventHandler(actHolder.OnActToggled);
            actHolder.ActVolumeCheckBox.CheckedChanged += new CheckBoxChangeEventHandler(actHolder.OnActVolumeToggled);

            actRow.SubItems.Add(actColorItem);
            actRow.SubItems.Add(actHolder.ActCheckBox);
            actVolumeRow.SubItems.Add(actVolumeColorItem);
            actVolumeRow.SubItems.Add(actHolder.ActVolumeCheckBox);
            actContainer.SubItems.Add(actRow);
            actContainer.SubItems.Add(actVolumeRow);
            colorsBar.Items.Add(actContainer);

            // The two pickers and two check boxes are published under these ActiveTabs names for
            // use outside this method.
            ActiveTabs.BackgroundColorButton = actHolder.ActColorPicker;
            ActiveTabs.LetterColorButton = actHolder.ActVolumeColorPicker;
            ActiveTabs.ShowLettersCheck = actHolder.ActCheckBox;
            ActiveTabs.ShowVolumeCheck = actHolder.ActVolumeCheckBox;

            // One holder serves the two areas columns and the three position buttons, twelve items
            // in all, and handles every one of their events.
            var colorHolder = new ColorPickerItemsHolder { Owner = this };
            // Created horizontal, so the three vertical columns added at the end of this section
            // sit side by side under one title.
            var areasContainer = createTitledContainer(RibbonTPO.TradesAreaTitleText(), false);

            // Each column stacks two rows, and each row pairs a wrapped color picker with its
            // check box.
            var tradesAreaColumn = new ItemContainer { ItemSpacing = 4, LayoutOrientation = eOrientation.Vertical };
            var tradesAreaRow = new ItemContainer { ItemSpacing = 4 };
            var tradesAreaVolumeRow = new ItemContainer { ItemSpacing = 4 };
            var tradesAreaColorItem = new ControlContainerItem { Visible = true };
            var tradesAreaVolumeColorItem = new ControlContainerItem { Visible = true };

            colorHolder.TradesAreaColorPicker = createColorPicker();
            colorHolder.TradesAreaCheckBox = new CheckBoxItem { Text = RibbonTPO.TradesAreaText() };
            colorHolder.TradesAreaVolumeColorPicker = createColorPicker();
            colorHolder.TradesAreaVolumeCheckBox = new CheckBoxItem { Text = RibbonTPO.TradesAreaVolumeText() };
            tradesAreaColorItem.Control = colorHolder.TradesAreaColorPicker;
            tradesAreaVolumeColorItem.Control = colorHolder.TradesAreaVolumeColorPicker;

            tradesAreaRow.SubItems.Add(tradesAreaColorItem);
            tradesAreaRow.SubItems.Add(colorHolder.TradesAreaCheckBox);
            tradesAreaVolumeRow.SubItems.Add(tradesAreaVolumeColorItem);
            tradesAreaVolumeRow.SubItems.Add(colorHolder.TradesAreaVolumeCheckBox);
            tradesAreaColumn.SubItems.Add(tradesAreaRow);
            tradesAreaColumn.SubItems.Add(tradesAreaVolumeRow);

            colorHolder.TradesAreaColorPicker.SelectedColorChanged += new EventHandler(colorHolder.OnTradesAreaColorChanged);
            colorHolder.TradesAreaVolumeColorPicker.SelectedColorChanged += new EventHandler(colorHolder.OnTradesAreaVolumeColorChanged);
            colorHolder.TradesAreaCheckBox.CheckedChanged += new CheckBoxChangeEventHandler(colorHolder.OnTradesAreaToggled);
            colorHolder.TradesAreaVolumeCheckBox.CheckedChanged += new CheckBoxChangeEventHandler(colorHolder.OnTradesAreaVolumeToggled);

            // The four items of the first column are published under these ActiveTabs names.
            ActiveTabs.VolumeColorButton = colorHolder.TradesAreaColorPicker;
            ActiveTabs.PocColorButton = colorHolder.TradesAreaVolumeColorPicker;
            ActiveTabs.ShowPocCheck = colorHolder.TradesAreaCheckBox;
            ActiveTabs.ShowValueAreaCheck = colorHolder.TradesAreaVolumeCheckBox;

            // The second column repeats the first column's layout with its own two pickers and two
            // check boxes.
            var raceColumn = new ItemContainer { ItemSpacing = 4, LayoutOrientation = eOrientation.Vertical };
            var raceRow = new ItemContainer { ItemSpacing = 4 };
            var openingRow = new ItemContainer { ItemSpacing = 4 };
            var raceColorItem = new ControlContainerItem { Visible = true };
            var openingColorItem = new ControlContainerItem { Visible = true };

            colorHolder.RaceColorPicker = createColorPicker();
            colorHolder.RaceCheckBox = new CheckBoxItem { Text = RibbonTPO.RaceText() };
            colorHolder.OpeningColorPicker = createColorPicker();
            colorHolder.OpeningRangeCheckBox = new CheckBoxItem { Text = RibbonTPO.OpeningRangeText() };
            raceColorItem.Control = colorHolder.RaceColorPicker;
            openingColorItem.Control = colorHolder.OpeningColorPicker;

            raceRow.SubItems.Add(raceColorItem);
            raceRow.SubItems.Add(colorHolder.RaceCheckBox);
            openingRow.SubItems.Add(openingColorItem);
            openingRow.SubItems.Add(colorHolder.OpeningRangeCheckBox);
            raceColumn.SubItems.Add(raceRow);
            raceColumn.SubItems.Add(openingRow);

            colorHolder.RaceColorPicker.SelectedColorChanged += new EventHandler(colorHolder.OnRaceColorChanged);
            colorHolder.OpeningColorPicker.SelectedColorChanged += new EventHandler(colorHolder.OnOpeningColorChanged);
            colorHolder.RaceCheckBox.CheckedChanged += new CheckBoxChangeEventHandler(colorHolder.OnRaceToggled);
            colorHolder.OpeningRangeCheckBox.CheckedChanged += new CheckBoxChangeEventHandler(colorHolder.OnOpeningRangeToggled);

            ActiveTabs.InitialBalanceColorButton = colorHolder.RaceColorPicker;
            ActiveTabs.OpenRangeColorButton = colorHolder.OpeningColorPicker;
            ActiveTabs.ShowSinglePrintCheck = colorHolder.RaceCheckBox;
            ActiveTabs.ShowInitialBalanceCheck = colorHolder.OpeningRangeCheckBox;

            // These three buttons use the image-left style, each with its own image pair, and each
            // click goes to a separate holder method.
            var positionColumn = new ItemContainer { ItemSpacing = 4, LayoutOrientation = eOrientation.Vertical };
            colorHolder.FirstPositionButton = createImageButton(RibbonTPO.RacePositionFirstText(), RibbonTPOImages.NoPositionImage(), RibbonTPOImages.NoPositionHoverImage());
            colorHolder.SecondPositionButton = createImageButton(RibbonTPO.RacePositionSecondText(), RibbonTPOImages.PositionOneImage(), RibbonTPOImages.PositionOneHoverImage());
            colorHolder.ThirdPositionButton = createImageButton(RibbonTPO.RacePositionThirdText(), RibbonTPOImages.PositionTwoImage(), RibbonTPOImages.PositionTwoHoverImage());
            positionColumn.SubItems.Add(colorHolder.FirstPositionButton);
            positionColumn.SubItems.Add(colorHolder.SecondPositionButton);
            positionColumn.SubItems.Add(colorHolder.ThirdPositionButton);
            colorHolder.FirstPositionButton.Click += new EventHandler(colorHolder.OnRaceOpeningPositionFirst);
            colorHolder.SecondPositionButton.Click += new EventHandler(colorHolder.OnRaceOpeningPositionSecond);
            colorHolder.ThirdPositionButton.Click += new EventHandler(colorHolder.OnRaceOpeningPositionThird);

            ActiveTabs.NoRacePositionItem = colorHolder.FirstPositionButton;
            ActiveTabs.RacePositionOneItem = colorHolder.SecondPositionButton;
            ActiveTabs.RacePositionTwoItem = colorHolder.ThirdPositionButton;

            // The columns go into the group in order, so the first column is leftmost and the
            // position buttons are rightmost.
            areasContainer.SubItems.Add(tradesAreaColumn);
            areasContainer.SubItems.Add(raceColumn);
            areasContainer.SubItems.Add(positionColumn);
            colorsBar.Items.Add(areasContainer);

            // This holder is linked to the form through Host rather than Owner, and handles the
            // three buttons of the volume group.
            var volumeHolder = new ChartPanelItemsHolder { Host = this };
            var volumeContainer = createTitledContainer(RibbonTPO.VolumeTitleText(), true);
            volumeHolder.TpoButton = createImageButton(RibbonTPO.TpoVolumeText(), RibbonTPOImages.TpoImage(), RibbonTPOImages.TpoHoverImage());
            volumeHolder.OverlayButton = createImageButton(RibbonTPO.VolumeOverlayText(), RibbonTPOImages.StepDownImage(), RibbonTPOImages.StepDownHoverImage());
            volumeHolder.VolumeButton = createImageButton(RibbonTPO.VolumeOnlyText(), RibbonTPOImages.PositionOneImage(), RibbonTPOImages.PositionOneHoverImage());
            volumeHolder.TpoButton.Click += new EventHandler(volumeHolder.OnVolumeToggled);
            volumeHolder.OverlayButton.Click += new EventHandler(volumeHolder.OnVolumeOverlayToggled);
            volumeHolder.VolumeButton.Click += new EventHandler(volumeHolder.OnVolumeClick);
            volumeContainer.SubItems.Add(volumeHolder.TpoButton);
            volumeContainer.SubItems.Add(volumeHolder.OverlayButton);
            volumeContainer.SubItems.Add(volumeHolder.VolumeButton);
            colorsBar.Items.Add(volumeContainer);

            // The three volume buttons are published under these ActiveTabs names.
            ActiveTabs.VolumeOffItem = volumeHolder.TpoButton;
            ActiveTabs.VolumeItem = volumeHolder.OverlayButton;
            ActiveTabs.VolumeOverlayOffItem = volumeHolder.VolumeButton;
            tpoTab.Panel.Controls.Add(colorsBar);

            #endregion

            #region Templates bar

            // As with the open bar, the bar and its only button share one caption.
            var templatesBar = createBar(RibbonTPO.TemplatesText());
            var templatesContainer = new ItemContainer { ItemSpacing = 4 };
            // AutoExpandOnClick makes a click open the button's sub-items as a drop-down, so the
            // button itself has no Click handler.
            var templatesButton = new ButtonItem
            {
                Text = RibbonTPO.TemplatesText(),
                ImagePosition = eImagePosition.Top,
                AutoExpandOnClick = true
            };
            var coneTemplateButton = new ButtonItem
            {
                Text = RibbonTPO.VolatilityConeTemplateText(),
                ImagePosition = eImagePosition.Left
            };
            var coneAltButton = new ButtonItem
            {
                Text = RibbonTPO.VolatilityConeAltText(),
                ImagePosition = eImagePosition.Left
            };
            // BeginGroup separates this entry and the one after it from the first two in the
            // drop-down.
            var vegaInOutButton = new ButtonItem
            {
                Text = RibbonTPO.VegaInOutText(),
                ImagePosition = eImagePosition.Left,
                BeginGroup = true
            };
            var defaultTemplateButton = new ButtonItem
            {
                Text = RibbonTPO.DefaultTemplateText(),
                ImagePosition = eImagePosition.Left
            };
            templatesButton.SubItems.Add(coneTemplateButton);
            templatesButton.SubItems.Add(coneAltButton);
            templatesButton.SubItems.Add(vegaInOutButton);
            templatesButton.SubItems.Add(defaultTemplateButton);
            // Each drop-down entry calls its own handler on the form.
            coneTemplateButton.Click += new EventHandler(TpoApplyVolatilityConeTemplate);
            coneAltButton.Click += new EventHandler(TpoApplyVolatilityConeAlt);
            vegaInOutButton.Click += new EventHandler(TpoVegaInOut);
            defaultTemplateButton.Click += new EventHandler(TpoUseDefaultTemplate);
            templatesContainer.SubItems.Add(templatesButton);
            templatesBar.Items.Add(templatesContainer);

            // The templates button takes its images from files through loadImage, like the open
            // bar; the grouped buttons above use RibbonTPOImages instead.
            templatesButton.Image = loadImage(frmMain.GetString('\u009E', 869900181, 5), RibbonWindow.GetString(typeof(ChartSelectionRunner), 2043846241, 0));
            templatesButton.HoverImage = loadImage(frmMain.GetString('¯', 869900177, 1), RibbonIcebergStrategyVolatilitySmile.GetString(493964804, 2, 'Ù'));
            tpoTab.Panel.Controls.Add(templatesBar);

            #endregion

            #region Actions bar

            // Three large buttons, each with the image above the text and its own click handler on
            // the form.
            var actionsBar = createBar(RibbonTPO.ActionsBarText());
            var actionsContainer = new ItemContainer { ItemSpacing = 4 };
            var action3Button = new ButtonItem
            {
                Text = RibbonTPO.Action3Text(),
                ImagePosition = eImagePosition.Top
            };
            var action4Button = new ButtonItem
            {
                Text = RibbonTPO.Action4Text(),
                ImagePosition = eImagePosition.Top
            };
            var action5Button = new ButtonItem
            {
                Text = RibbonTPO.Action5Text(),
                ImagePosition = eImagePosition.Top
            };
            actionsContainer.SubItems.Add(action3Button);
            actionsContainer.SubItems.Add(action4Button);
            actionsContainer.SubItems.Add(action5Button);
            action3Button.Click += new EventHandler(TpoAction3);
            action4Button.Click += new EventHandler(TpoAction4);
            action5Button.Click += new EventHandler(TpoAction5);
            actionsBar.Items.Add(actionsContainer);

            // All six images in this bar are loaded from files, so each needs the file its lookups
            // name to exist under the base directory.
            action3Button.Image = loadImage(frmMain.GetString('}', 869900184, 8), frmMainImages.GetString(5, 1137878418, null));
            action3Button.HoverImage = loadImage(frmMain.GetString('ð', 869900181, 5), ResourceLookup.GetString(8, typeof(ImageAssetType), 1, 1178900599));
            action4Button.Image = loadImage(frmMain.GetString('\u009E', 869900183, 7), ctlWelcome.GetString(844014629, null, 5, 0));
            action4Button.HoverImage = loadImage(frmMain.GetString('¦', 869900180, 4), frmOptimizeParameter.GetString(265563790, null, 3));
            action5Button.Image = loadImage(frmMain.GetString(']', 869900182, 6), ctlWelcome.GetString(844015556, null, 4, 13));
            action5Button.HoverImage = loadImage(frmMain.GetString('\u0094', 869900182, 6), frmOptimizeParameter.GetString(265560610, null, 0));
            tpoTab.Panel.Controls.Add(actionsBar);

            #endregion

            #region Export bar

            // Two buttons laid out like the actions bar; saving the image and the second action
            // are handled by form methods.
            var exportBar = createBar(RibbonTPO.ExportBarText());
            var exportContainer = new ItemContainer { ItemSpacing = 4 };
            var saveImageButton = new ButtonItem
            {
                Text = RibbonTPO.SaveImageText(),
                ImagePosition = eImagePosition.Top
            };
            var action6Button = new ButtonItem
            {
                Text = RibbonTPO.Action6Text(),
                ImagePosition = eImagePosition.Top
            };
            exportContainer.SubItems.Add(saveImageButton);
            exportContainer.SubItems.Add(action6Button);
            saveImageButton.Click += new EventHandler(TpoSaveImage);
            action6Button.Click += new EventHandler(TpoAction6);
            exportBar.Items.Add(exportContainer);

            // As in the other file-based bars, the images are assigned after the click handlers
            // are wired.
            saveImageButton.Image = loadImage(frmMain.GetString('r', 869900184, 8), RibbonIcebergStrategyVolatilitySmile.GetString(493964840, 1, 'ì'));
            saveImageButton.HoverImage = loadImage(frmMain.GetString('\\', 869900181, 5), RibbonIcebergStrategyHedgingCharts.GetString(2, 4, 1871524129));
            action6Button.Image = loadImage(frmMain.GetString('o', 869900177, 1), RibbonIcebergStrategyHedgingCharts.GetString(14, 3, 1871524016));
            action6Button.HoverImage = loadImage(frmMain.GetString('À', 869900178, 2), PowerSavingsPanel.DecodeString(25442777, 14, 9, 5));
            tpoTab.Panel.Controls.Add(exportBar);

            #endregion

            // The panel joins the ribbon control's Controls before the tab joins its Items, so the
            // panel the tab refers to is already hosted when the tab is added.
            RibbonHost.RibbonControl2.Controls.Add(tpoTab.Panel);
            RibbonHost.RibbonControl2.Items.Add(tpoTab);
        }
    }
}
