/*
 * Builds one ribbon tab of the main form: a tab with a panel holding four ribbon bars, an apply
 * button, a periodicity selector, a contract selector and a three-row thresholds group. Each bar's
 * interactive items are wrapped in a small context object that has Owner set to this form and
 * whose handler methods are attached to the item's click or selection events. The tab, button and
 * combo boxes are also stored on AlertsList, so code outside this method reaches the same item
 * instances. The panel and tab are added to the ribbon control only at the very end, after every
 * bar has been filled.
 */
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Creates and attaches the tab in one pass. Each bar follows the same order: create the
        /// bar, build its containers and items, add the items to the containers, wire event
        /// handlers, then add the bar to the tab panel. Bars appear in the panel in the order they
        /// are added.
        /// </summary>
        private void BuildRibbon22()
        {
            // The value is cast through object to string, so a non-string result throws
            // InvalidCastException here, before any ribbon item exists. The string is the base
            // folder passed to BuildRibbonBar and used to build the apply button's image paths.
            string appFolder = (string)(object)WatchlistSettingsPanel.GetDomainValue<AppDomain>(TextBuilder.Decode('̜', 784), 'š', 267);

            RibbonTabItem hedgingTab = new RibbonTabItem();
            hedgingTab.Text = RibbonIcebergStrategyHedgingCharts.GetTabText();
            hedgingTab.Style = eDotNetBarStyle.StyleManagerControlled;
            // The tab is stored on AlertsList before its panel is attached, so anything reading
            // AlertsList.StrategyTab gets this same instance.
            AlertsList.StrategyTab = hedgingTab;
            RibbonPanel hedgingPanel = new RibbonPanel();
            hedgingPanel.Dock = DockStyle.Fill;
            hedgingTab.Panel = hedgingPanel;
            // Called only after hedgingTab.Panel is set, so the call receives a tab that already
            // has its panel.
            BuildRibbonBar(this, hedgingTab, appFolder, true, false, false);

            RibbonBar strategyBar = new RibbonBar();
            strategyBar.LicenseKey = frmStrategySettings.DecodeString(11, 6, 182111296, null);
            strategyBar.Text = RibbonIcebergStrategyHedgingCharts.GetStrategyBarText();
            strategyBar.ItemSpacing = 4;

            ButtonItemContext applyContext = new ButtonItemContext();
            applyContext.Owner = this;
            ItemContainer applyContainer = new ItemContainer();
            applyContainer.ItemSpacing = 4;
            // ImagePosition.Top places the image above the text, giving the button its tall look
            // in the bar.
            ButtonItem applyButton = new ButtonItem();
            applyButton.Text = RibbonIcebergStrategyHedgingCharts.GetApplyText();
            applyButton.ImagePosition = eImagePosition.Top;
            applyContext.Item = applyButton;
            applyContainer.SubItems.Add(applyContext.Item);
            strategyBar.Items.Add(applyContainer);
            // AlertsList holds the same ButtonItem that was added to the container, not a copy.
            AlertsList.ApplyButton = applyContext.Item;
            // Image.FromFile throws if the combined path does not exist or is not a valid image,
            // which aborts the rest of the build. The loaded image keeps its file open for as long
            // as it lives.
            applyContext.Item.Image = Image.FromFile(brameDor.Properties.Resources.Combine(appFolder, frmOptimizeParameter.DecodeString(2, null, 826341457, 12L), RibbonIcebergIVCompare.DecodeString(0, 12, 2046529376, 4)), true);
            applyContext.Item.HoverImage = Image.FromFile(brameDor.Properties.Resources.Combine(appFolder, frmOptimizeParameter.DecodeString(0, null, 826341459, 10L), frmMain_it.DecodeString(1083113082, 8, 3)), true);
            // Clicks go to applyContext.OnChanged, which can reach the form through the Owner set
            // above.
            applyContext.Item.Click += applyContext.OnChanged;
            hedgingTab.Panel.Controls.Add(strategyBar);

            RibbonBar settingsBar = new RibbonBar();
            settingsBar.LicenseKey = frmStrategySettings.DecodeString(7, 5, 182111299, null);
            settingsBar.Text = RibbonIcebergStrategyHedgingCharts.GetSettingsBarText();
            settingsBar.ItemSpacing = 4;

            ComboBoxContext periodicityContext = new ComboBoxContext();
            periodicityContext.Owner = this;
            ItemContainer settingsContainer = new ItemContainer();
            settingsContainer.ItemSpacing = 4;
            // Vertical layout stacks the spacer above the label and combo row.
            settingsContainer.LayoutOrientation = eOrientation.Vertical;
            ItemContainer settingsSpacer = new ItemContainer();
            settingsSpacer.ItemSpacing = 4;
            // The spacer's minimum height of 28 matches the label height, so the row below it sits
            // lower in the bar.
            settingsSpacer.MinimumSize = new Size(0, 28);
            ItemContainer periodicityRow = new ItemContainer();
            periodicityRow.ItemSpacing = 4;
            settingsContainer.SubItems.Add(settingsSpacer);
            settingsContainer.SubItems.Add(periodicityRow);
            settingsBar.Items.Add(settingsContainer);

            LabelItem periodicityLabel = new LabelItem();
            periodicityLabel.Text = RibbonIcebergStrategyHedgingCharts.GetPeriodicityLabel();
            periodicityLabel.Width = 100;
            periodicityLabel.Height = 28;
            // Far alignment right-aligns the label text against the combo beside it. Center
            // centers it vertically in the 28-pixel height.
            periodicityLabel.TextAlignment = StringAlignment.Far;
            periodicityLabel.TextLineAlignment = StringAlignment.Center;

            ComboBoxItem periodicityCombo = new ComboBoxItem();
            periodicityCombo.ComboWidth = 100;
            periodicityCombo.DropDownWidth = 100;
            // DropDownList lets the user pick only from the listed entries. Typed text is not
            // accepted.
            periodicityCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            periodicityContext.Combo = periodicityCombo;

            periodicityRow.SubItems.Add(periodicityLabel);
            periodicityRow.SubItems.Add(periodicityContext.Combo);

            // Ten entries are listed in increasing length: 1, 5, 10, 15 and 30 minutes, then 1, 2
            // and 4 hours, one day, one week. Each entry is a PeriodicityPair of unit and count.
            // No entry is selected here.
            periodicityContext.Combo.Items.Clear();
            periodicityContext.Combo.Items.Add(new PeriodicityPair(Periodicity.Minute, 1));
            periodicityContext.Combo.Items.Add(new PeriodicityPair(Periodicity.Minute, 5));
            periodicityContext.Combo.Items.Add(new PeriodicityPair(Periodicity.Minute, 10));
            periodicityContext.Combo.Items.Add(new PeriodicityPair(Periodicity.Minute, 15));
            periodicityContext.Combo.Items.Add(new PeriodicityPair(Periodicity.Minute, 30));
            periodicityContext.Combo.Items.Add(new PeriodicityPair(Periodicity.Hour, 1));
            periodicityContext.Combo.Items.Add(new PeriodicityPair(Periodicity.Hour, 2));
            periodicityContext.Combo.Items.Add(new PeriodicityPair(Periodicity.Hour, 4));
            periodicityContext.Combo.Items.Add(new PeriodicityPair(Periodicity.Day, 1));
            periodicityContext.Combo.Items.Add(new PeriodicityPair(Periodicity.Week, 1));

            AlertsList.PeriodicityComboBox = periodicityContext.Combo;
            // The handler is attached after the list is filled, so filling the list never raises
            // it.
            periodicityContext.Combo.SelectedIndexChanged += periodicityContext.OnChanged;
            hedgingTab.Panel.Controls.Add(settingsBar);

            RibbonBar contractBar = new RibbonBar();
            contractBar.LicenseKey = frmStrategySettings.DecodeString(4, 4, 182111298, null);
            contractBar.Text = RibbonIcebergStrategyHedgingCharts.GetContractBarText();
            contractBar.ItemSpacing = 4;

            // The contract bar repeats the spacer-over-row layout of the settings bar. The label
            // is narrower, 60 pixels, and the combo wider, 200 pixels.
            HedgingContractLegApplier contractContext = new HedgingContractLegApplier();
            contractContext.Owner = this;
            ItemContainer contractContainer = new ItemContainer();
            contractContainer.ItemSpacing = 4;
            contractContainer.LayoutOrientation = eOrientation.Vertical;
            ItemContainer contractSpacer = new ItemContainer();
            contractSpacer.ItemSpacing = 4;
            contractSpacer.MinimumSize = new Size(0, 28);
            ItemContainer contractRow = new ItemContainer();
            contractRow.ItemSpacing = 4;
            contractContainer.SubItems.Add(contractSpacer);
            contractContainer.SubItems.Add(contractRow);
            contractBar.Items.Add(contractContainer);

            LabelItem contractLabel = new LabelItem();
            contractLabel.Text = RibbonIcebergStrategyHedgingCharts.GetContractLabel();
            contractLabel.Width = 60;
            contractLabel.Height = 28;
            contractLabel.TextAlignment = StringAlignment.Far;
            contractLabel.TextLineAlignment = StringAlignment.Center;

            ComboBoxItem contractCombo = new ComboBoxItem();
            contractCombo.ComboWidth = 200;
            contractCombo.DropDownWidth = 200;
            contractCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            contractContext.Combo = contractCombo;

            contractRow.SubItems.Add(contractLabel);
            contractRow.SubItems.Add(contractContext.Combo);

            // No items are added to this combo in this method. It is published as
            // AlertsList.SecurityComboBox, through which it can be filled, and selection changes
            // go to contractContext.OnChanged.
            AlertsList.SecurityComboBox = contractContext.Combo;
            contractContext.Combo.SelectedIndexChanged += contractContext.OnChanged;
            hedgingTab.Panel.Controls.Add(contractBar);

            RibbonBar thresholdsBar = new RibbonBar();
            thresholdsBar.LicenseKey = frmStrategySettings.DecodeString(4, 8, 182111310, null);
            thresholdsBar.Text = RibbonIcebergStrategyHedgingCharts.GetThresholdsBarText();
            thresholdsBar.ItemSpacing = 4;

            // One applier object serves all three combos of this bar. Each combo gets its own
            // handler method on it.
            HedgingThresholdsApplier thresholdsContext = new HedgingThresholdsApplier();
            thresholdsContext.Owner = this;
            ItemContainer thresholdsContainer = new ItemContainer();
            thresholdsContainer.ItemSpacing = 4;
            thresholdsContainer.LayoutOrientation = eOrientation.Vertical;
            // Unlike the other settings bars, there is no spacer. The three rows, option, time
            // frame and bar count, stack vertically and fill the bar.
            ItemContainer optionRow = new ItemContainer();
            optionRow.ItemSpacing = 4;
            ItemContainer timeFrameRow = new ItemContainer();
            timeFrameRow.ItemSpacing = 4;
            ItemContainer barsRow = new ItemContainer();
            barsRow.ItemSpacing = 4;
            thresholdsContainer.SubItems.Add(optionRow);
            thresholdsContainer.SubItems.Add(timeFrameRow);
            thresholdsContainer.SubItems.Add(barsRow);
            thresholdsBar.Items.Add(thresholdsContainer);

            LabelItem optionLabel = new LabelItem();
            optionLabel.Text = RibbonIcebergStrategyHedgingCharts.GetOptionLabel();
            optionLabel.Width = 100;
            optionLabel.Height = 28;
            optionLabel.TextAlignment = StringAlignment.Far;
            optionLabel.TextLineAlignment = StringAlignment.Center;

            thresholdsContext.OptionCombo = new ComboBoxItem() { ComboWidth = 200, DropDownWidth = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            // The option combo is stored on AlertsList as AccountCombo. No items are added to it
            // here.
            AlertsList.AccountCombo = thresholdsContext.OptionCombo;
            optionRow.SubItems.Add(optionLabel);
            optionRow.SubItems.Add(thresholdsContext.OptionCombo);

            LabelItem timeFrameLabel = new LabelItem();
            // The time-frame label uses the same text source as the periodicity label in the
            // settings bar.
            timeFrameLabel.Text = RibbonIcebergStrategyHedgingCharts.GetPeriodicityLabel();
            timeFrameLabel.Width = 100;
            timeFrameLabel.Height = 28;
            timeFrameLabel.TextAlignment = StringAlignment.Far;
            timeFrameLabel.TextLineAlignment = StringAlignment.Center;

            thresholdsContext.TimeFrameCombo = new ComboBoxItem() { ComboWidth = 200, DropDownWidth = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            // The time-frame combo is stored on AlertsList as ModeCombo.
            AlertsList.ModeCombo = thresholdsContext.TimeFrameCombo;
            timeFrameRow.SubItems.Add(timeFrameLabel);
            timeFrameRow.SubItems.Add(thresholdsContext.TimeFrameCombo);

            // The time-frame combo gets the same ten periodicities as the settings bar, each as a
            // separate PeriodicityPair instance.
            thresholdsContext.TimeFrameCombo.Items.Clear();
            thresholdsContext.TimeFrameCombo.Items.Add(new PeriodicityPair(Periodicity.Minute, 1));
            thresholdsContext.TimeFrameCombo.Items.Add(new PeriodicityPair(Periodicity.Minute, 5));
            thresholdsContext.TimeFrameCombo.Items.Add(new PeriodicityPair(Periodicity.Minute, 10));
            thresholdsContext.TimeFrameCombo.Items.Add(new PeriodicityPair(Periodicity.Minute, 15));
            thresholdsContext.TimeFrameCombo.Items.Add(new PeriodicityPair(Periodicity.Minute, 30));
            thresholdsContext.TimeFrameCombo.Items.Add(new PeriodicityPair(Periodicity.Hour, 1));
            thresholdsContext.TimeFrameCombo.Items.Add(new PeriodicityPair(Periodicity.Hour, 2));
            thresholdsContext.TimeFrameCombo.Items.Add(new PeriodicityPair(Periodicity.Hour, 4));
            thresholdsContext.TimeFrameCombo.Items.Add(new PeriodicityPair(Periodicity.Day, 1));
            thresholdsContext.TimeFrameCombo.Items.Add(new PeriodicityPair(Periodicity.Week, 1));

            LabelItem barsLabel = new LabelItem();
            barsLabel.Text = RibbonIcebergStrategyHedgingCharts.GetBarsLabel();
            barsLabel.Width = 100;
            barsLabel.Height = 28;
            barsLabel.TextAlignment = StringAlignment.Far;
            barsLabel.TextLineAlignment = StringAlignment.Center;

            thresholdsContext.BarsCombo = new ComboBoxItem() { ComboWidth = 200, DropDownWidth = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            AlertsList.BarsCountComboBox = thresholdsContext.BarsCombo;
            barsRow.SubItems.Add(barsLabel);
            barsRow.SubItems.Add(thresholdsContext.BarsCombo);

            // The bar-count list holds eleven boxed int values, from 50 up to 5000. Handlers
            // reading a selection get an int back, not a string.
            thresholdsContext.BarsCombo.Items.Clear();
            thresholdsContext.BarsCombo.Items.Clear();
            thresholdsContext.BarsCombo.Items.Add(50);
            thresholdsContext.BarsCombo.Items.Add(100);
            thresholdsContext.BarsCombo.Items.Add(150);
            thresholdsContext.BarsCombo.Items.Add(200);
            thresholdsContext.BarsCombo.Items.Add(250);
            thresholdsContext.BarsCombo.Items.Add(500);
            thresholdsContext.BarsCombo.Items.Add(1000);
            thresholdsContext.BarsCombo.Items.Add(1500);
            thresholdsContext.BarsCombo.Items.Add(2000);
            thresholdsContext.BarsCombo.Items.Add(2500);
            thresholdsContext.BarsCombo.Items.Add(5000);

            // All three handlers are attached only after every list is filled, so no handler runs
            // during construction.
            thresholdsContext.OptionCombo.SelectedIndexChanged += thresholdsContext.ApplyThresholdsOption;
            thresholdsContext.TimeFrameCombo.SelectedIndexChanged += thresholdsContext.ApplyThresholdsTimeFrame;
            thresholdsContext.BarsCombo.SelectedIndexChanged += thresholdsContext.ApplyThresholdsBarsCount;
            hedgingTab.Panel.Controls.Add(thresholdsBar);

            // The panel is added to the ribbon's controls before the tab is added to its items, so
            // the tab's panel is already a child of the ribbon when the tab appears.
            ribbonControl.Ribbon.Controls.Add(hedgingTab.Panel);
            ribbonControl.Ribbon.Items.Add(hedgingTab);
        }
    }
}
