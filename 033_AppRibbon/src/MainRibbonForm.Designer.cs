using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private void BuildRibbonTabs6()
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            RibbonTabItem oTab;

            // RIBBON TAB ITEM ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            oTab = new RibbonTabItem();
            oTab.Text = RibbonIcebergStrategyHedgingCharts.GetStatusText();
            oTab.Style = eDotNetBarStyle.StyleManagerControlled;
            SelectionState.HedgingTab = oTab;

            RibbonPanel panel = new RibbonPanel();
            panel.Dock = DockStyle.Fill;
            oTab.Panel = panel;
            CreateRibbonBar(this, oTab, baseDirectory, true, false, false);

            // RIBBON BAR ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            RibbonBar oRibbonBarHedging = new RibbonBar();
            oRibbonBarHedging.Name = RibbonNew.DecodeString(6, null, 4, 1391152093);
            oRibbonBarHedging.Text = RibbonIcebergStrategyHedgingCharts.GetTooltipText();
            oRibbonBarHedging.ItemSpacing = 4;

            // BUTTON ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            ButtonHolder oHedgingHolder = new ButtonHolder();
            oHedgingHolder.Owner = this;
            ItemContainer oHedgingContainer = new ItemContainer();
            oHedgingContainer.ItemSpacing = 4;

            ButtonItem oButtonHedging = new ButtonItem();
            oButtonHedging.Text = RibbonIcebergStrategyHedgingCharts.GetLabelText();
            oButtonHedging.ImagePosition = eImagePosition.Top;
            oHedgingHolder.ToggleButton = oButtonHedging;
            oHedgingContainer.SubItems.Add(oHedgingHolder.ToggleButton);
            oRibbonBarHedging.Items.Add(oHedgingContainer);

            SelectionState.HedgingButton = oHedgingHolder.ToggleButton;
            oHedgingHolder.ToggleButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), brameDor.frmCalcoliRapidi.DecodeString(4, 1569611509, 31)), true, 'g', 0);
            oHedgingHolder.ToggleButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), ThemeSelectorControl.ResolveText('\u009D', 23, 387664752, 0)), true, 'g', 0);
            oHedgingHolder.ToggleButton.Click += new EventHandler(oHedgingHolder.OnHedgeSettingChanged);
            oTab.Panel.Controls.Add(oRibbonBarHedging);

            // RIBBON BAR ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            RibbonBar oRibbonBarTimeFrame = new RibbonBar();
            oRibbonBarTimeFrame.Name = RibbonNew.DecodeString(12, null, 0, 1391152089);
            oRibbonBarTimeFrame.Text = RibbonIcebergStrategyHedgingCharts.GetCaptionText();
            oRibbonBarTimeFrame.ItemSpacing = 4;

            // CONTAINERS ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            ComboHolder2 oTimeFrameHolder = new ComboHolder2();
            oTimeFrameHolder.Owner = this;
            ItemContainer oTimeFrameContainer = new ItemContainer();
            oTimeFrameContainer.ItemSpacing = 4;
            oTimeFrameContainer.LayoutOrientation = eOrientation.Vertical;

            ItemContainer oTimeFrameSpacer = new ItemContainer();
            oTimeFrameSpacer.ItemSpacing = 4;
            oTimeFrameSpacer.FixedSize = new Size(0, 28);

            ItemContainer oTimeFrameRow = new ItemContainer();
            oTimeFrameRow.ItemSpacing = 4;
            oTimeFrameContainer.SubItems.Add(oTimeFrameSpacer);
            oTimeFrameContainer.SubItems.Add(oTimeFrameRow);
            oRibbonBarTimeFrame.Items.Add(oTimeFrameContainer);

            // LABELITEM ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            LabelItem oLabelTimeFrame = new LabelItem();
            oLabelTimeFrame.Text = RibbonIcebergStrategyHedgingCharts.GetErrorText();
            oLabelTimeFrame.Width = 100;
            oLabelTimeFrame.Height = 28;
            oLabelTimeFrame.TextAlignment = StringAlignment.Far;
            oLabelTimeFrame.TextLineAlignment = StringAlignment.Center;

            // COMBOBOX ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            ComboBoxItem tComboBoxPeriodicity = new ComboBoxItem();
            tComboBoxPeriodicity.ComboWidth = 100;
            tComboBoxPeriodicity.DropDownWidth = 100;
            tComboBoxPeriodicity.DropDownStyle = ComboBoxStyle.DropDownList;
            oTimeFrameHolder.PeriodicityBox = tComboBoxPeriodicity;

            oTimeFrameRow.SubItems.Add(oLabelTimeFrame);
            oTimeFrameRow.SubItems.Add(oTimeFrameHolder.PeriodicityBox);

            oTimeFrameHolder.PeriodicityBox.Items.Clear();
            oTimeFrameHolder.PeriodicityBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 1));
            oTimeFrameHolder.PeriodicityBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 5));
            oTimeFrameHolder.PeriodicityBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 10));
            oTimeFrameHolder.PeriodicityBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 15));
            oTimeFrameHolder.PeriodicityBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 30));
            oTimeFrameHolder.PeriodicityBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 1));
            oTimeFrameHolder.PeriodicityBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 2));
            oTimeFrameHolder.PeriodicityBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 4));
            oTimeFrameHolder.PeriodicityBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Daily, 1));
            oTimeFrameHolder.PeriodicityBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Weekly, 1));

            SelectionState.PeriodicityCombo = oTimeFrameHolder.PeriodicityBox;
            oTimeFrameHolder.PeriodicityBox.SelectedIndexChanged += new EventHandler(oTimeFrameHolder.OnTimeFrameChanged);
            oTab.Panel.Controls.Add(oRibbonBarTimeFrame);

            // RIBBON BAR ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            RibbonBar oRibbonBarContract = new RibbonBar();
            oRibbonBarContract.Name = RibbonNew.DecodeString(9, null, 0, 1391152089);
            oRibbonBarContract.Text = RibbonIcebergStrategyHedgingCharts.GetMessageText();
            oRibbonBarContract.ItemSpacing = 4;

            // CONTAINERS ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            ContractSelector oContractHolder = new ContractSelector();
            oContractHolder.Owner = this;
            ItemContainer oContractContainer = new ItemContainer();
            oContractContainer.ItemSpacing = 4;
            oContractContainer.LayoutOrientation = eOrientation.Vertical;

            ItemContainer oContractSpacer = new ItemContainer();
            oContractSpacer.ItemSpacing = 4;
            oContractSpacer.FixedSize = new Size(0, 28);

            ItemContainer oContractRow = new ItemContainer();
            oContractRow.ItemSpacing = 4;
            oContractContainer.SubItems.Add(oContractSpacer);
            oContractContainer.SubItems.Add(oContractRow);
            oRibbonBarContract.Items.Add(oContractContainer);

            // LABELITEM ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            LabelItem oLabelContract = new LabelItem();
            oLabelContract.Text = RibbonIcebergStrategyHedgingCharts.GetHeaderText();
            oLabelContract.Width = 60;
            oLabelContract.Height = 28;
            oLabelContract.TextAlignment = StringAlignment.Far;
            oLabelContract.TextLineAlignment = StringAlignment.Center;

            // COMBOBOX ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            ComboBoxItem tComboBoxContract = new ComboBoxItem();
            tComboBoxContract.ComboWidth = 200;
            tComboBoxContract.DropDownWidth = 200;
            tComboBoxContract.DropDownStyle = ComboBoxStyle.DropDownList;
            oContractHolder.ContractBox = tComboBoxContract;

            oContractRow.SubItems.Add(oLabelContract);
            oContractRow.SubItems.Add(oContractHolder.ContractBox);

            SelectionState.ContractCombo = oContractHolder.ContractBox;
            oContractHolder.ContractBox.SelectedIndexChanged += new EventHandler(oContractHolder.OnContractChanged);
            oTab.Panel.Controls.Add(oRibbonBarContract);

            // RIBBON BAR ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            RibbonBar oRibbonBarThreshold = new RibbonBar();
            oRibbonBarThreshold.Name = RibbonNew.DecodeString(13, null, 2, 1391152091);
            oRibbonBarThreshold.Text = RibbonIcebergStrategyHedgingCharts.GetHintText();
            oRibbonBarThreshold.ItemSpacing = 4;

            // CONTAINERS ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            PeriodicityHolder oThresholdHolder = new PeriodicityHolder();
            oThresholdHolder.Owner = this;
            ItemContainer oThresholdContainer = new ItemContainer();
            oThresholdContainer.ItemSpacing = 4;
            oThresholdContainer.LayoutOrientation = eOrientation.Vertical;

            ItemContainer oOptionRow = new ItemContainer();
            oOptionRow.ItemSpacing = 4;
            ItemContainer oThresholdTimeFrameRow = new ItemContainer();
            oThresholdTimeFrameRow.ItemSpacing = 4;
            ItemContainer oBarsCountRow = new ItemContainer();
            oBarsCountRow.ItemSpacing = 4;

            oThresholdContainer.SubItems.Add(oOptionRow);
            oThresholdContainer.SubItems.Add(oThresholdTimeFrameRow);
            oThresholdContainer.SubItems.Add(oBarsCountRow);
            oRibbonBarThreshold.Items.Add(oThresholdContainer);

            // LABELITEM ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            LabelItem oLabelOption = new LabelItem();
            oLabelOption.Text = RibbonIcebergStrategyHedgingCharts.GetFooterText();
            oLabelOption.Width = 100;
            oLabelOption.Height = 28;
            oLabelOption.TextAlignment = StringAlignment.Far;
            oLabelOption.TextLineAlignment = StringAlignment.Center;

            // COMBOBOX ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            oThresholdHolder.OptionBox = new ComboBoxItem();
            oThresholdHolder.OptionBox.ComboWidth = 200;
            oThresholdHolder.OptionBox.DropDownWidth = 200;
            oThresholdHolder.OptionBox.DropDownStyle = ComboBoxStyle.DropDownList;

            SelectionState.OptionCombo = oThresholdHolder.OptionBox;
            oOptionRow.SubItems.Add(oLabelOption);
            oOptionRow.SubItems.Add(oThresholdHolder.OptionBox);

            // LABELITEM ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            LabelItem oLabelThresholdTimeFrame = new LabelItem();
            oLabelThresholdTimeFrame.Text = RibbonIcebergStrategyHedgingCharts.GetErrorText();
            oLabelThresholdTimeFrame.Width = 100;
            oLabelThresholdTimeFrame.Height = 28;
            oLabelThresholdTimeFrame.TextAlignment = StringAlignment.Far;
            oLabelThresholdTimeFrame.TextLineAlignment = StringAlignment.Center;

            // COMBOBOX ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            oThresholdHolder.TimeFrameBox = new ComboBoxItem();
            oThresholdHolder.TimeFrameBox.ComboWidth = 200;
            oThresholdHolder.TimeFrameBox.DropDownWidth = 200;
            oThresholdHolder.TimeFrameBox.DropDownStyle = ComboBoxStyle.DropDownList;

            SelectionState.TimeFrameCombo = oThresholdHolder.TimeFrameBox;
            oThresholdTimeFrameRow.SubItems.Add(oLabelThresholdTimeFrame);
            oThresholdTimeFrameRow.SubItems.Add(oThresholdHolder.TimeFrameBox);

            oThresholdHolder.TimeFrameBox.Items.Clear();
            oThresholdHolder.TimeFrameBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 1));
            oThresholdHolder.TimeFrameBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 5));
            oThresholdHolder.TimeFrameBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 10));
            oThresholdHolder.TimeFrameBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 15));
            oThresholdHolder.TimeFrameBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 30));
            oThresholdHolder.TimeFrameBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 1));
            oThresholdHolder.TimeFrameBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 2));
            oThresholdHolder.TimeFrameBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 4));
            oThresholdHolder.TimeFrameBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Daily, 1));
            oThresholdHolder.TimeFrameBox.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Weekly, 1));

            // LABELITEM ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            LabelItem oLabelBarsCount = new LabelItem();
            oLabelBarsCount.Text = RibbonIcebergStrategyHedgingCharts.GetTitleText();
            oLabelBarsCount.Width = 100;
            oLabelBarsCount.Height = 28;
            oLabelBarsCount.TextAlignment = StringAlignment.Far;
            oLabelBarsCount.TextLineAlignment = StringAlignment.Center;

            // COMBOBOX ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            oThresholdHolder.BarsCountBox = new ComboBoxItem();
            oThresholdHolder.BarsCountBox.ComboWidth = 200;
            oThresholdHolder.BarsCountBox.DropDownWidth = 200;
            oThresholdHolder.BarsCountBox.DropDownStyle = ComboBoxStyle.DropDownList;

            SelectionState.BarsCountCombo = oThresholdHolder.BarsCountBox;
            oBarsCountRow.SubItems.Add(oLabelBarsCount);
            oBarsCountRow.SubItems.Add(oThresholdHolder.BarsCountBox);

            oThresholdHolder.BarsCountBox.Items.Clear();
            oThresholdHolder.BarsCountBox.Items.Clear();
            oThresholdHolder.BarsCountBox.Items.Add(50);
            oThresholdHolder.BarsCountBox.Items.Add(100);
            oThresholdHolder.BarsCountBox.Items.Add(150);
            oThresholdHolder.BarsCountBox.Items.Add(200);
            oThresholdHolder.BarsCountBox.Items.Add(250);
            oThresholdHolder.BarsCountBox.Items.Add(500);
            oThresholdHolder.BarsCountBox.Items.Add(1000);
            oThresholdHolder.BarsCountBox.Items.Add(1500);
            oThresholdHolder.BarsCountBox.Items.Add(2000);
            oThresholdHolder.BarsCountBox.Items.Add(2500);
            oThresholdHolder.BarsCountBox.Items.Add(5000);

            oThresholdHolder.OptionBox.SelectedIndexChanged += new EventHandler(oThresholdHolder.OnOptionChanged);
            oThresholdHolder.TimeFrameBox.SelectedIndexChanged += new EventHandler(oThresholdHolder.OnThresholdTimeFrameChanged);
            oThresholdHolder.BarsCountBox.SelectedIndexChanged += new EventHandler(oThresholdHolder.OnBarsCountChanged);
            oTab.Panel.Controls.Add(oRibbonBarThreshold);

            // RIBBON TAB ITEM ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** ***= =*** 
            ribbonControl.Controls.Add(oTab.Panel);
            ribbonControl.Items.Add(oTab);
        }
    }
}
