using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using garraTra;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    sealed partial class MainRibbonForm
    {
		private void BuildRibbon11()
        {
            string basePath = AppDomain.CurrentDomain.BaseDirectory;

            var ribbonTabItem1 = new RibbonTabItem
            {
                Text = RibbonNewsReader.LoadTextJ(),
                Style = eDotNetBarStyle.StyleManagerControlled
            };

            Backtest.FilterTab = ribbonTabItem1;

            var ribbonPanel1 = new RibbonPanel
            {
                Dock = DockStyle.Fill
            };
            ribbonTabItem1.Panel = ribbonPanel1;

            var ribbonBar7 = new RibbonBar
            {
                LicenseKey = RibbonNew.DecodeString(10, null, 3, 1391152090),
                Text = RibbonNewsReader.LoadTextK(),
                ItemSpacing = 4
            };

            var newsFilter = new NewsFilterHandler {Owner = this};

            var itemContainer1 = new ItemContainer
            {
                ItemSpacing = 4
            };

            var buttonItem2 = new ButtonItem
            {
                Text = RibbonNewsReader.LoadTextH(),
                ImagePosition = eImagePosition.Top
            };

            var buttonItem3 = new ButtonItem
            {
                Text = RibbonNewsReader.LoadTextA(),
                ImagePosition = eImagePosition.Top,
                AutoExpandOnClick = true
            };

            var buttonItem4 = new ButtonItem
            {
                Text = RibbonNewsReader.LoadTextI(),
                ImagePosition = eImagePosition.Top
            };

            buttonItem2.Click += OnNewsReaderOpen;
            buttonItem4.Click += OnNewsReaderMouse;

            newsFilter.AllNewsItem = new ButtonItem
            {
                Text = RibbonNewsReader.LoadTextD(),
                Tag = NewsReader.FilterType.All
            };

            newsFilter.EarningsItem = new ButtonItem
            {
                Text = RibbonNewsReader.LoadTextE(),
                Tag = NewsReader.FilterType.Earnings
            };

            newsFilter.DividendItem = new ButtonItem
            {
                Text = RibbonNewsReader.LoadTextF(),
                Tag = NewsReader.FilterType.Dividend
            };

            newsFilter.MergerItem = new ButtonItem
            {
                Text = RibbonNewsReader.LoadTextC(),
                Tag = NewsReader.FilterType.Merger
            };

            newsFilter.OtherItem = new ButtonItem
            {
                Text = RibbonNewsReader.LoadTextB(),
                Tag = NewsReader.FilterType.Other
            };

            Backtest.ShowAllItem = newsFilter.AllNewsItem;
            Backtest.ShowUnreadItem = newsFilter.EarningsItem;
            Backtest.ShowStarredItem = newsFilter.DividendItem;
            Backtest.ShowRecentItem = newsFilter.MergerItem;
            Backtest.ShowArchivedItem = newsFilter.OtherItem;

            buttonItem3.SubItems.Add(newsFilter.AllNewsItem);
            buttonItem3.SubItems.Add(newsFilter.EarningsItem);
            buttonItem3.SubItems.Add(newsFilter.DividendItem);
            buttonItem3.SubItems.Add(newsFilter.MergerItem);
            buttonItem3.SubItems.Add(newsFilter.OtherItem);

            newsFilter.AllNewsItem.Click += newsFilter.OnFilterOneClicked;
            newsFilter.EarningsItem.Click += newsFilter.OnFilterZeroClicked;
            newsFilter.DividendItem.Click += newsFilter.OnFilterOneAltClicked;
            newsFilter.MergerItem.Click += newsFilter.OnFilterTwoClicked;
            newsFilter.OtherItem.Click += newsFilter.OnFilterFourClicked;

            itemContainer1.SubItems.Add(buttonItem2);
            itemContainer1.SubItems.Add(buttonItem3);
            itemContainer1.SubItems.Add(buttonItem4);
            ribbonBar7.Items.Add(itemContainer1);

            buttonItem2.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonNew.DecodeString(7, null, 1, 1391152416)), true, 'g', 0);
            buttonItem2.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041711, 'F', typeof(RibbonIcebergStrategyVolatilityIndex), 6)), true, 'g', 0);
            buttonItem3.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), frmUIPreview.DecodeString(22, 3, 4, 1081818227)), true, 'g', 0);
            buttonItem3.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), SplashForm.DecodeString(11L, 'Ú', 3, 727893508)), true, 'g', 0);
            buttonItem4.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), ctlWelcome.DecodeString(604962569, null, 'r', 1)), true, 'g', 0);
            buttonItem4.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonNew.DecodeString(10, null, 6, 1391152337)), true, 'g', 0);

            ribbonTabItem1.Panel.Controls.Add(ribbonBar7);

            var ribbonBar6 = new RibbonBar
            {
                LicenseKey = RibbonNew.DecodeString(2, null, 0, 1391152089),
                Text = RibbonNewsReader.LoadTextG(),
                ItemSpacing = 4
            };

            var commandSearch = new CommandSearchHandler {Owner = this};

            var item = new ItemContainer
            {
                ItemSpacing = 4
            };

            var panel = new ItemContainer
            {
                ItemSpacing = 4,
                LayoutOrientation = eOrientation.Vertical
            };

            var button = new ButtonItem
            {
                Text = RibbonNewsReader.LoadTextG(),
                ImagePosition = eImagePosition.Top
            };

            var spacer = new ItemContainer
            {
                ItemSpacing = 4,
                FixedSize = new Size(0, 22)
            };

            var field = new ItemContainer
            {
                ItemSpacing = 4,
                FixedSize = new Size(0, 22)
            };

            commandSearch.SearchBox = new TextBoxItem
            {
                TextBoxWidth = 150,
                Text = string.Empty
            };

            button.Click += commandSearch.OnSearchClicked;
            commandSearch.SearchBox.KeyUp += commandSearch.OnSearchKeyDown;

            Backtest.SearchBox = commandSearch.SearchBox;
            field.SubItems.Add(commandSearch.SearchBox);

            panel.SubItems.Add(spacer);
            panel.SubItems.Add(field);

            item.SubItems.Add(panel);
            item.SubItems.Add(button);

            ribbonBar6.Items.Add(item);

            button.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(18, 11, 1925661956, 0)), true, 'g', 0);
            button.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), ctlWelcome.DecodeString(604961126, null, '\u0017', 7)), true, 'g', 0);

            ribbonTabItem1.Panel.Controls.Add(ribbonBar6);
            ribbonControl.Controls.Add(ribbonTabItem1.Panel);

            ribbonControl.Items.Add(ribbonTabItem1);
        }
    }
}
