namespace App.Ribbon
{
    using DevComponents.DotNetBar;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void BuildRibbon9()
        {
            object basePath = OrderConfirmationOptions.Ⴗ<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႷ(743, '˪'), 758, 748);
            RibbonTabItem tab = new RibbonTabItem();
            tab.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႼႤ();
            tab.Style = eDotNetBarStyle.OfficeMobile2014;
            this.HedgingTabPanel.StrategyTab = tab;
            RibbonPanel tabPanel = new RibbonPanel();
            tabPanel.Dock = DockStyle.Fill;
            tab.Panel = tabPanel;
            BuildRibbonTab(this, tab, basePath as string, true, false, false);

            // Order bar
            RibbonBar orderBar = new RibbonBar();
            brameDor.DataManagerExt.ႭႷ<RibbonBar, string>(orderBar, ResourceLookup.Ⴐ(12, typeof(MainRibbonForm.FirstRibbonState), 4, 1178898568), 559, 589);
            brameDor.MainWindowWorkspace.Ⴅ<Control, string>(orderBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႰႼ(), 'Ā', 'Ŝ');
            ThemeSettingsControl.SetRibbonItemSpacing<RibbonBar>(orderBar, 4, 'Ʉ', 542);
            ButtonHolder buttonHolder = new ButtonHolder();
            buttonHolder.Owner = this;
            ItemContainer orderContainer = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(orderContainer, 4, 728, 756);
            ButtonItem orderButton = new ButtonItem();
            orderButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႷႨ();
            orderButton.ImagePosition = eImagePosition.Top;
            buttonHolder.Button = orderButton;
            ((BaseItem) orderContainer).SubItems.Add(buttonHolder.Button);
            orderBar.Items.Add(orderContainer);
            this.HedgingTabPanel.OrderButton = buttonHolder.Button;
            brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႨ<ButtonItem, Image>(buttonHolder.Button, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath as string, brameDor.Resources.Forms.frmMain.Ⴍ('K', 869900176, 0), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560581, null, 6), 1000, 'Ϸ'), true, '͞', 821), 371, 'Ÿ');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႭ<ButtonItem, Image>(buttonHolder.Button, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath as string, brameDor.Resources.Forms.frmMain.Ⴍ('\u008F', 869900181, 5), brameDor.Resources.Forms.frmMain.Ⴍ('\n', 869898584, 0), 604, 'Ƀ'), true, '\u0088', 227), 138, 253);
            buttonHolder.Button.Click += new EventHandler(buttonHolder.OnHedgeToggled);
            tab.Panel.Controls.Add(orderBar);

            // Delta time frame bar
            RibbonBar deltaBar = new RibbonBar();
            brameDor.DataManagerExt.ႭႷ<RibbonBar, string>(deltaBar, ResourceLookup.Ⴐ(9, typeof(ControlLookup), 2, 1178898574), 220, 190);
            brameDor.MainWindowWorkspace.Ⴅ<Control, string>(deltaBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႷႣ(), 'N', '\u0012');
            ThemeSettingsControl.SetRibbonItemSpacing<RibbonBar>(deltaBar, 4, 'Ǽ', 422);
            DeltaTimeFrameClosure deltaClosure = new DeltaTimeFrameClosure();
            deltaClosure.Owner = this;
            ItemContainer deltaContainer = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(deltaContainer, 4, 497, 477);
            deltaContainer.LayoutOrientation = eOrientation.Vertical;
            ItemContainer deltaSpacer = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(deltaSpacer, 4, 139, 167);
            deltaSpacer.MinimumSize = new Size(0, 28);
            ItemContainer deltaRow = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(deltaRow, 4, 511, 467);
            ((BaseItem) deltaContainer).SubItems.Add(deltaSpacer);
            ((BaseItem) deltaContainer).SubItems.Add(deltaRow);
            deltaBar.Items.Add(deltaContainer);
            LabelItem deltaLabel = new LabelItem();
            ((BaseItem) deltaLabel).Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႨႼ();
            deltaLabel.Width = 100;
            deltaLabel.Height = 28;
            deltaLabel.TextAlignment = StringAlignment.Far;
            deltaLabel.TextLineAlignment = StringAlignment.Center;
            ComboBoxItem deltaCombo = new ComboBoxItem();
            deltaCombo.ComboWidth = 100;
            deltaCombo.DropDownWidth = 100;
            deltaCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            deltaClosure.TimeFrameItem = deltaCombo;
            ((BaseItem) deltaRow).SubItems.Add(deltaLabel);
            ((BaseItem) deltaRow).SubItems.Add(deltaClosure.TimeFrameItem);
            deltaClosure.TimeFrameItem.Items.Clear();
            deltaClosure.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 1));
            deltaClosure.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 5));
            deltaClosure.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 10));
            deltaClosure.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 15));
            deltaClosure.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 30));
            deltaClosure.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hour, 1));
            deltaClosure.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hour, 2));
            deltaClosure.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hour, 4));
            deltaClosure.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Day, 1));
            deltaClosure.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Week, 1));
            this.HedgingTabPanel.FirstStrategyCombo = deltaClosure.TimeFrameItem;
            deltaClosure.TimeFrameItem.SelectedIndexChanged += new EventHandler(deltaClosure.OnDeltaTimeFrameChanged);
            tab.Panel.Controls.Add(deltaBar);

            // Contracts bar
            RibbonBar contractsBar = new RibbonBar();
            brameDor.DataManagerExt.ႭႷ<RibbonBar, string>(contractsBar, ResourceLookup.Ⴐ(14, typeof(MainRibbonForm.ClearBarsRunner), 5, 1178898569), 855, 821);
            brameDor.MainWindowWorkspace.Ⴅ<Control, string>(contractsBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႰႣ(), 'Ο', 'σ');
            ThemeSettingsControl.SetRibbonItemSpacing<RibbonBar>(contractsBar, 4, 'Ǯ', 436);
            ComboContext contractsClosure = new ComboContext();
            contractsClosure.Owner = this;
            ItemContainer contractsContainer = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(contractsContainer, 4, 644, 680);
            contractsContainer.LayoutOrientation = eOrientation.Vertical;
            ItemContainer contractsSpacer = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(contractsSpacer, 4, 227, 207);
            contractsSpacer.MinimumSize = new Size(0, 28);
            ItemContainer contractsRow = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(contractsRow, 4, 508, 464);
            ((BaseItem) contractsContainer).SubItems.Add(contractsSpacer);
            ((BaseItem) contractsContainer).SubItems.Add(contractsRow);
            contractsBar.Items.Add(contractsContainer);
            LabelItem contractsLabel = new LabelItem();
            ((BaseItem) contractsLabel).Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႨႰ();
            contractsLabel.Width = 60;
            contractsLabel.Height = 28;
            contractsLabel.TextAlignment = StringAlignment.Far;
            contractsLabel.TextLineAlignment = StringAlignment.Center;
            ComboBoxItem contractsCombo = new ComboBoxItem();
            contractsCombo.ComboWidth = 200;
            contractsCombo.DropDownWidth = 200;
            contractsCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            contractsClosure.ContractsItem = contractsCombo;
            ((BaseItem) contractsRow).SubItems.Add(contractsLabel);
            ((BaseItem) contractsRow).SubItems.Add(contractsClosure.ContractsItem);
            this.HedgingTabPanel.SecondStrategyCombo = contractsClosure.ContractsItem;
            contractsClosure.ContractsItem.SelectedIndexChanged += new EventHandler(contractsClosure.OnContractsLegChanged);
            tab.Panel.Controls.Add(contractsBar);

            // Thresholds bar
            RibbonBar thresholdsBar = new RibbonBar();
            brameDor.DataManagerExt.ႭႷ<RibbonBar, string>(thresholdsBar, ResourceLookup.Ⴐ(8, typeof(MainRibbonForm.IgnoreSessionsHandler), 6, 1178898570), 937, 971);
            brameDor.MainWindowWorkspace.Ⴅ<Control, string>(thresholdsBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႨႣ(), 'Ŭ', 'İ');
            ThemeSettingsControl.SetRibbonItemSpacing<RibbonBar>(thresholdsBar, 4, 'ț', 577);
            IntervalContext intervalContext = new IntervalContext();
            intervalContext.Owner = this;
            ItemContainer thresholdsContainer = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(thresholdsContainer, 4, 141, 161);
            thresholdsContainer.LayoutOrientation = eOrientation.Vertical;
            ItemContainer optionRow = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(optionRow, 4, 42, 6);
            ItemContainer timeFrameRow = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(timeFrameRow, 4, 898, 942);
            ItemContainer barsRow = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(barsRow, 4, 205, 225);
            ((BaseItem) thresholdsContainer).SubItems.Add(optionRow);
            ((BaseItem) thresholdsContainer).SubItems.Add(timeFrameRow);
            ((BaseItem) thresholdsContainer).SubItems.Add(barsRow);
            thresholdsBar.Items.Add(thresholdsContainer);

            LabelItem optionLabel = new LabelItem();
            ((BaseItem) optionLabel).Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႨႥ();
            optionLabel.Width = 100;
            optionLabel.Height = 28;
            optionLabel.TextAlignment = StringAlignment.Far;
            optionLabel.TextLineAlignment = StringAlignment.Center;
            intervalContext.OptionItem = new ComboBoxItem() { ComboWidth = 200, DropDownWidth = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            this.HedgingTabPanel.OptionCombo = intervalContext.OptionItem;
            ((BaseItem) optionRow).SubItems.Add(optionLabel);
            ((BaseItem) optionRow).SubItems.Add(intervalContext.OptionItem);

            LabelItem timeFrameLabel = new LabelItem();
            ((BaseItem) timeFrameLabel).Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႨႼ();
            timeFrameLabel.Width = 100;
            timeFrameLabel.Height = 28;
            timeFrameLabel.TextAlignment = StringAlignment.Far;
            timeFrameLabel.TextLineAlignment = StringAlignment.Center;
            intervalContext.TimeFrameItem = new ComboBoxItem() { ComboWidth = 200, DropDownWidth = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            this.HedgingTabPanel.FourthStrategyCombo = intervalContext.TimeFrameItem;
            ((BaseItem) timeFrameRow).SubItems.Add(timeFrameLabel);
            ((BaseItem) timeFrameRow).SubItems.Add(intervalContext.TimeFrameItem);
            intervalContext.TimeFrameItem.Items.Clear();
            intervalContext.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 1));
            intervalContext.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 5));
            intervalContext.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 10));
            intervalContext.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 15));
            intervalContext.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 30));
            intervalContext.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hour, 1));
            intervalContext.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hour, 2));
            intervalContext.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hour, 4));
            intervalContext.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Day, 1));
            intervalContext.TimeFrameItem.Items.Add((object) new DataFeed.PeriodicityPair(DataFeed.Periodicity.Week, 1));

            LabelItem barsLabel = new LabelItem();
            ((BaseItem) barsLabel).Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႷႰ();
            barsLabel.Width = 100;
            barsLabel.Height = 28;
            barsLabel.TextAlignment = StringAlignment.Far;
            barsLabel.TextLineAlignment = StringAlignment.Center;
            intervalContext.BarsCountItem = new ComboBoxItem() { ComboWidth = 200, DropDownWidth = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            this.HedgingTabPanel.FifthStrategyCombo = intervalContext.BarsCountItem;
            ((BaseItem) barsRow).SubItems.Add(barsLabel);
            ((BaseItem) barsRow).SubItems.Add(intervalContext.BarsCountItem);
            intervalContext.BarsCountItem.Items.Clear();
            intervalContext.BarsCountItem.Items.Clear();
            intervalContext.BarsCountItem.Items.Add((object) 50);
            intervalContext.BarsCountItem.Items.Add((object) 100);
            intervalContext.BarsCountItem.Items.Add((object) 150);
            intervalContext.BarsCountItem.Items.Add((object) 200);
            intervalContext.BarsCountItem.Items.Add((object) 250);
            intervalContext.BarsCountItem.Items.Add((object) 500);
            intervalContext.BarsCountItem.Items.Add((object) 1000);
            intervalContext.BarsCountItem.Items.Add((object) 1500);
            intervalContext.BarsCountItem.Items.Add((object) 2000);
            intervalContext.BarsCountItem.Items.Add((object) 2500);
            intervalContext.BarsCountItem.Items.Add((object) 5000);

            intervalContext.OptionItem.SelectedIndexChanged += new EventHandler(intervalContext.OnThresholdsOptionChanged);
            intervalContext.TimeFrameItem.SelectedIndexChanged += new EventHandler(intervalContext.OnThresholdsTimeFrameChanged);
            intervalContext.BarsCountItem.SelectedIndexChanged += new EventHandler(intervalContext.OnThresholdsBarsChanged);
            tab.Panel.Controls.Add(thresholdsBar);

            RibbonHost.RibbonControl2.Controls.Add(tab.Panel);
            RibbonHost.RibbonControl2.Items.Add(tab);
        }
    }
}
