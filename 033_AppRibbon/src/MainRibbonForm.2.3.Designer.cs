namespace App.Ribbon
{
    using DataFeed;
    using DevComponents.DotNetBar;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region Private Methods

        private void BuildRibbon16()
        {
            object imageRoot = OrderConfirmationOptions.Ⴗ<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႷ(815, '\u0322'), 881, 875);

            RibbonTabItem tab = new RibbonTabItem();
            tab.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႼႷ();
            tab.Style = eDotNetBarStyle.OfficeMobile2014;
            OrderBar.ChartTab = tab;
            RibbonPanel panel = new RibbonPanel();
            panel.Dock = DockStyle.Fill;
            tab.Panel = panel;

            RibbonBar symbolBar = new RibbonBar();
            brameDor.DataManagerExt.ႭႷ<RibbonBar, string>(symbolBar, ResourceLookup.Ⴐ(14, typeof(ChartTabMarker), 0, 1178898572), 45, 79);
            brameDor.MainWindowWorkspace.Ⴅ<Control, string>(symbolBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႰႣ(), 'ο', 'ϣ');
            symbolBar.ItemSpacing = 4;

            ActionButtons actions = new ActionButtons();
            actions.Host = this;

            ItemContainer outerContainer = new ItemContainer();
            outerContainer.ItemSpacing = 4;
            outerContainer.LayoutOrientation = eOrientation.Vertical;

            ItemContainer spacerContainer = new ItemContainer();
            spacerContainer.ItemSpacing = 4;
            spacerContainer.MinimumSize = new Size(100, 10);

            ItemContainer firstRow = new ItemContainer();
            firstRow.ItemSpacing = 4;
            ItemContainer secondRow = new ItemContainer();
            secondRow.ItemSpacing = 4;

            LabelItem firstCaption = new LabelItem();
            firstCaption.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႨႰ();
            firstCaption.TextAlignment = StringAlignment.Far;
            firstCaption.TextLineAlignment = StringAlignment.Center;
            firstCaption.Width = 80;
            firstCaption.Height = 28;

            LabelItem secondCaption = new LabelItem();
            secondCaption.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႨႼ();
            secondCaption.TextAlignment = StringAlignment.Far;
            secondCaption.TextLineAlignment = StringAlignment.Center;
            secondCaption.Width = 80;
            secondCaption.Height = 28;

            LabelItem firstMarker = new LabelItem();
            firstMarker.Text = brameDor.Resources.Forms.frmMainImages.ႰႰ(1, 1137877902, null);
            firstMarker.TextAlignment = StringAlignment.Far;
            firstMarker.TextLineAlignment = StringAlignment.Center;
            firstMarker.Width = 16;

            LabelItem secondMarker = new LabelItem();
            secondMarker.Text = brameDor.Resources.Forms.frmMainImages.ႰႰ(6, 1137877897, null);
            secondMarker.TextAlignment = StringAlignment.Far;
            secondMarker.TextLineAlignment = StringAlignment.Center;
            secondMarker.Width = 16;

            ButtonItem titleItem = new ButtonItem();
            titleItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႷႰ();
            titleItem.FixedSize = new Size(200, 28);
            actions.TitleItem = titleItem;

            ButtonItem secondaryItem = new ButtonItem();
            secondaryItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႷႰ();
            secondaryItem.FixedSize = new Size(200, 28);
            actions.SecondaryItem = secondaryItem;

            firstRow.SubItems.Add(firstCaption);
            firstRow.SubItems.Add(firstMarker);
            firstRow.SubItems.Add(actions.TitleItem);

            secondRow.SubItems.Add(secondCaption);
            secondRow.SubItems.Add(secondMarker);
            secondRow.SubItems.Add(actions.SecondaryItem);

            outerContainer.SubItems.Add(spacerContainer);
            outerContainer.SubItems.Add(firstRow);
            outerContainer.SubItems.Add(secondRow);
            symbolBar.Items.Add(outerContainer);

            actions.TitleItem.Click += new EventHandler(actions.OnSymbolSelect);
            actions.SecondaryItem.Click += new EventHandler(actions.OnSymbolSelect2);

            OrderBar.ApplyButton = actions.TitleItem;
            OrderBar.ResetButton = actions.SecondaryItem;

            tab.Panel.Controls.Add(symbolBar);

            RibbonBar periodBar = new RibbonBar();
            brameDor.DataManagerExt.ႭႷ<RibbonBar, string>(periodBar, ResourceLookup.Ⴐ(7, typeof(ChartPanel4), 7, 1178898571), 926, 1020);
            brameDor.MainWindowWorkspace.Ⴅ<Control, string>(periodBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႷႨ(), 'ą', 'ř');
            periodBar.ItemSpacing = 4;

            PeriodicityOptions periodicity = new PeriodicityOptions();
            periodicity.Owner = this;

            ItemContainer periodContainer = new ItemContainer();
            periodContainer.ItemSpacing = 4;
            periodContainer.LayoutOrientation = eOrientation.Vertical;

            ItemContainer periodSpacer = new ItemContainer();
            periodSpacer.ItemSpacing = 4;
            periodSpacer.MinimumSize = new Size(100, 10);

            ItemContainer periodRow = new ItemContainer();
            periodRow.ItemSpacing = 4;
            ItemContainer barsRow = new ItemContainer();
            barsRow.ItemSpacing = 4;

            LabelItem periodCaption = new LabelItem();
            periodCaption.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႰႼ();
            periodCaption.TextAlignment = StringAlignment.Far;
            periodCaption.Width = 120;
            periodCaption.Height = 28;

            LabelItem barsCaption = new LabelItem();
            barsCaption.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႷႤ();
            barsCaption.TextAlignment = StringAlignment.Far;
            barsCaption.Width = 120;
            barsCaption.Height = 28;

            ComboBoxItem periodicityBox = new ComboBoxItem();
            periodicityBox.ComboWidth = 120;
            periodicity.PeriodicityBox = periodicityBox;

            ComboBoxItem numBarsBox = new ComboBoxItem();
            numBarsBox.ComboWidth = 120;
            periodicity.NumBarsBox = numBarsBox;

            periodicity.PeriodicityBox.Items.Clear();
            periodicity.PeriodicityBox.Items.Add(new PeriodicityPair(Periodicity.Minute, 1));
            periodicity.PeriodicityBox.Items.Add(new PeriodicityPair(Periodicity.Minute, 5));
            periodicity.PeriodicityBox.Items.Add(new PeriodicityPair(Periodicity.Minute, 10));
            periodicity.PeriodicityBox.Items.Add(new PeriodicityPair(Periodicity.Minute, 15));
            periodicity.PeriodicityBox.Items.Add(new PeriodicityPair(Periodicity.Minute, 30));
            periodicity.PeriodicityBox.Items.Add(new PeriodicityPair(Periodicity.Hour, 1));
            periodicity.PeriodicityBox.Items.Add(new PeriodicityPair(Periodicity.Hour, 2));
            periodicity.PeriodicityBox.Items.Add(new PeriodicityPair(Periodicity.Hour, 4));
            periodicity.PeriodicityBox.Items.Add(new PeriodicityPair(Periodicity.Day, 1));
            periodicity.PeriodicityBox.Items.Add(new PeriodicityPair(Periodicity.Week, 1));

            periodicity.NumBarsBox.Items.Clear();
            periodicity.NumBarsBox.Items.Add(50);
            periodicity.NumBarsBox.Items.Add(100);
            periodicity.NumBarsBox.Items.Add(150);
            periodicity.NumBarsBox.Items.Add(200);
            periodicity.NumBarsBox.Items.Add(250);
            periodicity.NumBarsBox.Items.Add(500);
            periodicity.NumBarsBox.Items.Add(1000);
            periodicity.NumBarsBox.Items.Add(1500);
            periodicity.NumBarsBox.Items.Add(2000);
            periodicity.NumBarsBox.Items.Add(2500);
            periodicity.NumBarsBox.Items.Add(5000);

            periodRow.SubItems.Add(periodCaption);
            periodRow.SubItems.Add(periodicity.PeriodicityBox);

            barsRow.SubItems.Add(barsCaption);
            barsRow.SubItems.Add(periodicity.NumBarsBox);

            periodContainer.SubItems.Add(periodSpacer);
            periodContainer.SubItems.Add(periodRow);
            periodContainer.SubItems.Add(barsRow);
            periodBar.Items.Add(periodContainer);

            OrderBar.PeriodCombo = periodicity.PeriodicityBox;
            OrderBar.SymbolCombo = periodicity.NumBarsBox;

            periodicity.PeriodicityBox.SelectedIndexChanged += new EventHandler(periodicity.OnTimeFrameChanged);
            periodicity.NumBarsBox.SelectedIndexChanged += new EventHandler(periodicity.OnNumBarsChanged);

            CrosshairHandler crosshair = new CrosshairHandler();
            crosshair.Owner = this;
            ItemContainer crosshairContainer = new ItemContainer() { ItemSpacing = 4 };

            ButtonItem crosshairButton = new ButtonItem();
            crosshairButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႨႥ();
            crosshairButton.ImagePosition = eImagePosition.Top;
            crosshair.CrosshairButton = crosshairButton;

            crosshair.CrosshairButton.Click += new EventHandler(crosshair.OnCrosshairToggled);
            crosshairContainer.SubItems.Add(crosshair.CrosshairButton);

            periodBar.Items.Add(crosshairContainer);
            crosshair.CrosshairButton.Image = Image.FromFile(Path.Combine((string)imageRoot, brameDor.Resources.Forms.frmMain.Ⴍ('ú', 869900183, 7), PowerSavingsPanel.DecodeString(25442692, 7, 15, 3)), true);
            crosshair.CrosshairButton.HoverImage = Image.FromFile(Path.Combine((string)imageRoot, brameDor.Resources.Forms.frmMain.Ⴍ('D', 869900184, 8), brameDor.Resources.Forms.frmMainImages.ႰႰ(7, 1137878621, null)), true);

            OrderBar.CrosshairButton = crosshair.CrosshairButton;
            tab.Panel.Controls.Add(periodBar);

            RibbonHost.RibbonControl2.Controls.Add(tab.Panel);
            RibbonHost.RibbonControl2.Items.Add(tab);
        }

        #endregion
    }
}
