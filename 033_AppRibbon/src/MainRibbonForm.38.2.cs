/*
 * Builds one more ribbon tab and attaches it to the form's ribbon control. BuildRibbon2 creates
 * the tab and its panel and hands both to BuildRibbonBar. It then builds its own bar: a titled
 * group with two oscillator buttons, a titled group with six reference buttons in two columns of
 * three, and a crosshair button. Each button belongs to a small handler object (ButtonGroupState,
 * MenuItemSet, CrosshairToggleHandler) whose Owner is this form and whose methods are wired to the
 * button's Click event. The same button instances, the tab and the reference group are also stored
 * on AlertPanel so that code can reach them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Takes no input and returns nothing; all its work is building controls and adding them to
        /// ribbonControl. If Image.FromFile throws (for example FileNotFoundException for a missing
        /// image), the method stops after AlertPanel already holds the tab and buttons but before
        /// the tab is added to the ribbon.
        /// </summary>
        private void BuildRibbon2()
        {
            string baseDirectory;
            RibbonTabItem volatilityTab;
            RibbonBar volatilityBar;
            ItemContainer rootContainer;
            ItemContainer oscillatorContainer;
            ItemContainer referenceContainer;
            ButtonGroupState oscillatorState;
            ItemContainer oscillatorItems;
            MenuItemSet referenceState;
            ItemContainer referenceItemsTop;
            ItemContainer referenceItemsBottom;
            CrosshairToggleHandler crosshairState;
            // Read once and used twice: passed to BuildRibbonBar and used as the root for the two
            // crosshair image paths.
            baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            volatilityTab = new RibbonTabItem
            {
                Text = RibbonIcebergStrategyVolatilityIndex.TabText,
                Style = eDotNetBarStyle.OfficeMobile2014
            };
            // AlertPanel gets the form and the tab before any items exist, so it keeps them even
            // if a later step throws.
            this.AlertPanel.StrategyForm = this;
            this.AlertPanel.VolatilityTab = volatilityTab;
            // The panel fills the tab; volatilityBar is added to its Controls only near the end of
            // the method.
            volatilityTab.Panel = new RibbonPanel
            {
                Dock = DockStyle.Fill
            };
            // Runs before volatilityBar is created, so anything it places on the tab's panel is
            // added ahead of this method's bar.
            BuildRibbonBar(this, volatilityTab, baseDirectory, true, false, false);
            // LicenseKey takes whatever frmStrategySettings.DecodeString returns for these
            // arguments.
            volatilityBar = new RibbonBar
            {
                LicenseKey = frmStrategySettings.DecodeString(10, 2, 182111300, null),
                Text = RibbonIcebergStrategyVolatilityIndex.BarText,
                TabIndex = 4
            };
            // Outer row of the bar; no orientation is set here, unlike the inner button columns,
            // which are set to Vertical explicitly.
            rootContainer = new ItemContainer
            {
                ItemSpacing = 4
            };
            // MultiLine lets the group hold more than one line of items under its top title; the
            // title is the resource text with a DecodeString result appended.
            oscillatorContainer = new ItemContainer
            {
                ItemSpacing = 1,
                TitlePosition = eTitlePosition.Top,
                MultiLine = true,
                TitleText = RibbonIcebergStrategyVolatilityIndex.OscillatorTitle + RibbonIcebergIVCompare.DecodeString(4, 9, 2046528368, 2)
            };
            // Same layout as the oscillator group; only the resource text and DecodeString
            // arguments for the title differ.
            referenceContainer = new ItemContainer
            {
                ItemSpacing = 1,
                TitlePosition = eTitlePosition.Top,
                MultiLine = true,
                TitleText = RibbonIcebergStrategyVolatilityIndex.ReferenceTitle + RibbonIcebergIVCompare.DecodeString(3, 15, 2046528375, 6)
            };
            // Both group titles get solid borders on all four sides, rounded corners and centred
            // text; only the three colours, taken from the lookup calls, differ between the
            // groups.
            oscillatorContainer.TitleStyle.BackColor = ResourceLookup.GetColor('̒', 'ͫ');
            oscillatorContainer.TitleStyle.BorderBottom = eStyleBorderType.Solid;
            oscillatorContainer.TitleStyle.BorderColor = Program.ResolveColor(656, 660);
            oscillatorContainer.TitleStyle.BorderLeft = eStyleBorderType.Solid;
            oscillatorContainer.TitleStyle.BorderRight = eStyleBorderType.Solid;
            oscillatorContainer.TitleStyle.BorderTop = eStyleBorderType.Solid;
            oscillatorContainer.TitleStyle.CornerType = eCornerType.Rounded;
            oscillatorContainer.TitleStyle.TextAlignment = eStyleTextAlignment.Center;
            oscillatorContainer.TitleStyle.TextColor = frmMain.GetColor(702, 731);
            referenceContainer.TitleStyle.BackColor = ResourceLookup.GetColor('Ɲ', 'Ǥ');
            referenceContainer.TitleStyle.BorderBottom = eStyleBorderType.Solid;
            referenceContainer.TitleStyle.BorderColor = Program.ResolveColor(868, 864);
            referenceContainer.TitleStyle.BorderLeft = eStyleBorderType.Solid;
            referenceContainer.TitleStyle.BorderRight = eStyleBorderType.Solid;
            referenceContainer.TitleStyle.BorderTop = eStyleBorderType.Solid;
            referenceContainer.TitleStyle.CornerType = eCornerType.Rounded;
            referenceContainer.TitleStyle.TextAlignment = eStyleTextAlignment.Center;
            referenceContainer.TitleStyle.TextColor = frmMain.GetColor(995, 902);
            // Add order sets the left-to-right order: oscillator group, reference group, then the
            // crosshair button added further down.
            rootContainer.SubItems.Add(oscillatorContainer);
            rootContainer.SubItems.Add(referenceContainer);
            // Only the reference group is exposed on AlertPanel; the oscillator group is reachable
            // only through rootContainer.
            AlertPanel.VolatilityContainer = referenceContainer;
            volatilityBar.Items.Add(rootContainer);
            // Holds the two oscillator buttons so its click handlers can act on them with this
            // form as Owner.
            oscillatorState = new ButtonGroupState
            {
                Owner = this
            };
            // Vertical column, so the two oscillator buttons stack one above the other.
            oscillatorItems = new ItemContainer
            {
                ItemSpacing = 1,
                LayoutOrientation = eOrientation.Vertical
            };
            oscillatorContainer.SubItems.Add(oscillatorItems);
            // VolatilityItem shows the "off" text and, through the Click wiring below, calls
            // OnOscillatorMenuEnabled; OscillatorItem shows the "on" text and calls
            // OnOscillatorMenuDisabled.
            oscillatorState.VolatilityItem = new ButtonItem
            {
                Text = RibbonIcebergStrategyVolatilityIndex.OscillatorOffText,
                ImagePosition = eImagePosition.Left,
                ButtonStyle = eButtonStyle.ImageAndText
            };
            oscillatorState.OscillatorItem = new ButtonItem
            {
                Text = RibbonIcebergStrategyVolatilityIndex.OscillatorOnText,
                ImagePosition = eImagePosition.Left,
                ButtonStyle = eButtonStyle.ImageAndText
            };
            // Both buttons share the same normal and hover images; only their text tells them
            // apart.
            oscillatorState.VolatilityItem.Image = frmMainImages.OptionImage;
            oscillatorState.VolatilityItem.HoverImage = frmMainImages.OptionHoverImage;
            oscillatorState.OscillatorItem.Image = frmMainImages.OptionImage;
            oscillatorState.OscillatorItem.HoverImage = frmMainImages.OptionHoverImage;
            oscillatorItems.SubItems.Add(oscillatorState.VolatilityItem);
            oscillatorItems.SubItems.Add(oscillatorState.OscillatorItem);
            // AlertPanel holds the same instances that sit in the ribbon, not copies.
            AlertPanel.OscillatorOffItem = oscillatorState.VolatilityItem;
            AlertPanel.OscillatorOnItem = oscillatorState.OscillatorItem;
            // Handlers are attached only after both buttons are in the container and registered on
            // AlertPanel.
            oscillatorState.VolatilityItem.Click += oscillatorState.OnOscillatorMenuEnabled;
            oscillatorState.OscillatorItem.Click += oscillatorState.OnOscillatorMenuDisabled;
            // Holds all six reference buttons; each has its own click handler on this object.
            referenceState = new MenuItemSet
            {
                Owner = this
            };
            // Two vertical columns inside the reference group: the top one takes Zero, One and
            // Two, the bottom one Three, Four and Five.
            referenceItemsTop = new ItemContainer
            {
                ItemSpacing = 1,
                LayoutOrientation = eOrientation.Vertical
            };
            referenceItemsBottom = new ItemContainer
            {
                ItemSpacing = 1,
                LayoutOrientation = eOrientation.Vertical
            };
            referenceContainer.SubItems.Add(referenceItemsTop);
            referenceContainer.SubItems.Add(referenceItemsBottom);
            // The six reference buttons are built the same way; only the resource text and the
            // Click handler differ.
            referenceState.ReferenceZeroItem = new ButtonItem
            {
                Text = RibbonIcebergStrategyVolatilityIndex.ReferenceZeroText,
                ImagePosition = eImagePosition.Left,
                ButtonStyle = eButtonStyle.ImageAndText
            };
            referenceState.ReferenceOneItem = new ButtonItem
            {
                Text = RibbonIcebergStrategyVolatilityIndex.ReferenceOneText,
                ImagePosition = eImagePosition.Left,
                ButtonStyle = eButtonStyle.ImageAndText
            };
            referenceState.ReferenceTwoItem = new ButtonItem
            {
                Text = RibbonIcebergStrategyVolatilityIndex.ReferenceTwoText,
                ImagePosition = eImagePosition.Left,
                ButtonStyle = eButtonStyle.ImageAndText
            };
            // All six share one normal image and one hover image.
            referenceState.ReferenceZeroItem.Image = frmMainImages.ReferenceImage;
            referenceState.ReferenceZeroItem.HoverImage = frmMainImages.ReferenceHoverImage;
            referenceState.ReferenceOneItem.Image = frmMainImages.ReferenceImage;
            referenceState.ReferenceOneItem.HoverImage = frmMainImages.ReferenceHoverImage;
            referenceState.ReferenceTwoItem.Image = frmMainImages.ReferenceImage;
            referenceState.ReferenceTwoItem.HoverImage = frmMainImages.ReferenceHoverImage;
            // Add order sets the top-to-bottom order within the column.
            referenceItemsTop.SubItems.Add(referenceState.ReferenceZeroItem);
            referenceItemsTop.SubItems.Add(referenceState.ReferenceOneItem);
            referenceItemsTop.SubItems.Add(referenceState.ReferenceTwoItem);
            referenceState.ReferenceThreeItem = new ButtonItem
            {
                Text = RibbonIcebergStrategyVolatilityIndex.ReferenceThreeText,
                ImagePosition = eImagePosition.Left,
                ButtonStyle = eButtonStyle.ImageAndText
            };
            referenceState.ReferenceFourItem = new ButtonItem
            {
                Text = RibbonIcebergStrategyVolatilityIndex.ReferenceFourText,
                ImagePosition = eImagePosition.Left,
                ButtonStyle = eButtonStyle.ImageAndText
            };
            referenceState.ReferenceFiveItem = new ButtonItem
            {
                Text = RibbonIcebergStrategyVolatilityIndex.ReferenceFiveText,
                ImagePosition = eImagePosition.Left,
                ButtonStyle = eButtonStyle.ImageAndText
            };
            referenceState.ReferenceThreeItem.Image = frmMainImages.ReferenceImage;
            referenceState.ReferenceThreeItem.HoverImage = frmMainImages.ReferenceHoverImage;
            referenceState.ReferenceFourItem.Image = frmMainImages.ReferenceImage;
            referenceState.ReferenceFourItem.HoverImage = frmMainImages.ReferenceHoverImage;
            referenceState.ReferenceFiveItem.Image = frmMainImages.ReferenceImage;
            referenceState.ReferenceFiveItem.HoverImage = frmMainImages.ReferenceHoverImage;
            referenceItemsBottom.SubItems.Add(referenceState.ReferenceThreeItem);
            referenceItemsBottom.SubItems.Add(referenceState.ReferenceFourItem);
            referenceItemsBottom.SubItems.Add(referenceState.ReferenceFiveItem);
            // Each of the six buttons is also stored under the matching AlertPanel property.
            AlertPanel.ReferenceZeroItem = referenceState.ReferenceZeroItem;
            AlertPanel.ReferenceOneItem = referenceState.ReferenceOneItem;
            AlertPanel.ReferenceTwoItem = referenceState.ReferenceTwoItem;
            AlertPanel.ReferenceThreeItem = referenceState.ReferenceThreeItem;
            AlertPanel.ReferenceFourItem = referenceState.ReferenceFourItem;
            AlertPanel.ReferenceFiveItem = referenceState.ReferenceFiveItem;
            // One handler per button, matched by name, for example ReferenceThreeItem to
            // OnReferenceThree.
            referenceState.ReferenceZeroItem.Click += referenceState.OnReferenceZero;
            referenceState.ReferenceOneItem.Click += referenceState.OnReferenceOne;
            referenceState.ReferenceTwoItem.Click += referenceState.OnReferenceTwo;
            referenceState.ReferenceThreeItem.Click += referenceState.OnReferenceThree;
            referenceState.ReferenceFourItem.Click += referenceState.OnReferenceFour;
            referenceState.ReferenceFiveItem.Click += referenceState.OnReferenceFive;
            // Holds the crosshair button and applies its state on click.
            crosshairState = new CrosshairToggleHandler
            {
                Owner = this
            };
            // Image above the text; no ButtonStyle is set here, unlike the grouped buttons, so the
            // control's default style applies.
            crosshairState.CrosshairItem = new ButtonItem
            {
                Text = RibbonIcebergStrategyVolatilityIndex.CrosshairText,
                ImagePosition = eImagePosition.Top
            };
            // Added straight to rootContainer, outside both titled groups, so it sits after them
            // in the row.
            rootContainer.SubItems.Add(crosshairState.CrosshairItem);
            AlertPanel.CrosshairItem = crosshairState.CrosshairItem;
            // The path is the base directory joined with a folder name and a file name returned by
            // two DecodeString calls; true turns on embedded colour management. Image.FromFile
            // keeps the file locked while the image is alive.
            crosshairState.CrosshairItem.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(4, null, 826341463, 0L), RibbonIcebergPortfolio.DecodeString(45596811, null, 2)), true);
            // The hover image is loaded the same way from a second path; either load throws if its
            // file is missing.
            crosshairState.CrosshairItem.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(5, null, 826341462, 13L), ResourceLookup.DecodeString('Ê', 144713093, null, 5)), true);
            // Wired last, after both images are set.
            crosshairState.CrosshairItem.Click += crosshairState.ApplyCrosshairState;
            // The bar goes into the tab's panel; the panel goes into the ribbon's controls before
            // the tab joins the ribbon's items.
            volatilityTab.Panel.Controls.Add(volatilityBar);
            ribbonControl.Ribbon.Controls.Add(volatilityTab.Panel);
            ribbonControl.Ribbon.Items.Add(volatilityTab);
        }
    }
}
