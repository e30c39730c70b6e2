/*
 * Builds the trades ribbon tab. It holds a fill-docked panel with two bars: one with four strategy
 * buttons and one with a single charts button. Each button gets a normal image and a hover image,
 * loaded from under the application base directory, plus a click handler. CreateRibbonBar is
 * called once before these bars are built and once after them. The tab, the first bar and several
 * buttons are stored on AccountBar2 for other code to reach. The panel and tab are attached to
 * ribbonControl only at the end, after all bars are in the panel.
 */
using System;
using DevComponents.DotNetBar;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Creates new controls on every call, so calling it a second time would add a second
        /// trades tab to ribbonControl.
        /// </summary>
        private void BuildRibbon4()
        {
            #region build
            // Uses the app domain's base directory rather than the working directory, so the image
            // paths resolve the same wherever the process was started from.
            var basePath = AppDomain.CurrentDomain.BaseDirectory;

            var tabTrades = new RibbonTabItem
            {
                Text = RibbonIcebergStrategyGeneral.ResourceText90(),
                Style = eDotNetBarStyle.OfficeMobile2014
            };
            // Stored before the panel exists; AccountBar2 holds the same tab object that later
            // gets the panel and is added to the ribbon.
            AccountBar2.TradesTab = tabTrades;
            var panelTrades = new RibbonPanel
            {
                Dock = System.Windows.Forms.DockStyle.Fill
            };
            // Linking the panel to the tab makes the ribbon show this panel when the tab is
            // selected; the bars below are added through tabTrades.Panel, so this assignment must
            // come before them.
            tabTrades.Panel = panelTrades;

            // Called here with a different set of flags than the later call at the end of the
            // method.
            CreateRibbonBar(this, tabTrades, basePath, true, false, false);

            var barTrades = new RibbonBar
            {
                LicenseKey = RibbonNew.DecodeString(13, null, 8, 1391152081),
                Text = RibbonIcebergStrategyGeneral.ResourceText91(),
                ItemSpacing = 4
            };
            // Applied to barTrades only; barCharts gets no such call.
            ComponentHelpers.SetControlFlag(barTrades, false, 831, 795);

            var icTrades = new ItemContainer
            {
                ItemSpacing = 4
            };
            var btnTradeList = new ButtonItem
            {
                Text = RibbonIcebergStrategyGeneral.ResourceText51(),
                ImagePosition = eImagePosition.Top
            };
            var btnReport = new ButtonItem
            {
                Text = RibbonIcebergStrategyGeneral.ResourceText53(),
                ImagePosition = eImagePosition.Top
            };
            var btnSplash = new ButtonItem
            {
                Text = RibbonIcebergStrategyGeneral.ResourceText54(),
                ImagePosition = eImagePosition.Top
            };
            var btnHistory = new ButtonItem
            {
                Text = RibbonIcebergStrategyGeneral.ResourceText18(),
                ImagePosition = eImagePosition.Top
            };

            // The order of adding sets the order in which the four buttons appear in the
            // container.
            icTrades.SubItems.Add(btnTradeList);
            icTrades.SubItems.Add(btnReport);
            icTrades.SubItems.Add(btnSplash);
            icTrades.SubItems.Add(btnHistory);

            barTrades.Items.Add(icTrades);

            // Each path joins the base directory, a decoded folder name and a decoded file name,
            // and every button gets its own pair of files for its normal and hover images.
            btnTradeList.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041550, '\u00B8', typeof(ActiveStrategyController), 3)), true, 'g', 0);
            btnTradeList.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(14, 6, 8, 1081818920)), true, 'g', 0);
            btnReport.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), SplashForm.DecodeString(1L, '\u00EF', 6, 727893897)), true, 'g', 0);
            btnReport.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961278, null, '\u00A2', 3)), true, 'g', 0);
            btnSplash.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonNew.DecodeString(10, null, 4, 1391152724)), true, 'g', 0);
            btnSplash.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041493, '\u008C', typeof(StrategyAutoSizer), 4)), true, 'g', 0);
            btnHistory.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961244, null, '\u00DB', 0)), true, 'g', 0);
            btnHistory.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonNew.DecodeString(14, null, 5, 1391152748)), true, 'g', 0);

            // Each button is wired to exactly one Show handler; because the buttons are new on
            // each call, no handler is attached to the same button twice.
            btnTradeList.Click += ShowStrategyTradeList;
            btnReport.Click += ShowStrategyReport;
            btnSplash.Click += ShowStrategySplash;
            btnHistory.Click += ShowStrategyHistory;

            // btnSplash is exposed as TradesChartButton and barTrades as TradesBar, so AccountBar2
            // can reach them after this method returns.
            AccountBar2.TradesChartButton = btnSplash;
            AccountBar2.TradesBar = barTrades;

            tabTrades.Panel.Controls.Add(barTrades);

            // Second bar; its Text and the Text of its one button both come from ResourceText39.
            var barCharts = new RibbonBar
            {
                LicenseKey = RibbonNew.DecodeString(11, null, 3, 1391152090),
                Text = RibbonIcebergStrategyGeneral.ResourceText39(),
                ItemSpacing = 4
            };
            var icCharts = new ItemContainer
            {
                ItemSpacing = 4
            };
            var btnCharts = new ButtonItem
            {
                Text = RibbonIcebergStrategyGeneral.ResourceText39(),
                ImagePosition = eImagePosition.Top
            };

            icCharts.SubItems.Add(btnCharts);
            barCharts.Items.Add(icCharts);

            btnCharts.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), SplashForm.DecodeString(13L, ';', 7, 727893926)), true, 'g', 0);
            btnCharts.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), brameDor.Resources.UserControls.ctlWelcome.DecodeString(604962364, null, '\u00E4', 2)), true, 'g', 0);
            btnCharts.Click += ShowStrategyCharts;
            // btnCharts is exposed as TradesOrdersButton.
            AccountBar2.TradesOrdersButton = btnCharts;

            tabTrades.Panel.Controls.Add(barCharts);
            // This second call fills AccountBar2.BasketButton through an out parameter, so that
            // field is set only once the call returns.
            CreateRibbonBar(this, tabTrades, basePath, false, true, true, out AccountBar2.BasketButton, false, out ButtonItem extraButton);

            // The panel goes into ribbonControl's controls and the tab into its items only now,
            // once both bars are already in the panel.
            ribbonControl.Controls.Add(tabTrades.Panel);
            ribbonControl.Items.Add(tabTrades);
            #endregion
        }
    }
}
