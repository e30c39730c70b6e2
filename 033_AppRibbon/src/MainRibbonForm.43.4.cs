/*
 * Builds one ribbon tab of chart controls and attaches it to the form's ribbon. A tab item and a
 * fill-docked panel are created first. Six ribbon bars are then filled with buttons, a combo box,
 * a numeric input, color pickers and check boxes, and each bar is added to the panel in turn.
 * Clicks and value changes go either to this form's own OnTpo methods or to small handler objects,
 * each of which gets the form through Form or owner plus references to the items it watches. Many
 * items are also stored on ChartHost. The tab and panel join ribbonControl only in the last two
 * statements, so an exception earlier, for example from a missing icon file, leaves the tab out of
 * the ribbon while ChartHost keeps whatever references were already stored.
 */
#pragma warning disable
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Takes no input and returns nothing. Its only effects are the new items, the event
        /// subscriptions, the ChartHost assignments and the two ribbonControl additions at the end.
        /// Nothing here checks for an existing tab, so a second call would build and add another
        /// independent tab and overwrite every ChartHost reference with the new items.
        /// </summary>
        private void BuildRibbon17()
        {
            // Application base directory, used as the root of every icon path below. Path.Combine
            // joins it with a folder segment and a file name returned by the helper calls, so
            // icons are looked up relative to the application's base directory and not the
            // process's current directory.
            string basePath = AppDomain.CurrentDomain.BaseDirectory;

            DevComponents.DotNetBar.RibbonTabItem tpoTab = new DevComponents.DotNetBar.RibbonTabItem();
            tpoTab.Text = RibbonTPO.TabText();
            // StyleManagerControlled makes the tab take its colors from the style manager, as the
            // ribbon bars and color pickers below also do.
            tpoTab.Style = eDotNetBarStyle.StyleManagerControlled;
            // ChartHost receives the tab before it has any content or a parent ribbon. If a later
            // step throws, ChartHost still points at this tab even though it never reaches
            // ribbonControl.
            ChartHost.TpoTab = tpoTab;
            DevComponents.DotNetBar.RibbonPanel tpoPanel = new DevComponents.DotNetBar.RibbonPanel();
            tpoPanel.Dock = DockStyle.Fill;
            // Linking the panel to the tab makes this panel the content shown for the tab. The
            // panel still has to be added to ribbonControl.Controls separately, which happens at
            // the very end.
            tpoTab.Panel = tpoPanel;

            // ----- Chart bar -----
            DevComponents.DotNetBar.RibbonBar chartBar = new DevComponents.DotNetBar.RibbonBar();
            // Every bar in this method gets its LicenseKey from a helper call with fixed
            // arguments. The value is assigned before any items are added.
            chartBar.LicenseKey = RibbonWatchlist.DecodeString(1162288596, 4, null);
            chartBar.Text = RibbonTPO.ChartText();
            chartBar.ItemSpacing = 4;
            // No LayoutOrientation is set, so this container keeps its default layout and the two
            // large buttons, with images above their text, sit next to each other.
            DevComponents.DotNetBar.ItemContainer chartContainer = new DevComponents.DotNetBar.ItemContainer();
            chartContainer.ItemSpacing = 4;
            DevComponents.DotNetBar.ButtonItem newChartButton = new DevComponents.DotNetBar.ButtonItem();
            newChartButton.Text = RibbonTPO.NewChartText();
            newChartButton.ImagePosition = eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem chartButton = new DevComponents.DotNetBar.ButtonItem();
            chartButton.Text = RibbonTPO.ChartText();
            chartButton.ImagePosition = eImagePosition.Top;
            // Both chart buttons are handled by methods of this form, not by a handler object: the
            // new-chart button calls OnTpoNewsRead and the chart button calls OnTpoImageAdd.
            newChartButton.Click += new System.EventHandler(OnTpoNewsRead);
            chartButton.Click += new System.EventHandler(OnTpoImageAdd);
            chartContainer.SubItems.Add(newChartButton);
            chartContainer.SubItems.Add(chartButton);
            chartBar.Items.Add(chartContainer);
            // Icons are assigned after the buttons are already in their container, which is fine
            // because Image is just a property of the item. Image.FromFile throws
            // FileNotFoundException for a missing file and OutOfMemoryException for a file GDI+
            // cannot read, and either one ends the method here. The argument true applies any
            // color management data embedded in the file. The returned Image keeps its file locked
            // until it is disposed.
            newChartButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(7, null, typeof(RecentFilesList), 1626914462), WatchlistSettingsPanel.GetCachedString(8, null, typeof(SymbolTable), 1626914051)), true);
            // HoverImage replaces Image while the pointer is over the button. It is loaded the
            // same way, from a second folder and file pair under basePath.
            newChartButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(1, null, typeof(ComparisonTabState), 1626914456), RibbonIcebergStrategyWhatIf.DecodeString(1, 10L, 1538806616, 5)), true);
            chartButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(3, null, typeof(KeyLookup.SpeechImageGroupAD), 1626914458), RibbonWatchlist.DecodeString(1162287490, 3, null)), true);
            chartButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(6, null, typeof(RibbonIcebergStrategy3DAnalysis), 1626914463), RibbonIcebergStrategyVolatilityCone.DecodeString(8, 655005848, null, null)), true);
            // The finished chart bar becomes the first bar added to the panel's controls.
            tpoTab.Panel.Controls.Add(chartBar);

            // ----- Profile bar -----
            DevComponents.DotNetBar.RibbonBar profileBar = new DevComponents.DotNetBar.RibbonBar();
            profileBar.LicenseKey = RibbonWatchlist.DecodeString(1162288593, 1, null);
            profileBar.Text = RibbonTPO.ProfileBarText();
            profileBar.ItemSpacing = 4;

            // Each handler object is a local that is never stored in a field. It stays alive
            // because the event delegates subscribed below hold a reference to it, and it reaches
            // back to this form through the Form property.
            SplitLettersHandler splitLetters = new SplitLettersHandler();
            splitLetters.Form = this;
            DevComponents.DotNetBar.ItemContainer splitContainer = new DevComponents.DotNetBar.ItemContainer();
            splitContainer.ItemSpacing = 4;
            DevComponents.DotNetBar.ButtonItem splitLettersButton = new DevComponents.DotNetBar.ButtonItem();
            splitLettersButton.Text = RibbonTPO.SplitLettersText();
            splitLettersButton.ImagePosition = eImagePosition.Top;
            splitLetters.Item = splitLettersButton;
            // The subscription reads splitLetters.Item, so it has to come after the assignment on
            // the line above. The container and ChartHost also take the button through that same
            // property.
            splitLetters.Item.Click += new System.EventHandler(splitLetters.OnSplitLettersChanged);
            splitContainer.SubItems.Add(splitLetters.Item);
            splitLetters.Item.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(0, null, typeof(ImageResourceOne), 1626914457), brameDor.Forms.Subviews.CtlSettingsSpeech.DecodeString(775825057, 10L, 4)), true);
            splitLetters.Item.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(6, null, typeof(RibbonIcebergStrategyGeneral), 1626914463), brameDor.Forms.FrmNotifyFeatureTriggerLevels.DecodeString(8, null, 352862542, null)), true);
            profileBar.Items.Add(splitContainer);
            // ChartHost.ChartButton holds the split-letters button. Code elsewhere that uses
            // ChartButton is therefore working with this item.
            ChartHost.ChartButton = splitLetters.Item;

            GroupByWeekHandler grouping = new GroupByWeekHandler();
            grouping.Form = this;
            DevComponents.DotNetBar.ItemContainer groupingContainer = new DevComponents.DotNetBar.ItemContainer();
            groupingContainer.ItemSpacing = 4;
            groupingContainer.TitlePosition = eTitlePosition.Top;
            groupingContainer.TitleVisible = true;
            // The title is built from two strings: the grouping title text followed by a second
            // string returned by a helper.
            groupingContainer.TitleText = string.Concat(RibbonTPO.GroupingTitleText(), RibbonWatchlist.DecodeString(1162288189, 0, null));
            // Vertical layout stacks the week and value-area buttons under the title, one per
            // line.
            groupingContainer.LayoutOrientation = eOrientation.Vertical;
            // Every titled container in this method repeats this style block: a dim gray band,
            // solid black borders on all four sides, square corners and centered white text. The
            // five copies are grouping, price step, colors, levels and volume, so changing the
            // look means editing each of them.
            groupingContainer.TitleStyle.BackColor = Color.DimGray;
            groupingContainer.TitleStyle.BorderBottom = eStyleBorderType.Solid;
            groupingContainer.TitleStyle.BorderColor = Color.Black;
            groupingContainer.TitleStyle.BorderLeft = eStyleBorderType.Solid;
            groupingContainer.TitleStyle.BorderRight = eStyleBorderType.Solid;
            groupingContainer.TitleStyle.BorderTop = eStyleBorderType.Solid;
            groupingContainer.TitleStyle.CornerType = eCornerType.Square;
            groupingContainer.TitleStyle.TextAlignment = eStyleTextAlignment.Center;
            groupingContainer.TitleStyle.TextColor = Color.White;
            DevComponents.DotNetBar.ButtonItem weekButton = new DevComponents.DotNetBar.ButtonItem();
            weekButton.Text = RibbonTPO.WeekText();
            weekButton.ButtonStyle = eButtonStyle.ImageAndText;
            weekButton.ImagePosition = eImagePosition.Left;
            // The week and value-area buttons both use the grouping image and hover image, so they
            // differ only in their text.
            weekButton.Image = RibbonTPOImages.GroupingImage();
            weekButton.HoverImage = RibbonTPOImages.GroupingHoverImage();
            grouping.WeekItem = weekButton;
            DevComponents.DotNetBar.ButtonItem valueAreaButton = new DevComponents.DotNetBar.ButtonItem();
            valueAreaButton.Text = RibbonTPO.ValueAreaText();
            valueAreaButton.ButtonStyle = eButtonStyle.ImageAndText;
            valueAreaButton.ImagePosition = eImagePosition.Left;
            valueAreaButton.Image = RibbonTPOImages.GroupingImage();
            valueAreaButton.HoverImage = RibbonTPOImages.GroupingHoverImage();
            grouping.SecondItem = valueAreaButton;
            // The week button calls grouping.ApplyGroupingMode and the second button, whose text
            // is the value-area text, calls grouping.ToggleWeekGrouping. Both subscriptions are
            // made after both properties are assigned.
            grouping.WeekItem.Click += new System.EventHandler(grouping.ApplyGroupingMode);
            grouping.SecondItem.Click += new System.EventHandler(grouping.ToggleWeekGrouping);
            groupingContainer.SubItems.Add(grouping.WeekItem);
            groupingContainer.SubItems.Add(grouping.SecondItem);
            profileBar.Items.Add(groupingContainer);
            // ChartHost keeps the week button as ProfileButton and the value-area button as
            // ValueAreaButton.
            ChartHost.ProfileButton = grouping.WeekItem;
            ChartHost.ValueAreaButton = grouping.SecondItem;

            PriceStepHandler priceStep = new PriceStepHandler();
            priceStep.Form = this;
            DevComponents.DotNetBar.ItemContainer priceStepContainer = new DevComponents.DotNetBar.ItemContainer();
            priceStepContainer.ItemSpacing = 4;
            priceStepContainer.TitlePosition = eTitlePosition.Top;
            priceStepContainer.TitleVisible = true;
            priceStepContainer.TitleText = RibbonTPO.PriceStepTitleText();
            // The price-step group is a vertical stack of three horizontal rows. From top to
            // bottom they hold the label and combo, a spacer with two buttons, and a spacer with
            // the numeric input.
            priceStepContainer.LayoutOrientation = eOrientation.Vertical;
            priceStepContainer.TitleStyle.BackColor = Color.DimGray;
            priceStepContainer.TitleStyle.BorderBottom = eStyleBorderType.Solid;
            priceStepContainer.TitleStyle.BorderColor = Color.Black;
            priceStepContainer.TitleStyle.BorderLeft = eStyleBorderType.Solid;
            priceStepContainer.TitleStyle.BorderRight = eStyleBorderType.Solid;
            priceStepContainer.TitleStyle.BorderTop = eStyleBorderType.Solid;
            priceStepContainer.TitleStyle.CornerType = eCornerType.Square;
            priceStepContainer.TitleStyle.TextAlignment = eStyleTextAlignment.Center;
            priceStepContainer.TitleStyle.TextColor = Color.White;
            DevComponents.DotNetBar.ItemContainer stepRow = new DevComponents.DotNetBar.ItemContainer();
            stepRow.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer buttonRow = new DevComponents.DotNetBar.ItemContainer();
            buttonRow.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer inputRow = new DevComponents.DotNetBar.ItemContainer();
            inputRow.ItemSpacing = 4;
            DevComponents.DotNetBar.LabelItem stepLabel = new DevComponents.DotNetBar.LabelItem();
            stepLabel.Text = RibbonTPO.StepLabelText();
            // Width 70 matches the two empty spacer labels further down. Because of this, the
            // combo, the two buttons and the numeric input all start at the same horizontal
            // offset. Far alignment right-aligns the text against the combo, and Center centers it
            // vertically within the 26-pixel height.
            stepLabel.Width = 70;
            stepLabel.Height = 26;
            stepLabel.TextAlignment = StringAlignment.Far;
            stepLabel.TextLineAlignment = StringAlignment.Center;
            DevComponents.DotNetBar.ComboBoxItem stepBox = new DevComponents.DotNetBar.ComboBoxItem();
            // A width of 88 here and in DropDownWidth matches the 88-pixel width of priceInput, so
            // the combo and the numeric input form one column of equal width.
            stepBox.ComboWidth = 88;
            stepBox.DropDownWidth = 88;
            // DropDownList allows only a choice between the two entries added below; the user
            // cannot type free text.
            stepBox.DropDownStyle = ComboBoxStyle.DropDownList;
            priceStep.StepBox = stepBox;
            priceStep.StepBox.Items.Add(RibbonTPO.StepAutomaticText());
            priceStep.StepBox.Items.Add(RibbonTPO.StepManualText());
            // The first entry is selected before OnApplyStep is subscribed further down, so
            // setting this starting value does not run the handler. Moving the subscription above
            // this line would let it run while the ribbon is still being built.
            priceStep.StepBox.SelectedIndex = 0;
            DevComponents.DotNetBar.LabelItem buttonRowSpacer = new DevComponents.DotNetBar.LabelItem();
            // An empty label 70 pixels wide acts only as an indent, so the buttons line up with
            // the combo in the row above.
            buttonRowSpacer.Text = string.Empty;
            buttonRowSpacer.Width = 70;
            DevComponents.DotNetBar.ButtonItem increaseButton = new DevComponents.DotNetBar.ButtonItem();
            // Although the variable is called increaseButton, its text, image and hover image are
            // the apply-template ones. It is stored on priceStep as IncreaseButton.
            increaseButton.Text = RibbonTPO.ApplyTemplateText();
            increaseButton.ButtonStyle = eButtonStyle.ImageAndText;
            increaseButton.ImagePosition = eImagePosition.Left;
            increaseButton.Image = RibbonTPOImages.ApplyImage();
            increaseButton.HoverImage = RibbonTPOImages.ApplyHoverImage();
            priceStep.IncreaseButton = increaseButton;
            DevComponents.DotNetBar.ButtonItem decreaseButton = new DevComponents.DotNetBar.ButtonItem();
            // Likewise, decreaseButton carries the reset-template text and images and is stored as
            // priceStep.DecreaseButton.
            decreaseButton.Text = RibbonTPO.ResetTemplateText();
            decreaseButton.ButtonStyle = eButtonStyle.ImageAndText;
            decreaseButton.ImagePosition = eImagePosition.Left;
            decreaseButton.Image = RibbonTPOImages.ResetImage();
            decreaseButton.HoverImage = RibbonTPOImages.ResetHoverImage();
            priceStep.DecreaseButton = decreaseButton;
            DevComponents.DotNetBar.LabelItem inputRowSpacer = new DevComponents.DotNetBar.LabelItem();
            inputRowSpacer.Text = string.Empty;
            inputRowSpacer.Width = 70;
            // A ControlContainerItem hosts an ordinary Windows Forms control inside the ribbon
            // item layout. Here it hosts the numeric input created next.
            DevComponents.DotNetBar.ControlContainerItem priceInputItem = new DevComponents.DotNetBar.ControlContainerItem();
            beeUI.beeDoubleInput priceInput = new beeUI.beeDoubleInput();
            // The lower bound is zero, and the 88 by 22 size matches the combo width above.
            priceInput.MinValue = 0d;
            priceInput.Size = new Size(88, 22);
            // The generic call treats priceInput as a DevComponents.Editors.NumericInputBase, so
            // priceInput must be usable as that type. The call passes a trigger type cast from the
            // integer 2 and two further fixed integers.
            RibbonStockScanner.SetTriggerType<DevComponents.Editors.NumericInputBase>(priceInput, (DevComponents.Editors.eTriggerType)2, 907, 921);
            priceStep.PriceInput = priceInput;
            priceInputItem.Control = priceStep.PriceInput;
            // Combo and input changes go to priceStep's own methods, while the two buttons go to
            // this form's OnTpoNewsOpen and OnTpoConnectFeed. Every subscription comes after the
            // items are fully configured, so the setup above does not run any of them.
            priceStep.StepBox.SelectedIndexChanged += new System.EventHandler(priceStep.OnApplyStep);
            priceStep.IncreaseButton.Click += new System.EventHandler(OnTpoNewsOpen);
            priceStep.DecreaseButton.Click += new System.EventHandler(OnTpoConnectFeed);
            priceStep.PriceInput.ValueChanged += new System.EventHandler(priceStep.OnPriceStepChanged);
            stepRow.SubItems.Add(stepLabel);
            stepRow.SubItems.Add(priceStep.StepBox);
            buttonRow.SubItems.Add(buttonRowSpacer);
            buttonRow.SubItems.Add(priceStep.IncreaseButton);
            buttonRow.SubItems.Add(priceStep.DecreaseButton);
            inputRow.SubItems.Add(inputRowSpacer);
            inputRow.SubItems.Add(priceInputItem);
            // The rows are added in display order, from top to bottom.
            priceStepContainer.SubItems.Add(stepRow);
            priceStepContainer.SubItems.Add(buttonRow);
            priceStepContainer.SubItems.Add(inputRow);
            profileBar.Items.Add(priceStepContainer);
            // ChartHost stores the step combo as ColorSchemeCombo, the numeric input as
            // ValueAreaInput, and the two buttons as TemplateApplyButton and TemplateResetButton.
            // Code using those ChartHost members reaches these items.
            ChartHost.ColorSchemeCombo = priceStep.StepBox;
            ChartHost.ValueAreaInput = priceStep.PriceInput;
            ChartHost.TemplateApplyButton = priceStep.IncreaseButton;
            ChartHost.TemplateResetButton = priceStep.DecreaseButton;
            tpoTab.Panel.Controls.Add(profileBar);

            // ----- Colors bar -----
            DevComponents.DotNetBar.RibbonBar colorsBar = new DevComponents.DotNetBar.RibbonBar();
            colorsBar.LicenseKey = RibbonWatchlist.DecodeString(1162288595, 3, null);
            colorsBar.Text = RibbonTPO.ColorsBarText();
            colorsBar.ItemSpacing = 4;

            // The colors bar holds three titled groups: profile colors, levels and volume, each
            // with its own handler object.
            ActColorHandler actColors = new ActColorHandler();
            actColors.Form = this;
            DevComponents.DotNetBar.ItemContainer colorsContainer = new DevComponents.DotNetBar.ItemContainer();
            colorsContainer.ItemSpacing = 4;
            colorsContainer.TitlePosition = eTitlePosition.Top;
            colorsContainer.TitleVisible = true;
            colorsContainer.TitleText = RibbonTPO.ProfileColorText();
            // Vertical layout puts the profile-color row above the value-area-color row.
            colorsContainer.LayoutOrientation = eOrientation.Vertical;
            colorsContainer.TitleStyle.BackColor = Color.DimGray;
            colorsContainer.TitleStyle.BorderBottom = eStyleBorderType.Solid;
            colorsContainer.TitleStyle.BorderColor = Color.Black;
            colorsContainer.TitleStyle.BorderLeft = eStyleBorderType.Solid;
            colorsContainer.TitleStyle.BorderRight = eStyleBorderType.Solid;
            colorsContainer.TitleStyle.BorderTop = eStyleBorderType.Solid;
            colorsContainer.TitleStyle.CornerType = eCornerType.Square;
            colorsContainer.TitleStyle.TextAlignment = eStyleTextAlignment.Center;
            colorsContainer.TitleStyle.TextColor = Color.White;
            DevComponents.DotNetBar.ItemContainer profileColorRow = new DevComponents.DotNetBar.ItemContainer();
            profileColorRow.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer valueAreaColorRow = new DevComponents.DotNetBar.ItemContainer();
            valueAreaColorRow.ItemSpacing = 4;
            DevComponents.DotNetBar.ControlContainerItem profileColorItem = new DevComponents.DotNetBar.ControlContainerItem();
            profileColorItem.Visible = true;
            DevComponents.DotNetBar.ControlContainerItem valueAreaColorItem = new DevComponents.DotNetBar.ControlContainerItem();
            valueAreaColorItem.Visible = true;
            DevComponents.DotNetBar.ColorPickerButton actColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            actColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            actColorPicker.Visible = true;
            // Each color picker button is 37 by 23 pixels. SelectedColorImageRectangle paints the
            // current color as a 12 by 12 swatch, 2 pixels in from the top-left of the button
            // image. All six pickers in this method use these same numbers.
            actColorPicker.Size = new Size(37, 23);
            actColorPicker.AccessibleRole = AccessibleRole.PushButton;
            actColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            actColorPicker.Image = RibbonTPOImages.ColorImage();
            actColors.ActColorPicker = actColorPicker;
            profileColorItem.Control = actColors.ActColorPicker;
            DevComponents.DotNetBar.CheckBoxItem actCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            // The check box repeats the container's title text, ProfileColorText.
            actCheckBox.Text = RibbonTPO.ProfileColorText();
            actColors.ActCheckBox = actCheckBox;
            DevComponents.DotNetBar.ColorPickerButton actVolumeColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            actVolumeColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            actVolumeColorPicker.Visible = true;
            actVolumeColorPicker.Size = new Size(37, 23);
            actVolumeColorPicker.AccessibleRole = AccessibleRole.PushButton;
            actVolumeColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            actVolumeColorPicker.Image = RibbonTPOImages.ColorImage();
            actColors.ActVolumeColorPicker = actVolumeColorPicker;
            valueAreaColorItem.Control = actColors.ActVolumeColorPicker;
            DevComponents.DotNetBar.CheckBoxItem actVolumeCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            actVolumeCheckBox.Text = RibbonTPO.ValueAreaColorText();
            actColors.ActVolumeCheckBox = actVolumeCheckBox;
            // Nothing here sets SelectedColor or Checked on these items, so wiring the four
            // handlers at this point does not run them during construction. The two pickers report
            // to OnActColorChanged and OnActVolumeColorChanged, and the two boxes report to
            // OnActChecked and OnActVolumeChecked.
            actColors.ActColorPicker.SelectedColorChanged += new System.EventHandler(actColors.OnActColorChanged);
            actColors.ActVolumeColorPicker.SelectedColorChanged += new System.EventHandler(actColors.OnActVolumeColorChanged);
            actColors.ActCheckBox.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(actColors.OnActChecked);
            actColors.ActVolumeCheckBox.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(actColors.OnActVolumeChecked);
            // Each row places a hosted picker first and its check box second. The volume picker
            // and check box are paired in the second row.
            profileColorRow.SubItems.Add(profileColorItem);
            profileColorRow.SubItems.Add(actColors.ActCheckBox);
            valueAreaColorRow.SubItems.Add(valueAreaColorItem);
            valueAreaColorRow.SubItems.Add(actColors.ActVolumeCheckBox);
            colorsContainer.SubItems.Add(profileColorRow);
            colorsContainer.SubItems.Add(valueAreaColorRow);
            colorsBar.Items.Add(colorsContainer);
            ChartHost.ProfileColorPicker = actColors.ActColorPicker;
            ChartHost.ValueAreaColorPicker = actColors.ActVolumeColorPicker;
            // ChartHost gets the profile check box as ShowProfileCheck and the value-area check
            // box as ShowOpenRangeCheck. If the rows change, the ChartHost assignments have to
            // follow.
            ChartHost.ShowProfileCheck = actColors.ActCheckBox;
            ChartHost.ShowOpenRangeCheck = actColors.ActVolumeCheckBox;

            // One handler serves all three level columns and holds eleven items: four color
            // pickers, four check boxes and three buttons.
            ChartOpeningRangeHandlers levels = new ChartOpeningRangeHandlers();
            levels.Form = this;
            DevComponents.DotNetBar.ItemContainer levelsContainer = new DevComponents.DotNetBar.ItemContainer();
            levelsContainer.ItemSpacing = 4;
            levelsContainer.TitlePosition = eTitlePosition.Top;
            levelsContainer.TitleVisible = true;
            // Unlike the other titled containers, this one leaves LayoutOrientation unset. The
            // three columns added to it therefore sit side by side, while each column stacks its
            // own rows vertically.
            levelsContainer.TitleText = RibbonTPO.LevelsTitleText();
            levelsContainer.TitleStyle.BackColor = Color.DimGray;
            levelsContainer.TitleStyle.BorderBottom = eStyleBorderType.Solid;
            levelsContainer.TitleStyle.BorderColor = Color.Black;
            levelsContainer.TitleStyle.BorderLeft = eStyleBorderType.Solid;
            levelsContainer.TitleStyle.BorderRight = eStyleBorderType.Solid;
            levelsContainer.TitleStyle.BorderTop = eStyleBorderType.Solid;
            levelsContainer.TitleStyle.CornerType = eCornerType.Square;
            levelsContainer.TitleStyle.TextAlignment = eStyleTextAlignment.Center;
            levelsContainer.TitleStyle.TextColor = Color.White;
            // The first column holds two rows, one for the POC text and one for the
            // initial-balance text, each with a picker and a check box.
            DevComponents.DotNetBar.ItemContainer firstLevelsColumn = new DevComponents.DotNetBar.ItemContainer();
            firstLevelsColumn.ItemSpacing = 4;
            firstLevelsColumn.LayoutOrientation = eOrientation.Vertical;
            DevComponents.DotNetBar.ItemContainer pocRow = new DevComponents.DotNetBar.ItemContainer();
            pocRow.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer initialBalanceRow = new DevComponents.DotNetBar.ItemContainer();
            initialBalanceRow.ItemSpacing = 4;
            DevComponents.DotNetBar.ControlContainerItem pocColorItem = new DevComponents.DotNetBar.ControlContainerItem();
            pocColorItem.Visible = true;
            DevComponents.DotNetBar.ControlContainerItem initialBalanceColorItem = new DevComponents.DotNetBar.ControlContainerItem();
            initialBalanceColorItem.Visible = true;
            DevComponents.DotNetBar.ColorPickerButton tradesColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            tradesColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            tradesColorPicker.Visible = true;
            tradesColorPicker.Size = new Size(37, 23);
            tradesColorPicker.AccessibleRole = AccessibleRole.PushButton;
            tradesColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            tradesColorPicker.Image = RibbonTPOImages.ColorImage();
            levels.TradesColorPicker = tradesColorPicker;
            DevComponents.DotNetBar.CheckBoxItem tradesCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            // The POC-text check box is kept on the handler as TradesCheckBox, and its picker as
            // TradesColorPicker.
            tradesCheckBox.Text = RibbonTPO.PocText();
            levels.TradesCheckBox = tradesCheckBox;
            DevComponents.DotNetBar.ColorPickerButton tradesVolumeColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            tradesVolumeColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            tradesVolumeColorPicker.Visible = true;
            tradesVolumeColorPicker.Size = new Size(37, 23);
            tradesVolumeColorPicker.AccessibleRole = AccessibleRole.PushButton;
            tradesVolumeColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            tradesVolumeColorPicker.Image = RibbonTPOImages.ColorImage();
            levels.TradesVolumeColorPicker = tradesVolumeColorPicker;
            DevComponents.DotNetBar.CheckBoxItem tradesVolumeCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            // The initial-balance-text check box is kept as TradesVolumeCheckBox, and its picker
            // as TradesVolumeColorPicker.
            tradesVolumeCheckBox.Text = RibbonTPO.InitialBalanceText();
            levels.TradesVolumeCheckBox = tradesVolumeCheckBox;
            pocColorItem.Control = levels.TradesColorPicker;
            initialBalanceColorItem.Control = levels.TradesVolumeColorPicker;
            pocRow.SubItems.Add(pocColorItem);
            pocRow.SubItems.Add(levels.TradesCheckBox);
            initialBalanceRow.SubItems.Add(initialBalanceColorItem);
            initialBalanceRow.SubItems.Add(levels.TradesVolumeCheckBox);
            firstLevelsColumn.SubItems.Add(pocRow);
            firstLevelsColumn.SubItems.Add(initialBalanceRow);
            // The pickers of the first column call OnTradesAreaColorChanged and
            // OnTradesVolumeColorChanged, and the check boxes call OnTradesAreaChecked and
            // OnTradesVolumeChecked.
            levels.TradesColorPicker.SelectedColorChanged += new System.EventHandler(levels.OnTradesAreaColorChanged);
            levels.TradesVolumeColorPicker.SelectedColorChanged += new System.EventHandler(levels.OnTradesVolumeColorChanged);
            levels.TradesCheckBox.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(levels.OnTradesAreaChecked);
            levels.TradesVolumeCheckBox.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(levels.OnTradesVolumeChecked);
            ChartHost.PocColorPicker = levels.TradesColorPicker;
            ChartHost.InitialBalanceColorPicker = levels.TradesVolumeColorPicker;
            // ChartHost.ShowMarkersCheck receives the POC-text check box and
            // ChartHost.ShowPocCheck receives the initial-balance-text check box. Both sides need
            // updating together if these rows are rearranged.
            ChartHost.ShowMarkersCheck = levels.TradesCheckBox;
            ChartHost.ShowPocCheck = levels.TradesVolumeCheckBox;

            // The second column follows the same pattern, with a value-area-lines row and a
            // single-prints row.
            DevComponents.DotNetBar.ItemContainer secondLevelsColumn = new DevComponents.DotNetBar.ItemContainer();
            secondLevelsColumn.ItemSpacing = 4;
            secondLevelsColumn.LayoutOrientation = eOrientation.Vertical;
            DevComponents.DotNetBar.ItemContainer valueAreaLinesRow = new DevComponents.DotNetBar.ItemContainer();
            valueAreaLinesRow.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer singlePrintsRow = new DevComponents.DotNetBar.ItemContainer();
            singlePrintsRow.ItemSpacing = 4;
            DevComponents.DotNetBar.ControlContainerItem valueAreaLinesColorItem = new DevComponents.DotNetBar.ControlContainerItem();
            valueAreaLinesColorItem.Visible = true;
            DevComponents.DotNetBar.ControlContainerItem singlePrintsColorItem = new DevComponents.DotNetBar.ControlContainerItem();
            singlePrintsColorItem.Visible = true;
            DevComponents.DotNetBar.ColorPickerButton raceColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            raceColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            raceColorPicker.Visible = true;
            raceColorPicker.Size = new Size(37, 23);
            raceColorPicker.AccessibleRole = AccessibleRole.PushButton;
            raceColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            raceColorPicker.Image = RibbonTPOImages.ColorImage();
            // The value-area-lines picker is stored as levels.ColorPicker, and its check box as
            // RaceCheckBox.
            levels.ColorPicker = raceColorPicker;
            DevComponents.DotNetBar.CheckBoxItem raceCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            raceCheckBox.Text = RibbonTPO.ValueAreaLinesText();
            levels.RaceCheckBox = raceCheckBox;
            DevComponents.DotNetBar.ColorPickerButton openingColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            openingColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            openingColorPicker.Visible = true;
            openingColorPicker.Size = new Size(37, 23);
            openingColorPicker.AccessibleRole = AccessibleRole.PushButton;
            openingColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            openingColorPicker.Image = RibbonTPOImages.ColorImage();
            // The single-prints picker and check box become OpeningColorPicker and
            // OpeningCheckBox.
            levels.OpeningColorPicker = openingColorPicker;
            DevComponents.DotNetBar.CheckBoxItem openingCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            openingCheckBox.Text = RibbonTPO.SinglePrintsText();
            levels.OpeningCheckBox = openingCheckBox;
            valueAreaLinesColorItem.Control = levels.ColorPicker;
            singlePrintsColorItem.Control = levels.OpeningColorPicker;
            valueAreaLinesRow.SubItems.Add(valueAreaLinesColorItem);
            valueAreaLinesRow.SubItems.Add(levels.RaceCheckBox);
            singlePrintsRow.SubItems.Add(singlePrintsColorItem);
            singlePrintsRow.SubItems.Add(levels.OpeningCheckBox);
            secondLevelsColumn.SubItems.Add(valueAreaLinesRow);
            secondLevelsColumn.SubItems.Add(singlePrintsRow);
            // Value-area-lines changes go to OnRaceColorChanged and OnRaceChecked. Single-prints
            // changes go to OnOpeningColorChanged and OnOpeningRangeChanged.
            levels.ColorPicker.SelectedColorChanged += new System.EventHandler(levels.OnRaceColorChanged);
            levels.OpeningColorPicker.SelectedColorChanged += new System.EventHandler(levels.OnOpeningColorChanged);
            levels.RaceCheckBox.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(levels.OnRaceChecked);
            levels.OpeningCheckBox.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(levels.OnOpeningRangeChanged);
            // ChartHost stores the value-area-lines picker as InitialBalanceColor, the
            // single-prints picker as OpenRangeColorPicker, and their check boxes as
            // ShowValueAreaCheck and ShowSinglePrintCheck.
            ChartHost.InitialBalanceColor = levels.ColorPicker;
            ChartHost.OpenRangeColorPicker = levels.OpeningColorPicker;
            ChartHost.ShowValueAreaCheck = levels.RaceCheckBox;
            ChartHost.ShowSinglePrintCheck = levels.OpeningCheckBox;

            // The third column stacks the three opening-range buttons vertically, without rows.
            DevComponents.DotNetBar.ItemContainer openingRangeColumn = new DevComponents.DotNetBar.ItemContainer();
            openingRangeColumn.ItemSpacing = 4;
            openingRangeColumn.LayoutOrientation = eOrientation.Vertical;
            DevComponents.DotNetBar.ButtonItem openingRangeNoneButton = new DevComponents.DotNetBar.ButtonItem();
            openingRangeNoneButton.Text = RibbonTPO.OpeningRangeNoneText();
            openingRangeNoneButton.ButtonStyle = eButtonStyle.ImageAndText;
            openingRangeNoneButton.ImagePosition = eImagePosition.Left;
            openingRangeNoneButton.Image = RibbonTPOImages.NoneImage();
            openingRangeNoneButton.HoverImage = RibbonTPOImages.NoneHoverImage();
            // The handler's names do not follow the button texts: ShowItem holds the None button,
            // HideItem the Up button and RaceItem the Both button.
            levels.ShowItem = openingRangeNoneButton;
            DevComponents.DotNetBar.ButtonItem openingRangeUpButton = new DevComponents.DotNetBar.ButtonItem();
            openingRangeUpButton.Text = RibbonTPO.OpeningRangeUpText();
            openingRangeUpButton.ButtonStyle = eButtonStyle.ImageAndText;
            openingRangeUpButton.ImagePosition = eImagePosition.Left;
            openingRangeUpButton.Image = RibbonTPOImages.UpImage();
            openingRangeUpButton.HoverImage = RibbonTPOImages.UpHoverImage();
            levels.HideItem = openingRangeUpButton;
            DevComponents.DotNetBar.ButtonItem openingRangeBothButton = new DevComponents.DotNetBar.ButtonItem();
            openingRangeBothButton.Text = RibbonTPO.OpeningRangeBothText();
            openingRangeBothButton.ButtonStyle = eButtonStyle.ImageAndText;
            openingRangeBothButton.ImagePosition = eImagePosition.Left;
            openingRangeBothButton.Image = RibbonTPOImages.BothImage();
            openingRangeBothButton.HoverImage = RibbonTPOImages.BothHoverImage();
            levels.RaceItem = openingRangeBothButton;
            openingRangeColumn.SubItems.Add(levels.ShowItem);
            openingRangeColumn.SubItems.Add(levels.HideItem);
            openingRangeColumn.SubItems.Add(levels.RaceItem);
            // Clicks route as follows: None calls OnOpeningRangeDisabled, Up calls
            // OnOpeningRangeEnabled, and Both calls OnRaceOpeningRangeSelected.
            levels.ShowItem.Click += new System.EventHandler(levels.OnOpeningRangeDisabled);
            levels.HideItem.Click += new System.EventHandler(levels.OnOpeningRangeEnabled);
            levels.RaceItem.Click += new System.EventHandler(levels.OnRaceOpeningRangeSelected);
            // ChartHost exposes these three buttons under the names their texts suggest: None, Up
            // and Both.
            ChartHost.OpeningRangeNoneItem = levels.ShowItem;
            ChartHost.OpeningRangeUpItem = levels.HideItem;
            ChartHost.OpeningRangeBothItem = levels.RaceItem;
            // The columns are added from left to right: first, second, then opening range.
            levelsContainer.SubItems.Add(firstLevelsColumn);
            levelsContainer.SubItems.Add(secondLevelsColumn);
            levelsContainer.SubItems.Add(openingRangeColumn);
            colorsBar.Items.Add(levelsContainer);

            ChartResources volume = new ChartResources();
            // This handler gets the form through its lowercase owner field, not a Form property
            // like the other handlers.
            volume.owner = this;
            DevComponents.DotNetBar.ItemContainer volumeContainer = new DevComponents.DotNetBar.ItemContainer();
            volumeContainer.ItemSpacing = 4;
            volumeContainer.TitlePosition = eTitlePosition.Top;
            volumeContainer.TitleVisible = true;
            volumeContainer.TitleText = RibbonTPO.VolumeTitleText();
            volumeContainer.LayoutOrientation = eOrientation.Vertical;
            volumeContainer.TitleStyle.BackColor = Color.DimGray;
            volumeContainer.TitleStyle.BorderBottom = eStyleBorderType.Solid;
            volumeContainer.TitleStyle.BorderColor = Color.Black;
            volumeContainer.TitleStyle.BorderLeft = eStyleBorderType.Solid;
            volumeContainer.TitleStyle.BorderRight = eStyleBorderType.Solid;
            volumeContainer.TitleStyle.BorderTop = eStyleBorderType.Solid;
            volumeContainer.TitleStyle.CornerType = eCornerType.Square;
            volumeContainer.TitleStyle.TextAlignment = eStyleTextAlignment.Center;
            volumeContainer.TitleStyle.TextColor = Color.White;
            DevComponents.DotNetBar.ButtonItem noVolumeButton = new DevComponents.DotNetBar.ButtonItem();
            noVolumeButton.Text = RibbonTPO.NoVolumeText();
            noVolumeButton.ButtonStyle = eButtonStyle.ImageAndText;
            noVolumeButton.ImagePosition = eImagePosition.Left;
            noVolumeButton.Image = RibbonTPOImages.NoVolumeImage();
            noVolumeButton.HoverImage = RibbonTPOImages.NoVolumeHoverImage();
            volume.VolumeItem = noVolumeButton;
            DevComponents.DotNetBar.ButtonItem volumeOverlayButton = new DevComponents.DotNetBar.ButtonItem();
            volumeOverlayButton.Text = RibbonTPO.VolumeOverlayText();
            volumeOverlayButton.ButtonStyle = eButtonStyle.ImageAndText;
            volumeOverlayButton.ImagePosition = eImagePosition.Left;
            // The overlay button reuses the reset images and the no-overlay button reuses the up
            // images, the same image methods called for the reset-template and opening-range-up
            // buttons.
            volumeOverlayButton.Image = RibbonTPOImages.ResetImage();
            volumeOverlayButton.HoverImage = RibbonTPOImages.ResetHoverImage();
            // The overlay button becomes VolumeOverlayItem and the no-overlay button becomes
            // VolumeResetItem.
            volume.VolumeOverlayItem = volumeOverlayButton;
            DevComponents.DotNetBar.ButtonItem volumeNoOverlayButton = new DevComponents.DotNetBar.ButtonItem();
            volumeNoOverlayButton.Text = RibbonTPO.VolumeNoOverlayText();
            volumeNoOverlayButton.ButtonStyle = eButtonStyle.ImageAndText;
            volumeNoOverlayButton.ImagePosition = eImagePosition.Left;
            volumeNoOverlayButton.Image = RibbonTPOImages.UpImage();
            volumeNoOverlayButton.HoverImage = RibbonTPOImages.UpHoverImage();
            volume.VolumeResetItem = volumeNoOverlayButton;
            // The no-volume button calls OnVolumeModeChanged, the overlay button calls
            // OnVolumeEnabled, and the no-overlay button calls OnVolumeOverlayChanged.
            volume.VolumeItem.Click += new System.EventHandler(volume.OnVolumeModeChanged);
            volume.VolumeOverlayItem.Click += new System.EventHandler(volume.OnVolumeEnabled);
            volume.VolumeResetItem.Click += new System.EventHandler(volume.OnVolumeOverlayChanged);
            volumeContainer.SubItems.Add(volume.VolumeItem);
            volumeContainer.SubItems.Add(volume.VolumeOverlayItem);
            volumeContainer.SubItems.Add(volume.VolumeResetItem);
            colorsBar.Items.Add(volumeContainer);
            // ChartHost keeps all three volume buttons under names matching their texts.
            ChartHost.NoVolumeItem = volume.VolumeItem;
            ChartHost.VolumeOverlayItem = volume.VolumeOverlayItem;
            ChartHost.VolumeNoOverlayItem = volume.VolumeResetItem;
            // The colors bar is the third bar added to the panel.
            tpoTab.Panel.Controls.Add(colorsBar);

            // ----- Templates bar -----
            DevComponents.DotNetBar.RibbonBar templatesBar = new DevComponents.DotNetBar.RibbonBar();
            templatesBar.LicenseKey = RibbonWatchlist.DecodeString(1162288599, 7, null);
            templatesBar.Text = RibbonTPO.TemplatesText();
            templatesBar.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer templatesContainer = new DevComponents.DotNetBar.ItemContainer();
            templatesContainer.ItemSpacing = 4;
            DevComponents.DotNetBar.ButtonItem templatesButton = new DevComponents.DotNetBar.ButtonItem();
            templatesButton.Text = RibbonTPO.TemplatesText();
            templatesButton.ImagePosition = eImagePosition.Top;
            // The templates button has no Click handler of its own. AutoExpandOnClick makes a
            // click open its popup of four sub-items instead.
            templatesButton.AutoExpandOnClick = true;
            DevComponents.DotNetBar.ButtonItem saveTemplateButton = new DevComponents.DotNetBar.ButtonItem();
            saveTemplateButton.Text = RibbonTPO.SaveTemplateText();
            saveTemplateButton.ImagePosition = eImagePosition.Left;
            DevComponents.DotNetBar.ButtonItem loadTemplateButton = new DevComponents.DotNetBar.ButtonItem();
            loadTemplateButton.Text = RibbonTPO.LoadTemplateText();
            loadTemplateButton.ImagePosition = eImagePosition.Left;
            DevComponents.DotNetBar.ButtonItem sendChartButton = new DevComponents.DotNetBar.ButtonItem();
            sendChartButton.Text = RibbonTPO.SendChartText();
            sendChartButton.ImagePosition = eImagePosition.Left;
            // BeginGroup draws a separator above this entry in the popup, so save and load appear
            // as one group and send-chart and default appear as another.
            sendChartButton.BeginGroup = true;
            DevComponents.DotNetBar.ButtonItem defaultTemplateButton = new DevComponents.DotNetBar.ButtonItem();
            defaultTemplateButton.Text = RibbonTPO.DefaultTemplateText();
            defaultTemplateButton.ImagePosition = eImagePosition.Left;
            templatesButton.SubItems.Add(saveTemplateButton);
            templatesButton.SubItems.Add(loadTemplateButton);
            templatesButton.SubItems.Add(sendChartButton);
            templatesButton.SubItems.Add(defaultTemplateButton);
            // Each popup entry calls a separate form method: save, load, send chart and default
            // template.
            saveTemplateButton.Click += new System.EventHandler(OnTpoTemplateSave);
            loadTemplateButton.Click += new System.EventHandler(OnTpoTemplateLoad);
            sendChartButton.Click += new System.EventHandler(OnTpoChartSend);
            defaultTemplateButton.Click += new System.EventHandler(OnTpoDefaultTemplate);
            templatesContainer.SubItems.Add(templatesButton);
            templatesBar.Items.Add(templatesContainer);
            // The icons go on the parent templates button only; the popup entries get no images.
            templatesButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(6, null, typeof(TradesPanel), 1626914463), RibbonOpen.DecodeString(5, 1269780192, null)), true);
            templatesButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(7, null, typeof(NewsSearchContext), 1626914462), SoundSettingsPanel.DecodeString(2, 683073593, 14L, '\u0005')), true);
            tpoTab.Panel.Controls.Add(templatesBar);

            // ----- Analysis bar -----
            DevComponents.DotNetBar.RibbonBar analysisBar = new DevComponents.DotNetBar.RibbonBar();
            // The analysis bar holds three large buttons with images on top, each handled by a
            // form method.
            analysisBar.LicenseKey = RibbonWatchlist.DecodeString(1162288592, 0, null);
            analysisBar.Text = RibbonTPO.AnalysisBarText();
            analysisBar.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer analysisContainer = new DevComponents.DotNetBar.ItemContainer();
            analysisContainer.ItemSpacing = 4;
            DevComponents.DotNetBar.ButtonItem gridAnalysisButton = new DevComponents.DotNetBar.ButtonItem();
            gridAnalysisButton.Text = RibbonTPO.GridAnalysisText();
            gridAnalysisButton.ImagePosition = eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem imageSetButton = new DevComponents.DotNetBar.ButtonItem();
            imageSetButton.Text = RibbonTPO.ImageSetText();
            imageSetButton.ImagePosition = eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem exportChartButton = new DevComponents.DotNetBar.ButtonItem();
            exportChartButton.Text = RibbonTPO.ExportChartText();
            exportChartButton.ImagePosition = eImagePosition.Top;
            analysisContainer.SubItems.Add(gridAnalysisButton);
            analysisContainer.SubItems.Add(imageSetButton);
            analysisContainer.SubItems.Add(exportChartButton);
            // Grid analysis calls OnTpoGridAnalysis, image set calls OnTpoImageSet, and export
            // calls OnTpoChartExport.
            gridAnalysisButton.Click += new System.EventHandler(OnTpoGridAnalysis);
            imageSetButton.Click += new System.EventHandler(OnTpoImageSet);
            exportChartButton.Click += new System.EventHandler(OnTpoChartExport);
            analysisBar.Items.Add(analysisContainer);
            // Six Image.FromFile calls follow. A missing or unreadable file at any of them stops
            // the method before the tab is added to the ribbon.
            gridAnalysisButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(5, null, typeof(DataManagerVirtualBinder), 1626914460), RibbonIcebergStrategyWhatIf.DecodeString(8, 3L, 1538805982, 26)), true);
            gridAnalysisButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(7, null, typeof(SettingsPanel2.InputBinder), 1626914462), RibbonWatchlist.DecodeString(1162286508, 2, null)), true);
            imageSetButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(FormLayoutState), 1626914459), RibbonIcebergStrategyVolatilityCone.DecodeString(1, 655004643, null, null)), true);
            imageSetButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(1, null, typeof(RibbonMenuContext), 1626914456), brameDor.Forms.Subviews.CtlSettingsSpeech.DecodeString(775825037, 4L, 8)), true);
            exportChartButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(1, null, typeof(CointegrationMenuBinder), 1626914456), RibbonIcebergStrategyVolatilityCone.DecodeString(4, 655007489, null, null)), true);
            exportChartButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(1, null, typeof(RibbonIcebergStrategyComparison), 1626914456), brameDor.Forms.Subviews.CtlSettingsSpeech.DecodeString(775825494, 4L, 0)), true);
            tpoTab.Panel.Controls.Add(analysisBar);

            // ----- Images bar -----
            DevComponents.DotNetBar.RibbonBar imagesBar = new DevComponents.DotNetBar.RibbonBar();
            // The images bar uses the same LicenseKey helper call with the same arguments as the
            // templates bar.
            imagesBar.LicenseKey = RibbonWatchlist.DecodeString(1162288599, 7, null);
            imagesBar.Text = RibbonTPO.ImagesBarText();
            imagesBar.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer imagesContainer = new DevComponents.DotNetBar.ItemContainer();
            imagesContainer.ItemSpacing = 4;
            DevComponents.DotNetBar.ButtonItem imageFolderButton = new DevComponents.DotNetBar.ButtonItem();
            imageFolderButton.Text = RibbonTPO.ImageFolderText();
            imageFolderButton.ImagePosition = eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem reconnectButton = new DevComponents.DotNetBar.ButtonItem();
            reconnectButton.Text = RibbonTPO.ReconnectText();
            reconnectButton.ImagePosition = eImagePosition.Top;
            imagesContainer.SubItems.Add(imageFolderButton);
            imagesContainer.SubItems.Add(reconnectButton);
            // The folder button calls OnTpoImageFolderSave and the reconnect button calls
            // OnTpoFeedReconnect.
            imageFolderButton.Click += new System.EventHandler(OnTpoImageFolderSave);
            reconnectButton.Click += new System.EventHandler(OnTpoFeedReconnect);
            imagesBar.Items.Add(imagesContainer);
            // These are the last icon loads in the method; once they succeed, only the attachment
            // to ribbonControl remains.
            imageFolderButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(6, null, typeof(ChartCreationState), 1626914463), SoundSettingsPanel.DecodeString(4, 683075536, 1L, '\u0015')), true);
            imageFolderButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(3, null, typeof(ChartHelpers), 1626914458), RibbonChart.DecodeString(7, 2076729857, null)), true);
            reconnectButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(4, null, typeof(AppStartup), 1626914461), RibbonChart.DecodeString(7, 2076730739, null)), true);
            reconnectButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(3, null, typeof(LoadState), 1626914458), brameDor.Forms.FrmNotifyFeatureTriggerLevels.DecodeString(0, null, 352863455, null)), true);
            tpoTab.Panel.Controls.Add(imagesBar);

            // Until these two statements run, nothing built above appears in the ribbon. The panel
            // goes into ribbonControl.Controls so it can be displayed, and the tab goes into Items
            // so it can be selected. Both are added only after all six bars are complete.
            ribbonControl.Controls.Add(tpoTab.Panel);
            ribbonControl.Items.Add(tpoTab);
        }
    }

#pragma warning restore
}
